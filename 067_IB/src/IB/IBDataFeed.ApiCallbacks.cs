/*
 * Takes callbacks from the IB API client (EWrapper) and folds the useful ones into the feed's
 * shared state: contract lookups, head timestamps, market rules, single-position PnL and contracts
 * seen in completed orders. Most handlers catch and log any exception, so a failing callback does
 * not throw back into the API client. The decimal-size overloads convert sizes to double or int
 * and forward to same-named overloads, so both signatures share one path. GetContract builds an
 * API contract from a symbol selection, using the contract cached by ID when one exists and
 * otherwise assembling one from the selection's fields.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using IBApi;
using OrderEntry;

namespace IB
{
    public partial class IBDataFeed : DataFeed.IDataFeed, EWrapper
    {
        /// <summary>
        /// Matches symbol samples to the pending details request stored under reqId. Every usable
        /// sample up to and including the first match is cached, but only that first match is added
        /// to the request's Contracts list.
        /// </summary>
        public void symbolSamples(int reqId, ContractDescription[] contractDescriptions)
        {
            try
            {
                // An unknown or null request is logged and dropped. TryGetValue does not remove
                // the entry from m_detailsRequests.
                if (!m_detailsRequests.TryGetValue(reqId, out ContractDetailsRequest c))
                {
                    zalneBex.Logger.DFIB.DebugFormat("symbolSamples: Failed --> requestId: ", reqId.ToString());
                    return;
                }
                else if (c is null)
                {
                    zalneBex.Logger.DFIB.DebugFormat("symbolSamples: Failed --> requestId: ", reqId.ToString());
                    return;
                }

                if (contractDescriptions is not null)
                    foreach (ContractDescription entry in contractDescriptions)
                    {
                        if (entry is null) continue;

                        else if (entry.Contract is null) continue;
                        else if ((entry.Contract.ConId <= 0)) continue;

                        // Caching runs before the match filters, so samples for other symbols
                        // still fill the ID cache and the broker contract map.
                        SaveToContractIdCache(ContractToString(entry.Contract, false, false), entry.Contract.ConId, GetContractExpiryDate(entry.Contract));

                        // The update delegate returns the existing value, so the first contract
                        // stored for a ConId is kept and later samples never replace it.
                        _ = m_contractsFromBroker.AddOrUpdate(entry.Contract.ConId, entry.Contract, (_, existing) => existing);

                        if (entry.Contract.Symbol != c.Contract.Symbol) continue;

                        else if (!string.IsNullOrEmpty(entry.Contract.SecType) && entry.Contract.SecType != c.Contract.SecType) continue;

                        // An exchange mismatch is still accepted when the sample's exchange equals
                        // the request's primary exchange. With request Exchange SMART and
                        // PrimaryExch NASDAQ, a sample on NASDAQ passes, and a sample with an
                        // empty exchange also passes.
                        if (!string.IsNullOrEmpty(entry.Contract.Exchange) && entry.Contract.Exchange != c.Contract.Exchange)
                            if (entry.Contract.Exchange != c.Contract.PrimaryExch) continue;

                        // A sample with an empty currency counts as a match.
                        if (!string.IsNullOrEmpty(entry.Contract.Currency))
                            if (entry.Contract.Currency != c.Contract.Currency) continue;

                        // Only Contract is set on the new ContractDetails; every other field keeps
                        // its default.
                        IBApi.ContractDetails contractDetails = new();
                        contractDetails.Contract = entry.Contract;

                        lock (c.Locker)
                        {
                            c.Contracts.Add(contractDetails);
                        }

                        // Stops at the first match, so samples after it are neither cached nor
                        // added.
                        break;
                    }

                // When nothing matched, a copy of the request is added with
                // ForceReqContractDetails set. A request that is already forced does not add
                // another, so this fallback happens once per chain. TryAdd leaves an existing
                // entry under the same ID untouched.
                if (c.Contracts is null || c.Contracts.Count < 1)
                {
                    if (!c.ForceReqContractDetails)
                    {
                        ContractDetailsRequest temp = new ContractDetailsRequest(c) { ForceReqContractDetails = true };
                        _ = m_detailsRequests.TryAdd(temp.RequestId, temp);
                    }
                }


                // Completed is set whether or not a match was found, so Completed alone does not
                // mean Contracts holds anything.
                c.Completed.Value = true;
            }
            catch (Exception e) { zalneBex.Logger.DFIB.Error(e); }
        }
        /// <summary>
        /// These EWrapper callbacks have empty bodies, and the data they deliver is discarded.
        /// </summary>
        public void tickNews(int tickerId, long timeStamp, string providerCode, string articleId, string headline, string extraData) { }
        public void smartComponents(int reqId, Dictionary<int, KeyValuePair<string, char>> theMap) { }
        public void newsArticle(int requestId, int articleType, string articleText) { }
        public void newsProviders(NewsProvider[] newsProviders) { }
        public void historicalNews(int requestId, string time, string providerCode, string articleId, string headline) { }
        public void historicalNewsEnd(int requestId, bool hasMore) { }
        /// <summary>
        /// Records the earliest data timestamp for a history request, keyed by reqId.
        /// </summary>
        public void headTimestamp(int reqId, string headTimestamp)
        {
            try
            {
                // An empty timestamp stores DateTime.MaxValue and overwrites any earlier value for
                // reqId, unlike the parsed path below.
                if (System.String.IsNullOrEmpty(headTimestamp))
                {
                    _ = historyHeadTimeStamp.AddOrUpdate(reqId, DateTime.MaxValue, delegate { return DateTime.MaxValue; });
                    return;
                }

                // A parsed value, DateTime.MinValue included, is stored only if reqId has no entry
                // yet; an existing entry is kept.
                DateTime t = DateFromString(headTimestamp, 1);
                if (t == DateTime.MinValue)
                    _ = historyHeadTimeStamp.AddOrUpdate(reqId, t, (_, existing) => existing);

                else
                    _ = historyHeadTimeStamp.AddOrUpdate(reqId, t, (_, existing) => existing);
            }
            catch (Exception e) { zalneBex.Logger.DFIB.Error(e); }
        }
        public void histogramData(int reqId, HistogramEntry[] data)
        { }
        /// <summary>
        /// Stores a market rule's price increments sorted by LowEdge from high to low, replacing
        /// any earlier table for the ID. Increments with LowEdge 0, 1 and 1000 are stored as 1000,
        /// 1, 0. A null or empty array leaves the previous table as it was.
        /// </summary>
        public void marketRule(int marketRuleId, PriceIncrement[] priceIncrements)
        {
            try
            {
                if (priceIncrements is null) return;
                else if (priceIncrements.Length <= 0) return;


                PriceIncrement[] v = priceIncrements.OrderByDescending((v) => v.LowEdge).ToArray();
                _ = m_marketRules.AddOrUpdate(marketRuleId, v, delegate { return v; });
            }
            catch (Exception e) { zalneBex.Logger.DFIB.Error(e); }
        }
        public void pnl(int reqId, double dailyPnL, double unrealizedPnL, double realizedPnL) { }
        /// <summary>
        /// Packs the values into a Measurements object, using its fields as carriers: Level holds
        /// reqId, Count pos, Weight daily, Depth unrealized, Height realized and Scale value. The
        /// object is then enqueued on m_pnlDataToNotify, and this callback does nothing else.
        /// </summary>
        public void pnlSingle(int reqId, int pos, double dailyPnL, double unrealizedPnL, double realizedPnL, double value)
        {
            try { m_pnlDataToNotify.Enqueue(new Measurements { Level = reqId, Count = pos, Weight = dailyPnL, Depth = unrealizedPnL, Height = realizedPnL, Scale = value }); }
            catch (Exception s) { zalneBex.Logger.DFIB.Error(s); }
        }
        public void orderBound(long orderId, int apiClientId, int apiOrderId) { }
        /// <summary>
        /// Records the contract of a completed order when it has a positive ConId. An entry already
        /// cached under that ConId is kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void completedOrder(Contract contract, Order order, OrderState orderState)
        {
            try
            {
                if (contract is null) return;
                if (contract.ConId <= 0) return;
                _ = m_contractsFromBroker.AddOrUpdate(contract.ConId, contract, (_, existing) => existing);
            }
            catch (Exception e) { zalneBex.Logger.DFIB.Error(e); }
        }
        public void completedOrdersEnd() { }
        public void tickOptionComputation(int tickerId, int field, int tickAttrib, double impliedVolatility, double delta, double optPrice, double pvDividend, double gamma, double vega, double theta, double undPrice)
        { }
        /// <summary>
        /// Converts the decimal position with DecimalToDouble, passing NaN as the second argument,
        /// and forwards it to the double overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public void updatePortfolio(Contract contract, decimal position, double marketPrice, double marketValue, double averageCost, double unrealizedPNL, double realizedPNL, string accountName)
        {
            try { updatePortfolio(contract, DecimalToDouble(position, double.NaN), marketPrice, marketValue, averageCost, unrealizedPNL, realizedPNL, accountName); }
            catch (Exception err) { zalneBex.Logger.DFIB.Error(err); }
        }
        /// <summary>
        /// Converts filled and remaining with DecimalToDouble, passing NaN as the second argument,
        /// and forwards them to the double overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public void orderStatus(int orderId, string status, decimal filled, decimal remaining, double avgFillPrice, int permId, int parentId, double lastFillPrice, int clientId, string whyHeld, double mktCapPrice)
        {
            try { orderStatus(orderId, status, DecimalToDouble(filled, double.NaN), DecimalToDouble(remaining, double.NaN), avgFillPrice, permId, parentId, lastFillPrice, clientId, whyHeld, mktCapPrice); }
            catch (Exception err) { zalneBex.Logger.DFIB.Error(err); }
        }
        /// <summary>
        /// Routes level-1 depth into the L2 handler with an empty market maker and isSmartDepth
        /// false, after converting size to int.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public void updateMktDepth(int tickerId, int position, int operation, int side, double price, decimal size)
        {
            try { updateMktDepthL2(tickerId, position, string.Empty, operation, side, price, DecimalToInt(size), false); }
            catch (Exception err) { zalneBex.Logger.DFIB.Error(err); }
        }
        /// <summary>
        /// Converts size to int so that decimal-size L2 updates reach the int overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public void updateMktDepthL2(int tickerId, int position, string marketMaker, int operation, int side, double price, decimal size, bool isSmartDepth)
        {
            try { updateMktDepthL2(tickerId, position, marketMaker, operation, side, price, DecimalToInt(size), isSmartDepth); }
            catch (Exception err) { zalneBex.Logger.DFIB.Error(err); }
        }
        /// <summary>
        /// Converts the decimal position to double with NaN as the second argument before
        /// forwarding.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public void position(string account, Contract contract, decimal pos, double avgCost)
        {
            try { position(account, contract, DecimalToDouble(pos, double.NaN), avgCost); }
            catch (Exception err) { zalneBex.Logger.DFIB.Error(err); }
        }
        /// <summary>
        /// Converts the decimal position to double in the same way as position before forwarding.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public void positionMulti(int requestId, string account, string modelCode, Contract contract, decimal pos, double avgCost)
        {
            try { positionMulti(requestId, account, modelCode, contract, DecimalToDouble(pos, double.NaN), avgCost); }
            catch (Exception s) { zalneBex.Logger.DFIB.Error(s); }
        }
        /// <summary>
        /// Converts pos with DecimalToInt so the update reaches the int overload, which enqueues
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public void pnlSingle(int reqId, decimal pos, double dailyPnL, double unrealizedPnL, double realizedPnL, double value)
        {
            try { pnlSingle(reqId, DecimalToInt(pos), dailyPnL, unrealizedPnL, realizedPnL, value); }
            catch (Exception err) { zalneBex.Logger.DFIB.Error(err); }
        }
        public void wshMetaData(int reqId, string dataJson) { }
        public void wshEventData(int reqId, string dataJson) { }
        public void historicalSchedule(int reqId, string startDateTime, string endDateTime, string timeZone, HistoricalSession[] sessions)
        {}
        public void userInfo(int reqId, string whiteBrandingId) { }
        public void currentTimeInMillis(long timeInMillis)
        {}
        /// <summary>
        /// The protobuf variants of these callbacks are empty, so messages arriving through them
        /// are discarded.
        /// </summary>
        public void orderStatusProtoBuf(IBApi.protobuf.OrderStatus orderStatusProto)
        {}
        public void openOrderProtoBuf(IBApi.protobuf.OpenOrder openOrderProto)
        {}
        public void openOrdersEndProtoBuf(IBApi.protobuf.OpenOrdersEnd openOrdersEndProto)
        {}
        public void errorProtoBuf(IBApi.protobuf.ErrorMessage errorMessageProto)
        {}
        public void execDetailsProtoBuf(IBApi.protobuf.ExecutionDetails executionDetailsProto)
        {}
        public void execDetailsEndProtoBuf(IBApi.protobuf.ExecutionDetailsEnd executionDetailsEndProto)
        {}



        /// <summary>
        /// Ignores a null selection and otherwise hands it to ApplySymbolTransformations.
        /// </summary>
        internal static void AdjustFTMIBFutures(DataFeed.SymbolSelection selection)
        {
            if (selection is null) return;
            
            ApplySymbolTransformations(selection);
        }
        /// <summary>
        /// Two paths lead to a contract. A positive ContractID found in m_contractsFromBroker uses
        /// the cached contract. Otherwise the contract is built from the transformed selection. A
        /// null selection gives null.
        /// </summary>
        internal static IBApi.Contract GetContract(DataFeed.SymbolSelection Selection, bool avoidSmartExchange = false)
        {
            if (Selection is null) return null;

            IBApi.Contract C = null;
            if (Selection.ContractID > 0)
                if (m_contractsFromBroker.TryGetValue(Selection.ContractID, out C) && C is not null)
                {
                    // The default exchange is written into the cached instance before CreateCopy
                    // runs, so the filled-in exchange stays in m_contractsFromBroker for later
                    // calls.
                    if (string.IsNullOrEmpty(C.Exchange) && string.IsNullOrEmpty(C.PrimaryExch))
                    {
                        // The selection's own exchange is used unless it is empty or equals the
                        // cached string; in those two cases the decoded default is used instead.
                        if (string.IsNullOrEmpty(Selection.Exchange) || Selection.Exchange == SerializationSupport.GetCachedString(8, null, 1076821408))
                            C.Exchange = ProgressForm.DecodeString(5L, 6, 1883873010);
                        else
                            C.Exchange = Selection.Exchange;
                    }

                    // PostProcessSymbolToContract works on the result of CreateCopy rather than on
                    // the cached instance.
                    C = CreateCopy(C);
                    // If CreateCopy returns null, execution falls through to building the contract
                    // from the selection.
                    if (!(C is null))
                    {
                        PostProcessSymbolToContract(Selection, ref C, avoidSmartExchange);
                        return C;
                    }
                }

            // The transformations run before any fields are read, so the built contract reflects
            // the transformed selection. The cached-ID path never calls this.
            ApplySymbolTransformations(Selection);

            // Null exchange fields become empty strings. LocalSymbol is empty and IncludeExpired
            // is false, so expired contracts are not requested.
            Contract thisContract = new()
            {
                Exchange = Selection.Exchange ?? string.Empty,
                PrimaryExch = Selection.PrimaryExchange ?? string.Empty,
                Symbol = Selection.Symbol,
                SecType = Selection.SecurityType,
                LastTradeDateOrContractMonth = Selection.strExpiry,
                Strike = Selection.Strike,
                Right = Selection.Right,
                Multiplier = Selection.Multiplier,
                Currency = Selection.Currency,
                LocalSymbol = string.Empty,
                IncludeExpired = false,
                TradingClass = Selection.TradingClass
            };
            // Both paths end in PostProcessSymbolToContract with the same avoidSmartExchange flag.
            PostProcessSymbolToContract(Selection, ref thisContract, avoidSmartExchange);
            return thisContract;
        }
    }
}
