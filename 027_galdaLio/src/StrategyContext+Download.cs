/*
 * Checks the market data of a set of securities against a PriceFilters configuration and collects
 * a translated message for each problem it finds. The checks cover stale bid, ask and last tick
 * times, zero prices, identical bid and ask, and option spread width. The two CheckFilters
 * overloads reset the caller's error list, run the session check first and the price check second,
 * and stop at the first one that fails. A static helper prunes and sums the shared recalcCounts
 * map, and a small setter guards profitLossPrice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using DataFeed;
using galdaLio.Underlyings;
using System.Data.SqlTypes;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Returns true when filters or the list is null or empty. Otherwise it runs every enabled
        /// check on each security and returns false if any check failed, so errors can collect
        /// several messages per security.
        /// </summary>
        public bool CheckAutoOrdersPrices(IList<Security> securitiesToCheck, PriceFilters filters, List<string> errors)
        {
            TimeSpan dif;
            DateTime now;

            if (filters == null)
                return true;

            // A startTime that has been set replaces the wall clock, so all age and expiry
            // comparisons are measured from that fixed moment.
            if (startTime != DateTime.MinValue)
                now = startTime;
            else
                now = DateTime.UtcNow;

            if (securitiesToCheck == null)
                return true;
            if (securitiesToCheck.Count < 1)
                return true;

            // The loop runs over a copy, so changes to the caller's list during the loop do not
            // affect it.
            List<Security> fl = new List<Security>(securitiesToCheck);
            bool allOk = false;
            bool option;

            foreach (Security sec in fl)
            {
                if (sec == null)
                    continue;

                // MinValue and MaxValue both mean no expiry check. Only the date parts are
                // compared, so a security that expires today is still checked.
                if (sec.ExpiryDate != DateTime.MinValue)
                {
                    if (sec.ExpiryDate != DateTime.MaxValue)
                    {
                        //expiry date in the past
                        if (sec.ExpiryDate.Date < now.Date)
                            continue;
                    }
                }

                option = sec is Option;
                // Underlyings skip every remaining check, including the last-price checks, unless
                // VerifyUnderlyingBidAsk is set.
                if (sec is Underlying)
                {
                    if (filters.VerifyUnderlyingBidAsk == false)
                        continue;
                }

                //prices in the past
                dif = now - sec.BidLastTick;

                // Bid and ask ages are tested separately against TickTimeout in seconds. For
                // example, with now at 10:00:30, BidLastTick at 10:00:00 and a timeout of 20, the
                // age is 30 > 20, so the bid is flagged. A timeout of zero or less disables this
                // check.
                if (filters.VerifyTickTimeout == true)
                {
                    if (filters.TickTimeout > 0)
                    {
                        if (dif.TotalSeconds > filters.TickTimeout)
                        {
                            allOk = true;
                            if (errors != null)
                                errors.Add(string.Format(Translator.GetString("Securities information of {0} are too old. Prices can't be used for validation."), (sec as Security).Name));
                        }

                        dif = now - (sec as Security).AskLastTick;
                        if (dif.TotalSeconds > filters.TickTimeout)
                        {
                            allOk = true;
                            if (errors != null)
                                errors.Add(string.Format(Translator.GetString("Securities information of {0} are too old. Prices can't be used for validation."), (sec as Security).Name));
                        }
                    }
                }

                //zero ticks
                if (filters.VerifyZeroTick == true)
                {
                    // The test against double.Epsilon flags a bid of zero or below. The price is
                    // not compared with any tick size.
                    if (sec.Bid < double.Epsilon)
                    {
                        allOk = true;
                        if (errors!=null)
                            errors.Add(string.Format(Translator.GetString("Security {0} has bid less than a tick size. Prices can't be used for validation."), (sec as Security).Name));
                    }
                    if ((sec as Security).Ask < double.Epsilon)
                    {
                        allOk = true;
                        if(errors!=null)
                            errors.Add(string.Format(Translator.GetString("Security {0} has ask less than a tick size. Prices can't be used for validation."), (sec as Security).Name));
                    }
                }

                //no difference between bid and ask prices
                if (Settings.WHATIF == false)
                {
                    // This check only runs when Settings.WHATIF is false.
                    if (filters.VerifyBidAskPricesMustBeDifferent == true)
                    {
                        if (Math.Abs(sec.Bid - sec.Ask) < double.Epsilon)
                        {
                            allOk = true;
                            if(errors!=null)
                                errors.Add(string.Format(Translator.GetString("Security {0} has ask and bid identical (min difference is tick size). Prices can't be used for validation."), (sec as Security).Name));
                        }
                    }
                }

                //distance of option prices
                if (option == true)
                {
                    if (filters.VerifyOptionsBidAskDistanceInTicks == true)
                    {
                        if ((sec as Security).Symbol != null && (sec as Security).DataFeed != null)
                        {
                            // A configured distance below 1 falls back to 20, and the value
                            // actually used appears in the message.
                            int maxOptionDistance = filters.MaxOptionsBidAskDistanceInTicks;
                            double bid = (sec as Security).Bid;
                            double ask = (sec as Security).Ask;
                            if (maxOptionDistance < 1)
                                maxOptionDistance = 20;

                            bool reached = false;
                            // Starting from the bid, each pass replaces it with
                            // DataFeed.GetNextTick for the symbol, up to maxOptionDistance + 1
                            // times. The check passes as soon as the stepped value reaches the
                            // ask. If GetNextTick steps by 0.01, a bid of 1.00 and an ask of 1.05
                            // pass on the fifth step. An ask beyond 21 such steps, with the
                            // default of 20, is flagged.
                            for (int p = 0; p <= maxOptionDistance; p++)
                            {
                                bid = (sec as Security).DataFeed.GetNextTick((sec as Security).Symbol, bid);
                                if (bid >= ask)
                                {
                                    reached = true;
                                    break;
                                }
                            }

                            if (reached == false)
                            {
                                allOk = true;
                                if (errors != null)
                                    errors.Add(string.Format(Translator.GetString("Security {0} has ask and bid within {1} ticks or less. Prices can't be used for validation."), (sec as Security).Name, maxOptionDistance));
                            }
                        }
                    }
                }

                //too wide option prices
                if (option == true)
                {
                    if (filters.VerifyOptionBidAskSpread == true)
                    {
                        // SpreadPercent is compared directly with the configured maximum percent,
                        // and a value exactly equal to the maximum passes.
                        if ((sec as Security).SpreadPercent > filters.MaxOptionBidAskSpreadPercent)
                        {
                            allOk = true;
                            if (errors != null)
                                errors.Add(string.Format(Translator.GetString("Security {0} has spread between ask is and bid prices too wide. Prices can't be used for validation."), (sec as Security).Name));
                        }
                    }
                }

                //options are checked on last prices only if requested
                if (option == true)
                {
                    // Options leave the loop here unless last-price verification is requested.
                    // Other securities always continue to the checks below.
                    if (filters.VerifyOptionLastPrice == false)
                        continue;
                }

                if (filters.VerifyTickTimeout == true)
                {
                    if (filters.TickTimeout > 0)
                    {
                        // Same timeout rule as for bid and ask, applied to the time of the last
                        // trade price.
                        dif = now - (sec as Security).LastLastTick;
                        if (dif.TotalSeconds > filters.TickTimeout)
                        {
                            allOk = true;
                            if (errors != null)
                                errors.Add(string.Format(Translator.GetString("Securities information of {0} are too old. Prices can't be used for validation."), sec.Name));
                        }
                    }
                }

                //zero last prices
                if (filters.VerifyZeroTick == true)
                {
                    // A last price of zero or below is flagged.
                    if ((sec as Security).Last < double.Epsilon)
                    {
                        allOk = true;
                        if (errors != null)
                            errors.Add(string.Format(Translator.GetString("Security {0} has last price eiter less than minumum tick size or more than max option price. Prices can't be used for validation."), (sec as Security).Name));
                    }
                }

            }

            // allOk is set to true when any check fails, so the method returns its negation: true
            // only if nothing was flagged.
            return !allOk;
        }
        /// <summary>
        /// Uses the instance's currentDate and Securities. If Securities is not a
        /// List&lt;Security&gt;, the cast yields null and the price check then returns true. ref
        /// lets the method create the list when the caller passes null. Otherwise old messages are
        /// cleared so only this run's errors remain.
        /// </summary>
        public bool CheckFilters(PriceFilters filters, ref List<string> errors)
        {
            if (errors == null)
                errors = new List<string>();
            else
                errors.Clear();

            if (CheckAutoOrdersSessions(currentDate, Securities as List<Security>, filters, errors) == false)
                return false;

            if (CheckAutoOrdersPrices(Securities as List<Security>, filters, errors) == false)
                return false;

            return true;
        }
        /// <summary>
        /// Same sequence as the other overload, but with a caller-supplied date and security list.
        /// </summary>
        public bool CheckFilters(DateTime analysisDate, IList<Security> securitiesToCheck, PriceFilters filters, ref List<string> errors)
        {
            if (errors == null)
                errors = new List<string>();
            else
                errors.Clear();

            if (CheckAutoOrdersSessions(analysisDate, securitiesToCheck, filters, errors) == false)
                return false;

            if (CheckAutoOrdersPrices(securitiesToCheck, filters, errors) == false)
                return false;

            return true;
        }

        public static int GetTotalAverageRecalcTime()
        {
            // Entries whose count is zero or negative are collected first and removed afterwards.
            StrategyContext[] cl = recalcCounts.Where(n => n.Value <= 0).Select(n => n.Key).ToArray();

            if (cl is StrategyContext[])
            {
                for (int p = 0; p < cl.Length; p++)
                {
                    int ic;
                    recalcCounts.TryRemove(cl[p], out ic);
                }
            }

            // Returns the plain sum of the remaining positive counts, with no division. For
            // example, {A:3, B:0, C:5} removes B and returns 8.
            return recalcCounts.Where(n => n.Value > 0).Select(n => n.Value).Sum();
        }
        private void SetProfitLossPrice(ProfitLossPrice pr)
        {
            // Reassignment is skipped when the same value, as judged by ==, is already held.
            if (profitLossPrice == pr)
                return;
            profitLossPrice = pr;
        }
    }
}
