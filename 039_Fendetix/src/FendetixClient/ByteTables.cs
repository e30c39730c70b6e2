/*
 * Computes a signed order amount for an order request and the price-based figures shown for it.
 * Reading OrderAmount reruns the whole calculation every time. It resets and then refills the
 * cached limit, stop and amount values and the ContractSizeApplied flag, in that order. It picks a
 * reference price from the limit or stop price and falls back to cached tick data. The display
 * methods use a similar quantity-times-price fallback, and the second-currency method builds on
 * the display amount.
 */
using System;
using DataFeed;
using Fendetix;

namespace FendetixClient
{
	internal sealed class ByteTables : OrderRequest
	{
		public double OrderAmount
		{
			get
			{
				return this.CalculateOrderAmount();
			}
		}

		public string ValidationMessage { get; private set; }

		public double? CachedLimitPrice { get; private set; }

		public double? CachedStopPrice { get; private set; }

		public double CachedAmount { get; private set; }

		public bool ContractSizeApplied { get; private set; }

		/// <summary>
		/// Buy, BuyToCover and BuyToOpen give a positive result and every other side gives a
		/// negative one; the magnitude comes from the quantity, not the price.
		/// </summary>
		private double CalculateOrderAmount()
		{
			double sign;
			if (Side == Side.Buy || Side == Side.BuyToCover || Side == Side.BuyToOpen)
			{
				sign = 1.0;
			}
			else
			{
				sign = -1.0;
			}
			// The resets come first so that values from an earlier read never survive when the
			// current broker order type matches no branch.
			this.ContractSizeApplied = false;
			this.CachedLimitPrice = null;
			this.CachedStopPrice = null;

			string brokerOrderType = this.BrokerOrderType;
			if (brokerOrderType == App.Trading.ChartOrderPanel.ResolveCachedText(2, 243690944, 2, typeof(GetLastTradesByInstrumentNameResultItem)))
			{
				// The NaN fallback makes a missing limit price fail IsValidPrice, so
				// CachedLimitPrice stays null.
				if (calneVo.Extensions.IsValidPrice(this.LimitPrice ?? double.NaN))
				{
					this.CachedLimitPrice = this.LimitPrice;
				}
			}
			else if (brokerOrderType == App.Trading.ChartOrderPanel.ResolveCachedText(2, 832775804, 6, typeof(ByteTables)))
			{
				if (calneVo.Extensions.IsValidPrice(this.StopPrice ?? double.NaN))
				{
					this.CachedStopPrice = this.StopPrice;
				}
				if (calneVo.Extensions.IsValidPrice(this.LimitPrice ?? double.NaN))
				{
					this.CachedLimitPrice = this.LimitPrice;
				}
			}
			else if (brokerOrderType != App.Trading.StringResolver.DecodeString(5, null, 356906014, 0)
				&& brokerOrderType == App.Trading.StringResolver.DecodeString(null, null, 15394249, 10))
			{
				if (calneVo.Extensions.IsValidPrice(this.StopPrice ?? double.NaN))
				{
					this.CachedStopPrice = this.StopPrice;
				}
			}

			// The fallback order is limit price, then stop price, then the tick's last price, then
			// its bid/ask average; each step runs only while the value so far is invalid.
			this.CachedAmount = double.NaN;
			if (this.CachedLimitPrice.HasValue)
			{
				this.CachedAmount = this.CachedLimitPrice.Value;
			}
			if (!calneVo.Extensions.IsValidPrice(this.CachedAmount))
			{
				if (this.CachedStopPrice.HasValue)
				{
					this.CachedAmount = this.CachedStopPrice.Value;
				}
				if (!calneVo.Extensions.IsValidPrice(this.CachedAmount) && this.SymbolSelection != null)
				{
					Tick tick = TickCache.GetCacheDataByKey(this.SymbolSelection.Identifier);
					if (tick != null)
					{
						this.CachedAmount = tick.TryGetLast();
						if (!calneVo.Extensions.IsValidPrice(this.CachedAmount))
						{
							this.CachedAmount = tick.TryGetBidAskAverage();
						}
					}
				}
			}

			if (this.SymbolSelection != null && this.SymbolSelection.UseAmountAsQuantity)
			{
				// Here Quantity is the amount itself, snapped to the block size with the sign
				// restored; for example 7 with block 5 and a sell side yields -5 or -10, depending
				// on how RoundTick rounds.
				double quantity = this.Quantity * sign;
				// Snapping is skipped when the block size is not a valid value, so the signed
				// quantity is returned as entered.
				if (calneVo.Extensions.IsValidPrice(this.SymbolSelection.OrdersQuantityBlockSize))
				{
					quantity = calneVo.Extensions.RoundTick(Math.Abs(quantity), this.SymbolSelection.OrdersQuantityBlockSize) * Math.Sign(quantity);
				}
				// An amount below the minimum returns NaN and leaves a formatted message in
				// ValidationMessage.
				if (calneVo.Extensions.IsValidPrice(this.SymbolSelection.MinimumAmount) && Math.Abs(quantity) < this.SymbolSelection.MinimumAmount)
				{
					this.ValidationMessage = string.Format(App.Trading.ChartOrderPanel.ResolveCachedText(8, 787916796, 0, typeof(ByteTables)), calneVo.Extensions.ToCurrencyString(this.SymbolSelection.MinimumAmount, this.SymbolSelection.CurrencySymbol));
					return double.NaN;
				}
				return quantity;
			}

			double orderQuantity = this.Quantity;
			if (this.SymbolSelection != null && this.SymbolSelection.SecurityType.Trim().ToLower() == App.Trading.StringResolver.DecodeString(null, null, 1197919793, 6))
			{
				// For this security type the sign also carries the parsed value; for example,
				// selling 3 with a parsed value of 50 gives a sign of -50 and an amount of -150.
				this.ContractSizeApplied = true;
				double indexPrice = Fendetix.Fendetix.ParseAmount(App.Trading.SymbolMapper.ResolveSymbol(this.SymbolSelection.Symbol));
				if (calneVo.Extensions.IsValidPrice(indexPrice))
				{
					sign *= indexPrice;
				}
			}
			double amount = orderQuantity * sign;
			if (this.SymbolSelection != null && calneVo.Extensions.IsValidPrice(this.SymbolSelection.MinimumAmount))
			{
				if (Math.Abs(amount) < this.SymbolSelection.MinimumAmount)
				{
					this.ValidationMessage = string.Format(App.Trading.ChartOrderPanel.ResolveCachedText(6, 787916786, 9, typeof(BaseResponse)), calneVo.Extensions.ToCurrencyString(this.SymbolSelection.MinimumAmount, this.SymbolSelection.CurrencySymbol));
					return double.NaN;
				}
				// The amount is snapped to steps of MinimumAmount on its absolute value, and then
				// its sign is restored.
				amount = calneVo.Extensions.RoundTick(Math.Abs(amount), this.SymbolSelection.MinimumAmount) * Math.Sign(amount);
			}
			return amount;
		}

		public override double GetDisplayOrderAmount(double sideQuantity = 0.0, double Price = 0.0)
		{
			// One security type is handed to the base GetOrderAmount with the same arguments.
			if (this.SymbolSelection != null && this.SymbolSelection.SecurityType.Trim().ToLower() == App.Trading.StringResolver.DecodeString(null, null, 1197919794, 5))
			{
				return this.GetOrderAmount(sideQuantity, Price);
			}
			if (this.SymbolSelection == null)
			{
				return 0.0;
			}
			double price = 0.0;
			double quantity = 0.0;
			// A non-zero sideQuantity uses the caller's price directly, so 2 at 100 returns 200.
			if (Math.Abs(sideQuantity) > double.Epsilon)
			{
				quantity = sideQuantity;
				price = Price;
				return quantity * price;
			}
			// The limit price is used when it is valid; otherwise the stop price is used, which
			// may be NaN and then falls through to the tick data.
			price = calneVo.Extensions.IsValidPrice(this.LimitPrice ?? double.NaN) ? this.LimitPrice.Value : this.StopPrice ?? double.NaN;
			if (!calneVo.Extensions.IsValidPrice(price))
			{
				Tick tick = TickCache.GetCacheDataByKey(this.SymbolSelection.Identifier);
				if (tick == null)
				{
					// Without cached tick data the display amount is 0.0 rather than NaN.
					return 0.0;
				}
				price = tick.TryGetLast();
				if (!calneVo.Extensions.IsValidPrice(price))
				{
					price = tick.TryGetBidAskAverage();
				}
			}
			// Here the quantity comes from SideQuantity, not from the argument.
			quantity = this.SideQuantity;
			return quantity * price;
		}

		public override double? GetDisplayOrderAmountSecondCurrency(out string displayCurrency, double Price = 0.0, double SecondPrice = 0.0)
		{
			if (this.SymbolSelection != null && this.SymbolSelection.SecurityType.Trim().ToLower() == App.Trading.StringResolver.DecodeString(null, null, 1197919807, 8))
			{
				displayCurrency = App.Trading.StringResolver.DecodeString(8, null, 356906009, 0);
				// Price is passed as the quantity and SecondPrice as the price, so the result is
				// Price × SecondPrice × the parsed rate whenever Price is non-zero.
				double amount = this.GetDisplayOrderAmount(Price, SecondPrice);
				double rate = Fendetix.Fendetix.ParseAmount(App.Trading.SymbolMapper.ResolveSymbol(this.SymbolSelection.Symbol));
				return amount * rate;
			}
			// For other security types there is no second-currency figure, so both the currency
			// and the amount are null.
			displayCurrency = null;
			return null;
		}
	}
}
