/*
 * Runs the form's background housekeeping on timer and tick callbacks. ProcessPendingActions
 * counts ticks and starts a workspace auto save after 60 × counter ticks. It also runs actions
 * queued by the script editor, drains queued messages to the status bar and reports the queue
 * count. The other callbacks pause and restart a heartbeat timer, clear the status text, and
 * either start a secondary task or force a garbage collection. The settings methods copy auto-save
 * and status bar options into the shared colorScheme state that these callbacks read.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using calneVo;
using jallaLix;
using zalneBex;
using brameDor.Resources.Forms.Ribbon;
using beeUI;

namespace App.Ribbon
{

    internal sealed partial class MainForm : MetroAppForm
    {
        private static MainForm Instance;
        private static readonly ThreadSafeObject<DateTime> LastSeen;
        private static readonly ConcurrentQueue<string> pendingMessages;
        private readonly ThreadSafeBool IsStopping;
        private System.Threading.Timer keepAliveTimer;
        private int executionFlags;
        private WatchlistSettingsPanel.TimerState colorScheme;

        [DllImport("kernel32.dll", EntryPoint = "SetThreadExecutionState", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern ExecutionState SetThreadExecutionState(ExecutionState flags);

        private void ProcessPendingActions(object sender, EventArgs e)
        {
            if (IsDisposed)
                return;

            try
            {
                executionFlags++;

                // With counter 5, a save starts on the 300th tick. While IsStopping is true the
                // counter is not reset and keeps growing, so a save starts on the first tick after
                // IsStopping clears.
                if (executionFlags >= 60 * colorScheme.counter && !IsStopping.Val)
                {
                    executionFlags = 0;
                    //
                    // Workspace auto save
                    //
                    if (colorScheme.IsActive)
                    {
                        Logger.Main.Info("Auto saving workspace...");
                        // Setting the flag before the task starts keeps later ticks from starting
                        // a second save while this one runs. OnTaskCompleted runs after the save.
                        IsStopping.Val = true;
                        Task.Factory.StartNew(new Action(ChartEventHandlers.Instance.SaveWorkspace)).ContinueWith(OnTaskCompleted);
                    }
                }

                //
                // Run the actions queued by the script editor
                //
                if (EditorUtils.actions.Count > 0)
                {
                    // Invokes a snapshot, so actions queued while these run wait for the next
                    // tick.
                    var actions = new Dictionary<int, Action>(EditorUtils.actions);
                    EditorUtils.actions.Clear();
                    foreach (var pair in actions)
                        pair.Value?.Invoke();
                }

                string message;
                // Every queued message is shown in turn, and each one overwrites the last, so only
                // the final non-empty message stays visible.
                while (pendingMessages.TryDequeue(out message))
                {
                    if (!string.IsNullOrEmpty(message))
                        LogMessage(message, true);
                }

                //
                // Refresh status bar queues info
                //
                var queued = RibbonIcebergStrategy3DAnalysis.GetQueueCount();
                // retries holds the previous tick's queue count, so the text is cleared only when
                // the count falls to zero. A count of 3 then 0 clears it once; 0 then 0 does
                // nothing.
                if (queued > 0)
                    LogMessage(string.Format("Queues: {0}", queued), true);
                else if (colorScheme.retries > 0)
                    LogMessage(string.Empty, false);

                colorScheme.retries = queued;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        private void RestartTimer(object state)
        {
            try
            {
                // The heartbeat is paused so callbacks cannot overlap while the form is invoked.
                // If the form is disposing, the method returns with the timer left stopped.
                if (colorScheme.heartbeatTimer != null)
                    colorScheme.heartbeatTimer.Change(Timeout.Infinite, Timeout.Infinite);

                if (Disposing || IsDisposed)
                    return;

                // Only one caller at a time marshals to the UI thread. Invoke blocks until
                // RaiseStateChanged returns, and the finally block clears the flag even if it
                // throws.
                if (colorScheme.IsRunning.CompareAndSet(false, true))
                {
                    try
                    {
                        Invoke(new MethodInvoker(RaiseStateChanged));
                    }
                    finally
                    {
                        colorScheme.IsRunning.Val = false;
                    }
                }

                if (colorScheme.heartbeatTimer != null)
                    colorScheme.heartbeatTimer.Change(1000, 1000);
            }
            catch
            {
                //
                // Suppress exceptions...
                //
            }
        }

        private void ApplyPowerSavingsSetting()
        {
            if (beeSettings.brameDor.Misc.DisablePowerSavings)
                Invoke(new MethodInvoker(ChartEventHandlers.Instance.RunPrimaryTask));
        }

        internal static void PreventSystemSleep()
        {
            try
            {
                // ES_CONTINUOUS with ES_SYSTEM_REQUIRED keeps the system awake until this thread
                // changes its execution state again.
                SetThreadExecutionState(ExecutionState.ES_CONTINUOUS | ExecutionState.ES_SYSTEM_REQUIRED);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// With no manager passed, it falls back to GetInstance and does nothing if that yields no
        /// form.
        /// </summary>
        internal static void LoadAutoSaveSettings(MainForm manager = null)
        {
            if (manager == null)
                manager = GetInstance(null);

            if (manager == null)
                return;

            //
            // Set AutoSave - enabled/disabled ?
            //

            manager
            .colorScheme.IsActive = beeSettings.brameDor.AutoSave.Enabled;

            //
            // Set AutoSave - interval - minutes
            //
            manager.colorScheme.counter = beeSettings.brameDor.AutoSave.Interval;
            // An interval below 1 becomes 60, not 1. For example, 0 gives 60 and 2000 gives 1440.
            if (manager.colorScheme.counter < 1)
            {
                manager.colorScheme.counter = 60;
            }

            if (manager.colorScheme.counter > 1440)
                manager.colorScheme.counter = 1440;
        }

        private void ResetIdleTimer(object state)
        {
            LogMessage(string.Empty, false);

            // Clears the status text and stops the 15-second refresh timer that LogMessage arms.
            System.Threading.Timer timer = colorScheme.refreshTimer;
            if (timer != null)
                colorScheme.refreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        private void LogMessage(string message, bool restartTimer = true)
        {
            // The idle timer is re-armed even when status messages are disabled, because this
            // happens before the IsEnabled check.
            if (restartTimer && colorScheme.refreshTimer != null)
                colorScheme.refreshTimer.Change(15000, 15000);

            if (!colorScheme.IsEnabled.Val)
                return;

            // Flattens the text to one line: newlines become spaces and tabs become four spaces.
            message = message.Replace(Environment.NewLine, " ").Replace("\n", " ").Replace("\t", "    ");

            MainRibbonForm.ActiveWindowName.Value = message;

            // PostMessage queues the notification without blocking, so this path can run off the
            // UI thread. Disposed windows are skipped.
            foreach (var form in MainRibbonForm.ActiveWindows.Keys)
                if (form is MainRibbonForm ribbonForm && !ribbonForm.Disposing && !ribbonForm.IsDisposed)
                    UIExtensions.PostMessage(ribbonForm.WindowHandle, 1026u, IntPtr.Zero, IntPtr.Zero);
        }

        public void ApplyStatusBarSettings()
        {
            bool showQueues = beeSettings.brameDor.StatusBar.Queues;

            colorScheme.IsEnabled.Val = beeSettings.brameDor.StatusBar.Messages;
            // Turning messages off also clears any text left on the bar.
            if (colorScheme.IsEnabled.Val == false)
                ResetIdleTimer(null);

            foreach (var form in MainRibbonForm.ActiveWindows.Keys)
                if (form != null && !form.Disposing && !form.IsDisposed)
                    form.RefreshRibbonItems(showQueues);
        }

        private void MonitorThread(object state)
        {
            System.Threading.Timer timer = colorScheme.retryTimer;
            // Re-arms the retry timer to fire every 300000 ms.
            if (timer != null)
                timer.Change(300000, 300000);

            // When the current thread id equals colorScheme.Interval, the secondary task is
            // started instead of the collection.
            if (Thread.CurrentThread.ManagedThreadId == colorScheme.Interval)
            {
                Task.Factory.StartNew(new Action(ChartEventHandlers.Instance.RunSecondaryTask));
                return;
            }

            ReportGcDuration();
        }

        private static void ReportGcDuration()
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            // Memory is read before and after a forced full collection and finalizer pass. For
            // example, 50,000,000 before and 30,000,000 after gives freed = 20,000,000. A zero or
            // negative result logs nothing.
            long memoryBefore = GC.GetTotalMemory(false);
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
            GC.WaitForPendingFinalizers();
            long freed = memoryBefore - GC.GetTotalMemory(false);

            stopwatch.Stop();

            if (freed <= 0)
                return;

            var format = calneVo.Extensions.ScaleString((double)freed, null);
            Logger.Main.DebugFormat("(free={0}, time={1})", freed.ToString(format, CultureInfo.InvariantCulture), stopwatch.ElapsedMilliseconds);
        }
    }

}
