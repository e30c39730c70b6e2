/*
 * Computes a combined payoff grid for all portfolio contexts and hands it to the chart.
 * RunAnalysis first builds a temporary what-if context from an empty PortfolioData and a clone of
 * the first context's main underlying. It computes a grid of points with greeks from that context
 * and stores it in RenderState.Points. It then computes a grid for a copy of each context, sorts
 * it the same way and adds it element by element into those points. OnAnalysisCompleted publishes
 * RenderState to the owner's shared state and posts a message to the chart host. The two nested
 * classes hold references to chart and input widgets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using AnalysisPointData = galdaLio.Analysis.AnalysisPointData;
using PayoffRange = galdaLio.Analysis.PayoffRange;
using beeUI;
using IxroLio.Portfolio.Import;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioAnalysisControl : UserControl
    {
        private sealed partial class AnalysisRunState
        {
            /// <summary>
            /// Every payoff list must have exactly this many points. A list of any other length is
            /// discarded, and the index-by-index merge depends on all lists sharing this length.
            /// </summary>
            private const int SCENARIO_COUNT = 5776;
            /// <summary>
            /// Window message posted to the chart host once RenderState has been published.
            /// </summary>
            private const uint WM_CHART_UPDATE = 0x0402;

            /// <summary>
            /// Writes its result into RenderState.Points and returns early on failure or
            /// cancellation. Each stage checks Owner.cancellationSource, so a cancelled run stops
            /// between contexts and before merging.
            /// </summary>
            internal void RunAnalysis()
            {
                bool failed = false;
                // A single step at zero, so the scenario dimension adds only one value to each
                // grid.
                PayoffRange scenarioRange = new PayoffRange() { MinValue = 0, MaxValue = 0, DefaultValue = 0, NumSteps = 1 };
                try
                {
                    StrategyContext ctx = new StrategyContext();
                    ctx.IsTemporary = true;
                    ctx.Settings.WhatIf = true;
                    bool canCalculate = true;
                    if (Contexts.Count > 0)
                    {
                        // Only the first context's main underlying is cloned. If that context or
                        // its underlying is null, canCalculate becomes false and this block sets
                        // no points. If Contexts is empty, no security is added at all.
                        Underlying baseUnderlying = Contexts.Select(kv => kv.Value).FirstOrDefault()?.MainUnderlying;
                        Underlying forwardUnderlying = baseUnderlying?.Clone(true, true, true);
                        if (forwardUnderlying != null)
                            ctx.AddSecurity(forwardUnderlying);
                        else
                            canCalculate = false;
                    }
                    if (canCalculate)
                    {
                        ctx.InitPortfolio(new PortfolioData(), default(StrategyCalculationMode));
                        // The base grid uses Owner.payoffRange2 as given. Per-context grids may
                        // use a scaled copy of it.
                        List<AnalysisPointData> toCalculateWithGreeks = ctx.GetParametricPayoff(Owner.payoffRange2, Owner.viewModel.XInputType, Owner.viewModel.YInputType, Owner.payoffRange, scenarioRange, Owner.cancellationSource, null, true);
                        if (toCalculateWithGreeks != null && toCalculateWithGreeks.Count == SCENARIO_COUNT)
                        {
                            // Greeks are computed in parallel, one point at a time, before
                            // sorting. The five-key order is repeated for every context list, so
                            // the same index refers to the same scenario in every list.
                            Parallel.ForEach(toCalculateWithGreeks, p => p.ComputeGreeks());
                            RenderState.Points = toCalculateWithGreeks
                                .OrderBy(SelectorCache.Instance.GetPointValueA)
                                .ThenBy(SelectorCache.Instance.GetPointValueB)
                                .ThenBy(SelectorCache.Instance.GetPointValueC)
                                .ThenBy(SelectorCache.Instance.GetPointValueD)
                                .ThenBy(SelectorCache.Instance.GetPointCommitment)
                                .ToList();
                        }
                    }
                    ctx.Dispose();
                }
                catch
                {
                }

                // If the base grid is null or has the wrong length, nothing can be merged, so the
                // run stops before any context is calculated.
                if (RenderState.Points == null || RenderState.Points.Count != SCENARIO_COUNT)
                    failed = true;
                if (failed || Owner.cancellationSource.IsCancellationRequested)
                    return;

                var listOfResults = new List<List<AnalysisPointData>>();
                foreach (var kv in Contexts)
                {
                    if (kv.Value == null)
                        continue;
                    if (Owner.cancellationSource.IsCancellationRequested)
                        break;
                    StrategyContext ctxUnderlying = null;
                    try
                    {
                        // Works on a per-context copy, which the finally block disposes on every
                        // path, including continue and exceptions.
                        ctxUnderlying = kv.Value.CreateCopyForAnalysis(Owner.cancellationSource);
                        if (ctxUnderlying == null || ctxUnderlying.MainUnderlying == null)
                            continue;
                        // Bond-ratio scaling runs first, and the exchange-rate scaling takes its
                        // output as input, so when both options are on the two adjustments stack.
                        PayoffRange payoffRange_ = Owner.payoffRange2;
                        if (Owner.viewModel.Portfolio.UseBondRatio)
                        {
                            double currentBondRatio = GallalorImportPhysical.PerOneBondPrice(ctxUnderlying.MainUnderlying);
                            if (beeNumericOperators.IsValid(currentBondRatio))
                                payoffRange_ = ScalePayoffRange(currentBondRatio, Owner.payoffRange2);
                        }
                        if (Owner.viewModel.Portfolio.ConvertCurrency)
                        {
                            double exchangeRate = Owner.viewModel.Portfolio.GetExchangeRate(ctxUnderlying.MainUnderlying.Currency);
                            // Validity is tested on the rounded rate, but the unrounded rate is
                            // what scales the range.
                            if (beeNumericOperators.IsValid(beeNumericOperators.Round(exchangeRate)))
                                payoffRange_ = ScalePayoffRange(exchangeRate, payoffRange_);
                        }
                        object res = ctxUnderlying.GetParametricPayoff(payoffRange_, Owner.viewModel.XInputType, Owner.viewModel.YInputType, Owner.payoffRange, scenarioRange, Owner.cancellationSource, null, true);
                        if (res is List<AnalysisPointData> && (res as List<AnalysisPointData>).Count == SCENARIO_COUNT)
                        {
                            // The bond ratio is read again after the calculation and applied to
                            // the resulting points as well as to the input range.
                            if (Owner.viewModel.Portfolio.UseBondRatio)
                            {
                                double currentBondRatio = GallalorImportPhysical.PerOneBondPrice(ctxUnderlying.MainUnderlying);
                                if (beeNumericOperators.IsValid(currentBondRatio))
                                    AnalysisPointData.ApplyBondRatio(res as List<AnalysisPointData>, currentBondRatio);
                            }
                            res = (res as List<AnalysisPointData>)
                                .OrderBy(SelectorCache.Instance.GetPointValueA)
                                .ThenBy(SelectorCache.Instance.GetPointValueB)
                                .ThenBy(SelectorCache.Instance.GetPointValueC)
                                .ThenBy(SelectorCache.Instance.GetPointValueD)
                                .ThenBy(SelectorCache.Instance.GetPointCommitment)
                                .ToList();
                            // A result that is not a list or has the wrong length is silently left
                            // out without marking the run failed.
                            listOfResults.Add(res as List<AnalysisPointData>);
                        }
                        // Called once for each context that gets this far, whether or not its
                        // result was kept.
                        RefreshAction.Invoke();
                    }
                    catch (System.Exception ex)
                    {
                        // One failing context marks the whole run failed. The remaining contexts
                        // are still processed, but the points are then cleared, so no partial sum
                        // is published.
                        zalneBex.Logger.Iceberg.Error(ex);
                        failed = true;
                        continue;
                    }
                    finally
                    {
                        if (ctxUnderlying != null)
                            ctxUnderlying.Dispose();
                        ctxUnderlying = null;
                    }
                }

                if (failed)
                    RenderState.Points = null;
                if (failed || Owner.cancellationSource.IsCancellationRequested)
                    return;
                //We merge all portfolios
                for(int iii=0;iii<listOfResults.Count;iii++)
                {
                    // Each kept list is added into the base points index by index. For example,
                    // with two kept contexts, Points[5] ends up holding the base value plus both
                    // contexts' values at index 5.
                    var res = listOfResults[iii];
                    if (res is List<AnalysisPointData>)
                    {
                        // A list whose length differs from the base grid is skipped rather than
                        // merged out of alignment.
                        if (res.Count != RenderState.Points.Count)
                            continue;
                        if (Owner.cancellationSource.IsCancellationRequested)
                            return;
                        for(int jjj=0;jjj < RenderState.Points.Count;jjj++)
                        {
                            var toCalc = RenderState.Points[jjj];
                            var element = res[jjj];
                            if (toCalc is AnalysisPointData && element is AnalysisPointData)
                                toCalc.SumResultsWith(element);
                        }
                    }
                }
            }

            internal void OnAnalysisCompleted(Task task)
            {
                // Skips publishing if the owner control has gone away before the task finished.
                if (Owner.IsDisposed || Owner.Disposing)
                    return;
                // State is stored before the message is posted, so the chart host finds the new
                // RenderState when it handles the message. Points may be null here after a failed
                // run.
                Owner.sharedState.Set(RenderState);
                UIExtensions.PostMessage(Owner.viewModel.ChartHost, WM_CHART_UPDATE, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Groups the chart's series, slider, tooltip and panel. The shared labels and busy flag
        /// are held in thread-safe wrapper types.
        /// </summary>
        internal sealed class ChartControls
        {
            internal Series PayoffSeries;
            internal Series ReferenceSeries;
            internal Series MarkerSeries;
            internal Series BandSeries;
            internal ThreadSafeObject<List<string>> SharedLabels;
            internal ThreadSafeBool IsBusy;
            internal Color HighlightColor;
            internal ToolTip HintTooltip;
            internal Nevron.UI.WinForm.Controls.NHRangeSlider StrikeRangeSlider;
            internal DevComponents.DotNetBar.PanelEx ChartPanel;
        }

        /// <summary>
        /// Groups the input panel's labels, layout and amount input, all unassigned until set
        /// elsewhere.
        /// </summary>
        internal sealed class InputControls
        {
            internal DevComponents.DotNetBar.PanelEx ControlsPanel = null;
            internal beeTableLayoutPanel LayoutPanel = null;
            internal Label TitleLabel = null;
            internal Label StatusLabel = null;
            internal Label ValueLabel = null;
            internal Label UnitLabel = null;
            internal beeDoubleInput AmountInput = null;
        }
    }
}
