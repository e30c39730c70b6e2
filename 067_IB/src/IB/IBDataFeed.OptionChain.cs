/*
 * Builds an option chain for a symbol selection by choosing between two routes: a fast route that
 * uses contract details and the ultrafast downloader, and otherwise a route that first checks a
 * daily cache and then uses the slow or mixed downloader. Two out flags tell the caller whether
 * the returned chain may be cached locally or remotely; both start true, and some paths clear
 * them. Futures-option requests are registered in m_detailsRequests, queued on
 * m_futuresChainRequests and then waited on, so the call blocks until that request completes.
 */
using IBApi;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using zalneBex;
using DataFeed;


namespace IB
{
    /// <summary>
    /// Implementation of the EWrapper interface for receiving the 
    /// data from the C# API client
    /// </summary>
    public partial class IBDataFeed : IDataFeed, IBApi.EWrapper
    {
        /// <summary>
        /// Returns null without downloading when the selection, its OptionsData or its IB_Symbol is
        /// null, and those early returns leave both cache flags true.
        /// </summary>
        private OptionChain INT_GetOptionChain(out bool saveToCache, out bool saveToRemoteCache, SymbolSelection selection, OptionsChainDownloadFlags flags = default(OptionsChainDownloadFlags), ChainDownloadProgressDelegate OnProgress = null, Guid? requestId = null)
        {
            saveToCache = true;
            saveToRemoteCache = true;

            if (selection == null || selection.OptionsData == null)
                return null;

            if (selection.OptionsData.IB_Symbol == null)
                return null;

            AdjustFTMIBFutures(selection);
            Logger.DFIB.DebugFormat("{0}: requesting option chain for IB symbol {1}", selection, selection.OptionsData.IB_Symbol);

            // True only when the panel's future chain mode for these arguments is 1; together with
            // flag2 it selects the futures-option contract-details route and the slow downloader.
            bool flag1 = OrderEntry.IBAccountParametersPanel.GetFutureChainMode(916, 962) == 1;

            // True for security types "IND" and "CFD" only.
            bool flag2 = selection.SecurityType.Equals("IND") || selection.SecurityType.Equals("CFD");
            // The fast route always returns from inside this block, so it never reads or writes
            // the daily cache.
            if (selection.OptionsData.ChainDownloadMode == OptionsChainDownloadMode.TWS_CONTRACT_DETAILS || flags.HasFlag(OptionsChainDownloadFlags.FORCE_FAST_DOWNLOAD))
            {
                Stopwatch watch = new Stopwatch();
                watch.Start();

                OptionChain result = null;
                try
                {
                    Logger.DFIB.DebugFormat("{0}: trying fast option chain download", selection);

                    if (flag2)
                    {
                        // For the VIX index, a copy is built with blank Currency, DataFeed,
                        // SecurityType and Symbol but the same exchange, futures and options data,
                        // and it is resolved through GetOptionChain with a null request id; if
                        // that gives null, the fallback below runs.
                        if (selection.Symbol.Equals("VIX") && selection.SecurityType.Equals("IND"))
                        {
                            SymbolSelection symbolSelection = new SymbolSelection()
                            {
                                BrokerCostsID = selection.BrokerCostsID,
                                BrokerOrderParameters = selection.BrokerOrderParameters,
                                Currency = "",
                                DataFeed = "",
                                Exchange = selection.Exchange,
                                FuturesData = selection.FuturesData,
                                OptionsData = selection.OptionsData,
                                PrimaryExchange = selection.PrimaryExchange,
                                SecurityType = "",
                                Symbol = ""
                            };
                            result = this.GetOptionChain(symbolSelection, flags, OnProgress, new Guid?());
                        }
                        else if (flag1)
                        {
                            Logger.DFIB.DebugFormat("Requesting contract details for Symbol {0}", selection);

                            if (OnProgress != null)
                                OnProgress.Invoke(0, 1, "INFO: Requesting FOP contract details", null, requestId);

                            // Asks for non-expired futures options matching the selection's
                            // symbol, exchange, currency, multiplier and trading class.
                            Contract contract = new Contract()
                            {
                                Currency = selection.Currency,
                                Exchange = selection.Exchange,
                                IncludeExpired = false,
                                Multiplier = selection.Multiplier,
                                PrimaryExch = selection.PrimaryExchange,
                                SecType = "FOP",
                                Symbol = selection.Symbol,
                                TradingClass = selection.TradingClass
                            };
                            ContractDetailsRequest request = new ContractDetailsRequest()
                            {
                                Contract = contract,
                                RequestType = ContractDetailsRequestType.FUTURES_CHAIN
                            };

                            // The request is stored under its RequestId before it is queued; if
                            // Wait returns false the method returns null straight away, skipping
                            // the ultrafast fallback, though the finally block still logs the
                            // timing.
                            this.m_detailsRequests.TryAdd(request.RequestId, request);
                            this.m_futuresChainRequests.Enqueue(request);

                            if (!request.Wait(null))
                            {
                                Logger.DFIB.DebugFormat("No results obtained for futures chain : {0}", selection);
                                return null;
                            }

                            // Contracts is read while holding the request's Locker.
                            lock (request.Locker)
                            {
                                Logger.DFIB.DebugFormat("Results obtained conversion to OptionChain : {0}", selection);

                                // With no contracts, result stays null and the generic fallback
                                // below runs instead.
                                if (request.Contracts != null && request.Contracts.Count > 0)
                                {
                                    // A chain merged from futures-option contracts is not saved to
                                    // the local cache.
                                    saveToCache = false;
                                    result = new OptionChain();

                                    foreach (ContractDetails details in request.Contracts)
                                    {
                                        if (details == null)
                                            continue;

                                        Contract contractRequest = details.Contract;
                                        // Each returned contract is expanded into its own chain,
                                        // and the non-null elements of all of them are added to
                                        // one combined chain.
                                        OptionChain optionChain = INT_GetOptionChain_ULTRAFAST(selection, contractRequest, false, OnProgress, requestId);
                                        List<OptionChainElement> elementsAsList;
                                        if (optionChain != null && (elementsAsList = optionChain.GetElementsAsList()) != null)
                                        {
                                            foreach (OptionChainElement elementToAdd in elementsAsList)
                                            {
                                                if (elementToAdd != null)
                                                    result.Add(elementToAdd);
                                            }
                                        }
                                    }

                                    Logger.DFIB.DebugFormat("Empty results for futures chain retrieval; concerned symbol is {0}", selection);

                                    if (OnProgress != null)
                                        OnProgress.Invoke(1, 1, "INFO: Empty results for FOP contract results", null, requestId);

                                    // Runs once, after all per-contract elements have been merged.
                                    SetOptionsChainTicks(result);
                                }
                            }
                        }
                    }

                    // Reached when no earlier branch produced a chain: a security type other than
                    // IND or CFD, flag1 false, a null VIX result or an empty contract list; this
                    // chain is also kept out of the local cache.
                    if (result == null)
                    {
                        saveToCache = false;
                        result = this.INT_GetOptionChain_ULTRAFAST(selection, true, false, true, OnProgress, requestId);
                    }
                }
                catch (Exception e)
                {
                    // Any exception makes the fast route return null, and the finally block then
                    // logs an option count of 0.
                    Logger.DFIB.Error(e);
                    result = null;
                }
                finally
                {
                    watch.Stop();
                    Logger.DFIB.DebugFormat("Option chain for {0} downloaded in {1}ms (options: {2})", selection.Name, watch.ElapsedMilliseconds, result != null ? result.OptionsCount : 0);
                }

                return result;
            }

            bool isShownDownloadFromCBOE = flags.HasFlag(OptionsChainDownloadFlags.ShowCboeButton);
            bool isOnlyCloseOptionDownload = flags.HasFlag(OptionsChainDownloadFlags.IsOnlyCloseOptionDownload);
            bool useRemoteCache = flags.HasFlag(OptionsChainDownloadFlags.UseRemoteCache);
            // The finally block saves the chain only when id is set, a chain exists and it did not
            // come from the daily cache.
            string id = String.Empty;
            OptionChain dailyChain = null;
            bool loadedFromDailyCache = false;

            try
            {
                id = selection.SecurityID.ToString();

                // Setting ShowCboeButton bypasses the daily cache. A cache hit returns at once
                // with saveToCache false, and loadedFromDailyCache stops the finally block from
                // saving it again.
                if (!isShownDownloadFromCBOE)
                {
                    dailyChain = GetDailyDownloadedOptionsChain(id);
                    if (dailyChain != null)
                    {
                        loadedFromDailyCache = true;
                        saveToCache = false;
                        return dailyChain;
                    }
                }

                // The slow downloader is used only when both flags hold; the mixed one also
                // receives useRemoteCache and may clear saveToRemoteCache through its ref
                // parameter.
                if (flag2 && flag1)
                    dailyChain = INT_GetOptionChain_SLOW(ref saveToCache, selection, isShownDownloadFromCBOE, isOnlyCloseOptionDownload, OnProgress, requestId);
                else
                    dailyChain = INT_GetOptionChain_MIXED(ref saveToCache, ref saveToRemoteCache, selection, isShownDownloadFromCBOE, isOnlyCloseOptionDownload, useRemoteCache, OnProgress, requestId);
            }
            catch (Exception e)
            {
                Logger.DFIB.Error(e);
                // Clearing id and the chain makes sure nothing is saved to the daily cache after a
                // failure.
                id = string.Empty;
                dailyChain = null;
            }
            finally
            {
                if (!string.IsNullOrEmpty(id) && dailyChain != null && !loadedFromDailyCache)
                {
                    // Open interest is loaded into the chain before it is written to the daily
                    // cache.
                    DataFeed.OpenInterest.LoadOpenInterest(selection, dailyChain);
                    this.SaveDailyDownloadedOptionsChain(id, dailyChain);
                }
            }

            // Null when the download failed or an exception was caught.
            return dailyChain;
        }
    }
}
