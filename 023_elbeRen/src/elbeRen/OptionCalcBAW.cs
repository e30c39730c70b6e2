using System;
using System.Diagnostics.CodeAnalysis;
using DataFeed;

namespace elbeRen
{
    /// <summary>
    /// Abstract base with only a protected empty constructor, so it can never be created directly
    /// and holds no state of its own.
    /// </summary>
    internal abstract class OptionCalcAbstractPut
    {
        protected OptionCalcAbstractPut()
        {
        }
    }
    /// <summary>
    /// Represents an American-style call option that can be exercised before expiration.
    /// This class uses the Barone-Adesi/Whaley formula to estimate the price of the American call option.
    /// </summary>
    public class OptionCalcBAWCall : OptionCalc
    {
        // Magic number for binary serialization/deserialization identification
        internal const int MAGIC_NUMBER = 0x0D6B8C25;

        /// <summary>
        /// Default constructor initializes the option as an American-style call option.
        /// </summary>
        public OptionCalcBAWCall()
        {
            // Type flags are fixed per class so the shared base logic and serialization know the
            // exercise style, the payoff side and the pricing method without type checks.
            m_class = OptionClass.AMERICAN;
            m_series = OptionSeries.CALL;
            m_method = OptionCalcMethod.BAW;
            m_futureOption = false;
        }

        /// <summary>
        /// Copy constructor that initializes a copy of another OptionCalcBAWCall instance.
        /// </summary>
        /// <param name="rhs">The OptionCalcBAWCall instance to copy.</param>
        public OptionCalcBAWCall(OptionCalcBAWCall rhs) : base(rhs)
        {
            // The flags are set again after copying from rhs so the copy always describes a BAW
            // call, whatever the base copy constructor brought over.
            m_class = OptionClass.AMERICAN;
            m_series = OptionSeries.CALL;
            m_method = OptionCalcMethod.BAW;
            m_futureOption = false;
        }

        /// <summary>
        /// Creates a copy of the current OptionCalcBAWCall instance.
        /// </summary>
        /// <returns>A new OptionCalcBAWCall instance with the same values.</returns>
        public override OptionCalc CreateCopy()
        {
            // Returns the concrete type so the copy keeps BAW pricing and its own magic number
            // when it is saved.
            return new OptionCalcBAWCall(this);
        }

        /// <summary>
        /// Gets the payoff value for the call option at expiration based on the given underlying price.
        /// </summary>
        /// <param name="underlyingPrice">The price of the underlying asset.</param>
        /// <returns>The non-negative payoff value of the call option at expiration.</returns>
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // Call payoff never goes below zero; for example strike 100 gives 0 at spot 95 and 10
            // at spot 110.
            return Math.Max(underlyingPrice - Strike, 0.0);
        }

        /// <summary>
        /// Calculates the price and Greeks for the BAW call option.
        /// The price comes from the BAW approximation, the Greeks from a binomial tree.
        /// </summary>
        /// <returns>Always false.</returns>
        [SuppressMessage("Style", "IDE0018:Variable declaration can be inlined", Justification = "Compatibility Note: uses .NET Framework 4.8, C# up to v7.3, inlining declaration not available at the time.")]
        protected override bool CalculateMethod()
        {
            // Declared up front and filled through out parameters below, to stay within C# 7.3.
            double delta;
            double gamma;
            double theta;
            double vega;
            double rho;

            // The fourth argument passes a dividend yield of zero, so this price ignores both
            // m_dividends and m_theoreticalDividends. Volatility is held as a percentage, so 80
            // becomes 0.80 here.
            Price = OptionCalc.Option_price_american_call_approximated_baw(m_underlyingPrice, m_strike, m_LLRiskFreeRate, 0.0, Volatility / 100.0, m_yearsToExpiry);

            // Get option sensitivities (Greeks) using a binomial tree

            delta = 0;
            // The out parameters get their values from the call below; these zeros are only the
            // starting values.
            gamma = 0;
            theta = 0;
            vega = 0;
            rho = 0;

            // The Greeks come from a binomial tree without dividends, so they can differ slightly
            // from the slope of the BAW price above.
            OptionCalc.Option_price_partials_american_call_binomial(
                S: m_underlyingPrice,
                X: m_strike,
                r: m_LLRiskFreeRate,
                v: Volatility / 100.0,
                T: m_yearsToExpiry,
                steps: OptionCalc.CALC_STEPS(m_numSteps),
                delta_out: out delta,
                gamma_out: out gamma,
                theta_out: out theta,
                vega_out: out vega,
                rho_out: out rho
            );

            // Delta and gamma are stored as the tree returns them; only vega, theta and rho are
            // rescaled below.
            Delta = delta;
            Gamma = gamma;

            // Note: 'vega' represents sensitivity per unit change in volatility. To make it more interpretable, it's typically scaled to represent the price sensitivity to a 1% change in volatility. Hence, dividing by 100 converts it to a percentage change in volatility.
            Vega = vega / 100.0;

            // Note: 'year' is not a unit of theta. Theta is often expressed as 'per day' to understand the daily impact of time decay on the option's price. To calculate the amount the option's price will decrease with the passage of one calendar day, divide the theta by 365. This is based on the approximation that the option will lose value consistently over all days of the year, not just trading days. It's a standard practice, especially in retail trading platforms.
            Theta = theta / 365.0;

            // Note: 'rho' is the sensitivity of the option price to a 1% change in the risk-free interest rate. To express rho as a percentage, dividing it by 100 converts the sensitivity to decimal into a percentage.
            Rho = rho / 100.0;
            // Returns false on every path, so a caller cannot use the return value to tell whether
            // the calculation succeeded.
            return false;
        }

        /// <summary>
        /// Saves the current OptionCalcBAWCall object's data to a binary writer.
        /// </summary>
        /// <param name="bw">BinaryWriter instance to be used for writing the binary data.</param>
        internal override void SaveBinaryWriter(System.IO.BinaryWriter bw)
        {
            // The magic number written first lets the reader pick this class when loading;
            // changing it breaks files saved earlier.
            base.SaveBinaryWriter(bw, MAGIC_NUMBER);
        }
    }

    /// <summary>
    /// Represents an American-style put option that can be exercised before expiration.
    /// This class uses the Barone-Adesi/Whaley formula to estimate the price of the American put option.
    /// </summary>
    public class OptionCalcBAWPut : OptionCalc
    {
        // Magic number for binary serialization/deserialization identification
        internal const int MAGIC_NUMBER = 0x36FAE986;

        /// <summary>
        /// Default constructor initializes the option as an American-style put option.
        /// </summary>
        public OptionCalcBAWPut()
        {
            // Same flags as the BAW call except the series, which selects put payoff and put
            // pricing.
            m_class = OptionClass.AMERICAN;
            m_series = OptionSeries.PUT;
            m_method = OptionCalcMethod.BAW;
            m_futureOption = false;
        }

        /// <summary>
        /// Copy constructor that initializes a copy of another OptionCalcBAWPut instance.
        /// </summary>
        /// <param name="rhs">The OptionCalcBAWPut instance to copy.</param>
        public OptionCalcBAWPut(OptionCalcBAWPut rhs) : base(rhs)
        {
            // The flags are set again after the base copy so the copy is always a BAW put.
            m_class = OptionClass.AMERICAN;
            m_series = OptionSeries.PUT;
            m_method = OptionCalcMethod.BAW;
            m_futureOption = false;
        }

        /// <summary>
        /// Creates a copy of the current OptionCalcBAWPut instance.
        /// </summary>
        /// <returns>A new OptionCalcBAWPut instance with the same values.</returns>
        public override OptionCalc CreateCopy()
        {
            // Keeps the concrete type so the copy prices and saves as a BAW put.
            return new OptionCalcBAWPut(this);
        }

        /// <summary>
        /// Gets the payoff value for the put option at expiration based on the given underlying price.
        /// </summary>
        /// <param name="underlyingPrice">The price of the underlying asset.</param>
        /// <returns>The non-negative payoff value of the put option at expiration.</returns>
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // Put payoff never goes below zero; for example strike 100 gives 5 at spot 95 and 0 at
            // spot 110.
            return Math.Max(Strike - underlyingPrice, 0.0);
        }

        /// <summary>
        /// Calculates the price and Greeks for the BAW put option.
        /// The price comes from the BAW approximation, the Greeks from a binomial tree.
        /// </summary>
        /// <returns>Always false.</returns>
        [SuppressMessage("Style", "IDE0018:Variable declaration can be inlined", Justification = "Compatibility Note: uses .NET Framework 4.8, C# up to v7.3, inlining declaration not available at the time.")]
        protected override bool CalculateMethod()
        {
            // Declared up front for the out parameters below, to stay within C# 7.3.
            double delta;
            double gamma;
            double theta;
            double vega;
            double rho;

            // Uses a dividend yield of zero, so any dividends set on the object are ignored.
            // Volatility is converted from percent to a decimal.
            Price = OptionCalc.Option_price_american_put_approximated_baw(m_underlyingPrice, m_strike, m_LLRiskFreeRate, 0.0, Volatility / 100.0, m_yearsToExpiry);

            // Starting values only; the binomial call below overwrites them through out.
            delta = 0;
            gamma = 0;
            theta = 0;
            vega = 0;
            rho = 0;

            // Put Greeks come from a dividend-free binomial tree with the same inputs as the BAW
            // price.
            OptionCalc.Option_price_partials_american_put_binomial(
                S: m_underlyingPrice,
                X: m_strike,
                r: m_LLRiskFreeRate,
                v: Volatility / 100.0,
                T: m_yearsToExpiry,
                steps: OptionCalc.CALC_STEPS(m_numSteps),
                delta_out: out delta,
                gamma_out: out gamma,
                theta_out: out theta,
                vega_out: out vega,
                rho_out: out rho
            );

            // The scaling matches the BAW call: vega and rho per 1 percentage point, theta per
            // calendar day. For example, a yearly theta of -36.5 becomes -0.1 per day.
            Delta = delta;
            Gamma = gamma;
            Vega = vega / 100.0;
            Theta = theta / 365.0;
            Rho = rho / 100.0;
            // Always returns false, the same as the other calculators.
            return false;
        }

        /// <summary>
        /// Saves the current OptionCalcBAWPut object's data to a binary writer.
        /// </summary>
        /// <param name="bw">BinaryWriter instance to be used for writing the binary data.</param>
        internal override void SaveBinaryWriter(System.IO.BinaryWriter bw)
        {
            // Tags the saved data as a BAW put; the value has to stay stable so old files can
            // still be read.
            base.SaveBinaryWriter(bw, MAGIC_NUMBER);
        }
    }
}
