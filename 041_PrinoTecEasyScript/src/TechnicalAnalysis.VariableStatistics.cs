/*
 * Computes indicator series whose period (and for some, a second parameter) can change from bar to
 * bar. Each variable-parameter overload walks the bars and calls the fixed-parameter overload of
 * the same name once per distinct parameter value, caching each full result series in a local
 * dictionary. For each bar it copies only that bar's value from the matching cached series, so
 * runs of equal parameters cost a single computation. Thin inlined wrappers pass an empty name,
 * and GetMAByType routes a numeric moving-average type code to the matching average method.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {

        /// <summary>
        /// Builds a series where each bar holds the value at that bar from the fixed-period Lowest
        /// over low, using that bar's period. Bars before the validated start index, and bars after
        /// a failed computation, keep whatever the new field was created with.
        /// </summary>
        public static TaSdkField LowestLow(TaSdkField low, Variable periods, string name)
        {
            int dataSize = low.DataLength;
            TaSdkField toReturn = new TaSdkField(dataSize, name);

            // TryCheckBarRange validates periods against the bounds 1 and dataSize and yields the
            // first bar to fill. If it fails, the newly constructed field goes back with no bar
            // written.
            if (TryCheckBarRange(periods, 1d, dataSize, out int startIndex, true) == false)
            {
                return toReturn;
            }

            // The cache maps a period to a full Lowest series. If periods stays at 14 for 500
            // bars, Lowest runs once and the loop then only indexes into it.
            Dictionary<int, TaSdkField> periodLow = new Dictionary<int, TaSdkField>();            

            for (int i = startIndex; i < dataSize; i++)
            {
                // The per-bar period goes through ApplyMathFunction and is then cast to int. That
                // int is the cache key, so values that convert to the same int share one series.
                int tempPeriods = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], '\u0323', '\u037D');
                if (periodLow.TryGetValue(tempPeriods, out TaSdkField tempLow) == false)
                {
                    tempLow = Lowest(low, tempPeriods);
                    periodLow.Add(tempPeriods, tempLow);
                }
                // A null result is cached before this check, and the method stops here. Bars from
                // i onward are left unwritten.
                if (tempLow == null)
                {
                    return toReturn;
                }

                // Only bar i is copied, even though tempLow covers the whole range. Each bar
                // therefore reflects the period that was in force at that bar.
                toReturn.Data[i] = tempLow.Data[i];
            }

            return toReturn;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField LowestLow(TaSdkField low, Variable periods)
        {
            return LowestLow(low, periods, string.Empty);
        }

        /// <summary>
        /// Computes a per-bar standard deviation where both the period and the deviation multiplier
        /// may vary. Each distinct (period, multiplier) pair is computed once with the
        /// fixed-parameter overload and maType, then sampled bar by bar.
        /// </summary>
        public static TaSdkField StandardDeviation(TaSdkField source, Variable periods, Variable standardDeviations, int maType, string name)
        {
            int dataSize = source.DataLength;
            TaSdkField toReturn = new TaSdkField(dataSize, name);

            if (TryCheckBarRange(periods, 1d, dataSize, out int startIndex, true) == false)
            {
                return toReturn;
            }
            // The multiplier series is checked with NaN bounds, unlike the period check. This
            // yields a second start index of its own.
            if (TryCheckBarRange(standardDeviations, double.NaN, double.NaN, out int startIndex2, true) == false)
            {
                return toReturn;
            }
        
            // The two start indexes are merged into one through MathHelpers.ComputeExtremum, and
            // the loop begins at the merged value.
            startIndex = MathHelpers.ComputeExtremum(startIndex, startIndex2, 149, 169);

            // Tuple keys compare by value, so two bars with the same period and multiplier hit the
            // same cached series. Period 20 with multiplier 2.0 is computed once, while 20 with
            // 2.5 is a separate entry.
            Dictionary<Tuple<int, double>, TaSdkField> periodsStandardDeviations = new Dictionary<Tuple<int, double>, TaSdkField>();
            
            for(int i = startIndex; i< dataSize; i++){
                int tempPeriods  = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], '\u0152', '\u010C');
                double tempStandardDeviation = standardDeviations[i];
                
                Tuple<int, double> period_devVlues = new Tuple<int, double>(tempPeriods, tempStandardDeviation);     

                TaSdkField tempStdDev = null;          
                if(periodsStandardDeviations.TryGetValue(period_devVlues, out tempStdDev) == false)
                {
                    tempStdDev = StandardDeviation(source, tempPeriods, tempStandardDeviation, maType);
                    periodsStandardDeviations.Add(period_devVlues, tempStdDev);
                }
                
                // A null series ends the loop early, as in LowestLow. Bars from i onward stay
                // unwritten.
                if(tempStdDev == null){
                    return toReturn;
                }else{
                  toReturn.Data[i] = tempStdDev.Data[i];   
                }
            }
            return toReturn;
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField StandardDeviation(TaSdkField source, Variable periods, Variable standardDeviations, int maType)
        {
           return StandardDeviation(source, periods, standardDeviations, maType, string.Empty);
        }

        /// <summary>
        /// Samples the fixed-period Variance per bar using each bar's period. The name is not
        /// passed on, and a null result only skips that bar instead of stopping the loop.
        /// </summary>
        public static TaSdkField Variance(TaSdkField source, Variable periods, int matype)
        {
            int dataSize = source.DataLength;
            TaSdkField toReturn = new TaSdkField(dataSize);

            if (TryCheckBarRange(periods, 1d, dataSize, out int startIndex, true) == false)
            {
                return toReturn;
            }
            
            Dictionary<int, TaSdkField> variance = new Dictionary<int, TaSdkField>();

            for(int i = startIndex; i< dataSize; i++){
                int tempPeriod = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], 'B', '\u001C');                

                TaSdkField tempVariance = null;          
                if(variance.TryGetValue(tempPeriod, out tempVariance) == false)
                {
                    tempVariance = Variance(source, tempPeriod, matype);
                    variance.Add(tempPeriod, tempVariance);
                }
                
                // Here a null series leaves just bar i unwritten. Later bars with other periods
                // can still be filled from their own cached series.
                if(tempVariance == null){
                    continue;
                }else{
                  toReturn.Data[i] = tempVariance.Data[i];   
                }
            }
            return toReturn;
        }

        #region Linear Regression
        /// <summary>
        /// Produces five linear-regression series under names returned by decoding calls, held in a
        /// dictionary keyed by field name. For each bar with enough history, the fixed-period
        /// Regression is computed once per distinct period. Each of its five fields is then copied
        /// at that bar into the matching output field.
        /// </summary>
        public static ConcurrentDictionary<string, TaSdkField> Regression(TaSdkField source, Variable periods)
        {
            int dataSize = source.DataLength;
            ConcurrentDictionary<string, TaSdkField> toReturn = new ConcurrentDictionary<string, TaSdkField>();
            // Every output field is sized to the source length and created up front. That way the
            // dictionary holds all five entries even when the period check fails below.
            TaSdkField linRegCurve  = new TaSdkField(dataSize, Engine.TradeSimulator2.DecodeStringFromCharKey('\u0006', 642964812, 5),  0);
            TaSdkField linRegIntercept = new TaSdkField(dataSize, BacktestErrorArgs.ResolveCachedText(3, null, 1371957012, 7L),  0);
            TaSdkField linRegrSlope = new TaSdkField(dataSize, Engine.TradeSimulator.DecodeLookup(1743619839, null, 7),  0);
            TaSdkField linRegStdDev = new TaSdkField(dataSize, Engine.ScriptState.DecodeString(typeof(StandardDeviationState), 4, 1652895783, null),  0);
            TaSdkField linRegAdditional = new TaSdkField(dataSize, Engine.TradeSimulator2.DecodeStringFromCharKey('p', 642964817, 0),  0);

            // AddOrUpdate stores each field under its own Name. If two names were equal, the later
            // field would replace the earlier one in the returned dictionary.
            toReturn.AddOrUpdate(linRegCurve.Name, linRegCurve, (key, oldValue) => linRegCurve);
            toReturn.AddOrUpdate(linRegIntercept.Name, linRegIntercept, (key, oldValue) => linRegIntercept);
            toReturn.AddOrUpdate(linRegrSlope.Name, linRegrSlope, (key, oldValue) =>   linRegrSlope);
            toReturn.AddOrUpdate(linRegStdDev.Name , linRegStdDev, (key, oldValue) => linRegStdDev);
            toReturn.AddOrUpdate(linRegAdditional.Name, linRegAdditional, (key, oldValue) => linRegAdditional);

            // On a failed period check, the five fields go back as constructed, with no bar
            // written.
            if (TryCheckBarRange(periods, 1d, dataSize, out int startIndex, true) == false)
            {
                return toReturn;
            }
            

            // This caches one whole fixed-period result dictionary per distinct period.
            Dictionary<int, ConcurrentDictionary<string, TaSdkField>> linRegress = new Dictionary<int, ConcurrentDictionary<string, TaSdkField>>();           

            for (int i = startIndex; i < dataSize; i++)
            {
                int xPeriod = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], '\u029E', '\u02C0');
                // Fields are filled only when i exceeds the period by at least one. With a period
                // of 10, the first bar filled is 11; earlier bars keep their constructed values.
                if (i - xPeriod - 1 >= 0)
                {
                    ConcurrentDictionary<string, TaSdkField> tempToReturn = null;
                    if (linRegress.TryGetValue(xPeriod, out tempToReturn) == false)
                    {
                        tempToReturn = Regression(source, xPeriod);
                        linRegress.Add(xPeriod, tempToReturn);
                    }                                      

                    // Each output field takes bar i of the same-named field from the cached
                    // result, which is looked up by name through GetField.
                    linRegCurve.Data[i] = GetField(Engine.TradeSimulator2.DecodeStringFromCharKey('\u008B', 642964815, 6), tempToReturn).Data[i];
                    linRegIntercept.Data[i]  = GetField(BacktestErrorArgs.ResolveCachedText(1, null, 1371957014, 9L), tempToReturn).Data[i];
                    linRegrSlope.Data[i]  = GetField(Engine.TradeSimulator.DecodeLookup(1743619833, null, 1), tempToReturn).Data[i];
                    linRegStdDev.Data[i]  = GetField(Engine.ScriptState.DecodeString(typeof(BoundedCopyCalculator), 1, 1652895778, null), tempToReturn).Data[i];
                    linRegAdditional.Data[i]  = GetField(Engine.TradeSimulator2.DecodeStringFromCharKey('A', 642964819, 2), tempToReturn).Data[i];

                    continue;
                }
                else
                {
                    continue;
                }
                
            }

            return toReturn;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField TimeSeriesForecast(TaSdkField source, Variable periods, string name)
        {                     
            // Runs the full variable-period Regression and keeps just one of its five fields, the
            // one named by the DecodeLookup result.
            ConcurrentDictionary<string, TaSdkField>  linearRegressionValues = Regression(source, periods);
            TaSdkField toReturn = GetField(Engine.TradeSimulator.DecodeLookup(1743619832, null, 0), linearRegressionValues); 
            // Renaming changes the Name of that field object itself. The dictionary key it was
            // stored under stays the same.
            toReturn.Name = name;
            return toReturn;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField TimeSeriesForecast(TaSdkField source, Variable periods)
        {
            return TimeSeriesForecast(source, periods, string.Empty);
        }

        /// <summary>
        /// Samples the fixed-parameter Trend per bar, caching by the pair of period and percent.
        /// Only periods are range-checked; percent values are used as given.
        /// </summary>
        public static TaSdkField Trend(TaSdkField source, Variable periods, Variable percent, string name)
        {
            int dataSize = source.DataLength;
            TaSdkField toReturn = new TaSdkField(dataSize, name);

            if (TryCheckBarRange(periods, 1d, dataSize, out int startIndex, true) == false)
            {
                return toReturn;
            }

            Dictionary<Tuple<int, double>, TaSdkField> _trend = new Dictionary<Tuple<int, double>, TaSdkField>();

            for (int i = startIndex; i < dataSize; i++)
            {
                // Unlike the other methods here, the period is cast to int directly, without
                // ApplyMathFunction. A value of 14.9 therefore becomes 14.
                int tempPeriod = (int)periods[i];
                double tempPercent = percent[i];

                Tuple<int, double> key = new Tuple<int, double>(tempPeriod, tempPercent);

                TaSdkField tempTrend = null;
                if (_trend.TryGetValue(key, out tempTrend) == false)
                {
                    tempTrend = Trend(source, tempPeriod, tempPercent);
                    _trend.Add(key, tempTrend);
                }

                if(tempTrend == null) {
                    return toReturn;
                }else{
                    toReturn.Data[i] = tempTrend.Data[i];
                }             
            }

            return toReturn;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField Trend(TaSdkField source, Variable periods, Variable percent)
        {
            return Trend(source, periods, percent, string.Empty);
        }
        #endregion
        /// <summary>
        /// Builds a per-bar rolling sum where each bar's period selects a cached fixed-period Sum.
        /// It has no range check and starts at bar 0, writing 0 to every bar that cannot be
        /// computed.
        /// </summary>
        public static TaSdkField Sum(TaSdkField source, Variable periods)
        {
            int dataSize = source.DataLength;
            TaSdkField toReturn = new TaSdkField(dataSize);
            
            Dictionary<int, TaSdkField> sums = new Dictionary<int, TaSdkField>();
            for(int i = 0; i< dataSize; i++){
              double tempPeriods = periods[i];

              // A bar counts as missing when its period fails any of the three tests. The third
              // test compares a function of the gap from NULL_VALUE against double.Epsilon.
              // Missing bars get 0 rather than being skipped.
              bool isNullValue = Variable.IsValidValue(tempPeriods, 1006, '\u0380')
                  || Constants.IsInfiniteInput(tempPeriods, 970, '\u038C')
                  || SerializationSupport.EvaluateMathOp(tempPeriods - NULL_VALUE, 52, 'P') < double.Epsilon;

              if(isNullValue == false) {
                int tempPeriod = (int)BacktestErrorArgs.ApplyMathFunction(tempPeriods, '\u0109', '\u0157');
                // A converted period of 0 or below writes 0 for the bar. That value is never
                // looked up in or added to the cache.
                if(tempPeriod <=0)
                {
                  toReturn.Data[i] = 0;
                  continue;
                }
                
                TaSdkField tempSum = null;
                if(sums.TryGetValue(tempPeriod, out tempSum) == false)
                {
                  tempSum = Sum(source, tempPeriod);
                  sums.Add(tempPeriod, tempSum);
                }
                
                // A null cached series yields 0 for this bar, and the loop continues with the next
                // bar.
                if(tempSum == null){
                  toReturn.Data[i] = 0;
                }else{
                  toReturn.Data[i] = tempSum.Data[i];
                }                 
              }else {
                toReturn.Data[i] = 0;
              }
            }
            return toReturn;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField GetMAByType(TaSdkField source, Variable periods, int maType)
        {
            return GetMAByType(source, periods, maType, string.Empty);
        }

        /// <summary>
        /// Picks the moving-average method by comparing maType with MAType members, passing source,
        /// periods and name through. Any code that matches no listed case falls to
        /// SimpleMovingAverage.
        /// </summary>
        public static TaSdkField GetMAByType(TaSdkField source, Variable periods, int maType, string name)
        {
            object toReturn = null;
            switch (maType)
            {
                case (int)MAType.EMA:
                    {
                        toReturn = new TaSdkField() { Name = name };
                        toReturn = ExponentialMovingAverage(source, periods, name);
                        break;
                    }
                case (int)MAType.TSMA:
                    {
                        toReturn = new TaSdkField() { Name = name };
                        toReturn = TimeSeriesMovingAverage(source, periods, name);
                        break;
                    }
                case (int)MAType.WIS:
                    {
                        toReturn = new TaSdkField() { Name = name };
                        toReturn = WeightedMovingAverage(source, periods, name);
                        break;
                    }
                case (int)MAType.WWIS:
                    {
                        toReturn = new TaSdkField() { Name = name };
                        toReturn = WellesWilderSmoothing(source, periods, name);
                        break;
                    }
                case (int)MAType.VAR:
                    {
                        toReturn = new TaSdkField() { Name = name };
                        toReturn = VariableMovingAverage(source, periods, name);
                        break;
                    }
                case (int)MAType.VMA:
                    {
                        toReturn = new TaSdkField() { Name = name };
                        // VIDYA is called with a fixed third parameter of 0.65. Callers of this
                        // route cannot change it.
                        toReturn = VIDYA(source, periods, new Variable() { Value = 0.65 }, name);
                        break;
                    }
                case (int)MAType.TMA:
                    {
                        toReturn = new TaSdkField() { Name = name };
                        toReturn = TriangularMovingAverage(source, periods, name);
                        break;
                    }
                case (int)MAType.DEMA:
                    {
                        toReturn = new TaSdkField() { Name = name };
                        toReturn = DEMA(source, periods, name);
                        break;
                    }
                case (int)MAType.TEMA:
                    {
                        toReturn = new TaSdkField() { Name = name };
                        toReturn = TEMA(source, periods, name);
                        break;
                    }
                default:
                    {
                        toReturn = new TaSdkField() { Name = name };
                        toReturn = SimpleMovingAverage(source, periods, name);
                        break;
                    }
            };

            // Whatever the chosen method returned is given back as a TaSdkField through an
            // as-cast.
            return toReturn as TaSdkField;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField SimpleMovingAverage(TaSdkField source, Variable periods)
        {
            return SimpleMovingAverage(source, periods, string.Empty);
        }
    }
}
