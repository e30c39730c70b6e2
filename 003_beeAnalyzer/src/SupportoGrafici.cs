/*
 * Fits the Y axis of the chart's first chart area to the values of its first series. The range is
 * widened to take in any Y strip lines by their interval offset, then padded, and given a minimum
 * span so that flat or tiny data still draws.
 */
using beeAnalyzer;
using System;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
    public partial class SupportoGrafici
    {
        public static void SetScaleBreak(Chart Chart)
        {
            double max_, min_, minDefault, y, diff;

            // Only the first area and the first series are read, so both must exist and the series
            // must hold at least one point.
            if (Chart.ChartAreas.Count < 1)
            {
                return;
            }
            else if (Chart.Series.Count < 1)
            {
                return;
            }
            else if (Chart.Series[0].Points.Count < 1)
            {
                return;
            }

            max_ = Chart.Series[0].Points.Max(x => x.YValues[0]);
            min_ = Chart.Series[0].Points.Min(x => x.YValues[0]);
            minDefault = double.MaxValue;

            if (Chart.ChartAreas[0].AxisY.StripLines.Count > 0)
            {
                minDefault = Chart.ChartAreas[0].AxisY.StripLines.Min(x => x.IntervalOffset);
            }

            // The lower bound is the lower of the data minimum and the lowest strip line offset.
            y = min_ < minDefault ? min_ : minDefault;

            diff = max_ - y;
            if (diff == 0d | diff < 0.0001)
            {
                if (y == 0d | Math.Abs(y) < 0.0001)
                {
                    Chart.ChartAreas[0].AxisY.Minimum = -1d;
                    Chart.ChartAreas[0].AxisY.Maximum = 1d;
                }
                else
                {
                    Chart.ChartAreas[0].AxisY.Minimum = y - 0.05 * Math.Abs(y);
                    Chart.ChartAreas[0].AxisY.Maximum = y + 0.05 * Math.Abs(y);
                }
            }
            else
            {
                // Padding is 20% of the span below and 10% above, so data from 10 to 20 gives an
                // axis from 8 to 21.
                Chart.ChartAreas[0].AxisY.Minimum = y - 0.2 * diff;
                Chart.ChartAreas[0].AxisY.Maximum = max_ + 0.1 * diff;
            }

            if (Math.Abs(Chart.ChartAreas[0].AxisY.Minimum) <= 1d)
            {
                Chart.ChartAreas[0].AxisY.Minimum = -1d;
            }

            if (Math.Abs(Chart.ChartAreas[0].AxisY.Maximum) <= 1d)
            {
                Chart.ChartAreas[0].AxisY.Maximum = 1d;
            }

            // For data from 100 to 100.5 the padded axis is 99.9 to 100.55, and this step widens
            // it to 98.9 to 101.55.
            if (Math.Abs(Chart.ChartAreas[0].AxisY.Maximum - Chart.ChartAreas[0].AxisY.Minimum) < 1d)
            {
                Chart.ChartAreas[0].AxisY.Minimum += -1d;
                Chart.ChartAreas[0].AxisY.Maximum += 1d;
            }
        }
    }
}
