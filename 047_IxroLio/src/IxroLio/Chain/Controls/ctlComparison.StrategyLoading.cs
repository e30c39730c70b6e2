/*
 * Loads saved strategies into one of four working-strategy slots and swaps the strategy held in a
 * slot. InitWorkingStrategy builds a strategy from serialized bytes, sets it up, then hands it to
 * ChangeWorkingStrategy under the same lock used for loading. ChangeWorkingStrategy stores it in
 * m_workingStrategies, repoints the legs grid, the chain views and the payoff chart when the slot
 * is the current one, and detaches the old strategy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using DataFeed;
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using zalneBex;
using galdaLio.Underlyings;
using IxroLio.Chain.Forms;
using IxroLio.UI.Controls.Parts;
using IxroLio.Payoff.Controls;
using IxroLio.UI;

namespace IxroLio.Chain.Controls
{
    /// <summary>
    /// Chain comparison control. Contains 
    /// 1) Strategy Payoff Chart
    /// 2) Chain floating detached window
    /// 3) Strategy Legs grid control
    /// </summary>
    public partial class ctlComparison : AbstractPartControl
    {
        #region Business Logic

        /// <summary>
        /// Stores newStrategy in the slot at index. The views are updated only when that slot is
        /// CurrentStrategyIndex; other slots change silently.
        /// </summary>
        protected virtual void ChangeWorkingStrategy(int index, StrategyContext newStrategy)
        {
            if (IsDisposed) return;
            // Leaves the slot untouched whenever this check reports true.
            if (CtlSimpleChain.IsControlActive(this, 425, 435)) return;

            // Ignore indexes outside the range of 0..3.
            if (index < 0)
                return;
            if (index >= 4)
                return;

            if (m_workingStrategies == null)
                return;
            // The list must already hold four entries, because this method only overwrites slots
            // and never adds them.
            if (m_workingStrategies.Count < 4)
                return;

            // The old strategy is kept so it can be detached after the swap.
            StrategyContext prevStrategy = this.m_workingStrategies[index];
            this.m_workingStrategies[index] = newStrategy;
            if (this.CurrentStrategyIndex == index)
            {
                // Update legs grid control with active strategy.
                this.legs.Strategy = newStrategy;
                SetChainStrategy(chain, newStrategy);
                // The detached chain window is optional, so it is refreshed only while it exists.
                if (m_detachedChain != null)
                    SetChainStrategy(m_detachedChain.chain, newStrategy);
                ChainHelpers.SetCurrentStrategyIndex(payoff, m_currentStrategyIndex, 995, 904);
            }

            // The old strategy is suspended and unsubscribed so it no longer drives this control.
            // Its disposal is queued through DelayedActions rather than done inline.
            if (prevStrategy != null)
            {
                prevStrategy.Suspended = true;
                prevStrategy.OnFullCalculate -= Str_OnFullCalculate;
                prevStrategy.OnFastCalculate -= Str_OnFastCalculate;
                DelayedActions.AddAction(1, () => prevStrategy.Dispose());
            }
        }

        /// <summary>
        /// Deserializes a strategy and installs it in slot index. When suspended is true, the
        /// strategy stays suspended after install. A null locker is replaced by a fresh object,
        /// which then guards only this call. Any exception is logged, and the finally block pops
        /// the debug entry pushed at the start, even on early returns.
        /// </summary>
        protected virtual void InitWorkingStrategy(List<byte> data, int index, bool suspended, object locker)
        {
            try
            {
                PushDebug(Resources.ctlComparison.ctlComparison_InitWorkingStrategy_Init);
                if (data == null) return;

                // Ignore indexes outside the range of 0..3.
                if (index < 0)
                    return;
                if (index >= 4)
                    return;

                StrategyContext t_strategy = null;
                if (locker == null)
                    locker = new object();
                lock (locker)
                {
                    t_strategy =
                        StrategyContext.LoadFromStream(data);
                }
                if (t_strategy == null) return;
                // For example, a strategy named "Spread" loaded into index 0 becomes "Spread #1".
                t_strategy.Name = string.Format("{0} #{1}",
                                                t_strategy.Name, index + 1);
                OptionChainGrid.PropertyGridCell.ApplyContextFlags(t_strategy, true, 289, 367);
                // The strategy stays suspended through setup and is released only near the end,
                // when suspended is false.
                t_strategy.Suspended = true;
                Resources.ctlWhatIfPlanner.CalculateStrategy(t_strategy,
                    ctlWhatIfPlanner.GetPreferredDate(t_strategy, 740, '\u02EE'),
                    default(StrategyCalculationMode), 673, 742);
                // Take over underlying data from the main strategy.
                if (t_strategy.Underlyings != null)
                {
                    // Each real Underlying takes its data from the main strategy's underlying with
                    // the same symbol identifier. When the copy returns false, its download is
                    // aborted, and it gets a new OptionChain built from the main underlying's
                    // chain, if there is one.
                    foreach (var t_primaryUnderlying in t_strategy.Underlyings)
                    {
                        // Validate for global synthetic underlying.
                        if (!(t_primaryUnderlying is Underlying))
                            continue;

                        // Find the matching underlying of the main strategy.
                        var t_secondaryUnderlying = strategy.FindUnderlying(t_primaryUnderlying.Symbol.Identifier);
                        if (t_secondaryUnderlying is Underlying == false)
                            continue;

                        if (ChainHelpers.CopyUnderlyingData(t_primaryUnderlying,
                                t_secondaryUnderlying, true, true, '\u0239', 588))
                            continue;

                        Resources.ctlChain.AbortUnderlyingDownload(t_primaryUnderlying, 418, 415);
                        if (ctlQuickComparison.GetOptionsChain(t_secondaryUnderlying, 975, '\u03E5') != null)
                            Resources.FrmMissingUnderlyingPrice.SetUnderlyingOptionChain(t_primaryUnderlying,
                                new OptionChain(ctlQuickComparison.GetOptionsChain(t_secondaryUnderlying, 832, '\u036A')),
                                779, '\u0367');
                    }
                }

                // Hedging orders are set to simulated placement.
                if (t_strategy.Settings != null)
                    Resources.ctlChain.SetHedgingPlaceMode(t_strategy.Settings, AutoOrdersPlaceMode.Simulated, 697, 739);

                // Workflow items are switched to simulated placement too, and null items are
                // skipped.
                if ((t_strategy.FindExtension(typeof(Workflow.WorkflowExtension)) as Workflow.WorkflowExtension) != null
                    && (t_strategy.FindExtension(typeof(Workflow.WorkflowExtension)) as Workflow.WorkflowExtension).Manager != null
                    && (t_strategy.FindExtension(typeof(Workflow.WorkflowExtension)) as Workflow.WorkflowExtension).Manager.Items != null)
                {
                    foreach (var item in (t_strategy.FindExtension(typeof(Workflow.WorkflowExtension)) as Workflow.WorkflowExtension).Manager.Items)
                    {
                        if (item.Value == null) continue;
                        item.Value.OrdersPlaceMode = AutoOrdersPlaceMode.Simulated;
                    }
                }

                // The handlers are attached before the strategy may be unsuspended, so its
                // calculations reach this control.
                t_strategy.OnFullCalculate += Str_OnFullCalculate;
                t_strategy.OnFastCalculate += Str_OnFastCalculate;

                t_strategy.DynamicRecalcInterval = false;
                if (!suspended)
                    t_strategy.Suspended = false;

                // The same locker as the load, so installing and loading through a shared locker
                // do not interleave.
                lock (locker)
                {
                    ChangeWorkingStrategy(index, t_strategy);
                }
            }
            catch (System.Exception exc)
            {
                // A failure before the final ChangeWorkingStrategy call leaves the slot unchanged.
                Logger.Iceberg.Error(exc);
            }
            finally
            {
                PopDebug();
            }
        }

        #endregion Business Logic
    }
}
