/*
 * Rebuilds the instrument symbol data from two name lists fetched through SubscribeIndexPrices.
 * The merged names are walked in sorted order; each is split into base and quote parts, which are
 * resolved against the `currencies` dictionary. Each name uses an existing entry in `instruments`
 * or, failing that, a new FendetixInstrument built from the `indexPrices` data. It is then wrapped
 * into an InstrumentSymbol that gathers related instruments and option chains. Every result is
 * written into shared caches (`au` and InstrumentSymbol.InstrumentCache) with last-write-wins
 * AddOrUpdate calls. Failures are logged per name, so one bad name does not stop the rest.
 */
namespace App.Trading
{
    using zalneBex;
    using DataFeed;
    using Fendetix;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    internal sealed partial class FendetixClient : IDisposable
    {
        /// <summary>
        /// Returns nothing; all output is the side effect on the shared caches. An exception before
        /// the per-name loop is logged by the outer catch and ends the refresh with whatever had
        /// already been written.
        /// </summary>
        private void RefreshInstruments()
        {
            try
            {
                // The two requests differ only in their channel argument; the first array is also
                // kept for choosing Kind when a new instrument is built.
                string[] strArray = SubscribeIndexPrices(ChannelNameBuilder.Ⴃ(25, 940227808, 3));
                string[] strArray2 = SubscribeIndexPrices(ChannelNameBuilder.ႨႭ('\u008C', 1298078323, typeof(DataGetIndexPriceParameters), 1));
                // If either request yields null, the method returns before touching any cache, so
                // the previous data stays in place.
                if (strArray == null || strArray2 == null)
                    return;
                // The set merges both lists without duplicates, so a name returned by both
                // requests is processed once.
                HashSet<string> source = new HashSet<string>();
                foreach (string item in strArray)
                {
                    source.Add(item);
                }
                foreach (string item in strArray2)
                {
                    source.Add(item);
                }
                // Maps each base currency code to the first FendetixCurrency seen for it in the
                // symbol cache. Entries without a base currency or with an empty code are skipped,
                // and later duplicates of a code are ignored.
                Dictionary<string, FendetixCurrency> quoteDict = new Dictionary<string, FendetixCurrency>();
                IEnumerator<KeyValuePair<string, InstrumentSymbol>> enumerator = InstrumentSymbol.SymbolCache().GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<string, InstrumentSymbol> current = enumerator.Current;
                        if (current.Value?.BaseCurrency == null)
                        {
                            continue;
                        }
                        else if (string.IsNullOrEmpty(current.Value.BaseCurrency.Currency))
                        {
                            continue;
                        }
                        else if (!quoteDict.ContainsKey(current.Value.BaseCurrency.Currency))
                        {
                            quoteDict.Add(current.Value.BaseCurrency.Currency, current.Value.BaseCurrency);
                        }
                    }
                }
                finally
                {
                    // Same disposal a foreach would do; it runs even if the loop throws.
                    if (enumerator != null)
                        enumerator.Dispose();
                }
                // Holds the RequestAccountSummary result for each currency key and is read later
                // by quote currency code.
                ConcurrentDictionary<string, SortedDictionary<string, string>> concurrentDictionary = new ConcurrentDictionary<string, SortedDictionary<string, string>>();
                IEnumerator<KeyValuePair<string, FendetixCurrency>> enumerator2 = currencies.GetEnumerator();
                try
                {
                    while (enumerator2.MoveNext())
                    {
                        KeyValuePair<string, FendetixCurrency> current2 = enumerator2.Current;
                        if (string.IsNullOrEmpty(current2.Key))
                        {
                            continue;
                        }
                        // A key that, after the two helper calls, equals the value returned by
                        // BookNativeMethods.Ⴗ gets no entry here.
                        if (ControlEventBinder.ႷႳ<string>(OptionSelectionWindow.ႳႰ<string>(current2.Key, 'Ω', 1014), 707, 706) == BookNativeMethods.Ⴗ(0L, 'ñ', 551954084, 5))
                        {
                            continue;
                        }
                        // A null result leaves the key absent, so names quoted in that currency
                        // later get a null symbolsMap.
                        SortedDictionary<string, string> value2 = RequestAccountSummary(current2.Key, quoteDict);
                        if (value2 != null)
                        {
                            // The update lambda returns value2, so an existing entry would be
                            // replaced rather than merged.
                            concurrentDictionary.AddOrUpdate(current2.Key, value2, (Func<string, SortedDictionary<string, string>, SortedDictionary<string, string>>)((emp, nu) => value2));
                        }
                    }
                }
                finally
                {
                    if (enumerator2 != null)
                        enumerator2.Dispose();
                }
                // Sorting with the default string comparer gives a repeatable processing order,
                // which matters because the later cache writes are last-write-wins.
                IEnumerator<string> enumerator3 = source.OrderBy<string, string>(x => x).GetEnumerator();
                try
                {
                    while (enumerator3.MoveNext())
                    {
                        string str2 = enumerator3.Current;
                        // Exceptions from a single name are caught and logged below, and the loop
                        // moves on to the next name.
                        try
                        {
                            if (string.IsNullOrEmpty(str2))
                            {
                                continue;
                            }
                            // For example, "ABC_XYZ" gives two parts. "ABC_XYZ_1" gives three and
                            // "ABC_" gives one because empty entries are removed; both of those
                            // are logged and skipped.
                            string[] strArray3 = str2.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                            if (strArray3.Length != 2)
                            {
                                global::Fendetix.Resources.Fendetix.ႤႳ<string, object, Logger>(FendetixOrderRequest.GetFendetixLogger(575, 596), ChannelNameBuilder.ႨႭ('H', 1298078085, typeof(DataGetHistoricalDataParams), 4), ControlEventBinder.ႷႳ<string>(str2, 420, 421), 539, 636);
                                continue;
                            }
                            if (string.IsNullOrEmpty(strArray3[0]) || string.IsNullOrEmpty(strArray3[1]))
                            {
                                continue;
                            }
                            FendetixCurrency base2 = null;
                            // Both halves pass through the same pair of helper calls before
                            // lookup; if either is not found, the name is skipped at the null
                            // check below.
                            if (!currencies.TryGetValue(ControlEventBinder.ႷႳ<string>(OptionSelectionWindow.ႳႰ<string>(strArray3[0], 'Z', 5), 773, 772), out base2))
                            {
                                base2 = null;
                            }
                            FendetixCurrency quote = null;
                            if (!currencies.TryGetValue(ControlEventBinder.ႷႳ<string>(OptionSelectionWindow.ႳႰ<string>(strArray3[1], 'I', 22), 978, 979), out quote))
                            {
                                quote = null;
                            }
                            if (base2 == null || quote == null)
                            {
                                continue;
                            }
                            SortedDictionary<string, string> symbolsMap = null;
                            // symbolsMap is looked up by the quote's Currency value and may be
                            // null when no summary was stored for it.
                            if (!concurrentDictionary.TryGetValue(quote.Currency, out symbolsMap))
                            {
                                symbolsMap = null;
                            }
                            FendetixInstrument value = null;
                            // An instrument already known under this name is reused and is not
                            // rebuilt.
                            if (!instruments.TryGetValue(ControlEventBinder.ႷႳ<string>(str2, 108, 109), out value))
                            {
                                value = null;
                            }
                            // A new instrument is built only when none exists and `indexPrices`
                            // has the name in lower case.
                            if (value == null && indexPrices.ContainsKey(str2.ToLower()))
                            {
                                string displayName = str2;
                                // For one specific quote code, the display name becomes the base
                                // currency's CurrencyLong. This lookup uses base2.Currency
                                // directly as the key. It falls back to the raw name when that
                                // currency is not found or its long name is empty.
                                if (quote.Currency == BookNativeMethods.Ⴗ(14L, '>', 551954081, 0))
                                {
                                    FendetixCurrency longCurrency = null;
                                    if (!currencies.TryGetValue(base2.Currency, out longCurrency))
                                    {
                                        longCurrency = null;
                                    }
                                    if (longCurrency != null)
                                    {
                                        displayName = longCurrency.CurrencyLong;
                                    }
                                    if (string.IsNullOrEmpty(displayName))
                                    {
                                        displayName = str2;
                                    }
                                }
                                // Kind depends only on whether the name came from the first
                                // request; ContractSize is fixed at 1.
                                value = new FendetixInstrument
                                {
                                    BaseCurrency = base2.Currency,
                                    QuoteCurrency = quote.Currency,
                                    InstrumentName = str2,
                                    DisplayName = displayName,
                                    Kind = (strArray.Contains<string>(str2) ? ChannelNameBuilder.Ⴃ(13, 940227813, 6) : ChannelNameFormatter.Ⴅ(null, 1636928427, 3)),
                                    ContractSize = 1UL
                                };
                            }
                            // Reached when the name is neither a known instrument nor present in
                            // `indexPrices`; this case is logged, unlike the earlier silent skips.
                            if (value == null)
                            {
                                global::Fendetix.Resources.Fendetix.ႤႳ<string, object, Logger>(FendetixOrderRequest.GetFendetixLogger(807, 844), global::Fendetix.Resources.beeBook.Ⴅ(4, 29, 126856591), ControlEventBinder.ႷႳ<string>(str2, 272, 273), 413, 506);
                                continue;
                            }
                            // A null symbol ends this name without logging, and nothing is added
                            // to the caches for it.
                            InstrumentSymbol result1 = InstrumentSymbol.FromInstrument(value, base2, quote, symbolsMap);
                            if (result1 == null)
                            {
                                continue;
                            }
                            // The `as` casts yield null when the returned collection is not a
                            // List, and the matching section below is then skipped.
                            List<FendetixInstrument> list = GetInstrumentsByCurrency(value.InstrumentName) as List<FendetixInstrument>;
                            List<FendetixInstrument> list2 = GetFilteredInstruments(value.InstrumentName) as List<FendetixInstrument>;
                            if (list != null)
                            {
                                foreach (FendetixInstrument instrument in list)
                                {
                                    // Each non-null mapping is appended to the symbol. Its
                                    // Selection is stored in `au` by symbol only when present. Its
                                    // instrument always replaces any cached entry with the same
                                    // InstrumentName.
                                    InstrumentMapping mapping = InstrumentMapping.FromInstrument(instrument, result1);
                                    if (mapping == null)
                                    {
                                        continue;
                                    }
                                    result1.Instruments.Add(mapping);
                                    if (mapping.Selection != null)
                                    {
                                        global::Fendetix.Fendetix.au.AddOrUpdate(mapping.Selection.Symbol, mapping.Selection, (Func<string, SymbolSelection, SymbolSelection>)((emp, nu) => mapping.Selection));
                                    }
                                    InstrumentSymbol.InstrumentCache.AddOrUpdate(mapping.Instrument.InstrumentName, mapping.Instrument, (Func<string, FendetixInstrument, FendetixInstrument>)((emp, nu) => mapping.Instrument));
                                }
                            }
                            if (list2 != null)
                            {
                                foreach (FendetixInstrument option in list2)
                                {
                                    // Null chains are skipped. ChainElement is optional and added
                                    // only when present, while the chain's selection and
                                    // instrument are always written to the two caches like
                                    // mappings above.
                                    OptionChainMapper chain = OptionChainMapper.Map(option, result1);
                                    if (chain == null)
                                    {
                                        continue;
                                    }
                                    result1.Options.Add(chain);
                                    if (chain.ChainElement != null)
                                    {
                                        result1.Chain.Add(chain.ChainElement);
                                    }
                                    global::Fendetix.Fendetix.au.AddOrUpdate(chain.Selection.Symbol, chain.Selection, (Func<string, SymbolSelection, SymbolSelection>)((emp, nu) => chain.Selection));
                                    InstrumentSymbol.InstrumentCache.AddOrUpdate(chain.Instrument.InstrumentName, chain.Instrument, (Func<string, FendetixInstrument, FendetixInstrument>)((emp, nu) => chain.Instrument));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure for this name only; results already written for
                            // earlier names remain.
                            Logger.DFFendetix.Error(ex);
                        }
                    }
                }
                finally
                {
                    if (enumerator3 != null)
                        enumerator3.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Covers failures in the fetches and in the currency and summary passes, which
                // happen before any per-name work.
                Logger.DFFendetix.Error(ex);
            }
        }
    }
}
