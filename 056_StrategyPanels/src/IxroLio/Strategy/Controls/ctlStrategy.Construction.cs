/*
 * Builds and tears down a strategy view control. The constructor creates the shared form state,
 * embeds a StrategyPanel in the right panel and wires its events back to handlers here. It then
 * styles the tabs, removes some of them by user permission, binds a strategy and registers the
 * instance. Deferred work arrives as posted window messages, and WndProc routes each one to a view
 * builder, to disposal of queued controls, or to the underlying-adding step that the constructor
 * posts. Dispose undoes the constructor's subscriptions and registration, closes or disposes each
 * owned form and view, and logs rather than rethrows a failure before releasing designer
 * components.
 */
using calneVo;
using zalneBex;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls.Basket;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Strategy.Forms.Strategy;
using IxroLio.UI;
using IxroLio.Workflow.Designer;
using StrategyPanels;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;

namespace IxroLio.Strategy.Controls
{
    public partial class ctlStrategy : AbstractPartControl
    {
        /// <summary>
        /// str is taken by ref but only read here. When str is null, a fresh StrategyContext is
        /// bound, and if autoAddUnderlying is true, message 1064 is posted so that AddUnderlying
        /// runs later from the message loop instead of inside the constructor.
        /// </summary>
        public ctlStrategy(ref StrategyContext str, ChainViewMode chainViewMode, bool autoAddUnderlying = true)
        {
            // Created first because every later step in this constructor reads portfolioForm.
            portfolioForm = new Resources.Forms.frmLoadFromPortfolio.FormControls();
            pendingControls = new ConcurrentQueue<Control>();
            isInitialized2 = true;

            portfolioForm.IsInitialized = true;
            // All three thread-safe flags start false, so no download, refresh or update is marked
            // as in progress.
            portfolioForm.DownloadActive = new ThreadSafeBool(false);
            portfolioForm.IsRefreshing = new ThreadSafeBool(false);
            portfolioForm.IsUpdating = new ThreadSafeBool(false);

            InitializeComponent();
            JoinDesignerControls();

            // Both dueTime and period are Infinite, so the timer stays idle until Change is called
            // on it; its callback then runs on a thread-pool thread.
            refreshTimer = new System.Threading.Timer(PostRefreshMessage, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            // The field is null here, so the panel below is given a null Strategy; the checks
            // after BindStrategy read the field again.
            strategy = null;

            // This is a static event, so Dispose removes the subscription; while subscribed, the
            // static event keeps this control reachable.
            StrategiesManagement.OnStrategyOverwrite += OnStrategyOverwritten;

            // Only ChainViewMode.Simple passes true to the panel; any other mode passes false.
            var chain = new StrategyPanel(chainViewMode == ChainViewMode.Simple);
            chain.Dock = DockStyle.Fill;
            chain.Strategy = strategy;
            chain.StrategyView = this;
            strategyHost = chain;

            // Dispose makes a call with each of these same handlers on strategyHost before closing
            // it.
            strategyHost.AddStrategyChangedHandler(OnStrategyChanged);
            strategyHost.AddChainChangedHandler(OnPropertiesClicked);
            strategyHost.AddOptionsEvaluatorChangedHandler(OnCreateOptionsEvaluator2);
            strategyHost.AddPayoffChangedHandler(OnExtendedChainClicked);
            strategyHost.RemoveTradesChangedHandler(ApplyChainFilters);
            strategyHost.AddPricingChangedHandler(ApplyChainLayout);
            strategyHost.AddSettingsChangedHandler(OnBasketRefreshRequested);

            portfolioForm.RightPanel.Controls.Add(strategyHost);

            // The tab strip background gets a single colour, the metro canvas colour.
            var background = portfolioForm.MainTabControl.TabStripColor.Background;
            var metroParameters = StyleManager.MetroColorGeneratorParameters;
            background.Colors = new Color[] { metroParameters.CanvasColor };

            var controlBox = portfolioForm.MainTabControl.TabStripColor.ControlBoxDefault;
            metroParameters = StyleManager.MetroColorGeneratorParameters;
            // The image depends on canvas brightness: a luminance above 127 uses PickColor's
            // result, and 127 or below uses the basket status colour. For example, a luminance of
            // 200 takes the first branch.
            controlBox.Image = StrategyEditorControl.GetLuminance(metroParameters.CanvasColor) > 127
                ? StrategyEditorControl.PickColor()
                : ctlBasket.GetStatusColor();

            portfolioForm.MainTabControl.TabLayoutType = eSuperTabLayoutType.MultiLine;
            portfolioForm.MainTabControl.SelectedTabIndex = 0;
            portfolioForm.MainTabControl.Visible = true;

            // The evaluator tab is removed only when the hide permission is set and IsAdmin
            // returns false, so admins keep the tab.
            if (UserInfo.HasPermission(UserPermissions.HideStrategyEvaluator) && !frmStrategySettings.IsAdmin())
            {
                portfolioForm.MainTabControl.Tabs.Remove(evaluatorTab);
            }

            // Without the diagnostic permission the summary tab is removed; with the permission it
            // is made visible.
            if (!UserInfo.HasPermission(UserPermissions.UsabilityStrategyDiagnostic))
                portfolioForm.MainTabControl.Tabs.Remove(portfolioForm.SummaryTab);
            else
                portfolioForm.SummaryTab.Visible = true;

            // A null context is replaced by an empty StrategyContext, so BindStrategy runs exactly
            // once on either path.
            if (str != null)
                BindStrategy(str);
            else
                BindStrategy(new StrategyContext());

            if (strategy != null)
            {
                // The chain view mode is written only when both the strategy and its Settings are
                // non-null.
                if (strategy.Settings != null)
                    strategy.Settings.ChainView = chainViewMode;

                // Called directly with a null sender and empty args, as an event source would call
                // it.
                if (strategy.TooManySnapshotsInFile)
                    ShowInfoMessage(null, EventArgs.Empty);
            }

            if (str == null && autoAddUnderlying)
            {
                // Posting rather than calling defers auto-sizing and AddUnderlying until the
                // message loop reaches message 1064, after construction has finished.
                UIExtensions.PostMessage(HWND, 1064u, IntPtr.Zero, IntPtr.Zero);
            }

            // Dispose removes this instance from the collection.
            instances.Add(this);
        }

        /// <summary>
        /// The custom accessors store subscribers in changedHandler, so invoking that delegate
        /// raises this event.
        /// </summary>
        public event EventHandler OnWhatIfInitializationComplete
        {
            add { changedHandler += value; }
            remove { changedHandler -= value; }
        }

        private void RaiseComparisonSelected(object sender, int index)
        {
            // Passes this control, not the original sender, as the sender; the index passes
            // through unchanged.
            selectComparisonHandler2?.Invoke(this, index);
        }

        private void RaiseComparisonChanged(object sender, int index)
        {
            selectComparisonHandler?.Invoke(this, index);
        }

        private void RaiseSymbolSelected(string symbol)
        {
            statusMessageHandler?.Invoke(this, symbol);
        }

        private void RaisePaletteItemSelected(PaletteItem item)
        {
            portfolioForm.PaletteItemHandler?.Invoke(this, item);
        }

        /// <summary>
        /// Like the relays above, these replace the sender with this control; with no subscribers,
        /// the null-conditional invoke does nothing.
        /// </summary>
        private void OnSettingsChanged(object sender, EventArgs e)
        {
            settingsChanged?.Invoke(this, e);
        }

        private void OnBasketChanged(object sender, EventArgs e)
        {
            portfolioForm.ClickHandler?.Invoke(this, e);
        }

        private void OnStrategyChanged(object sender, EventArgs e)
        {
            // Attached to strategyHost in the constructor, so strategy changes in the panel reach
            // LoadHandler.
            portfolioForm.LoadHandler?.Invoke(this, e);
        }

        public new void Dispose()
        {
            // Hides the inherited parameterless Dispose and goes straight to Dispose(true).
            Dispose(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // All release steps share one try block, so an exception in any step is logged and
                // the remaining steps are skipped. The components and base disposal below still
                // run.
                try
                {
                    isLoaded = true;
                    portfolioForm.MainTabControl.SelectedTabIndex = 0;

                    // Removing the instance and unsubscribing the static event undo the
                    // constructor's registrations.
                    instances.Remove(this);

                    // Cleared through the Strategy property rather than the field.
                    Strategy = null;

                    StrategiesManagement.OnStrategyOverwrite -= OnStrategyOverwritten;

                    // Each owned resource follows the same pattern: release it if it is non-null,
                    // then null the reference, so a second Dispose finds nothing to release.
                    if (refreshTimer != null)
                    {
                        refreshTimer.Dispose();
                        refreshTimer = null;
                    }

                    if (extendedChainForm != null)
                    {
                        extendedChainForm.Close();
                        extendedChainForm = null;
                    }

                    if (triggerLevelsForm != null)
                    {
                        UIExtensions.CloseFormNormal(triggerLevelsForm);
                        triggerLevelsForm = null;
                    }

                    if (portfolioForm.StrategyEvolutionForm != null)
                    {
                        UIExtensions.CloseFormNormal(portfolioForm.StrategyEvolutionForm);
                        portfolioForm.StrategyEvolutionForm = null;
                    }

                    if (portfolioForm.ParentHost != null)
                    {
                        UIExtensions.CloseFormNormal(portfolioForm.ParentHost);
                        portfolioForm.ParentHost = null;
                    }

                    if (portfolioForm.OrderNotificationForm != null)
                    {
                        UIExtensions.CloseFormNormal(portfolioForm.OrderNotificationForm);
                        portfolioForm.OrderNotificationForm = null;
                    }

                    if (settingsForm != null)
                    {
                        UIExtensions.CloseFormNormal(settingsForm);
                        settingsForm = null;
                    }

                    // The handler calls run before Close2, and the field is nulled last.
                    if (strategyHost != null)
                    {
                        strategyHost.RemoveStrategyChangedHandler(OnStrategyChanged);
                        strategyHost.RemoveChainChangedHandler(OnPropertiesClicked);
                        strategyHost.AddOptionsEvaluatorHandler(OnCreateOptionsEvaluator2);
                        strategyHost.RemovePayoffChangedHandler(OnExtendedChainClicked);
                        strategyHost.AddTradesChangedHandler(ApplyChainFilters);
                        strategyHost.RemovePricingChangedHandler(ApplyChainLayout);
                        strategyHost.RemoveSettingsChangedHandler(OnBasketRefreshRequested);
                        strategyHost.Close2();
                        strategyHost = null;
                    }

                    if (portfolioForm.PayoffView != null)
                    {
                        portfolioForm.PayoffView.Dispose();
                        portfolioForm.PayoffView = null;
                    }

                    if (portfolioForm.ComparisonView != null)
                    {
                        Resources.Forms.FrmFutureOptionWarning.RunComparisonAction(portfolioForm.ComparisonView);
                        portfolioForm.ComparisonView = null;
                    }

                    if (whatIfControl != null)
                    {
                        Resources.Forms.FrmFutureOptionWarning.RunComparisonAction(whatIfControl);
                        whatIfControl = null;
                    }

                    if (evaluatorControl != null)
                    {
                        evaluatorControl.Dispose();
                        evaluatorControl = null;
                    }

                    if (portfolioForm.WorkflowList != null)
                    {
                        portfolioForm.WorkflowList.Dispose();
                        portfolioForm.WorkflowList = null;
                    }

                    if (volatilityControl != null)
                    {
                        volatilityControl.Dispose();
                        volatilityControl = null;
                    }

                    if (portfolioForm.MonteCarloView != null)
                    {
                        portfolioForm.MonteCarloView.Dispose();
                        portfolioForm.MonteCarloView = null;
                    }

                    // Drains the controls still queued, using the same loop as message 1044; null
                    // entries are skipped.
                    while (pendingControls.TryDequeue(out var control))
                    {
                        control?.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }

                // Sits outside the try block, so designer components are released even if a step
                // above threw.
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            // Runs for both values of disposing.
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // Custom message numbers handled here return without reaching base.WndProc; every
            // other message falls through to the default handling.
            switch (m.Msg)
            {
                // Each of these cases builds or updates one view on the thread that owns the
                // window, at the time the posted message is processed.
                case 1025:
                    BuildPayoffView();
                    return;
                case 1026:
                    BuildComparisonViews();
                    return;
                case 1027:
                    BuildWhatIfView();
                    return;
                case 1028:
                    BuildEvaluatorView();
                    return;
                case 1029:
                    BuildHedgingView();
                    return;
                case 1030:
                    BuildWorkflowView();
                    return;
                case 1031:
                    BuildVolatilityView();
                    return;
                case 1032:
                    ShowMonteCarloView();
                    return;
                case 1033:
                    InitializeGammaScalpingView();
                    return;
                case 1034:
                    UpdateWarningVisibility();
                    return;
                case 1044:
                    // Disposes queued controls on the UI thread; TryDequeue returns false once the
                    // queue is empty, which ends the loop.
                    while (pendingControls.TryDequeue(out var control))
                    {
                        control?.Dispose();
                    }
                    return;
                case 1054:
                    // The what-if form is created only while IsInitialized is true, which the
                    // constructor sets; FormClosing is wired to the state object's own handler.
                    if (portfolioForm.IsInitialized)
                    {
                        var state = new WhatIfMessageState();
                        state.Owner = this;
                        state.MessageForm = new frmEnterWhatIfVolatilityMessage(Strategy, this);
                        state.MessageForm.FormClosing += state.OnMessageClosing;
                        state.MessageForm.Show();
                        state.MessageForm.Show();
                    }
                    return;
                // The constructor posts this when no context was given and autoAddUnderlying is
                // true; auto-sizing runs before AddUnderlying.
                case 1064:
                    ImmediateAutoSize();
                    AddUnderlying();
                    return;
                case 1074:
                    // Invokes the handler directly, with this control as the sender and empty
                    // args.
                    OnVolatilityEditComplete(this, EventArgs.Empty);
                    return;
            }

            base.WndProc(ref m);
        }
    }
}
