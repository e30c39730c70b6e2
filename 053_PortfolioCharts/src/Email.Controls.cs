/*
 * Fits the Y axes of a two-area chart to the plotted data. UpdateScales takes the visible X window
 * of the first area and collects the Y extremes of its enabled series through Ranges. It then
 * collects the extremes of every point in the second area's series. Each axis is set from zero up
 * to a magnitude passed through Extensions.CalculateScales. Ranges widens min and max held by the
 * caller, so infinities left afterwards mean no point was read.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using IxroLio.Portfolio.Properties;
using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : AbstractPartControl
    {
        private void UpdateScales()
        {
            Chart chart = hx.ResultChart;
            Axis axisX = chart.ChartAreas[0].AxisX;
            // A NaN minimum means the axis is on automatic scaling, so the window starts at the
            // first position.
            int start = double.IsNaN(axisX.Minimum) ? 0 : (int)Math.Round(axisX.Minimum);
            int end = 0;
            foreach (Series series in chart.Series)
            {
                if (series != null && series.Enabled && series.ChartArea == chart.ChartAreas[0].Name)
                {
                    // end becomes the largest point count among the first area's enabled series.
                    end = Math.Max(end, series.Points.Count);
                }
            }

            // With no points in the first area, both axes keep their current settings, including
            // the second area's.
            if (end < 1)
            {
                return;
            }

            if (!double.IsNaN(axisX.Maximum))
            {
                // An explicit maximum sets the window end. For example, Minimum 10.4 and Maximum
                // 20 give start 10 and end 20, and Ranges then reads indices 9 through 19.
                end = (int)Math.Round(axisX.Maximum);
            }

            start = Math.Max(start, 0);
            double min = double.PositiveInfinity;
            double max = double.NegativeInfinity;
            foreach (Series series in chart.Series)
            {
                if (series != null && series.Enabled && series.ChartArea == chart.ChartAreas[0].Name)
                {
                    Ranges(series, start - 1, end - 1, ref min, ref max);
                }
            }

            Axis axisY = chart.ChartAreas[0].AxisY;
            if (double.IsInfinity(max) || double.IsInfinity(min))
            {
                axisY.Minimum = double.NaN;
                axisY.Maximum = double.NaN;
                axisY.LabelStyle.Format = Resources.N0;
            }
            else
            {
                // The largest magnitude is kept whatever its sign. For example, min -30 and max 12
                // become min -30 and max 30, but the axis is then drawn from 0 to the scaled max.
                max = Math.Max(Math.Abs(max), Math.Abs(min));
                min = -max;
                Extensions.CalculateScales(ref min, ref max);
                axisY.Minimum = 0d;
                axisY.Maximum = max;
                axisY.LabelStyle.Format = Extensions.ScaleString(max, Resources.N0);
            }

            min = double.PositiveInfinity;
            max = double.NegativeInfinity;
            foreach (Series series in chart.Series)
            {
                if (series != null && series.Enabled && series.ChartArea == chart.ChartAreas[1].Name)
                {
                    // The int limits are clamped inside Ranges, so every point of each series is
                    // read.
                    Ranges(series, int.MinValue, int.MaxValue, ref min, ref max);
                }
            }

            Axis axisY2 = chart.ChartAreas[1].AxisY2;
            if (double.IsInfinity(max) || double.IsInfinity(min))
            {
                axisY2.Minimum = double.NaN;
                axisY2.Maximum = double.NaN;
                axisY2.LabelStyle.Format = Resources.N0;
                return;
            }

            max = Math.Max(Math.Abs(max), Math.Abs(min));
            min = -max;
            Extensions.CalculateScales(ref min, ref max);
            axisY2.Minimum = 0d;
            axisY2.Maximum = max;
            axisY2.LabelStyle.Format = Extensions.ScaleString(max, Resources.N0);
        }

        private static void Ranges(Series se, int start, int end, ref double min, ref double max)
        {
            if (se == null || !se.Enabled || se.Points.Count < 1)
            {
                return;
            }

            // Both bounds are clamped to valid indices. With 5 points, bounds 7 and 9 both become
            // 4, so only point 4 is read.
            start = Math.Max(start, 0);
            start = Math.Min(start, se.Points.Count - 1);
            end = Math.Max(end, 0);
            end = Math.Min(end, se.Points.Count - 1);
            for (int i = start; i <= end; i++)
            {
                // Only the first Y value of each point counts.
                double value = se.Points[i].YValues[0];
                min = Math.Min(min, value);
                max = Math.Max(max, value);
            }
        }
    }
}
