/*
 * Drives the book control's periodic refresh and the portfolio, button-style and order-preparation
 * steps around it. OnUpdate times itself, averages the gap between calls, and stops early while
 * the chart selection changes or the feed is disconnected. Otherwise it updates the order amount,
 * collects new ticks from m_currentTick, and redraws the depth and pressure views. New ticks
 * refresh time and sales and UpdatePortfolio, which picks a valuation price and derives profit and
 * loss. When TestAndSet(false, true) on m_portfolioPositionShown returns true, the portfolio and
 * UpdateButtonStyles2 also run; ConfirmOrderRequest and ApplySmartMove prepare an OrderRequest.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using System.Collections.Concurrent;

using DataFeed;

using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;

using calneVo;
using beeSettings;

using Application = System.Windows.Forms.Application;

namespace beeBookDX
{
  public partial class ctlBook : CtlBaseBook
  {
    protected virtual void UpdatePortfolio()
		{
			// Runs before the datafeed check, so the pending quantity refreshes even without a
			// feed.
			this.UpdatePendingQuantity();
			if (this.Datafeed == null)
			{
				return;
			}
			// The last trade price is the default valuation price, which the switch below may
			// replace.
			double num = this.CurrentTickLast.Value;
			double profitLoss = double.NaN;
			var openPosition = this.m_openPosition.Value;
			if (openPosition is OpenPosition result)
			{
				// Math.Sign gives -1, 0 or 1, cast straight to the highlight status, so the
				// label's highlight follows the position's sign.
				CtlBaseBook.BookHighlightStatus quantityStatus = (CtlBaseBook.BookHighlightStatus)Math.Sign(result.Quantity);
				double quantity = result.Quantity;
				// Shows the position as an amount, for example 3 units at an average of 150
				// displays 450, and the Tag keeps this displayed value.
				if (this.SymbolSelection != null && this.SymbolSelection.UseAmountAsQuantity)
				{
					quantity *= result.AveragePrice;
				}
				UpdateLabel(this.lblPortfolioQty, quantity, false, quantityStatus, false, false);
				UpdateLabel(this.lblAvgPrice, result.AveragePrice, false, CtlBaseBook.BookHighlightStatus.Neutral, false, true);
				this.lblPortfolioQty.Tag = quantity;
			}
			else
			{
				UpdateLabel(this.lblPortfolioQty, 0d, false, CtlBaseBook.BookHighlightStatus.Neutral, false, false);
				UpdateLabel(this.lblAvgPrice, 0d, false, CtlBaseBook.BookHighlightStatus.Neutral, false, true);
				profitLoss = 0d;
				this.lblPortfolioQty.Tag = null;
			}

			// In every case a bid or ask at or below Epsilon is ignored, leaving the previous
			// price in num.
			switch (this.ProfitLossPriceType)
			{
				case ProfitLossPrice.BID:
				{
					double bid = this.CurrentTickBid.Value;
					if (bid > double.Epsilon)
						num = bid;
					break;
				}
				case ProfitLossPrice.ASK:
				{
					double ask = this.CurrentTickAsk.Value;
					if (ask > double.Epsilon)
						num = ask;
					break;
				}
				case ProfitLossPrice.MARKET:
				{
					// MARKET values the position at the side it would close against: a long sells at
					// the bid, a short buys at the ask. A flat or missing position keeps the last
					// price.
					OpenPosition exitPosition = openPosition;
					if (exitPosition != null && exitPosition.Quantity != 0d)
					{
						double ask = this.CurrentTickAsk.Value;
						double bid = this.CurrentTickBid.Value;
						if (exitPosition.Quantity > 0d)
						{
							if (bid > double.Epsilon)
								num = bid;
						}
						else if (exitPosition.Quantity < 0d)
						{
							if (ask > double.Epsilon)
								num = ask;
						}
					}
					break;
				}
				case ProfitLossPrice.MEDIAN:
				{
					double ask = this.CurrentTickAsk.Value;
					double bid = this.CurrentTickBid.Value;
					// For example bid 99.5 and ask 100.5 give 100; if only one side is positive,
					// that side is used.
					if (ask > double.Epsilon && bid > double.Epsilon)
						num = (ask + bid) / 2d;
					else if (ask > double.Epsilon)
						num = ask;
					else if (bid > double.Epsilon)
						num = bid;
					break;
				}
				default:
					break;
			}

			// Fallback when no usable price was picked: last price, then the bid/ask midpoint,
			// then the ask, and finally the bid even if it is zero or NaN.
			if (double.IsNaN(num) || num < double.Epsilon)
			{
				double last = this.CurrentTickLast.Value;
				if (last > double.Epsilon)
				{
					num = last;
				}
				else
				{
					double ask = this.CurrentTickAsk.Value;
					double bid = this.CurrentTickBid.Value;
					if (ask > double.Epsilon && bid > double.Epsilon)
						num = (bid + ask) / 2d;
					else if (ask > double.Epsilon)
						num = ask;
					else
						num = bid;
				}
			}

			if (double.IsNaN(num))
				num = 0d;

			// Stores the price actually used, including 0 when nothing was available.
			this.m_prevPLPrice = num;
			if (openPosition is OpenPosition)
			{
				// The multiplier is PointValue times LotSize, for example 10 × 1 = 10 per point.
				profitLoss = openPosition.GetProfitLoss(this.SymbolSelection.PointValue * this.SymbolSelection.LotSize, num);
			}
			CtlBaseBook.BookHighlightStatus q = (CtlBaseBook.BookHighlightStatus)Math.Sign(profitLoss);
			UpdateLabel(this.lblProfitLoss, profitLoss, true, q, true, false);
		}

		private void UpdateButtonStyles2()
		{
			if (base.IsDisposed)
				return;
			if (base.Disposing)
				return;
			// Off the UI thread it sends WM_UPDATE_BUTTONS_STYLE to the control's own window and
			// returns, so the styling below runs only when no invoke is required.
			if (base.InvokeRequired)
			{
				UIExtensions.SendMessage(this.HWND, WM_UPDATE_BUTTONS_STYLE, IntPtr.Zero, IntPtr.Zero);
				return;
			}
			// With no target quantity, the plain style update is used instead.
			if (!this.m_targetQty.HasValue)
			{
				this.UpdateButtonStyles();
				return;
			}

			MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
			Color canvasColor = parameters.CanvasColor;
			// Weighted brightness of the canvas; a white canvas gives 255, so values above 127
			// pick the Light styles.
			int luminance = (int)(0.299 * canvasColor.R + 0.587 * canvasColor.G + 0.114 * canvasColor.B);

			var openPosition = this.m_openPosition.Value;
			double quantity = openPosition is OpenPosition ? openPosition.Quantity : 0d;
			double target = this.m_targetQty.GetValueOrDefault();

			// For example position 2 and target 5 enable only buy. If the target is NaN, no branch
			// matches and the styles stay unchanged, but the messages are still posted.
			if (Math.Abs(quantity - target) < double.Epsilon)
			{
				this.ButtonTheme = luminance > 127 ? ButtonsStyles.BUTTONS_STYLES.BuyLightDisabled : ButtonsStyles.BUTTONS_STYLES.BuyDarkDisabled;
				this.SecondaryButtonStyle = luminance > 127 ? ButtonsStyles.BUTTONS_STYLES.SellLightDisabled : ButtonsStyles.BUTTONS_STYLES.SellDarkDisabled;
			}
			else if (target > quantity)
			{
				this.ButtonTheme = luminance > 127 ? ButtonsStyles.BUTTONS_STYLES.BuyLightNormal : ButtonsStyles.BUTTONS_STYLES.BuyDarkNormal;
				this.SecondaryButtonStyle = luminance > 127 ? ButtonsStyles.BUTTONS_STYLES.SellLightDisabled : ButtonsStyles.BUTTONS_STYLES.SellDarkDisabled;
			}
			else if (target < quantity)
			{
				this.ButtonTheme = luminance > 127 ? ButtonsStyles.BUTTONS_STYLES.BuyLightDisabled : ButtonsStyles.BUTTONS_STYLES.BuyDarkDisabled;
				this.SecondaryButtonStyle = luminance > 127 ? ButtonsStyles.BUTTONS_STYLES.SellLightNormal : ButtonsStyles.BUTTONS_STYLES.SellDarkNormal;
			}
			this.PostButtonMessages();
		}

		protected virtual void UpdatePendingQuantity()
		{
			double quantity = DataManager.GetPendingQty(this.SymbolSelection);
			CtlBaseBook.BookHighlightStatus status = (CtlBaseBook.BookHighlightStatus)Math.Sign(quantity);
			UpdateLabel(this.lblPendingQty, quantity, false, status, false, false);
		}

		private void RefreshMarketPressure()
		{
			this.m_marketPressure.DOMData = this.m_marketDepth;
			this.m_marketPressure.InvalidateAndUpdate();
		}

		protected virtual void UpdateOrderAmount()
		{
			double effectiveOrderPrice = this.GetEffectiveOrderPrice();
			double orderQuantity = this.GetOrderQuantity();
			SymbolSelection symbolSelection = this.SymbolSelection;
			double value;
			// Without a symbol the amount is plain quantity times price, for example 10 × 25.5 =
			// 255.
			if (symbolSelection == null)
			{
				value = orderQuantity * effectiveOrderPrice;
			}
			else
			{
				value = symbolSelection.GetOrderAmount(orderQuantity, effectiveOrderPrice);
			}
			UpdateLabel(this.lblOrderAmount, value, true, CtlBaseBook.BookHighlightStatus.Neutral, false, false);
		}

		public override bool OnUpdate()
		{
			// Measures the whole body; the finally block feeds the elapsed milliseconds into
			// m_avgUpdateInterval, even after an early return or an exception.
			Stopwatch _sw = new Stopwatch();
			_sw.Restart();
			try
			{
				TickCollector ctx = new TickCollector();
				var sec = Environment.TickCount;

				// pendingRequestCount holds the previous call's TickCount, so the difference is
				// the milliseconds between calls; zero marks the first call, which is skipped.
				if (pendingRequestCount != 0)
				{
					double num = sec - (double)pendingRequestCount;
					this.ButtonStyleToken.Interval = this.ButtonStyleToken.Interval.XAverage(num, 30);
				}

				pendingRequestCount = sec;

				// Returns false without refreshing while the selection changes or the feed is
				// disconnected. Every other path, including a caught exception, returns true.
				if (INT_ChangeChartSelection())
					return false;

				if (!IsConnected)
					return false;

				UpdateOrderAmount();

				// The list must exist before CollectTick is handed to TestAndSet below.
				ctx.Ticks = new List<Tick>();

				m_currentTick.TestAndSet(DelegateCache.Instance.AcceptTickPrice, ctx.CollectTick);

				this.RefreshDepthGrid();
				this.RefreshMarketPressure();
				// Time and sales and the portfolio refresh only when ticks arrived.
				if (ctx.Ticks.Count > 0)
				{
					this.RefreshTimeSales(ctx.Ticks);
					UpdatePortfolio();
				}
				if (m_portfolioPositionShown.TestAndSet(false, true))
				{
					UpdatePortfolio();
					UpdateButtonStyles2();
				}
			}
			catch (Exception e)
			{
				// Exceptions are logged and swallowed, so the caller still sees true.
				zalneBex.Logger.Main.Error(e);
			}
			finally
			{
				_sw.Stop();
				m_avgUpdateInterval = m_avgUpdateInterval.XAverage(_sw.ElapsedMilliseconds, 20);
			}
			return true;
		}

		private bool ConfirmOrderRequest(ref OrderRequest order, double output)
		{
			if (order == null)
				return false;
			else
			{
				// Confirmed is preset from the NeverAskConfirm setting before AskOrderConfirm,
				// which also updates m_askConfirm by reference.
				order.Confirmed = beeSettings.brameDor.ManualOrders.NeverAskConfirm;
				return FrmOrderConfirmation.AskOrderConfirm(order, output, ref m_askConfirm);
			}
		}

		private void ApplySmartMove(ref OrderRequest order)
		{
			if (order == null)
				return;

			if (chkSmartMove.Checked)
			{
				OrderSmartMove sm = new OrderSmartMove();

				sm.Enabled = true;
				sm.MoveTicks = (int)txtSmartMoveTicks.Value;

				int d, h, m, s;

				d = h = m = 0;
				s = (int)txtSmartMoveSeconds.Value;

				// Uses strict greater-than, so exactly 60 stays in the lower unit, which TimeSpan
				// normalises. For example 3725 s becomes 62 m 5 s, then 1 h 2 m 5 s.
				while (s > 60)
				{
					m += 1;
					s -= 60;
				}

				while (m > 60)
				{
					h += 1;
					m -= 60;
				}

				while (h > 24)
				{
					d += 1;
					h -= 24;
				}

				// When unchecked, a disabled SmartMove object is assigned rather than null.
				sm.MoveTime = new TimeSpan(d, h, m, s);
				order.SmartMove = sm;
			}
			else order.SmartMove = new OrderSmartMove { Enabled = false };
		}
  }
}
