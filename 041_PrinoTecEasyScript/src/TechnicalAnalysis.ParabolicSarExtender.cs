/*
 * Computes a Parabolic SAR with separate start, step and maximum acceleration settings for long
 * and short trends, writing one value per bar from bar 1 onward. A long bar's SAR is stored as a
 * positive number and a short bar's SAR as its negation. The starting trend comes from the sign of
 * optInStartValue, or, when that is zero, from the first nonzero PlusDM of a one-period
 * directional movement system. The main loop carries the trend, the extreme point, both
 * acceleration factors and the running SAR from bar to bar, and flips the trend whenever price
 * crosses the SAR.
 */
using System;
using System.Collections.Concurrent;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        public static TaSdkField ParabolicSARExtender(TaSdkField high, TaSdkField low, TaSdkField close, double optInStartValue, double optInOffsetOnReverse, double optInAccelerationInitLong, double optInAccelerationLong, double optInAccelerationMaxLong, double optInAccelerationInitShort, double optInAccelerationShort, double optInAccelerationMaxShort)
        {
            int trend = 0; // 0 for bearish, 1 for bullish
            int size = GetSize(high);

            TaSdkField mainField = new TaSdkField(size);

            var sar = mainField.Data;

            // af and afShort are the running acceleration factors for the long and short side.
            double af = optInAccelerationInitLong;
            double afShort = optInAccelerationInitShort;

            // Overwriting the start parameter as well means every later reset on a reversal uses
            // the clamped value, e.g. a start of 0.3 with a maximum of 0.2 gives 0.2 both now and
            // after each flip.
            if (af > optInAccelerationMaxLong)
                af = optInAccelerationInitLong = optInAccelerationMaxLong;

            if (optInAccelerationLong > optInAccelerationMaxLong)
                optInAccelerationLong = optInAccelerationMaxLong;

            if (afShort > optInAccelerationMaxShort)
                afShort = optInAccelerationInitShort = optInAccelerationMaxShort;

            if (optInAccelerationShort > optInAccelerationMaxShort)
                optInAccelerationShort = optInAccelerationMaxShort;

            // A nonzero start value fixes the trend by its sign, and its absolute value becomes
            // the first SAR further down.
            if (optInStartValue != 0)
            {
                trend = optInStartValue > 0 ? 1 : 0;
            }
            else
            {
                // If no nonzero PlusDM is found, or the field is missing or empty, trend keeps its
                // initial value of 0.
                var directionalField = DirectionalMovementSystem(high, low, close, 1);

                TaSdkField plusDmField = GetField("PlusDM", directionalField);

                if (plusDmField != null && plusDmField.Data != null && plusDmField.DataLength > 0)
                {
                    for (int i = 0; i < plusDmField.DataLength; i++)
                    {
                        var dmFirstAmount = plusDmField.Data[i];

                        // Entries that are effectively zero are skipped. The first nonzero PlusDM
                        // value decides the trend, and a positive value gives a long (1) trend.
                        if (!(Math.Abs(dmFirstAmount) > double.Epsilon))
                            continue;

                        trend = dmFirstAmount > 0 ? 1 : 0;
                        break;
                    }
                }
            }

            // Bar 0 only seeds the previous high and low, so the first SAR is written at bar 1.
            int startBar = 1;

            double newHigh = high[startBar - 1];
            double newLow = low[startBar - 1];
            double extreme;
            double tempReverseValue;

            // With an automatic start, a long trend begins with the SAR at bar 0's low and the
            // extreme at bar 1's high, and a short trend begins with the SAR at bar 0's high and
            // the extreme at bar 1's low.
            if (optInStartValue == 0)
            {
                if (trend == 1)
                {
                    extreme = high[startBar];
                    tempReverseValue = newLow;
                }
                else
                {
                    extreme = low[startBar];
                    tempReverseValue = newHigh;
                }
            }
            else if (optInStartValue > 0)
            {
                extreme = high[startBar];
                tempReverseValue = optInStartValue;
            }
            else
            {
                extreme = low[startBar];
                tempReverseValue = Math.Abs(optInStartValue);
            }

            // Each pass records the SAR that applies to the current bar and then moves it for the
            // next bar, while prevLow and prevHigh hold the bar before.
            for (startBar = 1; startBar < size; startBar++)
            {
                double prevLow = newLow;
                double prevHigh = newHigh;
                newLow = low[startBar];
                newHigh = high[startBar];

                if (trend == 1)
                {
                    // A long trend reverses once the low touches or falls below the SAR, and the
                    // new short SAR starts at the long trend's extreme high, raised to at least
                    // the previous and current highs.
                    if (newLow <= tempReverseValue)
                    {
                        trend = 0;
                        tempReverseValue = extreme;

                        if (tempReverseValue < prevHigh)
                            tempReverseValue = prevHigh;
                        if (tempReverseValue < newHigh)
                            tempReverseValue = newHigh;

                        // The offset widens the reversal SAR by a fraction of itself, e.g. 100
                        // with an offset of 0.01 becomes 101.
                        if (optInOffsetOnReverse != 0)
                            tempReverseValue += tempReverseValue * optInOffsetOnReverse;

                        sar[startBar] = -tempReverseValue;
                        // The short factor restarts at its initial value and the current low
                        // becomes the short extreme, and after the step the SAR is kept at or
                        // above the last two highs.
                        afShort = optInAccelerationInitShort;
                        extreme = newLow;

                        tempReverseValue += afShort * (extreme - tempReverseValue);

                        if (tempReverseValue < prevHigh)
                            tempReverseValue = prevHigh;
                        if (tempReverseValue < newHigh)
                            tempReverseValue = newHigh;
                    }
                    else
                    {
                        // While long, each new high moves the extreme up and raises af by the step
                        // up to the maximum; with start 0.02, step 0.02 and maximum 0.2, af
                        // reaches 0.2 after nine new highs and stays there.
                        sar[startBar] = tempReverseValue;

                        if (newHigh > extreme)
                        {
                            extreme = newHigh;
                            af += optInAccelerationLong;

                            if (af > optInAccelerationMaxLong)
                                af = optInAccelerationMaxLong;
                        }

                        // The SAR moves toward the extreme by af of the gap, e.g. SAR 90, extreme
                        // 100 and af 0.02 give 90.2, and it is then limited to the lower of the
                        // previous and current lows.
                        tempReverseValue += af * (extreme - tempReverseValue);

                        if (tempReverseValue > prevLow)
                            tempReverseValue = prevLow;
                        if (tempReverseValue > newLow)
                            tempReverseValue = newLow;
                    }
                }
                else
                {
                    // A short trend reverses once the high touches or rises above the SAR, and the
                    // new long SAR starts at the short extreme, cut to at most the previous and
                    // current lows, with the offset now subtracted.
                    if (newHigh >= tempReverseValue)
                    {
                        trend = 1;
                        tempReverseValue = extreme;

                        if (tempReverseValue > prevLow)
                            tempReverseValue = prevLow;
                        if (tempReverseValue > newLow)
                            tempReverseValue = newLow;

                        if (optInOffsetOnReverse != 0)
                            tempReverseValue -= tempReverseValue * optInOffsetOnReverse;

                        sar[startBar] = tempReverseValue;
                        // The long factor restarts at its initial value and the current high
                        // becomes the long extreme.
                        af = optInAccelerationInitLong;
                        extreme = newHigh;

                        tempReverseValue += af * (extreme - tempReverseValue);

                        if (tempReverseValue > prevLow)
                            tempReverseValue = prevLow;
                        if (tempReverseValue > newLow)
                            tempReverseValue = newLow;
                    }
                    else
                    {
                        // While short, each new low moves the extreme down and raises afShort by
                        // its step up to its own maximum.
                        sar[startBar] = -tempReverseValue;

                        if (newLow < extreme)
                        {
                            extreme = newLow;
                            afShort += optInAccelerationShort;

                            if (afShort > optInAccelerationMaxShort)
                                afShort = optInAccelerationMaxShort;
                        }

                        // The SAR drops toward the extreme by afShort of the gap and is kept at or
                        // above the previous and current highs.
                        tempReverseValue += afShort * (extreme - tempReverseValue);

                        if (tempReverseValue < prevHigh)
                            tempReverseValue = prevHigh;
                        if (tempReverseValue < newHigh)
                            tempReverseValue = newHigh;
                    }
                }
            }

            return mainField;
        }
    }
}
