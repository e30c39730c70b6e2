/*
 * Rebinds the control from its current strategy to a new one, or to none when the value is null.
 * The old strategy's view count in StrategyContext.StrategyViews is lowered and its event handlers
 * removed. If it is still open, its real-time updates are stopped and it is passed to a
 * StrategyInitializer on a thread-pool thread. The new strategy then gets the same handlers and a
 * raised view count. Last, it is pushed into every child view that exists, and a full redraw is
 * flagged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Strategy.Forms.Strategy;
using IxroLio.UI;
using IxroLio.Workflow;

namespace IxroLio.Strategy.Controls
{
    public partial class ctlStrategy : AbstractPartControl
    {
        /// <summary>
        /// Handlers are removed before the field is replaced, because they are looked up on the old
        /// strategy; reversing the order would leave the old strategy's handlers attached.
        /// </summary>
        private void BindStrategy(StrategyContext value)
        {
            if (strategy != null)
            {
                // If the strategy has no entry, it is added with count 0; otherwise its count
                // drops by one. Example: two controls showing the same strategy give 2; unbinding
                // one leaves 1, unbinding the second leaves 0.
                StrategyContext.StrategyViews.AddOrUpdate(strategy, 0, (key, oldValue) => oldValue - 1);

                // Every entry whose count is 0 is removed, not only this control's strategy.
                foreach (var strategyContext in StrategyContext.StrategyViews.Where(kvp => kvp.Value == 0).Select(kvp => kvp.Key))
                    StrategyContext.StrategyViews.TryRemove(strategyContext, out _);

                // This mirrors the subscription loop further down, so rebinding does not pile up
                // duplicate handlers; null underlyings are skipped both ways.
                foreach (Underlying underlying in strategy.Underlyings)
                {
                    if (underlying != null)
                        underlying.OnOptionChainDownloadComplete -= OnOptionChainDownloaded;
                }

                strategy.OnFutOptTradingHoursMismatch -= ShowInfoMessage;
                strategy.OnOpenStrategySettings -= OpenSettings;
                strategy.OnAccountMismatch -= ShowAccountMismatch;
                strategy.OnDividendPayment -= NotifyUnderlyingAlert;
                strategy.OnAfterCalculate -= OnTabSelectionRestore;
                strategy.OnAddFullAutoTrade -= NotifyTradeOrder;
                strategy.OnMainUnderlyingChanged -= OnUnderlyingChanged;
                strategy.OnSecurityAdded -= OnPollTimerElapsed;

                // The workflow manager's trade event is detached only when the extension and its
                // manager both exist, matching the attach step.
                var workflowExtension = strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;

                if (workflowExtension != null && workflowExtension.Manager != null)
                    workflowExtension.Manager.OnWorkflowTrade -= IgnoreEvent;

                // Closed strategies skip the stop and the background call.
                if (!strategy.IsClosed)
                {
                    var initializer = new StrategyInitializer();
                    strategy.StopRealTime();
                    initializer.Strategy2 = strategy;
                    // The field is cleared before the work is queued; the queued delegate reaches
                    // the old strategy only through initializer.Strategy2.
                    strategy = null;

                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        // ApplyStrategyDefaults runs after a 10 ms pause on a pool thread, so it
                        // does not block this method.
                        Thread.Sleep(10);
                        initializer.ApplyStrategyDefaults();
                    });
                }

                // Child views are detached from the old strategy before they receive the new one
                // below.
                if (strategyHost != null)
                    strategyHost.Strategy = null;

                if (portfolioForm.PayoffView != null)
                    portfolioForm.PayoffView.Strategy = null;

                if (portfolioForm.ComparisonView != null)
                    portfolioForm.ComparisonView.Strategy = null;

                if (whatIfControl != null)
                    whatIfControl.Strategy = null;

                if (evaluatorControl != null)
                    evaluatorControl.Strategy = null;

                if (portfolioForm.HedgingView != null)
                    portfolioForm.HedgingView.Strategy = null;

                if (portfolioForm.WorkflowList != null)
                    portfolioForm.WorkflowList.Strategy = null;

                if (volatilityControl != null)
                    volatilityControl.Strategy = null;
            }

            strategy = value;

            if (strategy != null)
            {
                foreach (Underlying underlying in strategy.Underlyings)
                {
                    if (underlying != null)
                        underlying.OnOptionChainDownloadComplete += OnOptionChainDownloaded;
                }

                var workflowExtension = strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;

                if (workflowExtension != null && workflowExtension.Manager != null)
                    workflowExtension.Manager.OnWorkflowTrade += IgnoreEvent;

                strategy.OnAddFullAutoTrade += NotifyTradeOrder;
                strategy.OnAfterCalculate += OnTabSelectionRestore;
                strategy.OnDividendPayment += NotifyUnderlyingAlert;
                strategy.OnAccountMismatch += ShowAccountMismatch;
                strategy.OnOpenStrategySettings += OpenSettings;
                strategy.OnFutOptTradingHoursMismatch += ShowInfoMessage;
                strategy.OnMainUnderlyingChanged += OnUnderlyingChanged;
                strategy.OnSecurityAdded += OnPollTimerElapsed;

                // A newly shown strategy starts at 1; one already listed is raised by one.
                StrategyContext.StrategyViews.AddOrUpdate(strategy, 1, (key, oldValue) => oldValue + 1);
            }

            if (strategyHost != null)
                strategyHost.Strategy = strategy;

            if (portfolioForm.PayoffView != null)
                portfolioForm.PayoffView.Strategy = strategy;

            // The flag is set before the Strategy assignment below, so it is already in place when
            // that assignment runs; whatIfControl gets the same ordering.
            if (portfolioForm.ComparisonView != null)
                portfolioForm.ComparisonView.AutoSuspendOnNextReload = true;

            if (portfolioForm.ComparisonView != null)
                portfolioForm.ComparisonView.Strategy = strategy;

            if (whatIfControl != null)
                whatIfControl.AutoSuspendOnNextReload = true;

            if (whatIfControl != null)
                whatIfControl.Strategy = strategy;

            if (evaluatorControl != null)
                evaluatorControl.Strategy = strategy;

            if (portfolioForm.HedgingView != null)
                portfolioForm.HedgingView.Strategy = strategy;

            if (portfolioForm.WorkflowList != null)
                portfolioForm.WorkflowList.Strategy = strategy;

            if (volatilityControl != null)
                volatilityControl.Strategy = strategy;

            // The flag is set even when value is null, so unbinding also triggers a full redraw.
            m_fullRedrawRequired = true;
        }

        /// <summary>
        /// Static, so it reads no strategy state and only shows the same localized message for any
        /// sender.
        /// </summary>
        private static void ShowInfoMessage(object sender, EventArgs e)
        {
            beeUI.beeDialogs.ShowTaskMessage(IxroLio.Strategy.Resources.ctlStrategy.GetLocalizedText18(), IxroLio.Strategy.Resources.ctlStrategy.GetLocalizedText17(), false, null);
        }

        private void OpenSettings(object sender, EventArgs e)
        {
            // The settings form is opened non-modally for whatever strategy is bound when the
            // event fires.
            new frmStrategySettings(strategy).Show();
        }

        /// <summary>
        /// The account sets from the event are passed to the form unchanged, with the bound
        /// strategy.
        /// </summary>
        private void ShowAccountMismatch(object sender, HashSet<string> strategyAccounts, HashSet<string> brokerAccounts)
        {
            new FrmAccountMismatch(strategy, strategyAccounts, brokerAccounts).Show();
        }
    }
}
