using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using renlaVel;
using DataFeed;

namespace elbeRen
{
    /// <summary>
    /// Represents an American-style call option that can be exercised before expiration.
    /// This class uses a binomial tree method to compute the price of the American call option.
    /// </summary>
    public class OptionCalcBinomialAmericanCall : OptionCalc
    {
        // Magic number for binary serialization/deserialization identification
        internal const int MAGIC_NUMBER = 0x15536BCF;

        /// <summary>
        /// Default constructor initializes the option as an American-style call option, with a binomial tree method.
        /// </summary>
        public OptionCalcBinomialAmericanCall()
        {
            // Tree method with American exercise, so early exercise is checked at every node.
            m_class = OptionClass.AMERICAN;
            m_series = OptionSeries.CALL;
            m_method = OptionCalcMethod.BINOMIAL;
            m_futureOption = false;
        }

        /// <summary>
        /// Copy constructor that initializes a copy of another OptionCalcBinomialAmericanCall instance.
        /// </summary>
        /// <param name="rhs">The OptionCalcBinomialAmericanCall instance to copy.</param>
        public OptionCalcBinomialAmericanCall(OptionCalcBinomialAmericanCall rhs) : base(rhs)
        {
            // The flags are set again after the base copy so the copy is always an American
            // binomial call.
            m_class = OptionClass.AMERICAN;
            m_series = OptionSeries.CALL;
            m_method = OptionCalcMethod.BINOMIAL;
            m_futureOption = false;
        }

        /// <summary>
        /// Creates a copy of the current OptionCalcBinomialAmericanCall instance.
        /// </summary>
        /// <returns>A new OptionCalcBinomialAmericanCall instance with the same values.</returns>
        public override OptionCalc CreateCopy()
        {
            // Returns a copy of the same concrete class so its method and magic number are kept.
            return new OptionCalcBinomialAmericanCall(this);
        }

        /// <summary>
        /// Gets the payoff value for the call option at expiration based on the given underlying price.
        /// </summary>
        /// <param name="underlyingPrice">The price of the underlying asset.</param>
        /// <returns>The non-negative payoff value of the call option at expiration.</returns>
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // Call payoff, floored at zero.
            return Math.Max(underlyingPrice - Strike, 0.0);
        }

        /// <summary>
        /// Calculates the price and Greeks (sensitivities) for the binomial tree call option.
        /// </summary>
        /// <returns>Always false.</returns>
        [SuppressMessage("Style", "IDE0018:Variable declaration can be inlined", Justification = "Compatibility Note: uses .NET Framework 4.8, C# up to v7.3, inlining declaration not available at the time.")]
        protected override bool CalculateMethod()
        {
            // Dividends are passed to the tree as two parallel lists, with times as fractions of a
            // year and amounts in the same order.
            List<double> dividend_times;
            List<double> dividend_amounts;
            double delta;
            double gamma;
            double theta;
            double vega;
            double rho;

            // Starting values only; the partials call below overwrites them.
            delta = 0;
            gamma = 0;
            theta = 0;
            vega = 0;
            rho = 0;

            // Both lists start empty, so with no dividends the tree gets empty arrays and prices
            // as if no dividends are paid.
            dividend_times = new List<double>();
            dividend_amounts = new List<double>();

            // check if at least one normal dividend is present, which is defined as one with a date. Not to be confused with a theoretical dividend, which is calculated based on the dividend rate and the time to expiry, so has no date.
            if (m_dividends != null && m_dividends.Items.Count >= 1)
            {
                // Iterates over a ToList copy so the loop does not walk the live Items collection.
                foreach (var NormalDivDateAndData in m_dividends.Items.ToList())
                {
                    // Time is measured from the analysis date, not from today.
                    var DaysToDividend = PayoffData.GetDaysToDividend(NormalDivDateAndData.Key, m_analysisDate);
                    double year_frac_to_dividend = PayoffData.YearsToDividend(ref DaysToDividend);

                    // Dividends on or before the analysis date give a time of zero or less and are
                    // skipped, because they are already paid and would place a cash drop at or
                    // before the root of the tree.
                    if (year_frac_to_dividend > double.Epsilon)
                    {
                        dividend_times.Add(year_frac_to_dividend);
                        dividend_amounts.Add(PayoffData.GetDividendAmountAt(NormalDivDateAndData.Value));
                    }
                    else
                    {
                        // Skips dividends that are already paid without stopping the loop.
                        continue;
                    }
                }
            }
            else if (m_theoreticalDividends > 0.0)
            {
                // The theoretical dividend is used only when there are no dated dividends; the two
                // are never combined.
                var TimeToExpiry = PayoffData.GetTimeToExpiry(m_expiryDate, m_analysisDate);

                // The single undated dividend is placed at half the time to expiry; for example a
                // 0.5 year expiry puts it at 0.25 years.
                var halfway_period = PayoffData.YearsToExpiry(ref TimeToExpiry) / 2.0;

                dividend_times.Add(halfway_period);
                dividend_amounts.Add(m_theoreticalDividends);
            }

            // Only the price includes the discrete dividends; the Greeks below are computed
            // without them.
            Price = OptionCalc.Option_price_call_american_discrete_dividends_binomial(m_underlyingPrice, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, OptionCalc.CALC_STEPS(m_numSteps), dividend_times.ToArray(), dividend_amounts.ToArray());

            // Get option sensitivities (Greeks)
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

            // The Greeks come from a dividend-free tree, so with dividends present they may not
            // match the slope of the price above.
            Delta = delta;
            Gamma = gamma;
            Vega = vega / 100.0;

            // Note: 'year' is not a unit of theta. Theta is often expressed as 'per day' to understand the daily impact of time decay on the option's price. To calculate the amount the option's price will decrease with the passage of one calendar day, divide the theta by 365. This is based on the approximation that the option will lose value consistently over all days of the year, not just trading days. It's a standard practice, especially in retail trading platforms.
            Theta = theta / 365.0;

            // Note: 'rho' is the sensitivity of the option price to a 1% change in the risk-free interest rate. To express rho as a percentage, dividing it by 100 converts the sensitivity to decimal into a percentage.
            Rho = rho / 100.0;
            // Always returns false.
            return false;
        }

        /// <summary>
        /// Saves the current OptionCalcBinomialAmericanCall object's data to a binary writer.
        /// </summary>
        /// <param name="bw">BinaryWriter instance to be used for writing the binary data.</param>
        internal override void SaveBinaryWriter(System.IO.BinaryWriter bw)
        {
            // Magic number identifies this class in saved binary data and must stay unchanged.
            base.SaveBinaryWriter(bw, MAGIC_NUMBER);
        }
    }

    /// <summary>
    /// Represents an American-style put option that can be exercised before expiration.
    /// This class uses a binomial tree method to compute the price of the American put option.
    /// </summary>
    public class OptionCalcBinomialAmericanPut : OptionCalc
    {
        // Magic number for binary serialization/deserialization identification
        internal const int MAGIC_NUMBER = 0x396EBE31;

        /// <summary>
        /// Default constructor initializes the option as an American-style put option, with a binomial tree method.
        /// </summary>
        public OptionCalcBinomialAmericanPut()
        {
            // American put priced with a binomial tree, with early exercise allowed at every node.
            m_class = OptionClass.AMERICAN;
            m_series = OptionSeries.PUT;
            m_method = OptionCalcMethod.BINOMIAL;
            m_futureOption = false;
        }

        /// <summary>
        /// Copy constructor that initializes a copy of another OptionCalcBinomialAmericanPut instance.
        /// </summary>
        /// <param name="rhs">The OptionCalcBinomialAmericanPut instance to copy.</param>
        public OptionCalcBinomialAmericanPut(OptionCalcBinomialAmericanPut rhs) : base(rhs)
        {
            // The flags are set again after the base copy so the copy is always an American
            // binomial put.
            m_class = OptionClass.AMERICAN;
            m_series = OptionSeries.PUT;
            m_method = OptionCalcMethod.BINOMIAL;
            m_futureOption = false;
        }

        /// <summary>
        /// Creates a copy of the current OptionCalcBinomialAmericanPut instance.
        /// </summary>
        /// <returns>A new OptionCalcBinomialAmericanPut instance with the same values.</returns>
        public override OptionCalc CreateCopy()
        {
            // Copy of the same concrete class so its pricing and serialization tag are kept.
            return new OptionCalcBinomialAmericanPut(this);
        }

        /// <summary>
        /// Gets the payoff value for the put option at expiration based on the given underlying price.
        /// </summary>
        /// <param name="underlyingPrice">The price of the underlying asset.</param>
        /// <returns>The non-negative payoff value of the put option at expiration.</returns>
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // Put payoff, floored at zero.
            return Math.Max(Strike - underlyingPrice, 0.0);
        }

        /// <summary>
        /// Calculates the price and Greeks (sensitivities) for the binomial tree put option.
        /// </summary>
        /// <returns>Always false.</returns>
        [SuppressMessage("Style", "IDE0018:Variable declaration can be inlined", Justification = "Compatibility Note: uses .NET Framework 4.8, C# up to v7.3, inlining declaration not available at the time.")]
        protected override bool CalculateMethod()
        {
            // Parallel lists of dividend times in years and cash amounts, passed to the tree as
            // arrays.
            List<double> dividend_times;
            List<double> dividend_amounts;
            double delta;
            double gamma;
            double theta;
            double vega;
            double rho;

            // Starting values only; they are overwritten through out.
            delta = 0;
            gamma = 0;
            theta = 0;
            vega = 0;
            rho = 0;

            // Empty lists mean the tree prices with no dividends.
            dividend_times = new List<double>();
            dividend_amounts = new List<double>();

            // check if at least one normal dividend is present, which is defined as one with a date. Not to be confused with a theoretical dividend, which is calculated based on the dividend rate and the time to expiry, so has no date.
            if (m_dividends != null && m_dividends.Items.Count >= 1)
            {
                // Iterates over a snapshot of Items, not the live collection.
                foreach (var NormalDivDateAndData in m_dividends.Items.ToList())
                {
                    var DaysToDividend = PayoffData.GetDaysToDividend(NormalDivDateAndData.Key, m_analysisDate);
                    double year_frac_to_dividend = PayoffData.YearsToDividend(ref DaysToDividend);

                    // Dividends already paid as of the analysis date are dropped; a time of zero
                    // or less would fall at or before the root of the tree.
                    if (year_frac_to_dividend > double.Epsilon)
                    {
                        dividend_times.Add(year_frac_to_dividend);
                        dividend_amounts.Add(PayoffData.GetDividendAmountAt(NormalDivDateAndData.Value));
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            else if (m_theoreticalDividends > 0.0)
            {
                // Used only when there are no dated dividends at all, even if every dated dividend
                // was skipped above.
                var TimeToExpiry = PayoffData.GetTimeToExpiry(m_expiryDate, m_analysisDate);

                // The undated dividend is assumed to be paid halfway to expiry; for example 1 year
                // gives 0.5.
                var halfway_period = PayoffData.YearsToExpiry(ref TimeToExpiry) / 2.0;

                dividend_times.Add(halfway_period);
                dividend_amounts.Add(m_theoreticalDividends);
            }

            // Dividends affect only the price; the put Greeks below come from a tree without
            // dividends.
            Price = OptionCalc.Option_price_put_american_discrete_dividends_binomial(m_underlyingPrice, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, OptionCalc.CALC_STEPS(m_numSteps), dividend_times.ToArray(), dividend_amounts.ToArray());

            // Get option sensitivities (Greeks)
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

            // Vega and rho per 1 percentage point and theta per calendar day, the same as in every
            // other calculator.
            Delta = delta;
            Gamma = gamma;
            Vega = vega / 100.0;

            // Note: 'year' is not a unit of theta. Theta is often expressed as 'per day' to understand the daily impact of time decay on the option's price. To calculate the amount the option's price will decrease with the passage of one calendar day, divide the theta by 365. This is based on the approximation that the option will lose value consistently over all days of the year, not just trading days. It's a standard practice, especially in retail trading platforms.
            Theta = theta / 365.0;

            // Note: 'rho' is the sensitivity of the option price to a 1% change in the risk-free interest rate. To express rho as a percentage, dividing it by 100 converts the sensitivity to decimal into a percentage.
            Rho = rho / 100.0;
            // Always returns false.
            return false;
        }

        /// <summary>
        /// Saves the current OptionCalcBinomialAmericanPut object's data to a binary writer.
        /// </summary>
        /// <param name="bw">BinaryWriter instance to be used for writing the binary data.</param>
        internal override void SaveBinaryWriter(System.IO.BinaryWriter bw)
        {
            // Serialization tag for this class; changing it breaks files saved earlier.
            base.SaveBinaryWriter(bw, MAGIC_NUMBER);
        }
    }

    /// <summary>
    /// Represents an European-style call option that can only be exercised at expiration.
    /// This class uses a binomial tree method to compute the price of the European call option.
    /// </summary>
    public class OptionCalcBinomialEuropeanCall : OptionCalc
    {
        // Magic number for binary serialization/deserialization identification
        internal const int MAGIC_NUMBER = 0x2C86891D;

        /// <summary>
        /// Default constructor initializes the option as an European-style call option, with a binomial tree method.
        /// </summary>
        public OptionCalcBinomialEuropeanCall()
        {
            // European exercise, so the tree discounts back with no early exercise check.
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.CALL;
            m_method = OptionCalcMethod.BINOMIAL;
            m_futureOption = false;
        }

        /// <summary>
        /// Copy constructor that initializes a copy of another OptionCalcBinomialEuropeanCall instance.
        /// </summary>
        /// <param name="rhs">The OptionCalcBinomialEuropeanCall instance to copy.</param>
        public OptionCalcBinomialEuropeanCall(OptionCalcBinomialEuropeanCall rhs) : base(rhs)
        {
            // The flags are set again after the base copy so the copy is always a European
            // binomial call.
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.CALL;
            m_method = OptionCalcMethod.BINOMIAL;
            m_futureOption = false;
        }

        /// <summary>
        /// Creates a copy of the current OptionCalcBinomialEuropeanCall instance.
        /// </summary>
        /// <returns>A new OptionCalcBinomialEuropeanCall instance with the same values.</returns>
        public override OptionCalc CreateCopy()
        {
            // Copy of the same concrete class so its pricing and magic number are kept.
            return new OptionCalcBinomialEuropeanCall(this);
        }

        /// <summary>
        /// Gets the payoff value for the call option at expiration based on the given underlying price.
        /// </summary>
        /// <param name="underlyingPrice">The price of the underlying asset.</param>
        /// <returns>The non-negative payoff value of the call option at expiration.</returns>
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // Call payoff, floored at zero.
            return Math.Max(underlyingPrice - Strike, 0.0);
        }

        /// <summary>
        /// Calculates the price and Greeks (sensitivities) for the binomial tree call option.
        /// </summary>
        /// <returns>Always false.</returns>
        [SuppressMessage("Style", "IDE0018:Variable declaration can be inlined", Justification = "Compatibility Note: uses .NET Framework 4.8, C# up to v7.3, inlining declaration not available at the time.")]
        protected override bool CalculateMethod()
        {
            // Declared up front for the out parameters, to stay within C# 7.3.
            double delta;
            double gamma;
            double theta;
            double vega;
            double rho;
            // Spot reduced by dividends; it is used for both the price and the Greeks.
            double ex_dividend_underlying;

            // Starting values only; they are overwritten through out.
            delta = 0;
            gamma = 0;
            theta = 0;
            vega = 0;
            rho = 0;

            // The theoretical dividend is subtracted straight from spot with no discounting; for
            // example spot 100 with 2 gives 98.
            ex_dividend_underlying = m_underlyingPrice - m_theoreticalDividends;

            // check if at least one normal dividend is present, which is defined as one with a date. Not to be confused with a theoretical dividend, which is calculated based on the dividend rate and the time to expiry, so has no date.
            if (m_dividends != null)
            {
                // Dated dividends, when present, replace the theoretical one rather than adding to
                // it.
                if (m_dividends.Items.Count > 0)
                {
                    // The adjusted spot here comes from the dividend schedule, the dates and the
                    // rate, not from a simple subtraction.
                    ex_dividend_underlying = PayoffData.GetUnderlyingPriceWithDividendsAtExpiry(m_dividends, m_underlyingPrice, m_analysisDate, m_expiryDate, m_LLRiskFreeRate);
                }
            }

            // Dividends enter only through the lowered spot, not as cash drops inside the tree.
            Price = OptionCalc.Option_price_call_european_binomial(ex_dividend_underlying, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, OptionCalc.CALC_STEPS(m_numSteps));

            // Get sensitivities
            OptionCalc.Option_price_partials_american_call_binomial(
                S: ex_dividend_underlying,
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

            // Delta and gamma are taken with respect to the adjusted spot, not the quoted spot.
            Delta = delta;
            Gamma = gamma;
            Vega = vega / 100.0;

            // Note: 'year' is not a unit of theta. Theta is often expressed as 'per day' to understand the daily impact of time decay on the option's price. To calculate the amount the option's price will decrease with the passage of one calendar day, divide the theta by 365. This is based on the approximation that the option will lose value consistently over all days of the year, not just trading days. It's a standard practice, especially in retail trading platforms.
            Theta = theta / 365.0;

            // Note: 'rho' is the sensitivity of the option price to a 1% change in the risk-free interest rate. To express rho as a percentage, dividing it by 100 converts the sensitivity to decimal into a percentage.
            Rho = rho / 100.0;
            // Always returns false.
            return false;
        }

        /// <summary>
        /// Saves the current OptionCalcBinomialEuropeanCall object's data to a binary writer.
        /// </summary>
        /// <param name="bw">BinaryWriter instance to be used for writing the binary data.</param>
        internal override void SaveBinaryWriter(System.IO.BinaryWriter bw)
        {
            // Serialization tag for European binomial calls.
            base.SaveBinaryWriter(bw, MAGIC_NUMBER);
        }
    }

    /// <summary>
    /// Represents an European-style put option that can only be exercised at expiration.
    /// This class uses a binomial tree method to compute the price of the European put option.
    /// </summary>
    public class OptionCalcBinomialEuropeanPut : OptionCalc
    {
        // Magic number for binary serialization/deserialization identification
        internal const int MAGIC_NUMBER = 0x043B7B01;

        /// <summary>
        /// Default constructor initializes the option as an European-style put option, with a binomial tree method.
        /// </summary>
        public OptionCalcBinomialEuropeanPut()
        {
            // European put priced with a binomial tree.
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.PUT;
            m_method = OptionCalcMethod.BINOMIAL;
            m_futureOption = false;
        }

        /// <summary>
        /// Copy constructor that initializes a copy of another OptionCalcBinomialEuropeanPut instance.
        /// </summary>
        /// <param name="rhs">The OptionCalcBinomialEuropeanPut instance to copy.</param>
        public OptionCalcBinomialEuropeanPut(OptionCalcBinomialEuropeanPut rhs) : base(rhs)
        {
            // The flags are set again after the base copy so the copy is always a European
            // binomial put.
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.PUT;
            m_method = OptionCalcMethod.BINOMIAL;
            m_futureOption = false;
        }

        /// <summary>
        /// Creates a copy of the current OptionCalcBinomialEuropeanPut instance.
        /// </summary>
        /// <returns>A new OptionCalcBinomialEuropeanPut instance with the same values.</returns>
        public override OptionCalc CreateCopy()
        {
            // Copy of the same concrete class so it keeps its pricing and serialization tag.
            return new OptionCalcBinomialEuropeanPut(this);
        }

        /// <summary>
        /// Gets the payoff value for the put option at expiration based on the given underlying price.
        /// </summary>
        /// <param name="underlyingPrice">The price of the underlying asset.</param>
        /// <returns>The non-negative payoff value of the put option at expiration.</returns>
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // Put payoff, floored at zero.
            return Math.Max(Strike - underlyingPrice, 0.0);
        }

        /// <summary>
        /// Calculates the price and Greeks (sensitivities) for the binomial tree put option.
        /// </summary>
        /// <returns>Always false.</returns>
        [SuppressMessage("Style", "IDE0018:Variable declaration can be inlined", Justification = "Compatibility Note: uses .NET Framework 4.8, C# up to v7.3, inlining declaration not available at the time.")]
        protected override bool CalculateMethod()
        {
            double delta;
            double gamma;
            double theta;
            double vega;
            double rho;
            // Spot reduced by dividends; it feeds both the price and the Greeks.
            double ex_dividend_underlying;

            // Starting values only; they are overwritten through out.
            delta = 0;
            gamma = 0;
            theta = 0;
            vega = 0;
            rho = 0;

            // The theoretical dividend is subtracted from spot undiscounted; for example spot 100
            // with 2 gives 98.
            ex_dividend_underlying = m_underlyingPrice - m_theoreticalDividends;

            // check if at least one normal dividend is present, which is defined as one with a date. Not to be confused with a theoretical dividend, which is calculated based on the dividend rate and the time to expiry, so has no date.
            if (m_dividends != null)
            {
                // Dated dividends replace the theoretical adjustment when at least one is present.
                if (m_dividends.Items.Count > 0)
                {
                    ex_dividend_underlying = PayoffData.GetUnderlyingPriceWithDividendsAtExpiry(m_dividends, m_underlyingPrice, m_analysisDate, m_expiryDate, m_LLRiskFreeRate);
                }
            }

            // Dividends enter only through the lowered spot.
            Price = OptionCalc.Option_price_put_european_binomial(ex_dividend_underlying, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, OptionCalc.CALC_STEPS(m_numSteps));

            // Get sensitivities
            OptionCalc.Option_price_partials_american_put_binomial(
                S: ex_dividend_underlying,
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

            // Delta and gamma are relative to the adjusted spot.
            Delta = delta;
            Gamma = gamma;
            Vega = vega / 100.0;

            // Note: 'year' is not a unit of theta. Theta is often expressed as 'per day' to understand the daily impact of time decay on the option's price. To calculate the amount the option's price will decrease with the passage of one calendar day, divide the theta by 365. This is based on the approximation that the option will lose value consistently over all days of the year, not just trading days. It's a standard practice, especially in retail trading platforms.
            Theta = theta / 365.0;

            // Note: 'rho' is the sensitivity of the option price to a 1% change in the risk-free interest rate. To express rho as a percentage, dividing it by 100 converts the sensitivity to decimal into a percentage.
            Rho = rho / 100.0;
            // Always returns false.
            return false;
        }

        /// <summary>
        /// Saves the current OptionCalcBinomialEuropeanPut object's data to a binary writer.
        /// </summary>
        /// <param name="bw">BinaryWriter instance to be used for writing the binary data.</param>
        internal override void SaveBinaryWriter(System.IO.BinaryWriter bw)
        {
            // Serialization tag for European binomial puts.
            base.SaveBinaryWriter(bw, MAGIC_NUMBER);
        }
    }
}
