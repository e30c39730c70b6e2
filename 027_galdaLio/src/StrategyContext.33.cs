/*
 * Gathers the strategy's securities, options and data feeds from its underlyings, keeps a refresh
 * timer holder on the settings object, and checks whether securities are in a trading session. The
 * collection methods copy UnderlyingList into a local list before looping, skip null or disposed
 * entries, and filter with predicates taken from the shared ExpiryCallbacks instance.
 * CollectDataFeeds builds on CollectSecurities. The timer holder is created lazily in
 * ScheduleTimer, so ResetTimer does nothing until a schedule has happened. Both session checks log
 * exceptions and return false, and CheckAutoOrdersSessions evaluates securities in parallel
 * through one shared SessionEvaluator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using App.Trading;
using calneVo;
using zalneBex;
using galdaLio.WhatIf;
using DataFeed;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// The factory only carries the owner, first due time and period. A timer is made only when
        /// TestAndSet invokes CreateTimer, with TimerIsNull as the test.
        /// </summary>
        private void ScheduleTimer(int updateTime, int interval)
        {
            TimerFactory factory = new TimerFactory
            {
                Owner = this,
                DueTime = updateTime,
                Period = interval
            };

            // The holder starts out wrapping null so that TestAndSet always has an object to act
            // on. It lives on settings rather than on this context.
            if (settings.RefreshTimer == null)
            {
                settings.RefreshTimer = new ThreadSafeObject<Timer>(null);
            }

            settings.RefreshTimer.TestAndSet(ExpiryCallbacks.Instance.TimerIsNull, factory.CreateTimer);
        }

        /// <summary>
        /// Returns early when no holder exists, because nothing was ever scheduled. Otherwise
        /// ClearTimer is handed to TestAndSet behind the TimerNotNull test.
        /// </summary>
        private void ResetTimer()
        {
            if (settings.RefreshTimer == null)
            {
                return;
            }

            settings.RefreshTimer.TestAndSet(ExpiryCallbacks.Instance.TimerNotNull, ExpiryCallbacks.Instance.ClearTimer);
        }

        private List<Option> CollectOptions()
        {
            List<Option> options = new List<Option>();
            // The loop runs over this local copy, so later changes to UnderlyingList don't disturb
            // the enumeration.
            List<Underlying> underlyings = new List<Underlying>();
            if (UnderlyingList != null)
            {
                underlyings.AddRange(UnderlyingList);
            }

            foreach (Underlying underlying in underlyings)
            {
                // Underlyings that are null, disposed or have no options add nothing. The result
                // can be empty but is never null.
                if (underlying == null || underlying.IsDisposed || underlying.Options == null)
                {
                    continue;
                }

                options.AddRange(underlying.Options.Where(ExpiryCallbacks.Instance.OptionIsOpen));
            }

            return options;
        }

        private List<Security> CollectSecurities()
        {
            try
            {
                // With no underlyings, the cached securities field is returned, or a new empty
                // list if it is null. If this check throws, the exception is logged and the full
                // collection below still runs.
                if (UnderlyingList == null || UnderlyingList.Count < 1)
                {
                    return securities ?? new List<Security>();
                }
            }
            catch (Exception ex)
            {
                galdaLio.GammaScalping.LogException(OptionBinomialAmericanCall.GetIcebergLogger('\u001D', '#'), ex, 684, '˦');
            }

            List<Security> result = new List<Security>();
            try
            {
                // The result lists each underlying, then its futures, forwards and options, and a
                // final filter then runs over all of them.
                List<Underlying> underlyings = new List<Underlying>();
                if (UnderlyingList != null)
                {
                    underlyings.AddRange(UnderlyingList);
                    underlyings = underlyings.Where(ExpiryCallbacks.Instance.UnderlyingIsOpen).ToList();
                }

                foreach (Underlying underlying in underlyings)
                {
                    if (underlying == null || underlying.IsDisposed)
                    {
                        continue;
                    }

                    result.Add(underlying);
                    if (underlying.Futures != null)
                    {
                        result.AddRange(underlying.Futures.Where(ExpiryCallbacks.Instance.FutureIsOpen));
                    }

                    if (underlying.Forwards != null)
                    {
                        result.AddRange(underlying.Forwards.Where(ExpiryCallbacks.Instance.ForwardIsOpen));
                    }

                    if (underlying.Options != null)
                    {
                        result.AddRange(underlying.Options.Where(ExpiryCallbacks.Instance.OptionIsUnset));
                    }
                }

                // If anything above throws, the result list built so far is returned unfiltered.
                result = result.Where(ExpiryCallbacks.Instance.SecurityIsOpen).ToList();
            }
            catch (Exception ex)
            {
                OptionBinomialAmericanCall.GetIcebergLogger('͊', 'ʹ').Error(ex);
            }

            return result;
        }

        private List<IDataFeed> CollectDataFeeds()
        {
            List<IDataFeed> feeds = new List<IDataFeed>();
            // A feed shared by several securities is added once, in order of first appearance. For
            // example, A and B on feed F and C on feed G give [F, G].
            foreach (Security security in new List<Security>(CollectSecurities()))
            {
                if (security == null || security.IsDisposed || security.DataFeed == null)
                {
                    continue;
                }

                if (!feeds.Contains(security.DataFeed))
                {
                    feeds.Add(security.DataFeed);
                }
            }

            return feeds;
        }

        private Underlying GetFirstUnderlying()
        {
            // Returns null when the list is empty.
            if (UnderlyingList.Count > 0)
            {
                return UnderlyingList[0];
            }

            return null;
        }

        /// <summary>
        /// Returns false when Securities is null. Returns true at once in MarketSession mode,
        /// skipping the per-security tests. Otherwise the first security that fails
        /// IsTradingSession at the current time, given minutesOffset and whether it is an option,
        /// is logged by name and makes the result false.
        /// </summary>
        public bool CheckAllStrictlyInSession(double minutesOffset)
        {
            try
            {
                if (Securities == null)
                {
                    return false;
                }

                if (settings.SessionTimes != null && settings.SessionTimes.MarketSessionTimesMode == MarketSessionTimesMode.MarketSession)
                {
                    return true;
                }

                DateTime now = Resources.PortfolioData.GetCurrentTime('\u0012', 5);
                foreach (Security security in Securities)
                {
                    // Null entries and symbols that compare equal to null are skipped, so they can
                    // never fail the check.
                    if (security == null || UnderlyingPhysical.AreSymbolsEqual<SymbolSelection, SymbolSelection>(security.Symbol, null, 235, 179))
                    {
                        continue;
                    }

                    bool isOption = security is Option;
                    if (!PaperTrade3.IsTradingSession<SymbolSelection>(security.Symbol, now, minutesOffset, isOption, 3, 't'))
                    {
                        WhatIfPlanItem.LogFormat<string, Logger, object, object>(OptionGreeks.GetLogger(6, '\u0006'), galdaLio.ChainViewSettings.LookupString(1243079109, null, 4, typeof(OptionBAWCall)), GetSuggestedName(), security.Name, 541, 636);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                return false;
            }
        }

        public bool CheckAutoOrdersSessions(DateTime analysisDate, IList<Security> securitiesToCheck, PriceFilters filters, List<string> errors)
        {
            SessionEvaluator evaluator = new SessionEvaluator
            {
                Strategy = this,
                CalcDate = analysisDate
            };

            // With nothing to check, no filters, or session verification turned off, the check
            // passes without evaluating anything.
            if (securitiesToCheck == null || securitiesToCheck.Count == 0)
            {
                return true;
            }

            if (filters == null)
            {
                return true;
            }

            if (!filters.VerifyTimeSession)
            {
                return true;
            }

            evaluator.AnyInSession = false;
            evaluator.AllInSession = true;
            try
            {
                // The date falls back from analysisDate to the currentDate field, then to the
                // portfolio's current time, each time the MinValue comparison holds.
                if (OptionFiniteDiffAmericanCall.CompareDates(evaluator.CalcDate, DateTime.MinValue, 167, 235))
                {
                    evaluator.CalcDate = currentDate;
                    if (OptionFiniteDiffAmericanCall.CompareDates(evaluator.CalcDate, DateTime.MinValue, 41, 101))
                    {
                        evaluator.CalcDate = Resources.PortfolioData.GetCurrentTime('\u008C', 155);
                    }
                }

                // EvaluateSession runs concurrently on the same evaluator, so the flags set just
                // above must be reset before this call. An exception from any iteration is caught
                // below, logged, and gives false.
                Parallel.ForEach<Security>(securitiesToCheck, evaluator.EvaluateSession);
            }
            catch (Exception ex)
            {
                galdaLio.GammaScalping.LogException(OptionBinomialAmericanCall.GetIcebergLogger('̀', ';'), ex, 805, 'ͯ');
                return false;
            }

            // One security in session is enough to pass. Otherwise a message goes into errors, if
            // a list was given, and the result is false.
            if (evaluator.AnyInSession)
            {
                return true;
            }

            if (errors != null)
            {
                errors.Add(galdaLio.ChainViewSettings.LookupString(1243079008, null, 0, typeof(OnMessageNotificationDelegate)));
            }

            return false;
        }
    }
}
