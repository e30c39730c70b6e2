/*
 * Turns a money amount into a position quantity, builds a per-bar contract multiplier series, and
 * runs a breakout scan that writes long, short, close and exit signals into a position series.
 * RunScan checks the period count, optionally replaces the input with 2·input + reference − first
 * − second through ComputeVectorSum, then passes it to ExecuteScan. ExecuteScan drives an
 * ObservationBuffer that keeps a primary window of new highs and a secondary window of new lows.
 * CalculateQuantity and GetMultiplier both scale by PointValue times LotSize from the strategy
 * status.
 */
using calneVo;
using zalneBex;
using beeUserFunctionManager;
using DataFeed;
using Engine;
using System;
using System.Collections.Concurrent;
using System.Numerics;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        public static TaSdkField CalculateQuantity(TaSdkField price, TaSdkField amount, StrategyStatus strategyStatus)
        {
            double PointValue = 0;
            object quantity = null;

            if (price == null)
                return null;
            if (amount == null)
                return null;
            if (strategyStatus == null)
                return null;

                PointValue = strategyStatus.PointValue * strategyStatus.LotSize;
            // Quantity is amount / (price · PointValue · LotSize); for example, price 50,
            // PointValue 10, LotSize 1 and amount 1000 give 1000 / 500 = 2.
            quantity = Multiply(price, PointValue, 0);
            return Divide(amount, quantity as TaSdkField, 0);
        }

        public static TaSdkField GetMultiplier(ConcurrentDictionary<string, TaSdkField> ohlcv, StrategyStatus strategyStatus)
        {
            if (ohlcv == null)
                return null;

            // The result has one element per bar of the ohlcv set, and it is built with a value of
            // 1 when no strategy status is given.
            int size = GetSize(ohlcv);
            if (strategyStatus == null)
                return new TaSdkField(size, "", 1);

            double multiplier = strategyStatus.PointValue * strategyStatus.LotSize;
            return new TaSdkField(size, "", multiplier);
        }

        internal static TaSdkField RunScan(TaSdkField date, TaSdkField reference, TaSdkField first, TaSdkField second, TaSdkField input, int inputPeriods, double tolerance, bool guardARange)
        {
            int size = GetSize(input);
            object ret = new TaSdkField(size);

            // Every early exit returns the empty field of the input's size, so callers get a
            // series of the right length even when no scan runs.
            if (size < 1)
            {
                return ret as TaSdkField;
            }
            if (inputPeriods < 1)
            {
                return ret as TaSdkField;
            }
            if (inputPeriods >= size)
            {
                return ret as TaSdkField;
            }
            if (guardARange)
            {
                // Each bar becomes 2·input + reference − first − second; for example, input 10,
                // reference 12, first 11 and second 9 give 12.
                object sum = ComputeVectorSum(reference, first, second, input);
                return ExecuteScan(date, reference, (TaSdkField)sum, inputPeriods, tolerance);
            }
			return ExecuteScan(date, reference, input, inputPeriods, tolerance);
        }

        private static TaSdkField ExecuteScan(TaSdkField date, TaSdkField reference, TaSdkField input, int inputPeriods, double tolerance)
        {
            var scan = new ObservationBuffer();
            scan.Capacity = inputPeriods;
            int size = GetSize(input);
            scan.PositionSeries = new TaSdkField(size);

            if (size < 1)
                return scan.PositionSeries;
            if (scan.Capacity < 1)
                return scan.PositionSeries;
            if (scan.Capacity >= size)
                return scan.PositionSeries;

            scan.PositionState = 0;
            scan.Observations = new Observation[scan.Capacity];
            scan.Buffers = new Observation[scan.Capacity];
            // The primary window is cleared through OnSecondaryCleared and the secondary window
            // through LongCallback, so the loop resets each window by invoking these delegates.
            scan.OnSecondaryCleared = new Action(scan.ClearPrimary);
            scan.LongCallback = new Action(scan.ClearSecondary);

            // Index 0 is skipped, so bar 0 never gets a signal.
            for (int i = 1; i < size; i++)
            {
                new DateTime((long)date.Data[i]);
                double x = reference.Data[i];
                double value = input.Data[i];
                // All four thresholds are read before this bar changes the windows, so clearing or
                // adding below still compares against the previous bar's state.
                double primaryMax = scan.GetPrimaryMax();
                double primaryFirst = scan.GetPrimaryFirstValue();
                double secondaryMin = scan.GetSecondaryMin();
                double secondaryFirst = scan.GetSecondaryFirstValue();

                if (value < primaryFirst)
                    scan.OnSecondaryCleared();

                if (value > primaryMax)
                {
                    // A new high is recorded, and a long is signalled once all primary segments
                    // are filled and the position is not short; continue then skips the low-side
                    // checks for this bar.
                    scan.AddPrimary(new Observation { First = x, Second = value });
                    if (scan.PositionState != -1 && scan.HasAllSegments())
                    {
                        scan.SignalLong(i);
                        continue;
                    }
                }
                else if (scan.PositionState == 1 && value < primaryFirst)
                {
                    // A long position that falls below the primary window's first value flips to
                    // short only when the secondary buffers are full and this is also a new low;
                    // otherwise it just closes.
                    if (scan.HasAllBuffers() && value < secondaryMin)
                        scan.SignalShort(i);
                    else
                        scan.SignalClose(i);
                }

                if (value > secondaryFirst)
                    scan.LongCallback();

                if (value < secondaryMin)
                {
                    scan.AddSecondary(new Observation { First = x, Second = value });
                    if (scan.PositionState != 1 && scan.HasAllBuffers())
                        scan.SignalShort(i);
                }
                else if (scan.PositionState == -1 && value > secondaryFirst)
                {
                    // This mirrors the long side: a short that rises above the secondary first
                    // value reverses only on a full primary window plus a new high, and otherwise
                    // exits.
                    if (scan.HasAllSegments() && value > primaryMax)
                        scan.SignalLong(i);
                    else
                        scan.SignalExit(i);
                }
            }

            return scan.PositionSeries;
        }

        internal static TaSdkField ComputeVectorSum(TaSdkField reference, TaSdkField first, TaSdkField second, TaSdkField input)
        {
            // Size comes from input alone, so reference, first and second must hold at least that
            // many elements.
            int size = GetSize(input);
            var output = new TaSdkField(size);

            if (size < 1)
                return output;

            if (StrategyHelpers.HasVectorAcceleration(499, 393))
            {
                new TaSdkField(size);
                int width = Vector<double>.Count;
                int j = 0;
                // Full vector blocks stop while j < size − width; with size 10 and width 4 they
                // cover indices 0–7, and the scalar loop finishes 8 and 9.
                for (; j < size - width; j += width)
                {
                    var r = new Vector<double>(reference.Data, j);
                    var v = new Vector<double>(input.Data, j);
                    var f = new Vector<double>(first.Data, j);
                    var s = new Vector<double>(second.Data, j);
                    Vector<double> result = v + v + r - f - s;
                    result.CopyTo(output.Data, j);
                }
                for (; j < size; j++)
                {
                    double r = reference.Data[j];
                    double v = input.Data[j];
                    double f = first.Data[j];
                    double s = second.Data[j];
                    output.Data[j] = v + v + r - f - s;
                }
                return output;
            }

            for (int j = 0; j < size; j++)
            {
                double r = reference.Data[j];
                double v = input.Data[j];
                double f = first.Data[j];
                double s = second.Data[j];
                output.Data[j] = v + v + r - f - s;
            }
            return output;
        }
    }
}
