/*
 * Prices FX options in the Garman–Kohlhagen setting, where the spot drifts at the domestic rate
 * minus the foreign rate. Each method returns the price and fills delta, gamma, theta and vega
 * through out parameters. The building blocks are a cash-or-nothing digital and an
 * asset-or-nothing digital. Vanillas are built from them by parity, and barriers checked only at
 * expiry from differences of digitals struck at the strike and the barriers. Continuously
 * monitored barriers use a reflection term and, for two barriers, a truncated image series;
 * knock-ins are the matching vanilla or digital minus its knock-out. A negative strike is the
 * internal signal to price a digital paying one unit instead of a vanilla.
 */
using System;
using elbeRen;
using DataFeed;

namespace OptionPricing
{
    internal static class BarrierOptionCalculator
    {
        private static double Square(double value)
        {
            return value * value;
        }

        /// <summary>
        /// Standard normal density n(x) = exp(-x²/2)/√(2π); it supplies the d1 and d2 sensitivities
        /// in every Greek below.
        /// </summary>
        private static double NormalDensity(double value)
        {
            return 1.0 / Math.Sqrt(2.0 * Math.PI) * Math.Exp(-0.5 * value * value);
        }

        // Abramowitz & Stegun 7.1.26 approximation of the error function.
        private static double Erf(double value)
        {
            double a1 = 0.254829592;
            double a2 = -0.284496736;
            double a3 = 1.421413741;
            double a4 = -1.453152027;
            double a5 = 1.061405429;
            double p = 0.3275911;
            // The polynomial is fitted for non-negative arguments only, so the sign is split off
            // here and restored on return, using erf(-x) = -erf(x).
            int sign = 1;

            if (value < 0)
                sign = -1;

            value = Math.Abs(value);
            double t = 1.0 / (1.0 + p * value);
            // At value 0, t is 1 and the five coefficients sum to 0.999999999, so erf(0) comes out
            // within about 1e-9 of zero rather than exactly zero.
            double result = 1.0 - ((((a5 * t + a4) * t + a3) * t + a2) * t + a1) * t * Math.Exp(-value * value);

            return sign * result;
        }

        private static double NormalCdf(double value)
        {
            // Φ(x) = (1 + erf(x/√2))/2, with Math.Sqrt(0.5) as 1/√2; for example Φ(0) = 0.5 and
            // Φ(0.1) ≈ 0.5398.
            return 0.5 * (Erf(Math.Sqrt(0.5) * value) + 1.0);
        }

        // Cash-or-nothing option paying one unit of domestic currency.
        public static double VanillaCallGreeks(double spot, double volatility, double domesticRate, double foreignRate, double maturity, double strike, OptionSeries type, out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            // Every early return leaves all Greeks at zero, so callers that subtract or sum Greeks
            // get consistent zeros for rejected inputs.
            delta = gamma = theta = vega = rho = 0;

            if (maturity < 0) return 0;
            if (spot <= 0) return 0;
            if (volatility <= 0) return 0;
            if (strike < 0) return 0;

            double probability = 0;
            // Discounting is at the domestic rate because the payout is one unit of domestic
            // currency.
            double discount = Math.Exp(-domesticRate * maturity);

            // Negative maturity has already returned, so this is maturity exactly zero: the
            // discount is 1 and the payoff is read off the spot. A spot equal to the strike pays
            // for both CALL and PUT, and any other type pays nothing.
            if (maturity <= 0)
            {
                if (type == OptionSeries.CALL)
                    probability = spot >= strike ? 1.0 : 0.0;
                else if (type == OptionSeries.PUT)
                    probability = spot <= strike ? 1.0 : 0.0;

                return discount * probability;
            }

            // With the non-negative strikes that pass the guard, this catches a zero strike, where
            // Math.Log(spot / strike) cannot be formed. A CALL then pays in every state and a PUT
            // in none.
            if (Math.Abs(strike) < double.Epsilon)
            {
                if (type == OptionSeries.PUT)
                    return 0;

                // Theta is minus the derivative with respect to maturity: the value e^(-rd·T)
                // gives rd·e^(-rd·T), the same convention used by every theta in this class.
                theta = discount * domesticRate;
                return discount;
            }

            double sqrtT = Math.Sqrt(maturity);
            double logMoneyness = Math.Log(spot / strike);
            // Example: spot 100, strike 100, rd 0.05, rf 0.01, vol 0.2, T 1 gives d1 = (0 + (0.04
            // + 0.02)·1)/0.2 = 0.3 and d2 = 0.1.
            double d1 = (logMoneyness + (domesticRate - foreignRate + 0.5 * volatility * volatility) * maturity) / (volatility * sqrtT);
            double d2 = d1 - volatility * sqrtT;
            // Any type other than CALL takes the put sign here, so N(phi·d) gives N(d) for calls
            // and N(-d) for puts.
            int phi = type == OptionSeries.CALL ? 1 : -1;
            double densityD2 = NormalDensity(d2);

            // Risk-neutral chance of finishing in the money. With the example above, N(0.1) ≈
            // 0.5398 and the price is e^(-0.05)·0.5398 ≈ 0.5135.
            probability = NormalCdf(phi * d2);

            // Differentiates discount·N(phi·d2) with ∂d2/∂spot = 1/(spot·vol·√T).
            delta = discount * (phi * densityD2 / (spot * volatility * sqrtT));
            // Second spot derivative: the density's slope contributes -d2·n(d2)·∂d2/∂spot and the
            // 1/spot factor contributes -n(d2); combined they give the -d1 term.
            gamma = discount * (-phi * densityD2 * d1 / (Square(spot * volatility) * maturity));
            // The bracket equals -∂d2/∂T, so theta is rd times the value minus the time-slope of
            // the probability, matching the minus-dV/dT convention.
            theta = discount * (domesticRate * probability + phi * densityD2 * (logMoneyness / (volatility * sqrtT) - 0.5 * d2) / maturity);
            // Uses ∂d2/∂vol = -d1/vol.
            vega = discount * (-phi * densityD2 * d1 / volatility);

            return discount * probability;
        }

        // Asset-or-nothing option paying one unit of foreign currency.
        public static double VanillaPutGreeks(double spot, double volatility, double domesticRate, double foreignRate, double maturity, double strike, OptionSeries type, out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            delta = gamma = theta = vega = rho = 0;

            if (maturity < 0) return 0;
            if (spot <= 0) return 0;
            if (volatility <= 0) return 0;
            if (strike < 0) return 0;

            double value = 0;
            // The payout is one unit of foreign currency, worth spot in domestic terms, so the
            // discount runs at the foreign rate.
            double discount = Math.Exp(-foreignRate * maturity);

            // At zero maturity the payoff is the spot itself when the option finishes in the
            // money. The delta of e^0·spot is 1, held in discount.
            if (maturity <= 0)
            {
                if ((type == OptionSeries.CALL && spot >= strike) || (type == OptionSeries.PUT && spot <= strike))
                {
                    delta = discount;
                    value = spot;
                }

                return discount * value;
            }

            // A zero-strike CALL always delivers the foreign unit, worth spot·e^(-rf·T) today. Its
            // delta is the foreign discount and its theta follows the minus-dV/dT rule.
            if (Math.Abs(strike) < double.Epsilon)
            {
                if (type == OptionSeries.PUT)
                    return 0;

                delta = discount;
                theta = foreignRate * spot * discount;
                return discount * spot;
            }

            double sqrtT = Math.Sqrt(maturity);
            double logMoneyness = Math.Log(spot / strike);
            double d1 = (logMoneyness + (domesticRate - foreignRate + 0.5 * volatility * volatility) * maturity) / (volatility * sqrtT);
            double d2 = d1 - volatility * sqrtT;
            int phi = type == OptionSeries.CALL ? 1 : -1;
            double densityD1 = NormalDensity(d1);
            // Asset-or-nothing pricing uses d1 instead of d2 because the payout is measured in the
            // asset.
            double probability = NormalCdf(phi * d1);

            value = spot * probability;
            // Product rule on spot·N(phi·d1): N(phi·d1) plus spot·phi·n(d1)·∂d1/∂spot, where
            // ∂d1/∂spot = 1/(spot·vol·√T).
            delta = discount * (probability + phi * densityD1 / (volatility * sqrtT));
            gamma = discount * (-phi * densityD1 * d2 / (spot * Square(volatility) * maturity));
            theta = discount * (foreignRate * spot * probability + phi * spot * densityD1 * (logMoneyness / (volatility * sqrtT) - 0.5 * d1) / maturity);
            // Uses ∂d1/∂vol = -d2/vol, mirroring the d1/d2 swap in the cash digital's vega.
            vega = discount * (-phi * spot * densityD1 * d2 / volatility);

            return discount * value;
        }

        /// <summary>
        /// Chooses the digital by payout currency: DOMESTIC goes to the cash-or-nothing pricer and
        /// FOREIGN to the asset-or-nothing pricer. Any other payment value returns zero with zeroed
        /// Greeks.
        /// </summary>
        public static double ForeignDomesticPrice(double spot, double volatility, double domesticRate, double foreignRate, double maturity, double strike, OptionSeries type, FXPaymentForeignDomesticEnum payment, out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            delta = gamma = theta = vega = rho = 0;

            double price = 0;

            if (payment == FXPaymentForeignDomesticEnum.DOMESTIC)
                price = VanillaCallGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, type, out delta, out gamma, out theta, out vega, out rho);
            else if (payment == FXPaymentForeignDomesticEnum.FOREIGN)
                price = VanillaPutGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, type, out delta, out gamma, out theta, out vega, out rho);

            return price;
        }

        // Digital paying when the spot ends between the barriers.
        public static double BarrierKnockOutValue(double spot, double volatility, double domesticRate, double foreignRate, double maturity, double lowerBarrier, double upperBarrier, FXPaymentForeignDomesticEnum payment, out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            delta = gamma = theta = vega = rho = 0;

            if (maturity < 0) return 0;
            if (spot <= 0) return 0;
            if (volatility <= 0) return 0;

            double price = 0;

            if (lowerBarrier <= 0 && upperBarrier <= 0)
            {
                // With no barriers, a zero-strike CALL digital pays in every state. That gives
                // e^(-rd·T) for DOMESTIC or spot·e^(-rf·T) for FOREIGN.
                price = ForeignDomesticPrice(spot, volatility, domesticRate, foreignRate, maturity, 0, OptionSeries.CALL, payment, out delta, out gamma, out theta, out vega, out rho);
            }
            else if (lowerBarrier <= 0 && upperBarrier > 0)
            {
                // Only an upper barrier: a PUT digital struck there pays when the terminal spot
                // ends at or below it.
                price = ForeignDomesticPrice(spot, volatility, domesticRate, foreignRate, maturity, upperBarrier, OptionSeries.PUT, payment, out delta, out gamma, out theta, out vega, out rho);
            }
            else if (lowerBarrier > 0 && upperBarrier <= 0)
            {
                // Only a lower barrier: a CALL digital struck there pays when the terminal spot
                // ends at or above it.
                price = ForeignDomesticPrice(spot, volatility, domesticRate, foreignRate, maturity, lowerBarrier, OptionSeries.CALL, payment, out delta, out gamma, out theta, out vega, out rho);
            }
            else if (lowerBarrier > 0 && upperBarrier > 0)
            {
                // An empty or inverted corridor has no surviving terminal spots, so the value is
                // zero with zeroed Greeks.
                if (upperBarrier <= lowerBarrier)
                {
                    price = 0;
                }
                else
                {
                    // PUT(upper) pays below the upper barrier and PUT(lower) pays below the lower
                    // one, so their difference pays only inside the corridor. With L = 90 and U =
                    // 110, a terminal spot of 100 counts in the first but not the second.
                    double belowUpper = ForeignDomesticPrice(spot, volatility, domesticRate, foreignRate, maturity, upperBarrier, OptionSeries.PUT, payment, out double upperDelta, out double upperGamma, out double upperTheta, out double upperVega, out double upperRho);
                    double belowLower = ForeignDomesticPrice(spot, volatility, domesticRate, foreignRate, maturity, lowerBarrier, OptionSeries.PUT, payment, out double lowerDelta, out double lowerGamma, out double lowerTheta, out double lowerVega, out double lowerRho);

                    price = belowUpper - belowLower;
                    delta = upperDelta - lowerDelta;
                    gamma = upperGamma - lowerGamma;
                    theta = upperTheta - lowerTheta;
                    vega = upperVega - lowerVega;
                    rho = upperRho - lowerRho;
                }
            }

            return price;
        }

        /// <summary>
        /// Vanilla call or put. The price, delta and gamma come from the closed form; theta and
        /// vega are assembled from the digitals by parity, vanilla = phi·(asset − strike·cash).
        /// </summary>
        private static double VanillaOptionGreeks(double spot, double volatility, double domesticRate, double foreignRate, double maturity, double strike, OptionSeries type, out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            delta = gamma = theta = vega = rho = 0;

            if (maturity < 0) return 0;
            if (spot <= 0) return 0;
            if (volatility <= 0) return 0;
            if (strike < 0) return 0;

            double price = 0;
            // phi is +1 for CALL and -1 otherwise. It flips the parity so a put becomes
            // strike·cash − asset.
            int phi = type == OptionSeries.CALL ? 1 : -1;

            // With a zero strike or zero maturity, d1 cannot be formed. The vanilla is then priced
            // by parity as phi*(asset - K*cash), using the digitals' own edge handling.
            if (Math.Abs(strike) < double.Epsilon || Math.Abs(maturity) < double.Epsilon)
            {
                double assetValue = VanillaPutGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, type, out double assetDelta, out double assetGamma, out double assetTheta, out double assetVega, out double assetRho);
                double cashValue = VanillaCallGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, type, out double cashDelta, out double cashGamma, out double cashTheta, out double cashVega, out double cashRho);

                // The strike multiplies the cash digital's Greeks as well, because the strike is a
                // constant payout amount.
                price = phi * (assetValue - strike * cashValue);
                delta = phi * (assetDelta - strike * cashDelta);
                gamma = phi * (assetGamma - strike * cashGamma);
                theta = phi * (assetTheta - strike * cashTheta);
                vega = phi * (assetVega - strike * cashVega);
                rho = phi * (assetRho - strike * cashRho);

                return price;
            }

            // From here the strike and maturity are both positive, so d1 and d2 are finite.
            double sqrtT = Math.Sqrt(maturity);
            double foreignDiscount = Math.Exp(-foreignRate * maturity);
            double d1 = (Math.Log(spot / strike) + (domesticRate - foreignRate + 0.5 * volatility * volatility) * maturity) / (volatility * sqrtT);
            double d2 = d1 - volatility * sqrtT;

            // Only theta and vega are taken from the digitals; their delta and gamma are discarded
            // in favour of the closed-form values below.
            VanillaPutGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, type, out _, out _, out double assetThetaValue, out double assetVegaValue, out double assetRhoValue);
            VanillaCallGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, type, out _, out _, out double cashThetaValue, out double cashVegaValue, out double cashRhoValue);

            theta = phi * (assetThetaValue - strike * cashThetaValue);
            vega = phi * (assetVegaValue - strike * cashVegaValue);
            rho = phi * (assetRhoValue - strike * cashRhoValue);

            double probability = NormalCdf(phi * d1);

            // Example with spot 100, strike 100, rd 0.05, rf 0.01, vol 0.2, T 1:
            // 100·e^(-0.01)·N(0.3) − 100·e^(-0.05)·N(0.1) ≈ 61.18 − 51.35 ≈ 9.83 for the call.
            price = phi * (foreignDiscount * spot * probability - Math.Exp(-domesticRate * maturity) * strike * NormalCdf(phi * d2));
            delta = phi * foreignDiscount * probability;
            // Gamma is the same for calls and puts, so phi does not appear.
            gamma = foreignDiscount * NormalDensity(d1) / (spot * volatility * sqrtT);

            return price;
        }

        /// <summary>
        /// Single barrier checked only at expiry. REGULAR keeps the vanilla payoff on the far side
        /// of the barrier from the strike; REVERSE keeps the payoff between the strike and the
        /// barrier.
        /// </summary>
        private static double KnockOutAtMaturityGreeks(double spot, double volatility, double domesticRate, double foreignRate, double maturity, double strike, double barrier, OptionSeries type, KnockOutTypeEnum knockOutType, out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            delta = gamma = theta = vega = rho = 0;

            if (maturity < 0) return 0;
            if (spot <= 0) return 0;
            if (volatility <= 0) return 0;
            if (strike < 0) return 0;
            if (barrier < 0) return 0;

            int phi = type == OptionSeries.CALL ? 1 : -1;
            double price = 0;
            // True when the barrier does not cut into the in-the-money region. Example: call,
            // strike 100, barrier 95 gives true, since every paying terminal spot is above 95.
            bool barrierOutOfRange = (type == OptionSeries.CALL && barrier <= strike) || (type == OptionSeries.PUT && barrier >= strike);

            if (knockOutType == KnockOutTypeEnum.REGULAR)
            {
                // A regular knock-out with an out-of-range barrier keeps the whole vanilla.
                // Otherwise the payoff is replicated as phi*(asset - K*cash) digitals struck at the
                // barrier.
                if (barrierOutOfRange)
                {
                    // Nothing is removed by the barrier, so the plain vanilla is returned with its
                    // own Greeks.
                    price = VanillaOptionGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, type, out delta, out gamma, out theta, out vega, out rho);
                }
                else
                {
                    // Digitals of the option's own type are struck at the barrier, not the strike.
                    // A call then keeps spot − strike only above the barrier, and a put keeps
                    // strike − spot only below it.
                    double assetValue = VanillaPutGreeks(spot, volatility, domesticRate, foreignRate, maturity, barrier, type, out double assetDelta, out double assetGamma, out double assetTheta, out double assetVega, out double assetRho);
                    double cashValue = VanillaCallGreeks(spot, volatility, domesticRate, foreignRate, maturity, barrier, type, out double cashDelta, out double cashGamma, out double cashTheta, out double cashVega, out double cashRho);

                    price = phi * (assetValue - strike * cashValue);
                    delta = phi * (assetDelta - strike * cashDelta);
                    gamma = phi * (assetGamma - strike * cashGamma);
                    theta = phi * (assetTheta - strike * cashTheta);
                    vega = phi * (assetVega - strike * cashVega);
                    rho = phi * (assetRho - strike * cashRho);
                }
            }
            else if (knockOutType == KnockOutTypeEnum.REVERSE)
            {
                // Out of range for a reverse knock-out means the barrier covers the whole
                // in-the-money region, so nothing survives.
                if (barrierOutOfRange)
                {
                    price = 0;
                }
                else
                {
                    // The type argument is ignored in this branch: call-type digitals struck at
                    // the strike and at the barrier are differenced, so only terminal spots
                    // between those two levels contribute.
                    double assetAtStrike = VanillaPutGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, OptionSeries.CALL, out double assetStrikeDelta, out double assetStrikeGamma, out double assetStrikeTheta, out double assetStrikeVega, out double assetStrikeRho);
                    double assetAtBarrier = VanillaPutGreeks(spot, volatility, domesticRate, foreignRate, maturity, barrier, OptionSeries.CALL, out double assetBarrierDelta, out double assetBarrierGamma, out double assetBarrierTheta, out double assetBarrierVega, out double assetBarrierRho);
                    double cashAtStrike = VanillaCallGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, OptionSeries.CALL, out double cashStrikeDelta, out double cashStrikeGamma, out double cashStrikeTheta, out double cashStrikeVega, out double cashStrikeRho);
                    double cashAtBarrier = VanillaCallGreeks(spot, volatility, domesticRate, foreignRate, maturity, barrier, OptionSeries.CALL, out double cashBarrierDelta, out double cashBarrierGamma, out double cashBarrierTheta, out double cashBarrierVega, out double cashBarrierRho);

                    price = assetAtStrike - assetAtBarrier - strike * (cashAtStrike - cashAtBarrier);
                    delta = assetStrikeDelta - assetBarrierDelta - strike * (cashStrikeDelta - cashBarrierDelta);
                    gamma = assetStrikeGamma - assetBarrierGamma - strike * (cashStrikeGamma - cashBarrierGamma);
                    theta = assetStrikeTheta - assetBarrierTheta - strike * (cashStrikeTheta - cashBarrierTheta);
                    vega = assetStrikeVega - assetBarrierVega - strike * (cashStrikeVega - cashBarrierVega);
                    rho = assetStrikeRho - assetBarrierRho - strike * (cashStrikeRho - cashBarrierRho);
                }
            }

            return price;
        }

        /// <summary>
        /// Vanilla with barriers checked only at expiry; a barrier of zero or below counts as
        /// absent. A call with only an upper barrier, or a put with only a lower one, is a reverse
        /// knock-out; the other single-barrier cases are regular.
        /// </summary>
        private static double BarrierAtMaturityGreeks(double spot, double volatility, double domesticRate, double foreignRate, double maturity, double strike, double lowerBarrier, double upperBarrier, OptionSeries type, out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            delta = gamma = theta = vega = rho = 0;

            if (maturity < 0) return 0;
            if (spot <= 0) return 0;
            if (volatility <= 0) return 0;
            if (strike < 0) return 0;

            double price = 0;

            if (lowerBarrier <= 0 && upperBarrier <= 0)
            {
                price = VanillaOptionGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, type, out delta, out gamma, out theta, out vega, out rho);
            }
            else if (lowerBarrier <= 0 && upperBarrier > 0)
            {
                if (type == OptionSeries.CALL)
                    price = KnockOutAtMaturityGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, upperBarrier, type, KnockOutTypeEnum.REVERSE, out delta, out gamma, out theta, out vega, out rho);
                else
                    price = KnockOutAtMaturityGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, upperBarrier, type, KnockOutTypeEnum.REGULAR, out delta, out gamma, out theta, out vega, out rho);
            }
            else if (lowerBarrier > 0 && upperBarrier <= 0)
            {
                if (type == OptionSeries.CALL)
                    price = KnockOutAtMaturityGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, type, KnockOutTypeEnum.REGULAR, out delta, out gamma, out theta, out vega, out rho);
                else
                    price = KnockOutAtMaturityGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, type, KnockOutTypeEnum.REVERSE, out delta, out gamma, out theta, out vega, out rho);
            }
            else if (lowerBarrier > 0 && upperBarrier > 0)
            {
                // An inverted or empty corridor leaves no surviving terminal spots.
                if (upperBarrier <= lowerBarrier)
                {
                    price = 0;
                }
                else
                {
                    // Example: call, strike 100, L 90, U 120. Lower is out of range, giving the
                    // full vanilla; upper keeps the payoff above 120. The difference pays spot −
                    // 100 for terminal spots between 100 and 120.
                    int phi = type == OptionSeries.CALL ? 1 : -1;
                    double lowerValue = KnockOutAtMaturityGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, type, KnockOutTypeEnum.REGULAR, out double lowerDelta, out double lowerGamma, out double lowerTheta, out double lowerVega, out double lowerRho);
                    double upperValue = KnockOutAtMaturityGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, upperBarrier, type, KnockOutTypeEnum.REGULAR, out double upperDelta, out double upperGamma, out double upperTheta, out double upperVega, out double upperRho);

                    // For puts both legs are negated payoffs below their barriers, so phi turns
                    // lower − upper into the corridor payoff with the right sign.
                    price = phi * (lowerValue - upperValue);
                    delta = phi * (lowerDelta - upperDelta);
                    gamma = phi * (lowerGamma - upperGamma);
                    theta = phi * (lowerTheta - upperTheta);
                    vega = phi * (lowerVega - upperVega);
                    rho = phi * (lowerRho - upperRho);
                }
            }

            return price;
        }

        /// <summary>
        /// A negative strike selects the at-expiry digital on the given barriers in the given
        /// payout currency, ignoring type. Otherwise a plain vanilla is priced, ignoring barriers
        /// and payment.
        /// </summary>
        private static double VanillaOrDigitalGreeks(double spot, double volatility, double domesticRate, double foreignRate, double maturity, double strike, double lowerBarrier, double upperBarrier, OptionSeries type, FXPaymentForeignDomesticEnum payment, out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            delta = gamma = theta = vega = rho = 0;

            double price = 0;

            if (strike < 0)
                price = BarrierKnockOutValue(spot, volatility, domesticRate, foreignRate, maturity, lowerBarrier, upperBarrier, payment, out delta, out gamma, out theta, out vega, out rho);
            else
                price = VanillaOptionGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, type, out delta, out gamma, out theta, out vega, out rho);

            return price;
        }

        /// <summary>
        /// At-expiry knock-out dispatcher: a negative strike selects the barrier digital, otherwise
        /// the vanilla with barriers checked at expiry. Each callee assigns every out parameter, so
        /// no reset is needed here.
        /// </summary>
        private static double EuropeanBarrierGreeks(double spot, double volatility, double domesticRate, double foreignRate, double maturity, double strike, double lowerBarrier, double upperBarrier, OptionSeries type, FXPaymentForeignDomesticEnum payment, out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            double price = 0;

            if (strike < 0)
                price = BarrierKnockOutValue(spot, volatility, domesticRate, foreignRate, maturity, lowerBarrier, upperBarrier, payment, out delta, out gamma, out theta, out vega, out rho);
            else
                price = BarrierAtMaturityGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, upperBarrier, type, out delta, out gamma, out theta, out vega, out rho);

            return price;
        }

        /// <summary>
        /// Method of images for one continuously monitored barrier: price = V(scale·spot) −
        /// (B/spot)^exponent·V(scale·B²/spot), where V is the at-expiry pricer. Scale is 1 for a
        /// single barrier and a power of the barrier ratio in the double-barrier series.
        /// </summary>
        private static double ReflectedBarrierGreeks(double spot, double volatility, double domesticRate, double foreignRate, double maturity, double strike, double lowerBarrier, double upperBarrier, double scale, OptionSeries type, FXPaymentForeignDomesticEnum payment, out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            delta = gamma = theta = vega = rho = 0;

            if (maturity < 0) return 0;
            if (spot <= 0) return 0;
            if (volatility <= 0) return 0;

            // Takes the lower barrier when one is set; in the double-barrier series both are
            // positive, so the lower one is the reflection point.
            double barrier = lowerBarrier > 0 ? lowerBarrier : upperBarrier;
            // Example: rd 0.05, rf 0.01, vol 0.2 gives 2·0.04/0.04 − 1 = 1.
            double exponent = 2.0 * (domesticRate - foreignRate) / (volatility * volatility) - 1.0;
            // This is minus the derivative of exponent with respect to volatility, which is why
            // the vega line subtracts it.
            double exponentSlope = 4.0 * (domesticRate - foreignRate) / (volatility * volatility * volatility);

            double barrierRatio = barrier / spot;
            double barrierRatioSquared = Square(barrierRatio);

            double direct = EuropeanBarrierGreeks(scale * spot, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, upperBarrier, type, payment, out double directDelta, out double directGamma, out double directTheta, out double directVega, out _);
            // barrier·barrierRatio equals B²/spot, the spot mirrored in the barrier on a log
            // scale. Example: B 90 and spot 100 give an image spot of 81.
            double image = EuropeanBarrierGreeks(scale * barrier * barrierRatio, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, upperBarrier, type, payment, out double imageDelta, out double imageGamma, out double imageTheta, out double imageVega, out _);
            // With the example numbers, (90/100)^1 = 0.9 weights the image value.
            double reflection = Math.Pow(barrierRatio, exponent);

            double price = direct - reflection * image;

            // Chain rule on (B/S)^a·V(cB²/S): the power contributes −a/S and the image argument
            // contributes −cB²/S², so both enter the reflected part with a plus sign.
            delta = scale * directDelta + reflection * (exponent / spot * image + barrierRatioSquared * scale * imageDelta);
            // Second spot derivative of the reflected term, expanded by the product and chain
            // rules. The direct term's gamma picks up scale² from its scaled argument.
            gamma = scale * scale * directGamma - reflection * (exponent * (exponent + 1.0) / (spot * spot) * image + (2.0 * exponent + 2.0) * barrier * barrier / (spot * spot * spot) * scale * imageDelta + Square(barrierRatioSquared) * scale * scale * imageGamma);
            theta = directTheta - reflection * imageTheta;
            // The reflection weight depends on volatility through the exponent, adding ln(B/S)
            // times the exponent's slope to the image's own vega. Maturity does not enter the
            // weight, so theta needs no extra term.
            vega = directVega - reflection * (-exponentSlope * Math.Log(barrierRatio) * image + imageVega);

            return price;
        }

        /// <summary>
        /// One term of the double-barrier series: weight times a reflected price. The weight is
        /// (U/L)^(index·exponent), so its volatility derivative is added to vega here.
        /// </summary>
        private static double SeriesTermGreeks(double spot, double volatility, double domesticRate, double foreignRate, double maturity, double strike, double lowerBarrier, double upperBarrier, double weight, double scale, int index, OptionSeries type, FXPaymentForeignDomesticEnum payment, out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            delta = gamma = theta = vega = rho = 0;

            // weight·index·ln(U/L)·∂exponent/∂vol equals −weightSlope·ln(U/L)·weight, and a
            // negative index flips the sign for the downward terms.
            double weightSlope = 4.0 * index * (domesticRate - foreignRate) / (volatility * volatility * volatility);

            double term = ReflectedBarrierGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, upperBarrier, scale, type, payment, out double termDelta, out double termGamma, out double termTheta, out double termVega, out _);

            double price = weight * term;
            delta = weight * termDelta;
            gamma = weight * termGamma;
            theta = weight * termTheta;

            double barrierRatio = 0;
            double logBarrierRatio = 0;

            // Without a positive lower barrier the ratio stays 0 and the log guard below leaves
            // the weight-slope term out of vega.
            if (Math.Abs(lowerBarrier) > double.Epsilon)
                barrierRatio = upperBarrier / lowerBarrier;

            if (barrierRatio > double.Epsilon)
                logBarrierRatio = Math.Log(barrierRatio);

            // Example with index 0: weightSlope is 0, so vega is just the weighted term's vega.
            vega = weight * termVega - weightSlope * logBarrierRatio * weight * term;

            return price;
        }

        /// <summary>
        /// Knock-out with continuously monitored barriers. Without barriers it reduces to the
        /// at-expiry pricer, one barrier uses a single reflection, and two barriers use a truncated
        /// image series.
        /// </summary>
        private static double ContinuousBarrierGreeks(double spot, double volatility, double domesticRate, double foreignRate, double maturity, double strike, double lowerBarrier, double upperBarrier, OptionSeries type, FXPaymentForeignDomesticEnum payment, out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            delta = gamma = theta = vega = rho = 0;

            if (maturity < 0) return 0;
            if (spot <= 0) return 0;
            if (volatility <= 0) return 0;

            double price = 0;

            if (lowerBarrier <= 0 && upperBarrier <= 0)
            {
                price = EuropeanBarrierGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, upperBarrier, type, payment, out delta, out gamma, out theta, out vega, out rho);
            }
            else if (lowerBarrier > 0 && upperBarrier <= 0)
            {
                // A spot already at or through the lower barrier has knocked out.
                if (spot <= lowerBarrier)
                    price = 0;
                else
                    price = ReflectedBarrierGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, upperBarrier, 1.0, type, payment, out delta, out gamma, out theta, out vega, out rho);
            }
            else if (lowerBarrier <= 0 && upperBarrier > 0)
            {
                // A spot already at or through the upper barrier has knocked out.
                if (spot >= upperBarrier)
                    price = 0;
                else
                    price = ReflectedBarrierGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, upperBarrier, 1.0, type, payment, out delta, out gamma, out theta, out vega, out rho);
            }
            else if (lowerBarrier > 0 && upperBarrier > 0)
            {
                // Outside the open corridor the option is already knocked out; this also excludes
                // U ≤ L, since no spot can then lie inside.
                if (spot <= lowerBarrier || spot >= upperBarrier)
                {
                    price = 0;
                }
                else
                {
                    // Per-step factors for the series: each step up multiplies the weight by
                    // (U/L)^exponent and the spot scale by (U/L)². Example: L 90, U 110, exponent
                    // 1 give 1.2222 and 1.4938, with inverses 0.8182 and 0.6694 for steps down.
                    double exponent = 2.0 * (domesticRate - foreignRate) / (volatility * volatility) - 1.0;
                    double ratioSquared = Square(upperBarrier / lowerBarrier);
                    double ratioPower = Math.Pow(upperBarrier / lowerBarrier, exponent);
                    double inverseRatioSquared = 1.0 / ratioSquared;
                    double inverseRatioPower = 1.0 / ratioPower;

                    double weightUp = 1.0;
                    double weightDown = 1.0;
                    double scaleUp = 1.0;
                    double scaleDown = 1.0;

                    // The index-0 term has unit weight and scale, which is one reflection at the
                    // lower barrier.
                    price = SeriesTermGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, upperBarrier, weightUp, scaleUp, 0, type, payment, out delta, out gamma, out theta, out vega, out rho);

                    // Adds at most nine up/down pairs after the central term.
                    for (int index = 1; index < 10; index++)
                    {
                        // The products grow geometrically, so the k-th pair uses the step factors
                        // raised to the k-th power without calling Math.Pow inside the loop.
                        weightUp *= ratioPower;
                        weightDown *= inverseRatioPower;
                        scaleUp *= ratioSquared;
                        scaleDown *= inverseRatioSquared;

                        double upTerm = SeriesTermGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, upperBarrier, weightUp, scaleUp, index, type, payment, out double upDelta, out double upGamma, out double upTheta, out double upVega, out double upRho);
                        double downTerm = SeriesTermGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, upperBarrier, weightDown, scaleDown, -index, type, payment, out double downDelta, out double downGamma, out double downTheta, out double downVega, out double downRho);
                        double term = upTerm + downTerm;

                        price += term;
                        delta += upDelta + downDelta;
                        gamma += upGamma + downGamma;
                        theta += upTheta + downTheta;
                        vega += upVega + downVega;
                        rho += upRho + downRho;

                        // Stops once a pair changes the price by no more than 1e-12 of its size.
                        // When both are zero this also stops at once.
                        if (Math.Abs(term) <= 1e-12 * Math.Abs(price))
                            break;
                    }
                }
            }

            return price;
        }

        /// <summary>
        /// In-out parity for continuous barriers: knock-in = vanilla − knock-out on the same
        /// barriers. The strikes that reach it from BarrierGreeksByStrike are non-negative, so the
        /// first call takes the vanilla branch.
        /// </summary>
        private static double ContinuousKnockInGreeks(double spot, double volatility, double domesticRate, double foreignRate, double maturity, double strike, double lowerBarrier, double upperBarrier, OptionSeries type, FXPaymentForeignDomesticEnum payment, out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            double vanilla = VanillaOrDigitalGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, upperBarrier, type, payment, out double vanillaDelta, out double vanillaGamma, out double vanillaTheta, out double vanillaVega, out double vanillaRho);
            double knockOut = ContinuousBarrierGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, upperBarrier, type, payment, out double knockOutDelta, out double knockOutGamma, out double knockOutTheta, out double knockOutVega, out double knockOutRho);

            delta = vanillaDelta - knockOutDelta;
            gamma = vanillaGamma - knockOutGamma;
            theta = vanillaTheta - knockOutTheta;
            vega = vanillaVega - knockOutVega;
            rho = vanillaRho - knockOutRho;

            // The vanilla is computed without barriers, so the difference is the value of the
            // states in which a barrier event occurs.
            return vanilla - knockOut;
        }

        /// <summary>
        /// Dispatches a vanilla barrier option by knock direction and monitoring. A combination
        /// matching none of the four branches returns zero with zeroed Greeks.
        /// </summary>
        private static double BarrierGreeksByStrike(double spot, double volatility, double domesticRate, double foreignRate, double maturity, double strike, double lowerBarrier, double upperBarrier, OptionSeries type, FXPaymentForeignDomesticEnum payment, BarrierKnockInOutEnum knockInOut, BarrierActiveEnum barrierActive, out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            delta = gamma = theta = vega = rho = 0;

            double price = 0;

            if (knockInOut == BarrierKnockInOutEnum.KnockOut && barrierActive == BarrierActiveEnum.MATURITY)
            {
                price = EuropeanBarrierGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, upperBarrier, type, payment, out delta, out gamma, out theta, out vega, out rho);
            }
            else if (knockInOut == BarrierKnockInOutEnum.KnockOut && barrierActive == BarrierActiveEnum.LIFETIME)
            {
                price = ContinuousBarrierGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, upperBarrier, type, payment, out delta, out gamma, out theta, out vega, out rho);
            }
            else if (knockInOut == BarrierKnockInOutEnum.KnockIn && barrierActive == BarrierActiveEnum.MATURITY)
            {
                // In-out parity at expiry: the knock-in is whatever the at-expiry knock-out leaves
                // of the vanilla.
                double vanilla = VanillaOrDigitalGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, upperBarrier, type, payment, out double vanillaDelta, out double vanillaGamma, out double vanillaTheta, out double vanillaVega, out double vanillaRho);
                double knockOut = EuropeanBarrierGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, upperBarrier, type, payment, out double knockOutDelta, out double knockOutGamma, out double knockOutTheta, out double knockOutVega, out double knockOutRho);

                price = vanilla - knockOut;
                delta = vanillaDelta - knockOutDelta;
                gamma = vanillaGamma - knockOutGamma;
                theta = vanillaTheta - knockOutTheta;
                vega = vanillaVega - knockOutVega;
                rho = vanillaRho - knockOutRho;
            }
            else if (knockInOut == BarrierKnockInOutEnum.KnockIn && barrierActive == BarrierActiveEnum.LIFETIME)
            {
                price = ContinuousKnockInGreeks(spot, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, upperBarrier, type, payment, out delta, out gamma, out theta, out vega, out rho);
            }

            return price;
        }

        // Digital barrier option paying one unit when the barrier condition holds.
        public static double BarrierOptionGreeks(double spot, double volatility, double domesticRate, double foreignRate, double maturity, double lowerBarrier, double upperBarrier, FXPaymentForeignDomesticEnum payment, BarrierKnockInOutEnum knockInOut, BarrierActiveEnum barrierActive, out double delta, out double gamma, out double theta, out double vega, out double rho, OptionSeries type = OptionSeries.CALL)
        {
            delta = gamma = theta = vega = rho = 0;

            // A negative strike routes every callee to its digital branch, so the type argument
            // does not change the result.
            double digitalStrike = -1.0;
            double price = 0;

            if (knockInOut == BarrierKnockInOutEnum.KnockOut && barrierActive == BarrierActiveEnum.MATURITY)
            {
                price = EuropeanBarrierGreeks(spot, volatility, domesticRate, foreignRate, maturity, digitalStrike, lowerBarrier, upperBarrier, type, payment, out delta, out gamma, out theta, out vega, out rho);
            }
            else if (knockInOut == BarrierKnockInOutEnum.KnockOut && barrierActive == BarrierActiveEnum.LIFETIME)
            {
                price = ContinuousBarrierGreeks(spot, volatility, domesticRate, foreignRate, maturity, digitalStrike, lowerBarrier, upperBarrier, type, payment, out delta, out gamma, out theta, out vega, out rho);
            }
            else if (knockInOut == BarrierKnockInOutEnum.KnockIn && barrierActive == BarrierActiveEnum.MATURITY)
            {
                // Barriers of −1 count as absent, giving the digital that pays one unit in every
                // state. Subtracting the knock-out digital leaves the knock-in digital.
                double digital = VanillaOrDigitalGreeks(spot, volatility, domesticRate, foreignRate, maturity, digitalStrike, -1.0, -1.0, type, payment, out double digitalDelta, out double digitalGamma, out double digitalTheta, out double digitalVega, out double digitalRho);
                double knockOut = EuropeanBarrierGreeks(spot, volatility, domesticRate, foreignRate, maturity, digitalStrike, lowerBarrier, upperBarrier, type, payment, out double knockOutDelta, out double knockOutGamma, out double knockOutTheta, out double knockOutVega, out double knockOutRho);

                price = digital - knockOut;
                delta = digitalDelta - knockOutDelta;
                gamma = digitalGamma - knockOutGamma;
                theta = digitalTheta - knockOutTheta;
                vega = digitalVega - knockOutVega;
                rho = digitalRho - knockOutRho;
            }
            else if (knockInOut == BarrierKnockInOutEnum.KnockIn && barrierActive == BarrierActiveEnum.LIFETIME)
            {
                // Same parity as above, with the knock-out digital monitored continuously.
                double digital = VanillaOrDigitalGreeks(spot, volatility, domesticRate, foreignRate, maturity, digitalStrike, -1.0, -1.0, type, payment, out double digitalDelta, out double digitalGamma, out double digitalTheta, out double digitalVega, out double digitalRho);
                double knockOut = ContinuousBarrierGreeks(spot, volatility, domesticRate, foreignRate, maturity, digitalStrike, lowerBarrier, upperBarrier, type, payment, out double knockOutDelta, out double knockOutGamma, out double knockOutTheta, out double knockOutVega, out double knockOutRho);

                price = digital - knockOut;
                delta = digitalDelta - knockOutDelta;
                gamma = digitalGamma - knockOutGamma;
                theta = digitalTheta - knockOutTheta;
                vega = digitalVega - knockOutVega;
                rho = digitalRho - knockOutRho;
            }

            return price;
        }

        /// <summary>
        /// Returns the price, not only the delta, and fills every Greek. The checks here reject
        /// negative strikes, so BarrierGreeksByStrike always sees a vanilla strike.
        /// </summary>
        public static double BarrierOptionDelta(double spot, double volatility, double domesticRate, double foreignRate, double maturity, double strike, double lowerBarrier, double upperBarrier, double rebate, OptionSeries type, BarrierKnockInOutEnum knockInOut, BarrierActiveEnum barrierActive, out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            delta = gamma = theta = vega = rho = 0;

            if (maturity < 0) return 0;
            if (spot <= 0) return 0;
            if (volatility <= 0) return 0;
            if (strike < 0) return 0;

            // The option and the rebate are both priced with domestic cash payouts.
            FXPaymentForeignDomesticEnum payment = FXPaymentForeignDomesticEnum.DOMESTIC;
            double price = BarrierGreeksByStrike(spot, volatility, domesticRate, foreignRate, maturity, strike, lowerBarrier, upperBarrier, type, payment, knockInOut, barrierActive, out delta, out gamma, out theta, out vega, out rho);

            // A zero rebate skips the extra digital pricing entirely.
            if (Math.Abs(rebate) > double.Epsilon)
            {
                // The rebate is paid in the states where the option itself is void, so it is
                // priced as the digital of the opposite knock type on the same barriers and
                // monitoring. A knock-out option gets a knock-in digital, and the reverse.
                BarrierKnockInOutEnum rebateKnock = knockInOut == BarrierKnockInOutEnum.KnockIn ? BarrierKnockInOutEnum.KnockOut : BarrierKnockInOutEnum.KnockIn;
                double rebateValue = BarrierOptionGreeks(spot, volatility, domesticRate, foreignRate, maturity, lowerBarrier, upperBarrier, payment, rebateKnock, barrierActive, out double rebateDelta, out double rebateGamma, out double rebateTheta, out double rebateVega, out double rebateRho, OptionSeries.CALL);

                // The rebate digital pays one unit, so the rebate amount scales its price and
                // every Greek linearly.
                price += rebate * rebateValue;
                delta += rebate * rebateDelta;
                gamma += rebate * rebateGamma;
                theta += rebate * rebateTheta;
                vega += rebate * rebateVega;
                rho += rebate * rebateRho;
            }

            return price;
        }
    }
}
