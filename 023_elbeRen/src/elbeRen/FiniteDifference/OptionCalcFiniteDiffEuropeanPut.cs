/*
 * Prices a European put on a Crank–Nicolson grid and fills the Greeks from closed-form put
 * sensitivities. CalculateMethod first reduces the spot by dividends, using the dividend schedule
 * when one is present. That spot feeds both GridPricer.PriceByCrankNicolsonThird and
 * BlackScholesPricing.PutSensitivities. The results are stored as Price and the Greek properties
 * inherited from OptionCalc.
 */
using OptionPricing;

namespace elbeRen.FiniteDifference
{
    public class OptionCalcFiniteDiffEuropeanPut : OptionCalc
    {
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // This is put intrinsic value: strike 100 and spot 90 give 10, and any spot at or
            // above the strike gives 0.
            if (m_strike > underlyingPrice)
                return (m_strike - underlyingPrice);

            return 0.0;
        }

        protected override bool CalculateMethod()
        {
            double underlyingPriceAdjusted = m_underlyingPrice - m_theoreticalDividends;

            // The adjustment only runs when dividend items exist; otherwise the spot keeps the
            // theoretical-dividend deduction.
            if (m_dividends != null && m_dividends.Items.Count > 0)
            {
                underlyingPriceAdjusted = OptionPricingMath2.AdjustedSpot(m_dividends, m_underlyingPrice, m_analysisDate, m_expiryDate, m_LLRiskFreeRate, '\u009C', '\u0087');
            }

            // Both grid size arguments get a third of CALC_STEPS(m_numSteps), with the remainder
            // dropped, so 301 steps give 100 each.
            Price = GridPricer.PriceByCrankNicolsonThird(underlyingPriceAdjusted, m_strike, m_LLRiskFreeRate, this.Volatility / 100, m_yearsToExpiry, CALC_STEPS(m_numSteps)/3, CALC_STEPS(m_numSteps)/3);

            double delta, gamma, bleed, vega, rho;
            BlackScholesPricing.PutSensitivities(underlyingPriceAdjusted, m_strike, m_LLRiskFreeRate, this.Volatility / 100, m_yearsToExpiry, out delta, out gamma, out bleed, out vega, out rho);

            Delta = delta;
            Gamma = gamma;
            // Scaling matches the call: vega and rho are divided by 100, and theta is bleed
            // divided by 365.
            Vega = vega / 100;
            Theta = bleed / 365;
            Rho = rho / 100;
            return false;
        }

        public OptionCalcFiniteDiffEuropeanPut() : base()
        {
            m_class = DataFeed.OptionClass.FiniteDiffClass;
            m_series = DataFeed.OptionSeries.EuropeanPutSeries;
            m_method = DataFeed.OptionCalcMethod.BlackScholesCall;
            m_futureOption = false;
        }
        /// <summary>
        /// The copy constructor builds on the base copy and resets the tags that identify this
        /// calculator.
        /// </summary>
        public OptionCalcFiniteDiffEuropeanPut(OptionCalcFiniteDiffEuropeanPut rhs) : base(rhs)
        {
            m_class = DataFeed.OptionClass.FiniteDiffClass;
            m_series = DataFeed.OptionSeries.EuropeanPutSeries;
            m_method = DataFeed.OptionCalcMethod.BlackScholesCall;
            m_futureOption = false;
        }

        public override OptionCalc CreateCopy()
        {
            return new OptionCalcFiniteDiffEuropeanPut(this);
        }

        internal override void WriteStateTo(System.IO.BinaryWriter writer)
        {
            Write(writer, 934031611);
        }

    };
}
