/*
 * Calculate runs one valuation pass of the strategy. It takes over the pending change flag,
 * rebuilds the security list and its identifiers, and pauses real-time updates on those
 * securities. It then resolves the analysis dates and the main underlying, and passes a single
 * PayoffState by ref through a fixed chain of helper steps. Fast mode skips the later rule,
 * history and metric steps. The finished state is copied into the display layout, while the
 * finally blocks re-enable real-time and increment the pending counter whatever happens;
 * exceptions are logged, never rethrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using zalneBex;
using galdaLio.Options.FX;
using galdaLio.Underlyings;
using Loader;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        public void Calculate(DateTime analysisDate, StrategyCalculationMode mode = StrategyCalculationMode.CALCULATE_NORMAL)
        {
            // The state is seeded from the current display layout and copied back into it near the
            // end of the pass.
            var ec = new PayoffState(simulationParameters.displayLayout);
            try
            {
                // The flag is moved into FullRecalcFromCalendar and cleared first, so a change
                // flagged while this pass runs stays set for the next one.
                FullRecalcFromCalendar = changeFlagged;
                changeFlagged = false;
                ec.ResetState();
                ec.CurrencyRate = GetStrategyCurrencyExchangeRate();
                {
                    Securities = GetSecurities();
                    if (Securities == null)
                        SecuritiesIdentifiers = null;
                    else
                    {
                        var ids = new List<string>();
                        foreach (var s in Securities)
                        {
                            // Null entries are skipped, and a security adds an identifier only
                            // when the selection check on its symbol passes.
                            if (s == null)
                                continue;
                            if (!GreeksSnapshot.SymbolSelectionsEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(s.Symbol, null, 988, 913))
                                continue;
                            ids.Add(EquityChartTemplate.GetIdentifier(s.Symbol, 'Ƀ', 523));
                        }
                        SecuritiesIdentifiers = ids;
                    }
                }

                // The local copy gives the later steps and the finally block the same list even if
                // Securities is reassigned meanwhile.
                var securities = Securities;

                // Real-time is switched off for the whole pass; the finally block switches it back
                // on for this same list.
                SetRealTimeEnabled(securities, false);
                try
                {
                    try
                    {
                        DateTime aad = AtNowAnalysisDate;
                        // MinValue and MaxValue count as unset, so the now date falls back to
                        // AnalysisDate and the expiry date to the preferred date.
                        if (aad == DateTime.MinValue || aad == DateTime.MaxValue)
                            aad = AnalysisDate;
                        DateTime eoaad = AtExpiryAnalysisDate;
                        if (eoaad == DateTime.MinValue || eoaad == DateTime.MaxValue)
                            eoaad = GetPreferredAnalysisDate();

                        var underlying = GetFirstUnderlying();
                        // Without an Underlying the method returns early; the finally blocks still
                        // run, but the display layout is not updated and fullRecalcNeeded stays
                        // set.
                        if (!(underlying is Underlying u))
                            return;

                        MainUnderlying = u;
                        ec.MainUnderlyingPrice =
                            u.GetNetPrice(aad, eoaad, u.GetProfitLossPrice(DataFeed.ProfitLossPrice.LAST));

                        // Clearing suggestions, the parallel analysis and new hedge suggestions
                        // run as one unit under syncRoot; IsDirty keeps the analysis result.
                        lock (simulationParameters.syncRoot)
                        {
                            if (AutoHedge != null)
                                AutoHedge.ClearSuggest(Securities);

                            ec.IsDirty = RunParallelAnalysis(securities, aad);

                            if (AutoHedge != null)
                            {
                                AutoHedge.Suggest(Securities);
                                AutoHedge.AutoHedge(Securities, analysisDate);
                            }
                        }

                        // Each step mutates ec in place through ref, and they run in this fixed
                        // order.
                        CollectTrades(ref ec, securities);
                        UpdateTradeStatistics(ref ec);
                        BuildOptionChainSelections(ref ec, u, securities);
                        RebuildStrikeList(ref ec, securities);
                        AccumulateTotals(ref ec, securities);

                        // The stopwatch times only the Monte Carlo payoff and exposure scaling
                        // steps.
                        var s4 = new Stopwatch();
                        s4.Start();

                        RunMontecarloPayoff(ref ec, securities, u, mode, aad, eoaad);
                        UpdateExposureScaling(ref ec, securities, analysisDate);

                        s4.Stop();

                        // A negative value means no sample yet, so the first timing is stored as
                        // is and later ones are blended in.
                        if (simulationParameters.accumulatedError < 0d)
                            simulationParameters.accumulatedError = s4.ElapsedMilliseconds;
                        else
                            simulationParameters.accumulatedError = FXOptionFendetixBlackScholesPut.ComputeExtendedAverage(simulationParameters.accumulatedError, s4.ElapsedMilliseconds, 50, 895, 790);

                        UpdateStrategyState(ref ec, securities, u, eoaad, BaseRealized, ec.IsActive);
                        FindBreakEvenBounds(ref ec, securities, u, eoaad);
                        UpdateSpreadBounds(ref ec);
                        ComputePayoffRange(ref ec, securities, u, mode, eoaad, aad);

                        // CALCULATE_FAST skips everything in this block.
                        if (mode != StrategyCalculationMode.CALCULATE_FAST)
                        {
                            ApplyStrategyRules(ref ec);
                            UpdateStateOnDate(ref ec, analysisDate);
                            UpdateAnnualizedReturn(ref ec, securities, aad);
                            ComputeRangePayoff(ref ec, u, analysisDate, ec.MainUnderlyingPrice);
                            AggregateRisk(ref ec, securities, u);
                            ComputeMarginBaseline(ref ec, securities, u, aad);
                            RecalculateTotals(ref ec, securities, aad, eoaad);
                            CalculateMetrics(ref ec, u, analysisDate, eoaad);
                            UpdateHistoryData(ref ec, analysisDate);
                        }

                        CacheOptionVolatilities(securities);

                        // The copy uses lockHandle, a different lock from syncRoot.
                        lock (simulationParameters.lockHandle)
                            if (simulationParameters.displayLayout != null)
                                simulationParameters.displayLayout.CopyFrom(ec);

                        GammaScalping gammaScalping = GammaScalping;
                        if (gammaScalping != null)
                        {
                            gammaScalping.Calculate();
                        }

                        // Reached only when no step threw, so a failed pass leaves
                        // fullRecalcNeeded set.
                        fullRecalcNeeded = false;

                        if (mode != StrategyCalculationMode.CALCULATE_FAST)
                        {
                            ExecuteExtensions(analysisDate);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Iceberg.Error(e);
                    }
                }
                finally
                {
                    // The valuation time is stamped even after an exception or an early return.
                    simulationParameters.valuationDate = DateTime.Now;
                    SetRealTimeEnabled(securities, true);
                }
            }
            catch (Exception e)
            {
                // This catch covers failures before the inner try, such as in GetSecurities or the
                // currency rate lookup.
                Logger.Iceberg.Error(e);
            }
            finally
            {
                // Incremented exactly once per call, on every exit path.
                pendingCounter.Increment();
            }
        }
    }
}
