/*
 * Three indicator builders over TaSdkField price series: two band-following trend lines and a
 * recursive smoothing filter. Each allocates an output the size of the input and returns it
 * unfilled when TryCompareBars rejects the period. Otherwise it walks the bars from index 1,
 * reading values from the previous bar. SuperTrend and SimpleSuperTrend build an upper and a lower
 * band around a midline and keep a running direction. Each band is held still while the trend runs
 * and reset when the direction flips. GaussianFilter carries up to four earlier outputs from bar
 * to bar.
 */
namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {

        /// <summary>
        /// Output is the lower band while the direction is up and the upper band while it is down;
        /// index 0 and any bar skipped by the second loop's guard keep the value the output was
        /// created with.
        /// </summary>
        public static TaSdkField SuperTrend ( TaSdkField high, TaSdkField low, TaSdkField close, int periods, int strength, double multiplier, int MAType )
        {
            int size = GetSize(high);
            TaSdkField numArray = new TaSdkField(size);
            if (!TryCompareBars(periods, 1.0, size, true))
                return numArray;

            TaSdkField maHigh = Highest(high, periods);
            TaSdkField maLow = Lowest(low, periods);
            // Band width is a moving average, chosen by MAType, of the gap between the highest
            // high and the lowest low over periods.
            TaSdkField taSdkField = GetMAByType(Difference(maHigh, maLow, periods), periods, MAType);
            TaSdkField tma = Highest(high, strength);
            TaSdkField tmaLow = Lowest(low, strength);
            // The midline is the mean of EMAs of high and low over strength, so strength sets how
            // fast the bands follow price.
            TaSdkField maStrength = ExponentialMovingAverage(high, strength);
            TaSdkField maStrengthLow = ExponentialMovingAverage(low, strength);
            TaSdkField taSdkField1 = new TaSdkField(size);
            TaSdkField taSdkField2 = new TaSdkField(size);
            TaSdkField supertrend1 = new TaSdkField(size);
            // First pass writes the midline and raw bands only where the guard conditions hold;
            // other bars keep their initial values, and the second pass then skips them.
            for (int index = 0; index < size; ++index)
            {
                double num1 = maStrength.Data[index];
                double num2 = maStrengthLow.Data[index];
                if (SerializationSupport.EvaluateMathOp(num1, 361, 'č') > double.Epsilon && SerializationSupport.EvaluateMathOp(num2, 178, 'Ö') > double.Epsilon)
                {
                    double num3 = (num1 + num2) / 2.0;
                    taSdkField1.Data[index] = num3;
                    double num4 = taSdkField.Data[index];
                    if (SerializationSupport.EvaluateMathOp(num4, 167, 'Ã') > double.Epsilon)
                    {
                        // Example: midline 100, width 4, multiplier 2 give an upper band of 108
                        // and a lower band of 92.
                        double num5 = num3 + num4 * multiplier;
                        double num6 = num3 - num4 * multiplier;
                        taSdkField2.Data[index] = num5;
                        supertrend1.Data[index] = num6;
                    }
                }
            }
            // num holds the direction from the last processed bar, and direction persists across
            // bars where neither breakout test passes.
            int num = 1;
            int direction = 1;
            int maDirection = 0;
            int superTrendDirection = 0;
            for (int index = 1; index < size; ++index)
            {
                double closeValue = close.Data[index];
                double num7 = taSdkField2.Data[index - 1];
                double num8 = supertrend1.Data[index - 1];
                double num12 = taSdkField2.Data[index];
                double num14 = supertrend1.Data[index];
                double num11 = tma.Data[index - 1];
                double num9 = tmaLow.Data[index - 1];
                double num10 = taSdkField1.Data[index];
                double num13 = taSdkField.Data[index];
                // If any guard fails, the bar is skipped entirely, so the bands, direction and num
                // carry over unchanged.
                if (SerializationSupport.EvaluateMathOp(closeValue, 418, 'ǆ') < double.Epsilon
                    || SerializationSupport.EvaluateMathOp(num7, 163, 'Ç') < double.Epsilon
                    || SerializationSupport.EvaluateMathOp(num8, 568, 'ɜ') < double.Epsilon
                    || SerializationSupport.EvaluateMathOp(num12, 334, 'Ī') < double.Epsilon
                    || SerializationSupport.EvaluateMathOp(num14, 334, 'Ī') < double.Epsilon
                    || SerializationSupport.EvaluateMathOp(num11, 364, 'Ĉ') < double.Epsilon
                    || SerializationSupport.EvaluateMathOp(num9, 535, 'ɳ') < double.Epsilon
                    || SerializationSupport.EvaluateMathOp(num10, 167, 'Ã') < double.Epsilon
                    || SerializationSupport.EvaluateMathOp(num13, 997, '\u0381') < double.Epsilon
                    || SerializationSupport.EvaluateMathOp(num12, 820, '\u0350') < double.Epsilon
                    || SerializationSupport.EvaluateMathOp(num7, 196, '\u00A0') < double.Epsilon
                    || SerializationSupport.EvaluateMathOp(num14, 50, 'V') < double.Epsilon
                    || SerializationSupport.EvaluateMathOp(num8, 858, '\u033E') < double.Epsilon
                    || SerializationSupport.EvaluateMathOp(num11, 184, 'Ü') < double.Epsilon
                    || SerializationSupport.EvaluateMathOp(num9, 810, '\u034E') < double.Epsilon)
                    continue;

                // An up breakout needs close above both the previous upper band and the previous
                // strength-window highest high; a down breakout needs close below the previous
                // lower band and lowest low.
                if (closeValue > num7 && closeValue > num11)
                    direction = 1;
                else if (closeValue < num8 && closeValue < num9)
                    direction = -1;
                // maDirection marks the bar where direction turns from up to down, and
                // superTrendDirection marks the turn from down to up.
                maDirection = direction < 0 && num > 0 ? 1 : 0;
                superTrendDirection = direction > 0 && num < 0 ? 1 : 0;
                // While the trend is up the lower band cannot fall, and while it is down the upper
                // band cannot rise; writing back lets the next bar read the held value.
                if (direction > 0 && num14 < num8)
                {
                    num14 = num8;
                    supertrend1.Data[index] = num14;
                }
                if (direction < 0 && num12 > num7)
                {
                    num12 = num7;
                    taSdkField2.Data[index] = num12;
                }
                // On a flip the band is rebuilt from the midline and width, overriding the hold;
                // flipping down at midline 100, width 4, multiplier 2 sets the upper band to 108.
                if (maDirection == 1)
                {
                    num12 = num10 + num13 * multiplier;
                    taSdkField2.Data[index] = num12;
                }
                if (superTrendDirection == 1)
                {
                    num14 = num10 - num13 * multiplier;
                    supertrend1.Data[index] = num14;
                }
                numArray.Data[index] = direction == 1 ? num14 : num12;
                // Updated only on processed bars, so the next flip test compares against the last
                // processed bar.
                num = direction;
            }
            return numArray;
        }

        /// <summary>
        /// Bands are median price plus and minus the ATR scaled by multiplier; the output follows
        /// the lower band while up and the upper while down.
        /// </summary>
        public static TaSdkField SimpleSuperTrend (
          TaSdkField high,
          TaSdkField low,
          TaSdkField close,
          int periods,
          double multiplier,
          int MAType)
        {
            int size = GetSize(high);
            TaSdkField numArray = new TaSdkField(size);
            if (!TryCompareBars(periods, 1.0, size, true))
                return numArray;

            TaSdkField averageTrueRange = AverageTrueRange(high, low, close, periods, MAType);
            averageTrueRange = Multiply(averageTrueRange, multiplier, 0);
            TaSdkField medianPrice = MedianPrice(high, low);
            // tma serves as the upper band and taSdkField as the lower; both are changed in place
            // below.
            TaSdkField tma = Sum(medianPrice, averageTrueRange, periods);
            TaSdkField taSdkField = Difference(medianPrice, averageTrueRange, periods);
            // Each bar first copies the previous direction, so the value at index 0 sets the
            // starting direction.
            TaSdkField supertrend1 = new TaSdkField(size, "", 1.0);
            TaSdkField trendDown = new TaSdkField(size);
            TaSdkField trendUp = new TaSdkField(size);
            for (int index = 1; index < size; ++index)
            {
                supertrend1.Data[index] = supertrend1.Data[index - 1];
                // The breakout tests use the previous bar's bands, which may already hold earlier
                // held or reset values.
                if (close.Data[index] > tma.Data[index - 1])
                    supertrend1.Data[index] = 1.0;
                else if (close.Data[index] < taSdkField.Data[index - 1])
                    supertrend1.Data[index] = -1.0;
                // These flags are 1 only on the bar where the direction changes sign.
                trendDown.Data[index] = supertrend1.Data[index] < 0.0 && supertrend1.Data[index - 1] > 0.0 ? 1.0 : 0.0;
                trendUp.Data[index] = supertrend1.Data[index] > 0.0 && supertrend1.Data[index - 1] < 0.0 ? 1.0 : 0.0;
                // Example: trend up, previous lower band 95, raw band now 93, so the band stays at
                // 95.
                if (supertrend1.Data[index] > 0.0 && taSdkField.Data[index] < taSdkField.Data[index - 1])
                    taSdkField.Data[index] = taSdkField.Data[index - 1];
                if (supertrend1.Data[index] < 0.0 && tma.Data[index] > tma.Data[index - 1])
                    tma.Data[index] = tma.Data[index - 1];
                // On a flip the opposite band restarts from its raw median ± ATR value.
                if (trendDown.Data[index] > 0.0)
                    tma.Data[index] = medianPrice.Data[index] + averageTrueRange.Data[index];
                if (trendUp.Data[index] > 0.0)
                    taSdkField.Data[index] = medianPrice.Data[index] - averageTrueRange.Data[index];
                numArray.Data[index] = supertrend1.Data[index] > 0.0 ? taSdkField.Data[index] : tma.Data[index];
            }
            return numArray;
        }

        /// <summary>
        /// Out-of-range arguments are clamped: periods to at least 2, poles to 1 through 4.
        /// </summary>
        public static TaSdkField GaussianFilter ( TaSdkField source, int periods, int poles )
        {
            if (periods < 2)
                periods = 2;

            if (poles < 1)
                poles = 1;

            if (poles > 4)
                poles = 4;

            int length = source.DataLength;
            TaSdkField numArray = new TaSdkField(length);
            if (!TryCompareBars(periods, 1.0, length, true))
                return numArray;

            // 2π/periods; periods 10 gives about 0.628.
            double num2 = 6.283185307179586 / periods;

            double num4 = BacktestErrorArgs.ApplyMathFunction(num2, 'ª', 'ö');

            double num5 = Constants.SelectMinOrPower(sqrtOf2, 2.0 / poles, 1014, 964) - 1.0;

            double num6 = (1.0 - num4) / num5;

            // num7 is the input weight and num8 = 1 − num7 the feedback weight; their powers are
            // precomputed for the pole formulas.
            double num7 = -num6 + Candlestick.SqrtValue(num6 * num6 + 2.0 * num6, 'Ú', 166);

            double num8 = 1.0 - num7;

            double num9 = num8 * num8;

            double num10 = num8 * num8 * num8;

            double num11 = num9 * num9;

            double num12 = num7 * num7;

            double num13 = num7 * num7 * num7;

            double num14 = num12 * num12;

            // sourceData serves as the previous output; num15, num16 and num19 hold the outputs
            // two, three and four bars back, all seeded with the first input.
            double sourceData = source.Data[0];

            double num15 = sourceData;

            double num16 = num15;

            double num19 = num16;

            numArray.Data[0] = NULL_VALUE;

            for (int index = 1; index < length; ++index)
            {
                double num17 = 0.0;

                double num18 = source.Data[index];

                // When the first check holds, the bar outputs NULL_VALUE and history is untouched;
                // when the second holds on the carried value, the carried value is replaced by the
                // current input, reseeding the recursion.
                if (Variable.IsValidValue(num18, 836, '\u032A'))
                {
                    numArray.Data[index] = NULL_VALUE;
                }
                else if (Variable.IsValidValue(sourceData, 56, 'V'))
                {
                    sourceData = num18;
                    numArray.Data[index] = NULL_VALUE;
                }
                else
                {
                    // Feedback terms follow binomial coefficients with alternating signs; for 2
                    // poles, output = num7²·input + 2·num8·y1 − num8²·y2.
                    switch (poles)
                    {
                        case 1:
                            num17 = num7 * num18 + num8 * sourceData;
                            break;
                        case 2:
                            num17 = num12 * num18 + 2.0 * num8 * sourceData - num9 * num15;
                            break;
                        case 3:
                            num17 = num13 * num18 + 3.0 * num8 * sourceData - 3.0 * num9 * num15 + num10 * num16;
                            break;
                        case 4:
                            num17 = num14 * num18 + 4.0 * num8 * sourceData - 6.0 * num9 * num15 + 4.0 * num10 * num16 - num11 * num19;
                            break;
                    }
                    // History shifts from oldest to newest, so each slot takes the newer value
                    // before sourceData is overwritten with this bar's output.
                    num19 = num16;
                    num16 = num15;
                    num15 = sourceData;
                    sourceData = num17;
                    numArray.Data[index] = num17;
                }
            }
            return numArray;
        }
    }
}
