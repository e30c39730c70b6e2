/*
 * Computes several indicators over a price series held in TaSdkField arrays, each returning fields
 * sized to the input. SineWave runs a bar-by-bar cascade of smoothing and phase measurement in
 * which later stages read earlier stages' previous bars, so the loop must stay sequential.
 * SplineMovingAverage fits a spline through channel midpoints found at swing bars.
 * GenericOscillator and ZScore compute per-bar ratios, either through Parallel.For or through a
 * System.Numerics vector loop followed by a scalar tail, depending on
 * StrategyHelpers.HasVectorAcceleration.
 */
using calneVo;
using Engine;
using System;
using System.Threading.Tasks;
using System.Numerics;
using System.Collections.Concurrent;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {     
        /// <summary>
        /// Returns a dictionary keyed by each output field's Name; both fields are added before
        /// validation, so rejected input still yields both keys.
        /// </summary>
        public static ConcurrentDictionary<string, TaSdkField> SineWave(TaSdkField source, int periods)
        {
            var size = source.DataLength;

            var result = new ConcurrentDictionary<string, TaSdkField>();
            var value = new TaSdkField(size, "InPhase");
            result.AddOrUpdate(value.Name, value, (n, t) => value);

            var quadrature = new TaSdkField(size, "Quadrature");
            result.AddOrUpdate(quadrature.Name, quadrature, (n, t) => quadrature);

            // When TryCompareBars rejects periods against size, the two output fields are returned
            // as allocated.
            if (!TryCompareBars(periods, 1, size, true))
                return result;

            var BP = new TaSdkField(size);
            var detrendedPrice = new TaSdkField(size);
            var smoothPrice = new TaSdkField(size);
            var i1 = new TaSdkField(size);
            var i2 = new TaSdkField(size);
            var period = new TaSdkField(size);
            var measuredPeriod = new TaSdkField(size);
            var deltaPhase = new TaSdkField(size);
            var q1 = new TaSdkField(size);

            // Stages start at increasing warm-up offsets (periods, +3, +6, +46), so each stage
            // reads back only as far as earlier stages have written.
            for (int i = 0; i < size; i++)
            {
                if (i < periods)
                    continue;

                BP.Data[i] = source[i] - source[i - periods];

                if (i < periods + 3)
                    continue;

                // detrendedPrice is BP lagged three bars; i2 smooths it exponentially with weight
                // 0.33.
                detrendedPrice.Data[i] = BP[i - 3];
                i2.Data[i] = 0.33 * detrendedPrice[i] + 0.67 * i2[i - 1];

                if (i < periods + 6)
                    continue;

                smoothPrice.Data[i] = 0.75 * (BP[i] - BP[i - 6]) + 0.25 * (BP[i - 2] - BP[i - 4]);
                period.Data[i] = 0.2 * smoothPrice[i] + 0.8 * period[i - 1];

                // The arctangent is skipped when the i2 sum is effectively zero, leaving that
                // bar's measuredPeriod as the field holds it.
                if (Math.Abs(i2[i] + i2[i - 1]) > double.Epsilon)
                    measuredPeriod.Data[i] = RadToDeg(Math.Atan(Math.Abs(period[i] + period[i - 1]) / Math.Abs(i2[i] + i2[i - 1])));

                // These corrections map the arctangent result, which lies between 0 and 90 because
                // its numerator and denominator are absolute values, into the 0 to 360 range by the
                // signs of i2 and period.
                if (i2[i] < 0 && period[i] > 0)
                    measuredPeriod.Data[i] = 180 - measuredPeriod[i];
                if (i2[i] < 0 && period[i] < 0)
                    measuredPeriod.Data[i] = 180 + measuredPeriod[i];
                if (i2[i] > 0 && period[i] < 0)
                    measuredPeriod.Data[i] = 360 - measuredPeriod[i];

                // Phase change is previous minus current; when the angle wraps from above 270 back
                // below 90, 360 is added, e.g. previous 10 and current 350 give 360 + 10 - 350 =
                // 20.
                deltaPhase.Data[i] = measuredPeriod[i - 1] - measuredPeriod[i];

                if (measuredPeriod[i - 1] < 90 && measuredPeriod[i] > 270)
                    deltaPhase.Data[i] = 360 + measuredPeriod[i - 1] - measuredPeriod[i];

                // Clamping to 1..60 bounds the cycle search below: at most 60 per bar means at
                // least seven bars are needed to pass 360.
                if (deltaPhase[i] < 1) deltaPhase.Data[i] = 1;

                if (deltaPhase[i] > 60) deltaPhase.Data[i] = 60;

                // Zero marks "not yet found", which works because j = 0 can never exceed 360 after
                // clamping.
                q1.Data[i] = 0;

                if (i < periods + 46)
                    continue;

                var phaseSum = 0.0;
                // q1 becomes the first index j at which the running sum of up to 40 deltas passes
                // 360; with all deltas at 60 that is j = 6.
                for (var j = 0; j < 40; j++)
                {
                    phaseSum += deltaPhase[i - j];

                    if (phaseSum > 360 && q1[i] == 0)
                        q1.Data[i] = j;
                }

                // If 40 bars never accumulate 360, the previous bar's cycle length is carried
                // forward.
                if (q1[i] == 0)
                    q1.Data[i] = q1[i - 1];

                // i1 smooths the cycle length with weight 0.25; its rounded value sets the window
                // of the phase sums.
                i1.Data[i] = 0.25 * q1[i] + 0.75 * i1[i - 1];

                int dcPeriod = (int)Math.Round(i1[i]);
                double real = 0, imag = 0;
                for (var j = 0; j < dcPeriod; j++)
                {
                    // 360 * j / dcPeriod is integer arithmetic, so each angle is a whole number of
                    // degrees, e.g. dcPeriod 7 and j 1 give 51.
                    real += Math.Cos(DegToRad(360 * j / dcPeriod)) * source[i - j];
                    imag += Math.Sin(DegToRad(360 * j / dcPeriod)) * source[i - j];
                }

                double dcPhase = 0;
                // With imag near zero the phase is set to plus or minus 90 by the sign of real; if
                // dcPeriod rounds to 0 the sums stay 0, giving phase 0, then 90 after the shift,
                // and InPhase 1.
                if (Math.Abs(imag) > 0.001)
                {
                    dcPhase = RadToDeg(Math.Atan(real / imag));
                } 
                else
                {
                    dcPhase = 90.0 * Math.Sign(real);
                }

                // Arctangent yields -90..90; adding 180 for negative imag selects the half-plane,
                // then the 90 offset is applied.
                if (imag < 0)
                    dcPhase += 180;
                dcPhase += 90.0;

                // Phases above 315 are wrapped down by 360.
                if (dcPhase > 315)
                    dcPhase -= 360;

                value.Data[i] = Math.Sin(DegToRad(dcPhase));
                // Quadrature is the same sine advanced by 45 degrees.
                quadrature.Data[i] = Math.Sin(DegToRad(dcPhase + 45));
            }

            return result;
        }

        public static TaSdkField SplineMovingAverage(TaSdkField source, TaSdkField up, TaSdkField down, int periods)
        {
            var size = MathHelpers.size(source.Data);
            var result = new TaSdkField(size);

            if (!TryCompareBars(periods, 1, size, true))
                return result;

            // Channels come from swing points of the rolling highest up and lowest down values.
            var upperchannel = SwingHigh(Highest(up, periods), 1, 1, 2);
            var downchannel = SwingLow(Lowest(down, periods), 1, 1, 2);

            var spline = new Spline();

            // Each swing bar adds a knot at the midpoint of source and the band; a bar that is
            // both a high and a low swing adds two knots at the same x.
            for (var i = 0; i < size; i++)
            {
                if (upperchannel[i] > 0)
                    spline.Add(i, (source[i] + up[i]) / 2.0);
                if (downchannel[i] > 0)
                    spline.Add(i, (source[i] + down[i]) / 2.0);
            }

            // Output begins at twice the period, clamped into 0..size-1, e.g. periods 10 and size
            // 15 start at 14.
            var start = 2 * periods;
            if (start >= size)
                start = size - 1;
            if (start < 0)
                start = 0;
            for (var i = start; i < size; i++)
            {
                result.Data[i] = spline.Get(i);
            }
            return result;
        }

        public static TaSdkField GenericOscillator(TaSdkField source, int periods)
        {
            var size = source.DataLength;
            var result = new TaSdkField(size);

            if (!TryCompareBars(periods, 1, size, true))
                return result;

            var hh = Highest(source, periods);
            var ll = Lowest(source, periods);

            if (!StrategyHelpers.HasVectorAcceleration(264, 370))
            {
                // Scalar path starts at periods - 1, the first full window; bars with a flat range
                // are left as allocated.
                Parallel.For(periods - 1, size,
                    x =>
                    {
                        var range = hh[x] - ll[x];
                        if (Math.Abs(range) > double.Epsilon)
                            result.Data[x] = ((source[x] - ll[x]) * 100.0) / range;
                    });
                return result;
            }

            var vectorSize = System.Numerics.Vector<double>.Count;
            var vector100 = new Vector<double>(100);

            var i = periods - 1;

            // The condition i < size - vectorSize leaves any final chunk, including one ending
            // exactly at size, to the scalar loop.
            for (; i < size - vectorSize; i += vectorSize)
            {
                var high = new Vector<double>(hh.Data, i);
                var low = new Vector<double>(ll.Data, i);
                var vector = new Vector<double>(source.Data, i);
                var range = high - low;
                // Position within the range as a percentage, e.g. source 15, low 10, high 20 gives
                // 50; lanes with a zero range are forced to 0.
                var oscillator = Vector.ConditionalSelect(Vector.GreaterThan(Vector.Abs(range), Vector<double>.Zero), (vector - low) * vector100 / range, Vector<double>.Zero);
                oscillator.CopyTo(result.Data, i);
            }

            for (; i < size; i++)
            {
                var high = hh[i];
                var low = ll[i];
                var range = high - low;

                if (Math.Abs(range) > double.Epsilon)
                    result.Data[i] = ((source[i] - low) * 100.0) / range;
            }

            return result;
        }

        /// <summary>
        /// Standard Score / Z-Score (μ = 0, σ = 1)
        /// </summary>
        /// <param name="source">Price to use for calculation</param>
        /// <param name="periods">Periods to use for calculation</param>
        /// <returns>TaSdkField with calculated data</returns>
        public static TaSdkField ZScore(TaSdkField source, int periods)
        {
            var size = source.DataLength;
            var result = new TaSdkField(size);

            if (!TryCompareBars(periods, 1, size, true))
                return result;

            // Sample standard deviation and mean over the same window, both assumed aligned so
            // that index periods - 1 is the first full value.
            var sma = SimpleMovingAverage(source, periods);
            var deviation = StandardDeviation(source, periods, 1.0, 1);

            if (!StrategyHelpers.HasVectorAcceleration(163, 217))
            {
                Parallel.For(periods - 1, size,
                    x =>
                    {
                        var d = deviation[x];
                        if (Math.Abs(d) > double.Epsilon)
                            result.Data[x] = (source[x] - sma[x]) / d;
                    });
                return result;
            }

            var vectorSize = System.Numerics.Vector<double>.Count;

            var i = periods - 1;
            for (; i < size - vectorSize; i += vectorSize)
            {
                var dev = new Vector<double>(deviation.Data, i);
                var absv = Vector.Abs(dev);
                var src = new Vector<double>(source.Data, i);
                var s = new Vector<double>(sma.Data, i);
                var denominator = (src - s) / dev;
                // Division runs in every lane; lanes whose deviation is exactly zero are then
                // replaced with 0, while the scalar paths test against double.Epsilon.
                var ps = Vector.ConditionalSelect(Vector.GreaterThan(absv, Vector<double>.Zero), denominator, Vector<double>.Zero);
                ps.CopyTo(result.Data, i);
            }

            // Handles the remaining bars that did not fill a whole vector.
            for (; i < size; i++)
            {
                var p = source[i];
                var s = sma[i];
                var d = deviation[i];
                if (Math.Abs(d) > double.Epsilon)
                    result.Data[i] = (p - s) / d;
            }

            return result;
        }
    }
}
