/*
 * Prices a put option that is knocked out if the underlying touches either of a lower and an upper
 * barrier, and estimates its sensitivities. SumSeriesTerms gives the value as a finite sum of
 * reflected put prices from BlackScholesPricing.PutPrice. CalculateGreeks converts percentage
 * inputs, screens out degenerate cases, converts the series value into the requested premium
 * convention, and then reprices the series with bumped inputs to get delta, gamma, vega, theta and
 * rho by finite differences. PutPayoff gives the payoff at expiry, which is zero once a barrier
 * has been touched.
 */
using System;

using renlaVel;
using DataFeed;

namespace OptionPricing
{
    internal static class PricingFormulas
    {
        /// <summary>
        /// Sets the series range n = -5..5, so each valuation sums 11 pairs of terms and makes 22
        /// PutPrice calls.
        /// </summary>
        private const int SERIES_TERMS = 5;

        /// <summary>
        /// A barrier only applies when IsValidInput accepts it. Otherwise the payoff is the plain
        /// put intrinsic value max(strike - spot, 0).
        /// </summary>
        internal static double PutPayoff(double lowerBarrier, double upperBarrier, double strike, double underlyingPrice)
        {
            if (BarrierPricing2.IsValidInput(lowerBarrier) && underlyingPrice <= lowerBarrier)
            {
                return 0;
            }

            if (BarrierPricing2.IsValidInput(upperBarrier) && underlyingPrice >= upperBarrier)
            {
                return 0;
            }

            return Math.Max(strike - underlyingPrice, 0);
        }

        /// <summary>
        /// Returns 0 whenever spot is on or outside a barrier, the barriers are not ordered, or
        /// volatility or time is not positive. These guards also keep the logarithm-free powers and
        /// divisions below finite.
        /// </summary>
        internal static double SumSeriesTerms(double underlyingPrice, double strike, double lowerBarrier, double upperBarrier,
                                              double yearsToExpiry, double volatility, double riskFreeRate, double foreignRate)
        {
            if (underlyingPrice <= lowerBarrier)
            {
                return 0;
            }

            if (underlyingPrice >= upperBarrier)
            {
                return 0;
            }

            if (lowerBarrier >= upperBarrier)
            {
                return 0;
            }

            if (volatility <= 0)
            {
                return 0;
            }

            if (yearsToExpiry <= 0)
            {
                return 0;
            }

            // Carry exponent for the reflection weights. For example, r = 0.05, f = 0.03 and vol =
            // 0.2 give 0.02 / 0.04 - 0.5 = 0, so every weight becomes 1.
            double mu = (riskFreeRate - foreignRate) / (volatility * volatility) - 0.5;
            double sum = 0;

            for (int n = -SERIES_TERMS; n <= SERIES_TERMS; n++)
            {
                // Scales spot by (upper/lower)^(2n). The n = 0 term uses the unshifted spot.
                double shift = Math.Pow(upperBarrier / lowerBarrier, 2.0 * n);
                double shiftedPrice = BlackScholesPricing.PutPrice(underlyingPrice * shift, strike, yearsToExpiry, riskFreeRate, foreignRate, volatility);
                double firstTerm = Math.Pow(upperBarrier / lowerBarrier, 2.0 * n * mu) * shiftedPrice;

                // Mirror image of spot, lower^(2n+2) / (upper^(2n) * spot). For n = 0 this is
                // lower^2 / spot.
                double reflectedSpot = Math.Pow(lowerBarrier, 2.0 * (n + 1)) / (Math.Pow(upperBarrier, 2.0 * n) * underlyingPrice);
                double reflectedPrice = BlackScholesPricing.PutPrice(reflectedSpot, strike, yearsToExpiry, riskFreeRate, foreignRate, volatility);
                double secondTerm = Math.Pow(Math.Pow(lowerBarrier, n + 1) / (underlyingPrice * Math.Pow(upperBarrier, n)), 2.0 * mu) * reflectedPrice;

                sum += firstTerm - secondTerm;
            }

            return sum;
        }

        /// <summary>
        /// The premium convention affects only Price. The greeks are taken from the unconverted
        /// series value.
        /// </summary>
        internal static GreekResult CalculateGreeks(double underlyingPrice, double strike, double lowerBarrier, double upperBarrier,
                                                    DateTime valuationDate, DateTime expiryDate, double volatilityPercent, double riskFreeRate,
                                                    double foreignRatePercent, FXPremiumConvention premiumConvention, FXDeltaConvention deltaConvention,
                                                    double rebate, bool useSimulatedGreeks, Dividends dividends)
        {
            GreekResult result = new GreekResult();

            // Uses an ACT/365 year fraction, so 182.5 days gives 0.5.
            double yearsToExpiry = (expiryDate - valuationDate).TotalDays / 365.0;

            if (!BarrierPricing2.IsValidInput(underlyingPrice)
                || !BarrierPricing2.IsValidInput(strike)
                || !BarrierPricing2.IsValidInput(lowerBarrier)
                || !BarrierPricing2.IsValidInput(upperBarrier))
            {
                // Early returns leave every other field at the struct default of 0.
                result.IsValid = false;
                return result;
            }

            if (underlyingPrice <= lowerBarrier || underlyingPrice >= upperBarrier || lowerBarrier >= upperBarrier)
            {
                result.Price = 0;
                result.IsValid = true;
                return result;
            }

            double volatility = volatilityPercent * 0.01;
            // With no volatility or no time left, the value collapses to the put intrinsic value
            // while spot is between the barriers.
            if (volatility <= 0 || yearsToExpiry <= 0)
            {
                result.Price = Math.Max(0, strike - underlyingPrice);
                result.IsValid = true;
                return result;
            }

            double foreignRate = foreignRatePercent * 0.01;
            double value = SumSeriesTerms(underlyingPrice, strike, lowerBarrier, upperBarrier, yearsToExpiry, volatility, riskFreeRate, foreignRate);
            // Truncating the series at 11 terms can leave a small negative sum, so it is floored
            // at zero.
            if (value < 0)
            {
                value = 0;
            }

            double premium = value;
            // Series value per unit of spot. Used for PERCENT_FOREIGN and for the premium-adjusted
            // delta conventions.
            double premiumInForeign = value / underlyingPrice;
            // Any convention not listed keeps the raw series value as the premium.
            switch (premiumConvention)
            {
                case FXPremiumConvention.PERCENT_FOREIGN:
                    premium = premiumInForeign;
                    break;
                case FXPremiumConvention.PERCENT_DOMESTIC:
                    premium = value / strike;
                    break;
                case FXPremiumConvention.PIPS_FOREIGN:
                    premium = value / (underlyingPrice * strike);
                    break;
            }

            result.Price = premium;
            result.IsValid = true;

            // Relative bump of 0.1% of spot. A spot of 1.2 gives 0.0012, while a spot of 0.005
            // would give 0.000005 and is raised to the 1e-05 floor.
            double spotStep = underlyingPrice * 0.001;
            if (spotStep < 1e-05)
            {
                spotStep = 1e-05;
            }

            // Captures foreignRate so that the bump calls pass only the seven inputs that vary.
            Func<double, double, double, double, double, double, double, double> price =
                (spot, k, lower, upper, years, vol, rate) => SumSeriesTerms(spot, k, lower, upper, years, vol, rate, foreignRate);

            double basePrice = price(underlyingPrice, strike, lowerBarrier, upperBarrier, yearsToExpiry, volatility, riskFreeRate);
            double priceUp = price(underlyingPrice + spotStep, strike, lowerBarrier, upperBarrier, yearsToExpiry, volatility, riskFreeRate);
            // If a bumped spot lands on or beyond a barrier, the series returns 0 for that side.
            double priceDown = price(underlyingPrice - spotStep, strike, lowerBarrier, upperBarrier, yearsToExpiry, volatility, riskFreeRate);
            double delta = (priceUp - priceDown) / (2.0 * spotStep);
            double gamma = (priceUp - 2.0 * basePrice + priceDown) / (spotStep * spotStep);

            double volStep = 0.0001;
            double volUp = price(underlyingPrice, strike, lowerBarrier, upperBarrier, yearsToExpiry, volatility + volStep, riskFreeRate);
            double volDown = price(underlyingPrice, strike, lowerBarrier, upperBarrier, yearsToExpiry, volatility - volStep, riskFreeRate);
            // Dividing by 100 expresses vega per one volatility point rather than per unit of
            // volatility.
            double vega = (volUp - volDown) / (2.0 * volStep * 100.0);

            double dayStep = 1.0 / 365.0;
            // Since dayStep is 1/365, dividing by dayStep and then by 365 cancels out, so theta is
            // the one-day price change. Time is floored at 0, which makes the series return 0.
            double theta = (price(underlyingPrice, strike, lowerBarrier, upperBarrier, Math.Max(0, yearsToExpiry - dayStep), volatility, riskFreeRate) - basePrice) / dayStep / 365.0;

            double rateStep = 0.0001;
            double rateUp = price(underlyingPrice, strike, lowerBarrier, upperBarrier, yearsToExpiry, volatility, riskFreeRate + rateStep);
            double rateDown = price(underlyingPrice, strike, lowerBarrier, upperBarrier, yearsToExpiry, volatility, riskFreeRate - rateStep);
            // Dividing by 2 * 0.0001 * 100 gives the change per one percentage point of the rate.
            double rho = (rateUp - rateDown) / (2.0 * rateStep * 100.0);

            switch (deltaConvention)
            {
                // Conventions not listed keep the finite-difference spot delta.
                case FXDeltaConvention.SPOT_PREMIUM_ADJUSTED:
                    delta -= premiumInForeign;
                    break;
                case FXDeltaConvention.FORWARD:
                    // Forward delta scales the spot delta by exp(f*T). For example, f = 0.03 and T
                    // = 0.5 give a factor of about 1.0151.
                    delta = Math.Exp(foreignRate * yearsToExpiry) * delta;
                    break;
                case FXDeltaConvention.FORWARD_PREMIUM_ADJUSTED:
                    delta = Math.Exp(foreignRate * yearsToExpiry) * (delta - premiumInForeign);
                    break;
                case FXDeltaConvention.SIMPLE:
                    // Uses N(ln(F/K) / (vol * sqrt(T))) - 1 with forward F = S * exp((r - f) * T).
                    // This ignores the barriers and the series value.
                    delta = NormalDistribution.NormalCumulativeDistribution(
                                Math.Log(underlyingPrice * Math.Exp((riskFreeRate - foreignRate) * yearsToExpiry) / strike)
                                / (volatility * Math.Sqrt(yearsToExpiry))) - 1.0;
                    break;
            }

            result.Delta = delta;
            result.Gamma = gamma;
            result.Vega = vega;
            result.Theta = theta;
            result.Rho = rho;
            // Higher-order greeks are not estimated and are reported as 0.
            result.Vanna = 0;
            result.Charm = 0;
            result.Speed = 0;
            result.Zomma = 0;
            result.Color = 0;
            result.Veta = 0;
            result.Vomma = 0;
            result.Ultima = 0;
            result.Lambda = 0;

            return result;
        }

        /// <summary>
        /// Value type, so each caller receives its own copy of the results. IsValid is false only
        /// when the inputs are rejected.
        /// </summary>
        internal struct GreekResult
        {
            public bool IsValid;
            public double Price;
            public double Delta;
            public double Gamma;
            public double Theta;
            public double Vega;
            public double Rho;
            public double Vanna;
            public double Charm;
            public double Speed;
            public double Zomma;
            public double Color;
            public double Veta;
            public double Vomma;
            public double Ultima;
            public double Lambda;
        }
    }
}
