/*
 * Draws value markers beside the two areas of the price chart on each paint. It also drives a
 * refresh timer and hands focus between the chart and the control that held it before. The paint
 * handler converts each chart area's percentage layout into pixels. It then asks the marker tied
 * to each enabled series to draw at the area's right edge. The timer tick checks a stop event and
 * sends a window message when it is signalled. Focus tracking records the focused control before
 * the chart takes focus, and a reset request restores that focus after clearing chart state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using IxroLio.UI;

namespace ImpliedVolatilityCharts
{
    internal sealed partial class VolatilityChartPanel : AbstractPartControl
    {
        /// <summary>
        /// Chart layout positions are percentages of the chart's client size, so each value is
        /// multiplied by the pixel size and divided by 100 before drawing.
        /// </summary>
        private void PaintChart(object sender, PaintEventArgs e)
        {
            try
            {
                if (DesignMode)
                {
                    return;
                }

                Graphics graphics = e.Graphics;
                Font font = Font;
                Size clientSize = chartControls.PriceChart.ClientSize;

                ChartArea area = chartControls.PriceChart.ChartAreas[0];
                // Markers are drawn at the area's right edge in pixels. For example, Right 90 on a
                // 500-pixel-wide client gives 450.
                float markerX = area.Position.Right * clientSize.Width / 100f;
                float areaWidth = area.Position.Width * clientSize.Width / 100f;
                float areaTop = area.Position.Y * clientSize.Height / 100f;
                float areaHeight = area.Position.Height * clientSize.Height / 100f;
                // InnerPlotPosition is in percent of the area, so it is scaled by the area's pixel
                // size and the top is shifted by areaTop. For example, area Y 10 and Height 80 on
                // a 400-pixel-high client give areaTop 40 and areaHeight 320, so inner Y 5 lands
                // at 40 + 16 = 56.
                Rectangle plotRect = new Rectangle(
                    (int)Math.Round((double)(area.InnerPlotPosition.X * areaWidth / 100f)),
                    (int)Math.Round((double)(areaTop + area.InnerPlotPosition.Y * areaHeight / 100f)),
                    (int)Math.Round((double)(area.InnerPlotPosition.Width * areaWidth / 100f)),
                    (int)Math.Round((double)(area.InnerPlotPosition.Height * areaHeight / 100f)));
                int labelX = (int)Math.Round((double)markerX);

                // Each marker paints only when the series paired with it here is enabled. The
                // pairing between markers and series is fixed by these checks.
                if (chartControls.PrimarySeries.Enabled)
                {
                    chartControls.HighMarker.Paint(graphics, font, plotRect, labelX);
                }
                if (chartControls.SecondarySeries.Enabled)
                {
                    impliedMarker.Paint(graphics, font, plotRect, labelX);
                }
                if (chartControls.TertiarySeries.Enabled)
                {
                    chartControls.LowMarker.Paint(graphics, font, plotRect, labelX);
                }
                if (chartControls.ForecastSeries.Enabled)
                {
                    lastAskMarker.Paint(graphics, font, plotRect, labelX);
                }
                if (historicalSeries.Enabled)
                {
                    lastMidMarker.Paint(graphics, font, plotRect, labelX);
                }
                if (chartControls.UpperBandSeries.Enabled)
                {
                    lastHighMarker.Paint(graphics, font, plotRect, labelX);
                }
                if (impliedSeries.Enabled)
                {
                    historicalMarker.Paint(graphics, font, plotRect, labelX);
                }

                // The same conversion is repeated for the second chart area, reusing the variables
                // from the first.
                area = chartControls.PriceChart.ChartAreas[1];
                markerX = area.Position.Right * clientSize.Width / 100f;
                areaWidth = area.Position.Width * clientSize.Width / 100f;
                areaTop = area.Position.Y * clientSize.Height / 100f;
                areaHeight = area.Position.Height * clientSize.Height / 100f;
                plotRect = new Rectangle(
                    (int)Math.Round((double)(area.InnerPlotPosition.X * areaWidth / 100f)),
                    (int)Math.Round((double)(areaTop + area.InnerPlotPosition.Y * areaHeight / 100f)),
                    (int)Math.Round((double)(area.InnerPlotPosition.Width * areaWidth / 100f)),
                    (int)Math.Round((double)(area.InnerPlotPosition.Height * areaHeight / 100f)));
                labelX = (int)Math.Round((double)markerX);

                // While isReady is set, only two markers are drawn in the second area, and the
                // early return skips the remaining six.
                if (isReady)
                {
                    if (bandSeries.Enabled)
                    {
                        chartControls.LastMarker.Paint(graphics, font, plotRect, labelX);
                    }
                    if (centerSeries.Enabled)
                    {
                        lastExpiryMarker.Paint(graphics, font, plotRect, labelX);
                    }
                    return;
                }

                if (chartControls.SignalSeries.Enabled)
                {
                    chartControls.CloseMarker.Paint(graphics, font, plotRect, labelX);
                }
                if (coneSeries.Enabled)
                {
                    lastSpreadMarker.Paint(graphics, font, plotRect, labelX);
                }
                if (chartControls.LowerBandSeries.Enabled)
                {
                    chartControls.OpenMarker.Paint(graphics, font, plotRect, labelX);
                }
                if (skewSeries.Enabled)
                {
                    lastIvMarker.Paint(graphics, font, plotRect, labelX);
                }
                if (chartControls.MidSeries.Enabled)
                {
                    forwardMarker.Paint(graphics, font, plotRect, labelX);
                }
                if (chartControls.VolumeSeries.Enabled)
                {
                    lastForecastMarker.Paint(graphics, font, plotRect, labelX);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and not rethrown, so a failure while drawing markers
                // does not escape the paint event.
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// OnResetRequested calls this before returning focus to the saved control. It sets the
        /// line width and refresh count to -1 and moves both strip lines' offsets to negative
        /// infinity.
        /// </summary>
        private void ResetChartState()
        {
            lineWidth = -1;
            chartControls.RefreshCount = -1;
            chartControls.UpperStripLine.IntervalOffset = double.NegativeInfinity;
            chartControls.LowerStripLine.IntervalOffset = double.NegativeInfinity;
        }

        private void OnRefreshTick(object sender, EventArgs e)
        {
            if (chartControls.RefreshTimer == null)
            {
                return;
            }
            // The timer is stopped while the tick runs so ticks cannot overlap. The finally block
            // turns it back on even after the early returns, unless the panel has been disposed.
            chartControls.RefreshTimer.Enabled = false;
            try
            {
                if (chartControls.StopEvent == null)
                {
                    return;
                }
                // WaitOne(1) waits at most one millisecond, so the tick does not block the UI
                // thread. Resetting the event afterwards means the message is sent once per
                // signal.
                if (chartControls.StopEvent.WaitOne(1))
                {
                    if (IsDisposed)
                    {
                        return;
                    }
                    chartControls.StopEvent.Reset();
                    ChartStyleHelpers.SendWindowMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero, '\u0014', 87);
                }
            }
            finally
            {
                if (!IsDisposed)
                {
                    chartControls.RefreshTimer.Enabled = true;
                }
            }
        }

        private void TrackFocusedControl(object sender, EventArgs e)
        {
            // hostControl is cleared first, so it stays null whenever this panel's form is not the
            // active form.
            hostControl = null;
            if (Form.ActiveForm != FindForm())
            {
                return;
            }
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
            {
                // FromHandle returns null when the focused window is not a .NET control, and then
                // OnResetRequested restores nothing.
                hostControl = Control.FromHandle(focusedHandle);
            }
            chartControls.PriceChart.Focus();
        }

        private void OnResetRequested(object sender, EventArgs e)
        {
            // State is cleared before focus moves back, and focus is restored only if
            // TrackFocusedControl found a control.
            ResetChartState();
            if (hostControl != null)
            {
                hostControl.Focus();
            }
        }
    }
}
