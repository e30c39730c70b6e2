/*
 * Redraws an open-interest chart of call and put values for each trading class and expiry. A full
 * redraw reloads expiry data and refills both series only when the strategy's main underlying
 * symbol differs from the one last drawn. Otherwise it just refreshes the titles. The finally
 * block always resumes point updates, syncs the range slider and X axis to the new point count,
 * rescales the secondary Y axis and applies the title visibility settings.
 */
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using zalneBex;
using beeSettings;
using beeUI;
using DataFeed;
using OpenInterest;
using galdaLio.Strategies;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace OpenInterestCharts
{
    internal sealed partial class OpenInterestPanel : AbstractPartControl
    {
        protected override void INT_FullRedraw()
        {
            // The placeholder depends on the menu item's state and is replaced by the caption on
            // every path that reaches the caption formatting.
            chart.Titles[2].Text = secondMenuItem.Enabled ? "[Unknown series]" : "[Not loaded]";
            chart.Titles[3].Text = string.Empty;

            Series seReferenceChanges = chart.Series[0];
            Series sePercentSlopeChange = chart.Series[1];

            if ((seReferenceChanges == null) || (sePercentSlopeChange == null))
            {
                return;
            }

            try
            {
                // With no strategy, or when the strategy asks for a full recalculation from the
                // calendar, the current data stays and only the titles are refreshed.
                if (strategy == null || strategy.FullRecalcFromCalendar)
                {
                    chart.Titles[2].Text = string.Format("{0}", PanelState.Caption);
                    chart.Titles[3].Text = string.Format("TRADING CLASS & EXPIRY CHART ({0})", lastUpdate.ToString("dd-MMM-yyyy"));
                    return;
                }

                string symbolKey = strategy.UserDefinedMainUnderlying?.Symbol?.Name;

                // Reaching this test with the same symbol as last time skips the reload. A missing
                // underlying or symbol gives null, which also matches a stored null key.
                if (symbolKey == PanelState.SymbolKey)
                {
                    chart.Titles[2].Text = string.Format("{0}", PanelState.Caption);
                    chart.Titles[3].Text = string.Format("TRADING CLASS & EXPIRY CHART ({0})", lastUpdate.ToString("dd-MMM-yyyy"));
                    return;
                }

                // The key is stored before the reload, so a later redraw with the same symbol
                // skips reloading even if this load leaves the database null.
                PanelState.SymbolKey = symbolKey;
                RefreshExpiryData(strategy);

                if (PanelState.Database == null)
                {
                    return;
                }

                // Updates are suspended so that clearing and adding many points does not repaint
                // after each one; the finally block resumes them.
                seReferenceChanges.Points.SuspendUpdates();
                sePercentSlopeChange.Points.SuspendUpdates();

                seReferenceChanges.Points.Clear();
                sePercentSlopeChange.Points.Clear();

                // The sorted dictionary fixes the left-to-right order of the points by key, and
                // the running index is used as the X value, so points are evenly spaced.
                SortedDictionary<OptionChainTradingClassExpirySelection, OpenInterestByExpiryDB.ChartDataItem> chartData = PanelState.Database.GetChartData(null);

                if ((chartData == null) || (chartData.Count <= 0))
                {
                    return;
                }

                chart.Titles[2].Text = string.Format("{0}", PanelState.Caption);
                chart.Titles[3].Text = string.Format("TRADING CLASS & EXPIRY CHART ({0})", lastUpdate.ToString("dd-MMM-yyyy"));

                int index = 0;

                foreach (KeyValuePair<OptionChainTradingClassExpirySelection, OpenInterestByExpiryDB.ChartDataItem> item in chartData)
                {
                    // Null items are skipped without advancing the index, which keeps the X values
                    // contiguous.
                    if (item.Value == null)
                        continue;

                    // The first series receives call values and the second receives put values for
                    // the same X position.
                    AddSeriesPoint(seReferenceChanges, item.Key, item.Value.Call, index);
                    AddSeriesPoint(sePercentSlopeChange, item.Key, item.Value.Put, index);

                    index++;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                seReferenceChanges.Points.ResumeUpdates();
                sePercentSlopeChange.Points.ResumeUpdates();

                UpdateRangeSlider();

                chart.AutoRecalculateYScale(0, false, AxisType.Secondary, true, 0, true);

                // Whenever the secondary Y minimum is set to an explicit value rather than NaN, it
                // is forced to zero.
                if (!double.IsNaN(chart.ChartAreas[0].AxisY2.Minimum))
                {
                    chart.ChartAreas[0].AxisY2.Minimum = 0;
                }

                chart.Titles[2].Visible = beeSettings.Iceberg.Charts.ShowLast;
                chart.Titles[3].Visible = beeSettings.Iceberg.Charts.ShowDateTime;
            }
        }

        private void UpdateRangeSlider()
        {
            // With no points the slider and axis keep their previous settings.
            if (chart.Series[0].Points.Count == 0)
            {
                return;
            }

            #region First set of axis values

            double rangeBegin = double.NaN;

            // A bound sitting at the old slider maximum is treated as unset (NaN). For example,
            // with an old maximum of 9, a range of 2..9 and 6 new points, the begin stays 2, the
            // end becomes NaN and the slider range becomes 2..5.
            if (Math.Abs(rangeSlider.Maximum - rangeSlider.Range.Begin) > double.Epsilon)
            {
                rangeBegin = Math.Max(rangeSlider.Range.Begin, 0);
            }

            #endregion

            #region Second set of axis values

            double rangeEnd = double.NaN;

            if (Math.Abs(rangeSlider.Maximum - rangeSlider.Range.End) > double.Epsilon)
            {
                // The kept end is clamped to the last point index so it cannot pass the new data.
                rangeEnd = Math.Min(rangeSlider.Range.End, chart.Series[0].Points.Count - 1);
            }

            #endregion

            // ── Range Slider ──────────────────────────────────────────────

            rangeSlider.Minimum = 0;
            rangeSlider.Maximum = chart.Series[0].Points.Count - 1;

            // The flag stays false only while the range is assigned here and is set again right
            // after.
            isInitialized = false;

            rangeSlider.Range = new NRange1DD(double.IsNaN(rangeBegin) ? 0 : rangeBegin,
                                         double.IsNaN(rangeEnd) ? chart.Series[0].Points.Count - 1 : rangeEnd);

            isInitialized = true;

            // A NaN bound leaves that end of the X axis on automatic scaling.
            chart.ChartAreas[0].AxisX.Minimum = rangeBegin;
            chart.ChartAreas[0].AxisX.Maximum = rangeEnd;
        }

        private static void AddSeriesPoint(Series series, OptionChainTradingClassExpirySelection selection, double value, int index)
        {
            if (series == null)
                return;

            if (selection == null)
            {
                return;
            }

            // AddXY returns the index of the new point, which is then used to decorate it.
            int pointIndex = series.Points.AddXY(index, value);

            if (pointIndex < 0)
                return;

            DataPoint point = series.Points[pointIndex];

            if (point == null)
                return;

            point.AxisLabel = selection.ToString();

            // The tag keeps the selection and the raw value together for later lookups from the
            // point.
            point.Tag = new Tuple<OptionChainTradingClassExpirySelection, double>(selection, value);

            // Values are shown with two decimals in invariant culture, so 1234.567 appears as
            // 1234.57.
            point.ToolTip = $"{series.Name}\n -{selection} @ {value.ToString("0.00", CultureInfo.InvariantCulture)}";
        }
    }
}
