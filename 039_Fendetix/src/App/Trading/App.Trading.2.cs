/*
 * Keeps an order book panel's labels, buy and sell button styles and price chart in step with the
 * current position and quotes, and prepares order requests before they are sent. The profit and
 * loss refresh first updates the pending quantity label, then picks a valuation price from bid,
 * ask, last or their midpoint and shows the position's result. Button styles compare the open
 * quantity with the nullable target in LastPrice3, and the chart keeps a rolling PriceHistory list
 * trimmed to the chart's width. The two request helpers take the request by reference and do
 * nothing useful with null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using calneVo;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;

namespace App.Trading
{
	internal sealed partial class OrderBookPanel : DataFeed.CtlBaseBook
	{
		private void UpdateProfitLossHighlight()
		{
			RefreshSpreadDisplay();
			// The pending quantity label is refreshed before this check, so it still updates when
			// no datafeed is attached.
			if ((object)EmbeddedAssemblyResolver.GetDatafeed<CtlBaseBook>(this, 52, 93) == null)
				return;

			double price = ColorComparer.GetDoubleValue<ThreadSafeDouble>(LastPriceValue, 52, 110);
			double pnl = double.NaN;
			object openPosition = CurrentPosition.Value;

			if (openPosition is OpenPosition)
			{
				double qty = (openPosition as OpenPosition).Quantity;
				// The highlight sign is taken before any amount scaling, so it reflects long or
				// short rather than the size of the converted value.
				BookHighlightStatus qtyDownUp = (BookHighlightStatus)LoginForm2.SignOf(qty, 116, 76);

				// When amounts stand in for quantities, the shown figure becomes quantity times
				// average price, e.g. 2 units at 50 shows 100.
				if (SymbolSelection != null && SymbolSelection.UseAmountAsQuantity)
					qty *= (openPosition as OpenPosition).AveragePrice;

				ApplyLabelStyle(PriceLabel, qty, false, qtyDownUp, false, false);
				UpdateTitle(TitleLabel, ((OpenPosition)openPosition).AveragePrice, false, BookHighlightStatus.None, false, true);
				ChannelNameFormatter.SetTag<object, Control>(PriceLabel, (object)qty, '\u0380', 'ς');
			}
			else
			{
				ApplyLabelStyle(PriceLabel, 0, false, BookHighlightStatus.None, false, false);
				UpdateTitle(TitleLabel, 0, false, BookHighlightStatus.None, false, true);
				pnl = 0;
				ChannelNameFormatter.SetTag<object, Control>(PriceLabel, null, 'Ŏ', 'Č');
			}

			// The chosen valuation source overrides the last price only when its quote is above
			// double.Epsilon; otherwise the last price stays in place.
			switch (ColorComparer.GetProfitLossPrice<CtlBaseBook>(this, '\0', '\u0019'))
			{
				case ProfitLossPrice.Bid:
					double bid = ColorComparer.GetDoubleValue<ThreadSafeDouble>(BidValue, 260, 350);
					if (bid > double.Epsilon)
						price = bid;
					break;
				case ProfitLossPrice.Ask:
					double ask = ColorComparer.GetDoubleValue<ThreadSafeDouble>(PriceSlot, 557, 631);
					if (ask > double.Epsilon)
						price = ask;
					break;
				case ProfitLossPrice.MidPrice:
					double midAsk = ColorComparer.GetDoubleValue<ThreadSafeDouble>(PriceSlot, 62, 100);
					double midBid = ColorComparer.GetDoubleValue<ThreadSafeDouble>(BidValue, 498, 424);
					// Midpoint uses both sides when both are positive, e.g. ask 10.2 and bid 10.0
					// give 10.1, and otherwise falls back to whichever side is present.
					if (midAsk > double.Epsilon && midBid > double.Epsilon)
						price = (midAsk + midBid) / 2d;
					else if (midAsk > double.Epsilon)
						price = midAsk;
					else if (midBid > double.Epsilon)
						price = midBid;
					break;
				case ProfitLossPrice.Position:
					if ((OpenPosition)openPosition != null && (openPosition as OpenPosition).Quantity != 0d)
					{
						double positionAsk = ColorComparer.GetDoubleValue<ThreadSafeDouble>(PriceSlot, 121, 35);
						double positionBid = ColorComparer.GetDoubleValue<ThreadSafeDouble>(BidValue, 900, 990);
						// A long position is valued at the bid and a short one at the ask, the
						// prices at which each could be closed.
						if ((openPosition as OpenPosition).Quantity > 0d && positionBid > double.Epsilon)
							price = positionBid;
						if (((OpenPosition)openPosition).Quantity < 0d && positionAsk > double.Epsilon)
							price = positionAsk;
					}
					break;
			}

			// Fallback order when no usable price is found: last price, then the bid/ask midpoint,
			// then the ask alone, then the bid even if it is zero.
			if (HelperMethods.IsNotANumber(price, 339, 327) || price < double.Epsilon)
			{
				double last = ColorComparer.GetDoubleValue<ThreadSafeDouble>(LastPriceValue, 102, 60);
				if (last > double.Epsilon)
				{
					price = last;
				}
				else
				{
					double fallbackAsk = ColorComparer.GetDoubleValue<ThreadSafeDouble>(PriceSlot, 242, 168);
					double fallbackBid = ColorComparer.GetDoubleValue<ThreadSafeDouble>(BidValue, 276, 334);
					if (fallbackAsk > double.Epsilon && fallbackBid > double.Epsilon)
						price = (fallbackBid + fallbackAsk) / 2d;
					else if (fallbackAsk > double.Epsilon)
						price = fallbackAsk;
					else
						price = fallbackBid;
				}
			}
			// A price that is still NaN becomes 0 so the profit and loss call receives a number.
			if (double.IsNaN(price))
				price = 0d;

			if ((OpenPosition)openPosition != null)
				pnl = ((OpenPosition)openPosition).GetProfitLoss(SymbolSelection, price);

			// With no open position pnl was set to 0 above, so the highlight status is neutral.
			BookHighlightStatus direction = (BookHighlightStatus)Math.Sign(pnl);
			// When the checkbox is ticked, the result is converted with ToBaseAmount and shown
			// through UpdateLabel instead of the generic label styling.
			if (BookData.ConfirmCheckBox.Checked)
			{
				pnl = ToBaseAmount(pnl);
				UpdateLabel(SpreadLabel, pnl, direction, true);
			}
			else
				ApplyLabelStyle(SpreadLabel, pnl, true, direction, true, false);
		}

		private void UpdateAveragePrice()
		{
			double price = GetOrderPrice();
			double quantity = GetOrderQuantity();
			SymbolSelection symbolSelection = SymbolSelection;
			double amount;
			// Without a symbol the amount is plain quantity times price, e.g. 3 at 20 gives 60.
			if (symbolSelection != null)
				amount = ColorComparer.CalculateAmount<SymbolSelection>(symbolSelection, quantity, price, 310, 'Ů');
			else
				amount = quantity * price;
			ApplyLabelStyle(MessageLabel, amount, true, BookHighlightStatus.None, false, false);
		}

		private void UpdateOrderButtonStyles()
		{
			if (Fendetix.Resources.beeBook.IsControlDisposed<Control>(this, 847, 809)
				|| Fendetix.Resources.beeBook.IsControlDisposing<Control>(this, 759, 'ʍ'))
				return;

			// From a non-UI thread, message 1035 is sent to the panel's window handle and this
			// call returns without touching any controls.
			if (InvokeRequired)
			{
				Converter.SendMessage(WindowHandle, 1035u, IntPtr.Zero, IntPtr.Zero, 272, 290);
				return;
			}

			// With no target quantity, both buttons are reset rather than styled.
			if (!LastPrice3.HasValue)
			{
				ClearOrderButtonStyles();
				return;
			}

			MetroColorGeneratorParameters colorParameters = ControlEventBinder.GetMetroColorParameters(297, 269);
			// A luminance above 127 selects the light button variants and 127 or below the dark
			// ones.
			int luminance = FendetixOrderRequest.GetLuminanceCode(ChannelNameFormatter.GetCanvasColor(ref colorParameters, 316, 'Ğ'), 215, 201);

			object position = CurrentPosition.Value;
			double positionQuantity = position is OpenPosition ? (position as OpenPosition).Quantity : 0d;
			double targetQuantity = LastPrice3.GetValueOrDefault();

			// Quantities within double.Epsilon count as equal, so both buttons are disabled; e.g.
			// holding 5 with target 8 enables only buy, and holding 8 with target 5 enables only
			// sell.
			if (FendetixOrderRequest.AbsoluteValue(positionQuantity - targetQuantity, 'Γ', '\u03A2') < double.Epsilon)
			{
				BuyButtonStyle = luminance > 127
					? beeBook.ButtonsStyles.BUTTONS_STYLES.BuyLightDisabled
					: beeBook.ButtonsStyles.BUTTONS_STYLES.BuyDarkDisabled;
				ButtonLook = luminance > 127
					? beeBook.ButtonsStyles.BUTTONS_STYLES.SellLightDisabled
					: beeBook.ButtonsStyles.BUTTONS_STYLES.SellDarkDisabled;
			}
			else if (targetQuantity > positionQuantity)
			{
				BuyButtonStyle = luminance > 127
					? beeBook.ButtonsStyles.BUTTONS_STYLES.BuyLightNormal
					: beeBook.ButtonsStyles.BUTTONS_STYLES.BuyDarkNormal;
				ButtonLook = luminance > 127
					? beeBook.ButtonsStyles.BUTTONS_STYLES.SellLightDisabled
					: beeBook.ButtonsStyles.BUTTONS_STYLES.SellDarkDisabled;
			}
			else if (targetQuantity < positionQuantity)
			{
				BuyButtonStyle = luminance > 127
					? beeBook.ButtonsStyles.BUTTONS_STYLES.BuyLightDisabled
					: beeBook.ButtonsStyles.BUTTONS_STYLES.BuyDarkDisabled;
				ButtonLook = luminance > 127
					? beeBook.ButtonsStyles.BUTTONS_STYLES.SellLightNormal
					: beeBook.ButtonsStyles.BUTTONS_STYLES.SellDarkNormal;
			}
			ApplyOrderButtonStyles();
		}

		protected void RefreshSpreadDisplay()
		{
			double num = EmbeddedAssemblyResolver.ResourceAssemblyLoader.GetPendingQuantity<SymbolSelection>(SymbolSelection, 1013, 'Ϟ');
			// The sign of the pending quantity picks the label's highlight direction.
			var bb = (BookHighlightStatus)LoginForm2.SignOf(num, 71, 127);
			ApplyLabelStyle(askLabel2, num, false, bb, false, false);
		}

		private void RefreshChartData()
		{
			PriceCapture capture = new PriceCapture();
			bool changed = false;
			// Starting from NaN means the price stays NaN if no tick sets it, and the validity
			// check then decides whether anything is added.
			capture.CapturedPrice = double.NaN;
			AskTick.TestAndSet(
				Handlers.TickFilterAccept ?? (Handlers.TickFilterAccept = new Func<Tick, bool>(Handlers.Instance.AcceptAnyTick)),
				new Func<Tick, Tick>(capture.CollectTick));

			if (EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(capture.CapturedPrice, 785, 785))
			{
				PriceHistory.Add(capture.CapturedPrice);
				changed = true;
			}

			Size chartSize = FendetixOrderRequest.GetClientSize<Control>(DepthChart, 'Ǔ', 'Ǩ');
			// The point limit is (client width - 16) / 2 combined with 200 through ComputeMinimum
			// and never below 0; e.g. a 216 pixel wide chart gives 100.
			int maxPoints = Math.Max(0, EmbeddedAssemblyResolver.ResourceAssemblyLoader.ComputeMinimum((EmbeddedAssemblyResolver.GetWidth(ref chartSize, 1012, 'Ψ') - 16) / 2, 200, 321, 273));
			while (PriceHistory.Count > maxPoints)
			{
				// Removing index 0 drops the oldest prices first.
				PriceHistory.RemoveAt(0);
				changed = true;
			}

			// The chart is reassigned and redrawn only when a price was added or trimmed.
			if (!changed)
				return;

			DepthChart.DataPoints = PriceHistory;
			DepthChart.InvalidateChart(false);
		}

		private bool ValidateOrderRequest(ref OrderRequest request, double price)
		{
			if (request == null)
			{
				return false;
			}
			// The confirmed flag is copied from the never-ask setting before ConfirmOrderRequest
			// runs, which also receives IsConnected by reference.
			request.Confirmed = beeSettings.brameDor.ManualOrders.NeverAskConfirm;
			return ProgressForm.ConfirmOrderRequest<OrderRequest>(request, price, ref IsConnected, 'Ƥ', 438);
		}

		private void ApplySmartMoveTime(ref OrderRequest request)
		{
			if (request == null)
			{
				return;
			}

			// When the CloseButton toggle is off, the request still gets a SmartMove object,
			// explicitly disabled.
			if (!ProgressForm.GetButtonChecked<ButtonX>(CloseButton, 27, 84))
			{
				request.SmartMove = new OrderSmartMove() { Enabled = false };
				return;
			}

			OrderSmartMove smartMove = new OrderSmartMove();
			ControlEventBinder.SetEnabled<OrderSmartMove>(smartMove, true, 921, 1002);
			// The move tick count comes from LowerBoundInput, and the seconds below come from
			// MaxQuantityInput.
			EmbeddedAssemblyResolver.SetMoveTicks<OrderSmartMove>(smartMove, ProgressForm.GetIntegerInputValue<IntegerInput>(LowerBoundInput, 'j', 'B'), '\u0083', 'Ý');

			int days = 0;
			int hours = 0;
			int minutes = 0;
			int seconds = ProgressForm.GetIntegerInputValue<IntegerInput>(MaxQuantityInput, 'Θ', 'ΰ');

			// Total seconds are split into days, hours, minutes and seconds, e.g. 3725 seconds
			// gives 62 minutes 5 seconds, then 1 hour 2 minutes 5 seconds.
			while (seconds > 60)
			{
				minutes++;
				seconds -= 60;
			}

			while (minutes > 60)
			{
				hours++;
				minutes -= 60;
			}

			while (hours > 24)
			{
				days++;
				hours -= 24;
			}

			smartMove.MoveTime = new TimeSpan(days, hours, minutes, seconds);
			request.SmartMove = smartMove;
		}
	}
}
