/*
 * Prices a European digital put and its sensitivities by calling OptionPricer2.EvaluateDigital
 * repeatedly. CalculateGreeks checks spot and strike, turns the percentage volatility and foreign
 * rate into fractions, and prices once. It restates that price in the requested premium
 * convention. It then gets delta, gamma, vega and rho by central differences. These re-pricings go
 * through PricingContext, which holds the strike, expiry, foreign rate and payment side that stay
 * fixed. Theta comes from re-pricing one day closer to expiry, and only delta is finally adjusted
 * by ApplyDeltaConvention.
 */
using DataFeed;
using elbeRen;
using System;
using System.IO;
using System.Security;
namespace OptionPricing
{
    internal static class BinaryPricing
    {
        /// <summary>
        /// Pays 1 when the underlying is at or below the strike, else 0, so strike 1.10 gives 1.0
        /// at 1.10 and 0.0 at 1.11. A strike that fails IsValidInput also gives 0.
        /// </summary>
        internal static double BinaryPayoff(double strike, double underlyingPrice)
        {
            if (!BarrierPricing2.IsValidInput(strike, 'Ŕ', 334))
            {
                return 0.0;
            }
            if (underlyingPrice > strike)
            {
                return 0.0;
            }
            return 1.0;
        }

        internal static PricingResult CalculateGreeks(double spot, double strike, double riskFreeRate, double foreignRiskFreeRate, double yearsToExpiry, double volatility, FXDeltaConvention deltaConvention, FXPremiumConvention premiumConvention, FXPaymentForeignDomesticEnum paymentForeignDomestic)
        {
            PricingContext context = new PricingContext();
            PricingResult result = default(PricingResult);
            double underlying = spot;
            context.Strike = strike;
            if (!BarrierPricing2.IsValidInput(underlying, 'Ȓ', 520) || !BarrierPricing2.IsValidInput(context.Strike, '?', 37))
            {
                result.IsValid = false;
                return result;
            }

            // Volatility arrives in percent (12 becomes 0.12), as does the foreign rate, while
            // riskFreeRate is passed on unscaled.
            double vol = volatility * 0.01;
            double rate = riskFreeRate;
            context.ForeignRate = foreignRiskFreeRate * 0.01;
            context.YearsToExpiry = yearsToExpiry;
            context.IsForeign = paymentForeignDomestic == FXPaymentForeignDomesticEnum.FOREIGN;

            double price = OptionPricer2.EvaluateDigital(underlying, context.Strike, context.YearsToExpiry, vol, rate, context.ForeignRate, OptionSeries.Put, context.IsForeign);
            double premium = price;
            // Kept apart from premium because ApplyDeltaConvention always receives the
            // percent-foreign figure, whatever premiumConvention is; price 0.5 at spot 1.25 gives
            // 0.4.
            double premiumPercentForeign = price / underlying;
            // Any other convention leaves premium as the raw price. The Greeks below are always
            // computed on the raw price, not on the converted premium.
            switch (premiumConvention)
            {
                case FXPremiumConvention.PercentForeign:
                    premium = premiumPercentForeign;
                    break;
                case FXPremiumConvention.PercentDomestic:
                    premium = price / context.Strike;
                    break;
                case FXPremiumConvention.PipsForeign:
                    premium = price / (underlying * context.Strike);
                    break;
            }
            result.Price = premium;
            result.IsValid = true;

            // Spot step is 0.1% of spot with a floor of 1E-05: spot 1.25 steps by 0.00125, spot
            // 0.005 would step by 5E-06 and is raised to 1E-05.
            double bump = underlying * 0.001;
            if (bump < 1E-05)
            {
                bump = 1E-05;
            }

            Func<double, double, double, double> evaluate = new Func<double, double, double, double>(context.EvaluatePrice);
            double priceUp = evaluate(underlying + bump, rate, vol);
            double priceDown = evaluate(underlying - bump, rate, vol);
            double delta = (priceUp - priceDown) / (2.0 * bump);
            // Second difference reuses the unbumped price as the centre point.
            double gamma = (priceUp - 2.0 * price + priceDown) / (bump * bump);

            double volBump = 0.0001;
            double priceVolUp = evaluate(underlying, rate, vol + volBump);
            double priceVolDown = evaluate(underlying, rate, vol - volBump);
            // Dividing by 100 expresses vega per one volatility point, since vol is a fraction
            // here.
            double vega = (priceVolUp - priceVolDown) / (2.0 * volBump * 100.0);

            // One day as a year fraction, 1/365.
            double oneDay = 0.0027397260273972603;
            // With one day or less left, Theta keeps its default of 0.
            if (context.YearsToExpiry > oneDay)
            {
                double priceTomorrow = OptionPricer2.EvaluateDigital(underlying, context.Strike, context.YearsToExpiry - oneDay, vol, rate, context.ForeignRate, OptionSeries.Put, context.IsForeign);
                // Dividing by oneDay and then by 365 cancels out, so theta equals the one-day
                // price change.
                result.Theta = (priceTomorrow - price) / oneDay / 365.0;
            }

            double rateBump = 0.0001;
            double priceRateUp = evaluate(underlying, rate + rateBump, vol);
            double priceRateDown = evaluate(underlying, rate - rateBump, vol);
            double rho = (priceRateUp - priceRateDown) / (2.0 * rateBump * 100.0);

            // Only delta is converted; gamma, vega, theta and rho stay in raw-price terms.
            OptionPricer2.ApplyDeltaConvention(ref delta, deltaConvention, underlying, context.Strike, vol, rate, context.ForeignRate, context.YearsToExpiry, premiumPercentForeign);

            result.Delta = delta;
            result.Gamma = gamma;
            result.Vega = vega;
            result.Rho = rho;
            return result;
        }

        /// <summary>
        /// Writes the flag only when key1 XOR key2 equals 51; otherwise nothing is written.
        /// </summary>
        [SecuritySafeCritical]
        internal static void WriteFlag<TWriter>(TWriter writer, bool value, short key1, int key2) where TWriter : BinaryWriter
        {
            if ((key2 ^ key1) == 51)
            {
                writer.Write(value);
            }
        }

        /// <summary>
        /// Holds the inputs that stay fixed, so the evaluate delegate varies only spot, rate and
        /// volatility.
        /// </summary>
        private sealed class PricingContext
        {
            public double Strike;

            public double YearsToExpiry;

            public double ForeignRate;

            public bool IsForeign;

            internal double EvaluatePrice(double spot, double rate, double volatility)
            {
                return OptionPricer2.EvaluateDigital(spot, Strike, YearsToExpiry, volatility, rate, ForeignRate, OptionSeries.Put, IsForeign);
            }
        }

        /// <summary>
        /// On invalid input every field keeps its default: IsValid false and all values 0.
        /// </summary>
        internal struct PricingResult
        {
            public bool IsValid;

            public double Price;

            public double Delta;

            public double Gamma;

            public double Theta;

            public double Vega;

            public double Rho;
        }
    }
}
