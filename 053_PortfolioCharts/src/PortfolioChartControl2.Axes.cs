/*
 * Sets the value-axis range and label format for two chart areas from the data they show. The
 * first area's primary Y axis is fitted to the points inside the current X-axis window, while the
 * second area's secondary Y axis is fitted to every point. Both take the largest magnitude found,
 * round it with Extensions.CalculateScales and pick a label format from the result. GetSeriesRange
 * does the per-series scanning, folding values into running minimum and maximum values that the
 * caller seeds with opposite infinities.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using calneVo;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl2 : AbstractPartControl
    {
        private void RefreshAxes()
        {
            int minIndex = 0;
            int maxIndex;
            double minValue, maxValue;

            // A NaN minimum means the X axis is auto-scaled, so the window then starts at the
            // first point; a set value such as 3.4 rounds to index 3.
            if (!double.IsNaN(chartHost.Chart.ChartAreas[0].AxisX.Minimum))
                minIndex = (int)Math.Round(chartHost.Chart.ChartAreas[0].AxisX.Minimum);

            maxIndex = 0;

            foreach (Series series in chartHost.Chart.Series)
            {
                if (series == null)
                    continue;
                if (!series.Enabled)
                    continue;
                if (series.ChartArea != chartHost.Chart.ChartAreas[0].Name)
                    continue;

                maxIndex = Math.Max(maxIndex, series.Points.Count);
            }

            // With no points in any visible first-area series, the method returns here and leaves
            // both areas' axes as they were.
            if (maxIndex < 1)
                return;

            if (!double.IsNaN(chartHost.Chart.ChartAreas[0].AxisX.Maximum))
                maxIndex = (int)Math.Round(chartHost.Chart.ChartAreas[0].AxisX.Maximum);

            minIndex = Math.Max(minIndex, 0);
            minValue = double.PositiveInfinity;
            maxValue = double.NegativeInfinity;

            foreach (Series series in chartHost.Chart.Series)
            {
                if (series == null)
                    continue;
                if (!series.Enabled)
                    continue;
                if (series.ChartArea != chartHost.Chart.ChartAreas[0].Name)
                    continue;

                // X positions are one-based while point indices are zero-based, hence the minus
                // one; an X window of 3 to 8 scans points 2 to 7.
                GetSeriesRange(series, minIndex - 1, maxIndex - 1, ref minValue, ref maxValue);
            }

            // The extremes stay infinite only when no point was scanned, and NaN bounds then hand
            // the Y axis back to automatic scaling.
            if (double.IsInfinity(maxValue) || double.IsInfinity(minValue))
            {
                chartHost.Chart.ChartAreas[0].AxisY.Minimum = double.NaN;
                chartHost.Chart.ChartAreas[0].AxisY.Maximum = double.NaN;
                chartHost.Chart.ChartAreas[0].AxisY.LabelStyle.Format = "N2";
            }
            else
            {
                // The larger magnitude of the two extremes becomes the bound, so a range of -5 to
                // 3 gives 5.
                maxValue = Math.Max(Math.Abs(maxValue), Math.Abs(minValue));
                minValue = -maxValue;

                //3) Calculate Scales

                Extensions.CalculateScales(ref minValue, ref maxValue);

                //4) set axis scales and labels

                chartHost.Chart.ChartAreas[0].AxisY.Minimum = 0;
                chartHost.Chart.ChartAreas[0].AxisY.Maximum = maxValue;
                chartHost.Chart.ChartAreas[0].AxisY.LabelStyle.Format = maxValue.ScaleString("N1", 1);
            }

            minValue = double.PositiveInfinity;
            maxValue = double.NegativeInfinity;

            foreach (Series series in chartHost.Chart.Series)
            {
                if (series == null)
                    continue;
                if (!series.Enabled)
                    continue;
                if (series.ChartArea != chartHost.Chart.ChartAreas[1].Name)
                    continue;

                // The extreme indices are clamped inside GetSeriesRange, so this scans every point
                // of the series.
                GetSeriesRange(series, int.MinValue, int.MaxValue, ref minValue, ref maxValue);
            }

            if (double.IsInfinity(maxValue) || double.IsInfinity(minValue))
            {
                chartHost.Chart.ChartAreas[1].AxisY2.Minimum = double.NaN;
                chartHost.Chart.ChartAreas[1].AxisY2.Maximum = double.NaN;
                chartHost.Chart.ChartAreas[1].AxisY2.LabelStyle.Format = "N2";
                return;
            }

            maxValue = Math.Max(Math.Abs(maxValue), Math.Abs(minValue));
            minValue = -maxValue;

            Extensions.CalculateScales(ref minValue, ref maxValue);

            chartHost.Chart.ChartAreas[1].AxisY2.Minimum = 0;
            chartHost.Chart.ChartAreas[1].AxisY2.Maximum = maxValue;
            chartHost.Chart.ChartAreas[1].AxisY2.LabelStyle.Format = maxValue.ScaleString("N1", 1);
        }

        /// <summary>
        /// Folds the first Y value of each point from start to end, inclusive, into min and max. An
        /// empty or disabled series leaves both unchanged.
        /// </summary>
        private static void GetSeriesRange(Series series, int start, int end, ref double min, ref double max)
        {
            int index;
            double value;

            if (series == null)
                return;

            if (!series.Enabled)
                return;

            if (series.Points.Count < 1)
                return;

            // Both ends are clamped into the valid index range, so a window past the data still
            // reads the last point: start 10 on 5 points becomes 4. If start ends up above end,
            // nothing is read.
            start = Math.Max(start, 0);
            start = Math.Min(start, series.Points.Count - 1);
            end = Math.Max(end, 0);
            end = Math.Min(end, series.Points.Count - 1);

            for (index = start; index <= end; index++)
            {
                value = series.Points[index].YValues[0];

                min = Math.Min(min, value);
                max = Math.Max(max, value);
            }
        }
    }
}
