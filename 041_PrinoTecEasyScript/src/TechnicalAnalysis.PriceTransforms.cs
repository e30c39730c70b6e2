/*
 * Derives per-bar price transforms (median, typical, weighted close), a rate of change, one
 * correlation-style score and a range maximum and minimum from TaSdkField series. Most public
 * entry points ask StrategyHelpers.HasVectorAcceleration which path to take, then hand off to
 * either a Vector<double> loop or a Parallel.For loop built on the same formula; the overloads
 * without a name pass an empty one. The vector loops work in blocks of Vector<double>.Count values
 * and leave the final block and any remainder to a scalar tail loop. Each transform allocates a
 * new result sized from one input and writes it by index, so the other inputs must be at least
 * that long.
 */
namespace PrinoTec.EasyScript
{
    using System;
    using System.Numerics;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using Engine;
    using Vector = System.Numerics.Vector;

    /// <summary>
    /// High-Performance Technical Analysis SDK
    /// Optimized with SIMD and minimal overhead
    /// </summary>
    public static partial class TechnicalAnalysis
    {
        #region Price Transform

        /// <summary>
        /// Median Price
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField MedianPrice(TaSdkField high, TaSdkField low)
        {
            return MedianPrice(high, low, string.Empty);
        }

        /// <summary>
        /// Median Price - SIMD optimized
        /// </summary>
        private static TaSdkField MedianPrice2(TaSdkField a, TaSdkField b, string n)
        {
            // The result length comes from the first series only, so b must hold at least as many
            // values or the reads run past its end.
            int length = GetSize(a);
            var result = new TaSdkField(length, n);

            int vectorSize = System.Numerics.Vector<double>.Count;
            var vHalf = new System.Numerics.Vector<double>(0.5);

            int i = 0;
            // The strict less-than hands the last full block to the scalar loop: with Count 4 and
            // length 8 the vector loop covers 0 to 3 and the tail covers 4 to 7; with length 10
            // the vector loop covers 0 to 7 and the tail covers 8 and 9.
            while (i < length - vectorSize)
            {
                var vHigh = new System.Numerics.Vector<double>(a.Data, i);
                var vLow = new System.Numerics.Vector<double>(b.Data, i);
                // Multiplying the sum by 0.5 gives the midpoint, so high 10 and low 8 give 9.
                var vMedian = (vHigh + vLow) * vHalf;
                vMedian.CopyTo(result.Data, i);
                i += vectorSize;
            }

            // Handle remaining elements
            while (i < length)
            {
                result.Data[i] = (a.Data[i] + b.Data[i]) * 0.5;
                i++;
            }

            return result;
        }

        /// <summary>
        /// Typical Price - SIMD or parallel optimized
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField TypicalPrice(TaSdkField high, TaSdkField low, TaSdkField close, string name)
        {
            // The two numbers are passed through as given; a true answer selects the vector path
            // and a false one the Parallel.For path, both averaging the three inputs.
            if (StrategyHelpers.HasVectorAcceleration(520, 626))
            {
                return TypicalPriceSimd(high, low, close, name);
            }

            return TypicalPriceParallel(high, low, close, name);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField TypicalPrice(TaSdkField high, TaSdkField low, TaSdkField close)
        {
            return TypicalPrice(high, low, close, string.Empty);
        }

        /// <summary>
        /// Typical Price - Parallel optimized
        /// </summary>
        private static TaSdkField TypicalPriceParallel(TaSdkField a, TaSdkField b, TaSdkField c, string n)
        {
            // Length is taken from close, so high and low must be at least that long.
            int length = GetSize(c);
            var result = new TaSdkField(length, n);

            const double oneThirdd = 1.0 / 3.0;

            var data = result.Data;
            var dataa = a.Data;
            var datab = b.Data;
            var datac = c.Data;

            // Each iteration writes only its own index, so no locking is needed; for example 12, 9
            // and 12 give 33 * (1/3) = 11.
            Parallel.For(0, length, i =>
            {
                data[i] = (dataa[i] + datab[i] + datac[i]) * oneThirdd;
            });

            return result;
        }

        /// <summary>
        /// Typical Price - SIMD optimized
        /// </summary>
        private static TaSdkField TypicalPriceSimd(TaSdkField a, TaSdkField b, TaSdkField c, string n)
        {
            int length = GetSize(c);
            var result = new TaSdkField(length, n);

            int vectorSize = System.Numerics.Vector<double>.Count;
            int i = 0;
            // The reciprocal is built once so each block costs a multiply rather than a divide.
            var vThird = new System.Numerics.Vector<double>(1.0 / 3.0);

            while (i < length - vectorSize)
            {
                var vHigh = new System.Numerics.Vector<double>(a.Data, i);
                var vLow = new System.Numerics.Vector<double>(b.Data, i);
                var vClose = new System.Numerics.Vector<double>(c.Data, i);

                var vTypical = (vHigh + vLow + vClose) * vThird;
                vTypical.CopyTo(result.Data, i);
                i += vectorSize;
            }

            while (i < length)
            {
                // The tail divides by 3.0 while the vector lanes multiply by the stored third, so
                // the two roundings need not agree in the last bit.
                result.Data[i] = (a.Data[i] + b.Data[i] + c.Data[i]) / 3.0;
                i++;
            }

            return result;
        }

        /// <summary>
        /// Weighted Close Price - SIMD or parallel optimized
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField WeightedClose(TaSdkField high, TaSdkField low, TaSdkField close, string name)
        {
            // The numbers are passed through as given; the check only decides between the vector
            // and the Parallel.For version of the same weighting.
            if (StrategyHelpers.HasVectorAcceleration(907, 1009))
            {
                return WeightedCloseSimd(high, low, close, name);
            }

            return WeightedCloseParallel(high, low, close, name);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField WeightedClose(TaSdkField high, TaSdkField low, TaSdkField close)
        {
            return WeightedClose(high, low, close, string.Empty);
        }

        /// <summary>
        /// Weighted Close Price - Parallel optimized
        /// </summary>
        private static TaSdkField WeightedCloseParallel(TaSdkField a, TaSdkField b, TaSdkField c, string n)
        {
            int length = GetSize(c);
            var result = new TaSdkField(length, n);

            Parallel.For(0, length, i =>
            {
                // Close counts twice and the total is quartered: high 12, low 8, close 10 give (12
                // + 8 + 20) * 0.25 = 10. Each iteration touches a distinct index, so no lock is
                // needed.
                result.Data[i] = (a.Data[i] + b.Data[i] + c.Data[i] * 2.0) * 0.25;
            });

            return result;
        }

        /// <summary>
        /// Weighted Close Price - SIMD optimized
        /// </summary>
        private static TaSdkField WeightedCloseSimd(TaSdkField a, TaSdkField b, TaSdkField c, string n)
        {
            int length = GetSize(c);
            var result = new TaSdkField(length, n);

            int vectorSize = System.Numerics.Vector<double>.Count;
            var vQuarter = new System.Numerics.Vector<double>(0.25);

            int i = 0;
            while (i < length - vectorSize)
            {
                var vHigh = new System.Numerics.Vector<double>(a.Data, i);
                var vLow = new System.Numerics.Vector<double>(b.Data, i);
                var vClose = new System.Numerics.Vector<double>(c.Data, i);

                // Adding vClose twice gives the doubled close weight that the scalar tail writes
                // as c * 2.0.
                var vWeighted = (vHigh + vLow + vClose + vClose) * vQuarter;
                vWeighted.CopyTo(result.Data, i);
                i += vectorSize;
            }

            while (i < length)
            {
                result.Data[i] = (a.Data[i] + b.Data[i] + c.Data[i] * 2.0) * 0.25;
                i++;
            }

            return result;
        }

        #endregion

        #region Momentum Indicators

        /// <summary>
        /// Price Rate of Change - Optimized Rate of Change calculation
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField PriceROC(TaSdkField source, int periods, string name)
        {
            // The check only picks between the vector and Parallel.For versions; both compare each
            // bar with the one period bars earlier.
            if (StrategyHelpers.HasVectorAcceleration(494, 404))
            {
                return PriceROCSimd(source, periods, name);
            }

            return PriceROCParallel(source, periods, name);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField PriceROC(TaSdkField source, int periods)
        {
            return PriceROC(source, periods, string.Empty);
        }

        private static TaSdkField PriceROCParallel(TaSdkField src, int period, string n)
        {
            var length = src.DataLength;
            var result = new TaSdkField(length, n);

            // When TryCompareBars rejects the period against the length, the field comes back with
            // nothing written; otherwise only indices from period onward are filled, since earlier
            // bars have no value period bars back.
            if (TryCompareBars(period, 1.0, length, true))
            {
                Parallel.For(period, length, i =>
                {
                    var previousValue = src.Data[i - period];
                    // A zero earlier value yields 0 instead of a division; for example 50 followed
                    // period bars later by 55 gives (55 - 50) / 50 * 100 = 10.
                    result.Data[i] = previousValue != 0.0
                        ? (src.Data[i] - previousValue) / previousValue * 100.0
                        : 0.0;
                });
            }

            return result;
        }

        private static TaSdkField PriceROCSimd(TaSdkField src, int period, string n)
        {
            var length = src.DataLength;
            var result = new TaSdkField(length, n);

            // Same guard as the parallel version: a rejected period returns the field before any
            // loop runs.
            if (!TryCompareBars(period, 1.0, length, true)) return result;

            int vectorSize = System.Numerics.Vector<double>.Count;
            int i = period;
            var vHundred = new System.Numerics.Vector<double>(100.0);
            // double.Epsilon is the smallest positive double, so the mask below rejects only zero
            // and the tiniest subnormal magnitudes.
            var vEpsilon = new System.Numerics.Vector<double>(double.Epsilon);

            // The loop starts at period, so the i - period load is never negative; the strict
            // bound again leaves the last full block to the tail.
            while (i < length - vectorSize)
            {
                var vCurrent = new System.Numerics.Vector<double>(src.Data, i);
                var vPrevious = new System.Numerics.Vector<double>(src.Data, i - period);
                // The division runs on every lane, zero divisors included, and ConditionalSelect
                // then keeps the quotient only where the mask is set and puts 0 elsewhere, so
                // infinities or NaN from those lanes never reach the result.
                var vRoc = Vector.ConditionalSelect(
                    Vector.GreaterThan(Vector.Abs(vPrevious), vEpsilon),
                    (vCurrent - vPrevious) / vPrevious * vHundred,
                    System.Numerics.Vector<double>.Zero);
                vRoc.CopyTo(result.Data, i);
                i += vectorSize;
            }

            while (i < length)
            {
                var previousValue = src.Data[i - period];
                // Unlike the vector loop, a failed check here writes nothing, leaving the slot as
                // the constructor set it.
                if (SerializationSupport.EvaluateMathOp(previousValue, 730, 'ʾ') > double.Epsilon)
                {
                    result.Data[i] = (src.Data[i] - previousValue) / previousValue * 100.0;
                }
                i++;
            }

            return result;
        }

        /// <summary>
        /// Volume Rate of Change
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField VolumeROC(TaSdkField volume, int periods, string name)
        {
            // Same implementation as PriceROC, just different naming convention
            return PriceROC(volume, periods, name);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField VolumeROC(TaSdkField volume, int periods)
        {
            return VolumeROC(volume, periods, string.Empty);
        }

        #endregion

        #region Statistical Indicators

        /// <summary>
        /// Correlation Analysis - SIMD or parallel optimized
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double CorrelationAnalysis(TaSdkField source1, TaSdkField source2)
        {
            // The check only picks between the vector and Parallel.For versions of the same
            // difference-product sum.
            if (StrategyHelpers.HasVectorAcceleration(319, 325))
            {
                return CorrelationAnalysisSimd(source1, source2);
            }

            return CorrelationAnalysisParallel(source1, source2);
        }

        private static double CorrelationAnalysisParallel(TaSdkField src1, TaSdkField src2)
        {
            double sum = 0;
            var length = src1.DataLength;

            // Below three bars the divisor length - 2 would be zero or negative; that case and
            // mismatched lengths both return 0, so 0 is both a possible score and the rejection
            // value.
            if (length < 3) return 0;
            if (length != src2.DataLength) return 0;

            // Every iteration adds to the one shared sum, so the additions are taken under a lock.
            var sumLock = new object();
            // Starting at 1 lets each term use the previous bar; each term multiplies the absolute
            // step of one series by that of the other.
            Parallel.For(1, length, i =>
            {
                var src1Diff = Math.Abs(src1.Data[i] - src1.Data[i - 1]);
                var src2Diff = Math.Abs(src2.Data[i] - src2.Data[i - 1]);
                lock (sumLock) { sum += src1Diff * src2Diff; }
            });

            // The sum holds length - 1 products but is divided by length - 2; with length 3, steps
            // of 1 and 2 in the first series and 1 and 1 in the second give sum 3, divided by 1,
            // so the result is 1 - 3 = -2.
            sum /= length - 2;
            return 1.0 - sum;
        }

        private static double CorrelationAnalysisSimd(TaSdkField src1, TaSdkField src2)
        {
            double sum = 0;
            var length = src1.DataLength;

            if (length < 3) return 0;
            if (length != src2.DataLength) return 0;

            int vecSize = System.Numerics.Vector<double>.Count;

            // One scratch buffer is reused by every block so the lane products can be added into
            // the scalar sum.
            double[] arr = new double[vecSize];
            int i = 1;

            // Loads at i and i - 1 form the per-bar steps, and starting i at 1 keeps i - 1 in
            // range.
            while (i < length - vecSize)
            {
                var v1a = new System.Numerics.Vector<double>(src1.Data, i);
                var v2a = new System.Numerics.Vector<double>(src2.Data, i);
                var v1b = new System.Numerics.Vector<double>(src1.Data, i-1);
                var v2b = new System.Numerics.Vector<double>(src2.Data, i-1);
                var v1 = Vector.Abs(v1a- v1b );
                var v2 = Vector.Abs(v2a- v2b );
                var dp = v1 * v2;
                dp.CopyTo(arr,0);
                for (int j = 0; j < vecSize; j++) { sum += arr[j]; }
                i += vecSize;
            }

            for (; i < length; i++)
            {
                sum += SerializationSupport.EvaluateMathOp( src1.Data[i] - src1.Data[i-1], 621, 'ȉ' )
                     * SerializationSupport.EvaluateMathOp( src2.Data[i] - src2.Data[i - 1], 370, 'Ė' );
            }

            // Same divisor as the parallel version, so both paths scale the sum alike.
            sum /= length-2;
            return 1.0 - sum;
        }

        /// <summary>
        /// Maximum and Minimum values
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void MaxMinValue(TaSdkField source, int start_period, int end_period,
            ref double max_value, ref double min_value)
        {
            // Both branches receive the same arguments in the same order and report back only
            // through the ref parameters.
            if (StrategyHelpers.HasVectorAcceleration(690, 712))
            {
                FindMinMax(source, start_period, end_period, ref max_value, ref min_value);
                return;
            }

            FindMaxMin(source, start_period, end_period, ref max_value, ref min_value);
        }

        private static void FindMaxMin(TaSdkField src, int startP, int endP, ref double maxVal, ref double minVal)
        {
            // An inverted range, or an endP beyond the last index, returns at once and leaves
            // max_value and min_value as the caller passed them.
            if (startP > endP) return;
            if (src.DataLength < endP + 1) return;

            // Both results start from the value at startP, and the loop then folds every element
            // of the range into them through the two helpers.
            maxVal = src.Data[startP];
            minVal = maxVal;

            var index = startP;
            // The loop runs through endP inclusive. For
            // example, a range of 2 to 5 reads indices 2, 3, 4 and 5.
            while (index <= endP)
            {
                double d = src.Data[index];
                maxVal = SerializationSupport.ComputeMaximum(maxVal, d, 730, 754);
                minVal = Constants.SelectMinOrPower(minVal, d, 279, 294);
                index++;
            }
        }

        #endregion
    } // class TechnicalAnalysis
}
