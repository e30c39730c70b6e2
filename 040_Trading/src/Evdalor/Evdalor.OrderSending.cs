/*
 * Sends and edits orders for this data feed through a broker session held in m_tradingSocket. That
 * session is the only state shared by these methods: StartTradingSocket, StopTradingSocket and
 * ReconnectTradingSocket replace or release it, and SendPreparedOrder uses it. SendPreparedOrder
 * looks up a single-leg order that was already prepared, checks it and passes it to the session.
 * INT_EditOrder cancels the old order, waits for the cancel, and then either re-places a
 * take-profit/stop-loss pair or sends a newly prepared order. In both cases the quantity is first
 * reduced by what had already executed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using zalneBex;
using Evdalor.Resources;
using DataFeed;
using Trading.Helpers;
namespace Evdalor
{
public partial class Evdalor : DataFeed.IDataFeed
{
/// <summary>
/// Each failed check sets Error and returns false. An exception from SendOrder is only logged, so
/// the method returns false with Error still empty.
/// </summary>
public bool SendPreparedOrder(OrderRequest Request, Guid OrderID, out string Error)
{
Error = string.Empty;
if (Request == null)
{
Error = ErrorMessages.ERR10_Request_Null;
string message = DataFeedManager.ErrorMessage(ErrorMessages.ERR61_SendPreparedOrderFailed, Error);
Logger.DFEvdalor.Error(message);
return false;
}

SingleRealMarketOrder singleRealMarketOrder = DataFeedManager.GetPendingOrder(OrderID) as SingleRealMarketOrder;
if (singleRealMarketOrder == null)
{
Error = ErrorMessages.ERR55_RMO_Not_Found;
string message2 = DataFeedManager.ErrorMessage(ErrorMessages.ERR61_SendPreparedOrderFailed, Error);
Logger.DFEvdalor.Error(message2);
return false;
}

// Only this check changes the order itself: it records the reject reason and sets the status to
// Error. The later checks leave the order untouched.
if (ErrorMessages.IsPaperTradingOnly())
{
Error = BracketOrderForm.GetPaperTradingMessage();
Logger.DFEvdalor.Error(Error);
ChartDataSource.SetRejectedReason(singleRealMarketOrder, Error);
singleRealMarketOrder.Status = OrderStatus.Error;
return false;
}

// An order with no symbol takes it from the request. The order is then rejected if the symbol is
// still null or its ticker text is empty.
if (singleRealMarketOrder.Symbol == null)
{
singleRealMarketOrder.Symbol = Request.SymbolSelection;
}

if (singleRealMarketOrder.Symbol == null)
{
Error = ErrorMessages.ERR51_Symbol_Not_Found;
string message3 = $"SendPreparedOrder failed - {Error}";
Logger.DFEvdalor.Error(message3);
return false;
}

if (string.IsNullOrEmpty(singleRealMarketOrder.Symbol.Symbol))
{
Error = ErrorMessages.ERR51_Symbol_Not_Found;
string message4 = $"SendPreparedOrder failed - {Error}";
Logger.DFEvdalor.Error(message4);
return false;
}

try
{
m_tradingSocket.SendOrder(singleRealMarketOrder);
Logger.DFEvdalor.DebugFormat(DataFeedAsyncConstants.MSG_ORDER_SENT_TO_SERVER, singleRealMarketOrder.ID.ToString(), singleRealMarketOrder.OrderID);
}
catch (Exception ex)
{
Logger.DFEvdalor.Error(ex);
return false;
}

return true;
}
/// <summary>
/// Multi-leg orders always fail here with the not-supported error.
/// </summary>
public bool SendPreparedOrder(MultiLegOrderRequest Request, Guid OrderID, out string Error)
{
Error = ErrorMessages.ERR129_Multileg_Order_Not_Supported;
return false;
}
/// <summary>
/// MARKET and LIMIT put the price in LimitPrice, while STOP and StopLimit put it in StopPrice,
/// clearing the other field. For example, STOP at 101.5 gives StopPrice 101.5 and LimitPrice null.
/// Other types leave both prices as they were, but GenericOrderType is still set.
/// </summary>
public void SetOrderPrice(OrderRequest Request, double LastPrice, double OrderPrice, OrderType OrderType)
{
if (Request == null)

{
return;
}
switch (OrderType)
{
case OrderType.MARKET:
case OrderType.LIMIT:
Request.LimitPrice = OrderPrice;
Request.StopPrice = null;
break;
case OrderType.STOP:
case OrderType.StopLimit:
Request.StopPrice = OrderPrice;
Request.LimitPrice = null;
break;
}
Request.GenericOrderType = OrderType;
}
public void SetOrderPrice(MultiLegOrderRequest Request, double Price, double OrderPrice, OrderType OrderType)

{
}
[MethodImpl(MethodImplOptions.AggressiveInlining)]
public List<SingleRealMarketOrder> GetPendingOrders(SymbolSelection symbol)
{
return SingleRealMarketOrder.GetPendingOrdersForSymbol(symbol);
}
/// <summary>
/// Any existing session is disposed before the new one is created, so only one session receives
/// order status messages through ManageTradingMsg.
/// </summary>
private void StartTradingSocket(int port)
{
if (m_tradingSocket != null)

{
m_tradingSocket.Dispose();
m_tradingSocket = null;
}
m_tradingSocket = new BrokerSession(this, port);
m_tradingSocket.AddOrderStatusHandler(ManageTradingMsg);
}
private void StopTradingSocket()
{
if (m_tradingSocket != null)

{
m_tradingSocket.Dispose();
m_tradingSocket = null;
}
}
private void ReconnectTradingSocket()
{
BrokerSession tradingSocket = m_tradingSocket;
if (tradingSocket == null)
{
return;
}
// The field is cleared first so that StartTradingSocket does not dispose the old session before
// RestoreFrom copies state from it. The old session is disposed only afterwards.
m_tradingSocket = null;
StartTradingSocket(tradingSocket.GetChannel());
m_tradingSocket.RestoreFrom(tradingSocket);
tradingSocket.Dispose();
}
private bool INT_EditOrder(Guid PreviousOrderID, OrderRequest Request, out Guid OrderID, out string Error)

{
OrderID = Guid.Empty;
Error = string.Empty;
if (Request == null)
{
Error = ErrorMessages.ERR10_Request_Null;
return false;
}
try
{
SingleRealMarketOrder singleRealMarketOrder = DataFeedManager.GetPendingOrder(PreviousOrderID) as SingleRealMarketOrder;
if (singleRealMarketOrder == null)
{
Error = ErrorMessages.ERR55_RMO_Not_Found;
return false;
}
// An order still in PendingRequest has never reached the server, so there is nothing to cancel and
// replace.
if (singleRealMarketOrder.Status == OrderStatus.PendingRequest)
{
Error = ErrorMessages.ERR65_RMO_Has_Not_Been_Sent;
return false;
}
// If the first sibling is not a SingleRealMarketOrder or is no longer pending, the siblings are
// cleared. The recursive call then takes the plain edit path, because Siblings is now empty.
if (singleRealMarketOrder.Siblings.Count > 0)
{
SingleRealMarketOrder singleRealMarketOrder2 = singleRealMarketOrder.Siblings.FirstOrDefault() as SingleRealMarketOrder;
if (singleRealMarketOrder2 == null)
{
singleRealMarketOrder.Siblings.Clear();
return INT_EditOrder(PreviousOrderID, Request, out OrderID, out Error);
}
if (!MarketDataFeed.IsOrderPending(singleRealMarketOrder2))
{
singleRealMarketOrder.Siblings.Clear();
return INT_EditOrder(PreviousOrderID, Request, out OrderID, out Error);
}
OrderRequest siblingRequest = ErrorMessages.GetOrderRequest(singleRealMarketOrder2);
if (siblingRequest == null)
{
Error = "Unknown mixture of (Only support mixtures of norm, tp, sl";
return false;
}
if (!INT_CancelAndWait(PreviousOrderID, out double executedQty, out Error))
{
return false;
}
if (singleRealMarketOrder.Status == OrderStatus.Filled)
{
// After the cancel, a filled order keeps only the unexecuted part. For example, 10 requested with
// -4 executed leaves 6, while 12 executed leaves 0.
double remainingQty = Request.Quantity - Math.Abs(executedQty);
if (remainingQty <= 0d)
{
Request.Quantity = 0d;
}
else
{
Request.Quantity = remainingQty;
}
}
if (!INT_CancelAndWait(singleRealMarketOrder2.ID, out executedQty, out Error))
{
return false;
}
if (singleRealMarketOrder2.Status == OrderStatus.Filled)
{
double siblingRemainingQty = siblingRequest.Quantity - Math.Abs(executedQty);
if (siblingRemainingQty <= 0d)
{
siblingRequest.Quantity = 0d;
}
else
{
siblingRequest.Quantity = siblingRemainingQty;
}
}
// Both legs get the smaller remaining quantity, so 6 and 10 become 6. If that is zero, the user is
// told and the method returns true with an empty OrderID.
double quantity = Math.Min(Math.Abs(Request.Quantity), Math.Abs(siblingRequest.Quantity));
if (Math.Abs(quantity) < double.Epsilon)
{
Logger.DFEvdalor.Debug("Order not re-edited because of partial execution");
beeUI.beeDialogs.ShowTaskMessage(global::Evdalor.Resources.Evdalor.GetMessage25(), global::Evdalor.Resources.Evdalor.GetMessage24(), true, null);
OrderID = Guid.Empty;
Error = string.Empty;
return true;
}
Request.Quantity = quantity;
siblingRequest.Quantity = quantity;
Guid takeProfitOrderID = Guid.Empty;
Guid stopLossOrderID = Guid.Empty;
// The edited request goes second when it is a stop loss and first otherwise. OrderID then reports
// the ID of the leg that matches the edited order.
if (singleRealMarketOrder.BracketOrderType == BracketOrderType.StopLoss)
{
bool placedAsStopLoss = PlaceTakeProfitStopLoss(siblingRequest, Request, out takeProfitOrderID, out stopLossOrderID, out Error);
if (placedAsStopLoss)
{
OrderID = stopLossOrderID;
}
return placedAsStopLoss;
}
bool placedAsTakeProfit = PlaceTakeProfitStopLoss(Request, siblingRequest, out takeProfitOrderID, out stopLossOrderID, out Error);
if (placedAsTakeProfit)
{
OrderID = takeProfitOrderID;
}
return placedAsTakeProfit;
}
// On the plain path the replacement is prepared and edited before the old order is cancelled. A
// failure there leaves the old order live.
if (!PrepareOrder(Request, out SingleRealMarketOrder Order, out Error))
{
Logger.DFEvdalor.Error(Error);
return false;
}
if (Order == null)
{
Error = "Prepared order not found";
Logger.DFEvdalor.Error(Error);
return false;
}
OrderID = Order.ID;
if (!ErrorMessages.EditOrderRequest(this, singleRealMarketOrder, Order))
{
Error = "Order could not be edited";
Logger.DFEvdalor.Error(Error);
return false;
}
Request.Confirmed = true;
if (!INT_CancelAndWait(PreviousOrderID, out var ExecutedQty, out Error))
{
return false;
}
// Here the new quantity is also reduced by the executed amount. If nothing remains, the user is
// told and the method returns true with an empty OrderID.
if (singleRealMarketOrder.Status == OrderStatus.Filled)
{
double num = Request.Quantity - Math.Abs(ExecutedQty);
if (num <= 0d)
{
Logger.DFEvdalor.Debug("Order not re-edited because of partial execution");
beeUI.beeDialogs.ShowTaskMessage(global::Evdalor.Resources.Evdalor.GetMessage25(), string.Format(global::Evdalor.Resources.Evdalor.GetMessage23(), singleRealMarketOrder.OrderID, num), true, null);
OrderID = Guid.Empty;
Error = string.Empty;
return true;
}
Request.Quantity = num;
}
// The replacement is sent by its prepared ID, which SendPreparedOrder uses to look it up again.
return SendPreparedOrder(Request, Order.ID, out Error);
}
catch (Exception ex)
{
// Any exception ends the edit with its message as Error and an empty OrderID.
Logger.DFEvdalor.Error(ex);
Error = ex.Message;
OrderID = Guid.Empty;
return false;
}
}
}
}
