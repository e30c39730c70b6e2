/*
 * Imports a spreadsheet of positions into saved strategy files and a portfolio file. ImportXLS
 * checks that the input file exists, shows a progress form, and hands an ImportState to a
 * background task. ImportState.RunImport runs an external converter that writes its output to a
 * temporary file, reads that file as text and passes it to ImportContent. ImportContent groups the
 * semicolon-separated rows by each record's display label, builds and saves one strategy per
 * group, then collects the saved strategy files into a portfolio. The progress form is shared
 * across these steps: ImportContent hides it and RunImport closes it.
 */
using zalneBex;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace IxroLio.Portfolio.Import
{
    public partial class GallalorImportPhysical
    {
        /// <summary>
        /// Runs once before the class is first used, so the resource resolver is registered before
        /// any text lookup made by the members below.
        /// </summary>
        static GallalorImportPhysical()
        {
            PortfolioCharts.SimulationOptions.RegisterResourceResolver();
        }

        /// <summary>
        /// Runs on the caller's thread until the progress form is shown, then returns while the
        /// conversion and import continue on a thread-pool task.
        /// </summary>
        public static void ImportXLS()
        {
            ImportState state = new ImportState();
            // The input path combines the user's desktop folder with resolved path segments.
            state.FilePath = Path.Combine(
                IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(3, 692730609, null, 3),
                Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                PortfolioCharts.ItemPickerForm.LookUpString(null, 1379919053, null, 0));
            // Both missing-path cases end the import silently, before any progress form exists, so
            // nothing needs hiding or closing.
            if (string.IsNullOrEmpty(state.FilePath))
            {
                return;
            }
            if (!File.Exists(state.FilePath))
            {
                return;
            }
            // The form is shown here, hidden later by ImportContent and closed by RunImport's
            // finally block; ImportState carries it to the background task.
            state.ProgressForm = new frmProgress(IxroLio.Portfolio.Resources.Import.GetResourceTextE(), false, null);
            state.ProgressForm.NotifyProgress(0, 100, IxroLio.Portfolio.Resources.Import.GetResourceTextC());
            state.ProgressForm.Show();
            // Task.Run returns immediately; exceptions inside RunImport are caught and logged
            // there and are not observed by this caller.
            Task.Run(new Action(state.RunImport));
        }

        /// <summary>
        /// Works in three stages: group rows into strategies, save each strategy, then bundle the
        /// saved files into a portfolio. portfolioFolder stays empty until the last stage begins,
        /// and the finally block opens a dialog only when it is set. A failure or early return
        /// before that stage therefore opens no dialog, while one after it still opens the folder.
        /// </summary>
        private static void ImportContent(ref string content, string filePath, frmProgress progress)
        {
            string portfolioFolder = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(content))
                {
                    return;
                }
                // Rows must be separated by Environment.NewLine; the first line is the header and
                // every later line is one row.
                string[] lines = content.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                if (lines.Length < 1)
                {
                    return;
                }
                // The header is split on the same character as each row, so a column's index in
                // this list matches the field index in every row.
                List<string> header = new List<string>(lines[0].Split(new char[] { ';' }, StringSplitOptions.None));
                SortedDictionary<string, List<PortfolioCharts.PortfolioRecord>> strategies = new SortedDictionary<string, List<PortfolioCharts.PortfolioRecord>>();
                // Both columns must appear in the header. If either is absent, the method returns
                // without a message, and because portfolioFolder is still empty no dialog is
                // opened.
                int keyColumn = header.IndexOf(PortfolioCharts.HedgeHistoryPanel.DecodeString(null, 2, 1728780141, 'H'));
                int valueColumn = header.IndexOf(PortfolioCharts.CorrelationPartControl.ResolveText(14, null, 8, 659709601));
                if (keyColumn < 0)
                {
                    return;
                }
                if (valueColumn < 0)
                {
                    return;
                }
                if (progress != null)
                {
                    PortfolioCharts.ItemPickerForm.NotifySetup(progress, lines.Length, 216, '÷');
                }
                // Starts at 1 to skip the header. A trailing newline yields a final empty line,
                // which splits into one empty field and is passed on like any other row.
                for (int i = 1; i < lines.Length; i++)
                {
                    string[] fields = lines[i].Split(new char[] { ';' }, StringSplitOptions.None);
                    if (fields == null || fields.Length < 1)
                    {
                        continue;
                    }
                    PortfolioCharts.PortfolioRecord record = ParseRecord(ref fields, ref header);
                    // Rows that give no record, or whose HasCustomTitle is false, are dropped
                    // without being counted or reported.
                    if (record == null || !record.HasCustomTitle())
                    {
                        continue;
                    }
                    // The display label is the grouping key, so rows sharing a label end up in the
                    // same strategy. SortedDictionary orders the strategies by label using the
                    // default string comparer.
                    string key = record.DisplayLabel();
                    if (string.IsNullOrEmpty(key))
                    {
                        continue;
                    }
                    List<PortfolioCharts.PortfolioRecord> records;
                    // The first row for a label creates its list and later rows append to it, so
                    // duplicate labels merge rather than overwrite.
                    if (!strategies.TryGetValue(key, out records))
                    {
                        records = new List<PortfolioCharts.PortfolioRecord> { record };
                        strategies.Add(key, records);
                    }
                    else
                    {
                        if (records == null)
                        {
                            continue;
                        }
                        records.Add(record);
                    }
                    // (i & 15) == 0 limits updates to every 16th row, for example rows 16, 32 and
                    // 48.
                    if (progress != null && (i & 15) == 0)
                    {
                        PortfolioCharts.PortfolioSettingsControl2.ReportProgress(progress, i, lines.Length, '̍', '̗');
                    }
                }
                // Reached only when every row was skipped; the error is shown and nothing is
                // written.
                if (strategies.Count < 1)
                {
                    beeDialogs.ShowTaskError(
                        PortfolioCharts.HedgeSettingsPanel.DecryptString(1272593616, 1, typeof(PortfolioCharts.CurrencyRateControl)),
                        PortfolioCharts.CorrelationPartControl.ResolveText(14, null, 7, 659709619),
                        true,
                        null);
                    return;
                }
                // Read once, so every folder name formatted from the timestamp in this run, for
                // strategies and for the portfolio, uses the same instant even if saving takes a
                // while.
                DateTime now = DateTime.Now;
                if (progress != null)
                {
                    progress.NotifyProgress(0, strategies.Count, IxroLio.Portfolio.Resources.Import.GetResourceTextB());
                }
                foreach (KeyValuePair<string, List<PortfolioCharts.PortfolioRecord>> pair in strategies)
                {
                    if (pair.Value == null || pair.Value.Count < 1)
                    {
                        continue;
                    }
                    string strategyName = pair.Key;
                    // Each group gets its own context, configured before any securities are added.
                    // It uses mid prices for profit and loss, the label as its name, and
                    // value-at-risk at 99 percent confidence with a holding period of 20.
                    StrategyContext context = new StrategyContext();
                    PortfolioCharts.HistogramSettingsView.SetProfitLossMode(context, ProfitLossPrice.Mid, 263, 331);
                    PortfolioCharts.HedgeHistoryPanel.SetContextName(context, strategyName, '̪', 785);
                    StrategySettings settings = PortfolioCharts.PayoffSettingsPanel.GetStrategySettings(context, 70, '6');
                    if (settings != null)
                    {
                        PortfolioCharts.HedgeSettingsPanel.SetUseTheoreticals(settings, false, 449, 446);
                        settings.ConfidenceLevel = VARConfidenceLevel.CONFIDENCE_99;
                        settings.HoldingPeriod = 20;
                    }
                    for (int j = 0; j < pair.Value.Count; j++)
                    {
                        PortfolioCharts.PortfolioRecord record = pair.Value[j];
                        // Each row becomes one physical security whose import ticker is the row's
                        // Code, named after the strategy, with an empty data feed.
                        SymbolSelection selection = new SymbolSelection
                        {
                            DataFeed = string.Empty,
                            ImportTicker = record.Code
                        };
                        PortfolioCharts.PortfolioWorkspace.SetSymbolName(selection, strategyName, '\'', 47);
                        selection.CurrencyID = 2;
                        PortfolioCharts.PortfolioGridControl.SetCurrencySymbol(selection, IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(2, 1365470668, typeof(PortfolioCharts.HedgeSummaryPanel)), 977, 957);
                        selection.Currency = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(7, 1365470692, typeof(PortfolioCharts.CashFlowChartControl.ChartExportState));

                        UnderlyingPhysical underlying = new UnderlyingPhysical(null, selection);
                        IxroLio.Portfolio.Views.ctlViewHistoryMesh.TryAddSecurity(context, underlying, 324, 'Ĺ');
                        // The row's Vega value is used as the last, ask and bid price alike, so
                        // all three quotes are equal.
                        double price = record.Vega;
                        underlying.Last = price;
                        PortfolioCharts.PortfolioChartControl.SetSecurityAsk(underlying, price, 21, 61);
                        IxroLio.Portfolio.Views.ctlViewHistoryMesh.SetBid(underlying, price, 'a', 91);

                        // The row's Strike and Delta are passed to AddTrade with a user-defined
                        // price and a manual source. A null result removes the security again, so
                        // the strategy keeps no security without trades.
                        List<Trade> trades = underlying.AddTrade(record.Strike, TradeLimitPrice.USER_DEFINED_PRICE, record.Delta, OrderSource.MANUAL);
                        if (trades == null)
                        {
                            context.RemoveSecurity(underlying, true);
                            continue;
                        }
                        // Every trade created for the row is passed to IsPaperTrade.
                        foreach (Trade trade in trades)
                        {
                            PortfolioCharts.CorrelationPartControl.IsPaperTrade(trade, 508, 'ǟ');
                        }
                    }
                    // Strategy files go under strategyFolder, in a subfolder named from the
                    // formatted timestamp and then the input file's name without extension.
                    // CreateDirectory does nothing if the folder already exists, so all groups
                    // share it.
                    string strategyDirectory = Path.Combine(
                        Global.strategyFolder,
                        string.Format(
                            PortfolioCharts.HedgeSettingsPanel.DecryptString(1272593698, 3, typeof(PortfolioCharts.ExposureChartControl.ClosureScope)),
                            now.ToString(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(2, 1365469644, typeof(IxroLio.Portfolio.Resources.Controls.CtlAnalysis)))),
                        Path.GetFileNameWithoutExtension(filePath));
                    Directory.CreateDirectory(strategyDirectory);
                    // The file name is the group label plus a resolved suffix. Each context is
                    // saved and then disposed before the next group starts, so only one is held at
                    // a time.
                    string strategyFile = Path.Combine(strategyDirectory, strategyName + PortfolioCharts.CorrelationPartControl.ResolveText(11, null, 8, 659709515));
                    PortfolioCharts.SimulationOptions.SaveStrategyToFile(context, strategyFile, StrategyContext.DEFAULT_SAVE_VERIFY, true, true, 'Ž', 'ź');
                    PortfolioCharts.PortfolioPanel3.DisposeContext(context, 38, 34);
                    if (progress != null)
                    {
                        progress.NotifyItemCompleted();
                    }
                }

                // From here portfolioFolder is non-empty, so the finally block requests the
                // open-portfolio dialog for it whatever happens next, including the early return
                // when no strategy files are found.
                portfolioFolder = Path.Combine(
                    Global.portfolioFolder,
                    string.Format(
                        PortfolioCharts.HedgeSettingsPanel.DecryptString(1272593701, 4, typeof(PortfolioCharts.StrategyPartControl.WorkflowGridPanel.ConditionHolder)),
                        now.ToString(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(3, 1365469645, typeof(PortfolioCharts.ExposureChartControl.RateCalculator)))),
                    Path.GetFileNameWithoutExtension(filePath));
                Directory.CreateDirectory(portfolioFolder);
                if (progress != null)
                {
                    progress.NotifyProgress(0, 1, IxroLio.Portfolio.Resources.Import.GetResourceTextA());
                }
                // The input file's name without extension serves as the portfolio Name and is also
                // formatted into the portfolio file name.
                string portfolioName = Path.GetFileNameWithoutExtension(filePath);
                string portfolioFile = Path.Combine(portfolioFolder, string.Format(PortfolioCharts.PortfolioWorkspaceControl.LookupString(2016742806, 4, null, 'L'), portfolioName));

                // The strategy files are gathered by a recursive pattern search of this folder,
                // which is built from the same timestamp and input name, rather than from a list
                // kept during the save loop.
                string strategiesDirectory = Path.Combine(
                    Global.strategyFolder,
                    string.Format(
                        PortfolioCharts.HedgeSettingsPanel.DecryptString(1272593703, 6, typeof(PortfolioCharts.StrategyPartControl.WorkflowGridPanel.AlertHolder)),
                        now.ToString(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(6, 1365469640, typeof(PortfolioCharts.SelectionDialog)))),
                    Path.GetFileNameWithoutExtension(filePath));
                Directory.CreateDirectory(strategiesDirectory);
                string[] files = Directory.GetFiles(strategiesDirectory, IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(8, 1365470650, typeof(IxroLio.Portfolio.Simulation.Views.ctlSimulationSummary)), SearchOption.AllDirectories);
                if (files == null || files.Length == 0)
                {
                    return;
                }
                // The portfolio gets the same value-at-risk settings as each strategy: 99 percent
                // confidence with a holding period of 20.
                PortfolioData portfolio = new PortfolioData
                {
                    Name = portfolioName,
                    ValueAtRiskConfidenceLevel = VARConfidenceLevel.CONFIDENCE_99,
                    ValueAtRiskHoldingPeriod = 20
                };
                // All found files are added in one call, and the portfolio is then saved and
                // disposed.
                portfolio.AddMultipleStrategies(files, true);
                portfolio.SaveToFile(portfolioFile, false);
                portfolio.Dispose();
                if (progress != null)
                {
                    progress.NotifyItemCompleted();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the stages above is logged and shown with its extended
                // message; files already written stay where they are.
                Logger.Iceberg.Error(ex);
                beeDialogs.ShowTaskError(
                    PortfolioCharts.HedgeSettingsPanel.DecryptString(1272593617, 0, typeof(CsvImport.TempFileCleanup)),
                    calneVo.Extensions.ExtendedMessage(ex, 10),
                    true,
                    null);
            }
            finally
            {
                // Runs on every path. The form is only hidden here; closing it is left to
                // RunImport.
                if (progress != null)
                {
                    progress.Hide();
                }
                if (!string.IsNullOrEmpty(portfolioFolder))
                {
                    GlobalEvents.FireOnRequestOpenPortfolioDialog(null, portfolioFolder);
                }
            }
        }

        /// <summary>
        /// Builds one record from a row by reading named columns, passing the header alongside the
        /// row to each ParseString and ParseDouble call. Returns null only when the row or the
        /// header is null or empty; otherwise a record is always returned.
        /// </summary>
        private static PortfolioCharts.PortfolioRecord ParseRecord(ref string[] fields, ref List<string> header)
        {
            if (fields == null || fields.Length < 1)
            {
                return null;
            }
            if (header == null || header.Count < 1)
            {
                return null;
            }
            PortfolioCharts.PortfolioRecord record = new PortfolioCharts.PortfolioRecord();
            // Text fields are read first and numeric fields follow. Of the numeric fields,
            // ImportContent uses only Strike, Delta and Vega, for the trade and the quotes.
            record.Code = PortfolioCharts.SecurityImporterBase.ParseString(ref fields, ref header, PortfolioCharts.PortfolioRecord.DecodeString(null, 0, 491053894, 'ó'), PortfolioCharts.ItemPickerForm.LookUpString(null, 1379919050, null, 7));
            record.Name = PortfolioCharts.SecurityImporterBase.ParseString(ref fields, ref header, PortfolioCharts.CorrelationPartControl.ResolveText(14, null, 3, 659709524), PortfolioCharts.ItemPickerForm.LookUpString(null, 1379919051, null, 6));
            record.Currency = PortfolioCharts.SecurityImporterBase.ParseString(ref fields, ref header, PortfolioCharts.PortfolioWorkspaceControl.LookupStringB('r', 3, 864651730), PortfolioCharts.ItemPickerForm.LookUpString(null, 1379919051, null, 6));
            record.Exchange = PortfolioCharts.SecurityImporterBase.ParseString(ref fields, ref header, PortfolioCharts.ItemPickerForm.LookUpString(null, 1379919440, null, 3), PortfolioCharts.ItemPickerForm.LookUpString(null, 1379919054, null, 3));
            record.Symbol = PortfolioCharts.SecurityImporterBase.ParseString(ref fields, ref header, PortfolioCharts.HedgeHistoryPanel.DecodeString(null, 7, 1728780136, '$'), PortfolioCharts.ItemPickerForm.LookUpString(null, 1379919054, null, 3));
            record.Expiry = PortfolioCharts.SecurityImporterBase.ParseString(ref fields, ref header, PortfolioCharts.CorrelationPartControl.ResolveText(20, null, 5, 659709612), PortfolioCharts.ItemPickerForm.LookUpString(null, 1379919052, null, 1));
            record.Sector = PortfolioCharts.SecurityImporterBase.ParseString(ref fields, ref header, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(3, 692731159, null, 6), PortfolioCharts.ItemPickerForm.LookUpString(null, 1379919053, null, 0));
            record.Description = PortfolioCharts.SecurityImporterBase.ParseString(ref fields, ref header, PortfolioCharts.HedgeSettingsPanel.DecryptString(1272593730, 5, typeof(PortfolioCharts.PayoffSettingsPanel)), PortfolioCharts.ItemPickerForm.LookUpString(null, 1379919050, null, 7));
            record.Tag = PortfolioCharts.SecurityImporterBase.ParseString(ref fields, ref header, PortfolioCharts.PortfolioWorkspaceControl.LookupString(2016742312, 0, null, 'Æ'), PortfolioCharts.ItemPickerForm.LookUpString(null, 1379919048, null, 5));
            record.Strike = PortfolioCharts.SecurityImporterBase.ParseDouble(ref fields, ref header, PortfolioCharts.ImportHelper.DecodeText(840861256, 6, null, typeof(PortfolioCharts.StrategyPartControl.WorkflowGridPanel.ItemHolderK)), PortfolioCharts.ItemPickerForm.LookUpString(null, 1379919049, null, 4), false, double.NaN);
            record.Volatility = PortfolioCharts.SecurityImporterBase.ParseDouble(ref fields, ref header, PortfolioCharts.PortfolioRecord.DecodeString(null, 4, 491053896, '\u0081'), PortfolioCharts.ItemPickerForm.LookUpString(null, 1379919052, null, 1), false, double.NaN);
            record.Premium = PortfolioCharts.SecurityImporterBase.ParseDouble(ref fields, ref header, PortfolioCharts.CorrelationPartControl.ResolveText(19, null, 0, 659709473), PortfolioCharts.ItemPickerForm.LookUpString(null, 1379919051, null, 6), false, double.NaN);
            record.Delta = PortfolioCharts.SecurityImporterBase.ParseDouble(ref fields, ref header, PortfolioCharts.PortfolioWorkspaceControl.LookupStringB('Ï', 4, 864651663), PortfolioCharts.ItemPickerForm.LookUpString(null, 1379919050, null, 7), false, double.NaN);
            record.Gamma = PortfolioCharts.SecurityImporterBase.ParseDouble(ref fields, ref header, PortfolioCharts.ItemPickerForm.LookUpString(null, 1379919393, null, 6), PortfolioCharts.ItemPickerForm.LookUpString(null, 1379919055, null, 2), false, double.NaN);
            record.Vega = PortfolioCharts.SecurityImporterBase.ParseDouble(ref fields, ref header, PortfolioCharts.HedgeHistoryPanel.DecodeString(null, 8, 1728780118, '\f'), PortfolioCharts.ItemPickerForm.LookUpString(null, 1379919050, null, 7), false, double.NaN);
            record.Theta = PortfolioCharts.SecurityImporterBase.ParseDouble(ref fields, ref header, IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(0, 1365470653, typeof(IxroLio.Portfolio.Forms.FrmPortfolioAllStrategiesQuickAlerts.ColumnId)), PortfolioCharts.ItemPickerForm.LookUpString(null, 1379919048, null, 5), false, double.NaN);
            return record;
        }

        /// <summary>
        /// Carries the input path and the progress form from the UI thread into the background
        /// task, because Task.Run takes an action without parameters.
        /// </summary>
        private sealed class ImportState
        {
            public string FilePath;
            public frmProgress ProgressForm;

            /// <summary>
            /// Runs once before the nested type is first used, so the resolver is registered before
            /// RunImport looks up any text.
            /// </summary>
            static ImportState()
            {
                PortfolioCharts.SimulationOptions.RegisterResourceResolver();
            }

            /// <summary>
            /// Runs on a thread-pool thread. It converts the input file with an external program,
            /// hands the result to ImportContent, and afterwards deletes the temporary file and
            /// closes the progress form.
            /// </summary>
            internal void RunImport()
            {
                // The converter is looked up in a subfolder beside the entry assembly. If it is
                // missing, an error is shown and the method returns before any temporary file is
                // created.
                string converterPath = Path.Combine(
                    Path.GetDirectoryName(Assembly.GetEntryAssembly().Location),
                    PortfolioCharts.ImportHelper.DecodeText(840861502, 8, null, typeof(PortfolioCharts.PortfolioChartPanel.ExposureAccumulator)),
                    PortfolioCharts.HedgeHistoryPanel.DecodeString(null, 2, 1728778744, '\t'));
                if (!File.Exists(converterPath))
                {
                    beeDialogs.ShowTaskError(
                        PortfolioCharts.HedgeSettingsPanel.DecryptString(1272593621, 4, typeof(IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram)),
                        PortfolioCharts.PortfolioWorkspaceControl.LookupStringB('2', 8, 864653172),
                        true,
                        null);
                    return;
                }
                // GetTempFileName creates an empty file. Deleting it first means the file exists
                // after the converter exits only if the converter produced output.
                string tempFile = Path.GetTempFileName();
                try
                {
                    if (File.Exists(tempFile))
                    {
                        File.Delete(tempFile);
                    }
                    // The input path and the temporary path are both formatted into the
                    // converter's arguments.
                    string arguments = string.Format(PortfolioCharts.PortfolioWorkspaceControl.LookupStringB('I', 1, 864652522), FilePath, tempFile);
                    // Waits at most 10000 ms, which is 10 seconds. A converter still running at
                    // that point is treated as a failure, and the import stops with an error.
                    if (!Process.Start(converterPath, arguments).WaitForExit(10000))
                    {
                        beeDialogs.ShowTaskError(
                            PortfolioCharts.HedgeSettingsPanel.DecryptString(1272593618, 3, typeof(IxroLio.Portfolio.Forms.HedgeSettings.FrmHedgeSettings.FormUpdateContext)),
                            PortfolioCharts.HedgeHistoryPanel.DecodeString(null, 2, 1728778734, 'ê'),
                            true,
                            null);
                        return;
                    }
                    // A converter that exited without writing the temporary file is reported as an
                    // error.
                    if (!File.Exists(tempFile))
                    {
                        beeDialogs.ShowTaskError(
                            PortfolioCharts.HedgeSettingsPanel.DecryptString(1272593620, 5, typeof(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ChartWindowHost)),
                            PortfolioCharts.PortfolioRecord.DecodeString(null, 7, 491054841, 'Ò'),
                            true,
                            null);
                        return;
                    }
                    // The whole converted output is read into memory and parsed in one pass.
                    string content = File.ReadAllText(tempFile);
                    ImportContent(ref content, FilePath, ProgressForm);
                }
                catch (Exception ex)
                {
                    // Exceptions from starting the converter or reading its output are only
                    // logged, with no dialog; ImportContent catches and reports its own
                    // exceptions.
                    Logger.Iceberg.Error(ex);
                }
                finally
                {
                    // Cleanup runs on every path inside the try, including the timeout and
                    // missing-output returns.
                    if (File.Exists(tempFile))
                    {
                        File.Delete(tempFile);
                    }
                    if (ProgressForm != null)
                    {
                        ProgressForm.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Holds a single double, Total, as a plain mutable field.
        /// </summary>
        internal sealed class PhysicalImportRecord
        {
            internal double Total;
        }
    }
}
