/*
 * Computes Williams %R, Williams accumulation/distribution, a volume oscillator and Chaikin
 * volatility over bar series held in TaSdkField arrays. The public entry points ask
 * StrategyHelpers.HasVectorAcceleration which of two private routines to run. One routine
 * processes bars in System.Numerics.Vector blocks and finishes the leftover bars with a scalar
 * loop. The other uses Parallel.For or plain loops. Bars a routine does not reach keep whatever
 * the new output field was created with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Runtime.CompilerServices;
using Engine;
using Tasks = System.Threading.Tasks;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// Williams %R places the close inside the range between the rolling highest high and
        /// lowest low and scales it by -100. Example: highest 10, lowest 6, close 7 gives
        /// (10-7)/4*-100 = -75. A close at the high gives 0 and one at the low gives -100.
        /// </summary>
        private static TaSdkField ComputeWilliamsPercentRange(TaSdkField high, TaSdkField low, TaSdkField close, int periods, string name)
        {
            int size = GetSize(close);
            TaSdkField williamsR = new TaSdkField(size, name);

            // If periods fails the check against size, the empty field is returned before any
            // extremes are computed.
            if (!TryCompareBars(periods, 1, size, true))
            {
                return williamsR;
            }

            TaSdkField hhv = Highest(high, periods);
            TaSdkField llv = Lowest(low, periods);

            int vectorSize = Vector<double>.Count;
            var minusHundred = new Vector<double>(-100d);
            var zero = new Vector<double>(0d);
            var small = new Vector<double>(Double.Epsilon);
            // Output starts at periods + 1, and earlier bars stay as created. The block loop runs
            // only while a whole vector still fits (i < size - vectorSize), so each load stays in
            // bounds. The scalar loop below finishes the rest.
            int i = periods + 1;
            for (; i < size - vectorSize; i += vectorSize)
            {
                var hh = new Vector<double>(hhv.Data, i);
                var ll = new Vector<double>(llv.Data, i);
                var c = new Vector<double>(close.Data, i);
                var range = Vector.Abs(hh - ll);
                // Lanes whose range is not above Double.Epsilon get 0 instead of a division by a
                // zero width. The division still runs in every lane, but its result is discarded
                // there.
                var tmp = Vector.ConditionalSelect(Vector.GreaterThan(range, small), (hh - c) / range * minusHundred, zero);
                tmp.CopyTo(williamsR.Data, i);
            }

            for (; i < size; i++)
            {
                double hh = hhv.Data[i];
                double ll = llv.Data[i];
                double range = hh - ll;
                // Like the vector test, but a flat range leaves the bar as created instead of
                // writing 0.
                if (Math.Abs(range) > Double.Epsilon)
                {
                    williamsR.Data[i] = (hh - close.Data[i]) / range * -100d;
                }
            }

            return williamsR;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField WilliamsAccumulationDistribution(TaSdkField high, TaSdkField low, TaSdkField close, string name)
        {
            // The arguments here only decide whether the vector or the parallel routine runs. Both
            // apply the same per-bar rule.
            if (StrategyHelpers.HasVectorAcceleration(607, 549))
            {
                return ComputeTrueRangeAccumulation(high, low, close, name);
            }
            else
            {
                return CumulativeSum(high, low, close, name);
            }
        }

        /// <summary>
        /// Each bar's move is measured from the true-range low on an up close or from the
        /// true-range high on a down close, and the moves are then summed. Example: previous close
        /// 5, high 6, low 4 and close 6 gives 6 - min(5,4) = 2. A close of 4 gives 4 - max(5,6) =
        /// -2.
        /// </summary>
        private static TaSdkField CumulativeSum(TaSdkField high, TaSdkField low, TaSdkField close, string name)
        {
            int size = GetSize(close);
            TaSdkField williamsAD = new TaSdkField(size);
            williamsAD.Name = name;

            // Per-bar moves depend only on the inputs, so they can be filled in parallel. The loop
            // starts at 1 because each bar reads the previous close.
            Tasks.Parallel.For(1, size, (i) =>
            {
                double trh = Math.Max(close.Data[i - 1], high.Data[i]);
                double trl = Math.Min(close.Data[i - 1], low.Data[i]);
                // A close equal to the previous one contributes zero, matching the vector path.
                williamsAD.Data[i] = close.Data[i] > close.Data[i - 1] ? close.Data[i] - trl : (close.Data[i] < close.Data[i - 1] ? close.Data[i] - trh : 0);
            });

            // Bar 0 has no previous close, so it is set to 0 before the prefix sum. The sum must
            // run in order because each total builds on the one before: moves 0, 2, -2 become 0,
            // 2, 0.
            williamsAD.Data[0] = 0;
            for (int i = 1; i < size; i++) williamsAD.Data[i] = williamsAD.Data[i] + williamsAD.Data[i - 1];

            return williamsAD;
        }

        /// <summary>
        /// Vector form of the same accumulation: blocks compute the per-bar moves, a scalar tail
        /// covers the leftover bars, and the same running sum follows.
        /// </summary>
        private static TaSdkField ComputeTrueRangeAccumulation(TaSdkField high, TaSdkField low, TaSdkField close, string name)
        {
            int size = GetSize(close);
            TaSdkField williamsAD = new TaSdkField(size);
            williamsAD.Name = name;

            int vectorSize = Vector<double>.Count;
            int i = 1;
            for (; i < size - vectorSize; i += vectorSize)
            {
                var ch = new Vector<double>(close.Data, i);
                // The previous-close vector is loaded from i - 1, which is why i starts at 1.
                var cl = new Vector<double>(close.Data, i - 1);
                var h = new Vector<double>(high.Data, i);
                var l = new Vector<double>(low.Data, i);
                var trh = Vector.Max(cl, h);
                var trl = Vector.Min(cl, l);
                // Up closes take ch - trl and all others ch - trh. The second select then forces
                // unchanged closes to 0, as the scalar branch does.
                var unchanged = Vector.Equals(ch, cl);
                var tmp = Vector.ConditionalSelect(Vector.GreaterThan(ch, cl), ch - trl, ch - trh);
                tmp = Vector.ConditionalSelect(unchanged, Vector<double>.Zero, tmp);
                tmp.CopyTo(williamsAD.Data, i);
            }

            for (; i < size; i++)
            {
                double c = close.Data[i];
                double prev = close.Data[i - 1];
                double trh = Math.Max(prev, high.Data[i]);
                double trl = Math.Min(prev, low.Data[i]);
                if (c > prev)
                {
                    williamsAD.Data[i] = c - trl;
                }
                else if (c < prev)
                {
                    williamsAD.Data[i] = c - trh;
                }
                else
                {
                    williamsAD.Data[i] = 0;
                }
            }

            williamsAD.Data[0] = 0;
            for (i = 1; i < size; i++) williamsAD.Data[i] = williamsAD.Data[i] + williamsAD.Data[i - 1];

            return williamsAD;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField WilliamsAccumulationDistribution(TaSdkField high, TaSdkField low, TaSdkField close)
        {
            return WilliamsAccumulationDistribution(high, low, close, String.Empty);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField VolumeOscillator(TaSdkField volume, int shortTerm, int longTerm, int maType, int pointsOrPercent, string name)
        {
            if (StrategyHelpers.HasVectorAcceleration(879, 789))
            {
                return ComputeVolumeOscillatorVector(volume, shortTerm, longTerm, maType, pointsOrPercent, name);
            }
            else
            {
                return ComputeVolumeMovingAverages(volume, shortTerm, longTerm, maType, pointsOrPercent, name);
            }
        }

        /// <summary>
        /// The oscillator is the difference between a short and a long moving average of volume of
        /// kind maType, optionally as a percent of the long average.
        /// </summary>
        private static TaSdkField ComputeVolumeMovingAverages(TaSdkField volume, int shortTerm, int longTerm, int maType, int pointsOrPercent, string name)
        {
            // Swapping the periods keeps longTerm the larger, so the sign stays short minus long
            // even if the caller reverses them.
            if (shortTerm > longTerm)
            {
                int temp = shortTerm;
                shortTerm = longTerm;
                longTerm = temp;
            }

            int size = volume.DataLength;
            TaSdkField vol_osc = new TaSdkField(size, name);

            // Both periods must pass the bar check, or the empty field is returned.
            if (!TryCompareBars(shortTerm, 1, size, true) || !TryCompareBars(longTerm, 1, size, true))
            {
                return vol_osc;
            }

            var shortMa = GetMAByType(volume, shortTerm, maType);
            var longMa = GetMAByType(volume, longTerm, maType);

            Tasks.Parallel.For(0, size, i =>
            {
                double shortValue = shortMa.Data[i];
                double longValue = longMa.Data[i];
                // If either average is within Double.Epsilon of zero, the bar is 0. With
                // pointsOrPercent equal to 2, short 120 and long 100 give 20 divided by 100 times
                // 100 = 20 percent. Any other value keeps the 20 points.
                double osc = Math.Abs(shortValue) > Double.Epsilon && Math.Abs(longValue) > Double.Epsilon ? shortValue - longValue : 0;
                vol_osc.Data[i] = pointsOrPercent == 2 && Math.Abs(longValue) > Double.Epsilon ? osc / longValue * 100 : osc;
            });

            return vol_osc;
        }

        /// <summary>
        /// A first pass writes short minus long in points. Only when pointsOrPercent is 2 does a
        /// second pass rescale those stored values in place to a percent of the long average.
        /// </summary>
        private static TaSdkField ComputeVolumeOscillatorVector(TaSdkField volume, int shortTerm, int longTerm, int maType, int pointsOrPercent, string name)
        {
            if (shortTerm > longTerm)
            {
                int temp = shortTerm;
                shortTerm = longTerm;
                longTerm = temp;
            }

            int size = volume.DataLength;
            TaSdkField vol_osc = new TaSdkField(size, name);

            if (!TryCompareBars(shortTerm, 1, size, true) || !TryCompareBars(longTerm, 1, size, true))
            {
                return vol_osc;
            }

            TaSdkField shortMA = GetMAByType(volume, shortTerm, maType);
            TaSdkField longMA = GetMAByType(volume, longTerm, maType);

            int vectorSize = Vector<double>.Count;
            var small = new Vector<double>(Double.Epsilon);
            // Block processing begins at the index ComputeExtremum returns for the two periods.
            // Bars before it are not written by this pass.
            int i = MathHelpers.ComputeExtremum(longTerm, shortTerm, 627, 591);
            for (; i < size - vectorSize; i += vectorSize)
            {
                var shrt = new Vector<double>(shortMA.Data, i);
                var lng = new Vector<double>(longMA.Data, i);
                var osc = shrt - lng;
                var shrtCondition = Vector.GreaterThan(Vector.Abs(shrt), small);
                var lngCondition = Vector.GreaterThan(Vector.Abs(lng), small);
                // The nested selects keep the difference only where both averages exceed
                // Double.Epsilon and give 0 elsewhere, matching the scalar rule.
                var shrtNew = Vector.ConditionalSelect(shrtCondition, osc, Vector<double>.Zero);
                var result = Vector.ConditionalSelect(lngCondition, shrtNew, Vector<double>.Zero);
                result.CopyTo(vol_osc.Data, i);
            }

            for (; i < size; i++)
            {
                if (Math.Abs(shortMA.Data[i]) > Double.Epsilon && Math.Abs(longMA.Data[i]) > Double.Epsilon)
                {
                    vol_osc.Data[i] = shortMA.Data[i] - longMA.Data[i];
                }
            }

            if (pointsOrPercent != 2)
            {
                return vol_osc;
            }

            var hundred = new Vector<double>(100d);
            // The percent pass reads vol_osc back, so it must follow the points pass. Its start
            // index comes from a separate ComputeExtremum call.
            i = MathHelpers.ComputeExtremum(longTerm, shortTerm, 771, 831);
            for (; i < size - vectorSize; i += vectorSize)
            {
                var osc = new Vector<double>(vol_osc.Data, i);
                var lng = new Vector<double>(longMA.Data, i);
                var percent = Vector.ConditionalSelect(Vector.GreaterThan(Vector.Abs(lng), small), osc / lng * hundred, Vector<double>.Zero);
                percent.CopyTo(vol_osc.Data, i);
            }

            for (; i < size; i++)
            {
                if (Math.Abs(longMA.Data[i]) > Double.Epsilon)
                {
                    vol_osc.Data[i] = vol_osc.Data[i] / longMA.Data[i] * 100d;
                }
            }

            return vol_osc;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField VolumeOscillator(TaSdkField volume, int shortTerm, int longTerm, int maType, int pointsOrPercent)
        {
            return VolumeOscillator(volume, shortTerm, longTerm, maType, pointsOrPercent, string.Empty);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField ChaikinVolatility(TaSdkField high, TaSdkField low, int periods, int roc, int maType, string name)
        {
            if (StrategyHelpers.HasVectorAcceleration(746, 656))
            {
                return ComputeChaikinVolatility(high, low, periods, roc, maType, name);
            }
            else
            {
                return ComputeChaikinVolatility2(high, low, periods, roc, maType, name);
            }
        }

        /// <summary>
        /// Chaikin volatility takes a moving average of the high-low spread, then its percent
        /// change over roc bars. Example: an average of 50 roc bars ago and 60 now gives
        /// (60-50)/50*100 = 20.
        /// </summary>
        private static TaSdkField ComputeChaikinVolatility2(TaSdkField high, TaSdkField low, int periods, int roc, int maType, string name)
        {
            int size = TechnicalAnalysis.GetSize(high);
            TaSdkField@out = new TaSdkField(size, name);

            if (!TryCompareBars(periods, 1, size, true))
            {
                return @out;
            }

            // The spread series holds one value per bar and is the input to GetMAByType.
            TaSdkField hl = new TaSdkField(size);

            Tasks.Parallel.For(0, size, i =>
            {
                hl.Data[i] = high.Data[i] - low.Data[i];
            });

            TaSdkField ma = TechnicalAnalysis.GetMAByType(hl, periods, maType);

            // Bars before roc have no earlier average and keep their created value. An earlier
            // average that is not positive gives 0 instead of a division.
            Tasks.Parallel.For(roc, size, i =>
            {
                @out.Data[i] = ma.Data[i - roc] > 0 ? (ma.Data[i] - ma.Data[i - roc]) / ma.Data[i - roc] * 100 : 0;
            });

            return @out;
        }
    }
}
