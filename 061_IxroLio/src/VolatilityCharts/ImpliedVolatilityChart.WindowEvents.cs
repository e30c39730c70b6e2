/*
 * Handles the chart's window-level events: drawing value markers over the plot areas, throttled
 * refresh posting and focus bookkeeping. The paint handler converts each chart area's percentage
 * layout into pixels and draws a marker only when its paired series is enabled; which markers the
 * second area gets depends on isCompact. A timer tick posts a native message to the window only
 * after loadedEvent has been signaled, and it resets the event so each signal yields one post.
 * FocusOwnerWindow stores the focused control in chartModel.Host before focusing the chart, and
 * OnDisplayChanged clears the chart state and returns focus to that stored control.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using zalneBex;

namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChart : AbstractPartControl
    {
        #region External calls

        /// <summary>
        /// Win32 PostMessage queues the message and returns without waiting for it to be handled.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern bool PostWindowMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        #endregion

        private void OnPaintChart(object sender, PaintEventArgs args)
        {
            try
            {
                // No custom drawing happens in the designer.
                if (DesignMode)
                {
                    return;
                }

                // rendering background
                int areaLeft;
                // The first chart area holds the upper group of markers. Its pixel left edge comes
                // back through areaLeft, separate from the rectangle.
                Rectangle area = GetPlotRectangle(chart.ChartAreas[0], out areaLeft);

                if (highSeries.Enabled)
                {
                    chartModel.ImpliedMarker.Paint(args.Graphics, Font, area, areaLeft);
                }

                if (historicalSeries.Enabled)
                {
                    chartModel.HistoricalMarker.Paint(args.Graphics, Font, area, areaLeft);
                }

                if (averageSeries.Enabled)
                {
                    chartModel.UpperMarker.Paint(args.Graphics, Font, area, areaLeft);
                }

                if (chartModel.ImpliedSeries.Enabled)
                {
                    lastPriceMarker.Paint(args.Graphics, Font, area, areaLeft);
                }

                if (chartModel.HistoricalSeries.Enabled)
                {
                    chartModel.LowerMarker.Paint(args.Graphics, Font, area, areaLeft);
                }

                if (bidSeries.Enabled)
                {
                    lastImpliedMarker.Paint(args.Graphics, Font, area, areaLeft);
                }

                if (askSeries.Enabled)
                {
                    lastBandMarker.Paint(args.Graphics, Font, area, areaLeft);
                }

                // The second chart area draws two markers in compact layout and six otherwise.
                area = GetPlotRectangle(chart.ChartAreas[1], out areaLeft);

                if (isCompact)
                {
                    if (chartModel.SpreadSeries.Enabled)
                    {
                        chartModel.ReferenceMarker.Paint(args.Graphics, Font, area, areaLeft);
                    }

                    if (chartModel.ReferenceSeries.Enabled)
                    {
                        lastValueMarkerEight.Paint(args.Graphics, Font, area, areaLeft);
                    }
                }
                else
                {
                    if (rangeSeries.Enabled)
                    {
                        chartModel.SpreadMarker.Paint(args.Graphics, Font, area, areaLeft);
                    }

                    if (chartModel.UpperBandSeries.Enabled)
                    {
                        lastValueMarker.Paint(args.Graphics, Font, area, areaLeft);
                    }

                    if (chartModel.LowerBandSeries.Enabled)
                    {
                        chartModel.AverageMarker.Paint(args.Graphics, Font, area, areaLeft);
                    }

                    if (forecastSeries.Enabled)
                    {
                        lastStrikeMarker.Paint(args.Graphics, Font, area, areaLeft);
                    }

                    if (expectedSeries.Enabled)
                    {
                        lastTargetMarker.Paint(args.Graphics, Font, area, areaLeft);
                    }

                    if (chartModel.AverageSeries.Enabled)
                    {
                        lastMeanMarker.Paint(args.Graphics, Font, area, areaLeft);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any drawing failure is logged and swallowed, so the paint event never throws.
                Logger.Iceberg.Error(ex);
            }

            // Position is a percentage of the chart's client size, and InnerPlotPosition is a
            // percentage of that area. Example: a client width of 800 with Position.X 10 and
            // Position.Width 80 gives startX 80 and width 640. An InnerPlotPosition.X of 5 then
            // gives rectangle X 32 and left 80. Y adds startY but X does not, so callers get the
            // area's left edge through left.
            Rectangle GetPlotRectangle(ChartArea chartArea, out int left)
            {
                Size clientSize = chart.ClientSize;
                float startX = chartArea.Position.X * clientSize.Width / 100f;
                float width = chartArea.Position.Width * clientSize.Width / 100f;
                float startY = chartArea.Position.Y * clientSize.Height / 100f;
                float height = chartArea.Position.Height * clientSize.Height / 100f;

                left = (int)Math.Round(startX);
                return new Rectangle(
                    (int)Math.Round(chartArea.InnerPlotPosition.X * width / 100f),
                    (int)Math.Round(startY + chartArea.InnerPlotPosition.Y * height / 100f),
                    (int)Math.Round(chartArea.InnerPlotPosition.Width * width / 100f),
                    (int)Math.Round(chartArea.InnerPlotPosition.Height * height / 100f));
            }
        }

        private void ResetChartState()
        {
            // The selection, the decimal-place count and both strip line offsets are set back to
            // their unset values: -1, or negative infinity for the offsets.
            selectedIndex = -1;
            chartModel.DecimalPlaces = -1;

            markerStripLine.IntervalOffset = double.NegativeInfinity;
            chartModel.UpperStripLine.IntervalOffset = double.NegativeInfinity;
        }

        private void OnRefreshTick(object sender, EventArgs args)
        {
            if (chartModel.refreshTimer == null)
            {
                return;
            }

            // The timer stays stopped while the tick runs, so ticks cannot overlap. The finally
            // block restarts it.
            chartModel.refreshTimer.Enabled = false;

            try
            {
                if (loadedEvent == null)
                {
                    return;
                }

                // Waits at most 1 ms. If loading has not signaled yet, this tick ends and the next
                // one tries again.
                if (!loadedEvent.WaitOne(1))
                {
                    return;
                }

                if (IsDisposed)
                {
                    return;
                }

                // The event is reset before posting, so one signal produces exactly one posted
                // message.
                loadedEvent.Reset();
                PostWindowMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
            }
            finally
            {
                // A disposed control keeps its timer off. The null-timer return above happens
                // before the try, so nothing is re-enabled in that case.
                if (!IsDisposed)
                {
                    chartModel.refreshTimer.Enabled = true;
                }
            }
        }

        private void FocusOwnerWindow(object sender, EventArgs args)
        {
            // Host is cleared first, so a stale control is not refocused when this form is not the
            // active one.
            chartModel.Host = null;

            if (Form.ActiveForm != FindForm())
            {
                return;
            }

            IntPtr handle = GetFocus(); // Take the native window handle
            if (handle != IntPtr.Zero)
            {
                // FromHandle returns null for a handle that belongs to no managed Control, which
                // leaves Host null.
                chartModel.Host = Control.FromHandle(handle);
            }

            ((Control)chart).Focus();
        }

        private void OnDisplayChanged(object sender, EventArgs args)
        {
            // Focus goes back to the Host captured by FocusOwnerWindow, after the chart state is
            // reset.
            ResetChartState();

            if (chartModel.Host != null)
            {
                chartModel.Host.Focus();
            }
        }
    }
}
