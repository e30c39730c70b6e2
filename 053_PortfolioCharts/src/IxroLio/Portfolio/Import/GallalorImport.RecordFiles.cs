/*
 * Turns a semicolon-headed text export of position records into saved strategy files plus one
 * portfolio file that lists them, and returns the paths of the strategy files. Lines after the
 * header are parsed into PositionRecord objects and sorted. Consecutive records with the same
 * Venue are then grouped into one StrategyContext. Inside each strategy, one UnderlyingFuture per
 * Region collects the trades. Whenever the Venue changes, the previous strategy is saved and
 * closed before the next one starts, and the final strategy is saved after the loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DataFeed;
using PortfolioCharts;

namespace IxroLio.Portfolio.Import
{
    public static partial class GallalorImport
    {
        #region Private Methods
        /// <summary>
        /// Returns an empty list, with nothing written, when the path is empty, the resume check
        /// fails, or no header or parsable record is found.
        /// </summary>
        private static List<string> ImportStrategyFiles2(string filePath, string sourcePath)
        {
            List<string> strategyFiles = new List<string>();
            if (string.IsNullOrEmpty(filePath))
            {
                return strategyFiles;
            }
            if (!SimulationOptions.CanResumeFile(filePath, 985, 1021))
            {
                return strategyFiles;
            }
            // The whole file is read through ProcessText and split on the text returned by
            // GetNewLineText, keeping empty entries.
            string[] lines = PayoffChartForm.ProcessText(filePath, 'ą', 345).Split(new string[] { PortfolioChartControl3.GetNewLineText(187, '¤') }, StringSplitOptions.None);
            if (lines == null || lines.Length < 1)
            {
                return strategyFiles;
            }
            // The first line is the header, and its semicolon-separated column names tell
            // ParsePositionRecord how to read every later line.
            List<string> headers = new List<string>(lines[0].Split(new char[] { ';' }, StringSplitOptions.None));
            if (headers.Count < 1)
            {
                return strategyFiles;
            }
            List<PositionRecord> records = new List<PositionRecord>();
            for (int i = 1; i < lines.Length; i++)
            {
                // Lines that ParsePositionRecord cannot turn into a record come back null and are
                // dropped here.
                PositionRecord record = PositionRecord.ParsePositionRecord(lines[i], headers);
                if (record != null)
                {
                    records.Add(record);
                }
            }
            if (records.Count < 1)
            {
                return strategyFiles;
            }
            // Grouping below only merges records with the same Venue when they are adjacent after
            // this sort; a Venue that reappears after another starts a new strategy rather than
            // rejoining the earlier one.
            records.Sort();
            string name = Path.GetFileNameWithoutExtension(sourcePath);
            galdaLio.Portfolio.PortfolioData portfolio = new galdaLio.Portfolio.PortfolioData();
            // The portfolio name is built from the source file name without its extension.
            PortfolioSimulationWizard.SetPortfolioName(portfolio, string.Format(PortfolioWorkspaceControl.LookupString(2016741510, 4, null, 'B'), name), 374, 323);
            // Strategy files go into a folder under the global strategy folder whose path includes
            // a formatted timestamp and the source name; it is created before any record is
            // validated.
            string strategyFolder = Path.Combine(
                IxroLio.UI.Global.strategyFolder,
                IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(3, 692730130, null, 8),
                PortfolioPanel3.GetTimestamp('ə', 'ɞ').ToString(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(6, 1365469640, typeof(ItemPickerForm))),
                ItemPickerForm.LookUpString(null, 1379918264, null, 3),
                name);
            Directory.CreateDirectory(strategyFolder);
            // These variables carry state between loop passes: the Venue of the open strategy,
            // that strategy, and its securities keyed by Region.
            string currentName = string.Empty;
            StrategyContext strategy = null;
            Security security = null;
            Dictionary<string, Security> securities = new Dictionary<string, Security>();
            foreach (PositionRecord record in records)
            {
                ImportItem item = new ImportItem();
                item.Context = record;
                if (item.Context == null)
                {
                    continue;
                }
                // A record without a Venue is skipped, because the Venue names the strategy it
                // belongs to.
                if (string.IsNullOrEmpty(item.Context.Venue))
                {
                    continue;
                }
                // Theta, Multiplier, Gamma and Delta must all pass CheckPrice, or the record adds
                // nothing at all.
                if (!JsonNetSerializer.CheckPrice(item.Context.Theta, 74, 98))
                {
                    continue;
                }
                if (!JsonNetSerializer.CheckPrice(item.Context.Multiplier, 457, 481))
                {
                    continue;
                }
                if (!JsonNetSerializer.CheckPrice(item.Context.Gamma, 323, 363))
                {
                    continue;
                }
                if (!JsonNetSerializer.CheckPrice(item.Context.Delta, 871, 847))
                {
                    continue;
                }
                // A change of Venue closes the current group: the open strategy is saved, named
                // after its file, added to the result and closed.
                if (item.Context.Venue != currentName)
                {
                    if (strategy != null)
                    {
                        string strategyFile = Path.Combine(strategyFolder, string.Format(PortfolioWorkspaceControl.LookupStringB('Û', 0, 864652048), currentName));
                        strategy.SaveToFile(strategyFile, false, true, true);
                        StrategiesManagement.SetStrategyName(strategy, strategyFile);
                        strategyFiles.Add(strategyFile);
                        StrategiesManagement.CloseStrategyFile(strategy);
                        // Clearing the map gives each strategy its own Security instances, even
                        // when two Venues share a Region.
                        securities.Clear();
                    }
                    strategy = new StrategyContext();
                    HedgeHistoryPanel.SetContextName(strategy, item.Context.Venue, 'T', 111);
                    currentName = item.Context.Venue;
                }
                // A repeated Region within the same strategy reuses its existing security, so the
                // new record only adds trades to it.
                if (!securities.TryGetValue(item.Context.Region, out security))
                {
                    security = null;
                }
                if (security == null)
                {
                    // A new instrument starts with a lot size of 1 and the record's Multiplier as
                    // its point value.
                    SymbolSelection selection = new SymbolSelection()
                    {
                        LotSize = 1d,
                        PointValue = item.Context.Multiplier
                    };
                    PortfolioWorkspace.SetSymbolName(selection, item.Context.Counterparty, 'ƕ', 413);
                    selection.Symbol = item.Context.Region;
                    selection.ImportTicker = item.Context.Region;
                    // DateTime.MinValue and DateTime.MaxValue both mean that no settlement date
                    // was given, so no expiry is set.
                    if (item.Context.SettledDate != DateTime.MaxValue && item.Context.SettledDate != DateTime.MinValue)
                    {
                        selection.Expiry = item.Context.SettledDate;
                    }
                    if (!string.IsNullOrEmpty(item.Context.Cusip))
                    {
                        // When no currency matches, FirstOrDefault returns a default pair whose
                        // Value is null, so CurrencyID stays unset while Currency is still set
                        // from Cusip.
                        KeyValuePair<int, SymbolManagerConnector.CurrencyDescription> currency = Enumerable.FirstOrDefault(
                            SymbolManagerConnector.Connection.currencies,
                            new Func<KeyValuePair<int, SymbolManagerConnector.CurrencyDescription>, bool>(item.MatchesProduct));
                        if (currency.Value != null)
                        {
                            selection.CurrencyID = currency.Key;
                        }
                        selection.Currency = item.Context.Cusip;
                    }
                    // Every new security is an UnderlyingFuture using the default risk-free rate
                    // from OptionCalc.
                    UnderlyingFuture future = new UnderlyingFuture();
                    future.Name = item.Context.Counterparty;
                    future.Symbol = selection;
                    future.RiskFreeRate = elbeRen.OptionCalc.DEFAULT_RISK_FREE_RATE;
                    security = future;
                    if (item.Context.SettledDate != DateTime.MaxValue && item.Context.SettledDate != DateTime.MinValue)
                    {
                        ChartSettingsHelper.SetExpiryDate(security, item.Context.SettledDate, 980, 913);
                    }
                    Underlying underlying = security as Underlying;
                    if (underlying != null)
                    {
                        ChartPartControl3.AbortUnderlyingDownload(underlying, 145, 199);
                    }
                    // Precision is set to 8 and the minimum tick to 1e-08, so imported prices keep
                    // eight decimal places.
                    ChartTextHelper.SetPrecision(security, 8, 969, 936);
                    HistoryChartForm.ApplyFixedMinTick(security, 1e-08, 'ʝ', 642);
                    IxroLio.Portfolio.Views.ctlViewHistoryMesh.TryAddSecurity(strategy, security, 921, 'Ϥ');
                    // The Add cannot meet a duplicate key here, because this branch only runs
                    // after TryGetValue missed this Region.
                    securities.Add(item.Context.Region, security);
                }
                double price = item.Context.Gamma;
                if (!JsonNetSerializer.CheckPrice(price, 931, 907))
                {
                    continue;
                }
                // The record's Theta and Gamma are passed to AddTrade with a mid limit price, and
                // that call may return several trades or null.
                List<Trade> trades = security.AddTrade(item.Context.Theta, TradeLimitPrice.Mid, price, default(OrderSource));
                if (trades != null)
                {
                    foreach (Trade trade in trades)
                    {
                        if (trade == null)
                        {
                            continue;
                        }
                        // Every returned trade is passed to IsPaperTrade and marked as Accounted,
                        // and it gets the MaturityDate as both request and filled time when that
                        // date is set.
                        CorrelationPartControl.IsPaperTrade(trade, 512, 'ȣ');
                        PortfolioPanel3.SetCompletionReason(trade, OrderCompletionReason.Accounted, 612, 'Ȟ');
                        if (item.Context.MaturityDate != DateTime.MinValue && item.Context.MaturityDate != DateTime.MaxValue)
                        {
                            UnderlyingSecurityFactory.ApplyRequestDateTime(trade, item.Context.MaturityDate, '̧', 818);
                            ChartPointRangeForm.SetFilledDateTime(trade, item.Context.MaturityDate, 'ʦ', '˶');
                        }
                    }
                }
                // An invalid Delta is replaced by a fixed tiny positive value, and that value is
                // written to Last, Ask and Bid.
                double marketPrice = item.Context.Delta;
                if (!calneVo.Extensions.IsValidPrice(marketPrice))
                {
                    marketPrice = 1e-323;
                }
                // These quotes are overwritten for each record, so the last record for a Region in
                // sort order sets the security's price.
                security.Last = marketPrice;
                security.Ask = marketPrice;
                security.Bid = marketPrice;
            }
            // The loop only saves a strategy when the Venue changes, so the final open strategy
            // has to be saved here.
            if (strategy != null)
            {
                string strategyFile = Path.Combine(strategyFolder, string.Format(PortfolioWorkspaceControl.LookupStringB('L', 5, 864652053), currentName));
                strategy.SaveToFile(strategyFile, false, true, true);
                StrategiesManagement.SetStrategyName(strategy, strategyFile);
                strategyFiles.Add(strategyFile);
                StrategiesManagement.CloseStrategyFile(strategy);
                securities.Clear();
            }
            // The portfolio references the strategy files in the order they were saved, and it is
            // still written when that list is empty.
            portfolio.AddMultipleStrategies(strategyFiles, true);
            // The portfolio folder mirrors the strategy layout but is stamped with DateTime.Now.
            string portfolioFolder = Path.Combine(
                IxroLio.UI.Global.portfolioFolder,
                IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(3, 692730141, null, 7),
                DateTime.Now.ToString(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(2, 1365469644, typeof(HistogramSettingsView))),
                ItemPickerForm.LookUpString(null, 1379918267, null, 0),
                name);
            Directory.CreateDirectory(portfolioFolder);
            string portfolioFile = Path.Combine(portfolioFolder, string.Format(HedgeHistoryPanel.DecodeString(null, 6, 1728779745, 'L'), name));
            // The portfolio is saved and then disposed; the strategy paths returned are the same
            // ones the portfolio references.
            portfolio.SaveToFile(portfolioFile, false);
            portfolio.Dispose();
            return strategyFiles;
        }
        #endregion
    }
}
