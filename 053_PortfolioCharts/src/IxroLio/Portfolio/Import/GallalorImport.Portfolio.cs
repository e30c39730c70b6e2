/*
 * Turns a semicolon-separated text file into saved strategy files plus one portfolio file that
 * lists them, and returns the strategy paths written. The first line supplies the column names;
 * each later line goes to ImportRow.ParseRow, and the parsed rows are sorted before grouping.
 * Consecutive rows with the same Notes value become one StrategyContext, and within it one
 * UnderlyingFuture is kept per distinct Strategy value, with each row adding a filled paper trade
 * to it. Each strategy is saved and closed when Notes changes and again after the last row; all
 * strategy paths go through ResolveStrategyPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.UI;

namespace IxroLio.Portfolio.Import
{
    public static partial class GallalorImport
    {
        private static List<string> ImportPortfolio(string iFileName, string portfolioName)
        {
            // Every early return below hands back this empty list before any folder or file is
            // created.
            var export = new List<string>();
            if (string.IsNullOrEmpty(iFileName))
            {
                return export;
            }
            if (!File.Exists(iFileName))
            {
                return export;
            }
            // The whole file is split on the platform newline only, so a file with different line
            // endings stays one line and yields no data rows.
            var header = File.ReadAllText(iFileName).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            if (header == null)
            {
                return export;
            }
            if (header.Length < 1)
            {
                return export;
            }
            
            //parsing
            var headerFields = new List<string> (header[0].Split(new[] { ';' }, StringSplitOptions.None));
            if (headerFields.Count < 1)
            {
                return export;
            }

            var transactions = new List<ImportRow>();
            for (var li = 1; li < header.Length; li++)
            {
                // Rows that ParseRow rejects come back as null and are dropped without stopping
                // the import.
                var transaction = ImportRow.ParseRow(header[li], headerFields);
                if (transaction == null)
                {
                    continue;
                }
                transactions.Add (transaction);
            }
            if (transactions.Count < 1)
            {
                return export;
            }
            // Sorting uses ImportRow's default ordering; grouping below only merges rows with the
            // same Notes if they are adjacent after this sort.
            transactions.Sort();
            
            //filling results

            var ticker = Path.GetFileNameWithoutExtension(portfolioName);
            var portfolio = new PortfolioData
                                {
                                    Name = ticker
                                };
            // The folder is created even if every row is later filtered out; in that case an empty
            // portfolio is still saved.
            var strategyFolder = Path.Combine(Global.strategyFolder,
                                              "",
                                              DateTime.Now.ToString(""),
                                              "",
                                              ticker);
            Directory.CreateDirectory(strategyFolder);
            var strategyName = string.Empty;
            StrategyContext strategy = null;
            var options = new Dictionary<string, Security>();
            foreach (var transaction in transactions)
            {
                if (transaction == null)
                {
                    continue;
                }
                // Rows with empty Notes, or with Ask, Quantity or Bid rejected by IsValidPrice,
                // are skipped, so the divisions below never see those rejected values.
                if (string.IsNullOrEmpty(transaction.Notes))
                {
                    continue;
                }
                if (!calneVo.Extensions.IsValidPrice(transaction.Ask))
                {
                    continue;
                }
                if (!calneVo.Extensions.IsValidPrice(transaction.Quantity))
                {
                    continue;
                }
                if (!calneVo.Extensions.IsValidPrice(transaction.Bid))
                {
                    continue;
                }

                // check new strategy
                if (!transaction.Notes.Equals(strategyName))
                {
                    // The finished strategy is saved and closed before a new one starts, and the
                    // security map is cleared so securities are never shared across strategies.
                    if (strategy != null)
                    {
                        var strategyPath = ResolveStrategyPath(strategyFolder, strategyName);
                        strategy.SaveToFile(strategyPath, false, true, true);
                        StrategiesManagement.SetStrategyName(strategy, strategyPath);
                        export.Add(strategyPath);
                        StrategiesManagement.CloseStrategyFile(strategy);
                        options.Clear();
                    }
                    strategy = new StrategyContext()
                               {
                                   Name = transaction.Notes
                               };
                    // Fee is read only from the first row of each strategy; its magnitude becomes
                    // a fixed exchange rate, so a Fee of -1.2 gives a rate of 1.2.
                    if (calneVo.Extensions.IsValidPrice(transaction.Fee))
                    {
                        strategy.MonetaryExchangeInfo.ExchangeMode = StrategyMonetaryExchangeMode.FIXED;
                        strategy.MonetaryExchangeInfo.ISOCurrencyCode = "";
                        strategy.MonetaryExchangeInfo.FixedRate = Math.Abs(transaction.Fee);
                        strategy.MonetaryExchangeInfo.ReciprocatePrice = true;
                    }
                    strategyName = transaction.Notes;
                }
               
                // create option
                Security newOption;
                // Securities are keyed by the Strategy column, so the first row for a key fixes
                // its name, point value (Quantity), expiry and currency for all later rows with
                // that key.
                if (!options.TryGetValue(transaction.Strategy, out newOption))
                {
                    newOption = null;
                }
                
                if (newOption == null)
                {
                    var so = new DataFeed.SymbolSelection
                                 {
                                     LotSize = 1,
                                     PointValue = transaction.Quantity
                                 };
                    so.Name = transaction.Account;
                    so.Symbol = transaction.Strategy;
                    so.ImportTicker = transaction.Strategy;
                    // DateTime.MinValue and MaxValue are treated as "no date", so expiry is left
                    // unset for them.
                    if (transaction.DeliveryDate != DateTime.MaxValue && transaction.DeliveryDate != DateTime.MinValue)
                    {
                        so.Expiry = transaction.DeliveryDate;
                    }

                    if (!string.IsNullOrEmpty(transaction.Label))
                    {
                        // The currency table is searched by value; if nothing matches,
                        // FirstOrDefault yields a default pair with a null Value, so CurrencyID
                        // stays unset while Currency still takes the label text.
                        var currencyForGallalor = SymbolManagerConnector.Connection.currencies.FirstOrDefault(x => x.Value.Equals(transaction.Label));
                        if (currencyForGallalor.Value != null)
                        {
                            so.CurrencyID = currencyForGallalor.Key;
                        }
                        so.Currency = transaction.Label;
                    }

                    var underlyingFuture = new UnderlyingFuture();
                    underlyingFuture.Name = transaction.Account;
                    underlyingFuture.Symbol = so;
                    underlyingFuture.ForeignRiskFreeRate = elbeRen.OptionCalc.DEFAULT_RISK_FREE_RATE;
                    newOption = underlyingFuture;

                    if (transaction.DeliveryDate != DateTime.MaxValue && transaction.DeliveryDate != DateTime.MinValue)
                    {
                        newOption.ExpiryDate = transaction.DeliveryDate;
                    }

                    var underlying = newOption as Underlying;
                    if (underlying != null)
                    {
                        // The download thread is aborted on the new security; its prices are set
                        // from the file at the end of each row.
                        underlying.AbortDownloadThread();
                    }

                    // Eight decimal digits and a tick of 1e-8 match each other, so imported prices
                    // keep up to eight decimals.
                    newOption.SetFixedPriceDecimalDigits(8);
                    newOption.SetFixedMinTick(.00000001);

                    strategy.AddSecurity(newOption);
                    options.Add(transaction.Strategy, newOption);
                }
                
                // Price per unit uses the magnitude of Ask, while AddTrade below receives Ask with
                // its sign; for example, Last 500, Ask -10 and Quantity 2 give p = 500 / 10 / 2 =
                // 25.
                var p = transaction.Last / Math.Abs(transaction.Ask) / transaction.Quantity;
                if (!calneVo.Extensions.IsValidPrice(p))
                {
                    continue;
                }
                var list = newOption.AddTrade (transaction.Ask, TradeLimitPrice.Position, p, OrderSource.MANUAL);
                if (list != null)
                {
                    foreach (var trade in list.Cast<Trade>())
                    {
                        if (trade == null)
                        {
                            continue;
                        }
                        trade.PlacePaperTrading();
                        
                        // Each returned trade is placed as paper and marked filled at once; a
                        // valid Multiplier then overrides the fill price with its reciprocal, so a
                        // Multiplier of 4 gives 0.25.
                        trade.SetFilled (OrderCompletionReason.Combo);
                        if (calneVo.Extensions.IsValidPrice(transaction.Multiplier))
                        {
                            trade.AverageFillPrice = 1.0 / transaction.Multiplier;
                        }

                        // A real settlement date is used for both request and fill time; otherwise
                        // the times set by the fill stay.
                        if (transaction.SettlementDate != DateTime.MinValue && transaction.SettlementDate != DateTime.MaxValue)
                        {
                            trade.RequestDateTime = transaction.SettlementDate;
                            trade.FilledDateTime = transaction.SettlementDate;
                        }
                    }
                }
                
                // Unlike p, this uses Ask with its sign; for example, Bid 30, Ask 10 and Quantity
                // 2 give 1.5, and a result rejected by IsValidPrice is replaced by the fixed
                // fallback constant.
                var cashFlow = transaction.Bid / transaction.Ask / transaction.Quantity;
                if (!calneVo.Extensions.IsValidPrice(cashFlow))
                {
                    cashFlow = 1e-323;
                }
                // Bid, Ask and Last are overwritten on every row, so the last row for a security
                // sets its final quotes.
                newOption.Bid = newOption.Ask = newOption.Last = cashFlow;
            }

            // The last strategy is never closed inside the loop, so it is saved here in the same
            // steps.
            if (strategy != null)
            {
                var strategyPath = ResolveStrategyPath(strategyFolder, strategyName);
                strategy.SaveToFile(strategyPath, false, true, true);
                StrategiesManagement.SetStrategyName(strategy, strategyPath);
                export.Add(strategyPath);
                StrategiesManagement.CloseStrategyFile(strategy);
                options.Clear();
            }

            // The portfolio is built from the same paths that the method returns, then saved under
            // the portfolio folder and disposed.
            portfolio.AddMultipleStrategies(export, true);
            var portfolioExportPath = Path.Combine(Global.portfolioFolder,
                                                   "",
                                                   DateTime.Now.ToString(""),
                                                   "",
                                                   ticker);
            
            Directory.CreateDirectory(portfolioExportPath);
            var portfolioFullPath = Path.Combine(portfolioExportPath, string.Format("{0}", ticker));
            portfolio.SaveToFile(portfolioFullPath, false);
            portfolio.Dispose();
            return export;
        }

        /// <summary>
        /// Builds the file path for a strategy name and throws InvalidDataException if the full
        /// path leaves strategyFolder; the exception ends the import, and strategy files saved
        /// before it stay on disk.
        /// </summary>
        private static string ResolveStrategyPath(string strategyFolder, string strategyName)
        {
            var strategyPath = Path.Combine(strategyFolder, string.Format("{0}", strategyName));
            // A trailing separator is added to the base so a sibling folder such as C:\s\t2 does
            // not pass a prefix check against C:\s\t; a name like ..\x resolves to C:\s\x and is
            // rejected.
            var basePath = Path.GetFullPath(strategyFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!Path.GetFullPath(strategyPath).StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException(string.Format("Invalid strategy name: {0}", strategyName));
            }
            return strategyPath;
        }
    }
}
