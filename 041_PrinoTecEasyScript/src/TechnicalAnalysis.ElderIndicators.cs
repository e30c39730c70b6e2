/*
 * Computes Elder Ray bull and bear power, a volume-force oscillator built on MACD, high, mid and
 * low bands, Elder's thermometer, and QStick over TaSdkField series. Each multi-output method
 * first fills a ConcurrentDictionary with empty fields of the input size. It then returns that
 * dictionary early if the period check fails, or overwrites those keys with computed fields, so
 * callers find the same keys either way. The work is done by helpers of the partial class:
 * GetSize, TryCompareBars, GetMAByType, Difference, MACD and VIDYA. The thermometer takes a SIMD
 * or a scalar loop, which compute the same per-bar maximum.
 */
using System;
using System.Collections.Concurrent;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        public static ConcurrentDictionary<string, TaSdkField> ElderRay(TaSdkField high, TaSdkField low, TaSdkField close, int Periods, int MAType)
        {
            ConcurrentDictionary<string, TaSdkField> outputs = new ConcurrentDictionary<string, TaSdkField>();
            int size = GetSize(high);
            // A period below 1 is replaced by 13 rather than rejected.
            if (Periods < 1) Periods = 13;
            TaSdkField tsBullPower = new TaSdkField(size, "BullPower");
            TaSdkField tsBearPower = new TaSdkField(size, "BearPower");
            // Placeholders are registered first so both keys exist even when the bar check below
            // returns early.
            outputs.AddOrUpdate(tsBullPower.Name, tsBullPower, (key, existingValue) => tsBullPower);
            outputs.AddOrUpdate(tsBearPower.Name, tsBearPower, (key, existingValue) => tsBearPower);
            if (!TryCompareBars(Periods, 1, size, true)) return outputs;
            var mAField = GetMAByType(close, Periods, MAType);
            // Bull power is high minus the moving average, and bear power is the average minus
            // low, so both are positive when price extends beyond the average. Names are reset so
            // the dictionary keys match the placeholders being replaced.
            tsBullPower = Difference(high, mAField, Periods);
            tsBullPower.Name = "BullPower";
            tsBearPower = Difference(mAField, low, Periods);
            tsBearPower.Name = "BearPower";
            outputs.AddOrUpdate(tsBullPower.Name, tsBullPower, (key, existingValue) => tsBullPower);
            outputs.AddOrUpdate(tsBearPower.Name, tsBearPower, (key, existingValue) => tsBearPower);
            return outputs;
        }
        public static TaSdkField KlingerVolumeOscillator(TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, int SignalPeriods, int LongCycle, int ShortCycle, int MAType)
        {
            int size = GetSize(high);
            var typicalPrice = TypicalPrice(high, low, close);
            TaSdkField tsVolForce = new TaSdkField(size);
            // Each of the three periods must pass the bar check; any failure returns the empty
            // volume-force field instead of an oscillator.
            if (!TryCompareBars(SignalPeriods, 1, size, true)) return tsVolForce;
            if (!TryCompareBars(LongCycle, 1, size, true)) return tsVolForce;
            if (!TryCompareBars(ShortCycle, 1, size, true)) return tsVolForce;
            // Starts at 1 because each bar is compared with the previous typical price, and bar 0
            // is left as created. For example, typical prices 10, 11, 10.5 with volumes 100, 200,
            // 300 give forces 200 and -300 at bars 1 and 2. An unchanged price counts as up.
            for (int i = 1; i < size; i++)
            {
                if (typicalPrice.Data[i] >= typicalPrice.Data[i-1])
                    tsVolForce.Data[i] = volume.Data[i];
                else
                    tsVolForce.Data[i] = -1 * volume.Data[i];
            }
            // The short cycle is passed as the fast length and the long cycle as the slow length,
            // and only the MACD line is returned.
            var macd = MACD(tsVolForce, ShortCycle, LongCycle, SignalPeriods, MAType, "MACD");
            return GetField("MACD", macd);
        }
        public static ConcurrentDictionary<string, TaSdkField> HighLowBands(TaSdkField high, TaSdkField low, TaSdkField close, int periods)
        {
            ConcurrentDictionary<string, TaSdkField> outputs = new ConcurrentDictionary<string, TaSdkField>();
            int size = GetSize(high);
            TaSdkField tsHighBand = new TaSdkField(size, "HighBand");
            TaSdkField tsMidBand = new TaSdkField(size, "MidBand");
            TaSdkField tsLowBand = new TaSdkField(size, "LowBand");
            outputs.AddOrUpdate(tsHighBand.Name, tsHighBand, (key, existingValue) => tsHighBand);
            outputs.AddOrUpdate(tsMidBand.Name, tsMidBand, (key, existingValue) => tsMidBand);
            outputs.AddOrUpdate(tsLowBand.Name, tsLowBand, (key, existingValue) => tsLowBand);
            if (!TryCompareBars(periods, 1, size, true)) return outputs;
            // High and low are smoothed over the full period with the same 0.8 argument passed to
            // VIDYA.
            tsHighBand = VIDYA(high, periods, 0.8, "HighBand");
            // The mid band uses half the period, truncated: periods 5 gives 2, and periods 1 gives
            // 0.
            tsMidBand = VIDYA(close, (int)(periods / 2.0), 0.8, "MidBand");
            tsLowBand = VIDYA(low, periods, 0.8, "LowBand");
            outputs.AddOrUpdate(tsHighBand.Name, tsHighBand, (key, existingValue) => tsHighBand);
            outputs.AddOrUpdate(tsMidBand.Name, tsMidBand, (key, existingValue) => tsMidBand);
            outputs.AddOrUpdate(tsLowBand.Name, tsLowBand, (key, existingValue) => tsLowBand);
            return outputs;
        }
        // Elder's Thermometer Indicators
        // https://traders.com/Documentation/FEEDbk_docs/2017/08/SharewareShowcase.html
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ConcurrentDictionary<string, TaSdkField> ElderThermometerIndex(TaSdkField high, TaSdkField low, int periods, int MAType)
        {
            // Vectorize Math.Max only use scalar Math.Max for old Intel CPU
            if (Vector.IsHardwareAccelerated)
                return ComputeVectorThermometer(high, low, periods, MAType);
            // Without hardware SIMD, the scalar loop produces the same thermometer values one bar
            // at a time.
            return ComputeScalarThermometer(high, low, periods, MAType);
        }
        static private ConcurrentDictionary<string, TaSdkField> ComputeScalarThermometer(TaSdkField high, TaSdkField low, int periods, int MAType)
        {
            ConcurrentDictionary<string, TaSdkField> outputs = new ConcurrentDictionary<string, TaSdkField>();
            int size = GetSize(high);
            TaSdkField tsThermometer = new TaSdkField(size, "Thermometer");
            TaSdkField tsEMA = new TaSdkField(size, "EMA");
            outputs.AddOrUpdate(tsThermometer.Name, tsThermometer, (key, existingValue) => tsThermometer);
            outputs.AddOrUpdate(tsEMA.Name, tsEMA, (key, existingValue) => tsEMA);

            // The check needs at least two periods and at least as many bars as periods, or else
            // the empty placeholders come back.
            if (periods < 2 || size < periods)
                return outputs;

            for (int i = 1; i < size; i++)
            {
                // Each bar's value is the larger absolute one-bar change of high or of low. For
                // example, high 10 to 12 and low 9 to 8.5 gives max(2, 0.5) = 2.
                var maxUp = Math.Abs(high.Data[i] - high[i-1]);
                var maxDown = Math.Abs(low.Data[i] - low[i - 1]);
                var max = maxUp > maxDown ? maxUp : maxDown;
                tsThermometer.Data[i] = max;
            }
            // Despite the EMA key, the smoothing method is whatever MAType selects.
            tsEMA = GetMAByType(tsThermometer, periods, MAType, "EMA");
            outputs.AddOrUpdate(tsThermometer.Name, tsThermometer, (key, existingValue) => tsThermometer);
            outputs.AddOrUpdate(tsEMA.Name, tsEMA, (key, existingValue) => tsEMA);

            return outputs;
        }
        static private ConcurrentDictionary<string, TaSdkField> ComputeVectorThermometer(TaSdkField high, TaSdkField low, int periods, int MAType)
        {
            ConcurrentDictionary<string, TaSdkField> outputs = new ConcurrentDictionary<string, TaSdkField>();
            int size = GetSize(high);
            TaSdkField tsThermometer = new TaSdkField(size, "Thermometer");
            TaSdkField tsEMA = new TaSdkField(size, "EMA");
            outputs.AddOrUpdate(tsThermometer.Name, tsThermometer, (key, existingValue) => tsThermometer);
            outputs.AddOrUpdate(tsEMA.Name, tsEMA, (key, existingValue) => tsEMA);

            if (periods < 2 || size < periods)
                return outputs;

            int vectorSize = Vector<double>.Count;
            int i = 1;

            // The strict bound keeps every load of vectorSize doubles starting at i inside the
            // arrays. With vectorSize 4 and size 10, the loop covers bars 1–4 and 5–8, then stops
            // at i = 9.
            for (; i < size - vectorSize; i += vectorSize)
            {
                var vector1 = new Vector<double>(high.Data, i);
                var vector2 = new Vector<double>(low.Data, i);
                // The previous-bar vectors are the same arrays loaded one element earlier, so lane
                // k pairs bar i+k with bar i+k-1.
                var vector3 = new Vector<double>(high.Data, i - 1);
                var vector4 = new Vector<double>(low.Data, i - 1);

                var unsign1 = Vector.Abs(vector1 - vector3);
                var unsign2 = Vector.Abs(vector2 - vector4);
                var MaxResult = Vector.Max(unsign1, unsign2);

                MaxResult.CopyTo(tsThermometer.Data, i);
            }

            // The scalar tail finishes the bars the vector loop could not cover in full width.
            for (; i < size; i++)
            {
                var maxUp = Math.Abs(high.Data[i] - high[i - 1]);
                var maxDown = Math.Abs(low.Data[i] - low[i - 1]);
                var max = maxUp > maxDown ? maxUp : maxDown;
                tsThermometer.Data[i] = max;
            }
            tsEMA = GetMAByType(tsThermometer, periods, MAType, "EMA");
            outputs.AddOrUpdate(tsThermometer.Name, tsThermometer, (key, existingValue) => tsThermometer);
            outputs.AddOrUpdate(tsEMA.Name, tsEMA, (key, existingValue) => tsEMA);

            return outputs;
        }
        public static TaSdkField QStick(TaSdkField open, TaSdkField close, int periods, int MAType)
        {
            int size = GetSize(open);
            var difference = new TaSdkField(size, "Difference");
            // If periods is below 1 or exceeds the bar count, the result is an empty Difference
            // field rather than an average.
            if (periods < 1 || size < periods) return difference;
            // The per-bar close minus open, smoothed by the chosen moving average, gives QStick.
            difference = Difference(close, open, 0);
            return GetMAByType(difference, periods, MAType);
        }
    }
}
