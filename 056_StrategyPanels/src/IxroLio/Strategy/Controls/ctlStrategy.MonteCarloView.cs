/*
 * Builds and tears down the views this strategy control shows in its panels. ShowMonteCarloView
 * reads spot, volatility and a third value from the main underlying, adds break-even, a strategy
 * metric, a horizon in days and a drift taken from historical closes, and stores the result in
 * portfolioForm.MonteCarloView. InitializeGammaScalpingView creates the gamma scalping view once,
 * wires its events and schedules its attachment. The three Clear methods detach a view, unhook its
 * handlers, clear its slot, queue it on pendingControls and post a window message to HWND instead
 * of finishing the work inline.
 */
#pragma warning disable CS1591

using calneVo;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.Controls.Views;
using IxroLio.Tools;
using IxroLio.UI;
using IxroLio.GammaScalping.Views;
using StrategyPanels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace IxroLio.Strategy.Controls
{
    public partial class ctlStrategy : AbstractPartControl
    {
        #region Interface standard methods

        /// <summary>
        /// The early return above the try skips the finally, so an existing view is kept as is.
        /// Every later return or exception inside the try leaves success false, and the finally
        /// then installs a parameterless ctlMontecarlo. An exception still propagates after that.
        /// </summary>
        private void ShowMonteCarloView()
        {
            if (portfolioForm.MonteCarloView != null)
                return;

            bool success = false;

            try
            {
                var underlying = strategy.MainUnderlying;
                if (underlying == null)
                    return;

                var spot = SecurityBasketControl.GetSecurityValue<Security>(underlying, 'L', 78);
                var vol = FuturesOptionsWarningForm.GetUnderlyingVolatility<Underlying>(underlying, 266, 359);
                var dividend = StrategySettingsControl.UnderlyingVolatility<Underlying>(underlying, 931, 950);

                // A zero or negative spot, volatility or third value counts as missing and ends in
                // the default view.
                if (spot < double.Epsilon || vol < double.Epsilon || dividend < double.Epsilon)
                    return;

                var digits = IxroLio.Strategy.Resources.ctlStrategy.GetSecurityPriceDigits<Security>(underlying, 929, '\u03D5');

                // NaN is passed to the view when break-even or metric is NaN or infinite.
                double downsideBreakEven = double.NaN;
                double strategyMetric = double.NaN;

                var breakEven = IxroLio.Strategy.Resources.ctlBasket.GetDownsideBreakEven<StrategyContext>(strategy, 633, '\u0204');
                if (!double.IsNaN(breakEven) && !double.IsInfinity(breakEven))
                    downsideBreakEven = Math.Round(breakEven, digits);

                var metric = IxroLio.Strategy.Resources.ctlStrategyLegs.GetStrategyMetric<StrategyContext>(strategy, '\u0117', 258);
                if (!double.IsNaN(metric) && !double.IsInfinity(metric))
                    strategyMetric = Math.Round(metric, digits);

                // Days come from the unrounded metric, not strategyMetric. For example, a metric
                // of 12.6 gives 13 days.
                int days = (int)Math.Round(metric);

                // Expiries are tried in list order, and the first future one that rounds to at
                // least one day wins. One 0.3 days away rounds to 0 and is skipped, and a later
                // one 20.4 days away gives 20.
                if (days < 1 && strategy.Expiries != null && strategy.Expiries.Count > 0)
                {
                    var now = DateTime.Now;
                    var expiries = strategy.Expiries
                        .Select(x => x.Expiry)
                        .Where(x => x > now)
                        .ToList();

                    foreach (var expiry in expiries)
                    {
                        days = (int)Math.Round((expiry - now).TotalDays);
                        if (days >= 1)
                            break;
                    }
                }

                // If no expiry reaches one day, days may still hold a value below 1 from the loop,
                // so it is replaced by 30 here.
                if (days < 1)
                    days = 30;

                double drift = 0.5;

                var bars = IxroLio.Strategy.Controls.Basket.ctlBasket.GetHistoricalBarSeries<Underlying>(underlying, '\u0103', '\u0153');
                if (bars != null)
                {
                    var closes = bars.GetCloseAsList(-1);
                    if (closes != null && closes.Count > 0)
                    {
                        var last = closes[closes.Count - 1];
                        // Calendar days become a count of bars back at five per seven days. For
                        // example, 30 days gives round(21.43) = 21 bars before the last close,
                        // clamped to the first close when history is shorter.
                        var index = closes.Count - 1 - (int)Math.Round(days * 5d / 7d);
                        if (index < 0)
                            index = 0;

                        var first = closes[index];
                        var ratio = 1d;
                        if (Math.Abs(first) > double.Epsilon)
                            ratio = last / first;

                        // For a ratio of 1.21 the drift is (1.1 + 1.21) / 4 = 0.5775. A ratio of
                        // 1, which is also used when the first close is zero, gives 0.5, the same
                        // as the default.
                        if (ratio > double.Epsilon && !double.IsNaN(ratio) && !double.IsInfinity(ratio))
                            drift = (Math.Sqrt(ratio) + ratio) / 4d;

                        if (double.IsNaN(drift) || double.IsInfinity(drift) || Math.Abs(drift) < double.Epsilon)
                            drift = 0.5;
                    }
                }

                // The slot is assigned before the control is added, and success is set only after
                // both steps.
                var monteCarlo = new ctlMontecarlo(spot, vol, dividend, downsideBreakEven, strategyMetric, days, drift, digits);
                monteCarlo.Dock = DockStyle.Fill;
                portfolioForm.MonteCarloView = monteCarlo;

                contentPanel.Controls.Add(portfolioForm.MonteCarloView);
                success = true;
            }

            finally
            {
                if (success == false)
                {
                    portfolioForm.MonteCarloView = new ctlMontecarlo();
                    portfolioForm.MonteCarloView.Dock = DockStyle.Fill;

                    contentPanel.Controls.Add(portfolioForm.MonteCarloView);
                }
            }
        }

        /// <summary>
        /// The gammaScalpingView field guards against creating the view twice. It is sized to the
        /// summary panel's client area before being attached.
        /// </summary>
        private void InitializeGammaScalpingView()
        {
            if (gammaScalpingView != null)
                return;

            var control = new CtlGammaScalpingView();
            control.Dock = DockStyle.Fill;
            control.Strategy = Strategy;
            control.HasCrosshair = HasCrosshair;
            control.Size = portfolioForm.SummaryPanel.ClientSize;

            gammaScalpingView = control;

            // The refresh runs before the settings and evaluator handlers are subscribed.
            FuturesOptionsWarningForm.RefreshPartControl<AbstractPartControl>(gammaScalpingView, '_', 118);

            gammaScalpingView.OnRequestOpenStrategySettings += OnPropertiesClicked;

            gammaScalpingView.OnCreateOptionsEvaluator += OnCreateOptionsEvaluator2;

            // The view is added to the summary panel after a 250 ms delay rather than immediately.
            DelayedActions.AddAction(250, () => AttachGammaScalpingView());
        }

        /// <summary>
        /// The slot is cleared before the control is queued, so a repeated call stops at the null
        /// check and never queues the same control twice.
        /// </summary>
        private void ClearPayoffView()
        {
            if (portfolioForm.PayoffView == null)
                return;

            if (portfolioForm.PayoffView.Parent != null)
                portfolioForm.PayoffView.Parent.Controls.Remove(portfolioForm.PayoffView);

            var payoff = portfolioForm.PayoffView;
            portfolioForm.PayoffView = null;

            // The detached control goes onto pendingControls, and a message is posted to HWND
            // rather than handling the control inside this call.
            pendingControls.Enqueue(payoff);
            UIExtensions.PostMessage(HWND, 1044u, IntPtr.Zero, IntPtr.Zero);
        }

        private void ClearComparisonView()
        {
            if (portfolioForm.ComparisonView == null)
                return;

            if (portfolioForm.ComparisonView.Parent != null)
                portfolioForm.ComparisonView.Parent.Controls.Remove(portfolioForm.ComparisonView);

            var comparison = portfolioForm.ComparisonView;
            portfolioForm.ComparisonView = null;

            // Recalculation settings are applied only when a strategy is present. The handlers are
            // unhooked either way.
            if (strategy != null)
                IxroLio.Strategy.Controls.Basket.ctlBasket.ApplyRecalcSettings<StrategyContext>(strategy, true, 130, 137);

            // Every handler is removed from the comparison view. Layout and filter handlers are
            // removed from both its chain and the view itself, because ApplyChainLayout and
            // ApplyChainFilters are detached from both sources.
            IxroLio.Strategy.Resources.ctlStrategy.RemoveComparisonStrategyHandler<ctlComparison.OnSelectComparisonStrategyDelegate, ctlComparison>(comparison, RaiseComparisonSelected, 877, '\u0375');
            comparison.OnFinalizeRealMarketRequest -= Comparison_OnFinalizeRealMarketRequest;
            comparison.OnStrategySubmitEvent -= SuspendOnStrategyTabSelected;
            comparison.chain.OnLayoutChanged -= ApplyChainLayout;
            comparison.chain.OnFiltersChanged -= ApplyChainFilters;

            comparison.OnChainLayoutChanged -= ApplyChainLayout;
            comparison.OnChainFiltersChanged -= ApplyChainFilters;

            pendingControls.Enqueue(comparison);
            UIExtensions.PostMessage(HWND, 1044u, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Unlike the other views, the what-if control lives in the whatIfControl field rather than
        /// a portfolioForm slot. It follows the same detach, unhook, queue and post order.
        /// </summary>
        private void ClearWhatIfView()
        {
            if (whatIfControl == null)
                return;

            if (whatIfControl.Parent != null)
                whatIfControl.Parent.Controls.Remove(whatIfControl);

            var whatIf = whatIfControl;
            whatIfControl = null;

            IxroLio.Strategy.Resources.ctlStrategy.RemoveComparisonStrategyHandler<ctlComparison.OnSelectComparisonStrategyDelegate, ctlComparison>(whatIf, RaiseComparisonChanged, 106, 'r');
            whatIf.OnStrategySubmitEvent -= SuspendOnPanelTabSelected;
            whatIf.OnWhatIfInitializationComplete -= RaiseChanged;

            pendingControls.Enqueue(whatIf);
            UIExtensions.PostMessage(HWND, 1044u, IntPtr.Zero, IntPtr.Zero);
        }

        #endregion Interface standard methods
    }
}
