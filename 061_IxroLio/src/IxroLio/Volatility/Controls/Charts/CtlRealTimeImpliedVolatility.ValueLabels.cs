/*
 * Manages value labels beside a chart: it finds the data point nearest an X value, reads that
 * point's first Y value, and builds, blanks or tears down the labels in viewState.layoutPanel. The
 * index from FindClosestPointIndex can be passed to GetPointValue. CreateLabel adds labels to the
 * panel. ClearPanelControls disposes them and resets viewState.seriesLabels and HeaderLabel, while
 * RemoveMarkerLabels only empties their text. Each method logs any exception and returns -1, NaN
 * or null instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class CtlRealTimeImpliedVolatility : UI.AbstractPartControl
    {
        /// <summary>
        /// Returns the index of the point whose XValue is nearest d, or -1 for a null or empty
        /// series or a logged exception; br receives that point's label. Ties keep the earlier
        /// point because the test is strict: for X values 1, 3, 5 and d = 4, index 1 and index 2
        /// are both 1 away, and index 1 wins.
        /// </summary>
        static int FindClosestPointIndex(double d, Series m, string @as, out string br)
        {
            int val = -1;
            br = string.Empty;
            // Starting at infinity lets the first non-null point always become the current best.
            double bw = double.PositiveInfinity;
            int by = -1;
            try
            {
                if (m == null || m.Points == null || m.Points.Count < 1)
                    return -1;

                for (int df = 0; df < m.Points.Count; df++)
                {
                    DataPoint dg = m.Points[df];
                    if (dg == null)
                        continue;

                    double dh = Math.Abs(dg.XValue - d);
                    if (dh < bw)
                    {
                        br = dg.AxisLabel;

                        // When the axis label is empty or matches a string derived from @as, the
                        // point's DateTime tag formatted with @as is used instead; a MinValue or
                        // MaxValue tag leaves br as the axis label.
                        if (string.IsNullOrEmpty(br) || string.Equals(br, global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(@as, 4, 1604673500)))
                        {
                            object dj = dg.Tag;
                            if (dj is DateTime)
                            {
                                DateTime di = (DateTime)dj;
                                if (di != DateTime.MinValue && di != DateTime.MaxValue)
                                    br = di.ToString(@as);
                            }
                        }

                        bw = dh;
                        by = df;
                    }
                }
                // If every point is null, by is still -1.
                val = by;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
                val = -1;
            }
            return val;
        }

        /// <summary>
        /// Returns the first Y value of point m, or NaN for a null or disabled series, an index out
        /// of range, a null or empty point, missing Y values, or a logged exception, so callers
        /// should test with double.IsNaN.
        /// </summary>
        static double GetPointValue(Series d, int m)
        {
            double br = double.NaN;
            try
            {
                if (d == null)
                    return br;

                if (!d.Enabled)
                    return br;

                if (!(m >= 0 && m < d.Points.Count))
                    return br;

                var @as = d.Points[m];
                if (@as == null)
                    return br;
                if (@as.IsEmpty)
                    return double.NaN;
                if (@as.YValues == null || @as.YValues.Length < 1)
                    return double.NaN;

                br = @as.YValues[0];
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
                br = double.NaN;
            }
            return br;
        }

        /// <summary>
        /// Labels stay in the panel; only their text is cleared, skipping null or disposed entries.
        /// </summary>
        void RemoveMarkerLabels()
        {
            try
            {
                if (HeaderLabel != null)
                    HeaderLabel.Text = string.Empty;
                foreach (KeyValuePair<Series, Label> dm in viewState.seriesLabels)
                {
                    if (dm.Value == null)
                        continue;

                    if (dm.Value.IsDisposed)
                        continue;

                    dm.Value.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        void ClearPanelControls()
        {
            try
            {
                List<Control> data = new List<Control>();
                // Taking a snapshot first lets the loop below remove each control without
                // enumerating the collection it is changing.
                IEnumerator enumerator = viewState.layoutPanel.Controls.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        Control element = (Control)enumerator.Current;
                        data.Add(element);
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }

                foreach (Control item in data)
                {
                    // A removed label is disposed with the font it was given for a non-regular
                    // style; the inherited font belongs to the panel.
                    Font ownFont = item.Font != viewState.layoutPanel.Font ? item.Font : null;
                    viewState.layoutPanel.Controls.Remove(item);
                    item.Dispose();
                    if (ownFont != null)
                        ownFont.Dispose();
                }

                // The dictionary and HeaderLabel would otherwise point at disposed labels; after
                // this, RemoveMarkerLabels finds nothing to blank.
                viewState.seriesLabels.Clear();
                HeaderLabel = null;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        Label CreateLabel(string d, int m, int @as, Color br, FontStyle bw = FontStyle.Regular)
        {
            Label val = null;
            try
            {
                System.Windows.Forms.Label ctl = new System.Windows.Forms.Label();
                ctl.Dock = System.Windows.Forms.DockStyle.Fill;
                ctl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                ctl.ForeColor = br;
                ctl.BackColor = global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('\u0221', 638);
                ctl.Text = d;
                if (bw != FontStyle.Regular)
                {
                    ctl.Font = new Font(ctl.Font, bw);
                }
                viewState.layoutPanel.Controls.Add(ctl, @as, m);
                val = ctl;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
                val = null;
            }
            return val;
        }
    }
}
