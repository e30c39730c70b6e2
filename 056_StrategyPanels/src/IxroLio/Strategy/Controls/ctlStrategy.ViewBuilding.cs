/*
 * Builds the panel's sub-views on demand. Each builder first checks its stored reference and does
 * nothing when a view already exists, so repeated calls add no second control and attach no
 * handler twice. A new view is docked to fill, given the current strategy, stored on portfolioForm
 * or in a field of this control, hooked to this control's handlers, and added to a panel. The
 * comparison and what-if builders also copy chain settings from the host's chain control when
 * there is one.
 */
namespace IxroLio.Strategy.Controls
{
    using galdaLio.Strategies;
    using beeUI;
    using DataFeed;
    using IxroLio.Chain.Controls;
    using IxroLio.Hedging.Views;
    using IxroLio.Strategy.Classes;
    using IxroLio.Strategy.Controls.Basket;
    using IxroLio.Strategy.Controls.Views;
    using IxroLio.Strategy.Forms.Securities;
    using IxroLio.Strategy.Forms.Settings;
    using IxroLio.Strategy.Resources.Controls;
    using IxroLio.Strategy.Resources.Forms;
    using IxroLio.Tools;
    using IxroLio.UI;
    using IxroLio.Volatility.Controls;
    using IxroLio.Workflow.Designer;
    using StrategyPanels;
    using System;
    using System.Windows.Forms;

    public partial class ctlStrategy : AbstractPartControl
    {
        private void BuildPayoffView()
        {
            // The guard checks portfolioForm.PayoffView, not a field of this control, so a payoff
            // view already set on the form is reused and nothing is added to headerPanel.
            if (portfolioForm.PayoffView == null)
            {
                ctlPayoff payoff = new ctlPayoff();
                payoff.Dock = DockStyle.Fill;
                payoff.Strategy = strategy;
                portfolioForm.PayoffView = payoff;

                // By this point the stored form reference and payoff are the same instance, so the
                // refresh acts on the new view before it is placed.
                FuturesOptionsWarningForm.RefreshPartControl<AbstractPartControl>(portfolioForm.PayoffView, '6', 31);
                headerPanel.Controls.Add(portfolioForm.PayoffView);
            }
        }

        private void BuildComparisonViews()
        {
            // This step sits outside the null guard below, so it runs on every call while a
            // strategy is set, even when the comparison view already exists.
            if (strategy != null)
                ctlBasket.ApplyRecalcSettings<StrategyContext>(strategy, false, 607, 596);

            if (portfolioForm.ComparisonView == null)
            {
                ctlComparison comparison = new ctlComparison();
                comparison.Dock = DockStyle.Fill;
                ctlStrategySettingsAdditionalPayoff.SetAutoSuspend<ctlComparison>(comparison, false, 62, '5');
                comparison.Strategy = strategy;
                portfolioForm.ComparisonView = comparison;

                // These three handlers route the comparison view's selection, finalize-request and
                // tab-selected events to this control. They are attached only once, because this
                // block runs only for a new view.
                FrmFutureOptionWarning.AddSelectComparisonHandler<ctlComparison, ctlComparison.OnSelectComparisonStrategyDelegate>(portfolioForm.ComparisonView, new ctlComparison.OnSelectComparisonStrategyDelegate(RaiseComparisonSelected), 169, '\u009F');
                frmLoadFromPortfolio.AddFinalizeRequestHandler<EventHandler, ctlComparison>(portfolioForm.ComparisonView, new EventHandler(Comparison_OnFinalizeRealMarketRequest), 28, 'b');
                SecurityBasketControl.AddTabSelectedHandler<ctlComparison, EventHandler>(portfolioForm.ComparisonView, new EventHandler(SuspendOnStrategyTabSelected), 717, 758);

                // Chain settings are copied only when both the host and its chain control exist;
                // otherwise the comparison chain keeps whatever the new control starts with.
                if (strategyHost != null && strategyHost.ChainControl != null)
                {
                    ctlChain chain = portfolioForm.ComparisonView.chain;
                    // The expiry count and the strikes-from-ATM setting are copied from the host chain.
                    ctlStrategySettingsPriceFilters.SetChainNumExpiries<ctlChain>(chain, strategyHost.ChainControl.NumExpiries, 925, 971);
                    ExposureGridControl.SetStrikesFromAtm<ctlChain>(chain, strategyHost.ChainControl.NumStrikesFromATM, '\u00AD', 252);
                    // The selected expiry, the custom expiry and strike filters, and the chain
                    // layout are copied next. The what-if builder copies the same settings but not
                    // the layout.
                    frmLoadFromPortfolio.SetSelectedExpiry<ctlChain, OptionChainTradingClassExpirySelection>(chain, Properties.Resources.GetSelectedExpiry<ctlChain>(strategyHost.ChainControl, 1012, 921), 484, 440);
                    chain.SetCustomFilterExpiries(strategyHost.ChainControl.GetCustomFilterExpiries());
                    chain.SetCustomFilterStrikes(strategyHost.ChainControl.GetCustomFilterStrikes());
                    chain.SetLayout(strategyHost.ChainControl.GetCurrentChainLayout(), true);
                }

                // Later layout and filter changes in the comparison chain come back through
                // ApplyChainLayout and ApplyChainFilters, and a chain detach goes to
                // OnExtendedChainShown.
                portfolioForm.ComparisonView.OnChainLayoutChanged += new EventHandler(ApplyChainLayout);
                portfolioForm.ComparisonView.OnChainFiltersChanged += new EventHandler(ApplyChainFilters);
                portfolioForm.ComparisonView.OnChainDetach += new EventHandler(OnExtendedChainShown);
                portfolioForm.ComparisonView.ImmediateAutoSize();

                // redrawPending is cleared just before the view goes into LeftPanel, after all
                // wiring and auto-sizing are done.
                redrawPending = false;
                portfolioForm.LeftPanel.Controls.Add(portfolioForm.ComparisonView);
            }
        }

        /// <summary>
        /// Unlike the payoff and comparison views, the what-if view is kept in this control's
        /// whatIfControl field, so its guard does not look at portfolioForm.
        /// </summary>
        private void BuildWhatIfView()
        {
            if (whatIfControl == null)
            {
                ctlWhatIf whatIf = new ctlWhatIf();
                whatIf.Dock = DockStyle.Fill;
                // whatIf is passed with ctlComparison as the type argument, so it must be usable
                // as a ctlComparison. Its selection and tab events go to RaiseComparisonChanged
                // and SuspendOnPanelTabSelected rather than the comparison view's handlers.
                ctlStrategySettingsAdditionalPayoff.SetAutoSuspend<ctlComparison>(whatIf, false, 900, '\u038F');
                whatIfControl = whatIf;

                FrmFutureOptionWarning.AddSelectComparisonHandler<ctlComparison, ctlComparison.OnSelectComparisonStrategyDelegate>(whatIfControl, new ctlComparison.OnSelectComparisonStrategyDelegate(RaiseComparisonChanged), 206, '\u00F8');
                SecurityBasketControl.AddTabSelectedHandler<ctlComparison, EventHandler>(whatIfControl, new EventHandler(SuspendOnPanelTabSelected), 3, 56);
                frmEnterWhatIfVolatilityMessage.AddChangedHandler<ctlWhatIf, EventHandler>(whatIfControl, new EventHandler(RaiseChanged), 937, '\u03EA');
                // The strategy is assigned only after the handlers are attached, whereas the
                // comparison view gets its strategy before its handlers.
                whatIfControl.Strategy = strategy;

                if (strategyHost != null && strategyHost.ChainControl != null)
                {
                    ctlChain chain = whatIfControl.chain;
                    ctlStrategySettingsPriceFilters.SetChainNumExpiries<ctlChain>(chain, strategyHost.ChainControl.NumExpiries, 410, 460);
                    ExposureGridControl.SetStrikesFromAtm<ctlChain>(chain, strategyHost.ChainControl.NumStrikesFromATM, '\u016E', 319);
                    frmLoadFromPortfolio.SetSelectedExpiry<ctlChain, OptionChainTradingClassExpirySelection>(chain, Properties.Resources.GetSelectedExpiry<ctlChain>(strategyHost.ChainControl, 298, 327), 576, 540);
                    chain.SetCustomFilterExpiries(strategyHost.ChainControl.GetCustomFilterExpiries());
                    chain.SetCustomFilterStrikes(strategyHost.ChainControl.GetCustomFilterStrikes());
                }

                // A chain detach here goes to OnExtendedChainOpened, a different handler from the
                // one the comparison view uses.
                whatIfControl.OnChainDetach += new EventHandler(OnExtendedChainOpened);
                whatIfControl.ImmediateAutoSize();
                // portfolioForm.IsClosing is reset to false each time a new what-if view is built.
                portfolioForm.IsClosing = false;

                portfolioForm.FooterPanel.Controls.Add(whatIfControl);

                // The message goes to this control's window handle with both parameters zero, and
                // is posted only while portfolioForm.IsInitialized is false.
                if (!portfolioForm.IsInitialized)
                    UIExtensions.PostMessage(HWND, 1054u, IntPtr.Zero, IntPtr.Zero);
            }
        }

        private void BuildEvaluatorView()
        {
            // Held in the evaluatorControl field; redraw is enabled after the strategy is assigned
            // and before any stored settings are applied.
            if (evaluatorControl == null)
            {
                evaluatorControl = new ctlStrategyEvaluatorCompound();
                evaluatorControl.Dock = DockStyle.Fill;

                FuturesOptionsWarningForm.RefreshPartControl<AbstractPartControl>(evaluatorControl, '\u0164', 333);
                evaluatorControl.Strategy = strategy;
                StrategySettingsControl.SetRedrawEnabled<ctlStrategyEvaluatorCompound>(evaluatorControl, true, 498, 401);

                // Stored evaluator settings are applied only when portfolioForm.EvaluatorSettings
                // is non-null; without them the evaluator keeps its starting state.
                if (portfolioForm.EvaluatorSettings != null)
                    frmLoadFromPortfolio.ApplyEvaluatorSettings<StrategyEvaluatorSettings, ctlStrategyEvaluatorCompound>(evaluatorControl, portfolioForm.EvaluatorSettings, 987, 925);

                IxroLio.Strategy.Forms.Settings.frmStrategySettings.AddFinalizeRequestHandler<ctlStrategyEvaluatorCompound, EventHandler>(evaluatorControl, new EventHandler(Evaluator_FinalizeRealMarketRequest), 614, 514);
                portfolioForm.HeaderPanel.Controls.Add(evaluatorControl);

                // SettingsChanged is raised once, after the evaluator is in HeaderPanel; the
                // null-conditional call skips it when nothing is subscribed.
                SettingsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void BuildHedgingView()
        {
            // Stored on portfolioForm. Here the strategy is set last, after the view is in
            // headerPanel2, while the payoff view gets its strategy before it is added.
            if (portfolioForm.HedgingView == null)
            {
                portfolioForm.HedgingView = new ctlViewHedging();
                portfolioForm.HedgingView.Dock = DockStyle.Fill;

                // Page changes are forwarded to OnPageChanged, and this handler is attached before
                // the strategy is set.
                portfolioForm.HedgingView.OnPageChanged += new EventHandler<EventArgs>(OnPageChanged);
                FuturesOptionsWarningForm.RefreshPartControl<AbstractPartControl>(portfolioForm.HedgingView, '\u01FC', 469);
                headerPanel2.Controls.Add(portfolioForm.HedgingView);
                portfolioForm.HedgingView.Strategy = strategy;
            }
        }

        private void BuildWorkflowView()
        {
            // Stored on portfolioForm but placed in this control's legendPanel, after its handlers
            // are wired and it has been auto-sized.
            if (portfolioForm.WorkflowList == null)
            {
                ctlWorkflowList workflow = new ctlWorkflowList();
                workflow.Dock = DockStyle.Fill;
                workflow.Strategy = strategy;
                portfolioForm.WorkflowList = workflow;

                IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.AddPaletteItemHandler<ctlWorkflowList, OnPaletteItemSelectedDelegate>(portfolioForm.WorkflowList, new OnPaletteItemSelectedDelegate(RaisePaletteItemSelected), 988, 1002);
                // The status-message event is handled by RaiseSymbolSelected.
                ImportPosition.AddStatusMessageHandler<OnStatusMessageDelegate, ctlWorkflowList>(portfolioForm.WorkflowList, new OnStatusMessageDelegate(RaiseSymbolSelected), 224, 141);
                // Entering edit mode is routed to OnBasketChanged and leaving it to
                // OnSettingsChanged.
                portfolioForm.WorkflowList.OnEnterEdit += new EventHandler<EventArgs>(OnBasketChanged);
                portfolioForm.WorkflowList.OnExitEdit += new EventHandler<EventArgs>(OnSettingsChanged);

                portfolioForm.WorkflowList.ImmediateAutoSize();
                legendPanel.Controls.Add(portfolioForm.WorkflowList);
            }
        }

        private void BuildVolatilityView()
        {
            // Held in the volatilityControl field. The view data from portfolioForm.ByteBuffer is
            // loaded first, then the saved settings when present, and the strategy only at the
            // end, after the view is already in BottomPanel.
            if (volatilityControl == null)
            {
                volatilityControl = new ctlVolatility();
                volatilityControl.Dock = DockStyle.Fill;

                volatilityControl.SetViewData(portfolioForm.ByteBuffer);
                if (portfolioForm.VolatilitySettings != null)
                    FrmAddOTCVanilla.ApplyVolatilitySettings<ctlVolatility, VolatilityViewSettings>(volatilityControl, portfolioForm.VolatilitySettings, 456, '\u01E2');

                // Tab changes are forwarded to ctlVolatility_OnTabChanged before the view is
                // refreshed and placed.
                volatilityControl.OnTabChanged += new EventHandler<EventArgs>(ctlVolatility_OnTabChanged);
                FuturesOptionsWarningForm.RefreshPartControl<AbstractPartControl>(volatilityControl, '\u00DD', 244);
                portfolioForm.BottomPanel.Controls.Add(volatilityControl);
                volatilityControl.Strategy = strategy;
            }
        }
    }
}
