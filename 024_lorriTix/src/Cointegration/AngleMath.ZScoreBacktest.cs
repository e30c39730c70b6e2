/*
 * Holds four numeric routines over double arrays: a log ratio of squared consecutive values, a
 * grid-search backtest of z-score entry levels for a pair of series, detection of sign changes,
 * and a mean-return measure built on those sign changes. ComputeMeanReturnRatio takes its
 * sign-change indexes from FindZeroCrossings. RunZScoreBacktest also calls
 * StandardDeviationAround. Each method catches any exception, logs it and falls back to null, zero
 * or empty results rather than throwing.
 */
using System;
using System.Collections.Generic;


namespace Cointegration {
    static partial class AngleMath {
        /// <summary>
        /// Returns an array of the same length where entry i is ln(c[i]² / c[i-1]²), which equals
        /// 2·ln|c[i]/c[i-1]|; for example previous 2 and current 4 give ln(16/4) ≈ 1.386. Entry 0
        /// stays NaN because it has no predecessor. Inputs that are null or shorter than 3 return
        /// null.
        /// </summary>
        private static double[] ComputeSquaredSpread(double[] c) {
            double[] result = default(double[]);
            try {
                if (c == null)
                {
                    return null;
                }

                if (c.Length < 3)
                {
                    return null;
                }
                int length = c.Length;
                double[] spread = CreateFilled(length, double.NaN);
                int index = 1;
                while (index < length)
                {
                    double current = c[index];
                    double previous = c[index - 1];
                    // A previous value at or below double.Epsilon in magnitude would divide by
                    // zero, so that bar is set to 0 instead.
                    if (Math.Abs(previous) > double.Epsilon)
                    {
                        spread[index] = Math.Log((current * current) / (previous * previous));
                        // A current value of 0 gives ln(0) = -Infinity, and a NaN input gives NaN;
                        // both are flattened to 0.
                        if (double.IsNaN(spread[index]) || double.IsInfinity(spread[index]))
                        {
                            spread[index] = 0;
                        }
                    }
                    else
                    {
                        spread[index] = 0;
                    }
                    index++;
                }
                result = spread;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Tries every pair of up and down levels, each ratio being cumulative A-minus-B point
        /// changes per trade. The most profitable pair ends up in best, and the ±2 pair is always
        /// written to fixedLevels. Both outputs are reset first, so any early return or caught
        /// exception leaves them as empty results. Each bar reads zScores[index - 1], so startIndex
        /// needs to be at least 1. With 0, the exception is caught and both results stay empty.
        /// </summary>
        internal static void RunZScoreBacktest(double[] zScores, double[] seriesA, double[] seriesB, int startIndex, ref lorriTix.ZScoreBacktestResult best, ref lorriTix.ZScoreBacktestResult fixedLevels)
        {
            best = new lorriTix.ZScoreBacktestResult();
            fixedLevels = new lorriTix.ZScoreBacktestResult();
            try {
                if (zScores == null || seriesA == null || seriesB == null)
                {
                    return;
                }
                if (zScores.Length != seriesA.Length)
                {
                    return;
                }

                if (zScores.Length != seriesB.Length)
                {
                    return;
                }
                int length = zScores.Length;
                if (length < startIndex)
                {
                    return;
                }
                double upLevel = 1;
                double downLevel = -1;
                // A NaN profit makes the first combination tested win unconditionally, since any
                // comparison with NaN is false.
                lorriTix.ZScoreBacktestResult bestSoFar = new lorriTix.ZScoreBacktestResult
                {
                    profitLoss = double.NaN
                };
                // Levels advance by repeated addition of 0.1, so they carry floating-point drift
                // and the exact last value reached near ±4 depends on rounding.
                while (upLevel <= 4)
                {
                    downLevel = -1;
                    while (downLevel >= -4)
                    {
                        // Rounding to tenths lets the ±2 combination be recognised despite drift:
                        // after ten additions of 0.1, upLevel is only close to 2, but it rounds to
                        // 20.
                        int upTenths = (int)Math.Round(upLevel * 10);
                        int downTenths = (int)Math.Round(downLevel * 10);
                        double profitLoss = 0, entryA = 0, entryB = 0, drawDown = 0;
                        int position = 0, barsFromEntry = 0, numTrades = 0, barsInPosition = 0, entryIndex = 0, numWinning = 0, numLosing = 0;
                        double winningSum = 0, losingSum = 0;
                        List<double> tradeResults = new List<double>();
                        int index = startIndex;
                        while (index < length)
                        {
                            barsFromEntry++;
                            if (position != 0)
                            {
                                // Long (position 1) earns A's change minus B's change since entry;
                                // short earns the reverse. For example, entry A 10 and B 20, now A
                                // 12 and B 21, gives long +1 and short -1.
                                double changeA = seriesA[index] - entryA;
                                double changeB = seriesB[index] - entryB;
                                double tradeResult = 0;
                                if (position > 0)
                                {
                                    tradeResult = changeA - changeB;
                                }
                                else
                                {
                                    tradeResult = changeB - changeA;
                                }
                                // Any open trade exits on the bar where the z-score changes sign
                                // between the previous and current bar, whatever the entry levels
                                // were.
                                if ((zScores[index] >= 0 && zScores[index - 1] < 0) || (zScores[index] <= 0 && zScores[index - 1] > 0))
                                {
                                    profitLoss += tradeResult;
                                    position = 0;
                                    barsFromEntry = 0;
                                    numTrades++;
                                    // Results at or below double.Epsilon, including exactly zero,
                                    // count as losing trades.
                                    if (tradeResult > double.Epsilon)
                                    {
                                        numWinning++;
                                        winningSum += tradeResult;
                                    }
                                    else
                                    {
                                        numLosing++;
                                        losingSum += tradeResult;
                                    }
                                    barsInPosition += index - entryIndex;
                                    tradeResults.Add(tradeResult);
                                }
                                // drawDown is the lowest trade result seen on any bar while in a
                                // position, open or closing, so it is always zero or negative.
                                if (tradeResult < drawDown)
                                {
                                    drawDown = tradeResult;
                                }
                            }
                            else
                            {
                                // A long entry needs the z-score to rise from at or below
                                // downLevel to above it. A short entry needs it to fall from at or
                                // above upLevel to below it.
                                if (zScores[index - 1] <= downLevel && zScores[index] > downLevel && position < 1)
                                {
                                    entryA = seriesA[index];
                                    entryB = seriesB[index];
                                    position = 1;
                                    barsFromEntry = 0;
                                    entryIndex = index;
                                }
                                else if (zScores[index - 1] >= upLevel && zScores[index] < upLevel && position > -1)
                                {
                                    entryA = seriesA[index];
                                    entryB = seriesB[index];
                                    position = -1;
                                    barsFromEntry = 0;
                                    entryIndex = index;
                                }
                            }
                            index++;
                        }
                        // A position still open at the end is marked to the last bar and counted
                        // as a trade, and finalPosition reports its direction.
                        int openPosition = position;
                        if (position != 0)
                        {
                            // The mark uses the final bar of the series, which is also the last
                            // bar the loop visited.
                            int lastIndex = seriesA.Length - 1;
                            double finalChangeA = seriesA[lastIndex] - entryA;
                            double finalChangeB = seriesB[lastIndex] - entryB;
                            double finalResult = 0;
                            if (position > 0)
                            {
                                finalResult = finalChangeA - finalChangeB;
                            }
                            else
                            {
                                finalResult = finalChangeB - finalChangeA;
                            }
                            profitLoss += finalResult;
                            position = 0;
                            numTrades++;
                            if (finalResult > double.Epsilon)
                            {
                                numWinning++;
                                winningSum += finalResult;
                            }
                            else
                            {
                                numLosing++;
                                losingSum += finalResult;
                            }
                            tradeResults.Add(finalResult);
                            barsInPosition += lastIndex - entryIndex;
                        }
                        // The strict comparison keeps the earlier combination when two profits are
                        // equal.
                        if (profitLoss > bestSoFar.profitLoss || double.IsNaN(bestSoFar.profitLoss))
                        {
                            bestSoFar.upLevel = upLevel;
                            bestSoFar.downLevel = downLevel;
                            bestSoFar.profitLoss = profitLoss;
                            bestSoFar.drawDown = drawDown;
                            bestSoFar.numTrades = numTrades;
                            bestSoFar.numWinning = numWinning;
                            bestSoFar.numLosing = numLosing;
                            bestSoFar.avgWinning = numWinning > 0 ? winningSum / numWinning : 0;
                            bestSoFar.avgLosing = numLosing > 0 ? losingSum / numLosing : 0;
                            bestSoFar.barsInPosition = barsInPosition;
                            bestSoFar.finalPosition = openPosition;
                            // barsFromEntry is reset at entry and at exit, so this counts bars
                            // since the most recent entry or exit.
                            bestSoFar.barsFromFinalEntry = barsFromEntry;
                            double meanResult = numTrades > 0 ? profitLoss / numTrades : 0;
                            bestSoFar.plStdDev = StandardDeviationAround(tradeResults.ToArray(), meanResult);
                        }
                        if (upTenths == 20 && downTenths == -20)
                        {
                            fixedLevels.upLevel = 2;
                            fixedLevels.downLevel = -2;
                            fixedLevels.profitLoss = profitLoss;
                            fixedLevels.drawDown = drawDown;
                            fixedLevels.numTrades = numTrades;
                            fixedLevels.numWinning = numWinning;
                            fixedLevels.numLosing = numLosing;
                            fixedLevels.avgWinning = numWinning > 0 ? winningSum / numWinning : 0;
                            fixedLevels.avgLosing = numLosing > 0 ? losingSum / numLosing : 0;
                            fixedLevels.barsInPosition = barsInPosition;
                            fixedLevels.finalPosition = openPosition;
                            fixedLevels.barsFromFinalEntry = barsFromEntry;
                            double fixedMean = numTrades > 0 ? profitLoss / numTrades : 0;
                            fixedLevels.plStdDev = StandardDeviationAround(tradeResults.ToArray(), fixedMean);
                        }
                        downLevel -= 0.1;
                    }
                    upLevel += 0.1;
                }
                // best receives a new object built from bestSoFar, not the working instance
                // itself.
                best = new lorriTix.ZScoreBacktestResult(bestSoFar);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Returns each index i where c[i] and c[i-1] are both non-NaN and SignOf of their product
        /// is -1. A negative product arises only when the two neighbours have opposite signs. For
        /// example, [1, -2, 3] has products -2 and -6, giving [1, 2]. Null input, or any exception,
        /// returns null.
        /// </summary>
        public static int[] FindZeroCrossings(double[] c) {
            int[] result = default(int[]);
            try {
                if (c == null)
                {
                    return null;
                }
                List<int> crossings = new List<int>();
                int length = c.Length;
                int index = 1;
                while (index < length)
                {
                    if (!double.IsNaN(c[index]))
                    {
                        if (!double.IsNaN(c[index - 1]))
                        {
                            if (BinarySerializers.SignOf(c[index] * c[index - 1], 637, 599) == -1)
                            {
                                crossings.Add(index);
                            }
                        }
                    }
                    index++;
                }
                result = crossings.ToArray();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Computes Σ s(s-1)/2 divided by Σ s over the gaps s between consecutive crossings. The
        /// first gap and the last gap are excluded. Null input, fewer than two crossings, or no
        /// remaining gap returns 0.
        /// </summary>
        public static double ComputeMeanReturnRatio(double[] c) {
            double result = default(double);
            try {
                if (c == null)
                {
                    return 0;
                }
                int[] crossings = FindZeroCrossings(c);
                if (crossings == null)
                {
                    return 0;
                }

                if (crossings.Length < 2)
                {
                    return 0;
                }
                int last = crossings.Length - 1;
                int totalLength = 0;
                int totalSum = 0;
                // Starting at 2 and stopping before last skips the gap from crossings[0] to
                // crossings[1] and the gap ending at crossings[last]. So at least four crossings
                // are needed for any gap to count.
                int index = 2;
                while (index < last)
                {
                    int segment = crossings[index] - crossings[index - 1];
                    int sum = 0;
                    int step = 1;
                    // This sums 1 through segment-1, which equals segment·(segment-1)/2; a gap of
                    // 4 gives 1+2+3 = 6.
                    while (step < segment)
                    {
                        sum += step;
                        step++;
                    }
                    totalLength += segment;
                    totalSum += sum;
                    index++;
                }
                if (totalLength == 0)
                {
                    result = 0;
                }
                else
                {
                    // Example: crossings [1,3,7,10,12] use gaps 4 and 3, giving sums 6 and 3, so
                    // the result is 9/7 ≈ 1.286.
                    result = (totalSum / (double)totalLength);
                }
            }
            catch (Exception ex)
            {
                lorriTix.Resources.Forms.frmManualPair_it.Error<Exception, zalneBex.Logger>(PairSettings.GetLogger(103, 'W'), ex, 1001, 923);
                result = 0;
            }
            return result;
        }
    }
}
