/*
 * Switches which strategy the comparison chain, legs, payoff and strategy grid show: the main
 * strategy (index -1) or one of four working slots (0 to 3). Calls that arrive off the GUI thread
 * are posted back to this window as messages. Under a lock, the connected options of the slot
 * being left are saved and those of the slot being entered are restored. Recalculation is
 * debounced through a timer that posts a message, then runs in parallel over the main strategy and
 * every non-null working strategy; chain downloads and a pending-order check work from the same
 * strategy set.
 */
namespace IxroLio.Chain.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using zalneBex;
    using galdaLio;
    using galdaLio.Strategies;
    using DataFeed;
    using DevComponents.DotNetBar.SuperGrid;
    using IxroLio.Chain.Forms;
    using IxroLio.Chain.Resources;
    using IxroLio.Payoff.Controls;
    using IxroLio.UI;


    public partial class ctlComparison : AbstractPartControl
    {
        #region Methods

        /// <summary>
        /// Index -1 selects the main strategy; any other value is clamped into 0..3. Each slot
        /// keeps its own connected options because they are stored before m_currentStrategyIndex
        /// changes and reapplied after.
        /// </summary>
        protected virtual void SetCurrentStrategyIndex(int value)
        {
            if (IsDisposed)
                return;

            // When this check on the control returns true, the switch is skipped and no state
            // changes.
            if (CtlSimpleChain.IsControlActive<Control>(this, 319, 293))
                return;

            object lExpandedExpiries = null;
            StrategyContext value1 = null;

            // Off the GUI thread, no control is touched here: the index goes as the first
            // parameter of WM_SET_STRATEGY_INDEX posted to HWND, and the method returns at once.
            if (IxroLio.Chain.Resources.ctlWhatIfPlanner.GetManagedThreadId<Thread>(Images.GetCurrentThread('ĥ', 330), 551, 550) != m_guiThreadID)
            {
                frmQuickComparison.PostMessage(HWND, WM_SET_STRATEGY_INDEX, FrmExtendedChain.ConvertToIntPtr(value, 818, 861), IntPtr.Zero, 649, 'ʄ');
                return;
            }
            
            // Tracks whether the lock was taken, so the finally block only exits the monitor it
            // actually entered.
            var lLocked = false;

            try
            {
                PushDebug(frmQuickComparison.DecodeString(null, 10, 8, 1264984674));
                if (m_locker != null)
                    ctlWhatIfPlanner.TryLockObjectRef<object>(m_locker, ref lLocked, 964, 999);

                // With a null m_locker, lLocked stays false, so the method logs and returns
                // without switching.
                if (!lLocked)
                {
                    IxroLio.Chain.Resources.Images.LogError<object, Logger>(ChainHelpers.GetDefaultLogger(54, 113), CtlSimpleChain.ReadResourceString(null, 2, 193702879), 155, 'ò');
                    return;
                }

                // The main strategy (-1) has no slot, so nothing is saved when leaving it.
                // Expanded expiries are captured so they can be reapplied after the chain's
                // strategy is replaced.
                if (m_currentStrategyIndex >= 0 && m_currentStrategyIndex < 4)
                {
                    object lConnectedOptions = chain.GetConnectedOptions();
                    // The as cast stores null when the result is not a List<OptionChainElement>,
                    // and the restore step later skips a null entry.
                    m_connectedOptions[m_currentStrategyIndex] = lConnectedOptions as List<OptionChainElement>;

                    lExpandedExpiries = chain.GetExpandedExpiries();
                }

                // The main strategy is shown read-only in palette colours, and the legs view is
                // cleared rather than given the main strategy.
                if (value == -1)
                {
                    m_currentStrategyIndex = -1;

                    if (strategy != null)
                    {
                        WhatIfSettings.SetStrategy<StrategyContext, AbstractPartControl>(legs, null, 951, 'ϓ');
                        chain.StrikeColors = ColorPalette;
                        chain.CanEdit = false;
                        WhatIfSettings.SetStrategy<StrategyContext, AbstractPartControl>(chain, strategy, 716, 'ʨ');
                    }

                    OptionChainGrid.OptionChainGridControl.RedrawControl<AbstractPartControl>(this, 'ɭ', 556);

                    if (m_detachedChain != null)
                    {
                        m_detachedChain.chain.StrikeColors = ColorPalette;
                        m_detachedChain.chain.CanEdit = false;
                        WhatIfSettings.SetStrategy<StrategyContext, AbstractPartControl>(m_detachedChain.chain, strategy, 113, '\u0015');
                    }

                    // Grid row 0 holds the main strategy, and the working slots follow it.
                    CtlSimpleChain.SetActiveGridRow<GridPanel, GridContainer>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(grdStrategies, 854, 788), ctlQuickComparison.GetGridRows<GridContainer>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(grdStrategies, 585, 523), 'Ϻ', 977)[0] as GridContainer, '̀', '̒');

                    GridRow lMainRow = ctlQuickComparison.GetGridRows<GridContainer>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(grdStrategies, 256, 322), 'Ǒ', 506)[0] as GridRow;
                    if (lMainRow != null)
                    {
                        frmQuickComparison.SetRowSelected<GridContainer>(lMainRow, true, '\u008C', 157);
                        ctlQuickComparison.SetContainerActive<GridContainer>(lMainRow, true, 991, 977);
                    }

                    ChainHelpers.SetCurrentStrategyIndex<ctlComparisonPayoff>(payoff, -1, 287, 372);
                }
                else
                {
                    // Clamping example: 7 becomes 3 and -5 becomes 0, so any value other than -1
                    // lands on a valid slot.
                    if (value < 0)
                        value = 0;

                    if (value >= 4)
                        value = 3;

                    m_currentStrategyIndex = value;

                    // Read after the new index is stored. When it is null, legs and the main chain
                    // keep their previous strategy, but a detached chain still receives null.
                    value1 = CurrentWorkingStrategy;

                    if (value1 != null)
                    {
                        WhatIfSettings.SetStrategy<StrategyContext, AbstractPartControl>(legs, value1, 975, 'Ϋ');
                        SetChainStrategy(chain, value1);
                    }

                    if (m_detachedChain != null)
                        SetChainStrategy(m_detachedChain.chain, value1);

                    // Only switching to a working slot sets the full-redraw flag.
                    m_fullRedrawRequired = true;

                    // Working slot n sits at grid row n + 1; for example, value 2 activates and
                    // selects row 3.
                    CtlSimpleChain.SetActiveGridRow<GridPanel, GridContainer>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(grdStrategies, 825, 891), ctlQuickComparison.GetGridRows<GridContainer>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(grdStrategies, 303, 365), 'Ĉ', 291)[value + 1] as GridContainer, 'ș', 'ȋ');

                    GridRow lRow = grdStrategies.PrimaryGrid.Rows[value + 1] as GridRow;
                    if (lRow != null)
                    {
                        lRow.IsSelected = true;
                        lRow.SetActive(true);
                    }

                    payoff.CurrentStrategyIndex = m_currentStrategyIndex;
                }

                // After a switch to -1 this range test fails, so no connected options are restored
                // for the main strategy.
                if (m_currentStrategyIndex >= 0 && m_currentStrategyIndex < 4)
                {
                    List<OptionChainElement> lConnectedOptions = m_connectedOptions[m_currentStrategyIndex];

                    if (lConnectedOptions != null)
                    {
                        chain.SetConnectedOptions(lConnectedOptions);

                        if (m_detachedChain != null)
                            m_detachedChain.chain.SetConnectedOptions(lConnectedOptions);
                    }
                }

                // The is check also rejects null, so expiries are reapplied only when a list was
                // captured earlier in this call.
                if (lExpandedExpiries is List<OptionChainTradingClassExpirySelection>)
                    chain.SetExpandedExpiries((List<OptionChainTradingClassExpirySelection>)lExpandedExpiries);
            }
            catch (Exception lException)
            {
                // Errors are logged, not rethrown; the finally block still releases the lock and
                // pops the debug entry.
                Logger.Iceberg.Error(lException);
            }
            finally
            {
                if (lLocked && m_locker != null)
                    System.Threading.Monitor.Exit(m_locker);
                PopDebug();
            }
        }

        /// <summary>
        /// Unlike the main-strategy display, a working strategy's chain is editable and uses the
        /// current strategy colours; a null chain is ignored.
        /// </summary>
        protected virtual void SetChainStrategy(ctlChain c, StrategyContext str)
        {
            if (c == null)
                return;
            
            c.StrikeColors = CurrentStrategyColors;
            c.CanEdit = true;
            
            WhatIfSettings.SetStrategy<StrategyContext, AbstractPartControl>(c, str, 419, 'Ǉ');
        }
        
        /// <summary>
        /// The field is copied to a local so a concurrent change cannot null it between the check
        /// and the call. For System.Threading.Timer, a period of -1 means the timer fires once
        /// after RECALCULATE_DELAY.
        /// </summary>
        protected virtual void StartRecalculateStrategies()
        {
            try
            {
                System.Threading.Timer lRecalculateTimer = m_recalculateTimer;
                
                if (lRecalculateTimer == null)
                    return;
                
                OptionChainGrid.OptionChainGridControl.ChangeTimer<System.Threading.Timer>(lRecalculateTimer, RECALCULATE_DELAY, -1, 'Ī', 377); // start it
            }
            catch (Exception lException)
            {
                ChainHelpers.GetDefaultLogger(568, 639).Error(lException);
            }
        }

        /// <summary>
        /// The timer is stopped first so it does not fire again. The recalculation itself is posted
        /// to the window as WM_RECALCULATE_STRATEGIES rather than run here.
        /// </summary>
        protected virtual void OnRecalculateStrategiesTimer(object status)
        {
            try
            {
                System.Threading.Timer lRecalculateTimer = m_recalculateTimer;

                if (lRecalculateTimer != null)
                    OptionChainGrid.OptionChainGridControl.ChangeTimer<System.Threading.Timer>(lRecalculateTimer, -1, -1, 'Ŭ', 319); // stop it

                frmQuickComparison.PostMessage(HWND, WM_RECALCULATE_STRATEGIES, IntPtr.Zero, IntPtr.Zero, 251, 'ö');
            }
            catch (Exception lException)
            {
                Logger.Iceberg.Error(lException);
            }
        }

        /// <summary>
        /// One RecalculationContext, with ExpiryDate set to AnalysisDate, is shared by all parallel
        /// iterations, so RecalculateStrategy gets concurrent calls on the same instance. Any
        /// failure inside Parallel.ForEach arrives as an AggregateException and is logged.
        /// </summary>
        protected virtual void RecalculateStrategies()
        {
            try
            {
                RecalculationContext lContext = new RecalculationContext();
                lContext.ExpiryDate = AnalysisDate;

                System.Threading.Tasks.Parallel.ForEach(GetStrategies(), lContext.RecalculateStrategy);
            }
            catch (Exception lException)
            {
                ChainHelpers.GetDefaultLogger(823, 880).Error(lException);
            }
        }
        
        /// <summary>
        /// The main strategy comes first, followed by the non-null working strategies in order;
        /// with neither present the list is empty.
        /// </summary>
        protected IList<StrategyContext> GetStrategies()
        {
            List<StrategyContext> lResult = new List<StrategyContext>();
            
            if (strategy != null)
                lResult.Add(strategy);
            
            if (m_workingStrategies != null)
                foreach (var s in m_workingStrategies)
                    if (s != null)
                        lResult.Add(s);

            return lResult;
        }

        /// <summary>
        /// Nothing happens unless a main strategy with a main underlying exists. GetMainUnderlying
        /// is called twice, and its second result is checked again before use.
        /// </summary>
        protected virtual void OnChainUpdateRequest(object sender, EventArgs e)
        {
            ChainDownloadContext lContext = new ChainDownloadContext();
            lContext.Owner = this;
            
            if (strategy == null)
                return;

            if (ctlQuickComparison.GetMainUnderlying<StrategyContext>(strategy, 427, 'Ɨ') == null)
                return;

            lContext.Underlying = ctlQuickComparison.GetMainUnderlying<StrategyContext>(strategy, 609, 'ɝ');

            if (lContext.Underlying == null)
                return;
            
            // When SymbolsMatch returns false for the underlying's symbol selection against null,
            // the chain is cleared and a calls-and-puts download starts. The download ends in
            // lContext.RefreshChainStrategies, which can reach Owner and Underlying through
            // lContext.
            if (!OptionChainGrid.WhatIfPlannerForm.SymbolsMatch<SymbolSelection, SymbolSelection>(frmQuickComparison.GetSymbolSelection<galdaLio.Security>(lContext.Underlying, 'ĝ', 325), null, 312, 282))
            {
                Action lCompletionHandler = lContext.RefreshChainStrategies;
                
                chain.ClearChain();
                
                lContext.Underlying.StartDownloadChain(OptionsChainDownloadFlags.Calls | OptionsChainDownloadFlags.Puts, lCompletionHandler);
            }
        }

        /// <summary>
        /// Returns true at the first non-null working strategy reporting basket trades. Otherwise,
        /// including when m_workingStrategies is null, it returns false, and PopDebug runs on both
        /// paths.
        /// </summary>
        protected virtual bool GetHasPendingOrders()
        {
            bool lResult = false;
            
            try
            {
                PushDebug(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286026, null, 2));
                
                if (m_workingStrategies != null)
                {
                    foreach (var s in m_workingStrategies)
                    {
                        if (s == null)
                            continue;

                        if (IxroLio.Chain.Resources.ctlComparison.ReadHasBasketTrades<galdaLio.Strategies.StrategyContext>(s, 809, '̚'))
                            return true;
                    }
                }

                lResult = false;
            }
            finally
            {
                PopDebug();
            }
            
            return lResult;
        }
        
        #endregion
    }
}
