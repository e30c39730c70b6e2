/*
 * Rescales the value axes of the chart's two areas to fit the data they show. RefreshChartAxes
 * finds the visible point range of the first area from its X scale view and the length of its
 * longest series, gathers the minimum and maximum over that range with ComputeSeriesRange, and
 * sets the first area's Y axis. It then repeats the scan over every point of the second area's
 * series to set that area's secondary Y axis. The first area's X axis must already hold its scale
 * view before this runs.
 */
using galdaLio;
using beeUI;
using System;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using static calneVo.Extensions;


namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Leaves both axes unchanged when no enabled series in the first area has a point.
        /// </summary>
        private void RefreshChartAxes()
        {
            int first = 0;
            int last = 0;
            double minimum;
            double maximum;

            Axis axisX = chart.ChartAreas[0].AxisX;
            // An infinite view minimum means no usable view start, so the scan starts from the
            // first point.
            if (!double.IsInfinity(axisX.ScaleView.ViewMinimum))
            {
                first = (int)Math.Round(axisX.ScaleView.ViewMinimum);
            }

            foreach (Series series in chart.Series)
            {
                if (series == null || !series.Enabled)
                    continue;
                if (series.ChartArea != chart.ChartAreas[0].Name)
                    continue;
                // Without a view maximum, the longest series length becomes the scan end, so the
                // last point is always included.
                last = Math.Max(last, series.Points.Count);
            }

            if (last < 1)
                return;

            if (!double.IsInfinity(axisX.ScaleView.ViewMaximum))
            {
                last = (int)Math.Round(axisX.ScaleView.ViewMaximum);
            }

            // Clamped at zero so the index passed on below is never lower than -1.
            first = Math.Max(first, 0);
            // Infinite seeds make any real value replace them; if they survive, no point was read.
            minimum = double.PositiveInfinity;
            maximum = double.NegativeInfinity;

            foreach (Series series in chart.Series)
            {
                if (series == null || !series.Enabled)
                    continue;
                if (series.ChartArea != chart.ChartAreas[0].Name)
                    continue;
                // Subtracting one turns the rounded view positions into point indexes; for
                // example, view 1 to 10 scans points 0 to 9.
                ComputeSeriesRange(series, first - 1, last - 1, ref minimum, ref maximum);
            }

            Axis axisY = chart.ChartAreas[0].AxisY;
            if (double.IsInfinity(maximum) || double.IsInfinity(minimum))
            {
                // NaN hands the range back to the chart's automatic scaling when nothing was read.
                axisY.Minimum = double.NaN;
                axisY.Maximum = double.NaN;
                axisY.LabelStyle.Format = TextBuilder.ႨႨ(8, 6L, 0, 1133357931);
            }
            else
            {
                // Makes the range symmetric around zero by magnitude, so values -3 and 7 give -7
                // and 7. The axis is then still drawn from zero up to the scaled maximum.
                maximum = Math.Max(Math.Abs(maximum), Math.Abs(minimum));
                minimum = -maximum;
                calneVo.Extensions.CalculateScales(ref minimum, ref maximum);
                axisY.Minimum = 0D;
                axisY.Maximum = maximum;
                axisY.LabelStyle.Format = calneVo.Extensions.ScaleString(maximum, TextBuilder.ႨႨ(1, 7L, 15, 1133357922), 1);
            }

            minimum = double.PositiveInfinity;
            maximum = double.NegativeInfinity;

            foreach (Series series in chart.Series)
            {
                if (series == null || !series.Enabled)
                    continue;
                if (series.ChartArea != chart.ChartAreas[1].Name)
                    continue;
                // The extreme bounds are clamped inside, so this scans every point of each series.
                ComputeSeriesRange(series, int.MinValue, int.MaxValue, ref minimum, ref maximum);
            }

            Axis axisY2 = chart.ChartAreas[1].AxisY2;
            if (double.IsInfinity(maximum) || double.IsInfinity(minimum))
            {
                axisY2.Minimum = double.NaN;
                axisY2.Maximum = double.NaN;
                axisY2.LabelStyle.Format = TextBuilder.ႨႨ(1, 1L, 11, 1133357922);
            }
            else
            {
                maximum = Math.Max(Math.Abs(maximum), Math.Abs(minimum));
                minimum = -maximum;
                calneVo.Extensions.CalculateScales(ref minimum, ref maximum);
                axisY2.Minimum = 0D;
                axisY2.Maximum = maximum;
                axisY2.LabelStyle.Format = calneVo.Extensions.ScaleString(maximum, TextBuilder.ႨႨ(4, 12L, 9, 1133357927), 1);
            }
        }
        /// <summary>
        /// Widens minimum and maximum with the first Y value of each point from firstIndex to
        /// lastIndex inclusive. Both bounds are first clamped into the series, and the ref values
        /// are left as passed when the series is null, disabled or empty. When the clamped start is
        /// past the clamped end, no point is read.
        /// </summary>
        private static void ComputeSeriesRange(System.Windows.Forms.DataVisualization.Charting.Series series, int firstIndex, int lastIndex, ref double minimum, ref double maximum)
        {
            if ((object)series == null)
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

            firstIndex = System.Math.Max(firstIndex, 0);
            firstIndex = System.Math.Min(firstIndex, series.Points.Count - 1);

            lastIndex = System.Math.Max(lastIndex, 0);
            lastIndex = System.Math.Min(lastIndex, series.Points.Count - 1);

            for (int index = firstIndex; index <= lastIndex; index++)
            {
                double value = series.Points[index].YValues[0];

                minimum = System.Math.Min(minimum, value);
                maximum = System.Math.Max(maximum, value);
            }
        }
    }
}
