/*
 * Prices a European call on an explicit finite-difference grid and takes its Greeks from
 * closed-form Black-Scholes partials. Both feed from the same dividend-adjusted underlying. The
 * constructors fix the kind to European, call and finite difference, CreateCopy returns a copy
 * built from this instance, and SaveBinaryWriter hands the base writer this class's constant.
 */
using calneVo;
using renlaVel;
using veltaNix;
using DataFeed;
using System;
using System.IO;

namespace elbeRen
{
	public class OptionCalcFiniteDiffEuropeanCall : OptionCalc
	{
		/// <summary>
		/// Given to the base SaveBinaryWriter; its value differs from every other class here.
		/// </summary>
		internal const int MAGIC_NUMBER = 591487392;

		public OptionCalcFiniteDiffEuropeanCall() :
			base()
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.CALL;
			m_method = OptionCalcMethod.FINITEDIFF;
			m_futureOption = false;
		}

		public OptionCalcFiniteDiffEuropeanCall(OptionCalcFiniteDiffEuropeanCall rhs) :
			base(rhs)
		{
			// Set after base(rhs) so the copy stays a European call whatever the base copied.
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.CALL;
			m_method = OptionCalcMethod.FINITEDIFF;
			m_futureOption = false;
		}

		public override OptionCalc CreateCopy()
		{
			return new OptionCalcFiniteDiffEuropeanCall(this);
		}

		public override double GetPayoffAtExpiry(double underlyingPrice)
		{
			return Math.Max(underlyingPrice - Strike, 0.0);
		}

		protected override bool CalculateMethod()
		{
			double underlyingWithStaticDiscreteDividends;

			double delta = 0; double gamma = 0; double theta = 0; double vega = 0; double rho = 0;

			// With a non-empty dividend schedule its Payoff result replaces this value, and
			// m_theoreticalDividends is then not used.
			underlyingWithStaticDiscreteDividends = m_underlyingPrice - m_theoreticalDividends;

			if (m_dividends != null && m_dividends.Items.Count > 0)
				underlyingWithStaticDiscreteDividends = m_dividends.Payoff(underlyingPrice: m_underlyingPrice, analysisDate: m_analysisDate, expiryDate: m_expiryDate, discountFactor: m_LLRiskFreeRate);

			// Volatility in percent is turned into a fraction; a third of CALC_STEPS sets each
			// grid dimension.
			Price = Option_price_call_european_finite_diff_explicit(underlyingWithStaticDiscreteDividends, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, CALC_STEPS(m_numSteps) / 3, CALC_STEPS(m_numSteps) / 3);

			// The Greeks use the Black-Scholes formulas rather than the grid, fed the same
			// adjusted underlying as the price.
			OptionCalc.Option_price_partials_call_black_scholes(underlyingWithStaticDiscreteDividends, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, out delta, out gamma, out theta, out vega, out rho);

			// Rescaled values: vega 15 becomes 0.15 per point, yearly theta -73 becomes -0.2 per
			// day.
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
