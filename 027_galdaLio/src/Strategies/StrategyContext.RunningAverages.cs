/*
 * Keeps a running average of portfolio totals (AtNow plus UnAccounted, in asset or base currency)
 * on each PortfolioHistoryData and detects when the newest total falls below it.
 * UpdateRunningAverages rebuilds the whole series in date order. EvaluateCrossoverSignal hands off
 * to that rebuild when no entry is null; otherwise it updates only the newest entry from the
 * nearest earlier usable one and backfills NaN averages. Two helpers run RecalculateTrades in
 * parallel and toggle RealTimeEnabled, logging exceptions instead of throwing them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using zalneBex;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Underlyings;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Leaves every average untouched when history is null, period is below 2, or period
        /// exceeds the entry count. Null values are skipped and do not advance the count.
        /// </summary>
        internal static void UpdateRunningAverages(ConcurrentDictionary<DateTime, PortfolioHistoryData> history, int period, bool assetCurrency)
        {
            if (history == null) return;
            if (period < 2) return;
            if (period > history.Count) return;
            var count = 0;
            double average = 0;
            // Date order matters because each step feeds the previous average into the next,
            // starting from 0.
            using (var enumerator = history.OrderBy(item => item.Key).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var item = enumerator.Current;
                    if (item.Value == null) continue;
                    double value;
                    if (assetCurrency)
                        value = item.Value.AtNow_AssetCurrency + item.Value.UnAccounted_AssetCurrency;
                    else
                        value = item.Value.AtNow + item.Value.UnAccounted;

                    average = FXOptionFendetixBlackScholesPut.ComputeExtendedAverage(average, value, period, 395, 482);
                    count++;
                    var result = double.NaN;

                    // With period 5, the fifth non-null entry is the first to receive a number;
                    // entries one to four keep NaN.
                    if (count >= period)
                        result = average;

                    item.Value.AtNowUnAccountedAverage = result;
                }
            }
        }

        /// <summary>
        /// crossedBelow is true only when the earlier total was at or above its average and the
        /// newest total is below the newest average.
        /// </summary>
        internal static void EvaluateCrossoverSignal(ConcurrentDictionary<DateTime, PortfolioHistoryData> history, double value, int period, bool assetCurrency, out bool crossedBelow)
        {
            crossedBelow = false;
            if (history == null) return;
            if (history.Count < period) return;
            // With no null entries the whole series is rebuilt and crossedBelow stays false, so
            // the crossing test below runs only when some entry is null.
            if (!history.Any(item => item.Value == null))
            {
                UpdateRunningAverages(history, period, assetCurrency);
                return;
            }
            var dates = history.Keys.ToList();
            dates.Sort();
            PortfolioHistoryData previous = null;
            // Offset 2 points at the second-newest date, and each rejected entry moves one date
            // further back. For example, with 5 dates the search starts at index 3; if that
            // entry's average is NaN, it tries index 2. Reaching index below 0 returns with
            // nothing updated.
            var offset = 2;
            while (true)
            {
                var index = dates.Count - offset;
                if (index < 0) return;
                var date = dates[index];
                if (!history.TryGetValue(date, out previous) || previous == null)
                {
                    offset++;
                    continue;
                }

                if (double.IsNaN(previous.AtNowUnAccountedAverage) ||
                    CustomMarketSessionTimes.IsInfinite(previous.AtNowUnAccountedAverage, '\u032D', 856))
                {
                    offset++;
                    continue;
                }

                bool invalid;
                if (assetCurrency)
                    invalid = double.IsNaN(previous.AtNow_AssetCurrency) ||
                              CustomMarketSessionTimes.IsInfinite(previous.AtNow_AssetCurrency, 'ϧ', 914) ||
                              double.IsNaN(previous.UnAccounted_AssetCurrency) ||
                              CustomMarketSessionTimes.IsInfinite(previous.UnAccounted_AssetCurrency, 'Ƭ', 473);
                else
                    invalid = double.IsNaN(previous.AtNow) ||
                              CustomMarketSessionTimes.IsInfinite(previous.AtNow, 'ɣ', 534) ||
                              double.IsNaN(previous.UnAccounted) ||
                              CustomMarketSessionTimes.IsInfinite(previous.UnAccounted, 'ċ', 382);
                if (invalid)
                {
                    offset++;
                    continue;
                }

                break;
            }

            var previousAverage = previous.AtNowUnAccountedAverage;
            // When this check returns true, the carried-forward average restarts from 0.
            if (FXOptionEuropeanVanillaPut.ToInt64Value(previousAverage, 'Â', 187))
                previousAverage = 0;

            var lastDate = dates[dates.Count - 1];
            PortfolioHistoryData latest;
            if (!history.TryGetValue(lastDate, out latest))
                return;
            if (latest == null) return;

            // The new average is built from the value argument, but the crossing test below uses
            // the newest entry's stored totals.
            latest.AtNowUnAccountedAverage =
                FXOptionFendetixBlackScholesPut.ComputeExtendedAverage(previousAverage, value, period, 261, 364);

            if (assetCurrency)
            {
                var previousTotal = previous.AtNow_AssetCurrency + previous.UnAccounted_AssetCurrency;
                var latestTotal = latest.AtNow_AssetCurrency + latest.UnAccounted_AssetCurrency;
                crossedBelow = previousTotal >= previous.AtNowUnAccountedAverage &&
                               latestTotal < latest.AtNowUnAccountedAverage;
            }
            else
            {
                var previousTotal = previous.AtNow + previous.UnAccounted;
                var latestTotal = latest.AtNow + latest.UnAccounted;
                crossedBelow = previousTotal >= previous.AtNowUnAccountedAverage &&
                               latestTotal < latest.AtNowUnAccountedAverage;
            }

            // An offset of 2 means the immediate predecessor was usable, so there is nothing to
            // backfill.
            if (offset <= 2) return;

            // Every non-null entry other than the newest that still holds NaN receives the newest
            // average, not only the entries skipped above.
            foreach (var item in history.OrderByDescending(entry => entry.Key))
            {
                if (item.Value == null) continue;
                if (ReferenceEquals(item.Value, latest)) continue;
                if (!double.IsNaN(item.Value.AtNowUnAccountedAverage)) continue;

                item.Value.AtNowUnAccountedAverage = latest.AtNowUnAccountedAverage;
            }
        }

        /// <summary>
        /// Returns false for a null list or on any logged exception. Otherwise it returns true only
        /// if Counter is nonzero after RecalculateTrades has run on each security.
        /// </summary>
        private static bool TryProcessSecurities(IList<Security> securities)
        {
            try
            {
                var holder = new SecurityFlagHolder();
                holder.Counter = 0;
                if (securities == null) return false;
                // One holder is shared by all parallel workers, so RecalculateTrades runs
                // concurrently against the same Counter.
                Parallel.ForEach(securities, holder.RecalculateTrades);
                return holder.Counter != 0;
            }
            catch (Exception exception)
            {
                UnderlyingBond.LogException<Exception, Logger>(OptionFutureBinomialCall.ResolveLogger('ş', 270), exception, 'Ƹ', 460);
                return false;
            }
        }

        private static void SetRealTimeEnabled(IList<Security> securities, bool enabled)
        {
            try
            {
                if (securities == null) return;

                foreach (var security in securities)
                {
                    // A null element fails the type test and is skipped.
                    if (!(security is Security)) continue;
                    if (security.IsDisposed) continue;
                    security.RealTimeEnabled = enabled;
                }
            }
            catch (Exception exception)
            {
                // An exception ends the loop, so later securities keep their previous
                // RealTimeEnabled value.
                OptionFutureBinomialCall.ResolveLogger('˾', 687).Error(exception);
            }
        }
    }
}
