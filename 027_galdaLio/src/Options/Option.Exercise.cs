/*
 * Members of Option that price the option in theory and manage its pricing calculator.
 * GetTheoreticalQuotation prices a copy of the calculator at the underlying's last price and a
 * volatility, then writes the results into the shared theoreticalQuote object. ChangeMethod
 * replaces m_calculator with a newly built calculator that takes over the old one's settings. Both
 * methods hold m_calculatorLock while they use m_calculator. Zero sets m_zeroed, and while it
 * stays set GetTheoreticalQuotation returns a cleared quote.
 */
using renlaVel;
using elbeRen;
using galdaLio.Underlyings;
using beeTheoreticals;
using DataFeed;
using System;

namespace galdaLio.Options
{
	public partial class Option : Security
	{
		#region Members

		/// <summary>
		/// Returns the same theoreticalQuote instance on each call, so callers see its values
		/// overwritten; returns null when no quote object exists. A NaN realMarketVolatility is
		/// replaced by the option's own volatility for the calculator's expiry.
		/// </summary>
		public virtual TheoreticalQuotation GetTheoreticalQuotation(double realMarketVolatility)
		{
			if (theoreticalQuote == null)
			{
				return null;
			}

			lock (m_calculatorLock)
			{
				if (m_calculator == null)
				{
					return theoreticalQuote;
				}

				// During what-if analysis the current quote is returned unchanged unless the
				// calculator's expiry time is exactly 23:59:59.
				if (m_whatIfAnalysis)
				{
					if (m_calculator.ExpiryDate.Hour != 23 || m_calculator.ExpiryDate.Minute != 59 || m_calculator.ExpiryDate.Second != 59)
					{
						return theoreticalQuote;
					}
				}
			}

			// The quote is cleared before the underlying and zeroed checks, so those cases return
			// an empty quote rather than old values.
			theoreticalQuote.Clear();

			if (m_underlying == null || m_zeroed)
			{
				return theoreticalQuote;
			}

			// The price is computed on a copy, so changing the underlying price and volatility
			// leaves m_calculator's inputs as they were.
			using (var calc = CreateOptionCalcCopy())
			{
				if (calc is OptionCalc)
				{
					calc.CalcEnabled = false;
					calc.UnderlyingPrice = m_underlying.Last;

					if (double.IsNaN(realMarketVolatility))
					{
						realMarketVolatility = GetVolatilityPercent(calc.ExpiryDate);
					}

					calc.Volatility = realMarketVolatility;
					calc.CalcEnabled = true;

					double price = calc.Price;

					if (m_symbol != null)
					{
						price = m_symbol.RoundTick(price);
					}

					// Prices still below 5e-05 after tick rounding are reported as 0; for example,
					// 0.00003 becomes 0.
					if (price < 5e-05)
					{
						price = 0;
					}

					theoreticalQuote.Price = price;
					theoreticalQuote.Delta = calc.Delta;
					theoreticalQuote.Gamma = calc.Gamma;
					theoreticalQuote.Theta = calc.Theta;
					theoreticalQuote.Vega = calc.Vega;
					theoreticalQuote.Rho = calc.Rho;
					theoreticalQuote.ImplVolatility = realMarketVolatility;
					theoreticalQuote.TimeValue = calc.TimeValue;
				}
			}

			return theoreticalQuote;
		}

		public virtual void ChangeMethod(OptionClass optclass, OptionCalcMethod optmethod)
		{
			OptionCalc newCalc = null;

			lock (m_calculatorLock)
			{
				newCalc = FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(optclass, m_calculator.Series, optmethod, 0, 0);
				if (newCalc != null)
				{
					newCalc.CalcEnabled = false;
					newCalc.ExpiryDate = m_calculator.ExpiryDate;
					newCalc.AnalysisDate = m_calculator.AnalysisDate;
					newCalc.Strike = m_calculator.Strike;
					newCalc.Price = m_calculator.Price;
					newCalc.Dividends = m_calculator.Dividends != null ? new Dividends(m_calculator.Dividends) : null;
					newCalc.NumSteps = m_calculator.NumSteps;
					newCalc.UpperBarrier = m_calculator.UpperBarrier;
					newCalc.TheoreticalDividends = m_calculator.TheoreticalDividends;
					newCalc.UnderlyingPrice = m_calculator.UnderlyingPrice;
					newCalc.Volatility = m_calculator.Volatility;
					newCalc.CalcEnabled = true;

					// The new calculator keeps the old one's enabled state: it is enabled first,
					// then disabled again if the old calculator was disabled.
					if (!m_calculator.CalcEnabled)
					{
						newCalc.CalcEnabled = false;
					}

					// The handler is detached from the old calculator and attached to the new one,
					// so this option listens to one calculator at a time.
					if (m_calculator != null)
					{
						m_calculator.OnExoticAliveChanged -= new EventHandler(OnExoticAliveChangedHandler);
						m_calculator.Dispose();
					}

					m_calculator = null;
					m_calculator = newCalc;
					m_calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
				}
			}
		}

		public virtual void Exercise(double exerciseQuantity, galdaLio.Trades.OrderSource source = galdaLio.Trades.OrderSource.EXERCISE)
		{

		}

		public virtual void FlagAsExercised(double exercisedQuantity, galdaLio.Trades.OrderSource source = galdaLio.Trades.OrderSource.EXERCISE)
		{

		}

		/// <summary>
		/// Sets every quote to zero. When immediateRealTimeRestore is true and a symbol exists, a
		/// cached snapshot tick is processed again if there is one. Otherwise bid and ask are set
		/// to a model price from the underlying's volatility, and m_zeroed is cleared.
		/// </summary>
		public virtual void Zero(bool immediateRealTimeRestore = false)
		{
			m_zeroed = true;

			Bid = Ask = Last = 0;

			if (immediateRealTimeRestore)
			{
				if (m_symbol != null)
				{
					object s = global::DataFeed.TickCache.GetCurrentSnapshot(m_symbol);

					if (s is Tick)
					{
						OnNewQuoteProcessing((Tick)s);
						return;
					}
					else
					{
						if (m_underlying != null)
						{
							var vol = m_underlying.GetOptionVolatility(Series, TradingClass, ExpiryDate, DateTime.Now, Strike);

							using (var calc = CreateOptionCalcCopy())
							{
								calc.Volatility = vol;

								base.Bid = calc.Price;
								base.Ask = calc.Price;

								earlyExerciseFlagged = true;
								bawState.IsExotic = true;

								m_zeroed = false;
							}
						}
					}
				}
			}
		}

		/// <returns>Una copia profonda del calculator totalmente indipendente, per poter modificare le impostazioni di calcolo o calcolare
		/// i risultati al di fuori dell'analisi senza influenzare l'analisi corrente.</returns>
		public virtual OptionCalc GetCalcObjectCopy()
		{
			return CreateOptionCalcCopy();
		}

		/// <summary>
		/// Returns true only when the expiry is a real date (not MinValue, MaxValue or in 1970),
		/// lies strictly before analysisDate, and the quantity is nonzero; for example, an expiry
		/// of yesterday with quantity 10 gives true.
		/// </summary>
		public virtual bool CanChangeSettlement(DateTime analysisDate)
		{
			if (ExpiryDate == DateTime.MinValue)
			{
				return false;
			}

			if (ExpiryDate == DateTime.MaxValue)
			{
				return false;
			}

			if (ExpiryDate.Year == 1970)
			{
				return false;
			}

			if (ExpiryDate >= analysisDate)
			{
				return false;
			}

			if (Quantity == 0)
			{
				return false;
			}

			return true;
		}

		public override void Calculate()
		{
			// Reuses the date of the last calculation, falling back to now.
			DateTime analysisDate = m_lastCalcAnalysisDate;

			// MinValue means no calculation date has been recorded yet.
			if (analysisDate == DateTime.MinValue)
			{
				analysisDate = DateTime.Now;
			}

			Calculate(analysisDate, false);
		}
		#endregion
	}
}
