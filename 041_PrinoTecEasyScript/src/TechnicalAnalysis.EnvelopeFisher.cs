/*
 * Computes a set of technical indicators over TaSdkField series: moving-average envelopes,
 * prime-number bands, MACD histogram, center of gravity, Chande forecast oscillator, Coppock
 * curve, Ehlers Fisher transform and Elder force index. Most methods allocate their output sized
 * to the input length and return it unfilled when parameters are out of range. Otherwise they
 * build results from other TechnicalAnalysis helpers such as GetMAByType, Sum, Difference,
 * Multiply, MACD and Regression. Multi-series results come back in a ConcurrentDictionary keyed by
 * field name. The force index picks a SIMD path or a Parallel.For path depending on hardware
 * vector support.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Numerics;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// Builds bands at a percentage above and below a moving average chosen by maType: with ma
        /// 50 and shift 10, upEnv is 5, so Up is 55 and Down is 45.
        /// </summary>
        public static ConcurrentDictionary<string, TaSdkField> MovingAverageEnvelope(TaSdkField source, int periods, int maType, double shift)
        {
            ConcurrentDictionary<string, TaSdkField> output;
            TaSdkField ma, upEnv;
            int Size = source.DataLength;
            TaSdkField Up = new TaSdkField(Size, "Up");
            TaSdkField Down = new TaSdkField(Size, "Down");

            output = new ConcurrentDictionary<string, TaSdkField>();
            // Placeholders are inserted before validation, so an early return still exposes both
            // the "Up" and "Down" keys.
            output.AddOrUpdate(Up.Name, Up, (k, v) => Up);
            output.AddOrUpdate(Down.Name, Down, (k, v) => Down);

            if ((periods < 1) || (periods > Size))
            {
                return output;
            }

            if (maType < 0)
            {
                return output;
            }

            if (shift < 0.0 || shift > 100.0)
            {
                return output;
            }

            ma = GetMAByType(source, periods, maType);
            // shift arrives as a percentage in 0..100 and is turned into a fraction here.
            shift /= 100.0;
            upEnv = Multiply(ma, shift, periods);

            Up = Sum(ma, upEnv, periods);
            Down = Difference(ma, upEnv, periods);

            // The Sum and Difference results are renamed so that the AddOrUpdate calls below
            // replace the placeholders under the same keys.
            Up.Name = "Up";
            Down.Name = "Down";

            output.AddOrUpdate(Up.Name, Up, (k, v) => Up);
            output.AddOrUpdate(Down.Name, Down, (k, v) => Down);

            return output;
        }

        /// <summary>
        /// For each bar, rescales low and high into the 10..100 range, steps to the nearest prime
        /// below the scaled low and above the scaled high, and divides by Pow10i of the scaling
        /// exponent.
        /// </summary>
        public static ConcurrentDictionary<string, TaSdkField> PrimeNumberBands(TaSdkField high, TaSdkField low)
        {
            double m;
            // Declared outside the bar loop, so when a search finds no prime, the previous bar's
            // prime is written again.
            long nextPrime = 0;
            long lowerPrime = 0;
            long candidate;
            long iP;

            ConcurrentDictionary<string, TaSdkField> output;
            TaSdkField limitedHigh, limitedLow;
            int Size = GetSize(high);
            limitedHigh = new TaSdkField(Size, "limitedHigh");
            limitedLow = new TaSdkField(Size, "limitedLow");

            output = new ConcurrentDictionary<string, TaSdkField>();
            output.AddOrUpdate(limitedHigh.Name, limitedHigh, (k, v) => limitedHigh);
            output.AddOrUpdate(limitedLow.Name, limitedLow, (k, v) => limitedLow);

            for (int i = 0; i < Size; ++i)
            {
                // LOW
                iP = 0;
                // Positive values below 10 are multiplied up and iP counts the steps. Zero or
                // negative values skip both loops and end up reusing the last prime.
                for (m = low.Data[i]; m > 0 && m < 10; iP++)
                    m *= 10;

                // Values above 100 are divided down with iP going negative. For example, 1234
                // becomes 12.34 with iP of -2.
                for (; m > 100; iP--)
                    m /= 10;

                // Low example: 3.57 scales to 35.7 with iP 1, m becomes 34, and the downward
                // search stops at 31, which is then divided by Pow10i(1).
                m = (int)(m - 1);
                for (candidate = (long)m; candidate > 1; candidate--)
                {
                    if (IsPrime(candidate))
                    {
                        lowerPrime = candidate;
                        break;
                    }
                }
                limitedLow.Data[i] = lowerPrime / Pow10i((int)iP);

                // HIGH
                iP = 0;
                for (m = high.Data[i]; m > 0 && m < 10; iP++)
                    m *= 10;

                for (; m > 100; iP--)
                    m /= 10;

                // High example: 3.57 scales to 35.7, m becomes 36, and the upward search stops at
                // 37. The search is bounded below three times the starting value.
                m = (int)(m + 1);
                for (candidate = (long)m; candidate < m * 3; candidate++)
                {
                    if (IsPrime(candidate))
                    {
                        nextPrime = candidate;
                        break;
                    }
                }

                limitedHigh.Data[i] = nextPrime / Pow10i((int)iP);

            }

            output.AddOrUpdate(limitedHigh.Name, limitedHigh, (k, v) => limitedHigh);
            output.AddOrUpdate(limitedLow.Name, limitedLow, (k, v) => limitedLow);

            return output;
        }

        /// <summary>
        /// Returns the MACD line minus its signal line.
        /// </summary>
        public static TaSdkField MACDHistogram(TaSdkField source, int shortCycle, int longCycle, int signalPeriods, int maType, string name)
        {
            ConcurrentDictionary<string, TaSdkField> macdIn;
            TaSdkField fast, slow, output;
            int Size = source.DataLength;
            output = new TaSdkField(Size, name);
            int range = longCycle + shortCycle + signalPeriods;

            // Only this check sets the class-level notEnoughBars flag. The per-parameter checks
            // below return silently.
            if (range >= Size)
            {
                notEnoughBars = true;
                return output;
            }

            if (shortCycle < 1 || shortCycle > Size)
            {
                return output;
            }

            if (longCycle < 1 || longCycle > Size)
            {
                return output;
            }

            if (signalPeriods < 1 || signalPeriods > Size)
            {
                return output;
            }

            macdIn = MACD(source, shortCycle, longCycle, signalPeriods, maType, "MACD");

            // Relies on MACD storing its line and signal under the keys "MACD" and "MACD_signal".
            fast = GetField("MACD", macdIn);
            slow = GetField("MACD_signal", macdIn);

            output = Difference(fast, slow, range);
            return output;
        }

        /// <summary>
        /// For each window of periods values, weights the newest value by 1 and the oldest by
        /// periods, then subtracts the weighted mean position from the window midpoint. With a
        /// window of 1, 1, 1 and periods 3, the numerator is 6 and the denominator is 3, giving -2
        /// + 2 = 0.
        /// </summary>
        public static TaSdkField CenterOfGravity(TaSdkField source, int periods)
        {
            int Size;
            TaSdkField CG;

            Size = source.DataLength;
            CG = new TaSdkField(Size);

            if ((periods < 2) || (periods > Size))
                return CG;

            // Starts at index periods, so earlier slots keep their initial values. Each iteration
            // writes only its own CG.Data[i]. A window summing to zero divides by zero and yields
            // NaN or infinity.
            System.Threading.Tasks.Parallel.For(periods, Size, (i) =>
            {
                double denominator = 0.0;
                double numerator = 0.0;

                for (int j = i - periods + 1; j <= i; ++j)
                {
                    denominator += source.Data[j];
                    numerator += source.Data[j] * (1.0 + i - j);
                }

                CG.Data[i] = -(numerator / denominator) + (periods + 1) / 2.0;
            });

            return CG;
        }

        /// <summary>
        /// Percentage gap between the source and its linear-regression forecast. With a close of
        /// 100 and a forecast of 98, the result is 2.
        /// </summary>
        public static TaSdkField ChandeForecastOscillator(TaSdkField source, int periods)
        {
            //(Close-TSF(Close, Length) ) / Close * 100
            ConcurrentDictionary<string, TaSdkField> output;
            TaSdkField tsf;
            TaSdkField result;

            int Size = source.DataLength;
            result = new TaSdkField(Size);

            if ((periods < 1) || (periods > Size))
                return result;

            output = Regression(source, periods);
            // Relies on Regression storing its forecast series under the key "Forecast".
            tsf = GetField("Forecast", output);
            //(Close-TSF(Close, Length) ) / Close * 100
            result = Multiply(Divide(Difference(source, tsf, periods + 1), source, periods + 1), 100.0, periods + 1);

            return result;
        }

        /// <summary>
        /// Sums the 14-bar and 11-bar price rate of change and smooths the sum with a 10-bar
        /// weighted moving average. The lengths are fixed, and no bar-count check is made here.
        /// </summary>
        public static TaSdkField CoppockCurve(TaSdkField source)
        {
            TaSdkField firstROC;
            TaSdkField secondROC;
            TaSdkField result;

            firstROC = PriceROC(source, 14);
            secondROC = PriceROC(source, 11);
            result = Sum(firstROC, secondROC, 14);
            return WeightedMovingAverage(result, 10);
        }

        /// <summary>
        /// Normalizes median price within its rolling highest/lowest range, smooths it, and applies
        /// the Fisher log transform. trigger holds the previous bar's fisher value.
        /// </summary>
        public static ConcurrentDictionary<string, TaSdkField> EhlerFisherTransform(TaSdkField high, TaSdkField low, int periods)
        {
            int Size;
            ConcurrentDictionary<string, TaSdkField> output;
            TaSdkField fisher, trigger;
            TaSdkField price, Highest, Lowest;
            // val2 and fish1 carry the previous bar's smoothed value and fisher value into the
            // next iteration, starting from 0.
            double val1 = 0.0, val2 = 0.0, fish1 = 0.0, fish;
            int i;


            Size = GetSize(high);
            fisher = new TaSdkField(Size, "fisher");
            trigger = new TaSdkField(Size, "trigger");

            //Setting a default period
            if (periods < 1) periods = 10;

            //Writing to the output
            output = new ConcurrentDictionary<string, TaSdkField>();
            output.AddOrUpdate(fisher.Name, fisher, (k, v) => fisher);
            output.AddOrUpdate(trigger.Name, trigger, (k, v) => trigger);

            //Checking if we have enough bars.
            if (periods > Size) return output;

            //Calculating median price.
            price = MedianPrice(high, low, "");

            //Calculating highest and lowest sequence value
            Highest = TechnicalAnalysis.Highest(price, periods);
            Lowest = TechnicalAnalysis.Lowest(price, periods);

            //Using a loop for the Fisher
            for (i = 0; i < Size; i++)
            {
                double maxH = Highest.Data[i];
                double minL = Lowest.Data[i];

                // A flat range sets val1 to 0, which also drops the smoothing carried in val2.
                if (maxH == minL)
                    val1 = 0.0;
                else
                    val1 = 0.66 * ((price.Data[i] - minL) / (maxH - minL) - 0.5) + 0.67 * val2;

                // Clamping keeps (1 - val1) away from zero so the logarithm stays finite.
                if (val1 > .99)
                    val1 = 0.999;
                else if (val1 < -.99)
                    val1 = -0.999;

                // With val1 of 0.33 and fish1 of 0, ln(1.33 / 0.67) ≈ 0.686, so fish ≈ 0.343.
                fish = 0.5 * Math.Log((1.0 + val1) / (1.0 - val1)) + 0.5 * fish1;

                fisher.Data[i] = fish;
                trigger.Data[i] = fish1;
                val2 = val1;
                fish1 = fish;
            }
            return output;
        }

        //The force index is calculated as follows:
        //Fi = (Ci − Ci−1) × Vi
        //Where:
        //Fi = Force Index
        //Ci = Current closing price
        //Ci−1 = Prior period’s closing price
        //Vi = Current period’s volume
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField ElderForceIndex(TaSdkField close, TaSdkField volume)
        {
            // Both paths compute the same (close[i] - close[i-1]) × volume[i] × 0.000001 and leave
            // index 0 unwritten.
            if (System.Numerics.Vector.IsHardwareAccelerated)
                return WeightedChange(close, volume);
            else
                return ComputeDifference(close, volume);
        }

        private static TaSdkField ComputeDifference(TaSdkField close, TaSdkField volume)
        {
            int Size;
            TaSdkField output;

            Size = GetSize(close);
            output = new TaSdkField(Size);

            // Each index reads only its own volume and two adjacent closes, and writes only its
            // own slot.
            Parallel.For(1, Size, i =>
            {
                output.Data[i] = (close.Data[i] - close.Data[i - 1]) * volume.Data[i] * 0.000001;
            });

            return output;
        }

        private static TaSdkField WeightedChange(TaSdkField close, TaSdkField volume)
        {
            int Size;
            TaSdkField output;
            int vectorSize;
            const double factor = 0.000001; // Constant outside the loop
            Vector<double> factorVector;

            Size = GetSize(close);
            output = new TaSdkField(Size);

            vectorSize = Vector<double>.Count;
            factorVector = new Vector<double>(factor);

            int i = 1;

            // The bound keeps each load of vectorSize elements inside the arrays. For example,
            // with Size 10 and a Count of 4, the loop covers 1-4 and 5-8, then stops at i = 9
            // because 9 > 6.
            for (; i <= Size - vectorSize; i += vectorSize)
            {
                Vector<double> vecA = new Vector<double>(close.Data, i);
                // The second vector is offset by one element, so each lane pairs a close with its
                // predecessor.
                Vector<double> vecPrevA = new Vector<double>(close.Data, i - 1);
                Vector<double> vecB = new Vector<double>(volume.Data, i);

                Vector<double> result = (vecA - vecPrevA) * vecB * factorVector;

                result.CopyTo(output.Data, i);
            }

            // Handle remaining elements
            for (; i < Size; i++)
            {
                // Scalar tail for the indices left over after the last full vector, such as index
                // 9 in the example above.
                double aValue = close.Data[i];
                double aPrevValue = close.Data[i - 1];
                double bValue = volume.Data[i];

                double result = (aValue - aPrevValue) * bValue * factor;
                output.Data[i] = result;
            }

            return output;
        }
    }
}
