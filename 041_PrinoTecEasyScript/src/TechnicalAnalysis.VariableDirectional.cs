/*
 * Computes indicators whose parameters are per-bar Variable series rather than fixed numbers. Each
 * method validates the parameter series to get a start bar, then walks forward from it. At each
 * bar it reads the parameter value there and computes the full indicator series for that value
 * once, keeping it in a local dictionary keyed by the value. It then copies only that bar's value
 * into the output, so bar i reflects the indicator as computed with the parameter in force at bar
 * i. Multi-line indicators return a ConcurrentDictionary of named series instead of a single
 * field.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using beeUserFunctionManager;
using Engine;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// Builds a Parabolic SAR whose minimum and maximum acceleration factors can change from
        /// bar to bar. The output is sized by highPrice.DataLength and carries the given name.
        /// </summary>
        public static TaSdkField ParabolicSAR(TaSdkField highPrice, TaSdkField lowPrice, Variable minAF, Variable maxAF, string name)
        {
            int periods = 0;
            int maxPeriods = 0;
            // The cache key is the (minAF, maxAF) pair, and Tuple compares by value, so bars with
            // an equal pair share one computation. For example, a pair of 0.02 and 0.2 held for
            // 500 bars is computed once, not 500 times.
            Dictionary<Tuple<double, double>, TaSdkField> results = new Dictionary<Tuple<double, double>, TaSdkField>();
            int size = highPrice.DataLength;
            TaSdkField output = new TaSdkField(size, name);

            // Each AF series is checked with NaN bounds, and its out value is taken as a start
            // bar. If either check fails, the output is returned as constructed, with no bar
            // filled.
            if (!TryCheckBarRange(minAF, double.NaN, double.NaN, out periods, true))
            {
                return output;
            }
            if (!TryCheckBarRange(maxAF, double.NaN, double.NaN, out maxPeriods, true))
            {
                return output;
            }
            // The loop's start bar is derived from both start values through
            // MathHelpers.ComputeExtremum. Bars before it keep whatever the output held when it
            // was constructed.
            periods = MathHelpers.ComputeExtremum(periods, maxPeriods, 789, 809);
            for (int i = periods; i < size; i++)
            {
                double dMinAF = minAF[i];
                double dMaxAF = maxAF[i];
                Tuple<double, double> idx = new Tuple<double, double>(
                    dMinAF,
                    dMaxAF);
                TaSdkField tdsField = null;
                // A cached null is treated as a miss, so that pair is recomputed at its next bar.
                if (!results.TryGetValue(idx, out tdsField) || tdsField == null)
                {
                    // find the result
                    tdsField = ParabolicSAR(highPrice, lowPrice, dMinAF, dMaxAF);
                    results[idx] = tdsField;
                }

                if (tdsField != null)
                {
                    // Only bar i is taken from the series computed for this bar's pair. Later bars
                    // may draw from series computed with other pairs.
                    output.Data[i] = tdsField.Data[i];
                }
            }

            return output;
        }

        /// <summary>
        /// Convenience form that forwards with an empty name.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField ParabolicSAR(TaSdkField highPrice, TaSdkField lowPrice, Variable minAF, Variable maxAF)
        {
            
            return ParabolicSAR(highPrice, lowPrice, minAF, maxAF, string.Empty);
        }

        /// <summary>
        /// Builds an Average True Range whose period can vary by bar, using the given
        /// moving-average type. Each distinct period yields one full computation, which is reused.
        /// </summary>
        public static TaSdkField AverageTrueRange(TaSdkField high, TaSdkField low, TaSdkField close, Variable periods, int maType, string name)
        {
            int periodsValue;
            Dictionary<int, TaSdkField> results = new Dictionary<int, TaSdkField>();

            int size = GetSize(high);
            TaSdkField output = new TaSdkField(size);
            // The period series is checked against the range 1 to size, and the out value becomes
            // the first bar processed. A failed check returns the blank output.
            if (!TryCheckBarRange(periods, 1, size, out periodsValue, true))
            {
                return output;
            }

            for (int i = periodsValue; i < size; i++)
            {
                // The bar's period is passed through ApplyMathFunction before the int cast, and
                // the cast truncates toward zero. The cache is keyed by this integer, so raw
                // values that map to the same integer share a result.
                int dPeriods = (int) BacktestErrorArgs.ApplyMathFunction(periods[i], '\u026D', '\u0233');
                TaSdkField tdsField = null;
                if (!results.TryGetValue(dPeriods, out tdsField) || tdsField == null)
                {
                    // find the result
                    tdsField = AverageTrueRange(high, low, close, dPeriods, maType);
                    results[dPeriods] = tdsField;
                }

                if (tdsField != null)
                {
                    output.Data[i] = tdsField.Data[i];
                }
            }

            return output;
        }

        /// <summary>
        /// Convenience form that forwards with an empty name.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField AverageTrueRange(TaSdkField high, TaSdkField low, TaSdkField close, Variable periods, int maType)
        {
            return AverageTrueRange(high, low, close, periods, maType, string.Empty);
        }
        /// <summary>
        /// Builds the +DI, -DI, ADX and ADXR lines with a per-bar period and returns them keyed by
        /// those four names.
        /// </summary>
        public static ConcurrentDictionary<string, TaSdkField> DirectionalMovementSystem(TaSdkField high, TaSdkField low, TaSdkField close, Variable periods)
        {
            int periodsValue;
            Dictionary<int, ConcurrentDictionary<string, TaSdkField>> results = new Dictionary<int, ConcurrentDictionary<string, TaSdkField>>();
            ConcurrentDictionary<string, TaSdkField> outputs = new ConcurrentDictionary<string, TaSdkField>();
            var pDIName = "+DI";
            var mDIName = "-DI";
            var ADXName = "ADX";
            var ADXRName = "ADXR";

            int size = GetSize(high);
            var pDI = new TaSdkField(size, pDIName);
            var mDI = new TaSdkField(size, mDIName);
            var ADX = new TaSdkField(size, ADXName);
            var ADXR = new TaSdkField(size, ADXRName);
            // Unlike the single-field methods, a failed range check here returns an empty
            // dictionary with no series in it, not blank series.
            if (!TryCheckBarRange(periods, 1, size, out periodsValue, true))
            {
                return outputs;
            }

            for (int i = periodsValue; i < size; i++)
            {
                // The raw value is cast straight to int without ApplyMathFunction, so 14.7 becomes
                // 14.
                int dPeriods = (int) periods[i];
                ConcurrentDictionary<string, TaSdkField> tdsFields = null;
                // Only a missing key triggers a computation, and a cached null stays cached, so
                // its bars are skipped. Add cannot hit a duplicate key because it runs only on a
                // miss.
                if (!results.TryGetValue(dPeriods, out tdsFields))
                {
                    // find the result
                    tdsFields = DirectionalMovementSystem(high, low, close, dPeriods);
                    results.Add(dPeriods, tdsFields);
                }

                if (tdsFields != null)
                {
                    // Each line is looked up by name in the cached result. A line that is missing
                    // leaves this bar blank in that series only, while the other lines are still
                    // filled.
                    var pDIResult = GetField(pDIName, tdsFields);
                    var mDIResult = GetField(mDIName, tdsFields);
                    var ADXResult = GetField(ADXName, tdsFields);
                    var ADXRResult = GetField(ADXRName, tdsFields);
                    if (pDIResult is TaSdkField)
                    {
                        pDI.Data[i] = pDIResult[i];
                    }
                    
                    if (mDIResult != null)
                    {
                        mDI.Data[i] = mDIResult[i];
                    }
                    
                    if (ADXResult != null)
                    {
                        ADX.Data[i] = ADXResult[i];
                    }

                    if (ADXRResult is TaSdkField)
                    {
                        ADXR.Data[i] = ADXRResult[i];
                    }
                }
            }

            // AddOrUpdate with an updater that returns the same series stores each line under its
            // name whether or not the key already exists.
            outputs.AddOrUpdate(pDI.Name, pDI, (key, oldValue) => pDI);
            outputs.AddOrUpdate(mDI.Name, mDI, (key, oldValue) => mDI);
            outputs.AddOrUpdate(ADX.Name, ADX, (key, oldValue) => ADX);
            outputs.AddOrUpdate(ADXR.Name, ADXR, (key, oldValue) => ADXR);
            return outputs;
        }

        /// <summary>
        /// Builds Aroon Down, Aroon Up and the Aroon Oscillator with a per-bar period and returns
        /// them keyed by their names.
        /// </summary>
        public static ConcurrentDictionary<string, TaSdkField> Aroon(TaSdkField high, TaSdkField low, Variable periods)
        {
            int periodsValue;
            Dictionary<int, ConcurrentDictionary<string, TaSdkField>> results = new Dictionary<int, ConcurrentDictionary<string, TaSdkField>>();
            ConcurrentDictionary<string, TaSdkField> outputs = new ConcurrentDictionary<string, TaSdkField>();
            // These names serve both as output keys and as the lookup names in each cached result.
            // A lookup only finds a series whose name equals these.
            var aroonDownName = TradeSimulator2.DecodeStringFromCharKey('\u00B1', 642964858, 5);
            var aroonUpName = TradeSimulator2.DecodeStringFromIntKey(606463334, 6, 5);
            var aroonOscName = BacktestErrorArgs.ResolveCachedText(7, null, 1371957039, 10L);

            int size = GetSize(high);
            var aroonDown = new TaSdkField(size, aroonDownName);
            var aroonUp = new TaSdkField(size, aroonUpName);
            var aroonOsc = new TaSdkField(size, aroonOscName);
            // A failed range check returns an empty dictionary.
            if (!TryCheckBarRange(periods, 1, size, out periodsValue, true))
            {
                return outputs;
            }

            for (int i = periodsValue; i < size; i++)
            {
                int dPeriods = (int) BacktestErrorArgs.ApplyMathFunction(periods[i], '\u025E', '\u0200');
                ConcurrentDictionary<string, TaSdkField> tdsFields = null;
                // The period is converted through ApplyMathFunction as in AverageTrueRange, and a
                // cached null counts as a miss here.
                if (!results.TryGetValue(dPeriods, out tdsFields) || tdsFields == null)
                {
                    // find the result
                    tdsFields = Aroon(high, low, dPeriods);
                    results[dPeriods] = tdsFields;
                }

                if (tdsFields != null)
                {
                    var aroonDownResult = GetField(aroonDownName, tdsFields);
                    var aroonUpResult = GetField(aroonUpName, tdsFields);
                    var aroonOscResult = GetField(aroonOscName, tdsFields);
                    if (aroonDownResult is TaSdkField)
                    {
                        aroonDown.Data[i] = aroonDownResult[i];
                    }
                    
                    if (aroonUpResult is TaSdkField)
                    {
                        aroonUp.Data[i] = aroonUpResult[i];
                    }
                    
                    if (aroonOscResult is TaSdkField)
                    {
                        aroonOsc.Data[i] = aroonOscResult[i];
                    }
                }
            }

            // The output holds all three series, each filled only at bars where its lookup
            // succeeded.
            outputs.AddOrUpdate(aroonDown.Name, aroonDown, (key, oldValue) => aroonDown);
            outputs.AddOrUpdate(aroonUp.Name, aroonUp, (key, oldValue) => aroonUp);
            outputs.AddOrUpdate(aroonOsc.Name, aroonOsc, (key, oldValue) => aroonOsc);
            return outputs;
        }
        /// <summary>
        /// Builds a Money Flow Index from high, low, close and volume with a per-bar period,
        /// caching one full computation per distinct integer period.
        /// </summary>
        public static TaSdkField MoneyFlowIndex(TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, Variable periods, string name)
        {
            int periodsValue;
            Dictionary<int, TaSdkField> results = new Dictionary<int, TaSdkField>();

            int size = GetSize(high);
            TaSdkField output = new TaSdkField(size, name);
            if (!TryCheckBarRange(periods, 1, size, out periodsValue, true))
            {
                return output;
            }
            
            // The loop starts at the bar returned by the range check. Each bar's value comes from
            // the series computed for the period at that bar.
            for (int i = periodsValue; i < size; ++i)
            {
                int dPeriods = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], '\u03FB', '\u03A5');
                TaSdkField tdsField = null;
                if (!results.TryGetValue(dPeriods, out tdsField) || tdsField == null)
                {
                    // find the result
                    tdsField = MoneyFlowIndex(high, low, close, volume, dPeriods);
                    results[dPeriods] = tdsField;
                }

                if (tdsField != null)
                {
                    output.Data[i] = tdsField.Data[i];
                }
            }

            return output;
        }

        /// <summary>
        /// Convenience form that forwards with an empty name.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField MoneyFlowIndex(TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, Variable periods)
        {
            return MoneyFlowIndex(high, low, close, volume, periods, string.Empty);
        }
    }
}
