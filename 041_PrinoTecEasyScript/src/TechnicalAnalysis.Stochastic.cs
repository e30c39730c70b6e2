using System;
using System.Collections.Concurrent;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace PrinoTec.EasyScript
{
    /// <summary>
    /// Provides SIMD-accelerated indicator methods.
    /// </summary>
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// Describes the Chaikin Volatility indicator operation and initializes a new TaSdkField instance using the specified parameters.
        /// </summary>
        /// <param name="high">A TaSdkField containing high prices for each time period.</param>
        /// <param name="low">A TaSdkField containing low prices for each time period.</param>
        /// <param name="periods">The number of time periods to include in the underlying calculation of HighMinusLow.</param>
        /// <param name="roc">The rate-of-change period to use in the underlying calculation.</param>
        /// <param name="maType">The moving average type (see MATypes constants) to apply to HighMinusLow.</param>
        /// <returns>A TaSdkField instance containing calculated values for the Chaikin Volatility indicator.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField ChaikinVolatility(TaSdkField high, TaSdkField low, int periods, int roc, int maType)
        {
            // Delegates with an empty name, so the returned field carries no caller-supplied name.
            return ChaikinVolatility(high, low, periods, roc, maType, string.Empty);
        }

        private static TaSdkField ComputeChaikinVolatility(TaSdkField high, TaSdkField low, int periods, int roc, int maType, string name)
        {
            // The output is sized from the high series; low is assumed to be at least as long.
            int size = GetSize(high);
            TaSdkField result = new TaSdkField(size, name);

            // On an invalid period the freshly created field is returned unchanged rather than
            // throwing.
            if (!TryCompareBars(periods, 1, size, true))
            {
                return result;
            }

            // The change is measured on the smoothed high-low range, not on the raw range.
            TaSdkField HML = GetMAByType(HighMinusLow(high, low), periods, maType);

            // Vectorized CV calculation
            int i = periods + roc;
            int vectorSize = Vector<double>.Count;
            Vector<double> epsilon = new Vector<double>(double.Epsilon);
            Vector<double> minusHundred = new Vector<double>(-100.0);

            // Only whole vectors are processed while i < size - vectorSize, so every load of
            // vectorSize elements stays inside the array. The remaining bars go to the scalar
            // loop. Example: size 20, 4 lanes, start 5 gives blocks at 5, 9 and 13, and the scalar
            // loop covers 17 to 19.
            for (; i < size - vectorSize; i += vectorSize)
            {
                Vector<double> hmlLag = new Vector<double>(HML.Data, i - roc);
                Vector<double> hmlCurrent = new Vector<double>(HML.Data, i);

                Vector<double> diff = hmlLag - hmlCurrent;
                // Double comparisons produce a Vector<long> mask with all bits set in true lanes,
                // which is what ConditionalSelect expects.
                Vector<long> condHmlLag = Vector.GreaterThan(Vector.Abs(hmlLag), epsilon);
                Vector<long> condHml = Vector.GreaterThan(Vector.Abs(hmlCurrent), epsilon);

                // The division runs in every lane. Lanes with a near-zero lag value discard their
                // infinity or NaN and take zero instead.
                Vector<double> cvVector = Vector.ConditionalSelect(condHmlLag, (diff / hmlLag) * minusHundred, Vector<double>.Zero);
                // A lane is kept only when both the lag and the current value are non-zero,
                // matching the scalar condition.
                Vector<double> resultVector = Vector.ConditionalSelect(condHml, cvVector, Vector<double>.Zero);

                resultVector.CopyTo(result.Data, i);
            }

            for (; i < size; i++)
            {
                double previous = HML.Data[i - roc];
                double current = HML.Data[i];
                if (Math.Abs(previous) > double.Epsilon && Math.Abs(current) > double.Epsilon)
                {
                    // (previous - current) / previous * -100 equals the percent change from
                    // previous. Example: previous 2, current 3 gives 50.
                    result.Data[i] = (previous - current) / previous * -100;
                }
            }

            return result;
        }

        /// <summary>
        /// Describe the Stochastic Slow operation and initializes a new TaSdkField instances with the specified parameters.
        /// </summary>
        /// <param name="high">A TaSdkField containing high price values for each time period.</param>
        /// <param name="low">A TaSdkField containing low price values for each time period.</param>
        /// <param name="close">A TaSdkField containing close price values for each time period.</param>
        /// <param name="kPeriods">The number of time periods to include in the underlying calculation of HighestHigh and LowestLow.</param>
        /// <param name="kSlowingPeriods">The number of time periods to use for the TaSdkField containing the kSlowing values. </param>
        /// <param name="dPeriods">The number of time periods to use for the TaSdkField containing the D values. </param>
        /// <param name="maType">The moving average type (see MATypes constants) to use to calculate kSlowing and D period values.</param>
        /// <returns>A dictionary holding the K and D fields, keyed by their names.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ConcurrentDictionary<string, TaSdkField> StochasticOscillator(TaSdkField high, TaSdkField low,
            TaSdkField close, int kPeriods, int kSlowingPeriods, int dPeriods, int maType)
        {
            // This chooses between the vectorized path and the parallel per-bar path. Both return
            // the same "k" and "d" keys.
            if (Engine.StrategyHelpers.HasVectorAcceleration(302, 340))
            {
                return ComputeStochasticWithSignal(high, low, close, kPeriods, kSlowingPeriods, dPeriods, maType);
            }

            return ComputeStochasticRaw(high, low, close, kPeriods, kSlowingPeriods, dPeriods, maType);
        }

        private static ConcurrentDictionary<string, TaSdkField> ComputeStochasticWithSignal(TaSdkField high, TaSdkField low,
            TaSdkField close, int kPeriods, int kSlowingPeriods, int dPeriods, int maType)
        {
            int length = GetSize(high);
            TaSdkField k, d, hhv, llv;

            // nameof gives the field names "k" and "d", which are also the dictionary keys.
            k = new TaSdkField(length, nameof(k));
            d = new TaSdkField(length, nameof(d));

            ConcurrentDictionary<string, TaSdkField> results = new ConcurrentDictionary<string, TaSdkField>();

            // Both keys are registered before validation, so an early return still yields a
            // complete dictionary.
            results.AddOrUpdate(k.Name, k, (key, oldValue) => k);
            results.AddOrUpdate(d.Name, d, (key, oldValue) => d);

            if (!TryCompareBars(kPeriods, 1, length, true)
                || !TryCompareBars(kSlowingPeriods, 1, length, true)
                || !TryCompareBars(dPeriods, 1, length, true))
            {
                return results;
            }

            hhv = Highest(high, kPeriods);
            llv = Lowest(low, kPeriods);

            // Optimized Stochastic Fast K calculation
            int vectorSize = Vector<double>.Count;
            Vector<double> hundred = new Vector<double>(100.0);
            Vector<double> epsilon = new Vector<double>(double.Epsilon);

            // %K is written only from kPeriods + 1 onward. Earlier bars keep the values the field
            // was created with.
            int i = kPeriods + 1;

            // The loop bound works as in the Chaikin loop: full vectors only, with the tail
            // handled one bar at a time.
            for (; i < length - vectorSize; i += vectorSize)
            {
                // Load vectors
                Vector<double> closeVec = new Vector<double>(close.Data, i);
                Vector<double> hhvVec = new Vector<double>(hhv.Data, i);
                Vector<double> llvVec = new Vector<double>(llv.Data, i);

                // Calculate denominator and check for near-zero values
                Vector<double> denominator = hhvVec - llvVec;
                // A lane whose high-low range is not above epsilon gets zero, which avoids
                // dividing by a flat range.
                Vector<long> isValid = Vector.GreaterThan(denominator, epsilon);

                // Calculate (close - llv) / (hhv - llv) * 100, with safe division
                Vector<double> kValues = Vector.ConditionalSelect(
                    isValid,
                    ((closeVec - llvVec) / denominator) * hundred,
                    Vector<double>.Zero
                );

                kValues.CopyTo(k.Data, i);
            }

            // Handle remaining elements
            for (; i < length; i++)
            {
                double denom = hhv.Data[i] - llv.Data[i];
                if (Math.Abs(denom) > double.Epsilon)
                {
                    // Example: close 15, lowest 10, highest 20 gives 50, meaning close sits midway
                    // in the range.
                    k.Data[i] = ((close.Data[i] - llv.Data[i]) / denom) * 100;
                }
            }

            if (kSlowingPeriods > 1)
            {
                // K is replaced by its moving average.
                k = GetMAByType(k, kSlowingPeriods, maType, nameof(k));
            }

            // D is always averaged from K after any slowing.
            d = GetMAByType(k, dPeriods, maType, nameof(d));

            // These are re-registered because k and d may now refer to new fields that replace the
            // ones stored earlier.
            results.AddOrUpdate(k.Name, k, (key, oldValue) => k);
            results.AddOrUpdate(d.Name, d, (key, oldValue) => d);

            return results;
        }

        private static ConcurrentDictionary<string, TaSdkField> ComputeStochasticRaw(TaSdkField high, TaSdkField low,
            TaSdkField close, int kPeriods, int kSlowingPeriods, int dPeriods, int maType)
        {
            StochasticOscillator2 state = new StochasticOscillator2();
            state.CloseSeries = close;

            int length = GetSize(high);

            state.PercentK = new TaSdkField(length, "k");
            state.PercentD = new TaSdkField(length, "d");

            ConcurrentDictionary<string, TaSdkField> results = new ConcurrentDictionary<string, TaSdkField>();

            results.AddOrUpdate(state.PercentK.Name, state.PercentK, (key, oldValue) => state.PercentK);
            results.AddOrUpdate(state.PercentD.Name, state.PercentD, (key, oldValue) => state.PercentD);

            if (!TryCompareBars(kPeriods, 1, length, true)
                || !TryCompareBars(kSlowingPeriods, 1, length, true)
                || !TryCompareBars(dPeriods, 1, length, true))
            {
                return results;
            }

            state.HighSeries = Highest(high, kPeriods);
            state.LowSeries = Lowest(low, kPeriods);

            // Indices run from kPeriods + 1 up to length, with the upper bound exclusive.
            Parallel.For(kPeriods + 1, length, state.Calculate);

            if (kSlowingPeriods > 1)
            {
                // The smoothed K keeps the name "k", so the dictionary entry below replaces the
                // unsmoothed K.
                state.PercentK = GetMAByType(state.PercentK, kSlowingPeriods, maType, "k");
            }

            // D is always computed here, from K after any slowing.
            state.PercentD = GetMAByType(state.PercentK, dPeriods, maType, "d");

            results.AddOrUpdate(state.PercentK.Name, state.PercentK, (key, oldValue) => state.PercentK);
            results.AddOrUpdate(state.PercentD.Name, state.PercentD, (key, oldValue) => state.PercentD);

            return results;
        }

        /// <summary>
        /// Describes the Price Oscillator operation and initializes a new TaSdkField instances with the specified parameters.
        /// </summary>
        /// <param name="source">An TaSdkField containing numerical values for each time period.</param>
        /// <param name="shortTerm">The number of time periods to include in the shortTerm MA calculations.</param>
        /// <param name="longTerm">The number of time periods to include in the longTerm MA calculations.</param>
        /// <param name="maType">The moving average (MA) type (see MATypes constants) to use in the calculation.</param>
        /// <returns>A TaSdkField containing calculated Price Oscillator values.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField PriceOscillator(TaSdkField source, int shortTerm, int longTerm, int maType)
        {
            // Delegates with an empty name for the result.
            return PriceOscillator(source, shortTerm, longTerm, maType, string.Empty);
        }

        /// <summary>
        /// Describes the Price Oscillator operation and initializes a new TaSdkField instances with the specified parameters.
        /// </summary>
        /// <param name="source">An TaSdkField containing numerical values for each time period.</param>
        /// <param name="shortTerm">The number of time periods to include in the shortTerm MA calculations.</param>
        /// <param name="longTerm">The number of time periods to include in the longTerm MA calculations.</param>
        /// <param name="maType">The moving average (MA) type (see MATypes constants) to use in the calculation.</param>
        /// <param name="name">The name of the resulting TaSdkField.</param>
        /// <returns>A TaSdkField containing calculated Price Oscillator values.</returns>
        public static TaSdkField PriceOscillator(TaSdkField source, int shortTerm, int longTerm, int maType, string name)
        {
            RelativeDeviation deviation = new RelativeDeviation();
            int length = source.DataLength;
            TaSdkField priceOscillator = new TaSdkField(length, name);
            // The result field is shared with the deviation state, so the parallel path writes
            // straight into the returned field.
            deviation.Result = priceOscillator;

            // Swapping ensures shortTerm is never the larger period. Equal periods are left as
            // they are.
            if (longTerm <= shortTerm)
            {
                int temp = shortTerm;
                shortTerm = longTerm;
                longTerm = temp;
            }

            // On an invalid period the freshly created field is returned unchanged.
            if (!TryCompareBars(shortTerm, 1, length, true) || !TryCompareBars(longTerm, 1, length, true))
            {
                return priceOscillator;
            }

            deviation.Compared = GetMAByType(source, shortTerm, maType);
            deviation.Base = GetMAByType(source, longTerm, maType);

            // Without vector support, each bar from longTerm onward is computed in parallel.
            if (!Engine.StrategyHelpers.HasVectorAcceleration(85, 47))
            {
                Parallel.For(longTerm, length, deviation.Calculate);
                return priceOscillator;
            }

            // Vectorize Price Oscillator calculation
            int vectorSize = Vector<double>.Count;
            Vector<double> epsVec = new Vector<double>(double.Epsilon);
            Vector<double> hundred = new Vector<double>(100.0);

            // Bars before longTerm are not written, because the long average has no full window
            // there.
            int j = longTerm;

            // Same full-vector bound as the other loops, which keeps each load inside the array.
            for (; j < length - vectorSize; j += vectorSize)
            {
                // Load vectors of MA values
                Vector<double> maLongValues = new Vector<double>(deviation.Base.Data, j);
                Vector<double> maShortValues = new Vector<double>(deviation.Compared.Data, j);

                // Vectorized calculation: (MAshort - MAlong) / MAlong * 100
                Vector<double> resultVector = Vector.ConditionalSelect(
                    Vector.GreaterThan(Vector.Abs(maLongValues), epsVec),
                    ((maShortValues - maLongValues) / maLongValues) * hundred,
                    Vector<double>.Zero
                );

                // Store results
                resultVector.CopyTo(priceOscillator.Data, j);
            }

            for (; j < length; j++)
            {
                double maLong = deviation.Base.Data[j];
                if (Math.Abs(maLong) > double.Epsilon)
                {
                    // Example: short MA 105 and long MA 100 give 5, meaning the short average sits
                    // 5 percent above the long one.
                    priceOscillator.Data[j] = (deviation.Compared.Data[j] - maLong) / maLong * 100;
                }
            }

            return priceOscillator;
        }
    }
}
