/*
 * Prices single-barrier, window-barrier, digital, touch and double-barrier FX options in closed
 * form, and estimates their Greeks by central finite differences. Each single-barrier pricer
 * builds standardized distances from TransformValue of a price ratio plus a drift-times-time term
 * divided by volatility·√time. It then combines discounted normal-CDF terms, with reflected terms
 * weighted by powers of barrier/spot that use the exponent from ForwardRatio. EvaluateOptionSeries
 * and ComputeSensitivities run these pricers with time or window bounds and feed ComputeGreeks and
 * ComputeSensitivities, which bump spot, volatility and time. No fields are used: every method
 * works only from its arguments, and most pricers return 0 for degenerate or non-finite cases.
 */
using System;
using System.Runtime.CompilerServices;
using DataFeed;
using elbeRen.FX.Barrier.European;
using elbeRen.FX.Binary;

using elbeRen;

namespace OptionPricing
{
    internal static partial class OptionPricer2
    {
        /// <summary>
        /// Expects volatility in percent and rates as fractions. Example: volatilityPercent 20,
        /// rate 0.05, yield 0.02 gives σ = 0.2 and 0.05 − 0.02 − 0.02 = 0.01.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static double DriftTerm(double volatilityPercent, double rate, double yield)
        {
            double volatility = volatilityPercent * 0.01;
            return rate - yield - volatility * volatility * 0.5;
        }

        /// <summary>
        /// Returns the standardized distance (TransformValue(spot/strike) + drift·time) / stdDev,
        /// not a discounted amount. The caller supplies the drift, for example from DriftTerm, and
        /// stdDev already scaled by √time.
        /// </summary>
        internal static double PriceBinaryCall(double spot, double strike, double drift, double stdDev, double time)
        {
            // The strike and stdDev checks come before the division so that a rejected strike or
            // deviation never reaches spot/strike or the final division.
            if (!BarrierPricing2.IsValidInput(strike, 'ŝ', 327))
            {
                return 0d;
            }
            if (!BarrierPricing2.IsValidInput(stdDev, '̰', 810))
            {
                return 0d;
            }
            // The negated comparison also sends a NaN ratio to 0, because every comparison with
            // NaN is false.
            if (!(spot / strike > double.Epsilon))
            {
                return 0d;
            }
            return (BinomialPricer.TransformValue(spot / strike, 'ű', 375) + drift * time) / stdDev;
        }

        /// <summary>
        /// Gives the barrier-reflection exponent (rate − yield + σ²/2)/σ², with volatility as a
        /// fraction. Example: rate 0.05, yield 0.02, σ 0.2 gives (0.03 + 0.02)/0.04 = 1.25. A zero
        /// or negative volatility returns 0 instead of dividing by zero.
        /// </summary>
        internal static double ForwardRatio(double rate, double yield, double volatility)
        {
            if (volatility <= 0d)
            {
                return 0d;
            }
            double variance = volatility * volatility;
            return (rate - yield + variance * 0.5) / variance;
        }

        /// <summary>
        /// Same as ForwardRatio but subtracts σ²/2, so the same example inputs give (0.03 −
        /// 0.02)/0.04 = 0.25. The digital barrier pricers use this variant for their reflection
        /// weight.
        /// </summary>
        internal static double ForwardRatioAlt(double rate, double yield, double volatility)
        {
            if (volatility <= 0d)
            {
                return 0d;
            }
            double variance = volatility * volatility;
            return (rate - yield - variance * 0.5) / variance;
        }

        /// <summary>
        /// Call-style barrier price in three-term reflection form, with volatility as a fraction.
        /// When strike ≥ barrier only the plain Black-Scholes call is returned. Otherwise the
        /// result is the term at the barrier minus the strike-reflected term plus the
        /// barrier-reflected term. Time or volatility at or below 1e-6 gives 0, which keeps stdDev
        /// away from zero.
        /// </summary>
        internal static double EvaluateOptionPrice(double spot, double strike, double barrier, double time, double volatility, double rate, double yield)
        {
            if (time <= 1e-06)
            {
                return 0d;
            }
            if (volatility <= 1e-06)
            {
                return 0d;
            }
            if (!BarrierPricing2.IsValidInput(spot, 'ψ', 978))
            {
                return 0d;
            }
            if (!BarrierPricing2.IsValidInput(strike, 'ǂ', 472))
            {
                return 0d;
            }
            if (!BarrierPricing2.IsValidInput(barrier, '¤', 190))
            {
                return 0d;
            }

            double sqrtTime = Math.Sqrt(time);
            double stdDev = volatility * sqrtTime;
            double lambda = ForwardRatio(rate, yield, volatility);
            // d1 repeats the drift (rate − yield + σ²/2)·time inline rather than using
            // ForwardRatio, so a change to that drift must be made in every d, e, f and g line of
            // the file.
            double d1 = (BinomialPricer.TransformValue(spot / strike, 'Ό', 906) + (rate - yield + 0.5 * volatility * volatility) * time) / stdDev;
            double d2 = d1 - stdDev;
            // This branch returns before e, f, g or the powers are computed, so their validity
            // checks below apply only when barrier > strike.
            if (strike >= barrier)
            {
                return spot * Math.Exp(-yield * time) * NormalDistribution.NormalCumulativeDistribution(d1)
                    - strike * Math.Exp(-rate * time) * NormalDistribution.NormalCumulativeDistribution(d2);
            }

            // e uses spot/barrier, f uses barrier²/(spot·strike) and g uses barrier/spot. Each
            // second value is its first value minus stdDev, the same d1/d2 relation. Example: spot
            // 1.25, strike 1.2, barrier 1.3 gives ratios 0.9615, 1.1267 and 1.04.
            double e1 = (BinomialPricer.TransformValue(spot / barrier, 'ȡ', 551) + (rate - yield + 0.5 * volatility * volatility) * time) / stdDev;
            double e2 = e1 - stdDev;
            double f1 = (BinomialPricer.TransformValue(barrier * barrier / (spot * strike), '̞', 792) + (rate - yield + 0.5 * volatility * volatility) * time) / stdDev;
            double f2 = f1 - stdDev;
            double g1 = (BinomialPricer.TransformValue(barrier / spot, 'Ñ', 215) + (rate - yield + 0.5 * volatility * volatility) * time) / stdDev;
            double g2 = g1 - stdDev;
            // Only the first value of each pair is checked. The second differs by the finite
            // stdDev, so it stays finite when the first does.
            if (!BarrierPricing2.IsValidInput(d1, 'ƣ', 441))
            {
                return 0d;
            }
            if (!BarrierPricing2.IsValidInput(e1, 'a', 123))
            {
                return 0d;
            }
            if (!BarrierPricing2.IsValidInput(f1, 'ȫ', 561))
            {
                return 0d;
            }
            if (!BarrierPricing2.IsValidInput(g1, 'ģ', 313))
            {
                return 0d;
            }

            double rateDiscount = Math.Exp(-rate * time);
            double yieldDiscount = Math.Exp(-yield * time);
            double ratio = barrier / spot;
            // Both weights are built from barrier/spot: exponent 2λ for the spot-side terms and 2λ
            // − 2 for the strike-side terms.
            double power = FxPricingMath.PowerOf(ratio, 2d * lambda, 44, '\r');
            double powerLess = FxPricingMath.PowerOf(ratio, 2d * lambda - 2d, 36, '\u0005');
            // Any weight above 1e10 is replaced by 1e10, and so is one flagged by either helper
            // check. A weight of 2^40 ≈ 1.1e12 (ratio 2, exponent 40) is capped. This keeps a
            // large weight from becoming infinite in the products below.
            if (power > 1e+10
                || OptionCalcBlackScholesPutFendetix.IsInfinite(power, 601, 'Ȑ')
                || FXOptionCalcBarrierEuropeanCallWindowUpIn.EvaluateFlag(power, 570, 560))
            {
                power = 1e+10;
            }
            if (powerLess > 1e+10
                || OptionCalcBlackScholesPutFendetix.IsInfinite(powerLess, 696, '˱')
                || FXOptionCalcBarrierEuropeanCallWindowUpIn.EvaluateFlag(powerLess, 36, 46))
            {
                powerLess = 1e+10;
            }

            double atBarrier = spot * yieldDiscount * NormalDistribution.NormalCumulativeDistribution(e1) - strike * rateDiscount * NormalDistribution.NormalCumulativeDistribution(e2);
            double reflectedStrike = spot * yieldDiscount * power * NormalDistribution.NormalCumulativeDistribution(-f1) - strike * rateDiscount * powerLess * NormalDistribution.NormalCumulativeDistribution(-f2);
            double reflectedBarrier = spot * yieldDiscount * power * NormalDistribution.NormalCumulativeDistribution(-g1) - strike * rateDiscount * powerLess * NormalDistribution.NormalCumulativeDistribution(-g2);
            // The final NaN/Infinity check catches overflow from the discount factors or CDF
            // products that the earlier checks do not cover, and reports it as 0.
            double price = atBarrier - reflectedStrike + reflectedBarrier;
            if (double.IsNaN(price) || double.IsInfinity(price))
            {
                return 0d;
            }
            return price;
        }

        /// <summary>
        /// Pricer whose formulas depend on whether strike ≥ barrier. When it does, only the h-based
        /// reflected term is returned. Otherwise the result is the vanilla call term minus the term
        /// at the barrier plus the barrier-reflected term. Input guards match EvaluateOptionPrice.
        /// EvaluateOptionSeries uses it for down windows on CALL series.
        /// </summary>
        internal static double EvaluatePutPrice(double spot, double strike, double barrier, double time, double volatility, double rate, double yield)
        {
            if (time <= 1e-06)
            {
                return 0d;
            }
            if (volatility <= 1e-06)
            {
                return 0d;
            }
            if (!BarrierPricing2.IsValidInput(spot, '\u0084', 158))
            {
                return 0d;
            }
            if (!BarrierPricing2.IsValidInput(strike, 'Ș', 514))
            {
                return 0d;
            }
            if (!BarrierPricing2.IsValidInput(barrier, 'Ǟ', 452))
            {
                return 0d;
            }

            double sqrtTime = Math.Sqrt(time);
            double stdDev = volatility * sqrtTime;
            double lambda = ForwardRatio(rate, yield, volatility);
            double rateDiscount = Math.Exp(-rate * time);
            double yieldDiscount = Math.Exp(-yield * time);
            // Discount factors and λ are computed before the branch because both branches use
            // them.
            if (strike >= barrier)
            {
                double h1 = (BinomialPricer.TransformValue(barrier * barrier / (spot * strike), '˓', 725) + (rate - yield + 0.5 * volatility * volatility) * time) / stdDev;
                double h2 = h1 - stdDev;
                double power = FxPricingMath.PowerOf(barrier / spot, 2d * lambda, 323, 'Ţ');
                double powerLess = FxPricingMath.PowerOf(barrier / spot, 2d * lambda - 2d, 948, 'Ε');
                // Unlike EvaluateOptionPrice, this branch caps only on magnitude. Non-finite
                // results are caught later on the combined value.
                if (power > 1e+10)
                {
                    power = 1e+10;
                }
                if (powerLess > 1e+10)
                {
                    powerLess = 1e+10;
                }
                double reflected = spot * yieldDiscount * power * NormalDistribution.NormalCumulativeDistribution(h1) - strike * rateDiscount * powerLess * NormalDistribution.NormalCumulativeDistribution(h2);
                // If either helper check reports true for the reflected value, 0 is returned, so a
                // non-finite result from this branch never reaches the caller.
                if (FXOptionCalcBarrierEuropeanCallWindowUpIn.EvaluateFlag(reflected, 921, 915))
                {
                    return 0d;
                }
                if (OptionCalcBlackScholesPutFendetix.IsInfinite(reflected, 205, '\u0084'))
                {
                    return 0d;
                }
                return reflected;
            }

            double d1 = (BinomialPricer.TransformValue(spot / strike, 'ǚ', 476) + (rate - yield + 0.5 * volatility * volatility) * time) / stdDev;
            double d2 = d1 - stdDev;
            double vanilla = spot * yieldDiscount * NormalDistribution.NormalCumulativeDistribution(d1) - strike * rateDiscount * NormalDistribution.NormalCumulativeDistribution(d2);
            double e1 = (BinomialPricer.TransformValue(spot / barrier, '͊', 844) + (rate - yield + 0.5 * volatility * volatility) * time) / stdDev;
            double e2 = e1 - stdDev;
            double atBarrier = spot * yieldDiscount * NormalDistribution.NormalCumulativeDistribution(e1) - strike * rateDiscount * NormalDistribution.NormalCumulativeDistribution(e2);
            double g1 = (BinomialPricer.TransformValue(barrier / spot, 'ǜ', 474) + (rate - yield + 0.5 * volatility * volatility) * time) / stdDev;
            double g2 = g1 - stdDev;
            double barrierPower = FxPricingMath.PowerOf(barrier / spot, 2d * lambda, 63, '\u001E');
            // The strike-side weight here comes from Math.Pow directly. An overflowing power
            // becomes positive infinity, and the cap then turns it into 1e10.
            double barrierPowerLess = Math.Pow(barrier / spot, 2d * lambda - 2d);
            if (barrierPower > 1e+10)
            {
                barrierPower = 1e+10;
            }
            if (barrierPowerLess > 1e+10)
            {
                barrierPowerLess = 1e+10;
            }
            double reflectedBarrier = spot * yieldDiscount * barrierPower * NormalDistribution.NormalCumulativeDistribution(g1) - strike * rateDiscount * barrierPowerLess * NormalDistribution.NormalCumulativeDistribution(g2);
            double price = vanilla - atBarrier + reflectedBarrier;
            if (double.IsNaN(price) || double.IsInfinity(price))
            {
                return 0d;
            }
            return price;
        }

        /// <summary>
        /// Put-form counterpart of EvaluatePutPrice. It uses −S·e^{−qT}·N(−x) + K·e^{−rT}·N(−x+σ√T)
        /// terms throughout. When barrier ≤ strike it combines vanilla put, barrier-level put and
        /// barrier-reflected put. Otherwise it returns the single h-based reflected put term.
        /// EvaluateOptionSeries uses it for up windows on PUT series.
        /// </summary>
        internal static double EvaluateOptionValue(double spot, double strike, double barrier, double time, double volatility, double rate, double yield)
        {
            if (time <= 1e-06)
            {
                return 0d;
            }
            if (volatility <= 1e-06)
            {
                return 0d;
            }
            if (!BarrierPricing2.IsValidInput(spot, '`', 122))
            {
                return 0d;
            }
            if (!BarrierPricing2.IsValidInput(strike, 'ǹ', 483))
            {
                return 0d;
            }
            if (!BarrierPricing2.IsValidInput(barrier, '\u000E', 20))
            {
                return 0d;
            }

            double sqrtTime = Math.Sqrt(time);
            double stdDev = volatility * sqrtTime;
            double lambda = ForwardRatio(rate, yield, volatility);
            double rateDiscount = Math.Exp(-rate * time);
            double yieldDiscount = Math.Exp(-yield * time);
            double price;
            // Ties go to the first branch: barrier == strike is priced with the three-term
            // combination, not the single reflected term.
            if (barrier <= strike)
            {
                double d1 = (BinomialPricer.TransformValue(spot / strike, 'Ɏ', 584) + (rate - yield + 0.5 * volatility * volatility) * time) / stdDev;
                double d2 = d1 - stdDev;
                double vanilla = -spot * yieldDiscount * NormalDistribution.NormalCumulativeDistribution(-d1) + strike * rateDiscount * NormalDistribution.NormalCumulativeDistribution(-d2);
                double e1 = (BinomialPricer.TransformValue(spot / barrier, 'ʥ', 675) + (rate - yield + 0.5 * volatility * volatility) * time) / stdDev;
                double e2 = e1 - stdDev;
                double atBarrier = -spot * yieldDiscount * NormalDistribution.NormalCumulativeDistribution(-e1) + strike * rateDiscount * NormalDistribution.NormalCumulativeDistribution(-e2);
                double g1 = (BinomialPricer.TransformValue(barrier / spot, 'ʹ', 882) + (rate - yield + 0.5 * volatility * volatility) * time) / stdDev;
                double g2 = g1 - stdDev;
                double power = FxPricingMath.PowerOf(barrier / spot, 2d * lambda, 738, '˃');
                double powerLess = FxPricingMath.PowerOf(barrier / spot, 2d * lambda - 2d, 164, '\u0085');
                if (power > 1e+10)
                {
                    power = 1e+10;
                }
                if (powerLess > 1e+10)
                {
                    powerLess = 1e+10;
                }
                double reflectedBarrier = -spot * yieldDiscount * power * NormalDistribution.NormalCumulativeDistribution(-g1) + strike * rateDiscount * powerLess * NormalDistribution.NormalCumulativeDistribution(-g2);
                price = vanilla - atBarrier + reflectedBarrier;
            }
            else
            {
                double h1 = (BinomialPricer.TransformValue(barrier * barrier / (spot * strike), '\u0017', 17) + (rate - yield + 0.5 * volatility * volatility) * time) / stdDev;
                double h2 = h1 - stdDev;
                double power = FxPricingMath.PowerOf(barrier / spot, 2d * lambda, 942, 'Ώ');
                double powerLess = FxPricingMath.PowerOf(barrier / spot, 2d * lambda - 2d, 237, 'Ì');
                if (power > 1e+10)
                {
                    power = 1e+10;
                }
                if (powerLess > 1e+10)
                {
                    powerLess = 1e+10;
                }
                // Both weights are capped at 1e10 first, so only the exponentials and CDFs can
                // push price to NaN or infinity before the shared check below.
                price = -spot * yieldDiscount * power * NormalDistribution.NormalCumulativeDistribution(-h1) + strike * rateDiscount * powerLess * NormalDistribution.NormalCumulativeDistribution(-h2);
            }

            if (double.IsNaN(price) || double.IsInfinity(price))
            {
                return 0d;
            }
            return price;
        }

        /// <summary>
        /// Put-form pricer used by EvaluateOptionSeries for down windows on PUT series. It applies
        /// the three-term reflection only when barrier &lt; strike and otherwise returns the plain
        /// Black-Scholes put. The branch test is strict, unlike EvaluateOptionValue, so barrier ==
        /// strike takes the vanilla path here.
        /// </summary>
        internal static double EvaluateCallValue(double spot, double strike, double barrier, double time, double volatility, double rate, double yield)
        {
            if (time <= 1e-06)
            {
                return 0d;
            }
            if (volatility <= 1e-06)
            {
                return 0d;
            }
            if (!BarrierPricing2.IsValidInput(spot, '\u009A', 128))
            {
                return 0d;
            }
            if (!BarrierPricing2.IsValidInput(strike, '̭', 823))
            {
                return 0d;
            }
            if (!BarrierPricing2.IsValidInput(barrier, 'à', 250))
            {
                return 0d;
            }

            double sqrtTime = Math.Sqrt(time);
            double stdDev = volatility * sqrtTime;
            double lambda = ForwardRatio(rate, yield, volatility);
            double rateDiscount = Math.Exp(-rate * time);
            double yieldDiscount = Math.Exp(-yield * time);
            double price;
            if (barrier < strike)
            {
                double e1 = (BinomialPricer.TransformValue(spot / barrier, 'ʺ', 700) + (rate - yield + 0.5 * volatility * volatility) * time) / stdDev;
                double e2 = e1 - stdDev;
                double atBarrier = -spot * yieldDiscount * NormalDistribution.NormalCumulativeDistribution(-e1) + strike * rateDiscount * NormalDistribution.NormalCumulativeDistribution(-e2);
                double f1 = (BinomialPricer.TransformValue(barrier * barrier / (spot * strike), '@', 70) + (rate - yield + 0.5 * volatility * volatility) * time) / stdDev;
                double f2 = f1 - stdDev;
                double power = FxPricingMath.PowerOf(barrier / spot, 2d * lambda, 316, 'ĝ');
                double powerLess = FxPricingMath.PowerOf(barrier / spot, 2d * lambda - 2d, 16, '1');
                if (power > 1e+10)
                {
                    power = 1e+10;
                }
                if (powerLess > 1e+10)
                {
                    powerLess = 1e+10;
                }
                // The f and g terms share one pair of capped weights. The f term uses N(f1) and
                // N(f2) while the barrier-level term uses N(−e1), so the signs differ between the
                // reflected terms and the e term.
                double reflectedStrike = -spot * yieldDiscount * power * NormalDistribution.NormalCumulativeDistribution(f1) + strike * rateDiscount * powerLess * NormalDistribution.NormalCumulativeDistribution(f2);
                double g1 = (BinomialPricer.TransformValue(barrier / spot, 'ͦ', 864) + (rate - yield + 0.5 * volatility * volatility) * time) / stdDev;
                double g2 = g1 - stdDev;
                double reflectedBarrier = -spot * yieldDiscount * power * NormalDistribution.NormalCumulativeDistribution(g1) + strike * rateDiscount * powerLess * NormalDistribution.NormalCumulativeDistribution(g2);
                price = atBarrier - reflectedStrike + reflectedBarrier;
            }
            else
            {
                double d1 = (BinomialPricer.TransformValue(spot / strike, '͗', 849) + (rate - yield + 0.5 * volatility * volatility) * time) / stdDev;
                double d2 = d1 - stdDev;
                price = -spot * yieldDiscount * NormalDistribution.NormalCumulativeDistribution(-d1) + strike * rateDiscount * NormalDistribution.NormalCumulativeDistribution(-d2);
            }

            if (double.IsNaN(price) || double.IsInfinity(price))
            {
                return 0d;
            }
            return price;
        }

        /// <summary>
        /// Converts a percent to a fraction, so 5 becomes 0.05. PercentToFactor below performs the
        /// identical multiplication.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static double PercentToFraction(double percent)
        {
            return percent * 0.01;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static double PercentToFactor(double percent)
        {
            return percent * 0.01;
        }

        /// <summary>
        /// Rescales a premium for the chosen quoting convention. Only converted changes: the three
        /// extra outputs are always 0. Example: premium 0.02, spot 1.25 under PERCENT_FOREIGN gives
        /// 0.016. Conventions with no case here leave converted equal to premium. A zero spot or
        /// strike yields an infinite or NaN result and does not throw.
        /// </summary>
        internal static void ConvertPremium(double premium, double spot, double strike, FXPremiumConvention convention, out double converted, out double extra1, out double extra2, out double extra3)
        {
            // perSpot is computed for every convention but read only by the PERCENT_FOREIGN case.
            double perSpot = premium / spot;
            converted = premium;
            extra1 = 0d;
            extra2 = 0d;
            extra3 = 0d;
            switch (convention)
            {
                case FXPremiumConvention.PERCENT_FOREIGN:
                    converted = perSpot;
                    return;
                case FXPremiumConvention.PERCENT_DOMESTIC:
                    converted = premium / strike;
                    return;
                case FXPremiumConvention.FOREIGN_PER_DOMESTIC:
                    converted = premium / (spot * strike);
                    return;
            }
        }

        /// <summary>
        /// Adjusts a spot delta in place for the delta convention. Premium-adjusted conventions
        /// subtract premium. Forward conventions scale by e^{foreignRate·time}, so foreignRate 0.02
        /// and time 1 multiply delta by about 1.0202. DELTA_SIMPLE discards the incoming delta.
        /// Conventions with no case keep it unchanged.
        /// </summary>
        internal static void ApplyDeltaConvention(ref double delta, FXDeltaConvention convention, double spot, double strike, double volatility, double domesticRate, double foreignRate, double time, double premium)
        {
            // forward is computed for every convention but read only by the DELTA_SIMPLE case.
            double forward = spot * Math.Exp((domesticRate - foreignRate) * time);
            switch (convention)
            {
                case FXDeltaConvention.DELTA_SPOT_PERCENT:
                    delta = delta - premium;
                    return;
                case FXDeltaConvention.DELTA_FORWARD_PIPS:
                    delta = Math.Exp(foreignRate * time) * delta;
                    return;
                case FXDeltaConvention.DELTA_FORWARD_PERCENT:
                    delta = Math.Exp(foreignRate * time) * (delta - premium);
                    return;
                case FXDeltaConvention.DELTA_SIMPLE:
                    {
                        // With no drift term, d is TransformValue(forward/strike)/(σ√time), and
                        // delta becomes N(d), a value between 0 and 1.
                        double d = BinomialPricer.TransformValue(forward / strike, 'ϱ', 1015) / (volatility * Math.Sqrt(time));
                        delta = NormalDistribution.NormalCumulativeDistribution(d);
                        return;
                    }
            }
        }

        /// <summary>
        /// Computes window-barrier Greeks by bumping inputs into EvaluateOptionSeries. It makes six
        /// pricings in all: base, spot up, spot down, volatility up, volatility down, and time
        /// minus one day. Strike and barrier are passed unchanged in every call.
        /// </summary>
        internal static void ComputeGreeks(double spot, double strike, double barrier, double volatility, double rate, double yield, double time, double windowStart, double windowEnd, bool isDown, OptionSeries series, out double delta, out double gamma, out double vega, out double theta)
        {
            // Window bounds are recomputed from the time argument through MinimumOf on each call,
            // so the theta bump on time also reaches the start and end of the window.
            Func<double, double, double, double, double, double> price = (s, k, b, t, vol) =>
                EvaluateOptionSeries(
                    s,
                    k,
                    b,
                    vol,
                    rate,
                    yield,
                    t,
                    OptionCalcFutureBinomialCall.MinimumOf(t, windowStart, 718, 'ʄ'),
                    OptionCalcFutureBinomialCall.MinimumOf(t, windowEnd, 506, 'ư'),
                    isDown,
                    series);

            // Relative bump of 0.1% of spot, with a floor. Spot 1.2 gives 0.0012, while spot 0.005
            // gives 5e-6, which is raised to 1e-5 so the gamma denominator does not get too small.
            double spotStep = spot * 0.001;
            if (spotStep < 1e-05)
            {
                spotStep = 1e-05;
            }

            double basePrice = price(spot, strike, barrier, time, volatility);
            double upPrice = price(spot + spotStep, strike, barrier, time, volatility);
            double downPrice = price(spot - spotStep, strike, barrier, time, volatility);
            // Central differences: delta = (up − down)/(2h) and gamma = (up − 2·base + down)/h²,
            // reusing the same three prices.
            delta = (upPrice - downPrice) / (2d * spotStep);
            gamma = (upPrice - 2d * basePrice + downPrice) / (spotStep * spotStep);

            const double volatilityStep = 0.0001;
            double volUpPrice = price(spot, strike, barrier, time, volatility + volatilityStep);
            double volDownPrice = price(spot, strike, barrier, time, volatility - volatilityStep);
            // The divisor 2·0.0001·100 = 0.02 makes vega the price change for a 0.01 change in
            // fractional volatility, that is one volatility point. The down bump assumes
            // volatility stays above 0.0001.
            vega = (volUpPrice - volDownPrice) / (2d * volatilityStep * 100d);

            const double oneDay = 1d / 365d;
            // Time is reduced by one day and combined with 0 through MaximumOf before pricing.
            // This is the only Greek that changes time.
            double decayedPrice = price(spot, strike, barrier, FXOptionCalcBinaryCall.MaximumOf(0d, time - oneDay, 'i', 85), volatility);
            // Dividing by oneDay and then by 365 cancels, so theta equals decayedPrice −
            // basePrice, the change over one day.
            theta = (decayedPrice - basePrice) / oneDay / 365d;
        }

        /// <summary>
        /// Prices a window-barrier option as the Black-Scholes vanilla minus the difference between
        /// the barrier pricer evaluated to windowEnd and to windowStart. The last step combines the
        /// result with 0 through MaximumOf. The barrier pricer is chosen by isDown and series; for
        /// example, a down CALL uses EvaluatePutPrice for both window bounds.
        /// </summary>
        internal static double EvaluateOptionSeries(double spot, double strike, double barrier, double volatility, double rate, double yield, double time, double windowStart, double windowEnd, bool isDown, OptionSeries series)
        {
            double vanilla = series == OptionSeries.CALL
                ? OptionCalc.BS_Call(spot, strike, time, rate, yield, volatility)
                : OptionCalc.BS_Put(spot, strike, time, rate, yield, volatility);

            double knockedInEnd;
            double knockedInStart;
            if (isDown)
            {
                if (series == OptionSeries.CALL)
                {
                    // When a window bound is at or below 1e-6, the pricer returns 0. With
                    // windowStart = 0, for example, knockedInStart is 0 and only the end term is
                    // subtracted.
                    knockedInEnd = EvaluatePutPrice(spot, strike, barrier, windowEnd, volatility, rate, yield);
                    knockedInStart = EvaluatePutPrice(spot, strike, barrier, windowStart, volatility, rate, yield);
                }
                else
                {
                    knockedInEnd = EvaluateCallValue(spot, strike, barrier, windowEnd, volatility, rate, yield);
                    knockedInStart = EvaluateCallValue(spot, strike, barrier, windowStart, volatility, rate, yield);
                }
            }
            else
            {
                if (series == OptionSeries.CALL)
                {
                    knockedInEnd = EvaluateOptionPrice(spot, strike, barrier, windowEnd, volatility, rate, yield);
                    knockedInStart = EvaluateOptionPrice(spot, strike, barrier, windowStart, volatility, rate, yield);
                }
                else
                {
                    knockedInEnd = EvaluateOptionValue(spot, strike, barrier, windowEnd, volatility, rate, yield);
                    knockedInStart = EvaluateOptionValue(spot, strike, barrier, windowStart, volatility, rate, yield);
                }
            }

            return FXOptionCalcBinaryCall.MaximumOf(0d, vanilla - (knockedInEnd - knockedInStart), 'ǐ', 492);
        }

        /// <summary>
        /// Digital pricer that pays cash (e^{−rT}·N(±d2)) or one unit of the asset
        /// (S·e^{−qT}·N(±d1)). Here d2 is computed first with drift r − q − σ²/2, and d1 = d2 +
        /// σ√T. A call uses +d and a put uses −d. Non-positive time or volatility returns 0. The
        /// barrier digitals call it with reflected spots and with the barrier as strike.
        /// </summary>
        internal static double EvaluateDigital(double spot, double strike, double time, double volatility, double rate, double yield, OptionSeries series, bool assetOrNothing)
        {
            if (time <= 0d)
            {
                return 0d;
            }
            if (volatility <= 0d)
            {
                return 0d;
            }

            double sqrtTime = Math.Sqrt(time);
            double d2 = (BinomialPricer.TransformValue(spot / strike, 'Ɋ', 588) + (rate - yield - 0.5 * volatility * volatility) * time) / (volatility * sqrtTime);
            double d1 = d2 + volatility * sqrtTime;
            if (series == OptionSeries.CALL)
            {
                if (assetOrNothing)
                {
                    return spot * Math.Exp(-yield * time) * NormalDistribution.NormalCumulativeDistribution(d1);
                }
                return Math.Exp(-rate * time) * NormalDistribution.NormalCumulativeDistribution(d2);
            }

            if (assetOrNothing)
            {
                return spot * Math.Exp(-yield * time) * NormalDistribution.NormalCumulativeDistribution(-d1);
            }
            return Math.Exp(-rate * time) * NormalDistribution.NormalCumulativeDistribution(-d2);
        }

        /// <summary>
        /// Touch-style value that pays 1, or the barrier level when payBarrierLevel is true. If
        /// spot is already at or past the barrier in the isUp direction, it returns that payoff
        /// undiscounted. Otherwise it returns a weighted sum of two normal CDFs with weights
        /// (barrier/spot)^(μ±λ). ComputeSensitivities takes the difference of two calls to get a
        /// window.
        /// </summary>
        internal static double EvaluateBarrier(double spot, double barrier, double time, double volatility, double rate, double yield, bool isUp, bool payBarrierLevel)
        {
            if (time <= 0d)
            {
                return 0d;
            }
            if (volatility <= 0d)
            {
                return 0d;
            }
            if (isUp ? spot >= barrier : spot <= barrier)
            {
                return payBarrierLevel ? barrier : 1d;
            }

            // μ = (r − q − σ²/2)/σ² and λ = √(drift² + 2σ²r)/σ². Example: r 0.05, q 0.02, σ 0.2
            // gives drift 0.01, μ = 0.25 and λ = √(0.0001 + 0.004)/0.04 ≈ 1.60.
            double driftLess = rate - yield - 0.5 * volatility * volatility;
            double mu = driftLess / (volatility * volatility);
            double lambda = Math.Sqrt(driftLess * driftLess + 2d * volatility * volatility * rate) / (volatility * volatility);
            double sqrtTime = Math.Sqrt(time);
            // firstRatio and secondRatio use the same expression, so z1 and z2 differ only in the
            // sign of the λσ²T term.
            double firstRatio = isUp ? spot / barrier : barrier / spot;
            double z1 = (BinomialPricer.TransformValue(firstRatio, '\u0007', 1) - lambda * volatility * volatility * time) / (volatility * sqrtTime);
            double secondRatio = isUp ? spot / barrier : barrier / spot;
            double z2 = (BinomialPricer.TransformValue(secondRatio, 'ɓ', 597) + lambda * volatility * volatility * time) / (volatility * sqrtTime);
            double probability = FxPricingMath.PowerOf(barrier / spot, mu + lambda, 894, '͟') * NormalDistribution.NormalCumulativeDistribution(z1)
                + Math.Pow(barrier / spot, mu - lambda) * NormalDistribution.NormalCumulativeDistribution(z2);
            if (payBarrierLevel)
            {
                return probability * barrier;
            }
            return probability;
        }

        /// <summary>
        /// Double-barrier value on (lowerBarrier, upperBarrier) from a truncated image series.
        /// Terms run for k = −5…5, which is 11 terms, and the sum is discounted by e^{−rT}. Spot on
        /// or outside either barrier returns 0. Zero time or volatility inside the corridor returns
        /// 1, the undiscounted value.
        /// </summary>
        internal static double EvaluateGamma(double spot, double lowerBarrier, double upperBarrier, double time, double volatility, double rate, double yield)
        {
            if (spot <= lowerBarrier)
            {
                return 0d;
            }
            if (spot >= upperBarrier)
            {
                return 0d;
            }
            if (time <= 0d)
            {
                return 1d;
            }
            if (volatility <= 0d)
            {
                return 1d;
            }

            double drift = rate - yield - 0.5 * volatility * volatility;
            double sum = 0d;
            int terms = 5;
            // Each term adds the CDF difference between a2 and a1, weighted by
            // (upper/lower)^{2k·drift/σ²}. It then subtracts the image difference between b2 and
            // b1, weighted by a power of lower^{k+1}/(spot·upper^k). Raising terms widens the
            // truncation but adds more PowerOf and CDF calls per pricing.
            for (int k = -terms; k <= terms; k++)
            {
                double a1 = (BinomialPricer.TransformValue(spot * FxPricingMath.PowerOf(upperBarrier / lowerBarrier, 2d * k, 627, 'ɒ') / upperBarrier, 'ή', 936) + drift * time)
                    / (volatility * Math.Sqrt(time));
                double a2 = (BinomialPricer.TransformValue(spot * FxPricingMath.PowerOf(upperBarrier / lowerBarrier, 2d * k, 572, 'ȝ') / lowerBarrier, '̀', 838) + drift * time)
                    / (volatility * Math.Sqrt(time));
                double b1 = (BinomialPricer.TransformValue(FxPricingMath.PowerOf(lowerBarrier, 2d * k + 2d, 821, '̔') / (spot * FxPricingMath.PowerOf(upperBarrier, 2d * k, 125, '\\') * upperBarrier), 'Ό', 906) + drift * time)
                    / (volatility * Math.Sqrt(time));
                double b2 = (BinomialPricer.TransformValue(FxPricingMath.PowerOf(lowerBarrier, 2d * k + 2d, 904, 'Ω') / (spot * FxPricingMath.PowerOf(upperBarrier, 2d * k, 129, '\u00A0') * lowerBarrier), 'Ť', 354) + drift * time)
                    / (volatility * Math.Sqrt(time));
                sum += FxPricingMath.PowerOf(upperBarrier / lowerBarrier, 2d * k * drift / (volatility * volatility), 231, 'Æ')
                        * (NormalDistribution.NormalCumulativeDistribution(a2) - NormalDistribution.NormalCumulativeDistribution(a1))
                    - Math.Pow(Math.Pow(lowerBarrier, k + 1) / (spot * Math.Pow(upperBarrier, k)), 2d * drift / (volatility * volatility))
                        * (NormalDistribution.NormalCumulativeDistribution(b2) - NormalDistribution.NormalCumulativeDistribution(b1));
            }

            return Math.Exp(-rate * time) * sum;
        }

        /// <summary>
        /// Returns 1 − EvaluateGamma(rate = 0)·e^{rT}. With rate 0 inside EvaluateGamma, both its
        /// discount and the r in its drift are dropped, so the drift becomes −yield − σ²/2. The
        /// e^{rT} factor then scales the result: r 0.05 and T 1 multiply by about 1.0513. Spot on
        /// or outside a barrier returns 1, and zero time or volatility returns 0.
        /// </summary>
        internal static double EvaluateComplement(double spot, double lowerBarrier, double upperBarrier, double time, double volatility, double rate, double yield)
        {
            if (spot <= lowerBarrier)
            {
                return 1d;
            }
            if (spot >= upperBarrier)
            {
                return 1d;
            }
            if (time <= 0d)
            {
                return 0d;
            }
            if (volatility <= 0d)
            {
                return 0d;
            }
            return 1d - EvaluateGamma(spot, lowerBarrier, upperBarrier, time, volatility, 0d, yield) * Math.Exp(rate * time);
        }

        /// <summary>
        /// Down-barrier digital priced by the reflection principle with the ForwardRatioAlt
        /// exponent. If spot ≤ barrier, it returns the plain digital with no barrier adjustment.
        /// Otherwise it combines digitals at the real spot with digitals at the mirrored spot
        /// barrier²/spot, weighted by (barrier/spot)^{2λ}. ComputeSensitivities calls it when
        /// isDown is true and isTouch is false.
        /// </summary>
        internal static double EvaluateAsianCall(double spot, double strike, double barrier, double time, double volatility, double rate, double yield, OptionSeries series, bool assetOrNothing)
        {
            if (time <= 0d)
            {
                return 0d;
            }
            if (volatility <= 0d)
            {
                return 0d;
            }
            if (spot <= barrier)
            {
                return EvaluateDigital(spot, strike, time, volatility, rate, yield, series, assetOrNothing);
            }

            double lambda = ForwardRatioAlt(rate, yield, volatility);
            // Mirrored spot: barrier 1.0 and spot 1.25 give 0.8, the reflection of spot through
            // the barrier on a ratio scale.
            double mirrored = barrier * barrier / spot;
            if (series == OptionSeries.CALL)
            {
                // For a call with barrier ≤ strike, only the reflected digital at the strike is
                // used. For barrier > strike, the payoff is split at the barrier, with a real
                // digital above it and a reflected strip between strike and barrier.
                if (barrier <= strike)
                {
                    return FxPricingMath.PowerOf(barrier / spot, 2d * lambda, 327, 'Ŧ')
                        * EvaluateDigital(mirrored, strike, time, volatility, rate, yield, OptionSeries.CALL, assetOrNothing);
                }
                return EvaluateDigital(spot, barrier, time, volatility, rate, yield, OptionSeries.CALL, assetOrNothing)
                    + FxPricingMath.PowerOf(barrier / spot, 2d * lambda, 391, 'Ʀ')
                    * (EvaluateDigital(mirrored, strike, time, volatility, rate, yield, OptionSeries.CALL, assetOrNothing)
                       - EvaluateDigital(mirrored, barrier, time, volatility, rate, yield, OptionSeries.CALL, assetOrNothing));
            }

            // For a put with barrier ≥ strike, the plain put digital is returned. Otherwise a put
            // digital struck at the barrier is added to a weighted reflected strip.
            if (barrier >= strike)
            {
                return EvaluateDigital(spot, strike, time, volatility, rate, yield, OptionSeries.PUT, assetOrNothing);
            }
            return EvaluateDigital(spot, barrier, time, volatility, rate, yield, OptionSeries.PUT, assetOrNothing)
                + FxPricingMath.PowerOf(barrier / spot, 2d * lambda, 601, 'ɸ')
                * (EvaluateDigital(mirrored, strike, time, volatility, rate, yield, OptionSeries.PUT, assetOrNothing)
                   - EvaluateDigital(mirrored, barrier, time, volatility, rate, yield, OptionSeries.PUT, assetOrNothing));
        }

        /// <summary>
        /// Up-barrier counterpart of EvaluateAsianCall. Spot ≥ barrier returns the plain digital,
        /// and below the barrier the call and put roles of the branches swap. The mirrored spot
        /// barrier²/spot lies above the barrier here. ComputeSensitivities calls it when isDown is
        /// false and isTouch is false.
        /// </summary>
        internal static double EvaluateAsianPut(double spot, double strike, double barrier, double time, double volatility, double rate, double yield, OptionSeries series, bool assetOrNothing)
        {
            if (time <= 0d)
            {
                return 0d;
            }
            if (volatility <= 0d)
            {
                return 0d;
            }
            if (spot >= barrier)
            {
                return EvaluateDigital(spot, strike, time, volatility, rate, yield, series, assetOrNothing);
            }

            double lambda = ForwardRatioAlt(rate, yield, volatility);
            double mirrored = barrier * barrier / spot;
            if (series == OptionSeries.CALL)
            {
                if (barrier <= strike)
                {
                    return EvaluateDigital(spot, strike, time, volatility, rate, yield, OptionSeries.CALL, assetOrNothing);
                }
                return EvaluateDigital(spot, barrier, time, volatility, rate, yield, OptionSeries.CALL, assetOrNothing)
                    + FxPricingMath.PowerOf(barrier / spot, 2d * lambda, 295, 'Ć')
                    * (EvaluateDigital(mirrored, strike, time, volatility, rate, yield, OptionSeries.CALL, assetOrNothing)
                       - EvaluateDigital(mirrored, barrier, time, volatility, rate, yield, OptionSeries.CALL, assetOrNothing));
            }

            if (barrier >= strike)
            {
                return FxPricingMath.PowerOf(barrier / spot, 2d * lambda, 93, '|')
                    * EvaluateDigital(mirrored, strike, time, volatility, rate, yield, OptionSeries.PUT, assetOrNothing);
            }
            return EvaluateDigital(spot, barrier, time, volatility, rate, yield, OptionSeries.PUT, assetOrNothing)
                + FxPricingMath.PowerOf(barrier / spot, 2d * lambda, 858, 'ͻ')
                * (EvaluateDigital(mirrored, strike, time, volatility, rate, yield, OptionSeries.PUT, assetOrNothing)
                   - EvaluateDigital(mirrored, barrier, time, volatility, rate, yield, OptionSeries.PUT, assetOrNothing));
        }

        /// <summary>
        /// Greeks for touch and barrier-digital products, using the same bump sizes and difference
        /// formulas as ComputeGreeks. The pricing lambda takes a rate argument, but every call
        /// passes rate unchanged, so no rate sensitivity is produced. isTouch chooses between a
        /// windowed EvaluateBarrier difference and the barrier digitals.
        /// </summary>
        internal static void ComputeSensitivities(double spot, double strike, double barrier, double volatility, double rate, double yield, double time, double windowStart, double windowEnd, bool isDown, bool isTouch, OptionSeries series, bool assetOrNothing, out double delta, out double gamma, out double vega, out double theta)
        {
            Func<double, double, double, double, double, double, double> price = (s, k, b, t, vol, r) =>
            {
                // Window bounds are recomputed from the possibly bumped time on each call, so the
                // theta bump moves both of them.
                double start = OptionCalcFutureBinomialCall.MinimumOf(t, windowStart, 218, '\u0090');
                double end = OptionCalcFutureBinomialCall.MinimumOf(t, windowEnd, 133, 'Ï');
                if (isTouch)
                {
                    // isUp is passed as !isDown and assetOrNothing as payBarrierLevel. The value
                    // is the touch result to the window end minus the touch result to the window
                    // start.
                    return EvaluateBarrier(s, b, end, vol, r, yield, !isDown, assetOrNothing)
                        - EvaluateBarrier(s, b, start, vol, r, yield, !isDown, assetOrNothing);
                }
                // Barrier digitals ignore windowStart and windowEnd and price to the full time t.
                if (isDown)
                {
                    return EvaluateAsianCall(s, k, b, t, vol, r, yield, series, assetOrNothing);
                }
                return EvaluateAsianPut(s, k, b, t, vol, r, yield, series, assetOrNothing);
            };

            double spotStep = spot * 0.001;
            if (spotStep < 1e-05)
            {
                spotStep = 1e-05;
            }

            double basePrice = price(spot, strike, barrier, time, volatility, rate);
            double upPrice = price(spot + spotStep, strike, barrier, time, volatility, rate);
            double downPrice = price(spot - spotStep, strike, barrier, time, volatility, rate);
            delta = (upPrice - downPrice) / (2d * spotStep);
            gamma = (upPrice - 2d * basePrice + downPrice) / (spotStep * spotStep);

            const double volatilityStep = 0.0001;
            double volUpPrice = price(spot, strike, barrier, time, volatility + volatilityStep, rate);
            double volDownPrice = price(spot, strike, barrier, time, volatility - volatilityStep, rate);
            // Same scaling as ComputeGreeks: dividing by 0.02 gives the change per one volatility
            // point.
            vega = (volUpPrice - volDownPrice) / (2d * volatilityStep * 100d);

            const double oneDay = 1d / 365d;
            double decayedPrice = price(spot, strike, barrier, FXOptionCalcBinaryCall.MaximumOf(0d, time - oneDay, 'ɒ', 622), volatility, rate);
            // As in ComputeGreeks, the 1/365 factors cancel, so theta is the one-day price change
            // decayedPrice − basePrice.
            theta = (decayedPrice - basePrice) / oneDay / 365d;
        }
    }
}
