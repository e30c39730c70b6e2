/*
 * Shuts the chart control down on disposal, routes custom window messages to handlers on the
 * control's own thread, and starts one shared worker thread. Dispose raises the updating flag,
 * waits up to three seconds for the running flag to clear while pumping messages, then drops the
 * instance from the shared registries and releases its timers, signals and chart objects. WndProc
 * handles WM_USER+1 to WM_USER+10 and passes every other message to the base class.
 */
#pragma warning disable CS0675
#pragma warning disable CS1030
#pragma warning disable CS0168, CS1571
using System;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;

using zalneBex;

using IxroLio.UI;
using IxroLio.Payoff.Forms;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        #region Property

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Set first so work still running sees the control is closing before the wait loop
                // below begins.
                // IsUpdating is the one flag the constructor creates on the holder; the worker (IsSuspended), the refresh timer
                // (IsPaused) and INT_FullRedraw (RedrawLocked) read it under those names: set here, they all stop.
                chartView.IsUpdating.Value = true;
                global::Support.PayoffSettingsControl2.DecrementValue(instanceCounter, 554, 540);

                // Elapsed time is later found by subtraction, which stays correct when TickCount
                // wraps past int.MaxValue.
                var start     = Environment.TickCount;
                var firstWait = true;

                // Loops only while the running flag is set; if it is already clear, teardown
                // proceeds at once.
                while (isRunning.Value)
                {
                    // Logs once per disposal, not on every 1 ms pass.
                    if (firstWait)
                    {
                        IxroLio.Payoff.Resources.ctlXHistoryRiskReward.WriteLog<object, Logger>(ctlChartsCompound.GetLogger(61, 'R'), frmComparisonPayoffSettings.DecodeString(null, 1854200926, 1), 'ʋ', 747);
                        firstWait = false;
                    }

                    // Processes queued messages for this thread while waiting, so posted handlers
                    // that the running work depends on can still proceed.
                    Application.DoEvents();
                    Thread.Sleep(1);

                    // Gives up after 3000 ms: with start 1000 and a current count of 4001 the
                    // difference is 3001, so the loop breaks and teardown continues even though
                    // work may still be running.
                    if (Environment.TickCount - start > 3000)
                    {
                        IxroLio.Payoff.Resources.ctlXHistoryRiskReward.WriteLog<object, Logger>(ctlChartsCompound.GetLogger(830, '͑'), ctlChartsCompound.DecodeStringTable(null, 4, 1L, 925478547), 'Ƕ', 407);
                        break;
                    }
                }

                // Removes this instance from the shared maps before its resources are freed.
                Support.TryRemove(this, out _);
                activeInstances.TryRemove(this, out _);
                calcTokens.TryRemove(this, out _);

                // Each resource is disposed and then nulled, so a repeated Dispose call finds null
                // and skips it.
                chartView.RefreshTimer?.Dispose();
                chartView.RefreshTimer = null;

                chartView.RedrawSignal?.Dispose();
                chartView.RedrawSignal = null;

                chartView.UpdateSignal?.Dispose();
                chartView.UpdateSignal = null;

                calcSignal?.Dispose();
                calcSignal = null;

                chartView.HoverTimer?.Dispose();
                chartView.HoverTimer = null;

                chartView.DragTimer?.Dispose();
                chartView.DragTimer = null;

                // The calculator is released only when one exists, then cleared so it is not
                // released twice.
                if (triggerCalculator != null)
                {
                    ctlPayoffTemplateOpenInterest.CalculateAndRelease(triggerCalculator, 315, 298);
                    triggerCalculator = null;
                }

                // The collection may hold null entries, which the null-conditional skips; it is
                // cleared only after every curve is disposed.
                foreach (var curve in payoffPoints)
                    curve?.Dispose();

                payoffPoints.Clear();

                components?.Dispose();
                components = null;

                hostControl = null;
                chartView.CrossHair = null;
                chartView.CursorStripLine = null;
                chartView.CursorSeries = null;
                chartView.HoverSeries = null;
                chartView.Series5 = null;
                chartView.HistorySeries = null;
                payoffSeries = null;
                breakEvenSeries = null;
                CurrentPriceSeries = null;
                chartView.GreekSeries = null;
                currentSeries = null;
                chartView.AtNowStripLine = null;
                ProfitStripLine = null;
                lowerStrip = null;
                LossStripLine = null;
                BreakEvenStripLine = null;
                expiryStrip = null;
                stripLine = null;
                MarkerStripLine = null;
                PriceMarker = null;
                chartView.ValueMarker = null;
                ChartData = null;
            }

            // Runs whether or not disposing is true, so the base class always releases its own
            // handle.
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            const int WM_USER = 0x0400;

            switch (m.Msg)
            {
                case WM_USER + 1:
                    // The pending label state is taken with Set(null) and applied only when it is
                    // non-null.
                    var state = sharedState.Set(null);
                    if (state != null)
                        UpdateLabels(state);
                    break;
                case WM_USER + 2:
                    INT_AtNowRedraw();
                    break;
                case WM_USER + 3:
                    INT_FullRedraw();
                    break;
                case WM_USER + 4:
                    ResetOffset();
                    break;
                case WM_USER + 5:
                    // Same pattern as the label message: only a non-null pending mouse move
                    // reaches the drag handler.
                    var mouseMove = chartView.PendingMouseMove.Set(null);
                    if (mouseMove != null)
                        OnDragTimer(mouseMove);
                    break;
                case WM_USER + 6:
                    var signaled = false;
                    if (chartView.RedrawSignal != null)
                        signaled = chartView.RedrawSignal.WaitOne(0);
                    isRedrawing.Value = signaled;
                    break;
                case WM_USER + 7:
                    CalculateDrawing();
                    break;
                case WM_USER + 8:
                    CalculateAtNowDrawing();
                    break;
                case WM_USER + 9:
                    CalculateInfoBar();
                    break;
                case WM_USER + 10:
                    ProcessTimerEvents(null);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        #endregion

        private static void StartWorkerThread()
        {
            // The counter is increased on every call, even when the thread already exists or the
            // designer is running.
            frmPayoffTemplateSettings.IncrementLong(instanceCounter, 22, '\f');

            // The thread is held in a static holder, so it is created at most once across all
            // instances, and never at design time.
            if (workerThread.Value != null || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            workerThread.Value = new Thread(Callbacks.Instance.ProcessPendingEntries)
            {
                Name = ctlXHistoryRiskReward.DecodeString(0, 8, 1851095023),
            };
            // Started only after its name has been assigned in the initializer.
            workerThread.Value.Start();
        }
    }
}
