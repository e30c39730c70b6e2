/*
 * Computes four volatility and range indicators over bar series stored in TaSdkField objects, one
 * per static method of the partial TechnicalAnalysis class. Each method sizes its output from the
 * input length and checks the period with TryCompareBars before doing any work. It then fills
 * values index by index. StatisticalVolatility and FractalChaosBands mark bars that lack enough
 * history with NULL_VALUE. StatisticalVolatility builds on SimpleMovingAverage and
 * GopalakrishnanRangeIndex on Highest and Lowest, while FractalChaosBands returns its bands in a
 * ConcurrentDictionary keyed by series name.
 */
using System.Collections.Concurrent;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {

        /// <summary>
        /// Builds the series in stages: a ratio of each bar to the previous bar, its moving
        /// average, the squared deviation from that average, and a trailing sum. It finally scales
        /// and clamps that sum per bar.
        /// </summary>
        public static TaSdkField StatisticalVolatility(TaSdkField source, int periods)
        {
            var length = source.DataLength;

            var volatility = new TaSdkField(length);
            // Bar 0 has no previous bar, so it is null even when TryCompareBars rejects the period
            // and the method returns early.
            volatility.Data[0] = NULL_VALUE;
            if (!TryCompareBars(periods, 1, length, true))
            {
                return volatility;
            }

            TaSdkField delta = new TaSdkField(length);
            delta.Data[0] = NULL_VALUE;

            int idx = 1;
            while (idx < length)
            {
                var denominator = source.Data[idx - 1];
                // A previous value below double.Epsilon (zero or negative) cannot serve as the
                // divisor, so that bar's ratio is NULL_VALUE instead.
                if (denominator < double.Epsilon)
                {
                    delta.Data[idx] = NULL_VALUE;
                }
                else
                {
                    delta.Data[idx] = SerializationSupport.EvaluateMathOp(source.Data[idx] / denominator, 122, '\u001F');
                }
                ++idx;
            }

            TaSdkField simple = SimpleMovingAverage(delta, periods);
            TaSdkField deltaSq = new TaSdkField(length);
            deltaSq.Data[0] = NULL_VALUE;
            idx = 1;
            while (idx < length)
            {
                // Where the average is NULL_VALUE the squared deviation is null too. Otherwise it
                // is (delta − mean)², e.g. a delta of 0.02 against a mean of 0.01 gives 0.0001.
                if (simple.Data[idx] == NULL_VALUE)
                {
                    deltaSq.Data[idx] = NULL_VALUE;
                }
                else
                {
                    var deviation = delta.Data[idx] - simple.Data[idx];
                    deltaSq.Data[idx] = deviation * deviation;
                }
                ++idx;
            }

            TaSdkField smaSum = new TaSdkField(length);
            int smaSumIdx = 0;

            // The first 1 + periods entries stay null because bar 0 has no ratio and each sum
            // needs periods earlier bars.
            while (smaSumIdx < 1 + periods)
            {
                smaSum.Data[smaSumIdx] = NULL_VALUE;
                ++smaSumIdx;
            }

            int start = 1 + periods;
            for (int i = start; i < length; ++i)
            {
                double sum = 0;
                // The window covers the periods bars before i and excludes bar i itself. For
                // example, with periods 3, smaSum[4] = deltaSq[1] + deltaSq[2] + deltaSq[3].
                int sumidx = i - periods;
                while (sumidx < i)
                {
                    sum += deltaSq.Data[sumidx];
                    sumidx++;
                }
                smaSum.Data[i] = sum;
            }

            TaSdkField output = new TaSdkField(length);
            int padIdx = 0;
            while (padIdx < 1 + periods)
            {
                output.Data[padIdx] = NULL_VALUE;
                padIdx++;
            }

            int outIdx = 1 + periods;
            for (; outIdx < length; outIdx++)
            {
                // The summed squares are divided by periods, passed through Candlestick.SqrtValue
                // and multiplied by the fixed factor.
                var val = Candlestick.SqrtValue(smaSum.Data[outIdx] / periods, 'ŏ', 307) * 15.90957;
                // Every output value is clamped into the range [0, 2.99].
                if (val <= 0)
                    val = 0;
                if (val >= 2.99)
                    val = 2.99;
                output.Data[outIdx] = val;
            }

            return output;
        }

        /// <summary>
        /// Smooths the true range with the recurrence output[i] = ((periods − 1) · output[i − 1] +
        /// tr[i]) / periods. For example, with periods 14, a previous value of 2.0 and tr 3.4, the
        /// result is (26 + 3.4) / 14 = 2.1.
        /// </summary>
        public static TaSdkField WilderVolatility(TaSdkField high, TaSdkField low, TaSdkField close, int periods)
        {
            var length = GetSize(high);
            var tr = TrueRange(high, low, close);
            TaSdkField output = new TaSdkField(length);
            if (!TryCompareBars(periods, 1, length, true))
            {
                return output;
            }

            // Bar 0 seeds the recurrence, which then runs from bar 1 onward.
            output.Data[0] = tr.Data[0];
            output.Data[1] = tr.Data[1];
            int idx = 1;
            while (idx < length)
            {
                output.Data[idx] = ((periods - 1) * output.Data[idx - 1] + tr.Data[idx]) / periods;
                ++idx;
            }

            return output;
        }

        /// <summary>
        /// Builds an upper and a lower band that follow fractal highs and lows found two bars back.
        /// Each band is held flat between fractals.
        /// </summary>
        public static ConcurrentDictionary<string, TaSdkField> FractalChaosBands(TaSdkField high, TaSdkField low, int periods)
        {
            var bundle = new BandState();

            var length = GetSize(high);
            int index;

            bundle.firstSeries = new TaSdkField(length, "fx");
            bundle.secondSeries = new TaSdkField(length, "fl");

            var result = new ConcurrentDictionary<string, TaSdkField>();
            // The dictionary is new, so these calls only add the two initial fields. The update
            // callbacks run only when a key already exists.
            result.AddOrUpdate(bundle.firstSeries.Name, bundle.firstSeries, bundle.GetFirst);
            result.AddOrUpdate(bundle.secondSeries.Name, bundle.secondSeries, bundle.GetSecond);

            if (!TryCompareBars(periods, 1, length, true))
            {
                // On early return the caller still receives both keys, holding series that are
                // never filled.
                return result;
            }

            TaSdkField fractal = new TaSdkField(length, "g");
            TaSdkField high4 = new TaSdkField(length, "5 day fractal- NW cntrl pt");
            TaSdkField high3 = new TaSdkField(length, "4 day fractal- NE cntrl pt");
            TaSdkField high2 = new TaSdkField(length, "3 day fractal- SW cntrl pt");
            TaSdkField high1 = new TaSdkField(length, "2 day fractal- SE cntrl pt");
            TaSdkField low4 = new TaSdkField(length, "ns");
            TaSdkField low3 = new TaSdkField(length, "se");
            TaSdkField low2 = new TaSdkField(length, "nw");
            TaSdkField low1 = new TaSdkField(length, "sw");

            // The lag copies start at index 5 so that index − 4 stays in range. Entries below 5
            // keep their constructed values.
            index = 5;
            while (index < length)
            {
                high4.Data[index] = high.Data[index - 4];
                low4.Data[index] = low.Data[index - 4];
                high3.Data[index] = high.Data[index - 3];
                low3.Data[index] = low.Data[index - 3];
                high2.Data[index] = high.Data[index - 2];
                low2.Data[index] = low.Data[index - 2];
                high1.Data[index] = high.Data[index - 1];
                low1.Data[index] = low.Data[index - 1];

                ++index;
            }

            index = 1;
            while (index < length)
            {
                bundle.firstSeries.Data[index] = high.Data[index] + (low.Data[index] / 3);
                ++index;
            }

            // SimpleMovingAverage returns new fields named "nw" and "ne", which replace the
            // bundle's references. The final AddOrUpdate calls therefore store them under those
            // names.
            bundle.firstSeries = SimpleMovingAverage(bundle.firstSeries, periods, "nw");
            bundle.secondSeries = SimpleMovingAverage(bundle.secondSeries, periods, "ne");

            index = 1;
            while (index < length)
            {
                // Each band is offset by the high or low from two bars back.
                bundle.firstSeries.Data[index] = high2.Data[index] + bundle.firstSeries.Data[index];
                bundle.secondSeries.Data[index] = low2.Data[index] - bundle.secondSeries.Data[index];
                ++index;
            }

            index = 2;
            while (index < length)
            {
                // A high fractal at bar index − 2 lies strictly above the two bars before it and
                // no lower than the two bars after it. When that holds, fractal takes the upper
                // band value; otherwise it takes 0.
                if (high2.Data[index] > high4.Data[index]
                    && high2.Data[index] > high3.Data[index]
                    && high2.Data[index] >= high1.Data[index]
                    && high2.Data[index] >= high.Data[index])
                {
                    fractal.Data[index] = bundle.firstSeries.Data[index];
                }
                else
                {
                    fractal.Data[index] = 0;
                }

                // A low fractal is tested only when no high fractal was found, so at most one band
                // value lands in fractal.
                if (fractal.Data[index] == 0)
                {
                    if (low2.Data[index] < low4.Data[index]
                        && low2.Data[index] < low3.Data[index]
                        && low2.Data[index] <= low1.Data[index]
                        && low2.Data[index] <= low.Data[index])
                    {
                        fractal.Data[index] = bundle.secondSeries.Data[index];
                    }
                    else
                    {
                        fractal.Data[index] = 0;
                    }
                }

                // A band resets to the two-bars-back high or low only where it equals fractal.
                // Otherwise it carries the previous bar's value forward.
                if (bundle.firstSeries.Data[index] != fractal.Data[index])
                {
                    bundle.firstSeries.Data[index] = bundle.firstSeries.Data[index - 1];
                }
                else
                {
                    bundle.firstSeries.Data[index] = high2.Data[index];
                }

                if (bundle.secondSeries.Data[index] != fractal.Data[index])
                {
                    bundle.secondSeries.Data[index] = bundle.secondSeries.Data[index - 1];
                }
                else
                {
                    bundle.secondSeries.Data[index] = low2.Data[index];
                }

                ++index;
            }

            index = 2;
            while (index < length)
            {
                // From index 2 on, a band value of exactly zero is turned into NULL_VALUE.
                if (bundle.secondSeries.Data[index] == 0)
                {
                    bundle.secondSeries.Data[index] = NULL_VALUE;
                }
                if (bundle.firstSeries.Data[index] == 0)
                {
                    bundle.firstSeries.Data[index] = NULL_VALUE;
                }
                ++index;
            }

            // Final series are stored under their current names, and an existing key is resolved
            // through the bundle's update callbacks. The original band keys also receive them.
            result.AddOrUpdate(bundle.firstSeries.Name, bundle.firstSeries, bundle.GetFirstByName);
            result.AddOrUpdate(bundle.secondSeries.Name, bundle.secondSeries, bundle.GetSecondByName);
            // The indexer overwrites unconditionally, so "fx" and "fl" end up pointing at the same
            // final fields as the newer name keys.
            result["fx"] = bundle.firstSeries;
            result["fl"] = bundle.secondSeries;

            return result;
        }

        /// <summary>
        /// For each bar, takes the spread between the highest high and the lowest low over Periods
        /// bars and scales it by a factor that depends only on Periods.
        /// </summary>
        public static TaSdkField GopalakrishnanRangeIndex(TaSdkField high, TaSdkField low, int Periods)
        {
            var length = GetSize(high);
            var output = new TaSdkField(length);
            if (!TryCompareBars(Periods, 1, length, true))
            {
                return output;
            }

            TaSdkField highest = Highest(high, Periods, "hhv");
            TaSdkField lowest = Lowest(low, Periods, "llv");
            int count = 0;
            while (count < length)
            {
                var range = highest.Data[count] - lowest.Data[count];
                // A spread not above double.Epsilon yields 0.0, so zero or negative ranges never
                // reach the math helpers.
                if (range > double.Epsilon)
                {
                    // The numerator depends on the bar's range, while the denominator is the same
                    // for every bar because it depends only on Periods.
                    output.Data[count] = SerializationSupport.EvaluateMathOp(MathHelpers.ApplyMathFunction(range, 314, 270), 304, 'Ŕ') / MathHelpers.ApplyMathFunction(Periods, 148, 160);
                }
                else
                {
                    output.Data[count] = 0.0;
                }
                ++count;
            }

            return output;
        }
    }
}
