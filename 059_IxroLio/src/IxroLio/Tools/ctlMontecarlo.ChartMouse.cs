/*
 * Handles chart input and background signalling for the simulation view: a left click on a legend
 * item toggles that series and its mapped partner, then rescales the axes; a formatter renders
 * point Y values as invariant text; the timer handler redraws while its timer is paused; scroll
 * and cancellation notices are posted to the control's window as WM_USER-based messages.
 */
namespace IxroLio.Tools
{
    using global::System;
    using global::System.Globalization;
    using global::System.Threading.Tasks;
    using global::System.Windows.Forms;
    using global::System.Windows.Forms.DataVisualization.Charting;
    using beeUI;

    public partial class ctlMontecarlo : UserControl
    {
        /// <summary>
        /// Win32 base for application-defined message numbers; the posted messages use offsets +1
        /// and +3.
        /// </summary>
        private const uint WM_USER = 0x0400;

        private void ChartMouseClick(object sender, MouseEventArgs e) 
        {
            if (e.Button != MouseButtons.Left) { return; }

            var hit_test = simulationState.ResultChart.HitTest(e.X, e.Y);

            if (hit_test is null) { return;  }

            if (hit_test.ChartElementType != ChartElementType.LegendItem) { return; }

            var legend_item = hit_test.Object as LegendItem;

            if (legend_item is null) { return; }

            // Lookup by the legend item's series name, so legend entries must match existing
            // series names.
            var obj = simulationState.ResultChart.Series[legend_item.SeriesName];
            obj.Enabled = !obj.Enabled;

            // A companion series, when mapped, follows the clicked one's visibility; a missing or
            // null entry is skipped.
            if (seriesMap.TryGetValue(obj, out var series_vol) && series_vol != null) { series_vol.Enabled = obj.Enabled; }

            UpdateAxisRange();
        }

        private static string FormatPointValue(string format, Series series, int pointIndex, int valueIndex = 0)
        {
            if (series == null) { return string.Empty; }

            // Invalid input gives an empty string instead of an exception, e.g. pointIndex 5 on a
            // 5-point series.
            if (pointIndex < 0 || pointIndex >= series.Points.Count) { return string.Empty; }

            var point = series.Points[pointIndex];

            if (point.IsEmpty) { return string.Empty; }

            if (point.YValues is null) { return string.Empty; }

            if(valueIndex < 0  || valueIndex >= point.YValues.Length) { return string.Empty; }

            return point.YValues[valueIndex].ToString(format, CultureInfo.InvariantCulture);
        }

        private void RestoreTimerState(object sender, EventArgs e)
        {
            // The timer stays off while the handler runs and is re-enabled in finally only if the
            // control is neither disposed nor disposing.
            simulationState.ProgressTimer.Enabled = false;

            // Exceptions are logged, not rethrown, so the finally block still restarts the timer.
            try { if (isRunning.TestAndSet(true, false)) 
                  { simulationState.ResultChart.Invalidate(); } } 
            catch (Exception exc) { idw.Logger.Log(exc); }
            finally
                {
                if (!IsDisposed)
                {

                    if (Disposing == false)
                    {
                        simulationState.ProgressTimer.Enabled = true;
                    }
                }
            }
        }

        void PostVerticalScroll(int position, int direction)
        {
            if (IsDisposed) { return; }

            UIExtensions.PostMessage(nativeHandle, WM_USER + 1, (IntPtr)direction, (IntPtr)position);
        }

        void PostHorizontalScroll(int position, int direction)
        {
            if (IsDisposed) { return; }

            UIExtensions.PostMessage(nativeHandle, WM_USER + 1, (IntPtr)direction, (IntPtr)position);
        }

        private void CancelSimulation(Task tt)
        { 
            // The cancel source is released before the disposal check, so it is cleared even after
            // the control is gone.
            simulationState.CancelSource.Dispose();
            simulationState.CancelSource = null; 

            if (IsDisposed) { return; }

            // Completion is signalled by queuing a message to nativeHandle.
            UIExtensions.PostMessage(nativeHandle, WM_USER + 3, IntPtr.Zero, IntPtr.Zero);
        }

    }
}
