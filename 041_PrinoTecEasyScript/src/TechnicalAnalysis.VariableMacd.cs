/*
 * Lets several indicators take period inputs that may change from bar to bar. Each main method
 * validates its period series and finds a starting bar. From that bar on, it turns each bar's
 * period values into integers and copies that bar's value from an indicator computed over the
 * whole series with those fixed integers. Full-series results are cached for the length of one
 * call, keyed by the integer periods, so a combination that repeats is computed once. Stochastic
 * and MACD return a concurrent dictionary holding a main and a signal series; the other methods
 * return one series, and their unnamed overloads pass an empty name.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PrinoTec.EasyScript
{
    /// <summary>
    ///     Technical analysis functions
    /// </summary>
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        ///     Stochastic returns the "Stochastic Oscillator" overlay.
        /// </summary>
        /// <param name="high">The high</param>
        /// <param name="low">The low</param>
        /// <param name="close">The close</param>
        /// <param name="kPeriods">The kPeriods</param>
        /// <param name="kSlowingPeriods">The kSlowingPeriods</param>
        /// <param name="dPeriods">The dPeriods</param>
        /// <param name="maType">The maType</param>
        /// <returns>A ConcurrentDictionary of process outputs</returns>
        public static ConcurrentDictionary<string, TaSdkField> StochasticOscillator(TaSdkField high, TaSdkField low,
            TaSdkField close, Variable kPeriods, Variable kSlowingPeriods, Variable dPeriods, int maType)
        {
            // The output length comes from the high series only, and the loop below indexes low
            // and close by that same length.
            var dataLength = GetSize(high);
            var result = new TaSdkField(dataLength, nameof(StochasticOscillator));

            var outReal = new ConcurrentDictionary<string, TaSdkField>();

            // All three period series must pass TryCheckBarRange with bounds 1 and dataLength. If
            // any check fails, the method returns the still-empty dictionary, so the caller gets
            // no fields at all rather than unfilled series.
            if (!TryCheckBarRange(kPeriods, 1d, dataLength, out var lookBack, true))
            {
                return outReal;
            }

            if (!TryCheckBarRange(kSlowingPeriods, 1d, dataLength, out var skPeriod, true))
            {
                return outReal;
            }

            if (!TryCheckBarRange(dPeriods, 1d, dataLength, out var dPeriod, true))
            {
                return outReal;
            }

            var signal = new TaSdkField(dataLength, $"{nameof(StochasticOscillator)}_signal");

            // The three validated periods are folded pairwise through ComputeExtremum to get the
            // first bar the loop fills. Bars before lookBack keep whatever a new TaSdkField holds.
            lookBack = MathHelpers.ComputeExtremum(MathHelpers.ComputeExtremum(lookBack, skPeriod, 340, 360),
                dPeriod, 782, 818);

            // The cache exists only for this call. Its key is the three integer periods in k,
            // slowing, d order, so equal values in a different order are separate entries.
            var cacheResult = new Dictionary<Tuple<int, int, int>, ConcurrentDictionary<string, TaSdkField>>();

            for (int i = lookBack; i < dataLength; i++)
            {
                // Each bar's period value goes through ApplyMathFunction and is then cast to int,
                // which drops any fraction. Values that differ only after the point therefore
                // share one cache key and one computation.
                var currentPeriods = (int)BacktestErrorArgs.ApplyMathFunction(kPeriods[i], 'Ý', '\u0083');
                var currentSKPeriod = (int)BacktestErrorArgs.ApplyMathFunction(kSlowingPeriods[i], 'Ǿ', 'Ơ');
                var currentDPeriod = (int)BacktestErrorArgs.ApplyMathFunction(dPeriods[i], 'ϊ', 'Δ');

                var cacheKey = Tuple.Create(currentPeriods, currentSKPeriod, currentDPeriod);
                var cacheValue = default(ConcurrentDictionary<string, TaSdkField>);

                // Example: if kPeriods reads 14, 14, 21, 14 while the other two periods stay
                // fixed, the full series is computed twice (for 14 and for 21). The fourth bar
                // reuses the first result.
                if (cacheResult.TryGetValue(cacheKey, out cacheValue))
                {
                    // A null stored earlier marks a combination that yielded nothing. The bar is
                    // skipped without recomputing and stays at its initial value.
                    if (cacheValue == null)
                    {
                        continue;
                    }
                }
                else
                {
                    cacheValue = StochasticOscillator(high, low, close, currentPeriods,
                        currentSKPeriod, currentDPeriod, maType);

                    // The result is cached before the null check, so a failing combination is
                    // recorded and not tried again on later bars.
                    cacheResult.Add(cacheKey, cacheValue);

                    if (cacheValue == null)
                    {
                        continue;
                    }
                }

                // Only bar i is taken from the fixed-period series. If GetField does not return a
                // TaSdkField, that bar of the output is left as it was.
                var fieldK = GetField("fieldK", cacheValue);

                if (fieldK is TaSdkField resultK)
                {
                    result.Data[i] = resultK.Data[i];
                }

                var fieldD = GetField("fieldD", cacheValue);

                if (fieldD is TaSdkField resultD)
                {
                    signal.Data[i] = resultD.Data[i];
                }
            }

            // Each series is stored under its own Name. The update lambda would replace an
            // existing entry, but the dictionary was created empty in this call.
            outReal.AddOrUpdate(result.Name, result, (Key, value) => result);
            outReal.AddOrUpdate(signal.Name, signal, (Key, value) => signal);

            return outReal;
        }

        /// <summary>
        ///     PriceOscillator returns the "Price Oscillator" overlay.
        /// </summary>
        /// <param name="source">The source</param>
        /// <param name="shortTerm">The shortTerm</param>
        /// <param name="longTerm">The longTerm</param>
        /// <param name="maType">The maType</param>
        /// <param name="name">The name</param>
        /// <returns>A TaSdkField representing the Price Oscillator Overlay</returns>
        public static TaSdkField PriceOscillator(TaSdkField source, Variable shortTerm, Variable longTerm, int maType, string name)
        {
            // Unlike the stochastic method, the output length comes from source itself.
            var dataLength = source.DataLength;
            var result = new TaSdkField(dataLength, name);

            // If either period fails validation, the named but unfilled result is returned, not
            // null.
            if (!TryCheckBarRange(shortTerm, 1d, dataLength, out var shortterm, true))
            {
                return result;
            }

            if (!TryCheckBarRange(longTerm, 1d, dataLength, out var longterm, true))
            {
                return result;
            }

            // The first bar to fill is derived from the short and long periods alone.
            var lookBack = MathHelpers.ComputeExtremum(shortterm, longterm, 385, 445);

            // The cache key is the pair of integer periods, short then long.
            var cacheResult = new Dictionary<Tuple<int, int>, TaSdkField>();

            for (int i = lookBack; i < dataLength; i++)
            {
                // Both periods are converted per bar and truncated by the int cast, so they can
                // change at any bar.
                var currentPeriodsShortTerm = (int)BacktestErrorArgs.ApplyMathFunction(shortTerm[i], 'H', '\u0016');
                var currentPeriodsLongTerm = (int)BacktestErrorArgs.ApplyMathFunction(longTerm[i], 'ɱ', 'ȯ');

                var cacheKey = Tuple.Create(currentPeriodsShortTerm, currentPeriodsLongTerm);
                var cacheValue = default(TaSdkField);
                if (!cacheResult.TryGetValue(cacheKey, out cacheValue) || cacheValue == null)
                {
                    cacheValue = PriceOscillator(source, currentPeriodsShortTerm,
                        currentPeriodsLongTerm, maType);

                    cacheResult.Add(cacheKey, cacheValue);
                }

                // A null full-series result leaves bar i unchanged in the output.
                if (cacheValue == null)
                {
                    continue;
                }
                // Bar i of the output is copied from the same index of the fixed-period series, so
                // both must be at least dataLength long.
                result.Data[i] = cacheValue.Data[i];
            }

            return result;
        }

        /// <summary>
        ///     PriceOscillator returns the "Price Oscillator" overlay.
        /// </summary>
        /// <param name="source">The source</param>
        /// <param name="shortTerm">The shortTerm</param>
        /// <param name="longTerm">The longTerm</param>
        /// <param name="maType">The maType</param>
        /// <returns>A TaSdkField representing the Price Oscillator Overlay</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField PriceOscillator(TaSdkField source, Variable shortTerm, Variable longTerm, int maType) =>
             PriceOscillator(source, shortTerm, longTerm, maType, string.Empty);

        /// <summary>
        ///     MACD returns the "Moving Average Convergence/Divergence" overlay.
        /// </summary>
        /// <param name="source">The source</param>
        /// <param name="shortCycle">The shortCycle</param>
        /// <param name="longCycle">The longCycle</param>
        /// <param name="signalPeriods">The signalPeriods</param>
        /// <param name="maType">The maType</param>
        /// <param name="name">The name</param>
        /// <returns>A ConcurrentDictionary of process outputs</returns>
        public static ConcurrentDictionary<string, TaSdkField> MACD(TaSdkField source, Variable shortCycle, Variable longCycle,
            Variable signalPeriods, int maType, string name)
        {
            var dataLength = source.DataLength;
            // The main series takes the caller's name, and the signal series takes that name plus
            // "_signal". Together these are the two keys of the returned dictionary.
            var macdField = new TaSdkField(dataLength, name);
            var macdSignalField = new TaSdkField(dataLength, $"{name}_signal");

            var outReal = new ConcurrentDictionary<string, TaSdkField>();

            // Any failed period check returns an empty dictionary, so neither output series is
            // present.
            if (!TryCheckBarRange(shortCycle, 1d, dataLength, out var shortPeriods, true))
            {
                return outReal;
            }

            if (!TryCheckBarRange(longCycle, 1d, dataLength, out var longPeriods, true))
            {
                return outReal;
            }

            if (!TryCheckBarRange(signalPeriods, 1d, dataLength, out var signalPeriod, true))
            {
                return outReal;
            }

            // lookBack is found by combining the short and long periods first, then combining that
            // result with the signal period.
            var lookBack = MathHelpers.ComputeExtremum(shortPeriods, longPeriods, 310, 266);
            lookBack = MathHelpers.ComputeExtremum(lookBack, signalPeriod, 204, 240);

            // The cache is keyed by the short, long and signal integers. Each distinct triple is
            // computed once per call.
            var cacheResult = new Dictionary<Tuple<int, int, int>, ConcurrentDictionary<string, TaSdkField>>();

            for (int i = lookBack; i < dataLength; i++)
            {
                // Every bar reads its own three period values, so the indicator can switch period
                // sets in the middle of the series.
                var currentPeriodsShortCyle = (int)BacktestErrorArgs.ApplyMathFunction(shortCycle[i], '»', 'å');
                var currentPeriodsLongCycle = (int)BacktestErrorArgs.ApplyMathFunction(longCycle[i], 'J', '\u0014');
                var currentPeriodsSignalPeriod = (int)BacktestErrorArgs.ApplyMathFunction(signalPeriods[i], 'ɤ', 'Ⱥ');

                var cacheKey = Tuple.Create(currentPeriodsShortCyle, currentPeriodsLongCycle,
                    currentPeriodsSignalPeriod);
                var cacheValue = default(ConcurrentDictionary<string, TaSdkField>);
                if (cacheResult.TryGetValue(cacheKey, out cacheValue))
                {
                    // A cached null means this triple produced nothing. The bar is skipped and
                    // stays unfilled.
                    if (cacheValue is null)
                    {
                        continue;
                    }
                }
                else
                {
                    // The inner call is always given the name "MACD", so its outputs are looked up
                    // below with fixed keys that do not depend on the caller's name.
                    cacheValue = MACD(source, currentPeriodsShortCyle, currentPeriodsLongCycle, currentPeriodsSignalPeriod, maType,
                        nameof(MACD));

                    // Null results are stored as well, so a failing triple is not retried on later
                    // bars.
                    cacheResult.Add(cacheKey, cacheValue);
                    if (cacheValue is null)
                    {
                        continue;
                    }
                }

                var fieldMACD = GetField("MACD", cacheValue);
                var fieldMACDSignal = GetField("MACD_Signal", cacheValue);

                // The main and signal values are copied independently. If one field is missing,
                // only that series keeps its initial value at bar i.
                if (fieldMACD is TaSdkField resultMACD)
                {
                    macdField.Data[i] = resultMACD.Data[i];
                }

                if (fieldMACDSignal is TaSdkField resultMACDSignal)
                {
                    macdSignalField.Data[i] = resultMACDSignal.Data[i];
                }
            }

            // The two series are returned under their own names, as set when they were created.
            outReal.AddOrUpdate(macdField.Name, macdField, (Key, value) => macdField);
            outReal.AddOrUpdate(macdSignalField.Name, macdSignalField, (Key, value) => macdSignalField);

            return outReal;
        }

        /// <summary>
        ///     EaseOfMovement returns the "Ease of Movement" overlay.
        /// </summary>
        /// <param name="high">The high</param>
        /// <param name="low">The low</param>
        /// <param name="close">The close</param>
        /// <param name="volume">The volume</param>
        /// <param name="periods">The periods</param>
        /// <param name="maType">The maType</param>
        /// <param name="name">The name</param>
        /// <returns>A TaSdkField representing the Ease of Movement Overlay</returns>
        public static TaSdkField EaseOfMovement(TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume,
            Variable periods, int maType, string name)
        {
            // The output is sized from the high series. Low, close and volume are read only
            // through the full-series call.
            var dataLength = GetSize(high);
            var result = new TaSdkField(dataLength, name);

            // Here the validated period itself is the starting bar, with no extra combination
            // step.
            if (!TryCheckBarRange(periods, 1d, dataLength, out var lookBack, true))
            {
                return result;
            }

            // One period is the only key, so a period series that is constant leads to a single
            // full-series computation for the whole call.
            var cacheResult = new Dictionary<int, TaSdkField>();

            for (int i = lookBack; i < dataLength; i++)
            {
                // The per-bar period goes through ApplyMathFunction and then the int cast, which
                // drops any fraction.
                var currentPeriods = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], 'Ȋ', 'ɔ');

                var cacheValue = default(TaSdkField);
                if (cacheResult.TryGetValue(currentPeriods, out cacheValue))
                {
                    if (cacheValue is null)
                    {
                        continue;
                    }
                }
                else
                {
                    cacheValue = EaseOfMovement(high, low, close, volume, currentPeriods, maType);
                    // The result is cached even when it is null, so that period is skipped on
                    // later bars without another computation.
                    cacheResult.Add(currentPeriods, cacheValue);
                    if (cacheValue is null)
                    {
                        continue;
                    }
                }
                // Only the value at bar i is taken from the series computed for this bar's period.
                result.Data[i] = cacheValue.Data[i];
            }

            return result;
        }

        /// <summary>
        ///     EaseOfMovement returns the "Ease of Movement" overlay.
        /// </summary>
        /// <param name="high">The high</param>
        /// <param name="low">The low</param>
        /// <param name="close">The close</param>
        /// <param name="volume">The volume</param>
        /// <param name="periods">The periods</param>
        /// <param name="maType">The maType</param>
        /// <returns>A TaSdkField representing the Ease of Movement Overlay</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField EaseOfMovement(TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume,
            Variable periods, int maType) =>
            EaseOfMovement(high, low, close, volume, periods, maType, string.Empty);

        /// <summary>
        ///     DetrendedPriceOscillator returns the "Detrended Price Oscillator" overlay.
        /// </summary>
        /// <param name="source">The source</param>
        /// <param name="periods">The periods</param>
        /// <param name="maType">The maType</param>
        /// <param name="name">The name</param>
        /// <returns>A TaSdkField representing the Detrended Price Oscillator Overlay</returns>
        public static TaSdkField DetrendedPriceOscillator(TaSdkField source, Variable periods, int maType, 
            string name)
        {
            var dataLength = source.DataLength;
            var result = new TaSdkField(dataLength, name);

            // A failed check returns the named, unfilled result. Otherwise the validated period
            // becomes the first bar the loop fills.
            if (!TryCheckBarRange(periods, 1d, dataLength, out var lookBack, true))
            {
                return result;
            }

            // The cache is keyed by the integer period and lasts only for this call.
            var cacheResult = new Dictionary<int, TaSdkField>();

            for (int i = lookBack; i < dataLength; i++)
            {
                // The per-bar period is converted and truncated the same way as in the other
                // methods, so values such as 10.2 and 10.9 share one computation.
                var currentPeriods = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], 'V', '\u0008');

                var cacheValue = default(TaSdkField);
                if (cacheResult.TryGetValue(currentPeriods, out cacheValue))
                {
                    if (cacheValue is null)
                    {
                        continue;
                    }
                }
                else
                {
                    // The full series for this period is computed once and then reused by every
                    // later bar with the same integer period.
                    cacheValue = DetrendedPriceOscillator(source, currentPeriods, maType);
                    cacheResult.Add(currentPeriods, cacheValue);
                    if (cacheValue is null)
                    {
                        continue;
                    }
                }
                // Bar i of the output copies bar i of the fixed-period series. Bars whose
                // computation returned null keep their initial value.
                result.Data[i] = cacheValue.Data[i];
            }

            return result;
        }

        /// <summary>
        ///     DetrendedPriceOscillator returns the "Detrended Price Oscillator" overlay.
        /// </summary>
        /// <param name="source">The source</param>
        /// <param name="periods">The periods</param>
        /// <param name="maType">The maType</param>
        /// <returns>A TaSdkField representing the Detrended Price Oscillator Overlay</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField DetrendedPriceOscillator(TaSdkField source, Variable periods, int maType) =>
             DetrendedPriceOscillator(source, periods, maType, string.Empty);
    }
}
