using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using renlaVel;
using elbeRen;
using elbeRen;
using beeTheoreticals;
using DataFeed;
using galdaLio.Options.FX; using galdaLio.Strategies; using galdaLio.Trades; using galdaLio.Underlyings; using galdaLio.Portfolio; using galdaLio.Options;

namespace galdaLio
{
	/// <summary>
	/// FX Option Fendetix Black-Scholes Call
	/// </summary>
	public partial class FXOptionFendetixBlackScholesCall : OptionCall
	{
		#region ----- Fields -----

		/// <summary>
		/// This is the price step, in coin units, used for limit prices in GetLimitPrice.
		/// </summary>
		private const double PRICE_TICK = 0.0005;

		private double _NonUSD_Last;
		private double _NonUSD_Ask;
		private double _NonUSD_ProfitLossPriceValue;

		#endregion
		#region ----- Constructors -----

		static FXOptionFendetixBlackScholesCall()
		{
			Resources.SecurityTooltip_it.HookResourceResolve();
		}

		/// <summary>
		/// Custom constructor.
		/// </summary>
		public FXOptionFendetixBlackScholesCall() : base()
		{
			m_securityType = SecurityType.FX_OPTION_BLACKSCHOLES_CALL_FENDETIX;
			m_calculator = new OptionCalcBlackScholesCall();

			// These hooks keep the non-USD fields in step whenever a theoretical price is set.
			// Every constructor must install them.
			OnSettingTheoreticalAskPrice = SetNonUSDTheoreticalAskPrice;
			OnSettingTheoreticalBidPrice = SetNonUSDTheoreticalBidPrice;
			OnSettingTheoreticalLastPrice = SetNonUSDTheoreticalLastPrice;
		}
		
		/// <summary>
		/// Custom constructor.
		/// </summary>
		public FXOptionFendetixBlackScholesCall(IDataFeed df, SymbolSelection ss)
			: base(df, ss)
		{
			m_securityType = SecurityType.FX_OPTION_BLACKSCHOLES_CALL_FENDETIX;
			m_calculator = new OptionCalcBlackScholesCall();

			OnSettingTheoreticalAskPrice = SetNonUSDTheoreticalAskPrice;
			OnSettingTheoreticalBidPrice = SetNonUSDTheoreticalBidPrice;
			OnSettingTheoreticalLastPrice = SetNonUSDTheoreticalLastPrice;
		}
		
		/// <summary>
		/// Cloning constructor.
		/// </summary>
		public FXOptionFendetixBlackScholesCall(FXOptionFendetixBlackScholesCall rhs)
			: base(rhs)
		{
			m_securityType = SecurityType.FX_OPTION_BLACKSCHOLES_CALL_FENDETIX;
			// The calculator is cloned so the copy never shares its state with rhs.
			if (rhs != null && rhs.m_calculator != null)
				m_calculator = rhs.m_calculator.Clone();
			else
				m_calculator = new OptionCalcBlackScholesCall();

			OnSettingTheoreticalAskPrice = SetNonUSDTheoreticalAskPrice;
			OnSettingTheoreticalBidPrice = SetNonUSDTheoreticalBidPrice;
			OnSettingTheoreticalLastPrice = SetNonUSDTheoreticalLastPrice;
		}

		#endregion
		#region ----- Properties -----

		public override double Bid
		{
			get { return base.Bid; }
			set
			{
				base.Bid = value;

				SetNonUSDTheoreticalBidPrice(value);
			}
		}
		public override double Ask
		{
			get { return base.Ask; }
			set
			{
				base.Ask = value;

				SetNonUSDTheoreticalAskPrice(value);
			}
		}
		public override double Last
		{
			get { return base.Last; }
			set
			{
				base.Last = value;

				SetNonUSDTheoreticalLastPrice(value);
			}
		}
		/// <summary>
		/// Gets the non-USD bid, that is the <see cref="Security.Bid"/> corrected for the difference between the underlying and settlement currency.
		/// </summary>
		public virtual double NonUSDBid
		{
			get
			{
				if (m_underlying != null && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(ScratchValueA, 578, 612))
				{
					double price = m_underlying.Last;
					double implied = base.Bid / ScratchValueA;

					// The cached coin price is recomputed only when the underlying it implies (USD
					// price / coin price) is more than 10% away from the underlying's last.
					// Example: with a USD bid of 2000 and a cached 0.05, the implied price is
					// 40000. If the underlying moves to 46000, the gap of 6000 exceeds 4600, so
					// the value becomes 2000 / 46000 ≈ 0.0435. Smaller moves keep the cached
					// value.
					if (Math.Abs(implied - price) > price * 0.1)
						ScratchValueA = base.Bid / price;
				}

				return ScratchValueA;
			}
		}
		/// <summary>
		/// Gets the non-USD ask, that is the <see cref="Security.Ask"/> corrected for the difference between the underlying and settlement currency.
		/// </summary>
		public virtual double NonUSDAsk
		{
			get
			{
				if (m_underlying != null && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(_NonUSD_Ask, 563, 533))
				{
					double price = m_underlying.Last;
					double implied = base.Ask / _NonUSD_Ask;

					if (Math.Abs(implied - price) > price * 0.1)
						_NonUSD_Ask = base.Ask / price;
				}

				return _NonUSD_Ask;
			}
		}
		/// <summary>
		/// Gets the non-USD last, that is the <see cref="Security.Last"/> corrected for the difference between the underlying and settlement currency.
		/// </summary>
		public virtual double NonUSDLast
		{
			get
			{
				if (m_underlying != null && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(_NonUSD_Last, 436, 402))
				{
					double price = m_underlying.Last;
					double implied = base.Last / _NonUSD_Last;

					if (Math.Abs(implied - price) > price * 0.1)
						_NonUSD_Last = base.Last / price;
				}

				return _NonUSD_Last;
			}
		}
		/// <summary>
		/// The spread between the non-USD ask and bid prices.
		/// </summary>
		public override double Spread
		{
			// The values from here to TimeValue are set in Calculate and stay stale until it runs
			// again.
			get { return ScratchValueB; }
		}
		/// <summary>
		/// The Fair Value as a yearly percentage.
		/// </summary>
		public override double YearlyPrice
		{
			get { return ScratchValueC; }
		}
		/// <summary>
		/// Time value of the actual total contract holding, expressed in the settlement currency.
		/// </summary>
		public override double TimeValue
		{
			get { return ScratchValueD;  }
		}
		/// <summary>
		/// Gets the non-USD "Profit/Loss" price value.
		/// </summary>
		public virtual double NonUSDProfitLossPriceValue
		{
			get { return _NonUSD_ProfitLossPriceValue; }
		}
		#endregion

		#region ----- Methods -----

		/// <summary>
		/// Initialize dynamic properties (i.e. where the property name depend by some settings).
		/// </summary>
		/// <remarks>
		/// This method builds the collection of <see cref="Security.Properties"/> and their <see cref="Func{TResult}"/>s once.
		/// </remarks>
		protected override void InitDynamicProperties()
		{
			if (m_formattedPropertiesMap == null)
				m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
			if (m_propertiesMap == null)
				m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
			// The maps are filled only once. Any entry in the formatted map means they are already
			// built.
			if (m_formattedPropertiesMap.Count > 0)
				return;

			base.InitDynamicProperties();

			// Dictionary.Add throws on a duplicate key, so the base entries must be removed before
			// the non-USD versions are added.
			m_formattedPropertiesMap.Remove(Security.Properties.Bid);
			m_formattedPropertiesMap.Remove(Security.Properties.Ask);
			m_formattedPropertiesMap.Remove(Security.Properties.Last);
			m_formattedPropertiesMap.Remove(Security.Properties.AveragePrice);
			m_formattedPropertiesMap.Remove(Security.Properties.ProfitLossPrice);

			m_propertiesMap.Remove(Security.Properties.Bid);
			m_propertiesMap.Remove(Security.Properties.Ask);
			m_propertiesMap.Remove(Security.Properties.Last);
			m_propertiesMap.Remove(Security.Properties.AveragePrice);
			m_propertiesMap.Remove(Security.Properties.ProfitLossPrice);

			m_formattedPropertiesMap.Add(Security.Properties.Bid,				NonUSDBid_Formatted);
			m_formattedPropertiesMap.Add(Security.Properties.Ask,				NonUSDAsk_Formatted);
			m_formattedPropertiesMap.Add(Security.Properties.Last,				NonUSDLast_Formatted);
			m_formattedPropertiesMap.Add(Security.Properties.AveragePrice,		AveragePrice_Formatted);
			m_formattedPropertiesMap.Add(Security.Properties.ProfitLossPrice,	ProfitLossPrice_Formatted);

			m_propertiesMap.Add(Security.Properties.Bid,						NonUSDBidPropertyValue);
			m_propertiesMap.Add(Security.Properties.Ask,						NonUSDAskPropertyValue);
			m_propertiesMap.Add(Security.Properties.Last,						NonUSDLastPropertyValue);
			m_propertiesMap.Add(Security.Properties.AveragePrice,				AveragePriceValue);
			m_propertiesMap.Add(Security.Properties.ProfitLossPrice,			ProfitLossPriceValue);
		}
		/// <summary>
		/// Custom tick processing.
		/// </summary>
		/// <returns></returns>
		protected override bool OnNewQuoteProcessing(Tick tick, bool checkConnectionStatus)
		{
			if (!base.OnNewQuoteProcessing(tick, checkConnectionStatus))
				return false;

			// Below this point, quotes from the feed are coin prices. Each one is stored as a
			// non-USD value and multiplied by the underlying price to give the USD Bid, Ask and
			// Last.
			double underlyingPrice = UnderlyingPrice, price;

			// If the underlying price is unusable, the tick is still reported as processed, but no
			// prices are updated.
			if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingPrice, 934, 896))
				return true;

			price = Portfolio.PortfolioViewPayoffSettings.TryGetLast<Tick>(tick, 898, 'Ϲ');

			if (price > 0d)
			{
				ScratchValueA = m_invertedPrices ? 1.0 / price : price;
				// Assigning through this.Bid runs the override, which takes the USD value, divides
				// it by UnderlyingPrice again and rounds it to the tick, so ScratchValueA ends up
				// tick-rounded. The ask below is assigned through base.Ask, so _NonUSD_Ask keeps
				// the feed value unrounded.
				this.Bid = ScratchValueA * underlyingPrice;
			}

			price = Resources.Strategy.Ⴄ<Tick>(tick, 249, 215);

			if (price > 0d)
			{
				_NonUSD_Ask = m_invertedPrices ? 1.0 / price : price;
				base.Ask = _NonUSD_Ask * underlyingPrice;
			}

			#region Fill Last if needed.

			if (m_symbol == null)
				return true;

			if (m_symbol.UseBidAskForRealtime)
			{
				double _ask = tick.AskPrice, _bid = tick.BidPrice;

				if (Math.Abs(_ask) > double.Epsilon && Math.Abs(_bid) > double.Epsilon)
				{
					double _avg = (_ask + _bid) * 0.5;

					_NonUSD_Last = m_invertedPrices ? 1.0 / _avg : _avg;
					Last = _NonUSD_Last * underlyingPrice;
				}
			}
			else if (tick.Price > 0d)
			{
				_NonUSD_Last = m_invertedPrices ? 1.0 / tick.Price : tick.Price;
				Last = _NonUSD_Last * underlyingPrice;
			}

			#endregion

			return true;
		}
		
		/// <summary>
		/// Set prices manually, so this class will use these prices values when calculating and when return trade's quotations.
		/// </summary>
		/// <param name="bid"></param>
		/// <param name="ask"></param>
		/// <param name="last"></param>
		/// <remarks>They will override the underlying or this current tick prices.<para><paramref name="last"/> is used only when the symbol does not use bid and ask for realtime.</para></remarks>
		public override void SetPrices(double? bid, double? ask, double? last)
		{
			double underlyingPrice = UnderlyingPrice, price;

			// If the underlying price is unusable, every manual price is ignored.
			if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingPrice, 170, 140))
				return;

			if (IsValidPrice(bid))
			{
				ScratchValueA = (m_invertedPrices ? 1.0 / bid.Value : bid.Value);
				this.Bid = ScratchValueA * underlyingPrice;
			}
			if (IsValidPrice(ask))
			{
				_NonUSD_Ask = (m_invertedPrices ? 1.0 / ask.Value : ask.Value);
				base.Ask = _NonUSD_Ask * underlyingPrice;
			}

			if (m_symbol == null)
				return;

			// With bid/ask realtime, last is the mid of bid and ask when both are valid, otherwise
			// whichever side is valid. The last argument is ignored in that case.
			if (m_symbol.UseBidAskForRealtime)
			{
				if (IsValidPrice(bid) && IsValidPrice(ask))
				{
					price = (ask.Value + bid.Value) * 0.5;

					_NonUSD_Last = m_invertedPrices ? 1.0 / price : price;
					Last = _NonUSD_Last * underlyingPrice;
				}
				else if (IsValidPrice(ask))
				{
					_NonUSD_Last = m_invertedPrices ? 1.0 / ask.Value : ask.Value;
					Last = _NonUSD_Last * underlyingPrice;
				}
				else if (IsValidPrice(bid))
				{
					_NonUSD_Last = m_invertedPrices ? 1.0 / bid.Value : bid.Value;
					Last = _NonUSD_Last * underlyingPrice;
				}
			}
			else if (IsValidPrice(last))
			{
				_NonUSD_Last = m_invertedPrices ? 1.0 / last.Value : last.Value;
				Last = _NonUSD_Last * underlyingPrice;
			}
		}
		/// <summary>
		/// Calculate this security theoretical price based on underlying settlement price.
		/// </summary>
		public override void Calculate(DateTime analysisDate, bool fastCalculations = false)
		{
			// base.Calculate must run first. The position and contract figures below are then
			// scaled in place by the underlying price, so this scaling must happen exactly once
			// after each base pass.
			base.Calculate(analysisDate, fastCalculations);

			// The spread is the coin ask minus the coin bid, taken before the underlying check, so
			// it is updated even when the underlying is unusable.
			ScratchValueB = _NonUSD_Ask - ScratchValueA;

			double unprice = UnderlyingNetPrice;
			
			// Without a calculator or a usable underlying, the yearly price and time value are
			// reset to 0. _NonUSD_ProfitLossPriceValue keeps its previous value.
			if (m_calculator == null || !FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(unprice, 915, 949))
			{
				ScratchValueD = ScratchValueC = 0d;
				return;
			}

			double tick = GetMinTick();

			ScratchValueC = Resources.SecurityTooltip_it.RoundToTick(m_calculator.YearlyPrice / unprice, tick, 177, 235);
			ScratchValueD = Resources.SecurityTooltip_it.RoundToTick(m_calculator.TimeValue / unprice, tick, 643, 729);
			_NonUSD_ProfitLossPriceValue = Resources.SecurityTooltip_it.RoundToTick(prop_ProfitLossPriceValue / unprice, tick, 979, 905);

			this.prop_PositionDelta *= unprice;
			this.prop_PositionTimeValue *= unprice;
			this.prop_ContractDelta *= unprice;
			this.prop_ContractTimeValue *= unprice;
			this.prop_NotionalDelta_AssetCurrency *= unprice;

			if(theoreticalQuote != null)
			{
				theoreticalQuote.DisplayPrice = theoreticalQuote.Price / unprice;
			}
		}

		/// <summary>
		/// Gets the theoretical quotation (price) of this security given the volatility for the <see cref="Security.AnalysisDate"/>.
		/// </summary>
		/// <param name="realMarketVolatility">Implied volatility (i.e. market volatility value).</param>
		/// <returns></returns>
		/// <remarks>
		/// The display price is expressed in the settlement currency.
		/// </remarks>
		public override beeTheoreticals.TheoreticalQuotation GetTheoreticalQuotation(double realMarketVolatility)
		{
			object result = base.GetTheoreticalQuotation(realMarketVolatility);
			double underlyingPrice = UnderlyingPrice;
			
			// DisplayPrice is expressed in coin units only when the underlying price is usable.
			// Otherwise it keeps the value set by the base class.
			if (result is beeTheoreticals.TheoreticalQuotation && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingPrice, 338, 372))
				(result as beeTheoreticals.TheoreticalQuotation).DisplayPrice = (result as beeTheoreticals.TheoreticalQuotation).Price / underlyingPrice;

			return (beeTheoreticals.TheoreticalQuotation) result;
		}

		/// <summary>
		/// Updates the non-USD bid from the given bid price.
		/// </summary>
		/// <param name="value"></param>
		private void SetNonUSDTheoreticalBidPrice(double value)
		{
			double unprice = UnderlyingPrice, price;

			// When the underlying is not in a usable range, the value is not converted, and the
			// USD figure is stored as the non-USD bid after rounding.
			price = FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(unprice, 764, 730) ? value / unprice : value;
			price = Resources.SecurityTooltip_it.RoundToTick(price, GetMinTick(price), 34, 120);

			ScratchValueA = price;
		}
		/// <summary>
		/// Updates the non-USD ask from the given ask price.
		/// </summary>
		/// <param name="value"></param>
		private void SetNonUSDTheoreticalAskPrice(double value)
		{
			double unprice = UnderlyingPrice, price;

			price = FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(unprice, 9, 47) ? value / unprice : value;
			price = Resources.SecurityTooltip_it.RoundToTick(price, GetMinTick(price), 1, 91);

			_NonUSD_Ask = price;
		}
		/// <summary>
		/// Updates the non-USD last from the given last price.
		/// </summary>
		/// <param name="value"></param>
		private void SetNonUSDTheoreticalLastPrice(double value)
		{
			double unprice = UnderlyingPrice, price;

			price = FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(unprice, 892, 858) ? value / unprice : value;
			price = Resources.SecurityTooltip_it.RoundToTick(price, GetMinTick(price), 638, 548);

			_NonUSD_Last = price;
		}

		/// <summary>
		/// Return the amount related to this Security.
		/// </summary>
		/// <param name="price"></param>
		/// <param name="quantity"></param>
		/// <returns></returns>
		public override double GetAmountByPriceQuantity(double price, double quantity)
		{
			// The price is in coin units, so multiplying by the underlying gives USD. Example:
			// 0.05 × 2 contracts × point value 1 × lot size 1 × 40000 = 4000.
			return price * quantity * PointValue * LotSize * UnderlyingPrice;
		}
		/// <summary>
		/// Gets the Notional for this Security.
		/// </summary>
		/// <returns></returns>
		internal virtual double GetTradesNotional()
		{
			// The notional is counted in contracts times the multiplier, with no underlying price
			// factor, unlike GetAmountByPriceQuantity.
			return (m_trades == null) || (m_symbol == null) ? 0d : m_trades.Quantity * m_symbol.PointValue * m_symbol.LotSize;
		}

		/// <summary>
		/// Gets the contract multiplier (point value times lot size) for this Security.
		/// </summary>
		/// <returns></returns>
		internal virtual double GetContractMultiplier()
		{
			if (m_symbol == null)
				return 0d;
			
			return m_symbol.PointValue * m_symbol.LotSize;
		}
		/// <summary>
		/// Sets the underlying settlement price, where the underlying settlement price is the value which has been registered
		/// in the realtime database for the day (when no more modifiable).
		/// </summary>
		/// <param name="underlyingPrice"></param>
		protected override void SetUnderlyingSettlementPrice(double underlyingPrice)
		{
			// NaN, infinite, zero and negative settlement prices are ignored. In that case
			// settlement is left unchanged and no trades are touched.
			if (double.IsNaN(underlyingPrice) || double.IsInfinity(underlyingPrice) || underlyingPrice < double.Epsilon) return;

			settlement = underlyingPrice;
			GetSettlementResult();

			double futbid = ScratchValueA;

			// The bid is clamped to double.Epsilon so the settlement fill is never booked at zero.
			if (futbid < double.Epsilon)
				futbid = double.Epsilon;

			if (m_trades == null)
				return;
			if (m_trades.Trades == null)
				return;

			Trade oldsa = null;

			// Only the first settlement trade found is removed on each call.
			foreach (Trade tr in m_trades.Trades)
				if (tr.OrderSource == OrderSource.SETTLEMENT)
				{
					oldsa = tr;
					break;
				}

			if (oldsa is object)
				m_trades.RemoveTrade(oldsa, false);

			List<Trade> setts = Flat(OrderSource.SETTLEMENT);

			if (setts == null)
				return;
			if (setts.Count <= 0)
				return;

			foreach (Trade t in setts)
			{
				t.PlacePaperTrading();

				t.SetFilledPrice(futbid * underlyingPrice, futbid);
			}
		}

		/// <summary>
		/// Given a price ticket type (i.e. bid, ask or mid), a price and a quantity, this will return the non-USD limit price.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="price"></param>
		/// <param name="qty"></param>
		/// <returns></returns>
		public override double GetLimitPrice(TradeLimitPrice type, double price, double qty)
		{
			if (Math.Abs(qty) < double.Epsilon) return 0.0;
			if (type == TradeLimitPrice.MARKET) return price;

			// Limit prices are worked out in coin units. Bid and ask default to the stored non-USD
			// values, which are already coin prices.
			double bid = ScratchValueA, ask = _NonUSD_Ask, unpx = UnderlyingNetPrice;

			if (!m_whatIfAnalysis)
			{
				// A theoretical bid or ask is divided by the underlying net price here, except in
				// what-if analysis, where the stored value is used as it is.
				if (BidIsTheoretical && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(unpx, 483, 453))
					bid /= unpx;
				if (AskIsTheoretical && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(unpx, 411, 445))
					ask /= unpx;
			}

			if (Math.Abs(bid) < double.Epsilon)
				bid = _NonUSD_Last;
			if (Math.Abs(ask) < double.Epsilon)
				ask = _NonUSD_Last;
			// After falling back to the last price, a side still at zero means there is no quote
			// to price from. The method then returns 0, the same value it returns for a zero
			// quantity or an unknown type.
			if (Math.Abs(bid) < double.Epsilon || Math.Abs(ask) < double.Epsilon)
				return 0.0;
			
			switch (type)
			{
				// A positive qty is a buy. BID_ASK crosses the spread: a buy pays the ask and a
				// sell hits the bid. ASK_BID works the near side instead.
				case TradeLimitPrice.BID_ASK:
					if (qty > 0.0)
						return ask;
					else
						return bid;
				case TradeLimitPrice.HIT_TAKE:
					if (qty > 0.0)
						return bid;
					else
						return ask;
				case TradeLimitPrice.HIT_TAKE_PLUS:
					if (qty > 0.0)
						return bid + PRICE_TICK;
					else
						return ask - PRICE_TICK;
				case TradeLimitPrice.SPLIT:
					// MID is the only case snapped to the PRICE_TICK grid. Example: bid 0.0512 and
					// ask 0.0531 give 0.05215, which is 104.3 ticks; that rounds to 104 ticks, or
					// 0.052. The one-tick offsets in the other cases are added to bid or ask as
					// they are, without rounding.
					return (int)Math.Round((bid + ask) * 0.5 / PRICE_TICK, 0) * PRICE_TICK;
				case TradeLimitPrice.SHAVE:
					if (qty > 0.0)
						return ask - PRICE_TICK;
					else
						return bid + PRICE_TICK;
				case TradeLimitPrice.IMPROVE:
					if (qty > 0.0)
						return ask + PRICE_TICK;
					else
						return bid - PRICE_TICK;
				// A custom price is returned as given, with no coin conversion and no tick
				// rounding.
				case TradeLimitPrice.USER_DEFINED_PRICE:
					return price;
			}

			return 0.0;
		}
		/// <summary>
		/// Called when an order status notification arrives, this provides the basic Trade creation; derived classes may want to override this to implement further processing.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="order"></param>
		protected override void OnOrderStatusNotification(IDataFeed sender, RealMarketOrder order)
		{
			try
			{
				SingleRealMarketOrder single = order as SingleRealMarketOrder;

				if (single == null)
					return;

				SymbolSelection orderSymbol = UnderlyingETF.ToSymbolSelection<SingleRealMarketOrder>(single, 202, 'Ç');

				if (orderSymbol == null)
					return;
				if (m_symbol == null)
					return;
				if (PayoffHighlightElement.CompareSymbols<SymbolSelection, SymbolSelection>(m_symbol, orderSymbol, 880, 870) != 0)
					return;

				if (m_trades == null)
				{
					FXOptionCall.LogMessage<object, zalneBex.Logger>(OptionBinomialAmericanCall.GetIcebergLogger('͢', '͜'), Portfolio.PortfolioViewBreakDownSettings.ႳႥ(typeof(StrategiesManagement), 2001572328, 4), 213, '\u0097');
					return;
				}

				#region Is the receiving order related to this class?

				// With ProcessOrdersOnlyFromThisStrategy set, an order is considered only if its
				// tag is a Security. Otherwise the order must pass the fill checks below and the
				// account check.
				if (m_strategy != null && m_strategy.Settings != null && m_strategy.Settings.ProcessOrdersOnlyFromThisStrategy)
				{
					Security sec = WarrantPut.GetTag<RealMarketOrder>(single, 33, 48) as Security;

					if (sec == null)
						return;
					if (StrategyMonetaryExchangeInfo.CompareIds(sec.ID, ID, 916, 987))
						return;
				}
				else
				{
					if (Resources.GammaScalping.GetFilledQuantity<RealMarketOrder>(single, 124, 122) == 0d)
						return;
					if (GammaScalping.GetFilledPrice<RealMarketOrder>(single, 928, 1004) < double.Epsilon)
						return;

					FXOptionCall.LogMessage<object, zalneBex.Logger>(OptionBinomialAmericanCall.GetIcebergLogger('Ġ', 'Ğ'), FXOptionCall.DecodeString(null, 1, 2131616600, 7) + OptionBAWCall.ToText<object>(single, 'ǐ', 'Ɣ'), 643, '˂');

					BrokerOrderParameters orderParameters = FXOptionEuropeanCallBarrierUpIn.GetBrokerParameters<SingleRealMarketOrder>(single, 149, 253);

					if (orderParameters != null && m_symbol.BrokerOrderParameters != null)
					{
						string _orderAccount = m_datafeed.GetAccountString(orderParameters);
						string _symbolAccount = m_datafeed.GetAccountString(m_symbol.BrokerOrderParameters);

						// Orders are rejected on account only when both account strings are
						// non-empty and differ. An empty account on either side lets the order
						// through.
						if (!string.Equals(_orderAccount, _symbolAccount) && !string.IsNullOrEmpty(_orderAccount) && !string.IsNullOrEmpty(_symbolAccount))
						{
							FXOptionCall.LogMessage<object, zalneBex.Logger>(OptionBinomialAmericanCall.GetIcebergLogger('\0', '>'), galdaLio.Hedging.AutoHedgeThreshold.FormatMessage<string, object, object>(ChainViewSettings.LookupString(1243080720, null, 4, typeof(galdaLio.Options.PutCallParity.PutCallParity)), _orderAccount, _symbolAccount, 201, 219), 188, 'ý');
							return;
						}
					}

					if (string.IsNullOrEmpty(Resources.TradeTooltip.GetNote<RealMarketOrder>(single, 138, 170)) && m_strategy != null)
						Loader.PaperTrade3.SetStrategyName<RealMarketOrder, string>(single, m_strategy.Name, '̝', 784);
				}

				#endregion

				Trade newtrade = m_trades.FindTrade(single.ID);

				if (newtrade != null)
				{
					zalneBex.Logger.Iceberg.Debug(WarrantCall.DecodeString(638908502, 7, null));
					// A trade that is already known processes the update itself.
					// GetTradePriceFromBrokerPrice is passed in so its coin fill prices are turned
					// into USD.
					newtrade.OnOrderStatusNotification(sender, single, GetTradePriceFromBrokerPrice, GetBrokerPriceFromTradePrice);

					Calculate();
					return;
				}

				zalneBex.Logger.Iceberg.Debug(galdaLio.Underlyings.UnderlyingForward.DecodeString(1550697219, 1, 8L) + Name);

				// Only canceled, filled or partially filled orders create a new trade here. Other
				// statuses are passed on only for trades that are already known.
				if (single.Status != OrderStatus.Cancelled && single.Status != OrderStatus.Filled && single.Status != OrderStatus.Partial)
					return;

				newtrade = new Trade(this, single);

				if (newtrade != null)
				{
					// The update of the trade filled price must be performed after the linking of a Strategy with this Security.
					//
					double procqty = newtrade.GetFilledPrice();
					// The broker reports the fill in coin units. It is converted to USD with the
					// trade's own UnderlyingNetPrice and stored together with the coin figure.
					// Despite its name, procqty holds a price, not a quantity.
					newtrade.SetFilledPrice(procqty * newtrade.UnderlyingNetPrice, procqty);

					m_trades.AddTrade(newtrade);
				}

				#region Add the trade.

				// Calculate runs before FireOnAddTrade, so handlers see values that already
				// include the new trade.
				Calculate();
				FireOnAddTrade(newtrade);

				#endregion
			}
			catch (Exception ex)
			{
				// Every failure while handling a notification is logged and swallowed, so a broken
				// order message never reaches the data feed caller.
				zalneBex.Logger.Iceberg.Error(ex);
			}
		}

		/// <summary>
		/// Gets the trade price from the broker price.
		/// </summary>
		/// <param name="brokerPrice"></param>
		/// <returns></returns>
		public override double GetTradePriceFromBrokerPrice(double brokerPrice)
		{
			// This converts a coin price to USD at the current underlying price, not at the price
			// the underlying had at fill time.
			return brokerPrice * UnderlyingPrice;
		}
		/// <summary>
		/// Gets the open position's filled price given an input open position.
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		public override double GetOpenPositionFilledPrice(OpenPosition p)
		{
			if (p == null)
				return double.NaN;

			// The average price in the second currency is preferred. The plain average is used
			// only when it is absent.
			double? avfxpx = p.AveragePrice;

			if (!avfxpx.HasValue)
				return p.AveragePrice;

			return avfxpx.Value;
		}

		/// <summary>
		/// Gets the non-USD bid price.
		/// </summary>
		/// <returns></returns>
		internal virtual double GetTheoreticalPrice()
		{
			// This returns the coin bid, not the USD Bid.
			return ScratchValueA;
		}
		/// <summary>
		/// Gets the non-USD ask price.
		/// </summary>
		/// <returns></returns>
		internal virtual double GetCurrentPriceValue()
		{
			return _NonUSD_Ask;
		}

		/// <summary>
		/// Adds a Trade to this trading Security, provided that the security can trade (<see cref="Security.CanTrade"/>) and is attached to a strategy.
		/// When stop and reverse orders are avoided and the order reverses the open position, two trades are created:
		/// one closing the open position and one opening the remaining quantity.
		/// </summary>
		/// <param name="qtyAmount"></param>
		/// <param name="priceType"></param>
		/// <param name="price"></param>
		/// <param name="source"></param>
		/// <returns></returns>
		public override List<Trade> AddTrade(double qtyAmount, TradeLimitPrice priceType = TradeLimitPrice.BID_ASK, double price = 0.0, OrderSource source = OrderSource.MANUAL)
		{
			// The trade list is created before the remaining checks, so it exists even when no
			// trade is added.
			if (!CanTrade) return null;
			if (m_trades == null)
				m_trades = GetNewTradeListInstance();
			if (Math.Abs(qtyAmount) < double.Epsilon)
				return null;

			if (m_strategy == null)
				return null;
			if (m_strategy.Settings == null)
				return null;

			// A security used for hedging accepts only HEDGING orders while global hedging is
			// enabled.
			if (m_useForHedge && source != OrderSource.HEDGING && m_strategy.Settings.GlobalHedgeEnable)
			{
				Portfolio.PortfolioViewCommitmentSettings.ShowTaskMessage<IWin32Window, string, string>(Resources.Security.ႭႷ(), Underlying.FormatWithArgs<object, string>(Resources.Security.ႭႼ(), Name, 482, 'ǵ'), false, null, 337, 285);
				return null;
			}

			if (source == OrderSource.MANUAL && !m_strategy.CanExecuteManualOrders)
			{
				// Manual orders on a strategy that cannot execute them are refused, unless the
				// user is an administrator who confirms the dialog. Only the answer 100 continues.
				if (!UnderlyingForward.IsAdministrator(734, 737))
				{
					string message = galdaLio.Hedging.AutoHedgeThreshold.FormatMessage<string, object, object>(Resources.Security.ႼႣ(), Name, m_strategy.GetSuggestedName(), 590, 604);

					FXOptionEuropeanPutBarrierDownOut.ShowTaskDialog<string, IWin32Window, string>(Resources.Security.ႭႷ(), message, false, null, 'Ī', 313);
					return null;
				}

				string prompt = galdaLio.Hedging.AutoHedgeThreshold.FormatMessage<string, object, object>(Resources.Security.ႼႠ(), Name, m_strategy.GetSuggestedName(), 741, 759);

				if (WarrantPut.ShowDialog<string, string, string, string, string, IWin32Window>(Resources.Security.ႼႠ(), prompt, new string[] { Resources.Security.ႼႤ(), Resources.Security.ႼႰ() }, null, EquityChartTemplate.ResolveText(2, null, 129501551, 9), EquityChartTemplate.ResolveText(0, null, 129501549, 22), false, EquityChartTemplate.ResolveText(6, null, 129501547, 20), 865, 847) != 100)
					return null;

				m_strategy.OverrideCanExecuteManualOrders();
			}

			#region Avoiding stop and reverse? Then may create two trades, one closing the open position.

			double amt = qtyAmount;
			List<Trade> result = new List<Trade>();
			OpenPosition op = null;

			if (m_strategy.Settings.AvoidStopAndReverseOrders && Symbol != null && this.DataFeed != null)
				op = this.DataFeed.GetOpenPositionBySymbol(Symbol);

			// Opposite order has bigger quantity than the open position.
			//
			if (op != null && Math.Abs(op.Quantity) > double.Epsilon && Math.Sign(op.Quantity) != Math.Sign(amt) && Math.Abs(amt) > Math.Abs(op.Quantity))
			{
				// The closing trade is always the exact negation of the open quantity, so it
				// flattens the position on its own; the second trade carries the rest of the order
				// in a separate trade.
				double diff = amt + op.Quantity;
				double comp = -op.Quantity;
				Loader.PaperTrade3 otd = new Loader.PaperTrade3(this, comp, priceType, price, source);
				Loader.PaperTrade3 ntd = new Loader.PaperTrade3(this, diff, priceType, price, source);

				if (otd == null || ntd == null)
				{
					if (otd != null)
						otd.Dispose();
					if (ntd != null)
						ntd.Dispose();

					return null;
				}

				// Trades are marked CREATING and added to the list before any Calculate or event,
				// so listeners find them in Trades.
				otd.SetOrderStatus(OrderStatus.Created, true);
				Trades.AddTrade(otd);
				result.Add(otd);

				ntd.SetOrderStatus(OrderStatus.Created, true);
				Trades.AddTrade(ntd);
				result.Add(ntd);
			}
			else
			{
				#region Create the new trade.

				Loader.PaperTrade3 nt = new Loader.PaperTrade3(this, amt, priceType, price, source);

				if (nt == null)
					return null;

				nt.SetOrderStatus(OrderStatus.Created, true);
				Trades.AddTrade(nt);

				result.Add(nt);

				#endregion
			}

			#endregion

			if (m_strategy != null)
			{
				m_strategy.Changed = true;
				// Calculate runs only when the strategy has events enabled. The add events below
				// are fired in every case, in the order the trades were created.
				if (m_strategy.EventsEnabled)
					Calculate();
			}

			foreach (Trade t in result)
				FireOnAddTrade(t);

			return result;
		}

		protected override TradeList GetNewTradeListInstance()
		{
			// AverageLoadTradeList supplies the AverageLoadPrice used by the average price
			// properties.
			return new Loader.AverageLoadTradeList(this);
		}
		protected override TradeList GetNewTradeListInstance(TradeList rhs)
		{
			return new Loader.AverageLoadTradeList(this, rhs);
		}
		internal override void WriteBinary(BinaryWriter w)
		{
			SaveBinaryWriter(w, 125173085);
		}

		#endregion

		#region ----- Support Methods -----

		/// <summary>
		/// Checks that a manually set price is usable.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static bool IsValidPrice(double? value)
		{
			// This rejects null, NaN, infinities and zero. Negative values count as valid.
			return value.HasValue && !double.IsNaN(value.Value) && !double.IsInfinity(value.Value) && Math.Abs(value.Value) > double.Epsilon;
		}
		/// <summary>
		/// Formats the price tick bid value to a locale based string.
		/// </summary>
		/// <returns></returns>
		private string NonUSDBid_Formatted()
		{
			string format = FXOptionEuropeanCallBarrierUpOut.DecodeString(5, 2061786913, null, typeof(FXOptionEuropeanCallBarrierDownOut));

			return NonUSDBid.ToString(format + GetDecimalDigits(double.NaN).ToString(), CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// Formats the price tick ask value to a locale based string.
		/// </summary>
		/// <returns></returns>
		private string NonUSDAsk_Formatted()
		{
			string format = FXOptionEuropeanCallBarrierUpOut.DecodeString(4, 2061786912, null, typeof(PortfolioData));

			return NonUSDAsk.ToString(format + GetDecimalDigits(double.NaN).ToString(), CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// Formats the price tick last value to a locale based string.
		/// </summary>
		/// <returns></returns>
		private string NonUSDLast_Formatted()
		{
			string format = FXOptionEuropeanCallBarrierUpOut.DecodeString(0, 2061786916, null, typeof(DailyRealizedDividend.Properties));

			return NonUSDLast.ToString(format + GetDecimalDigits(double.NaN).ToString(), CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// Formats the trade filled/average price value to a locale based string.
		/// </summary>
		/// <returns></returns>
		private string AveragePrice_Formatted()
		{
			if (m_trades == null)
				return Resources.TradeTooltip.Ⴃ(null, 1573703626, 1);

			double avgprice = Trades.AverageLoadPrice;
			string format = FXOptionEuropeanCallBarrierUpOut.DecodeString(5, 2061786913, null, typeof(Underlyings.DownloadData));

			// The average price is shown with one decimal more than PriceDecimalDigits and
			// formatted with the invariant culture.
			return (avgprice.ToString(format + (PriceDecimalDigits + 1).ToString(), CultureInfo.InvariantCulture));
		}
		/// <summary>
		/// Formats the Profit/Loss price value to a locale based string.
		/// </summary>
		/// <returns></returns>
		private string ProfitLossPrice_Formatted()
		{
			return NonUSDProfitLossPriceValue.ToString((IFormatProvider)Resources.TradeTooltip.GetInvariantCulture(48, 40));
		}
		/// <summary>
		/// Returns the bid tick value ideal for worksheets, that is without any ad-hoc formatting.
		/// </summary>
		/// <returns></returns>
		private object NonUSDBidPropertyValue()
		{
			return NonUSDBid;
		}
		/// <summary>
		/// Returns the ask tick value ideal for worksheets, that is without any ad-hoc formatting.
		/// </summary>
		/// <returns></returns>
		private object NonUSDAskPropertyValue()
		{
			return NonUSDAsk;
		}
		/// <summary>
		/// Returns the last tick value ideal for worksheets, that is without any ad-hoc formatting.
		/// </summary>
		/// <returns></returns>
		private object NonUSDLastPropertyValue()
		{
			return NonUSDLast;
		}
		/// <summary>
		/// Returns the average price tick value ideal for worksheets, that is without any ad-hoc formatting.
		/// </summary>
		/// <returns></returns>
		private object AveragePriceValue()
		{
			double avgprice = 0.0;

			if (m_trades != null)
				avgprice = Trades.AverageLoadPrice;

			return avgprice;
		}
		/// <summary>
		/// Returns the Profit/Loss tick value ideal for worksheets, that is without any ad-hoc formatting.
		/// </summary>
		/// <returns></returns>
		private object ProfitLossPriceValue()
		{
			return NonUSDProfitLossPriceValue;
		}

		#endregion

		#region ----- Static Methods -----

		/// <summary>
		/// Sets the value of a thread safe flag.
		/// </summary>
		internal static void SetThreadSafeValue<T0>(T0 flag, bool value, char unusedA, int unusedB) where T0 : ThreadSafeBool
		{
			flag.Value = value;
		}
		/// <summary>
		/// Sets the IsFromPutCallParity property of a dividend entry.
		/// </summary>
		internal static void SetFromPutCallParity<T0>(T0 entry, bool value, short unusedA, int unusedB) where T0 : DividendEntry
		{
			entry.IsFromPutCallParity = value;
		}
		/// <summary>
		/// Flattens all the theoretical surfaces to the given volatility.
		/// </summary>
		internal static void FlatAllSurfaces<T0>(T0 surfaces, double marketVolatility, char unusedA, char unusedB) where T0 : TheoreticalSurfacesCollection
		{
			surfaces.FlatAll(marketVolatility);
		}
		/// <summary>
		/// Sets the text orientation of a strip line.
		/// </summary>
		internal static void SetTextOrientation<T0>(T0 stripLine, TextOrientation orientation, short unusedA, int unusedB) where T0 : StripLine
		{
			stripLine.TextOrientation = orientation;
		}
		/// <summary>
		/// Reads the dividends from a binary reader.
		/// </summary>
		internal static renlaVel.Dividends ReadDividends<T0>(T0 reader, int unusedA, char unusedB) where T0 : BinaryReader
		{
			return reader.ReadDividends();
		}
		/// <summary>
		/// Shows a control.
		/// </summary>
		internal static void ShowControl<T0>(T0 control, char unusedA, int unusedB) where T0 : Control
		{
			control.Show();
		}
		/// <summary>
		/// Notifies the setup progress to a progress form.
		/// </summary>
		internal static void NotifySetupProgress<T0>(T0 progress, int value, short unusedA, int unusedB) where T0 : beeUI.frmProgress
		{
			progress.NotifySetup(value);
		}

		#endregion
	}
}
