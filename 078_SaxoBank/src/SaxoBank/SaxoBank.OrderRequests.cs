/*
 * Builds and resubmits order changes for the broker. SetOrderPrice maps a generic order type onto
 * a request's broker type and prices. ProcessOrderRequest replaces an existing order. A single
 * order gets a prepared replacement swapped in through ReplaceOrder, is trimmed by what already
 * filled, and is sent. An order with a pending sibling has both legs trimmed by their fills, set
 * to the same size and placed together through PlaceTakeProfitStopLoss. Each failure returns false
 * with a message in BrokerResponse, and any exception is logged and reported the same way.
 */
using SaxoBank.Resources.Forms;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.WebSockets;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Streaming;
using DataFeed;
using SaxoBank.Resources;
using zalneBex;
using beeSettings;
using beeUI;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;

namespace SaxoBank
{
    using SymbolSelection = DataFeed.SymbolSelection;
    /// <summary>
    /// Datafeed for saxo bank
    /// </summary>
    public partial class SaxoBank : IDataFeed
    {

        /// <summary>
        /// Keeps only the price field that fits the chosen type and resets the other to default, so
        /// a stale price is not carried over; for example, turning a LIMIT at 101.5 into MARKET
        /// clears LimitPrice. A null request is ignored, and a type outside the three cases leaves
        /// the broker type and prices as they were.
        /// </summary>
        public void SetOrderPrice(OrderRequest Request, double Price, double OrderPrice, DataFeed.OrderType OrderType)
        {
            if (Request == null)
                return;

            switch (OrderType)
            {
                case DataFeed.OrderType.LIMIT:
                    Request.BrokerOrderType = "Limit";
                    Request.LimitPrice = OrderPrice;
                    Request.StopPrice = default;
                    break;

                case DataFeed.OrderType.STOP:
                    Request.BrokerOrderType = JsonRestSerializer.LookupCachedString(1039703621, null, 0);
                    Request.StopPrice = OrderPrice;
                    Request.LimitPrice = default;
                    break;

                case DataFeed.OrderType.MARKET:
                    Request.BrokerOrderType = "Market";
                    Request.LimitPrice = default;
                    Request.StopPrice = default;
                    break;
            }

            // Set for every type, including ones no case handles.
            Request.GenericOrderType = OrderType;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<SingleRealMarketOrder> GetPendingOrders(SymbolSelection symbol)
        {
            return SingleRealMarketOrder.GetPendingOrdersForSymbol(symbol);
        }

        /// <summary>
        /// Returns true when the change was sent, or when nothing is left to send. UniqueIdNeeded
        /// carries the id of the replacement order, or of the leg matching the edited order's
        /// bracket type, and Guid.Empty otherwise. Both out values are set first so that every
        /// early return leaves them defined.
        /// </summary>
        private bool ProcessOrderRequest(Guid orderId, OrderRequest request, out Guid UniqueIdNeeded, out string BrokerResponse)
        {
            UniqueIdNeeded = Guid.Empty;
            BrokerResponse = string.Empty;

            if (request == null)
            {
                BrokerResponse = global::SaxoBank.Resources.SaxoBank.LocalizedText35();
                return false;
            }

            try
            {
                SingleRealMarketOrder order = AccountDetailsControl.FindOrderById(orderId, 297, 'Ĵ') as SingleRealMarketOrder;
                if (order == null)
                {
                    BrokerResponse = global::SaxoBank.Resources.SaxoBank.LocalizedText18();
                    return false;
                }

                // A fully filled order can no longer be changed, so the request is refused before
                // anything is prepared.
                if (BalanceDetailsControl.GetOrderStatus<RealMarketOrder>(order, 745, 657) == DataFeed.OrderStatus.Filled)
                {
                    BrokerResponse = global::SaxoBank.Resources.SaxoBank.LocalizedText39();
                    return false;
                }

                // With no siblings the order stands alone, and the request is turned into a
                // prepared replacement order.
                if (order.Siblings.Count == 0)
                {
                    SingleRealMarketOrder preparedOrder;
                    if (!PrepareOrder(request, out preparedOrder, out BrokerResponse))
                    {
                        ControlFinder.LogMessage<Logger, object>(ClientDetailsPanel.GetLogger(41, '\''), BrokerResponse, 731, 719);
                        return false;
                    }

                    if (preparedOrder == null)
                    {
                        BrokerResponse = global::SaxoBank.Resources.SaxoBank.LocalizedText33();
                        ControlFinder.LogMessage<Logger, object>(ClientDetailsPanel.GetLogger(916, 'Κ'), BrokerResponse, 432, 420);
                        return false;
                    }

                    // The id is set before ReplaceOrder runs, so it stays in UniqueIdNeeded even
                    // when a later step returns false.
                    UniqueIdNeeded = AccountDetailsControl.GetUniqueId<RealMarketOrder>(preparedOrder, 147, 'Ù');
                    // If the swap fails, the prepared order is given a rejection reason and NoExec
                    // status before returning, and nothing is sent.
                    if (!ComboBoxHelper.ReplaceOrder<SingleRealMarketOrder, IDataFeed, SingleRealMarketOrder>(this, order, preparedOrder, 734, 641))
                    {
                        BrokerResponse = global::SaxoBank.Resources.SaxoBank.LocalizedText15();
                        BracketOrderPanel.SetRejectedReason<string, RealMarketOrder>(preparedOrder, BrokerResponse, 964, 964);
                        BalanceDetailsControl.SetOrderStatus<RealMarketOrder>(preparedOrder, DataFeed.OrderStatus.NoExec, '˺', 757);
                        ControlFinder.LogMessage<Logger, object>(ClientDetailsPanel.GetLogger(42, '$'), BrokerResponse, 711, 723);
                        return false;
                    }

                    double filledQuantity;
                    // The fill is read for the original orderId, not the prepared order, because
                    // the existing order is what may have partly executed.
                    if (!GetOrderFill(orderId, out filledQuantity, out BrokerResponse))
                    {
                        BracketOrderPanel.SetRejectedReason<string, RealMarketOrder>(preparedOrder, JsonRestSerializer.LookupCachedName(1906112935, 8, null), 114, 114);
                        BalanceDetailsControl.SetOrderStatus<RealMarketOrder>(preparedOrder, DataFeed.OrderStatus.NoExec, 'ˇ', 712);
                        return false;
                    }

                    // Only a partial fill trims the request. For example, a request of 100 with a
                    // fill of 30 resends 70, while a fill of 100 leaves 0: a dialog is shown and
                    // true is returned without sending.
                    if (BalanceDetailsControl.GetOrderStatus<RealMarketOrder>(order, 611, 539) == DataFeed.OrderStatus.Partial)
                    {
                        double remainingQuantity = request.Quantity - GridPanelConfigurator.RoundOrAbsolute(filledQuantity, 973, 997);
                        if (remainingQuantity <= 0d)
                        {
                            PayloadAttribute.LogDebug<object, Logger>(ClientDetailsPanel.GetLogger(925, 'Γ'), JsonRestSerializer.LookupCachedName(1906112803, 2, null), 685, 738);
                            NotBookedDetailPanel.ShowTaskDialog<string, IWin32Window, string>(
                                global::SaxoBank.Resources.SaxoBank.LocalizedText13(),
                                FrmSymbolSelection.FormatText<object, object, string>(
                                    global::SaxoBank.Resources.SaxoBank.LocalizedText11(),
                                    AuthFlow.GetFilledQuantity<RealMarketOrder>(order, 721, 667),
                                    remainingQuantity,
                                    1,
                                    103),
                                true,
                                null,
                                894,
                                '͠');
                            BrokerResponse = string.Empty;
                            return true;
                        }

                        request.Quantity = remainingQuantity;
                    }

                    // The trimmed request goes out under the prepared order's id.
                    return SendPreparedOrder(request, AccountDetailsControl.GetUniqueId<RealMarketOrder>(preparedOrder, 398, 'Ǆ'), out BrokerResponse);
                }

                // A sibling that is not a SingleRealMarketOrder, or is no longer pending, is
                // dropped. The recursive call then finds an empty list and takes the single-order
                // path, so it recurses only once.
                SingleRealMarketOrder sibling = order.Siblings.FirstOrDefault() as SingleRealMarketOrder;
                if (sibling == null)
                {
                    order.Siblings.Clear();
                    return ProcessOrderRequest(orderId, request, out UniqueIdNeeded, out BrokerResponse);
                }

                if (!DocumentRecord.IsOrderPending<RealMarketOrder>(sibling, 431, 409))
                {
                    order.Siblings.Clear();
                    return ProcessOrderRequest(orderId, request, out UniqueIdNeeded, out BrokerResponse);
                }

                // The sibling's current request is read back so both legs can be resized and
                // resent together.
                OrderRequest siblingRequest = StreamingClient.ReadOrderRequest<SingleRealMarketOrder>(sibling, 347, 270);
                if (siblingRequest == null)
                {
                    BrokerResponse = global::SaxoBank.Resources.SaxoBank.LocalizedText34();
                    return false;
                }

                double filled;
                // filled is reused below for the sibling's fill, so the main order's value is
                // consumed before that second call.
                if (!GetOrderFill(orderId, out filled, out BrokerResponse))
                    return false;

                if (BalanceDetailsControl.GetOrderStatus<RealMarketOrder>(order, 764, 644) == DataFeed.OrderStatus.Partial)
                {
                    // Unlike the single-order path, a non-positive remainder here becomes 0
                    // instead of returning early; the zero check after both legs are trimmed
                    // handles it.
                    double remainingOrderQuantity = request.Quantity - GridPanelConfigurator.RoundOrAbsolute(filled, 790, 830);
                    if (remainingOrderQuantity <= 0d)
                        request.Quantity = 0d;
                    else
                        request.Quantity = remainingOrderQuantity;
                }

                if (!GetOrderFill(AccountDetailsControl.GetUniqueId<RealMarketOrder>(sibling, 36, 'n'), out filled, out BrokerResponse))
                    return false;

                if (BalanceDetailsControl.GetOrderStatus<RealMarketOrder>(sibling, 705, 697) == DataFeed.OrderStatus.Partial)
                {
                    double remainingSiblingQuantity = siblingRequest.Quantity - GridPanelConfigurator.RoundOrAbsolute(filled, 444, 404);
                    if (remainingSiblingQuantity <= 0d)
                        siblingRequest.Quantity = 0d;
                    else
                        siblingRequest.Quantity = remainingSiblingQuantity;
                }

                // Both legs are made the same size, the smaller of the two, with the sibling taken
                // as an absolute value. For example, 60 and -80 give 60 on each leg. If either leg
                // is 0, nothing is placed, a dialog is shown and true is returned with an empty
                // id.
                double quantity = Math.Min(GridPanelConfigurator.RoundOrAbsolute(request.Quantity, 814, 774), Math.Abs(siblingRequest.Quantity));
                if (Math.Abs(quantity) < double.Epsilon)
                {
                    Logger.DFSaxo.Debug(JsonRestSerializer.LookupCachedName(1906112801, 0, null));
                    beeDialogs.ShowTaskMessage(global::SaxoBank.Resources.SaxoBank.LocalizedText13(), global::SaxoBank.Resources.SaxoBank.LocalizedText12(), true, null);
                    UniqueIdNeeded = Guid.Empty;
                    BrokerResponse = string.Empty;
                    return true;
                }

                request.Quantity = quantity;
                siblingRequest.Quantity = quantity;

                Guid takeProfitOrderId;
                Guid stopLossOrderId;

                // The argument order depends on the bracket type. A stop-loss order goes in the
                // second request slot and reports stopLossOrderId; any other type goes first and
                // reports takeProfitOrderId. The id is set only when placement succeeds.
                if (order.BracketOrderType == BracketOrderType.StopLoss)
                {
                    bool placed = PlaceTakeProfitStopLoss(siblingRequest, request, out takeProfitOrderId, out stopLossOrderId, out BrokerResponse);
                    if (placed)
                        UniqueIdNeeded = stopLossOrderId;
                    return placed;
                }
                else
                {
                    bool placed = PlaceTakeProfitStopLoss(request, siblingRequest, out takeProfitOrderId, out stopLossOrderId, out BrokerResponse);
                    if (placed)
                        UniqueIdNeeded = takeProfitOrderId;
                    return placed;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the lookups, the placement or the dialogs ends here: it is
                // logged, its message becomes BrokerResponse, and the id is reset to Guid.Empty.
                Logger.DFSaxo.Error(ex);
                BrokerResponse = ex.Message;
                UniqueIdNeeded = Guid.Empty;
                return false;
            }
        }
    }
}
