/*
 * Lets the user hover over and drag the real-time price chart. A mouse move without a drag records
 * the pointer and sets StopSignal. OnRefreshTick picks up that signal on the timer and posts
 * message 1026. A drag pans a window over pendingValues whose bounds are held in
 * realTimeView.Average (lower) and realTimeView.Spread (upper), then rescales the x axis. On
 * paint, the recorded pointer is snapped to a pending value, the strip line moves there and
 * message 1025 is posted. ShowValueAt fills each series label from its curve at a given value.
 * mouseDownX and realTimeView.PointCount carry pointer state between calls.
 */
namespace VolatilityCharts
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    using calneVo;

    using zalneBex;

    using beeTheoreticals;
    using beeTheoreticals.Enums;

    using beeUI;

    using DevComponents.DotNetBar;

    using IxroLio.UI;
    using IxroLio.Volatility.Controls.Views;
    using Axis = System.Windows.Forms.DataVisualization.Charting.Axis;
    using ChartArea = System.Windows.Forms.DataVisualization.Charting.ChartArea;
    using HorizontalLineAnnotation = System.Windows.Forms.DataVisualization.Charting.HorizontalLineAnnotation;
    using Rectangle = System.Drawing.Rectangle;

    internal sealed partial class RealTimeVolatilityPanel : AbstractPartControl
    {
        private void HandleChartMouse(object sender, MouseEventArgs e)
        {
            // Without a drag, the event only records where the pointer is, for OnChartPaint and
            // the refresh timer to use, and ignores it when the view is not running.
            if (!isDragging)
            {
                if (!realTimeView.IsRunning)
                {
                    return;
                }

                mouseDownX = e.X;
                realTimeView.Interval = e.Y;
                // Setting the signal wakes OnRefreshTick, which resets it. Repeated moves between
                // two ticks therefore lead to a single posted message.
                realTimeView.StopSignal.Set();
                return;
            }

            if (pendingValues == null || pendingValues.Count < 1)
            {
                return;
            }

            if (double.IsNaN(realTimeView.Average) || double.IsNaN(realTimeView.Spread))
            {
                return;
            }

            // Panning needs a valid window whose lower bound is strictly below its upper bound. A
            // reset window holds NaN and is rejected by the check above.
            if (realTimeView.Average >= realTimeView.Spread)
            {
                return;
            }

            int visibleCount = pendingValues.Count(IsInRange);
            // PointCount holds the pointer x from the previous drag step, so deltaX is the pixel
            // movement since then.
            int deltaX = e.X - realTimeView.PointCount;

            ChartArea area = realTimeView.PriceChart.ChartAreas[0];
            // Chart positions are percentages: the area's width is a percentage of the client
            // width, and the inner plot's width is a percentage of the area. For example, 90% of
            // 600 px gives 540 px, and 80% of that gives a 432 px plot.
            float areaWidth = area.Position.Width * realTimeView.PriceChart.ClientSize.Width / 100f;
            float plotWidth = area.InnerPlotPosition.Width * areaWidth / 100f;

            // The pixel movement becomes a number of points, scaled by how many values are visible
            // per plot pixel and reversed in sign. For example, 50 px right with 20 visible values
            // over 500 px gives -2, which moves the window two indexes toward the start.
            int shift = (int)ColorPickerForm.RoundOrCeil(-1 * deltaX * visibleCount / plotWidth, '\u0120', '\u0163');
            if (shift == 0)
            {
                return;
            }

            // The bounds must be exact members of pendingValues. If either is not found, the drag
            // step is dropped.
            int first = pendingValues.IndexOf(realTimeView.Average);
            int last = pendingValues.IndexOf(realTimeView.Spread);
            if (first < 0 || last < 0)
            {
                return;
            }

            // A rightward drag moves the window toward index 0 and stops once the window is
            // already at the start.
            if (deltaX >= 0)
            {
                if (first == 0)
                {
                    return;
                }

                if (first + shift >= 0)
                {
                    first += shift;
                    last += shift;
                }
                else
                {
                    // An overshoot clamps the window to the start and keeps its width. For
                    // example, first 1, last 4 and shift -3 give first 0 and last 3.
                    int span = last - first;
                    first = 0;
                    last = span;
                }
            }
            else
            {
                // A leftward drag moves the window toward the end of the list, clamping the same
                // way at the last index.
                if (last == pendingValues.Count - 1)
                {
                    return;
                }

                if (last + shift < pendingValues.Count)
                {
                    last += shift;
                    first += shift;
                }
                else
                {
                    int span = last - first;
                    last = pendingValues.Count - 1;
                    first = last - span;
                }
            }

            // If the start falls below zero, the window is moved to zero and its width is kept.
            if (first < 0)
            {
                int newLast = last - first;
                first = 0;
                last = newLast;
            }

            if (last >= pendingValues.Count)
            {
                return;
            }

            realTimeView.Average = pendingValues[first];
            realTimeView.Spread = pendingValues[last];
            // Storing the current x makes the next drag step measure only the new movement.
            realTimeView.PointCount = e.X;
            UpdateAxisRange();
        }

        private void UpdateAxisRange()
        {
            // An inverted window, or fewer than three values, clears both bounds to NaN and hands
            // them to SetAxisRange.
            if (realTimeView.Average >= realTimeView.Spread || pendingValues.Count < 3)
            {
                realTimeView.Average = double.NaN;
                realTimeView.Spread = double.NaN;

                CtlSkewnessSimplifiedView.SetAxisRange(realTimeView.PriceChart.ChartAreas[0].AxisX, realTimeView.Average, '\u0179', 332);
                CtlSkewnessSimplifiedView.SetAxisRange(realTimeView.PriceChart.ChartAreas[0].AxisX, realTimeView.Spread, '\u00ED', 219);
            }
            else
            {
                // FirstOrDefault gives 0 when no value passes the filter, and that 0 then feeds
                // the gap calculation.
                double lower = pendingValues.Where(IsAboveLowerBound).OrderBy(ComputeLowerDistance).FirstOrDefault();
                double upper = pendingValues.Where(IsAboveUpperBound).OrderBy(ComputeUpperDistance).FirstOrDefault();

                double lowerGap = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.ComputeAdjustedValue(lower - realTimeView.Average, '\u0269', 603);
                double upperGap = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.ComputeAdjustedValue(upper - realTimeView.Spread, '\u0103', 305);

                // Each axis end is pushed outward by half of the adjusted gap, measured from the
                // bound to the value picked on that side.
                realTimeView.PriceChart.ChartAreas[0].AxisX.Minimum = realTimeView.Average - lowerGap * 0.5;
                realTimeView.PriceChart.ChartAreas[0].AxisX.Maximum = realTimeView.Spread + upperGap * 0.5;
            }

            // Runs after either branch, so it also runs when the window has just been reset.
            UpdateAxisRange2();
        }

        private void OnChartPaint(object sender, ChartPaintEventArgs e)
        {
            try
            {
                // mouseDownX is -1 after ClearSelection, and the method draws nothing while it
                // stays negative.
                if (mouseDownX < 0 || pendingValues == null || pendingValues.Count <= 0 || !realTimeView.IsRunning)
                {
                    return;
                }

                double value = double.NaN;

                try
                {
                    // Any exception from the pixel-to-value conversion becomes NaN, and the method
                    // then returns.
                    value = realTimeView.PriceChart.ChartAreas[0].AxisX.PixelPositionToValue(mouseDownX);
                }
                catch
                {
                    value = double.NaN;
                }

                if (double.IsNaN(value))
                {
                    return;
                }

                // The strip line and LatestValue get the pending value that FindNearest returns,
                // not the raw pointer position.
                value = calneVo.Extensions.FindNearest(pendingValues, value);

                realTimeView.PriceChart.ChartAreas[0].AxisX.StripLines[0].IntervalOffset = value;

                realTimeView.LatestValue.Value = value;

                // PostMessage queues message 1025 and returns without waiting, so the paint
                // handler is not held up.
                UIExtensions.PostMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void ClearSelection()
        {
            // -1 marks the absence of a pointer position, and OnChartPaint checks for it.
            mouseDownX = -1;

            realTimeView.Interval = -1;

            // Negative infinity puts the strip line outside any finite axis range.
            realTimeView.PriceChart.ChartAreas[0].AxisX.StripLines[0].IntervalOffset = double.NegativeInfinity;
        }

        private void OnRefreshTick(object sender, EventArgs e)
        {
            if (realTimeView.RefreshTimer == null)
            {
                return;
            }

            // The timer stays off while the handler runs, so ticks cannot overlap.
            realTimeView.RefreshTimer.Enabled = false;

            try
            {
                if (realTimeView.StopSignal == null)
                {
                    return;
                }

                // A 1 ms wait only polls the signal. When it is not set, the finally block still
                // turns the timer back on.
                if (!realTimeView.StopSignal.WaitOne(1))
                {
                    return;
                }

                if (IsDisposed)
                {
                    return;
                }

                // Resetting the signal before posting means each Set from HandleChartMouse leads
                // to at most one message 1026.
                realTimeView.StopSignal.Reset();

                UIExtensions.PostMessage(HWND, 1026u, IntPtr.Zero, IntPtr.Zero);
            }
            finally
            {
                // The timer is not turned back on once the control is disposed.
                if (!IsDisposed)
                {
                    realTimeView.RefreshTimer.Enabled = true;
                }
            }
        }

        private void ShowValueAt(double value)
        {
            if (IsDisposed)
            {
                return;
            }

            if (realTimeView.StatusLabel != null)
            {
                // The status text uses the culture that SnapshotCache.GetCulture returns.
                realTimeView.StatusLabel.Text = value.ToString(SnapshotCache.GetCulture('\u02FF', 751));
            }

            foreach (Series series in realTimeView.PriceChart.Series)
            {
                if (series == null || !series.Enabled)
                {
                    continue;
                }

                Label label;
                if (!realTimeView.SeriesLabels.TryGetValue(series, out label))
                {
                    label = null;
                }

                // Enabled series without a label entry are skipped, and their curves are not
                // looked up.
                if (label == null)
                {
                    continue;
                }

                label.ForeColor = series.Color;

                TheoreticalCurve curve = series.Tag as TheoreticalCurve;
                if (curve == null)
                {
                    label.Text = string.Empty;
                    continue;
                }

                double curveValue;
                // The lookup needs an exact key. A value that is not among a curve's keys leaves
                // that curve's label empty.
                if (curve.EffectiveValues.TryGetValue(value, out curveValue))
                {
                    label.Text = curveValue.ToString(StringTable.LookupString(14L, 4, 1668618970, null), CultureInfo.InvariantCulture);
                }
                else
                {
                    label.Text = string.Empty;
                }
            }
        }
    }
}
