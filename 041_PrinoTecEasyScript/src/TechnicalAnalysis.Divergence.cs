/*
 * Finds price/CCI divergences and computes a relative vigor index, both on TaSdkField series sized
 * from the open series. PriceCCIDivergence reduces a CCI to a series of confirmed turning points
 * and compares each current turning point with the window's extreme. It also checks the turning
 * points in between and the price trend, then writes 1.0 for a bullish bar and -1.0 for a bearish
 * bar. RelativeVigorIndex smooths candle bodies and ranges, divides their windowed sums, and
 * averages that ratio into a signal line, returning both under fixed keys. Invalid inputs or
 * periods return the sized result fields without computing them.
 */
using System;
using System.Collections.Concurrent;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {


        public static TaSdkField PriceCCIDivergence(
            TaSdkField open,
            TaSdkField high,
            TaSdkField low,
            TaSdkField close,
            int periods,
            int cciPeriods,
            double angle,
            double highThreshold,
            double lowThreshold,
            double filterThreshold = 0.5)
        {
            // Any comparison with NaN is false, so a NaN threshold would block every bullish
            // signal; it is replaced by the default.
            if (double.IsNaN(filterThreshold))
                filterThreshold = 0.5;

            var size = GetSize(open);
            var retVals = new TaSdkField(size);
            if (periods < 1)
                return retVals;

            if (cciPeriods < 2)
                return retVals;

            // The signal scan below only starts after periods + cciPeriods bars, so there must be
            // more bars than that.
            if (periods + cciPeriods >= size)
                return retVals;

            if (open == null)
                return retVals;

            if (high == null)
                return retVals;

            if (low == null)
                return retVals;

            if (close == null)
                return retVals;

            var cci = CommodityChannelIndex(high, low, close, cciPeriods, 1);
            if (!(cci is TaSdkField))
                return retVals;

            var top = new TaSdkField(size);
            if (top is null)
                return retVals;

            for (var i = 0; i < size; i++)
            {
                // top keeps a CCI value only at a confirmed turning point: cci[i-1] is a trough
                // below lowThreshold or a peak above highThreshold, confirmed by cci[i]. Other
                // bars get the threshold midpoint, e.g. 100 and -100 give 0, which falls in
                // neither branch below when lowThreshold < highThreshold. The first cciPeriods + 2
                // bars are NULL_VALUE, which also keeps i - 2 in range.
                if (i <= cciPeriods + 1)
                    top.Data[i] = NULL_VALUE;
                else if (cci[i] >= cci[i - 1]
                    && cci[i - 1] <= cci[i - 2]
                    && cci[i - 1] < lowThreshold)
                    top.Data[i] = cci[i - 1];
                else if (cci[i] <= cci[i - 1]
                    && cci[i - 1] >= cci[i - 2]
                    && cci[i - 1] > highThreshold)
                    top.Data[i] = cci[i - 1];
                else
                    top.Data[i] = (highThreshold + lowThreshold) * 0.5;

                // Every bar reached here reports no signal unless a later test sets it.
                retVals.Data[i] = 0.0;
            }

            // llv and hhv give the deepest and highest turning point per window; lows and highs
            // give the price extremes for the slope tests.
            var llv = Lowest(top, periods);
            var hhv = Highest(top, periods);

            var lows = Lowest(low, periods);
            var highs = Highest(high, periods);

            if (llv == null)
                return retVals;

            if (hhv == null)
                return retVals;

            if (!(lows is TaSdkField))
                return retVals;

            if (!(highs is TaSdkField))
                return retVals;

            for (var i = 0; i < size; i++)
            {
                // Keeps the backward reads at i - periods from landing before index cciPeriods +
                // 1.
                if (i <= periods + cciPeriods)
                    continue;

                if (top[i] < lowThreshold)
                {
                    var btw = top[i];
                    var ctw = llv[i];

                    // The window's deepest turning point must be oversold and strictly deeper than
                    // the current one; if the current trough is the deepest, there is nothing to
                    // diverge from.
                    if (ctw >= lowThreshold)
                        continue;

                    if (ctw >= btw)
                        continue;

                    var divergence = false;

                    var div = new int[periods];
                    var bin = 0;
                    var m = 0;

                    var slope = 0.0;
                    // The scan walks back from bar i - 1 and ignores values at or above the
                    // current trough, including midpoint filler bars. It records values between
                    // the current and deepest trough, and it stops at the first value equal to
                    // ctw, leaving bin as that distance.
                    for (var j = 1; j <= periods; j += 1)
                    {
                        if (top[i - j] >= btw)
                            continue;

                        if (top[i - j] > ctw)
                        {
                            // Offsets of troughs lying between the current and the deepest value
                            // are stored in order, one offset per entry.
                            div[m] = j;
                            m += 1;
                        }

                        if (Math.Abs(top[i - j] - ctw) >= double.Epsilon)
                            continue;

                        bin = j;
                        break;
                    }

                    // For example, with btw -120, ctw -180 and bin 4, the line at offset 2 is -120
                    // + 2 * (-60 / 4) = -150, so a recorded trough of -160 sets divergence.
                    var n = m;
                    while (n >= 1)
                    {
                        // Entries come out newest-stored first, that is, from the largest offset
                        // back toward bar i.
                        var low0 = div[n - 1];
                        // This draws a line from the current trough (offset 0) to the deepest one
                        // (offset bin). A stored trough below that line sets divergence.
                        if (top[i - low0] < btw + low0 * ((ctw - btw) / bin))
                            divergence = true;

                        n--;
                    }

                    // dSlope is the CCI rise per bar from the deepest trough to the current one,
                    // and dm is its rounded value for the angle test. With the numbers above, 60 /
                    // 4 = 15, so an angle of 10 passes.
                    var dBtw = bin;
                    var dSlope = (btw - ctw) / dBtw;
                    var dm = (int)Math.Round((btw - ctw) / dBtw);

                    // The loop searches bars i to i - 5 for a low equal to the window's lowest
                    // low, and a later match (larger k) overwrites an earlier one. slope is the
                    // price change from bar i - bin, divided by bin + 1 - k (e.g. bin 4, k 1 gives
                    // 4). If no bar matches, slope stays 0.0 and the signal is blocked.
                    for (var k = 0; k <= 5; k++)
                    {
                        if (Math.Abs(low[i - k] - lows[i]) >= double.Epsilon)
                            continue;

                        slope = (low[i - k] - low[i - bin]) / (bin + 1 - k);
                    }

                    // Only the bullish side applies this candle-body filter.
                    var cshape = close[i] - open[i];
                    var filter = cshape < filterThreshold;

                    // A negative price slope with a rising CCI is the bullish divergence; all five
                    // conditions must hold.
                    if (divergence)
                        if (slope < 0.0)
                            if (dSlope > 0.0)
                                if (dm > angle)
                                    if (filter)
                                        retVals.Data[i] = 1.0;
                }
                else if (top[i] > highThreshold)
                {
                    // This branch mirrors the bullish one for overbought peaks: hhv must exceed
                    // both highThreshold and the current peak.
                    var btw = top[i];
                    var ctw = hhv[i];

                    if (ctw <= highThreshold)
                        continue;

                    if (ctw <= btw)
                        continue;

                    var bin = 0;
                    var div = new int[periods];
                    var divergence = false;
                    var m = 0;

                    var slope = 0.0;

                    // The scan ignores values at or below the current peak, records values between
                    // the current and highest peak, and stops where the value equals ctw.
                    for (var j = 1; j <= periods; j += 1)
                    {
                        if (top[i - j] <= btw)
                            continue;

                        if (top[i - j] < ctw)
                        {
                            div[m] = j;
                            m += 1;
                        }

                        if (Math.Abs(top[i - j] - ctw) >= double.Epsilon)
                            continue;

                        bin = j;

                        break;
                    }

                    var n = m;
                    while (n >= 1)
                    {
                        var low0 = div[n - 1];
                        if (top[i - low0] > btw + low0 * ((ctw - btw) / bin))
                            divergence = true;

                        n--;
                    }

                    // Because ctw > btw, aSlope is negative and am is the positive rounded drop
                    // per bar that is compared with angle.
                    var aBtw = bin;
                    var aSlope = (btw - ctw) / aBtw;
                    var am = (int)Math.Round((ctw - btw) / aBtw);

                    // A positive slope means price made a higher high while CCI fell; no candle
                    // filter applies on this side.
                    for (var k = 0; k <= 5; k++)
                    {
                        if (Math.Abs(high[i - k] - highs[i]) >= double.Epsilon)
                            continue;

                        slope = (high[i - k] - high[i - bin]) / (bin + 1 - k);
                    }

                    if (divergence)
                        if (slope > 0.0)
                            if (aSlope < 0.0)
                                if (am > angle)
                                    retVals.Data[i] = -1.0;
                }
            }

            return retVals;
        }
        public static ConcurrentDictionary<string, TaSdkField> RelativeVigorIndex(TaSdkField open, TaSdkField high, TaSdkField low, TaSdkField close, int periods)
        {
            var size = GetSize(open);

            var retVals = new TaSdkField(size);
            var signal = new TaSdkField(size);

            // Both keys are inserted up front, so every early return still yields an "Index" and a
            // "Signal" field of the input size.
            var indicators = new ConcurrentDictionary<string, TaSdkField>();
            indicators.AddOrUpdate("Index", retVals, (k, v) => retVals);
            indicators.AddOrUpdate("Signal", signal, (k, v) => signal);

            if (open == null)
                return indicators;

            if (high == null)
                return indicators;

            if (low == null)
                return indicators;

            if (close == null)
                return indicators;

            if (size < 3)
                return indicators;

            if (periods < 2)
                return indicators;

            if (periods > size)
                return indicators;

            var summation = new TaSdkField(size);
            var valBuffer = new TaSdkField(size);

            // Each bar from index 3 gets a 1-2-2-1 weighted average of close minus open over bars
            // i-3 to i, and the same for high minus low. For example, bodies of 1, 2, -1 and 3
            // from oldest to newest give (1 + 4 - 2 + 3) / 6 = 1. Bars 0 to 2 are not written
            // here.
            for (var i = 3; i < size; i++)
            {
                summation.Data[i] = (close[i] - open[i] + 2.0 * (close[i - 1] - open[i - 1]) + 2.0 * (close[i - 2] - open[i - 2]) + (close[i - 3] - open[i - 3])) / 6.0;
                valBuffer.Data[i] = (high[i] - low[i] + 2.0 * (high[i - 1] - low[i - 1]) + 2.0 * (high[i - 2] - low[i - 2]) + (high[i - 3] - low[i - 3])) / 6.0;
            }

            var sumNum = Summation(summation, periods);
            var sumDenom = Summation(valBuffer, periods);

            var startAt = periods - 1;
            for (var i = startAt; i < size; i++)
            {
                // A range sum within epsilon of zero would divide by zero, so that bar keeps its
                // initial value.
                if (Math.Abs(sumDenom[i]) <= double.Epsilon)
                    continue;

                retVals.Data[i] = sumNum[i] / sumDenom[i];
            }

            // The field assigned to signal here replaces the placeholder already in the
            // dictionary; the second AddOrUpdate is what stores it under "Signal".
            signal = SimpleMovingAverage(retVals, periods);

            indicators.AddOrUpdate("Index", retVals, (k, v) => retVals);
            indicators.AddOrUpdate("Signal", signal, (k, v) => signal);

            return indicators;
        }
    }
}
