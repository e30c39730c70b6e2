/*
 * Prices a European call between a lower and an upper barrier, along with its finite-difference
 * Greeks. ComputeGreeks validates spot, strike and both barriers, converts the percent volatility
 * and foreign rate to decimals, and prices through the 11-term series in SumSeriesTerms. It then
 * converts the premium by the premium convention and reprices at bumped spot, volatility, time and
 * rate through VolatilityContext.PriceAt to get delta, gamma, vega, theta and rho. The context
 * carries b so every bumped call reuses it through a seven-argument delegate. CallPayoff gives the
 * expiry payoff, checked against the upper barrier only.
 */
using renlaVel;
using elbeRen;
using elbeRen.FX;
using elbeRen.FX.Barrier.European;

using DataFeed;
using System;
using System.Linq;

namespace OptionPricing
{
    internal static class PayoffMath
    {
        /// <summary>
        /// Output of ComputeGreeks; a default instance has every field 0 and IsTerminal false,
        /// which is what an input rejected by IsValidInput returns.
        /// </summary>
        internal struct GreekResult
        {
            /// <summary>
            /// True whenever inputs pass validation, including the zero-premium exits for spot
            /// outside the barriers, crossed barriers, non-positive volatility or non-positive
            /// time.
            /// </summary>
            public bool IsTerminal;
            public double Premium;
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
            public double VannaVolgaRatio;
        }

        /// <summary>
        /// Returns max(spot - strike, 0) unless spot is above the upper barrier, which gives 0;
        /// spot equal to the barrier still pays, and a barrier rejected by IsValidInput gives the
        /// plain call payoff. Example: strike 1.20, barrier 1.40, spot 1.30 gives 0.10, spot 1.45
        /// gives 0.
        /// </summary>
        internal static double CallPayoff(double UpperBarrier, double Strike, double underlyingPrice)
        {
            double barrier = UpperBarrier;
            if (!BarrierPricing2.IsValidInput(barrier, 'ē', 265))
            {
                return (Math.Max((underlyingPrice - Strike), (0.0)));
            }
            if ((underlyingPrice > barrier))
            {
                return ((0.0));
            }
            return (Math.Max((underlyingPrice - Strike), (0.0)));
        }

        /// <summary>
        /// Sums eleven terms, n from -5 to 5; each adds a spread of two CallPrice results (strike K
        /// minus strike U) at a spot scaled by PowerOf(U / L, 2n), weighted using mu, and subtracts
        /// the same spread at a second spot built from L, U and S. Returns 0 unless L &lt; S &lt;
        /// U, vol &gt; 0 and t &gt; 0; a negative sum is returned as is.
        /// </summary>
        internal static double SumSeriesTerms(double S, double K, double L, double U, double t, double vol, double r, double b)
        {
            if ((S <= L))
            {
                return 0.0;
            }
            if ((S >= U))
            {
                return 0.0;
            }
            if ((L >= U))
            {
                return 0.0;
            }
            if ((vol <= 0.0))
            {
                return 0.0;
            }
            if ((t <= 0.0))
            {
                return 0.0;
            }
            // mu depends only on the rates and volatility; e.g. r 0.05, b 0.03, vol 0.20 gives
            // 0.02 / 0.04 - 0.5 = 0.
            double mu = (r - b) / (vol * vol) - 0.5;
            double sum = 0.0;
            int terms = 5;
            for (int n = -terms; n <= terms; n++)
            {
                double scale = FxPricingMath.PowerOf(U / L, 2.0 * n, 806, '\u0307');
                double scaledSpot = S * scale;
                double callAtStrike = BlackScholesPricing.CallPrice(scaledSpot, K, t, r, b, vol);
                double callAtBarrier = BlackScholesPricing.CallPrice(scaledSpot, U, t, r, b, vol);
                double direct = FxPricingMath.PowerOf(U / S, 2.0 * mu, 369, '\u0150') * scale * (callAtStrike - callAtBarrier);

                // The second spot is built from L, U and S rather than from scaledSpot, and is
                // weighted using L / S instead of U / S.
                double reflectedSpot = FxPricingMath.PowerOf(L, 2.0 * (n + 1), 941, '\u038C') / (FxPricingMath.PowerOf(U, 2.0 * n, 67, 'b') * S);
                double reflectedAtStrike = BlackScholesPricing.CallPrice(reflectedSpot, K, t, r, b, vol);
                double reflectedAtBarrier = BlackScholesPricing.CallPrice(reflectedSpot, U, t, r, b, vol);
                double reflected = FxPricingMath.PowerOf(L / S, 2.0 * mu, 868, '\u0345') * reflectedSpot * (reflectedAtStrike - reflectedAtBarrier);

                sum += direct - reflected;
            }
            return sum;
        }

        internal static GreekResult ComputeGreeks(double UnderlyingPrice, double Strike, double LowerBarrier, double UpperBarrier, DateTime ExpiryDate, DateTime AnalysisDate, double Volatility, double RiskFreeRate, double ForeignRiskFreeRate, FXPremiumConvention PremiumConvention, FXDeltaConvention DeltaConvention, double BarrierRebate, bool UseSimulatedGreeks, Dividends Dividends)
        {
            VolatilityContext context = new VolatilityContext();
            GreekResult result = default(GreekResult);
            double S = UnderlyingPrice;
            double K = Strike;
            double L = LowerBarrier;
            double U = UpperBarrier;
            TimeSpan remaining = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(ExpiryDate, AnalysisDate, 197, 'Õ');
            // t is a year fraction: the value ComputeDayFraction returns for the span is divided
            // by 365.
            double t = OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref remaining, 418, 461) / 365.0;
            // A failed check returns the default result, so every Greek is 0 and IsTerminal is
            // false.
            if (!BarrierPricing2.IsValidInput(S, 'Ƌ', 401)
                || !BarrierPricing2.IsValidInput(K, 'ű', 363)
                || !BarrierPricing2.IsValidInput(L, '2', 40)
                || !BarrierPricing2.IsValidInput(U, '\n', 16))
            {
                result.IsTerminal = false;
                return result;
            }
            // Spot at or beyond either barrier counts as knocked out: premium 0, Greeks left 0,
            // IsTerminal true.
            if ((S <= L) || (S >= U))
            {
                result.Premium = (0.0);
                result.IsTerminal = true;
                return result;
            }
            if ((L >= U))
            {
                result.Premium = (0.0);
                result.IsTerminal = true;
                return result;
            }
            // Volatility arrives in percent, so 12 becomes 0.12.
            double vol = Volatility * 0.01;
            if ((vol <= 0.0) || (t <= 0.0))
            {
                result.Premium = (0.0);
                result.IsTerminal = true;
                return result;
            }
            double r = RiskFreeRate;
            // r is used as passed, while the foreign rate is divided by 100 and stored in the
            // context so that every PriceAt call below uses the same b.
            context.Volatility = ForeignRiskFreeRate * 0.01;
            double b = context.Volatility;
            double priceValue = SumSeriesTerms(S, K, L, U, t, vol, r, b);
            // Only the premium is floored at 0; the Greeks below use the unfloored PriceAt values.
            if (priceValue < 0)
            {
                priceValue = 0.0;
            }
            double premium = priceValue;
            double foreignPremium = (priceValue / S);
            // Example with price 0.02, S 1.25, K 1.20: ForeignToDomestic gives 0.016, Premium
            // 0.0167, PercentOfDomestic 0.0133, and any other convention keeps 0.02.
            // foreignPremium is kept for the delta adjustment whatever the convention.
            switch (PremiumConvention)
            {
                case FXPremiumConvention.ForeignToDomestic:
                    premium = foreignPremium;
                    break;
                case FXPremiumConvention.Premium:
                    premium = (priceValue / K);
                    break;
                case FXPremiumConvention.PercentOfDomestic:
                    premium = (priceValue / (S * K));
                    break;
                default:
                    break;
            }
            result.Premium = premium;
            result.IsTerminal = true;
            // Spot bump is 0.1% of spot with a floor of 1e-5; S 1.25 gives 0.00125. Delta and
            // gamma are central differences in raw price units, and a bumped spot that reaches a
            // barrier prices at 0.
            double du = S * 0.001;
            if ((du < 1e-05))
            {
                du = 1e-05;
            }
            Func<double, double, double, double, double, double, double, double> value = context.PriceAt;
            double basePrice = value(S, K, L, U, t, vol, r);
            double priceUp = value(S + du, K, L, U, t, vol, r);
            double priceDown = value(S - du, K, L, U, t, vol, r);
            double delta = (priceUp - priceDown) / (2.0 * du);
            double gamma = (priceUp - 2.0 * basePrice + priceDown) / (du * du);
            double dv = 0.0001;
            double volUp = value(S, K, L, U, t, vol + dv, r);
            double volDown = value(S, K, L, U, t, vol - dv, r);
            // Dividing by 100 gives vega per volatility point: a price difference of 0.00002 over
            // 2 × 0.0001 × 100 = 0.02 gives 0.001.
            double vega = (volUp - volDown) / (2.0 * dv * 100.0);
            double dt = 1d / 365d;
            // Dividing by dt and then by 365 cancels, so theta equals the price one day later
            // minus the current price; with t of one day or less the shifted price is 0.
            double theta = (value(S, K, L, U, t - dt, vol, r) - basePrice) / dt / 365d;
            double dr = 0.0001;
            double rateUp = value(S, K, L, U, t, vol, r + dr);
            double rateDown = value(S, K, L, U, t, vol, r - dr);
            // Like vega, rho is scaled to one percentage point of r.
            double rho = (rateUp - rateDown) / (2.0 * dr * 100.0);
            // SpotDelta subtracts price / S; ForwardDelta scales delta by ScaleValue of b × t, and
            // PremiumAdjustedDelta applies that scale after subtracting price / S.
            switch (DeltaConvention)
            {
                case FXDeltaConvention.SpotDelta:
                    delta -= foreignPremium;
                    break;
                case FXDeltaConvention.ForwardDelta:
                    delta = OptionCalcFutureBinomialCall.ScaleValue(context.Volatility * t, 338, 375) * delta;
                    break;
                case FXDeltaConvention.PremiumAdjustedDelta:
                    delta = OptionCalcFutureBinomialCall.ScaleValue(context.Volatility * t, 978, 1015) * (delta - foreignPremium);
                    break;
                default:
                    break;
            }
            result.Delta = delta;
            result.Gamma = gamma;
            result.Vega = vega;
            result.Theta = theta;
            result.Rho = rho;
            // The higher-order Greeks and the vanna-volga ratio are 0 on every path.
            result.Vanna = 0.0;
            result.Charm = 0.0;
            result.Speed = 0.0;
            result.Zomma = 0.0;
            result.Color = 0.0;
            result.Veta = 0.0;
            result.Vomma = 0.0;
            result.Ultima = 0.0;
            result.VannaVolgaRatio = 0.0;
            return result;
        }

        /// <summary>
        /// Holds b for PriceAt, which fits the seven-argument delegate used for bumping and passes
        /// the stored field as the eighth argument of SumSeriesTerms.
        /// </summary>
        private sealed class VolatilityContext
        {
            public double Volatility;

            public VolatilityContext()
            {
            }

            internal double PriceAt(double Spot, double Strike, double lowerBarrier, double upperBarrier, double time, double vol, double rate)
            {
                return (SumSeriesTerms(Spot, Strike, lowerBarrier, upperBarrier, time, vol, rate, this.Volatility));
            }
        }
    }
}
