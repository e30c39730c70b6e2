/*
 * Answers order-entry queries for the IB feed: tick size lookup, pending-order lookup, margin
 * previews and a few connection callbacks. GetMinTick resolves a tick size from cached per-symbol
 * data and the stored market rules, falling back to the symbol's own value. GetPendingOrders
 * merges the symbol's pending orders with orders behind multi-leg requests whose legs match the
 * symbol. GetMargins places a what-if order and polls m_marginsRequests until a matching entry is
 * filled in or ten seconds pass. nextValidId seeds m_OrderID, which GetMargins draws request ids
 * from.
 */
#region Imports

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using DataFeed;
using calneVo;
using System.Runtime.CompilerServices;
using zalneBex;
using IBApi;
using OrderEntry;
using System.Windows.Forms;
using DevComponents.DotNetBar;

#endregion

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        #region Public

        #region DOM

        /// <summary>
        /// Returns the proper MinTick for the IB book
        /// </summary>
        public double GetMinTick(SymbolSelection symbol, double price)
        {
            string key = null;
            MinTickData data = null;

            if (!MarketOrderForm.IsValidPriceValue(price, 627, 539))
                return 0.001;

            if (symbol == null)
                return 0.001;

            // Called before the cache key is derived, so the key is built from the symbol as it
            // stands after this call.
            AdjustFTMIBFutures(symbol);

            key = GetTickCacheKey(symbol);

            // Without cached data or rule ids, the symbol's own tick size is used instead.
            if (!m_ticksCache.TryGetValue(key, out data) || data == null || data.RulesID == null)
                return symbol.GetMinTick(price);

            foreach (int id in data.RulesID)
            {
                if (!m_marketRules.TryGetValue(id, out var rules))
                    continue;

                if (rules == null || rules.Length == 0)
                    continue;

                PriceIncrement[] increments = rules;
                // Within a rule list, the first entry in array order whose low edge is strictly
                // below the price wins. With entries (0, 0.01) and (5, 0.05) and price 10, the
                // first entry already matches, so 0.01 times the magnifier is returned. A price
                // equal to a low edge does not match that entry.
                for (int i = 0; i < increments.Length; ++i)
                {
                    PriceIncrement rule = increments[i];
                    if (rule == null)
                        continue;

                    if (!(rule.LowEdge < price))
                        continue;

                    return (rule.Increment * data.PriceMagnifier);
                }
            }

            return symbol.GetMinTick(price);
        }

        #endregion

        #region Pending Orders

        public SingleRealMarketOrder GetSingleRealMarketOrderFromID(Guid OrderID)
        {
            // Iterates over a copy of the map, and returns the first order whose ID matches. Null
            // entries never match, and null is returned when nothing matches.
            foreach (var item in new Dictionary<int, SingleRealMarketOrder>(m_orderMap))
            {
                if (item.Value?.ID != OrderID)
                    continue;

                return item.Value;
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<SingleRealMarketOrder> GetPendingOrders(SymbolSelection symbol)
        {
            // A null symbol yields null, while any other symbol yields a list, possibly empty.
            if (symbol == null)
                return null;

            List<SingleRealMarketOrder> orders = SingleRealMarketOrder.GetPendingOrdersForSymbol(symbol);
            if (orders == null)
                orders = new List<SingleRealMarketOrder>();

            foreach (var kvp in m_orderRequests)
            {
                // Only multi-leg requests with a leg map are considered. The order is found in
                // m_orderMap under the same key as its request.
                if (!(kvp.Value is MultiLegOrderRequest request) || request?.MultiLeg == null)
                    continue;

                foreach (var pair in request.MultiLeg)
                {
                    if (SymbolSelectionFile.CompareSymbolSelections(symbol, pair.Key, 242, 226) != 0)
                        continue;

                    if (!MarketOrderForm.IsValidPriceValue(pair.Value, 517, 621))
                        continue;

                    if (!m_orderMap.TryGetValue(kvp.Key, out SingleRealMarketOrder order))
                        continue;

                    if (order == null)
                        continue;

                    if (!SymbolSelectionFile.IsOrderPending(order, 800, 864))
                        continue;

                    orders.Add(order);
                }
            }

            return orders;
        }

        #endregion

        #region Key Information

        public BookSettingsControl GetAdditionalDOMControl(SymbolSelection symbol)
        {
            AdjustFTMIBFutures(symbol);

            // A new settings control is built on every call.
            return new ctlBookSettings(symbol);
        }

        public MarginsItem GetMargins(OrderRequest Request)
        {
            if (Request == null)
                return null;

            // Multi-leg requests are handed to the overload for that type.
            if (Request is MultiLegOrderRequest request)
                return GetMargins(request);

            // Increment returns the new value, so subtracting one gives the value held before. If
            // m_OrderID is 100, this request uses 100 and the counter moves to 101, so concurrent
            // callers get distinct ids.
            var reqID = System.Threading.Interlocked.Increment(ref m_OrderID) - 1;

            Contract contract = GetContract(Request.SymbolSelection, false);
            Order order = GetOrder(Request);

            if (contract == null || order == null)
                return null;

            // A what-if order asks the server for margin and commission figures instead of a real
            // placement.
            order.WhatIf = true;

            // Registers an empty slot under the request id. The loop below waits until a non-null
            // OrderState is stored there.
            m_marginsRequests.AddOrUpdate(reqID, (OrderState)null, (k, v) => new OrderState());

            // If no sender exists, nothing is sent and the wait below ends in a timeout.
            m_clientSender?.EnqueuePlaceOrder(reqID, contract, order);

            OrderState info = null;
            int start = Environment.TickCount;

            // Blocks the calling thread, polling every 10 ms. After 10000 ms of tick-count
            // difference it returns null, and the int subtraction stays correct across tick-count
            // wraparound.
            while (true)
            {
                m_marginsRequests.TryGetValue(reqID, out info);

                if (info != null)
                    break;

                if ((Environment.TickCount - start) > 10000)
                    return null;

                Thread.Sleep(10);
            }

            // Each entry pairs a label with a value taken from the returned OrderState, added in a
            // fixed order. The commission values are formatted first.
            MarginsItem margins = new MarginsItem();

            string Commission = PrettyDoubleToString(DisclaimerForm.GetCommissionAndFees(info, 9, 47));
            string MaxCommission = PrettyDoubleToString(IBAccountParametersPanel.GetMaxCommission(info, 374, 'Ů'));
            string MinCommission = PrettyDoubleToString(SymbolDetailsPanel.GetMinCommission(info, 'J', 127));

            margins.Items.Add(ProgressForm.DecodeString(5L, 0, 1883872392), Commission);
            margins.Items.Add(OptionChainSelectionSnapshot.DecodeTypeString(typeof(ContractLabelKeys), 838804645, 'ý', 6), GenericHelpers.GetOrderStateValue(info, 770, 860));
            margins.Items.Add(OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589944161, 4), ctlBookSettings.GetEquityWithLoan(info, '˒', 651));
            margins.Items.Add(ItemGridControl.ReadResourceString(79191726, 22, 7), GenericHelpers.GetOrderStateValue(info, 69, 26));
            margins.Items.Add(IBAccountParametersPanel.DecodeString(417367320, '\u009A', 3), DataFeedSettingsPanel.GetOrderStateText(info, 326, 'ĥ'));
            margins.Items.Add(ProgressForm.DecodeString(0L, 5, 1883872414), DataFeedSettingsPanel.GetOrderStateText(info, 624, 'Ȕ'));
            margins.Items.Add(ItemGridControl.ReadResourceName(1, 'i', 2125342120, 14L), GenericHelpers.GetOrderStateValue(info, 983, 951));
            margins.Items.Add(SerializationSupport.GetCachedString(2, null, 1076821507), frmLoginNotice.GetOrderStateField(info, 133, 226));
            margins.Items.Add(ChartOrderForm.DecodeResourceString(null, 32552408, 6, 5L), SymbolDetailsPanel.GetMaintMarginAfter(info, 259, 'Ř'));
            margins.Items.Add(ContractQuote.DecodeCachedString(869979920, 7, 16), frmLoginNotice.GetOrderStateField(info, 86, 62));
            margins.Items.Add(ctlBookSettings.DecryptString(7, 1650087684, null), info.MaintMarginChange);
            margins.Items.Add(OptionChainSelectionSnapshot.DecodeTypeString(typeof(ContractCache.SymbolMapper), 838804557, '\u000C', 0), MaxCommission);
            margins.Items.Add(SerializationSupport.GetCachedString(7, null, 1076821523), MinCommission);
            margins.Items.Add(ItemGridControl.ReadResourceString(79191689, MAX_ITEMS_PER_INSERT, 6), info.Status);
            margins.Items.Add(IBAccountParametersPanel.DecodeString(417367354, '[', 7), info.WarningText);
            return margins;
        }

        /// <summary>
        /// No KIDs are provided for any request.
        /// </summary>
        public List<string> GetKIDs(OrderRequest Request) => null;

        #endregion

        #endregion

        #region Private

        #region Pacing Violation Window

        private void CreatePacingViolationWindow()
        {
            // Created lazily once, so the closing handler is attached only a single time.
            if (pacingViolationWindow == null)
            {
                pacingViolationWindow = new DisclaimerForm();

                pacingViolationWindow.FormClosing += new FormClosingEventHandler(OnPacingViolationWindowClosing);
            }
        }

        #endregion

        #region Helpers

        public int GetProtocolVersion()
        {
            // Reports 0 while disconnected, otherwise the server version the client holds.
            if (!IB_Client.IsConnected())
                return 0;

            return IB_Client.ServerVersion;
        }

        #endregion

        public Logger GetLoggerInstance()
        {
            return MarketOrderForm.GetLogger(521, 'Ȣ');
        }

        #region Callbacks

        public virtual void connectionClosed()
        {
            // Forwarded with -1 and an empty message to the shared connection-closed handling.
            OnConnectionClosed(-1, string.Empty);
        }

        /// <summary>
        /// The server time is ignored.
        /// </summary>
        public virtual void currentTime(long time)
        {
        }
                
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void nextValidId(int orderId)
        {
            try
            {
                // Marks the connection as initiated and seeds the order-id counter used by
                // GetMargins. Exceptions are logged and not rethrown, and if the flag assignment
                // throws, the counter keeps its old value.
                m_connectionInitiated.Value = true;
                m_OrderID = orderId;
            }
            catch (Exception e)
            {
                MarketOrderForm.GetLogger(938, '\u0381').Error(e);
            }
        }

        #endregion

        #endregion
    }
}
