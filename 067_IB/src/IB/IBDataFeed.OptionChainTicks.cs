/*
 * Fills in tick-size maps for the options in a chain and builds cache file paths for option
 * chains. SetOptionsChainTicks groups options by trading class and builds one sorted map per class
 * from price low edge to increment. Each map is filled from the tick rule IDs stored in
 * m_ticksCache, resolved through m_marketRules. When a class has no cache entry, a TICKS contract
 * details request is queued and waited on before the cache is read again. A parallel pass then
 * gives each class's map to every option of that class that still lacks one.
 */
using System;
using zalneBex;
using IBApi;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using DataFeed;
using System.Dynamic;
using System.Data;
using Newtonsoft.Json;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        /// <summary>
        /// Does nothing for a null chain or a null element list.
        /// </summary>
        private void SetOptionsChainTicks(OptionChain chain)
        {
            if (chain == null)
                return;

            var list = chain.GetElementsAsList();

            if (list == null)
                return;

            var maps = new Dictionary<string, SortedDictionary<double, double>>();

            var trinClasses = list.Select(x => x.Symbol.TradingClass).Where(x => x != null).Distinct().ToList();

            if (trinClasses == null)
                return;

            foreach (var tc in trinClasses)
            {
                // The first option found for a trading class stands in for the whole class. If
                // that option already has a TicksMap, the class is skipped and gets no map.
                var option1 = list.FirstOrDefault(x => x.Symbol.TradingClass == tc);

                if (option1?.Symbol == null || option1.Symbol.TicksMap != null)
                    continue; // sure ticks was already set

                if (!maps.TryGetValue(option1.Symbol.TradingClass, out var map))
                    map = null;

                if (map == null)
                {
                    map = new SortedDictionary<double, double>();
                    maps.Add(option1.Symbol.TradingClass, map);

                    // On a cache hit whose RulesID is null, the empty map added above stays
                    // registered. Options of that class therefore receive an empty map in the
                    // parallel pass.
                    if (m_ticksCache.TryGetValue(GetTickCacheKey(option1.Symbol), out var ticks))
                    {
                        if (ticks.RulesID == null)
                            continue;

                        foreach (var r in ticks.RulesID)
                        {
                            if (!m_marketRules.TryGetValue(r, out var rule) || rule == null || rule.Length == 0)
                                continue;
                            foreach (var t in rule)
                            {
                                if (t == null)
                                    continue;
                                // Rules that share a low edge overwrite each other, so the last
                                // one read wins. For example, rule entries 0→0.01 and 3→0.05 give
                                // the map {0:0.01, 3:0.05}, which the SortedDictionary keeps in
                                // ascending low-edge order.
                                map[t.LowEdge] = t.Increment;
                            }
                        }
                    }
                    else // cache file is missing or outdated
                    {
                        // Uses the contract stored on the option's Tag when there is one, and
                        // otherwise builds a contract from the symbol.
                        var contract = option1.Tag as Contract;

                        if (contract == null)
                            contract = GetContract(option1.Symbol, false);

                        contract.IncludeExpired = false;

                        var detailsRequest = new ContractDetailsRequest
                        {
                            RequestType = ContractDetailsRequestType.TICKS,
                            Contract = contract,
                            Symbol = option1.Symbol
                        };

                        // The request is registered by its id so the details response can find it,
                        // and it is added to the ticks request queue. If Wait returns false, the
                        // loop over classes stops entirely and the remaining classes keep a null
                        // TicksMap.
                        m_detailsRequests.TryAdd(detailsRequest.RequestId, detailsRequest);
                        m_ticksChainRequests.Enqueue(detailsRequest);

                        // wait for contract details request
                        if (!detailsRequest.Wait())
                            break;

                        // After the wait, the cache is read again. If there is still no entry, the
                        // class keeps the empty map.
                        if (m_ticksCache.TryGetValue(GetTickCacheKey(option1.Symbol), out ticks) && ticks.RulesID != null)
                        {
                            foreach (var r in ticks.RulesID)
                            {
                                if (!m_marketRules.TryGetValue(r, out var rule) || rule == null || rule.Length == 0)
                                    continue;
                                foreach (var t in rule)
                                {
                                    if (t == null)
                                        continue;
                                    map[t.LowEdge] = t.Increment;
                                }
                            }
                        }
                    }
                }
            }

            // The maps dictionary is only read in this pass. Options that already have a TicksMap,
            // or have no trading class, are left unchanged.
            Parallel.ForEach(list, o =>
            {
                if (o.Symbol.TicksMap != null || o.Symbol.TradingClass == null)
                    return;
                if (maps.TryGetValue(o.Symbol.TradingClass, out var t))
                    o.Symbol.SetTicksMap(t);
            });
        }

        /// <summary>
        /// Names the cache file after the selection's SecurityID. Returns an empty string when the
        /// selection, its options data or its IB symbol is missing, or when SecurityID is -1.
        /// </summary>
        private static string GetOptionsChainCacheFileName(SymbolSelection selection, bool ignoreFutureUnderlying)
        {
            try
            {
                if (selection == null)
                    return string.Empty;

                var options = selection.OptionsData;

                if (options == null)
                    return string.Empty;

                var iB_Symbol = selection.OptionsData.IB_Symbol;

                if (iB_Symbol == null)
                    return string.Empty;

                if (selection.SecurityID == -1)
                    return string.Empty;


                // The cache folder sits under the application base directory. CreateDirectory
                // creates it when it is absent and leaves an existing folder alone.
                var cacheFolder = AppDomain.CurrentDomain.BaseDirectory + $@"\{Properties.Resources.Cache}";
                Directory.CreateDirectory(cacheFolder);
                // Any characters matched by invalidFilenameRegex are removed from the file name.
                var checkRegex = new Regex(string.Format(invalidFilenameRegex));
                var file = selection.SecurityID.ToString();

                return Path.Combine(cacheFolder, checkRegex.Replace(file, string.Empty));
            }
            catch (Exception ex)
            {
                // Any failure is logged and returned as an empty string, so callers must treat an
                // empty string as no cache file.
                Logger.DFIB.Error(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds the name from the generic symbol identification instead of the SecurityID. When
        /// ignoreFutureUnderlying is true, the selection is not passed to that call.
        /// </summary>
        private static string OLD_GetOptionsChainCacheFileName(SymbolSelection selection, bool ignoreFutureUnderlying)
        {
            try
            {
                if (selection == null)
                    return string.Empty;

                var options = selection.OptionsData;

                if (options == null)
                    return string.Empty;

                var iB_Symbol = selection.OptionsData.IB_Symbol;

                if (iB_Symbol == null)
                    return string.Empty;

                var cacheFolder = AppDomain.CurrentDomain.BaseDirectory + $@"\{Properties.Resources.Cache}";
                Directory.CreateDirectory(cacheFolder);
                var checkRegex = new Regex(string.Format(invalidFilenameRegex));

                var filename = ignoreFutureUnderlying ? GetSymbolIdentificationGeneric(selection.OptionsData.IB_Symbol, true)
                    : GetSymbolIdentificationGeneric(selection.OptionsData.IB_Symbol, true, selection);

                return Path.Combine(cacheFolder, checkRegex.Replace(filename, string.Empty));
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
                return string.Empty;
            }
        }
    }
}
