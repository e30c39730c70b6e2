/*
 * Prices a European put on an explicit finite-difference grid and fills the Greeks from
 * closed-form Black-Scholes put partials. Price and Greeks share one dividend-adjusted underlying.
 * The constructors fix European, put and finite difference, CreateCopy uses the copy constructor,
 * and SaveBinaryWriter passes this class's constant to the base writer.
 */
using calneVo;
using renlaVel;
using veltaNix;
using DataFeed;
using System;
using System.IO;

namespace elbeRen
{
	public class OptionCalcFiniteDiffEuropeanPut : OptionCalc
	{
		/// <summary>
		/// Passed with bw to the base writer; each class in these files has a different one.
		/// </summary>
		internal const int MAGIC_NUMBER = 934031611;

		public OptionCalcFiniteDiffEuropeanPut() :
			base()
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.PUT;
			m_method = OptionCalcMethod.FINITEDIFF;
			m_futureOption = false;
		}

		public OptionCalcFiniteDiffEuropeanPut(OptionCalcFiniteDiffEuropeanPut rhs) :
			base(rhs)
		{
			// Restating the kind after base(rhs) keeps the copy a European put.
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.PUT;
			m_method = OptionCalcMethod.FINITEDIFF;
			m_futureOption = false;
		}

		public override OptionCalc CreateCopy()
		{
			return new OptionCalcFiniteDiffEuropeanPut(this);
		}

		public override double GetPayoffAtExpiry(double underlyingPrice)
		{
			return Math.Max(Strike - underlyingPrice, 0.0);
		}

		protected override bool CalculateMethod()
		{
			double underlyingWithStaticDiscreteDividends;

			double delta = 0; double gamma = 0; double theta = 0; double vega = 0; double rho = 0;

			// A non-empty dividend schedule overrides this with its Payoff, so
			// m_theoreticalDividends applies only without one.
			underlyingWithStaticDiscreteDividends = m_underlyingPrice - m_theoreticalDividends;

			if (m_dividends != null && m_dividends.Items.Count > 0)
				underlyingWithStaticDiscreteDividends = m_dividends.Payoff(underlyingPrice: m_underlyingPrice, analysisDate: m_analysisDate, expiryDate: m_expiryDate, discountFactor: m_LLRiskFreeRate);

			// Volatility arrives in percent and is passed as a fraction; the grid's two step
			// counts are each a third of CALC_STEPS.
			Price = Option_price_put_european_finite_diff_explicit(underlyingWithStaticDiscreteDividends, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, CALC_STEPS(m_numSteps) / 3, CALC_STEPS(m_numSteps) / 3);

			OptionCalc.Option_price_partials_put_black_scholes(underlyingWithStaticDiscreteDividends, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, out delta, out gamma, out theta, out vega, out rho);

			// Per-point vega and rho and per-day theta: rho 40 becomes 0.4.
			Delta = delta;
			Gamma = gamma;
			Vega = vega / 100.0;
			Theta = theta / 365.0;
			Rho = rho / 100.0;

			return false;
		}
		
		internal override void SaveBinaryWriter(BinaryWriter bw)
		{
			SaveBinaryWriter(bw, MAGIC_NUMBER);
		}
	}
}
