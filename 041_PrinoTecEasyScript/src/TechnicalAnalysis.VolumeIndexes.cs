using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace PrinoTec.EasyScript
{
    /// <summary>
    /// Provides a collection of technical analysis indicators, volatility measurements, and trend analysis methods for financial market data.
    /// This static class implements common TA-SDK functions including comparative RSI, on-balance volume, price-volume trend, volume indexes, mass index and historical volatility.
    /// All calculations require field objects (TaSdkField) as input.
    /// Non-numeric points are represented by the NULL_VALUE constant.
    /// </summary>
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// Represents a null value constant used in calculations to indicate missing or undefined data points.
        /// This constant is commonly used to mark non-numeric values in datasets or series calculations.
        /// </summary>

        /// <summary>
        /// Calculates the Comparative Relative Strength Index (CRSI) for two fields with a custom name.
        /// </summary>
        /// <param name="source1">The primary source field for CRSI calculation.</param>
        /// <param name="source2">The secondary source field for CRSI calculation.</param>
        /// <param name="name">The custom name for the resulting CRSI field.</param>
        /// <returns>A new TaSdkField containing the comparative RSI values, or an empty field if the lengths differ.</returns>
        /// <remarks>
        /// Both sources are converted to a 14-period RelativeStrengthIndex and the first is divided by the second.
        /// </remarks>
        #region CRSI
        public static TaSdkField ComparativeRelativeStrengthIndex(
          TaSdkField source1,
          TaSdkField source2,
          string name)
        {
            // Both inputs always use a fixed 14-bar RSI, whatever their own lengths.
            TaSdkField rsi1 = RelativeStrengthIndex(source1, 14);
            TaSdkField rsi2 = RelativeStrengthIndex(source2, 14);
            int length = rsi1.DataLength;
            TaSdkField taSdkField4 = new TaSdkField(length);
            // When the two RSI series differ in length, the unfilled field is returned without the
            // requested name, because the name is only set on the divided result.
            if (rsi2.DataLength != length)
                return taSdkField4;
            taSdkField4 = Divide(rsi1, rsi2, 14);
            taSdkField4.Name = name;
            for (int index = 0; index < length; ++index)
            {
                if (SerializationSupport.EvaluateMathOp(rsi1.Data[index] - 1.0, 107, '\u000F') < double.Epsilon)
                    taSdkField4.Data[index] = NULL_VALUE;
            }
            return taSdkField4;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        #region RSIM
        public static TaSdkField ComparativeRelativeStrengthIndex(
          TaSdkField source1,
          TaSdkField source2)
        {
            // Same calculation as the named overload, with an empty name.
            return TechnicalAnalysis.ComparativeRelativeStrengthIndex(source1, source2, string.Empty);
        }
        #endregion RSIM
        #endregion CRSI

        #region PVT
        /// <summary>
        /// Calculates the Price Volume Trend (PVT) for a given source and volume field.
        /// </summary>
        /// <param name="source">The source field representing the price data.</param>
        /// <param name="volume">The volume field corresponding to the price data.</param>
        /// <param name="name">The name of the resulting PVT field.</param>
        /// <returns>
        /// A <see cref="TaSdkField"/> containing the calculated Price Volume Trend values.
        /// The result field will have the specified name and the same length as the input fields.
        /// </returns>
        /// <remarks>
        /// The Price Volume Trend is calculated as:
        /// PVT[i] = ((Price[i] - Price[i-1]) / Price[i-1] * Volume[i]) + PVT[i-1]
        /// where PVT[0] = 0. If the fields differ in size, the empty result field is returned.
        /// </remarks>
        public static TaSdkField PriceVolumeTrend(
            TaSdkField source,
            TaSdkField volume,
            string name)
        {
            int length = source.DataLength;
            TaSdkField fieldInt = new TaSdkField(length, name);
            // Price and volume must have the same size. Otherwise the named field is returned
            // unfilled.
            if (MathHelpers.size<double>(source.Data) != MathHelpers.size<double>(volume.Data))
                return fieldInt;
            for (int index = 1; index < length; ++index)
            {
                // This is a running total, so each value depends on all earlier bars. PVT[0] stays
                // at the initial value of the new field. Previous prices must be nonzero for the
                // ratio to be finite. Example: price 100 → 110 with volume 500 adds 0.1 × 500 = 50
                // to the previous total.
                fieldInt.Data[index] = (source.Data[index] - source.Data[index - 1]) / source.Data[index - 1] * volume.Data[index] + fieldInt.Data[index - 1];
            }
            return fieldInt;
        }
        /// <summary>
        /// Calculates the Price and Volume Trend (PVT) indicator for a given source and volume.
        /// </summary>
        /// <param name="source">The source data field containing price information.</param>
        /// <param name="volume">The volume data field corresponding to the price information.</param>
        /// <returns>
        /// A TaSdkField containing the calculated Price and Volume Trend values.
        /// The result field has a default name and length matching the input data.
        /// </returns>
        /// <remarks>
        /// The Price and Volume Trend is a technical analysis indicator that combines price change with volume weighting.
        /// This method uses aggressive inlining for optimal performance and calls the overloaded PriceVolumeTrend method with an empty name.
        /// </remarks>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField PriceVolumeTrend(TaSdkField source, TaSdkField volume)
        {
            // Same calculation as the named overload. The result just carries an empty name.
            return TechnicalAnalysis.PriceVolumeTrend(source, volume, string.Empty);
        }
        #endregion PVT

        #region PVI
        /// <summary>
        /// Calculates the Positive Volume Index (PVI) for a given price and volume data.
        /// </summary>
        /// <param name="source">The source TaSdkField containing price data.</param>
        /// <param name="volume">The TaSdkField containing volume data corresponding to the price data.</param>
        /// <param name="name">The name to be assigned to the resulting PVI TaSdkField.</param>
        /// <returns>A TaSdkField containing the calculated Positive Volume Index values.</returns>
        /// <remarks>
        /// The Positive Volume Index increases when volume is higher than the previous day, 
        /// and remains unchanged when volume is lower or equal. This method performs validation 
        /// to ensure both fields have matching dimensions before calculation.
        /// </remarks>
        public static TaSdkField PositiveVolumeIndex(
            TaSdkField source,
            TaSdkField volume,
            string name)
        {
            int length = source.DataLength;
            TaSdkField result = new TaSdkField(length, name);
            if (MathHelpers.size<double>(source.Data) != MathHelpers.size<double>(volume.Data))
                return result;
            // The index starts at 1.0. Writing index 0 requires at least one bar.
            result.Data[0] = 1.0;
            for (int index = 1; index < length; ++index)
            {
                double previous = result.Data[index - 1];
                // The index moves only when volume rises strictly. Equal volume carries the
                // previous value forward. Example: previous 1.0 and price 100 → 110 on higher
                // volume gives 1.0 + 0.1 × 1.0 = 1.1.
                if (volume.Data[index] > volume.Data[index - 1])
                    result.Data[index] = previous + (source.Data[index] - source.Data[index - 1]) / source.Data[index - 1] * previous;
                else
                    result.Data[index] = previous;
            }
            return result;
        }

        /// <summary>
        /// Calculates the Positive Volume Index (PVI) for a given price and volume data.
        /// </summary>
        /// <param name="source">The source TaSdkField containing price data.</param>
        /// <param name="volume">The TaSdkField containing volume data corresponding to the price data.</param>
        /// <returns>A TaSdkField containing the calculated Positive Volume Index values.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField PositiveVolumeIndex(TaSdkField source, TaSdkField volume)
        {
            return TechnicalAnalysis.PositiveVolumeIndex(source, volume, string.Empty);
        }
        #endregion PVI

        #region NVI
        /// <summary>
        /// Calculates the Negative Volume Index (NVI) for a given price and volume dataset.
        /// </summary>
        /// <param name="source">The source field representing price data.</param>
        /// <param name="volume">The field representing corresponding volume data.</param>
        /// <param name="name">The name to assign to the resulting NVI field.</param>
        /// <returns>A TaSdkField containing the calculated Negative Volume Index values, or an empty field if validation fails.</returns>
        /// <remarks>
        /// The Negative Volume Index increases when volume decreases, with an arbitrary starting value of 1.
        /// This method validates that both source and volume fields have matching dimensions before calculation.
        /// </remarks>
        public static TaSdkField NegativeVolumeIndex(
            TaSdkField source,
            TaSdkField volume,
            string name)
        {
            int length = source.DataLength;
            TaSdkField result = new TaSdkField(length, name);
            if (MathHelpers.size<double>(source.Data) != MathHelpers.size<double>(volume.Data))
                return result;
            // Like the positive index, this one starts at 1.0 and needs at least one bar.
            result.Data[0] = 1.0;
            for (int index = 1; index < length; ++index)
            {
                // This is the mirror of the positive index. It moves only when volume falls
                // strictly, scaling the previous value by the price's relative change.
                if (volume.Data[index] < volume.Data[index - 1])
                    result.Data[index] = result.Data[index - 1] + (source.Data[index] - source.Data[index - 1]) / source.Data[index - 1] * result.Data[index - 1];
                else
                    result.Data[index] = result.Data[index - 1];
            }
            return result;
        }

        /// <summary>
        /// Calculates the Negative Volume Index (NVI) for a given price and volume dataset.
        /// </summary>
        /// <param name="source">The source field representing price data.</param>
        /// <param name="volume">The field representing corresponding volume data.</param>
        /// <returns>A TaSdkField containing the calculated Negative Volume Index values.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField NegativeVolumeIndex(TaSdkField source, TaSdkField volume)
        {
            return TechnicalAnalysis.NegativeVolumeIndex(source, volume, string.Empty);
        }
        #endregion NVI

        #region PERFI
        /// <summary>
        /// Calculates the Performance Index for a given data field.
        /// </summary>
        /// <param name="source">The input data field containing time series values.</param>
        /// <param name="name">The name to be assigned to the resulting data field.</param>
        /// <returns>A TaSdkField containing the calculated performance index values.</returns>
        /// <remarks>
        /// The performance index is calculated using the formula: ((current - previous) / previous) * 100.
        /// Uses SIMD vectors when hardware acceleration is available, otherwise processes the values in parallel.
        /// </remarks>
        public static TaSdkField PerformanceIndex(TaSdkField source, string name)
        {
            PerformanceIndexState state = new PerformanceIndexState();
            state.Input = source;
            int a = state.Input.DataLength;
            // Output has the same length as Input, so the vector CopyTo at index writes Count
            // values that stay in range under the loop bound.
            state.Output = new TaSdkField(a, name);
            if (!Engine.StrategyHelpers.HasVectorAcceleration(802, 856))
            {
                // Without vector support, each index is computed independently through
                // state.Calculate, so the order of the parallel iterations does not matter. The
                // loop starts at 1, so Output[0] keeps the value the new field was created with.
                System.Threading.Tasks.Parallel.For(1, a, new Action<int>(state.Calculate));
                return state.Output;
            }
            // The vector width depends on the hardware, so the split between vector steps and
            // scalar tail changes from machine to machine while the results stay the same.
            int a2 = System.Numerics.Vector<double>.Count;
            System.Numerics.Vector<double> right1 = new System.Numerics.Vector<double>(double.Epsilon);
            System.Numerics.Vector<double> right2 = new System.Numerics.Vector<double>(100.0);
            int index = 1;
            // The bound a - a2 keeps both loads, at index - 1 and at index, inside the array. For
            // example, with a = 10 and Vector<double>.Count = 4, the vector steps run at index 1
            // and 5 and fill 1..8, and the scalar loop then handles index 9.
            for (; index < a - a2; index += a2)
            {
                System.Numerics.Vector<double> left = new System.Numerics.Vector<double>(state.Input.Data, index - 1);
                System.Numerics.Vector<double> vector = new System.Numerics.Vector<double>(state.Input.Data, index);
                // Each lane divides by the value one bar earlier. When that previous value is not
                // above double.Epsilon (zero, negative, or NULL_VALUE), the lane gets 0 instead of
                // a quotient. This keeps the vector path in step with the scalar tail below.
                System.Numerics.Vector<double> change = System.Numerics.Vector.ConditionalSelect(System.Numerics.Vector.GreaterThan(left, right1), (vector - left) / left * right2, System.Numerics.Vector<double>.Zero);
                change.CopyTo(state.Output.Data, index);
            }
            // This scalar tail finishes whatever the vector loop left. It must apply the same
            // epsilon guard and ×100 scale, or the last bars would differ from the rest.
            for (; index < a; ++index)
            {
                double iw = state.Input.Data[index - 1];
                double num = 0.0;
                if (iw > double.Epsilon)
                    num = (state.Input.Data[index] - iw) / iw * 100.0;
                state.Output.Data[index] = num;
            }
            return state.Output;
        }
        /// <summary>
        /// Calculates the Performance Index for a given data field.
        /// </summary>
        /// <param name="source">The input data field containing time series values.</param>
        /// <returns>A TaSdkField containing the calculated Performance Index values as percentages.</returns>
        /// <remarks>
        /// The Performance Index is calculated by comparing each value to the previous period's value, 
        /// resulting in a percentage change. This method uses aggressive inlining for performance optimization.
        /// </remarks>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField PerformanceIndex(TaSdkField source)
        {
            return TechnicalAnalysis.PerformanceIndex(source, string.Empty);
        }
        #endregion Performance Index;

        #region OBV
        /// <summary>
        /// Calculates the On-Balance Volume (OBV) indicator for a given price and volume dataset.
        /// </summary>
        /// <param name="source">The price data field containing sequential price values</param>
        /// <param name="volume">The volume data field containing sequential volume values</param>
        /// <param name="name">The name to assign to the resulting OBV field</param>
        /// <returns>A TaSdkField containing the calculated On-Balance Volume values</returns>
        /// <remarks>
        /// The OBV indicator is calculated by adding volume on up days and subtracting volume on down days.
        /// The source and volume fields must have the same length for accurate calculation.
        /// </remarks>
        public static TaSdkField OnBalanceVolume(
            TaSdkField source,
            TaSdkField volume,
            string name)
        {
            int length = source.DataLength;
            TaSdkField taSdkField2 = new TaSdkField(length, name);
            // The lengths are compared with DataLength here, not the array size helper used by the
            // volume indexes. A mismatch returns the named, unfilled field.
            if (length != volume.DataLength)
                return taSdkField2;
            for (int index = 1; index < length; ++index)
            {
                // A strictly higher close adds that bar's volume, a strictly lower close subtracts
                // it, and an unchanged close carries the total forward. Example: 1000 then a down
                // bar with volume 300 gives 700.
                if (source.Data[index - 1] < source.Data[index])
                    taSdkField2.Data[index] = taSdkField2.Data[index - 1] + volume.Data[index];
                else if (source.Data[index] < source.Data[index - 1])
                    taSdkField2.Data[index] = taSdkField2.Data[index - 1] - volume.Data[index];
                else
                    taSdkField2.Data[index] = taSdkField2.Data[index - 1];
            }
            return taSdkField2;
        }
        /// <summary>
        /// Calculates the On-Balance Volume (OBV) for a given price and volume dataset.
        /// </summary>
        /// <param name="source">The price data field containing closing prices over time.</param>
        /// <param name="volume">The volume data field containing trading volume over time.</param>
        /// <returns>A TaSdkField containing the calculated On-Balance Volume values.</returns>
        /// <remarks>
        /// This method uses aggressive inlining for performance optimization and delegates 
        /// the actual calculation to the overloaded OnBalanceVolume method with an empty name.
        /// </remarks>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField OnBalanceVolume(TaSdkField source, TaSdkField volume)
        {
            return TechnicalAnalysis.OnBalanceVolume(source, volume, string.Empty);
        }
        #endregion OBV

        #region MASSI
        /// <summary>
        /// Calculates the Mass Index indicator for volatility measurement.
        /// </summary>
        /// <param name="high">The high price data as a TaSdkField.</param>
        /// <param name="low">The low price data as a TaSdkField.</param>
        /// <param name="periods">The period length for calculations. Must be between 1 and the data length.</param>
        /// <param name="name">The name assigned to the empty result field returned when validation fails.</param>
        /// <returns>A TaSdkField containing the calculated Mass Index values, or an empty field if validation fails.</returns>
        /// <remarks>
        /// The Mass Index uses a 9-period exponential moving average of the High-Low range and then calculates
        /// the summation of the ratio between the single and the double 9-period EMA over the specified periods.
        /// </remarks>
        public static TaSdkField MassIndex(
            TaSdkField high,
            TaSdkField low,
            int periods,
            string name)
        {
            int length = GetSize(high);
            TaSdkField taSdkField1 = new TaSdkField(length, name);
            // periods is checked against the bar count before any EMA is built. When the check
            // fails, an unfilled field carrying the requested name is returned.
            if (!TryCompareBars(periods, 1.0, length, true))
                return taSdkField1;
            // The high-low range is smoothed twice with a 9-bar EMA. The single EMA is then
            // divided by the double EMA, and those ratios are summed over periods.
            TaSdkField taSdkField2 = ExponentialMovingAverage(HighMinusLow(high, low), 9);
            TaSdkField emaB9 = ExponentialMovingAverage(taSdkField2, 9);
            taSdkField1 = Summation(Divide(taSdkField2, emaB9, 9), periods);
            // The first periods + 9 values are set to 0. They come before both the 9-bar EMA
            // warm-up and a full summation window have passed. For example, periods = 25 clears
            // the first 34 bars.
            taSdkField1.SetRange(periods + 9, 0.0);
            return taSdkField1;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField MassIndex(TaSdkField high, TaSdkField low, int periods)
        {
            return TechnicalAnalysis.MassIndex(high, low, periods, string.Empty);
        }
        #endregion MASSI

        #region HV
        /// <summary>
        /// Calculates the Historical Volatility for the given source data using the specified parameters.
        /// </summary>
        /// <param name="source">The source data field containing price or value data.</param>
        /// <param name="periods">The number of periods to use in the volatility calculation.</param>
        /// <param name="barHistory">The number of bars of historical data to consider.</param>
        /// <param name="standardDeviations">The number of standard deviations to use in the calculation.</param>
        /// <param name="name">The name to assign to the resulting volatility field.</param>
        /// <returns>A TaSdkField containing the calculated historical volatility values.</returns>
        /// <remarks>
        /// This method uses aggressive inlining for optimal performance. It selects a SIMD vectorized
        /// calculation when hardware acceleration is available, and a scalar calculation otherwise.
        /// </remarks>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField HistoricalVolatility(
            TaSdkField source,
            int periods,
            int barHistory,
            double standardDeviations,
            string name)
        {
            // Both paths apply the same input checks. The choice between them depends only on
            // hardware support, so callers get one entry point.
            return Engine.StrategyHelpers.HasVectorAcceleration(318, 324) ? TechnicalAnalysis.HistoricalVolatilityVectorized(source, periods, barHistory, standardDeviations, name) : TechnicalAnalysis.HistoricalVolatilityLogReturns(source, periods, barHistory, standardDeviations, name);
        }

        private static TaSdkField HistoricalVolatilityLogReturns(
            TaSdkField source,
            int periods,
            int barHistory,
            double standardDeviations,
            string name)
        {
            int length = source.DataLength;
            TaSdkField t = new TaSdkField(length, name);
            // Rules shared with the vectorized path: barHistory must be at least 0 and
            // standardDeviations must lie in 0..100. If any check fails, the named field is
            // returned unfilled.
            if (barHistory < 0)
                return t;
            if (!TryCompareBars(periods, 1.0, length, true))
                return t;
            if (standardDeviations < 0.0)
                return t;
            if (standardDeviations > 100.0)
                return t;
            // t is reused twice. First it holds one transformed ratio per bar from index 1, which
            // feeds StandardDeviation. Then it is overwritten with the scaled result. Index 0
            // stays at its initial value.
            for (int key1 = 1; key1 < length; ++key1)
                t.Data[key1] = SerializationSupport.EvaluateMathOp(source.Data[key1] / source.Data[key1 - 1], 38, 'C');
            TaSdkField deviation = StandardDeviation(t, periods, standardDeviations, 1, Engine.TradeSimulator2.DecodeStringFromIntKey(606463349, barHistory, 5));
            for (int key2 = 1; key2 < length; ++key2)
                t.Data[key2] = 100.0 * (deviation.Data[key2] * Candlestick.SqrtValue(barHistory, 'q', 13));
            return t;
        }

        private static TaSdkField HistoricalVolatilityVectorized(
          TaSdkField source,
          int periods,
          int barHistory,
          double standardDeviations,
          string name)
        {
            int i = source.DataLength;
            TaSdkField taSdkField1 = new TaSdkField(i, name);
            if (barHistory < 0)
                return taSdkField1;
            if (!TryCompareBars(periods, 1.0, i, true))
                return taSdkField1;
            if (standardDeviations < 0.0)
                return taSdkField1;
            if (standardDeviations > 100.0)
                return taSdkField1;
            int j = System.Numerics.Vector<double>.Count;
            // The scale factor depends only on barHistory, so it is computed once here and applied
            // after the standard deviation.
            double scale = 100.0 * Candlestick.SqrtValue(barHistory, 'μ', 960);
            System.Numerics.Vector<double> left = new System.Numerics.Vector<double>(double.Epsilon);
            int i1 = 1;
            for (; i1 < i - j; ++i1)
            {
                System.Numerics.Vector<double> vector = new System.Numerics.Vector<double>(source.Data, i1);
                System.Numerics.Vector<double> previous = new System.Numerics.Vector<double>(source.Data, i1 - 1);
                // A ratio is written only where the absolute previous price exceeds
                // double.Epsilon. Elsewhere the lane stores 0, and the later pass leaves that 0
                // unchanged.
                System.Numerics.Vector<double> ratio = System.Numerics.Vector.ConditionalSelect(System.Numerics.Vector.GreaterThan(System.Numerics.Vector.Abs<double>(previous), left), vector / previous, System.Numerics.Vector<double>.Zero);
                ratio.CopyTo(taSdkField1.Data, i1);
            }
            // The scalar tail covers the indexes the vector loop cannot load a full vector for.
            // Where the guard fails, the field keeps the value it was created with.
            for (; i1 < i; ++i1)
            {
                double previousValue = source.Data[i1 - 1];
                if (SerializationSupport.EvaluateMathOp(previousValue, 416, 'Ǆ') > double.Epsilon)
                    taSdkField1.Data[i1] = source.Data[i1] / previousValue;
            }
            // Only ratios above double.Epsilon are transformed here, so the zero placeholders
            // written for unusable previous prices pass through unchanged.
            for (int key1 = 1; key1 < i; ++key1)
            {
                if (SerializationSupport.EvaluateMathOp(taSdkField1.Data[key1], 974, 'Ϊ') > double.Epsilon)
                    taSdkField1.Data[key1] = SerializationSupport.EvaluateMathOp(taSdkField1.Data[key1], 611, 'Ȇ');
            }
            // The standard deviation of the transformed ratios is taken over periods bars and then
            // multiplied by the barHistory-based scale.
            taSdkField1 = Multiply(StandardDeviation(taSdkField1, periods, standardDeviations, 1, Engine.TradeSimulator2.DecodeStringFromIntKey(606463350, periods, 6)), scale, 0);
            // The first periods + 1 values are zeroed. They precede a full window of ratios,
            // because the ratio series itself starts at index 1.
            taSdkField1.SetRange(periods + 1, 0.0);
            return taSdkField1;
        }


        /// <summary>
        /// Calculates the historical volatility for a given source data using the specified parameters.
        /// </summary>
        /// <param name="source">The source data field containing price or value data.</param>
        /// <param name="periods">The number of periods to use in the volatility calculation.</param>
        /// <param name="barHistory">The number of bars of historical data to consider.</param>
        /// <param name="standardDeviations">The number of standard deviations to include in the calculation.</param>
        /// <returns>A TaSdkField containing the calculated historical volatility values.</returns>
        /// <remarks>
        /// This method uses aggressive inlining for optimal performance and delegates to the primary HistoricalVolatility method with an empty name parameter.
        /// </remarks>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField HistoricalVolatility(
            TaSdkField source,
            int periods,
            int barHistory,
            double standardDeviations)
        {
            return TechnicalAnalysis.HistoricalVolatility(source, periods, barHistory, standardDeviations, string.Empty);
        }
        #endregion HV
    }
}
