/*
 * Holds the nested helpers and handlers of the chain control: clearing what-if prices on the grid,
 * small form and menu handlers, and a background loop that drains per-chain option queues.
 * DelegateCache.RecalculateChains runs while lastTickTime.Value is positive, takes a snapshot of
 * instanceIds (chain to pending-registration count), visits chains from highest count down and
 * schedules each chain's queue drains through ChainHelpers.ScheduleAction. The ChainUpdateContext
 * drains take at most ten options per run and add their chain back to instanceIds when items
 * remain, so a long queue is spread over several passes. Delegates are created on first use and
 * kept in DelegateCache's static fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.UI.Forms.Chain;
using OptionChainGrid;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        #region Public Properties
        /// <summary>
        /// Only two levels are visited: each top-level row and its direct child rows, whose Tag may
        /// carry a call/put style pair of options priced back to zero.
        /// </summary>
        public void ClearWhatIfOptionPrices()
        {
            // Every top-level and child entry is expected to be a GridRow, since the direct casts
            // throw otherwise.
            foreach (var row in ((GridContainer)superGrid.PrimaryGrid).Rows)
            {
                foreach (var childrow in ((GridRow)row).Rows)
                {
                    // The as-cast yields null for rows tagged with anything else, and those rows
                    // are skipped.
                    var tuple = ((GridRow)childrow).Tag as Tuple<Option, Option>;
                    if (tuple != null)
                    {
                        // Each side is checked on its own, so a row with only one option still has
                        // that option reset.
                        if (tuple.Item1 != null)
                            OptionChainGridControl.ApplyOptionPricing(tuple.Item1, 0d, 467, 'Ǌ');

                        if (tuple.Item2 != null)
                            OptionChainGridControl.ApplyOptionPricing(tuple.Item2, 0d, 845, '͔');
                    }
                }
            }

            // The edited multipliers are dropped only after all rows are reset.
            EditedTheoreticalVolatilityMultipliers.Clear();
        }
        #endregion

        #region Delegates
        private void ResetChainView()
        {
            OpenChainForm();
        }

        /// <summary>
        /// The underlying's Last is overwritten only when the dialog closed with OK and the price
        /// passes IsPriceValid; a cancelled or invalid entry leaves it unchanged.
        /// </summary>
        private void OnSelectPriceClosing(object sender, FormClosingEventArgs e)
        {
            if (chainForm.DialogResult == DialogResult.OK && ChainHelpers.IsPriceValid(chainForm.GetPrice(), 443, 459))
                strategy.UserDefinedMainUnderlying.Last = chainForm.GetPrice();
        }

        /// <summary>
        /// With the reference gone, NotifyUnderlyingChanged does nothing until a form is set again.
        /// </summary>
        private void OnUnderlyingCleared(object sender, EventArgs e)
        {
            chainForm = null;
        }

        private void NotifyUnderlyingChanged()
        {
            chainForm?.ShowSafely();
        }

        private void RefreshChain()
        {
            CloseChainForm();
        }

        private void OnExpandAllClick(object sender, EventArgs e)
        {
            ((GridContainer)superGrid.PrimaryGrid).ExpandAll();
        }

        /// <summary>
        /// Real-time is stopped before the rows collapse; expanding does not restart it.
        /// </summary>
        private void OnCollapseAllClick(object sender, EventArgs e)
        {
            StopRealTime();
            ((GridContainer)superGrid.PrimaryGrid).CollapseAll();
        }

        /// <summary>
        /// Returns without change when IsControlActive holds; otherwise the pending value is set
        /// before the message is posted, so it is already in place when that message is processed.
        /// </summary>
        private void PostWhatIfUpdate()
        {
            if (CtlSimpleChain.IsControlActive<Control>(this, 206, 212))
                return;

            planner.PendingStrategy.Value = new Tuple<StrategyContext, bool>(strategy, false);
            beeUI.UIExtensions.PostMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
        }

        #endregion

        /// <summary>
        /// A single instance supplies the method targets; the static fields are filled on first use
        /// through the ?? assignments and reused afterwards.
        /// </summary>
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();
            public static Func<KeyValuePair<ctlChain, int>, int> OrderedCountSelector;
            public static Func<ctlChain, int, int> IncrementChainFunc;
            public static Func<ctlChain, int, int> IncrementPlannerFunc;
            public static ThreadStart WorkerStart;
            public static Action<object> ResetAction;
            public static Func<KeyValuePair<StrategyContext.Properties, Func<string>>, string> StrategyPropertyNameSelector;
            public static Func<KeyValuePair<Security.Properties, Func<string>>, string> SecurityPropertyNameSelector;
            public static Func<Tuple<StrategyContext, bool>, bool> StrategyFilter;
            public static Func<Tuple<Underlying, OptionChain, bool>, bool> UnderlyingChainFilter;
            public static Func<ctlChain, int, int> IncrementOptionCount;
            public static Func<ctlChain, int, int> IncrementExpiryCount;
            public static Func<ctlChain, int, int> IncrementStrikeOffset;
            public static Func<ctlChain, int, int> IncrementRowIndex;
            public static Func<ctlChain, int, int> IncrementGroupIndex;

            internal void RecalculateChains()
            {
                var stopwatch = new Stopwatch();
                // When lastTickTime.Value drops to zero or below, the loop ends and the thread
                // clears its own references below.
                while (lastTickTime.Value > 0L)
                {
                    try
                    {
                        stopwatch.Restart();
                        // The map is copied and then emptied, so drains that add a chain during
                        // this pass land in a fresh map for the next pass.
                        var counts = new Dictionary<ctlChain, int>(instanceIds);
                        instanceIds.Clear();
                        var processed = false;

                        // Sorting by count puts the busiest chains first: with counts {A: 3, B:
                        // 1}, A is handled before B.
                        foreach (var pair in counts.OrderByDescending(OrderedCountSelector ?? (OrderedCountSelector = Instance.GetCount)))
                        {
                            // Each chain gets its own context so the drain delegates point at that
                            // chain.
                            var context = new ChainUpdateContext();
                            context.Chain2 = pair.Key;
                            // Skipped chains neither mark the pass as processed nor get added
                            // back, so they leave this snapshot.
                            if (context.Chain2 == null
                                || CtlSimpleChain.IsControlActive<Control>(context.Chain2, 590, 595)
                                || CtlSimpleChain.IsControlReady<Control>(context.Chain2, '4', 118))
                                continue;

                            processed = true;
                            try
                            {
                                if (context.Chain2.optionQueue.Count > 0)
                                {
                                    // The drain delegate is built once per chain and reused; it
                                    // stays bound to the first context, whose Chain2 is the same
                                    // chain.
                                    if (context.Chain2.onClosedAction == null)
                                        context.Chain2.onClosedAction = context.DrainOptionQueue;
                                    ChainHelpers.ScheduleAction(10, context.Chain2.onClosedAction, 'Ŷ', 307);
                                }

                                if (context.Chain2.planner.OptionQueue.Count > 0)
                                {
                                    if (context.Chain2.onRefreshAction == null)
                                        context.Chain2.onRefreshAction = context.DrainPlannerOptions;
                                    ChainHelpers.ScheduleAction(10, context.Chain2.onRefreshAction, 'ȃ', 582);
                                }

                                // The comparison options are copied and cleared to null before
                                // processing, so the same set is not handled again next pass.
                                if (context.Chain2.GetComparisonOptions() != null)
                                {
                                    var options = new List<Option>(context.Chain2.GetComparisonOptions());
                                    context.Chain2.SetComparisonOptions(null);
                                    context.Chain2.ProcessOptions(context.Chain2.underlying, options);
                                }
                            }
                            catch (Exception ex)
                            {
                                // An error in one chain is logged and the remaining chains are
                                // still visited.
                                ChainHelpers.GetDefaultLogger(380, 315).Error(ex);
                            }
                        }

                        // Sleeping only when nothing was handled keeps an empty map from spinning
                        // the thread; the stopwatch is stopped first, so the 100 ms sleep is not
                        // counted.
                        if (!processed)
                        {
                            stopwatch.Stop();
                            Thread.Sleep(100);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Iceberg.Error(ex);
                    }
                    finally
                    {
                        stopwatch.Stop();
                        // This pass's elapsed milliseconds are folded into defaultVolatility by
                        // XAverage with 20; the second Stop on a stopped stopwatch has no effect.
                        defaultVolatility = calneVo.Extensions.XAverage(defaultVolatility, stopwatch.ElapsedMilliseconds, 20);
                    }
                }

                // On exit the worker reference is cleared and the timing value reset to zero.
                workerThread.Value = null;
                defaultVolatility = 0d;
            }

            /// <summary>
            /// Serves as the sort key, so chains order by their pending count.
            /// </summary>
            internal int GetCount(KeyValuePair<ctlChain, int> pair)
            {
                return pair.Value;
            }

            /// <summary>
            /// Used as the AddOrUpdate update function: a chain not yet in the map is added with 1,
            /// while an existing count of 4 becomes 5; the chain argument is ignored.
            /// </summary>
            internal int IncrementChainCount(ctlChain chain, int count)
            {
                return count + 1;
            }

            internal int IncrementPlannerCount(ctlChain chain, int count)
            {
                return count + 1;
            }

            /// <summary>
            /// The state argument is ignored; it exists only to match Action&lt;object&gt;.
            /// </summary>
            internal void ResetSettings(object state)
            {
                WhatIfSettings.Reset(508, 450);
            }

            /// <summary>
            /// The name is the enum key's ToString; the Func value is not called.
            /// </summary>
            internal string GetStrategyPropertyName(KeyValuePair<StrategyContext.Properties, Func<string>> pair)
            {
                return pair.Key.ToString();
            }

            internal string GetSecurityPropertyName(KeyValuePair<Security.Properties, Func<string>> pair)
            {
                return pair.Key.ToString();
            }

            /// <summary>
            /// Accepts every item, so a filter built on it passes everything through.
            /// </summary>
            internal bool AllowStrategy(Tuple<StrategyContext, bool> item)
            {
                return true;
            }

            internal bool AllowUnderlying(Tuple<Underlying, OptionChain, bool> item)
            {
                return true;
            }

            internal int IncrementViewCount(ctlChain chain, int count)
            {
                return count + 1;
            }

            internal int IncrementFilterCount(ctlChain chain, int count)
            {
                return count + 1;
            }

            internal int IncrementStrikeCount(ctlChain chain, int count)
            {
                return count + 1;
            }

            internal int IncrementRowCount(ctlChain chain, int count)
            {
                return count + 1;
            }

            internal int ScaleAndIncrement(ctlChain chain, int count)
            {
                return count + 1;
            }
        }

        private sealed class ChainUpdateContext
        {
            public ctlChain Chain2;

            /// <summary>
            /// At most ten dequeues run per call; with 25 queued, one run removes 10, leaves 15 and
            /// registers the chain again, so three runs empty it.
            /// </summary>
            internal void DrainOptionQueue()
            {
                int count = 0;
                while (count < 10)
                {
                    count++;
                    Option option;
                    if (!Chain2.optionQueue.TryDequeue(out option))
                        break;
                    // Null entries are still removed from the queue but are not acted on.
                    if (option != null)
                        IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.StopSecurityRealTime<Security>(option, true, 'A', 1);
                }

                // Adding the chain back makes the loop schedule another drain on a later pass.
                if (Chain2.optionQueue.Count > 0)
                    instanceIds.AddOrUpdate(Chain2, 1, DelegateCache.IncrementChainFunc ?? (DelegateCache.IncrementChainFunc = DelegateCache.Instance.IncrementChainCount));
            }

            /// <summary>
            /// Mirrors DrainOptionQueue for the planner's queue, starting the real-time feed for
            /// each dequeued option instead.
            /// </summary>
            internal void DrainPlannerOptions()
            {
                int count = 0;
                while (count < 10)
                {
                    count++;
                    Option option;
                    if (!Chain2.planner.OptionQueue.TryDequeue(out option))
                        break;
                    if (option != null)
                        IxroLio.Chain.Resources.ctlWhatIfPlanner.StartRealTimeFeed<Security>(option, true, 'ȵ', 517);
                }

                if (Chain2.planner.OptionQueue.Count > 0)
                    instanceIds.AddOrUpdate(Chain2, 1, DelegateCache.IncrementPlannerFunc ?? (DelegateCache.IncrementPlannerFunc = DelegateCache.Instance.IncrementPlannerCount));
            }
        }

        private sealed class ChainRowState
        {
            public ctlChain ChainOwner;
            public double Volatility;
            public DateTime CalculationTime;

            /// <summary>
            /// Null options are ignored; the pricing volatility and the owner's what-if analysis
            /// are set before Calculate so the calculation at CalculationTime uses them.
            /// </summary>
            internal void CalculateOption(Option option)
            {
                if (option == null)
                    return;

                OptionChainGridControl.ApplyOptionPricing(option, Volatility, 376, 'Ţ');
                option.WhatIfAnalysis = ChainOwner.WhatIf;
                option.Calculate(CalculationTime, false);
            }
        }

        private sealed class VolatilityOffsetContext
        {
            public double VolatilityOffset;

            /// <summary>
            /// Returns the absolute distance from the offset: with an offset of 0.25, a value of
            /// 0.20 gives 0.05.
            /// </summary>
            internal double OffsetVolatility(double value)
            {
                return Math.Abs(value - VolatilityOffset);
            }
        }

        private sealed class CustomExpiriesContext
        {
            public FrmCustomFilterExpiries ExpiriesForm;
            public ctlChain Chain3;

            /// <summary>
            /// With no Result the form stays open and nothing changes; otherwise the expiries are
            /// applied, the form closed, and only then are listeners told the filters changed.
            /// </summary>
            internal void ApplyCustomExpiries(object sender, EventArgs e)
            {
                if (ExpiriesForm.Result == null)
                    return;

                Chain3.SetCustomFilterExpiries(ExpiriesForm.Result);
                ExpiriesForm.Close();
                Chain3.FireOnFiltersChanged();
            }
        }
    }
}
