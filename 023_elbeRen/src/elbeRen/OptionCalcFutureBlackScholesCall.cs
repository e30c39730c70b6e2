/*
 * Prices a European call on a future with the Black formula and takes its Greeks from
 * Black-Scholes call partials run at a zero rate. Both calls use the dividend-adjusted underlying.
 * The constructors fix European, call, Black-Scholes and future option, CreateCopy returns a copy
 * built from this instance, and SaveBinaryWriter tags the output with this class's constant.
 */
using calneVo;
using renlaVel;
using veltaNix;
using DataFeed;
using System;
using System.IO;

namespace elbeRen
{
	public class OptionCalcFutureBlackScholesCall : OptionCalc
	{
		/// <summary>
		/// Handed with bw to the base SaveBinaryWriter; unique among these classes.
		/// </summary>
		internal const int MAGIC_NUMBER = 925361285;

		public OptionCalcFutureBlackScholesCall() :
			base()
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.CALL;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = true;
		}

		public OptionCalcFutureBlackScholesCall(OptionCalcFutureBlackScholesCall rhs) :
			base(rhs)
		{
			// Reapplied after base(rhs) so the copy stays a futures call.
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.CALL;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = true;
		}

		public override OptionCalc CreateCopy()
		{
			return new OptionCalcFutureBlackScholesCall(this);
		}

		public override double GetPayoffAtExpiry(double underlyingPrice)
		{
			return Math.Max(underlyingPrice - Strike, 0.0);
		}

		protected override bool CalculateMethod()
		{
			double underlyingWithStaticDiscreteDividends;

			double delta = 0; double gamma = 0; double theta = 0; double vega = 0; double rho = 0;

			// A non-empty dividend schedule overrides this with its Payoff result.
			underlyingWithStaticDiscreteDividends = m_underlyingPrice - m_theoreticalDividends;

			if (m_dividends != null && m_dividends.Items.Count > 0)
				underlyingWithStaticDiscreteDividends = m_dividends.Payoff(underlyingPrice: m_underlyingPrice, analysisDate: m_analysisDate, expiryDate: m_expiryDate, discountFactor: m_LLRiskFreeRate);

			// Closed-form pricing with no step count; volatility is converted from percent.
			Price = OptionCalc.Futures_option_price_call_european_black(underlyingWithStaticDiscreteDividends, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry);

			// The partials receive a rate of 0, while the price above uses m_LLRiskFreeRate.
			OptionCalc.Option_price_partials_call_black_scholes(underlyingWithStaticDiscreteDividends, m_strike, 0, Volatility / 100.0, m_yearsToExpiry, out delta, out gamma, out theta, out vega, out rho);

			// Vega 8 becomes 0.08 per point and theta becomes per day.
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
