using DataFeed;
using IBApi;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using calneVo;
using zalneBex;
using OrderEntry;

namespace IB
{
    /// <summary>
	/// Data feed interface to Interactive Brokers.
	/// https://interactivebrokers.github.io/tws-api/index.html
	/// </summary>
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        /// <summary>
        /// Apply symbols transformations.
        /// </summary>
        /// <param name="symbol">Symbol to update.</param>
        private static void ApplySymbolTransformations(SymbolSelection symbol)
        {
            // Any exception is swallowed, so a symbol may be left only partly normalized.
            try
            {
                if (symbol == null) return;

                symbol.Symbol = symbol.Symbol?.Trim().ToUpper();
                symbol.Exchange = symbol.Exchange?.Trim().ToUpper();
                symbol.PrimaryExchange = symbol.PrimaryExchange?.Trim().ToUpper();
                symbol.LocalSymbol = symbol.LocalSymbol?.Trim().ToUpper();
                symbol.TradingClass = symbol.TradingClass?.Trim().ToUpper();
                symbol.Right = symbol.Right?.Trim().ToUpper();
                // Values are upper-cased first so the exact comparisons below match. Null fields
                // stay null, so a null Exchange is not replaced by SMART. The Exchange check must
                // run before PrimaryExchange is rewritten, because it tests for ISLAND.
                symbol.SecurityType = symbol.SecurityType?.Trim().ToUpper();

                //The Exchange must be specified as SMART for US stocks and as IDEALPRO for FX pairs...
                if (symbol.Exchange == "" || symbol.PrimaryExchange == "ISLAND")
                    symbol.Exchange = "SMART";

                //Sometimes a problem with TWS arises when ISLAND is suggested for the primary of certain stock, just changing it to SMART usually fix the problem.
                if (symbol.PrimaryExchange == "BATS" || symbol.PrimaryExchange == "ISLAND")
                    symbol.PrimaryExchange = "SMART";
            }
            catch { }
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override string ToString()
        {
            return NAME;
        }

        /// <summary>
        /// Add tick rules if existing.
        /// </summary>
        /// <param name="futures">Futures list to set ticks.</param>
        private void SetFuturesChainTicks(ref List<SymbolSelection> futures)
        {
            if (futures == null)
                return;

            //If there are cached data about their ticks, then take from there if not then request it and when arriving set again the futures.
            var dict = new Dictionary<string, SortedDictionary<double, double>>();
            foreach (var symbol in futures)
            {
                // Symbols that already have a ticks map are left unchanged.
                if (symbol == null || symbol.TicksMap != null) continue;

                SortedDictionary<double, double> ticks;
                // Futures sharing a trading class share one ticks map, so only the first of them
                // triggers a cache lookup or a server request. A symbol with a null TradingClass
                // gets its own map.
                if (symbol.TradingClass == null || !dict.TryGetValue(symbol.TradingClass, out ticks))
                    ticks = null;

                if (ticks == null)
                {
                    ticks = new SortedDictionary<double, double>();
                    if (symbol.TradingClass != null)
                        dict.Add(symbol.TradingClass, ticks);

                    if (m_ticksCache.TryGetValue(GetTickCacheKey(symbol), out MinTickData t))
                    {
                        //Future symbol tick data.
                        if (t.RulesID != null)
                        {
                            foreach (var rule in t.RulesID)
                            {
                                if (m_marketRules.TryGetValue(rule, out PriceIncrement[] list) && list != null && list.Length > 0)
                                {
                                    foreach (var item in list)
                                        if (item != null)
                                            ticks[item.LowEdge] = item.Increment;
                                }
                            }
                        }
                    }
                    else
                    {
                        //Request ticks.
                        var contract = symbol.Tag as Contract;
                        // If Tag does not hold a Contract, one is built from the symbol fields.
                        if (contract == null)
                            contract = GetContract(symbol, false);

                        var request = new ContractDetailsRequest()
                        {
                            RequestType = ContractDetailsRequestType.TICKS,
                            Contract = contract,
                            Symbol = symbol
                        };
                        m_detailsRequests.TryAdd(request.RequestId, request);
                        m_ticksChainRequests.Enqueue(request);

                        //Wait async request response from server... may fail for long list of futures...
                        if (!request.Wait(null))
                            return;

                        //Get the ticks for symbol...
                        if (m_ticksCache.TryGetValue(GetTickCacheKey(symbol), out t) && t.RulesID != null)
                        {
                            foreach (var rule in t.RulesID)
                            {
                                if (m_marketRules.TryGetValue(rule, out PriceIncrement[] list) && list != null && list.Length > 0)
                                {
                                    foreach (var item in list)
                                        if (item != null)
                                            ticks[item.LowEdge] = item.Increment;
                                }
                            }
                        }
                    }
                }

                // An empty map is still attached when no rules were found, so the symbol is
                // skipped on later calls because its TicksMap is no longer null.
                if (ticks != null)
                    symbol.SetTicksMap(ticks);
            }
        }

        /// <summary>
        /// Preload the market chains for the symbols of a selection file chosen by the user.
        /// </summary>
        public void PreloadChains()
        {
            var state = new ChartSelectionState();
            state.feed = this;
            state.fileName2 = SymbolSelectionFile.ShowOpenDialog("Preloading broker history chain files", brameDorFolders.symbolsFolder, "Interactive Brokers Files (*.json)|*.json");

            if (string.IsNullOrEmpty(state.fileName2)) return;

            state.lista = ChartOrderForm.LoadChartSelection(state.fileName2);
            // A missing or empty selection returns before the progress form is shown.
            if (state.lista == null || state.lista.Selections == null || state.lista.Selections.Count < 1) return;

            state.selectionFilter = CreateContractsCacheProgress();
            state.selectionFilter.Show();

            // Preloading runs on the thread pool after the form is shown on the calling thread.
            Task.Run(() => state.Run());
        }

        /// <summary>
        /// Delete the cached symbol folders.
        /// </summary>
        public static void ClearCaches()
        {
            try
            {
                var path = Path.Combine(brameDorFolders.symbolsFolder, "Clients", NAME) + @"\";
                var filenames = new string[] { "stocksۥIB.json", "futuresۥIB.json", "optionsۥIB.json" };
                // Each name is deleted as a folder, with its contents. The first failure is logged
                // and the remaining names are not tried.
                foreach (string filename in filenames)
                {
                    var fn = path + filename;
                    if (Directory.Exists(fn))
                        Directory.Delete(fn, true);
                }
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
            }
        }
        /// <summary>
        /// Timer ticks.
        /// </summary>
        /// <param name="state">State info.</param>
        private void OnTimerKeepAlive(object state)
        {
            // Keep-alive is done by re-requesting all open orders. It does nothing while there is
            // no sender.
            m_clientSender?.EnqueueAllOpenOrders();
        }
    }
}
