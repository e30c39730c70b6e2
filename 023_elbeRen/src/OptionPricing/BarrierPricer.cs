/*
 * Prices a European up-and-in FX call and returns its greeks, and separately gives the call's
 * payoff at expiry. ComputeBarrierGreeks checks spot, strike, barrier and sigma first and returns
 * a struct with Valid false at the first one rejected. Otherwise it builds the price from a
 * vanilla call, a digital-style term and, when the barrier is above the strike, a reflected term.
 * It then converts that price and the first-order greeks from OptionGreeksCalculator into the
 * chosen premium and delta conventions. The higher-order greeks are taken from a vanilla call and
 * scaled by the price ratio, and everything is returned in the BarrierGreeks value with no shared
 * state.
 */
using System;

using DataFeed;

using elbeRen;
using elbeRen.FX.Binary;

namespace OptionPricing
{

    // --------------------------------------------------------------------------------

    internal static class BarrierPricer
    {

        // --------------------------------------------------------------------------------

        // Payoff at expiry of an up-and-in call.

        internal static double BarrierPayoff(double barrier, double strike, double underlyingPrice)
        {
            // When the barrier fails IsValidInput, the payoff ignores the barrier and is just
            // MaximumOf of the intrinsic value and zero.
            if (!BarrierPricing2.IsValidInput(barrier, 'ɴ', 622))
            {
                return FXOptionCalcBinaryCall.MaximumOf(underlyingPrice - strike, 0.0, 'Ύ', 946);
            }

            // Touching counts as knocked in: with barrier 1.20 and strike 1.10, a price of 1.20
            // pays 0.10, but a price of 1.19 pays 0.
            if (underlyingPrice >= barrier)
            {
                return Math.Max(underlyingPrice - strike, 0.0);
            }

            return 0.0;
        }

        // --------------------------------------------------------------------------------

        // Price and greeks of a European up-and-in FX call.

        internal static BarrierGreeks ComputeBarrierGreeks(
            double underlyingPrice,
            double strike,
            double barrier,
            double yearsToExpiry,
            double volatility,
            double riskFreeRate,
            double foreignRiskFreeRate,
            FXPremiumConvention premiumConvention,
            FXDeltaConvention deltaConvention,
            double rebate,
            BarrierKnockInOutEnum knockInOut,
            BarrierActiveEnum barrierActive,
            bool useSimulatedGreeks)
        {

            // A default struct has Valid false and every number zero, so the early returns give
            // zeros.
            BarrierGreeks result = new BarrierGreeks();

            double spot = underlyingPrice;

            // Each rejection returns before spot, sigma or any other checked value is used as a
            // divisor below.
            if (!BarrierPricing2.IsValidInput(spot, '»', 161) ||
                !BarrierPricing2.IsValidInput(strike, '˨', 754) ||
                !BarrierPricing2.IsValidInput(barrier, '̉', 787))
            {
                result.Valid = false;
                return result;
            }

            // Volatility arrives in percent, so an input of 12 becomes a sigma of 0.12.
            double sigma = volatility * 0.01;

            if (!BarrierPricing2.IsValidInput(sigma, '̂', 792))
            {
                result.Valid = false;
                return result;
            }

            // The foreign rate is also given in percent, but riskFreeRate is passed on as it is.
            double foreignRate = foreignRiskFreeRate * 0.01;
            double drift = OptionPricer2.DriftTerm(volatility, riskFreeRate, foreignRate);
            double sigmaSqrtT = sigma * OptionCalcFutureBinomialCall.ScaleValue(yearsToExpiry, 841, 877);
            double discount = OptionCalcFutureBinomialCall.ScaleValue(-riskFreeRate * yearsToExpiry, 940, 905);

            // The reflected spot is barrier squared over spot: a barrier of 1.2 and a spot of 1.0
            // give a ratio of 1.2 and a reflected spot of 1.44.
            double barrierRatio = barrier / spot;
            double reflectedSpot = barrier * barrierRatio;
            // The exponent 2·drift/sigma² divides by sigma squared, which relies on the sigma
            // check above.
            double reflectionFactor = FxPricingMath.PowerOf(barrierRatio, 2.0 * drift / (sigma * sigma), 716, '˭');
            double upperStrike = FXOptionCalcBinaryCall.MaximumOf(barrier, strike, 'ƪ', 406);

            double reflectedPart = 0.0;

            // The reflected put spread and its digital correction are added only when the barrier
            // is strictly above the strike; otherwise reflectedPart stays zero.
            if (barrier > strike)
            {
                double putAtStrike = BlackScholesPricing.PutPrice(reflectedSpot, strike, yearsToExpiry, riskFreeRate, foreignRate, sigma);
                double putAtBarrier = BlackScholesPricing.PutPrice(reflectedSpot, barrier, yearsToExpiry, riskFreeRate, foreignRate, sigma);

                reflectedPart = reflectionFactor * (putAtStrike - putAtBarrier + (barrier - strike) * discount *
                    NormalDistribution.NormalCumulativeDistribution(-OptionPricer2.PriceBinaryCall(barrier, spot, drift, sigmaSqrtT, yearsToExpiry)));
            }

            // The price is the call at upperStrike, plus (upperStrike − strike) times the discount
            // times a normal CDF term, plus reflectedPart.
            double price = BlackScholesPricing.CallPrice(spot, upperStrike, yearsToExpiry, riskFreeRate, foreignRate, sigma);
            price += (upperStrike - strike) * discount *
                NormalDistribution.NormalCumulativeDistribution(OptionPricer2.PriceBinaryCall(spot, upperStrike, drift, sigmaSqrtT, yearsToExpiry));
            price += reflectedPart;

            double callPrice, callDelta, callGamma, callTheta, callVega, callRho;
            double vanna, charm, speed, zomma, color, veta, vomma, ultima;

            // This risk run uses the plain strike rather than upperStrike; from it only callPrice
            // and the higher-order greeks feed into the result.
            BlackScholesPricing.ComputeCallRisk(spot, strike, yearsToExpiry, riskFreeRate, foreignRate, sigma,
                out callPrice, out callDelta, out callGamma, out callTheta, out callVega, out callRho,
                out vanna, out charm, out speed, out zomma, out color, out veta, out vomma, out ultima);

            // The vanilla call may be zero or invalid. In that case the scale falls back to 1
            // instead of dividing by it.
            double scale = BarrierPricing2.IsValidInput(callPrice, 'Ū', 368) ? price / callPrice : 1.0;

            double premium = 0.0;
            // pricePerSpot serves both the PERCENT_FOREIGN premium and the premium-adjusted delta
            // conventions.
            double pricePerSpot = price / spot;
            // forward is used only by the SIMPLE delta convention.
            double forward = spot * OptionCalcFutureBinomialCall.ScaleValue((riskFreeRate - foreignRate) * yearsToExpiry, 187, 158);

            // Premium convention.

            switch (premiumConvention)
            {
                // For example, a price of 0.02 with a spot of 1.25 gives a premium of 0.016 under
                // PERCENT_FOREIGN, and any unlisted convention keeps the raw price.
                case FXPremiumConvention.PERCENT_FOREIGN:
                    premium = pricePerSpot;
                    break;
                case FXPremiumConvention.PERCENT_DOMESTIC:
                    premium = price / strike;
                    break;
                case FXPremiumConvention.PIPS_FOREIGN:
                    premium = price / (spot * strike);
                    break;
                default:
                    premium = price;
                    break;
            }

            double delta, gamma, theta, vega, rho;

            // The first-order greeks come from OptionGreeksCalculator for a European series, using
            // the caller's knock direction, barrier side and rebate, so they can describe a
            // different barrier type than the price above.
            OptionGreeksCalculator.BarrierKnockInOutSeriesPrice(spot, sigma, riskFreeRate, foreignRate, yearsToExpiry, strike, 0.0, barrier, rebate,
                OptionSeries.EUROPEAN, knockInOut, barrierActive,
                out delta, out gamma, out theta, out vega, out rho);

            // Vega and rho are scaled to one percentage point and theta to one day on a 365-day
            // year.
            vega *= 0.01;
            theta *= 1.0 / 365.0;
            rho *= 0.01;

            // Vega, theta and rho are divided the same way as the premium so they share its units,
            // while delta and gamma are left unscaled here.
            switch (premiumConvention)
            {
                case FXPremiumConvention.PERCENT_FOREIGN:
                    vega /= spot;
                    theta /= spot;
                    rho /= spot;
                    break;
                case FXPremiumConvention.PERCENT_DOMESTIC:
                    vega /= strike;
                    theta /= strike;
                    rho /= strike;
                    break;
                case FXPremiumConvention.PIPS_FOREIGN:
                    vega /= spot * strike;
                    theta /= spot * strike;
                    rho /= spot * strike;
                    break;
                default:
                    break;
            }

            // Delta convention.

            switch (deltaConvention)
            {
                // The premium-adjusted conventions subtract price/spot, and the forward
                // conventions multiply by ScaleValue of foreignRate·T.
                case FXDeltaConvention.SPOT_PREMIUM_ADJUSTED:
                    delta -= pricePerSpot;
                    break;
                case FXDeltaConvention.FORWARD:
                    delta = OptionCalcFutureBinomialCall.ScaleValue(foreignRate * yearsToExpiry, 818, 791) * delta;
                    break;
                case FXDeltaConvention.FORWARD_PREMIUM_ADJUSTED:
                    delta = OptionCalcFutureBinomialCall.ScaleValue(foreignRate * yearsToExpiry, 748, 713) * (delta - pricePerSpot);
                    break;
                case FXDeltaConvention.SIMPLE:
                    // SIMPLE discards the calculator's delta and uses the normal CDF of
                    // TransformValue(forward/strike) over sigma·ScaleValue(T), so it does not
                    // depend on the barrier.
                    delta = NormalDistribution.NormalCumulativeDistribution(
                        BinomialPricer.TransformValue(forward / strike, 'ʜ', 666) /
                        (sigma * OptionCalcFutureBinomialCall.ScaleValue(yearsToExpiry, 494, 458)));
                    break;
                default:
                    break;
            }

            // Price holds the premium converted by the convention, not the raw price computed
            // above.
            result.Price = premium;
            result.Delta = delta;
            result.Gamma = gamma;
            result.Theta = theta;
            result.Vega = vega;
            result.Rho = rho;
            // The higher-order greeks come from the vanilla call on spot, rescaled by the ratio of the
            // barrier price to that call's price.
            result.Vanna = vanna * scale;
            result.Charm = charm * scale;
            result.Speed = speed * scale;
            result.Zomma = zomma * scale;
            result.Color = color * scale;
            result.Veta = veta * scale;
            result.Vomma = vomma * scale;
            result.Ultima = ultima * scale;
            // Valid becomes true only here, after every field has been filled in.
            result.Valid = true;

            return result;

        }

        // --------------------------------------------------------------------------------

        internal struct BarrierGreeks
        {
            /// <summary>
            /// Valid is false only for inputs rejected early, and all other fields are then zero.
            /// </summary>
            public bool Valid;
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
        }

        // --------------------------------------------------------------------------------

    }
}
