/*
 * Forwards user commands from the strategy control to its child views: basket actions go to the
 * basket of strategyHost, comparison and what-if commands go to portfolioForm.ComparisonView and
 * whatIfControl, and workflow commands go to portfolioForm.WorkflowList. Nearly every method first
 * checks that its target exists and does nothing when it is null. Finalizing a comparison
 * selection sets redrawPending, switches portfolioForm.MainTabControl to SecondTab and then runs
 * the matching basket action. The volatility methods build a frmVolatilitySurface for the host's
 * underlying. Forms opened for editing report back through OnVolatilityEditComplete, which
 * refreshes the chain, what-if and volatility views on the GUI thread.
 */
using System;
using System.Windows.Forms;
using DataFeed;
using IxroLio.Chain.Controls;
using IxroLio.UI;
using galdaLio;
using galdaLio.Underlyings;
using beeTheoreticalsUI.Forms;
using StrategyPanels;

namespace IxroLio.Strategy.Controls
{
    public partial class ctlStrategy : AbstractPartControl
    {
        #region Utility methods

        /// <summary>
        /// The host is redrawn before the basket places the combo. The comparison view then gets
        /// its flags set and the what-if view is only flagged for reload. Each step is skipped on
        /// its own when its target is null.
        /// </summary>
        public void BasketRealMarketCombo()
        {
            if (strategyHost != null)
            {
                strategyHost.RedrawAll();
            }

            // The null-conditional skips the call both when the host is missing and when it has no
            // basket control.
            if (strategyHost?.BasketControl != null)
            {
                strategyHost.BasketControl.PlaceRealMarketCombo();
            }

            if (portfolioForm.ComparisonView != null)
            {
                IxroLio.Strategy.Resources.ctlGeneral.SetComparisonFlags(portfolioForm.ComparisonView, true, 269, 'ā');
            }

            if (whatIfControl != null)
            {
                whatIfControl.NeedReload = true;
            }
        }

        public void BasketFlatAll()
        {
            if (strategyHost?.BasketControl != null)
            {
                strategyHost.BasketControl.FlatAll();
            }
        }

        /// <summary>
        /// DataReady is raised whether or not a basket control existed, so subscribers are notified
        /// even when nothing was cancelled.
        /// </summary>
        public void BasketCancelAll()
        {
            if (strategyHost?.BasketControl != null)
            {
                strategyHost.BasketControl.CancelAll();
            }

            DataReady?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Limpa a seleção
        /// </summary>
        public void ComparisonClearSelected()
        {
            ctlComparison comparison = portfolioForm.ComparisonView;
            if (comparison == null)
                return;

            IxroLio.Strategy.Properties.Resources.ResetComparison(comparison, ';', 'ͯ');
        }

        /// <summary>
        /// Limpa a comparação
        /// </summary>
        public void ComparisonClearAll()
        {
            ctlComparison comparison = portfolioForm.ComparisonView;
            if (comparison == null)
                return;

            IxroLio.Strategy.Forms.Settings.frmStrategySettings.ResetStrategies(comparison, '̕', 796);
        }

        /// <summary>
        /// Both guards return silently, so a missing view or a false CanFinalizeComparison leaves
        /// the tabs and the basket untouched.
        /// </summary>
        public void ComparisonFinalizeSelectedPaperTrading()
        {
            if (portfolioForm.ComparisonView == null)
                return;

            if (!this.CanFinalizeComparison)
                return;

            // The cursor is changed only when the container found is a Form; other containers keep
            // their cursor.
            ContainerControl container = PriceFilterDialog.FindParentForm(this, 250, '¸');
            if (container is Form frm)
            {
                StrategyParametersForm.SetControlCursor(frm, SecuritySelectionForm.GetCursor(716, 'ʙ'), 235, 152);
            }

            // The finally block puts Cursors.Default back even when finalizing or
            // BasketPaperTrading throws, so the cursor set above cannot stay stuck.
            try
            {
                StrategySettingsForm.FinalizeSelection(portfolioForm.ComparisonView, 374, 362);

                // Marks that a redraw is owed after the selection changes; nothing in this method
                // clears it.
                redrawPending = true;

                if (strategyHost != null)
                {
                    FuturesOptionsWarningForm.RefreshPartControl(strategyHost.BasketControl, 'Π', 904);
                }

                // The tab is switched before BasketPaperTrading runs, so the basket action happens
                // with SecondTab showing.
                portfolioForm.MainTabControl.SelectedTab = portfolioForm.SecondTab;

                BasketPaperTrading();
            }
            finally
            {
                if (container is Form form)
                {
                    form.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Same sequence as the paper-trading variant, but with no cursor change or try/finally,
        /// and the tab is switched through PriceFilterDialog.SelectTab instead of assigning
        /// SelectedTab.
        /// </summary>
        public void ComparisonFinalizeSelectedRealMarket()
        {
            if (portfolioForm.ComparisonView == null)
                return;

            if (!this.CanFinalizeComparison)
                return;

            StrategySettingsForm.FinalizeSelection(portfolioForm.ComparisonView, 425, 437);

            redrawPending = true;

            PriceFilterDialog.SelectTab(portfolioForm.MainTabControl, portfolioForm.SecondTab, 'Ĵ', 'Ķ');

            if (strategyHost != null)
            {
                // FastRedraw runs before BasketRealMarket, so the basket is redrawn with the
                // finalized selection first.
                strategyHost.BasketControl.FastRedraw();
            }

            BasketRealMarket();
        }

        /// <summary>
        /// Mirrors the real-market variant but ends in BasketRealMarketCombo, which also redraws
        /// the host, sets comparison flags and flags the what-if reload.
        /// </summary>
        public void ComparisonFinalizeSelectedRealMarketCombo()
        {
            if (portfolioForm.ComparisonView == null)
                return;

            if (!this.CanFinalizeComparison)
                return;

            StrategySettingsForm.FinalizeSelection(portfolioForm.ComparisonView, 151, 139);

            redrawPending = true;

            PriceFilterDialog.SelectTab(portfolioForm.MainTabControl, portfolioForm.SecondTab, 'ǉ', 'ǋ');

            if (strategyHost != null)
            {
                strategyHost.BasketControl.FastRedraw();
            }

            BasketRealMarketCombo();
        }

        public void ComparisonChainDetach()
        {
            ctlComparison comparison = portfolioForm.ComparisonView;
            if (comparison == null)
                return;

            StrategySettingsPanel3.DetachExtendedChain(comparison, 356, 348);
        }

        public void ComparisonOpenQuickCompare()
        {
            if (portfolioForm.ComparisonView == null)
                return;

            IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.RunComparisonAction(portfolioForm.ComparisonView, 369, 321);
        }
        #endregion

        #region Comparison Events

        /// <summary>
        /// Routes a finalize request from the comparison view through
        /// ComparisonFinalizeSelectedRealMarket, so the same view and CanFinalizeComparison guards
        /// apply.
        /// </summary>
        protected void Comparison_OnFinalizeRealMarketRequest(object sender, EventArgs e)
        {
            ComparisonFinalizeSelectedRealMarket();
        }
        #endregion

        public void SetWhatIfSettlementMethod(WhatIfSettlementMethod method)
        {
            // whatIfControl is read once into a local; every what-if method below follows this
            // guard-then-call shape.
            ctlWhatIf whatIf = whatIfControl;
            if (whatIf == null)
                return;

            StrategySettingsPanel.ApplySettlementMethod(whatIf, method, 843, 889);
        }

        public void WhatIfClearSelected()
        {
            ctlWhatIf whatIf = whatIfControl;
            if (whatIf == null)
                return;

            // Uses the same helpers as the comparison methods, with the ctlComparison type
            // argument given explicitly for the what-if control.
            IxroLio.Strategy.Properties.Resources.ResetComparison<ctlComparison>(whatIf, 'Μ', '\u038D');
        }

        public void WhatIfClearAll()
        {
            ctlWhatIf whatIf = whatIfControl;
            if (whatIf == null)
                return;

            IxroLio.Strategy.Forms.Settings.frmStrategySettings.ResetStrategies<ctlComparison>(whatIf, 'Ȟ', 535);
        }

        public void WhatIfFinalize()
        {
            ctlWhatIf whatIf = whatIfControl;
            if (whatIf == null)
                return;

            StrategySettingsForm.FinalizeSelection<ctlComparison>(whatIf, 566, 554);
        }

        public void WhatIfChainDetach()
        {
            ctlWhatIf whatIf = whatIfControl;
            if (whatIf == null)
                return;

            StrategySettingsPanel3.DetachExtendedChain<ctlComparison>(whatIf, 390, 446);
        }

        /// <summary>
        /// Runs when a volatility surface form reports an edit; if either of the first two checks
        /// is true, the handler ends with no refresh.
        /// </summary>
        private void OnVolatilityEditComplete(object sender, EventArgs e)
        {
            if (PriceFilterDialog.IsControlUsable(this, 222, 208))
                return;

            if (FuturesOptionsWarningForm.IsControlReady(this, 646, 688))
                return;

            // Off the GUI thread recorded in m_guiThreadID, the handler sends a window message to
            // HWND and returns without touching any control, so the refresh below only runs on the
            // GUI thread.
            if (IxroLio.Strategy.Resources.ctlGeneral.GetCurrentThread(307, 380).ManagedThreadId != m_guiThreadID)
            {
                IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.SendWindowMessage(HWND, 1074u, IntPtr.Zero, IntPtr.Zero, 'Ƀ', 623);
                return;
            }

            if (strategyHost != null)
            {
                Security security = strategyHost.GetUnderlying();

                // The chain is reloaded only for an Underlying; for other Security types the
                // what-if and volatility refreshes still happen.
                if (security is Underlying)
                {
                    strategyHost.ChainControl?.SetChainData(security as Underlying, SecurityBasketControl.GetOptionChain(security as Underlying, 870, '̽'), true);
                }
            }

            // Whatif
            whatIfControl?.CopySurfacesFrom(strategy);

            // Volatility
            if (volatilityControl != null)
            {
                // Only flags a full redraw; this handler starts no repaint.
                volatilityControl.FullRedrawRequired = true;
            }
        }

        /// <summary>
        /// Open the volatility designer for user input
        /// </summary>
        public frmVolatilitySurface OpenVolatilityDesigner()
        {
            // Returns null without a message when there is no host or no strategy, so callers must
            // handle a null form.
            if (strategyHost == null)
            {
                return null;
            }

            if (strategy == null)
                return null;

            var underlying = strategyHost.GetUnderlying();

            // When the host's security is not an Underlying, the strategy is asked for one, and
            // the message is shown only when both sources fail.
            if (!(underlying is Underlying))
            {
                underlying = IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.GetStrategyUnderlying(strategy, '¸', 'Å');
            }

            if (!(underlying is Underlying))
            {
                IxroLio.Strategy.Properties.Resources.ShowTaskForm<string, IWin32Window, string>(IxroLio.Strategy.Resources.ctlStrategy.GetLocalizedText38(), IxroLio.Strategy.Resources.ctlStrategy.GetLocalizedText37(), false, null, 32, 'F');
                return null;
            }
            
            // Each call creates a new form, subscribes OnVolatilityEditComplete to it and shows it
            // modelessly with Show, returning it to the caller.
            frmVolatilitySurface frm = new frmVolatilitySurface(underlying);
            SecuritySelectionForm.SetStrategy(frm, strategy, 388, 'ƞ');
            frm.OnEditComplete += OnVolatilityEditComplete;
            frm.Show();
            return frm;
        }

        /// <summary>
        /// Unlike OpenVolatilityDesigner, this method has no strategy null check and no fallback to
        /// the strategy's underlying, so a non-Underlying host security shows the message at once.
        /// </summary>
        public void OpenVolatilityDesignerFromFile()
        {
            if (strategyHost == null)
            {
                return;
            }

            var underlying = strategyHost.GetUnderlying();

            if (!(underlying is Underlying))
            {
                IxroLio.Strategy.Properties.Resources.ShowTaskForm<string, IWin32Window, string>(IxroLio.Strategy.Resources.ctlStrategy.GetLocalizedText38(), IxroLio.Strategy.Resources.ctlStrategy.GetLocalizedText37(), false, null, 956, 'Ϛ');
                return;
            }

            var frm = new frmVolatilitySurface(underlying);
            // The strategy is attached, the handler subscribed and the form shown only when
            // OpenFromFile returns true.
            if (frm.OpenFromFile())
            {
                SecuritySelectionForm.SetStrategy(frm, strategy, 944, 'Ϊ');
                frm.OnEditComplete += OnVolatilityEditComplete;
                frm.Show();
            }
        }

        public void SaveVolatilitySurfacesToFile()
        {
            if (strategyHost == null)
            {
                return;
            }

            var underlying = strategyHost.GetUnderlying();

            if (!(underlying is Underlying))
            {
                IxroLio.Strategy.Properties.Resources.ShowTaskForm<string, IWin32Window, string>(IxroLio.Strategy.Resources.ctlStrategy.GetLocalizedText38(), IxroLio.Strategy.Resources.ctlStrategy.GetLocalizedText37(), false, null, 847, '̩');
                return;
            }

            // The form is only used to save the surfaces and is never shown.
            var frm = new frmVolatilitySurface(underlying);
            try
            {
                IxroLio.Strategy.Controls.Equity.ctlEquityChart.SaveSurfaceToFile(frm, 590, 617);
                StrategySettingsControl.CloseForm<Form>(frm, 'ʔ', 731);
            }
            finally
            {
                // frm was just constructed, so this check is true and the form is disposed whether
                // saving succeeds or throws.
                if (frm is frmVolatilitySurface)
                {
                    frm.Dispose();
                }
            }
        }

        #region Workflow methods

        /// <summary>
        /// Each workflow command is ignored when portfolioForm.WorkflowList is null.
        /// </summary>
        public void WorkflowNew()
        {
            if (portfolioForm.WorkflowList != null)
            {
                PriceFilterDialog.RunWorkflowCommand(portfolioForm.WorkflowList, 'ȗ', 'ɮ');
            }
        }

        public void WorkflowEdit()
        {
            if (portfolioForm.WorkflowList != null)
            {
                IxroLio.Strategy.Forms.Basket.frmLoadFromPortfolio.EditWorkflow(portfolioForm.WorkflowList, 239, '¸');
            }
        }

        public void WorkflowDelete()
        {
            if (portfolioForm.WorkflowList != null)
            {
                portfolioForm.WorkflowList.DeleteSelectedWorkflow();
            }
        }
        #endregion
    }
}
