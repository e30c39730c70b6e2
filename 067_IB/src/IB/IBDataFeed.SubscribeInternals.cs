/*
 * Sets up market-data and depth subscriptions for a symbol and hands incoming ticks to listeners.
 * INT_Subscribe registers an empty placeholder Tick in m_quotes and resolves a Contract, possibly
 * rewriting its exchange fields. It then queues market-data and option-calc requests on
 * m_clientSender and, when no min-tick data is cached, a contract-details request.
 * INT_SubscribeMarketDepth does the same for a depth book kept in m_SymbolMarketDepths. NotifyTick
 * sends ticks with a nonzero price or volume to FireOnNewQuote, which copies and releases them
 * before raising handlers; other ticks are counted under a lock.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using IB.Resources;
using zalneBex;
using calneVo;
using DataFeed;
using IBApi;
using OrderEntry;

namespace IB
{
    public partial class IBDataFeed
        : IDataFeed,
          EWrapper
    {
        #region Public methods

        /// <summary>
        /// TryAdd keeps an existing entry, so a repeated id leaves the earlier Tick in m_quotes.
        /// When tickByTickId is positive, one Tick instance is stored under both ids, and
        /// m_tbtSubscriptionMap maps the tick-by-tick id back to id, overwriting any earlier
        /// mapping.
        /// </summary>
        void INT_Subscribe(SymbolSelection selection, int id, int tickByTickId)
        {
            Tick? tick = null;

            try
            {
                tick = new Tick(selection, 0, DateTime.MinValue, 0, 0, 0, 0, 0);
                m_quotes.TryAdd(id, tick);
                if (tickByTickId > 0)
                {
                    m_quotes.TryAdd(tickByTickId, tick);
                    m_tbtSubscriptionMap.AddOrUpdate(tickByTickId, id, (key, oldId) => id);
                }
            }
            catch (Exception ex)
            {
                // A failure here is only logged; the method still resolves the contract and queues
                // the requests.
                zalneBex.Logger.DFIB.Error(ex);
            }

            Contract? contract = null;

            // GetContract is called again with the same arguments until it yields a contract, so
            // the method blocks here until then.
            while (contract == null)
            {
                contract = GetContract(selection, false);
            }

            // For a contract whose security type and currency match the looked-up values, the
            // non-empty Exchange and PrimaryExch values minus "CME" are collected. If exactly one
            // name remains, the contract is sent as Exchange "CME" with that name as PrimaryExch.
            // Example: "SMART"/"CME" gives {"SMART"}, so CME/SMART is sent; "CME"/empty gives an
            // empty set, so nothing changes.
            if (contract.SecType == ctlBookSettings.DecryptString(4, 1650087715, null) && contract.Currency == OptionChainSelectionSnapshot.DecodeTypeString(typeof(OpenPositionMerger), 838804164, '\u0089', 4))
            {
                HashSet<string> primaryExchanges = new HashSet<string>();
                if (!string.IsNullOrEmpty(contract.Exchange))
                {
                    primaryExchanges.Add(contract.Exchange);
                }
                if (!string.IsNullOrEmpty(contract.PrimaryExch))
                {
                    primaryExchanges.Add(contract.PrimaryExch);
                }
                primaryExchanges.Remove("CME");

                if (primaryExchanges.Count == 1)
                {
                    string firstPrimExchange = primaryExchanges.First();
                    zalneBex.Logger.DFIB.DebugFormat("Для подписки задаём биржу CME и первичную биржу ", contract.Exchange ?? string.Empty, contract.PrimaryExch ?? string.Empty, firstPrimExchange ?? string.Empty);
                    contract.Exchange = "CME";
                    contract.PrimaryExch = firstPrimExchange;
                }
            }

            // Trimming and upper-casing make " abc " and "ABC" compare the same against the
            // looked-up types.
            string secType = selection.SecurityType.Trim().ToUpper();
            string genericTickList = OptionChainSelectionSnapshot.DecodeTypeString(typeof(NoticeForm.StaticGuard), 838804189, 'Ú', 7);

            // Extra generic tick types are appended only when the security type is neither of the
            // two looked-up values.
            if (secType != ctlBookSettings.DecryptString(7, 1650087712, null) && secType != ChartOrderForm.DecodeResourceString(null, 32552484, 1, 2L))
            {
                genericTickList = genericTickList + ItemGridControl.ReadResourceName(1, ':', 2125341658, 9L);
            }

            zalneBex.Logger.DFIB.DebugFormat(ProgressForm.DecodeString(13L, 6, 1883872094), id, ContractToString(contract, false, true));

            if (this.m_clientSender != null)
            {
                // With no sender, no request goes out, but the placeholder Tick stays registered.
                this.m_clientSender.EnqueueMarketData(id, contract, genericTickList, false, false, null);
            }

            if (tickByTickId > 0)
            {
                if (this.m_clientSender != null)
                {
                    // The tick-by-tick id carries a second request for the same contract with
                    // "Last".
                    this.m_clientSender.EnqueueOptionCalc(tickByTickId, contract, "Last", 0, false);
                }
            }

            // For these security types the method ends here, so no min-tick lookup is queued.
            if (secType == ctlBookSettings.DecryptString(4, 1650087715, null) || secType == ChartOrderForm.DecodeResourceString(null, 32552483, 6, 2L))
            {
                return;
            }

            string cacheKey = GetTickCacheKey(selection);
            MinTickData? minTickData;
            // A miss and a cached null both lead to the details request below.
            if (!m_ticksCache.TryGetValue(cacheKey, out minTickData))
            {
                minTickData = null;
            }

            if (minTickData == null)
            {

                // The request is indexed by its RequestId in m_detailsRequests and also queued in
                // m_ticksChainRequests with type TICKS.
                ContractDetailsRequest request = new ContractDetailsRequest
                {
                    Contract = contract,
                    Symbol = selection,
                    RequestType = ContractDetailsRequestType.TICKS
                };
                m_detailsRequests.TryAdd(request.RequestId, request);
                m_ticksChainRequests.Enqueue(request);
            }
        }

        /// <summary>
        /// AddOrUpdate keeps an existing MarketDepth for a repeated id, so the new one and its
        /// numRows are discarded.
        /// </summary>
        void INT_SubscribeMarketDepth(SymbolSelection Selection, int id, int numRows)
        {
            MarketDepth marketDepth = new MarketDepth(Selection, numRows);
            this.m_SymbolMarketDepths.AddOrUpdate(id, marketDepth, (key, depth) => depth);

            var contract = GetContract(Selection, false);

            while (contract == null)
            {
                contract = GetContract(Selection, false);
            }

            contract.ConId = 0;

            // Same exchange rewrite as in INT_Subscribe, but without logging.
            if (contract.SecType == ctlBookSettings.DecryptString(2, 1650087717, null) && contract.Currency == OptionChainSelectionSnapshot.DecodeTypeString(typeof(ProgressForm.ProgressUpdateState), 838804168, '\u0083', 8))
            {
                //Формируем множество для первичных бирж
                HashSet<string> primaryExchanges = new HashSet<string>();
                if (!string.IsNullOrEmpty(contract.Exchange))
                {
                    primaryExchanges.Add(contract.Exchange);
                }
                if (!string.IsNullOrEmpty(contract.PrimaryExch))
                {
                    primaryExchanges.Add(contract.PrimaryExch);
                }
                primaryExchanges.Remove("CME");

                //Берём первичные биржи и пробуем на них подписаться
                if (primaryExchanges.Count == 1)
                {
                    string firstPrimExchange = primaryExchanges.First();
                    contract.Exchange = "CME";
                    contract.PrimaryExch = firstPrimExchange;
                }
            }

            // Without a sender, the depth book is still registered in m_SymbolMarketDepths.
            if (this.m_clientSender == null) { return; }
            this.m_clientSender.EnqueueMarketDepth(id, contract, numRows, false, null);
        }


        /// <summary>
        /// The incoming tick is released to ObjectFactory right after copying, so callers must not
        /// use it after this call. Handlers receive only the copy. A multi-leg copy goes to the
        /// multi-leg handler and is released after it returns. A plain copy also goes to
        /// TickCache.ProcessTick and is not released here. Any exception is logged.
        /// </summary>
        void FireOnNewQuote(Tick tick)
        {
            try
            {
                if (tick == null) return;
                if (tick is MultiLegTick tick1)
                {
                    MultiLegTick tick2 = new MultiLegTick(tick1);
                    ObjectFactory<Tick>.Release(tick1);
                    if (this.RealTimeNotifications.Value)
                    {
                        // Reading the delegate into a local first means a concurrent unsubscribe
                        // cannot null it between the check and the call.
                        NewMultiLegQuoteHandler? handler = this.newMultiLegQuoteHandler;
                        handler?.Invoke(tick2);
                    }
                    ObjectFactory<MultiLegTick>.Release(tick2);
                    return;
                }
                Tick args = new Tick(tick);
                ObjectFactory<Tick>.Release(tick);
                if (this.RealTimeNotifications.Value)
                {
                    NewQuoteHandler? handler = this.newQuoteHandler;
                    handler?.Invoke(args);
                }
                TickCache.ProcessTick(args);

            }
            catch (Exception err)
            {
                Logger.DFIB.Error(err);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void NotifyTick(Tick? currentTick)
        {
            if (currentTick == null) return;
            // A tick is fired at once when price or trade volume exceeds double.Epsilon in size.
            // For example, Price 0 and TradeVolume 0 go to the counter, while Price 101.5 fires.
            if (Math.Abs(currentTick.Price) > double.Epsilon || Math.Abs(currentTick.TradeVolume) > double.Epsilon)
            {
                this.FireOnNewQuote(currentTick);
                return;
            }
            // Other ticks are counted in m_ticksToNotify: a first sighting stores 1 and each
            // repeat adds 1. lockTaken ensures Exit runs only if Enter succeeded.
            object locker = this.m_ticksToNotifyLocker;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(locker, ref lockTaken);
                this.m_ticksToNotify.AddOrUpdate(currentTick, 1, (notifiedTick, count) => count + 1);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(locker);
                }
            }
        }
        #endregion
    }
}
