/*
 * Downloads an update file, asks the user how to proceed, and then starts a separate process.
 * RunStateMachine picks a source address from the parity of VersionChecker's revision, clears any
 * old file at the target path, and shows the download form. If the file then exists and the user
 * chooses one of the two accepted dialog results, it may save the workspace, queues chart saving
 * on the main form, sets that form's ForceClose flag, and starts a hidden process. That process is
 * given the current process id and the downloaded path.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Windows.Forms;
using calneVo;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;
using Nevron.UI.WinForm.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal ChartPanel3 ChartTab;
        internal ChartPanel4 HomeTab;
        internal AddItemButton AddItem;
        internal AlertsPanel3 AlertsPanel;
        internal OptionsPanel3 OptionsTab;
        internal WhatIfPanel StatusPanel;
        internal OptionsPanel2 OptionsPanel;
        internal AlertsPanel2 ChartPanel;
        private SettingsPanel settingsPanel;
        internal ButtonBar ButtonRow;
        internal AlertNotifier Tabs;
        private static string DefaultTitle;
        internal AlertControls AlertPanel;
        internal DepthPanel DataGrid;
        internal ButtonStyle Chart;
        internal AccountTabSection WatchlistPanel;
        internal static readonly ThreadSafeObject<string> SharedLabel;
        private readonly ConcurrentDictionary<DockContainerItem, int> dockIndexes;
        private NCalculatorDropDown calculatorDropDown;
        private DevComponents.Editors.ComboItem secondComboItem;

        /// <summary>
        /// Each early return ends the update without starting any process; only the last step hands
        /// off.
        /// </summary>
        private static void RunStateMachine()
        {
            object downloadUrl;
            if (VersionChecker.VersionRevision % 2 != 0)
            {
                downloadUrl = RibbonOverSpreadView.JoinText<string, object>(RibbonIcebergPortfolio.DecodeString(45597882, null, 2), VersionChecker.CurrentVersion);
            }
            else
            {
                var nextVersion = RibbonIcebergIVCompare.FormatText<string>(frmStrategySettings.DecodeString(30, 1, 182109258, null), new object[] { VersionChecker.VersionMajor, VersionChecker.VersionMinor, VersionChecker.VersionBuild, VersionChecker.VersionRevision + 1 });
                downloadUrl = RibbonOverSpreadView.JoinText<string, object>(RibbonIcebergPortfolio.DecodeString(45597884, null, 4), (string)nextVersion);
            }

            // The base path and the path with the appended suffix are both deleted if present, so
            // any file found after the download must be new.
            string updatePath = LanguageSelectorControl.GetTempFileOrTag();
            if (PowerSavingsPanel.IsFilePresent<string>(updatePath))
            {
                ComboItemHelper.DeleteFile<string>(updatePath);
            }
            updatePath = RibbonIcebergStrategyFinderResults.AppendText<string, string>(updatePath, RibbonChart.DecodeString(7, 1596269746, 10));
            if (PowerSavingsPanel.IsFilePresent<string>(updatePath))
            {
                ComboItemHelper.DeleteFile<string>(updatePath);
            }

            using (beeUI.frmDownloadFile downloadForm = new beeUI.frmDownloadFile((string)downloadUrl, updatePath, false))
            {
                LanguageSelectorControl.ShowFormDialog<Form>(downloadForm);
            }

            // The download form's outcome is judged only by whether the target file now exists.
            if (!PowerSavingsPanel.IsFilePresent<string>(updatePath))
            {
                LanguageSelectorControl.CreateMessageForm<IWin32Window, string, string>(RibbonTools.DownloadFailedMessage(), RibbonTools.DownloadFailedCaption(), true, null);
                return;
            }

            int choice = RibbonIcebergStrategyFinderResults.ShowTaskDialog<string, string, IWin32Window, string, string, string>(RibbonTools.UpdateDialogCaption(), RibbonTools.UpdateDialogInstruction(), new string[] { RibbonTools.UpdateSaveAndInstallOption(), RibbonTools.UpdateInstallOption(), RibbonTools.UpdateCancelOption() }, null, RibbonTools.UpdateDialogText(), frmMain_it.DecodeString(1083112271, 2, 2), false, frmMain_it.DecodeString(1083112264, 0, 5));
            // Any other dialog result ends the method and leaves the downloaded file in place.
            // Result 100 also saves the workspace before continuing.
            if (choice != 100 && choice != 101)
            {
                return;
            }
            if (choice == 100)
            {
                GlobalWorkspace.GetWorkspaceAndSaveToFile();
            }

            ControlHost mainForm = ControlHost.GetMainForm(null) as ControlHost;
            // When the main form is missing, disposed or disposing, the downloaded file is removed
            // and nothing further runs.
            if (mainForm == null || frmMainImages.IsControlDisposed<Control>(mainForm) || RibbonIcebergStrategy3DAnalysis.IsControlDisposing<Control>(mainForm))
            {
                if (PowerSavingsPanel.IsFilePresent<string>(updatePath))
                {
                    ComboItemHelper.DeleteFile<string>(updatePath);
                }
                return;
            }

            // BeginInvoke only queues SaveAllChartForms on the form's UI thread, so chart saving
            // may still be pending when the process below starts.
            mainForm.BeginInvoke(new MethodInvoker(SaveAllChartForms));
            Process currentProcess = Process.GetCurrentProcess();
            if (currentProcess == null)
            {
                return;
            }

            // The main form is looked up again and checked for disposal a second time before
            // ForceClose is set.
            ControlHost hostForm = ControlHost.GetMainForm(null) as ControlHost;
            if (hostForm != null && !hostForm.IsDisposed && !hostForm.Disposing)
            {
                hostForm.ForceClose = true;
            }

            string argumentsFormat = frmMain_it.DecodeString(1083112703, 12, 0);
            // The format string receives the current process id as argument 0 and the update path
            // as argument 1.
            string arguments = string.Format(argumentsFormat, currentProcess.Id.ToString(), updatePath);
            Process.Start(new ProcessStartInfo
            {
                Arguments = arguments,
                CreateNoWindow = true,
                ErrorDialog = false,
                FileName = FeedConnection.DecodeString(307719250, null, 1),
                WindowStyle = ProcessWindowStyle.Hidden
            });
        }
    }
}
