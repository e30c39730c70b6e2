/*
 * Builds the client's instrument catalogue. It requests supported index names for a fixed set of
 * perpetual and spot symbols, merges them, gathers base currencies from existing mappers and
 * fetches a summary for each known currency. Each index name is split into base and quote codes,
 * matched against the currencies table, turned into an instrument if needed and wrapped in a
 * mapper. Futures and options for that instrument are converted and published into the shared
 * SymbolSelections and InstrumentsByName dictionaries, where a later entry replaces an earlier one
 * with the same key. A failure for one name is logged and that name is skipped, while a failure
 * before the loop ends the load after logging.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Fendetix;

namespace App.Trading
{
    internal sealed partial class FendetixSocketClient : IDisposable
    {
        void LoadInstruments()
        {
            try
            {
                var perpetuals = GetSupportedIndexes("BTC-PERPETUAL,ETH-PERPETUAL");
                var spots = GetSupportedIndexes("AUDIO-USDC,CELR-USDC,LPT-USDC,SOL-USDC,MATIC-USDC,SAND-USDC,XRP-USDC,DOT-USDC,ADA-USDC,ETH-USDC,BTC-USDC");
                // If either request returns null, the method returns before any mapper or shared
                // dictionary is touched.
                if (perpetuals == null || spots == null) return;

                // The set drops names that appear in both lists, so each name is processed once.
                var indexNames = new HashSet<string>();
                foreach (var indexName in perpetuals)
                {
                    indexNames.Add(indexName);
                }
                foreach (var indexName in spots)
                {
                    indexNames.Add(indexName);
                }

                // Keeps the first currency object seen for each code. Later duplicates, mappers
                // without a base currency, and empty codes are ignored.
                var currenciesByName = new Dictionary<string, FendetixCurrency>();
                foreach (var mapperEntry in SymbolMapper.Mappers())
                {
                    if (mapperEntry.Value?.BaseCurrency == null) continue;
                    if (string.IsNullOrEmpty(mapperEntry.Value.BaseCurrency.Currency)) continue;
                    if (currenciesByName.ContainsKey(mapperEntry.Value.BaseCurrency.Currency)) continue;
                    currenciesByName.Add(mapperEntry.Value.BaseCurrency.Currency, mapperEntry.Value.BaseCurrency);
                }

                // Holds summaries keyed by currency code. Empty keys and USDC (after trimming and
                // upper-casing, so " usdc" counts too) are skipped. A null summary leaves no
                // entry, which later makes quotePairs null for that quote currency.
                var pairs = new ConcurrentDictionary<string, SortedDictionary<string, string>>();
                foreach (var currencyEntry in currencies)
                {
                    if (string.IsNullOrEmpty(currencyEntry.Key)) continue;
                    if (currencyEntry.Key.Trim().ToUpper() == "USDC") continue;
                    var values = GetAccountSummary(currencyEntry.Key, currenciesByName);
                    if (values == null) continue;
                    pairs.AddOrUpdate(currencyEntry.Key, values, (key, existing) => values);
                }

                // Names are visited in sorted order, so mappers are created in the same order on
                // every run.
                foreach (string name in indexNames.OrderBy(n => n))
                {
                    // The try is per name, so one failing instrument is logged and the rest still
                    // load.
                    try
                    {
                        if (string.IsNullOrEmpty(name)) continue;

                        // Expects exactly two parts. For example, "ABC_DEF" gives base "ABC" and
                        // quote "DEF". Because empty entries are removed, "ABC__DEF" still yields
                        // two parts, while "ABC" or "A_B_C" are logged and skipped.
                        var parts = name.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts.Length != 2)
                        {
                            zalneBex.Logger.DFFendetix.DebugFormat("Instrument name not correct : {0}", name.ToUpper());
                            continue;
                        }

                        if (string.IsNullOrEmpty(parts[0])) continue;
                        if (string.IsNullOrEmpty(parts[1])) continue;

                        FendetixCurrency baseCurrency;
                        // Codes are trimmed and upper-cased before the lookup, so "abc_def" and
                        // "ABC_DEF" resolve to the same currencies.
                        if (!currencies.TryGetValue(parts[0].Trim().ToUpper(), out baseCurrency))
                        {
                            baseCurrency = null;
                        }

                        FendetixCurrency quoteCurrency;
                        if (!currencies.TryGetValue(parts[1].Trim().ToUpper(), out quoteCurrency))
                        {
                            quoteCurrency = null;
                        }

                        if (baseCurrency == null) continue;
                        if (quoteCurrency == null) continue;

                        SortedDictionary<string, string> quotePairs;
                        // quotePairs may stay null and is passed to CreateMapper as it is.
                        if (!pairs.TryGetValue(quoteCurrency.Currency, out quotePairs))
                        {
                            quotePairs = null;
                        }

                        FendetixInstrument instrument;
                        // An existing instrument is found by its upper-cased name. A new one is
                        // built only when none exists and an index price is known for the trimmed
                        // name.
                        if (!instruments.TryGetValue(name.ToUpper(), out instrument)) { instrument = null; }

                        if (instrument == null && indexPrices.ContainsKey(name.Trim()))
                        {
                            var displayName = name;
                            // For a USDC quote, the display name becomes the base currency's long
                            // name when that currency is found.
                            if (quoteCurrency.Currency == "USDC")
                            {
                                FendetixCurrency longCurrency;
                                if (!currencies.TryGetValue(baseCurrency.Currency, out longCurrency))
                                {
                                    longCurrency = null;
                                }

                                if (longCurrency != null)
                                {
                                    displayName = longCurrency.CurrencyLong;
                                }
                            }

                            // Falls back to the raw name when the long name is empty.
                            if (string.IsNullOrEmpty(displayName))
                            {
                                displayName = name;
                            }

                            // Instruments built here always get a contract size of 1.
                            instrument = new FendetixInstrument
                            {
                                BaseCurrency = baseCurrency.Currency,
                                QuoteCurrency = quoteCurrency.Currency,
                                InstrumentName = name,
                                DisplayName = displayName,
                                Kind = perpetuals.Contains(name) ? "future" : "perpetual",
                                ContractSize = 1
                            };
                        }

                        // Reached by names that have no existing instrument and no index price.
                        if (instrument == null)
                        {
                            zalneBex.Logger.DFFendetix.DebugFormat("Instrument {0} not found. We don't add it to instruments list", name.ToUpper());
                            continue;
                        }

                        var mapper = SymbolMapper.CreateMapper(instrument, baseCurrency, quoteCurrency, quotePairs);
                        // A null mapper skips the name without logging.
                        if (mapper == null) continue;

                        var futures = GetFuturesInstruments(instrument.InstrumentName);
                        var options = GetOptionsInstruments(instrument.InstrumentName);

                        // Only results that are List instances are iterated. Null or any other
                        // collection type is ignored.
                        if (futures is List<FendetixInstrument> futureList)
                        {
                            foreach (var future in futureList)
                            {
                                var series = SymbolMapper2.FromInstrument(future, mapper);
                                if (series == null) continue;

                                mapper.Series.Add(series);

                                if (series.Selection != null)
                                {
                                    // AddOrUpdate overwrites, so a symbol produced twice keeps the
                                    // last selection.
                                    Fendetix.Fendetix.SymbolSelections.AddOrUpdate(series.Selection.Symbol, series.Selection, (key, existing) => series.Selection);
                                }
                                SymbolMapper.InstrumentsByName.AddOrUpdate(series.Instrument.InstrumentName, series.Instrument, (key, existing) => series.Instrument);
                            }
                        }

                        if (options is List<FendetixInstrument> optionList)
                        {
                            // The chain element is added only when one exists. The option itself
                            // is always added to Options and to both shared dictionaries.
                            foreach (var option in optionList)
                            {
                                var builder = SymbolBuilder.Build(option, mapper);
                                if (builder == null) continue;

                                mapper.Options.Add(builder);
                                if (builder.ChainElement != null)
                                {
                                    mapper.Chain.Add(builder.ChainElement);
                                }

                                Fendetix.Fendetix.SymbolSelections.AddOrUpdate(builder.Selection.Symbol, builder.Selection, (key, existing) => builder.Selection);
                                SymbolMapper.InstrumentsByName.AddOrUpdate(builder.Instrument.InstrumentName, builder.Instrument, (key, existing) => builder.Instrument);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        zalneBex.Logger.DFFendetix.Error(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-name loop, for example in the index, mapper or
                // summary steps. The method then returns without rethrowing.
                zalneBex.Logger.DFFendetix.Error(ex);
            }
        }
    }
}
