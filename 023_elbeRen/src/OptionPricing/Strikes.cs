/*
 * Rounds and steps option strike prices on a tiered grid whose spacing grows with the price level.
 * StrikeLadder holds the logic: defDiff picks the spacing for a price, NearestStrike snaps a price
 * to the closer grid point by truncating it and then asking NextStrike for the point above, and
 * NextStrike and PrevStrike move one step up or down. A positive step argument replaces the tier
 * table in all three. The Strikes class in elbeRen exposes these as public forwarding methods.
 */
using OptionPricing;

namespace OptionPricing
{
    internal static class StrikeLadder
    {
        /// <summary>
        /// Returns the spacing for the band that contains v. Every band is checked in turn and
        /// later checks overwrite earlier ones, so above 15000 the spacing is 250, and with
        /// optionsOnBonds a value strictly between 100 and 140 gets 0.5 instead of 5. A NaN input
        /// matches no band and yields 0.
        /// </summary>
        static double defDiff(double v, bool optionsOnBonds = true)
        {
            double diff = 0;

            if (v < 0.18)
                diff = 0.005;
            if (v >= 0.18 && v < 0.4)
                diff = 0.01;
            if (v >= 0.4 && v < 0.8)
                diff = 0.02;
            if (v >= 0.8 && v < 2)
                diff = 0.05;
            if (v >= 2 && v < 4)
                diff = 0.1;
            if (v >= 4 && v < 9)
                diff = 0.2;
            if (v >= 9 && v < 20)
                diff = 0.5;
            if (v >= 20 && v < 40)
                diff = 1;
            if (v >= 40 && v < 90)
                diff = 2;
            if (v >= 90 && v < 200)
                diff = 5;
            if (v >= 200 && v < 400)
                diff = 10;
            if (v >= 400 && v < 800)
                diff = 20;
            if (v >= 800 && v < 1500)
                diff = 10;
            if (v >= 1500)
                diff = 50;
            if (v > 15000)
                diff = 250;
            if (optionsOnBonds && v > 100 && v < 140)
                diff = 0.5;

            return diff;
        }

        public static double NearestStrike(double price, double step = -1.0, bool optionsOnBonds = true)
        {
            double diff;
            // A step at or below double.Epsilon, including the default -1, falls back to the tier
            // table.
            if (step > double.Epsilon)
                diff = step;
            else
                diff = defDiff(price, optionsOnBonds);

            if (BinomialPricer.TransformValue(diff, 'ɯ', 618) < double.Epsilon)
                return price;

            double factor = 1 / diff;
            // Truncates toward zero to a whole number of steps. Example: price 1.234 uses spacing
            // 0.05, so factor is 20; 24.68 truncates to 24, lower is 1.2, upper is 1.25, and 1.25
            // is closer, so it is returned.
            double steps = (int)(price * factor);
            if (BinomialPricer.TransformValue(factor, '"', 39) < double.Epsilon)
                return price;

            double lower = steps * 1 / factor;
            // The upper candidate is one step above the truncated strike, so the price
            // always lies between lower and upper.
            double upper = NextStrike(lower, step, optionsOnBonds);
            // The strict comparison sends a price exactly at the midpoint to the upper strike.
            if (price - lower < upper - price)
                return lower;
            return upper;
        }

        public static double NextStrike(double price, double step = -1.0, bool optionsOnBonds = true)
        {
            if (BarrierPricing2.IsValidInput(price, 'z', 97))
                return price;
            // Prices below the smallest tier spacing are returned unchanged.
            if (price < 0.005)
                return price;

            double diff;
            // Nudging the price up by 0.0001 before the lookup makes a price just under a tier
            // boundary use the higher tier's spacing.
            if (step > double.Epsilon)
                diff = step;
            else
                diff = defDiff(price + 0.0001, optionsOnBonds);

            double next = price + diff;
            // A step that would reach zero or below returns the input instead.
            if (next <= 0)
                return price;
            return next;
        }

        public static double PrevStrike(double price, double step = -1.0, bool optionsOnBonds = true)
        {
            if (BarrierPricing2.IsValidInput(price, '_', 68))
                return price;
            if (price < 0.005)
                return price;

            double diff;
            // The 0.0001 nudge down makes a price exactly on a boundary step with the lower tier:
            // PrevStrike(2.0) uses 0.05 and returns 1.95, not 1.9.
            if (step > double.Epsilon)
                diff = step;
            else
                diff = defDiff(price - 0.0001, optionsOnBonds);

            double prev = price - diff;
            if (prev <= 0)
                return price;
            return prev;
        }
    }
}

namespace elbeRen
{
    public static class Strikes
    {
        /// <summary>
        /// Public entry points that pass their arguments unchanged to StrikeLadder, with the same
        /// defaults.
        /// </summary>
        public static double GetNearestStrike(double price, double step = -1.0, bool optionsOnBonds = (true)) => StrikeLadder.NearestStrike(price, step, optionsOnBonds);
        public static double GetNextStrike(double price, double step = -1, bool optionsOnBonds = true) => StrikeLadder.NextStrike(price, step, optionsOnBonds);
        public static double GetPrevStrike(double price, double step = -1, bool optionsOnBonds = true) => StrikeLadder.PrevStrike(price, step, optionsOnBonds);

        /// <summary>10 raised to an integer power; the volatility solvers take their tolerance from it.</summary>
        public static double Pow10(int exponent) => System.Math.Pow(10.0, exponent);

    }
}
