using System;
using System.IO;
using System.Linq;
using renlaVel;
using DataFeed;
using OptionPricing;

namespace elbeRen.FiniteDifference
{
    /// <summary>
    /// Option calculated as American put option using finite difference method
    /// </summary>
    public class OptionCalcFiniteDiffAmericanPut : OptionCalc
    {
        /// <summary>
        /// Get theoretical payoff at expiry for an underlying price (payoff = max(0, K - St))
        /// </summary>
        /// <param name="underlyingPrice">Underlying price</param>
        /// <returns></returns>
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // Payoff is floored at zero, so any underlying price at or above the strike gives 0;
            // e.g. strike 100, underlying 88 gives 12.
            return Math.Max(0, m_strike - underlyingPrice);
        }

        /// <summary>
        /// Perform the calcluation (specific to the method used)
        /// </summary>
        /// <returns></returns>
        protected override bool CalculateMethod()
        {
            double price;

            // The spot is adjusted for discrete dividends only when a dividend collection exists
            // and is non-empty; otherwise the expected dividend amount is subtracted from the
            // spot.
            if (m_dividends != null)
            {
                if (m_dividends.Items.Count > 0)
                {
                    /* Spot adjusted for discrete dividends */
                    price = GridPricer.PriceByCrankNicolsonAlt(
                        OptionPricingMath2.AdjustedSpot<Dividends>(m_dividends, m_underlyingPrice, m_analysisDate, m_expiryDate, m_LLRiskFreeRate, '\u00B9', '\u00A2'),
                        m_strike,
                        m_LLRiskFreeRate,
                        Volatility / 100,
                        m_yearsToExpiry,
                        CALC_STEPS(m_numSteps) / 3,
                        CALC_STEPS(m_numSteps) / 3);
                }
                else
                {
                    price = GridPricer.PriceByCrankNicolsonAlt(
                        m_underlyingPrice - m_theoreticalDividends,
                        m_strike,
                        m_LLRiskFreeRate,
                        Volatility / 100,
                        m_yearsToExpiry,
                        CALC_STEPS(m_numSteps) / 3,
                        CALC_STEPS(m_numSteps) / 3);
                }
            }
            else
            {
                price = GridPricer.PriceByCrankNicolsonAlt(
                    m_underlyingPrice - m_theoreticalDividends,
                    m_strike,
                    m_LLRiskFreeRate,
                    Volatility / 100,
                    m_yearsToExpiry,
                    CALC_STEPS(m_numSteps) / 3,
                    CALC_STEPS(m_numSteps) / 3);
            }

            // The price is stored before the Greeks are computed.
            Price = price;

            double _Delta, _Gamma, _Theta, _Vega, _Rho;
            _Delta = 0;
            _Gamma = 0;
            _Rho = 0;
            _Theta = 0;
            _Vega = 0;

            // Put Greeks come from the lattice pricer on the unadjusted spot with the full step
            // count, so they do not reflect the dividend adjustment used for the price.
            LatticePricer.ComputePutGreeks(
                m_underlyingPrice,
                m_strike,
                m_LLRiskFreeRate,
                Volatility / 100,
                m_yearsToExpiry,
                CALC_STEPS(m_numSteps),
                out _Delta,
                out _Gamma,
                out _Theta,
                out _Vega,
                out _Rho);

            Delta = _Delta;
            Gamma = _Gamma;
            // Vega and Rho are scaled per percentage point and Theta per calendar day; e.g. a raw
            // rho of -40 is stored as -0.4.
            Vega = _Vega / 100;
            Theta = _Theta / 365.0;
            Rho = _Rho / 100;

            // This method returns false on every path.
            return false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public OptionCalcFiniteDiffAmericanPut()
        {
            m_class = OptionClass.American;
            m_series = OptionSeries.P;
            m_method = OptionCalcMethod.CrankNicolson;

            m_futureOption = false;
        }

        /// <summary>
        /// Copy Consructor
        /// </summary>
        /// <param name="rhs">Instance of a class that OptionCalcFiniteDiffAmericanPut is created from (derived from OptionCalc), to create a new copy</param>
        public OptionCalcFiniteDiffAmericanPut(OptionCalcFiniteDiffAmericanPut rhs) : base(rhs)
        {
            // These are set again after the base copy, so the copy always reports American put and
            // Crank-Nicolson.
            m_class = OptionClass.American;
            m_series = OptionSeries.P;
            m_method = OptionCalcMethod.CrankNicolson;
            m_futureOption = false;
        }

        /// <summary>
        /// Create a copy of an object to enable deep copy operations
        /// </summary>
        /// <returns></returns>
        public override OptionCalc CreateCopy()
        {
            return new OptionCalcFiniteDiffAmericanPut(this);
        }

        internal override void WriteState(BinaryWriter bw)
        {
            // The constant written here differs from the call's, so the two types write different
            // values.
            Write(bw, 0x0D9343DA);
        }
    }
}
