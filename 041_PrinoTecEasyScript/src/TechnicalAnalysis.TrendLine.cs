/*
 * Computes trend and swing series from TaSdkField price arrays, reading bars in index order so
 * that later bars build on values written for earlier ones. InstantaneousTrendLine runs a
 * recursive filter over price and returns its line and a trigger line in a dictionary keyed by
 * name. ComputeSwingChannel keeps two rolling 20-slot lists of swing lows and highs, draws a line
 * through a recent pair on each side, and marks bars with -1 or 1 when the close tests that line.
 * ComputeRecursiveSmoothing tracks running extremes and flips a -1/0/1 direction flag when price
 * crosses a trigger offset from them.
 */
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// The filter weights sum to one, so a flat price passes through unchanged. With alpha 0.07
        /// the weights on s0, s1, s2, t0 and t1 are 0.068775, 0.00245, -0.066325, 1.86 and -0.8649,
        /// which sum to 1.0.
        /// </summary>
        public static ConcurrentDictionary<string, TaSdkField> InstantaneousTrendLine(TaSdkField price, double alpha)
        {
            //Instantaneous Trend line
            int size = GetSize(price); //getting array size

            //Initialize arrays for calcs
            TaSdkField it = new TaSdkField(size); // instant.trendline ,
            TaSdkField trigger = new TaSdkField(size);// trigger
            ConcurrentDictionary<string, TaSdkField> outputs = new ConcurrentDictionary<string, TaSdkField>();
            outputs.AddOrUpdate("InstantaneousTrendLine", it, (k, v) => it);
            outputs.AddOrUpdate("Trigger", trigger, (k, v) => trigger);


            // index number
            int i = new int();


            // The main loop starts at bar 2, so bars 0 and 1 stay NULL_VALUE in both outputs. The
            // trigger also stays NULL_VALUE through bar 6.
            for (i = 0; i < size; i++)//First we have to fill in empty initial values 
            {
                it.Data[i] = NULL_VALUE;
                trigger.Data[i] = NULL_VALUE;
            }

            // loop starts
            for (i = 2; i < size; i++)
            {

                double s0 = price[i];
                double s1 = price[i - 1];
                double s2 = price[i - 2];

                // This is a 1-2-1 weighted average of the last three prices. For prices 10, 12 and
                // 14 it gives (14 + 24 + 10) / 4 = 12. Bars 2 to 6 keep this value, and from bar 7
                // it is overwritten below.
                it.Data[i] = (s0 + (2.0 * s1) + s2) / 4.0; //calc for the early bars where IT equals smoothed price 

                // At bar 7 the recursion reads IT at bars 6 and 5, which the early branch has
                // already filled. The filter therefore starts from smoothed prices rather than
                // from NULL_VALUE.
                if (i >= 7)
                {
                    // calc coefficients and InstantaneousTrendLine for bars 7 and above
                    double t0 = it.Data[i - 1];
                    double t1 = it.Data[i - 2];
                    double c1 = alpha * alpha;
                    double c2 = (1d - alpha);
                    it.Data[i] = ((alpha - (c1 / 4.0)) * s0) + ((0.5 * c1) * s1) - ((alpha - (0.75 * c1)) * s2) + (2.0 * (c2 * t0)) - (c2 * c2 * t1);
                    // The trigger is twice the current IT minus the IT from two bars back. For
                    // example, IT 100 now and 98 two bars ago gives 102.
                    trigger.Data[i] = (2.0 * it.Data[i]) - t1;// based on the previous ITvalue
                }
                else
                {
                    trigger.Data[i] = NULL_VALUE;
                }
            } // end 'for' loop
            return outputs;
        }

        //breakout signals against trend lines through the last swing lows and highs
        internal static TaSdkField ComputeSwingChannel(TaSdkField high, TaSdkField low, TaSdkField close, int period)
        {
            // Slot 0 holds the newest swing, and a price of zero marks an empty slot. The later
            // checks for priorLow != 0 and > 0 rely on this.
            double[] lowPrices = new double[20], highPrices = new double[20];
            int[] lowAges = new int[20], highAges = new int[20];

            int size = GetSize(close);
            TaSdkField signal = new TaSdkField(size);

            // When TryCompareBars rejects the period against the size, the freshly created field
            // is returned with no signals written.
            if (!TryCompareBars(period, 1d, size, true))
            {
                return signal;
            }

            for (int slot = 0; slot < 20; slot++)
            {
                lowPrices[slot] = 0d;
                highPrices[slot] = 0d;
                lowAges[slot] = 0;
                highAges[slot] = 0;
            }

            TaSdkField trueLow = TrueLow(low, close);
            TaSdkField trueHigh = TrueHigh(high, close);
            TaSdkField lowestLow = Lowest(trueLow, period);
            TaSdkField highestHigh = Highest(trueHigh, period);

            // Starting at period keeps bar - period a valid index for the pivot candidate.
            for (int bar = period; bar < size; bar++)
            {
                //age the stored swings
                for (int slot = 0; slot < 20; slot++)
                {
                    // Every stored swing grows one bar older on each bar. A swing stored below
                    // starts at age period, because its pivot lies period bars back.
                    lowAges[slot] = lowAges[slot] + 1;
                    highAges[slot] = highAges[slot] + 1;
                }

                double closePrice = close.Data[bar];
                double pivotLow = low.Data[bar - period];
                int offset;
                int index;

                if (pivotLow < lowestLow.Data[bar])
                {
                    offset = 1;
                    index = bar - period - offset;
                    // The scan walks back from just before the pivot until EvaluateMathOp gives
                    // more than double.Epsilon or the index runs below zero. The bar where it
                    // stops is then tested against the window low.
                    while (index >= 0 && !(SerializationSupport.EvaluateMathOp(pivotLow - low.Data[index], 244, '\u0090') > double.Epsilon))
                    {
                        offset++;
                        index = bar - period - offset;
                    }

                    index = bar - period - offset;
                    // Running out of history ends the whole bar, so the low-line test and the
                    // entire high side are also skipped for this bar.
                    if (index < 0)
                    {
                        continue;
                    }

                    if (pivotLow < lowestLow.Data[index])
                    {
                        //new swing low
                        for (int slot = 19; slot >= 1; slot--)
                        {
                            lowPrices[slot] = lowPrices[slot - 1];
                            lowAges[slot] = lowAges[slot - 1];
                        }
                        lowPrices[0] = pivotLow;
                        lowAges[0] = period;
                    }
                }

                double lastLow = lowPrices[0];
                int lastLowAge = lowAges[0];
                double priorLow = 0d;
                int priorLowAge = 0;
                // The loop takes the first older slot priced below the newest swing. An empty slot
                // sets priorLow to zero, so the loop continues past it rather than stopping.
                for (int slot = 1; slot < 20; slot++)
                {
                    if (lowPrices[slot] < lowPrices[0])
                    {
                        priorLow = lowPrices[slot];
                        priorLowAge = lowAges[slot];
                    }
                    if (priorLow != 0d)
                    {
                        break;
                    }
                }

                if (priorLow > 0d && priorLowAge > lastLowAge)
                {
                    // The slope is the price change per bar of age. For example, lastLow 105 at
                    // age 5 and priorLow 100 at age 15 give 5 / 10 = 0.5.
                    double lowSlope = (lastLow - priorLow) / (priorLowAge - lastLowAge);
                    double lowLine = priorLow;
                    // The loop adds the slope priorLowAge + 1 times. In the example above that is
                    // 100 + 16 × 0.5 = 108.
                    for (int step = priorLowAge; step >= 0; step--)
                    {
                        lowLine += lowSlope;
                    }

                    // The first test uses twice the close minus the true high. A -1 is written
                    // only if, in addition, the close or the bar's low stays above the line (or
                    // above the line less one slope step).
                    if (2d * closePrice - trueHigh.Data[bar] > lowLine)
                    {
                        if (closePrice > lowLine || low.Data[bar] > lowLine - lowSlope)
                        {
                            signal.Data[bar] = -1d;
                        }
                    }
                }

                double pivotHigh = high.Data[bar - period];
                if (pivotHigh > highestHigh.Data[bar])
                {
                    offset = 1;
                    index = bar - period - offset;
                    // The high side mirrors the low side, using the high series and the window
                    // high from Highest.
                    while (index >= 0 && !(SerializationSupport.EvaluateMathOp(pivotHigh - high.Data[index], 1018, 'Ξ') > double.Epsilon))
                    {
                        offset++;
                        index = bar - period - offset;
                    }

                    index = bar - period - offset;
                    if (index < 0)
                    {
                        continue;
                    }

                    // Like the low side, this tests the pivot against the window extreme with the
                    // same sense as its entry check.
                    if (pivotHigh > highestHigh.Data[index])
                    {
                        //new swing high
                        for (int slot = 19; slot >= 1; slot--)
                        {
                            highPrices[slot] = highPrices[slot - 1];
                            highAges[slot] = highAges[slot - 1];
                        }
                        highPrices[0] = pivotHigh;
                        highAges[0] = period;
                    }
                }

                double lastHigh = highPrices[0];
                int lastHighAge = highAges[0];
                double priorHigh = 0d;
                int priorHighAge = 0;
                // As on the low side, this takes the first older slot priced below the newest
                // swing and skips empty slots.
                for (int slot = 1; slot < 20; slot++)
                {
                    if (highPrices[slot] < highPrices[0])
                    {
                        priorHigh = highPrices[slot];
                        priorHighAge = highAges[slot];
                    }
                    if (priorHigh != 0d)
                    {
                        break;
                    }
                }

                if (priorHigh > 0d && priorHighAge > lastHighAge)
                {
                    double highSlope = (lastHigh - priorHigh) / (priorHighAge - lastHighAge);
                    double highLine = priorHigh;
                    for (int step = priorHighAge; step >= 0; step--)
                    {
                        highLine += highSlope;
                    }

                    // This mirrors the low-side test with the true low. A 1 is written only if the
                    // close or the bar's high is also under the line (or under the line less one
                    // slope step).
                    if (2d * closePrice - trueLow.Data[bar] < highLine)
                    {
                        if (closePrice < highLine || high.Data[bar] < highLine - highSlope)
                        {
                            signal.Data[bar] = 1d;
                        }
                    }
                }
            }

            return signal;
        }

        //trend direction that flips once price reverses by the given amount
        internal static TaSdkField ComputeRecursiveSmoothing(TaSdkField source, int mode, double upAmount, double downAmount)
        {
            // The state object carries the two amounts and the input series, and receives OutputA
            // and OutputB, which hold the per-bar offsets used for the triggers.
            MovingAverageName state = new MovingAverageName();
            state.ValueA = upAmount;
            state.ValueB = downAmount;
            state.InputSeries = source;

            int size = state.InputSeries.DataLength;
            TaSdkField direction = new TaSdkField(size);
            state.OutputA = new TaSdkField(size);
            state.OutputB = new TaSdkField(size);
            TaSdkField lowest = new TaSdkField(size);
            TaSdkField highest = new TaSdkField(size);
            TaSdkField upperTrigger = new TaSdkField(size);
            TaSdkField lowerTrigger = new TaSdkField(size);

            int trend = 0;
            // Index 0 of both outputs is seeded with the first input here, because the parallel
            // fill below covers only indices 1 to size - 1.
            state.OutputA.Data[0] = state.InputSeries[0];
            state.OutputB.Data[0] = state.InputSeries[0];

            // A mode of 1 selects FillConstants, and any other value selects CalculatePercentage.
            if (mode == 1)
            {
                // Parallel.For returns only after every index is done, so the offsets are complete
                // before the sequential loop reads them. The iterations may run in any order.
                Parallel.For(1, size, state.FillConstants);
            }
            else
            {
                Parallel.For(1, size, state.CalculatePercentage);
            }

            direction.Data[0] = 0d;
            // Infinite starting extremes let the first real value replace them.
            lowest.Data[0] = double.PositiveInfinity;
            highest.Data[0] = double.NegativeInfinity;
            upperTrigger.Data[0] = state.InputSeries[0];
            lowerTrigger.Data[0] = state.InputSeries[0];

            // Extremes and triggers carry forward each bar and change only when a branch below
            // updates them.
            for (int i = 1; i < size; i++)
            {
                lowest.Data[i] = lowest.Data[i - 1];
                highest.Data[i] = highest.Data[i - 1];
                upperTrigger.Data[i] = upperTrigger.Data[i - 1];
                lowerTrigger.Data[i] = lowerTrigger.Data[i - 1];

                double value = state.InputSeries[i];

                // While trend is 0, both blocks run on the same bar. On bar 1 with a positive
                // OutputA, the value becomes the lowest and the highest, and trend turns to 1.
                if (trend <= 0)
                {
                    if (value < lowest.Data[i])
                    {
                        lowest.Data[i] = value;
                    }
                    upperTrigger.Data[i] = lowest.Data[i] + state.OutputA.Data[i];

                    // A flip needs an actual upward crossing: the previous input must have been at
                    // or below the previous trigger.
                    if (value > upperTrigger.Data[i] && state.InputSeries.Data[i - 1] <= upperTrigger.Data[i - 1])
                    {
                        highest.Data[i] = value;
                        trend = 1;
                    }
                    else if (value > highest.Data[i])
                    {
                        highest.Data[i] = value;
                        trend = 1;
                    }
                }

                // This block also runs on a bar that just turned trend to 1, so the same bar can
                // flip straight back to -1.
                if (trend >= 0)
                {
                    if (value > highest.Data[i])
                    {
                        highest.Data[i] = value;
                    }
                    lowerTrigger.Data[i] = highest.Data[i] - state.OutputB.Data[i];

                    if (value < lowerTrigger.Data[i] && state.InputSeries.Data[i - 1] >= lowerTrigger.Data[i - 1])
                    {
                        lowest.Data[i] = value;
                        trend = -1;
                    }
                    else if (value < lowest.Data[i])
                    {
                        lowest.Data[i] = value;
                        trend = -1;
                    }
                }

                // The output holds the trend in effect after both blocks. Bar 0 is always 0.
                direction.Data[i] = trend;
            }

            return direction;
        }

        /// <summary>
        /// Null value of the DataSeries
        /// </summary>

        /// <summary>
        /// Iceberg volatility indicator
        /// </summary>
        /// <param name="high"></param>
        /// <param name="low"></param>
        /// <param name="close"></param>
        /// <returns></returns>
        public static TaSdkField IcebergVolatilityIndex(TaSdkField high, TaSdkField low, TaSdkField close)
        {
            // Forwards to the overload, filling its remaining parameters with 15, 365 and 1.
            return IcebergVolatilityIndex(high, low, close, 15, 365, 1d);
        }
    }
}
