/*
 * Refreshes the order book's trade tape, position, profit/loss, order amount and buy/sell button
 * colours from the latest ticks and the open position. Trades are kept in a stack that backs a
 * virtual grid. Profit/loss is priced by a selectable quote rule that falls back to the last
 * trade. Work that must touch the grid or buttons from another thread is handed back to the window
 * by posting messages to HWND, which are presumably handled elsewhere in the class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using calneVo;
using beeBook;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

using Math = System.Math;

namespace Fendetix
{
	public partial class CtlFutureDOM : CtlBaseBook
	{
		protected System.Windows.Forms.Label lblProfitLoss;

		/// <summary>
		/// Keeps only ticks that are real trades: a positive price and a positive trade volume.
		/// Quote-only updates add no row.
		/// </summary>
		private void UpdateTimeAndSales(List<Tick> e)
		{
			if (e == null)
				return;

			var validTicks = new List<Tick>();
			foreach (var item in e)
			{
				if (item.Price > double.Epsilon)
				{
					if (item.TradeVolume > 0) validTicks.Add(item);
				}
			}
			if (validTicks.Count > 0)
			{
				foreach (Tick tick in validTicks)
				{
					var saleItem = new TimeAndSalesItem { Time = tick.Time, Price = tick.Price, Volume = tick.TradeVolume };
					// Direction compares each trade with the previous one, and
					// m_prevTimeAndSalesPrice keeps that price across calls. For example, 100 then
					// 100.5 is Buy, then 100.25 is Sell, then 100.25 again is Neutral.
					if (Math.Abs(tick.Price - m_prevTimeAndSalesPrice) > double.Epsilon)
					{
						if (tick.Price > m_prevTimeAndSalesPrice) saleItem.Direction = TimeAndSalesItem.Directions.Buy;
						else saleItem.Direction = TimeAndSalesItem.Directions.Sell;
					}
					else saleItem.Direction = TimeAndSalesItem.Directions.Neutral;

					m_prevTimeAndSalesPrice = tick.Price;
					m_timeAndSales.Push(saleItem);
				}
				grdTimeSales.PrimaryGrid.ClearSelectedRows(false);
				// The grid is virtual, so setting the row count to the stack size is what makes
				// the new rows appear. The posted message defers any further grid work to the
				// window's message loop.
				grdTimeSales.PrimaryGrid.VirtualRowCount = m_timeAndSales.Count;
				UIExtensions.PostMessage(HWND, WM_ENTER_TIMEANDSALES_GRID, IntPtr.Zero, IntPtr.Zero);
			}
		}

		private void UpdatePortfolioDisplay()
		{
			this.UpdatePendingQuantity();

			if (SymbolSelection == null) return;

			var price = CurrentTickLast.Value;
			double profitLoss = double.NaN;

			var position = m_openPosition.Value;
			if (position is OpenPosition)
			{
				var quantity = position.Quantity;
				// Math.Sign turns the quantity into -1, 0 or 1, and that value is cast straight to
				// the highlight status. A short position of -3 therefore maps to status -1.
				var quantityStatus = (BookHighlightStatus)Math.Sign(quantity);

				if (SymbolSelection != null)
				{
					// When the symbol is sized by amount, the label shows quantity times average
					// price. For example, 2 at 50 shows 100.
					if (SymbolSelection.UseAmountAsQuantity) quantity *= position.AveragePrice;
				}
				UpdateLabel(lblPortfolioQty, quantity, false, quantityStatus, false, false);
				StyleBookLabel(lblAvgPrice, position.AveragePrice, false, BookHighlightStatus.Neutral, false, true);
				lblPortfolioQty.Tag = quantity;
			}
			else
			{
				UpdateLabel(lblPortfolioQty, 0, false, BookHighlightStatus.Neutral, false, false);
				StyleBookLabel(lblAvgPrice, 0, false, BookHighlightStatus.Neutral, false, true);
				profitLoss = 0;
				lblPortfolioQty.Tag = null;
			}

			var checkLast = true;
			// Picks the valuation price; price starts at the last trade. For example, Mid with bid
			// 99.5 and ask 100.5 gives 100. With only one side quoted, Mid uses that side.
			// PositionSide values a long position at the bid and a short one at the ask.
			switch (GetProfitLossPrice())
			{
				case ProfitLossPrice.Bid:
					var bid = CurrentTickBid.Value;
					if (bid > double.Epsilon)
						price = bid;
					break;
				case ProfitLossPrice.Ask:
					var ask = CurrentTickAsk.Value;
					if (ask > double.Epsilon)
						price = ask;
					break;
				case ProfitLossPrice.Mid:
					var midAsk = CurrentTickAsk.Value;
					var midBid = CurrentTickBid.Value;
					if ((midAsk > double.Epsilon) && (midBid > double.Epsilon))
						price = (midAsk + midBid) / 2;
					else
					{
						if (midAsk > double.Epsilon) price = midAsk;
						if (midBid > double.Epsilon) price = midBid;
					}
					break;
				case ProfitLossPrice.BidAskMid:
					var quoteAsk = CurrentTickAsk.Value;
					var quoteBid = CurrentTickBid.Value;
					if ((quoteAsk > double.Epsilon) && (quoteBid > double.Epsilon))
						price = (quoteBid + quoteAsk) / 2;
					else if (quoteAsk > double.Epsilon)
						price = quoteAsk;
					else if (quoteBid > double.Epsilon)
						price = quoteBid;
					// BidAskMid takes the one-sided quote as final and skips the last-trade
					// fallback; with neither side quoted price stays at the last trade.
					checkLast = false;
					break;
				case ProfitLossPrice.PositionSide:
					if (position != null && position.Quantity != 0)
					{
						var closeAsk = CurrentTickAsk.Value;
						var closeBid = CurrentTickBid.Value;
						if (position.Quantity > 0 && closeBid > double.Epsilon) price = closeBid;
						if (position.Quantity < 0 && closeAsk > double.Epsilon) price = closeAsk;
					}
					break;
			}

			// Any rule that left no usable price falls back to the last trade, and as a final step
			// a NaN price becomes 0.
			if (checkLast && (double.IsNaN(price) || price < double.Epsilon))
			{
				var last = CurrentTickLast.Value;
				if (last > double.Epsilon) price = last;
			}
			if (double.IsNaN(price)) price = 0;

			if (position != null)
				profitLoss = position.GetProfitLoss(SymbolSelection, price);

			var profitStatus = (BookHighlightStatus)Math.Sign(profitLoss);
			// With the checkbox set, profit/loss is divided by price before display, while
			// UpdateOrderAmount multiplies by price in the same mode.
			if (autoMoveCheckBox.Checked)
			{
				profitLoss = DivideByPrice(profitLoss);
				StyleLabel(lblProfitLoss, profitLoss, profitStatus, true);
			}
			else
				UpdateLabel(lblProfitLoss, profitLoss, true, profitStatus, true, false);
		}

		private void UpdateOrderAmount()
		{
			var id = GetEffectiveOrderPrice();
			var iq = GetOrderQuantity();

			var iSelection = SymbolSelection;
			double am;
			// Without a symbol selection, the amount is plain quantity times price. For example, 3
			// at 100 gives 300.
			if (iSelection != null)
				am = iSelection.GetAmount(iq, id);
			else
				am = iq * id;

			var displayAmount = am;
			if (autoMoveCheckBox.Checked)
			{
				displayAmount = MultiplyByPrice(displayAmount);
			}
			UpdateLabel(lblOrderAmount, displayAmount, true, BookHighlightStatus.Neutral, false, false);
		}

		private void UpdateButtonStyles2()
		{
			if (IsDisposed) return;
			if (Disposing) return;

			// Calls from other threads are re-posted to the window, so styles are only changed on
			// the UI thread.
			if (InvokeRequired)
			{
				UIExtensions.PostMessage(HWND, WM_UPDATE_BUTTONS_STYLE, IntPtr.Zero, IntPtr.Zero);
				return;
			}

			if (m_targetQty == null)
			{
				UpdateButtonStyles();
				return;
			}

			var colorParameters = StyleManager.MetroColorGeneratorParameters;
			// The red channel of the canvas colour picks light styles when it is above 127 and
			// dark styles otherwise.
			var canvasLevel = colorParameters.CanvasColor.R;

			var pos = m_openPosition.Value;
			var currentQty = pos != null ? pos.Quantity : 0;
			var tQty = m_targetQty.GetValueOrDefault();
			// Only the direction toward the target is enabled. With 2 held and a target of 5, Buy
			// is normal and Sell is disabled. When the two are equal, both are disabled.
			if (Math.Abs(currentQty - tQty) < double.Epsilon)
			{
				BuyButtonStyle = canvasLevel > 127 ? ButtonsStyles.BUTTONS_STYLES.BuyLightDisabled : ButtonsStyles.BUTTONS_STYLES.BuyDarkDisabled;
				SellButtonStyle = canvasLevel > 127 ? ButtonsStyles.BUTTONS_STYLES.SellLightDisabled : ButtonsStyles.BUTTONS_STYLES.SellDarkDisabled;
			}
			else if (tQty > currentQty)
			{
				BuyButtonStyle = canvasLevel > 127 ? ButtonsStyles.BUTTONS_STYLES.BuyLightNormal : ButtonsStyles.BUTTONS_STYLES.BuyDarkNormal;
				SellButtonStyle = canvasLevel > 127 ? ButtonsStyles.BUTTONS_STYLES.SellLightDisabled : ButtonsStyles.BUTTONS_STYLES.SellDarkDisabled;
			}
			else if (tQty < currentQty)
			{
				BuyButtonStyle = canvasLevel > 127 ? ButtonsStyles.BUTTONS_STYLES.BuyLightDisabled : ButtonsStyles.BUTTONS_STYLES.BuyDarkDisabled;
				SellButtonStyle = canvasLevel > 127 ? ButtonsStyles.BUTTONS_STYLES.SellLightNormal : ButtonsStyles.BUTTONS_STYLES.SellDarkNormal;
			}
			PostColumnResize();
		}
	}
}
