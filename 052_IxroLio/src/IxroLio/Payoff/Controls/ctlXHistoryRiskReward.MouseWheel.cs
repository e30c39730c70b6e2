/*
 * Handles the mouse wheel for two chart regions. Over the series plot it changes how many of the
 * latest bars are shown (chartContext.Step) and refits the price axis to their highs and lows.
 * Over the main plot it narrows or widens the AxisY2 range on both sides by 1% of its width per
 * wheel notch. Either path writes the new range to the seriesState and chartState axes and then
 * calls ApplyAxisRange.
 */
using DataFeed;

using IxroLio.UI;

using Nevron.GraphicsCore;

using calneVo;

using System;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Label = System.Windows.Forms.Label;
using DevComponents.DotNetBar;


namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        private void OnMouseWheel(object e, MouseEventArgs m)
        {
            if (seriesState == null)
                return;

            if (seriesState.plotBounds.Contains(m.X, m.Y))
            {
                if (seriesState == null)
                    return;

                // Number of available points; the visible window can never hold more than this.
                int num = seriesState.MaxPointCount();
                if (num < 1)
                    return;

                // Zoom speed grows with the current window, e.g. Step 200 gives 4.0 and Step 50
                // gives 1.0.
                double num2 = 2.0 * chartContext.Step / 100.0;

                int delta = m.Delta / 120;
                delta = (int)Math.Round(delta * num2);
                // Integer division gives 0 for wheel deltas under 120, so this forces a move of at
                // least one bar in the wheel's direction. With Step 200 and Delta -120 the move is
                // -4, giving newStep 204.
                delta = Math.Max(Math.Abs(delta), 1) * Math.Sign(m.Delta);

                int newStep = chartContext.Step - delta;
                // Windows under five bars are refused.
                if (newStep < 5)
                    return;

                // Asking for more bars than exist keeps the current Step, so the check below exits
                // without changes.
                if (newStep > num)
                    newStep = chartContext.Step;

                if (newStep == chartContext.Step)
                    return;

                chartContext.Step = newStep;

                // The window is the last Step points, indices num-Step up to num-1.
                int extraDelta = num - chartContext.Step;
                if (extraDelta < 0)
                    extraDelta = 0;

                seriesState.chartArea.AxisX.Minimum = extraDelta;
                seriesState.chartArea.AxisX.Maximum = num;

                //Retrieve highest high and lowest low of the visible bars
                double xAxisMin = double.PositiveInfinity, xAxisMax = double.NegativeInfinity, nameX, nameY;
                // Finds the highest high and lowest low over exactly the visible indices to fit
                // the price axis.
                for (var i = extraDelta; i < num; i++)
                {
                    seriesState.GetRange(i, out nameX, out nameY);

                    xAxisMax = Math.Max(xAxisMax, nameX);
                    xAxisMin = Math.Min(xAxisMin, nameY);
                }

                // Stored so the main-plot branch can check the price range is finite before
                // zooming.
                chartContext.PriceRange = new NRange1DD(xAxisMin, xAxisMax);

                seriesState.chartArea.AxisY.Minimum = xAxisMin;
                seriesState.chartArea.AxisY.Maximum = xAxisMax;

                chartState.MainChartArea.AxisX.Minimum = xAxisMin;
                chartState.MainChartArea.AxisX.Maximum = xAxisMax;

                ApplyAxisRange(xAxisMin, xAxisMax);
                return;
            }

            if (chartState.PlotBounds.Contains(m.X, m.Y))
            {
                // Zooming needs finite current ranges; otherwise the wheel is ignored.
                if (double.IsNaN(visibleRange.Begin) || double.IsInfinity(visibleRange.Begin))
                    return;

                if (double.IsNaN(visibleRange.End) || double.IsInfinity(visibleRange.End))
                    return;

                if (double.IsNaN(chartContext.PriceRange.Begin) || double.IsInfinity(chartContext.PriceRange.Begin))
                    return;

                if (double.IsNaN(chartContext.PriceRange.End) || double.IsInfinity(chartContext.PriceRange.End))
                    return;

                double yAxisMin, border;

                // Falls back to visibleRange when the main area's axis values are unusable.
                if (double.IsNaN(chartState.MainChartArea.AxisX.Minimum)
                    || double.IsNaN(chartState.MainChartArea.AxisY2.Maximum)
                    || double.IsInfinity(chartState.MainChartArea.AxisY2.Minimum)
                    || double.IsInfinity(chartState.MainChartArea.AxisY2.Maximum))
                {
                    yAxisMin = visibleRange.Begin;
                    border = visibleRange.End - yAxisMin;
                }
                else
                {
                    yAxisMin = chartState.MainChartArea.AxisY2.Minimum;
                    border = chartState.MainChartArea.AxisY2.Maximum - yAxisMin;
                }

                //Percentage range in LogicalNumbers
                double percentRange = 2.0 * border / 100.0;

                //Percentage to be increased
                double increasePercentage = -(m.Delta / 120) * percentRange / 2.0;

                // One notch of +120 on range 100..200 gives increasePercentage -1, so the new
                // range is 101..199; -120 gives 99..201.
                double newAxisMin = yAxisMin - increasePercentage;
                // Keeps the lower bound above zero; the upper bound is then taken from the clamped
                // minimum so the width change stays the same.
                if (newAxisMin < 1e-10)
                    newAxisMin = 1e-10;

                double newAxisMax = newAxisMin + border + (2 * increasePercentage);
                visibleRange = new NRange1DD(newAxisMin, newAxisMax);

                seriesState.chartArea.AxisY.Minimum = newAxisMin;
                seriesState.chartArea.AxisY.Maximum = newAxisMax;

                chartState.MainChartArea.AxisY2.Minimum = newAxisMin;
                chartState.MainChartArea.AxisY2.Maximum = newAxisMax;

                ApplyAxisRange(newAxisMin, newAxisMax);
            }
        }

        private static void SetLabelValue(System.Windows.Forms.Label e, double m)
        {
            if (e == null)
                return;

            // NaN clears the text and stores 0 in Tag instead of NaN.
            if (double.IsNaN(m))
            {
                e.Tag = 0d;
                e.Text = string.Empty;
            }
            else
            {
                e.Tag = m;
                // Uses the format returned by DecodeStringTable with invariant culture, so the
                // text does not depend on the user's locale.
                e.Text = m.ToString(ctlChartsCompound.DecodeStringTable(null, 7, 1L, 925478674), CultureInfo.InvariantCulture);
            }
        }
    }
}
