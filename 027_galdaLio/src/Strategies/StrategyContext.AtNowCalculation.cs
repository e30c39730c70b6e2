/*
 * Recalculates a strategy's at-now results, either by starting a full Calculate or by updating a
 * copy of the shared display state step by step. A full Calculate runs when no display state
 * exists yet, when TryProcessSecurities reports true, when a full recalc is flagged, or when the
 * underlying's net price falls outside the payoff's X range. Otherwise the copy is taken under
 * lockHandle, analysed in parallel, then run through risk, payoff, margin and totals under
 * syncRoot, with auto-hedge suggestions before and after, and written back under lockHandle.
 * Real-time updates for the securities are switched off during this work and switched back on in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using calneVo;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.WhatIf;
using DataFeed;
using galdaLio.Underlyings;
using zalneBex;
using beeNetwork;
using elbeRen;
using galdaLio.Options.FX;
using galdaLio.Resources;
using veltaNix;
using beeTheoreticals;
using Loader;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Returns true only when a full Calculate was started; every other path returns false,
        /// including errors. A MinValue or MaxValue argument is treated as "not given" and leaves
        /// AnalysisDate unchanged.
        /// </summary>
        public bool CalculateAtNow(DateTime? analysisDateTime = new DateTime?())
        {
            PayoffState strategyCalculationResults = null;
            object lockObject1;
            bool lockTaken1;
            bool flag;
            try
            {
                if (analysisDateTime.HasValue)
                {
                    if (analysisDateTime.Value != DateTime.MinValue && analysisDateTime.Value != DateTime.MaxValue)
                        this.AnalysisDate = analysisDateTime.Value;
                }
                lockObject1 = this.simulationParameters.lockHandle;
                lockTaken1 = false;
                try
                {
                    Monitor.Enter(lockObject1, ref lockTaken1);
                    // With no display state yet, an empty one is created and a full calculation
                    // replaces the at-now path. The finally blocks still release the lock and
                    // increment pendingCounter on this early return.
                    if (this.simulationParameters.displayLayout == null)
                    {
                        this.simulationParameters.displayLayout = new PayoffState();
                        this.Calculate(this.GetPreferredAnalysisDate(), StrategyCalculationMode.CALCULATE_NORMAL);
                        return true;
                    }
                    // Results are built on a copy so that readers of displayLayout never see a
                    // half-updated state; the copy is published at the end.
                    strategyCalculationResults = new PayoffState(this.simulationParameters.displayLayout);
                }
                finally
                {
                    if (lockTaken1)
                        Monitor.Exit(lockObject1);
                }
                this.FullRecalcFromCalendar = false;
                strategyCalculationResults.StrategyCurrencyExchangeRate = this.GetStrategyCurrencyExchangeRate();
                this.Securities = this.GetSecurities();
                if (this.Securities == null)
                {
                    this.SecuritiesIdentifiers = null;
                }
                else
                {
                    List<string> identifiers = new List<string>();
                    // Only Security entries with a non-null Symbol add an identifier, so
                    // SecuritiesIdentifiers can be shorter than Securities.
                    foreach (object obj in this.Securities)
                    {
                        if (obj is Security && ((Security)obj).Symbol != null)
                            identifiers.Add(((Security)obj).Symbol.ToString());
                    }
                    this.SecuritiesIdentifiers = identifiers;
                }
                List<Security> securities = this.Securities;
                // Paired with SetRealTimeEnabled(securities, true) in the finally below, which
                // runs on every path once this call has been made.
                SetRealTimeEnabled(securities, false);
                bool flag1 = false;
                object lockObject2;
                try
                {
                    lockObject2 = this;
                    bool lockTaken2 = false;
                    try
                    {
                        // fullRecalcNeeded is read under a lock on this instance and copied into a
                        // local before it is used.
                        Monitor.Enter(lockObject2, ref lockTaken2);
                        flag1 = this.fullRecalcNeeded;
                    }
                    finally
                    {
                        if (lockTaken2)
                            Monitor.Exit(lockObject2);
                    }
                    DateTime analysisDate = this.GetPreferredAnalysisDate();
                    // TryProcessSecurities is evaluated first, so it runs even when a full recalc
                    // was already flagged.
                    if (TryProcessSecurities(securities) || flag1)
                    {
                        this.Calculate(analysisDate, StrategyCalculationMode.CALCULATE_NORMAL);
                        return true;
                    }
                    // An unset at-now date (MinValue or MaxValue) falls back to AnalysisDate.
                    DateTime analysisDateTime1 = this.AtNowAnalysisDate;
                    if (analysisDateTime1 == DateTime.MinValue || analysisDateTime1 == DateTime.MaxValue)
                        analysisDateTime1 = this.AnalysisDate;
                    Underlying underlying = this.GetFirstUnderlying();
                    if (underlying != null)
                    {
                        strategyCalculationResults.NetPrice = underlying.GetNetPrice(analysisDateTime1, analysisDate, underlying.GetProfitLossPrice(ProfitLossPrice.MEDIAN));
                        // Triggers a full recalculation when the price leaves the payoff range and
                        // the copied state has trades. For example, with XMin 90 and XMax 110, a
                        // net price of 112 triggers one, while 100 does not. A price at or below
                        // double.Epsilon skips this check.
                        if (strategyCalculationResults.NetPrice > double.Epsilon
                            && (strategyCalculationResults.NetPrice <= this.Payoff.XMin || strategyCalculationResults.NetPrice >= this.Payoff.XMax)
                            && strategyCalculationResults.Trades != null
                            && strategyCalculationResults.Trades.Count > 0)
                        {
                            this.Calculate(analysisDate, StrategyCalculationMode.CALCULATE_NORMAL);
                            return true;
                        }
                    }
                    // The result of the parallel analysis becomes the copy's IsDirty flag.
                    strategyCalculationResults.IsDirty = this.RunParallelAnalysis(securities, analysisDateTime1);
                    lockObject2 = this.simulationParameters.syncRoot;
                    bool lockTaken4 = false;
                    try
                    {
                        Monitor.Enter(lockObject2, ref lockTaken4);
                        // Existing suggestions are cleared before the aggregation steps, and new
                        // ones are made only after totals are recalculated. Each step updates the
                        // same results object by ref, in this order, while syncRoot is held.
                        if (this.AutoHedge != null)
                            this.AutoHedge.ClearSuggest(this.Securities);
                        this.AggregateRisk(ref strategyCalculationResults, securities, underlying);
                        this.CalculatePayoff(ref strategyCalculationResults, securities, underlying);
                        this.ComputeMarginBaseline(ref strategyCalculationResults, securities, underlying, analysisDateTime1);
                        this.RecalculateTotals(ref strategyCalculationResults, securities, analysisDateTime1, analysisDate);
                        if (this.AutoHedge != null)
                        {
                            this.AutoHedge.Suggest(this.Securities);
                            this.AutoHedge.AutoHedge(this.Securities, analysisDateTime1);
                        }
                    }
                    finally
                    {
                        if (lockTaken4)
                            Monitor.Exit(lockObject2);
                    }
                    // Metrics are computed after syncRoot has been released but before the results
                    // are published.
                    this.CalculateMetrics(ref strategyCalculationResults, underlying, analysisDateTime1, analysisDate);
                    object lockObject3;
                    lockObject3 = this.simulationParameters.lockHandle;
                    bool lockTaken5 = false;
                    try
                    {
                        Monitor.Enter(lockObject3, ref lockTaken5);
                        // Publishing is skipped if displayLayout has become null since the copy
                        // was taken.
                        if (this.simulationParameters.displayLayout != null)
                            this.simulationParameters.displayLayout.CopyFrom(strategyCalculationResults);
                    }
                    finally
                    {
                        if (lockTaken5)
                            Monitor.Exit(lockObject3);
                    }
                    this.UpdateHistoryData(ref strategyCalculationResults, analysisDateTime1);
                    if (this.GammaScalping != null)
                        this.GammaScalping.Calculate();
                    this.ExecuteExtensions(analysisDateTime1);
                    // For an active, non-comparison strategy, a valuation date less than one
                    // minute old (or in the future) returns early without setting Changed. For
                    // example, a valuation 30 seconds ago gives 0.5 minutes and returns false.
                    // Older valuations set changeFlagged and then Changed.
                    if (strategyCalculationResults.IsActive && !this.IsComparison)
                    {
                        if ((DateTime.Now - this.simulationParameters.valuationDate).TotalMinutes <= 1.0)
                            return false;
                        this.changeFlagged = true;
                    }
                    this.Changed = true;
                    flag = false;
                }
                catch (Exception ex)
                {
                    // Errors are logged and reported as false; real-time updates are still
                    // switched back on by the finally.
                    Logger.Iceberg.Error(ex);
                    flag = false;
                }
                finally
                {
                    SetRealTimeEnabled(securities, true);
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                flag = false;
            }
            finally
            {
                // Runs on every exit, including the early true returns and exceptions.
                this.pendingCounter.Increment();
            }

            return flag;
        }
        /// <summary>
        /// Uses AtExpiryAnalysisDate when it is set. Otherwise it uses the earliest option expiry
        /// from now on, or DateTime.Now when there is none (MaxValue) or an error occurs.
        /// </summary>
        public DateTime GetPreferredAnalysisDate()
        {
            DateTime dateTime2;
            try
            {
                DateTime preferredAtExpiryAnalysisDate;
                if (this.AtExpiryAnalysisDate == DateTime.MinValue)
                {
                    DateTime firstOptionsExpiry = this.GetFirstOptionsExpiry(DateTime.Now);
                    preferredAtExpiryAnalysisDate = firstOptionsExpiry == DateTime.MaxValue ? DateTime.Now : firstOptionsExpiry;
                }
                else
                    preferredAtExpiryAnalysisDate = this.AtExpiryAnalysisDate;
                dateTime2 = preferredAtExpiryAnalysisDate;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                dateTime2 = DateTime.Now;
            }

            return dateTime2;
        }
        /// <summary>
        /// Returns the earliest expiry on or after startDate among live option positions,
        /// DateTime.MaxValue if none qualify, and startDate if an exception occurs. For example,
        /// expiries 3 days before startDate, 5 days after and 12 days after give the one 5 days
        /// after.
        /// </summary>
        public DateTime GetFirstOptionsExpiry(DateTime startDate)
        {
            try
            {
                DateTime dateTime2 = DateTime.MaxValue;
                IList<Security> securities = this.GetSecurities();
                if (securities != null)
                {
                    List<DateTime> dateTimeList = new List<DateTime>();
                    foreach (object obj in securities)
                    {
                        // Only undisposed Option securities with a nonzero quantity count, so
                        // short positions count as well.
                        if (obj is Security && !((Security)obj).IsDisposed && (obj is galdaLio.Options.Option && ((Security)obj).Quantity != 0.0))
                        {
                            // Positions whose trades are missing, disabled or empty are skipped.
                            if (((Security)obj).Trades == null || ((Security)obj).Trades.Disabled)
                                continue;
                            if (((Security)obj).Trades.NumberOfTrades < 1)
                                continue;
                            DateTime expiryDate = ((Security)obj).ExpiryDate;
                            // MinValue and MaxValue expiries are ignored, and duplicates are left
                            // out. Sorting and then taking the first element yields the minimum.
                            if (!(expiryDate == DateTime.MinValue) && !(expiryDate == DateTime.MaxValue) && (!(expiryDate < startDate) && !dateTimeList.Contains(expiryDate)))
                                dateTimeList.Add(expiryDate);
                        }
                    }
                    if (dateTimeList.Count > 0)
                    {
                        dateTimeList.Sort();
                        dateTime2 = dateTimeList[0];
                    }
                }
                return dateTime2;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                return startDate;
            }
        }
    }
}
