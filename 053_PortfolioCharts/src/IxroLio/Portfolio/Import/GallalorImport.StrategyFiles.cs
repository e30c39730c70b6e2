/*
 * Turns a semicolon-separated text file of trade records into saved strategy files and one
 * portfolio file that lists them. The first line is the header, and each later line is parsed
 * against it. Lines that fail to parse are dropped and the rest are sorted. While walking the
 * sorted records, one strategy is kept open; it is saved, named and disposed when a record passes
 * both key tests, and the last one is saved after the loop. Each kept record adds one forward
 * security with a single filled paper trade to the open strategy, and the saved strategy paths go
 * to the portfolio and back to the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using elbeRen;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DataFeed;
using PortfolioCharts;
using SymbolManagerConnector;

namespace IxroLio.Portfolio.Import
{
    public static partial class GallalorImport
    {
        /// <summary>
        /// Returns the paths of the strategy files written, and the portfolio name comes from name
        /// without its extension. Every early return gives an empty list before any folder or file
        /// is created. That happens when fileName is empty, fails the resume check, yields no lines
        /// or header fields, or yields no parsable records.
        /// </summary>
        private static List<string> ImportStrategyFiles(string fileName, string name)
        {
            var result = new List<string>();
            if (CorrelationSettingsControl.IsNullOrEmptyString<string>(fileName, 749, 'ʻ')) return result;
            // Bail out before reading if the file cannot be resumed, so the text processing below
            // only runs on an accepted file.
            if (!SimulationOptions.CanResumeFile<string>(fileName, 710, 738)) return result;

            string[] lines = SplitString<string>(PayoffChartForm.ProcessText<string>(fileName, 'đ', 333), new string[]
            {
                PortfolioChartControl3.GetNewLineText(700, 'ʣ')
            }, StringSplitOptions.None, 542, 'Ȕ');
            // Both a null split result and an empty array mean there is nothing to import.
            if (lines == null) return result;
            if (lines.Length < 1) return result;

            // The header is split on ';' with empty entries kept, so column positions stay aligned
            // with the record fields that ParseTradeRecord reads by header.
            var header = new List<string>(PortfolioForm.SplitText<string>(lines[0], new char[]
            {
                ';'
            }, StringSplitOptions.None, 986, 933));
            if (header.Count < 1) return result;

            var records = new List<ImportRecord>();
            for (var index = 1; index < lines.Length; ++index)
            {
                if (ImportRecord.ParseTradeRecord(lines[index], header) is ImportRecord record)
                    records.Add(record);
            }

            if (records.Count < 1) return result;
            // Sorting uses ImportRecord's own ordering, so the order in which strategies are
            // opened and saved below follows that comparison rather than the file order.
            records.Sort();

            string portfolioName = PortfolioHistoryForm.GetFileNameWithoutExtension<string>(name, 420, 428);
            var portfolio = new PortfolioData();
            PortfolioSimulationWizard.SetPortfolioName<string, PortfolioData>(portfolio, StateCodeAttribute.FormatText<object, string>(CorrelationPartControl.ResolveText(2, null, 2, 659708641), portfolioName, '\n', '$'), 301, 280);

            // This timestamp is formatted into the strategy folder path. EnsureDirectory then
            // creates that folder before any strategy is saved into it.
            DateTime now = PortfolioPanel3.GetTimestamp('ū', 'Ŭ');
            string strategyFolder = ChartPartControl.CombinePath(new string[]
            {
                IxroLio.UI.Global.strategyFolder,
                IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(23, 692730136, null, 2),
                PortfolioWorkspaceControl.FormatDate<string>(ref now, IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(3, 1365469645, typeof(StrategyPartControl.CellLoadHandler)), 'ŷ', 329),
                IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(7, 692731433, fileName, 3),
                portfolioName
            }, '̧', 833);
            PortfolioPanel3.EnsureDirectory<string>(strategyFolder, 987, 987);

            // strategy starts null, so on the first key change there is no earlier strategy to
            // save and only a new one is created.
            string currentKey = string.Empty;
            StrategyContext strategy = null;
            foreach (var record in records)
            {
                var row = new ImportRow2();
                row.Context = record;
                // A row is dropped if the strategy or account text is empty, if strike, low or
                // close fails CheckPrice, or if the settlement date equals either DateTime
                // extreme. A dropped row adds no security and changes no strategy.
                if (row.Context == null) continue;
                if (CorrelationSettingsControl.IsNullOrEmptyString<string>(row.Context.Strategy, 614, 'Ȱ')) continue;
                if (CorrelationSettingsControl.IsNullOrEmptyString<string>(row.Context.Account, 452, 'ƒ')) continue;
                if (!JsonNetSerializer.CheckPrice(row.Context.Strike, 375, 351)) continue;
                if (!JsonNetSerializer.CheckPrice(row.Context.Low, 704, 744)) continue;
                if (!JsonNetSerializer.CheckPrice(row.Context.Close, 624, 600)) continue;
                if (PortfolioSimulationWizard.AreDatesEqual(row.Context.SettlementDate, DateTime.MinValue, 674, 717)) continue;
                if (PortfolioSimulationWizard.AreDatesEqual(row.Context.SettlementDate, DateTime.MaxValue, 300, 323)) continue;

                // Two keys are built from the same strategy and account with the order swapped.
                // The later tests compare each of them against currentKey.
                string strategyKey = Format<object, object, string>(ImportHelper.DecodeText(840860523, 8, null, typeof(StrategyPartControl.WorkflowGridPanel.AlertHolder)), row.Context.Strategy, row.Context.Account, 74, '=');
                string reverseKey = Format<object, object, string>(ImportHelper.DecodeText(840860515, 0, null, typeof(ctlIxroLioPortfolio.PortfolioSaver)), row.Context.Account, row.Context.Strategy, 312, 'ŏ');
                string symbolName = IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.ႳႠ<string>(ItemPickerForm.LookUpString(null, 1379918254, null, 1), new object[]
                {
                    row.Context.Strategy,
                    row.Context.Account,
                    row.Context.Strike.ToString(ImportHelper.DecodeText(840860823, 3, null, typeof(StrategyPartControl.CellLoadHandler)), PortfolioHistoryControl.GetInvariantCulture('ɾ', 'ɶ')),
                    PortfolioWorkspaceControl.FormatDate<string>(ref row.Context.SettlementDate, IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(2, 1365469644, typeof(PortfolioGridControl.SortCache)), 'Ϟ', 992)
                }, 328, 'Ž');

                // When both tests pass, the open strategy (if any) is saved under currentKey,
                // named by its path, recorded in result and disposed. Then a fresh strategy named
                // by strategyKey becomes the open one.
                if (IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.ႰႨ<string, string>(strategyKey, currentKey, 911, 944)
                    && IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.ႰႨ<string, string>(reverseKey, currentKey, 5, 58))
                {
                    if (strategy is StrategyContext)
                    {
                        string strategyPath = HedgeSettingsPanel.CombinePath<string, string>(strategyFolder, StateCodeAttribute.FormatText<object, string>(PortfolioWorkspaceControl.LookupStringB('Æ', 8, 864652056), currentKey, 'þ', 'Ð'), 'ʿ', '˶');
                        SimulationOptions.SaveStrategyToFile<StrategyContext, string>(strategy, strategyPath, false, true, true, 'ʈ', 'ʏ');
                        PortfolioSettingsForm.SetStrategyName<string, StrategyContext>(strategy, strategyPath, 726, '˧');
                        result.Add(strategyPath);
                        IxroLio.Portfolio.Resources.Controls.CtlAnalysis.Dispose<StrategyContext>(strategy, 503, 'Ƴ');
                    }

                    strategy = new StrategyContext();
                    HedgeHistoryPanel.SetContextName<string, StrategyContext>(strategy, strategyKey, 'ε', 910);
                    // Only when the quantity passes CheckPrice and the strategy text passes the
                    // comparison does the new strategy get a FIXED exchange mode with a currency
                    // code and a rate derived from the quantity. ReciprocatePrice is also set to
                    // true in that case.
                    if (JsonNetSerializer.CheckPrice(row.Context.Quantity, 31, 55)
                        && IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.ႰႨ<string, string>(row.Context.Strategy, HedgeSettingsPanel.DecryptString(1272593423, 1, typeof(IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid)), 127, 64))
                    {
                        ChartPartControl.SetExchangeMode<StrategyMonetaryExchangeInfo>(PortfolioSimulationWizard.GetMonetaryExchangeInfo<StrategyContext>(strategy, '̗', 815), StrategyMonetaryExchangeMode.FIXED, 'ǰ', 'ư');
                        SecurityAdjuster.SetIsoCurrencyCode<string, StrategyMonetaryExchangeInfo>(PortfolioSimulationWizard.GetMonetaryExchangeInfo<StrategyContext>(strategy, 'Ͼ', 966), HedgeSettingsPanel.DecryptString(1272593414, 8, typeof(CsvImport.ႰႰႼႭ)), 'Ȧ', 552);
                        ChartPartControl3.SetFixedRate<StrategyMonetaryExchangeInfo>(PortfolioSimulationWizard.GetMonetaryExchangeInfo<StrategyContext>(strategy, 'ϡ', 985), PortfolioPanel.ApplyMathFunction(row.Context.Quantity, 'x', 31), 161, 225);
                        PortfolioSimulationWizard.GetMonetaryExchangeInfo<StrategyContext>(strategy, '\u0096', 174).ReciprocatePrice = true;
                    }

                    // currentKey advances only inside this branch, so rows that fail the tests are
                    // added to the strategy opened earlier.
                    currentKey = strategyKey;
                }

                // The same reverseKey test that later flips the trade direction picks Close over
                // Low as the point value.
                double pointValue = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴜ<string, string>(reverseKey, currentKey, 804, 856)
                    ? row.Context.Close
                    : row.Context.Low;

                var selection = new SymbolSelection { LotSize = 1d, PointValue = pointValue };
                PortfolioWorkspace.SetSymbolName<SymbolSelection, string>(selection, symbolName, 'ɓ', 603);
                selection.Symbol = symbolName;
                selection.ImportTicker = StateCodeAttribute.FormatText<object, string>(HedgeHistoryPanel.DecodeString(null, 4, 1728779757, '\b'), currentKey, 'Ǻ', 'ǔ');
                selection.Expiry = row.Context.SettlementDate;
                selection.Strike = row.Context.Strike;

                if (!CorrelationSettingsControl.IsNullOrEmptyString<string>(row.Context.Strategy, 684, '˺'))
                {
                    // FirstOrDefault on a key/value collection returns a default pair when nothing
                    // matches, so a null Value means no match. In that case the strategy text is
                    // stored as a plain currency instead of an ID.
                    var currency = SymbolManagerConnector.Connection.currencies.FirstOrDefault(row.MatchesSymbol);
                    if (currency.Value != null)
                        selection.CurrencyID = currency.Key;
                    else
                        selection.Currency = row.Context.Strategy;
                }

                var forward = new UnderlyingForward();
                IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.SetSecurityName<string, Security>(forward, symbolName, 66, '\0');
                IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.SetSymbol<Security, SymbolSelection>(forward, selection, 87, 'E');
                ControlDockHelper.SetRiskFreeRate<Security>(forward, OptionCalc.DEFAULT_RISK_FREE_RATE, 575, 559);
                // The bid and ask fields swap roles between the domestic and foreign risk-free
                // rates depending on the strategy test. Without the branch, the default rate set
                // just above would remain.
                if (IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴜ<string, string>(row.Context.Strategy, HedgeSettingsPanel.DecryptString(1272593422, 0, typeof(PortfolioEditorPanel)), 197, 185))
                {
                    ControlDockHelper.SetRiskFreeRate<Security>(forward, row.Context.Ask, 928, 944);
                    PortfolioGridControl.SetForeignRiskFreeRate<Security>(forward, row.Context.Bid, 'ʝ', 707);
                }
                else
                {
                    ControlDockHelper.SetRiskFreeRate<Security>(forward, row.Context.Bid, 322, 338);
                    PortfolioGridControl.SetForeignRiskFreeRate<Security>(forward, row.Context.Ask, '̾', 864);
                }

                Security security = forward;
                ChartSettingsHelper.SetExpiryDate<Security>(security, row.Context.SettlementDate, 941, 1000);
                // The abort call runs only when the forward is also an Underlying; otherwise the
                // cast yields null and it is skipped.
                var underlying = security as Underlying;
                if (underlying != null)
                    ChartPartControl3.AbortUnderlyingDownload<Underlying>(underlying, 1, 87);
                // A precision of 8 decimals matches the fixed minimum tick of 1e-08.
                ChartTextHelper.SetPrecision<Security>(security, 8, 223, 190);
                HistoryChartForm.ApplyFixedMinTick<Security>(security, 1e-08, '϶', 1001);
                IxroLio.Portfolio.Views.ctlViewHistoryMesh.TryAddSecurity<Security, StrategyContext>(strategy, security, 340, 'ĩ');

                // By default the trade is a long of 1 priced at strike plus the relative move from
                // Low to Maturity. For example, strike 100, Low 100 and Maturity 110 give change
                // 0.1 and price 100.1.
                double quantity = 1d;
                double strike = row.Context.Strike;
                double change = (row.Context.Maturity - row.Context.Low) / row.Context.Low;
                double price = strike + change;
                // In the reverse case the trade is short 1 and uses the move from Close to Price,
                // subtracted from the strike. For example, Close 100 and Price 95 give change
                // -0.05 and price 100.05.
                if (IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴜ<string, string>(reverseKey, currentKey, 627, 527))
                {
                    quantity = -1d;
                    change = (row.Context.Price - row.Context.Close) / row.Context.Close;
                    price = strike - change;
                }

                // A price rejected by IsValidPrice is replaced with 1e-323, a tiny positive
                // double, so bid, ask and last still receive a number.
                if (!calneVo.Extensions.IsValidPrice(price))
                    price = 1e-323;

                security.Bid = security.Ask = security.Last = price;

                // The trade is booked at the strike as its custom limit, not at the computed
                // price. If no trade list comes back, the row ends here, but its security has
                // already been added to the strategy.
                var trades = security.AddTrade(quantity, TradeLimitPrice.Custom, strike, OrderSource.PaperTrading);
                if (trades == null) continue;
                foreach (var trade in trades)
                {
                    if (trade == null) continue;
                    trade.PlacePaperTrading();
                    trade.CompletionReason = OrderCompletionReason.Filled;
                    // Request and fill times come from ExpiryDate only when it is neither DateTime
                    // extreme. Otherwise the values set when the trade was placed are kept.
                    if (row.Context.ExpiryDate != DateTime.MinValue && row.Context.ExpiryDate != DateTime.MaxValue)
                    {
                        trade.RequestDateTime = row.Context.ExpiryDate;
                        trade.FilledDateTime = row.Context.ExpiryDate;
                    }
                }
            }

            // The loop saves a strategy only when a new one replaces it, so the last open strategy
            // must be saved here or its file would never be written or listed.
            if (strategy is StrategyContext)
            {
                string strategyFile = Path.Combine(strategyFolder, string.Format(PortfolioWorkspaceControl.LookupStringB('î', 7, 864652055), currentKey));
                strategy.SaveToFile(strategyFile, false, true, true);
                StrategiesManagement.SetStrategyName(strategy, strategyFile);
                result.Add(strategyFile);
                StrategiesManagement.CloseStrategyFile(strategy);
            }

            // The portfolio is given every strategy path collected above. It is then saved into a
            // folder stamped with the current time and named after the portfolio, and it is
            // disposed before the list is returned.
            portfolio.AddMultipleStrategies(result, true);
            string portfolioFolder = Path.Combine(new string[]
            {
                IxroLio.UI.Global.portfolioFolder,
                IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(19, 692730143, null, 5),
                DateTime.Now.ToString(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(4, 1365469642, typeof(ExposureChartControl.CalculationState))),
                IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(20, 692731432, null, 2),
                portfolioName
            });
            Directory.CreateDirectory(portfolioFolder);
            string portfolioFile = Path.Combine(portfolioFolder, string.Format(PortfolioWorkspaceControl.LookupString(2016741604, 1, null, 'Ó'), portfolioName));
            portfolio.SaveToFile(portfolioFile, false);
            portfolio.Dispose();
            return result;
        }
    }
}
