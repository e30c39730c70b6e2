/*
 * Handles the order buttons of a book control. It can flatten the open position with a market
 * order, clear pending orders after a confirmation dialog, place buy or sell orders of the
 * selected order type, and open the editor for the newest pending order. The flatten, buy and sell
 * handlers share m_lastOrderDateTime as a one-second guard against repeated clicks. Each order is
 * built by the data feed and passed through ConfirmOrder, which can replace the request through
 * ref. Only a confirmed order is raised with FireOnPlaceOrder. The quantity helpers scale an
 * entered value by a contract-size factor resolved from the symbol and snap it to the symbol's
 * block size.
 */
using calneVo;
using beeUI;
using DataFeed;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace App.Trading
{
	sealed partial class FendetixBookControl : DataFeed.CtlBaseBook
	{
		/// <summary>
		/// Flattens the open position by ordering its negated quantity, so a long of 5 becomes an
		/// order of -5.
		/// </summary>
		protected void OnPlaceMarketOrderClicked(object v, EventArgs e)
		{
			DateTime now = DateTime.UtcNow;
			// Clicks within 1000 ms of the last accepted click are ignored, and MinValue means no
			// click has been accepted yet. The timestamp is stored before the later checks, so a
			// click that returns early still starts a new window.
			if (m_lastOrderDateTime != DateTime.MinValue && (now - m_lastOrderDateTime).TotalMilliseconds < 1000.0)
				return;
			m_lastOrderDateTime = now;
			if (SymbolSelection == null)
				return;
			IDataFeed dataFeed = Datafeed;
			if (dataFeed == null)
				return;
			DataFeed.OpenPosition openPosition = OpenPosition.Value;
			if (openPosition == null)
				return;
			double num = -openPosition.Quantity;
			// For symbols traded by amount, the quantity is multiplied by the average price, so -5
			// at 20.0 becomes -100.
			if (SymbolSelection.UseAmountAsQuantity)
				num *= openPosition.AveragePrice;
			// A flat position gives a zero quantity, and nothing is sent.
			if (Math.Abs(num) < double.Epsilon)
				return;
			OrderRequest defaultMarketOrder = dataFeed.GetDefaultMarketOrder(SymbolSelection, num);
			if (defaultMarketOrder == null)
				return;
			// The last trade price is the reference for confirmation. Only a confirmed request is
			// fired, with 0.0 as the price argument.
			if (ConfirmOrder(ref defaultMarketOrder, LastTradePrice.Value))
				FireOnPlaceOrder(defaultMarketOrder, 0.0);
		}
		protected void OnClearPendingOrdersClicked(object v, EventArgs e)
		{
			string symbol = SymbolSelection.Symbol;
			// Pending orders are cleared only when the task dialog returns 100; any other result
			// cancels.
			if (beeDialogs.ShowTaskDialog(Fendetix.Resources.beeBook.GetQuoteSubscriptionParamsText(), string.Format(Fendetix.Resources.beeBook.GetTextC(), symbol), new[] { string.Format(Fendetix.Resources.beeBook.GetTextE(), symbol), string.Format(Fendetix.Resources.beeBook.GetTextD(), symbol) }, null, Fendetix.Resources.beeBook.GetTextL(), Fendetix.Resources.beeBook.GetTextM(), false, Fendetix.Resources.beeBook.GetTextN()) != 100)
				return;
			FireOnClearPendingOrders(false);
		}
		/// <summary>
		/// Buy flow. The sell handler repeats it with the quantity negated.
		/// </summary>
		protected void OnPlaceBuyOrderClicked(object v, EventArgs e)
		{
			DateTime now = DateTime.UtcNow;
			if (m_lastOrderDateTime != DateTime.MinValue && (now - m_lastOrderDateTime).TotalMilliseconds < 1000.0)
				return;
			m_lastOrderDateTime = now;
			IDataFeed dataFeed = Datafeed;
			if (dataFeed == null)
				return;
			// If the combo's selected item is not an OrderType, the control state is checked and
			// no order is built.
			if (!(SymbolComboBox.SelectedItem is OrderType))
			{
				ControlHelper.CheckControlState<Control>(SymbolComboBox, 860, '\u032D');
				return;
			}
			OrderType type = (OrderType)SymbolComboBox.SelectedItem;
			double num = OrderQuantityInput.Value;
			// When optionCheck is checked, the entered value goes through RoundToOrderAmount
			// (factor, then block size).
			if (optionCheck.Checked)
			{
				num = RoundToOrderAmount(num);
			}
			// A zero quantity skips order building and falls through to the error dialog at the
			// end.
			if (!(Math.Abs(num) < double.Epsilon))
			{
				double num2 = TradingSessionSelection.GetLastPrice(SymbolSelection, 868, '\u033C');
				double num3 = 0.0;
				OrderRequest command = null;
				// Non-market types need a nonzero price from GetStopPrice, and its absolute value
				// is used. A zero price shows a message and aborts.
				if (type != OrderType.MARKET)
				{
					num3 = Math.Abs(GetStopPrice());
					if (!(num3 < double.Epsilon))
					{
						command = dataFeed.GetDefaultOrder(SymbolSelection, num, num3, num2, type);
					}
					else
					{
						LoginPanel.ShowTaskForm<string, IWin32Window, string>(Fendetix.Resources.beeBook.GetTextH(), Fendetix.Resources.beeBook.GetSessionHelloResponseText(), true, null, 199, 194);
						return;
					}
				}
				else
				{
					command = dataFeed.GetDefaultMarketOrder(SymbolSelection, num);
				}
				if (!(command is null))
				{
					// The entered price is the confirmation reference when it is valid, otherwise
					// the last price.
					if (ConfirmOrder(ref command, (num3.IsValidPrice() ? num3 : num2)))
					{
						// After confirmation, ApplySmartMove may adjust the request. It is then
						// fired with the entered price (0.0 for market orders), and ActionButton
						// is unchecked.
						ApplySmartMove(ref command);
						FireOnPlaceOrder(command, num3);
						ActionButton.Checked = false;
					}
				}
				return;
			}
			HistoryParametersControl.ShowTaskErrorDialog<IWin32Window, string, string>(Fendetix.Resources.beeBook.GetTextJ(), Fendetix.Resources.beeBook.GetTextI(), true, null, 559, 543);
		}
		protected void OnPlaceSellOrderClicked(object v, EventArgs e)
		{
			DateTime now = DateTime.UtcNow;
			if (m_lastOrderDateTime != DateTime.MinValue && (now - m_lastOrderDateTime).TotalMilliseconds < 1000.0)
				return;
			m_lastOrderDateTime = now;
			IDataFeed dataFeed = Datafeed;
			if (dataFeed == null)
				return;
			if (!(SymbolComboBox.SelectedItem is OrderType))
			{
				ControlHelper.CheckControlState<Control>(SymbolComboBox, 391, '\u01F6');
				return;
			}
			OrderType type = (OrderType)SymbolComboBox.SelectedItem;
			double num = OrderQuantityInput.Value;
			if (optionCheck.Checked)
			{
				num = RoundToOrderAmount(num);
			}
			if (!(Math.Abs(num) < double.Epsilon))
			{
				double num2 = TradingSessionSelection.GetLastPrice(SymbolSelection, 450, '\u019A');
				double num3 = 0.0;
				OrderRequest command = null;
				if (type != OrderType.MARKET)
				{
					num3 = Math.Abs(GetStopPrice());
					if (!(num3 < double.Epsilon))
					{
						// The sell quantity is negated, so an entered 3 is sent as -3.
						command = dataFeed.GetDefaultOrder(SymbolSelection, -num, num3, num2, type);
					}
					else
					{
						LoginPanel.ShowTaskForm<string, IWin32Window, string>(Fendetix.Resources.beeBook.GetTextH(), Fendetix.Resources.beeBook.GetSessionHelloResponseText(), true, null, 27, 30);
						return;
					}
				}
				else
				{
					command = dataFeed.GetDefaultMarketOrder(SymbolSelection, -num);
				}
				if (!(command is null))
				{
					if (ConfirmOrder(ref command, (num3.IsValidPrice() ? num3 : num2)))
					{
						ApplySmartMove(ref command);
						FireOnPlaceOrder(command, num3);
						ActionButton.Checked = false;
					}
				}
				return;
			}
			HistoryParametersControl.ShowTaskErrorDialog<IWin32Window, string, string>(Fendetix.Resources.beeBook.GetTextJ(), Fendetix.Resources.beeBook.GetTextI(), true, null, 328, 376);
		}
		/// <summary>
		/// Opens the feed's order editor for the pending order of the current symbol that has the
		/// latest RequestDateTime.
		/// </summary>
		protected void OnEditLastOrderClicked(object v, EventArgs e)
		{
			object obj = SingleRealMarketOrder.GetPendingOrdersForSymbol(SymbolSelection);
			// Anything but a non-empty list of pending orders shows an error.
			if (!(obj is List<SingleRealMarketOrder> list && list.Count >= 1))
			{
				HistoryParametersControl.ShowTaskErrorDialog<IWin32Window, string, string>(Fendetix.Resources.beeBook.GetTextG(), Fendetix.Resources.beeBook.GetTextF(), true, null, 65, 113);
				return;
			}
			IDataFeed dataFeed = PortfolioBook.GetDataFeed(SymbolSelection, 947, '\u03E9');
			if (dataFeed == null)
				return;
			// OrderBy is stable, so when request times tie, LastOrDefault returns the tied order
			// that appears last in the list.
			SingleRealMarketOrder singleRealMarketOrder = list.OrderBy(delegate (SingleRealMarketOrder i)
			{
				return i.RequestDateTime;
			}).LastOrDefault();
			if (singleRealMarketOrder == null)
			{
				HistoryParametersControl.ShowTaskErrorDialog<IWin32Window, string, string>(Fendetix.Resources.beeBook.GetTextG(), Fendetix.Resources.beeBook.GetTextF(), true, null, 26, 42);
			}
			else
			{
				// The editor's rectangle is derived from ButtonLayout's position and size, and
				// SubmitOrder receives the edit result.
				Rectangle position = new Rectangle(Fendetix.Resources.Fendetix.GetControlBounds<Control>(ButtonLayout, 797, 780), OrderAmountRequest.GetControlPosition<Control>(ButtonLayout, '\u02FE', '\u02B6'), ButtonLayout.Width, ButtonLayout.Height);
				Action<bool, OrderRequest, Guid, string> callback = SubmitOrder;
				dataFeed.EditOrder(singleRealMarketOrder.ID, callback, this, position);
			}
		}
		/// <summary>
		/// Scales the value by the symbol factor, then snaps it with RoundTick when the block size
		/// is valid. Any result below one block, including zero or negative, returns exactly one
		/// block. With no selection, the value is returned unchanged.
		/// </summary>
		private double RoundToOrderAmount(double v)
		{
			if (SymbolSelection == null)
			{
				return v;
			}
			double result = MultiplyBySymbolFactor(v);
			if (SymbolSelection.OrdersQuantityBlockSize.IsValidPrice())
			{
				result = result.RoundTick(SymbolSelection.OrdersQuantityBlockSize);
				if (result < SymbolSelection.OrdersQuantityBlockSize)
				{
					return SymbolSelection.OrdersQuantityBlockSize;
				}
			}
			return result;
		}
		private double MultiplyBySymbolFactor(double v)
		{
			if (SymbolSelection == null)
			{
				return v;
			}
			double num = GetSymbolFactor();
			// The factor is applied only when IsValidPrice accepts it; otherwise the value passes
			// through unchanged.
			if (num.IsValidPrice())
			{
				return v * num;
			}
			return v;
		}
		/// <summary>
		/// Inverse of MultiplyBySymbolFactor with the same fallbacks, so a factor of 100 turns 200
		/// back into 2.
		/// </summary>
		private double DivideBySymbolFactor(double v)
		{
			if (SymbolSelection == null)
			{
				return v;
			}
			double num = GetSymbolFactor();
			if (num.IsValidPrice())
			{
				return v / num;
			}
			return v;
		}
		/// <summary>
		/// Returns 1.0 without a selection. If the resolved symbol is not a non-empty string, it
		/// returns NaN; otherwise it returns the contract size for the resolved name. Callers use
		/// the factor only when IsValidPrice accepts it.
		/// </summary>
		private double GetSymbolFactor()
		{
			if (SymbolSelection == null)
			{
				return 1.0;
			}
			IConvertible convertible = SymbolMapper.ResolveSymbol(SymbolSelection.Symbol);
			double result;
			if (string.IsNullOrEmpty(convertible as string))
			{
				result = double.NaN;
			}
			else
			{
				result = SideColumn.ContractSizes.GetContractSize((string)(object)convertible);
			}
			return result;
		}
	}
}
