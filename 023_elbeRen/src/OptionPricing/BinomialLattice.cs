/*
 * Prices calls and puts on a recombining binomial lattice by backward induction over two local
 * arrays, one for node prices and one for node values. Each pricer works out growth, up, down and
 * pUp for one time step, fills the terminal row, then folds it back level by level to a single
 * root value. Except in the Fast variants, each node passes through Expiries.Ⴃ together with its
 * exercise amount. The dividend variants split the tree at the first dividend's level and recurse
 * into a fresh sub-lattice from each node at that level. The Greek routines capture node values at
 * levels 2 and 1, then call the plain pricers again with a bumped volatility and a bumped rate; no
 * state is kept between calls.
 */
using System.Security;
using calneVo;
using elbeRen;
using elbeRen.FX.Barrier.European;

namespace OptionPricing
{
    /// <summary>
    /// Stateless: every method allocates its own arrays, so concurrent calls do not interfere.
    /// </summary>
    internal static class BinomialLattice
    {
        /// <summary>
        /// Runs a full backward induction over exactly steps levels with no clamping, so steps must
        /// be at least 1 or time/steps and the arrays go wrong.
        /// </summary>
        internal static double CallLatticeValue(double spot, double strike, double rate, double volatility, double time, int steps)
        {
            // Non-positive time or volatility short-circuits to a zero value before any lattice is
            // built.
            if (time <= 0.0d || volatility <= 0.0d)
            {
                return 0.0d;
            }
            // Per-step growth and move sizes are built from time/steps, so every level covers the
            // same time slice.
            double growth = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(rate * (time / steps), 225, 206);
            double discount = 1.0d / growth;
            double up = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(volatility * FXOptionCalcVanillaBlackScholesCall.Ⴃ(time / steps, 1022, 957), 983, 1016);
            double down = 1.0d / up;
            // The algebra makes pUp*up + pDown*down equal growth; e.g. up=1.1, down≈0.9091,
            // growth=1.01 gives pUp≈0.1009/0.1909≈0.5285.
            double pUp = (growth - down) / (up - down);
            double pDown = 1.0d - pUp;
            double[] prices = new double[steps + 1];
            // The lowest terminal node is seeded from spot, down and steps; index i then climbs
            // one up-move pair at a time.
            prices[0] = spot * FXOptionCalcBarrierEuropeanPutUpOut.Ⴐ(down, steps, 'ϯ', 896);
            double upSquared = up * up;
            // Adjacent terminal nodes differ by a factor of up*up, because moving one index swaps
            // a down-move for an up-move.
            for (int i = 1; i <= steps; ++i)
            {
                prices[i] = upSquared * prices[i - 1];
            }
            double[] values = new double[steps + 1];
            for (int i = 0; i <= steps; ++i)
            {
                // Terminal values combine a zero floor argument with the call exercise amount
                // prices[i] - strike.
                values[i] = Expiries.Ⴃ(0.0d, prices[i] - strike, '%', 33);
            }
            // Each pass shrinks the live part of both arrays by one, overwriting in place; index i
            // at the new level reads the old i and i+1 before they are replaced.
            for (int level = steps - 1; level >= 0; --level)
            {
                for (int i = 0; i <= level; ++i)
                {
                    // Discounted expected value of the two child nodes at the next level.
                    values[i] = (pUp * values[i + 1] + pDown * values[i]) * discount;
                    // The node price at this level is recovered from its upper child, so prices
                    // stays in step with values without a second array.
                    prices[i] = down * prices[i + 1];
                    // The continuation value is then combined with the exercise amount at this
                    // node's price.
                    values[i] = Expiries.Ⴃ(values[i], prices[i] - strike, 'ɤ', 608);
                }
            }
            // After level 0 only index 0 is live, holding the root value.
            return values[0];
        }

        /// <summary>
        /// Mirrors CallLatticeValue with the exercise amount reversed to strike - price; the same
        /// step-count preconditions apply.
        /// </summary>
        internal static double PutLatticeValue(double spot, double strike, double rate, double volatility, double time, int steps)
        {
            if (volatility <= 0.0d || time <= 0.0d)
            {
                return 0.0d;
            }
            double growth = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(rate * (time / steps), 342, 377);
            double discount = 1.0d / growth;
            double up = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(volatility * FXOptionCalcVanillaBlackScholesCall.Ⴃ(time / steps, 461, 398), 873, 838);
            double upSquared = up * up;
            double down = 1.0d / up;
            double pUp = (growth - down) / (up - down);
            double pDown = 1.0d - pUp;
            double[] prices = new double[steps + 1];
            prices[0] = spot * FXOptionCalcBarrierEuropeanPutUpOut.Ⴐ(down, steps, 'ǎ', 417);
            for (int i = 1; i <= steps; ++i)
            {
                prices[i] = upSquared * prices[i - 1];
            }
            double[] values = new double[steps + 1];
            for (int i = 0; i <= steps; ++i)
            {
                // Put exercise amount at expiry is strike minus the terminal price.
                values[i] = Expiries.Ⴃ(0.0d, strike - prices[i], '\u0322', 806);
            }
            for (int level = steps - 1; level >= 0; --level)
            {
                for (int i = 0; i <= level; ++i)
                {
                    values[i] = (pUp * values[i + 1] + pDown * values[i]) * discount;
                    prices[i] = down * prices[i + 1];
                    values[i] = Expiries.Ⴃ(values[i], strike - prices[i], 'T', 80);
                }
            }
            return values[0];
        }

        /// <summary>
        /// Handles discrete dividends by pricing up to the first dividend's level, then recursing
        /// with the dividend deducted from each node price and the remaining schedule shifted;
        /// dividendTimes and dividendAmounts must have equal length and be non-null.
        /// </summary>
        internal static double CallLatticeWithSurface(double spot, double strike, double rate, double volatility, double time, int steps, double[] dividendTimes, double[] dividendAmounts)
        {
            if (volatility <= 0.0d || time <= 0.0d)
            {
                return 0.0d;
            }
            // Out-of-range step counts fall back to 50; e.g. steps=400 or steps=0 both give
            // levels=50.
            int levels = steps;
            if (steps <= 0 || steps > 300)
            {
                levels = 50;
            }
            // With no dividends left, the recursion bottoms out in the plain pricer.
            int dividendCount = dividendTimes.Length;
            if (dividendCount == 0)
            {
                return CallLatticeValue(spot, strike, rate, volatility, time, levels);
            }
            // Maps the first dividend time to a lattice level by truncation; e.g.
            // dividendTimes[0]=0.25, time=1, levels=50 gives (int)12.5 = 12, leaving 38 levels for
            // the sub-tree.
            int dividendLevel = (int)(dividendTimes[0] / time * levels);
            // A dividend after expiry cannot fall inside the tree, so it is ignored. If it lands
            // exactly at expiry, dividendLevel equals levels, and the recursive call then gets
            // zero time and returns 0.
            if (dividendLevel > levels)
            {
                return CallLatticeValue(spot, strike, rate, volatility, time, levels);
            }
            double growth = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(rate * (time / levels), 264, 295);
            double discount = 1.0d / growth;
            double up = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(volatility * FXOptionCalcVanillaBlackScholesCall.Ⴃ(time / levels, 685, 750), 1020, 979);
            double down = 1.0d / up;
            double pUp = (growth - down) / (up - down);
            double pDown = 1.0d - pUp;
            double dividend = dividendAmounts[0];
            // A dividend larger than spot makes the whole call worth zero here.
            if (dividend > spot)
            {
                return 0.0d;
            }
            // The remaining schedule drops the first dividend and re-bases times to it, because
            // the sub-tree starts at that dividend's time.
            double[] remainingTimes = new double[dividendCount - 1];
            double[] remainingAmounts = new double[dividendCount - 1];
            for (int i = 0; i < dividendCount - 1; ++i)
            {
                remainingAmounts[i] = dividendAmounts[i + 1];
                remainingTimes[i] = dividendTimes[i + 1] - dividendTimes[0];
            }
            double[] prices = new double[dividendLevel + 1];
            double[] values = new double[dividendLevel + 1];
            // Only dividendLevel+1 nodes exist at the dividend level; when dividendLevel is 0 the
            // arrays hold a single node and the folding loop below does nothing.
            prices[0] = spot * FXOptionCalcBarrierEuropeanPutUpOut.Ⴐ(down, dividendLevel, 'ƫ', 452);
            for (int i = 1; i <= dividendLevel; ++i)
            {
                prices[i] = up * up * prices[i - 1];
            }
            for (int i = 0; i <= dividendLevel; ++i)
            {
                // Each node starts a new lattice on its price less the dividend, so the pre- and
                // post-dividend trees need not recombine; the call cost grows with the number of
                // dividends.
                double continuation = CallLatticeWithSurface(prices[i] - dividend, strike, rate, volatility, time - dividendTimes[0], levels - dividendLevel, remainingTimes, remainingAmounts);
                // The sub-tree value competes through Expiries.Ⴃ with exercising just before the
                // dividend, at the undeducted price.
                values[i] = Expiries.Ⴃ(continuation, prices[i] - strike, 'Ș', 540);
            }
            // Ordinary backward induction from the dividend level back to the root, recomputing
            // node prices from upper children as in CallLatticeValue.
            for (int level = dividendLevel - 1; level >= 0; --level)
            {
                for (int i = 0; i <= level; ++i)
                {
                    prices[i] = down * prices[i + 1];
                    values[i] = (pDown * values[i] + pUp * values[i + 1]) * discount;
                    values[i] = Expiries.Ⴃ(values[i], prices[i] - strike, 'ï', 235);
                }
            }
            return values[0];
        }

        /// <summary>
        /// Put counterpart of CallLatticeWithSurface, with the same clamping, dividend-level
        /// mapping and recursion, but using strike - price as the exercise amount.
        /// </summary>
        internal static double PutLatticeWithSurface(double spot, double strike, double rate, double volatility, double time, int steps, double[] dividendTimes, double[] dividendAmounts)
        {
            if (volatility <= 0.0d || time <= 0.0d)
            {
                return 0.0d;
            }
            int levels = steps;
            if (steps <= 0 || steps > 300)
            {
                levels = 50;
            }
            int dividendCount = dividendTimes.Length;
            if (dividendCount == 0)
            {
                return PutLatticeValue(spot, strike, rate, volatility, time, levels);
            }
            // Same truncating map from the first dividend time to a lattice level as the call
            // version.
            int dividendLevel = (int)(dividendTimes[0] / time * levels);
            if (dividendLevel > levels)
            {
                return PutLatticeValue(spot, strike, rate, volatility, time, levels);
            }
            double growth = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(rate * (time / levels), 269, 290);
            double discount = 1.0d / growth;
            double up = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(volatility * FXOptionCalcVanillaBlackScholesCall.Ⴃ(time / levels, 950, 1013), 773, 810);
            double upSquared = up * up;
            double down = 1.0d / up;
            double pUp = (growth - down) / (up - down);
            double pDown = 1.0d - pUp;
            double dividend = dividendAmounts[0];
            double[] remainingTimes = new double[dividendCount - 1];
            double[] remainingAmounts = new double[dividendCount - 1];
            for (int i = 0; i < dividendCount - 1; ++i)
            {
                remainingAmounts[i] = dividendAmounts[i + 1];
                remainingTimes[i] = dividendTimes[i + 1] - dividendTimes[0];
            }
            double[] prices = new double[dividendLevel + 1];
            double[] values = new double[dividendLevel + 1];
            prices[0] = spot * FXOptionCalcBarrierEuropeanPutUpOut.Ⴐ(down, dividendLevel, '¹', 214);
            for (int i = 1; i <= dividendLevel; ++i)
            {
                prices[i] = upSquared * prices[i - 1];
            }
            for (int i = 0; i <= dividendLevel; ++i)
            {
                // Recurses with the dividend deducted and the time to expiry measured from the
                // first dividend.
                double continuation = PutLatticeWithSurface(prices[i] - dividend, strike, rate, volatility, time - dividendTimes[0], levels - dividendLevel, remainingTimes, remainingAmounts);
                values[i] = Expiries.Ⴃ(continuation, strike - prices[i], 'ƿ', 443);
            }
            for (int level = dividendLevel - 1; level >= 0; --level)
            {
                for (int i = 0; i <= level; ++i)
                {
                    prices[i] = down * prices[i + 1];
                    values[i] = (pDown * values[i] + pUp * values[i + 1]) * discount;
                    values[i] = Expiries.Ⴃ(values[i], strike - prices[i], '˔', 720);
                }
            }
            return values[0];
        }

        /// <summary>
        /// Computes Greeks from one lattice run: delta and gamma from node values at levels 1 and
        /// 2, theta from the level-2 centre node, and vega and rho by repricing with bumped inputs.
        /// </summary>
        internal static void CallLatticeGreeks(double spot, double strike, double rate, double volatility, double time, int steps, out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            // All outputs start at zero, so every early return leaves zeros.
            delta = gamma = theta = vega = rho = 0.0d;
            if (volatility <= 0.0d || time <= 0.0d)
            {
                return;
            }
            // At least two levels are required because level 2 is read below; steps of 1 or less
            // fall back to 50.
            int levels = steps;
            if (steps <= 1 || steps > 300)
            {
                levels = 50;
            }
            double[] prices = new double[levels + 1];
            double[] values = new double[levels + 1];
            double dt = time / levels;
            double growth = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(rate * dt, 958, 913);
            // If FXOptionCalcBarrierEuropeanPutUpIn.Ⴗ reports true for growth, no Greeks are
            // produced.
            if (FXOptionCalcBarrierEuropeanPutUpIn.Ⴗ(growth, 775, '\u0343'))
            {
                return;
            }
            double discount = 1.0d / growth;
            double up = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(volatility * FXOptionCalcVanillaBlackScholesCall.Ⴃ(dt, 218, 153), 874, 837);
            if (FXOptionCalcBarrierEuropeanPutUpIn.Ⴗ(up, 780, '\u0348'))
            {
                return;
            }
            double down = 1.0d / up;
            double upSquared = up * up;
            double pUp = (growth - down) / (up - down);
            double pDown = 1.0d - pUp;
            prices[0] = spot * FXOptionCalcBarrierEuropeanPutUpOut.Ⴐ(down, levels, 'ä', 139);
            for (int i = 1; i <= levels; ++i)
            {
                prices[i] = upSquared * prices[i - 1];
            }
            for (int i = 0; i <= levels; ++i)
            {
                values[i] = Expiries.Ⴃ(0.0d, prices[i] - strike, 's', 119);
            }
            // The induction stops at level 2 so that the three level-2 values can be captured
            // before they are overwritten.
            for (int level = levels - 1; level >= 2; --level)
            {
                for (int i = 0; i <= level; ++i)
                {
                    prices[i] = down * prices[i + 1];
                    values[i] = (pDown * values[i] + pUp * values[i + 1]) * discount;
                    values[i] = Expiries.Ⴃ(values[i], prices[i] - strike, 'ή', 938);
                }
            }
            // Index 2 is the top, index 1 the centre and index 0 the bottom node at level 2.
            double upUp = values[2];
            double middle = values[1];
            double downDown = values[0];
            // One more step gives the two level-1 nodes used for delta.
            for (int i = 0; i <= 1; ++i)
            {
                prices[i] = down * prices[i + 1];
                values[i] = (pDown * values[i] + pUp * values[i + 1]) * discount;
                values[i] = Expiries.Ⴃ(values[i], prices[i] - strike, 'ǟ', 475);
            }
            double upValue = values[1];
            double downValue = values[0];
            // The final step to the root; this line recomputes prices[0], although the exercise
            // amount below uses spot - strike directly.
            prices[0] = down * prices[1];
            values[0] = (pDown * values[0] + pUp * values[1]) * discount;
            values[0] = Expiries.Ⴃ(values[0], spot - strike, '\u034D', 841);
            double price = values[0];
            // Delta is the value change across level 1 divided by the price gap spot*up -
            // spot*down.
            delta = (upValue - downValue) / (spot * up - spot * down);
            // The divisor for gamma is half the gap between the top and bottom level-2 prices,
            // taken as spot*upSquared and spot*down*down.
            double spread = 0.5 * spot * (upSquared - down * down);
            // Gamma is the change between the upper and lower slopes at level 2, each slope
            // measured against the centre node priced at spot.
            gamma = ((upUp - middle) / (spot * (upSquared - 1.0d)) - (middle - downDown) / (spot * (1.0d - down * down))) / spread;
            // The centre node at level 2 lies two steps ahead, so the value change is divided by
            // 2*dt.
            theta = (middle - price) / (2.0d * dt);
            // Vega is a forward difference with an absolute volatility bump of 0.02, scaled per
            // unit of volatility; it reprices on the same level count.
            double bump = 0.02;
            double bumpedVolatility = volatility + bump;
            // The bumped reprice uses CallLatticeValue without dividends, on the same clamped
            // level count.
            double bumped = CallLatticeValue(spot, strike, rate, bumpedVolatility, time, levels);
            vega = (bumped - price) / bump;
            // Rho reuses the bump variable with an absolute rate bump of 0.05, again as a forward
            // difference per unit of rate.
            bump = 0.05;
            double bumpedRate = rate + bump;
            bumped = CallLatticeValue(spot, strike, bumpedRate, volatility, time, levels);
            rho = (bumped - price) / bump;
        }

        /// <summary>
        /// Put counterpart of CallLatticeGreeks with the same level capture and bump sizes; unlike
        /// the call version it runs no Ⴗ checks on growth and up.
        /// </summary>
        internal static void PutLatticeGreeks(double spot, double strike, double rate, double volatility, double time, int steps, out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            delta = gamma = theta = vega = rho = 0.0d;
            if (volatility <= 0.0d || time <= 0.0d)
            {
                return;
            }
            int levels = steps;
            if (steps <= 1 || steps > 300)
            {
                levels = 50;
            }
            double[] prices = new double[levels + 1];
            double[] values = new double[levels + 1];
            double dt = time / levels;
            double growth = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(rate * dt, 212, 251);
            double discount = 1.0d / growth;
            double up = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(volatility * FXOptionCalcVanillaBlackScholesCall.Ⴃ(dt, 492, 431), 230, 201);
            double down = 1.0d / up;
            double upSquared = up * up;
            double pUp = (growth - down) / (up - down);
            double pDown = 1.0d - pUp;
            prices[0] = spot * FXOptionCalcBarrierEuropeanPutUpOut.Ⴐ(down, levels, 'ɴ', 539);
            for (int i = 1; i <= levels; ++i)
            {
                prices[i] = upSquared * prices[i - 1];
            }
            for (int i = 0; i <= levels; ++i)
            {
                values[i] = Expiries.Ⴃ(0.0d, strike - prices[i], 'ζ', 946);
            }
            for (int level = levels - 1; level >= 2; --level)
            {
                for (int i = 0; i <= level; ++i)
                {
                    prices[i] = down * prices[i + 1];
                    values[i] = (pDown * values[i] + pUp * values[i + 1]) * discount;
                    values[i] = Expiries.Ⴃ(values[i], strike - prices[i], 'ú', 254);
                }
            }
            double upUp = values[2];
            double middle = values[1];
            double downDown = values[0];
            for (int i = 0; i <= 1; ++i)
            {
                prices[i] = down * prices[i + 1];
                values[i] = (pDown * values[i] + pUp * values[i + 1]) * discount;
                values[i] = Expiries.Ⴃ(values[i], strike - prices[i], 'ǎ', 458);
            }
            double upValue = values[1];
            double downValue = values[0];
            prices[0] = down * prices[1];
            values[0] = (pDown * values[0] + pUp * values[1]) * discount;
            // The root's exercise amount is taken from the recomputed prices[0] here, where the
            // call version uses spot.
            values[0] = Expiries.Ⴃ(values[0], strike - prices[0], 'U', 81);
            double price = values[0];
            // Same price gap as the call delta, written as spot*(up - down).
            delta = (upValue - downValue) / (spot * (up - down));
            double spread = 0.5 * spot * (upSquared - down * down);
            gamma = ((upUp - middle) / (spot * (upSquared - 1.0d)) - (middle - downDown) / (spot * (1.0d - down * down))) / spread;
            theta = (middle - price) / (2.0d * dt);
            double bump = 0.02;
            double bumpedVolatility = volatility + bump;
            double bumped = PutLatticeValue(spot, strike, rate, bumpedVolatility, time, levels);
            vega = (bumped - price) / bump;
            bump = 0.05;
            double bumpedRate = rate + bump;
            bumped = PutLatticeValue(spot, strike, bumpedRate, volatility, time, levels);
            rho = (bumped - price) / bump;
        }

        /// <summary>
        /// Omits the Expiries.Ⴃ step during backward induction and never updates node prices after
        /// expiry, applying the exercise amount only at the terminal row; it also has no guard on
        /// time or volatility.
        /// </summary>
        internal static double CallLatticeValueFast(double spot, double strike, double rate, double volatility, double time, int steps)
        {
            int levels = steps;
            // Counts of 50 or less and counts above 300 both become 50, so this method never uses
            // fewer than 50 levels.
            if (steps <= 50 || steps > 300)
            {
                levels = 50;
            }
            double growth = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(rate * (time / levels), 1021, 978);
            double discount = 1.0d / growth;
            double up = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(volatility * FXOptionCalcVanillaBlackScholesCall.Ⴃ(time / levels, 653, 718), 67, 108);
            double upSquared = up * up;
            double down = 1.0d / up;
            double pUp = (growth - down) / (up - down);
            double pDown = 1.0d - pUp;
            double[] prices = new double[levels + 1];
            prices[0] = spot * FXOptionCalcBarrierEuropeanPutUpOut.Ⴐ(down, levels, 'Ǘ', 440);
            for (int i = 1; i <= levels; ++i)
            {
                prices[i] = upSquared * prices[i - 1];
            }
            double[] values = new double[levels + 1];
            for (int i = 0; i <= levels; ++i)
            {
                // Terminal values are the only place the exercise amount enters.
                values[i] = Expiries.Ⴃ(0.0d, prices[i] - strike, '\n', 14);
            }
            for (int level = levels - 1; level >= 0; --level)
            {
                for (int i = 0; i <= level; ++i)
                {
                    // Pure discounted expectation; prices is left untouched because no interior
                    // node uses it.
                    values[i] = (pUp * values[i + 1] + pDown * values[i]) * discount;
                }
            }
            return values[0];
        }

        /// <summary>
        /// Put counterpart of CallLatticeValueFast with the same 50-to-300 level rule and
        /// terminal-only exercise amount.
        /// </summary>
        internal static double PutLatticeValueFast(double spot, double strike, double rate, double volatility, double time, int steps)
        {
            int levels = steps;
            if (steps <= 50 || steps > 300)
            {
                levels = 50;
            }
            double growth = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(rate * (time / levels), 575, 528);
            double discount = 1.0d / growth;
            double up = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(volatility * FXOptionCalcVanillaBlackScholesCall.Ⴃ(time / levels, 259, 320), 962, 1005);
            double upSquared = up * up;
            double down = 1.0d / up;
            double pUp = (growth - down) / (up - down);
            double pDown = 1.0d - pUp;
            double[] prices = new double[levels + 1];
            prices[0] = spot * FXOptionCalcBarrierEuropeanPutUpOut.Ⴐ(down, levels, 'á', 142);
            for (int i = 1; i <= levels; ++i)
            {
                prices[i] = upSquared * prices[i - 1];
            }
            double[] values = new double[levels + 1];
            for (int i = 0; i <= levels; ++i)
            {
                values[i] = Expiries.Ⴃ(0.0d, strike - prices[i], 'ϴ', 1008);
            }
            for (int level = levels - 1; level >= 0; --level)
            {
                for (int i = 0; i <= level; ++i)
                {
                    values[i] = (pUp * values[i + 1] + pDown * values[i]) * discount;
                }
            }
            return values[0];
        }

        /// <summary>
        /// Returns the substring only when check XOR key equals 114, otherwise null; value must be
        /// a string at run time or the cast throws.
        /// </summary>
        [SecuritySafeCritical]
        internal static string ExtractSubstring<T>(T value, int startIndex, int length, short key, char check) where T : class
        {
            string result = null;
            if ((check ^ key) == 114)
            {
                // Substring throws ArgumentOutOfRangeException when startIndex and length fall
                // outside the string.
                result = ((string)(object)value).Substring(startIndex, length);
            }
            return result;
        }

        /// <summary>
        /// Returns RiskFreeRate.Rate only when key XOR check equals 82.
        /// </summary>
        [SecuritySafeCritical]
        internal static double GetRiskFreeRate(short key, char check)
        {
            if ((key ^ check) == 82)
            {
                return RiskFreeRate.Rate;
            }
            // Any other key and check pair gets this fixed literal instead of the shared rate.
            return 0.9124788486647579;
        }
    }
}
