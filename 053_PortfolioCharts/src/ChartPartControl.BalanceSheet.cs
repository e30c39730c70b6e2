/*
 * Fits the Y axis of the chart's first area to the balance values in its visible X range.
 * BalanceSheet takes that range from the X axis bounds, or from the longest enabled series when a
 * bound is NaN. It then calls CalculateMaxAndMin for each enabled series in that area, which
 * updates one shared minimum and maximum. The largest magnitude goes through
 * Extensions.CalculateScales and becomes the Y maximum, with zero as the Y minimum.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Refresh Chart for Balance Sheet Values.
        /// </summary>

        private void BalanceSheet()
        {
            int index = 0;
            int ser = 0;

            // A NaN minimum means the axis is auto-scaled; otherwise the visible start is the
            // floored bound, e.g. 3.7 gives 3.
            if (!double.IsNaN(chartHost.Chart.ChartAreas[0].AxisX.Minimum))
            {
                index = (int)Math.Floor(chartHost.Chart.ChartAreas[0].AxisX.Minimum);
            }

            foreach (Series series in chartHost.Chart.Series)
            {
                if (series != null && series.Enabled == true)
                {
                    if (series.ChartArea != chartHost.Chart.ChartAreas[0].Name)
                    {
                        continue;
                    }

                    ser = Math.Max(ser, series.Points.Count);
                }
            }

            // No enabled series in the first area has points, so the Y axis is left as it was.
            if (ser < 1)
            {
                return;
            }

            if (!double.IsNaN(chartHost.Chart.ChartAreas[0].AxisX.Maximum))
            {
                ser = (int)Math.Floor(chartHost.Chart.ChartAreas[0].AxisX.Maximum);
            }

            index = Math.Max(index, 0);

            double mMin = double.PositiveInfinity;
            double mMax = double.NegativeInfinity;
            foreach (Series series in chartHost.Chart.Series)
            {
                if (series != null && series.Enabled == true) 
                {
                    if (series.ChartArea != chartHost.Chart.ChartAreas[0].Name)
                    {
                        continue;
                    }

                    // Both bounds are shifted down by one, e.g. an X range of 3.7 to 10.2 scans
                    // points 2 through 9.
                    CalculateMaxAndMin(series, index - 1, ser - 1, ref mMin, ref mMax);
                }
            }

            // Infinity remains when no point was scanned, and the Y axis then goes back to
            // automatic scaling.
            if (double.IsInfinity(mMax) || double.IsInfinity(mMin))
            {
                chartHost.Chart.ChartAreas[0].AxisY.Minimum = Double.NaN;
                chartHost.Chart.ChartAreas[0].AxisY.Maximum = Double.NaN;
                chartHost.Chart.ChartAreas[0].AxisY.LabelStyle.Format = "#,#.##";
            }
            else
            {
                // The larger magnitude wins, e.g. max 500 and min -800 give 800 and -800 before
                // scaling; only the maximum is applied to the axis.
                mMax = Math.Max(Math.Abs(mMax), Math.Abs(mMin)); 
                mMin = -mMax;
                Extensions.CalculateScales(ref mMin, ref mMax);
                chartHost.Chart.ChartAreas[0].AxisY.Minimum = 0;
                chartHost.Chart.ChartAreas[0].AxisY.Maximum = mMax;
                chartHost.Chart.ChartAreas[0].AxisY.LabelStyle.Format = Extensions.ScaleString(mMax, "#,#.##", 1);
            }
        }

        /// <summary>
        /// Auxiliary method for BalanceSheet. Calculates the Max and Min within a certain range of a Series.
        /// </summary>
        private static void CalculateMaxAndMin(Series series, int start, int end, ref double min, ref double max)
        {
            if (series == null)
                return;
            if (series.Enabled == false)
                return;

            if (series.Points.Count < 1)
                return;

            // Clamping keeps both indices inside the points list; if start ends up above end,
            // nothing is scanned.
            start = Math.Max(start, 0);
            start = Math.Min(start, series.Points.Count - 1);
            end = Math.Max(end, 0);
            end = Math.Min(end, series.Points.Count - 1);

            for (int i = start; i <= end; ++i)
            {
                double balance = series.Points[i].YValues[0];

                min = Math.Min(min, balance);
                max = Math.Max(max, balance);
            }
        }
    }
}
