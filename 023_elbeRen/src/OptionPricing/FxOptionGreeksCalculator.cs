/*
 * Prices a European FX call under a Black-Scholes style model and returns the premium and a set of
 * sensitivities in an FxGreeks struct, flagging bad input or any exception through HasError
 * instead of throwing. CalculateGreeks turns the rates and volatility into d1, d2 and
 * normal-distribution values, converts the price to the requested premium convention, picks a
 * delta convention, and rescales several sensitivities before storing them. AdjustForStrike and
 * SignOfValue are standalone helpers that share no state with it.
 */
using DataFeed;
using System;

namespace OptionPricing
{
    internal static class FxOptionGreeksCalculator
    {
        internal static FxOptionGreeksCalculator.FxGreeks CalculateGreeks(double spot, double strike, double domesticRate, double foreignRate, double time, double volatility, DataFeed.FXPremiumConvention premiumConvention, DataFeed.FXDeltaConvention deltaConvention)
        {
            // Starts all-zero with HasError false, so a value the code never sets reads as 0.
            FxOptionGreeksCalculator.FxGreeks greeks = default(FxOptionGreeksCalculator.FxGreeks);
            try
            {
                // Bad strike, spot or time returns early with HasError set; zero volatility passes
                // this check.
                if (OptionGridPricer.GetAbsoluteValueFlagged(strike, 872, 879) < 0.0d
                    || OptionGridPricer.GetAbsoluteValueFlagged(spot, 113, 118) < double.Epsilon
                    || time < double.Epsilon)
                {
                    greeks.HasError = true;
                    return greeks;
                }

                double rd = domesticRate;
                // The foreign rate and volatility are scaled by 0.01, so 5 becomes 0.05, while
                // domesticRate is used as given.
                double rf = foreignRate * 0.01;
                double sigma = volatility * 0.01;
                // Half the variance: volatility 10 gives sigma 0.1 and halfVariance 0.005.
                double halfVariance = sigma * sigma * 0.5;

                double domesticDiscount = elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.ApplyMathFunction(-rd * time, 673, 654);
                double foreignDiscount = elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.ApplyMathFunction(-rf * time, 588, 611);
                double forward = spot * elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.ApplyMathFunction((rd - rf) * time, 392, 423);

                double logMoneyness = elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.ApplyMathFunction(spot / strike, 523, 571);
                double sqrtTime = elbeRen.FX.BlackScholes.FXOptionCalcVanillaBlackScholesCall.ApplyMathFunction(time, 865, 802);
                double sigmaSqrtTime = sigma * sqrtTime;
                // d1 and d2 differ only by the sign of halfVariance, so d1 - d2 equals sigma times
                // sqrtTime.
                double d1 = (logMoneyness + (rd - rf + halfVariance) * time) / sigmaSqrtTime;
                double d2 = (logMoneyness + (rd - rf - halfVariance) * time) / sigmaSqrtTime;

                double nd1 = NormalDistribution.Cdf(d1);
                double nd2 = NormalDistribution.Cdf(d2);
                double pdfD1 = NormalDistribution.Pdf(d1);
                double d1Squared = d1 * d1;
                double d1d2 = d1 * d2;
                // Shared by charm and color below.
                double charmDenominator = 2.0d * time * sigmaSqrtTime;
                double charmNumerator = 2.0d * (rd - rf) * time - d2 * sigmaSqrtTime;

                double price = domesticDiscount * (forward * nd1 - strike * nd2);
                // Price divided by spot, used both as a premium convention and in the
                // premium-adjusted spot delta.
                double pricePercentForeign = price / spot;

                double premium;
                // Example with price 0.02, spot 1.25, strike 1.3: PercentForeign 0.016,
                // PercentDomestic about 0.01538, ForeignPips 0.02 / 1.625, about 0.01231. Unknown
                // values fall back to the raw price.
                switch (premiumConvention)
                {
                    case DataFeed.FXPremiumConvention.Pips:
                        premium = price;
                        break;
                    case DataFeed.FXPremiumConvention.PercentForeign:
                        premium = pricePercentForeign;
                        break;
                    case DataFeed.FXPremiumConvention.PercentDomestic:
                        premium = price / strike;
                        break;
                    case DataFeed.FXPremiumConvention.ForeignPips:
                        premium = price / (spot * strike);
                        break;
                    default:
                        premium = price;
                        break;
                }

                // Normal CDF at the midpoint of d1 and d2, so d1 0.3 and d2 0.1 give Cdf(0.2).
                double simpleDelta = NormalDistribution.Cdf((d1 + d2) * 0.5);

                double delta;
                // Unknown conventions fall back to the same formula as Spot.
                switch (deltaConvention)
                {
                    case DataFeed.FXDeltaConvention.Spot:
                        delta = foreignDiscount * nd1;
                        break;
                    case DataFeed.FXDeltaConvention.SpotPremiumAdjusted:
                        // Spot delta minus the premium expressed as a fraction of spot.
                        delta = foreignDiscount * nd1 - pricePercentForeign;
                        break;
                    case DataFeed.FXDeltaConvention.Forward:
                        delta = nd1;
                        break;
                    case DataFeed.FXDeltaConvention.ForwardPremiumAdjusted:
                        delta = strike / forward * nd2;
                        break;
                    case DataFeed.FXDeltaConvention.Simple:
                        delta = simpleDelta;
                        break;
                    default:
                        delta = foreignDiscount * nd1;
                        break;
                }

                double gamma = foreignDiscount * pdfD1 / (spot * sigmaSqrtTime);
                double theta = -foreignDiscount * (pdfD1 * spot * sigma) / (2.0d * sqrtTime) + (rf * spot * foreignDiscount * nd1 - rd * strike * domesticDiscount * nd2);
                double vega = spot * foreignDiscount * sqrtTime * pdfD1;
                double rho = strike * time * domesticDiscount * nd2;
                double speed = -foreignDiscount * pdfD1 / (spot * spot * sigmaSqrtTime) * (d1 / sigmaSqrtTime + 1.0d);
                double charm = -rf * foreignDiscount * nd1 + foreignDiscount * pdfD1 * (charmNumerator / charmDenominator);
                double color = -foreignDiscount * pdfD1 / (2.0d * spot * time * sigmaSqrtTime) * (2.0d * rf * time + 1.0d + charmNumerator / charmDenominator * d1);
                double volga = spot * foreignDiscount * sqrtTime * pdfD1 * d1d2 / sigma;
                double vanna = -foreignDiscount * pdfD1 * d2 / sigma;
                double zomma = pdfD1 * (d1d2 - 1.0d) / (spot * sigma * sqrtTime);
                double vegaDecay = spot * pdfD1 * sqrtTime * (rd * d1 / sigmaSqrtTime - (1.0d + d1d2) / (2.0d * time));
                // Ultima is scaled by 0.01 here and again below, 0.0001 overall.
                double ultima = -vega / (sigma * sigma) * (d1d2 * (1.0d - d1d2) + d1Squared + d2 * d2) * 0.01;

                // 0.0027397260273972603 equals 1/365; theta, charm and color take it, vegaDecay
                // takes it together with 0.01, and the vega-type values take 0.01.
                theta *= 0.0027397260273972603;
                vega *= 0.01;
                rho *= 0.01;
                vanna *= 0.01;
                charm *= 0.0027397260273972603;
                color *= 0.0027397260273972603;
                vegaDecay = vegaDecay * 0.01 * 0.0027397260273972603;
                volga *= 0.01;
                ultima *= 0.01;

                // Callers read the premium from Delta, the delta from Vega, gamma from Theta and
                // so on, following these assignments.
                greeks.Delta = premium;
                greeks.Vega = delta;
                greeks.Theta = gamma;
                greeks.Rho = theta;
                greeks.Gamma = vega;
                greeks.Charm = rho;
                greeks.ForeignDelta = vanna;
                greeks.ForeignVega = charm;
                greeks.ForeignRho = speed;
                greeks.Volga = zomma;
                greeks.Vanna = color;
                greeks.Speed = vegaDecay;
                greeks.Zomma = volga;
                greeks.Color = ultima;
            }
            catch
            {
                // The struct is filled only after every calculation, so an exception thrown before
                // that leaves all values at zero.
                greeks.HasError = true;
            }

            return greeks;
        }

        /// <summary>
        /// Subtracts (spot - strike) / spot when spot is at or above strike, otherwise nothing:
        /// value 0.5, spot 1.25, strike 1.0 gives 0.5 - 0.2 = 0.3.
        /// </summary>
        internal static double AdjustForStrike(double value, double spot, double strike)
        {
            double adjustment = default(double);
            if (spot >= strike)
            {
                adjustment = (spot - strike) / spot;
            }

            return value - adjustment;
        }

        [System.Security.SecuritySafeCritical()]
        internal static int SignOfValue(double value, short selector, int fallback)
        {
            // Math.Sign is used only when selector XOR fallback is 82, e.g. selector 80 and
            // fallback 2; any other pair returns fallback unchanged. Math.Sign throws on NaN.
            if (((selector ^ fallback) - 82) == 0)
            {
                return Math.Sign(value);
            }

            return fallback;
        }

        /// <summary>
        /// Result of CalculateGreeks; HasError true means the numeric fields should not be used.
        /// </summary>
        internal struct FxGreeks
        {
            public bool HasError;
            public double Delta;
            public double Vega;
            public double Theta;
            public double Rho;
            public double Gamma;
            public double Charm;
            public double ForeignDelta;
            public double ForeignVega;
            public double ForeignRho;
            public double Volga;
            public double Vanna;
            public double Speed;
            public double Zomma;
            public double Color;
        }
    }
}
