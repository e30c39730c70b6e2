/*
 * Mouse and focus handlers for the chart. A left press on the plot starts a drag and stores the
 * press pixel in chartHost.ItemIndex and ItemTotal. Each move updates ItemTotal and repaints, and
 * the post-paint handler turns the pixel gap into an X-axis shift for ShiftChartWindow. The wheel
 * also shifts the window, handle creation moves focus to the chart, and ResetZoom returns the X
 * axis to automatic limits.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlFuturesTermStructure : AbstractPartControl
    {
        private void OnChartMouseDragged(object d, MouseEventArgs e)
        {
            if (!isDragging)
            {
                return;
            }
            var axisX = chartHost.Chart.ChartAreas[0].AxisX;
            // The move is ignored only when both limits are NaN, meaning the axis is still
            // automatic.
            if (double.IsNaN(axisX.Minimum) && double.IsNaN(axisX.Maximum))
            {
                return;
            }
            var minimum = (int)Math.Round(axisX.Minimum);
            var maximum = (int)Math.Round(axisX.Maximum);
            var pointCount = priceSeries?.Points?.Count ?? 0;
            // Moves are ignored when the rounded visible range runs past the series points, for
            // example a maximum of 10 with 10 points; with no series pointCount is 0.
            if (minimum < 0)
            {
                return;
            }
            if (maximum >= pointCount)
            {
                return;
            }
            // Only the pointer position is stored here; the scroll itself is computed in
            // OnChartPostPaint during the refresh.
            chartHost.ItemTotal = e.X;
            chartHost.Chart.Refresh();
        }

        private void OnHandleCreated(object d, EventArgs e)
        {
            try
            {
                hostControl = null;
                // Focus is taken only when this control's form is the active form.
                if (Form.ActiveForm != FindForm())
                {
                    return;
                }
                var currentFocus = GetFocus();
                // The focused control is kept so OnHandleDestroyed can give focus back to it.
                if (currentFocus != IntPtr.Zero)
                {
                    hostControl = Control.FromHandle(currentFocus);
                }
                chartHost.Chart.Focus();
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void OnHandleDestroyed(object d, EventArgs e)
        {
            if (hostControl != null)
            {
                hostControl.Focus();
            }
            hostControl = null;
        }

        private void OnChartMouseWheel(object d, MouseEventArgs e)
        {
            // One notch of 120 gives 1 and calls ShiftChartWindow(1, -1, true); a partial delta
            // such as 60 gives 0.
            var num = e.Delta / 120;
            ShiftChartWindow(num, -num, true);
        }

        private void OnChartPostPaint(object d, ChartPaintEventArgs e)
        {
            try
            {
                var chartArea = chartHost.Chart.ChartAreas[0];
                // Chart positions are percentages, so they are scaled to pixels: with an 800 px
                // client, a 100% area and InnerPlotPosition.X of 10, plotLeft is 80.
                var areaWidth = chartArea.Position.Width * chartHost.Chart.ClientSize.Width / 100f;
                var plotLeft = chartArea.InnerPlotPosition.X * areaWidth / 100f;
                var plotWidth = chartArea.InnerPlotPosition.Width * areaWidth / 100f;
                var plotRight = plotLeft + plotWidth;
                if (!isDragging)
                {
                    return;
                }
                // Both the start and current pixels must lie inside the inner plot.
                if (chartHost.ItemIndex < plotLeft || chartHost.ItemIndex > plotRight)
                {
                    return;
                }
                if (chartHost.ItemTotal < plotLeft || chartHost.ItemTotal > plotRight)
                {
                    return;
                }
                var startValue = (int)Math.Round(chartArea.AxisX.PixelPositionToValue(chartHost.ItemIndex));
                // The shift is the negated value difference: dragging from value 5 to 8 gives -3,
                // so the data follows the pointer.
                var shift = -((int)Math.Round(chartArea.AxisX.PixelPositionToValue(chartHost.ItemTotal)) - startValue);
                if (shift == 0)
                {
                    return;
                }
                // Restarting from the current pixel keeps the next paint from applying the same
                // shift again.
                chartHost.ItemIndex = chartHost.ItemTotal;
                ShiftChartWindow(shift, shift, false);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void OnChartMouseDown(object d, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            var hitTestResult = chartHost.Chart.HitTest(e.X, e.Y);
            if (hitTestResult == null)
            {
                return;
            }
            switch (hitTestResult.ChartElementType)
            {
                // Only these elements start a drag; axes and legends do not.
                case ChartElementType.Title:
                case ChartElementType.PlottingArea:
                case ChartElementType.Gridlines:
                case ChartElementType.DataPoint:
                    isDragging = true;
                    chartHost.ItemIndex = e.X;
                    chartHost.ItemTotal = e.X;
                    break;
            }
        }

        public void ResetZoom()
        {
            // NaN limits and null cached bounds let the chart recompute the X scale.
            chartHost.Chart.ChartAreas[0].AxisX.Minimum = double.NaN;
            chartHost.Chart.ChartAreas[0].AxisX.Maximum = double.NaN;
            axisMinimum = null;
            axisMaximum = null;
            chartHost.Chart.ResetAutoValues();
            RefreshAxisScale();
            chartHost.Chart.Refresh();
        }
    }
}
