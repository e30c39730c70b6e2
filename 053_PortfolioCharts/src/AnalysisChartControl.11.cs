/*
 * Builds an output file from grid export data by way of an external helper program. The grid is
 * first written to a uniquely named temporary CSV under the default folder. The helper, found
 * beside the entry assembly, is then started with the CSV and target paths as arguments, and the
 * result file is opened once the helper succeeds. Each checked failure shows an error dialog and
 * returns early. The finally block removes the temporary CSV and each file named in MeasureNames,
 * whether or not the export succeeded.
 */
using zalneBex;
using galdaLio;
using beeUI;
using IxroLio.Portfolio.Import;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class AnalysisChartControl : UserControl
    {
        /// <summary>
        /// Carries the inputs for one export run; all three fields must be set before RunExport is
        /// called, since it reads each of them.
        /// </summary>
        private sealed class ExportContext
        {
            public StrategyEvaluatorSimpleGridExportData ExportData;

            public string FilePath;

            /// <summary>
            /// Only the values are used: each is treated as a file path and deleted after the run,
            /// and a null dictionary would make the finally block throw.
            /// </summary>
            public Dictionary<AnalysisMeasureType, string> MeasureNames;

            internal void RunExport()
            {
                // Starts empty so that the File.Exists check in the finally block is false if
                // building the path fails before a CSV path exists.
                string csvPath = string.Empty;
                try
                {
                    csvPath = Path.Combine(
                        PortfolioChartControl4.GetDefaultFolderName(),
                        PortfolioChartControl2.DecodeString(1773931834, 6, '\u0001', null),
                        ResourceLookup.GetText('\u008C', 1, typeof(GallalorImportPhysical), 1188598930));
                    // Creates the folder and any missing parents, and does nothing if the folder
                    // already exists.
                    Directory.CreateDirectory(csvPath);

                    string nameFormat = HistogramSettingsControl.DecryptString(15, 7, 388007072);
                    // A fresh GUID in the file name keeps repeated or overlapping exports from
                    // sharing one temporary CSV.
                    Guid guid = Guid.NewGuid();
                    csvPath = Path.Combine(csvPath, string.Format(nameFormat, guid.ToString(BloombergRateRow.DecodeString(1526011362, null, 4, typeof(PortfolioTabView)))));

                    if (File.Exists(csvPath))
                    {
                        File.Delete(csvPath);
                    }

                    OptionsDialog.ExportGridToFile(ExportData, csvPath);
                    ctlCashFlowByExpiryHistogram.AfterExport();

                    // A missing CSV after the export means the grid write produced nothing, so the
                    // helper is never started.
                    if (!File.Exists(csvPath))
                    {
                        beeDialogs.ShowTaskError(ctlStrategiesQuickAlerts.GetDialogTitle(), ColorReader.ReadText(512694583, 11L, 19, 4), true, null);
                        return;
                    }

                    string executablePath = Path.Combine(
                        Path.GetDirectoryName(Assembly.GetEntryAssembly().Location),
                        SecurityBuilder.BuildLookupText(998338508, 7, 4),
                        PortfolioView2.DecodeString(7, 13, 11, 499293966));

                    if (!File.Exists(executablePath))
                    {
                        beeDialogs.ShowTaskError(ctlStrategiesQuickAlerts.GetDialogTitle(), ColorReader.ReadText(typeof(CtlAnalysis), 14, 4, 1164518746), true, null);
                        return;
                    }

                    // Removing any old target first lets the later existence check reflect this
                    // run's output rather than a stale file.
                    if (File.Exists(FilePath))
                    {
                        File.Delete(FilePath);
                    }

                    string arguments = string.Format(AlignmentHelper.GetText(typeof(ChartPanel.ChartMode), 2L, 1, 785070934), csvPath, FilePath);

                    Process process = Process.Start(executablePath, arguments);
                    if (process == null)
                    {
                        GallalorImportPhysical.GetLogger().Error(PortfolioView2.DecodeString(8, 8, 9, 499293989));
                        beeDialogs.ShowTaskError(ctlStrategiesQuickAlerts.GetDialogTitle(), SecurityBuilder.BuildLookupText(998338503, 0, 5), true, null);
                        return;
                    }

                    // Waits at most 30000 ms; a helper still running is killed and then waited on
                    // without a limit, so that ExitCode can be read next.
                    if (!process.WaitForExit(30000))
                    {
                        process.Kill();
                        process.WaitForExit();
                    }
                    if (process.ExitCode != 0)
                    {
                        GallalorImportPhysical.GetLogger().ErrorFormat(ResourceLookup.GetText('Ö', 5, typeof(ArgumentWriter), 1188598943), process.ExitCode);
                        beeDialogs.ShowTaskError(ctlStrategiesQuickAlerts.GetDialogTitle(), string.Format(ColorReader.ReadText(typeof(SecurityBuilder.BarAccumulator), 11, 6, 1164518727), process.ExitCode), true, null);
                        return;
                    }

                    if (!File.Exists(FilePath))
                    {
                        Logger.Iceberg.Error(ctlGreeksHistogram.GetText(typeof(PortfolioView3.StrategyKeySelectors), 0L, 2, 785070939));
                        beeDialogs.ShowTaskError(ctlStrategiesQuickAlerts.GetDialogTitle(), BloombergRateRow.DecodeString(1526011366, null, 4, typeof(StringHelpers)), true, null);
                        return;
                    }

                    // Reached only after the helper exits with code 0 and the target file exists.
                    Process.Start(FilePath);
                }
                finally
                {
                    // This cleanup runs on success, on an early return, or on an exception alike.
                    if (File.Exists(csvPath))
                    {
                        File.Delete(csvPath);
                    }

                    foreach (KeyValuePair<AnalysisMeasureType, string> entry in MeasureNames)
                    {
                        if (File.Exists(entry.Value))
                        {
                            File.Delete(entry.Value);
                        }
                    }
                }
            }
        }
    }
}
