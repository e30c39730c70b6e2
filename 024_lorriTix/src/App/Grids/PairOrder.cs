/*
 * Models one leg of a pair trade: a target quantity on asset A or B, the price it is to be or was
 * filled at, its order status and the filled amount. A leg is built from a pair and an optional
 * position, copied from another leg, or read back by Load. PlaceOrder2 sends it through the
 * symbol's data feed and keeps the returned order id, and RunOrderWorkflow then applies that
 * order's updates; TrySubmitOrder marks it filled without any feed call. Fills, cancels and
 * rejects call RecalculatePosition so the pair's TradesA or TradesB position is recomputed, and
 * Save and Load write and read a versioned binary record.
 */
using System;
using System.IO;
using System.Text;
using DataFeed;

namespace App.Grids
{
	internal sealed class PairOrder
	{
		/// <summary>
		/// The shared state record backs Pair, Status, UpdatedAt, Spread, Exposure and Threshold as
		/// well as the stored price returned by GetDelta; it starts as NoOrder stamped with the
		/// current time.
		/// </summary>
		private CellValueSetter.PairStateData state = new CellValueSetter.PairStateData { Ⴈ = OrderStatus.NoOrder, Ⴅ = DateTime.Now };
		/// <summary>
		/// Each instance gets a fresh id; Load replaces it with the saved one, while the copy
		/// constructor keeps its own new id rather than the source's.
		/// </summary>
		private Guid id = Guid.NewGuid();
		private double target;
		private double amount;
		private TradeLimitPrice limitType;
		private string note = string.Empty;
		/// <summary>
		/// Stays at MaxValue until a constructor, Load or a fill sets it.
		/// </summary>
		private DateTime entryTime = DateTime.MaxValue;
		/// <summary>
		/// Empty means no feed order is linked, and RunOrderWorkflow ignores every update until
		/// PlaceOrder2 fills this in.
		/// </summary>
		private Guid orderId = Guid.Empty;
		private OrderSmartMove smartMove;
		private readonly PositionSide side;
		/// <summary>
		/// Keeps -1 unless set through RetryCount or read from a version 3 record; the copy
		/// constructor does not carry it over.
		/// </summary>
		private int retryCount = -1;

		/// <summary>
		/// Creates a leg in ToSend with no filled amount; limitPrice is stored both as the price
		/// and as Threshold. Spread and Exposure come from position.Spread and position.PointValue,
		/// or stay 0 when position is null. Exceptions are logged rather than thrown.
		/// </summary>
		public PairOrder(lorriTix.CointegrationPair pair, PositionSide side, PairPosition position, double target, TradeLimitPrice limitType, double limitPrice = 0d)
		{
			try
			{
				state.Ⴗ = pair;
				this.side = side;
				state.Ⴅ = DateTime.Now;
				entryTime = state.Ⴅ;
				this.target = target;
				amount = 0d;
				this.limitType = limitType;
				state.Ⴍ = 0d;
				state.Ⴃ = 0d;
				state.Ⴀ = 0d;
				note = string.Empty;
				state.Ⴈ = OrderStatus.ToSend;
				state.Ⴍ = limitPrice;
				state.Ⴄ = limitPrice;
				orderId = Guid.Empty;
				if (position != null)
				{
					state.Ⴃ = position.Spread;
					state.Ⴀ = position.PointValue;
				}
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Overspread.Error(ex);
			}
		}

		/// <summary>
		/// Copies every order field from source except id and retry count; when source is null only
		/// the pair is set and the readonly side keeps its default value.
		/// </summary>
		public PairOrder(lorriTix.CointegrationPair pair, PairOrder source)
		{
			try
			{
				state.Ⴗ = pair;
				if (source != null)
				{
					target = source.target;
					amount = source.amount;
					limitType = source.limitType;
					state.Ⴍ = source.state.Ⴍ;
					state.Ⴄ = source.state.Ⴄ;
					note = source.note;
					state.Ⴈ = source.state.Ⴈ;
					state.Ⴅ = source.state.Ⴅ;
					entryTime = source.entryTime;
					state.Ⴃ = source.state.Ⴃ;
					state.Ⴀ = source.state.Ⴀ;
					orderId = source.orderId;
					if (source.smartMove != null)
					{
						// A new OrderSmartMove is built from the source's, so the two legs do not
						// share one instance.
						smartMove = new OrderSmartMove(source.smartMove);
					}
					side = source.PositionSide;
				}
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Overspread.Error(ex);
			}
		}

		/// <summary>
		/// Used only by Load, which assigns the remaining fields straight after construction.
		/// </summary>
		private PairOrder(lorriTix.CointegrationPair pair, PositionSide side)
		{
			try
			{
				state.Ⴗ = pair;
				this.side = side;
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Overspread.Error(ex);
			}
		}

		public lorriTix.CointegrationPair Pair
		{
			get { return state.Ⴗ; }
		}

		public PositionSide PositionSide
		{
			get { return side; }
		}

		public Guid Id
		{
			get { return id; }
		}

		/// <summary>
		/// Null when there is no pair or when side is neither AssetA nor AssetB, which makes the
		/// price, value and order methods return their empty results.
		/// </summary>
		public SymbolSelection Symbol
		{
			get
			{
				if (Pair == null)
				{
					return null;
				}
				if (side == PositionSide.AssetA)
				{
					return Pair.AssetAOrdersSymbol;
				}
				if (side == PositionSide.AssetB)
				{
					return Pair.AssetBOrdersSymbol;
				}
				return null;
			}
		}

		public string Currency
		{
			get
			{
				SymbolSelection symbol = Symbol;
				if (symbol == null)
				{
					// Callers get an empty string rather than null when no symbol resolves.
					return string.Empty;
				}
				return symbol.CurrencySymbol;
			}
		}

		public DateTime UpdatedAt
		{
			get { return state.Ⴅ; }
			set { state.Ⴅ = value; }
		}

		public DateTime EntryTime
		{
			get { return entryTime; }
			set { entryTime = value; }
		}

		public double Spread
		{
			get { return state.Ⴃ; }
			set { state.Ⴃ = value; }
		}

		public double Exposure
		{
			get { return state.Ⴀ; }
			set { state.Ⴀ = value; }
		}

		public OrderStatus Status
		{
			get { return state.Ⴈ; }
		}

		public string Note
		{
			get { return note; }
			set { note = value; }
		}

		public Guid OrderId
		{
			get { return orderId; }
			set { orderId = value; }
		}

		public double Target
		{
			get { return target; }
			set { target = value; }
		}

		public TradeLimitPrice LimitType
		{
			get { return limitType; }
		}

		public double Threshold
		{
			get { return state.Ⴄ; }
		}

		public double Amount
		{
			get { return amount; }
		}

		/// <summary>
		/// Negated quantity times GetDelta price times point value and lot size; for example a
		/// quantity of 10 at price 50 with point value 1 and lot size 1 gives -500, so buys come
		/// out negative and sells positive.
		/// </summary>
		public double Notional
		{
			get
			{
				SymbolSelection symbol = Symbol;
				if (symbol == null)
				{
					return 0d;
				}
				double price = GetDelta();
				return -1d * GetUnrealizedPnl() * price * symbol.PointValue * symbol.LotSize;
			}
		}

		public OrderSmartMove SmartMove
		{
			get { return smartMove; }
			set { smartMove = value; }
		}

		public int RetryCount
		{
			get { return retryCount; }
			set { retryCount = value; }
		}

		public double GetValue()
		{
			return ComputeValue();
		}

		/// <summary>
		/// Applies an update of the feed order this leg placed; the order text is logged first,
		/// then the update is dropped when no order is linked, the ids differ or no symbol
		/// resolves.
		/// </summary>
		public void RunOrderWorkflow(IDataFeed dataFeed, SingleRealMarketOrder order)
		{
			if (order == null)
			{
				return;
			}
			lorriTix.ctlSpreadViewComplete.ႠႤ<object, zalneBex.Logger>(zalneBex.Logger.Overspread, lorriTix.Resources.Controls.ctlCointegrationResult_it.Ⴅ(7, 'Ð', 1998528954, 3) + order.ToString(), 151, '\u008B');
			if (orderId == Guid.Empty)
			{
				return;
			}
			if (lorriTix.ctlSpreadViewComplete.ႠႼ<RealMarketOrder>(order, 'ħ', 285) != orderId)
			{
				return;
			}
			if (Symbol == null)
			{
				return;
			}
			// Buy and BuyToCover count as positive quantity and every other side as negative, so a
			// sell that filled 5 gives filled = -5.
			DataFeed.Side orderSide = lorriTix.ctlSpreadViewStatistical.ႨႨ<RealMarketOrder>(order, '˝', 728);
			int sign;
			if (orderSide == DataFeed.Side.Buy || orderSide == DataFeed.Side.BuyToCover)
			{
				sign = 1;
			}
			else
			{
				sign = -1;
			}
			double filled = sign * lorriTix.Resources.Controls.ctlSpreadViewStatistical.Ⴍ<RealMarketOrder>(order, 980, 'λ');
			OrderStatus orderStatus = lorriTix.ctlSpreadViewTechnical.ႠႣ<RealMarketOrder>(order, 'Ľ', 'đ');
			// The status is copied from the order when something has actually filled or the order
			// was canceled or rejected; other zero-fill updates never move this leg to a new status.
			if (Math.Abs(filled) >= double.Epsilon || orderStatus == OrderStatus.OrderCanceled || orderStatus == OrderStatus.OrderRejected)
			{
				state.Ⴈ = orderStatus;
			}
			// ToSend, SentOrder and NoOrder return without touching price or amount; cancels and
			// rejects clear both and return without recalculating; partial and full fills fall
			// through to RecalculatePosition.
			switch (orderStatus)
			{
				case OrderStatus.ToSend:
				case OrderStatus.SentOrder:
				case OrderStatus.NoOrder:
					return;
				case OrderStatus.PartiallyFilled:
					// The price and amount are only taken over when the order reports a non-zero
					// value, so an empty partial update keeps the previous fill.
					if (Math.Abs(lorriTix.Resources.Controls.ctlSpreadViewStatistical.Ⴍ<RealMarketOrder>(order, 616, 'ȇ')) > double.Epsilon)
					{
						state.Ⴍ = order.FilledPrice;
						amount = filled;
					}
					break;
				case OrderStatus.Filled:
				case OrderStatus.FilledManually:
					if (Math.Abs(lorriTix.Resources.Controls.ctlSpreadViewStatistical.Ⴍ<RealMarketOrder>(order, 379, 'Ĕ')) > double.Epsilon)
					{
						state.Ⴍ = PairSpreadForm.GetOrderPrice<RealMarketOrder>(order, 114, 72);
						amount = filled;
					}
					// Full fills restamp entryTime with the local time the update was processed.
					entryTime = DateTime.Now;
					break;
				case OrderStatus.OrderCanceled:
				case OrderStatus.OrderRejected:
					state.Ⴍ = 0d;
					amount = 0d;
					return;
			}
			RecalculatePosition();
		}

		/// <summary>
		/// Returns the filled amount once any fill is recorded, even when that amount is 0, unlike
		/// GetUnrealizedPnl which then falls back to target.
		/// </summary>
		public double GetMarketValue()
		{
			switch (state.Ⴈ)
			{
				case OrderStatus.PartiallyFilled:
				case OrderStatus.Filled:
				case OrderStatus.FilledManually:
					return amount;
				case OrderStatus.OrderCanceled:
				case OrderStatus.OrderRejected:
					return 0d;
				default:
					return target;
			}
		}

		/// <summary>
		/// SetManually always returns the stored price, even 0; otherwise a positive stored price
		/// wins, cancels and rejects give 0, and anything else is priced live from the tick with
		/// Threshold as the manual fallback.
		/// </summary>
		public double GetDelta()
		{
			if (limitType == TradeLimitPrice.SetManually)
			{
				return state.Ⴍ;
			}
			if (state.Ⴍ > 0d)
			{
				return state.Ⴍ;
			}
			if (state.Ⴈ == OrderStatus.OrderRejected || state.Ⴈ == OrderStatus.OrderCanceled)
			{
				return 0d;
			}
			return GetLimitPrice(limitType, state.Ⴄ, target);
		}

		/// <summary>
		/// Despite its name this returns the leg's signed quantity: the filled amount for filled
		/// legs, or target when that amount is still 0.
		/// </summary>
		public double GetUnrealizedPnl()
		{
			switch (state.Ⴈ)
			{
				case OrderStatus.PartiallyFilled:
				case OrderStatus.Filled:
				case OrderStatus.FilledManually:
					return amount != 0d ? amount : target;
				case OrderStatus.OrderCanceled:
				case OrderStatus.OrderRejected:
					return 0d;
				default:
					return target;
			}
		}

		/// <summary>
		/// The status is always stored, but only Filled, FilledManually, OrderCanceled and
		/// OrderRejected get side effects and a recalculation; every other status, PartiallyFilled
		/// included, returns early whatever recalculate says.
		/// </summary>
		public void SetStatus(OrderStatus status, bool recalculate = true)
		{
			state.Ⴈ = status;
			switch (status)
			{
				case OrderStatus.Filled:
				case OrderStatus.FilledManually:
					entryTime = DateTime.Now;
					break;
				case OrderStatus.OrderCanceled:
				case OrderStatus.OrderRejected:
					state.Ⴍ = 0d;
					amount = 0d;
					break;
				default:
					return;
			}
			if (recalculate)
			{
				RecalculatePosition();
			}
		}

		/// <summary>
		/// Only the position of this leg's side is recomputed; nothing happens when the pair or its
		/// AssetsActions is null.
		/// </summary>
		private void RecalculatePosition()
		{
			lorriTix.CointegrationPair pair = Pair;
			if (pair == null || pair.AssetsActions == null)
			{
				return;
			}
			PairPosition position = null;
			if (side == PositionSide.AssetA)
			{
				position = pair.AssetsActions.TradesA;
			}
			else if (side == PositionSide.AssetB)
			{
				position = pair.AssetsActions.TradesB;
			}
			if (position != null)
			{
				position.Recalculate();
			}
		}

		/// <summary>
		/// The prefix is chosen by the sign of the quantity, with zero treated like negative,
		/// followed by the absolute quantity and the symbol name; Trim drops the trailing space
		/// when no symbol resolves.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			double quantity = GetUnrealizedPnl();
			if (quantity > 0d)
			{
				builder.Append(AmbientHelper.ႠႭ(null, 1622751441, 0));
			}
			else
			{
				builder.Append(AmbientHelper.ႠႭ(null, 1622751454, 4));
			}
			if (quantity < 0d)
			{
				quantity = -quantity;
			}
			builder.Append(quantity.ToString(lorriTix.Resources.Controls.ctlCointegrationResult_it.Ⴜ(null, 4, typeof(lorriTix.Resources.Classes.AssetInternalPosition_it), 1981061944), lorriTix.Resources.Forms.FrmRealMarketSettings_it.Ⴀ(376, 'Ĥ') as IFormatProvider)).Append(' ');
			SymbolSelection symbol = Symbol;
			if (symbol != null)
			{
				builder.Append(symbol.Name);
			}
			return builder.ToString().Trim();
		}

		/// <summary>
		/// Maps each status to its display text; values outside the listed cases get a generic
		/// text.
		/// </summary>
		public static string GetStatusName(OrderStatus status)
		{
			switch (status)
			{
				case OrderStatus.ToSend:
					return lorriTix.Resources.Forms.frmInvalidData.Ⴅ(123386936, 1, typeof(PairsGridPanel.DateSorter), null);
				case OrderStatus.SentOrder:
					return lorriTix.Resources.Classes.CointegrationPair.Ⴐ(530211010, typeof(lorriTix.Resources.Controls.CtlPairsPortfolio_it), 6);
				case OrderStatus.PartiallyFilled:
					return RealMarketSettingsForm.DecodeCachedNameString(1246995344, null, 0, 8);
				case OrderStatus.Filled:
					return lorriTix.Resources.Forms.frmManualPair.Ⴈ(525014493, null, 0);
				case OrderStatus.OrderCanceled:
					return RealMarketSettingsForm.DecodeCachedNameString(1246995330, null, 7, 14);
				case OrderStatus.OrderRejected:
					return lorriTix.Resources.Forms.MainForm.Common.Ⴈ(null, 1, null, 1457511110);
				case OrderStatus.NoOrder:
					return lorriTix.Resources.Forms.frmInvalidData.Ⴅ(123386925, 8, typeof(lorriTix.ctlSpreadViewStategy.ႳႷႠႨ), null);
				case OrderStatus.FilledManually:
					return lorriTix.Resources.Forms.frmManualPair.Ⴈ(525014485, null, 3);
				default:
					return lorriTix.Resources.Forms.MainForm.Common.Ⴈ(null, 2, null, 1457511129);
			}
		}

		/// <summary>
		/// Unknown limit types map to an empty string.
		/// </summary>
		public static string GetLimitName(TradeLimitPrice limit)
		{
			switch (limit)
			{
				case TradeLimitPrice.MarketPrice:
					return lorriTix.Resources.Controls.ctlSpreadViewComplete_it.Ⴀ(null, 4, 93580839);
				case TradeLimitPrice.BestPrice:
					return AmbientHelper.ႠႭ(null, 1622751261, 3);
				case TradeLimitPrice.BestPricePlusTick:
					return lorriTix.Resources.Controls.ctlCointegrationResult_it.Ⴜ(null, 2, typeof(AssetActionsGridView.PairIdSelector), 1981062031);
				case TradeLimitPrice.MidPrice:
					return lorriTix.Resources.Controls.ctlCointegrationResult_it.Ⴅ(7, 'Ò', 1998528769, 9);
				case TradeLimitPrice.OppositePriceMinusTick:
					return RealMarketSettingsForm.DecodeCachedString('\u0082', 6, 447324568);
				case TradeLimitPrice.OppositePrice:
					return lorriTix.Resources.Controls.ctlSpreadViewComplete_it.Ⴀ(null, 7, 93580841);
				case TradeLimitPrice.OppositePricePlusTick:
					return lorriTix.Resources.Controls.ctlCointegrationResult_it.Ⴅ(1, 'Á', 1998528821, 27);
				case TradeLimitPrice.LastPrice:
					return AmbientHelper.ႠႭ(null, 1622751233, 5);
				case TradeLimitPrice.SetManually:
					return lorriTix.Resources.Controls.ctlCointegrationResult_it.Ⴜ(null, 4, typeof(ComboBoxFiller.ႳႥႣႤ), 1981062128);
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// No bar series is passed, so whenever CalculateLimitPrice falls back to a last price it
		/// returns manualPrice instead.
		/// </summary>
		private double GetLimitPrice(TradeLimitPrice limit, double manualPrice, double quantity)
		{
			return CalculateLimitPrice(Symbol, limit, manualPrice, quantity, null);
		}

		/// <summary>
		/// Reads bid, ask and last from the symbol's latest tick and falls back along Bid or Ask to
		/// Last, Last to Mid, and Mid to last or 0; Mid never recurses, so the chain always ends.
		/// For bid 0, ask 101 and last 100, a Bid request returns 100.
		/// </summary>
		private double GetReferencePrice(ProfitLossPrice priceType)
		{
			SymbolSelection symbol = Symbol;
			if (symbol == null)
			{
				return 0d;
			}
			Tick tick = CaptionHelper.ႭႼ<SymbolSelection>(symbol, 'ϙ', 1004) as Tick;
			if (tick == null)
			{
				return 0d;
			}
			double bid = AmbientHelper.ႠႥ<Tick>(tick, 287, 328);
			double ask = lorriTix.CointegrationParams.Ⴅ<Tick>(tick, 670, 682);
			double last = tick.Price;
			switch (priceType)
			{
				case ProfitLossPrice.Bid:
					if (Math.Abs(bid) > double.Epsilon)
					{
						return bid;
					}
					return GetReferencePrice(ProfitLossPrice.Last);
				case ProfitLossPrice.Ask:
					if (Math.Abs(ask) > double.Epsilon)
					{
						return ask;
					}
					return GetReferencePrice(ProfitLossPrice.Last);
				case ProfitLossPrice.Last:
				case ProfitLossPrice.Close:
				case ProfitLossPrice.Settlement:
					if (Math.Abs(last) > double.Epsilon)
					{
						return last;
					}
					return GetReferencePrice(ProfitLossPrice.Mid);
				case ProfitLossPrice.Mid:
					if (Math.Abs(bid) > double.Epsilon && Math.Abs(ask) > double.Epsilon)
					{
						return (bid + ask) * 0.5;
					}
					if (Math.Abs(last) > double.Epsilon)
					{
						return last;
					}
					return 0d;
				// Positive Target takes the ask and negative Target the bid, matching the side a
				// buy or sell would cross; zero Target uses Last.
				case ProfitLossPrice.BySide:
					if (Target > 0d)
					{
						if (Math.Abs(ask) > double.Epsilon)
						{
							return ask;
						}
						return GetReferencePrice(ProfitLossPrice.Last);
					}
					if (Target < 0d)
					{
						if (Math.Abs(bid) > double.Epsilon)
						{
							return bid;
						}
						return GetReferencePrice(ProfitLossPrice.Last);
					}
					return GetReferencePrice(ProfitLossPrice.Last);
				default:
					if (Math.Abs(ask) > double.Epsilon)
					{
						return ask;
					}
					if (Math.Abs(bid) > double.Epsilon)
					{
						return bid;
					}
					return 0d;
			}
		}

		/// <summary>
		/// Positive quantity is treated as a buy, so best means bid and opposite means ask,
		/// reversed for sells. For bid 99.98, ask 100.02, tick 0.01 and quantity +10,
		/// BestPricePlusTick gives 99.99, OppositePriceMinusTick 100.01 and OppositePricePlusTick
		/// 100.03; with quantity -10 BestPricePlusTick gives 100.01.
		/// </summary>
		public static double CalculateLimitPrice(SymbolSelection symbol, TradeLimitPrice limit, double manualPrice, double quantity, ႼႨ bars)
		{
			// This last price comes from the bars when they hold data and otherwise is
			// manualPrice, and it is the answer for every early exit below.
			double lastPrice = GetLastPrice(bars, manualPrice);
			if (symbol == null)
			{
				return lastPrice;
			}
			if (Math.Abs(quantity) < double.Epsilon)
			{
				return lastPrice;
			}
			if (limit == TradeLimitPrice.LastPrice)
			{
				return lastPrice;
			}
			Tick tick = CaptionHelper.ႭႼ<SymbolSelection>(symbol, '̸', 781) as Tick;
			if (tick == null)
			{
				return lastPrice;
			}
			double bid = AmbientHelper.ႠႥ<Tick>(tick, 165, 242);
			double ask = lorriTix.CointegrationParams.Ⴅ<Tick>(tick, 16, 36);
			// A missing bid or ask is replaced by the tick's last price, so a one-sided quote
			// still yields a price.
			if (Math.Abs(bid) < double.Epsilon)
			{
				bid = tick.Price;
			}
			if (Math.Abs(ask) < double.Epsilon)
			{
				ask = tick.Price;
			}
			if (Math.Abs(bid) < double.Epsilon || Math.Abs(ask) < double.Epsilon)
			{
				return lastPrice;
			}
			double minTick = 0d;
			IDataFeed feed = PairSettingsSnapshot.ResolveDataFeed<SymbolSelection>(symbol, 972, 1001) as IDataFeed;
			if (feed != null)
			{
				minTick = feed.GetMinTick(symbol, (bid + ask) * 0.5);
			}
			// Defaults to 0.01 when no feed resolves or the feed reports no tick size.
			if (minTick < double.Epsilon)
			{
				minTick = 0.01;
			}
			switch (limit)
			{
				case TradeLimitPrice.MarketPrice:
					return lastPrice;
				case TradeLimitPrice.BestPrice:
					return quantity > 0d ? bid : ask;
				case TradeLimitPrice.BestPricePlusTick:
					return quantity > 0d ? bid + minTick : ask - minTick;
				case TradeLimitPrice.MidPrice:
					// Rounds the midpoint to the nearest multiple of minTick: bid 99.98 and ask
					// 100.02 give 10000 ticks, so 100.00; Math.Round sends exact halves to the
					// even count.
					return (int)Math.Round((bid + ask) / 2d / minTick, 0) * minTick;
				case TradeLimitPrice.OppositePriceMinusTick:
					return quantity > 0d ? ask - minTick : bid + minTick;
				case TradeLimitPrice.OppositePrice:
					return quantity > 0d ? ask : bid;
				case TradeLimitPrice.OppositePricePlusTick:
					return quantity > 0d ? ask + minTick : bid - minTick;
				case TradeLimitPrice.LastPrice:
					return lastPrice;
				case TradeLimitPrice.SetManually:
					return manualPrice;
				default:
					return lastPrice;
			}
		}

		/// <summary>
		/// Returns fallback when there are no bars, no series, or the value read from the series is
		/// below 1.
		/// </summary>
		private static double GetLastPrice(ႼႨ bars, double fallback)
		{
			if (bars == null || bars.Ⴅ == null)
			{
				return fallback;
			}
			if (lorriTix.Resources.Forms.MainForm.Views_it.Ⴀ<BarSerieInterface>(bars.Ⴅ, 'È', 242) < 1)
			{
				return fallback;
			}
			return bars.Ⴅ.GetLastPrice();
		}

		/// <summary>
		/// Values the part of this leg that would close the existing Exposure: 0 when quantity or
		/// Exposure is zero or both share a sign, since the leg then only adds to the position.
		/// </summary>
		public double ComputeValue()
		{
			double quantity = GetUnrealizedPnl();
			if (Math.Abs(quantity) < double.Epsilon)
			{
				quantity = target;
			}
			if (Math.Abs(quantity) < double.Epsilon)
			{
				return 0d;
			}
			if (Math.Abs(Exposure) < double.Epsilon)
			{
				return 0d;
			}
			if (quantity > 0d)
			{
				if (Exposure > 0d)
				{
					return 0d;
				}
			}
			else if (quantity < 0d)
			{
				if (Exposure < 0d)
				{
					return 0d;
				}
			}
			else
			{
				// Only reached when quantity is NaN, since zero was excluded above.
				return 0d;
			}
			SymbolSelection symbol = Symbol;
			if (symbol == null)
			{
				return 0d;
			}
			double priceChange = GetDelta() - Spread;
			double closed = -quantity;
			// The closed size is capped at Exposure: Exposure 5 and quantity -8 close 5, so with
			// price 102, Spread 100, point value 1 and lot size 1 the result is 5 × 2 = 10.
			if (Math.Abs(Exposure) < Math.Abs(closed))
			{
				closed = Exposure;
			}
			return closed * priceChange * symbol.PointValue * symbol.LotSize;
		}

		/// <summary>
		/// Fills the leg locally at the current limit price with Threshold as fallback, setting
		/// amount to target; a zero target returns false and changes nothing.
		/// </summary>
		public bool TrySubmitOrder()
		{
			if (Math.Abs(target) < double.Epsilon)
			{
				return false;
			}
			state.Ⴍ = GetLimitPrice(limitType, state.Ⴄ, target);
			amount = target;
			SetStatus(OrderStatus.Filled, true);
			RecalculatePosition();
			return true;
		}

		/// <summary>
		/// Builds and sends a feed order for target; returns false when no symbol or feed resolves,
		/// no live limit or reference price exists, no request is produced or the feed refuses it.
		/// </summary>
		public bool PlaceOrder2()
		{
			SymbolSelection symbol = Symbol;
			if (symbol == null)
			{
				return false;
			}
			IDataFeed feed = PairSettingsSnapshot.ResolveDataFeed<SymbolSelection>(symbol, 171, 142) as IDataFeed;
			if (feed == null)
			{
				return false;
			}
			OrderRequest request;
			if (limitType == TradeLimitPrice.MarketPrice)
			{
				request = feed.GetDefaultMarketOrder(symbol, target) as OrderRequest;
			}
			else
			{
				// A manual fallback of 0 makes the call return 0 when no live price exists, which
				// aborts the order instead of sending a stale price.
				double limitPrice = GetLimitPrice(limitType, 0d, target);
				if (limitPrice < double.Epsilon)
				{
					return false;
				}
				// A zero target falls to Bid here but then matches neither sign check, so it stays
				// a Limit order.
				ProfitLossPrice priceType = target > 0d ? ProfitLossPrice.Ask : ProfitLossPrice.Bid;
				double referencePrice = GetReferencePrice(priceType);
				if (referencePrice < double.Epsilon)
				{
					return false;
				}
				OrderType orderType = OrderType.Limit;
				// A buy limit above the ask, or a sell limit below the bid, would fill at once, so
				// it is sent as a market order; for example a buy limit of 100.03 against an ask
				// of 100.02 becomes Market.
				if (Math.Sign(target) == 1 && limitPrice > referencePrice)
				{
					orderType = OrderType.Market;
				}
				if (Math.Sign(target) == -1 && limitPrice < referencePrice)
				{
					orderType = OrderType.Market;
				}
				request = feed.GetDefaultOrder(symbol, target, limitPrice, referencePrice, orderType) as OrderRequest;
				if (request != null)
				{
					if (smartMove != null)
					{
						// Each request gets its own OrderSmartMove, either built from the leg's or
						// a newly created and configured default.
						request.SmartMove = new OrderSmartMove(smartMove);
					}
					else
					{
						OrderSmartMove move = new OrderSmartMove();
						BinaryReadHelpers.Ⴅ<OrderSmartMove>(move, false, 'ψ', 990);
						request.SmartMove = move;
					}
				}
			}
			if (request == null)
			{
				return false;
			}
			request.IsManualOrder = false;
			request.Confirmed = beeSettings.brameDor.AutoOrders.NeverAskConfirm;
			string error = string.Empty;
			// The feed writes the new order id straight into orderId, which RunOrderWorkflow later
			// compares with incoming orders.
			if (!feed.PlaceOrder(request, ref orderId, ref error))
			{
				if (string.IsNullOrEmpty(error))
				{
					error = RealMarketSettingsForm.DecodeCachedString('A', 4, 447324590);
				}
				lorriTix.Resources.Forms.MainForm.Common.ႥႰ<object, zalneBex.Logger>(zalneBex.Logger.Overspread, error, 989, 'ϊ');
				beeUI.beeDialogs.ShowTaskError(lorriTix.Resources.Forms.frmManualPair.Ⴈ(525014516, null, 3), error, false, null);
				return false;
			}
			RealMarketOrder placed = RealMarketOrder.GetByID(orderId);
			if (placed != null)
			{
				// Subscribing keeps orderId in step if the feed renumbers the order, so later
				// updates still match this leg.
				placed.Events.OnOrderIDChanged += OnOrderIdChanged;
			}
			return true;
		}

		/// <summary>
		/// Builds the whole record in a memory stream and hands it with the outer writer to
		/// LoadSave.Write; the field order must match Load exactly.
		/// </summary>
		internal void Save(BinaryWriter writer)
		{
			if (writer == null)
			{
				return;
			}
			using (MemoryStream stream = new MemoryStream())
			using (BinaryWriter output = new BinaryWriter(stream))
			{
				output.Write(479046575);
				// Current record version; Load uses it to choose field widths and whether the
				// retry count is present.
				output.Write(3);
				if (string.IsNullOrEmpty(note))
				{
					note = string.Empty;
				}
				// Before writing a Filled leg with a pair, the stored price is recomputed from the
				// side's bar series and symbol when the TALNOTIXResult check on it fails, using
				// amount as quantity or target when the check on amount fails.
				if (state.Ⴈ == OrderStatus.Filled && !lorriTix.TALNOTIXResult.Ⴈ(state.Ⴍ, 342, 281) && Pair != null)
				{
					ႼႨ bars = side == PositionSide.AssetA ? Pair.ar : Pair.at;
					SymbolSelection symbol = side == PositionSide.AssetA ? Pair.AssetAOrdersSymbol : Pair.AssetBOrdersSymbol;
					double quantity = amount;
					if (!lorriTix.TALNOTIXResult.Ⴈ(quantity, 552, 615))
					{
						quantity = target;
					}
					state.Ⴍ = CalculateLimitPrice(symbol, limitType, state.Ⴄ, quantity, bars);
				}
				output.Write(id.ToByteArray());
				output.Write(target);
				output.Write(amount);
				output.Write((int)limitType);
				output.Write(state.Ⴍ);
				output.Write(state.Ⴄ);
				output.Write(note);
				output.Write((int)state.Ⴈ);
				output.Write(state.Ⴅ.Ticks);
				output.Write(entryTime.Ticks);
				output.Write(state.Ⴃ);
				output.Write(state.Ⴀ);
				output.Write(orderId.ToByteArray());
				DataFeed.SerializationSupport.Write(output, smartMove);
				output.Write(RetryCount);
				calneVo.LoadSave.Write(writer, stream);
			}
		}

		/// <summary>
		/// Returns null for a null reader or when the leading marker does not match the one Save
		/// writes.
		/// </summary>
		internal static PairOrder Load(BinaryReader reader, lorriTix.CointegrationPair pair, PositionSide side)
		{
			if (reader == null)
			{
				return null;
			}
			using (MemoryStream stream = new MemoryStream())
			{
				PairSettingsSnapshot.LoadFromStream<BinaryReader, MemoryStream>(reader, stream, 258, 367);
				stream.Seek(0L, SeekOrigin.Begin);
				using (BinaryReader input = new BinaryReader(stream))
				{
					if (input.ReadInt32() != 479046575)
					{
						return null;
					}
					int version = input.ReadInt32();
					PairOrder order = new PairOrder(pair, side) { id = new Guid(input.ReadBytes(16)) };
					// Records older than version 2 stored target, amount and Exposure as Int32, so
					// fractional quantities only survive in newer records.
					if (version < 2)
					{
						order.target = input.ReadInt32();
						order.amount = input.ReadInt32();
					}
					else
					{
						order.target = input.ReadDouble();
						order.amount = input.ReadDouble();
					}
					order.limitType = (TradeLimitPrice)input.ReadInt32();
					order.state.Ⴍ = input.ReadDouble();
					order.state.Ⴄ = input.ReadDouble();
					order.note = input.ReadString();
					order.state.Ⴈ = (OrderStatus)input.ReadInt32();
					order.state.Ⴅ = new DateTime(input.ReadInt64());
					order.entryTime = new DateTime(input.ReadInt64());
					order.state.Ⴃ = input.ReadDouble();
					if (version < 2)
					{
						order.state.Ⴀ = input.ReadInt32();
					}
					else
					{
						order.state.Ⴀ = input.ReadDouble();
					}
					order.orderId = new Guid(input.ReadBytes(16));
					order.smartMove = DataFeed.SerializationSupport.ReadOrderSmartMove(input);
					// Only version 3 records carry the retry count; older ones keep the default of
					// -1.
					if (version > 2)
					{
						order.RetryCount = input.ReadInt32();
					}
					return order;
				}
			}
		}

		/// <summary>
		/// Raised by the placed order's events once PlaceOrder2 has subscribed; it replaces the
		/// stored id with the feed's new one.
		/// </summary>
		private void OnOrderIdChanged(Guid oldId, Guid newId)
		{
			orderId = newId;
		}
	}
}
