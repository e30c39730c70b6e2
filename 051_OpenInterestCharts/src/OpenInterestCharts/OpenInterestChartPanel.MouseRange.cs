/*
 * Wires mouse input on the chart to the range slider so that the slider and the chart's X axis
 * always show the same strike window. Wheel turns zoom by trimming or widening both ends, and a
 * left click in the plot followed by a drag pans the window. Both paths go through
 * ApplyRangeSelection, which clamps the new window and writes it to the slider and the axis. It
 * also rescales both Y axes. RestoreChartFocus and ResetTimerAndLabels share focusedControl, which
 * holds the control that had focus before the chart took it so that focus can later be handed
 * back.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using beeUI;
using IxroLio.UI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace OpenInterestCharts
{
    // Slider handling, chart navigation & low-level helpers
    internal sealed partial class OpenInterestChartPanel : AbstractPartControl
    {
        #region WinAPI declarations & statics


        #endregion

        #region Slider ↔ Chart sync

        /// <summary>
        /// Shifts the slider's current begin and end by the given offsets and clamps them to the
        /// slider bounds. It returns true only when either end actually moved; it returns false
        /// when there are no strikes, when the window would be empty or inverted, or when nothing
        /// moved.
        /// </summary>
        private bool ApplyRangeSelection(double beginOffset, double endOffset, bool refresh = true)
        {
            bool changed;
            double begin;
            double end;
            double axisMinimum;
            double axisMaximum;

            if (chartView.Strikes == null)
            {
                return false;
            }

            if (!(chartView.Strikes.Count >= 1))
            {
                return false;
            }

            // A pan moves both ends together, so its shift is limited to keep the span intact.
            if (beginOffset == endOffset)
            {
                // For example, with bounds 0–100 and range 20–80, an offset of 30 becomes 20 and
                // an offset of −30 becomes −20.
                beginOffset = endOffset = Math.Max(
                    Math.Min(beginOffset, ((NRangeSlider)chartView.RangeSlider).Maximum - ((NRangeSlider)chartView.RangeSlider).Range.End),
                    ((NRangeSlider)chartView.RangeSlider).Minimum - ((NRangeSlider)chartView.RangeSlider).Range.Begin);
            }

            begin = Math.Max(
                ((NRangeSlider)chartView.RangeSlider).Range.Begin + beginOffset,
                ((NRangeSlider)chartView.RangeSlider).Minimum
            );

            end = Math.Min(
                ((NRangeSlider)chartView.RangeSlider).Range.End + endOffset,
                ((NRangeSlider)chartView.RangeSlider).Maximum
            );

            if (end <= begin)
            {
                return false;
            }

            changed = false;

            if (!(Math.Abs(begin - ((NRangeSlider)chartView.RangeSlider).Range.Begin) > double.Epsilon)
                && !(Math.Abs(end - ((NRangeSlider)chartView.RangeSlider).Range.End) > double.Epsilon))
            {
                return changed;
            }

            changed = true;
            axisMinimum = double.NaN;
            axisMaximum = double.NaN;

            // An end that sits on its slider bound leaves the axis limit at NaN, so the chart
            // auto-scales that side instead of pinning it.
            if (Math.Abs(begin - ((NRangeSlider)chartView.RangeSlider).Minimum) > double.Epsilon)
            {
                axisMinimum = begin;
            }

            if (Math.Abs(end - ((NRangeSlider)chartView.RangeSlider).Maximum) > double.Epsilon)
            {
                axisMaximum = end;
            }

            // Slider events are off while the range is written, so this change does not come back
            // in as a new user selection.
            chartView.HandleSliderEvents = false;
            ((NRangeSlider)chartView.RangeSlider).Range = new NRange1DD(begin, end);

            chartView.HandleSliderEvents = true;
            chartView.Chart.ChartAreas[0].AxisX.Minimum = axisMinimum;
            chartView.Chart.ChartAreas[0].AxisX.Maximum = axisMaximum;

            chartView.Chart.AutoRecalculateYScale(-1, false, AxisType.Secondary, true, 0d, true);
            chartView.Chart.AutoRecalculateYScale(-1, false, AxisType.Primary, true, 0d, true);

            if (refresh)
            {
                chartView.Chart.Refresh();
            }

            return changed;
        }

        #endregion

        #region Chart / UI events & timers

        /// <summary>
        /// A left click on the title, plot area, gridlines or a data point starts a pan and stores
        /// the click's pixel X as the drag anchor in selectedIndex.
        /// </summary>
        private void OnChartMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            HitTestResult hit = chartView.Chart.HitTest(e.X, e.Y);

            if (hit == null)
            {
                return;
            }

            ChartElementType elementType = hit.ChartElementType;

            if (
                elementType == ChartElementType.Title
                || elementType == ChartElementType.PlottingArea
                || elementType == ChartElementType.Gridlines
                || elementType == ChartElementType.DataPoint
            )
            {
                chartView.IsPanning = true;
                selectedIndex = e.X;
            }
        }

        /// <summary>
        /// Records which control held focus before moving focus to the chart, but only while this
        /// panel's form is the active form; focusedControl stays null otherwise.
        /// </summary>
        private void RestoreChartFocus(object sender, EventArgs e)
        {
            try
            {
                focusedControl = null;

                if (Form.ActiveForm != this.FindForm())
                {
                    return;
                }

                IntPtr focusHandle = GetFocus();

                if (focusHandle != IntPtr.Zero)
                {
                    focusedControl = Control.FromHandle(focusHandle);
                }

                chartView.Chart.Focus();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        private void UpdateRangeFromMouse(object sender, MouseEventArgs e)
        {
            // One wheel notch is 120 units, and integer division drops partial notches, so a delta
            // of 60 gives 0 steps and no change.
            int steps = e.Delta / 120;
            double step = chartView.StrikeStep;

            // When StrikeStep is unusable, the smallest gap between adjacent strikes is used as
            // the step instead.
            if (double.IsNaN(step) || double.IsInfinity(step) || step < double.Epsilon)
            {
                if (chartView.Strikes.Count > 1)
                {
                    step = double.PositiveInfinity;

                    for (int i = 1; i < chartView.Strikes.Count; i++)
                    {
                        double difference = chartView.Strikes[i] - chartView.Strikes[i - 1];
                        step = Math.Min(step, difference);
                    }
                }
            }

            // A positive delta narrows the window from both sides and a negative one widens it;
            // with a step of 5 and a delta of 240, begin moves up by 10 and end moves down by 10.
            this.ApplyRangeSelection(step * steps, step * -steps, true);
        }

        private void OnChartMouseMove(object sender, MouseEventArgs e)
        {
            // Outside a pan, the cursor position is stored and the one-shot refresh timer is set
            // to fire 100 ms later, which coalesces rapid moves.
            if (!chartView.IsPanning)
            {
                chartView.CurrentCursor.Value = e.Location;
                chartView.RefreshTimer?.Change(100, -1);
                return;
            }

            // With both axis limits at NaN the whole range is shown, so there is nothing to pan.
            if (
                double.IsNaN(chartView.Chart.ChartAreas[0].AxisX.Minimum)
                && double.IsNaN(chartView.Chart.ChartAreas[0].AxisX.Maximum)
            )
            {
                return;
            }

            int mouseX = e.X;

            // Position is a percentage of the chart's client size, and InnerPlotPosition is a
            // percentage of the chart area, so both are converted to pixels here.
            float areaWidth = chartView.Chart.ChartAreas[0].Position.Width * chartView.Chart.ClientSize.Width / 100f;
            float plotLeft = chartView.Chart.ChartAreas[0].InnerPlotPosition.X * areaWidth / 100f;
            float plotWidth = chartView.Chart.ChartAreas[0].InnerPlotPosition.Width * areaWidth / 100f;

            float plotRight = plotLeft + plotWidth;

            if (!(selectedIndex >= plotLeft) || !(selectedIndex <= plotRight))
            {
                return;
            }

            if (!(mouseX >= plotLeft) || !(mouseX <= plotRight))
            {
                return;
            }

            // The pixel drag is turned into a fraction of the visible span; a 40 px drag across a
            // 400 px plot with a span of 50 shifts the window by 5.
            double ratio = Math.Min(
                (mouseX - selectedIndex) / (double)plotWidth,
                1d
            );

            double span = ((NRangeSlider)chartView.RangeSlider).Range.End - ((NRangeSlider)chartView.RangeSlider).Range.Begin;
            double offset = span * ratio;

            // The offset is negated so that dragging right moves the window toward lower values.
            // The anchor moves only when the shift was applied, so each move adds only the change
            // since the last applied one.
            if (this.ApplyRangeSelection(-offset, -offset, false))
            {
                selectedIndex = mouseX;
                return;
            }
        }

        /// <summary>
        /// Cancels the pending refresh, clears both labels, gives focus back to the control
        /// recorded by RestoreChartFocus and ends any pan.
        /// </summary>
        private void ResetTimerAndLabels(object sender, EventArgs e)
        {
            chartView.RefreshTimer?.Change(-1, -1);
            chartView.baseLabel.Text = string.Empty;
            this.statusLabel.Text = string.Empty;

            if (focusedControl != null)
            {
                focusedControl.Focus();
            }

            focusedControl = null;
            this.chartView.IsPanning = false;
        }

        #endregion
    }
}
