/*
 * Forwards chain, payoff chart, trigger-level and basket commands from this control to whichever
 * child views currently exist. Most view commands check which tab of portfolioForm.MainTabControl
 * is selected and pass the command only to the matching view, skipping any view that is null.
 * ChainSuspend and ChainResume share the chainSuspended flag, so a resume undoes a suspend's
 * collapse only if that suspend actually set the flag. The trigger-levels window is created once,
 * kept in triggerLevelsForm, and reused on later opens.
 */
using System;
using beeUI;
using IxroLio.Strategy.Resources.Forms;
using IxroLio.UI;
using IxroLio.Volatility.Forms;

namespace IxroLio.Strategy.Controls
{
    public partial class ctlStrategy : AbstractPartControl
    {
        #region View

        /// <summary>
        /// Each branch pairs one tab with one view, so the command reaches a view only when that
        /// view's tab is selected and the view exists.
        /// </summary>
        public void ChainCustomStrikesFilter()
        {
            if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.SecondTab && strategyHost != null)
                strategyHost.ReapplyAdditionalPayoff();

            if (portfolioForm.MainTabControl.SelectedTab == chainTab && portfolioForm.ComparisonView != null)
                FrmFutureOptionWarning.RunComparisonAction(portfolioForm.ComparisonView, 351, 314);

            if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.ExtraTab && whatIfControl != null)
                whatIfControl.CustomStrikesFilter();
        }

        /// <summary>
        /// Uses the same tab-to-view routing as ChainCustomStrikesFilter, but calls the
        /// default-filter action on each view instead.
        /// </summary>
        public void ChainSetDefaultFilters()
        {
            if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.SecondTab && strategyHost != null)
                strategyHost.RefreshChainView3();

            if (portfolioForm.MainTabControl.SelectedTab == chainTab && portfolioForm.ComparisonView != null)
                IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.RunComparisonAction(portfolioForm.ComparisonView, 462, 480);

            if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.ExtraTab && whatIfControl != null)
                whatIfControl.SetDefaultFilters();
        }

        public void ReloadChainIfEmpty()
        {
            // Reads the field into a local once, so the null check and the call use the same
            // reference.
            var host = strategyHost;
            if (host != null)
                host.ApplyChainLayout();
        }

        /// <summary>
        /// If strategyHost is null, nothing is called and notifyCompletion is never invoked, so
        /// callers must not rely on the callback always running.
        /// </summary>
        public void ChainUpdate(Action notifyCompletion = null) => strategyHost?.SecurityLookup(notifyCompletion);

        public void ChainSuspend()
        {
            // Only when the AutoStop setting is on does suspending record the flag and collapse
            // expiries. With it off, only the gamma scalping view is told.
            if (beeSettings.Iceberg.Chain.AutoStop)
            {
                // Set before collapsing, so ChainResume knows there is collapsed state to restore.
                chainSuspended = true;
                strategyHost?.CollapseExpiries();
                var gammaScalping = gammaScalpingView;
                if (gammaScalping != null)
                    StrategyPanels.BasketStrategyControl.ToggleChainSuspend(gammaScalping, 654, 675);
            }
            else
            {
                var gammaScalping = gammaScalpingView;
                if (gammaScalping != null)
                    StrategyPanels.BasketStrategyControl.ToggleChainSuspend(gammaScalping, 654, 675);
            }
        }

        /// <summary>
        /// Restoring via ApplyCurrencySettings happens only if ChainSuspend set the flag, and
        /// clearing it first keeps a second resume from applying it again.
        /// </summary>
        public void ChainResume()
        {
            if (chainSuspended)
            {
                chainSuspended = false;
                strategyHost?.ApplyCurrencySettings();
            }

            // Runs whether or not the chain was suspended, so the gamma scalping view is notified
            // on every resume.
            var gammaScalping = gammaScalpingView;
            if (gammaScalping != null)
                StrategyPanels.BasketStrategyControl.ToggleChainSuspend(gammaScalping, 892, 850);
        }

        /// <summary>
        /// No tab check here: the template is applied to every view that currently exists.
        /// </summary>
        public void ApplyPayoffTemplate()
        {
            if (strategyHost != null)
                strategyHost.ApplyChartsSettings();

            if (portfolioForm.PayoffView != null)
                portfolioForm.PayoffView.ApplyPayoffTemplate();

            if (portfolioForm.HedgingView != null)
                frmEnterWhatIfVolatilityMessage.RunHedgingAction(portfolioForm.HedgingView, 910, '\u03FC');
        }

        /// <summary>
        /// Unlike the save and print commands, resetting is not limited to the selected tab; every
        /// existing view is reset.
        /// </summary>
        public void ResetPayoffZoomPan()
        {
            // The implied-volatility view takes precedence. When it is current, only its own reset
            // runs and the other views are left untouched.
            if (volatilityControl != null && CurrentView == StrategyView.VolatilityImpliedStandard)
            {
                VolatilityImpliedStandardResetZoomPan();
                return;
            }

            if (strategyHost != null)
                strategyHost.ApplyStrategyCharts();

            if (portfolioForm.PayoffView != null)
                portfolioForm.PayoffView.ResetPayoffZoomPan();

            if (portfolioForm.HedgingView != null)
                StrategyPanels.StrategySettingsPanel.ResetZoom(portfolioForm.HedgingView, 442, '\u01CC');

            if (portfolioForm.ComparisonView != null)
                FrmFutureOptionWarning.RunComparisonAction(portfolioForm.ComparisonView, 330, 300);

            if (whatIfControl != null)
                FrmFutureOptionWarning.RunComparisonAction(whatIfControl, 118, 16);

            if (gammaScalpingView != null)
                gammaScalpingView.ResetPayoffZoomPan();
        }

        /// <summary>
        /// Saves only the chart on the selected tab, apart from the implied-volatility case, which
        /// is handled first and returns early.
        /// </summary>
        public void PayoffSaveAsImage()
        {
            if (volatilityControl != null && CurrentView == StrategyView.VolatilityImpliedStandard)
            {
                VolatilityImpliedStandardSaveAsImage();
                return;
            }

            if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.SecondTab && strategyHost != null)
                IxroLio.Strategy.Resources.ctlStrategy.ResetCompoundChartView(strategyHost.ChartsPanel, 303, 300);

            if (portfolioForm.MainTabControl.SelectedTab == chainTab && portfolioForm.ComparisonView != null)
                FrmFutureOptionWarning.RunComparisonAction(portfolioForm.ComparisonView, 29, 122);

            if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.ExtraTab && whatIfControl != null)
                FrmFutureOptionWarning.RunComparisonAction(whatIfControl, 1021, 922);

            // The evaluator and summary tabs join the routing here; the chain filter commands do
            // not cover them.
            if (portfolioForm.MainTabControl.SelectedTab == evaluatorTab && portfolioForm.HedgingView != null)
                frmEnterWhatIfVolatilityMessage.RunHedgingAction(portfolioForm.HedgingView, 37, 'V');

            if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.ThirdTab && portfolioForm.PayoffView != null)
                portfolioForm.PayoffView.compound.SaveAsImage();

            if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.SummaryTab && gammaScalpingView != null)
                gammaScalpingView.PayoffSaveAsImage();
        }

        /// <summary>
        /// Follows the same tab routing as PayoffSaveAsImage, but has no summary-tab branch, so the
        /// gamma scalping view is never printed from here.
        /// </summary>
        public void PayoffPrint()
        {
            if (volatilityControl != null && CurrentView == StrategyView.VolatilityImpliedStandard)
            {
                VolatilityImpliedStandardPrintChart();
                return;
            }

            if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.SecondTab && strategyHost != null)
                frmStrategySettings.ApplyAndPrintChart(strategyHost.ChartsPanel, 404, 423);

            if (portfolioForm.MainTabControl.SelectedTab == chainTab && portfolioForm.ComparisonView != null)
                IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.RunComparisonAction(portfolioForm.ComparisonView, 12, 35);

            if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.ExtraTab && whatIfControl != null)
                IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.RunComparisonAction(whatIfControl, 493, 450);

            if (portfolioForm.MainTabControl.SelectedTab == evaluatorTab && portfolioForm.HedgingView != null)
                frmEnterWhatIfVolatilityMessage.RunHedgingAction(portfolioForm.HedgingView, 520, '\u027C');

            if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.ThirdTab && portfolioForm.PayoffView != null)
                portfolioForm.PayoffView.compound.PrintChart();
        }

        #endregion

        #region Trigger Levels

        /// <summary>
        /// The form is built and its FormClosing handler attached only on the first open. Later
        /// opens reuse the same instance instead of creating another.
        /// </summary>
        public void OpenTriggerLevelsWindow()
        {
            if (triggerLevelsForm == null)
            {
                triggerLevelsForm = new FrmTriggerLevels(strategy);
                StrategyPanels.StrategySettingsForm.ShowAndFocus(triggerLevelsForm, 452, 476);
                // The handler is attached only in the creation branch, so it is subscribed once
                // per form instance.
                triggerLevelsForm.FormClosing += OnTriggerLevelsClosing;
            }
            else
            {
                StrategyPanels.StrategySettingsForm.ShowAndFocus(triggerLevelsForm, 257, 280);
                StrategyPanels.StrategySettingsForm.ShowAndFocus(triggerLevelsForm, 768, 792);
            }
        }

        /// <summary>
        /// Does nothing if the window was never opened. The field itself is not cleared here.
        /// </summary>
        public void CloseTriggerLevelsWindow()
        {
            var form = triggerLevelsForm;
            if (form == null) return;
            StrategyPanels.SecurityBasketControl.CloseForm(form, 446, 496);
        }

        #endregion

        #region Basket trading

        /// <summary>
        /// Method to paper trade a basket of strategies
        /// </summary>
        public void BasketPaperTrading()
        {
            // Starts as false so that, with no strategyHost, no error dialog is shown.
            bool hasErrors = false;
            if (strategyHost != null)
                strategyHost.BasketControl.PlacePaperTradingAll(out hasErrors);

            // The comparison and what-if views are flagged even when strategyHost is null and no
            // trades were placed.
            if (portfolioForm.ComparisonView != null)
                IxroLio.Strategy.Resources.ctlGeneral.SetComparisonFlags(portfolioForm.ComparisonView, true, 687, '\u02A3');

            if (whatIfControl != null)
                IxroLio.Strategy.Resources.ctlGeneral.SetComparisonFlags(whatIfControl, true, 271, '\u0103');

            // DataReady is raised before any error dialog, so listeners are notified even when
            // some paper trades failed.
            DataReady?.Invoke(this, EventArgs.Empty);

            // hasErrors is set only by PlacePaperTradingAll through its out parameter.
            if (hasErrors)
                beeDialogs.ShowTaskError(IxroLio.Strategy.Resources.ctlStrategy.GetLocalizedText20(), IxroLio.Strategy.Resources.ctlStrategy.GetLocalizedText19(), true, null);
        }

        #endregion Basket trading

        /// <summary>
        /// Redraws before placing real-market orders, and both steps need strategyHost.
        /// </summary>
        public void BasketRealMarket()
        {
            if (strategyHost != null)
            {
                strategyHost.RedrawAll();
                strategyHost.BasketControl.PlaceRealMarketAll();
            }

            if (portfolioForm.ComparisonView != null)
                IxroLio.Strategy.Resources.ctlGeneral.SetComparisonFlags(portfolioForm.ComparisonView, true, 1019, '\u03F7');

            // Unlike the paper-trading path, the what-if view is only marked for reload here
            // rather than flagged directly.
            if (whatIfControl != null)
                whatIfControl.NeedReload = true;
        }
    }
}
