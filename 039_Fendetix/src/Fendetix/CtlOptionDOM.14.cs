/*
 * Drives the order-entry controls of an option depth-of-market view. Order-type changes enable or
 * disable price entry, quantities are rounded up to whole trading blocks, and each change
 * recomputes the order amount. Hovering over the buy and sell buttons is forwarded as window
 * messages to the control's own handle. An order result either shows an error message or writes
 * the order's price back into the price box on the control's thread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;
using System.ComponentModel;
using System.Reflection;

using DataFeedUI;
using DataFeed;
using zalneBex;
using beeBook;
using Fendetix;

namespace Fendetix
{
	public partial class CtlOptionDOM : CtlBaseBook
	{
		protected class NewSelectionData
		{
			public SymbolSelection	Symbol;
			public MultiLegSymbol	MLSymbol;
			public double			Last;
			public bool				AutoConnect = true;
			public List<SymbolSelection>	SelectionList;
			public SymbolSelection	MicroChartSelection;

			public NewSelectionData() {}
			/// <summary>
			/// Copies field by field, so SelectionList stays the same list object as in the source;
			/// a null source leaves the defaults, including AutoConnect true.
			/// </summary>
			public NewSelectionData(NewSelectionData rhs)
			{
				if (rhs != null)
				{
					Symbol			= rhs.Symbol;
					MLSymbol		= rhs.MLSymbol;
					Last			= rhs.Last;
					AutoConnect		= rhs.AutoConnect;
					SelectionList	= rhs.SelectionList;
					MicroChartSelection = rhs.MicroChartSelection;
				}
			}
		}

		private void UpdatePriceEnabled(object sender, EventArgs e)
		{
			if (cmbOrderType.SelectedItem is OrderType)
			{
				var orderType = (OrderType)cmbOrderType.SelectedItem;
				logger.Debug($"[{this}] Order type changed - {orderType}");

				// Market orders take no price, so the price field and the market-price button are
				// disabled together.
				txtPrice.Enabled = (orderType != OrderType.Market);
				OrderControls.btnmarketprice.Enabled = txtPrice.Enabled;
			}
			else 
				logger.Debug($"[{this}] Order type changed - cmbOrderType.SelectedItem is not OrderType?");

			this.UpdateOrderAmount();
		}

		private void ValidateQuantity(object sender, CancelEventArgs e)
		{

			if (this.SymbolSelection == null)
				return;

			if (!(SymbolSelection.OrdersQuantityBlockSize > 0.0))
				return;

			double value = txtQuantity.Value;
			// Rounds up to a whole number of blocks, e.g. block 5 and quantity 12: 12/5 = 2.4,
			// ceiling 3, giving 15.
			value = ((int)System.Math.Ceiling(value / SymbolSelection.OrdersQuantityBlockSize)) * SymbolSelection.OrdersQuantityBlockSize;


			// Ensures at least one block, so a quantity of 0 becomes 5 with a block of 5.
			value = System.Math.Max(value, SymbolSelection.OrdersQuantityBlockSize);
			// Writes back only when rounding actually changed the value.
			if (System.Math.Abs(value - txtQuantity.Value) > double.Epsilon)
				txtQuantity.Value = value;
		}



		private void OnQuantityChanged(object sender, EventArgs e)
		{
			txtQuantity.Focus();
			this.UpdateOrderAmount();
		}

		private void OnRefreshClick(object sender, EventArgs e)
		{
			this.UpdateOrderAmount();
		}

		private void OnSmartMoveTicksChanged(object sender, EventArgs e)
		{
			txtSmartMoveTicks.Focus();
		}

		private void OnSmartMoveSecondsChanged(object sender, EventArgs e)
		{
			txtSmartMoveSeconds.Focus();
		}

    
		private void OnBuyButtonMouseEnter(object sender, EventArgs e)
		{
			Win32.IntSendMessage(WindowHandle, WM_BUTTON_BUY_MOUSE_ENTER, IntPtr.Zero, IntPtr.Zero);
		}
        


		private void OnBuyButtonMouseLeave2(object sender, EventArgs e)
		{
			Win32.IntSendMessage(WindowHandle, WM_BUTTON_BUY_MOUSE_LEAVE, IntPtr.Zero, IntPtr.Zero);
		}



		private void OnSellButtonMouseEnter2(object sender, EventArgs e)
		{
			Win32.IntSendMessage(WindowHandle, WM_BUTTON_SELL_MOUSE_ENTER, IntPtr.Zero, IntPtr.Zero);
		}



		private void OnSellButtonMouseLeave2(object sender, EventArgs e)
		{
			Win32.IntSendMessage(WindowHandle, WM_BUTTON_SELL_MOUSE_LEAVE, IntPtr.Zero, IntPtr.Zero);
		}




		private void SubmitOrder(bool isSuccess, OrderRequest request, Guid transactionGuid, string message)
		{
		  // A failure without a message falls through and is handled like a success.
		  if (!isSuccess && !String.IsNullOrEmpty(message))
		  {
			  beeBook.MessageBox.Show(user, message, true, null);
			  return;
		  }

		  if (request == null)
			  return;

		  // Uses the limit price, falls back to the stop price, and writes nothing if neither is
		  // positive.
		  double price = request.LimitPrice;
		  if (!(price > 0.0))
		  {
			  price = request.StopPrice;
			  if (!(price > 0.0))
				  return;
		  }

		  // Invoke throws on a disposed control, so the update is skipped once teardown has begun.
		  if (Disposing || IsDisposed)
			  return;

		  Invoke(new MethodInvoker(() =>
		  {
			  txtPrice.Value = price;
			  m_lastOrderDateTime = DateTime.Now;
		  }));
		}

		private string FormatPrice(double price)
		{
			// Applies bid scaling, then rounds to two decimals and formats with the invariant
			// culture.
			double value = Math.Round(ScaleBidPrice(price), 2);
			return value.ToString("", CultureInfo.InvariantCulture);
		}

		private double ParsePrice(string text)
		{
			// Malformed text throws a FormatException; only positive values are ask-scaled, so
			// zero and negatives return unchanged.
			double value = Convert.ToDouble(text, CultureInfo.InvariantCulture);
			if (value > 0.0)
				value = ScaleAskPrice(value);
			return value;
		}
	}
}
