/*
 * Loads a saved strategy file into one of four comparison slots and relays that strategy's
 * recalculation events to strategyChangedHandler. InitWorkingStrategy validates the path and slot,
 * loads the file under the caller's lock, then prepares the loaded strategy while it is suspended.
 * It names the strategy, calculates it, copies underlying data from the control's own strategy and
 * forces automatic order placement to Manual. It then subscribes Str_OnFullCalculate and
 * Str_OnFastCalculate and installs the strategy with ChangeWorkingStrategy under the same lock.
 */
using System;
using System.IO;
using System.Reflection;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.Chain.Forms;
using IxroLio.UI;
using OptionChainGrid;

namespace IxroLio.Chain.Controls
{
    public partial class ctlComparison : AbstractPartControl
    {
        /// <summary>
        /// Relays a fast recalculation of a loaded comparison strategy to
        /// strategyChangedHandler; nothing is raised once the control is disposed or when no
        /// handler is attached.
        /// </summary>
        protected void Str_OnFastCalculate(object sender, EventArgs e)
        {
            try
            {
                PushDebug(MethodInfo.GetCurrentMethod().Name);
                #region Runtime checks
                if (m_disposed.Value)
                {
                    return;
                }
                // The delegate is copied to a local first, so a handler removed on another thread
                // between the null check and the call cannot cause a null invocation.
                EventHandler handler = strategyChangedHandler;
                if (handler == null)
                {
                    return;
                }
                #endregion
                handler(sender, e);
            }
            finally
            {
                PopDebug();
            }
        }
        /// <summary>
        /// Same relay as Str_OnFastCalculate for a full recalculation, with its own debug label; it
        /// stops early when the control is disposed or no handler is attached.
        /// </summary>
        protected void Str_OnFullCalculate(object sender, EventArgs e)
        {
            try
            {
                PushDebug("Control.Comparison.StrategyFullCalc");
                #region Runtime checks
                if (m_disposed.Value)
                {
                    return;
                }
                EventHandler handler = strategyChangedHandler;
                if (handler == null)
                {
                    return;
                }
                #endregion
                handler(sender, e);
            }
            finally
            {
                PopDebug();
            }
        }
        protected virtual void InitWorkingStrategy(string fileName, int index, bool suspended, object locker)
        {
            try
            {
                // "Control." is eight characters long, so Substring(8) leaves "Comparison", giving
                // the label "Comparison.InitWorkingStrategy".
                PushDebug(string.Format("{0}.{1}", "Control.Comparison".Substring(8), "InitWorkingStrategy"));
                #region Runtime checks
                if (string.IsNullOrEmpty(fileName))
                {
                    return;
                }
                if (!File.Exists(fileName))
                {
                    return;
                }
                // Only slots 0 through 3 are accepted; any other index returns silently without
                // loading the file.
                if (index < 0)
                {
                    return;
                }
                if (index > 3)
                {
                    return;
                }
                #endregion
                object syncRoot = null;
                object strategy = null;
                #region Runtime checks
                // Without a caller-supplied locker, a fresh object is used so both lock blocks
                // below still have a target.
                if (locker == null)
                {
                    locker = new object();
                }
                #endregion
                lock (syncRoot = locker)
                {
                    strategy = ctlWhatIfPlanner.LoadStrategyFromFile(fileName, '/', '"');
                }
                #region Runtime checks
                // A load that does not yield a StrategyContext rethrows the last recorded
                // exception, if there is one. The catch block below only logs it, so no error
                // reaches the caller.
                if ((strategy as StrategyContext) == null)
                {
                    object error = IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadLastException(229, 228);
                    if (error is Exception)
                    {
                        throw (Exception)error;
                    }
                    return;
                }
                #endregion
                // The display name is the context name followed by the one-based slot number; for
                // example, index 2 gets the suffix "3".
                FrmExtendedChain.SetStrategyName((strategy as StrategyContext), string.Format("{0}{1}", CtlSimpleChain.GetContextName((strategy as StrategyContext), 549, 592), (index + 1)), 'ϕ', 'Ϯ');
                PropertyGridCell.ApplyContextFlags((strategy as StrategyContext), true, 553, 615);
                ((StrategyContext)strategy).Suspended = true;
                // Suspended was set just above and stays true through the setup steps below; it is
                // cleared only at the end, when the caller passed suspended as false.
                IxroLio.Chain.Resources.ctlWhatIfPlanner.CalculateStrategy((StrategyContext)strategy, ctlWhatIfPlanner.GetPreferredDate((StrategyContext)strategy, 564, 'Ⱦ'), default(StrategyCalculationMode), 247, 176);
                if (((StrategyContext)strategy).Underlyings != null)
                {
                    foreach (Underlying underlying in (strategy as StrategyContext).Underlyings)
                    {
                        if (underlying == null)
                        {
                            continue;
                        }
                        // The lookup runs against this.strategy, the control's own strategy field,
                        // not the freshly loaded local strategy.
                        Security found = IxroLio.Chain.Resources.ctlWhatIfPlanner.FindUnderlyingBySymbol(this.strategy, FrmExtendedChain.GetSymbolIdentifier(underlying.Symbol, 441, 'ǵ'), 845, 779);
                        if (!(found is Underlying))
                        {
                            continue;
                        }
                        // When the data copy succeeds, a pending download for the loaded
                        // underlying is aborted. Otherwise the loaded underlying gets a new
                        // OptionChain built from the matched underlying's chain, when that chain
                        // exists.
                        if (ChainHelpers.CopyUnderlyingData(underlying, found as Underlying, true, true, 'Κ', 1007))
                        {
                            IxroLio.Chain.Resources.ctlChain.AbortUnderlyingDownload(underlying, 798, 803);
                        }
                        else if (ctlQuickComparison.GetOptionsChain(found as Underlying, 424, 'Ƃ') != null)
                        {
                            IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.SetUnderlyingOptionChain(underlying, new OptionChain(ctlQuickComparison.GetOptionsChain((Underlying)found, 106, '@')), 195, '¯');
                        }
                    }
                }
                // Hedging in the loaded strategy is set to Manual placement, so the loaded copy
                // does not place orders automatically.
                if (ChainHelpers.GetStrategySettings((strategy as StrategyContext), '\u0092', 252) != null)
                {
                    IxroLio.Chain.Resources.ctlChain.SetHedgingPlaceMode(ChainHelpers.GetStrategySettings((StrategyContext)strategy, 'χ', 937), AutoOrdersPlaceMode.Manual, 401, 459);
                }
                Workflow.WorkflowExtension workflow = FrmExtendedChain.FindStrategyExtension((strategy as StrategyContext), typeof(Workflow.WorkflowExtension), 71, 9) as Workflow.WorkflowExtension;
                // Every non-null workflow item is also switched to Manual order placement; null
                // entries are skipped.
                if (workflow != null && workflow.Manager != null && workflow.Manager.Items != null)
                {
                    foreach (var item in workflow.Manager.Items)
                    {
                        if (item.Value == null)
                        {
                            continue;
                        }
                        item.Value.OrdersPlaceMode = AutoOrdersPlaceMode.Manual;
                    }
                }
                if (((StrategyContext)strategy).Settings != null)
                {
                    (strategy as StrategyContext).Settings.STRATEGY_SEARCH = true;
                }
                (strategy as StrategyContext).OnFullCalculate += Str_OnFullCalculate;
                (strategy as StrategyContext).OnFastCalculate += Str_OnFastCalculate;
                // Event handlers are attached before unsuspending, so recalculations that follow
                // are relayed to strategyChangedHandler.
                if (!suspended)
                {
                    ((StrategyContext)strategy).Suspended = false;
                }
                lock (syncRoot = locker)
                {
                    // The slot is replaced under the same lock used for loading, so callers
                    // sharing a locker serialize both steps.
                    ChangeWorkingStrategy(index, (strategy as StrategyContext));
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the rethrown load error, ends here. It is logged, and
                // the slot is left unchanged whenever the failure comes before
                // ChangeWorkingStrategy.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                PopDebug();
            }
        }
    }
}
