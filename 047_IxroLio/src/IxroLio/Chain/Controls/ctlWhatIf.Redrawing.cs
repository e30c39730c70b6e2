/*
 * Tears down the what-if comparison view, routes its custom window messages, redraws its grids and
 * applies a hypothetical underlying price. SetUnderlyingPrice validates a new price, stores it in
 * the comparison settings and on the chain controls, then hands it to
 * SetUnderlyingPriceForStrategy for every strategy in parallel. That method prices the strategy's
 * main underlying, recalculates its options and futures and starts strategy recalculation. Price
 * changes only set FullRedrawRequired flags on the payoff and legs controls, while INT_Redraw
 * redraws all controls under m_locker and skips the pass when the lock is busy.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;

using IxroLio.Chain.Forms;
using IxroLio.UI;

using OptionChainGrid;

namespace IxroLio.Chain.Controls
{
    public partial class ctlWhatIf : ctlComparison
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The disposed flag is set before any resource is released.
                FrmExtendedChain.SetThreadSafeValue(m_disposed, true, 453, 414);

                if (refreshTimer != null)
                {
                    refreshTimer.Dispose();
                    refreshTimer = null;
                }

                if (strategy != null)
                {
                    // The strategy is suspended and cleared from the field, and then released
                    // through a delayed callback rather than inline; the closure keeps the
                    // reference that the callback uses.
                    var release = new ReleaseStrategyClosure();
                    ChainHelpers.SetSuspended(strategy, true, 240, 155);
                    release.Strategy6 = strategy;
                    strategy = null;
                    ChainHelpers.InvokeAfterDelay<Action>(1, new Action(release.Run), '\u0381', 964);
                }

                CtlSimpleChain.ResetGridContainer(grdStrategies.PrimaryGrid, 221, 'á');

                if (components2 != null)
                {
                    components2.Dispose();
                    components2 = null;
                }

                planSnapshots = null;

                // The snapshots are removed from the what-if plan only when GetChildSnapshots
                // returns null for them and a context still exists.
                if (comparisonState.Snapshots != null
                    && FrmExtendedChain.GetChildSnapshots(comparisonState.Snapshots, 1020, 945) == null
                    && comparisonState.Context != null)
                {
                    var plan = frmQuickComparison.GetWhatIfPlan(comparisonState.Context);
                    if (plan != null && plan.Items != null)
                        plan.Items.Remove(comparisonState.Snapshots);
                }

                // Every shared reference is cleared so the disposed control holds no comparison
                // state, selected security or trade.
                comparisonState.Snapshots = null;
                comparisonState.Context = null;
                comparisonState.Settings = null;
                selectedSecurity = null;
                trade = null;
            }

            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // The three custom message ids are handled here and return without calling the base
            // procedure; all other messages fall through to base.WndProc.
            var msg = (uint)m.Msg;
            if (msg == WM_AFTER_RELOAD_WORKING_STRATEGIES)
            {
                AfterReloadWorkingStrategies();
                return;
            }
            else if (msg == 1124u)
            {
                // This drains every trade queued so far in one message, skipping null entries and
                // passing both tuple parts to the delayed add handler.
                while (pendingTrades.TryDequeue(out var item))
                {
                    if (item == null)
                        continue;

                    Delayed_OnWorkingStrategyAddTrade(item.Item1, item.Item2);
                }
                return;
            }
            else if (msg == 1125u)
            {
                RedrawLegsAndPayoff();
                return;
            }

            base.WndProc(ref m);
        }

        protected override void INT_FullRedraw()
        {
            try
            {
                PushDebug("INT_FullRedrawWhatIf");
                base.INT_FullRedraw();
            }
            finally
            {
                PopDebug();
            }
        }

        protected override void INT_Redraw()
        {
            try
            {
                PushDebug("INT_RedrawWhatIf");

                // No redraw happens while the wait panel is active.
                if (CtlSimpleChain.IsControlActive(pnlWait, 374, 365))
                    return;

                bool lockTaken = false;
                if (m_locker != null)
                {
                    // The lock is tried for only 1 ms; if another thread holds it, this pass is
                    // skipped instead of blocking the caller.
                    Monitor.TryEnter(m_locker, 1, ref lockTaken);
                    if (!lockTaken)
                        return; // skip this redraw
                }

                try
                {
                    OptionChainGridControl.RedrawControl(legs, 'ŏ', 271);

                    // IsVisible acts as a one-shot flag: the first redraw after it is set switches
                    // the chain to the extended what-if layout and clears it.
                    if (comparisonState.IsVisible)
                    {
                        comparisonState.IsVisible = false;
                        chain.DefaultLayout = ctlChain.ChainInitialLayout.EXTENDED_WHATIF;
                    }

                    OptionChainGridControl.RedrawControl(chain, 'Ȑ', 592);

                    if (m_detachedChain != null)
                    {
                        OptionChainGridControl.RedrawControl(m_detachedChain.chain, 'M', 13);
                    }

                    // Summaries are refreshed after both chains are redrawn, for the detached
                    // chain as well as the main one.
                    chain.RefreshGridSummaries();

                    if (m_detachedChain != null)
                    {
                        m_detachedChain.chain.RefreshGridSummaries();
                    }

                    RedrawStrategiesGrid();
                    OptionChainGridControl.RedrawControl(payoff, 'Ȼ', 635);
                }
                catch (Exception e)
                {
                    // Redraw errors are logged and not rethrown, and the finally block still
                    // releases the lock.
                    ChainHelpers.GetDefaultLogger(267, 332).Error(e);
                }
                finally
                {
                    if (m_locker != null & lockTaken)
                        Monitor.Exit(m_locker);
                }
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// Only the strategies grid is redrawn immediately; payoff and legs are just flagged for a
        /// full redraw on a later pass.
        /// </summary>
        private void RedrawLegsAndPayoff()
        {
            RedrawStrategiesGrid();
            payoff.FullRedrawRequired = true;
            legs.FullRedrawRequired = true;
            chain.RefreshGridSummaries();
        }

        #region API

        protected virtual void SetUnderlyingPrice(double value, bool forced = false)
        {
            try
            {
                PushDebug("SetUnderlyingPrice");
                if (IsDisposed)
                    return;
                if (CtlSimpleChain.IsControlActive(this, 709, 735))
                    return;

                if (comparisonState.Settings == null)
                    return;

                // Zero, negative, NaN and infinite prices are rejected, and an unchanged price is
                // ignored unless forced is true.
                if (double.IsNaN(value) || double.IsInfinity(value) || value < double.Epsilon)
                    return;
                if (!forced && Math.Abs(comparisonState.Settings.UnderlyingPrice - value) < double.Epsilon)
                    return;

                if (double.IsNaN(comparisonState.Settings.InitialPrice) || double.IsNaN(value))
                    return;
                // A usable initial price is required because the percentage change below divides
                // by it.
                if (!(comparisonState.Settings.InitialPrice > double.Epsilon) || !(value > double.Epsilon))
                    return;

                // With an initial price of 100, a value of 150 gives +50%, while 0.005 gives
                // -99.995% and is rejected by the lower bound.
                double changePercent = value * 100d / comparisonState.Settings.InitialPrice - 100d;
                if (!(changePercent >= -99.99) || !(changePercent <= 1e+12))
                    return;

                // The settings and every chain get the new price before the strategies are
                // recalculated with it.
                comparisonState.Settings.UnderlyingPrice = value;

                chain.WhatIfUnderlyingPrice = value;

                if (m_detachedChain != null)
                {
                    m_detachedChain.chain.WhatIfUnderlyingPrice = value;
                }

                payoff.FullRedrawRequired = true;

                // Each strategy is repriced on its own parallel iteration, and ForEach returns
                // only after all of them finish.
                Parallel.ForEach<StrategyContext>(GetStrategies(), (str) =>
                {
                    SetUnderlyingPriceForStrategy(str, value);
                });

                // The stored price change is recalculated only after all strategies have the new
                // price.
                comparisonState.Settings.PriceChange = UnderlyingPriceChange;

                payoff.FullRedrawRequired = true;
                legs.FullRedrawRequired = true;
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// Sets new underlying price for the main underlying of the strategy.
        /// </summary>
        protected virtual void SetUnderlyingPriceForStrategy(StrategyContext str, double value)
        {
            try
            {
                PushDebug("SetUnderlyingPriceForStrategy");

                if (str == null)
                    return;

                if (IxroLio.Chain.Resources.ctlWhatIfPlanner.IsContextDisposed(str, 728, 737))
                    return;

                Security mainUnderlying = ctlQuickComparison.GetMainUnderlying(str, 691, 'ʏ');
                if (mainUnderlying == null)
                    return;

                // When a symbol selection exists for the main underlying, the value is converted
                // through it before use.
                if (frmQuickComparison.GetSymbolSelection(mainUnderlying, 'ĳ', 363) != null)
                    value = frmQuickComparison.ConvertUnderlyingPrice(frmQuickComparison.GetSymbolSelection(mainUnderlying, 'ǟ', 391), value, 316, 278);

                double? lValue = null;
                // The first two SetPrices arguments get the value only when the security can be
                // traded and are null otherwise; the third argument always gets the value.
                if (FrmExtendedChain.CanTradeSecurity(mainUnderlying, 943, 947))
                {
                    lValue = value;
                }
                mainUnderlying.SetPrices(lValue, lValue, value);

                // Options are recomputed first, then any futures of the user-defined main
                // underlying, and finally strategy recalculation is started.
                CalculateAllOptions((Underlying)mainUnderlying);

                if (str.UserDefinedMainUnderlying.Futures != null)
                    foreach (UnderlyingFuture u in str.UserDefinedMainUnderlying.Futures)
                        CalculateFuture(u);

                StartRecalculateStrategies();
            }
            finally
            {
                PopDebug();
            }
        }

        #endregion
    }
}
