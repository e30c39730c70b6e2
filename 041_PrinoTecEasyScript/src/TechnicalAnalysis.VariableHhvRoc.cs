/*
 * Turns a per-bar period series into indicator values and derives band signal states from price
 * series. HHV and PriceROC read an integer period for each bar, compute a whole fixed-period
 * series once for each distinct period, and copy that series' value at the bar. TryCheckBarRange
 * gates both methods, supplies the first bar to process and can set the shared notEnoughBars flag.
 * EvaluateSignalSeries loads a BollingerLowerSeries state object, runs a per-bar state machine
 * over tests on the previous bar, and reports timing and final state through
 * Script.RaiseFastDebug. VolumeROC passes straight through to PriceROC.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace PrinoTec.EasyScript
{
    /// <summary>
    /// Provides indicator and signal calculations as well as helpers for conversions and other actions.
    /// </summary>
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// Returns the field with the highest value over the past number of periods, inclusive of the current period. The name of the output field is provided by name.
        /// </summary>
        /// <param name="high">The high prices.</param>
        /// <param name="periods">The periods.</param>
        /// <param name="name">The name of the output field.</param>
        /// <returns></returns>
        public static TaSdkField HHV(TaSdkField high, Variable periods, string name)
        {
            var len = high.DataLength;
            // The result is allocated at full length before any check, so a failed range check
            // still returns a field of the source's length, with no bar written.
            var res = new TaSdkField(len, name);

            int start;
            // With returnValue true, the upper bound is lowered by one before Script.CheckRange
            // runs, so for 100 bars the accepted range is 1 to 99. The integer CheckRange hands
            // back becomes the first bar processed.
            if (!TryCheckBarRange(periods, 1d, len, out start, true))
                return res;
            // The cache is keyed by the truncated period. If periods alternate between 10 and 20
            // over 1000 bars, Highest runs twice rather than 1000 times. A null result is cached
            // too, so a failing period is not retried.
            var items = new Dictionary<int, TaSdkField>();

            for (var i = start; i < len; i++)
            {
                // The cast truncates toward zero, so two period values that differ only in their
                // fractional part share one cache entry.
                var p = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], 'Ȗ', 'Ɉ');
                TaSdkField f;
                // Increase performance by caching values
                if (!items.TryGetValue(p, out f))
                    items.Add(p, f = Highest(high, p));

                // Each bar takes only the value at its own index from the series for its period,
                // so neighbouring bars may come from different series.
                if (f != null)
                    res.Data[i] = f.Data[i];
            }
            return res;
        }

        /// <summary>
        /// Returns the field with the highest value over the past number of periods, inclusive of the current period.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField HHV(TaSdkField high, Variable periods) => HHV(high, periods, string.Empty);

        /// <summary>
        /// Returns the price rate of change from (periods) ago, i.e. (close - close (periods)) / close (periods) * 100
        /// </summary>
        public static TaSdkField PriceROC(TaSdkField source, Variable periods, string name)
        {
            var len = source.DataLength;
            var res = new TaSdkField(len, name);

            int start;
            // This uses the same range rule as HHV: periods from 1 to one less than the series
            // length.
            if (!TryCheckBarRange(periods, 1d, len, out start, true))
                return res;
            var items = new Dictionary<int, TaSdkField>();

            for (var i = start; i < len; i++)
            {
                // Because p is an int, the call inside the loop binds to the fixed-period PriceROC
                // overload rather than recursing into this one.
                var p = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], 'ĳ', 'ŭ');
                TaSdkField f;
                // Увелечение производительности за счет кеширования значений
                if (!items.TryGetValue(p, out f))
                    items.Add(p, f = PriceROC(source, p));

                if (f != null)
                    res.Data[i] = f.Data[i];
            }
            return res;
        }

        /// <summary>
        /// Returns the price rate of change from (periods) ago, i.e. (close - close (periods)) / close (periods) * 100
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField PriceROC(TaSdkField source, Variable periods) => PriceROC(source, periods, string.Empty);


        /// <summary>
        /// Returns the volume rate of change from (periods) ago, i.e. (volume - volume (periods)) / volume (periods) * 100
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField VolumeROC(TaSdkField volume, Variable periods, string name) =>
            PriceROC(volume, periods, name);

        /// <summary>
        /// Returns the volume rate of change from (periods) ago, i.e. (volume - volume (periods)) / volume (periods) * 100
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField VolumeROC(TaSdkField volume, Variable periods) => VolumeROC(volume, periods, string.Empty);

        /// <summary>
        /// Проверяет диапазон на допустимость его использования в расчетах
        /// </summary>
        private static bool TryCheckBarRange(Variable periods, double minValue, double maxValue, out int intValue,
            bool returnValue = true)
        {
            bool valueIsLess1;
            intValue = 0;

            // Lowering maxValue here changes only the local copy. CheckBarRange skips this step
            // and checks against maxValue as given.
            if (returnValue)
                maxValue--;

            if (Script.CheckRange(periods, minValue, maxValue, out valueIsLess1, out intValue))
                return true;

            // notEnoughBars is set only when returnValue is true and CheckRange reports the
            // below-minimum case. A value above the maximum returns false and leaves the flag
            // untouched, and nothing here ever clears it.
            if (returnValue && valueIsLess1)
                notEnoughBars = true;

            return false;
        }

        /// <summary>
        /// This applies the same rule as TryCheckBarRange, but it neither lowers maxValue nor
        /// returns the integer value.
        /// </summary>
        private static bool CheckBarRange(Variable periods, double minValue, double maxValue, bool returnValue = true)
        {
            bool valueIsLess1;
            int intValue;

            if (Script.CheckRange(periods, minValue, maxValue, out valueIsLess1, out intValue))
                return true;

            if (returnValue && valueIsLess1)
                notEnoughBars = true;

            return false;
        }

        /// <summary>
        /// Marks each bar with the band signal state: 0 – levels refreshed or nothing, 1 – up, 2 – down, 9 – reset.
        /// </summary>
        /// <returns>Output</returns>
        internal static TaSdkField EvaluateSignalSeries(TaSdkField input, TaSdkField upper, TaSdkField secondary,
            TaSdkField primary, double margin)
        {
            // The predicates bound below are instance methods of this object, so Primary,
            // Secondary, Upper and Margin must be assigned before the loop calls them.
            var state = new BollingerLowerSeries();
            state.Primary = primary;
            state.Secondary = secondary;
            state.Upper = upper;
            state.Margin = margin;

            var size = GetSize(state.Primary);

            var value = new TaSdkField(size);

            // Every bar is judged by tests on the bar before it, so with zero or one bar there is
            // nothing to evaluate.
            if (size <= 1)
                return value;

            var stopWatch = new Stopwatch();
            stopWatch.Restart();

            value.Data[0] = 0;

            // Изначальное состояние
            state.Direction = 0;
            state.Levels = null;
            // Value is filled before the loop, where the predicates can read it.
            state.Value = ComputeVectorSum(input, state.Upper, state.Secondary, state.Primary);

            // The delegates are bound once, so each test in the loop calls a method on the same
            // state object.
            Func<int, bool> isBreakout, isBreakdown, isAboveBand, isBelowBand;
            isBreakout = state.IsBreakout;
            isBreakdown = state.IsBreakdown;
            isAboveBand = state.IsAboveBand;
            isBelowBand = state.IsBelowBand;

            for (var i = 1; i < size; i++)
            {
                // Direction is captured at the top of the bar, so every branch decides on the
                // state from before this bar, even after an earlier branch changed
                // state.Direction.
                var direction = state.Direction;
                var flags = SignalFlags.None;

                // All four tests look at bar i - 1, so a signal appears one bar after the bar that
                // produced it.
                if (isBreakout(i - 1))
                    flags |= SignalFlags.Breakout;

                if (isBreakdown(i - 1))
                    flags |= SignalFlags.Breakout;

                if (isAboveBand(i - 1))
                    flags |= SignalFlags.AboveBand;

                if (isBelowBand(i - 1))
                    flags |= SignalFlags.BelowBand;

                // Only the first matching branch runs. For example, in Direction 0 with bar i - 1
                // above the band, the 221 branch sets Direction 1 and writes 1. On the next bar,
                // above band plus breakout writes 0 and refreshes Levels. Breakout while neither
                // above nor below the band writes 9 and resets. If no branch matches, the bar
                // keeps whatever the new field holds.
                if (direction == 1 && flags.HasFlag(SignalFlags.AboveBand) && flags.HasFlag(SignalFlags.Breakout))
                {
                    // An up state stores Primary and Secondary from the previous bar. A down state
                    // stores Primary and Upper.
                    state.Levels = new Tuple<double, double>(state.Primary.Data[i - 1], state.Secondary.Data[i - 1]);
                    value.Data[i] = 0;
                }
                else if (direction == -1 && flags.HasFlag(SignalFlags.BelowBand) && flags.HasFlag(SignalFlags.Breakout))
                {
                    state.Levels = new Tuple<double, double>(state.Primary.Data[i - 1], state.Upper.Data[i - 1]);
                    value.Data[i] = 0;
                }
                else if (direction == -1 && flags.HasFlag(SignalFlags.AboveBand) && flags.HasFlag(SignalFlags.Breakout))
                {
                    state.Direction = 1;
                    state.Levels = new Tuple<double, double>(state.Primary.Data[i - 1], state.Secondary.Data[i - 1]);
                    value.Data[i] = 1;
                }
                else if (direction == 1 && flags.HasFlag(SignalFlags.BelowBand) && flags.HasFlag(SignalFlags.Breakout))
                {
                    state.Direction = -1;
                    state.Levels = new Tuple<double, double>(state.Primary.Data[i - 1], state.Upper.Data[i - 1]);
                    value.Data[i] = 2;
                }
                else if (direction == 1 && !flags.HasFlag(SignalFlags.AboveBand) && flags.HasFlag(SignalFlags.Breakout))
                {
                    state.Direction = 0;
                    state.Levels = null;
                    value.Data[i] = 9;
                }
                else if (direction == -1 && !flags.HasFlag(SignalFlags.BelowBand) && flags.HasFlag(SignalFlags.Breakout))
                {
                    state.Direction = 0;
                    state.Levels = null;
                    value.Data[i] = 9;
                }
                else if (direction == 0 && flags.HasFlag(SignalFlags.AboveBand))
                {
                    state.Direction = 1;
                    state.Levels = new Tuple<double, double>(state.Primary.Data[i - 1], state.Secondary.Data[i - 1]);
                    value.Data[i] = 1;
                }
                else if (direction == 0 && flags.HasFlag(SignalFlags.BelowBand))
                {
                    state.Direction = -1;
                    state.Levels = new Tuple<double, double>(state.Primary.Data[i - 1], state.Upper.Data[i - 1]);
                    value.Data[i] = 2;
                }
            }

            stopWatch.Stop();

            // The report holds the bar count, elapsed milliseconds, the final Direction and the
            // final Levels, formatted with four decimals in invariant culture. Each Levels entry
            // is an empty string when Levels is null.
            var dict = new Dictionary<string, string>
            {
                {"size", size.ToString()},
                {"timeInMs", stopWatch.ElapsedMilliseconds.ToString()},
                {"Type", state.Direction.ToString()},
                {
                    "pipSize",
                    state.Primary.Value.ToString("N10", CultureInfo.InvariantCulture)
                },
                {
                    "pip",
                    state.Levels == null
                        ? string.Empty
                        : state.Levels.Item1.ToString("N4", CultureInfo.InvariantCulture)
                },
                {
                    "con",
                    state.Levels == null
                        ? string.Empty
                        : state.Levels.Item2.ToString("N4", CultureInfo.InvariantCulture)
                },
                {
                    "value",

                    value.Value.ToString("N4", CultureInfo.InvariantCulture)
                }
            };

            // Debug output goes out after all bars are marked, and the returned series does not
            // depend on it.
            Script.RaiseFastDebug(dict);

            return value;
        }
    }
}
