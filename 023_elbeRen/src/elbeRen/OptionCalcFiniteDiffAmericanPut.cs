/*
 * Prices an American put with an explicit finite-difference grid, while Delta, Gamma, Vega, Theta
 * and Rho come from binomial put partials. The constructors pin the kind to American, put and
 * finite difference, and CreateCopy clones through the copy constructor. Calculation depends on
 * the base fields being filled first, and SaveBinaryWriter tags the output with this class's
 * constant.
 */
using calneVo;
using renlaVel;
using veltaNix;
using DataFeed;
using System;
using System.IO;

namespace elbeRen
{
	public partial class OptionCalcFiniteDiffAmericanPut : OptionCalc
	{
		/// <summary>
		/// Handed to the base writer with bw; changing it changes what this class writes.
		/// </summary>
		internal const int MAGIC_NUMBER = 227754970;

		public OptionCalcFiniteDiffAmericanPut() :
			base()
		{
			m_class = OptionClass.AMERICAN;
			m_series = OptionSeries.PUT;
			m_method = OptionCalcMethod.FINITEDIFF;
			m_futureOption = false;
		}

		public OptionCalcFiniteDiffAmericanPut(OptionCalcFiniteDiffAmericanPut rhs) :
			base(rhs)
		{
			// Reassigning the kind after base(rhs) keeps the copy an American put.
			m_class = OptionClass.AMERICAN;
			m_series = OptionSeries.PUT;
			m_method = OptionCalcMethod.FINITEDIFF;
			m_futureOption = false;
		}

		public override OptionCalc CreateCopy()
		{
			return new OptionCalcFiniteDiffAmericanPut(this);
		}

		public override double GetPayoffAtExpiry(double underlyingPrice)
		{
			return Math.Max(Strike - underlyingPrice, 0.0);
		}

		protected override bool CalculateMethod()
		{
			double underlyingWithStaticDiscreteDividends;

			double delta = 0; double gamma = 0; double theta = 0; double vega = 0; double rho = 0;

			// A non-empty dividend list overrides this subtraction, so m_theoreticalDividends
			// counts only when the list is null or empty.
			underlyingWithStaticDiscreteDividends = m_underlyingPrice - m_theoreticalDividends;

			if (m_dividends != null && m_dividends.Items.Count > 0)
				underlyingWithStaticDiscreteDividends = m_dividends.Payoff(underlyingPrice: m_underlyingPrice, analysisDate: m_analysisDate, expiryDate: m_expiryDate, discountFactor: m_LLRiskFreeRate);

			// The grid's two step counts are each CALC_STEPS(m_numSteps) divided by 3; volatility
			// goes in as a fraction, e.g. 30 becomes 0.3.
			Price = Option_price_put_american_finite_diff_explicit(underlyingWithStaticDiscreteDividends, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, CALC_STEPS(m_numSteps) / 3, CALC_STEPS(m_numSteps) / 3);

			OptionCalc.Option_price_partials_american_put_binomial(m_underlyingPrice, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, CALC_STEPS(m_numSteps), out delta, out gamma, out theta, out vega, out rho);

			// Vega and rho are divided by 100 and theta by 365: vega 12 becomes 0.12 per
			// volatility point.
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
