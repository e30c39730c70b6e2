/*
 * Computes closed-form Black-Scholes prices and sensitivities for call and put options, with each
 * method taking spot, strike, time, rates and volatility as plain arguments and keeping no state
 * between calls. One group handles a continuous dividend yield and derives puts from the call
 * formula through put-call parity. Another group leaves out the yield and reports vega and rho per
 * percentage point and theta per day. The risk methods add eight further values from
 * OptionCalcHelpers. Discrete cash dividends are handled by lowering spot by their present value
 * and passing the result to the no-yield BlackScholesCall or BlackScholesPut, while normal
 * distribution values come from NormalDistribution. A zero time or volatility gives zero outputs
 * throughout, not intrinsic value.
 */
using System;

using elbeRen;

namespace OptionPricing
{
    internal static class BlackScholesPricing
    {
        /// <summary>
        /// Returns S·e^(−qT)·N(d1) − K·e^(−rT)·N(d2). Example: spot 100, strike 100, time 1, rate
        /// 0.05, dividendRate 0, volatility 0.2 gives drift 0.07, stdDev 0.2, d1 = 0.35, d2 = 0.15,
        /// and a price of about 63.68 − 53.23 ≈ 10.45.
        /// </summary>
        internal static double CallPrice(double spot, double strike, double time, double rate, double dividendRate, double volatility)
        {
            // Expired or zero-volatility inputs return 0 rather than intrinsic value, and these
            // checks also keep stdDev from being zero when d1 is divided by it.
            if (time <= 0d)
            {
                return 0d;
            }
            if (volatility <= 0d)
            {
                return 0d;
            }
            double sqrtTime = Math.Pow(time, 0.5);
            double rateDiscount = Math.Exp(-rate * time);
            double dividendDiscount = Math.Exp(-dividendRate * time);
            double moneyness;
            // double.Epsilon is the smallest positive double, so only a zero or subnormal strike
            // fails this test; it then gets moneyness 0, and spot is never divided by it.
            if (Math.Abs(strike) > double.Epsilon)
            {
                moneyness = spot / strike;
            }
            else
            {
                moneyness = 0d;
            }
            double logMoneyness;
            // A zero or negative ratio has no logarithm, so the log term falls back to 0 and d1 is
            // built from the drift alone, as if spot equalled strike.
            if (moneyness > 0d)
            {
                logMoneyness = Math.Log(moneyness);
            }
            else
            {
                logMoneyness = 0d;
            }
            // The drift uses r − q + σ²/2; with dividendRate 0 it matches the drift used by
            // ComputeCallGreeks.
            double drift = (rate - dividendRate + 0.5 * volatility * volatility) * time;
            double stdDev = volatility * sqrtTime;
            double d1 = (logMoneyness + drift) / stdDev;
            double d2 = d1 - stdDev;
            // The dividend discount is folded into N(d1) here, so spot·callDelta already carries
            // the e^(−qT) factor.
            double callDelta = dividendDiscount * NormalDistribution.NormalCumulativeDistribution(d1);
            double probability = NormalDistribution.NormalCumulativeDistribution(d2);
            return spot * callDelta - strike * rateDiscount * probability;
        }

        /// <summary>
        /// Builds the call value and converts it with put-call parity, P = C + K·e^(−rT) −
        /// S·e^(−qT).
        /// </summary>
        internal static double PutPrice(double spot, double strike, double time, double rate, double dividendRate, double volatility)
        {
            if (time <= 0d)
            {
                return 0d;
            }
            if (volatility <= 0d)
            {
                return 0d;
            }
            double sqrtTime = Math.Pow(time, 0.5);
            double rateDiscount = Math.Exp(-rate * time);
            double dividendDiscount = Math.Exp(-dividendRate * time);
            double moneyness;
            if (Math.Abs(strike) > double.Epsilon)
            {
                moneyness = spot / strike;
            }
            else
            {
                moneyness = 0d;
            }
            double logMoneyness;
            if (moneyness > 0d)
            {
                logMoneyness = Math.Log(moneyness);
            }
            else
            {
                logMoneyness = 0d;
            }
            double drift = (rate - dividendRate + 0.5 * volatility * volatility) * time;
            double stdDev = volatility * sqrtTime;
            double d1 = (logMoneyness + drift) / stdDev;
            double d2 = d1 - stdDev;
            double putDelta = NormalDistribution.NormalCumulativeDistribution(d1) - 1d;
            putDelta = dividendDiscount * putDelta;
            double probability = NormalDistribution.NormalCumulativeDistribution(d2);
            // putDelta + 1 equals e^(−qT)·N(d1) + (1 − e^(−qT)), so this line holds the call value
            // plus S·(1 − e^(−qT)); the −spot on the next line turns that extra amount into the
            // −S·e^(−qT) that parity needs.
            double result = spot * (putDelta + 1d) - strike * rateDiscount * probability;
            // The combined result is K·e^(−rT)·(1 − N(d2)) − S·e^(−qT)·(1 − N(d1)). With the
            // CallPrice example inputs this gives 10.45 + 95.12 − 100 ≈ 5.57.
            result = strike * rateDiscount - spot + result;
            return result;
        }

        /// <summary>
        /// Uses no dividend yield. Outputs are scaled for quoting: vega and rho per percentage
        /// point (divided by 100) and theta per calendar day (divided by 365).
        /// </summary>
        internal static void ComputeCallGreeks(double spot, double strike, double time, double rate, double volatility, out double price, out double delta, out double gamma, out double vega, out double theta, out double rho)
        {
            // Every out value is zeroed first, so the early returns below still leave each output
            // defined.
            price = 0d;
            delta = 0d;
            gamma = 0d;
            vega = 0d;
            theta = 0d;
            rho = 0d;
            if (time <= 0d)
            {
                return;
            }
            if (volatility <= 0d)
            {
                return;
            }
            double sqrtTime = Math.Pow(time, 0.5);
            double discount = Math.Exp(-rate * time);
            double moneyness;
            if (Math.Abs(strike) > double.Epsilon)
            {
                moneyness = spot / strike;
            }
            else
            {
                moneyness = 0d;
            }
            double logMoneyness;
            if (moneyness > 0d)
            {
                logMoneyness = Math.Log(moneyness);
            }
            else
            {
                logMoneyness = 0d;
            }
            double drift = (rate + 0.5 * Math.Pow(volatility, 2d)) * time;
            double stdDev = volatility * sqrtTime;
            double d1 = (logMoneyness + drift) / stdDev;
            double d2 = d1 - volatility * sqrtTime;
            // The square root of e^(−d1²)/(2π) equals e^(−d1²/2)/√(2π), the standard normal
            // density at d1, which gamma, vega and theta all share.
            double density = Math.Pow(Math.Exp(-Math.Pow(d1, 2d)) / 6.283185307179586, 0.5);
            delta = NormalDistribution.NormalCumulativeDistribution(d1);
            double probability = NormalDistribution.NormalCumulativeDistribution(d2);
            price = spot * delta - strike * discount * probability;
            // Gamma is φ(d1)/(S·σ·√T), so spot must be non-zero here.
            gamma = density / (spot * stdDev);
            vega = spot * sqrtTime * density / 100d;
            // Annual theta −S·φ·σ/(2√T) − r·K·e^(−rT)·N(d2) is turned into a daily figure. With
            // the CallPrice example inputs φ(0.35) ≈ 0.3752, which gives (−3.75 − 2.66)/365 ≈
            // −0.0176.
            theta = (-(spot * density * volatility / (2d * sqrtTime)) - rate * strike * discount * probability) / 365d;
            rho = strike * time * discount * probability / 100d;
        }

        /// <summary>
        /// Takes the same inputs and uses the same scaling as ComputeCallGreeks. With no dividend
        /// yield, the price is the call formula plus parity, C + K·e^(−rT) − S.
        /// </summary>
        internal static void ComputePutGreeks(double spot, double strike, double time, double rate, double volatility, out double price, out double delta, out double gamma, out double vega, out double theta, out double rho)
        {
            price = 0d;
            delta = 0d;
            gamma = 0d;
            vega = 0d;
            theta = 0d;
            rho = 0d;
            if (time <= 0d)
            {
                return;
            }
            if (volatility <= 0d)
            {
                return;
            }
            double sqrtTime = Math.Pow(time, 0.5);
            double discount = Math.Exp(-rate * time);
            double moneyness;
            if (Math.Abs(strike) > double.Epsilon)
            {
                moneyness = spot / strike;
            }
            else
            {
                moneyness = 0d;
            }
            double logMoneyness;
            if (moneyness > 0d)
            {
                logMoneyness = Math.Log(moneyness);
            }
            else
            {
                logMoneyness = 0d;
            }
            double drift = (rate + 0.5 * Math.Pow(volatility, 2d)) * time;
            double stdDev = volatility * sqrtTime;
            double d1 = (logMoneyness + drift) / stdDev;
            double d2 = d1 - volatility * sqrtTime;
            double density = Math.Pow(Math.Exp(-Math.Pow(d1, 2d)) / 6.283185307179586, 0.5);
            // Put delta N(d1) − 1 lies between −1 and 0; adding 1 back in the next line recovers
            // the call's N(d1) for the parity price.
            delta = NormalDistribution.NormalCumulativeDistribution(d1) - 1d;
            double probability = NormalDistribution.NormalCumulativeDistribution(d2);
            price = spot * (delta + 1d) - strike * discount * probability;
            price = strike * discount - spot + price;
            gamma = density / (spot * stdDev);
            vega = spot * sqrtTime * density / 100d;
            // 1 − N(d2) equals N(−d2), so the r·K term enters with a plus sign, and rho below is
            // negative for positive strike and time.
            theta = (-(spot * density * volatility / (2d * sqrtTime)) + rate * strike * discount * (1d - probability)) / 365d;
            rho = -strike * time * discount * (1d - probability) / 100d;
        }

        /// <summary>
        /// Continuous-yield counterpart of ComputeCallGreeks with the same per-point and per-day
        /// scaling, plus eight values from OptionCalcHelpers.ComputeGreekValues, which stay 0 on
        /// the early-return paths.
        /// </summary>
        internal static void ComputeCallRisk(double spot, double strike, double time, double rate, double dividendRate, double volatility, out double price, out double delta, out double gamma, out double vega, out double theta, out double rho, out double extraGreek1, out double extraGreek2, out double extraGreek3, out double extraGreek4, out double extraGreek5, out double extraGreek6, out double extraGreek7, out double extraGreek8)
        {
            price = 0d;
            delta = 0d;
            gamma = 0d;
            vega = 0d;
            theta = 0d;
            rho = 0d;
            extraGreek1 = 0d;
            extraGreek2 = 0d;
            extraGreek3 = 0d;
            extraGreek4 = 0d;
            extraGreek5 = 0d;
            extraGreek6 = 0d;
            extraGreek7 = 0d;
            extraGreek8 = 0d;
            if (time <= 0d)
            {
                return;
            }
            if (volatility <= 0d)
            {
                return;
            }
            double sqrtTime = Math.Pow(time, 0.5);
            double rateDiscount = Math.Exp(-rate * time);
            double dividendDiscount = Math.Exp(-dividendRate * time);
            double moneyness;
            if (Math.Abs(strike) > double.Epsilon)
            {
                moneyness = spot / strike;
            }
            else
            {
                moneyness = 0d;
            }
            double logMoneyness;
            if (moneyness > 0d)
            {
                logMoneyness = Math.Log(moneyness);
            }
            else
            {
                logMoneyness = 0d;
            }
            double drift = (rate - dividendRate + 0.5 * volatility * volatility) * time;
            double stdDev = volatility * sqrtTime;
            double d1 = (logMoneyness + drift) / stdDev;
            double d2 = d1 - stdDev;
            double d1Squared = d1 * d1;
            // The density is written directly here, and d1Squared is kept because it is also
            // handed to ComputeGreekValues.
            double density = Math.Exp(-d1Squared * 0.5) / Math.Sqrt(6.283185307179586);
            // The scaled delta e^(−qT)·N(d1) is reused both in the price and in theta's dividend
            // term, so it must be set before either of them.
            delta = dividendDiscount * NormalDistribution.NormalCumulativeDistribution(d1);
            double probability = NormalDistribution.NormalCumulativeDistribution(d2);
            price = spot * delta - strike * rateDiscount * probability;
            // Gamma and vega carry the extra e^(−qT) factor that dividends add to the no-yield
            // formulas.
            gamma = dividendDiscount * density / (spot * stdDev);
            vega = spot * dividendDiscount * sqrtTime * density / 100d;
            // Through delta, the last term adds q·S·e^(−qT)·N(d1), the dividend yield's
            // contribution to call theta.
            theta = (-(spot * dividendDiscount * density * volatility / (2d * sqrtTime)) - rate * strike * rateDiscount * probability + dividendRate * spot * delta) / 365d;
            rho = strike * time * rateDiscount * probability / 100d;
            // The vega passed here is the per-point figure divided by 100 above, not the raw
            // derivative, so changing vega's scaling also changes this input.
            OptionCalcHelpers.ComputeGreekValues(spot, volatility, rate, time, vega, probability, sqrtTime, density, d1, d2, d1Squared, out extraGreek1, out extraGreek2, out extraGreek3, out extraGreek4, out extraGreek5, out extraGreek6, out extraGreek7, out extraGreek8);
        }

        /// <summary>
        /// Put counterpart of ComputeCallRisk. The price comes from the same parity steps as
        /// PutPrice, and ComputeGreekValues receives the same kinds of arguments as for the call,
        /// including N(d2) rather than N(−d2).
        /// </summary>
        internal static void ComputePutRisk(double spot, double strike, double time, double rate, double dividendRate, double volatility, out double price, out double delta, out double gamma, out double vega, out double theta, out double rho, out double extraGreek1, out double extraGreek2, out double extraGreek3, out double extraGreek4, out double extraGreek5, out double extraGreek6, out double extraGreek7, out double extraGreek8)
        {
            price = 0d;
            delta = 0d;
            gamma = 0d;
            vega = 0d;
            theta = 0d;
            rho = 0d;
            extraGreek1 = 0d;
            extraGreek2 = 0d;
            extraGreek3 = 0d;
            extraGreek4 = 0d;
            extraGreek5 = 0d;
            extraGreek6 = 0d;
            extraGreek7 = 0d;
            extraGreek8 = 0d;
            if (time <= 0d)
            {
                return;
            }
            if (volatility <= 0d)
            {
                return;
            }
            double sqrtTime = Math.Pow(time, 0.5);
            double rateDiscount = Math.Exp(-rate * time);
            double dividendDiscount = Math.Exp(-dividendRate * time);
            double moneyness;
            if (Math.Abs(strike) > double.Epsilon)
            {
                moneyness = spot / strike;
            }
            else
            {
                moneyness = 0d;
            }
            double logMoneyness;
            if (moneyness > 0d)
            {
                logMoneyness = Math.Log(moneyness);
            }
            else
            {
                logMoneyness = 0d;
            }
            double drift = (rate - dividendRate + 0.5 * volatility * volatility) * time;
            double stdDev = volatility * sqrtTime;
            double d1 = (logMoneyness + drift) / stdDev;
            double d2 = d1 - stdDev;
            double d1Squared = d1 * d1;
            double density = Math.Exp(-d1Squared * 0.5) / Math.Sqrt(6.283185307179586);
            delta = NormalDistribution.NormalCumulativeDistribution(d1) - 1d;
            delta = dividendDiscount * delta;
            double probability = NormalDistribution.NormalCumulativeDistribution(d2);
            // Adding 1 to delta exists only inside this expression; delta itself stays as the put
            // delta e^(−qT)·(N(d1) − 1) on output.
            price = spot * (delta + 1d) - strike * rateDiscount * probability;
            price = strike * rateDiscount - spot + price;
            gamma = dividendDiscount * density / (spot * stdDev);
            vega = spot * dividendDiscount * sqrtTime * density / 100d;
            // The put uses 1 − N(d2), which is N(-d2), so theta and rho take the put sign
            // convention. Rho here is never positive for non-negative inputs.
            theta = (-(spot * dividendDiscount * density * volatility / (2d * sqrtTime)) + rate * strike * rateDiscount * (1d - probability) + dividendRate * spot * delta) / 365d;
            rho = -strike * time * rateDiscount * (1d - probability) / 100d;
            OptionCalcHelpers.ComputeGreekValues(spot, volatility, rate, time, vega, probability, sqrtTime, density, d1, d2, d1Squared, out extraGreek1, out extraGreek2, out extraGreek3, out extraGreek4, out extraGreek5, out extraGreek6, out extraGreek7, out extraGreek8);
        }

        /// <summary>
        /// Subtracts the present value of each dividend paid on or before expiry from spot, then
        /// prices with the no-yield BlackScholesCall. Example: spot 100, one dividend of 2 at 0.5
        /// years and rate 0.05 give 100 − 2·e^(−0.025) ≈ 98.05.
        /// </summary>
        internal static double CallPriceSeries(double spot, double strike, double rate, double volatility, double time, double[] dividendTimes, double[] dividendAmounts)
        {
            double adjustedSpot = spot;
            // Both arrays must be non-null and dividendAmounts at least as long as dividendTimes,
            // or the loop throws. Dividends after expiry are skipped, and empty arrays leave spot
            // unchanged.
            for (int i = 0; i < dividendTimes.Length; i++)
            {
                if (dividendTimes[i] <= time)
                {
                    adjustedSpot -= dividendAmounts[i] * Math.Exp(-rate * dividendTimes[i]);
                    // Returns a zero call value as soon as the running spot reaches zero or below,
                    // without looking at later dividends.
                    if (adjustedSpot <= 0d)
                    {
                        return 0d;
                    }
                }
            }
            return BlackScholesCall(adjustedSpot, strike, rate, volatility, time);
        }

        internal static double PutPriceSeries(double spot, double strike, double rate, double volatility, double time, double[] dividendTimes, double[] dividendAmounts)
        {
            double adjustedSpot = spot;
            // Same adjustment as for the call but with no stop at zero; an adjusted spot at or
            // below zero reaches BlackScholesPut and takes its small-spot branch there.
            for (int i = 0; i < dividendTimes.Length; i++)
            {
                if (dividendTimes[i] <= time)
                {
                    adjustedSpot -= dividendAmounts[i] * Math.Exp(-rate * dividendTimes[i]);
                }
            }
            return BlackScholesPut(adjustedSpot, strike, rate, volatility, time);
        }

        /// <summary>
        /// Writes d1 as (ln(S/K) + rT)/(σ√T) + σ√T/2, which equals the usual (ln(S/K) + (r +
        /// σ²/2)T)/(σ√T).
        /// </summary>
        internal static double BlackScholesCall(double spot, double strike, double rate, double volatility, double time)
        {
            // Because double.Epsilon is the smallest positive double, these tests reject values
            // that are zero, negative or subnormal.
            if (time < double.Epsilon)
            {
                return 0d;
            }
            if (volatility < double.Epsilon)
            {
                return 0d;
            }
            if (spot < double.Epsilon)
            {
                return 0d;
            }
            double sqrtTime = Math.Sqrt(time);
            double moneyness;
            if (Math.Abs(strike) > double.Epsilon)
            {
                moneyness = spot / strike;
            }
            else
            {
                moneyness = 0d;
            }
            double d1;
            // Unlike CallPrice, a zero strike or a non-positive ratio sets all of d1 to 0, so the
            // drift term is dropped as well.
            if (moneyness > 0d)
            {
                d1 = (Math.Log(moneyness) + rate * time) / (volatility * sqrtTime) + 0.5 * volatility * sqrtTime;
            }
            else
            {
                d1 = 0d;
            }
            double d2 = d1 - volatility * sqrtTime;
            return spot * NormalDistribution.NormalCumulativeDistribution(d1) - strike * Math.Exp(-rate * time) * NormalDistribution.NormalCumulativeDistribution(d2);
        }

        /// <summary>
        /// Priced directly as K·e^(−rT)·N(−d2) − S·N(−d1) rather than through parity.
        /// </summary>
        internal static double BlackScholesPut(double spot, double strike, double rate, double volatility, double time)
        {
            // Because absolute values are compared, only a zero time or volatility returns early
            // here; negative values carry on into the formula.
            if (Math.Abs(time) < double.Epsilon)
            {
                return 0d;
            }
            if (Math.Abs(volatility) < double.Epsilon)
            {
                return 0d;
            }
            // A spot at or below zero returns strike − spot, undiscounted; a spot of exactly 0
            // returns the strike itself.
            if (spot < double.Epsilon)
            {
                return strike - spot;
            }
            double sqrtTime = Math.Sqrt(time);
            double stdDev = volatility * sqrtTime;
            double moneyness;
            if (Math.Abs(strike) > double.Epsilon)
            {
                moneyness = spot / strike;
            }
            else
            {
                moneyness = 0d;
            }
            double d1;
            if (moneyness > 0d)
            {
                d1 = (Math.Log(moneyness) + rate * time) / stdDev + 0.5 * stdDev;
            }
            else
            {
                d1 = 0d;
            }
            double d2 = d1 - stdDev;
            return strike * Math.Exp(-rate * time) * NormalDistribution.NormalCumulativeDistribution(-d2) - spot * NormalDistribution.NormalCumulativeDistribution(-d1);
        }

        /// <summary>
        /// Returns raw derivatives with no scaling: theta per year, vega per unit of volatility and
        /// rho per unit of rate. It uses the d1 form of BlackScholesCall, including d1 = 0 for a
        /// zero strike.
        /// </summary>
        internal static void CallSensitivities(double spot, double strike, double rate, double volatility, double time, out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            delta = 0d;
            gamma = 0d;
            theta = 0d;
            vega = 0d;
            rho = 0d;
            if (time < double.Epsilon)
            {
                return;
            }
            if (volatility < double.Epsilon)
            {
                return;
            }
            // A spot at or below zero leaves every output at 0, which also keeps gamma from
            // dividing by zero.
            if (spot < double.Epsilon)
            {
                return;
            }
            double sqrtTime = Math.Sqrt(time);
            double stdDev = volatility * sqrtTime;
            double moneyness;
            if (Math.Abs(strike) > double.Epsilon)
            {
                moneyness = spot / strike;
            }
            else
            {
                moneyness = 0d;
            }
            double d1;
            if (moneyness > 0d)
            {
                d1 = (Math.Log(moneyness) + rate * time) / stdDev + 0.5 * stdDev;
            }
            else
            {
                d1 = 0d;
            }
            double d2 = d1 - stdDev;
            delta = NormalDistribution.NormalCumulativeDistribution(d1);
            gamma = NormalDistribution.StandardNormalDensity(d1) / (spot * stdDev);
            theta = -(spot * volatility * NormalDistribution.StandardNormalDensity(d1)) / (2d * sqrtTime) - rate * strike * Math.Exp(-rate * time) * NormalDistribution.NormalCumulativeDistribution(d2);
            // Vega here is not divided by 100. With the CallPrice example inputs it is
            // 100·1·0.3752 ≈ 37.52, against 0.3752 from ComputeCallGreeks.
            vega = spot * sqrtTime * NormalDistribution.StandardNormalDensity(d1);
            double strikeTime = strike * time;
            double discount = Math.Exp(-rate * time);
            rho = strikeTime * discount * NormalDistribution.NormalCumulativeDistribution(d2);
        }

        /// <summary>
        /// Put counterpart of CallSensitivities with the same unscaled units; gamma and vega use
        /// the same formulas as the call.
        /// </summary>
        internal static void PutSensitivities(double spot, double strike, double rate, double volatility, double time, out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            delta = 0d;
            gamma = 0d;
            theta = 0d;
            vega = 0d;
            rho = 0d;
            if (time < double.Epsilon)
            {
                return;
            }
            if (volatility < double.Epsilon)
            {
                return;
            }
            if (spot < double.Epsilon)
            {
                delta = 1d;
                return;
            }
            double sqrtTime = Math.Sqrt(time);
            double stdDev = volatility * sqrtTime;
            double moneyness;
            if (Math.Abs(strike) > double.Epsilon)
            {
                moneyness = spot / strike;
            }
            else
            {
                moneyness = 0d;
            }
            double d1;
            if (moneyness > 0d)
            {
                d1 = (Math.Log(moneyness) + rate * time) / stdDev + 0.5 * stdDev;
            }
            else
            {
                d1 = 0d;
            }
            double d2 = d1 - stdDev;
            // −N(−d1) equals N(d1) − 1, the put delta used elsewhere in this class.
            delta = -NormalDistribution.NormalCumulativeDistribution(-d1);
            gamma = NormalDistribution.StandardNormalDensity(d1) / (spot * stdDev);
            // N(−d2) gives the r·K term a plus sign; rho below uses the same N(−d2) and is never
            // positive for positive strike and time.
            theta = -(spot * volatility * NormalDistribution.StandardNormalDensity(d1)) / (2d * sqrtTime) + rate * strike * Math.Exp(-rate * time) * NormalDistribution.NormalCumulativeDistribution(-d2);
            vega = spot * sqrtTime * NormalDistribution.StandardNormalDensity(d1);
            rho = -strike * time * Math.Exp(-rate * time) * NormalDistribution.NormalCumulativeDistribution(-d2);
        }
    }
}
