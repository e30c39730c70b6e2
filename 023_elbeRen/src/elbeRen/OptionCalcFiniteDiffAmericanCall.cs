/*
 * Prices an American call with an explicit finite-difference grid and takes its Greeks from a
 * binomial tree, writing both to the OptionCalc base properties. Both constructors fix the option
 * kind and CreateCopy clones through the copy constructor. CalculateMethod reads the base fields
 * for spot, strike, rate, volatility, expiry and dividends, so those must be set before it runs.
 */
using calneVo;
using renlaVel;
using veltaNix;
using DataFeed;
using System;
using System.IO;

namespace elbeRen
{
	public class OptionCalcFiniteDiffAmericanCall : OptionCalc
	{
		/// <summary>
		/// Passed with the writer to the base SaveBinaryWriter; every class in these files uses a
		/// different value.
		/// </summary>
		internal const int MAGIC_NUMBER = 496800637;

		public OptionCalcFiniteDiffAmericanCall() :
			base()
		{
			m_class = OptionClass.AMERICAN;
			m_series = OptionSeries.CALL;
			m_method = OptionCalcMethod.FINITEDIFF;
			m_futureOption = false;
		}

		public OptionCalcFiniteDiffAmericanCall(OptionCalcFiniteDiffAmericanCall rhs) :
			base(rhs)
		{
			// The kind fields are set again after base(rhs), so the copy keeps this class's kind
			// whatever the base copied.
			m_class = OptionClass.AMERICAN;
			m_series = OptionSeries.CALL;
			m_method = OptionCalcMethod.FINITEDIFF;
			m_futureOption = false;
		}

		public override OptionCalc CreateCopy()
		{
			return new OptionCalcFiniteDiffAmericanCall(this);
		}

		public override double GetPayoffAtExpiry(double underlyingPrice)
		{
			return Math.Max(underlyingPrice - Strike, 0.0);
		}

		protected override bool CalculateMethod()
		{
			double underlyingWithStaticDiscreteDividends;

			double delta = 0; double gamma = 0; double theta = 0; double vega = 0; double rho = 0;

			// Spot minus m_theoreticalDividends is the default; a non-empty dividend schedule
			// replaces it entirely with its Payoff result.
			underlyingWithStaticDiscreteDividends = m_underlyingPrice - m_theoreticalDividends;

			if (m_dividends != null && m_dividends.Items.Count > 0)
				underlyingWithStaticDiscreteDividends = m_dividends.Payoff(underlyingPrice: m_underlyingPrice, analysisDate: m_analysisDate, expiryDate: m_expiryDate, discountFactor: m_LLRiskFreeRate);

			// Volatility is held in percent, so 25 becomes 0.25; each of the grid's two step
			// counts gets a third of CALC_STEPS.
			Price = Option_price_call_american_finite_diff_explicit(underlyingWithStaticDiscreteDividends, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, CALC_STEPS(m_numSteps) / 3, CALC_STEPS(m_numSteps) / 3);

			OptionCalc.Option_price_partials_american_call_binomial(m_underlyingPrice, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, CALC_STEPS(m_numSteps), out delta, out gamma, out theta, out vega, out rho);

			// The Greeks are rescaled per volatility point, per calendar day and per rate point: a
			// yearly theta of -36.5 becomes -0.1.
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
