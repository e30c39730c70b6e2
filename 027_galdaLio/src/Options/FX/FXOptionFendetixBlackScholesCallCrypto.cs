/*
 * Models a call option on a crypto FX underlying, priced by a Black-Scholes calculator, whose
 * exercise value, expiry payoff and intrinsic payoff are divided by the underlying price so they
 * come out in units of the coin. Each constructor sets the security type and gives the option its
 * own calculator. A copy clones the source calculator while holding the source's lock. Calculator
 * values such as strike and break-even are read under m_calculatorLock, and underlying prices come
 * from m_underlying.GetNetPrice at the last analysis date. AddTrade checks the strategy state,
 * creates and registers trades, recalculates and then raises add events.
 */
#region using directives
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using elbeRen;
using elbeRen;
using beeTheoreticals;
using galdaLio.Trades;
using galdaLio.Resources;
using galdaLio.WhatIf;
using zalneBex;
using System.IO;
using DataFeed;
using Loader;
using Trade = galdaLio.Trades.Trade;
#endregion

namespace galdaLio.Options.FX
{
	public partial class FXOptionFendetixBlackScholesCallCrypto : OptionCall
	{
		#region Construction / destruction

		public FXOptionFendetixBlackScholesCallCrypto() : base()
		{
			m_securityType = SecurityType.FX_OPTION_BLACKSCHOLES_CALL_FENDETIX_CRYPTO;
			m_calculator = new FXOptionCalcBlackScholesCallFendetix();
		}

		public FXOptionFendetixBlackScholesCallCrypto(IDataFeed df, 
			SymbolSelection ss) : base(df, ss)
		{
			m_securityType = SecurityType.FX_OPTION_BLACKSCHOLES_CALL_FENDETIX_CRYPTO;
			m_calculator = new FXOptionCalcBlackScholesCallFendetix();
		}

		/// <summary>
		/// The source calculator is cloned under the source's lock so a concurrent recalculation
		/// cannot change it mid-copy. A null source or one without a calculator gets a fresh
		/// default calculator.
		/// </summary>
		public FXOptionFendetixBlackScholesCallCrypto(FXOptionFendetixBlackScholesCallCrypto rhs) : base(rhs)
		{
			m_securityType = SecurityType.FX_OPTION_BLACKSCHOLES_CALL_FENDETIX_CRYPTO;
			if ((rhs != null) && (rhs.m_calculator != null))
			{
				lock (rhs.m_calculatorLock) {
					m_calculator = (rhs.m_calculator as FXOptionCalcBlackScholesCallFendetix).Clone();
				}
			}
			else
			{
				m_calculator = new FXOptionCalcBlackScholesCallFendetix();
			}
		}

		#endregion

		#region ContractExerciseValue

		/// <summary>
		/// Notional in coin is point value times lot size times strike, divided by the underlying
		/// net price. For example 1 * 100 * 50000 / 25000 gives 200. A zero price returns the
		/// undivided notional, and a missing underlying returns 0.
		/// </summary>
		protected override double GetContractExerciseValue()
		{
			if (m_underlying != null)
			{
				double value = PointValue * LotSize * Strike;
				double price = m_underlying.GetNetPrice(m_lastCalcAnalysisDate, TradingClass, ExpiryDate, m_underlying.Last);
				value = price != 0 ? value / price : value;
				return value;
			}
			return 0.0;
		}

		#endregion

		#region BreakEvenPoint

		/// <summary>
		/// The break-even is the strike plus the average price scaled by the current underlying
		/// price. When no average load price is known (NaN), the median profit/loss price is used
		/// instead.
		/// </summary>
		protected override double GetBreakEvenPoint()
		{
			if (m_underlying != null)
			{
				double be = this.Strike;
				double avgPrice = AverageLoadPrice;
				if (Resources.Security.IsEqual(avgPrice, double.NaN))
				{
					avgPrice = GetProfitLossPrice(ProfitLossPrice.MEDIAN);
				}
                double undPrice = m_underlying.GetNetPrice(m_lastCalcAnalysisDate, TradingClass, ExpiryDate, m_underlying.Last);
                return be + avgPrice * undPrice;
			}
			return 0.0;
		}

		#endregion

		/// <summary>
		/// Starts from the calculator's own break-even and adds avgPrice times the underlying
		/// price. It returns 0 when the calculator or the underlying is missing.
		/// </summary>
		protected override double GetContractBreakEvenPoint(double avgPrice = double.NaN)
		{
		    double undPrice = 0.0;
		    double point;
		    lock (m_calculatorLock)
		    {
		        if ((m_calculator == null) || (m_underlying == null))
		        {
		            return 0.0;
		        }
		        point = m_calculator.BreakEvenPoint;
            }

            // avgPrice falls back to the median profit/loss price when NaN. If it is then zero or
            // negative, it falls back to the theoretical quote's display price when a quote
            // exists.
            if (double.IsNaN(avgPrice))
            {
                avgPrice = GetProfitLossPrice(ProfitLossPrice.MEDIAN);
            }
            if (avgPrice < double.Epsilon)
            {
                avgPrice = theoreticalQuote != null ? theoreticalQuote.GetDisplayPrice() : avgPrice;
            }
            undPrice = m_underlying.GetNetPrice(m_lastCalcAnalysisDate, TradingClass, ExpiryDate, m_underlying.Last);
            point += avgPrice * undPrice;
            // A negative result is clamped to 0.
            if (point < 0.0)
            {
                point = 0.0;
            }

            return point;
        }

        #region Settlement / PositionMultiplier

        /// <summary>
        /// The commitment scales Delta by the position multiplier.
        /// </summary>
        public override double GetCommitment()
		{
			return Delta * PositionMultiplier;
		}

		#endregion

		#region Elasticity

		/// <summary>
		/// Returns 0 if either Bid or Ask is NaN. Otherwise the value is Delta * Bid / Ask².
		/// </summary>
		protected override double GetElasticity()
		{
			if (Resources.Security.IsEqual(this.Bid, double.NaN))
			{
				return 0.0;
			}
			if (Resources.Security.IsEqual(Ask, double.NaN))
			{
				return 0.0;
			}
			return Delta * this.Bid / Math.Pow(Ask, 2);
		}

		#endregion

		#region TimeValueToStrike

		/// <summary>
		/// Time value is expressed as a percentage of strike after conversion by the underlying
		/// price. For example 30000 * 0.01 * 100 / 60000 gives 0.5. Returns 0 for a NaN or
		/// non-positive time value, or when there is no calculator or its strike is not positive.
		/// </summary>
		protected override double GetTimeValueStrikeRatio(double timeValue)
		{
			if ((Resources.Security.IsEqual(timeValue, double.NaN)) ||
				(Resources.Strategy.IsLess(timeValue, double.Epsilon)))
			{
				return 0;
			}

		    double strike = 0.0;
		    lock (m_calculatorLock)
		    {
		        if (m_calculator == null || m_calculator.Strike < double.Epsilon)
		        {
		            return 0.0;
		        }

                strike = m_calculator.Strike;
		    }

            return m_underlying.GetNetPrice(m_lastCalcAnalysisDate, TradingClass, ExpiryDate, m_underlying.Last) * timeValue * 100 / strike;
		}

		#endregion

		#region AddTradeTrade

		/// <summary>
		/// Returns null without placing anything when trading is disabled, the quantity is zero,
		/// the strategy or its settings are missing, or the order is refused by the dialogs below.
		/// Otherwise it returns the one or two trades created.
		/// </summary>
		public override List<Trade> AddTrade(double qtyAmount, TradeLimitPrice priceType = TradeLimitPrice.MARKET, 
			double price = 0.0, OrderSource source = OrderSource.MANUAL)
		{
			if (!CanTrade) return null;
			// The trade list is created before the zero-quantity check, so even a rejected call
			// leaves m_trades non-null.
			if (m_trades == null)
			{
				m_trades = GetNewTradeListInstance();
			}
			if (Math.Abs(qtyAmount) < double.Epsilon) return null;

			if ((m_strategy == null) || (m_strategy.Settings == null))
			{
				return null;
			}

			// A manual order is rejected on a security used for hedging while global auto hedging
			// is on, because it would run alongside the automatic hedge.
			if (m_useForHedge && (source != OrderSource.HEDGING) && (m_strategy.Settings.GlobalHedgeEnable))
			{
				Dialogs.ChanceForDebugWindow.ShowChanceForBug(Security.ActiveWindow(), $"Manual hedge of {Name} with {m_strategy.GetSuggestedName()} doesn't coordinate with active auto hedge", false, null);
				return null;
			}
			
			if ((source == OrderSource.MANUAL) && (!m_strategy.CanExecuteManualOrders))
			{
				// Only a dialog result of 100 enables manual orders on the strategy and lets the
				// order go ahead. Any other result aborts the order.
				if (Dialogs.ChanceForDebugWindow.ShowChanceForBug(Security.ActiveWindow(),
						$"{m_strategy.GetSuggestedName()} is not enabled for manual orders. How to proceed?", new string[] { "Cancel", "Enable And Proceed" }, 
						null, "Save&Copy Log", "Save&Exit", false, "Enabled i/5 orders") == 100)
				{
					m_strategy.OverrideCanExecuteManualOrders();
				}
				else
				{
					return null;
				}
			}

			var currentQty = qtyAmount;
			var orders = new List<Trade>();
			OpenPosition account = null;
			if ((m_strategy.Settings.AvoidStopAndReverseOrders) && (Symbol != null) && (this.DataFeed != null))
			{
				account = this.DataFeed.GetOpenPositionBySymbol(Symbol);
			}

			// When stop-and-reverse avoidance is on and the order crosses through the open
			// position, it is split into a close and a remainder. For example, an open quantity of
			// 3 and an order of -5 give a close of -3 and a reverse of -2.
			if ((account != null) &&
				(Math.Abs(account.Quantity) > double.Epsilon) &&
				(Math.Sign(account.Quantity) != Math.Sign(currentQty)) &&
				(Math.Abs(currentQty) > Math.Abs(account.Quantity)))
			{
				Trade closeTrade = new OptionTrade(this, -account.Quantity, priceType, price, source);
				Trade reverseTrade = new OptionTrade(this, currentQty + account.Quantity, priceType, price, source);
				closeTrade.SetOrderStatus(OrderStatus.Created, true);
				Trades.AddTrade(closeTrade);
				orders.Add(closeTrade);
				reverseTrade.SetOrderStatus(OrderStatus.Created, true);
				Trades.AddTrade(reverseTrade);
				orders.Add(reverseTrade);
			}
			else
			{
				Trade newTrade = new OptionTrade(this, currentQty, priceType, price, source);
				newTrade.SetOrderStatus(OrderStatus.Created, true);
				Trades.AddTrade(newTrade);
				orders.Add(newTrade);
			}

			// Recalculation happens only when strategy events are enabled. Add events fire
			// afterwards, so listeners see the recalculated values.
			if (m_strategy != null)
			{
				m_strategy.Changed = true;
				if (m_strategy.EventsEnabled)
				{
					Calculate();
				}
			}

			foreach (var order in orders)
			{
				FireOnAddTrade(order);
			}

			return orders;
		}

		/// <summary>
		/// Both factory overloads return a BinaryTradeList bound to this option, the second built
		/// from an existing list.
		/// </summary>
		protected override TradeList GetNewTradeListInstance()
		{
			return new BinaryTradeList(this);
		}

		protected override TradeList GetNewTradeListInstance(TradeList rhs)
		{
			return new BinaryTradeList(this, rhs);
		}

		protected override Trade CreateTradeFromOrderStatusNotification(SingleRealMarketOrder order)
		{
			return new OptionTrade(this, order);
		}
		#endregion

		#region Payoffs
		/// <summary>
		/// Gets total price an option could obtain for specific underlying price at payoff analysis date
		/// at the time option is available for trade
		/// </summary>
		public override double GetPayoffAt(double xPrice, DateTime analysisDate,
			double referencePrice, bool showDividends = true,
			TradeSelection selection = TradeSelection.ALL)
		{
			// A disposed option contributes no payoff.
			if (IsDisposed) return 0.0;

			try
            {
			    double quantity = 0.0, avgPrice = 0.0,
			        ptValue = 0.0, yearsToExpiry = 0.0, finalPrice = 0.0;

			    switch (selection)
			    {
			        case TradeSelection.ALL:
			            quantity = Quantity;
			            avgPrice = AverageLoadPrice;
			            break;
			        case TradeSelection.PAPER_TRADING:
			            quantity = PaperTradingQuantity;
			            avgPrice = PaperTradingAverageLoadPrice;
			            break;
			        case TradeSelection.REAL_MARKET:
			            quantity = RealMarketQuantity;
			            avgPrice = RealMarketAverageLoadPrice;
			            break;
			        default:
			            quantity = Quantity;
			            avgPrice = AverageLoadPrice;
			            break;
			    }

			    // ptValue turns a per-unit price into a position amount. A zero quantity or an
			    // unset analysis date returns 0.
			    ptValue = quantity * PointValue * LotSize;
			    if (Resources.Security.IsEqual(quantity, 0.0))
			    {
			        return 0.0;
			    }

			    if (analysisDate == DateTime.MinValue)
			    {
			        return 0.0;
			    }

			    yearsToExpiry = WhatIfPlan.GetYearsToExpiry(m_expiryDate, analysisDate);
			    // With at least half a day left, the payoff is priced by a disposable copy of the
			    // calculator, so the live calculator's inputs stay unchanged. Calculation stays
			    // off while the date, volatility and underlying price are set, and is switched
			    // back on before Price is read.
			    if (yearsToExpiry >= 0.5 / 365.0)
			    {
			        using (var option = CreateOptionCalcCopy() as FXOptionCalcBlackScholesCallFendetix)
			        {
			            option.CalcEnabled = false;
			            option.AnalysisDate = analysisDate;
			            var volatility = PayoffRecalculateVolatility(referencePrice);
			            // A non-positive recalculated volatility falls back to the underlying's
			            // historical volatility. Without an underlying the payoff is 0.
			            if (volatility < double.Epsilon)
			            {
			                if (m_underlying != null)
			                {
			                    volatility = m_underlying.HistoricalVolatility;
			                }
			                else return 0.0;
			            }

			            option.Volatility = volatility;
			            option.UnderlyingPrice = xPrice;
			            option.CalcEnabled = true;
			            // The double negation adds the copy's model price back: result
			            // = (Price - avgPrice) * ptValue.
			            finalPrice = -avgPrice * ptValue - -option.Price * ptValue;
			            return finalPrice;
			        }
			    }

			    // Under half a day to expiry, or past it, the intrinsic payoff is used instead of the
			    // model. It is measured in coin, hence the division by xPrice.
			    finalPrice = -avgPrice * ptValue;

			    lock (m_calculatorLock)
			    {
			        if ((m_calculator != null) && (xPrice > m_calculator.Strike))
			        {
			            finalPrice -= ((m_calculator.Strike - xPrice) * ptValue / xPrice);
			        }
			    }

			    return finalPrice;
			}
			catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
            }

            return 0;
		}

		/// <summary>
		/// Adds the in-the-money call payoff in coin to each of numSteps prices, starting at x and
		/// rising by step. For example a strike of 100, x of 120 and a multiplier of 2 add 20 * 2 /
		/// 120 ≈ 0.333. A null or too-short buffer is left untouched.
		/// </summary>
		protected override void GetAtExpiryPayoffArray_WithoutRealized(ref double[] dstBuffer, int numSteps, double x, double step, double pm, double multiplier)
		{
			if (dstBuffer == null) return;
			if (dstBuffer.Length < numSteps) return;

			double strike = 0.0;
			lock (m_calculatorLock)
			{
				// Without a calculator the strike is taken as 0.
				strike = m_calculator != null ? m_calculator.Strike : 0.0;
			}
			for (int i=0;i<numSteps;++i)
			{
				if (x > strike)
				{
					dstBuffer[i] -= (strike - x) * multiplier / x;
				}
				x += step;
			}
		}
		#endregion

		#region Post operations
		/// <summary>
		/// Serialization passes a fixed integer tag to SaveBinaryWriter.
		/// </summary>
		internal override void WriteBinaryState(BinaryWriter writer)
		{
			SaveBinaryWriter(writer, 355151084);
		}
		#endregion

	}
}
