/*
 * Implements a portfolio part control that drives its own user-interface work through custom
 * window messages and timers. WndProc maps each custom message id to one action, such as adding a
 * part, disposing queued controls or checking for new strategies. A refresh timer callback posts
 * message 1025 so the strategy check runs on the window's thread, and the timer is re-armed by
 * RestartRefreshTimer. A separate recalc tick redraws only when the shared RedrawRequested flag is
 * set, then adopts the portfolio's recalc interval. Alerts are turned into notification popups.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using calneVo;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using zalneBex;
using IxroLio.UI;
using IxroLio.UI.Controls;
using IxroLio.Workflow;
using IxroLio.Workflow.Core.Forms;
using PortfolioCharts;

namespace IxroLio.Portfolio
{
    public partial class ctlIxroLioPortfolio : AbstractPartControl
    {
        protected override void WndProc(ref Message m)
        {
            // Custom message ids are handled and return early, so they never reach base.WndProc;
            // any other message falls through to the default handling.
            switch (m.Msg)
            {
                case 1025:
                    ShowStrategiesDialog();
                    return;
                case 1026:
                    Control control;
                    // Dequeues and disposes controls until the queue is empty; a null entry stops
                    // the loop and leaves any later entries queued.
                    while (pendingControls.TryDequeue(out control))
                    {
                        if (control != null)
                            control.Dispose();
                        else
                            break;
                    }
                    return;
                case 1027:
                    AddStrategyPart();
                    return;
                case 1029:
                    AddSecondaryPart();
                    return;
                case 1038:
                    AddPrimaryPart();
                    return;
                case 1032:
                    AddTertiaryPart();
                    return;
                case 1033:
                    AddQuickAlertPart();
                    return;
                case 1035:
                    AddSimulationSummary();
                    return;
                case 1036:
                    AddEventPart();
                    return;
                case 1037:
                    InitializePayoffPanel();
                    return;
                case 1039:
                    AddDailyRealized();
                    return;
            }
            base.WndProc(ref m);
        }

        private void OnRefreshTick(object state)
        {
            // Disables the timer with -1, -1 so it stays idle until RestartRefreshTimer re-arms
            // it, then hands the work to the window's thread via message 1025.
            refreshTimer?.Change(-1, -1);
            UIExtensions.PostMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
        }

        private void ShowStrategiesDialog()
        {
            if (IsDisposed || Disposing)
                return;
            if (quickAlerts.Portfolio == null || quickAlerts.Portfolio.Strategies == null)
                return;

            // New strategies are the portfolio's strategies not yet in ActiveContexts; adding them
            // in the loop below means each one is handled by this method only once.
            var newStrategies = quickAlerts.Portfolio.Strategies.Values.Except(quickAlerts.ActiveContexts).ToList();
            if (newStrategies.Count < 1)
                return;

            bool show = false;
            foreach (var strategy in newStrategies)
            {
                if (strategy == null)
                    continue;

                quickAlerts.ActiveContexts.Add(strategy);
                var settings = strategy.Settings;
                if (settings != null)
                    show |= strategy.QuickAlertsEnabled;

                var workflow = strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                if (workflow != null && workflow.Manager != null)
                    show |= workflow.Manager.Enabled;
            }

            if (!show)
                return;
            using (var form = new StrategyGridForm(newStrategies))
            {
                form.TopMost = true;
                form.ShowDialog();
            }
        }

        private void UpdateRecalcInterval(object sender, EventArgs e)
        {
            // Runs the body only if the guard's TestAndSet call succeeds; the finally block below
            // clears the guard, so a redraw that throws still lets the next tick in.
            if (!redrawGuard.TestAndSet(false, true))
                return;
            try
            {
                if (quickAlerts.RedrawRequested.TestAndSet(true, false))
                    FullRedraw();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                // Values below 1000 are ignored: a RecalcInterval of 500 keeps the timer's current
                // interval.
                if (quickAlerts.Portfolio != null && quickAlerts.Portfolio.RecalcInterval >= 1000)
                    recalcTimer.Interval = quickAlerts.Portfolio.RecalcInterval;
                redrawGuard.Value = false;
            }
        }

        private void ResetRedrawGuard(object sender, EventArgs e)
        {
            // Sets RedrawRequested, so the next UpdateRecalcInterval tick performs a FullRedraw.
            quickAlerts.RedrawRequested.Value = true;
        }

        private void RestartRefreshTimer(object sender, StrategyContext strategy)
        {
            refreshTimer?.Change(2500, 2500);
        }

        private void ShowAlertNotification(object sender, StrategyContext strategy, Underlying underlying, double price, double value)
        {
            if (strategy is null)
                return;
            var title = strategy.Name.Trim();
            var currency = strategy.CurrencySymbol;
            var message = new StringBuilder();
            message.Append("Alert:\n");
            if (underlying != null)
            {
                message.Append("Underlying ").Append(underlying.Symbol);
                // When an underlying is given, its currency replaces the strategy's currency for
                // both the message text and the popup.
                currency = underlying.CurrencySymbol;
            }
            // Invariant N2 formatting always gives two decimals and comma grouping; for example,
            // 1234.5 becomes "1,234.50".
            message.Append(" at ").Append(price.ToString("N2", CultureInfo.InvariantCulture)).Append(": ");
            message.Append(calneVo.Extensions.ToCurrencyString(value, currency));
            string portfolioName = quickAlerts.Portfolio != null ? quickAlerts.Portfolio.Name : string.Empty;
            frmQuickAlertNotification.ShowNotification(portfolioName, title, message.ToString(), strategy.AtNow_AssetCurrency, strategy.MaxRisk_AssetCurrency, strategy.MaxProfit_AssetCurrency, strategy.AtNowPercent, currency, null);
        }

        protected override void INT_FullRedraw()
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            try
            {
                if (quickAlerts.OwnerForm == null)
                    quickAlerts.OwnerForm = FindForm();
                // Returning while minimized still runs the finally block, so the skipped redraw is
                // also timed.
                if (quickAlerts.OwnerForm != null && quickAlerts.OwnerForm.WindowState == FormWindowState.Minimized)
                    return;

                portfolioGrid.FullRedraw();
                strategyPartControl.FullRedraw();

                var activePart = GetSelectedPart();
                if (activePart != null)
                    activePart.FullRedraw();

                var dailyRealized = dailyRealizedControl;
                if (dailyRealized != null)
                {
                    dailyRealized.DrawData(quickAlerts.Portfolio?.GetDailyRealized(), quickAlerts.Portfolio?.CurrencySymbol ?? string.Empty);
                }
            }
            finally
            {
                stopwatch.Stop();
                // The first sample, while the average is still zero, is taken as it is; later
                // samples are passed to XAverage with 50 together with the previous average.
                if (Math.Abs(averageRedrawMs) < double.Epsilon)
                    averageRedrawMs = stopwatch.ElapsedMilliseconds;
                else
                    averageRedrawMs = calneVo.Extensions.XAverage(averageRedrawMs, stopwatch.ElapsedMilliseconds, 50);
            }
        }
    }
}
