/*
 * Computes three price indicators, each returned as a dictionary of named series: a
 * stochastic-momentum line with its signal average, Keltner channel bands, and Bollinger bands.
 * Each method first stores blank output fields under their final names, so any failed parameter
 * check still returns every expected key. After the checks pass, it builds the series from
 * moving-average, range, sum and difference helpers. It then re-adds the results under the same
 * names, which replaces the placeholders.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Numerics;


namespace PrinoTec.EasyScript
{
	public static partial class TechnicalAnalysis
	{

        /// <summary>
        /// Range is highest high minus lowest low over kPeriods, and relative is close minus the
        /// midpoint of that range. Both are smoothed, and SMI is 100 × relative ÷ (range/2), so it
        /// runs roughly from -100 to 100. Example: highest 110, lowest 90, close 105 gives range
        /// 20, relative 5, half range 10 and SMI 50.
        /// </summary>
        private static ConcurrentDictionary<string, TaSdkField> ComputeStochasticOscillator(TaSdkField baseSeries, TaSdkField high, TaSdkField low, TaSdkField close, int kPeriods, int kSmoothing, int kDoubleSmoothing, int dPeriods, int smoothingMaType, int signalMaType)
        {
            int size = GetSize(baseSeries);
            TaSdkField smi = new TaSdkField(size, "SMI");
            TaSdkField signal = new TaSdkField(size, "SMI Signal");
            ConcurrentDictionary<string, TaSdkField> data = new ConcurrentDictionary<string, TaSdkField>();
            data.AddOrUpdate(smi.Name, smi, (key, value) => smi);
            data.AddOrUpdate(signal.Name, signal, (key, value) => signal);

            // A moving-average type below 1 falls back to type 2, for both the smoothing and the
            // signal average.
            if (smoothingMaType < 1)
            {
                smoothingMaType = 2;
            }

            if (signalMaType < 1)
            {
                signalMaType = 2;
            }

            // Each failed bar check returns the blank SMI and signal fields added above.
            if (!TryCompareBars(kPeriods, 1d, size, true))
            {
                return data;
            }

            if (!TryCompareBars(kSmoothing, 1d, size, true))
            {
                return data;
            }

            if (!TryCompareBars(kDoubleSmoothing, 1d, size, true))
            {
                return data;
            }

            if (!TryCompareBars(kPeriods + kSmoothing + 1 + kDoubleSmoothing + dPeriods, 1d, size, true))
            {
                return data;
            }

            if (!TryCompareBars(dPeriods, 1d, size, true))
            {
                return data;
            }

            //calc
            kSmoothing++;
            // The vector loops below run only while i < size - vectorSize, so each Vector read of
            // Count elements from index i stays inside the arrays. The scalar loop that follows
            // handles the remaining tail.
            int vectorSize = Vector<double>.Count;
            Vector<double> half = new Vector<double>(0.5);
            Vector<double> epsilon = new Vector<double>(double.Epsilon);
            Vector<double> hundred = new Vector<double>(100d);
            TaSdkField highest = Highest(high, kPeriods, "SMI Highest");
            TaSdkField lowest = Lowest(low, kPeriods, "SMI Lowest");
            TaSdkField range = new TaSdkField(size, "SMI Range");
            TaSdkField relative = new TaSdkField(size, "SMI Relative");

            int i = kPeriods;
            for (; i < size - vectorSize; i += vectorSize)
            {
                Vector<double> highVector = new Vector<double>(highest.Data, i);
                Vector<double> lowVector = new Vector<double>(lowest.Data, i);
                Vector<double> closeVector = new Vector<double>(close.Data, i);
                (highVector - lowVector).CopyTo(range.Data, i);
                (closeVector - half * (highVector + lowVector)).CopyTo(relative.Data, i);
            }

            for (; i < size; i++)
            {
                range.Data[i] = highest.Data[i] - lowest.Data[i];
                relative.Data[i] = close.Data[i] - 0.5 * (highest.Data[i] + lowest.Data[i]);
            }

            // kSmoothing was incremented above, so an input of 3 averages over 4 bars. This branch
            // runs for any input above zero.
            if (kSmoothing > 1)
            {
                range = GetMAByType(range, kSmoothing, smoothingMaType);
                relative = GetMAByType(relative, kSmoothing, smoothingMaType);
            }

            if (kDoubleSmoothing > 1)
            {
                range = GetMAByType(range, kDoubleSmoothing, smoothingMaType);
                relative = GetMAByType(relative, kDoubleSmoothing, smoothingMaType);
            }

            // SIMD lanes whose half range is not above double.Epsilon get 0 instead of dividing by
            // a near-zero range.
            for (i = kPeriods + kSmoothing + kDoubleSmoothing; i < size - vectorSize; i += vectorSize)
            {
                Vector<double> relativeVector = new Vector<double>(relative.Data, i);
                Vector<double> halfRange = new Vector<double>(range.Data, i) * half;
                Vector<double> result = Vector.ConditionalSelect(Vector.GreaterThan(Vector.Abs(halfRange), epsilon), hundred * relativeVector / halfRange, Vector<double>.Zero);
                result.CopyTo(smi.Data, i);
            }

            for (; i < size; i++)
            {
                // Unlike the vector lanes, the scalar tail writes nothing when the half range is
                // near zero. That bar keeps whatever value smi already held.
                double relativeValue = relative.Data[i];
                double halfRangeValue = 0.5 * range.Data[i];
                if (Math.Abs(halfRangeValue) > double.Epsilon)
                {
                    smi.Data[i] = 100d * (relativeValue / halfRangeValue);
                }
            }

            // When dPeriods is 1, the signal average equals the SMI line itself.
            if (dPeriods >= 1)
            {
                signal = GetMAByType(smi, dPeriods, signalMaType, "SMI Signal");
            }

            // Sums every lookback, using the incremented smoothing. Example: kPeriods 10,
            // kSmoothing 3 (now 4), kDoubleSmoothing 3 and dPeriods 3 give 20, passed to SetRange
            // with NULL_VALUE on both outputs.
            int nullCount = kPeriods + kSmoothing + kDoubleSmoothing + dPeriods;
            smi.SetRange(nullCount, NULL_VALUE);
            signal.SetRange(nullCount, NULL_VALUE);
            //add data
            data.AddOrUpdate(smi.Name, smi, (key, value) => smi);
            data.AddOrUpdate(signal.Name, signal, (key, value) => signal);
            //return
            return data;
        }

        /// <summary>
        /// The top band is the moving average of close plus multiplier × average true range, and
        /// the bottom band is that average minus the same amount. Example: average 100, ATR 2,
        /// multiplier 1.5 gives 103 and 97. A negative maType or a multiplier within double.Epsilon
        /// of zero returns the blank fields.
        /// </summary>
        public static ConcurrentDictionary<string, TaSdkField> KeltnerChannel(TaSdkField high, TaSdkField low, TaSdkField close, int periods, int maType, double multiplier)
        {
            int size = GetSize(high);
            // er holds the top band and atr the bottom band, while the true range result is kept
            // in tr.
            TaSdkField er = new TaSdkField(size, "Keltner Top");
            TaSdkField atr = new TaSdkField(size, "Keltner Bottom");
            TaSdkField maLine = new TaSdkField(size, "Keltner Median");
            ConcurrentDictionary<string, TaSdkField> data = new ConcurrentDictionary<string, TaSdkField>();
            data.AddOrUpdate(er.Name, er, (key, value) => er);
            data.AddOrUpdate(maLine.Name, maLine, (key, value) => maLine);
            data.AddOrUpdate(atr.Name, atr, (key, value) => atr);

            if (maType < 0)
            {
                return data;
            }

            if (!TryCompareBars(periods, 1d, size, true))
            {
                return data;
            }

            if (Math.Abs(multiplier) < double.Epsilon)
            {
                return data;
            }

            //calc
            TaSdkField tr = AverageTrueRange(high, low, close, periods, maType);
            maLine = GetMAByType(close, periods, maType, "Keltner Median");
            var mp = Multiply(tr, multiplier, periods);
            er = Sum(maLine, mp, periods);
            atr = Difference(maLine, mp, periods);
            // Sum and Difference return new fields, so their names are set here. This lets the
            // AddOrUpdate calls below overwrite the placeholders under the same keys.
            er.Name = "Keltner Top";
            atr.Name = "Keltner Bottom";
            //add data
            data.AddOrUpdate(er.Name, er, (key, value) => er);
            data.AddOrUpdate(atr.Name, atr, (key, value) => atr);
            data.AddOrUpdate(maLine.Name, maLine, (key, value) => maLine);
            //return
            return data;
        }


        /// <summary>
        /// The bands are the moving average of source plus and minus the series StandardDeviation
        /// returns for the given deviation count. Example: median 50 with a deviation value of 4
        /// gives 54 and 46. Blank fields come back if maType is negative, the period check fails,
        /// or standardDeviations is outside 0 to 100.
        /// </summary>
        public static ConcurrentDictionary<string, TaSdkField> BollingerBands(TaSdkField source, int periods, double standardDeviations, int maType)
        {
            // Unlike the other two methods, size comes straight from source.DataLength rather than
            // GetSize.
            int size = source.DataLength;
            ConcurrentDictionary<string, TaSdkField> data = new ConcurrentDictionary<string, TaSdkField>();

            TaSdkField topBand = new TaSdkField(size, "Bollinger Top");
            TaSdkField middleLine = new TaSdkField(size, "Bollinger Median");
            TaSdkField bottomBand = new TaSdkField(size, "Bollinger Bottom");
            data.AddOrUpdate(topBand.Name, topBand, (key, value) => topBand);
            data.AddOrUpdate(middleLine.Name, middleLine, (key, value) => middleLine);
            data.AddOrUpdate(bottomBand.Name, bottomBand, (key, value) => bottomBand);

            if (maType < 0)
            {
                return data;
            }

            if (!TryCompareBars(periods, 1d, size, true))
            {
                return data;
            }

            if (standardDeviations < 0)
            {
                return data;
            }
            if (standardDeviations > 100)
            {
                return data;
            }

            //calc
            middleLine = GetMAByType(source, periods, maType, "Bollinger Median");
            var sd = StandardDeviation(source, periods, standardDeviations, 1);
            topBand = Sum(middleLine, sd, periods);
            bottomBand = Difference(middleLine, sd, periods);
            // Renamed so the keys below replace the placeholder entries added before the checks.
            topBand.Name = "Bollinger Top";
            bottomBand.Name = "Bollinger Bottom";
            //add data
            data.AddOrUpdate(topBand.Name, topBand, (key, value) => topBand);
            data.AddOrUpdate(bottomBand.Name, bottomBand, (key, value) => bottomBand);
            data.AddOrUpdate(middleLine.Name, middleLine, (key, value) => middleLine);
            //return
            return data;
        }
    }
}
