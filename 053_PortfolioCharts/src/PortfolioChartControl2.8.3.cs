/*
 * Links a range slider to the chart's X axis. The wheel handler narrows or widens the slider's
 * selected range, writing only the slider's Range. The axis handler rounds that range, caps it at
 * the longest series, and applies it to the first chart area's X-axis bounds.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl2 : IxroLio.UI.AbstractPartControl
    {
        private void OnSliderMouseWheel(object sender, MouseEventArgs e)
        {
            int num_slow = (int)this.chartState.RangeSlider.Minimum;
            int num_fast = (int)this.chartState.RangeSlider.Maximum;
            // A slider spanning one unit or less has no room to zoom.
            if (num_fast - num_slow <= 1)
            {
                return;
            }

            // Each wheel notch is 120 units of delta, so 240 gives two steps and a partial delta
            // gives zero; a positive step narrows the range.
            int wheelSteps = e.Delta / 120;
            num_slow = (int)this.chartState.RangeSlider.Range.Begin;
            num_fast = (int)this.chartState.RangeSlider.Range.End;

            // When the range touches the right end, only the left edge moves, by twice as much, so
            // the zoom rate matches moving both edges; for example, 10..100 with Maximum 100
            // becomes 12..100 after one notch up.
            if (Math.Abs(num_fast - this.chartState.RangeSlider.Maximum) < double.Epsilon)
            {
                num_slow += 2 * wheelSteps;
            }
            else
            {
                num_slow += wheelSteps;
                num_fast -= wheelSteps;
            }

            if (num_fast > this.chartState.RangeSlider.Maximum)
            {
                num_fast = (int)this.chartState.RangeSlider.Maximum;
            }

            if (num_slow < this.chartState.RangeSlider.Minimum)
            {
                num_slow = (int)this.chartState.RangeSlider.Minimum;
            }

            // Too many notches would empty or invert the range, so the turn is ignored.
            if (num_slow >= num_fast)
            {
                return;
            }

            this.chartState.RangeSlider.Range = new NRange1DD((double)num_slow, (double)num_fast);
        }

        private void UpdateChartAxes(object sender, RangeSliderEventArgs e)
        {
            int num_slow = (int)Math.Round(this.chartState.RangeSlider.Range.Begin);
            int num_fast = (int)Math.Round(this.chartState.RangeSlider.Range.End);
            if (num_slow < 0)
            {
                num_slow = 0;
            }

            int maxPoints = 0;
            foreach (Series series in this.chart.Series)
            {
                if (series != null)
                {
                    maxPoints = Math.Max(maxPoints, series.Points.Count);
                }
            }

            // The end is capped at the point count of the longest series.
            if (num_fast > maxPoints)
            {
                num_fast = maxPoints;
            }

            if (num_fast > num_slow)
            {
                this.chart.ChartAreas[0].AxisX.Minimum = (double)num_slow;
                this.chart.ChartAreas[0].AxisX.Maximum = (double)num_fast;
            }
            else
            {
                // NaN bounds return the axis to automatic scaling.
                this.chart.ChartAreas[0].AxisX.Minimum = double.NaN;
                this.chart.ChartAreas[0].AxisX.Maximum = double.NaN;
            }
        }
    }
}
