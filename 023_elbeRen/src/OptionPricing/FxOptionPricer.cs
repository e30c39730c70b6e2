/*
 * Prices a double no-touch FX option and its sensitivities. NoTouchPayoff gives the expiry payoff:
 * 1 when spot lies strictly between the two barriers. CalculateGreeks first validates spot and
 * both barriers. It returns a zero price when spot already sits outside the corridor. Otherwise it
 * takes a raw price from OptionPricer2.EvaluateGamma, rescales it by the premium convention, and
 * derives delta, gamma, vega, theta and rho by bumping one input at a time and repricing through
 * PricingInputs.ComputePrice, which keeps the barrier, expiry and foreign-rate values fixed
 * between calls.
 */
using System;

namespace OptionPricing {
    internal static class FxOptionPricer {
        /// <summary>
        /// Returns 1.0 only when spot is strictly inside (lower, upper); sitting exactly on a
        /// barrier, or either barrier failing the validity check, gives 0.0.
        /// </summary>
        internal static double NoTouchPayoff(double lowerBarrier, double upperBarrier, double spot) {
            if (!BarrierPricing2.IsValidInput(upperBarrier, '˨', 754))
                return 0.0;
            if (!BarrierPricing2.IsValidInput(lowerBarrier, 'ʌ', 662))
                return 0.0;
            if (spot > lowerBarrier && spot < upperBarrier)
                return 1.0;
            return 0.0;
        }

        /// <summary>
        /// Holds the inputs that stay fixed while CalculateGreeks bumps spot, rate or volatility;
        /// Strike carries the lower barrier, Barrier the upper barrier, and the Volatility field
        /// carries the foreign rate as a fraction rather than a volatility.
        /// </summary>
        private sealed class PricingInputs {
            public double Strike;
            public double Barrier;
            public double TimeToExpiry;
            public double Volatility;
            public PricingInputs() { }
            /// <summary>
            /// Passes its arguments to EvaluateGamma in the same slots as the unbumped call in
            /// CalculateGreeks, so a difference between repriced values comes only from the
            /// argument that was bumped.
            /// </summary>
            internal double ComputePrice(double spot, double rate, double volatility) {
                return OptionPricer2.EvaluateGamma(spot, Strike, Barrier, TimeToExpiry, volatility, rate, Volatility);
            }
        }

        /// <summary>
        /// When IsValid is false an input failed validation and every other field is left at its
        /// default.
        /// </summary>
        internal struct GreeksResult {
            public bool IsValid;
            public double Price;
            public double Delta;
            public double Gamma;
            public double Theta;
            public double Vega;
            public double Rho;
        }

        internal static GreeksResult CalculateGreeks(double spot, double lowerBarrier, double upperBarrier, double riskFreeRate, double foreignRatePercent, double yearsToExpiry, double volatilityPercent, DataFeed.FXDeltaConvention deltaConvention, DataFeed.FXPremiumConvention premiumConvention, elbeRen.FXPaymentForeignDomesticEnum paymentForeignDomestic) {
            var inputs = new PricingInputs();
            GreeksResult result = default;
            inputs.Strike = lowerBarrier;
            inputs.Barrier = upperBarrier;

            if (!BarrierPricing2.IsValidInput(spot, 'ȋ', 529)
                || !BarrierPricing2.IsValidInput(inputs.Strike, '̹', 803)
                || !BarrierPricing2.IsValidInput(inputs.Barrier, '\u0080', 154)) {
                result.IsValid = false;
                return result;
            }

            // Spot on or beyond either barrier means the option has already been touched: the
            // price is 0, the result is valid, and every Greek stays at zero.
            if (spot <= inputs.Strike || spot >= inputs.Barrier) {
                result.Price = 0.0;
                result.IsValid = true;
                return result;
            }

            // Volatility and the foreign rate arrive in percent and become fractions, e.g. 12.5
            // becomes 0.125; the domestic rate is used as given.
            double volatility = volatilityPercent * 0.01;
            double rate = riskFreeRate;
            inputs.Volatility = foreignRatePercent * 0.01;
            inputs.TimeToExpiry = yearsToExpiry;
            double rawPrice = OptionPricer2.EvaluateGamma(spot, inputs.Strike, inputs.Barrier, inputs.TimeToExpiry, volatility, rate, inputs.Volatility);

            double price = rawPrice;
            // Premium as a fraction of spot; the relative and USD conventions both use this ratio,
            // coin keeps the raw price, and any other convention falls through with the raw price.
            double premiumRatio = rawPrice / spot;
            switch (premiumConvention) {
                case DataFeed.FXPremiumConvention.FXPremiumRelative:
                    price = premiumRatio; break;
                case DataFeed.FXPremiumConvention.FXPremiumCoin:
                    price = rawPrice; break;
                case DataFeed.FXPremiumConvention.FXPremiumUSD:
                    price = rawPrice / spot; break;
            }

            result.Price = price;
            result.IsValid = true;

            // The spot bump is 0.1% of spot with a floor of 1e-5: spot 1.25 gives 0.00125, while
            // spot 0.005 would give 0.000005 and is raised to 0.00001.
            double spotBump = spot * 0.001;
            if (spotBump < 1E-05)
                spotBump = 1E-05;

            Func<double, double, double, double> priceAt = inputs.ComputePrice;
            double priceUp = priceAt.Invoke(spot + spotBump, rate, volatility);
            double priceDown = priceAt.Invoke(spot - spotBump, rate, volatility);
            // Central differences: delta comes from the up and down prices, and gamma from those
            // two plus the unbumped raw price.
            double delta = (priceUp - priceDown) / (2.0 * spotBump);
            double gamma = (priceUp - 2.0 * rawPrice + priceDown) / (spotBump * spotBump);

            double volBump = 0.0001;
            double priceVolUp = priceAt.Invoke(spot, rate, volatility + volBump);
            double priceVolDown = priceAt.Invoke(spot, rate, volatility - volBump);
            // The 0.0001 bump on the fractional volatility gives dP/dσ, and the extra division by
            // 100 scales it to a 0.01 volatility change.
            double vega = (priceVolUp - priceVolDown) / (2.0 * volBump * 100.0);

            // One day is 1/365 of a year, and theta stays 0 unless more than a day remains.
            // Dividing by oneDay and then by 365 cancels out, so theta equals P(T − 1/365) − P(T),
            // the one-day price change.
            double oneDay = 0.0027397260273972603;
            if (inputs.TimeToExpiry > oneDay) {
                double priceTomorrow = OptionPricer2.EvaluateGamma(spot, inputs.Strike, inputs.Barrier, inputs.TimeToExpiry - oneDay, volatility, rate, inputs.Volatility);
                result.Theta = (priceTomorrow - rawPrice) / oneDay / 365.0;
            }

            double rateBump = 0.0001;
            double priceRateUp = priceAt.Invoke(spot, rate + rateBump, volatility);
            double priceRateDown = priceAt.Invoke(spot, rate - rateBump, volatility);
            // Central difference over a 0.0001 rate bump, with the same extra division by 100 as
            // vega.
            double rho = (priceRateUp - priceRateDown) / (2.0 * rateBump * 100.0);

            // The bumped delta is adjusted in place for the delta convention, using the premium
            // ratio taken before the premium switch.
            OptionPricer2.ApplyDeltaConvention(ref delta, deltaConvention, spot, inputs.Strike, volatility, rate, inputs.Volatility, inputs.TimeToExpiry, premiumRatio);

            result.Delta = delta;
            result.Gamma = gamma;
            result.Vega = vega;
            result.Rho = rho;
            return result;
        }
    }
}
