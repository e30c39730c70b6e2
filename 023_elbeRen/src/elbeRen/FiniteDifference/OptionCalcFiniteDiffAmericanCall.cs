using renlaVel;
using DataFeed;
using OptionPricing;
using System;
using System.IO;
using System.Linq;

namespace elbeRen.FiniteDifference
{
    /// <summary>
    /// Option calculated as American call option using finite difference method
    /// </summary>
    public class OptionCalcFiniteDiffAmericanCall : OptionCalc
    {
        /// <summary>
        /// Get theoretical payoff at expiry for an underlying price (payoff = max(0, St - K))
        /// </summary>
        /// <param name="underlyingPrice">Underlying price</param>
        /// <returns></returns>
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // Payoff is floored at zero, so any underlying price at or below the strike gives 0;
            // e.g. strike 100, underlying 112 gives 12.
            return Math.Max(0, underlyingPrice - m_strike);
        }

        /// <summary>
        /// Perform the calcluation (specific to the method used)
        /// </summary>
        /// <returns></returns>
        protected override bool CalculateMethod()
        {
            double price;

            // The spot is adjusted for discrete dividends only when a dividend collection exists
            // and holds items; a null or empty collection falls back to subtracting the expected
            // dividend amount from the spot.
            if (m_dividends != null)
            {
                if (m_dividends.Items.Count > 0)
                {
                    /* Spot adjusted for discrete dividends */
                    price = GridPricer.PriceByCrankNicolson(
                        OptionPricingMath2.AdjustedSpot<Dividends>(m_dividends, m_underlyingPrice, m_analysisDate, m_expiryDate, m_LLRiskFreeRate, '\u02A7', '\u02BC'),
                        m_strike,
                        m_LLRiskFreeRate,
                        Volatility / 100,
                        m_yearsToExpiry,
                        CALC_STEPS(m_numSteps) / 3,
                        CALC_STEPS(m_numSteps) / 3);
                }
                else
                {
                    // An empty dividend collection is treated the same as no collection: spot
                    // minus expected dividends.
                    price = GridPricer.PriceByCrankNicolson(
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
                price = GridPricer.PriceByCrankNicolson(
                    m_underlyingPrice - m_theoreticalDividends,
                    m_strike,
                    m_LLRiskFreeRate,
                    Volatility / 100,
                    m_yearsToExpiry,
                    CALC_STEPS(m_numSteps) / 3,
                    CALC_STEPS(m_numSteps) / 3);
            }
            // The grid price is stored before the Greeks are computed, so Price is set even though
            // the Greeks come from a separate calculation.
            Price = price;

            double _Delta, _Gamma, _Theta, _Vega, _Rho;
            _Delta = 0;
            _Gamma = 0;
            _Rho = 0;
            _Theta = 0;
            _Vega = 0;

            // Greeks are taken from the lattice pricer on the unadjusted spot with the full step
            // count, not from the grid used for the price, so they ignore the dividend adjustment.
            LatticePricer.ComputeCallGreeks(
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
            // Vega and Rho are divided by 100 to give the change per one percentage point; e.g. a
            // raw vega of 25 is stored as 0.25.
            Vega = _Vega / 100;
            // Theta is divided by 365 to give a per-calendar-day value; e.g. a raw theta of -7.3
            // is stored as -0.02.
            Theta = _Theta / 365.0;
            Rho = _Rho / 100;

            // This method returns false on every path, including after a successful calculation.
            return false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public OptionCalcFiniteDiffAmericanCall()
        {
            // Class, series and method are fixed here so that every call instance reports itself
            // as an American call priced by Crank-Nicolson.
            m_class = OptionClass.American;
            m_series = OptionSeries.C;
            m_method = OptionCalcMethod.CrankNicolson;

            m_futureOption = false;
        }

        /// <summary>
        /// Copy Consructor
        /// </summary>
        /// <param name="rhs">Instance of a class that OptionCalcFiniteDiffAmericanCall is created from (derived from OptionCalc), to create a new copy</param>
        public OptionCalcFiniteDiffAmericanCall(OptionCalcFiniteDiffAmericanCall rhs) : base(rhs)
        {
            // These are set again after the base copy, so the copy always reports American call
            // and Crank-Nicolson whatever the source held.
            m_class = OptionClass.American;
            m_series = OptionSeries.C;
            m_method = OptionCalcMethod.CrankNicolson;
            m_futureOption = false;
        }

        /// <summary>
        /// Create a copy of an object to enable deep copy operations
        /// </summary>
        /// <returns></returns>
        public override OptionCalc CreateCopy()
        {
            return new OptionCalcFiniteDiffAmericanCall(this);
        }

        internal override void WriteState(BinaryWriter bw)
        {
            // The constant written here is the value this type writes for its state; a different
            // value is used by the put.
            Write(bw, 0x1D9C937D);
        }
    }
}
