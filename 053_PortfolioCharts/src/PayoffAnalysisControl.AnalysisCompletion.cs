/*
 * Hands finished analysis results to the chart, and turns grid export data into a converted file
 * that is then opened. When an analysis task completes, its results are stored in the owner's
 * thread-safe state and a message is posted to the chart window, so the chart is told through its
 * message queue rather than by a direct call from the continuation's thread. An export writes the
 * data to a uniquely named temporary file, runs a converter executable found beside the entry
 * assembly to produce FilePath, and opens the result. Each failure shows an error and returns, and
 * the temporary file and the files in FileMap are deleted afterwards in every case.
 */
using galdaLio.Analysis;
using beeUI;
using IxroLio.Portfolio.Views;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PortfolioCharts
{
    internal sealed partial class PayoffAnalysisControl : UserControl
    {
        internal sealed partial class AnalysisState
        {
            /// <summary>
            /// Reads Results from this state object rather than from the task passed in.
            /// </summary>
            internal void OnTaskCompleted(Task m)
            {
                // Nothing is stored or posted once the owner control is being torn down.
                if (Owner.IsDisposed || Owner.Disposing)
                    return;

                // Results are stored before the message is posted, so whatever handles the message
                // finds them already set; PostMessage only queues the message and returns.
                Owner.threadSafeState.Set(Results);
                beeUI.UIExtensions.PostMessage(Owner.ChartHandle, 1026u, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Carries one export: the data to write, the output path, and per-measure files that are
        /// deleted when the export ends.
        /// </summary>
        internal sealed class ExportContext
        {
            public galdaLio.Analysis.StrategyEvaluatorSimpleGridExportData ExportData;

            public string FilePath;

            public Dictionary<AnalysisMeasureType, string> FileMap;

            public ExportContext()
            {
            }

            internal void RunExport()
            {
                // Starts empty so that File.Exists in the finally block is false if building the
                // path throws.
                string tempFile = string.Empty;
                try
                {
                    tempFile = Path.Combine(
                        CorrelationSettingsControl.GetDocumentsPath(884, 881),
                        CorrelationPartControl.ResolveText(6, null, 0, 659709420),
                        IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(18, 692730141, null, 7));
                    // If a later step throws, tempFile still names this directory; File.Exists is
                    // false for a directory, so the finally block leaves the directory in place.
                    Directory.CreateDirectory(tempFile);

                    string fileNameFormat = GridFontHelper.ResolveText(840861079, 3, null, typeof(StrategyPartControl.BarSnapshot));
                    // A fresh Guid in the name keeps repeated exports from sharing one temporary
                    // file, and any leftover file with that name is deleted first.
                    Guid id = Guid.NewGuid();
                    tempFile = Path.Combine(tempFile, string.Format(fileNameFormat, id.ToString(HedgeSettingsPanel.DecryptString(1272594076, 3, typeof(MessageTypeRef)))));
                    if (File.Exists(tempFile))
                        File.Delete(tempFile);

                    IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.SaveExportData(ExportData, tempFile, 963, 970);
                    IxroLio.Portfolio.Import.CsvImport.CompleteExport(500, 22, 'J');

                    // Success of the save is judged only by the file being present afterwards.
                    if (!File.Exists(tempFile))
                    {
                        beeDialogs.ShowTaskError(IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetCaption(), HedgeHistoryPanel.DecodeString(null, 5, 1728778877, '³'), true, null);
                        return;
                    }

                    string converterPath = Path.Combine(
                        Path.GetDirectoryName(Assembly.GetEntryAssembly().Location),
                        ctlViewHistoryMesh.ResolveCachedText(2, 1365469681, typeof(PortfolioChartControl.DeviationAccumulator)),
                        PortfolioRecord.DecodeString(null, 1, 491054340, 'Y'));
                    if (!File.Exists(converterPath))
                    {
                        beeDialogs.ShowTaskError(IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetCaption(), PortfolioWorkspaceControl.LookupString(2016743389, 1, null, '7'), true, null);
                        return;
                    }

                    // Removing the old output first means the later existence check proves the
                    // converter wrote a new file.
                    if (File.Exists(FilePath))
                        File.Delete(FilePath);

                    // The temporary file and the output path are the format's two arguments, in
                    // that order.
                    string arguments = string.Format(PortfolioWorkspaceControl.LookupStringB('ß', 0, 864652523), tempFile, FilePath);
                    Process process = Process.Start(converterPath, arguments);
                    if (process == null)
                    {
                        PortfolioRecord.GetLogger('\0', 91).Error(PortfolioRecord.DecodeString(null, 0, 491054369, '\u0014'));
                        beeDialogs.ShowTaskError(IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetCaption(), ctlViewHistoryMesh.ResolveCachedText(2, 1365469693, typeof(StateCodeAttribute)), true, null);
                        return;
                    }

                    // A converter still running after 30 seconds is stopped, so ExitCode can be
                    // read and the failure is reported.
                    if (!process.WaitForExit(30000))
                    {
                        process.Kill();
                        process.WaitForExit();
                    }
                    if (process.ExitCode != 0)
                    {
                        PortfolioRecord.GetLogger('η', 1004).ErrorFormat(IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(13, 692730130, null, 1), process.ExitCode);
                        beeDialogs.ShowTaskError(IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetCaption(), string.Format(PortfolioWorkspaceControl.LookupString(2016743371, 8, null, '\u0093'), process.ExitCode), true, null);
                        return;
                    }

                    if (!File.Exists(FilePath))
                    {
                        zalneBex.Logger.Iceberg.Error(PortfolioWorkspaceControl.LookupStringB('x', 0, 864652517));
                        beeDialogs.ShowTaskError(IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetCaption(), HedgeSettingsPanel.DecryptString(1272594075, 0, typeof(IxroLio.Portfolio.Resources.Import)), true, null);
                        return;
                    }

                    // Opens the converted file through the shell with its associated program.
                    Process.Start(FilePath);
                }
                finally
                {
                    // Runs after each early return as well as on exceptions, so the temporary file
                    // is removed whether or not the export succeeded.
                    if (File.Exists(tempFile))
                        File.Delete(tempFile);

                    // Only the FileMap files and the temporary file are deleted here; the output
                    // at FilePath is kept.
                    foreach (KeyValuePair<AnalysisMeasureType, string> entry in FileMap)
                    {
                        if (File.Exists(entry.Value))
                            File.Delete(entry.Value);
                    }
                }
            }
        }
    }
}
