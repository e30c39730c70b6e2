/*
 * Extends an FX put with two implied-volatility solvers and a few static helpers. Both solvers
 * work on a disposable copy of the option calculator from CreateOptionCalcCopy and search for the
 * volatility that matches a target price. When a historical or current volatility is known, the
 * search is bracketed at 0.33 to 3 times that value. On success they copy the solved volatility
 * into the shared m_calculator under m_calculatorLock. The overload with an average price also
 * prices at a given analysis date and can step the volatility upward when the solved value is
 * small.
 */
using System;
using System.Collections.Generic;
using elbeRen;
using galdaLio.Analysis;
using galdaLio.Hedging;
using galdaLio.Resources;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using DataFeed;
using Loader;
using System.Windows.Forms;

namespace galdaLio.Options.FX
{
    public abstract partial class FXOptionPutBarrier : FXOptionPut
    {
        /// <summary>
        /// Constructor
        /// </summary>
		internal FXOptionPutBarrier()
        {
        }

        /// <summary>
        /// Constructor with datafeed and symbols parameters
        /// </summary>
        /// <param name="feed">Datafeed</param>
        /// <param name="symbol">Symbol</param>
		internal FXOptionPutBarrier(IDataFeed feed, SymbolSelection symbol) : base(feed, symbol)
        {
        }

        /// <summary>
        /// Constructor with put option series parameter
        /// </summary>
        /// <param name="other">Put option series parameter</param>
		internal FXOptionPutBarrier(FXOptionPutBarrier other) : base(other)
        {
        }

		/// <summary>
		/// Get implied volatility from last price
		/// </summary>
		/// <returns>Implied volatility</returns>
		protected override double GetVolatility()
		{
			// If the copy is not an OptionCalc, control skips to the final return of 0.0;
			// otherwise the using block disposes the copy on every return inside it.
			if (CreateOptionCalcCopy() is OptionCalc optionCalc)
			using ((IDisposable)optionCalc)
			{
				double price = GetProfitLossPrice();
				// A zero or negative price cannot be inverted, so the copy's current volatility is
				// returned unchanged.
				if (price < double.Epsilon)
				{
					return optionCalc.Volatility;
				}

				double num;

				// Example bracket: a historical volatility of 30 gives bounds 9.9 to 90, with 30
				// as the starting value.
				if (m_underlying != null && m_underlying.HistoricalVolatility > double.Epsilon)
				{
					double lowerBound = m_underlying.HistoricalVolatility * 0.33;
					double upperBound = m_underlying.HistoricalVolatility * 3.0;
					num = OptionFutureBinomialCall.ComputeVolatility(optionCalc, price, true, PriceDecimalDigits, lowerBound, upperBound, m_underlying.HistoricalVolatility, 998, 1001);
					// m_calculator is shared state, so it is updated under the lock and from the
					// copy, leaving the calculator itself untouched during the search.
					lock (m_calculatorLock)
					{
						m_calculator.Volatility = optionCalc.Volatility;
					}

					return num;
				}

				// Bounds stay NaN when no estimate qualifies, and are passed on as NaN.
				double lowerBound2 = double.NaN;
				double upperBound2 = double.NaN;
				// A historical volatility of exactly 20.0 is not used as a bracket.
				if (Underlying.HistoricalVolatility > double.Epsilon && Math.Abs(Underlying.HistoricalVolatility - 20.0) > double.Epsilon)
				{
					lowerBound2 = Underlying.HistoricalVolatility * 0.33;
					upperBound2 = Underlying.HistoricalVolatility * 3.0;
				}

				// A positive Volatility overrides any bracket taken from the historical value,
				// because it is assigned afterwards.
				if (Volatility > double.Epsilon)
				{
					lowerBound2 = Volatility * 0.33;
					upperBound2 = Volatility * 3.0;
				}

				num = optionCalc.CalculateVolatility(price, true, PriceDecimalDigits, lowerBound2, upperBound2, double.NaN);
				lock (m_calculatorLock)
				{
					m_calculator.Volatility = optionCalc.Volatility;
				}

				return num;
			}

			return 0.0;
		}

		/// <summary>
		/// Get implied volatility from average price
		/// </summary>
		/// <param name="avgPrice">Average Price</param>
		/// <param name="res">Calculated implied volatility (output)</param>
		/// <param name="analysisDate">Date of analysis</param>
		/// <returns>True when the volatility has been calculated</returns>
		public override bool GetVolatility(out double res, double avgPrice, DateTime analysisDate)
        {
			// res is set before any early exit so the out value is always defined.
			res = 0.0;
			object obj4 = CreateOptionCalcCopy();

			// The finally block disposes the copy on every exit path, including the early returns.
			try
			{
				OptionCalc optionCalc = obj4 as OptionCalc;
				if (optionCalc == null)
				{
					return false;
				}

				FXOptionCallWindowBarrierUpIn.SetCalcEnabled(optionCalc, false, '\u0314', 809);
				FXOptionDoubleTouchWindow.SetAnalysisDate(optionCalc, analysisDate, 746, 740);

				// With no usable average price, m_zeroed chooses between 0 and the copy's
				// volatility; both cases report false.
				if (avgPrice < double.Epsilon)
				{
					if (m_zeroed)
					{
						res = 0.0;
						return false;
					}

					res = optionCalc.Volatility;
					return false;
				}

				double lowerBound = double.NaN;
				double upperBound = double.NaN;
				double startValue = double.NaN;
				if (m_underlying != null)
				{
					ChainSelection.SetUnderlyingPrice(optionCalc, m_underlying.GetNetPrice(analysisDate, TradingClass, ExpiryDate, m_underlying.Last), 769, 881);
					if (m_underlying.HistoricalVolatility > double.Epsilon)
					{
						startValue = m_underlying.HistoricalVolatility;
						lowerBound = startValue * 0.33;
						upperBound = startValue * 3.0;
					}
				}

				// Rounding precision follows the minimum tick at the average price, not
				// PriceDecimalDigits.
				int decimalDigits = GetDecimalDigits(GetMinTick(avgPrice));
				FXOptionCallWindowBarrierUpIn.SetCalcEnabled(optionCalc, true, '\u02DE', 739);
				res = OptionFutureBinomialCall.ComputeVolatility(optionCalc, avgPrice, true, decimalDigits, lowerBound, upperBound, startValue, 30, 17);

				// For a small solved value, volatility is raised in 0.1 steps until the copy's
				// price reaches the tick-rounded intrinsic value plus half a tick, capped at 1000.
				// Example: intrinsic 1.234 with tick 0.01 rounds to 1.23, so the target is 1.235.
				if (res <= 0.2
					&& GreeksSnapshot.SymbolSelectionsEqual(m_symbol, null, 1023, 946)
					&& WarrantPut.CalculateOptionValue(optionCalc, 585, 595) > double.Epsilon
					&& WhatIfPlanItem.GetIntrinsicValue(optionCalc, 621, '\u0206') > double.Epsilon)
				{
					double intrinsic = WhatIfPlanItem.GetIntrinsicValue(optionCalc, 216, '\u00B3');
					double tick = UnderlyingFutureFendetixCrypto.GetMinTickSize(m_symbol, intrinsic, 788, '\u033B');
					intrinsic = AssemblyResolver.RoundToTick(intrinsic, tick, '\u0277', 561);
					double half2 = intrinsic + tick / 2.0;

					while (optionCalc.Price < half2 && optionCalc.Volatility < 1000.0)
					{
						optionCalc.Volatility = optionCalc.Volatility + 0.1;
					}

					if (optionCalc.Price >= half2)
					{
						// res becomes one step below the first volatility reaching the target; if
						// the cap stops the loop first, res keeps the solver's value.
						res = optionCalc.Volatility - 0.1;
					}
				}

				// After the step loop the copy's volatility, which is what gets stored here, can
				// differ from res.
				lock (m_calculatorLock)
				{
					m_calculator.Volatility = optionCalc.Volatility;
				}

				return true;
			}
			finally
			{
				if (obj4 is OptionCalc)
				{
					((IDisposable)obj4).Dispose();
				}
			}
        }

		internal static void ShowControl<T>(T o, char delimiter, short add) where T : Control
		{
			o.Show();
		}

		internal static string ResolveFeedName(char value, short add)
		{
			IEnumerable<char> feeds = DataManager.GetConnectedDataFeeds();
			return feeds as string;
		}

		internal static DateTime[] GetDateArray<T>(T o, int row, char delimiter, short add) where T : BarSerieInterface
		{
			object result = o.GetDateAsArray(row);
			return (DateTime[])result;
		}

		internal static double GetZomma<T>(T o, int row, short add) where T : AnalysisPointData
		{
			return o.Zomma;
		}

		/// <summary>
		/// Holds one captured plan state; the constructor sets nothing, so callers fill all three
		/// fields.
		/// </summary>
		internal sealed class PlanSnapshot
		{
			internal DateTime Timestamp;
			internal WhatIfPlanConditions Conditions;
			internal List<WhatIfPlanElement> Elements;

			internal PlanSnapshot()
			{
			}
		}
	}
}
