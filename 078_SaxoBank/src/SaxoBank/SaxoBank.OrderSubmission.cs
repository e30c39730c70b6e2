/*
 * Submits the attached take-profit or stop-loss leg for an existing real-market order, and cancels
 * orders. With no sibling, SubmitOrder prepares a new order, links it to the parent, trims the
 * quantity by what has filled, and sends it. With a pending sibling, it reconciles both legs to
 * one shared quantity and places them as a pair; a stale sibling is cleared and the call recurses
 * into the single-leg path. CancelOrder checks preconditions, then either cancels an in-basket
 * bracket order locally or marks it Editing and hands it to a placement routine.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using App.Streaming;
using DataFeed;
using zalneBex;
namespace SaxoBank
{
    using SymbolSelection = DataFeed.SymbolSelection;
  public partial class SaxoBank : IDataFeed
  {
    /// <summary>
    /// Returns true when an order was sent or when nothing remains to send. The out id receives the
    /// prepared leg's id, or the stop-loss or take-profit id chosen by the parent's bracket type.
    /// </summary>
    private bool SubmitOrder(Guid id, MultiLegOrderRequest request, out Guid takeProfitStopLossOrderId, out string error)
    {
      // Both outputs are set before any return, so every failure path leaves defined values.
      takeProfitStopLossOrderId = Guid.Empty;
      error = string.Empty;
      if (request == null)
      {
        error = Resources.SaxoBank.LocalizedText35();
        return false;
      }
      try
      {
        // Only a SingleRealMarketOrder can carry the attached leg; a missing order or any other
        // type fails here.
        if (!(AccountDetailsControl.FindOrder(id, 198, 'Û') is SingleRealMarketOrder singleRealMarketOrder))
        {
          error = Resources.SaxoBank.LocalizedText18();
          return false;
        }
        // An order in Editing state already has a change in flight, so a second submission is
        // refused.
        if (singleRealMarketOrder.Status == DataFeed.OrderStatus.Editing)
        {
          error = Resources.SaxoBank.LocalizedText39();
          return false;
        }
        if (singleRealMarketOrder.Siblings.Count == 0)
        {
          if (!PrepareOrder(request, out var preparedOrder, out error))
          {
            zalneBex.Logger.DFSaxo.Error(error);
            return false;
          }
          if (preparedOrder == null)
          {
            error = Resources.SaxoBank.LocalizedText33();
            zalneBex.Logger.DFSaxo.Error(error);
            return false;
          }
          // The id is exposed as soon as the order is prepared, even if linking or sending fails
          // below.
          takeProfitStopLossOrderId = preparedOrder.ID;
          if (!ComboBoxHelper.TryLinkOrders(this, singleRealMarketOrder, preparedOrder, 502, 425))
          {
            error = Resources.SaxoBank.LocalizedText15();
            zalneBex.Logger.DFSaxo.Error(error);
            return false;
          }
          if (!GetOrderFill(id, out var filledQuantity, out error))
          {
            return false;
          }
          if (singleRealMarketOrder.Status == DataFeed.OrderStatus.Partial)
          {
            // Example: request 10 with 4 filled sends 6; with 10 filled, remaining is 0, the user
            // is shown a message and true is returned without sending anything.
            double remainingQuantity = request.Quantity - GridPanelConfigurator.RoundOrAbsolute(filledQuantity, 396, 420);
            if (remainingQuantity <= 0.0)
            {
              zalneBex.Logger.DFSaxo.Debug(JsonRestSerializer.LookupCachedName(1906112805, 4, null));
              beeUI.beeDialogs.ShowTaskMessage(Resources.SaxoBank.LocalizedText13(),
                string.Format(Resources.SaxoBank.LocalizedText11(), AuthFlow.GetFilledQuantity(singleRealMarketOrder, 918, 988), remainingQuantity),
                true, null);
              error = string.Empty;
              return true;
            }
            // The caller's request is changed in place, so the sent quantity matches the unfilled
            // part.
            request.Quantity = remainingQuantity;
          }
          return SendPreparedOrder(request, preparedOrder.ID, out error);
        }
        // After Clear the sibling count is zero, so the recursive call takes the single-leg branch
        // above and cannot recurse again.
        if (!(singleRealMarketOrder.Siblings.FirstOrDefault() is SingleRealMarketOrder siblingOrder))
        {
          singleRealMarketOrder.Siblings.Clear();
          return SubmitOrder(id, request, out takeProfitStopLossOrderId, out error);
        }
        if (!DocumentRecord.IsOrderPending(siblingOrder, 267, 317))
        {
          singleRealMarketOrder.Siblings.Clear();
          return SubmitOrder(id, request, out takeProfitStopLossOrderId, out error);
        }
        if (!(siblingOrder.Request is MultiLegOrderRequest siblingRequest))
        {
          error = Resources.SaxoBank.LocalizedText34();
          return false;
        }
        if (!GetOrderFill(id, out var filled, out error))
        {
          return false;
        }
        // The parent's remaining quantity is clamped at zero rather than going negative.
        if (singleRealMarketOrder.Status == DataFeed.OrderStatus.Partial)
        {
          double remaining = request.Quantity - GridPanelConfigurator.RoundOrAbsolute(filled, 367, 327);
          if (remaining <= 0.0)
          {
            request.Quantity = 0.0;
          }
          else
          {
            request.Quantity = remaining;
          }
        }
        if (!GetOrderFill(siblingOrder.ID, out filled, out error))
        {
          return false;
        }
        if (siblingOrder.Status == DataFeed.OrderStatus.Partial)
        {
          double siblingRemaining = siblingRequest.Quantity - GridPanelConfigurator.RoundOrAbsolute(filled, 659, 699);
          if (siblingRemaining <= 0.0)
          {
            siblingRequest.Quantity = 0.0;
          }
          else
          {
            siblingRequest.Quantity = siblingRemaining;
          }
        }
        // Both legs' quantities are combined into one value that is then written to both requests;
        // a combined zero means nothing is placed and the user is told.
        double quantity = PayloadAttribute.ComputeRoundedValue(
          GridPanelConfigurator.RoundOrAbsolute(request.Quantity, 1019, 979),
          GridPanelConfigurator.RoundOrAbsolute(siblingRequest.Quantity, 2, 42), '\u000C', 102);
        if (Math.Abs(quantity) < double.Epsilon)
        {
          zalneBex.Logger.DFSaxo.Debug(JsonRestSerializer.LookupCachedName(1906112809, 8, null));
          beeUI.beeDialogs.ShowTaskMessage(Resources.SaxoBank.LocalizedText13(), Resources.SaxoBank.LocalizedText12(), true, null);
          takeProfitStopLossOrderId = Guid.Empty;
          error = string.Empty;
          return true;
        }
        request.Quantity = quantity;
        siblingRequest.Quantity = quantity;
        Guid takeProfitOrderId;
        Guid stopLossOrderId;
        // Argument order follows the parent's role: when the parent is the stop-loss leg, the
        // sibling's request goes first, and the stop-loss id is returned.
        if (singleRealMarketOrder.BracketOrderType == BracketOrderType.StopLoss)
        {
          bool placedAsStopLoss = PlaceTakeProfitStopLoss(siblingRequest, request, out takeProfitOrderId, out stopLossOrderId, out error);
          if (placedAsStopLoss)
          {
            takeProfitStopLossOrderId = stopLossOrderId;
          }
          return placedAsStopLoss;
        }
        bool placed = PlaceTakeProfitStopLoss(request, siblingRequest, out takeProfitOrderId, out stopLossOrderId, out error);
        if (placed)
        {
          takeProfitStopLossOrderId = takeProfitOrderId;
        }
        return placed;
      }
      catch (Exception ex)
      {
        // Exceptions become a false return with the message as the error and the id reset.
        zalneBex.Logger.DFSaxo.Error(ex);
        error = ex.Message;
        takeProfitStopLossOrderId = Guid.Empty;
      }
      return false;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void OrderConfirmationDisabled()
    {
    }
    /// <summary>
    /// Always returns null.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public CtlBaseBook CreateDOM(SymbolSelection symbol)
    {
      return null;
    }
    public bool CancelOrder(Guid OrderID, out string Error)
    {
      Error = string.Empty;
      try
      {
        // When this check returns true, cancellation is refused with the paper-trading message.
        if (AuthFlow.CheckPermission(467, 457))
        {
          Error = Resources.SaxoBank.GetPaperTradingMessage(855, 852);
          zalneBex.Logger.DFSaxo.Error(Error);
          return false;
        }
        // Without a REST client no cancel request can be sent.
        if (restClient == null)
        {
          Error = Resources.SaxoBank.LocalizedText19();
          zalneBex.Logger.DFSaxo.ErrorFormat(AppHelpers.ResolveLabel(199654289, null, 8), Error);
          return false;
        }
        if (!(AccountDetailsControl.FindOrder(OrderID, 40, '5') is SingleRealMarketOrder order))
        {
          Error = string.Format(Resources.SaxoBank.LocalizedText25(), OrderID);
          zalneBex.Logger.DFSaxo.ErrorFormat(NotBookedDetailPanel.DecodeString(null, 0, 26, 226538476), Error, OrderID.ToString());
          return false;
        }
        if (!DocumentRecord.IsOrderPending(order, 744, 734))
        {
          Error = Resources.SaxoBank.LocalizedText40();
          zalneBex.Logger.DFSaxo.ErrorFormat(NotBookedDetailPanel.DecodeString(null, 4, 23, 226538472), Error, OrderID.ToString());
          return false;
        }
        if (order.Status == DataFeed.OrderStatus.Editing)
        {
          Error = Resources.SaxoBank.LocalizedText39();
          zalneBex.Logger.DFSaxo.ErrorFormat(NotBookedDetailPanel.DecodeString(null, 7, 27, 226538475), Error, OrderID.ToString());
          return false;
        }
        // Bracket orders still in the basket are cancelled locally: status changed, the handler
        // notified, and their notification entry removed, with no placement call.
        if (order.BracketOrderType != BracketOrderType.None && (order.Status == DataFeed.OrderStatus.InBasket || order.Status == DataFeed.OrderStatus.InBasket))
        {
          zalneBex.Logger.DFSaxo.DebugFormat(JsonRestSerializer.LookupCachedString(1039703229, null, 0), order.ID.ToString());
          order.Status = DataFeed.OrderStatus.Cancelled;
          // The handler is copied to a local before the null-conditional call, so a concurrent
          // unsubscribe cannot null it between check and invoke.
          OrderStatusNotificationHandler statusHandler = orderStatusHandler;
          statusHandler?.Invoke(this, order);
          RealMarketOrder.Notifications.TryRemove(order.ID, out _);
          return true;
        }
        zalneBex.Logger.DFSaxo.DebugFormat(StreamingClient.DecodeString(null, typeof(StreamingClient.MultiLegSubscribeContext), 377744692, 7), order.OrderID);
        // Setting Editing first makes concurrent SubmitOrder or CancelOrder calls on this order
        // fail their Editing checks while this one runs.
        order.Status = DataFeed.OrderStatus.Editing;
        // MarketOrderDraft requests go through TryPlaceOrder; every other request type goes
        // through PlaceOrder2.
        if (order.Request is MarketOrderDraft)
        {
          return TryPlaceOrder(order, out Error);
        }
        else
        {
          return PlaceOrder2(order, out Error);
        }
      }
      catch (Exception ex)
      {
        // Any exception is logged and its message returned as the error, with false as the result.
        zalneBex.Logger.DFSaxo.Error(ex);
        Error = ex.Message;
      }
      return false;
    }
  }
}
