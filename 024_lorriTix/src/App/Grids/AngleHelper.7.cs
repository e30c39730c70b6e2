/*
 * Turns a series into rounded squared bar-to-bar ratios, grid-searches z-score thresholds by
 * simulating a two-leg long/short position, and finds where a series changes sign and measures the
 * spacing between those changes. ComputeRatioOfSums gets its crossing positions from
 * FindSignChangeIndices. The other methods stand alone and share no state. Every method catches
 * its own exceptions and logs them through Logger.Overspread.Error. It then falls back to null,
 * 0.0 or default results, so callers must check for those values rather than expect exceptions.
 */
using System;
using System.Collections.Generic;
using zalneBex;
using lorriTix;

namespace App.Grids
{
    internal static partial class AngleHelper
    {
        /// <summary>
        /// Creates the ratio of each squared value to the squared previous value
        /// </summary>
        /// <param name="input1">Price-series</param>
        /// <returns></returns>

        private static double[] ComputeSquaredRatios(double[] input1)
        {
            double[] ratios;

            try
            {
                // Null input or fewer than three values returns null rather than an array, even
                // though two values would fit the loop.
                if (input1 == null)
                    return null;
                if (input1.Length < 3)
                    return null;

                int n = input1.Length;
                // Index 0 has no predecessor and is never written by the loop, so it keeps this
                // fill value.
                ratios = CreateFilledArray(n, double.NaN);

                for (int i = 1; i < n; i++)
                {
                    double temp1 = input1[i];
                    double temp2 = input1[i - 1];

                    // double.Epsilon is the smallest positive double, so in effect only a zero or
                    // subnormal previous value takes the else branch and stores 0.
                    if (Math.Abs(temp2) > double.Epsilon)
                    {
                        // Math.Round gives the nearest whole number, with midpoints going to the
                        // even neighbour. For example, current 3 and previous 2 give 9 / 4 = 2.25,
                        // stored as 2, and current 5 and previous 2 give 6.25, stored as 6.
                        ratios[i] = Math.Round((temp1 * temp1) / (temp2 * temp2));

                        // A tiny previous value can square to zero and an infinite input gives
                        // NaN, so any such non-finite ratio is stored as 0 instead.
                        if (double.IsNaN(ratios[i]) || double.IsInfinity(ratios[i]))
                            ratios[i] = 0.0;
                    }
                    else
                    {
                        ratios[i] = 0.0;
                    }
                }

            }
            catch (Exception ex)
            {
                // On any exception the error is logged and null is returned, the same as for
                // invalid input.
                Logger.Overspread.Error(ex);
                ratios = null;
            }
            return ratios;
        }

        /// <summary>
        /// Tries every entry level from 1.0 up to 4.0 against every exit level from -1.0 down to
        /// -4.0, in steps of 0.1, each simulated over bars startIndex to the end. The pair with the
        /// highest total profit goes to brBest, and the fixed 2.0 / -2.0 pair goes to brStandard.
        /// </summary>
        private static void RunZScoreBacktest(double[] zArray, double[] p1, double[] p2, int startIndex,
            ref ZScoreBacktestResult brBest, ref ZScoreBacktestResult brStandard)
        {
            int entryBar;
            double entryLevel, exitLevel, tempTradeResult, maxDrawDown;
            int n, direction, barsInPosition, barsFromFinalEntry, wins, losses, numTrades;
            int entryTenths, exitTenths;
            double profitLoss;
            double p1Entry, p2Entry;
            double totalWin, totalLoss;
            List<double> returnsList;
            ZScoreBacktestResult brCurrentBest;

            // Both results are created before any check, so every early return or caught exception
            // still leaves the caller with non-null default results.
            brBest = new ZScoreBacktestResult();
            brStandard = new ZScoreBacktestResult();

            try
            {
                if (brBest == null)
                    return;
                if (brStandard == null)
                    return;
                if (zArray == null)
                    return;
                if (p1 == null)
                    return;
                if (p2 == null)
                    return;
                if (zArray.Length != p1.Length)
                    return;
                if (zArray.Length != p2.Length)
                    return;

                n = zArray.Length;

                // startIndex must also be at least 1, since every bar reads zArray[i - 1]; with 0
                // the index error is caught and logged. If startIndex equals n, no bar is
                // simulated and every pair scores zero.
                if (n < startIndex)
                    return;

                entryLevel = 1.0;

                brCurrentBest = new ZScoreBacktestResult() { profitLoss = double.NaN };

                // Repeated 0.1 additions build up floating-point error, so the loop values are
                // only close to each tenth; entryTenths and exitTenths recover the intended tenth
                // for exact matching.
                while (entryLevel <= 4.0)
                {
                    exitLevel = -1.0;

                    while (exitLevel >= -4.0)
                    {
                        entryTenths = (int)Math.Round(entryLevel * 10.0);
                        exitTenths = (int)Math.Round(exitLevel * 10.0);

                        // All per-pair state is reset here so each threshold pair is simulated
                        // independently over the same bars.
                        profitLoss = 0.0;
                        p1Entry = 0.0;
                        p2Entry = 0.0;
                        maxDrawDown = 0.0;
                        direction = 0;
                        barsFromFinalEntry = 0;
                        numTrades = 0;
                        barsInPosition = 0;
                        entryBar = 0;
                        wins = 0;
                        losses = 0;
                        totalWin = 0;
                        totalLoss = 0;
                        returnsList = new List<double>();

                        for (int i = startIndex; i < n; i++)
                        {
                            // Counts bars since the last entry or exit, both of which reset it to
                            // 0; the count at the end is reported for whichever pair is kept.
                            barsFromFinalEntry++;

                            if (direction != 0)
                            {

                                // Close Position //

                                double p1Change = p1[i] - p1Entry;
                                double p2Change = p2[i] - p2Entry;

                                tempTradeResult = 0.0;
                                // The open trade is marked to market every bar: a long (direction
                                // 1) earns p1's move minus p2's, and a short earns the reverse.
                                // For example, a long entered at p1 100, p2 50 and now at p1 103,
                                // p2 51 gives 3 - 1 = 2.
                                if (direction > 0)
                                {
                                    tempTradeResult = p1Change - p2Change;
                                }
                                else
                                {
                                    tempTradeResult = p2Change - p1Change;
                                }

                                // The position closes when z crosses or lands on zero from the
                                // other side, such as -0.3 then 0.1, or 0.5 then 0; a z that stays
                                // at 0 does not trigger a close.
                                if (((zArray[i] >= 0) && (zArray[i - 1] < 0)) || ((zArray[i] <= 0) && (zArray[i - 1] > 0)))
                                {
                                    profitLoss += tempTradeResult;
                                    direction = 0;
                                    barsFromFinalEntry = 0;
                                    numTrades++;

                                    // Win or Lose Trade recorded
                                    if (tempTradeResult > double.Epsilon)
                                    {
                                        wins++;
                                        totalWin += tempTradeResult;
                                    }
                                    else
                                    {
                                        // A result at or below double.Epsilon, including exact
                                        // break-even, counts as a loss, so avgLosing is in
                                        // practice zero or negative.
                                        losses++;
                                        totalLoss += tempTradeResult;
                                    }

                                    // Return of the trade
                                    barsInPosition += (i - entryBar);
                                    returnsList.Add(tempTradeResult);
                                }

                                // This tracks the worst marked result of any single open trade,
                                // checked on every in-position bar including the exit bar, rather
                                // than a drawdown of cumulative profit. Starting at 0, it is never
                                // positive.
                                if (tempTradeResult < maxDrawDown)
                                    maxDrawDown = tempTradeResult;
                            }
                            else
                            {

                                // Open Position //

                                if ((zArray[i - 1] <= exitLevel) && (zArray[i] > exitLevel) && (direction < 1))
                                {
                                    // A long opens when z rises back above the negative exitLevel,
                                    // such as -2.1 then -1.9 with exitLevel -2.0. This test comes
                                    // first, and an exit bar never opens a new trade because
                                    // opening happens only in this flat branch.
                                    p1Entry = p1[i];
                                    p2Entry = p2[i];

                                    direction = 1;
                                    barsFromFinalEntry = 0;
                                    entryBar = i;
                                }
                                else if ((zArray[i - 1] >= entryLevel) && (zArray[i] < entryLevel) && (direction > -1))
                                {
                                    // A short opens when z falls back below the positive
                                    // entryLevel, such as 2.2 then 1.8 with entryLevel 2.0; entry
                                    // prices are taken at this same bar.
                                    p1Entry = p1[i];
                                    p2Entry = p2[i];

                                    direction = -1;
                                    barsFromFinalEntry = 0;
                                    entryBar = i;
                                }
                            }

                        }

                        // Close the position still open at the last bar
                        if (direction != 0)
                        {
                            // A trade still open after the last bar is settled at the final prices
                            // as if it had closed there. direction and barsFromFinalEntry are left
                            // unchanged, so the result still reports that position as the final
                            // one.
                            int last = p1.Length - 1;
                            double p1Change = p1[last] - p1Entry;
                            double p2Change = p2[last] - p2Entry;

                            tempTradeResult = 0.0;
                            if (direction > 0)
                            {
                                tempTradeResult = p1Change - p2Change;
                            }
                            else
                            {
                                tempTradeResult = p2Change - p1Change;
                            }

                            profitLoss += tempTradeResult;
                            numTrades++;

                            if (tempTradeResult > double.Epsilon)
                            {
                                wins++;
                                totalWin += tempTradeResult;
                            }
                            else
                            {
                                losses++;
                                totalLoss += tempTradeResult;
                            }

                            returnsList.Add(tempTradeResult);
                            barsInPosition += (last - entryBar);
                        }

                        // Only a strictly higher total replaces the kept pair, so ties keep the
                        // earlier pair: the lower entry level, then the exit level nearer -1.0.
                        // The NaN test lets the first pair through.
                        if ((profitLoss > brCurrentBest.profitLoss) || double.IsNaN(brCurrentBest.profitLoss))
                        {
                            brCurrentBest.upLevel = entryLevel;
                            brCurrentBest.downLevel = exitLevel;
                            brCurrentBest.profitLoss = profitLoss;
                            brCurrentBest.drawDown = maxDrawDown;
                            brCurrentBest.numTrades = numTrades;
                            brCurrentBest.numWinning = wins;
                            brCurrentBest.numLosing = losses;
                            brCurrentBest.avgWinning = wins > 0 ? totalWin / wins : 0.0;
                            brCurrentBest.avgLosing = losses > 0 ? totalLoss / losses : 0.0;
                            brCurrentBest.barsInPosition = barsInPosition;
                            brCurrentBest.finalPosition = direction;
                            brCurrentBest.barsFromFinalEntry = barsFromFinalEntry;

                            // The mean trade result passed here is profitLoss / numTrades, or 0
                            // when no trades happened.
                            brCurrentBest.plStdDev = RootMeanSquaredDeviation(returnsList.ToArray(), numTrades > 0 ? ((double)profitLoss) / ((double)numTrades) : 0.0);
                        }

                        // Rounded tenths are compared because the accumulated levels are not
                        // exactly 2.0 and -2.0, and the stored levels are written as the exact
                        // values.
                        if ((entryTenths == 20) && (exitTenths == -20))
                        {
                            brStandard.upLevel = 2.0;
                            brStandard.downLevel = -2.0;
                            brStandard.profitLoss = profitLoss;
                            brStandard.drawDown = maxDrawDown;
                            brStandard.numTrades = numTrades;
                            brStandard.numWinning = wins;
                            brStandard.numLosing = losses;
                            brStandard.avgWinning = wins > 0 ? totalWin / wins : 0.0;
                            brStandard.avgLosing = losses > 0 ? totalLoss / losses : 0.0;
                            brStandard.barsInPosition = barsInPosition;
                            brStandard.finalPosition = direction;
                            brStandard.barsFromFinalEntry = barsFromFinalEntry;

                            brStandard.plStdDev = RootMeanSquaredDeviation(returnsList.ToArray(), numTrades > 0 ? ((double)profitLoss) / ((double)numTrades) : 0.0);
                        }

                        exitLevel = exitLevel - 0.1;
                    }

                    entryLevel = entryLevel + 0.1;
                }

                // brBest is set only once the whole grid finishes, so an exception part-way
                // through leaves it at its default while brStandard may already hold values.
                brBest = new ZScoreBacktestResult(brCurrentBest);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }

            return;
        }


        /// <summary>
        /// Gets an array of indices where a cross occurs
        /// </summary>
        /// <param name="input1">Input</param>
        /// <returns></returns>

        public static int[] FindSignChangeIndices(double[] input1)
        {
            List<int> tempIndexList;
            int[] results;

            try
            {
                if (input1 == null)
                    return null;

                tempIndexList = new List<int>();

                int n = input1.Length;

                for (int i = 1; i < n; i++)
                {
                    // Pairs involving NaN are skipped, which also keeps Math.Sign from receiving
                    // NaN, on which it throws.
                    if (double.IsNaN(input1[i]))
                        continue;
                    if (double.IsNaN(input1[i - 1]))
                        continue;

                    // Only strictly opposite signs count, so a zero never marks a crossing: [1,
                    // -2, -1, 3] gives [1, 3], but [-1, 0, 1] gives nothing. This differs from the
                    // backtest's exit test, which accepts landing on zero. A product of two very
                    // small values can underflow to 0 and is then missed.
                    if (Math.Sign(input1[i] * input1[i - 1]) == -1)
                    {
                        tempIndexList.Add(i);
                    }
                }

                // An input shorter than two values yields an empty array, not null.
                results = tempIndexList.ToArray();
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
                results = null;
            }

            return results;

        }

        /// <summary>
        /// Gets the ratio of the summed bar counts within the inner cycles to their total length
        /// </summary>
        /// <param name="input1">Input</param>
        /// <returns></returns>

        public static double ComputeRatioOfSums(double[] input1)
        {
            int[] indices;
            int last, totalLength, totalWeighted, intervalLength, intervalSum;

            try
            {
                if (input1 == null)
                    return 0.0;

                indices = FindSignChangeIndices(input1);

                if (indices == null)
                    return 0.0;
                if (indices.Length < 2)
                    return 0.0;

                last = indices.Length - 1;
                totalLength = 0;
                totalWeighted = 0;

                // The loop uses the gaps from indices[1] to indices[2] through indices[last - 2]
                // to indices[last - 1], dropping the first and last gap. Fewer than four crossings
                // therefore leaves totalLength at 0, and the method returns 0.
                for (int i = 2; i < last; i++)
                {
                    intervalLength = indices[i] - indices[i - 1];
                    intervalSum = 0;

                    // Adds 1 through intervalLength - 1, which equals intervalLength *
                    // (intervalLength - 1) / 2; a gap of 4 gives 6.
                    for (int k = 1; k < intervalLength; k++)
                    {
                        intervalSum += k;
                    }

                    totalLength += intervalLength;
                    totalWeighted += intervalSum;
                }

                if (totalLength == 0)
                    return 0.0;

                // For example, indices [2, 5, 9, 12, 20] use gaps 4 and 3, giving (6 + 3) / (4 +
                // 3) = 9 / 7, about 1.29.
                return ((double)totalWeighted) / ((double)totalLength);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
                return 0.0;
            }
        }
    }
}
