using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DataFeed;
using calneVo;
using zalneBex;
using galdaLio.Options;
using galdaLio;
using galdaLio.Underlyings;
using static zalneBex.Logger;

namespace galdaLio.Strategies
{
    /// <summary>
    /// Represents a strategy context that manages a collection of underlyings, options, and their associated data.
    /// </summary>
    public partial class StrategyContext :
        IDisposable
    {
        /// <summary>
        /// Changes the running refresh timer to the specified period.
        /// </summary>
        /// <param name="period">The period, in milliseconds, to apply to the timer.</param>
        private void ScheduleExpiry(int period)
        {
            if (simulationParameters.refreshTimer == null) return;
            simulationParameters.refreshTimer.TestAndSet(timer => timer != null, timer =>
            {
                // The period doubles as the due time, so the next tick comes one full period from
                // now. For example, 5000 fires after 5 s and then every 5 s.
                timer.Change(period, period);
                return timer;
            });
        }

        /// <summary>
        /// Creates the refresh timer if it does not exist yet.
        /// </summary>
        /// <param name="dueTime">The delay, in milliseconds, before the first tick.</param>
        /// <param name="period">The period, in milliseconds, between ticks.</param>
        private void ScheduleRefresh(int dueTime, int period)
        {
            // The wrapper is created lazily. ScheduleExpiry and ResetTimer return early while it
            // is null, so they do nothing until ScheduleRefresh has run once.
            if (simulationParameters.refreshTimer == null)
                simulationParameters.refreshTimer = new ThreadSafeObject<Timer>(null);
            // The test-and-set creates a timer only while the slot holds null. A repeat call keeps
            // the existing timer and ignores the new dueTime and period.
            simulationParameters.refreshTimer.TestAndSet(timer => timer == null, timer => new Timer(HandleFailure, null, dueTime, period));
        }

        /// <summary>
        /// Resets the refresh timer.
        /// </summary>
        private void ResetTimer()
        {
            if (simulationParameters.refreshTimer == null) return;
            // The old timer is disposed and the slot set back to null, so that the next
            // ScheduleRefresh creates a fresh timer.
            simulationParameters.refreshTimer.TestAndSet(timer => timer != null, _timer => { _timer.Dispose(); return null; });
        }

        /// <summary>
        /// Gets the options of the underlyings.
        /// </summary>
        /// <returns>A list of options.</returns>
        private List<Option> GetOptionsInUnderlyings()
        {
            var options = new List<Option>();
            // The underlyings are copied into a new list so that changes to UnderlyingList during
            // the loop do not break the enumeration.
            var underlyings = new List<Underlying>();
            if (UnderlyingList != null)
                underlyings.AddRange(UnderlyingList);
            foreach (var underlying in underlyings)
            {
                if (underlying == null) continue;
                if (underlying.IsDisposed) continue;
                if (underlying.Options == null) continue;
                options.AddRange(underlying.Options.Where(option => !option.IsDisposed));
            }
            return options;
        }

        /// <summary>
        /// Gets suitable securities from underlyings, futures, and forwards for analysis.
        /// </summary>
        /// <returns>A list of suitable securities.</returns>
        private List<Security> GetSecurities()
        {
            try
            {
                // With no underlyings, the strategy's own Securities list is returned as is, and
                // it is not filtered by WillBeUserAnalyzed.
                if (UnderlyingList == null || UnderlyingList.Count < 1)
                    return Securities ?? new List<Security>();
            }
            catch (Exception exception)
            {
                Iceberg.Error(exception);
            }
            var securities = new List<Security>();
            try
            {
                var underlyings = new List<Underlying>();
                if (UnderlyingList != null)
                    underlyings.AddRange(UnderlyingList);
                // Every underlying contributes with its futures, forwards and options; being used
                // for hedging (UseForHedge) is a trading setting and does not limit the analysis.
                foreach (var @object in underlyings)
                {
                    if (!(@object is Underlying underlying)) continue;
                    if (underlying.IsDisposed) continue;
                    securities.Add(underlying);
                    if (underlying.Futures != null)
                        securities.AddRange(underlying.Futures);
                    if (underlying.Forwards != null)
                        securities.AddRange(underlying.Forwards);
                    if (underlying.Options != null)
                        securities.AddRange(underlying.Options);
                }
                // This last filter drops the underlying itself as well when it is not
                // user-analyzed. An exception at any point here returns the securities gathered so
                // far.
                securities = securities.Where(o => o.WillBeUserAnalyzed).ToList();
            }
            catch (Exception exception)
            {
                Iceberg.Error(exception);
            }
            return securities;
        }

        /// <summary>
        /// Gets a list of DataFeed objects required for suitable securities.
        /// </summary>
        /// <returns>A list of DataFeed objects.</returns>
        private List<IDataFeed> GetDataFeeds()
        {
            var rv = new List<IDataFeed>();
            foreach (var security in new List<Security>(GetSecurities()))
            {
                if (security == null)
                    continue;
                if (security.IsDisposed)
                    continue;
                if (security.DataFeed == null)
                    continue;
                // Several securities can share one feed, so each feed is added once. For example,
                // an underlying and two of its futures on the same feed give one entry.
                if (rv.Contains(security.DataFeed))
                    continue;
                rv.Add(security.DataFeed);
            }
            return rv;
        }

        /// <summary>
        /// Gets the first underlying, or null if none found.
        /// </summary>
        /// <returns>The first underlying, or null.</returns>
        private Underlying GetFirstUnderlying()
        {
            // This throws if UnderlyingList is null. Only an empty list gives null.
            if (UnderlyingList.Count > 0)
            {
                return UnderlyingList[0];
            }
            return null;
        }

        /// <summary>
        /// Checks if all securities are strictly within their trading sessions.
        /// </summary>
        /// <param name="minutesOffset">The minutes offset to apply when checking sessions.</param>
        /// <returns>True if all securities are strictly in session, false otherwise.</returns>
        public bool CheckAllStrictlyInSession(double minutesOffset)
        {
            try
            {
                // A disabled session mode or missing settings counts as in session, so analysis is
                // allowed.
                if (Securities == null || Settings == null || Settings.MarketSessionTimesMode == StrategyMarketSessionTimesMode.ALWAYS_ON)
                    return true;
                var now = DateTime.Now;
                foreach (var security in Securities)
                {
                    if (security == null) continue;
                    if (security.Symbol == null) continue;
                    var isOption = security is Option;
                    // Options are flagged separately in the session check. The first security
                    // found out of session is logged and stops the check with false.
                    if (security.Symbol.IsInSession(now, minutesOffset, isOption)) continue;
                    Iceberg.ErrorFormat("Analysis was requested at a time when the underlying is not operating. Strategy: {0}, security: {1}", GetSuggestedName(), security.Name);
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                Iceberg.Error(exception);
                // Any failure in the check is treated as out of session.
                return false;
            }
        }

        /// <summary>
        /// Checks if auto orders can be executed based on session filters and analysis date.
        /// </summary>
        /// <param name="analysisDate">The analysis date to check against.</param>
        /// <param name="securitiesToCheck">The securities to check for session validity.</param>
        /// <param name="filters">The price filters that control session checking.</param>
        /// <param name="errors">List to collect any validation errors.</param>
        /// <returns>True if auto orders can be executed, false otherwise.</returns>
        public bool CheckAutoOrdersSessions(
            DateTime analysisDate, IList<Security> securitiesToCheck, PriceFilters filters, List<string> errors)
        {
            if (filters == null)
            {
                return true;
            }
            if (!filters.VerifyTimeSession)
                return true;

            var anyInSession = false;
            var allInSession = true;
            try
            {
                // A MinValue date means no date was given. The strategy's at-now analysis date is
                // used first, and the current invariant time only if that is also unset.
                if (analysisDate == DateTime.MinValue) analysisDate = AtNowAnalysisDate;
                if (analysisDate == DateTime.MinValue) analysisDate = DateTime.Now;

                // An empty or null list, a null filter or a disabled VerifyTimeSession all allow
                // orders. Only a non-empty list with no security in session adds EconNothingToDo
                // and returns false.
                if (securitiesToCheck == null || securitiesToCheck.Count == 0) return true;

                // Each security only sets the shared flags one way (anyInSession to true,
                // allInSession to false), so parallel writes cannot undo each other. The result
                // returns true as soon as any one security is in session.
                Parallel.ForEach(securitiesToCheck, (security) =>
                {
                    if (security.Symbol.IsInSession(analysisDate, 0, security is Option))
                    {
                        Iceberg.InfoFormat("Analysis suspended by time. Underlying operates at the time of analysis. Security - {0}, time - {1}.", security.Name, analysisDate);
                        anyInSession = true;
                    }
                    else
                    {
                        Iceberg.InfoFormat("Analysis suspended by time. Underlying is not operating. Security - {0}, time - {1}.", security.Name, analysisDate);
                        allInSession = false;
                    }
                });
            }
            catch (Exception exception)
            {
                Iceberg.Error(exception);
                return false;
            }
            if (anyInSession) return true;
            if (errors != null)
                errors.Add(galdaLio.Resources.Resources.EconNothingToDo);
            return false;
        }
    }
}
