/*
 * Builds indicator series from price fields: each method allocates an output TaSdkField sized to
 * its input and fills it only when the period arguments pass a bar-count check, otherwise
 * returning the output as constructed. Rate of change and the triple-EMA percent change fill their
 * outputs with a SIMD loop over Vector<double> lanes, then finish with a scalar tail. The Ultimate
 * Oscillator sums three trailing windows in plain nested loops. Other series hand a state object
 * to Parallel.For. TRIX and WilliamsPctR each choose between two implementations through
 * StrategyHelpers.HasVectorAcceleration.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Engine;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// Compares each bar with the bar periods back and writes 100 plus the percent change,
        /// which equals current divided by past times 100. For example, past 50 and current 55
        /// gives 100 + 0.1 * 100 = 110. Output indices below periods are left as the constructor
        /// made them.
        /// </summary>
        private static TaSdkField RateOfChange(TaSdkField source, int periods, string name)
        {
            int dataSize = source.DataLength;
            TaSdkField output = new TaSdkField(dataSize, name);
            
            // Everything below runs only when TryCompareBars accepts periods against dataSize; if
            // it refuses, the freshly constructed field is returned as is.
            if (TryCompareBars(periods, 1, dataSize, true))
            {
                int vectorSize = Vector<double>.Count;
                
                Vector<double> zero = new Vector<double>(0.0);
                // double.Epsilon is the smallest positive double, so the comparison below rejects
                // only dividers whose magnitude is zero or that tiny subnormal.
                Vector<double> minimalDivider = new Vector<double>(double.Epsilon);
                Vector<double> onehundred = new Vector<double>(100.0);
                
                int index = periods;
                // The strict less-than keeps every vector load within dataSize. For example, with
                // dataSize 20, vectorSize 4 and periods 3, the vector passes cover 3–18 and index
                // 19 falls to the scalar tail.
                while (index < dataSize - vectorSize)
                {
                    Vector<double> dividers = new Vector<double>(source.Data, index - periods);
                    Vector<double> dividends = new Vector<double>(source.Data, index);
                    // Division runs on every lane, including zero dividers that yield infinity or
                    // NaN. ConditionalSelect then replaces those lanes with zero, so no such value
                    // reaches the output.
                    Vector<double> res = Vector.ConditionalSelect(
                        Vector.GreaterThan(Vector.Abs(dividers), minimalDivider),
                        onehundred + ((dividends - dividers) / dividers) * onehundred,
                        zero);
                    res.CopyTo(output.Data, index);
                    index += vectorSize;
                }
                
                // Scalar tail for the last indices a full vector cannot cover. It gates on
                // SerializationSupport.EvaluateMathOp rather than on the vector path's
                // absolute-value test, and it writes the divider itself when the gate fails.
                while (index < dataSize)
                {
                    double divider = source.Data[index - periods];
                    output.Data[index] = (SerializationSupport.EvaluateMathOp(divider, 58, '^') > double.Epsilon) ? 100.0 + (source.Data[index] - divider) / divider * 100.0 : divider;
                    ++index;
                }
            }
            
            return output;
        }
        
        /// <summary>
        /// Routes to the vectorised ComputeTrix when HasVectorAcceleration returns true, and
        /// otherwise to DoubleExponentialMovingAverage; both take the same arguments and return a
        /// new field.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField TRIX(TaSdkField source, int periods, string name)
        {
            if (StrategyHelpers.HasVectorAcceleration(741, 671))
            {
                return ComputeTrix(source, periods, name);
            }
            
            return DoubleExponentialMovingAverage(source, periods, name);
        }
        
        /// <summary>
        /// Smooths the source with ExponentialMovingAverage three times in sequence, each pass
        /// feeding the next, and hands the result to a PercentChange state whose Calculate fills
        /// Target.
        /// </summary>
        private static TaSdkField DoubleExponentialMovingAverage(TaSdkField source, int periods, string name)
        {
            PercentChange state = new PercentChange();
            int dataSize = source.DataLength;
            state.Target = new TaSdkField(dataSize, name);
            
            if (TryCompareBars(periods, 1, dataSize, true))
            {
                state.Source = ExponentialMovingAverage(source, periods);
                state.Source = ExponentialMovingAverage(state.Source, periods);
                state.Source = ExponentialMovingAverage(state.Source, periods);
                
                // Parallel.For invokes Calculate for each index from periods + 1 to dataSize - 1,
                // possibly concurrently and in any order. Source must therefore hold the finished
                // third smoothing before this call.
                Parallel.For(periods + 1, dataSize, state.Calculate);
            }
            
            return state.Target;
        }
        
        /// <summary>
        /// Applies ExponentialMovingAverage three times, reusing tmp0 for the third pass, then
        /// writes the one-bar percent change of the smoothed series. For example, previous 200 and
        /// current 202 gives (202 - 200) / 200 * 100 = 1.
        /// </summary>
        private static TaSdkField ComputeTrix(TaSdkField source, int periods, string name)
        {
            int dataSize = source.DataLength;
            TaSdkField output = new TaSdkField(dataSize, name);
            
            if (TryCompareBars(periods, 1, dataSize, true))
            {
                TaSdkField tmp0 = ExponentialMovingAverage(source, periods);
                TaSdkField tmp1 = ExponentialMovingAverage(tmp0, periods);
                tmp0 = ExponentialMovingAverage(tmp1, periods);
                
                int vectorSize = Vector<double>.Count;
                
                Vector<double> zero = new Vector<double>(0.0);
                Vector<double> minimalDivider = new Vector<double>(double.Epsilon);
                Vector<double> onehundred = new Vector<double>(100.0);
                
                // Starting at periods + 1 keeps index - 1 at or above periods, so both loads of
                // each step read the smoothed series past its first periods bars.
                int index = periods + 1;
                while (index < dataSize - vectorSize)
                {
                    Vector<double> dividers = new Vector<double>(tmp0.Data, index - 1);
                    Vector<double> dividends = new Vector<double>(tmp0.Data, index);
                    // Unlike RateOfChange, there is no 100 offset here: the lane holds the plain
                    // percent change, or zero where the divider magnitude is not above
                    // double.Epsilon.
                    Vector<double> res = Vector.ConditionalSelect(
                        Vector.GreaterThan(Vector.Abs(dividers), minimalDivider),
                        (dividends - dividers) / dividers * onehundred,
                        zero);
                    res.CopyTo(output.Data, index);
                    index += vectorSize;
                }
                
                while (index < dataSize)
                {
                    double divider = tmp0.Data[index - 1];
                    // When this gate fails, output.Data[index] is skipped and keeps its
                    // constructed value, while the vector lanes above write zero instead.
                    if (SerializationSupport.EvaluateMathOp(divider, 1017, 'Ν') > double.Epsilon)
                    {
                        output.Data[index] = (tmp0.Data[index] - divider) / divider * 100.0;
                    }
                    ++index;
                }
            }
            
            return output;
        }

        /// <summary>
        /// Each of the three windows must be at least 1. If any is not, the output is returned
        /// unchanged without touching notEnoughBars; if any window reaches size, notEnoughBars is
        /// set and the output is returned.
        /// </summary>
        public static TaSdkField UltimateOscillator(TaSdkField high, TaSdkField low, TaSdkField close,
            int cycle1, int cycle2, int cycle3, string name)
        {
            int size = GetSize(close);
            TaSdkField output = new TaSdkField(size, name);
            
            if (cycle1 >= 1 && cycle2 >= 1 && cycle3 >= 1)
            {
                if (cycle1 >= size)
                {
                    notEnoughBars = true;
                    return output;
                }
            
                if (cycle2 >= size)
                {
                    notEnoughBars = true;
                    return output;
                }
                
                if (cycle3 >= size)
                {
                    notEnoughBars = true;
                    return output;
                }
                
                int max = cycle1;
                if (cycle2 > max)
                {
                    max = cycle2;
                }
                if (cycle3 > max)
                {
                    max = cycle3;
                }
                
                // Starting one past the largest window makes j = i - cycle at least 1, so every
                // close.Data[j - 1] read below stays in range.
                int firstIndex = max + 1;
                
                // UO =
                // 4 * Average for Cycle1 of BP / Average for Cycle1 of TR
                // + 2 * Average for Cycle2 of BP / Average for Cycle2 of TR
                // + Average for Cycle3 of BP / Average for Cycle3 of TR
                // / 7
                // * 100
                //
                // BP = close - (low less lesser of close [1] or low)
                // TR = high greater of close [1] or high - low less lesser of close [1] or low
                
                int i = firstIndex;
                if (i > size)
                {
                    return output;
                }
                
                double bp, tr, tmp0, tmp1;
                while (i < size)
                {
                    // calculating BP and TR for cycle1
                    double bp1 = 0.0, tr1 = 0.0;
                    // The window covers bars i - cycle1 through i - 1, so the value stored at i is
                    // built from the cycle1 bars before it and not from bar i itself.
                    int j = i - cycle1;
                    int c = 1;
                    while (c < cycle1 + 1)
                    {
                        // BP takes the lesser of this low and the previous close. For example, low
                        // 9, previous close 13 and close 10 give BP = 10 - 9 = 1.
                        if (low.Data[j] < close.Data[j - 1])
                        {
                            tmp0 = low.Data[j];
                        }
                        else
                        {
                            tmp0 = close.Data[j - 1];
                        }
                        
                        bp = close.Data[j] - tmp0;

                        // TR is the largest of high - low, high - previous close and previous
                        // close - low, which equals the greater of high or previous close minus
                        // the lesser of low or previous close. With high 12, low 9 and previous
                        // close 13 this is max(3, -1, 4) = 4.
                        tmp1 = high.Data[j] - low.Data[j];
                        
                        if (tmp1 < high.Data[j] - close.Data[j - 1])
                        {
                            tmp1 = high.Data[j] - close.Data[j - 1];
                        }
                        if (tmp1 < close.Data[j - 1] - low.Data[j])
                        {
                            tmp1 = close.Data[j - 1] - low.Data[j];
                        }
                        
                        tr = tmp1;
                        
                        // sum for calculating averages
                        bp1 += bp;
                        tr1 += tr;
                        
                        ++j;
                        ++c;
                    }
                    
                    // calculating BP and TR for cycle2
                    double bp2 = 0.0, tr2 = 0.0;
                    // Same per-bar BP and TR as the first window, summed over cycle2 bars ending
                    // at i - 1.
                    j = i - cycle2;
                    c = 1;
                    while (c < cycle2 + 1)
                    {
                        if (low.Data[j] < close.Data[j - 1])
                        {
                            tmp0 = low.Data[j];
                        }
                        else
                        {
                            tmp0 = close.Data[j - 1];
                        }
                        
                        bp = close.Data[j] - tmp0;
                        
                        tmp1 = high.Data[j] - low.Data[j];
                        
                        if (tmp1 < high.Data[j] - close.Data[j - 1])
                        {
                            tmp1 = high.Data[j] - close.Data[j - 1];
                        }
                        if (tmp1 < close.Data[j - 1] - low.Data[j])
                        {
                            tmp1 = close.Data[j - 1] - low.Data[j];
                        }
                        
                        tr = tmp1;
                        
                        // sum for calculating averages
                        bp2 += bp;
                        tr2 += tr;
                        
                        ++j;
                        ++c;
                    }
                    
                    // calculating BP and TR for cycle3
                    double bp3 = 0.0, tr3 = 0.0;
                    // Same per-bar BP and TR again, summed over cycle3 bars ending at i - 1.
                    j = i - cycle3;
                    c = 1;
                    while (c < cycle3 + 1)
                    {
                        if (low.Data[j] < close.Data[j - 1])
                        {
                            tmp0 = low.Data[j];
                        }
                        else
                        {
                            tmp0 = close.Data[j - 1];
                        }
                        
                        bp = close.Data[j] - tmp0;
                        
                        tmp1 = high.Data[j] - low.Data[j];
                        
                        if (tmp1 < high.Data[j] - close.Data[j - 1])
                        {
                            tmp1 = high.Data[j] - close.Data[j - 1];
                        }
                        if (tmp1 < close.Data[j - 1] - low.Data[j])
                        {
                            tmp1 = close.Data[j - 1] - low.Data[j];
                        }
                        
                        tr = tmp1;
                        
                        // sum for calculating averages
                        bp3 += bp;
                        tr3 += tr;
                        
                        ++j;
                        ++c;
                    }
                    
                    // calculating the UO itself
                    if (tr1 != 0.0 && tr2 != 0.0 && tr3 != 0.0)
                    {
                        // Weights the three BP/TR ratios 4, 2 and 1, divides by their total of 7
                        // and scales by 100. For example, ratios 0.5, 0.6 and 0.7 give (2 + 1.2 +
                        // 0.7) / 7 * 100 ≈ 55.71.
                        double output0 = ((4.0 * (bp1 / tr1) + 2.0 * (bp2 / tr2) + (bp3 / tr3)) / 7.0) * 100.0;
                        output.Data[i] = output0;
                    }
                    
                    ++i;
                }
            }
            
            return output;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField UltimateOscillator(TaSdkField high, TaSdkField low, TaSdkField close,
            int cycle1, int cycle2, int cycle3)
        {
            // Convenience overload that names the output with String.Empty.
            return UltimateOscillator(high, low, close, cycle1, cycle2, cycle3, String.Empty);
        }

        /// <summary>
        /// Fills a NoiseRatio state with the source, window and an output of the source's length,
        /// then runs its Calculate for each index from Window to dataSize - 1.
        /// </summary>
        public static TaSdkField VerticalHorizontalFilter(TaSdkField source, int periods, string name)
        {
            NoiseRatio state = new NoiseRatio();
            state.Source = source;
            state.Window = periods;
            
            int dataSize = state.Source.DataLength;
            state.Target = new TaSdkField(dataSize, name);
            
            if (TryCompareBars(state.Window, 1, dataSize, true))
            {
                // Iterations may run concurrently and in any order, so no index's result may rely
                // on another index of Target being written first in this pass.
                Parallel.For(state.Window, dataSize, state.Calculate);
            }
            
            return state.Target;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField WilliamsPctR(TaSdkField high, TaSdkField low, TaSdkField close,
            int periods, string name)
        {
            // Chooses ComputeWilliamsPercentRange when HasVectorAcceleration returns true, and
            // otherwise the Parallel.For version below.
            if (StrategyHelpers.HasVectorAcceleration(502, 396))
            {
                return ComputeWilliamsPercentRange(high, low, close, periods, name);
            }
            
            return ComputeWilliamsPctR(high, low, close, periods, name);
        }
        
        private static TaSdkField ComputeWilliamsPctR(TaSdkField high, TaSdkField low, TaSdkField close,
            int periods, string name)
        {
            RangePosition state = new RangePosition();
            state.Close = close;
            // The output size comes from close alone, so high and low are expected to cover at
            // least as many bars.
            int dataSize = GetSize(state.Close);
            state.Target = new TaSdkField(dataSize, name);
            
            if (TryCompareBars(periods, 1, dataSize, true))
            {
                // Rolling highs and lows are computed fully before Parallel.For starts, so every
                // concurrent Calculate call reads finished windows.
                state.High = Highest(high, periods);
                state.Low = Lowest(low, periods);
                
                Parallel.For(periods + 1, dataSize, state.Calculate);
            }
            
            return state.Target;
        }
    }
}
