/*
 * Rescales the first chart area's Y axis to the points currently in view on the X axis.
 * UpdateChartScale turns the X axis bounds into point indices and has GetValueRange widen one
 * shared minimum and maximum over each enabled series in that area. It then sets the Y bounds and
 * label format from the largest absolute value found.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using IxroLio.Portfolio.Properties;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl4 : AbstractPartControl
    {
        private void UpdateChartScale()
        {
            int firstIndex = 0;
            if (!double.IsNaN(chart.ChartAreas[0].AxisX.Minimum))
            {
                firstIndex = (int)Resources.Round(chart.ChartAreas[0].AxisX.Minimum, 962, 'Ϙ');
            }

            // lastIndex first takes the longest point count among enabled series in the first
            // area; if none has points, both axes are left unchanged.
            int lastIndex = 0;
            foreach (Series series in chart.Series)
            {
                if (series == null || !series.Enabled || series.ChartArea != chart.ChartAreas[0].Name)
                {
                    continue;
                }
                lastIndex = Math.Max(lastIndex, series.Points.Count);
            }

            if (lastIndex < 1)
            {
                return;
            }

            // A set X maximum replaces the point count as the upper bound.
            if (!double.IsNaN(chart.ChartAreas[0].AxisX.Maximum))
            {
                lastIndex = (int)Resources.Round(chart.ChartAreas[0].AxisX.Maximum, 590, 'ɔ');
            }

            firstIndex = Math.Max(firstIndex, 0);
            double minimum = double.PositiveInfinity;
            double maximum = double.NegativeInfinity;

            foreach (Series series in chart.Series)
            {
                if (series == null || !series.Enabled || series.ChartArea != chart.ChartAreas[0].Name)
                {
                    continue;
                }
                // Both indices are shifted down by one, so X bounds of 3 and 10 read points 2
                // through 9; the infinite starting values are replaced by the first value read.
                GetValueRange(series, firstIndex - 1, lastIndex - 1, ref minimum, ref maximum);
            }

            // If no series gave a value, the Y bounds return to NaN so the axis scales
            // automatically.
            if (double.IsInfinity(maximum) || double.IsInfinity(minimum))
            {
                chart.ChartAreas[0].AxisY.Minimum = double.NaN;
                chart.ChartAreas[0].AxisY.Maximum = double.NaN;
                chart.ChartAreas[0].AxisY.LabelStyle.Format = ctlGreeksHistogram.GetString(null, 1713409559, 14, 4);
                return;
            }

            // The range is made symmetric around zero from the larger magnitude, so values −5 and
            // 3 give −5 and 5, before CalculateScales adjusts both by reference.
            maximum = Math.Max(Math.Abs(maximum), Math.Abs(minimum));
            minimum = -maximum;
            calneVo.Extensions.CalculateScales(ref minimum, ref maximum);
            chart.ChartAreas[0].AxisY.Minimum = 0d;
            chart.ChartAreas[0].AxisY.Maximum = maximum;
            chart.ChartAreas[0].AxisY.LabelStyle.Format = calneVo.Extensions.ScaleString(maximum, ctlGreeksHistogram.GetString(null, 1713409559, 14, 4));
        }

        private static void GetValueRange(Series series, int startIndex, int endIndex, ref double minimum, ref double maximum)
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

            // Both indices are clamped to this series' own points, so a shorter series is read up
            // to its last point; if startIndex ends above endIndex, no point is read.
            startIndex = Math.Max(startIndex, 0);
            startIndex = Math.Min(startIndex, series.Points.Count - 1);
            endIndex = Math.Max(endIndex, 0);
            endIndex = Math.Min(endIndex, series.Points.Count - 1);

            for (int i = startIndex; i <= endIndex; i++)
            {
                double value = series.Points[i].YValues[0];
                minimum = Math.Min(minimum, value);
                maximum = Math.Max(maximum, value);
            }
        }
    }
}
