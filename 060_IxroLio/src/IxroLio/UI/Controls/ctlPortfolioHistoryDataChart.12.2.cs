/*
 * Ties a range slider to the chart's X axis so the slider picks which span of point indexes is
 * shown. The slider's change handler clamps its range to the longest series and sets the axis
 * limits, and it records in isFullRange whether the whole range is selected. The mouse wheel
 * narrows or widens the slider range, and ResetZoom clears both.
 */
using System;
using System.Windows.Forms;
using beeUI;

namespace IxroLio.UI.Controls
{
    public partial class ctlPortfolioHistoryDataChart : AbstractPartControl
    {
        private void RangeSliderChanged(object s, Nevron.UI.WinForm.Controls.RangeSliderEventArgs e)
        {
            // True only when both ends sit on the slider limits, within double.Epsilon.
            isFullRange = Math.Abs(rangeSlider.Range.Begin - rangeSlider.Minimum) < double.Epsilon
                && Math.Abs(rangeSlider.Range.End - rangeSlider.Maximum) < double.Epsilon;

            int from = (int)Math.Round(rangeSlider.Range.Begin);
            int to = (int)Math.Round(rangeSlider.Range.End);
            if (from < 0)
                from = 0;
            int totalPoints = 0;
            foreach (var series in zChart.Series)
                if (series != null)
                    totalPoints = Math.Max(totalPoints, series.Points.Count);
            // For example, a range of 3.6 to 250 over 200 points gives axis limits 4 to 200.
            if (to > totalPoints)
                to = totalPoints;

            if (from >= to)
            {
                // NaN puts the axis back on automatic scaling.
                zChart.ChartAreas[0].AxisX.Minimum = double.NaN;
                zChart.ChartAreas[0].AxisX.Maximum = double.NaN;
                return;
            }
            zChart.ChartAreas[0].AxisX.Minimum = from;
            zChart.ChartAreas[0].AxisX.Maximum = to;
        }

        private void SyncSliderRange(object sender, MouseEventArgs e)
        {
            int from = (int)rangeSlider.Minimum;
            int to = (int)rangeSlider.Maximum;
            if (to - from <= 1)
                return;

            // One wheel notch is a Delta of 120, so each notch counts as one click, and a backward
            // notch gives a negative count.
            int wheelClicks = e.Delta / 120;
            from = (int)rangeSlider.Range.Begin;
            to = (int)rangeSlider.Range.End;

            // With the end held at the maximum, only the start moves, by two per click, which
            // keeps the latest points in view.
            if (Math.Abs(to - rangeSlider.Maximum) < double.Epsilon)
            {
                from += 2 * wheelClicks;
            }
            else
            {
                // Otherwise both ends move inward by one per click, so a backward notch widens the
                // range.
                from += wheelClicks;
                to -= wheelClicks;
            }

            if (to > rangeSlider.Maximum)
                to = (int)rangeSlider.Maximum;
            if (from < rangeSlider.Minimum)
                from = (int)rangeSlider.Minimum;
            // A step that would leave the range empty or inverted is ignored.
            if (from >= to)
                return;
            rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(from, to);
        }

        public void ResetZoom()
        {
            zChart.ChartAreas[0].AxisX.Minimum = double.NaN;
            zChart.ChartAreas[0].AxisX.Maximum = double.NaN;
            rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(rangeSlider.Minimum, rangeSlider.Maximum);
        }
    }
}
