/*
 * Prices a European put on a future with the Black formula and fills the Greeks from Black-Scholes
 * put partials given a zero rate. Both use the same dividend-adjusted underlying. The constructors
 * fix European, put, Black-Scholes and future option, CreateCopy clones through the copy
 * constructor, and SaveBinaryWriter passes this class's constant to the base writer.
 */
using calneVo;
using renlaVel;
using veltaNix;
using DataFeed;
using System;
using System.IO;

namespace elbeRen
{
	public class OptionCalcFutureBlackScholesPut : OptionCalc
	{
		/// <summary>
		/// Given to the base writer; each class in these files has its own.
		/// </summary>
		internal const int MAGIC_NUMBER = 230769870;

		public OptionCalcFutureBlackScholesPut() :
			base()
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.PUT;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = true;
		}

		public OptionCalcFutureBlackScholesPut(OptionCalcFutureBlackScholesPut rhs) :
			base(rhs)
		{
			// Set after base(rhs) so the copy keeps the futures put kind.
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.PUT;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = true;
		}

		public override OptionCalc CreateCopy()
		{
			return new OptionCalcFutureBlackScholesPut(this);
		}

		public override double GetPayoffAtExpiry(double underlyingPrice)
		{
			return Math.Max(Strike - underlyingPrice, 0.0);
		}

		protected override bool CalculateMethod()
		{
			double underlyingWithStaticDiscreteDividends;

			double delta = 0, gamma = 0, theta = 0, vega = 0, rho = 0;

			// Replaced by the schedule's Payoff when the dividend list is non-empty.
			underlyingWithStaticDiscreteDividends = m_underlyingPrice - m_theoreticalDividends;

			if (m_dividends != null && m_dividends.Items.Count > 0)
				underlyingWithStaticDiscreteDividends = m_dividends.Payoff(underlyingPrice: m_underlyingPrice, analysisDate: m_analysisDate, expiryDate: m_expiryDate, discountFactor: m_LLRiskFreeRate);

			// Closed form, so no step count; 35 percent volatility is passed as 0.35.
			Price = OptionCalc.Futures_option_price_put_european_black(underlyingWithStaticDiscreteDividends, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry);

			// A zero rate goes to the partials, while the price uses m_LLRiskFreeRate.
			OptionCalc.Option_price_partials_put_black_scholes(underlyingWithStaticDiscreteDividends, m_strike, 0, Volatility / 100.0, m_yearsToExpiry, out delta, out gamma, out theta, out vega, out rho);

			// Rho 25 becomes 0.25 per rate point; theta is made per day.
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
