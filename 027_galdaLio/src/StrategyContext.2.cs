/*
 * Keeps portfolio history averages up to date and values a set of securities at settlement.
 * RebalanceHistory sorts the history by time and picks the newest earlier entry that has usable
 * values. It blends that entry's average with the current value into the newest entry, reports
 * whether the portfolio total fell below its average, and fills NaN averages on the entries in
 * between. The other helpers recalculate trades in parallel, switch real-time data on or off, and
 * add up payoffs; each of these catches and logs exceptions instead of throwing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using App.Trading;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        internal static void RebalanceHistory(ConcurrentDictionary<DateTime, PortfolioHistoryData> dict, double valueAtNow, int fixedCount, bool UsesAssetCurrency, out bool crossed)
        {
            // crossed is set before any check, so every early return reports no crossing.
            crossed = false;
            if (dict == null)
            {
                return;
            }
            // Nothing changes until there are at least fixedCount entries; with fixedCount 20, a
            // dictionary of 19 entries is left as it is.
            if (dict.Count < fixedCount)
            {
                return;
            }
            // When every entry is null there is nothing to search, so the work goes to
            // UpdateAverageHistory.
            if (!dict.Any((KeyValuePair<DateTime, PortfolioHistoryData> kv) => kv.Value != null))
            {
                UpdateAverageHistory(dict, fixedCount, UsesAssetCurrency);
                return;
            }

            List<DateTime> list = dict.Keys.ToList();
            // Sorting ascending puts the newest key last, which the search below and the update of
            // the latest entry rely on.
            list.Sort();
            PortfolioHistoryData historyData = null;
            // num is the distance back from the end, so the first candidate is the second-newest
            // entry; with 5 keys it is list[3]. Each rejected candidate adds one, and running past
            // the oldest key returns without updating anything.
            int num = 2;
            while (true)
            {
                int num2 = list.Count - num;
                if (num2 < 0)
                {
                    return;
                }
                DateTime key = list[num2];
                if (!dict.TryGetValue(key, out historyData) || historyData == null)
                {
                    num++;
                    continue;
                }
                // A candidate must have a valid average and a valid pair of value fields in the
                // currency that was selected.
                if (Underlying.IsInvalidNumber(historyData.AtNowUnAccountedAverage, 186, 174))
                {
                    num++;
                    continue;
                }
                if (UsesAssetCurrency)
                {
                    if (!Underlying.IsInvalidNumber(historyData.AtNow_AssetCurrency, 260, 272) && !Underlying.IsInvalidNumber(historyData.UnAccounted_AssetCurrency, 64, 84))
                    {
                        break;
                    }
                }
                else
                {
                    if (!Underlying.IsInvalidNumber(historyData.AtNow, 25, 13) && !Underlying.IsInvalidNumber(historyData.UnAccounted, 217, 205))
                    {
                        break;
                    }
                }
                num++;
            }

            double num3 = historyData.AtNowUnAccountedAverage;
            if (Underlying.IsInvalidNumber(num3, 446, 426))
            {
                num3 = 0.0;
            }

            // The newest entry is the one that receives the new average.
            DateTime key3 = list[list.Count - 1];
            if (!dict.TryGetValue(key3, out PortfolioHistoryData value2))
            {
                return;
            }
            if (value2 == null)
            {
                return;
            }

            // The new average comes from the previous entry's average, valueAtNow and fixedCount.
            value2.AtNowUnAccountedAverage = FXOptionBinaryCall.ComputeXAverage(num3, valueAtNow, fixedCount, 732, 691);
            if (UsesAssetCurrency)
            {
                double previousValue = historyData.AtNow_AssetCurrency + historyData.UnAccounted_AssetCurrency;
                double latestValue = value2.AtNow_AssetCurrency + value2.UnAccounted_AssetCurrency;
                // The flag is true only when the total moves from at or above its average to below
                // it; for example, a previous total of 105 against an average of 100, then a
                // latest total of 98 against a new average of 99, gives true.
                crossed = previousValue >= historyData.AtNowUnAccountedAverage && latestValue < value2.AtNowUnAccountedAverage;
            }
            else
            {
                double previousValue = historyData.AtNow + historyData.UnAccounted;
                double latestValue = value2.AtNow + value2.UnAccounted;
                crossed = previousValue >= historyData.AtNowUnAccountedAverage && latestValue < value2.AtNowUnAccountedAverage;
            }

            // num above 2 means newer entries were skipped. Walking from newest to oldest, each
            // NaN average is filled with the new average, and the walk stops at the first entry
            // whose average is not NaN.
            if (num > 2)
            {
                foreach (KeyValuePair<DateTime, PortfolioHistoryData> item in dict.OrderByDescending((KeyValuePair<DateTime, PortfolioHistoryData> kvp) => kvp.Key))
                {
                    if (item.Value == null)
                    {
                        continue;
                    }
                    if (item.Value == value2)
                    {
                        continue;
                    }
                    if (!double.IsNaN(item.Value.AtNowUnAccountedAverage))
                    {
                        break;
                    }
                    item.Value.AtNowUnAccountedAverage = value2.AtNowUnAccountedAverage;
                }
            }
        }

        private static bool ProcessSecuritiesInParallel(IList<Security> securities)
        {
            try
            {
                // A single recalculator is shared by every parallel call. Index starts at 0, so a
                // nonzero value afterwards means at least one call changed it.
                TradeRecalculator recalculator = new TradeRecalculator();
                recalculator.Index = 0;
                if (securities == null)
                {
                    return false;
                }

                // RecalculateTrades runs concurrently on the same instance for each security.
                Parallel.ForEach(securities, new Action<Security>(recalculator.RecalculateTrades));
                return recalculator.Index != 0;
            }
            catch (Exception excp)
            {
                GammaScalping.LogException(OptionBinomialAmericanCall.GetIcebergLogger('ʜ', 'ʢ'), excp, 582, 'Ȍ');
                return false;
            }
        }

        private static void SetRealTimeEnabled(IList<Security> securities, bool switchAllToRealTimeData)
        {
            try
            {
                if (securities == null)
                {
                    return;
                }
                // Null and disposed securities are skipped. An exception stops the loop, so later
                // securities keep their old setting.
                foreach (Security item in securities)
                {
                    if (item != null && !item.IsDisposed)
                    {
                        item.RealTimeEnabled = switchAllToRealTimeData;
                    }
                }
            }
            catch (Exception ex)
            {
                OptionBinomialAmericanCall.GetIcebergLogger('Ɍ', 'ɲ').Error(ex);
            }
        }

        private static double ComputePortfolioPayoff(ref MarketState state, IList<Security> securities, double valueAtNow, DateTime settlement, bool useCachedValues = true, bool usesAssetCurrency = true)
        {
            try
            {
                if (state == null)
                {
                    return 0.0;
                }

                // The running total starts at zero unless asset currency is used, in which case it
                // starts at AtNow minus UnAccounted in asset currency. That starting value is
                // returned as is when there are no securities.
                double num = 0.0;
                if (usesAssetCurrency)
                {
                    num = state.AtNow_AssetCurrency - state.UnAccounted_AssetCurrency;
                }

                if (securities == null)
                {
                    return num;
                }

                double referencePrice = state.UnderlyingPrice;
                DateTime currentDate = galdaLio.Resources.PortfolioData.GetCurrentDate('Ƀ', 596);
                // num3 stays 0 until the first security whose transformed quantity exceeds
                // double.Epsilon. After that it holds valueAtNow for that security and every later
                // one, because it is never reset.
                double num3 = 0.0;
                foreach (Security security in securities)
                {
                    if (security == null || security.IsDisposed)
                    {
                        continue;
                    }
                    if (PersistentTradeList.TransformValue(security.Quantity, 167, 'ê') > double.Epsilon)
                    {
                        num3 = valueAtNow;
                    }
                    // By default the state's underlying price is used. An underlying adjusts this
                    // price itself, and an option adjusts it through its underlying using its
                    // trading class.
                    double netPrice = referencePrice;
                    Underlying underlying = security as Underlying;
                    if (underlying != null)
                    {
                        netPrice = underlying.GetNetPrice(currentDate, settlement, netPrice);
                    }
                    else
                    {
                        Option op = security as Option;
                        if (op != null && op.Underlying != null)
                        {
                            netPrice = op.Underlying.GetNetPrice(currentDate, op.TradingClass, settlement, netPrice);
                        }
                    }
                    // The payoff covers all trades, and each payoff is added to the running total.
                    double payoffAt = security.GetPayoffAt(num3, settlement, netPrice, useCachedValues, TradeSelection.ALL);
                    num += payoffAt;
                }
                return num;
            }
            catch (Exception ex)
            {
                OptionBinomialAmericanCall.GetIcebergLogger('̼', '̂').Error(ex);
                // Any exception throws away the partial sum and returns 0.
                return 0.0;
            }
        }
    }
}
