/*
 * Refreshes a strategy's market state against current prices. CalculateAtNow either hands off to a
 * full Calculate or updates a private copy of PlanCache through the exposure, payoff, risk,
 * history and extension steps, then merges that copy back. PlanCache is guarded by
 * settings.StateLock, the hedge advisor work by settings.HedgeLock, and the recalculation request
 * by a lock on the instance. GetPreferredAnalysisDate picks the date for a full calculation from a
 * settings override or from the earliest expiry that GetFirstOptionsExpiry finds among held
 * options. UpdateTimer passes a new timer period to the refresh timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using galdaLio.Analysis;
using zalneBex;
using DevComponents.DotNetBar;
using galdaLio.Portfolio;
using galdaLio.Underlyings;
using App.Trading;
using Timer = System.Threading.Timer;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Returns true on each path that hands off to a full Calculate. Exceptions are logged, not
        /// rethrown, and the outer finally increments CalculationCount on every exit, including the
        /// early returns.
        /// </summary>
        public bool CalculateAtNow()
        {
            bool succeeded = false;
            IList<Security> securityList = null;

            try
            {
                MarketState snapshot = null;

                // The first call finds no PlanCache, so it creates an empty one and runs a full
                // calculation. Later calls copy the cache under the lock, so the steps below work
                // on a private snapshot while other threads still read the cache.
                lock (settings.StateLock)
                {
                    if (PlanCache == null)
                    {
                        PlanCache = new MarketState();
                        Calculate(GetPreferredAnalysisDate(), StrategyCalculationMode.CALCULATE_NORMAL);
                        return true;
                    }

                    snapshot = new MarketState(PlanCache);
                }

                settings.IsStale = false;
                snapshot.ExchangeRate = GetStrategyCurrencyExchangeRate();

                // This overwrites the securities field. A null result clears SymbolNames instead
                // of leaving the previous names in place.
                securities = CollectSecurities();

                if (securities == null)
                {
                    settings.SymbolNames = null;
                }
                else
                {
                    List<string> symbolNames = new List<string>();

                    foreach (Security security in securities)
                    {
                        if (!(security is Security))
                            continue;

                        if (security.Symbol != null)
                            symbolNames.Add(OptionBAWPut.GetIdentifier(security.Symbol, 657, '\u02FE'));
                    }
                    settings.SymbolNames = symbolNames;
                }

                securityList = securities;
                // Real-time updates for these securities are off while the snapshot is rebuilt.
                // The inner finally turns them back on even if a step throws.
                SetRealTimeEnabled(securityList, false);

                try
                {
                    bool recalculationRequested = false;

                    lock (this)
                    {
                        recalculationRequested = settings.RecalculationRequested;
                    }

                    DateTime analysisDate = GetPreferredAnalysisDate();

                    // The single | makes ProcessSecuritiesInParallel run even when a recalculation
                    // was already requested. Either result forces a full calculation.
                    if (ProcessSecuritiesInParallel(securityList) | recalculationRequested)
                    {
                        Calculate(analysisDate, StrategyCalculationMode.CALCULATE_NORMAL);
                        return true;
                    }

                    // AtNowAnalysisDate uses sentinels: MinValue falls back to AnalysisDate, and
                    // MaxValue forces a full calculation.
                    DateTime baseDate = AtNowAnalysisDate;
                    if (baseDate == DateTime.MinValue)
                    {
                        baseDate = AnalysisDate;
                    }
                    else if (baseDate == DateTime.MaxValue)
                    {
                        Calculate(analysisDate, StrategyCalculationMode.CALCULATE_NORMAL);
                        return true;
                    }

                    Underlying underlying = GetFirstUnderlying() as Underlying;

                    if (underlying != null)
                    {
                        snapshot.UnderlyingPrice = underlying.GetNetPrice(
                            baseDate,
                            analysisDate,
                            (underlying as Underlying).GetProfitLossPrice(ProfitLossPrice.BIDASK));

                        // A price above double.Epsilon that lies at or outside the payoff range,
                        // while curves already exist, forces a full calculation. For example, with
                        // XMin 90 and XMax 110, a price of 112 recalculates fully, while 100
                        // continues incrementally. A price of 0 skips this check.
                        if (snapshot.UnderlyingPrice > double.Epsilon
                            && (snapshot.UnderlyingPrice <= Payoff.XMin || snapshot.UnderlyingPrice >= Payoff.XMax)
                            && snapshot != null
                            && snapshot.Curves != null
                            && snapshot.Curves.Count > 0)
                        {
                            Calculate(analysisDate, StrategyCalculationMode.CALCULATE_NORMAL);
                            return true;
                        }
                    }

                    snapshot.SecurityUpdates = RefreshSecuritiesInParallel(securityList, baseDate);

                    // Clearing the suggestions, recalculating, and suggesting and auto-hedging
                    // again all happen as one block with respect to other holders of HedgeLock.
                    lock (settings.HedgeLock)
                    {
                        if (settings.HedgeAdvisor != null)
                        {
                            settings.HedgeAdvisor.ClearSuggest(securities);
                        }

                        // Each step takes the snapshot by ref, so each one can replace it for the
                        // steps after it. The order therefore matters.
                        RecalculateExposures(ref snapshot, securityList, underlying);
                        CalculateNetPayoff(ref snapshot, securityList, underlying);
                        ComputeRiskMetrics(ref snapshot, securityList, underlying, baseDate);
                        AccumulatePortfolioRisk(ref snapshot, securityList, baseDate, analysisDate);

                        if (settings.HedgeAdvisor != null)
                        {
                            settings.HedgeAdvisor.Suggest(securities);
                            settings.HedgeAdvisor.AutoHedge(securities, baseDate);
                        }
                    }

                    RefreshPositionMetrics(ref snapshot, underlying, baseDate, analysisDate);

                    // The result is merged back only if PlanCache still exists when the lock is
                    // taken again.
                    lock (settings.StateLock)
                    {
                        if (PlanCache != null)
                        {
                            PlanCache.Update(snapshot);
                        }
                    }

                    UpdateHistory(ref snapshot, baseDate);

                    if (scalping != null)
                    {
                        scalping.Calculate();
                    }

                    ExecuteExtensions(baseDate);

                    // The change flags are raised only when the snapshot has changes, this is not
                    // a comparison, and more than one minute has passed since LastCalculatedAt. A
                    // change 30 seconds after the last calculation leaves the flags alone.
                    if (snapshot.HasChanges && !IsComparison && (DateTime.Now - LastCalculatedAt).TotalMinutes > 1)
                    {
                        HasPendingChanges = true;
                        Changed = true;
                    }

                    succeeded = false;
                }
                catch (Exception E)
                {
                    Logger.Iceberg.Error((Exception)E);
                    succeeded = false;
                }
                finally
                {
                    SetRealTimeEnabled(securityList, true);
                }
            } 
            catch (Exception E) 
            { 
                Logger.Iceberg.Error(E); 
                succeeded = false;
            }
            finally 
            {
                CalculationCount.Increment();
            }

            return succeeded;
        }

        /// <summary>
        /// A settings.AtNowDate other than MinValue wins. Otherwise the earliest held option expiry
        /// is used, or DateTime.Now when there is none or an error occurs.
        /// </summary>
        public DateTime GetPreferredAnalysisDate()
        {
            DateTime analysisDateLownow = DateTime.MaxValue;

            try
            {
                if (settings.AtNowDate != DateTime.MinValue)
                {
                    return settings.AtNowDate;
                }

                analysisDateLownow = GetFirstOptionsExpiry(DateTime.Now);

                if (analysisDateLownow == DateTime.MaxValue)
                {
                    analysisDateLownow = DateTime.Now;
                }
            }
            catch (Exception E) { Logger.Iceberg.Error(E); return DateTime.Now; }

            return analysisDateLownow;
        }
        
        /// <summary>
        /// Returns the earliest distinct expiry of the listed options, or MaxValue when none
        /// qualifies, and startDate on an exception. For example, expiries B, A, A with A earlier
        /// than B give the list B, A, which sorts to A.
        /// </summary>
        public DateTime GetFirstOptionsExpiry(DateTime startDate)
        {
            DateTime next = DateTime.MaxValue;

            try
            {
                object l = CollectSecurities();

                if (l is IList<Security>)
                {
                    List<DateTime> dates = new List<DateTime>();
                    foreach (object s in ((IList<Security>)l))
                    {
                        // An option counts only if it is not disposed, has a nonzero quantity, and
                        // has an enabled trade list with at least one trade.
                        if (s == null) continue;
                        Security security = s as Security;
                        if (security.IsDisposed) continue;

                        if ((security as Security) is Option == false)
                            continue;

                        if (security.Quantity == 0.0)
                            continue;

                        if (security.Trades == null)
                            continue;

                        if (security.Trades.Disabled)
                            continue;

                        if (security.Trades.NumberOfTrades < 1)
                            continue;

                        DateTime score = security.ExpiryDate;

                        // MinValue and MaxValue mark an unset expiry, so they never compete for
                        // the earliest date.
                        if (score == DateTime.MinValue)
                            continue;

                        if (score == DateTime.MaxValue)
                            continue;

                        // Only an exact match with startDate is excluded; an expiry one tick later
                        // still counts.
                        if (score == startDate)
                            continue;

                        if (dates.Contains(score))
                            continue;

                        dates.Add(score);
                    }

                    if (dates.Count > 0)
                    {
                        dates.Sort();
                        next = dates[0];
                    }
                }
            }
            catch (Exception E) { Logger.Iceberg.Error(E); return startDate; }

            return next;
        }

        /// <summary>
        /// Hands RefreshTimer a test, ExpiryCallbacks.Instance.TimerIsSet, and the starter's
        /// StartTimer, which carries the requested period.
        /// </summary>
        private void UpdateTimer(int period)
        {
            TimerStarter starter = new TimerStarter();
            starter.Period = period; 
            // Nothing is changed when there is no refresh timer.
            if (settings.RefreshTimer == null) return;
            settings.RefreshTimer.TestAndSet(
                new Func<Timer, bool>(ExpiryCallbacks.Instance.TimerIsSet),
                new Func<Timer, Timer>(starter.StartTimer)
            );
        }
    }
}
