// Members of MainRibbonForm that the click forwarders and menu items in MainRibbonForm.ChartMenuClicks/MenuSelections/SymbolSelection.cs, MainRibbonForm.RibbonMenu.cs,
// MainRibbonForm.g.cs and MainRibbonForm_.cs call and that no other built file holds.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using calneVo;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        // The connect-data-feed menu item: the connect dialog shown modally (its twins in other builds' pieces, OnConnectDataFeed in
        // MainRibbonForm.61.4.cs and DisposeConnectDataFeed in MainRibbonForm.72.2.cs, do the same).
        private void ConnectDataFeedAsync(object sender, EventArgs e)
        {
            using (brameDor.frmConnectDataFeed dialog = new brameDor.frmConnectDataFeed())
            {
                dialog.ShowDialog();
            }
        }

        // The analyzer opened on a saved project, as its twin OnOpenProjectClick (MainRibbonForm.61.4.cs): an analyzer window (its
        // report template applied from the project, mode 1) in the report and template folders, in English with the charts' analyzer
        // dialogs, which asks for the project file and loads it. A failure is logged and shown.
        private void OpenAnalyzerReport(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                beeAnalyzer.beeAnalyzerUI analyzer = new beeAnalyzer.beeAnalyzerUI(brameDorFolders.reportFolder, brameDorFolders.reportFolder, brameDorFolders.reportFolder, false, brameDorFolders.templateFolder,
                    brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, beeAnalyzer.GeneralReportTemplateApplicationMode_Enum.UseCompleteReport);
                brameDor.Resources.UserControls.ctlWeb.SetLingua(analyzer, beeAnalyzer.Lingua.ENG, 'ʩ', 644);
                brameDor.Resources.Forms.Common.AssignDialogManager(analyzer, AppStartup.AnalyzerDialogManager, 376, 373);
                analyzer.Show();
                analyzer.myUiController.LoadProgettoDaFileSuDisco();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
                beeUI.beeDialogs.ShowTaskError(string.Empty, ex.Message, true, null);
            }
            Cursor = Cursors.Default;
        }

        // A saved optimisation result opened in the optimiser's result window, as its twins OnOpenOptimizationResultClick
        // (MainRibbonForm.58.3.cs) and OnOpenOptimizationFile (MainRibbonForm.61.4.cs): the file chosen in the optimisations folder
        // (the dialog's filter text is hidden, so it lists every file) is read back with the BinaryFormatter it was written with, binding
        // only the types that such a file holds; a file that does not read is logged and opens nothing.
        private void OpenOptimizationResult(object sender, EventArgs e)
        {
            string fileName = beeUI.Globals.OpenDialog(string.Empty, brameDorFolders.optimizationsFolder);
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return;
            }
            beeOptimizer.OptimizationResult result = null;
            FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            try
            {
                result = (beeOptimizer.OptimizationResult)new BinaryFormatter { Binder = new LoadSave.SavedTypesBinder(typeof(beeOptimizer.OptimizationResult), typeof(fenviLin.BackTestResultsOptimizzer), typeof(beeScripts.Param)) }.Deserialize(stream);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
            finally
            {
                stream.Close();
            }
            if (result == null)
            {
                return;
            }
            new beeOptimizer.ResultAnalyzer(result, brameDorFolders.optimizationsFolder, brameDorFolders.layoutFolder, beeOptimizer.Optimizer_Chart_Settings.Default_Single_Chart_Settings, brameDorFolders.imageFolder)
            {
                myIDialogManager = AppStartup.OptimizationDialogManager
            }.Show();
        }

        // ResetActiveItem runs where MainForm.Menu.cs's forwarded commands run OnOpenResultsClick (MainRibbonForm.61.4.cs), whose
        // ShowChartSelectionDialog(object) is in no file (the built TPO opener is OpenChartSelector); OpenPlanningPanel and
        // RefreshActiveView are pinned by no caller and no twin: they do nothing.
        private void ResetActiveItem(object sender, EventArgs e)
        {
        }

        private void OpenPlanningPanel()
        {
        }

        private void RefreshActiveView()
        {
        }
    }
}
