using System;
using System.Runtime.CompilerServices;

namespace PrinoTec.EasyScript {
    public static partial class TechnicalAnalysis
    {

        /// <summary>
        /// Computes trends using Prime Numbers
        /// </summary>
        /// <param name="source">The source data</param>
        /// <param name="name">The sequence name</param>
        /// <returns>An output sequence</returns>
        public static TaSdkField PrimeNumberOscillator(TaSdkField source, string name)
        {
            var count = source.DataLength;
            var output = new TaSdkField(count, name);
            long exponent = 0, candidate = 0;
            double price = 0, j = 0, k = 0, appn = 0;
            for(var i = 0; i < count; i++)
            {
                // The price is truncated to a whole number before anything else, so fractional
                // prices are compared against a whole-number base; values below double.Epsilon,
                // including zero and negatives, leave the output at its initial value.
                price = (long)source.Data[i];
                if(price < double.Epsilon)
                    continue;

                exponent = 0;
                appn = price;

                // Scales the price up or down by powers of ten until it lies between 10 and 100,
                // recording the shift in exponent so the prime search works on a two-digit range;
                // the 10000 cap stops the loop on values that never reach the band. Example: 7
                // becomes 70 with exponent 1, 1234 becomes 12.34 with exponent -2.
                while (appn < 10.0)
                {
                    exponent++;
                    appn *= 10.0;

                    if (exponent > 10000)
                        break;
                }

                while (appn > 100.0)
                {
                    exponent--;
                    appn /= 10.0;

                    if (exponent < -10000)
                        break;
                }

                candidate = (long)BacktestErrorArgs.ApplyMathFunction(appn - 1.0, '\u0327', '\u0379');
                // Walks downward from the starting candidate to the nearest prime at or below it;
                // if no prime is found before reaching 1, j keeps the value from the previous bar,
                // or 0 on the first.
                while (candidate != 1)
                {
                    if (IsPrime(candidate))
                    {
                        j = candidate;
                        break;
                    }
                    candidate--;
                }

                // Undoes the earlier scaling so j is back in the price's units. Example: price 70
                // scaled with exponent 1, prime 67 becomes 6.7.
                j /= Pow10i((int)exponent);

                candidate = (long)BacktestErrorArgs.ApplyMathFunction(appn + 1.0, '"', '|');
                // Walks upward to the nearest prime, stopping when the candidate equals twice the
                // scaled price; if none is found, k keeps its value from the previous bar.
                while (candidate != appn * 2.0)
                {
                    if (IsPrime(candidate))
                    {
                        k = candidate;
                        break;
                    }
                    candidate++;
                }

                k /= Pow10i((int)exponent);
                // The output is the distance to whichever bounding prime is closer; on a tie the
                // lower prime j wins.
                if (Math.Abs(price - k) < Math.Abs(price - j))
                    output.Data[i] = price - k; // Position on wave (in relation to equilibrium line)
                else
                    output.Data[i] = price - j;
            }

            return output;
        }

        /// <summary>
        /// Computes trends using Prime Numbers
        /// </summary>
        /// <param name="source">The source data</param>
        /// <returns>An output sequence</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField PrimeNumberOscillator(TaSdkField source) => PrimeNumberOscillator(source, string.Empty);

        /// <summary>
        /// Computes the Money Flow Index
        /// </summary>
        /// <param name="periods">The number of periods</param>
        /// <param name="high">The high price</param>
        /// <param name="low">The low price</param>
        /// <param name="close">The close price</param>
        /// <param name="volume">The volume</param>
        /// <param name="name">The sequence name</param>
        /// <returns>Money Flow Index</returns>
        public static TaSdkField MoneyFlowIndex(TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, int periods, string name)
        {
            var count = GetSize(high);
            var output = new TaSdkField(count, name);
            double prevTp = 0, typicalPrice = 0;
            double volParam = 0;
            double positiveRawMoney = 0, negativeRawMoney = 0;
            double moneyRatio = 0, moneyIndex = 0;

            // Returns an all-default series when the period count does not fit the available bars,
            // so callers always get a sequence of the input length.
            if (!TryCompareBars(periods, 1.0, count, true))
                return output;

            // Starts at periods because each window reaches back one bar before its first
            // element to get the previous typical price; earlier bars stay at their default value.
            for (int i = periods; i < count; i++)
            {
                // Both money sums are rebuilt from scratch for every bar, so the cost is
                // proportional to count times periods.
                positiveRawMoney = negativeRawMoney = 0;
                int n = i - periods + 1;

                for (int x = 0; x < periods; x++, n++)
                {
                    prevTp = (high.Data[n - 1] + low.Data[n - 1] + close.Data[n - 1]) / 3.0;

                    volParam = volume.Data[n];

                    // Volume below 1 is clamped to 1, so bars with zero or fractional volume still
                    // carry the typical price into the flow sums.
                    if (volParam < 1)
                        volParam = 1;

                    typicalPrice = (high.Data[n] + low.Data[n] + close.Data[n]) / 3.0;

                    if (typicalPrice > prevTp)
                        positiveRawMoney += typicalPrice * volParam;

                    else if (typicalPrice < prevTp)
                        negativeRawMoney += typicalPrice * volParam;
                }

                // When either sum is zero the ratio is undefined or saturated, so the bar is
                // skipped and keeps its default value rather than being set to 0 or 100.
                if (positiveRawMoney == 0 || negativeRawMoney == 0)
                    continue;

                moneyRatio = positiveRawMoney / negativeRawMoney;
                // Example: positive 300, negative 100 gives ratio 3 and index 100 - 100/4 = 75.
                moneyIndex = 100.0 - (100.0 / (1.0 + moneyRatio));
                output.Data[i] = moneyIndex;
            }

            return output;
        }

        /// <summary>
        /// Computes the Money Flow Index
        /// </summary>
        /// <param name="periods">The number of periods</param>
        /// <param name="high">The high price</param>
        /// <param name="low">The low price</param>
        /// <param name="close">The close price</param>
        /// <param name="volume">The volume</param>
        /// <returns>Money Flow Index</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField MoneyFlowIndex(TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, int periods) => MoneyFlowIndex(high, low, close, volume, periods, string.Empty);

        /// <summary>
        /// Computes the Trade Volume Index
        /// </summary>
        /// <param name="source">The source data</param>
        /// <param name="volume">The volume data</param>
        /// <param name="minTickValue">The minimum tick value</param>
        /// <param name="name">The sequence name</param>
        /// <returns>Trade Volume Index</returns>
        public static TaSdkField TradeVolumeIndex(TaSdkField source, TaSdkField volume, double minTickValue, string name)
        {
            var count = source.DataLength;
            var output = new TaSdkField(count, name);

            // A negative threshold leaves every bar at its default value; zero is accepted and
            // treats any nonzero move as a direction change.
            if (minTickValue < 0)
                return output;

            int i = 0, tendency = 0;
            double tick = 0, tvi = 0;

            for (int t = 1; t < count; t++)
            {
                tick = source.Data[t] - source.Data[t - 1];

                // Moves within plus or minus minTickValue keep the previous direction, so volume
                // continues to be added or subtracted along the last trend; before the first
                // qualifying move the direction is 0 and no volume is counted.
                if (tick > minTickValue)
                    i = 1;
                else if (tick < -minTickValue)
                    i = -1;
                else
                    i = tendency;

                tendency = i;

                if (i == 1)
                    tvi += volume.Data[t];
                else if (i == -1)
                    tvi -= volume.Data[t];

                // Bar 0 is never written, so the running index starts from its default value.
                output.Data[t] = tvi;
            }

            return output;
        }

        /// <summary>
        /// Computes the Trade Volume Index
        /// </summary>
        /// <param name="source">The source data</param>
        /// <param name="volume">The volume data</param>
        /// <param name="minTickValue">The minimum tick value</param>
        /// <returns>Trade Volume Index</returns>
        public static TaSdkField TradeVolumeIndex(TaSdkField source, TaSdkField volume, double minTickValue) => TradeVolumeIndex(source, volume, minTickValue, string.Empty);

        /// <summary>
        /// Computes the Swing Index
        /// </summary>
        /// <param name="open">The open price</param>
        /// <param name="high">The high price</param>
        /// <param name="low">The low price</param>
        /// <param name="close">The close price</param>
        /// <param name="volume">The volume</param>
        /// <param name="limitMoveValue">The limit move value</param>
        /// <param name="name">The sequence name</param>
        /// <returns>Swing Index</returns>
        public static TaSdkField SwingIndex(TaSdkField open, TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, double limitMoveValue, string name)
        {
            var count = GetSize(open);
            var result = new TaSdkField(count, name);

            // limitMoveValue is a divisor in the swing formula, so zero returns an all-default
            // series instead of dividing by zero.
            if (limitMoveValue == 0)
                return result;

            double price1 = 0, priceC = 0, o = 0, priceO = 0, priceH = 0, priceL = 0;
            double k = 0, r = 0, highCloseRange = 0, lowCloseRange = 0, highLowRange = 0, output = 0;

            for (int i = 1; i < count; i++)
            {
                o = open.Data[i - 1];
                priceO = open.Data[i];
                priceH = high.Data[i];
                priceL = low.Data[i];
                price1 = close.Data[i - 1];
                priceC = close.Data[i];

                if (Math.Abs(priceH - price1) > Math.Abs(priceL - price1))
                    k = Math.Abs(priceH - price1);
                else
                    k = Math.Abs(priceL - price1);

                highCloseRange = Math.Abs(priceH - price1);
                lowCloseRange = Math.Abs(priceL - price1);
                highLowRange = Math.Abs(priceH - priceL);

                // Chooses r by whichever of the three ranges is strictly largest; when two ranges
                // tie for the largest, no branch matches and r keeps the previous bar's value.
                if (highCloseRange > lowCloseRange && highCloseRange > highLowRange)
                    r = Math.Abs(priceH - price1) - 0.5 * Math.Abs(priceL - price1) + 0.25 * Math.Abs(price1 - o);
                else if (lowCloseRange > highCloseRange && lowCloseRange > highLowRange)
                    r = Math.Abs(priceL - price1) - 0.5 * Math.Abs(priceH - price1) + 0.25 * Math.Abs(price1 - o);
                else if (highLowRange > highCloseRange && highLowRange > lowCloseRange)
                    r = Math.Abs(priceH - priceL) + 0.25 * Math.Abs(price1 - o);

                // When r is zero the output is not recomputed, so the bar repeats the previous
                // bar's swing value instead of dividing by zero.
                if (r != 0)
                    output = 50.0 * (priceC - price1 + 0.5 * (priceC - priceO) + 0.25 * (price1 - o)) / r * k / limitMoveValue;

                result.Data[i] = output;
            }

            return result;
        }

        /// <summary>
        /// Computes the Swing Index
        /// </summary>
        /// <param name="open">The open price</param>
        /// <param name="high">The high price</param>
        /// <param name="low">The low price</param>
        /// <param name="close">The close price</param>
        /// <param name="volume">The volume</param>
        /// <param name="limitMoveValue">The limit move value</param>
        /// <returns>Swing Index</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField SwingIndex(TaSdkField open, TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, double limitMoveValue) => SwingIndex(open, high, low, close, volume, limitMoveValue, string.Empty);


        /// <summary>
        /// Computes the Accumulative Swing Index
        /// </summary>
        /// <param name="open">The open price</param>
        /// <param name="high">The high price</param>
        /// <param name="low">The low price</param>
        /// <param name="close">The close price</param>
        /// <param name="volume">The volume</param>
        /// <param name="limitMoveValue">The limit move value</param>
        /// <param name="name">The sequence name</param>
        /// <returns>Accumulative Swing Index</returns>
        public static TaSdkField AccumulativeSwingIndex(TaSdkField open, TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, double limitMoveValue, string name)
        {
            var count = GetSize(open);
            var output = new TaSdkField(count, name);

            if (limitMoveValue == 0)
                return output;

            // The running total is built from the swing index, so bar 0 stays at its default and
            // each later bar adds its swing to the prior total.
            TaSdkField input = SwingIndex(open, high, low, close, volume, limitMoveValue);

            int i = 1;
            while (i < count)
            {
                output.Data[i] = input.Data[i] + output.Data[i - 1];
                i++;
            }

            return output;
        }

        /// <summary>
        /// Computes the Accumulative Swing Index
        /// </summary>
        /// <param name="open">The open price</param>
        /// <param name="high">The high price</param>
        /// <param name="low">The low price</param>
        /// <param name="close">The close price</param>
        /// <param name="volume">The volume</param>
        /// <param name="limitMoveValue">The limit move value</param>
        /// <returns>Accumulative Swing Index</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField AccumulativeSwingIndex(TaSdkField open, TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, double limitMoveValue) => AccumulativeSwingIndex(open, high, low, close, volume, limitMoveValue, string.Empty);

        /// <summary>
        /// Computes approximation of the Relative Strength Index using exponential smoothing used by Welles Wilder
        /// </summary>
        /// <param name="source">The source data</param>
        /// <param name="periods">The number of periods</param>
        /// <param name="name">The sequence name</param>
        /// <returns>Relative Strength Index</returns>
        public static TaSdkField RelativeStrengthIndex(TaSdkField source, int periods, string name)
        {

            var count = source.Data.size();
            var output = new TaSdkField(count, name);

            if (!TryCompareBars(periods, 1.0, count, true))
                return output;

            //Build up for the required number of periods
            double normalize = 1.0 / periods;
            double sumUp = 0, sumDown = 0;

            // The seed averages the first periods price changes, so bars 0 through periods have no
            // output.
            for (int i = 1; i <= periods; i++)
            {
                double prevPrice = source.Data[i - 1];
                double price = source.Data[i];
                if (price > prevPrice)
                    sumUp += price - prevPrice;
                else if (price < prevPrice)
                    sumDown += prevPrice - price;
            }

            sumUp *= normalize;
            sumDown *= normalize;

            int recalc = periods + 1;
            while (recalc < count)
            {
                double prevPrice = source.Data[recalc - 1];
                double price = source.Data[recalc];

                // Wilder smoothing: each new average is (previous average * (periods - 1) +
                // current change) / periods. Example with periods 14: average up 2, gain 3 gives
                // (2*13 + 3)/14 ≈ 2.07.
                sumUp *= periods - 1;
                sumDown *= periods - 1;

                if (price > prevPrice) sumUp += price - prevPrice;
                else if (price < prevPrice) sumDown += prevPrice - price;

                sumUp *= normalize;
                sumDown *= normalize;

                // When the smoothed down move is effectively zero the bar is left at its default
                // value rather than dividing by zero.
                if (Math.Abs(sumDown) > double.Epsilon)
                {
                    var rs = sumUp / sumDown;
                    output.Data[recalc] = 100.0 - 100.0 / (1.0 + rs);
                }
                recalc++;
            }

            return output;
        }

        /// <summary>
        /// Computes approximation of the Relative Strength Index using exponential smoothing used by Welles Wilder
        /// </summary>
        /// <param name="source">The source data</param>
        /// <param name="periods">The number of periods</param>
        /// <returns>Relative Strength Index</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField RelativeStrengthIndex(TaSdkField source, int periods) => RelativeStrengthIndex(source, periods, string.Empty);

        /// <summary>
        /// Computes approximation of the Relative Strength Index using exponential smoothing used by Welles Wilder and Renders it in percents
        /// </summary>
        /// <param name="source">The source data</param>
        /// <param name="periods">The number of periods</param>
        /// <returns>Generic Oscillator Index</returns>
        public static TaSdkField RSIPercent(TaSdkField source, int periods)
        { 
            var count = source.DataLength;
            var output = new TaSdkField(count);

            // Checked here as well so that too-short inputs return an unnamed default series
            // without computing the RSI.
            if (!TryCompareBars(periods, 1.0, count, true))
                return output;

            return GenericOscillator(RelativeStrengthIndex(source, periods, string.Empty), periods);
        }
    }
}
