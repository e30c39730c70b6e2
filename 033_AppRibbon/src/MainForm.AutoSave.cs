/*
 * Runs the main form's periodic housekeeping: a counter-driven auto-save, draining queued UI
 * actions and status messages, showing pending-download counts, and pushing status text to every
 * open ribbon form. FlushPendingWork and StopPollingTimer share the finderState flags, while
 * SetStatusText and ResetRefreshTimer share refreshTimer, which clears the status text after a
 * quiet period. ApplyAutoSaveSettings must run before the counter threshold in FlushPendingWork
 * means anything, because it sets finderState.RetryCount.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevComponents.DotNetBar.Metro;

namespace App.Ribbon
{
    internal sealed partial class MainForm : MetroAppForm
    {
        private static void CopyDirectory(string sourcePath, string targetPath, bool recursive)
        {
            System.IO.DirectoryInfo source = new System.IO.DirectoryInfo(sourcePath);
            if (!source.Exists)
                throw new System.IO.DirectoryNotFoundException(DataFeedGridForm.DecryptString(21, 470646346, 0, '}') + sourcePath);
            // The subdirectory list is taken before the target is created, so a target nested
            // inside the source is not copied into itself.
            System.IO.DirectoryInfo[] subDirectories = source.GetDirectories();
            if (!System.IO.Directory.Exists(targetPath))
                System.IO.Directory.CreateDirectory(targetPath);
            System.IO.FileInfo[] files = source.GetFiles();

            for (int index = 0; index < files.Length; index++)
            {
                var file = files[index];
                string targetFile = System.IO.Path.Combine(targetPath, file.Name);
                // Overwrite is false, so an existing file at the target throws an IOException and
                // stops the copy.
                file.CopyTo(targetFile, false);
            }

            if (!recursive)
                return;

            foreach (System.IO.DirectoryInfo subDirectory in subDirectories)
            {
                string targetSubDirectory = System.IO.Path.Combine(targetPath, subDirectory.Name);
                CopyDirectory(subDirectory.FullName, targetSubDirectory, recursive);
            }
        }

        private void FlushPendingWork(object sender, EventArgs e)
        {
            if (TradingSettingsPanel.IsControlReady(this, 559, 565))
                return;

            try
            {
                // The counter rises by one per call, so with RetryCount 5 the save fires on the
                // 300th call.
                activeRequests++;
                if (activeRequests >= 60 * finderState.RetryCount)
                {
                    // While CancelFlag stays true, the counter keeps climbing and is reset only
                    // once the flag is false again.
                    if (!finderState.CancelFlag.Value)
                    {
                        activeRequests = 0;
                        if (autoSaveEnabled)
                        {
                            brameDor.Resources.UserControls.Sidebar.chartBacktest.WriteDebug(
                                zalneBex.Logger.Main,
                                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.DecodeResourceKey(17, 15, 1925661126, 6),
                                489, 'Ǉ');
                            // The flag is set before the save starts, so later calls cannot start
                            // a second save while the task runs.
                            finderState.CancelFlag.Value = true;
                            Task.Run(new Action(ChartHandlers.Instance.SaveWorkspace)).ContinueWith(new Action<Task>(ScheduleUiWork));
                        }
                    }
                }

                if (jallaLix.EditorUtils.actions.Count > 0)
                {
                    // The actions are copied and the shared dictionary is cleared before any of
                    // them runs. Actions queued while these run land in the emptied dictionary and
                    // run on the next pass, and nothing modifies a dictionary while it is being
                    // enumerated.
                    Dictionary<int, Action> pendingActions = new Dictionary<int, Action>(jallaLix.EditorUtils.actions);
                    jallaLix.EditorUtils.actions.Clear();

                    foreach (KeyValuePair<int, Action> entry in pendingActions)
                    {
                        if (entry.Value != null)
                            entry.Value();
                    }
                }

                string message;

                // Each non-empty message restarts the clear timer, and the last one dequeued is
                // the text left showing.
                while (pendingMessages.TryDequeue(out message))
                {
                    if (!string.IsNullOrEmpty(message))
                        this.SetStatusText(message, true);
                }

                int pendingDownloads = IcebergStrategyPanel.CountPendingDownloads(802, 841);
                if (pendingDownloads > 0)
                {
                    this.SetStatusText(string.Format(brameDor.Resources.Forms.frmMain.LocalizedText31(), pendingDownloads), true);
                }
                else if (finderState.MaxRetries > 0)
                {
                    this.SetStatusText(string.Empty, false);
                }

                finderState.MaxRetries = pendingDownloads;
                IxroLio.Search.Engine.AutoBrief2.AutoBrief2Collection.CheckAndRun();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        private void StopPollingTimer(object state)
        {
            try
            {
                // The timer is disabled while this runs, so callbacks cannot overlap. Both early
                // returns, and any exception, leave it stopped.
                if (flushTimer != null)
                    flushTimer.Change(-1, -1);

                if (SettingsPanel.IsControlLive(this, 'ǔ', 509))
                    return;

                if (TradingSettingsPanel.IsControlReady(this, 50, 40))
                    return;

                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.TryAcquireFlag(finderState.ReadyFlag, false, true, 750, 671))
                    try
                    {
                        BinaryStreamExtensions.BeginInvokeControl(this, new MethodInvoker(OnRefreshRequested), 401, 'ǚ');
                    }
                    finally
                    {
                        // ReadyFlag is cleared in finally, so it resets even if posting the
                        // refresh throws.
                        finderState.ReadyFlag.Value = false;
                    }

                // The timer resumes at one-second intervals only when every check above let the
                // call reach here.
                if (flushTimer != null)
                    flushTimer.Change(1000, 1000);
            }
            catch { }
        }

        private void HookNewsReader()
        {
            if (beeSettings.brameDor.Misc.DisablePowerSavings)
                brameDor.Resources.Forms.Ribbon.RibbonNewsReader.InvokeOnControl(this, new MethodInvoker(ChartHandlers.Instance.RefreshLayout), 'ğ', 374);
        }

        internal static void KeepSystemAwake()
        {
            try
            {
                // ES_CONTINUOUS keeps the system-required state in force until it is changed, not
                // just for this call.
                SetThreadExecutionState(ExecutionState.ES_CONTINUOUS | ExecutionState.ES_SYSTEM_REQUIRED);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        internal static void ApplyAutoSaveSettings(MainForm form = null)
        {
            if (form == null)
                form = FindMainForm(null);
            if (form == null)
                return;

            form.autoSaveEnabled = beeSettings.brameDor.AutoSave.Enabled;
            form.finderState.RetryCount = beeSettings.brameDor.AutoSave.Interval;
            // The interval is clamped to 1..1440, and values below 1 fall back to 60. For example,
            // 0 becomes 60 and 2000 becomes 1440.
            if (form.finderState.RetryCount < 1)
                form.finderState.RetryCount = 60;
            else if (form.finderState.RetryCount > 1440)
                form.finderState.RetryCount = 1440;
        }

        /// <summary>
        /// Used as the refreshTimer callback. It clears the status and stops the timer until
        /// SetStatusText restarts it.
        /// </summary>
        private void ResetRefreshTimer(object state)
        {
            SetStatusText(string.Empty, false);
            if (refreshTimer != null)
                refreshTimer.Change(-1, -1);
        }

        private void SetStatusText(string text, bool restartTimer = true)
        {
            // The 15-second countdown is restarted before the StopFlag check, so it runs even when
            // messages are turned off.
            if (restartTimer && refreshTimer != null)
                refreshTimer.Change(15000, 15000);

            // A false StopFlag means status messages are disabled, and the text is discarded.
            if (!finderState.StopFlag.Value)
                return;

            text = text
                .Replace(brameDor.frmConnectDataFeed.GetNewLineText('ƨ', 446), DataFeedGridForm.DecryptString(24, 470646413, 1, 'Ö'))
                .Replace(DataFeedGridForm.DecryptString(21, 470646413, 5, '/'), DataFeedGridForm.DecryptString(17, 470646415, 3, ' '))
                .Replace(brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(2, null, 5, 1391151617), DataFeedGridForm.DecryptString(8, 470646410, 6, '\u0083'));

            MainRibbonForm.SharedStatus.Value = text;

            foreach (MainRibbonForm form in MainRibbonForm.InstanceCounts.Keys)
            {
                if (form == null)
                    continue;

                if (TradingSettingsPanel.IsControlReady(form, 257, 285))
                    continue;

                if (form.IsDisposed)
                    continue;

                // PostMessage queues the notification without waiting, and each form reads the
                // text from SharedStatus.
                beeUI.UIExtensions.PostMessage(form.WindowHandle, 1026u, IntPtr.Zero, IntPtr.Zero);
            }
        }

        public void UpdateStatusBar()
        {
            bool showQueues = beeSettings.brameDor.StatusBar.Queues;
            // StopFlag mirrors the Messages setting, so turning it off clears the current text and
            // stops the timer.
            finderState.StopFlag.Value = beeSettings.brameDor.StatusBar.Messages;
            if (!finderState.StopFlag.Value)
                this.ResetRefreshTimer(null);

            foreach (MainRibbonForm form in MainRibbonForm.InstanceCounts.Keys)
            {
                if (form == null)
                    continue;

                if (TradingSettingsPanel.IsControlReady(form, 34, 62))
                    continue;

                form.SetProgressVisibility(showQueues);
            }
        }
    }
}
