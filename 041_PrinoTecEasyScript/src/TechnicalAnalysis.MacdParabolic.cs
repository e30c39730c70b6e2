using System.Collections.Concurrent;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Engine;

namespace PrinoTec.EasyScript
{

    /// <summary>
    /// Defines the <see cref="TechnicalAnalysis" />
    /// </summary>
    public static partial class TechnicalAnalysis
    {
        #region MACD
        /// <summary>
        /// The MACD
        /// </summary>
        /// <param name="source">The source<see cref="TaSdkField"/></param>
        /// <param name="shortCycle">The shortCycle<see cref="int"/></param>
        /// <param name="longCycle">The longCycle<see cref="int"/></param>
        /// <param name="signalPeriods">The signalPeriods<see cref="int"/></param>
        /// <param name="maType">The maType<see cref="int"/></param>
        /// <param name="name">The name<see cref="string"/></param>
        /// <returns>The <see cref="ConcurrentDictionary{TKey, TValue}"/></returns>
        public static ConcurrentDictionary<string, TaSdkField> MACD(TaSdkField source, int shortCycle, int longCycle, int signalPeriods, int maType, string name)
        {
            ConcurrentDictionary<string, TaSdkField> result = null;
            int shortPeriod;

            var dataLength = source.DataLength;
            var difference = new TaSdkField(dataLength, name);
            var signal = new TaSdkField(dataLength, name);

            if (result == null)
            {
                result = new ConcurrentDictionary<string, TaSdkField>();
            }

            //Validate parameters
            if (shortCycle < 1)
            {
                // Non-positive periods return an empty dictionary without setting notEnoughBars.
                // Oversized periods below set the flag.
                return result;
            }
            if (longCycle < 1)
            {
                return result;
            }
            if (signalPeriods < 1)
            {
                return result;
            }

            if (shortCycle >= dataLength)
            {
                notEnoughBars = true;
                return result;
            }
            if (longCycle >= dataLength)
            {
                notEnoughBars = true;
                return result;
            }
            if (signalPeriods >= dataLength)
            {
                notEnoughBars = true;
                return result;
            }

            if (shortCycle + signalPeriods >= dataLength)
            {
                notEnoughBars = true;
                return result;
            }
            if (longCycle + signalPeriods >= dataLength)
            {
                notEnoughBars = true;
                return result;
            }

            // Output is blanked up to long + short + signal bars, the warm-up before both averages
            // and the signal line are valid.
            shortPeriod = longCycle + shortCycle + signalPeriods;
            if (shortPeriod >= dataLength)
            {
                notEnoughBars = true;
                return result;
            }

            // A non-positive maType falls back to type 2.
            if (maType < 1)
            {
                maType = 2;
            }

            // The signal period is bumped by one when it equals the short cycle, so the two are
            // never the same length. This happens after the length checks, so the bumped value is
            // not checked against dataLength.
            if (signalPeriods == shortCycle)
            {
                signalPeriods++;
            }

            var swappedlongCycleMA = GetMAByType(source, longCycle, maType);
            var swappedshortCycleMA = GetMAByType(source, shortCycle, maType);

            // The field returned by Difference is named and stored under that name. The signal is
            // keyed as name + "-signal", so the two keys differ even when name is empty.
            difference = Difference(swappedlongCycleMA, swappedshortCycleMA, MathHelpers.ComputeExtremum(longCycle, shortCycle, 602, 614));
            difference.Name = name;
            signal = GetMAByType(difference, signalPeriods, maType);
            signal.Name = name + "-signal";


            // SetRange(shortPeriod, 0) is applied to both outputs to cover the warm-up region.
            // This is done before they are added to the dictionary.
            difference.SetRange(shortPeriod, 0);
            signal.SetRange(shortPeriod, 0);

            if (result == null)
            {
                result = new ConcurrentDictionary<string, TaSdkField>();
            }

            result.AddOrUpdate(difference.Name, difference, (k, v) => difference);
            result.AddOrUpdate(signal.Name, signal, (k, v) => signal);
            return result;
        }
        #endregion MACD
        #region Ease of Movement
        /// <summary>
        /// The EaseOfMovement
        /// </summary>
        /// <param name="high">The high<see cref="TaSdkField"/></param>
        /// <param name="low">The low<see cref="TaSdkField"/></param>
        /// <param name="close">The close<see cref="TaSdkField"/></param>
        /// <param name="volume">The volume<see cref="TaSdkField"/></param>
        /// <param name="periods">The periods<see cref="int"/></param>
        /// <param name="maType">The maType<see cref="int"/></param>
        /// <param name="name">The name<see cref="string"/></param>
        /// <returns>The <see cref="TaSdkField"/></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField EaseOfMovement(TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, int periods, int maType, string name)

        {
            // Chooses between the SIMD and parallel implementations. Both store the scaled raw
            // midpoint move for a zero range.
            if (StrategyHelpers.HasVectorAcceleration(941, 983))
            {
                return VectorizedEaseOfMovement(high, low, close, volume, periods, maType, name);
            }
            else
            {
                return INT_EaseOfMovement(high, low, close, volume, periods, maType, name);
            }
        }
        /// <summary>
        /// The EaseOfMovement
        /// </summary>
        /// <param name="high">The high<see cref="TaSdkField"/></param>
        /// <param name="low">The low<see cref="TaSdkField"/></param>
        /// <param name="close">The close<see cref="TaSdkField"/></param>
        /// <param name="volume">The volume<see cref="TaSdkField"/></param>
        /// <param name="periods">The periods<see cref="int"/></param>
        /// <param name="maType">The maType<see cref="int"/></param>
        /// <param name="name">The name<see cref="string"/></param>
        /// <returns>The <see cref="TaSdkField"/></returns>
        public static TaSdkField INT_EaseOfMovement(TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, int periods, int maType, string name)
        {
            var dataLength = GetSize(high);
            var box = new TaSdkField(dataLength, name);

            if (!TryCompareBars(periods, 1, dataLength, true))
            {
                return box;
            }

            // Each iteration writes only box[i] and reads bars i and i-1, so the iterations are
            // independent and can run in parallel. Bar 0 is never written.
            Parallel.For(1, dataLength, (i) =>
            {
                double max, med;
                max = med = 0;

                // Midpoint move from the prior bar, divided by volume per unit of range, scaled by
                // 100000. Example: midpoints 10 to 11, range 2, volume 1000 gives box ratio 500,
                // so 1 / 500 * 100000 = 200.
                med = (high[i] + low[i]) / 2 - (high[i - 1] + low[i - 1]) / 2;

                max = high[i] - low[i];
                // When the range or the box ratio is not positive, the division is skipped and the
                // raw midpoint move is stored, scaled, instead.
                if (max > double.Epsilon)
                    max = volume[i] / max;
                if (max > double.Epsilon)
                    med = med / max;

                box[i] = med * 100000;

            });

            return box;
        }


        /// <summary>
        /// The EaseOfMovement
        /// </summary>
        /// <param name="high">The high<see cref="TaSdkField"/></param>
        /// <param name="low">The low<see cref="TaSdkField"/></param>
        /// <param name="close">The close<see cref="TaSdkField"/></param>
        /// <param name="volume">The volume<see cref="TaSdkField"/></param>
        /// <param name="periods">The periods<see cref="int"/></param>
        /// <param name="maType">The maType<see cref="int"/></param>
        /// <param name="name">The name<see cref="string"/></param>
        /// <returns>The <see cref="TaSdkField"/></returns>
        private static TaSdkField VectorizedEaseOfMovement(TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, int periods, int maType, string name)
        {
            var dataLength = GetSize(high);
            var result = new TaSdkField(dataLength, name);

            // Periods is used only as a length check; the result is not smoothed, and maType and
            // close are not used.
            if (!(periods >= 1 && periods < dataLength))
                return result;

            int i = 1; // Start from index 1 because we need at least two bars of lookback data
            int vectorSize = Vector<double>.Count; // Get the vector size supported by the CPU

            // Create a vector to hold epsilon for comparison
            var vEpsilon = new Vector<double>(double.Epsilon);
            var vHalf = new Vector<double>(0.5);
            var vMax100k = new Vector<double>(100000.0);

            // The vector path works from index 1 and loads i-1 for the previous bar. The bound
            // dataLength - vectorSize keeps the load at i within the array.
            for (; i < dataLength - vectorSize; i += vectorSize)
            {
                // Load current and previous values into vectors
                Vector<double> vHigh = new Vector<double>(high.Data, i);
                Vector<double> vLow = new Vector<double>(low.Data, i);
                Vector<double> vHighPrev = new Vector<double>(high.Data, i - 1);
                Vector<double> vLowPrev = new Vector<double>(low.Data, i - 1);
                Vector<double> vVolume = new Vector<double>(volume.Data, i);

                // Calculate differences in vector form
                var vMax = ((vHigh + vLow) * vHalf) - ((vHighPrev + vLowPrev) * vHalf);
                var vDifference = vHigh - vLow;

                // Calculate vMax where vDifference > epsilon
                var vMaxResult = Vector.ConditionalSelect(Vector.GreaterThan(vDifference, vEpsilon),
                                                          vVolume / vDifference,
                                                          Vector<double>.Zero);

                // Calculate vMed where vMax > epsilon, otherwise keep the scaled raw move
                var vMedResult = Vector.ConditionalSelect(Vector.GreaterThan(vMaxResult, vEpsilon),
                                                          vMax / vMaxResult * vMax100k,
                                                          vMax * vMax100k);

                // Store the result back into the result array
                vMedResult.CopyTo(result.Data, i);
            }

            // Handle any remaining elements that did not fit into the vector size
            for (; i < dataLength; i++)
            {
                double max = 0, med = 0;

                // Calculate the difference between the high and low prices for the current and previous bars
                var change = (high.Data[i] + low.Data[i]) / 2 - (high.Data[i - 1] + low.Data[i - 1]) / 2;

                // Calculate the spread (difference between high and low prices)
                var spread = high.Data[i] - low.Data[i];
                if (SerializationSupport.EvaluateMathOp(spread, 664, '\u02FC') > double.Epsilon)
                    max = volume.Data[i] / spread;      // Using volume as a measurement of directional flow
                if (SerializationSupport.EvaluateMathOp(max, 721, '\u02B5') > double.Epsilon)
                    med = change / max;            // Normalize the change by the computed max
                else
                    med = change;

                // Store the calculated result, scaling it by 100,000
                result.Data[i] = med * 100000;
            }

            return result;
        }
        #endregion Ease of Movement
        /// <summary>
        /// The EaseOfMovement
        /// </summary>
        /// <param name="high">The high<see cref="TaSdkField"/></param>
        /// <param name="low">The low<see cref="TaSdkField"/></param>
        /// <param name="close">The close<see cref="TaSdkField"/></param>
        /// <param name="volume">The volume<see cref="TaSdkField"/></param>
        /// <param name="periods">The periods<see cref="int"/></param>
        /// <param name="maType">The maType<see cref="int"/></param>
        /// <returns>The <see cref="TaSdkField"/></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField EaseOfMovement(TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, int periods, int maType)
        {
            // These overloads pass an empty name; the full method names its result with it.
            return EaseOfMovement(high, low, close, volume, periods, maType, string.Empty);
        }

        #region Detrended Price Oscillator
        /// <summary>
        /// The DetrendedPriceOscillator
        /// </summary>
        /// <param name="source">The source<see cref="TaSdkField"/></param>
        /// <param name="periods">The periods<see cref="int"/></param>
        /// <param name="maType">The maType<see cref="int"/></param>
        /// <param name="name">The name<see cref="string"/></param>
        /// <returns>The <see cref="TaSdkField"/></returns>
        public static TaSdkField DetrendedPriceOscillator(TaSdkField source, int periods, int maType, string name)
        {
            var dataLength = source.DataLength;
            var result = new TaSdkField(dataLength, name);

            // Periods must be in 1..dataLength-1; otherwise the static notEnoughBars flag is set
            // and the result comes back unfilled.
            if (periods < 1 || periods >= dataLength)
            {
                notEnoughBars = true;
                return result;
            }

            var ma = GetMAByType(source, periods, maType); //Compute the Moving Average with periods
            // There is no check that shortPeriod < dataLength. If it is not, both loops run zero
            // times and the result stays unwritten.
            int shortPeriod = periods * 2 + 1;

            if (StrategyHelpers.HasVectorAcceleration(813, 855))
            {
                var vectorSize = Vector<double>.Count;
                var i = shortPeriod;

                // The vector loop stops once fewer than vectorSize bars remain before dataLength.
                // The scalar loop below finishes the rest with the same formula.
                for (; i < dataLength - vectorSize; i += vectorSize)
                {

                    Vector<double> source_ = new Vector<double>(source.Data, i);
                    // Each output at bar i uses the average from shortPeriod (2 * periods + 1)
                    // bars earlier. Example: periods 10 pairs bar 30 with the average at bar 9.
                    // Bars before shortPeriod are left unwritten.
                    Vector<double> ma_ = new Vector<double>(ma.Data, i - shortPeriod);

                    // Perform subtraction
                    var resultVector = source_ - ma_;

                    // Store the result back into the output array
                    resultVector.CopyTo(result.Data, i);
                }

                for (; i < dataLength; i++)
                {
                    result.Data[i] = source.Data[i] - ma.Data[i - shortPeriod];
                }
            }
            else
            {
                for (int i = shortPeriod; i < dataLength; i++)
                {
                    result.Data[i] = source.Data[i] - ma.Data[i - shortPeriod];
                }

            }
            return result;
        }
        #endregion Detrended Price Oscillator
        /// <summary>
        /// The DetrendedPriceOscillator
        /// </summary>
        /// <param name="source">The source<see cref="TaSdkField"/></param>
        /// <param name="periods">The periods<see cref="int"/></param>
        /// <param name="maType">The maType<see cref="int"/></param>
        /// <returns>The <see cref="TaSdkField"/></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField DetrendedPriceOscillator(TaSdkField source, int periods, int maType)
        {
            return DetrendedPriceOscillator(source, periods, maType, string.Empty);
        }
        /// <summary>
        /// The ParabolicSAR
        /// </summary>
        /// <param name="highPrice">The highPrice<see cref="TaSdkField"/></param>
        /// <param name="lowPrice">The lowPrice<see cref="TaSdkField"/></param>
        /// <param name="minAF">The minAF<see cref="double"/></param>
        /// <param name="maxAF">The maxAF<see cref="double"/></param>
        /// <param name="name">The name<see cref="string"/></param>
        /// <returns>The <see cref="TaSdkField"/></returns>
        #region Parabolic SAR
        public static TaSdkField ParabolicSAR(TaSdkField highPrice, TaSdkField lowPrice, double minAF, double maxAF, string name)
        {
            var dataLength = highPrice.DataLength;
            var Pos = new TaSdkField(dataLength, name);

            double High0, Low0, PriorSAR, SAR, HighestHighEPActiveAF, LoweshLowEPActiveAF, PriorHigh, PriorLow;
            double ActiveAF, PriorAF;
            int Direction, i;

            // Bars 1 and 2 seed the start, so at least three bars are needed; there is no length
            // check, so a shorter series fails on the index. A high that rose less than the low
            // between bars 1 and 2 starts the series short (SAR at the bar-1 high), otherwise long
            // (SAR at the bar-1 low).
            i = 1;
            High0 = highPrice[i];
            Low0 = lowPrice[i];
            if (highPrice[2] - highPrice[1] < lowPrice[2] - lowPrice[1])
            {
                PriorSAR = High0;
                Direction = -1;
            }
            else
            {
                PriorSAR = Low0;
                Direction = 1;
            }

            PriorAF = minAF;
            SAR = PriorSAR;
            HighestHighEPActiveAF = High0;
            LoweshLowEPActiveAF = Low0;
            PriorHigh = HighestHighEPActiveAF;
            PriorLow = LoweshLowEPActiveAF;
            ActiveAF = minAF;

            for (i = 1; i < dataLength; i++)
            {
                if (Direction == 1)
                {
                    if (highPrice.Data[i] > HighestHighEPActiveAF)
                    {
                        HighestHighEPActiveAF = highPrice.Data[i];
                        // The factor grows by minAF on each new extreme while it is below maxAF.
                        // The check comes before the add, so it can end up one step above maxAF:
                        // with minAF 0.02 and maxAF 0.19 it can reach 0.20.
                        if (ActiveAF < maxAF)
                        {
                            ActiveAF += minAF;
                        }
                    }

                    // The SAR for this bar uses the prior bar's factor, extreme point and SAR, not
                    // the values just updated above. So a new high takes effect one bar later.
                    // Example: PriorSAR 10, PriorAF 0.02, PriorHigh 12 gives 10 + 0.02 * 2 =
                    // 10.04.
                    SAR = PriorSAR + PriorAF * (PriorHigh - PriorSAR);
                    if (lowPrice.Data[i] < SAR)
                    {
                        Direction = -1;
                        ActiveAF = minAF;
                        // On a reversal the SAR jumps to the prior extreme point, the factor
                        // resets to minAF, and the other side's extreme becomes this bar's price.
                        // The dropped side's extreme is zeroed.
                        SAR = PriorHigh;
                        HighestHighEPActiveAF = 0;
                        LoweshLowEPActiveAF = lowPrice.Data[i];
                    }
                }
                else if (Direction == -1)
                {
                    if (lowPrice.Data[i] < LoweshLowEPActiveAF)
                    {
                        LoweshLowEPActiveAF = lowPrice.Data[i];
                        if (ActiveAF < maxAF)
                        {
                            ActiveAF += minAF;
                        }
                    }

                    SAR = PriorSAR + PriorAF * (PriorLow - PriorSAR);
                    if (highPrice.Data[i] > SAR)
                    {
                        Direction = 1;
                        ActiveAF = minAF;
                        SAR = PriorLow;
                        LoweshLowEPActiveAF = 0;
                        HighestHighEPActiveAF = highPrice.Data[i];
                    }
                }

                // These values are carried into the next bar only after the direction branch has
                // run. That is why the SAR formula above always sees the previous bar's state.
                PriorHigh = HighestHighEPActiveAF;
                PriorLow = LoweshLowEPActiveAF;
                PriorSAR = SAR;
                PriorAF = ActiveAF;
                // Bar 0 is never written and keeps whatever TaSdkField puts there when it is
                // created.
                Pos.Data[i] = SAR;
            }
            return Pos;
        }
        #endregion Parabolic SAR
        /// <summary>
        /// The ParabolicSAR
        /// </summary>
        /// <param name="highPrice">The highPrice<see cref="TaSdkField"/></param>
        /// <param name="lowPrice">The lowPrice<see cref="TaSdkField"/></param>
        /// <param name="minAF">The minAF<see cref="double"/></param>
        /// <param name="maxAF">The maxAF<see cref="double"/></param>
        /// <returns>The <see cref="TaSdkField"/></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField ParabolicSAR(TaSdkField highPrice, TaSdkField lowPrice, double minAF, double maxAF)
        {
            return ParabolicSAR(highPrice, lowPrice, minAF, maxAF, string.Empty);
        }
    }


} // namespace
