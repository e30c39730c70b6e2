/*
 * Handles Interactive Brokers API callbacks for executions, positions, scanner results and errors.
 * The main work is in execDetails, which turns fills of multi-leg (combo) orders into per-leg
 * order status notifications. A combo ("BAG") execution first registers its order ID. Later leg
 * executions with that ID are matched to a pending multi-leg request in
 * RealMarketOrder.Notifications, and a per-leg SingleRealMarketOrder is created or updated and
 * then fired. execDetails, position and scannerData also cache broker contracts by ConId in
 * m_contractsFromBroker, and exceptions are logged through Logger.DFIB.
 */
#region Using Directives

using calneVo;
using zalneBex;
using DataFeed;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using IBApi;

#endregion // Using Directives

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        /// <summary>
        /// Leg executions are processed only when the combo's BAG execution with the same OrderId
        /// arrived earlier; otherwise they are dropped at the ContainsKey check.
        /// </summary>
        public virtual void execDetails (int reqId, Contract contract, Execution execution)
        {
            try
            {
                if (contract == null || execution == null)
                    return;

                System.DateTime timeStamp;

                // With an empty Time the minimum-trade-time filter is skipped and the execution is
                // always processed.
                if (!string.IsNullOrEmpty(execution.Time))
                {
                    // Convert timezone
                    timeStamp = DateFromString(execution.Time, 1);
                    timeStamp = System.TimeZoneInfo.ConvertTime(timeStamp, System.TimeZoneInfo.Utc);

                    // Executions older than m_multiLegMinTradeTime are ignored, but the sentinel
                    // values MinValue and MaxValue are never treated as too early.
                    if (timeStamp != System.DateTime.MinValue && timeStamp != System.DateTime.MaxValue && timeStamp < m_multiLegMinTradeTime)
                        return;
                }

                if (contract.SecType == "BAG")
                {
                    // Only the key matters here; 0 is a placeholder value, and an already
                    // registered order ID keeps its entry.
                    m_multiLegExecDetailsOrdersID.AddOrUpdate(execution.OrderId, 0, (orderId, existing) => existing);
                    return;
                }

                // Contracts with a ConId of 0 or less are not cached; for a known ConId the first
                // cached contract is kept.
                if (contract.ConId > 0)
                    m_contractsFromBroker.AddOrUpdate(contract.ConId, contract, (_, c) => c);

                if (!m_multiLegExecDetailsOrdersID.ContainsKey(execution.OrderId))
                    return;

                // Broker market order notification
                SingleRealMarketOrder market = null;
                MultiLegOrderRequest multi = null;
                // Linear scan that picks the first single order whose OrderID string equals the
                // execution's order ID and whose request is a multi-leg request with a non-null
                // MultiLeg.
                foreach (var notification in RealMarketOrder.Notifications)
                {
                    SingleRealMarketOrder order = notification.Value as SingleRealMarketOrder;
                    if (order == null)
                        continue;

                    if (order.OrderID != execution.OrderId.ToString())
                        continue;

                    MultiLegOrderRequest multiLeg = order.Request as MultiLegOrderRequest;
                    if (multiLeg == null)
                        continue;

                    if (multiLeg.MultiLeg == null)
                        continue;

                    market = order;
                    multi = multiLeg;
                    break;
                }

                if (market == null || multi == null)
                    return;

                SymbolSelection symbol = GetSymbolSelectionFromContract(contract, null, true);
                if (symbol == null)
                    return;

                symbol.BrokerOrderParameters = new IBBrokerOrderParameters() { Account = execution.AcctNumber };

                // One key per order, leg symbol and account, such as order 42 giving
                // "42@<identifier>@<account>", so repeated fills of the same leg update one
                // notification.
                string key = string.Format("{0}@{1}@{2}", execution.OrderId, symbol.Identifier, execution.AcctNumber);

                SingleRealMarketOrder notif;
                if (!m_multiLegExecDetailsOrders.TryGetValue(key, out notif))
                    notif = null;

                // The fill time is the local receive time, not the execution's own Time.
                System.DateTime execTime = System.DateTime.Now;

                if (notif != null)
                {
                    notif.FilledQuantity = (double)execution.CumQty;
                    notif.FilledDateTime = execTime;
                    notif.FilledPrice = execution.AvgPrice;
                    // CumQty is cumulative, so it is assigned rather than added; with Quantity 5,
                    // CumQty 3 gives Partial and CumQty 5 gives Filled.
                    notif.Status = ((double)execution.CumQty >= multi.Quantity) ? OrderStatus.Filled : OrderStatus.Partial;
                }
                else
                {
                    double legValue = double.NaN;
                    // When no leg matches, FirstOrDefault returns a default pair with a null Key,
                    // legValue stays NaN and the method returns.
                    var leg = multi.MultiLeg.FirstOrDefault(s => s.Key == symbol);
                    if (leg.Key != null)
                        legValue = leg.Value;

                    if (!Extensions.IsValidPrice(legValue))
                        return;

                    // The leg's ratio is scaled by the combo's SideQuantity before the default
                    // market order is built, and that order's Side becomes the notification's
                    // RequestSide.
                    legValue *= multi.SideQuantity;
                    OrderRequest request = GetDefaultMarketOrder(symbol, legValue);
                    if (request == null)
                        return;
                    request.Tag = multi.Tag;

                    notif = new SingleRealMarketOrder()
                    {
                        OrderID = execution.OrderId.ToString(),
                        Tag = request.Tag,
                        FilledPrice = execution.AvgPrice,
                        FilledQuantity = (double)execution.CumQty,
                        FilledDateTime = execTime,
                        RequestDateTime = execTime,
                        RequestSide = request.Side,
                        RequestQuantity = multi.Quantity,
                        Status = ((double)execution.CumQty >= multi.Quantity) ? OrderStatus.Filled : OrderStatus.Partial,
                        Symbol = symbol,
                        BrokerParameters = symbol.BrokerOrderParameters,
                        Request = request
                    };
                }

                // Storing the notification lets the next fill for the same key take the update
                // branch above.
                m_multiLegExecDetailsOrders.AddOrUpdate(key, notif, (_, existing) => notif);
                if (notif != null)
                    FireOrderStatusNotification(this, notif);
            }
            catch (Exception e)
            {
                Logger.DFIB.Error(e);
            }
        }

        /// <summary>
        /// Empty: end-of-executions markers need no handling.
        /// </summary>
        public virtual void execDetailsEnd(int reqId)
        {
        }

        public void commissionAndFeesReport(CommissionAndFeesReport commissionAndFeesReport)
        {
        }

        public virtual void deltaNeutralValidation(int reqId, DeltaNeutralContract underComp)
        {
        }

        public virtual void fundamentalData(int reqId, string data)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void position(string account, Contract contract, int pos)
        {
            try
            {
                // Unlike execDetails and scannerData, position replaces any cached contract with
                // the latest one for that ConId.
                if (contract != null && contract.ConId > 0)
                    m_contractsFromBroker.AddOrUpdate(contract.ConId, contract, (_, c) => contract);
            }
            catch (Exception e)
            {
                Logger.DFIB.Error(e);
            }
        }

        public virtual void positionEnd()
        {
        }

        public virtual void scannerParameters(string xml)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void scannerData(int reqId, int rank, ContractDetails contractDetails, string distance, string benchmark, string projection, string legsStr)
        {
            try
            {
                // Scanner results only feed the contract cache, keeping the first contract seen
                // for a ConId; rank and the other fields are ignored.
                if (contractDetails != null && contractDetails.Contract != null && contractDetails.Contract.ConId > 0)
                    m_contractsFromBroker.AddOrUpdate(contractDetails.Contract.ConId, contractDetails.Contract, (_, c) => c);
            }
            catch (Exception e)
            {
                Logger.DFIB.Error(e);
            }
        }

        public virtual void scannerDataEnd(int reqId)
        {
        }

        public virtual void updateNewsBulletin(int msgId, int msgType, string message, string origExchange)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void error(Exception e)
        {
            Logger.DFIB.Error(e);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void error(string str)
        {
            // Null or empty messages are not logged.
            if (!string.IsNullOrEmpty(str))
                Logger.DFIB.Error(str);
        }
    }
}
