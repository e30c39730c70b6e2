/*
 * Turns wheel and drag input on the chart into changes of the range slider's integer window and
 * keeps the chart's X axis and right-hand Y scale in step with it. Wheel and drag both go through
 * ApplyRangeToChart, which clamps the window to the slider limits. Mouse-down arms panning, and
 * each move shifts the window by the pixels dragged since the last move. Moves without a drag only
 * store the cursor and re-arm a one-shot timer. ResetDragState stops that timer, clears drag mode
 * and hands focus back to the control saved by TrackFocusedControl.
 */
using zalneBex;
using IxroLio.OpenInterest.Resources;
using IxroLio.UI;
using Nevron.GraphicsCore;
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Math = System.Math;
using Timer = System.Threading.Timer;

namespace OpenInterestCharts
{

    internal sealed partial class OpenInterestChartPart : AbstractPartControl
    {
        void ApplyRangeToChart(int beginOffset, int endOffset, bool refresh = true)
        {
            // A pan moves both ends together, so its shift is limited to keep the span intact.
            if (beginOffset == endOffset)
                beginOffset = endOffset = (int)Math.Round(Math.Max(Math.Min(beginOffset, rangeSlider.Maximum - rangeSlider.Range.End), rangeSlider.Minimum - rangeSlider.Range.Begin));
            // Each end is clamped on its own, so a zoom near a slider limit can shrink only one
            // side.
            var l = (int)Math.Round(Math.Max(rangeSlider.Range.Begin + beginOffset, rangeSlider.Minimum));
            var r = (int)Math.Round(Math.Min(rangeSlider.Range.End + endOffset, rangeSlider.Maximum));
            // Ends that meet or cross leave the window unchanged, which caps zooming in at a
            // one-unit span.
            if (r <= l)
                return;
            // An unchanged window returns here, so nothing is redrawn when clamping cancels the
            // whole shift.
            if (Math.Abs(rangeSlider.Range.Begin - l) < double.Epsilon && Math.Abs(rangeSlider.Range.End - r) < double.Epsilon)
                return;
            rangeSlider.Range = new NRange1DD(l, r);
            // NaN axis limits let the chart scale itself when the window covers the slider's full
            // extent.
            if (Math.Abs(rangeSlider.Range.Begin - rangeSlider.Minimum) > double.Epsilon || Math.Abs(rangeSlider.Range.End - rangeSlider.Maximum) > double.Epsilon)
            {
                chart.ChartAreas[0].AxisX.Minimum = l;
                chart.ChartAreas[0].AxisX.Maximum = r;
            }
            else
            {
                chart.ChartAreas[0].AxisX.Minimum = double.NaN;
                chart.ChartAreas[0].AxisX.Maximum = double.NaN;
            }
            beeUI.UIExtensions.AutoRecalculateYScale(chart, -1, false, AxisType.Secondary, true, 0d, true);
            chart.ChartAreas[0].AxisY2.LabelStyle.Format = CtlTradingClassExpiry.DecodeResourceString(1116787508, null, 0);
            if (refresh)
                chart.Refresh();
        }
        void TrackFocusedControl(object sender, EventArgs e)
        {
            try {
            // The saved control is cleared first, so a focus grab from another form leaves nothing
            // to restore.
            hostControl = null;
            Form activeForm = Form.ActiveForm;
            if (activeForm != FindForm())
                return;
            IntPtr intPtr = GetFocus();
            if (intPtr != IntPtr.Zero)
                hostControl = Control.FromHandle(intPtr);
            // Фокус на график
            chart.Focus();
            } catch (Exception ex) { Logger.Iceberg.Error(ex); }
        }
        void OnChartMouseWheel(object sender, MouseEventArgs e)
        {
            // One wheel notch gives a Delta of 120, so a Delta of 240 gives a step of 2 and moves
            // both ends 2 units inward, narrowing the view.
            int step = e.Delta / 120;
            ApplyRangeToChart(step, -step, true);
        }
        void OnChartMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            // Хит-тест на графике
            HitTestResult hitTestResult = chart.HitTest(e.X, e.Y);
            if (hitTestResult == null)
                return;
            ChartElementType chartElementType = hitTestResult.ChartElementType;
            // Presses on data points do not start a pan.
            if (chartElementType == ChartElementType.DataPoint)
                return;
            isActive = true;
            dragState.StartX = e.X;
        }
        void OnChartMouseUp(object sender, MouseEventArgs e)
        {
            isActive = false;
            dragState.StartX = -1;
        }
        void OnChartMouseMove(object sender, MouseEventArgs e)
        {
            if (isActive)
            {
                ChartArea chartArea = chart.ChartAreas[0];
                // NaN limits mean the full range is shown, leaving nothing to pan.
                if (double.IsNaN(chartArea.AxisX.Minimum) && double.IsNaN(chartArea.AxisX.Maximum))
                    return;
                int num1 = e.X;
                // Chart layout is in percentages, so these lines turn the inner plot's left edge
                // and width into pixels.
                float num2 = chartArea.Position.Width * chart.Size.Width / 100.0F;
                float num3 = chartArea.InnerPlotPosition.X * num2 / 100.0f;
                float num4 = chartArea.InnerPlotPosition.Width * num2 / 100.0f;
                float num5 = num3 + num4;
                // Both the start and the current point must be inside the plot, or the move is
                // ignored.
                if (dragState.StartX < num3)
                    return;
                if (dragState.StartX > num5)
                    return;
                if (num1 < num3)
                    return;
                if (num1 > num5)
                    return;
                // For example, a 50 px drag over a 500 px plot with a 40-unit span gives d = 0.1
                // and a shift of 4, and both ends move 4 units toward lower values.
                double d = Math.Min((double)(num1 - dragState.StartX) / num4, 1.0);
                int num6 = (int)Math.Round((rangeSlider.Range.End - rangeSlider.Range.Begin) * d);
                if (num6 == 0)
                    return;
                ApplyRangeToChart(-num6, -num6, false);
                // The start point is moved up so the next move is measured from here, not from the
                // press.
                dragState.StartX = num1;
            }
            else
            {
                cursorPosition.Value = e.Location;


                Timer timer = refreshTimer;
                if (timer == null)
                    return;
                // A one-shot 100 ms timer is re-armed on every move, so it fires only once the
                // mouse rests.
                timer.Change(100, -1);
            }
        }
        void ResetDragState(object sender, EventArgs e)
        {
            Timer timer = refreshTimer;
            if (timer != null)
                timer.Change(-1, -1);
            statusLabel.Text = string.Empty;
            Control focusedControl = hostControl;
            if (focusedControl != null)
                focusedControl.Focus();
            hostControl = null;
            isActive = false;
        }
    }

}
