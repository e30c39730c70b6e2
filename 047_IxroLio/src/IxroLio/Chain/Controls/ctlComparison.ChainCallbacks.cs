/*
 * Event and redraw handlers for a comparison control that works on one of four working strategies,
 * chosen by m_currentStrategyIndex from m_workingStrategies. Chain notifications (leg colour
 * changes, added options, finalize requests) are applied to that current strategy, and the
 * finalize request can be passed on to strategyChangedHandler subscribers. The redraw paths
 * refresh the legs, chain, strategies grid and payoff views under m_locker, taken with a 1 ms
 * wait, and INT_FullRedraw sets m_fullRedrawRequired whenever it has to skip. Each handler pairs
 * PushDebug with PopDebug in a finally block, so every early return still pops its entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using beeUI;

using calneVo;

using zalneBex;

using beeSettings;

using DataFeed;

using galdaLio;

using IxroLio.Chain.Forms;
using IxroLio.UI;

using galdaLio.Strategies;
using galdaLio.Options;
using galdaLio.Underlyings;
using galdaLio.Trades;

using OptionChainGrid;

namespace IxroLio.Chain.Controls
{
    public partial class ctlComparison : AbstractPartControl
    {
        #region Event functions

        private void GetUnderlyingStatus(object sender, ref bool isDownloading, ref string status, ref string statusTitle)
        {
            // statusTitle is not reset here, so on any early return below it keeps whatever value
            // the caller passed in.
            isDownloading = false;
            status = string.Empty;

            // The current strategy is picked only when the index is 0 to 3 and at least four
            // strategies exist. For example, index 2 with four strategies gives the third one,
            // while index 4, or a list of three, gives null and the method returns with defaults.
            StrategyContext strategy = m_currentStrategyIndex >= 0 && m_currentStrategyIndex < 4 && m_workingStrategies != null && m_workingStrategies.Count >= 4 ? m_workingStrategies[m_currentStrategyIndex] : null;

            if (strategy == null)
                return;

            if (ctlQuickComparison.GetMainUnderlying(strategy) == null)
                return;

            Security underlying = ctlQuickComparison.GetMainUnderlying(strategy);

            // The status fields are filled only for an Underlying whose symbol selection is not
            // null; any other Security leaves the cleared values in place.
            if (underlying is Underlying && frmQuickComparison.GetSymbolSelection(underlying) != null)
            {
                isDownloading = IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadDownloadingFlag(underlying as Underlying);
                status = ((Underlying)underlying).OptionsChainDownloadStatus?.Message;
                statusTitle = ((Underlying)underlying).OptionsChainDownloadStatus?.Title;
            }
        }

        /// <summary>
        /// Notify of changing displayable strategy columns.
        /// </summary>
        protected void OnStrategyPropertiesColumnsChanged(object sender, EventArgs e)
        {
            try
            {
                PushDebug(DebugType.UserInputLeave.ToString());

                // Events raised by this control itself are ignored, so it does not redo its own
                // column change.
                if (sender == this)
                    return;

                // Display columns in strategies grid
                this.DisplayStrategyColumns();

                ctlQuickComparison.SuspendAndInvalidate(this.grdStrategies);
                frmQuickComparison.RefreshGridLayout(this.grdStrategies);
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// Notify of option leg color changes.
        /// </summary>
        protected void Chain_OnLegColorChanged(Option option)
        {
            try
            {
                PushDebug(DebugType.ChainBasicInfoEvent.ToString());

                if (option == null)
                    return;

                if (option.Underlying == null)
                    return;

                // Skip this if we are symbol mode
                if (frmQuickComparison.GetSymbolSelection(option.Underlying as Security) == null || this.CurrentWorkingStrategy == null)
                    return;

                // The symbol identifier and trading class are used together with series, strike
                // and expiry to find the same contract in the current working strategy.
                string symbol = FrmExtendedChain.GetSymbolIdentifier(frmQuickComparison.GetSymbolSelection(option.Underlying as Security));

                // Find corresponding option in comparison window
                Security optionComparison = this.CurrentWorkingStrategy.FindOption(symbol, frmQuickComparison.GetSymbolSelection(option)?.TradingClass, option.Series, option.Strike, option.ExpiryDate);

                if (optionComparison == null)
                    return;

                // Only the colour is copied, and only when a matching option exists in the current
                // strategy.
                optionComparison.LegColor = option.LegColor;
            }
            finally
            {
                PopDebug();
            }
        }

        #endregion

        #region PNL functions
        /// <summary>
        /// Notify of a request to finalize real market trades.
        /// </summary>
        protected void Chain_OnFinalizeRealMarketRequest(object sender, EventArgs e)
        {
            try
            {
                PushDebug(DebugType.UserInputLeave.ToString());
                // With no non-finalized trades, the user only gets an information message and no
                // confirmation is asked.
                if (!HasNonFinalizedTrades())
                {
                    frmQuickComparison.ShowMessage<string, IWin32Window, string>(IxroLio.Chain.Resources.ctlComparison.GetTooltipText(), IxroLio.Chain.Resources.ctlComparison.GetPlaceholderText(), false, null);
                    return;
                }

                // The handler goes on only when the task dialog returns 100. Any other result
                // cancels the request.
                if (IxroLio.Chain.Resources.ctlWhatIfPlanner.ShowTaskMessage<string, IWin32Window, string, string, string, string>(IxroLio.Chain.Resources.ctlComparison.GetButtonText(), IxroLio.Chain.Resources.ctlComparison.GetMessageText(), new string[] { IxroLio.Chain.Resources.ctlComparison.GetMenuText(), IxroLio.Chain.Resources.ctlComparison.GetTitleText() }, null, CtlSimpleChain.Message_FinalizeChainRealMarketRequestHelp, CtlSimpleChain.Message_FinalizeChainRealMarketRequestIfYouSelectContinueIHelp, false, CtlSimpleChain.Message_FinalizeChainRealMarketRequestDynamicHelp) != 100)
                    return;

                // Copying the delegate to a local means the null check and the call use the same
                // handler list, even if a subscriber detaches in between.
                EventHandler escalateFinalize = strategyChangedHandler;

                if (escalateFinalize != null)
                    escalateFinalize(this, EventArgs.Empty);
            }
            finally
            {
                PopDebug();
            }
        }

        private bool HasNonFinalizedTrades()
        {
            try
            {
                PushDebug(IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215177176, 1));

                // Same index guard as in GetUnderlyingStatus: an index outside 0 to 3, or fewer
                // than four strategies, counts as having no trades.
                if (this.m_currentStrategyIndex >= 0 && this.m_currentStrategyIndex < 4 && this.m_workingStrategies != null && this.m_workingStrategies.Count >= 4)
                {
                    var allTrades = this.m_workingStrategies[this.m_currentStrategyIndex].GetAllNonFinalizedTrades(false);
                    // A null list and an empty list both count as no trades.
                    if (allTrades != null && allTrades.Count >= 1)
                    {
                        return true;
                    }
                }

                return false;
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// Notification that some content need to redraw.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            bool bLocked = false;

            try
            {
                PushDebug(DebugType.Full.ToString());

                // While the wait panel is shown, or there is no current strategy, the full redraw
                // is not done and m_fullRedrawRequired is set instead.
                if (pnlWait.Visible)
                {
                    m_fullRedrawRequired = true;
                    return;
                }

                if (CurrentWorkingStrategy == null)
                {
                    m_fullRedrawRequired = true;
                    return;
                }

                if (m_locker != null)
                {
                    // TryEnter waits at most 1 millisecond. If another thread holds m_locker, the
                    // redraw is skipped and flagged rather than blocking the UI thread.
                    System.Threading.Monitor.TryEnter(m_locker, 1, ref bLocked);

                    if (!bLocked)
                    {
                        m_fullRedrawRequired = true;
                        return;
                    }
                }

                try
                {
                    OptionChainGridControl.RedrawControl(this.legs);

                    OptionChainGridControl.RedrawControl(this.chain);

                    // Strategy columns are set before the grid is redrawn, so the redraw uses the
                    // current column set. The fast redraw in INT_Redraw skips this step.
                    SetStrategiesColumns();
                    RedrawStrategiesGrid();

                    // Redraw payoff graph
                    OptionChainGridControl.RedrawControl(this.payoff);

                    // Set autosize
                    INT_AutoSize();

                    if (comparisonForm != null)
                        comparisonForm.FullRedraw();
                }
                catch (Exception ex)
                {
                    // Errors during drawing are logged and swallowed, so one failing view does not
                    // stop the caller. The lock is still released in the finally below.
                    ChainHelpers.GetDefaultLogger().Error(ex);
                }
                finally
                {
                    // Exit is called only when TryEnter actually took the lock; calling Exit
                    // without owning it would throw SynchronizationLockException.
                    if (m_locker != null && bLocked)
                        System.Threading.Monitor.Exit(m_locker);
                }
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// Redraw all UI content.
        /// </summary>
        protected override void INT_Redraw()
        {
            bool bLocked = false;

            try
            {
                PushDebug(DebugType.ReadLimitedForeground.ToString());

                // Unlike INT_FullRedraw, the skipped cases here do not set m_fullRedrawRequired,
                // so a redraw skipped here is not flagged for later.
                if (pnlWait.Visible)
                    return;

                if (CurrentWorkingStrategy == null)
                    return;

                if (m_locker != null)
                {
                    System.Threading.Monitor.TryEnter(m_locker, 1, ref bLocked);

                    if (!bLocked)
                        return;
                }

                try
                {
                    OptionChainGridControl.RedrawControl(this.legs);
                    OptionChainGridControl.RedrawControl(this.chain);
                    RedrawStrategiesGrid();
                    OptionChainGridControl.RedrawControl(this.payoff);

                    // The attached comparison form gets the fast redraw here, and the full redraw
                    // in INT_FullRedraw.
                    if (comparisonForm != null)
                        comparisonForm.FastRedraw();
                }
                catch (System.Exception ex)
                {
                    ChainHelpers.GetDefaultLogger().Error(ex);
                } finally
                {
                    if (m_locker != null && bLocked)
                        System.Threading.Monitor.Exit(m_locker);
                }
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// Sets suggested size for controls on this UI.
        /// </summary>
        protected override void INT_AutoSize()
        {
            try
            {
                PushDebug(DebugType.ControlResize.ToString());
                ctlQuickComparison.SuspendAndInvalidate(this);

                Size clientSize = this.ClientSize;
                // The header takes 55% of the client height, rounded. For example, a
                // 400-pixel-high client gives a 220-pixel header.
                int headerHeight = (int)Math.Round(clientSize.Height * 0.55D);

                this.chainResources.HeaderPanel.Height = headerHeight;

                clientSize = this.ClientSize;
                // The payoff panel gets half the value returned by GetSizeExtent, so an extent of
                // 600 gives 300. ClientSize is read again after the header change and passed by
                // reference.
                int payoffSize = (int)Math.Round(frmQuickComparison.GetSizeExtent(ref clientSize) * 0.5D);

                ChainHelpers.SetControlLayout(this.pnlPayoff, payoffSize);

                // The footer is the strategies grid's ideal height plus 2 pixels.
                this.chainResources.FooterPanel.Height = GrdStrategiesGetIdealHeight() + 2;

                ResumeLayout();
                // Column auto-sizing is skipped while the wait panel is visible.
                if (!this.pnlWait.Visible)
                {
                    // Fill controls
                    GridStyle.AutoSizeColumns(this.grdStrategies.PrimaryGrid, this.Font);
                    this.legs.AutoSizeRequired = true;
                }
            }
            finally
            {
                PopDebug();
            }
        }

        #endregion

        #region Chain event functions
        /// <summary>
        /// Notification of adding an option to strategy.
        /// </summary>
        protected virtual Option Chain_OnAddOption(Underlying underlying, string tradingClass, DataFeed.OptionSeries type, double strike, DateTime expiry)
        {
            try
            {
                PushDebug(DebugType.ReadLimitedBackground.ToString());

                // Once the control is disposed, no option is added and null is returned.
                if (this.m_disposed.Value == true)
                    return null;

                if (underlying == null)
                    return null;

                // Do not add option in symbol mode
                if (frmQuickComparison.GetSymbolSelection(underlying) == null)
                    return null;

                // If the current working strategy is missing or is not a StrategyContext, null is
                // returned and nothing is added.
                object strategy = this.CurrentWorkingStrategy;

                if (!(strategy is StrategyContext))
                {
                    return null;
                }

                // An existing matching option is looked up first and returned as it is, so a
                // repeated request does not add a duplicate leg and does not set ImmediateRecalc.
                object result = ((StrategyContext)strategy).FindOption(FrmExtendedChain.GetSymbolIdentifier(frmQuickComparison.GetSymbolSelection(underlying)), tradingClass, type, strike, expiry);

                if (result != null)
                    return (result as Option);

                result = ((StrategyContext)strategy).AddOption(FrmExtendedChain.GetSymbolIdentifier(frmQuickComparison.GetSymbolSelection(underlying)), tradingClass, type, strike, expiry, true, false);

                // ImmediateRecalc is set only when AddOption returns an Option. Any other result
                // gives null.
                if (result is Option)
                {
                    ((StrategyContext)strategy).ImmediateRecalc = true;
                    return (result as Option);
                }

                return null;
            }
            catch (System.Exception ex)
            {
                // Any exception is logged through the Iceberg logger and turned into a null
                // result, so callers must treat null both as "not added" and as "failed".
                zalneBex.Logger.Iceberg.Error(ex);
                return null;
            }
            finally
            {
                PopDebug();
            }
        }
        #endregion
    }
}
