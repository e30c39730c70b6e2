/*
 * Downloads an update file for the running application and, once the user agrees, starts a
 * separate hidden process that is given this process's id and the downloaded file's path.
 * RunWorkflow works out the download URL from the current version, clears any old file at the
 * target path, and shows a modal download form. It then asks the user to choose how to proceed. A
 * missing file or a cancelled choice stops the workflow, and a cancel or an unready main form also
 * deletes the downloaded file.
 */
using DevComponents.Editors;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;
using beeUI;
using System.Diagnostics;
using beeOptimizer;
using IxroLio.Chain;
using beeChart;
using IxroLio.WhatIf;
using brameDor;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;

namespace App.Ribbon

{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private static void RunWorkflow()
        {
            string downloadUrl;
            if (UpdateChecker.FilePrivatePart % 2 != 0)
            {
                downloadUrl = RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(frmCalcoliRapidi.DecodeString(6, 1569608243, 21), UpdateChecker.ProductVersion, 375, 'ż');
            }
            else
            {
                string versionText = RibbonIcebergStrategyVolatilityCone.FormatText<string>(DataFeedGridForm.DecryptString(18, 470644595, 4, '´'), new object[] { UpdateChecker.FileMajorPart, UpdateChecker.FileMinorPart, UpdateChecker.FileBuildPart, UpdateChecker.FilePrivatePart + 1 }, 104, 88);
                downloadUrl = RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(frmCalcoliRapidi.DecodeString(2, 1569608247, 13), versionText, 466, 'Ǚ');
            }

            // Two paths are cleared before downloading, the bare temp path and the name built from
            // it, so a leftover file cannot be mistaken for a fresh download by the existence
            // check after the dialog.
            string filePath = OrderConfirmationControl.CreateTempFilePath('Ͱ', 881);
            if (RibbonIcebergStrategySimpleGridAnalysis.FileExists<string>(filePath, 675, 737))
            {
                RibbonIcebergStrategyFinderResults.DeleteFileFromPath<string>(filePath, 96, 118);
            }

            filePath = global::App.Ribbon.SettingsPanel.BuildFileName<string, string>(filePath, ThemeSelectorControl.ResolveText('\u0003', 6, 387663426, 2), 72, 6);
            if (RibbonIcebergStrategySimpleGridAnalysis.FileExists<string>(filePath, 263, 325))
            {
                RibbonIcebergStrategyFinderResults.DeleteFileFromPath<string>(filePath, 996, 1010);
            }

            // The download form runs modally, so the code below only runs after it closes, and the
            // using block disposes it.
            using (frmDownloadFile downloadForm = new frmDownloadFile(downloadUrl, filePath, false))
            {
                WelcomePanel.ShowDialogForm<Form>(downloadForm, 582, 'ȹ');
            }

            // The download succeeded only if the file now exists.
            if (!RibbonIcebergStrategySimpleGridAnalysis.FileExists<string>(filePath, 344, 282))
            {
                RibbonOverSpreadScanner.ShowTaskDialog<string, string, IWin32Window>(RibbonTools.LocalizedText13, RibbonTools.LocalizedText12, true, null, 'ͦ', '́');
                return;
            }

            // Only results 100 and 101 continue. Every other result, including closing the dialog,
            // removes the downloaded file.
            int choice = RibbonIcebergStrategyHedgingCharts.RunTaskDialog<string, string, IWin32Window, string, string, string>(
                RibbonTools.LocalizedText20,
                RibbonTools.LocalizedText18,
                new string[] { RibbonTools.LocalizedText22, RibbonTools.LocalizedText21, RibbonTools.LocalizedText19 },
                null,
                RibbonTools.LocalizedText17,
                frmCalcoliRapidi.DecodeString(4, 1569610249, 5),
                false,
                frmCalcoliRapidi.DecodeString(4, 1569610249, 23),
                242,
                223);

            if (choice != 100 && choice != 101)
            {
                if (RibbonIcebergStrategySimpleGridAnalysis.FileExists<string>(filePath, 5, 71))
                {
                    RibbonIcebergStrategyFinderResults.DeleteFileFromPath<string>(filePath, 934, 944);
                }
                return;
            }

            // Result 100 saves the workspace before continuing, while 101 continues without
            // saving.
            if (choice == 100)
            {
                GlobalWorkspace.GetWorkspaceAndSaveToFile();
            }

            MainForm mainForm = MainForm.GetInstance(null);
            if (mainForm == null || !TradingSettingsPanel.IsControlReady<Control>(mainForm, 556, 561))
            {
                if (RibbonIcebergStrategySimpleGridAnalysis.FileExists<string>(filePath, 228, 166))
                {
                    RibbonIcebergStrategyFinderResults.DeleteFileFromPath<string>(filePath, 58, 44);
                }
                return;
            }

            // BeginInvoke queues the refresh on the main form's UI thread and returns without
            // waiting for it.
            mainForm.BeginInvoke(new MethodInvoker(EventHandlers.Shared.RefreshAllForms));

            Process currentProcess = Process.GetCurrentProcess();

            MainForm activeForm = MainForm.GetInstance(null);
            // The instance is fetched again and checked for disposal before IsEnabled is set, so a
            // form that was closed meanwhile is not touched.
            if (activeForm != null && !activeForm.IsDisposed && !activeForm.Disposing)
            {
                activeForm.IsEnabled = true;
            }

            string argumentsFormat = ctlWelcome.DecodeString(604962709, null, '\u0005', 8);
            // Placeholder {0} receives this process's id and {1} receives the downloaded file
            // path.
            string arguments = string.Format(argumentsFormat, currentProcess.Id.ToString(), filePath);

            // The process starts hidden and with ErrorDialog off, so a failure to start it shows
            // no system error dialog.
            Process.Start(new ProcessStartInfo
            {
                Arguments = arguments,
                CreateNoWindow = true,
                ErrorDialog = false,
                FileName = frmCalcoliRapidi.DecodeString(4, 1569610448, 7),
                WindowStyle = ProcessWindowStyle.Hidden
            });
        }
    }
}
