/*
 * Builds an option chain for the selected underlying, either from the cache file or by querying
 * TWS for contract details. On a cache miss it registers a ContractDetailsRequest in
 * m_detailsRequests and queues it on m_optionsChainRequests, then polls the request's Started and
 * Completed flags until the contracts have arrived. Under the request's Locker, each returned
 * contract is filtered by trading class and turned into an OptionChainElement with a local-time
 * expiry, a scaled strike, a series and a symbol sized to the contract. Both the cached and the
 * fresh chain pass through SetOptionsChainTicks before being returned.
 */
using System;
using System.Globalization;
using System.Threading;
using DataFeed;
using ChainDownloadProgressDelegate = DataFeed.ChainDownloadProgressDelegate;
using System.Xml.Serialization;
using System.Text;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using zalneBex;
using IBApi;
using IB.Resources;

namespace IB
{
    // ReSharper disable once InconsistentNaming
    /// <summary>
    /// behaves as interface between native IB TWS API and the application
    /// </summary>
    public partial class IBDataFeed : DataFeed.IDataFeed, EWrapper
    {
        /// <summary>
        /// Returns null when the selection, its OptionsData or its IB_Symbol is null, or when
        /// EXIT_THREADS is set while waiting for the request to start. saveToCache is only ever set
        /// to false, on a cache hit, and otherwise stays as the caller passed it.
        /// </summary>
        private OptionChain INT_GetOptionChain_SLOW(ref bool saveToCache
            , DataFeed.SymbolSelection selection
            , bool ignoreCache = false
            , bool advancedSearch = false
            , ChainDownloadProgressDelegate OnProgress = null
            , Guid? requestId = null
            )
        {
            if (selection == null) return null;
            if (selection.OptionsData == null) return null;
            if (selection.OptionsData.IB_Symbol == null) return null;
            ApplySymbolTransformations(selection.OptionsData.IB_Symbol);
            // An exchange of "N/A" in any letter case is stored back as an empty string, so
            // GetContract below sees no exchange rather than that text.
            if (string.Equals(selection.OptionsData.IB_Symbol.Exchange, "N/A", StringComparison.OrdinalIgnoreCase)) selection.OptionsData.IB_Symbol.Exchange = string.Empty;
            if (string.Equals(selection.OptionsData.IB_Symbol.PrimaryExchange, "N/A", StringComparison.OrdinalIgnoreCase)) selection.OptionsData.IB_Symbol.PrimaryExchange = string.Empty;

            OnProgress?.Invoke(0, 1, "Initialization. Wait...", null, requestId);
            string fileName = GetOptionsChainCacheFileName(selection, true);
            // The block runs at most once: break falls through to the download path, and a cache
            // hit returns from inside it.
            do // not a real loop, we aren't going to continue
            {
                if (ignoreCache) break;
                OptionChain cachedOptionsChain = GetCachedOptionsChain(selection, fileName);
                if (cachedOptionsChain == null) break;
                // A chain that came from the cache needn't be written back, so the caller is told
                // not to save.
                saveToCache = false;
                SetOptionsChainTicks(cachedOptionsChain);
                OnProgress?.Invoke(1, 1, $"Option chain loaded from cache ({cachedOptionsChain.OptionsCount})", null, requestId);
                return cachedOptionsChain;
            } while (false);

            OptionChain optionChain = new OptionChain();
            var marketIds = selection.OptionsData.MarketIDs;
            // The options' own market list takes precedence, and the selection's list is used when
            // it is null or empty.
            if (marketIds == null || marketIds.Count < 1) marketIds = selection.MarketIDs;

            // Expiries are keyed by the date parsed from the contract, so the local expiration is
            // computed once per distinct date rather than once per contract.
            ConcurrentDictionary<DateTime, DateTime> localExpiryByShortExpiry = new ConcurrentDictionary<DateTime, DateTime>();
            List<string> validTradingClasses = new List<string>();
            // Acts as an if: it runs once and breaks. For example "A; B;" splits into "A" and " B"
            // and is stored as "A" and "B". An empty list disables trading-class filtering.
            while (!string.IsNullOrEmpty(selection.OptionsData.IB_Symbol.TradingClass))
            {
                string[] splittedTradingClasses = selection.OptionsData.IB_Symbol.TradingClass.Split(new []{';'}, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < splittedTradingClasses.Length; j++)
                {
                    string tradingClass = splittedTradingClasses[j];
                    validTradingClasses.Add(tradingClass.Trim());
                }
                break;
            }

            // Expiry and right are cleared so the query is not narrowed to a single expiry or
            // call/put. Strike is set to double.MaxValue, the IB API's unset value for doubles.
            IBApi.Contract contract = GetContract(selection.OptionsData.IB_Symbol, false);
            contract.LastTradeDateOrContractMonth = null;
            contract.Right = null;
            contract.IncludeExpired = false;
            // When an exchange is given, the primary exchange is dropped from the query.
            if (!string.IsNullOrEmpty(contract.Exchange)) contract.PrimaryExch = null;
            contract.Strike = double.MaxValue;
            ContractDetailsRequest optionsChainDetailsRequest = new ContractDetailsRequest { Contract = contract };

            int requestId1 = optionsChainDetailsRequest.RequestId;
            // The request is registered under its id and queued for processing.
            m_detailsRequests.TryAdd(requestId1, optionsChainDetailsRequest);
            m_optionsChainRequests.Enqueue(optionsChainDetailsRequest);

            int waitTime = 50;
            OnProgress?.Invoke(0, 1, "Waiting for options chain data...", null, requestId);

            // Polls with a growing sleep of 50, 51, 52 ms and so on. This loop is left early with
            // null if EXIT_THREADS is raised.
            while (!optionsChainDetailsRequest.Started.Value)
            {
                if (EXIT_THREADS.Value)
                {
                    return null;
                }
                Thread.Sleep(waitTime++);
            }
            if (EXIT_THREADS.Value)
            {
                return null;
            }

            waitTime = 50;
            OnProgress?.Invoke(0, 1, "Waiting for data...", null, requestId);

            int allContractsCount = 0;
            // Progress is reported only when the downloaded contract count changes, not on every
            // poll.
            while (!optionsChainDetailsRequest.Completed.Value)
            {
                int contractsCount = optionsChainDetailsRequest.ContractsCount;
                if (contractsCount != allContractsCount)
                {
                    OnProgress?.Invoke(0, 1, $"Downloaded {contractsCount} option series", null, requestId);
                    allContractsCount = contractsCount;
                }
                Thread.Sleep(waitTime++);
            }
            // for StrikeMultiplier
            double localMultiplier = selection.OptionsData.IB_Symbol.StrikeMultiplier;
            // A zero StrikeMultiplier is treated as 1 so strikes are not zeroed.
            if (localMultiplier == 0) localMultiplier = 1;

            // Contracts is enumerated under the request's Locker so the collection isn't read
            // while it is being modified.
            lock (optionsChainDetailsRequest.Locker)
            {
                StringBuilder tag = new StringBuilder();
                foreach (ContractDetails contractDetails in optionsChainDetailsRequest.Contracts)
                {
                    if (contractDetails == null) continue;
                    IBApi.Contract contractDetailsContract = contractDetails.Contract;
                    if (contractDetailsContract == null) continue;
                    // Contracts without a trading class always pass. The others pass only if the
                    // list is empty or contains their class exactly, with case kept.
                    if (!string.IsNullOrEmpty(contractDetailsContract.TradingClass) && validTradingClasses.Count > 0 && !validTradingClasses.Contains(contractDetailsContract.TradingClass)) continue;

                    DataFeed.SymbolSelection acceptedSelectionItem = GetSymbolSelectionFromContract(contractDetailsContract, null, true);
                    if (acceptedSelectionItem == null) continue;
                    acceptedSelectionItem.PriceMagnifier = contractDetails.PriceMagnifier;
                    // A PriceMagnifier of zero is normalized to 1.
                    if (acceptedSelectionItem.PriceMagnifier == 0) acceptedSelectionItem.PriceMagnifier = 1;
                    acceptedSelectionItem.CategoryID = selection.OptionsData.IB_Symbol.CategoryID;

                    OptionChainElement optionChainItem = new OptionChainElement
                    {
                        Expiry = DateFromString(contractDetailsContract.LastTradeDateOrContractMonth, 1)
                    };
                    // An expiry that DateFromString cannot parse comes back as DateTime.MinValue,
                    // and that contract is logged and skipped.
                    if (optionChainItem.Expiry == DateTime.MinValue)
                    {
                        Logger.DFIB.Warn("Invalid option expiry: " + contractDetailsContract.LastTradeDateOrContractMonth);
                        continue;
                    }
                    if (!localExpiryByShortExpiry.TryGetValue(optionChainItem.Expiry, out DateTime localExpiry))
                    {
                        localExpiry = SymbolManagerConnector.Connection.GetLocalTimeZoneExpirationDateTime(marketIds, optionChainItem.Expiry);
                        localExpiryByShortExpiry.AddOrUpdate(optionChainItem.Expiry, localExpiry, (date, time) => time);
                    }
                    optionChainItem.Expiry = localExpiry;
                    // The chain's strike is scaled: 250 with a multiplier of 0.1 gives 25. The
                    // symbol keeps the unscaled strike (set further down).
                    optionChainItem.Strike = contractDetails.Contract.Strike * localMultiplier;
                    // A trading class starting with W in either case marks the series as weekly,
                    // and any other class, or none, as monthly.
                    optionChainItem.Series = (contractDetailsContract.TradingClass ?? string.Empty).ToUpper().StartsWith("W") ? OptionSeries.opmWeekly : OptionSeries.opmMonthly;

                    optionChainItem.Symbol = acceptedSelectionItem;
                    optionChainItem.Symbol.PointValue = selection.OptionsData.PointValue;
                    optionChainItem.Symbol.LotSize = selection.OptionsData.LotSize;

                    // some symbols have different contract size
                    double contractSize = optionChainItem.Symbol.PointValue * optionChainItem.Symbol.LotSize;

                    // Compares the configured size with IB's multiplier text. If PointValue 100
                    // and LotSize 1 give "100" while IB reports "10" for an OPT, then PointValue
                    // becomes 10/1 = 10. With PointValue 1 and LotSize 100, LotSize becomes 10/1 =
                    // 10 instead.
                    if (contractSize.ToString(CultureInfo.InvariantCulture) != contractDetailsContract.Multiplier
                        && acceptedSelectionItem.SecurityType == "OPT")
                    {
                        optionChainItem.Symbol.Multiplier = contractDetailsContract.Multiplier;
                        if (double.TryParse(contractDetailsContract.Multiplier, NumberStyles.Any, CultureInfo.InvariantCulture, out contractSize))
                        {
                            if (Math.Abs(optionChainItem.Symbol.PointValue - 1d) < double.Epsilon)
                            {
                                optionChainItem.Symbol.LotSize = contractSize / optionChainItem.Symbol.PointValue;
                            }
                            else
                            {
                                optionChainItem.Symbol.PointValue = contractSize / optionChainItem.Symbol.LotSize;
                            }
                        }
                    }
                    optionChainItem.Symbol.Strike = contractDetails.Contract.Strike;
                    // The name has the form w|m, strike, space, yyyyMMdd expiry, then " (class)"
                    // when there is one. It uses the scaled strike and the local expiry.
                    tag.Clear();
                    tag.Append(optionChainItem.Series == OptionSeries.opmWeekly ? "w" : "m");
                    tag.Append(optionChainItem.Strike.ToString(CultureInfo.InvariantCulture));
                    tag.Append(' ').Append(optionChainItem.Expiry.ToString("yyyyMMdd"));
                    if (!string.IsNullOrEmpty(contractDetailsContract.TradingClass))
                        tag.Append(" (").Append(contractDetailsContract.TradingClass).Append(')');
                    optionChainItem.Symbol.Name = tag.ToString();
                    optionChainItem.Symbol.TickID = selection.OptionsData.TickID;
                    optionChainItem.Symbol.BrokerCostsID = selection.OptionsData.BrokerCostsID;
                    // The currency from the contract is kept when positive, and otherwise the
                    // underlying's currency is used.
                    if (optionChainItem.Symbol.CurrencyID <= 0)
                        optionChainItem.Symbol.CurrencyID = selection.OptionsData.IB_Symbol.CurrencyID;

                    if (selection.OptionsMarketIDs != null)
                        optionChainItem.Symbol.MarketIDs = new List<int>(selection.OptionsMarketIDs);
                    optionChainItem.Symbol.ContractID = contractDetailsContract.ConId;
                    // The raw IB contract is kept in Tag alongside the converted symbol.
                    optionChainItem.Tag = contractDetailsContract;
                    optionChain.Add(optionChainItem);
                }
            }

            Logger.DFIB.DebugFormat("Optionchain contains {0} options", optionChain.OptionsCount.ToString());
            OnProgress?.Invoke(1, 1, "Ticks will be downloaded for ATM options set only...", null, requestId);
            // Ticks are set on the fresh chain the same way as on a cached one.
            SetOptionsChainTicks(optionChain);

            OnProgress?.Invoke(1, 1, $"{optionChain.OptionsCount} option series loaded", null, requestId);

            return optionChain;
        }
    }
}
