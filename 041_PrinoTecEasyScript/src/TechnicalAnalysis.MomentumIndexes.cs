using System;
using System.Collections.Concurrent;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace PrinoTec.EasyScript
{
    /// <summary>
    /// Provides a collection of Technical Analysis (TA) functions. Some of them use
    /// SIMD (Single Instruction, Multiple Data) via <see cref="System.Numerics.Vector{T}"/>
    /// or <see cref="System.Threading.Tasks.Parallel"/> loops when processing market datasets.
    /// </summary>
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// A predefined constant representing a null value or an uninitialized state 
        /// within the TA-SDK calculation buffers. 
        /// </summary>

        /// <summary>
        /// Calculates the Intraday Momentum Index (IMI). IMI evaluates the 
        /// balance of buying (close &gt; open) and selling (open &gt; close) 
        /// pressures by comparing the cumulative sum of gains 
        /// against the combined cumulative sum of gains and losses across the series.
        /// The first 25 values are set to <see cref="NULL_VALUE"/>.
        /// </summary>
        /// <param name="open">The TaSdkField containing historical Open prices.</param>
        /// <param name="close">The TaSdkField containing historical Close prices.</param>
        /// <returns>A new TaSdkField containing the calculated IMI values from 0 to 100.</returns>
        public static TaSdkField IntradayMomentumIndex(TaSdkField open, TaSdkField close)
        {
            // Length comes from open only; close must hold at least as many bars, since both are
            // read by the same index.
            int length = GetSize(open);
            TaSdkField output = new TaSdkField(length);
            
            // Running totals over the whole series rather than over a window, so every output
            // value reflects all bars seen so far.
            double gm = 0;
            double lm = 0;
                
            // Bar 0 is never read, so its body never counts as a gain or a loss.
            for (int loop = 1; loop < length; ++loop)
            {
                // A bar whose close equals its open adds zero to the loss total but still leaves
                // the ratio defined once either total is non-zero.
                if (close.Data[loop] > open.Data[loop])
                    gm += close.Data[loop] - open.Data[loop];
                else
                    lm += open.Data[loop] - close.Data[loop];
                    
                // Until the first non-equal bar, gm + lm is zero, so this yields NaN in the double
                // arithmetic used here; those early bars fall inside the nulled block below only
                // when it comes before bar 25.
                output.Data[loop] = 100.0 * (gm / (gm + lm));
            }

            // Fixed warm-up of 25 bars, independent of the data; a shorter series is nulled
            // throughout.
            for (int loop = 0; loop < 25 && loop < length; loop++)
                output.Data[loop] = TechnicalAnalysis.NULL_VALUE;
            
            return output;
        }

        /// <summary>
        /// Calculates the Market Facilitation Index (MFI). MFI measures the efficiency 
        /// of price movement relative to volume by calculating the change in price 
        /// (High - Low) divided by the volume (V) scaled by 1E-08.
        /// </summary>
        /// <param name="high">The TaSdkField containing historical High prices.</param>
        /// <param name="low">The TaSdkField containing historical Low prices.</param>
        /// <param name="volume">The TaSdkField containing historical Volume data.</param>
        /// <returns>A new TaSdkField containing the calculated MFI values.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField MarketFacilitationIndex(TaSdkField high, TaSdkField low, TaSdkField volume)
        {
            // Chooses between the SIMD path and the Parallel.For path; both produce the same
            // layout of results, with the last bar handled separately.
            return Engine.StrategyHelpers.HasVectorAcceleration(135, 253) ? ComputeVectorizedRatio(high, low, volume) : ComputeFacilitationParallel(high, low, volume);
        }
        
        private static TaSdkField ComputeFacilitationParallel(TaSdkField High, TaSdkField Low, TaSdkField Volume)
        {
            var state = new FacilitationContext
            {
                priceSeries = Volume,
                baseSeries = High
            };
            
            state.referenceSeries = Low;
            
            int length = GetSize(state.baseSeries);
            state.outputSeries = new TaSdkField(length);
            state.scaleFactor = 1E-08;
            
            // The upper bound is exclusive, so the last index is left out here and filled in after
            // the size check below.
            Parallel.For(0, length - 1, state.ComputeRatio);
            
            // For zero or one bar there is no previous volume to use for the last slot, so the
            // output is returned as produced by the loop.
            if (length <= 1)
            {
                return state.outputSeries;
            }
            
            // The last bar divides by the volume of the bar before it, not its own; e.g. with 10
            // bars, output[9] uses high[9] - low[9] over volume[8] * 1E-08.
            int i = length - 1;
            double volPrev = state.priceSeries[i - 1];
            
            if (!(SerializationSupport.EvaluateMathOp(volPrev - TechnicalAnalysis.NULL_VALUE, 692, '\u02D0') > double.Epsilon))
            {
                return state.outputSeries;
            }

            // Zero, negative and NaN volumes all fail this test and leave the last slot at its
            // initial value.
            if (!(volPrev > 0))
            {
                return state.outputSeries;
            }
            
            // Scaling by 1E-08 turns volume 2,000,000 into 0.02, so a range of 1.5 gives 75.
            volPrev *= state.scaleFactor;
            state.outputSeries.Data[i] = (state.baseSeries[i] - state.referenceSeries[i]) / volPrev;
            
            return state.outputSeries;
        }

        private static TaSdkField ComputeVectorizedRatio(TaSdkField High, TaSdkField Low, TaSdkField Volume)
        {
            int length = GetSize(High);
            TaSdkField output = new TaSdkField(length);

            double epsilon = 0.00000001;
            int vectorSize = Vector<double>.Count;

            // Despite the name this holds the 1E-08 scale factor, not zero.
            var zeroVector = new Vector<double>(epsilon);
            var nullVector = new Vector<double>(TechnicalAnalysis.NULL_VALUE);

            int i = 0;
            // The bound stops the vector loop short of the last bar and keeps every block inside
            // the arrays; the remainder loop below handles what is left.
            for (; i < length - vectorSize - 1; i += vectorSize)
            {
                var volVector = new Vector<double>(Volume.Data, i);
                var highVector = new Vector<double>(High.Data, i);
                var lowVector = new Vector<double>(Low.Data, i);

                var maskVolPositive = Vector.GreaterThan(volVector, Vector<double>.Zero);
                // Lanes equal to NULL_VALUE give an absolute difference of zero and are masked
                // out.
                var maskNotNull = Vector.GreaterThan(Vector.Abs(volVector - nullVector), Vector<double>.Zero);
                var combinedMask = Vector.BitwiseAnd(maskVolPositive, maskNotNull);

                // Masked-out lanes are written as 0, whereas the scalar loop below skips such bars
                // and leaves them at their initial value.
                var result = Vector.ConditionalSelect(combinedMask,
                                                     (highVector - lowVector) / (volVector * zeroVector),
                                                     Vector<double>.Zero);

                result.CopyTo(output.Data, i);
            }

            // The scalar remainder applies the same per-bar rules to bars not covered by whole
            // vectors, again stopping before the last bar.
            for (; i < length - 1; i++)
            {
                double vol = Volume[i];

                if (!(SerializationSupport.EvaluateMathOp(vol - TechnicalAnalysis.NULL_VALUE, 975, '\u03AB') > double.Epsilon))
                    continue;

                if (!(vol > 0))
                    continue;

                vol *= epsilon;
                output.Data[i] = (High[i] - Low[i]) / vol;
            }

            if (length <= 1)
            {
                return output;
            }

            // As in the parallel path, the last bar uses the previous bar's volume.
            int last = length - 1;
            double volPrev = Volume[last - 1];

            if (!(SerializationSupport.EvaluateMathOp(volPrev - TechnicalAnalysis.NULL_VALUE, 412, '\u01F8') > double.Epsilon))
            {
                return output;
            }

            if (!(volPrev > 0))
            {
                return output;
            }

            volPrev *= epsilon;
            output.Data[last] = (High[last] - Low[last]) / volPrev;

            return output;
        }

        /// <summary>
        /// Calculates the Pretty Good Oscillator (PGO). PGO represents the distance 
        /// of the current price from its moving average, normalized by the Average 
        /// True Range (ATR). This normalization allows for the comparison of 
        /// volatility-adjusted price stretches across different assets.
        /// </summary>
        /// <param name="high">The TaSdkField containing historical High prices.</param>
        /// <param name="low">The TaSdkField containing historical Low prices.</param>
        /// <param name="close">The TaSdkField containing historical Close prices.</param>
        /// <param name="periods">The lookback period for calculating the moving average and ATR.</param>
        /// <returns>A TaSdkField containing the calculated PGO spikes.</returns>
        public static TaSdkField PrettyGoodOscillator(TaSdkField high, TaSdkField low, TaSdkField close, int periods)
        {
            int length = GetSize(high);
            TaSdkField output = new TaSdkField(length);
            
            // Outputs are computed only when periods passes the bar-count check; otherwise a fresh
            // field of the full length is returned.
            if (TryCompareBars(periods, 1.0, length, true))
            {
                TaSdkField sma = SimpleMovingAverage(close, periods, 100);
                TaSdkField atrRes = ExponentialMovingAverage(TrueRange(high, low, close), periods, 1);
                // The difference and the division both start at periods + 1 so that the warm-up of
                // the moving average and of the ATR is skipped.
                output = Divide(Difference(close, sma, periods + 1), atrRes, periods + 1);
            }

            return output;
        }

        /// <summary>
        /// Calculates the Random Walk Index (RWI). RWI evaluates whether a market 
        /// trend signifies a true directional trend or is simply a random walk process 
        /// by measuring the maximum price divergence against volatility in both the 
        /// long and short directions over a specified lookback period.
        /// </summary>
        /// <param name="high">The TaSdkField containing historical High prices.</param>
        /// <param name="low">The TaSdkField containing historical Low prices.</param>
        /// <param name="close">The TaSdkField containing historical Close prices.</param>
        /// <param name="Periods">The lookback period for determining random walk divergence.</param>
        /// <returns>A thread-safe ConcurrentDictionary containing "RWI High" and "RWI Low" results.</returns>
        public static ConcurrentDictionary<string, TaSdkField> RandomWalkIndex(TaSdkField high, TaSdkField low, TaSdkField close, int Periods)
        {
            var state = new RandomWalkState2();
            int length = GetSize(high);
            state.firstSeries = new TaSdkField(length, "RWI High");
            state.secondSeries = new TaSdkField(length, "RWI Low");

            ConcurrentDictionary<string, TaSdkField> results = new ConcurrentDictionary<string, TaSdkField>();
            results.AddOrUpdate(state.firstSeries.Name, state.firstSeries, state.GetFirst);
            results.AddOrUpdate(state.secondSeries.Name, state.secondSeries, state.GetSecond);

            // The two series are already in the dictionary, so an invalid period still returns
            // both keys.
            if (!TryCompareBars(Periods, 1.0, length, true))
            {
                return results;
            }

            TaSdkField resPtr = AverageTrueRange(high, low, close, Periods, 1);

            // Bars before Periods are never written.
            for (int y = Periods; y < length; y++)
            {
                // Each earlier bar within the window is compared with the best so far, so the value
                // kept for bar y is the maximum over all valid x.
                bool found = false;
                double hiMax = 0, loMax = 0;
                for (int x = y - 1; x > y - Periods; x--)
                {
                    double fval = resPtr.Data[x];
                    // ATR values that are nulled or effectively zero are skipped to avoid dividing
                    // by them.
                    if (fval == TechnicalAnalysis.NULL_VALUE || SerializationSupport.EvaluateMathOp(fval, 54, 'R') < double.Epsilon)
                        continue;
                    fval *= Candlestick.SqrtValue(x, '\u00B7', 203);
                    double hiVal = (high.Data[y] - low.Data[x]) / fval;
                    double loVal = (high.Data[x] - low.Data[y]) / fval;
                    if (!found || hiVal > hiMax) hiMax = hiVal;
                    if (!found || loVal > loMax) loMax = loVal;
                    found = true;
                }
                if (found)
                {
                    state.firstSeries.Data[y] = hiMax;
                    state.secondSeries.Data[y] = loMax;
                }
            }

            // The results are stored again after the loop, replacing the entries added at the
            // start.
            results.AddOrUpdate(state.firstSeries.Name, state.firstSeries, state.GetFirstByName);
            results.AddOrUpdate(state.secondSeries.Name, state.secondSeries, state.GetSecondByName);

            return results;
        }

        /// <summary>
        /// Calculates the Range Action Verification Index (RAVI). RAVI measures the 
        /// difference between a short-term and long-term moving 
        /// average, normalized as a percentage of the long-term moving average, 
        /// providing a signal of trend directionality.
        /// </summary>
        /// <param name="pSource">The data source to analyze, typically the Close price field.</param>
        /// <param name="ShortCycle">The lookback period for the short-term moving average.</param>
        /// <param name="LongCycle">The lookback period for the long-term moving average.</param>
        /// <returns>A TaSdkField containing the calculated RAVI value.</returns>
        public static TaSdkField RAVI(TaSdkField pSource, int ShortCycle, int LongCycle)
        {
            int length = pSource.DataLength;
            TaSdkField output = new TaSdkField(length);
            // Both cycles must pass the bar-count check; if either fails, the output is returned
            // without being computed.
            if (!TryCompareBars(ShortCycle, 1.0, length, true))
                return output;
            if (!TryCompareBars(LongCycle, 1.0, length, true))
                return output;
            TaSdkField shortMa = SimpleMovingAverage(pSource, ShortCycle);
            TaSdkField longMa = SimpleMovingAverage(pSource, LongCycle);
            for (int i = 0; i < length; i++)
            {
                double longVal = longMa.Data[i];
                // Bars where the long average is still in warm-up are skipped.
                if (longVal == TechnicalAnalysis.NULL_VALUE)
                    continue;
                if (SerializationSupport.EvaluateMathOp(longVal, 869, '\u0301') < double.Epsilon)
                    continue;
                // Percent gap of short over long; e.g. short 105 and long 100 give 5.
                output.Data[i] = (shortMa.Data[i] - longVal) * 100.0 / longVal;
            }
            return output;
        }
    }
}
