/*
 * Prices an American put: Price comes from BawFormulas and the Greeks from a LatticePricer run,
 * using the strike, underlying, rate, expiry and volatility held in the OptionCalc base. Greeks
 * are rescaled to per-percent and per-day units, and the constructors tag the instance as a
 * non-future American put priced by the BAW method.
 */
using System.IO;
using System.Numerics;
using DataFeed;
using OptionPricing;

namespace elbeRen
{
namespace BAW
{
    public class OptionCalcBAWPut : OptionCalc
	{
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // A strike of 100 with the underlying at 93 pays 7; at or above the strike the put
            // pays nothing.
            if (underlyingPrice < m_strike)
                return m_strike - underlyingPrice;

            return 0.0;
        }

        protected override bool CalculateMethod()
		{
			// Volatility is converted from percent to a fraction, and the fourth argument is fixed
			// at 0.0.
			Price = BawFormulas.AmericanPutValue(m_underlyingPrice, m_strike, m_LLRiskFreeRate, 0.0, Volatility / 100.0, m_yearsToExpiry);
			LatticePricer.ComputePutGreeks(m_underlyingPrice, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, 
										   CALC_STEPS(m_numSteps), out double delta, out double gamma, out double theta, out double vega, out double rho);
			Delta = delta;
			Gamma = gamma;
			Vega = vega / 100.0;        // vega per 1% change in volatility
			// An annual theta of -36.5 becomes -0.1 per day.
			Theta = theta / 365.0;		// theta per calendar day
			Rho = rho / 100.0;			// rho per 1% change in interest rate

			return true;
		}

		public OptionCalcBAWPut() : base()
		{
			m_class = DataFeed.OptionClass.Put;
			m_series = DataFeed.OptionSeries.American;
			m_method = DataFeed.OptionCalcMethod.BAW;

			m_futureOption = false;
		}

		/// <summary>
		/// The class, series and method are set again after the base copy.
		/// </summary>
		public OptionCalcBAWPut(OptionCalcBAWPut rhs) : base(rhs)
		{
			m_class = DataFeed.OptionClass.Put;
			m_series = DataFeed.OptionSeries.American;
			m_method = DataFeed.OptionCalcMethod.BAW;
			
			m_futureOption = false;
		}

		public override OptionCalc CreateCopy()
        {
			return new OptionCalcBAWPut(this);
        }

		internal override void WriteState(BinaryWriter writer)
		{
			Serialize(writer, 225152037);
		}
	}
}
}
