/*
 * Turns the order book panel's button clicks into order requests. The buy, sell and
 * position-closing handlers read the selected symbol, order type and amount, build a request
 * through the IDataFeed found on the parent form, check it with ValidateOrderRequest and raise it
 * with FireOnPlaceOrder. These three handlers share m_lastOrderDateTime, so each click by any of
 * them blocks all three for one second. Other handlers ask for confirmation before clearing
 * pending orders, or pass the newest pending order to the data feed for editing. The private
 * helpers convert amounts between base and quote units using the symbol's price.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DataFeed;
using calneVo;
using beeUI;

namespace App.Trading
{
  internal sealed partial class OrderBookPanel : DataFeed.CtlBaseBook
  {

    #region Public/Protected Methods

    /// <summary>
    /// Closes the open position with a market order.
    /// </summary>
    protected void PlaceMarketOrder(object sender, EventArgs e)
    {
      DateTime now = DateTime.UtcNow;
      double quantity;
      OrderRequest request;
      // Clicks that arrive less than 1000 ms after the previous order attempt are dropped.
      // MinValue means no attempt has been made yet.
      if (m_lastOrderDateTime != DateTime.MinValue)
      {
        TimeSpan elapsed = now - m_lastOrderDateTime;
        if (elapsed.TotalMilliseconds < 1000)
          return;
      }
      // The timestamp is stored before the remaining checks. A click that then fails for a missing
      // symbol, feed or position still starts a new one-second window.
      m_lastOrderDateTime = now;
      if (SymbolSelection == null)
        return;
      IDataFeed dataFeed = FindForm() as IDataFeed;
      if (dataFeed == null)
        return;
      OpenPosition position = CurrentPosition.Value as OpenPosition;
      if (position == null)
        return;
      // The closing quantity has the opposite sign of the position, so a long position of 3
      // becomes -3.
      quantity = -position.Quantity;
      if (SymbolSelection.UseAmountAsQuantity)
      {
        // For symbols sized by amount, the quantity is expressed as value: a position of 2 at an
        // average price of 50 gives -100.
        quantity = -position.Quantity * position.AveragePrice;
      }
      // A position with zero quantity sends nothing.
      if (Math.Abs(quantity) < double.Epsilon)
        return;
      request = dataFeed.GetDefaultMarketOrder(SymbolSelection, quantity);
      if (request == null)
        return;
      // Validation may replace the request through ref. The last price serves as the reference
      // because a market order has no limit price.
      if (!ValidateOrderRequest(ref request, LastPriceValue.Value))
        return;
      FireOnPlaceOrder(request, 0.0d);
    }

    /// <summary>
    /// Called when [cancel all click].
    /// </summary>
    protected void ConfirmClearOrders(object sender, EventArgs e)
    {
      string symbolName = SymbolSelection.Symbol;
      // Pending orders are cleared only when the task dialog returns 100; any other result leaves
      // them in place.
      if (beeDialogs.ShowTaskDialog(Fendetix.Resources.beeBook.CancelAllOrdersTitle(), string.Format(Fendetix.Resources.beeBook.CancelAllOrdersMessage(), symbolName), new[] { string.Format(Fendetix.Resources.beeBook.CancelAllOrdersConfirm(), symbolName), string.Format(Fendetix.Resources.beeBook.CancelAllOrdersKeep(), symbolName) }, null, nameof(Fendetix.CurrencyOnlyRequestParams), nameof(Converter), false, nameof(Fendetix.BaseRequest)) != 100)
      {
        return;
      }
      FireOnClearPendingOrders(false);
    }

    /// <summary>
    /// Places a buy order.
    /// </summary>
    protected void PlaceOrder(object sender, EventArgs e)
    {
      DateTime now = DateTime.UtcNow;
      double quantity, referencePrice, limitPrice;
      OrderType orderType;
      OrderRequest request;
      object dataFeed;
      if (m_lastOrderDateTime != DateTime.MinValue)
      {
        TimeSpan elapsed = now - m_lastOrderDateTime;
        if (elapsed.TotalMilliseconds < 1000)
          return;
      }
      m_lastOrderDateTime = now;
      dataFeed = FindForm() as IDataFeed;
      if (dataFeed == null)
        return;
      if (!(OrderTypeCombo.SelectedItem is OrderType))
      {
        OrderTypeCombo.Focus();
        return;
      }
      orderType = (OrderType)OrderTypeCombo.SelectedItem;
      quantity = AmountInput.Value;
      // The quantity is normalized only when this check box is ticked; otherwise the typed amount
      // is used as it is.
      if (BookData.ConfirmCheckBox.Checked)
      {
        quantity = NormalizeQuantity(quantity);
      }
      // A zero amount, whether typed or produced by normalization, shows a warning and is not
      // sent.
      if (Math.Abs(quantity) < double.Epsilon)
      {
        beeDialogs.ShowWarning(Fendetix.Resources.beeBook.InvalidAmountTitle(), Fendetix.Resources.beeBook.InvalidAmountMessage(), true, null);
        return;
      }
      referencePrice = SymbolSelection.LastPrice;
      limitPrice = 0.0d;
      request = null;
      // Market orders need no price. Every other order type takes its limit from GetLimitPrice,
      // with the sign dropped.
      if (orderType == OrderType.Market)
      {
        request = (dataFeed as IDataFeed).GetDefaultMarketOrder(SymbolSelection, quantity);
      }
      else
      {
        limitPrice = Math.Abs(GetLimitPrice());
        if (limitPrice < double.Epsilon)
        {
          beeDialogs.ShowError(Fendetix.Resources.beeBook.InvalidPriceTitle(), Fendetix.Resources.beeBook.InvalidPriceMessage(), true, null);
          return;
        }
        request = ((IDataFeed)dataFeed).GetDefaultOrder(SymbolSelection, quantity, limitPrice, referencePrice, orderType);
      }
      if (request == null)
        return;

      //
      // Check condition
      //
      if (!ValidateOrderRequest(ref request, limitPrice.IsValidPrice() ? limitPrice : referencePrice))
        return;

      // Runs on the request as validation left it, since validation may have swapped it through
      // ref.
      ApplySmartMoveTime(ref request);

      FireOnPlaceOrder(request, limitPrice);
      // The close toggle is reset only after a request has actually been raised.
      CloseButton.Checked = false;
    }

    /// <summary>
    /// Places a sell order.
    /// </summary>
    protected void PlaceSellOrder(object sender, EventArgs e)
    {
      DateTime now = DateTime.UtcNow;
      double quantity, referencePrice, limitPrice;
      OrderType orderType;
      OrderRequest request;
      object dataFeed;
      if (m_lastOrderDateTime != DateTime.MinValue)
      {
        TimeSpan elapsed = now - m_lastOrderDateTime;
        if (elapsed.TotalMilliseconds < 1000)
          return;
      }
      m_lastOrderDateTime = now;
      dataFeed = FindForm() as IDataFeed;
      if (!(dataFeed is IDataFeed))
      {
        return;
      }
      if (!(OrderTypeCombo.SelectedItem is OrderType))
      {
        OrderTypeCombo.Focus();
        return;
      }
      orderType = (OrderType)OrderTypeCombo.SelectedItem;
      quantity = AmountInput.Value;
      if (BookData.ConfirmCheckBox.Checked)
      {
        quantity = NormalizeQuantity(quantity);
      }
      if (Math.Abs(quantity) < double.Epsilon)
      {
        beeDialogs.ShowWarning(Fendetix.Resources.beeBook.InvalidAmountTitle(), Fendetix.Resources.beeBook.InvalidAmountMessage(), true, null);
        return;
      }
      referencePrice = SymbolSelection.LastPrice;
      limitPrice = 0.0d;
      request = null;
      if (orderType == OrderType.Market)
      {
        // Mirrors PlaceOrder but negates the quantity, so an amount of 5 becomes -5 for both
        // market orders and priced orders.
        request = ((IDataFeed)dataFeed).GetDefaultMarketOrder(SymbolSelection, -quantity);
      }
      else
      {
        limitPrice = Math.Abs(GetLimitPrice());
        if (limitPrice < double.Epsilon)
        {
          beeDialogs.ShowError(Fendetix.Resources.beeBook.InvalidPriceTitle(), Fendetix.Resources.beeBook.InvalidPriceMessage(), true, null);
          return;
        }
        request = (dataFeed as IDataFeed).GetDefaultOrder(SymbolSelection, -quantity, limitPrice, referencePrice, orderType);
      }
      if (request == null)
        return;

      //
      // Condition clause
      //
      if (!ValidateOrderRequest(ref request, limitPrice.IsValidPrice() ? limitPrice : referencePrice))
        return;

      ApplySmartMoveTime(ref request);

      FireOnPlaceOrder(request, limitPrice);
      CloseButton.Checked = false;
    }

    /// <summary>
    /// Edits the latest pending order of the selected symbol.
    /// </summary>
    /// <param name="sender"></param>
    ///<param name="e"></param>
    protected void EditPendingOrder(object sender, EventArgs e)
    {
      List<SingleRealMarketOrder> orders = SingleRealMarketOrder.GetPendingOrdersForSymbol(SymbolSelection);
      // A null list and an empty list both show the no-pending-orders warning.
      if (orders == null || orders.Count < 1)
      {
        beeDialogs.ShowWarning(Fendetix.Resources.beeBook.NoPendingOrdersTitle(), Fendetix.Resources.beeBook.NoPendingOrdersMessage(), true, null);
        return;
      }
      // Unlike the order handlers, this handler takes the feed from the selected symbol instead of
      // from the parent form.
      object dataFeed = SymbolSelection.Datafeed;
      if (!(dataFeed is IDataFeed))
      {
        return;
      }
      // Orders are sorted by GetOrderTime in ascending order and the last one is taken, so the
      // newest order is edited. Among orders with equal times, the one that appears later in the
      // list is chosen.
      SingleRealMarketOrder order = orders.OrderBy(GetOrderTime).LastOrDefault();
      if (!(order is SingleRealMarketOrder))
      {
        beeDialogs.ShowWarning(Fendetix.Resources.beeBook.NoPendingOrdersTitle(), Fendetix.Resources.beeBook.NoPendingOrdersMessage(), true, null);
        return;
      }
      // The button layout's bounds and the SubmitOrder callback let the data feed position its
      // editor and report the edited request back.
      Rectangle bounds = new Rectangle(ButtonLayout.Left, ButtonLayout.Top, ButtonLayout.Width, ButtonLayout.Height);
      Action<bool, OrderRequest, Guid, string> onComplete;
      onComplete = SubmitOrder;
      ((IDataFeed)dataFeed).EditOrder(order.ID, onComplete, this, bounds);
    }

    #endregion


    #region Private Methods

    /// <summary>
    /// Rounds the amount based on selected symbol
    /// </summary>
    /// <param name="amount"></param>
    /// <returns></returns>
    private double NormalizeQuantity(double amount)
    {
      double result;

      // Without a selected symbol the amount is returned unchanged, which skips both the rounding
      // and the minimum.
      if (SymbolSelection == null)
      {
        return amount;
      }

      // The amount is converted to quote units, rounded to the block size when that size is valid,
      // and then raised to at least one block. With a price of 1.5 and a block of 0.5, an amount
      // of 0.1 gives 0.15, which ends up returned as 0.5.
      result = ToQuoteAmount(amount);
      if (SymbolSelection.OrdersQuantityBlockSize.IsValidPrice())
      {
        result = result.RoundTick(SymbolSelection.OrdersQuantityBlockSize);
      }

      if (result < SymbolSelection.OrdersQuantityBlockSize)
      {
        return SymbolSelection.OrdersQuantityBlockSize;
      }
      return result;
    }

    private double ToQuoteAmount(double amount)
    {
      double price;

      if (SymbolSelection == null)
      {
        return amount;
      }
      // The amount is multiplied by the parsed symbol price, so 2 at a price of 1.5 gives 3. An
      // invalid price leaves the amount unconverted.
      price = ParseSymbolPrice();

      if (!price.IsValidPrice())
      {
        return amount;
      }
      return amount * price;
    }

    private double ToBaseAmount(double amount)
    {
      double price;

      if (SymbolSelection == null)
      {
        return amount;
      }
      // Inverse of ToQuoteAmount: 3 at a price of 1.5 gives 2. It falls back to the unchanged
      // amount when no symbol is selected or the parsed price is not valid.
      price = ParseSymbolPrice();

      if (!price.IsValidPrice())
      {
        return amount;
      }
      return amount / price;
    }

    #endregion

  }
}
