/*
 * Prices an American-style option on a future with a binomial tree and takes its Greeks from the
 * stock American call binomial partials. Both use the dividend-adjusted underlying, but the
 * partials are given a zero rate while the price uses m_LLRiskFreeRate. The constructors mark it
 * American, call, binomial and a future option, and CreateCopy clones through the copy
 * constructor.
 */
using calneVo;
using renlaVel;
using veltaNix;
using DataFeed;
using System;
using System.IO;

namespace elbeRen
{
	public partial class OptionCalcFutureBinomialCall : OptionCalc
	{
		/// <summary>
		/// Sent to the base SaveBinaryWriter with the writer; distinct from every other class here.
		/// </summary>
		internal const int MAGIC_NUMBER = 492209744;

		public OptionCalcFutureBinomialCall() :
			base()
		{
			m_class = OptionClass.AMERICAN;
			m_series = OptionSeries.CALL;
			m_method = OptionCalcMethod.BINOMIAL;
			m_futureOption = true;
		}

		public OptionCalcFutureBinomialCall(OptionCalcFutureBinomialCall rhs) :
			base(rhs)
		{
			// Set after base(rhs), so the copy keeps m_futureOption true and the call kind.
			m_class = OptionClass.AMERICAN;
			m_series = OptionSeries.CALL;
			m_method = OptionCalcMethod.BINOMIAL;
			m_futureOption = true;
		}

		public override OptionCalc CreateCopy()
		{
			return new OptionCalcFutureBinomialCall(this);
		}

		public override double GetPayoffAtExpiry(double underlyingPrice)
		{
			return Math.Max(underlyingPrice - Strike, 0.0);
		}

		protected override bool CalculateMethod()
		{
			double underlyingWithStaticDiscreteDividends;

			double delta = 0; double gamma = 0; double theta = 0; double vega = 0; double rho = 0;

			// A non-empty dividend list replaces this result with its Payoff value.
			underlyingWithStaticDiscreteDividends = m_underlyingPrice - m_theoreticalDividends;

			if (m_dividends != null && m_dividends.Items.Count > 0)
				underlyingWithStaticDiscreteDividends = m_dividends.Payoff(underlyingPrice: m_underlyingPrice, analysisDate: m_analysisDate, expiryDate: m_expiryDate, discountFactor: m_LLRiskFreeRate);

			// Volatility goes from percent to a fraction (20 to 0.2); the tree uses the full
			// CALC_STEPS count.
			Price = Futures_option_price_call_american_binomial(underlyingWithStaticDiscreteDividends, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, CALC_STEPS(m_numSteps));

			// The rate argument here is 0, not m_LLRiskFreeRate.
			OptionCalc.Option_price_partials_american_call_binomial(underlyingWithStaticDiscreteDividends, m_strike, 0, Volatility / 100.0, m_yearsToExpiry, CALC_STEPS(m_numSteps), out delta, out gamma, out theta, out vega, out rho);

			// Vega 10 becomes 0.10 per point; theta is turned into a per-day figure.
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
