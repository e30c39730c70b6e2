/*
 * Rebuilds the chart contents from a ChartSnapshot. After the guard checks pass, it clears the old
 * axis labels and points and adds the four keyed series in ascending key order. It then adds
 * single points for the Bias, Span, Lower and Upper values, gives each first-series key its own
 * x-axis label, and sets both y-axis label formats from the largest plotted values. The range
 * slider is then reset to cover every primary point. Exceptions are logged and swallowed, and the
 * finally block resumes series updates, rescales and clears the Updating flag after any early
 * return or exception.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.GraphicsCore;
using calneVo;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Leaves the existing chart contents unchanged when a guard fails or the snapshot, any of
        /// its four series or Timestamps is null, since those checks all return before anything is
        /// cleared.
        /// </summary>
        private void PopulateCharts(ChartSnapshot snapshot)
        {
            CustomLabel customLabel;
            double maxValue;
            int labelCount;
            try
            {
                // If either helper returns true, the method stops here, but the finally block
                // still runs.
                if (PieChartSettingsPanel.TryFocusControl<Control>(this, 8, 92))
                    return;
                if (ctlStrategiesQuickAlerts.IsControlDisposing<Control>(this, 829, '\u031F'))
                    return;
                if (snapshot == null)
                    return;
                if (snapshot.FirstSeries == null || snapshot.SecondSeries == null || snapshot.ThirdSeries == null || snapshot.FourthSeries == null)
                    return;
                if (snapshot.Timestamps == null)
                    return;

                // The labels for both areas are added again below, so without this clear the
                // labels from earlier snapshots would pile up.
                this.chartHost.Chart.ChartAreas[0].AxisX.CustomLabels.Clear();
                this.chartHost.Chart.ChartAreas[1].AxisX.CustomLabels.Clear();
                this.ClearSeriesPoints();
                // This overwrites Caption on the snapshot passed in, and Caption later serves as
                // the date format for every point and for the x-axis label text.
                if (this.chartHost.Portfolio.GroupByPeriod != galdaLio.PortfolioGroupByPeriod.Daily)
                    snapshot.Caption = TextDecoder.LookupString(1020528893, 0, 8);

                // Only FirstSeries is tested, so when it is empty nothing is plotted even if the
                // other series hold data, and the slider shrinks to 0..1.
                if (snapshot.FirstSeries.Count <= 0)
                {
                    this.chartHost.Chart.Titles[1].Visible = true;
                    this.rangeSlider.Minimum = 0d;
                    this.rangeSlider.Maximum = 1d;
                    this.rangeSlider.Range = new NRange1DD(this.rangeSlider.Minimum, this.rangeSlider.Maximum);
                    return;
                }

                this.chartHost.Chart.Titles[1].Visible = false;
                // The points are added in key order, which the custom labels below use as well, so
                // the k-th label lines up with the k-th primary key.
                foreach (var entry in snapshot.FirstSeries.OrderBy(p => p.Key))
                    this.CreateDataPoint(this.chartHost.PrimarySeries, entry.Key, entry.Value, snapshot.Caption, IxroLio.Portfolio.Properties.Resources.DecodeString(7, 1854806484, 13L));
                foreach (var entry in snapshot.SecondSeries.OrderBy(p => p.Key))
                    this.CreateDataPoint(this.chartHost.SecondarySeries, entry.Key, entry.Value, snapshot.Caption, IxroLio.Portfolio.Properties.Resources.DecodeString(4, 1854806487, 1L));
                foreach (var entry in snapshot.ThirdSeries.OrderBy(p => p.Key))
                    this.CreateDataPoint(this.chartSeries, entry.Key, entry.Value, snapshot.Caption, IxroLio.Portfolio.Properties.Resources.DecodeString(1, 1854806482, 10L));
                foreach (var entry in snapshot.FourthSeries.OrderBy(p => p.Key))
                {
                    // A key found in Timestamps gets a label and a top-to-bottom gradient from
                    // alpha 223 to alpha 32 of the series colour; any other key gets an empty
                    // label.
                    bool marked = snapshot.Timestamps.Contains(entry.Key);
                    string label = marked ? ReflectionHelper.DecodeText(13, 1, typeof(ChartSnapshot), 27350018) : string.Empty;
                    // When the result is not a DataPoint, the as-cast gives null and the styling
                    // is skipped.
                    var point = this.CreateDataPoint(this.chartHost.HighlightSeries, entry.Key, entry.Value, snapshot.Caption, label) as DataPoint;
                    if (point != null && marked)
                    {
                        point.BackGradientStyle = GradientStyle.TopBottom;
                        point.Color = Color.FromArgb(223, this.chartHost.HighlightSeries.Color);
                        point.BackSecondaryColor = Color.FromArgb(32, this.chartHost.HighlightSeries.Color);
                    }
                }

                // Each summary value becomes exactly one point keyed at DateTime.MinValue with an
                // empty format string.
                this.CreateDataPoint(this.upperSeries, DateTime.MinValue, snapshot.Bias, string.Empty, IxroLio.Portfolio.Properties.Resources.DecodeString(0, 1854806483, 10L));
                this.CreateDataPoint(this.middleSeries, DateTime.MinValue, snapshot.Span, string.Empty, IxroLio.Portfolio.Properties.Resources.DecodeString(0, 1854806483, 13L));
                this.CreateDataPoint(this.chartHost.LowerSeries, DateTime.MinValue, snapshot.Lower, string.Empty, IxroLio.Portfolio.Properties.Resources.DecodeString(8, 1854806491, 6L));
                var upperPoint = this.CreateDataPoint(this.histogramSeries, DateTime.MinValue, snapshot.Upper, string.Empty, IxroLio.Portfolio.Properties.Resources.DecodeString(8, 1854806491, 6L)) as DataPoint;
                // The Upper point gets a tooltip and the gradient only when at least one timestamp
                // is marked.
                if (upperPoint != null && snapshot.Timestamps.Count > 0)
                {
                    upperPoint.ToolTip = string.Format(TextDecoder.LookupString(1020529077, 11, 7), snapshot.Upper.ToString(string.Empty));
                    upperPoint.BackGradientStyle = GradientStyle.TopBottom;
                    upperPoint.Color = Color.FromArgb(223, this.histogramSeries.Color);
                    upperPoint.BackSecondaryColor = Color.FromArgb(32, this.histogramSeries.Color);
                }

                // The k-th key, counting from 1, gets a label spanning k-0.5 to k+0.5; the third
                // key, for example, covers 2.5 to 3.5, centred on position 3.
                labelCount = 0;
                foreach (var entry in snapshot.FirstSeries.OrderBy(p => p.Key))
                {
                    customLabel = new CustomLabel();
                    customLabel.ForeColor = this.chartHost.LabelColor;
                    customLabel.Text = entry.Key.ToString(snapshot.Caption);
                    labelCount += 1;
                    customLabel.FromPosition = labelCount - 0.5;
                    customLabel.ToPosition = labelCount + 0.5;
                    this.chartHost.Chart.ChartAreas[0].AxisX.CustomLabels.Add(customLabel);
                }

                // The second area always gets one label, from 0.5 to 1.5, centred on its single
                // position.
                customLabel = new CustomLabel();
                customLabel.ForeColor = this.chartHost.LabelColor;
                customLabel.FromPosition = 0.5;
                customLabel.ToPosition = 1.5;
                customLabel.Text = ctlGreeksHistogram.DecodeText(null, 1713409629, 15, 7);
                this.chartHost.Chart.ChartAreas[1].AxisX.CustomLabels.Add(customLabel);

                // Starts at 0, so all-negative data leaves 0; for example, series maxima 5, 12, 3
                // and 8 give 12.
                maxValue = 0d;
                if (snapshot.FirstSeries.Count > 0)
                    maxValue = snapshot.FirstSeries.Values.Max();
                if (snapshot.SecondSeries.Count > 0)
                    maxValue = Math.Max(maxValue, snapshot.SecondSeries.Values.Max());
                if (snapshot.ThirdSeries.Count > 0)
                    maxValue = Math.Max(maxValue, snapshot.ThirdSeries.Values.Max());
                if (snapshot.FourthSeries.Count > 0)
                    maxValue = Math.Max(maxValue, snapshot.FourthSeries.Values.Max());
                // A zero or negative maximum is replaced by 1 before it is passed to ScaleString.
                if (maxValue < double.Epsilon)
                    maxValue = 1d;
                this.chartHost.Chart.ChartAreas[0].AxisY.LabelStyle.Format = maxValue.ScaleString(ctlGreeksHistogram.DecodeText(null, 1713409559, 8, 4));

                // The second area's format is based on the largest of the four summary values,
                // with no replacement applied.
                maxValue = Math.Max(snapshot.Bias, snapshot.Span);
                maxValue = Math.Max(maxValue, snapshot.Lower);
                maxValue = Math.Max(maxValue, snapshot.Upper);
                this.chartHost.Chart.ChartAreas[1].AxisY2.LabelStyle.Format = maxValue.ScaleString(ctlGreeksHistogram.DecodeText(null, 1713409556, 3, 7));

                // Maximum is the point count plus one, so 10 points give a range of 0..11, which
                // spans every label from 0.5 to 10.5.
                this.rangeSlider.Minimum = 0d;
                this.rangeSlider.Maximum = this.chartHost.PrimarySeries.Points.Count + 1;
                this.rangeSlider.Range = new NRange1DD(this.rangeSlider.Minimum, this.rangeSlider.Maximum);
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so callers never see a failure from this
                // method.
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                // This runs after every early return as well, so updates resume and the Updating
                // flag is cleared even when nothing was drawn.
                this.ResumeSeriesUpdates();
                this.UpdateChartScales();
                this.chartHost.Updating.Value = false;
            }
        }
    }
}
