/*
 * Computes moving-average style indicators over a TaSdkField price series, each returning a new
 * field of the same length as the source. Every method first calls TryCompareBars and returns its
 * freshly created field unfilled when that call fails. Several methods build on others:
 * VariableMovingAverage weights by ChandeMomentumOscillator, TriangularMovingAverage chains
 * SimpleMovingAverage, DEMA and TEMA stack ExponentialMovingAverage, and VIDYA uses a field taken
 * from Regression. Bars that depend only on source values are filled with Parallel.For or
 * System.Numerics vectors, while recursive averages run in a plain sequential loop.
 */
using System.Threading.Tasks;
using Engine;

namespace PrinoTec.EasyScript
{
    /// <summary>
    /// Technical analysis indicator functions.
    /// </summary>
    public static partial class TechnicalAnalysis
    {
#pragma warning disable IDE1006 // Naming Styles
        /// <summary>
        /// Adaptive exponential average whose weight for each bar is the absolute Chande Momentum
        /// value over the same periods, so strong trends pull the average towards price and flat
        /// markets hold it still.
        /// </summary>
        public static TaSdkField VariableMovingAverage(TaSdkField source, int periods, string name)
        {
            double adjustment, lastFva;

            // The oscillator is computed before the range check below, so its cost is paid even
            // when an unfilled field is returned.
            var cmo = ChandeMomentumOscillator(source, periods);
            var length = source.DataLength;
            var chartsData = new TaSdkField(length, name);
            // Unlike the other methods, the bound passed here is half the data length, e.g. 201
            // bars gives 100 via length >> 1.
            if (!TryCompareBars(periods, 1, length >> 1, true)) return chartsData;

            // The chart field is freshly created and index 0 is never written; the recursion
            // starts from the first price.
            lastFva = source.Data[0];

            for (var i = 1; i < length; i++)
            {
                // The oscillator values computed above lie in -1..1, so taking the absolute value
                // gives a weight of at most 1, e.g. |0.5| = 0.5 of the new price.
                adjustment = cmo.Data[i];
                var price = source.Data[i];
                if (adjustment < 0) adjustment = -adjustment;
                // Example: adjustment 0.5, price 10 and lastFva 8 give 0.5*10 + 0.5*8 = 9, which
                // becomes the next lastFva.
                var fva = adjustment * price + (1.0 - adjustment) * lastFva;
                chartsData.Data[i] = fva;
                lastFva = fva;
            }

            // The count of leading bars to blank comes from periods * 1.75 passed through
            // ApplyMathFunction and cast to int; those bars are overwritten with 0.0 even though
            // the loop above already computed them.
            var warmupBars = (int)BacktestErrorArgs.ApplyMathFunction(periods * 1.75, 'Ƌ', 'Ǖ');
            for (var i = 0; i < warmupBars; i++)
                chartsData.Data[i] = 0.0;

            return chartsData;
        }
        /// <summary>
        /// Triangular average built as a simple moving average of a simple moving average, with the
        /// period split between the two passes.
        /// </summary>
        public static TaSdkField TriangularMovingAverage(TaSdkField source, int periods, string name)
        {
            int biggerPeriods;
            int smallerPeriods;

            var length = source.DataLength;
            var chartsData = new TaSdkField(length, name);

            if (!TryCompareBars(periods, 1, length, true)) return chartsData;
            // True for even periods; the odd case is handled by integer division, e.g. periods 7
            // gives 7 / 2 + 1 = 4 for both passes.
            if (periods % 2 <= 0)
            {
                biggerPeriods = (int)BacktestErrorArgs.ApplyMathFunction(periods / 2d, 'Ű', 'Į');
                // For even periods the two passes differ by one bar, the second being one longer
                // than the value returned by ApplyMathFunction.
                smallerPeriods = biggerPeriods + 1;
            }
            else
            {
                biggerPeriods = (periods / 2) + 1;
                smallerPeriods = biggerPeriods;
            }

            // The named field created above is returned only when the check fails; otherwise the
            // result is whatever the second SimpleMovingAverage call returns.
            chartsData = SimpleMovingAverage(source, biggerPeriods);
            chartsData = SimpleMovingAverage(chartsData, smallerPeriods);

            return chartsData;
        }
        /// <summary>
        /// Linearly weighted average where the oldest bar in the window has weight 1 and the
        /// current bar has weight periods.
        /// </summary>
        public static TaSdkField WeightedMovingAverage(TaSdkField source, int periods, string name)
        {
            var (weightSum, length) = (0.0, source.DataLength);
            var sma = new TaSdkField(length, name);
            if (!TryCompareBars(periods, 1, length, true)) return sma;

            // The loop sums 1..periods, i.e. periods*(periods+1)/2, e.g. 10 for periods 4; its
            // reciprocal is stored so each bar needs one multiply instead of a divide.
            for (var i = 0; i < periods; i++)
            {
                weightSum += 1 + i;
            }
            weightSum = 1 / weightSum;
            // Each bar reads only source data, so bars can run in parallel; bars below index
            // periods are not written.
            Parallel.For(periods, length, i =>
            {
                double arrSum = 0, currIndex = 1;
                // Example for periods 3 at i = 5: Data[3]*1 + Data[4]*2 + Data[5]*3, then times
                // 1/6.
                for (var j = i - periods + 1; j <= i; j++)
                    arrSum += source.Data[j] * currIndex++;
                sma.Data[i] = arrSum * weightSum;
            });

            return sma;
        }
        /// <summary>
        /// Blends each price with the previous price using a per-bar factor from the Regression
        /// result scaled by r2scale; the previous price, not the previous output, is used, so bars
        /// are independent and can be vectorised or run in parallel.
        /// </summary>
        public static TaSdkField VIDYA(TaSdkField source, int periods, double r2scale, string name)
        {
            var length = source.DataLength;
            var chartsData = new TaSdkField(length, name);
            if (!TryCompareBars(periods, 1, length, true)) return chartsData;

            var smoothingFactors = GetField(ScriptState.DecodeString(typeof(Script.VariableOperation), 5, 1652895782, null), Regression(source, periods));

            // Vector path: each lane i gets its previous price from the load at i - 1 and its
            // current price from the load at i.
            if (StrategyHelpers.HasVectorAcceleration(581, 575))
            {
                var dataLen = System.Numerics.Vector<double>.Count;
                var scaleVector = new System.Numerics.Vector<double>(r2scale);
                int i;
                // Stopping before length - dataLen keeps every vector load and CopyTo inside the
                // arrays; the bars left over go through the scalar loop below.
                for (i = 1; i < length - dataLen; i += dataLen)
                {
                    var previousVector = new System.Numerics.Vector<double>(source.Data, i - 1);
                    var currentVector = new System.Numerics.Vector<double>(source.Data, i);
                    var factorVector = new System.Numerics.Vector<double>(smoothingFactors.Data, i) * scaleVector;
                    var restVector = System.Numerics.Vector<double>.One - factorVector;
                    var result = factorVector * currentVector + restVector * previousVector;
                    result.CopyTo(chartsData.Data, i);
                }

                // Scalar tail with the same formula as the vector lanes, covering the last bars
                // that did not fill a whole vector.
                for (; i < length; i++)
                {
                    var previous = source.Data[i - 1];
                    var factor = smoothingFactors.Data[i] * r2scale;
                    chartsData.Data[i] = factor * source.Data[i] + (1.0 - factor) * previous;
                }
            }
            else
            {
                // Fallback without vectors; index 0 has no previous price and is not written.
                Parallel.For(1, length, i =>
                {
                    var factor = smoothingFactors.Data[i] * r2scale;
                    chartsData.Data[i] = factor * source.Data[i] + (1.0 - factor) * source.Data[i - 1];
                });
            }

            return chartsData;
        }
        /// <summary>
        /// Wilder smoothing is an exponential average with alpha 1/periods seeded with the first
        /// price, e.g. periods 14, previous 10 and price 24 give 10 + (24 - 10)/14 = 11; each bar
        /// needs the one before, so the loop stays sequential.
        /// </summary>
        public static TaSdkField WellesWilderSmoothing(TaSdkField source, int periods, string name)
        {
            double therePeriods;

            var chartsData = new TaSdkField(source.DataLength, name);

            if (!TryCompareBars(periods, 1, source.DataLength, true)) return chartsData;
            therePeriods = 1.0 / periods;
            chartsData.Data[0] = source.Data[0];
            for (var i = 1; i < source.DataLength; i++)
                chartsData.Data[i] = chartsData.Data[i - 1] + therePeriods * (source.Data[i] - chartsData.Data[i - 1]);

            return chartsData;
        }
        /// <summary>
        /// Double exponential average 2*EMA - EMA(EMA), written from bar 2*periods onward; if
        /// 2*periods reaches the data length the unfilled field is returned, e.g. periods 50 with
        /// 100 bars.
        /// </summary>
        public static TaSdkField DEMA(TaSdkField source, int periods, string name)
        {
            int vpm;

            var (chartsData, length) = (new TaSdkField(source.DataLength, name), source.DataLength);
            if (!TryCompareBars(periods, 1, length, true)) return chartsData;

            vpm = 2 * periods;
            if (vpm >= length) return chartsData;

            // Both EMAs are computed only after the length checks pass.
            var ema = ExponentialMovingAverage(source, periods);
            var emaEmaVar = ExponentialMovingAverage(ema, periods);

            if (StrategyHelpers.HasVectorAcceleration(767, 645))
            {
                // A vector filled with 2, so each lane computes 2*ema - emaEma.
                var primeVector = new System.Numerics.Vector<double>(2);
                var emaData = ema.Data;
                var emaEmaData = emaEmaVar.Data;
                var dataLen = System.Numerics.Vector<double>.Count;
                int i;
                for (i = vpm; i < length - dataLen; i += dataLen)
                {
                    var firstVector = new System.Numerics.Vector<double>(emaData, i);
                    var secondVector = new System.Numerics.Vector<double>(emaEmaData, i);
                    var dema = firstVector * primeVector - secondVector;
                    dema.CopyTo(chartsData.Data, i);
                }

                // Scalar tail for the bars that did not fill a whole vector.
                for (; i <= length - 1; i++)
                    chartsData.Data[i] = 2.0 * ema.Data[i] - emaEmaVar.Data[i];
            }
            else
            {
                Parallel.For(vpm, length, i =>
                {
                    chartsData.Data[i] = 2.0 * ema.Data[i] - emaEmaVar.Data[i];
                });
            }

            return chartsData;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static TaSdkField DEMA(TaSdkField source, int periods) => DEMA(source, periods, string.Empty);
        /// <summary>
        /// Triple exponential average 3*EMA - 3*EMA2 + EMA3, written from bar 3*periods onward and
        /// skipped entirely when that reaches the data length.
        /// </summary>
        public static TaSdkField TEMA(TaSdkField source, int periods, string name)
        {
            int tpm;

            var (chartsData, length) = (new TaSdkField(source.DataLength, name), source.DataLength);
            if (!TryCompareBars(periods, 1, length, true)) return chartsData;

            tpm = 3 * periods;
            if (tpm >= length) return chartsData;

            var ema = ExponentialMovingAverage(source, periods);
            var emaEmaVar = ExponentialMovingAverage(ema, periods);
            var emaEmaEmaVar = ExponentialMovingAverage(emaEmaVar, periods);

            if (StrategyHelpers.HasVectorAcceleration(488, 402))
            {
                var primeVector = new System.Numerics.Vector<double>(3);
                var emaData = ema.Data;
                var emaEmaData = emaEmaVar.Data;
                var emaEmaEmaData = emaEmaEmaVar.Data;
                var dataLen = System.Numerics.Vector<double>.Count;
                int i;
                for (i = tpm; i < length - dataLen; i += dataLen)
                {
                    var firstVector = new System.Numerics.Vector<double>(emaData, i);
                    var secondVector = new System.Numerics.Vector<double>(emaEmaData, i);
                    var thirdVector = new System.Numerics.Vector<double>(emaEmaEmaData, i);
                    // Multiplying by 1 leaves the values unchanged, so firstStage - secondStage +
                    // thirdVector matches the scalar formula in the tail loop.
                    var firstStage = 1 * firstVector * primeVector;
                    var secondStage = 1 * secondVector * primeVector;
                    var result = firstStage - secondStage + thirdVector;
                    result.CopyTo(chartsData.Data, i);
                }

                for (; i <= length - 1; i++)
                    chartsData.Data[i] = 3.0 * ema.Data[i] - 3.0 * emaEmaVar.Data[i] + emaEmaEmaVar.Data[i];
            }
            else
            {
                Parallel.For(tpm, length, i =>
                {
                    chartsData.Data[i] = 3.0 * ema.Data[i] - 3.0 * emaEmaVar.Data[i] + emaEmaEmaVar.Data[i];
                });
            }
            return chartsData;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static TaSdkField TEMA(TaSdkField source, int periods) => TEMA(source, periods, string.Empty);
        /// <summary>
        /// For each bar sums the upward and downward moves across the last periods price changes
        /// and returns (ups - dws)/(ups + dws), which lies in -1..1; a window with no movement
        /// gives 0. Example: ups 3 and dws 1 give 0.5.
        /// </summary>
        public static TaSdkField ChandeMomentumOscillator(TaSdkField source, int periods, string name)
        {
            var (length, chartsData) = (source.DataLength, new TaSdkField(source.DataLength, name));
            if (!TryCompareBars(periods, 1, length, true)) return chartsData;

            Parallel.For(periods + 1, length, i =>
            {
                double ups = 0.0, dws = 0.0;
                // Starting prev at i - periods makes the inner loop cover exactly periods
                // differences ending at bar i.
                var prev = source.Data[i - periods];
                for (var j = i - periods + 1; j <= i; j++)
                {
                    var current = source.Data[j];
                    var left = current - prev;
                    if (left > 0) ups += left;
                    else if (left < 0) dws += -left;
                    prev = current;
                }
                double den = ups + dws;
                chartsData.Data[i] = (den != 0) ? (ups - dws) / den : 0.0;
            });

            return chartsData;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static TaSdkField ChandeMomentumOscillator(TaSdkField source, int periods) => ChandeMomentumOscillator(source, periods, string.Empty);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static TaSdkField MomentumOscillator(TaSdkField source, int periods, string name)
        {
            // When HasVectorAcceleration returns true, the result comes from RateOfChange instead
            // of ComputeMomentum.
            if (StrategyHelpers.HasVectorAcceleration(360, 274))
                return RateOfChange(source, periods, name);
            return ComputeMomentum(source, periods, name);
        }
        /// <summary>
        /// Momentum as current/previous - 1 across periods bars, e.g. 110 against 100 gives 0.1; a
        /// zero previous price gives -1 because 1 is still subtracted from the 0.0 fallback.
        /// </summary>
        private static TaSdkField ComputeMomentum(TaSdkField source, int periods, string name)
        {
            // The anonymous object bundles the output field and the period so the parallel lambda
            // captures them together.
            var workField = new { chartsData = new TaSdkField(source.DataLength, name), maUsed = periods };
            var length = workField.chartsData.DataLength;
            if (!TryCompareBars(workField.maUsed, 1, length, true)) return workField.chartsData;

            Parallel.For(workField.maUsed, length, i =>
            {
                var previous = source.Data[i - workField.maUsed];
                var current = source.Data[i];
                workField.chartsData.Data[i] = ((previous != 0) ? current / previous : 0.0) - 1;
            });

            return workField.chartsData;
        }
#pragma warning restore IDE1006 // Naming Styles
    }
}
