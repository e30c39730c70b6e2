/*
 * Prices an American put on a future with a futures binomial tree, and gets the Greeks from the
 * stock American put binomial partials run with a zero rate. Price and Greeks share the
 * dividend-adjusted underlying and the full CALC_STEPS count. The constructors mark the kind as
 * American, put, binomial and future option, and CreateCopy clones through the copy constructor.
 */
using calneVo;
using renlaVel;
using veltaNix;
using DataFeed;
using System;
using System.IO;

namespace elbeRen
{
	public class OptionCalcFutureBinomialPut : OptionCalc
	{
		/// <summary>
		/// Passed to the base writer; no other class in these files shares it.
		/// </summary>
		internal const int MAGIC_NUMBER = 201870824;

		public OptionCalcFutureBinomialPut() :
			base()
		{
			m_class = OptionClass.AMERICAN;
			m_series = OptionSeries.PUT;
			m_method = OptionCalcMethod.BINOMIAL;
			m_futureOption = true;
		}

		public OptionCalcFutureBinomialPut(OptionCalcFutureBinomialPut rhs) :
			base(rhs)
		{
			// Restated after base(rhs) so the copy remains a futures put.
			m_class = OptionClass.AMERICAN;
			m_series = OptionSeries.PUT;
			m_method = OptionCalcMethod.BINOMIAL;
			m_futureOption = true;
		}

		public override OptionCalc CreateCopy()
		{
			return new OptionCalcFutureBinomialPut(this);
		}

		public override double GetPayoffAtExpiry(double underlyingPrice)
		{
			return Math.Max(Strike - underlyingPrice, 0.0);
		}

		protected override bool CalculateMethod()
		{
			double underlyingWithStaticDiscreteDividends;

			double delta = 0; double gamma = 0; double theta = 0; double vega = 0; double rho = 0;

			// This is replaced by the dividend schedule's Payoff whenever that schedule has items.
			underlyingWithStaticDiscreteDividends = m_underlyingPrice - m_theoreticalDividends;

			if (m_dividends != null && m_dividends.Items.Count > 0)
				underlyingWithStaticDiscreteDividends = m_dividends.Payoff(underlyingPrice: m_underlyingPrice, analysisDate: m_analysisDate, expiryDate: m_expiryDate, discountFactor: m_LLRiskFreeRate);

			// The percent volatility is divided by 100 before pricing.
			Price = Futures_option_price_put_american_binomial(underlyingWithStaticDiscreteDividends, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, CALC_STEPS(m_numSteps));

			// Zero is passed as the rate, unlike the pricing call above.
			OptionCalc.Option_price_partials_american_put_binomial(underlyingWithStaticDiscreteDividends, m_strike, 0, Volatility / 100.0, m_yearsToExpiry, CALC_STEPS(m_numSteps), out delta, out gamma, out theta, out vega, out rho);

			// Scaled to per-point vega and rho and per-day theta: theta -18.25 becomes -0.05.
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
