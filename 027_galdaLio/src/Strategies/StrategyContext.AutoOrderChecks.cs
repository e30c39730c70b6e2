/*
 * Checks whether the context's securities have usable market data, and reports each failed test as
 * a formatted message naming the security. CheckFilters clears the caller's error list, then runs
 * the session check followed by the price check, and stops after the first of those that fails.
 * CheckAutoOrdersPrices applies the PriceFilters flags: tick staleness, zero prices and equal bid
 * and ask for each security, plus tick distance, spread and last-price tests for options only. The
 * file also holds a setter for the profit/loss price mode and a static total that first prunes
 * disposed entries from instanceViewCounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using galdaLio.Options;
using galdaLio.Underlyings;
namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Returns true when filters or the list is null or empty. Otherwise it checks every
        /// security and does not stop at the first failure, so errors collects one message per
        /// failed test. It returns false if any test failed. Errors may be null, in which case only
        /// the result is reported.
        /// </summary>
        public bool CheckAutoOrdersPrices(IList<Security> securitiesToCheck, PriceFilters filters, List<string> errors)
        {
            if (filters == null)
            {
                return true;
            }
            if (securitiesToCheck == null)
            {
                return true;
            }
            if (securitiesToCheck.Count < 1)
            {
                return true;
            }
            DateTime nowTime;
            // The reference time is fallbackAnalysisDate when it has been set, and the local clock
            // otherwise.
            if (fallbackAnalysisDate != DateTime.MinValue)
            {
                nowTime = fallbackAnalysisDate;
            }
            else
            {
                nowTime = DateTime.Now;
            }
            // Iterates a copy, so the loop works on the list as it stood at this call.
            List<Security> securities = new List<Security>(securitiesToCheck);
            bool error = false;
            foreach (Security sec in securities)
            {
                if (sec == null)
                {
                    continue;
                }
                // Expiry is compared by date only, and MinValue or MaxValue means no expiry. A
                // security that expired yesterday is skipped, while one expiring today is still
                // checked.
                if (sec.ExpiryDate != DateTime.MinValue && sec.ExpiryDate != DateTime.MaxValue && sec.ExpiryDate.Date < nowTime.Date)
                {
                    continue;
                }
                bool isOption = sec is Option;
                bool isUnderlying = sec is Underlying;
                // Bid and ask tests run for every security except underlyings when
                // VerifyUnderlyingBidAsk is off.
                bool checkBidAsk = true;
                if (isUnderlying && !filters.VerifyUnderlyingBidAsk)
                {
                    checkBidAsk = false;
                }
                if (checkBidAsk)
                {
                    // TickTimeout is in seconds, and zero or less disables the test. With
                    // TickTimeout 30, a bid last ticked 45 seconds before nowTime fails. Bid and
                    // ask are judged and reported separately.
                    if (filters.VerifyTickTimeout && filters.TickTimeout > 0L)
                    {
                        TimeSpan timeout = nowTime - sec.BidLastTick;
                        if (timeout.TotalSeconds > filters.TickTimeout)
                        {
                            if (errors != null)
                            {
                                errors.Add(string.Format(Loader.OptionVolatilitySnapshot.GetCachedString(0, 9, 14, 1108838897), sec.Name));
                            }
                            error = true;
                        }
                        timeout = nowTime - sec.AskLastTick;
                        if (timeout.TotalSeconds > filters.TickTimeout)
                        {
                            if (errors != null)
                            {
                                errors.Add(string.Format(WarrantPut.DecodeString(3, 35493909, null), sec.Name));
                            }
                            error = true;
                        }
                    }
                    if (filters.VerifyZeroTick)
                    {
                        // Comparing against double.Epsilon treats zero and negative prices as
                        // missing.
                        if (sec.Bid < double.Epsilon)
                        {
                            if (errors != null)
                            {
                                errors.Add(string.Format(galdaLio.Options.FX.FXOptionDoubleTouchWindow.ResolveString(2, 5, 827615160), sec.Name));
                            }
                            error = true;
                        }
                        if (sec.Ask < double.Epsilon)
                        {
                            if (errors != null)
                            {
                                errors.Add(string.Format(galdaLio.Resources.Strategy.GetResourceString(4, typeof(PayoffHighlightElement), 1625828429), sec.Name));
                            }
                            error = true;
                        }
                    }
                    // A bid equal to the ask is flagged only outside WHATIF mode.
                    if (!Settings.WHATIF && filters.VerifyBidAskPricesMustBeDifferent && Math.Abs(sec.Bid - sec.Ask) < double.Epsilon)
                    {
                        if (errors != null)
                        {
                            errors.Add(string.Format(UnderlyingForward.DecodeString(1195228113, 5, 6L), sec.Name));
                        }
                        error = true;
                    }
                }
                // All checks below apply to options only.
                if (!isOption)
                {
                    continue;
                }
                // Measures the spread by stepping the bid up one price tick at a time through the
                // data feed until it reaches the ask. If the limit is unset or below 1, 20 is
                // used. The count is tested before each step, so with a limit of 2, a spread 3
                // ticks wide passes and one 4 ticks wide fails.
                if (filters.VerifyOptionsBidAskDistanceInTicks && sec.Symbol != null && sec.DataFeed != null)
                {
                    int maxBidAskTickDist = filters.MaxOptionsBidAskDistanceInTicks;
                    if (maxBidAskTickDist < 1)
                    {
                        maxBidAskTickDist = 20;
                    }
                    double bid = sec.Bid;
                    double ask = sec.Ask;
                    int ticks = 0;
                    while (bid < ask)
                    {
                        if (ticks > maxBidAskTickDist)
                        {
                            if (errors != null)
                            {
                                errors.Add(string.Format(galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356347791, 1, 7, null), sec.Name));
                            }
                            error = true;
                            // Leaves only the tick-walk loop, so the spread and last-price tests
                            // still run for this option.
                            break;
                        }
                        bid = sec.DataFeed.GetNextTick(sec.Symbol, bid);
                        ticks++;
                    }
                }
                // The option's SpreadPercent is compared directly against the configured maximum
                // percentage.
                if (filters.VerifyOptionBidAskSpread && sec.SpreadPercent > filters.MaxOptionBidAskSpreadPercent)
                {
                    if (errors != null)
                    {
                        errors.Add(string.Format(galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.DecodeLookupString(3, typeof(GammaScalping), 1921020032), sec.Name));
                    }
                    error = true;
                }
                // The last-trade tests are skipped entirely unless VerifyOptionLastPrice is on,
                // even when the timeout and zero-tick flags are on.
                bool checkLastPrice = filters.VerifyOptionLastPrice;
                if (!checkLastPrice)
                {
                    continue;
                }
                if (filters.VerifyTickTimeout && filters.TickTimeout > 0L)
                {
                    TimeSpan timeout = nowTime - sec.LastLastTick;
                    if (timeout.TotalSeconds > filters.TickTimeout)
                    {
                        if (errors != null)
                        {
                            errors.Add(string.Format(Loader.AssemblyResolver.DecodeString(4, 2, 330495794, null), sec.Name));
                        }
                        error = true;
                    }
                }
                if (filters.VerifyZeroTick && sec.Last < double.Epsilon)
                {
                    if (errors != null)
                    {
                        errors.Add(string.Format(WarrantPut.DecodeString(7, 35494142, null), sec.Name));
                    }
                    error = true;
                }
            }
            return !error;
        }
        /// <summary>
        /// Uses the context's own AtNowAnalysisDate and Securities. A null errors list is replaced
        /// with a new one. The list is cleared, so it holds only this run's messages. Price
        /// messages never appear when the session check fails.
        /// </summary>
        public bool CheckFilters(PriceFilters filters, ref List<string> errors)
        {
            if (errors == null)
            {
                errors = new List<string>();
            }
            errors.Clear();
            DateTime analysisDate = AtNowAnalysisDate;
            var securitiesToCheck = Securities;
            if (!CheckAutoOrdersSessions(analysisDate, securitiesToCheck, filters, errors))
            {
                return false;
            }
            if (!CheckAutoOrdersPrices(securitiesToCheck, filters, errors))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The supplied analysisDate reaches only the session check. The price check still times
        /// ticks against fallbackAnalysisDate or the clock.
        /// </summary>
        public bool CheckFilters(
                DateTime analysisDate, IList<Security> securitiesToCheck, PriceFilters filters, ref List<string> errors)
        {
            if (errors == null)
            {
                errors = new List<string>();
            }
            errors.Clear();
            if (!CheckAutoOrdersSessions(analysisDate, securitiesToCheck, filters, errors))
            {
                return false;
            }
            if (!CheckAutoOrdersPrices(securitiesToCheck, filters, errors))
            {
                return false;
            }
            return true;
        }
        private void SetProfitLossPrice(DataFeed.ProfitLossPrice value)
        {
            // Assigns only when the value actually changes.
            if (profitLossPrice == value)
            {
                return;
            }
            profitLossPrice = value;
        }
        /// <summary>
        /// Removes the keys that DelegateCache reports as disposed, then returns the sum of the
        /// values of entries it reports as active.
        /// </summary>
        public static int GetTotalAverageRecalcTime()
        {
            // The keys are collected into an array before any removal, so instanceViewCounts is
            // not changed while it is being enumerated.
            var res = instanceViewCounts.Where(DelegateCache.Instance.IsContextEntryDisposed)
            .Select(p => p.Key)
            .ToArray();

            if (res != null)
            {
                for (int i = 0; i < res.Length; i++)
                {
                    instanceViewCounts.TryRemove(res[i], out int val);
                }
            }
            // Only entries that pass IsContextEntryActive add to the total, and an empty
            // dictionary gives 0.
            return instanceViewCounts.Where(DelegateCache.Instance.IsContextEntryActive).Select(p => p.Value).Sum();
        }
    }
}
