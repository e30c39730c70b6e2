/*
 * Handles order-entry events for a depth-of-market control. Changing the order type turns the
 * price box on or off, and leaving the quantity box snaps its value to the selection's block size.
 * Entry and refresh events recompute the order amount, and hover events on the buy and sell
 * buttons are forwarded as window messages to HWND. SubmitOrder takes the result of an order
 * request and either shows its error or copies its price back into the price box. NewSelectionData
 * carries a symbol selection and its related data.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.Editors;
using beeBook;
using zalneBex;
using DataFeed;
using DataFeedUtils;

namespace Fendetix
{
  public partial class CtlFutureDOM : CtlBaseBook
  {
    private void OnOrderTypeChanged(object sender, EventArgs e)
    {
      if (cmbOrderType.SelectedItem is OrderType)
      {
        OrderType orderType = (OrderType)(cmbOrderType.SelectedItem);
        Logger.Append(string.Format(Resources.Fendetix.Ⱌ(117241205, 1, 25), orderType.ToString()), MessageType.Trace);

        // Market orders take no price, so the price box and its label are disabled only for Market
        // and re-enabled for any other type.
        txtPrice.Enabled = (orderType != OrderType.Market);
        priceLabel.Enabled = txtPrice.Enabled;
      }
      else
      {
        Resources.DataFeedX.PrintMessage(Logger, "");
      }

      // The amount is recomputed even when the selected item is not an OrderType.
      UpdateOrderAmount();
    }

    private void OnQuantityValidating(object sender, CancelEventArgs e)
    {
      // Snapping is skipped while auto move is on, when nothing is selected, or when the block
      // size is not a valid number.
      if (autoMoveCheckBox.Checked)
      {
        return;
      }

      if (Selection == null)
      {
        return;
      }

      if (!IsValidNumber(Selection.OrdersQuantityBlockSize))
      {
        return;
      }

      double value = txtQuantity.Value;
      value = calneVo.Extensions.RoundTick(value, Selection.OrdersQuantityBlockSize);
      // Math.Max raises the rounded value to at least SymbolSelection.OrdersQuantityBlockSize.
      value = Math.Max(value, SymbolSelection.OrdersQuantityBlockSize);

      // The box is written back only if rounding changed the value by more than double.Epsilon.
      if (Math.Abs(value - txtQuantity.Value) > double.Epsilon)
      {
        txtQuantity.Value = value;
      }
    }

    private void OnQuantityEnter(object sender, EventArgs e)
    {
      txtQuantity.Update();
      UpdateOrderAmount();
    }

    private void OnRefreshRequested(object sender, EventArgs e)
    {
      UpdateOrderAmount();
    }

    private void OnSmartMoveTicksEnter(object sender, EventArgs e)
    {
      txtSmartMoveTicks.Update();
    }

    private void OnSmartMoveSecondsEnter(object sender, EventArgs e)
    {
      txtSmartMoveSeconds.Update();
    }

    private void OnBuyMouseEnter(object sender, EventArgs e)
    {
      WriteDown.SendMessage(HWND, WM_BUTTON_BUY_MOUSE_ENTER, IntPtr.Zero, IntPtr.Zero);
    }

    private void OnBuyMouseLeave(object sender, EventArgs e)
    {
      WriteDown.SendMessage(HWND, WM_BUTTON_BUY_MOUSE_LEAVE, IntPtr.Zero, IntPtr.Zero);
    }

    private void OnSellMouseEnter(object sender, EventArgs e)
    {
      WriteDown.SendMessage(HWND, WM_BUTTON_SELL_MOUSE_ENTER, IntPtr.Zero, IntPtr.Zero);
    }

    private void OnSellMouseLeave(object sender, EventArgs e)
    {
      WriteDown.SendMessage(HWND, WM_BUTTON_SELL_MOUSE_LEAVE, IntPtr.Zero, IntPtr.Zero);
    }

    private void SubmitOrder(bool isOk, DataFeed.OrderRequest request, Guid newOrderId, string error)
    {
      // An error is shown only when the request failed and has error text; a failure without text
      // goes on to the price handling.
      if (!isOk && !string.IsNullOrEmpty(error))
      {
        BookMessageBox.Show(BookMessageBox.DefaultCaption, error, true, null);
        return;
      }

      if (request == null)
      {
        return;
      }

      // The limit price is used first, then the stop price; if neither is a valid number, the
      // price box is left unchanged.
      double price = request.LimitPrice;
      if (!IsValidNumber(price))
      {
        price = request.StopPrice;
      }

      if (!IsValidNumber(price))
      {
        return;
      }

      if (Disposing || IsDisposed)
      {
        return;
      }

      // Invoke runs the update on the control's own thread and waits for it to finish.
      Invoke(new System.Windows.Forms.MethodInvoker(() =>
      {
        txtPrice.Value = price;
        m_lastOrderDateTime = DateTime.Now;
      }));
    }

    protected class NewSelectionData
    {
      public DataFeed.SymbolSelection Symbol;

      public DataFeed.MultiLegSymbol MLSymbol;

      public double Last;

      public bool AutoConnect = true;

      public List<DataFeed.SymbolSelection> SelectionList;

      public DataFeed.SymbolSelection MicroChartSelection;

      public NewSelectionData() { }

      /// <summary>
      /// Copies field by field, so both objects share the same SelectionList; a null rhs leaves the
      /// defaults, with AutoConnect true.
      /// </summary>
      public NewSelectionData(NewSelectionData rhs)
      {
        if (rhs != null)
        {
          this.Symbol = rhs.Symbol;
          this.MLSymbol = rhs.MLSymbol;
          this.Last = rhs.Last;
          this.AutoConnect = rhs.AutoConnect;
          this.SelectionList = rhs.SelectionList;
          this.MicroChartSelection = rhs.MicroChartSelection;
        }
      }

    }
  }
}
