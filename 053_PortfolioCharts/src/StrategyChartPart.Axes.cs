/*
 * Lets a left click on a chart legend item show or hide a matching pair of series, then rescales
 * two value axes to fit the series still enabled. The first chart area's Y axis is fitted to the
 * enabled series over the visible X range, which GetSeriesRange scans. The second area's secondary
 * Y axis is fitted from four fixed series. Both axes are made symmetric about zero, and they fall
 * back to automatic ranges when no bounds are found.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using IxroLio.UI;
using Legend = IxroLio.Portfolio.Resources.Simulations.Legend;

namespace PortfolioCharts
{
    internal sealed partial class StrategyChartPart : AbstractPartControl
    {
        /// <summary>
        /// Each label toggles a pair, so a series and its companion line in chartHost stay in step.
        /// Both axis updates run after any legend click, even one whose text matches none of the
        /// four labels.
        /// </summary>
        private void HandleChartClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            var result = chartHost.Chart.HitTest(e.X, e.Y);
            if (result == null)
                return;

            if (result.ChartElementType != ChartElementType.LegendItem)
                return;

            var r = result.Object as LegendItem;
            if (r == null)
                return;
            // The legend item's text is what gets compared with the Legend labels below.
            var s = r.ToString();

            if (s == Legend.Inf)
            {
                chartHost.TotalLine.Enabled = !chartHost.TotalLine.Enabled;
                TotalSeries.Enabled = !TotalSeries.Enabled;
            }
            else if (s == Legend.Mean)
            {
                PrimarySeries.Enabled = !PrimarySeries.Enabled;
                chartHost.PrimaryLine.Enabled = !chartHost.PrimaryLine.Enabled;
            }
            else if (s == Legend.Sur)
            {
                ResultSeries.Enabled = !ResultSeries.Enabled;
                chartHost.ResultLine.Enabled = !chartHost.ResultLine.Enabled;
            }
            else if (s == Legend.Cst)
            {
                chartHost.MarginLine.Enabled = !chartHost.MarginLine.Enabled;
                MarginSeries.Enabled = !MarginSeries.Enabled;
            }

            UpdateAxisRange();
            UpdateAxisLabels();
        }

        private void UpdateAxisRange()
        {
            var first = 0;
            var d = 0;
            var max = double.NegativeInfinity;

            // first is the rounded left edge of the X axis when that edge has been set; otherwise
            // the scan starts at index 0.
            if (!double.IsNaN(chartHost.Chart.ChartAreas[0].AxisX.Minimum))
                first = (int)Math.Round(chartHost.Chart.ChartAreas[0].AxisX.Minimum);

            // d becomes the largest point count among enabled series in the first chart area, so
            // when none has points the axis is left unchanged.
            foreach (var item in chartHost.Chart.Series)
            {
                if (!(item is Series) || !item.Enabled || item.ChartArea != chartHost.Chart.ChartAreas[0].Name) continue;
                d = Math.Max(d, item.Points.Count);
            }

            if (d < 1) return;

            // A set X maximum replaces the count, so a view from 10 to 40 scans indices 9 to 39.
            if (!double.IsNaN(chartHost.Chart.ChartAreas[0].AxisX.Maximum))
                d = (int)Math.Round(chartHost.Chart.ChartAreas[0].AxisX.Maximum);

            first = Math.Max(first, 0);
            double dblMin = double.PositiveInfinity;
            double dblMax = double.NegativeInfinity;

            foreach (var item in chartHost.Chart.Series)
            {
                if (!(item is Series) || !item.Enabled || item.ChartArea != chartHost.Chart.ChartAreas[0].Name) continue;
                GetSeriesRange(item, first - 1, d - 1, ref dblMin, ref dblMax);
            }

            // Infinite bounds mean no point was read, so the Y axis returns to automatic scaling
            // and default labels.
            if (double.IsInfinity(dblMax) || double.IsInfinity(dblMin))
            {
                chartHost.Chart.ChartAreas[0].AxisY.Minimum = double.NaN;
                chartHost.Chart.ChartAreas[0].AxisY.Maximum = double.NaN;
                chartHost.Chart.ChartAreas[0].AxisY.LabelStyle.Format = "";
                return;
            }

            // Mirrors the larger magnitude around zero: bounds of -3 and 7 become -7 and 7 before
            // CalculateScales adjusts them by reference.
            max = Math.Max(Math.Abs(dblMax), Math.Abs(dblMin));
            dblMin = (-1) * max;
            Extensions.CalculateScales(ref dblMin, ref max);

            chartHost.Chart.ChartAreas[0].AxisY.Minimum = (-1) * max;
            chartHost.Chart.ChartAreas[0].AxisY.Maximum = max;
            chartHost.Chart.ChartAreas[0].AxisY.LabelStyle.Format = Extensions.ScaleString(max, "");
        }

        private void UpdateAxisLabels()
        {
            double mp = 0;
            double max = 0;

            mp = double.PositiveInfinity;
            max = double.NegativeInfinity;

            AccumulateSeriesRange(TotalSeries, ref mp, ref max);
            AccumulateSeriesRange(chartHost.PrimaryLine, ref mp, ref max);
            AccumulateSeriesRange(chartHost.ResultLine, ref mp, ref max);
            AccumulateSeriesRange(MarginSeries, ref mp, ref max);

            // The axis goes back to automatic when either bound is still infinite or the range has
            // no width.
            if (double.IsInfinity(max) || double.IsInfinity(mp) || !(max > mp))
            {
                chartHost.Chart.ChartAreas[1].AxisY2.Minimum = double.NaN;
                chartHost.Chart.ChartAreas[1].AxisY2.Maximum = double.NaN;
                chartHost.Chart.ChartAreas[1].AxisY2.LabelStyle.Format = "";
                return;
            }

            max = Math.Max(Math.Abs(max), Math.Abs(mp));
            max = calneVo.Extensions.NiceNumber(max);

            chartHost.Chart.ChartAreas[1].AxisY2.Minimum = (-1) * max;
            chartHost.Chart.ChartAreas[1].AxisY2.Maximum = max;
            chartHost.Chart.ChartAreas[1].AxisY2.LabelStyle.Format = Extensions.ScaleString(max, "");
        }

        private static void GetSeriesRange(Series s, int idx1, int idx2, ref double min, ref double max)
        {
            int i;
            double d;

            if (s == null) return;
            if (!s.Enabled) return;
            if (s.Points.Count < 1) return;

            // Both indices are clamped to the point list, so -1 from an unset X minimum becomes 0,
            // and an end past the last point becomes Count - 1. If idx1 exceeds idx2, the loop
            // reads nothing.
            idx1 = Math.Max(idx1, 0);
            idx1 = Math.Min(idx1, s.Points.Count - 1);

            idx2 = Math.Max(idx2, 0);
            idx2 = Math.Min(idx2, s.Points.Count - 1);

            for (i = idx1; i <= idx2; i++)
            {
                // Only the first Y value of each point counts. min and max are only widened, never
                // reset, so callers seed them with infinities and accumulate them across several
                // series.
                d = s.Points[i].YValues[0];

                min = Math.Min(min, d);
                max = Math.Max(max, d);
            }
        }
    }
}
