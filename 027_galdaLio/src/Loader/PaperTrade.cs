/*
 * Models a simulated (paper) trade whose fills are applied either at once by PlacePaperTrading or
 * step by step by OnOrderStatusNotification as order updates arrive. Both paths store a filled
 * price in FilledPrice3 and derive FilledPrice2 and Commission2 from it; FilledQuantityPosition
 * then feeds the quantity getters, amounts and formatted properties. Once filled, both paths walk
 * the instrument's other trades oldest first, reduce those carrying the same sign by the new
 * amount, and drop any that reach zero. Each path then refreshes broker costs, recalculates the
 * instrument's trade list and marks the strategy changed. Serialize and DeserializeTrade
 * round-trip the state behind a fixed magic header.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;
using zalneBex;
using galdaLio;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Trades;

namespace Loader
{
	internal sealed partial class PaperTrade : Trade
	{
		/// <summary>
		/// Written first by Serialize and checked first by DeserializeTrade, so a stream holding
		/// any other trade type is rejected.
		/// </summary>
		private const int PAPER_TRADE_MAGIC = 992058616;

		private bool isDisposed;

		/// <summary>
		/// The quantity is rounded to two decimals with midpoint-to-even rounding before the base
		/// sees it, so 2.125 becomes 2.12.
		/// </summary>
		internal PaperTrade(Security sec, double f_quantity, TradeLimitPrice f_limit_price, double f_limit_price_value = 0d, OrderSource source = OrderSource.MANUAL) : base(sec, Math.Round(f_quantity, 2), f_limit_price, f_limit_price_value, source)
		{
		}

		internal PaperTrade(Security s, SingleRealMarketOrder real_order) : base(s, real_order)
		{
		}

		internal PaperTrade(Trade src) : base(src)
		{
		}

		/// <summary>
		/// Used only by DeserializeTrade, which fills every field from the stream afterwards.
		/// </summary>
		private PaperTrade()
		{
		}

		public override Trade CreateCopy()
		{
			return new PaperTrade(this);
		}

		/// <summary>
		/// The flag is set at most once, but the base Dispose runs on every call.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!isDisposed)
				isDisposed = true;

			base.Dispose(disposing);
		}

		public void DisposeResources()
		{
			Dispose(true);
		}

		/// <summary>
		/// Replaces the base entries for FilledQuantity in all three maps so they read
		/// FilledQuantityPosition: the display form has no decimals, the CSV form has two, and both
		/// use the invariant culture.
		/// </summary>
		internal override void RegisterPropertyFormatters()
		{
			base.RegisterPropertyFormatters();

			CSVPropertiesMap.Remove(Properties.FilledQuantity);

			FormattedPropertiesMap.Remove(Properties.FilledQuantity);
			FormattedPropertiesMap.Add(Properties.FilledQuantity, delegate() { return FilledQuantityPosition.ToString(PortfolioViewHistoryDataSettings.Fmt0, CultureInfo.InvariantCulture); });

			PropertiesMap.Remove(Properties.FilledQuantity);
			PropertiesMap.Add(Properties.FilledQuantity, () => FilledQuantityPosition);

			CSVPropertiesMap.Add(Properties.FilledQuantity, delegate() { return FilledQuantityPosition.ToString(PortfolioViewHistoryDataSettings.Fmt2, CultureInfo.InvariantCulture); });
		}

		public override double Amount
		{
			get
			{
				return ConvertToBase(Amount_SecurityCurrency);
			}
		}

		public override double Amount_SecurityCurrency
		{
			get
			{
				return FilledQuantityPosition;
			}
		}

		/// <summary>
		/// Commission2 wins whenever it has a value, so a null Commission2 is what makes
		/// FilledPrice2 show through.
		/// </summary>
		public override double FilledQuantityPosition
		{
			get
			{
				double? filled = Commission2;

				if (filled.HasValue)
					return filled.GetValueOrDefault();

				return FilledPrice2;
			}
		}

		/// <summary>
		/// Any exception is logged and swallowed, so a caller never learns that a notification
		/// failed part way through.
		/// </summary>
		public override void OnOrderStatusNotification(IDataFeed data_feed, SingleRealMarketOrder order, Func<double, double> f_price_map = null, Func<double, double> f_quantity_map = null)
		{
			try
			{
				if (order == null)
					return;

				Logger.Iceberg.Debug("" + order.ToString());

				// An empty DataFeedOrderIDValue accepts any order; once set, only notifications
				// for that order ID are applied.
				if (DataFeedOrderIDValue != Guid.Empty && order.ID != DataFeedOrderIDValue)
					return;

				if (Instrument == null || Instrument.Trades == null)
					return;

				// The strategy is read before any state changes and used after the recalculation
				// at the end.
				object strategy = Strategy;
				// The previous FilledPrice2 is kept so that only the increment from this
				// notification is netted below.
				double prev_filled = FilledPrice2;
				int sign;

				// Buy and BuyToCover count as positive; every other side, including any unlisted
				// one, counts as negative.
				switch (order.RequestSide)
				{
					case Side.Buy:
					case Side.BuyToCover:
						sign = 1;
						break;

					default:
						sign = -1;
						break;
				}

				double filled_quantity = sign * order.FilledQuantity;
				double? filled_second_currency = null;

				if (order.FilledQuantitySecondCurrency.HasValue)
					filled_second_currency = sign * order.FilledQuantitySecondCurrency.Value;

				// Zero-quantity notifications return before the status is stored, so they never
				// change the trade's state, unless they reject or cancel the order.
				if (Math.Abs(filled_quantity) < double.Epsilon && order.Status != OrderStatus.NoExec && order.Status != OrderStatus.Cancelled)
					return;

				Status2 = order.Status;

				switch (order.Status)
				{
					case OrderStatus.Partial:
						ApplyFill(order, f_price_map, filled_quantity, filled_second_currency);
						UpdateExchangeRate();
						break;

					case OrderStatus.Filled:
					case OrderStatus.PartialAndConcluded:
						ApplyFill(order, f_price_map, filled_quantity, filled_second_currency);

						EndDate = DateTime.Now;

						if (Instrument != null)
						{
							FilledAsk = Instrument.Ask;
							FilledBid = Instrument.Bid;

							UpdateExchangeRate();
						}

						StrategyContext strategy_context = Strategy;

						if (strategy_context != null)
							strategy_context.SetThreadSafeFlag();

						break;

					// Rejection or cancellation clears the fill and returns early, so no netting,
					// cost update or recalculation follows.
					case OrderStatus.Cancelled:
					case OrderStatus.NoExec:
						FilledPrice3 = 0d;
						FilledPrice2 = 0d;
						Commission2 = null;
						return;

					// Any other status is stored in Status2 but otherwise ignored.
					default:
						return;
				}

				if (Math.Abs(FilledPrice2) > double.Epsilon && Instrument != null && Instrument.Trades != null && Instrument.Trades.Trades != null)
				{
					// Netting works on the increment only. With prev_filled 0, a new FilledPrice2
					// of 5, and earlier trades at 3 and 4, the first drops to 0 and is removed,
					// the second drops to 2, and the loop stops.
					double to_release = FilledPrice2 - prev_filled;
					List<Trade> trades2Remove = new List<Trade>();

					foreach (Trade trade in Instrument.Trades.Trades.OrderBy(t => t.CreatedAt))
					{
						// Only filled paper-trading trades with a nonzero FilledPrice2 take part;
						// a positive to_release reduces only positive trades, and a negative one
						// reduces only negative trades.
						if (trade.Status2 != OrderStatus.Filled || trade.CompletionReason2 != OrderCompletionReason.PAPER_TRADING || trade.FilledPrice2 == 0d)
							continue;

						// This runs before the sign checks, so Source ends up equal to the source
						// of the last qualifying trade visited.
						Source = trade.Source;

						if (trade.FilledPrice2 > 0)
						{
							if (to_release > 0)
							{
								double released = Math.Min(trade.FilledPrice2, to_release);

								trade.FilledPrice2 -= released;
								to_release -= released;

								if (Math.Abs(trade.FilledPrice2) < double.Epsilon)
									trades2Remove.Add(trade);
							}
						}
						else if (trade.FilledPrice2 < 0)
						{
							if (to_release < 0)
							{
								double released = -Math.Min(-trade.FilledPrice2, -to_release);

								trade.FilledPrice2 -= released;
								to_release -= released;

								if (Math.Abs(trade.FilledPrice2) < double.Epsilon)
									trades2Remove.Add(trade);
							}
						}

						if (Math.Abs(to_release) < double.Epsilon)
							break;
					}

					// Removals happen after the walk so the trade collection is not changed while
					// it is being enumerated.
					foreach (Trade trade in trades2Remove)
					{
						Instrument.Trades.RemoveTrade(trade, true);
					}
				}

				UpdateBrokerCosts(GetFilledQuantity());

				Instrument.Trades.ReCalculate();

				NotifyChanged();

				// Only a trade completed in the real market fires the full-auto event.
				if (CompletionReason == OrderCompletionReason.REAL_MARKET && strategy is StrategyContext)
					((StrategyContext)strategy).FireOnAddFullAutoTrade(Security, this);

				if (strategy is StrategyContext)
					((StrategyContext)strategy).Changed = true;
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		/// <summary>
		/// The price map, when given, is applied to the reported fill price; quantities are stored
		/// already signed.
		/// </summary>
		private void ApplyFill(SingleRealMarketOrder order, Func<double, double> f_price_map, double filled_quantity, double? filled_second_currency)
		{
			FilledPrice3 = order.FilledPrice;

			if (f_price_map != null)
				FilledPrice3 = f_price_map(FilledPrice3);

			FilledPrice2 = filled_quantity;
			Commission2 = filled_second_currency;
		}

		/// <summary>
		/// Leaves ExchangeRate unchanged when any link to the exchange info is missing.
		/// </summary>
		private void UpdateExchangeRate()
		{
			if (Instrument != null && Instrument.Strategy != null && Instrument.Strategy.MonetaryExchangeInfo != null)
				ExchangeRate = Instrument.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
		}

		/// <summary>
		/// PartialAndConcluded is not listed here, so for that status this returns the ordered
		/// Quantity.
		/// </summary>
		public override double GetQuantity()
		{
			double q = Quantity;

			switch (Status2)
			{
				case OrderStatus.Partial:
				case OrderStatus.Filled:
					q = FilledQuantityPosition;
					break;

				case OrderStatus.Cancelled:
				case OrderStatus.NoExec:
					q = 0;
					break;
			}

			return q;
		}

		/// <summary>
		/// Unlike GetQuantity, this falls back to the ordered Quantity when the filled position is
		/// zero, and it covers PartialAndConcluded too.
		/// </summary>
		public override double GetFilledQuantity()
		{
			double f_q = Quantity;

			switch (Status2)
			{
				case OrderStatus.Partial:
				case OrderStatus.Filled:
				case OrderStatus.PartialAndConcluded:
					double position = FilledQuantityPosition;

					if (Math.Abs(position) > double.Epsilon)
						f_q = position;

					break;

				case OrderStatus.Cancelled:
				case OrderStatus.NoExec:
					f_q = 0;
					break;
			}

			return f_q;
		}

		/// <summary>
		/// For a filled trade, Commission2 is set to the quantity and FilledPrice2 to quantity
		/// divided by price: 1000 at a price of 50 gives 20, and a zero price keeps 1000.
		/// </summary>
		public override void SetQuantity(double f_quantity)
		{
			Quantity = f_quantity;

			if (Status2 == OrderStatus.Filled)
			{
				Commission2 = f_quantity;

				double price = GetFilledPrice();

				FilledPrice2 = price != 0 ? f_quantity / price : f_quantity;
			}

			UpdateBrokerCosts(0);

			// Direction is set only once, from the first nonzero quantity: 1 for positive, 2 for
			// negative. Later calls skip the notification and the strategy flag.
			if (Direction != 0 || Math.Abs(f_quantity) < double.Epsilon)
				return;

			Direction = f_quantity > 0 ? 1 : 2;

			NotifyChanged();

			object strategy = Strategy;

			if (strategy is StrategyContext)
				((StrategyContext)strategy).Changed = true;
		}

		/// <summary>
		/// Ignored unless the trade is Filled or Partial; Commission2 changes only for Filled,
		/// while FilledPrice2 is recomputed in both cases.
		/// </summary>
		public override void SetFilledQuantity(double f_quantity)
		{
			if (Status2 != OrderStatus.Filled && Status2 != OrderStatus.Partial)
				return;

			if (Status2 == OrderStatus.Filled)
				Commission2 = f_quantity;

			double price = GetFilledPrice();

			FilledPrice2 = price != 0 ? f_quantity / price : f_quantity;

			UpdateBrokerCosts(0);

			if (Direction != 0 || f_quantity == 0)
				return;

			Direction = f_quantity > 0 ? 1 : 2;

			NotifyChanged();

			object strategy = Strategy;

			if (strategy is StrategyContext)
				((StrategyContext)strategy).Changed = true;
		}

		/// <summary>
		/// FilledPrice2 is recomputed from GetFilledQuantity, which prefers Commission2. With
		/// Commission2 at 500 and a price of 25, FilledPrice2 becomes 20.
		/// </summary>
		public override void SetFilledPrice(double f_price, double? f_quantity = null)
		{
			FilledPrice3 = f_price;

			double quantity = GetFilledQuantity();

			FilledPrice2 = f_price != 0 ? quantity / f_price : quantity;

			UpdateBrokerCosts(0);

			NotifyChanged();

			StrategyContext strategy = Strategy;

			if (strategy != null)
				strategy.Changed = true;
		}

		/// <summary>
		/// Realized profit exists only when this trade reduces an opposite prior position; opening
		/// from flat or adding to the same side yields zero.
		/// </summary>
		public override double GetRealized_AssetCurrency()
		{
			double position = FilledPrice2;

			if (Math.Abs(position) < double.Epsilon)
				position = Quantity;

			if (Math.Abs(position) < double.Epsilon)
				return 0;

			if (Math.Abs(PrevQuantity) < double.Epsilon)
				return 0;

			if (position > 0 && PrevQuantity > 0)
				return 0;

			if (position < 0 && PrevQuantity < 0)
				return 0;

			if (Instrument == null)
				return 0;

			// With PrevQuantity 10 at PrevAveragePrice 100, a position of -4 filled at 110 gives 4
			// × 10 = 40 before scaling. A position of -15 is capped to the prior 10, giving 100.
			double delta_price = GetFilledPrice() - PrevAveragePrice;
			double delta_quantity = -position;

			if (Math.Abs(PrevQuantity) < Math.Abs(delta_quantity))
				delta_quantity = PrevQuantity;

			return delta_quantity * delta_price * Instrument.PointValue * Instrument.LotSize;
		}

		public override double GetRealized()
		{
			if (Instrument == null)
			{
				return 0;
			}

			// Converts the asset-currency result by the exchange rate captured at fill time.
			return GetRealized_AssetCurrency() * FilledExchangeRate;
		}

		/// <summary>
		/// Only the realized amount is reported: every at-now, expiration and Greek part is zeroed.
		/// Adjustment keeps the asset-currency value, and DeltaRealizedValue keeps the converted
		/// one.
		/// </summary>
		public override void GetRealizedParts(ref double r_asset, ref double r_ccy, ref double r_at_now_asset, ref double r_at_now, ref double to_expiration_asset, ref double to_expiration, ref double allup_realized_asset)
		{
			r_at_now_asset = r_at_now = to_expiration_asset = to_expiration = allup_realized_asset = 0;

			CacheSlotD = CacheSlotA = CacheSlotB = CacheSlotC = 0;
			GammaRealizedValue = ThetaRealizedValue = VegaRealizedValue = RhoRealizedValue = 0;

			r_asset = r_ccy = Adjustment = GetRealized_AssetCurrency();

			DeltaRealizedValue = GetRealized();
		}

		public override void GetAtNowParts(double at_now_price, double mult, ref double r_asset, ref double r_ccy, ref double r_at_now_asset, ref double r_at_now, ref double to_expiration_asset, ref double to_expiration)
		{
			// The caller's multiplier is passed straight through as r_asset, and every other
			// output is zeroed.
			r_ccy = r_at_now_asset = r_at_now = to_expiration_asset = to_expiration = 0;

			r_asset = mult;
		}

		/// <summary>
		/// Returns false for a zero quantity, or when no positive price can be found. In that case
		/// the trade is marked NoExec.
		/// </summary>
		public override bool PlacePaperTrading()
		{
			if (Math.Abs(Quantity) < double.Epsilon)
				return false;

			if (LimitPrice == TradeLimitPrice.USER_DEFINED_PRICE)
			{
				// A user-defined price is taken from Commission as is, with no floor or zero
				// check.
				FilledPrice3 = Commission;
				Slippage = 0;

				UpdateExchangeRate();
			}
			else
			{
				double price = GetFilledPrice();

				// Non-settlement nonzero fills are floored at the instrument's minimum tick. A
				// settlement may keep a lower price.
				if (Source != OrderSource.SETTLEMENT && Instrument != null && price > double.Epsilon && price < Instrument.MinTick)
					price = Instrument.MinTick;

				SetFilledPrice(price);

				// An option with no usable market price falls back to its theoretical quote.
				if (FilledPrice3 < double.Epsilon)
				{
					Option option = Instrument as Option;

					if (option != null)
						SetFilledPrice(option.TheoreticalQuote.Price);
				}

				if (FilledPrice3 < double.Epsilon)
				{
					SetOrderStatus(OrderStatus.NoExec, true);
					return false;
				}

				UpdateExchangeRate();
			}

			Commission2 = Quantity;
			// For example, a Quantity of 500 at FilledPrice3 25 gives FilledPrice2 20 and
			// Commission2 500.
			FilledPrice2 = FilledPrice3 != 0 ? Quantity / FilledPrice3 : Quantity;

			CompletionReason2 = OrderCompletionReason.PAPER_TRADING;
			SetOrderStatus(OrderStatus.Filled, true);

			if (Commission2.HasValue && Math.Abs(Commission2.Value) > double.Epsilon)
			{
				List<Trade> trades2Remove = new List<Trade>();
				// This netting walks only trades with no completion reason and reduces their
				// Quantity, oldest first, in the same way as the notification path reduces
				// FilledPrice2.
				double to_release = Commission2.Value;

				foreach (Trade trade in Instrument.Trades.Trades.OrderBy(t => t.CreatedAt))
				{
					if (trade.CompletionReason != OrderCompletionReason.NONE)
						continue;

					if (trade.Quantity > 0)
					{
						if (to_release > 0)
						{
							double released = Math.Min(trade.Quantity, to_release);

							trade.Quantity -= released;
							to_release -= released;

							if (Math.Abs(trade.Quantity) < double.Epsilon)
								trades2Remove.Add(trade);
						}
					}
					else if (trade.Quantity < 0)
					{
						if (to_release < 0)
						{
							double released = -Math.Min(-trade.Quantity, -to_release);

							trade.Quantity -= released;
							to_release -= released;

							if (Math.Abs(trade.Quantity) < double.Epsilon)
								trades2Remove.Add(trade);
						}
					}

					if (Math.Abs(to_release) < double.Epsilon)
						break;
				}

				foreach (Trade trade in trades2Remove)
				{
					Instrument.Trades.RemoveTrade(trade, true);
				}
			}

			UpdateBrokerCosts(GetFilledQuantity());

			Instrument.Trades.ReCalculate();

			NotifyChanged();

			object strategy = Strategy;

			if (strategy is StrategyContext)
				((StrategyContext)strategy).Changed = true;

			return true;
		}

		internal override void Serialize(BinaryWriter writer)
		{
			SerializeWithVersion(writer, PAPER_TRADE_MAGIC);
		}

		/// <summary>
		/// The stream is rewound first, so its current position does not matter. Disposing the
		/// reader also closes the stream, and a null stream or a wrong magic header yields null.
		/// </summary>
		internal static PaperTrade DeserializeTrade(MemoryStream stream)
		{
			if (stream == null)
				return null;

			stream.Seek(0, SeekOrigin.Begin);

			using (BinaryReader reader = new BinaryReader(stream))
			{
				int magic = reader.ReadInt32();

				if (magic != PAPER_TRADE_MAGIC)
					return null;

				int serialization_version = reader.ReadInt32();

				PaperTrade trade = new PaperTrade();
				// The version read after the magic number is passed on so the state is read in
				// that version's layout.
				ReadTradeState(reader, trade, serialization_version);

				return trade;
			}
		}
	}
}
