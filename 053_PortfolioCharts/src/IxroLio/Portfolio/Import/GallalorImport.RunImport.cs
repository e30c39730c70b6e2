/*
 * Runs a folder import by starting an external executable found beside the entry assembly, giving
 * it SourceFolder and a fresh output path in a per-user work folder, and waiting for it to exit.
 * It then collects the matching files from that folder and hands each one to an importer chosen by
 * a chain of tests. The strategy strings returned by the importers are merged into one new
 * PortfolioData, which is saved under a timestamped folder in the portfolio folder. RunImport
 * reads SourceFolder and ProgressForm and sets OutputFolder, and the finally block uses
 * OutputFolder to decide whether a portfolio is offered for opening. Three small holder classes
 * each keep a record in Context and expose one predicate over symbol entries, for filtering
 * key/value collections.
 */
namespace IxroLio.Portfolio.Import {
    using galdaLio;
    using beeUI;
    using IxroLio.Portfolio.Views;
    using IxroLio.UI;
    using PortfolioCharts;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public static partial class GallalorImport {
        internal sealed partial class ImportContext {
            internal void RunImport() {
                // The executable path is the entry assembly's directory plus two decoded segments.
                // If that file is missing, the method stops before any folder is created or
                // progress shown.
                string filterPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), ImportHelper.DecodeText(840861491, 5, null, typeof(StrategyPartControl.LayoutState)), HedgeHistoryPanel.DecodeString(null, 2, 1728778744, '{'));
                if (!File.Exists(filterPath)) {
                    ChartSettingsHelper.ShowErrorForm<string, IWin32Window, string>(HedgeSettingsPanel.DecryptString(1272593617, 0, typeof(PayoffChartControl)), PortfolioWorkspaceControl.LookupStringB('Ü', 4, 864653176), true, null, 68, 34);
                    return;
                }
                // Directory.CreateDirectory does nothing when the folder already exists, so
                // repeated runs reuse the same work folder.
                string workFolder = Path.Combine(PortfolioGridControl.GetUserFolderPath('ĺ', 313), ctlViewHistoryMesh.ResolveCachedText(5, 1365470860, typeof(ctlViewHistoryMesh.ChartWindowHost)), ctlViewHistoryMesh.ResolveCachedText(5, 1365470574, typeof(ChartPointRangeForm.ChartRefreshStage)));
                Directory.CreateDirectory(workFolder);
                // A new GUID gives each run its own output name, so files from another run are not
                // picked up by this one.
                Guid guid = Guid.NewGuid();
                string fileName = guid.ToString(HedgeSettingsPanel.DecryptString(1272594073, 6, typeof(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram))) + ImportHelper.DecodeText(840860585, 3, null, typeof(PortfolioHistoryControl.EditorHandlerState));
                string outputFile = Path.Combine(workFolder, fileName);
                string[] files = null;
                try {
                    // Any stale file already at that path is removed first, so the files read
                    // later come from this run.
                    if (File.Exists(outputFile))
                        File.Delete(outputFile);
                    string arguments = string.Format(CorrelationPartControl.ResolveText(19, null, 5, 659708793), SourceFolder, outputFile);
                    // WaitForExit(10000) returns false while the process is still running after 10
                    // seconds; the method then shows an error and returns without reading any
                    // output. The finally block still runs with files null.
                    if (!Process.Start(filterPath, arguments).WaitForExit(10000)) {
                        ChartSettingsHelper.ShowErrorForm<string, IWin32Window, string>(HedgeSettingsPanel.DecryptString(1272593623, 6, typeof(IxroLio.Portfolio.Resources.Controls.CtlAnalysis)), HedgeHistoryPanel.DecodeString(null, 1, 1728778733, '¤'), true, null, 783, 873);
                        return;
                    }
                    // After the process exits, there is a 500 ms pause before the work folder is
                    // listed.
                    Task.Delay(500).Wait();
                    // The search pattern is formatted from fileName, so the listed files are tied
                    // to this run's GUID name.
                    files = Directory.GetFiles(workFolder, string.Format(HedgeSettingsPanel.DecryptString(1272592575, 1, typeof(BloombergImportForm.CurrencyLoadState)), fileName));
                    if (files == null)
                        return;
                    // The progress range runs from 0 to the number of files found.
                    PortfolioWorkspaceControl.ReportProgress<frmProgress, string>(ProgressForm, 0, files.Length, ItemPickerForm.LookUpString(null, 1379917853, null, 2), 984, 'ω');
                    List<string> strings = new List<string>();
                    int num = 0;
                    foreach (string str in files) {
                        List<string> val = null;
                        // The tests below all use s, which is derived from the file path. Only the
                        // first branch whose test holds runs.
                        string s = PayoffChartForm.ProcessText<string>(str, 'A', 26);
                        if (IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.ႰႨ<string, string>(s, HedgeHistoryPanel.DecodeString(null, 5, 1728779588, 'G'), 858, 794))
                            val = ImportPortfolio(str, SourceFolder);
                        else if (IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.ႰႨ<string, string>(s, CorrelationPartControl.ResolveText(8, null, 6, 659708746), 250, 186))
                            val = ImportStrategyFiles2(str, SourceFolder);
                        else if (IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.ႰႨ<string, string>(s, PortfolioWorkspaceControl.LookupStringB('V', 3, 864653117), 218, 154))
                            val = ImportStrategyFiles(str, SourceFolder);
                        else if (IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.ႰႨ<string, string>(s, ctlViewHistoryMesh.ResolveCachedText(5, 1365470834, typeof(ctlViewHistoryMesh.b)), 626, 562))
                            GallalorImport.ImportSeriesFromText(str);
                        else if (IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.ႰႨ<string, string>(s, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(11, 692731783, null, 6), 962, 898))
                            GallalorImport.ImportGroupedSeries(str);
                        // Only the three branches that assign val add strategy strings. The series
                        // branches and files that match no test leave val null and add nothing.
                        if (val != null)
                            strings.AddRange(val);
                        // Every file is counted, imported or not, so progress ends at
                        // files.Length. With 4 files it reports 1, 2, 3 and 4 of 4.
                        ++num;
                        PortfolioSettingsControl2.ReportProgress<frmProgress>(ProgressForm, num, files.Length, 'Ϥ', 'Ͼ');
                    }
                    PayoffChartControl.SetProgressText<frmProgress, string>(ProgressForm, PortfolioWorkspaceControl.LookupStringB('Â', 0, 864652162), 'ˬ', 652);
                    // The portfolio name is derived from SourceFolder and is used both as the last
                    // folder segment and in the saved file name.
                    string portfolioName = PortfolioHistoryForm.GetFileNameWithoutExtension<string>(SourceFolder, 630, 638);
                    // The current time formatted into the path separates runs, so two imports of
                    // the same source only share a folder when the formatted times are equal.
                    OutputFolder = Path.Combine(IxroLio.UI.Global.portfolioFolder, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(13, 692730141, null, 7), DateTime.Now.ToString(ctlViewHistoryMesh.ResolveCachedText(6, 1365469640, typeof(ExposureChartControl.OffsetCalculator))), portfolioName);
                    Directory.CreateDirectory(OutputFolder);
                    galdaLio.Portfolio.PortfolioData portfolioData = new galdaLio.Portfolio.PortfolioData() {
                        Name = portfolioName
                    };
                    // Every strategy string collected from all files goes into the single new
                    // portfolio.
                    portfolioData.AddMultipleStrategies(strings, true);
                    portfolioData.SaveToFile(Path.Combine(OutputFolder, string.Format(PortfolioWorkspaceControl.LookupString(2016742805, 7, null, 'd'), portfolioName)), false);
                    portfolioData.Dispose();
                } catch (Exception ex) {
                    // Failures are logged and shown to the user; the files are still removed and
                    // the form closed, but no portfolio is offered.
                    Exception exception = ex;
                    // The exception is logged before OutputFolder is cleared and the error dialog
                    // is shown.
                    zalneBex.Logger.Iceberg.Error(exception);
                    OutputFolder = null;
                    beeDialogs.ShowTaskError(HedgeSettingsPanel.DecryptString(1272593617, 0, typeof(PayoffChartControl)), calneVo.Extensions.ExtendedMessage(exception, 10), true, null);
                } finally {
                    // Only the files found by the listing are deleted. When the run stopped before
                    // listing, files is null and this step is skipped.
                    if (files != null) {
                        foreach (string path in files) {
                            if (File.Exists(path))
                                File.Delete(path);
                        }
                    }
                    if (ProgressForm != null)
                        ProgressForm.Close();
                    // A portfolio is offered for opening whenever OutputFolder has a value; a
                    // failure clears it, so nothing is offered then.
                    if (!string.IsNullOrEmpty(OutputFolder))
                        GlobalEvents.FireOnRequestOpenPortfolioDialog(null, OutputFolder);
                }
            }
        }

        /// <summary>
        /// Holds a record in Context for use as a predicate over symbol entries. Context must be
        /// set before MatchesSymbol is called.
        /// </summary>
        internal sealed class ImportRow2 {
            public GallalorImport.ImportRecord Context;

            internal bool MatchesSymbol(KeyValuePair<int, SymbolManagerConnector.CurrencyDescription> m) {
                // Passes the entry's Symbol and the record's Strategy to Ⴜ and returns its result.
                // The entry's key is not used.
                return IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴜ<string, string>(m.Value.Symbol, Context.Strategy, 687, 723);
            }
        }

        /// <summary>
        /// Same pattern as ImportRow2, but the test uses the position record's Cusip.
        /// </summary>
        private sealed class ImportItem {
            public GallalorImport.PositionRecord Context;

            internal bool MatchesProduct(KeyValuePair<int, SymbolManagerConnector.CurrencyDescription> m) {
                return IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴜ<string, string>(m.Value.Symbol, Context.Cusip, 729, 677);
            }
        }

        /// <summary>
        /// Same pattern again, using the record's Label. Context must be assigned before
        /// MatchesListed runs.
        /// </summary>
        private sealed class ListSymbolFilter {
            public GallalorImport.ImportRow Context;

            internal bool MatchesListed(KeyValuePair<int, SymbolManagerConnector.CurrencyDescription> m) {
                return IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴜ<string, string>(m.Value.Symbol, Context.Label, 47, 83);
            }
        }
    }
}
