/*
 * Shuts the main ribbon window down and does file housekeeping for it. The form is a single shared
 * instance: GetInstance creates it on first use and OnFormClosed clears it, so the static helpers
 * do nothing once it is gone. Closing runs OnFormClosing, then ShutdownApplication, then
 * OnFormClosed, and Dispose later stops and releases the form's timers. The static helpers copy
 * folder trees and delete files whose last access is older than a retention period.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using jallaLix;
using zalneBex;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar.Metro;
using Timer = System.Threading.Timer;

namespace App.Ribbon
{
    internal sealed partial class MainForm : MetroAppForm
    {
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup only runs on an explicit dispose. Each timer is stopped with
            // Change(Infinite, Infinite) before Dispose so it schedules no further callbacks, then
            // nulled so a second Dispose skips it.
            if (disposing)
            {
                RibbonFile.SetMainForm<Form>(null, 657, 707);
                if (flushTimer != null)
                {
                    flushTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    flushTimer.Dispose();
                    flushTimer = null;
                }
                if (refreshTimer != null)
                {
                    refreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    refreshTimer.Dispose();
                    refreshTimer = null;
                }
                if (housekeepingTimer != null)
                {
                    housekeepingTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    housekeepingTimer.Dispose();
                    housekeepingTimer = null;
                }
                if (idleTimer != null)
                {
                    idleTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    idleTimer.Dispose();
                    idleTimer = null;
                }
                // The finder components are disposed once and nulled, so a repeated Dispose does
                // not touch them again.
                if (finderState.Components != null)
                {
                    finderState.Components.Dispose();
                    finderState.Components = null;
                }
            }
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // Only a message whose id resolves to 1025 is handled here, and it is not passed to
            // the base procedure. Every other message takes the normal WndProc path.
            if (RibbonIcebergStrategyGeneral.GetMessageId(ref m, 800, '͍') == 1025)
            {
                HandleSymbolsChanged(null, pendingOrdersState.Set(null));
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        internal static MainForm GetInstance(string[] files = null)
        {
            // The files argument is only used when the form is first created, and later calls
            // return the existing form without reading it. After OnFormClosed clears the field,
            // the next call builds a new form.
            if (instance == null)
            {
                instance = new MainForm(files);
            }
            return instance;
        }

        internal static void CloseMainWindow()
        {
            // Nothing is posted unless at least one instance is counted and the shared form still
            // exists, so calling this after the form has closed does nothing.
            if (MainRibbonForm.InstanceCounts.Count >= 1 && instance != null)
            {
                ChartSizeHelper.PostMessage(instance.windowHandle, 16u, IntPtr.Zero, IntPtr.Zero, 'Ƿ', 'Ǳ');
            }
        }

        internal static void ShowScriptEditor()
        {
            LanguageSettingsPanel.BringEditorToFront<frmEditor>(brameDor.Properties.Resources.GetEditorInstance(540, 628), 'ȕ', 568);
            frmEditor.Instance.Show();
        }

        internal static void RestartHousekeepingTimer()
        {
            // Change(10000, 300000) makes the first callback fire 10 s from now and then every 300
            // s (5 minutes), restarting any countdown in progress. With no form or no timer,
            // nothing happens.
            Timer timer = instance?.housekeepingTimer;
            timer?.Change(10000, 300000);
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            brameDor.Resources.Forms.frmDatafeedConnectionLost.LogInfo<object, Logger>(chartBacktest.GetLogger(804, 872), SplashForm.DecodeString(0L, '\u009C', 5, 727892788), 0, 'x');
            // Any exception from the execution-state call is swallowed so that a failure there
            // cannot stop the close.
            try
            {
                SetThreadExecutionState(ExecutionState.Continuous);
            }
            catch
            {
            }
            // ShutdownApplication returns false on every path, so the close is never cancelled.
            e.Cancel = ShutdownApplication();
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the shared field makes GetInstance create a fresh form and makes the static
            // helpers skip their work.
            instance = null;
            chartBacktest.GetLogger(768, 844).Info(ThemeSelectorControl.ResolveText('^', 12, 387665626, 6));
        }

        private bool ShutdownApplication()
        {
            // The holder's flag is set to false before the worker starts. The same flag object is
            // set to true later if the worker is still running after the first wait.
            ThreadSafeFlagHolder holder = new ThreadSafeFlagHolder();
            MainWindowWorkspace.HideControl<Control>(this, 581, 'Ȃ');
            autoSaveEnabled = false;
            activeRequests = 0;
            ThemeSelectorControl.ExecuteCommand('ο', 987);
            ThemeSelectorControl.ExecuteCommand('Ì', 169);
            holder.Flag = new ThreadSafeBool(false);
            Thread thread = new Thread(new ThreadStart(holder.ApplyFlag));
            thread.Start();
            DataManager.ShutdownApplicationServices(152, 'é');
            RibbonIcebergStrategyFinderResults.RunPlanningSequence(512, 612);
            RibbonIcebergVolatilityFinder.CancelToken<CancellationTokenSource>(DataFeed.SingleRealMarketOrder.CancelAllWaitingThreads, 351, 271);
            DataManager.ShutdownApplicationServices(223, '\u00AD');
            RibbonTools.ResetDefaults(857, '̂');
            RibbonIcebergStrategy3DAnalysis.CloseAllBooks('ϻ', 973);
            RibbonIcebergPortfolio.ClosePortfolios(341, 'ď');
            CollectionExtensions.CloseChildWindows<object>(this, 681, '˜');
            RibbonIcebergPortfolio.ClosePortfolios(272, 'ŋ');
            ThemeSelectorControl.ExecuteCommand('Ĥ', 322);
            StrategyForm.ShutdownServices(1006, 'ϕ');
            DataManager.ShutdownApplicationServices(907, 'ϸ');
            RibbonChart.ResetApplicationState('d', 3);
            MainForm2.StopMarketMonitor('à', 'Â');
            RibbonIcebergStrategyComparison.ReleaseAppResources('\u001D', 111);
            DataFeedGridForm.CloseInstance();
            RibbonIcebergStrategyComparison.ReleaseAppResources('̰', 835);
            RibbonNewsReader.UnsubscribeRoomDisconnected<TradingRoom.TradingRoom.OnRoomDisconnectedEvent>(new TradingRoom.TradingRoom.OnRoomDisconnectedEvent(RefreshChartsForRoom), 230, '¥');
            RibbonChart.ResetApplicationState('\u001D', 117);
            // This loop repeats the command for as long as the trading room reports a connection,
            // with no count or time limit, so shutdown does not continue until that flag clears.
            while (TradingRoom.TradingRoom.connected)
            {
                ThemeSelectorControl.ExecuteCommand('F', 33);
            }
            TradingRoom.TradingRoom.OnProcessExit();
            DataManagerExt.Terminate();
            DataFeed.TickCaches.Terminate();
            // The cancellation source was handed to CancelToken earlier in the sequence. It is
            // only disposed and nulled after the terminate calls have run.
            DataFeed.SingleRealMarketOrder.CancelAllWaitingThreads.Dispose();
            DataFeed.SingleRealMarketOrder.CancelAllWaitingThreads = null;
            // The worker gets up to 10 s to finish on its own, then its flag is raised and it gets
            // 2.5 s more before Abort. The worst case is about 12.5 s before the connection is
            // terminated.
            if (!thread.Join(10000))
            {
                holder.Flag.Value = true;
                if (!thread.Join(2500))
                {
                    thread.Abort();
                }
            }
            SymbolManagerConnector.Connection.Terminate();
            // Only when the form is disabled, a hidden helper process without an error dialog is
            // started, with the current process id formatted into its arguments.
            if (!IsEnabled)
            {
                Process process = Process.GetCurrentProcess();
                if (process != null)
                {
                    string arguments = string.Format(RibbonIcebergStrategyGeneral.DecodeResourceKey(0, 24, 1925660685, 8), process.Id.ToString());
                    Process.Start(new ProcessStartInfo
                    {
                        Arguments = arguments,
                        CreateNoWindow = true,
                        ErrorDialog = false,
                        FileName = frmCalcoliRapidi.DecodeText(2, 1569610454, 0),
                        WindowStyle = ProcessWindowStyle.Hidden
                    });
                }
            }
            return false;
        }

        private static void CopyFolderTree(string sourceFolder, string sourceRoot, string targetRoot, bool overwrite)
        {
            // Only subfolders of sourceFolder are visited. Files lying directly in sourceFolder
            // itself are not copied, though each subfolder's own files are.
            int rootLength = RibbonIcebergStrategyHedgingCharts.MeasureText<string>(sourceRoot, 860, 846);
            string[] folders = frmAccountsDetails.GetSubdirectories<string>(sourceFolder, 554, 591);
            for (int i = 0; i < folders.Length; i++)
            {
                string folder = folders[i];
                // The relative part is taken from the folder path starting at rootLength + 1.
                // Because sourceRoot is passed unchanged through the recursion, relative paths are
                // always measured from the top root, not from the current folder.
                string relativePath = RibbonApps.SliceText<string>(folder, rootLength + 1, 293, 319);
                string targetFolder = RibbonIcebergStrategyVolatilitySkew.CombinePaths<string, string>(targetRoot, relativePath, 154, 254);
                RibbonIcebergStrategyVolatilityCone.EnsureDirectory<string>(targetFolder, '\u0090', 'Ù');
                string[] files = GlobalWorkspace.GetFilesInFolder<string>(folder, 162, 148);
                for (int j = 0; j < files.Length; j++)
                {
                    string file = files[j];
                    string targetFile = RibbonIcebergStrategyVolatilitySkew.CombinePaths<string, string>(targetFolder, FrmSettings.GetPathComponent<string>(file, 72, 'N'), 933, 961);
                    // An existing target is replaced only when overwrite is true. Otherwise only
                    // missing files are copied, so File.Copy's own overwrite flag matters only in
                    // the first case.
                    if (overwrite || !RibbonIcebergStrategySimpleGridAnalysis.FileExists<string>(targetFile, 842, 776))
                    {
                        File.Copy(file, targetFile, true);
                    }
                }
                // Recursing after the files are copied walks the tree depth-first, creating each
                // target folder before its children.
                CopyFolderTree(folder, sourceRoot, targetRoot, overwrite);
            }
        }

        private static void DeleteOldWorkspaceFiles()
        {
            string path = RibbonIcebergStrategyVolatilitySkew.CombinePaths<string, string>(brameDorFolders.workspaceFolder, RibbonOverSpreadWatchlist.DecodeString(96013129, 1, null), 588, 552);
            RibbonIcebergStrategyVolatilityCone.EnsureDirectory<string>(path, 'ɡ', 'Ȩ');
            string[] array = GlobalWorkspace.GetFilesInFolder<string>(path, 180, 130);
            DateTime now = RibbonNewsReader.GetCurrentTime(309, 279);
            // The retention days are negated to move back from now. With 30 days kept, a file last
            // accessed 31 days ago is deleted and one accessed 29 days ago is kept.
            DateTime dateTime = MainForm2.AddDaysToDate(ref now, -brameDor.frmAbout.GetOldFilesDaysToKeep(470, 454), 335, 294);
            for (int num = 0; num < array.Length; num++)
            {
                string text = array[num];
                // Last access time decides age here, not last write time, so any read of a file
                // keeps it alive.
                if (File.GetLastAccessTime(text) < dateTime)
                {
                    File.Delete(text);
                }
            }
        }

        private static void DeleteOldDataFeedFiles()
        {
            string path = RibbonIcebergStrategyVolatilitySkew.CombinePaths<string, string>(ctlWelcome.ResolveDataFeedName('ǉ', 463), RibbonIcebergStrategyGeneral.DecodeResourceKey(5, 12, 1925661131, 2), 954, 990);
            RibbonIcebergStrategyVolatilityCone.EnsureDirectory<string>(path, 'ʬ', '˥');
            string[] array = GlobalWorkspace.GetFilesInFolder<string>(path, 777, 831);
            DateTime now = RibbonNewsReader.GetCurrentTime(92, 126);
            // The cutoff is derived the same way as for workspace files: now minus the configured
            // days to keep.
            DateTime dateTime = MainForm2.AddDaysToDate(ref now, -brameDor.frmAbout.GetOldFilesDaysToKeep(974, 990), 892, 789);
            for (int i = 0; i < array.Length; i++)
            {
                string text = array[i];
                // Files whose last access is before the cutoff are deleted, one by one, in the
                // order the folder listing returns them.
                if (File.GetLastAccessTime(text) < dateTime)
                {
                    File.Delete(text);
                }
            }
        }
    }
}
