/*
 * Prices a European call with a finite-difference grid and reports closed-form Black-Scholes
 * Greeks from the same inputs. CalculateMethod sets the spot net of dividends and passes it to
 * GridPricer's Crank–Nicolson routine for the price. It then passes that spot to
 * BlackScholesPricing for delta, gamma, theta, vega and rho. The constructors set the class,
 * series and method tags, and CreateCopy relies on the copy constructor.
 */
using OptionPricing;

namespace elbeRen.FiniteDifference
{

    public class OptionCalcFiniteDiffEuropeanCall : OptionCalc
    {
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // The payoff is intrinsic value: spot 110 and strike 100 give 10, and any spot at or
            // below the strike gives 0.
            if (underlyingPrice > m_strike)
                return (underlyingPrice - m_strike);

            return 0.0;
        }

        protected override bool CalculateMethod()
        {
            double underlyingPriceAdjusted = m_underlyingPrice - m_theoreticalDividends;

            // A non-empty dividend schedule replaces the flat theoretical-dividend deduction made
            // on the line above.
            if (m_dividends != null && m_dividends.Items.Count > 0)
            {
                underlyingPriceAdjusted = OptionPricingMath2.AdjustedSpot(m_dividends, m_underlyingPrice, m_analysisDate, m_expiryDate, m_LLRiskFreeRate, 'é', 'ò');
            }

            // Volatility is held in percent, so 25 becomes 0.25. The step count from CALC_STEPS is
            // split by integer division into thirds for the last two arguments, so 300 gives 100
            // and 100.
            Price = GridPricer.PriceByCrankNicolsonSecond(underlyingPriceAdjusted, m_strike, m_LLRiskFreeRate, this.Volatility / 100, m_yearsToExpiry, CALC_STEPS(m_numSteps)/3, CALC_STEPS(m_numSteps)/3);

            double delta, gamma, bleed, vega, rho;
            BlackScholesPricing.CallSensitivities(underlyingPriceAdjusted, m_strike, m_LLRiskFreeRate, this.Volatility / 100, m_yearsToExpiry, out delta, out gamma, out bleed, out vega, out rho);

            Delta = delta;
            Gamma = gamma;
            // Vega and rho are rescaled to one percentage point, and theta to one calendar day: a
            // bleed of -7.3 per year becomes -0.02.
            Vega = vega / 100;
            Theta = bleed / 365;
            Rho = rho / 100;
            return false;
        }

        public OptionCalcFiniteDiffEuropeanCall() : base()
        {
            m_class = DataFeed.OptionClass.FiniteDiffClass;
            m_series = DataFeed.OptionSeries.EuropeanCallSeries;
            m_method = DataFeed.OptionCalcMethod.BlackScholesCall;
            m_futureOption = false;
        }

        /// <summary>
        /// After the base copies the shared pricing state, the copy constructor sets the same tags
        /// again.
        /// </summary>
        public OptionCalcFiniteDiffEuropeanCall(OptionCalcFiniteDiffEuropeanCall rhs) : base(rhs)
        {
            m_class = DataFeed.OptionClass.FiniteDiffClass;
            m_series = DataFeed.OptionSeries.EuropeanCallSeries;
            m_method = DataFeed.OptionCalcMethod.BlackScholesCall;
            m_futureOption = false;
        }

        public override OptionCalc CreateCopy()
        {
            return new OptionCalcFiniteDiffEuropeanCall(this);
        }

        internal override void WriteStateTo(System.IO.BinaryWriter writer)
        {
            Write(writer, 591487392);
        }

    };
}
