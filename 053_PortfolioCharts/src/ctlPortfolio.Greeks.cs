/*
 * Lets a left click on a chart legend entry toggle the visibility of a pair of series, then fits
 * the Y axis to whatever stays visible. HandleChartMouseClick hit-tests the click, flips two
 * Enabled flags for a recognised legend name, and then calls UpdateAxisScale followed by
 * RefreshAxisLimits. UpdateAxisScale takes the X window from the first chart area's axis limits,
 * or from the longest enabled series. It asks AccumulateSeriesRange for the Y extremes inside that
 * window and sets a Y range symmetric about zero.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using IxroLio.Tools;

namespace PortfolioCharts
{
    internal sealed partial class ChartPointRangeForm : IxroLio.UI.AbstractPartControl
    {
        #region ctlGreeksHistogram
        private void HandleChartMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            var hitTest = model.Chart.HitTest(e.X, e.Y);
            if (hitTest == null) return;

            // Only legend-item hits are handled; clicks on any other chart element fall through
            // the switch and change nothing.
            switch (hitTest.ChartElementType)
            {
                case ChartElementType.LegendItem:

                    var item = hitTest.Object as LegendItem;
                    if (item != null)
                    {
                        var text = item.SeriesName;
                        // Each recognised name flips two series together, so the pair stays in
                        // step; an unrecognised name returns before any rescale.
                        if (text == "Delta")
                        {
                            model.ExposureSeries.Enabled = !model.ExposureSeries.Enabled;
                            deltaSeries.Enabled = !deltaSeries.Enabled;
                        }
                        else if (text == "Gamma")
                        {
                            model.GammaSeries.Enabled = !model.GammaSeries.Enabled;
                            thetaSeries.Enabled = !thetaSeries.Enabled;
                        }
                        else if (text == "Vega")
                        {
                            model.VegaSeries.Enabled = !model.VegaSeries.Enabled;
                            model.ThetaSeries.Enabled = !model.ThetaSeries.Enabled;
                        }
                        else if (text == "Theta")
                        {
                            HedgeSeries.Enabled = !HedgeSeries.Enabled;
                            model.PriceSeries.Enabled = !model.PriceSeries.Enabled;
                        }
                        else
                        {
                            return;
                        }

                        // Rescaling runs after the toggle so that newly hidden series drop out of
                        // the min/max search.
                        UpdateAxisScale();
                        RefreshAxisLimits();
                    }

                    break;
            }
        }
        private void UpdateAxisScale()
        {
            var chartArea = model.Chart.ChartAreas[0];
            // A NaN axis minimum means the axis is automatic, so the window starts at 0.
            var start = 0;
            if (double.IsNaN(chartArea.AxisX.Minimum) == false)
            {
                start = (int)Math.Round(chartArea.AxisX.Minimum);
            }

            // Without an explicit maximum, the window ends at the point count of the longest
            // enabled series in this area; if there are no points at all, the axis is left
            // untouched.
            var end = 0;
            foreach (var series in model.Chart.Series)
            {
                if (series == null) continue;

                if (!series.Enabled) continue;

                if (series.ChartArea != chartArea.Name) continue;

                end = Math.Max(end, series.Points.Count);
            }

            if (end < 1) return;

            if (double.IsNaN(chartArea.AxisX.Maximum) == false)
            {
                end = (int)Math.Round(chartArea.AxisX.Maximum);
            }

            start = Math.Max(start, 0);
            var min = double.PositiveInfinity;
            var max = double.NegativeInfinity;
            foreach (var series in model.Chart.Series)
            {
                if (series == null) continue;

                if (!series.Enabled) continue;

                if (series.ChartArea != chartArea.Name) continue;

                // The window is shifted down by one, so an X range of 3 to 10 scans indices 2 to
                // 9; each series clamps these indices to its own bounds.
                AccumulateSeriesRange(series, start - 1, end - 1, ref min, ref max);
            }

            // An infinity here means no point was read, so the Y axis goes back to automatic with
            // the general label format.
            if (double.IsInfinity(max) || double.IsInfinity(min))
            {
                chartArea.AxisY.Minimum = double.NaN;
                chartArea.AxisY.Maximum = double.NaN;
                chartArea.AxisY.LabelStyle.Format = Constants.ChartLabelFormatGeneral;
                return;
            }

            // With min -4 and max 2.5, both become ±4 before CalculateScales adjusts them by
            // reference.
            max = Math.Max(Math.Abs(max), Math.Abs(min));
            min = -max;
            Extensions.CalculateScales(ref min, ref max);
            // Only the adjusted max is used, so the range is always -max to max.
            chartArea.AxisY.Minimum = -max;
            chartArea.AxisY.Maximum = max;
            chartArea.AxisY.LabelStyle.Format = Extensions.ScaleString(max);
        }
        private static void AccumulateSeriesRange(System.Windows.Forms.DataVisualization.Charting.Series series, int start, int end, ref double min, ref double max)
        {
            if (series == null) return;

            if (!series.Enabled) return;

            if (series.Points.Count < 1) return;

            // Clamping keeps both indices inside the points; a window past the end reads only the
            // last point, and start above end reads nothing.
            start = Math.Max(start, 0);
            start = Math.Min(start, series.Points.Count - 1);
            end = Math.Max(end, 0);
            end = Math.Min(end, series.Points.Count - 1);

            for (var i = start; i <= end; i++)
            {
                // Only the first Y value of each point counts.
                var value = series.Points[i].YValues[0];
                min = Math.Min(min, value);
                max = Math.Max(max, value);
            }
        }
        #endregion
    }
}
