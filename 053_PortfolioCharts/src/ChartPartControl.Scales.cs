/*
 * Fits the vertical scales of the chart's first two chart areas to the data they show.
 * UpdateChartScales takes the visible index window from the X axis of area 0 and gathers the Y
 * extremes of area 0's enabled series in that window through ComputeSeriesRange, then sets AxisY.
 * It then scans every point of area 1's series and sets AxisY2. Each range is made symmetric
 * around zero before calneVo.Extensions.CalculateScales adjusts it. The method returns early,
 * changing neither axis, when no enabled area-0 series has points.
 */
using calneVo;
using IxroLio.UI;
using System;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : AbstractPartControl
    {
        /// <summary>
        /// UpdateChartScales
        /// </summary>
        private void UpdateChartScales()
        {
            var chart = chartHost.chartControl;
            int first = 0;
            // A NaN minimum means the axis minimum is automatic, so the window starts at index 0.
            if (!double.IsNaN(chart.ChartAreas[0].AxisX.Minimum))
            {
                first = (int)Math.Round(chart.ChartAreas[0].AxisX.Minimum);
            }
            int last = 0;
            foreach (Series series in chart.Series)
            {
                if (series == null || !series.Enabled)
                {
                    continue;
                }
                if (series.ChartArea != chart.ChartAreas[0].Name)
                {
                    continue;
                }
                // last becomes the largest point count, so an unzoomed window covers every series
                // in the area.
                last = Math.Max(last, series.Points.Count);
            }
            if (last < 1)
            {
                return;
            }
            if (!double.IsNaN(chart.ChartAreas[0].AxisX.Maximum))
            {
                // An explicit X maximum replaces the point count as the end of the window.
                last = (int)Math.Round(chart.ChartAreas[0].AxisX.Maximum);
            }
            first = Math.Max(first, 0);
            double minY = double.PositiveInfinity;
            double maxY = double.NegativeInfinity;
            foreach (Series series in chart.Series)
            {
                if (series == null || !series.Enabled)
                {
                    continue;
                }
                if (series.ChartArea != chart.ChartAreas[0].Name)
                {
                    continue;
                }
                // The indices are shifted down by one, so first=3 with last=10 scans points 2
                // through 9. When first is 0, ComputeSeriesRange clamps the start of -1 back to 0.
                ComputeSeriesRange(series, first - 1, last - 1, ref minY, ref maxY);
            }
            // If either bound is still infinite, no point was scanned, so the axis goes back to
            // automatic scaling.
            if (!double.IsInfinity(maxY) && !double.IsInfinity(minY))
            {
                // The range is made symmetric: min -7 and max 4 give maxY 7 and minY -7 before
                // CalculateScales runs.
                maxY = Math.Max(Math.Abs(maxY), Math.Abs(minY));
                minY = (0.0 - maxY);
                calneVo.Extensions.CalculateScales(ref minY, ref maxY);
                chart.ChartAreas[0].AxisY.Minimum = 0.0;
                chart.ChartAreas[0].AxisY.Maximum = maxY;
                chart.ChartAreas[0].AxisY.LabelStyle.Format = calneVo.Extensions.ScaleString(maxY, "D2");
            }
            else
            {
                chart.ChartAreas[0].AxisY.Minimum = double.NaN;
                chart.ChartAreas[0].AxisY.Maximum = double.NaN;
                chart.ChartAreas[0].AxisY.LabelStyle.Format = "D2";
            }

            double minY2 = double.PositiveInfinity;
            double maxY2 = double.NegativeInfinity;
            foreach (var item in chart.Series)
            {
                var series = item as Series;
                if (series == null || !series.Enabled)
                {
                    continue;
                }
                if (series.ChartArea != chart.ChartAreas[1].Name)
                {
                    continue;
                }
                // Area 1 ignores the X window and uses every point of each series.
                ComputeSeriesRange(series, int.MinValue, int.MaxValue, ref minY2, ref maxY2);
            }
            if (!double.IsInfinity(maxY2) && !double.IsInfinity(minY2))
            {
                maxY2 = Math.Max(Math.Abs(maxY2), Math.Abs(minY2));
                minY2 = (0.0 - maxY2);
                calneVo.Extensions.CalculateScales(ref minY2, ref maxY2);
                chart.ChartAreas[1].AxisY2.Minimum = 0.0;
                chart.ChartAreas[1].AxisY2.Maximum = maxY2;
                chart.ChartAreas[1].AxisY2.LabelStyle.Format = calneVo.Extensions.ScaleString(maxY2, "D2");
            }
            else
            {
                chart.ChartAreas[1].AxisY2.Minimum = double.NaN;
                chart.ChartAreas[1].AxisY2.Maximum = double.NaN;
                chart.ChartAreas[1].AxisY2.LabelStyle.Format = "D2";
            }
        }

        /// <summary>
        /// ComputeSeriesRange
        /// </summary>
        /// <param name="series"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="minY"></param>
        /// <param name="maxY"></param>
        private static void ComputeSeriesRange(Series series, int start, int end, ref double minY, ref double maxY)
        {
            if (series == null)
            {
                return;
            }
            if (!series.Enabled)
            {
                return;
            }
            if (series.Points.Count < 1)
            {
                return;
            }
            // Clamping keeps both indices inside the point list. If start ends up above end, the
            // loop runs zero times and minY and maxY keep their incoming values.
            start = Math.Max(start, 0);
            start = Math.Min(start, series.Points.Count - 1);
            end = Math.Max(end, 0);
            end = Math.Min(end, series.Points.Count - 1);
            int i = start;
            while (i <= end)
            {
                // Only the first Y value of each point counts toward the range.
                double num = series.Points[i].YValues[0];
                minY = Math.Min(minY, num);
                maxY = Math.Max(maxY, num);
                i++;
            }
        }
    }
}
