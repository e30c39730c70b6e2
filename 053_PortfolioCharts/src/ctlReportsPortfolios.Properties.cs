/*
 * Writes a grid export to an intermediate file, runs an external converter on it to produce
 * OutputPath, and opens the result. ExportCleanupState holds the three inputs, which must all be
 * set before RunCleanupSequence is called. Control runs in order: save the export, find the
 * converter beside the running assembly, run the converter, check its exit code and output, then
 * open the output. Every failure shows an error dialog and returns early. A finally block then
 * deletes the intermediate export and every file listed in FilesByMeasure, whatever the outcome.
 */
namespace PortfolioCharts {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using galdaLio;
    using zalneBex;
    using beeUI;
    internal sealed partial class PayoffAnalysisControl : System.Windows.Forms.UserControl {
        /// <summary>
        /// Carries the data for one export-and-convert run. The caller fills the public fields,
        /// then calls RunCleanupSequence.
        /// </summary>
        internal sealed class ExportCleanupState {
            /// <summary>
            /// Data that SaveExportData writes to the intermediate file before conversion.
            /// </summary>
            public galdaLio.StrategyEvaluatorSimpleGridExportData GridExportData;
            /// <summary>
            /// Destination the converter writes to. A stale file here is deleted before the
            /// converter starts, and the file is kept afterwards.
            /// </summary>
            public string OutputPath;
            /// <summary>
            /// Files deleted in the finally block. A null here makes the foreach throw there.
            /// </summary>
            public System.Collections.Generic.Dictionary<galdaLio.AnalysisMeasureType, string> FilesByMeasure;
            public ExportCleanupState() {
            }
            /// <summary>
            /// Returns early after showing an error dialog when any check fails. The finally block
            /// still runs on each of those returns and on any exception.
            /// </summary>
            internal void RunCleanupSequence () {
                // Assigned before the try block so the finally block can read it even if the first
                // path helper throws.
                string exportPath = string.Empty;
                try {
                    exportPath = IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram.CombineThreePaths < string, string, string > (IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetWorkDirectory(239, 234), IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(6, 1271193018, null, typeof(SimulationChartPanel.ChartState)), ChartElementHelper.DecodeString(14, 7, typeof(PayoffSettingsPanel), 27350662), 906, 'Η');
                    SimulationAnalysisView.EnsureDirectory < string > (exportPath, 338, 356);
                    string directory = exportPath;
                    string fileNameFormat = IxroLio.Portfolio.Properties.Resources.DecodeString(5, 1854806355, 0L);
                    // The Guid is formatted into the file name at the next step, giving each run
                    // its own intermediate file name.
                    System.Guid fileId = HistoryMeshDialog.NewIdentifier(509, 'ǧ');
                    exportPath = PortfolioSettingsPanel2.CombinePaths < string, string > (directory, IxroLio.Portfolio.Import.CsvImport.FormatString < string, object > (fileNameFormat, TextDecoder.FormatGuid < string > (ref fileId, TextDecoder.LookupString(1020528838, 1, 2), 872, 784), 'ϗ', 'Ζ'), 277, 282);
                    // Removing a leftover file with the same name lets the existence check after
                    // saving reflect only this save.
                    if (StrategyChartPart.FileExists < string > (exportPath, '˪', 656)) {
                        PortfolioMarginsSettingsControl.DeleteFile < string > (exportPath, 860, 810);
                    }
                    ChartHelper.SaveExportData < string, galdaLio.StrategyEvaluatorSimpleGridExportData > (GridExportData, exportPath, 960, 'Έ');
                    SimulationSettingsPanel.Pause(500, '̺', 784);
                    // The save is confirmed only by checking whether the file now exists; nothing
                    // else about the save is checked.
                    if (!StrategyChartPart.FileExists < string > (exportPath, '̮', 852)) {
                        BloombergImportForm.ShowTaskErrorDialog < string, string, System.Windows.Forms.IWin32Window > (IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetDialogTitle(), ChartPartControl3.DecodeString(5, typeof(IxroLio.Portfolio.ctlIxroLioPortfolio), typeof(GridPartControl.CellCache), 1105044204), true, null, 'ͷ', 856);
                        return;
                    }
                    // The converter path starts from the parent directory of the running
                    // assembly's location, so the converter must sit beside the application.
                    string converterPath = IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram.CombineThreePaths < string, string, string > (StrategyGridForm.GetParentDirectory < string > (PayloadAttribute.GetAssemblyLocation < System.Reflection.Assembly > (IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram.GetCurrentAssembly('ɜ', 'ȍ'), 185, 243), 899, 'έ'), ChartPartControl4.DecodeString(2, null, 1202621247, null), IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(2, 8, 456480084), 408, 'ƅ');
                    if (!StrategyChartPart.FileExists < string > (converterPath, 'Ũ', 274)) {
                        BloombergImportForm.ShowTaskErrorDialog < string, string, System.Windows.Forms.IWin32Window > (IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetDialogTitle(), IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeMessage(null, 1713409822, 11, 3), true, null, '˹', 726);
                        return;
                    }
                    // The old output is removed first so that the File.Exists check after
                    // conversion cannot pass on a previous run's file.
                    if (StrategyChartPart.FileExists < string > (OutputPath, 'υ', 959)) {
                        PortfolioMarginsSettingsControl.DeleteFile < string > (OutputPath, 978, 932);
                    }
                    // The formatted arguments contain both the intermediate export path and
                    // OutputPath.
                    string arguments = PortfolioSettingsPanel3.FormatText < string, object, object > (ChartPartControl2.DecodeString(8, 1813050164, typeof(PortfolioChartControl2), 2L), exportPath, OutputPath, 209, 130);
                    System.Diagnostics.Process converter = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.StartProcess < string, string > (converterPath, arguments, 895, 778) as System.Diagnostics.Process;
                    // The result of StartProcess is cast with "as", so any result that is not a
                    // Process is handled as a failed start.
                    if (converter == null) {
                        OptionPanelState.LogError < zalneBex.Logger, object > (IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.GetLogger(626, 581), IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(14, 2, 456480122), '®', '\u009B');
                        BloombergImportForm.ShowTaskErrorDialog < string, string, System.Windows.Forms.IWin32Window > (IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetDialogTitle(), ChartPartControl4.DecodeString(7, null, 1202621238, null), true, null, 'ͬ', 835);
                        return;
                    }
                    PortfolioSettingsPanel3.ProcessHelper < System.Diagnostics.Process > (converter, 30000, 37, 50);
                    // If the converter is still running after ProcessHelper returns, it is killed
                    // and waited on, so that ExitCode can be read below.
                    if (!converter.HasExited) {
                        try {
                            // Kill throws InvalidOperationException when the process has already
                            // exited since HasExited was read. That case is ignored here.
                            converter.Kill();
                            converter.WaitForExit();
                        }
                        catch (System.InvalidOperationException) {
                        }
                    }
                    // A nonzero exit code is treated as failure, and the code is logged and shown
                    // in the dialog.
                    if (OptionPanelState.GetProcessExitCode < System.Diagnostics.Process > (converter, 793, 770) != 0) {
                        IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.GetLogger(522, 573).ErrorFormat(ChartElementHelper.DecodeString(5, 8, typeof(PortfolioChartControl.AmountState), 27350656), converter.ExitCode);
                        beeUI.beeDialogs.ShowTaskError(IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetDialogTitle(), string.Format(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeMessage(null, 1713409796, 2, 6), converter.ExitCode), true, null);
                        return;
                    }
                    // A zero exit code alone is not taken as success; the output file must also
                    // exist.
                    if (!System.IO.File.Exists(OutputPath)) {
                        zalneBex.Logger.Iceberg.Error(ChartPartControl2.DecodeString(6, 1813050164, typeof(PortfolioView.SignMode), 0L));
                        beeUI.beeDialogs.ShowTaskError(IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetDialogTitle(), TextDecoder.LookupString(1020528838, 0, 6), true, null);
                        return;
                    }
                    // Passes the output file path itself to Process.Start rather than an
                    // executable.
                    System.Diagnostics.Process.Start(OutputPath);
                }
                finally {
                    // Runs on success, on every early return and on exceptions, so the
                    // intermediate export never outlives the call.
                    if (System.IO.File.Exists(exportPath)) {
                        System.IO.File.Delete(exportPath);
                    }
                    // Each measure file is checked before deleting, so entries whose files are
                    // already gone are skipped.
                    foreach (System.Collections.Generic.KeyValuePair<galdaLio.AnalysisMeasureType, string> measureFile in FilesByMeasure) {
                        if (System.IO.File.Exists(measureFile.Value)) {
                            System.IO.File.Delete(measureFile.Value);
                        }
                    }
                }
            }
        }
    }
}
