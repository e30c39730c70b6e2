/*
 * Prices an American call: Price comes from BawFormulas, while the Greeks come from a
 * LatticePricer run, both reading strike, underlying, rate, expiry and volatility held in the
 * OptionCalc base. The constructors tag the instance as a non-future American call priced by the
 * BAW method.
 */
using System.IO;
using OptionPricing;

namespace elbeRen
{
namespace BAW
{
    public class OptionCalcBAWCall : OptionCalc
	{
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // A strike of 100 with the underlying at 107 pays 7; at or below the strike the call
            // pays nothing.
            if (underlyingPrice > m_strike)
                return underlyingPrice - m_strike;

            return 0.0;
        }

        protected override bool CalculateMethod()
		{
			// Volatility is held in percent, so 25 becomes 0.25; the fourth argument is fixed at
			// 0.0.
			Price = BawFormulas.AmericanCallValue(m_underlyingPrice, m_strike, m_LLRiskFreeRate, 0.0, Volatility / 100.0, m_yearsToExpiry);
			// The step count goes through CALC_STEPS before the lattice uses it.
			LatticePricer.ComputeCallGreeks(m_underlyingPrice, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry,
										   CALC_STEPS(m_numSteps), out double delta, out double gamma, out double theta, out double vega, out double rho);
			Delta = delta;
			Gamma = gamma;
			Vega = vega / 100.0;			// vega per 1% change in volatility
			Theta = theta / 365.0;			// theta per calendar day
			Rho = rho / 100.0;				// rho per 1% change in interest rate

			return false;
		}

		public OptionCalcBAWCall() : base()
		{
			m_class = DataFeed.OptionClass.Call;
			m_series = DataFeed.OptionSeries.American;
			m_method = DataFeed.OptionCalcMethod.BAW;

			m_futureOption = false;
		}

		/// <summary>
		/// The class, series and method are set again after the base copy.
		/// </summary>
		public OptionCalcBAWCall(OptionCalcBAWCall rhs) : base(rhs)
		{
			m_class = DataFeed.OptionClass.Call;
			m_series = DataFeed.OptionSeries.American;
			m_method = DataFeed.OptionCalcMethod.BAW;

			m_futureOption = false;
		}

		public override OptionCalc CreateCopy()
        {
			return new OptionCalcBAWCall(this);
        }

		internal override void WriteState(BinaryWriter writer)
		{
			// The BAW put passes this same integer to Serialize.
			Serialize(writer, 225152037);
		}
	}
}
}
