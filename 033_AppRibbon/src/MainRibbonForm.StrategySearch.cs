/*
 * Starts master strategy, parameter and template-driven searches from the main ribbon form, and
 * shows each running search as a docked progress panel. The static and delegate entry points share
 * one pattern. They find the existing form and stop when there is none or when either readiness
 * check returns true. They then compare the form's RefreshCount with a value derived from the
 * current thread: on a mismatch they marshal a state object's method onto the form, otherwise they
 * do the work directly. Each search start packs its inputs into a small state object, generates an
 * id, gives the engine a completion handler bound to that state, and docks a CtlSearchInProgress
 * registered under the same id. A start call that yields no engine shows a task dialog instead of
 * a panel.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DataFeed;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.DesignControls;
using IxroLio.Search.UI.SimpleDesign;
using beeUI;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Opens the template selection form without blocking, after wiring its start-search
        /// delegate to ExecuteSearch, so a search launched from that form enters ExecuteSearch with
        /// the chosen strategy, symbols and drawdown settings.
        /// </summary>
        internal void ShowTemplateSelection()
        {
            FormSimpleTemplateSelection designForm = new FormSimpleTemplateSelection();
            ctlOptimizationEstimate.BindStartSearchHandler<FormSimpleTemplateSelection, FormSimpleTemplateSelection.OnStartSearchDelegate>(designForm, new FormSimpleTemplateSelection.OnStartSearchDelegate(ExecuteSearch), 650, '˅');
            designForm.Show();
        }

        /// <summary>
        /// Builds a master strategy design panel whose control is held by a MasterStrategyState;
        /// that state's handlers receive the control's chain-update and title-changed events. The
        /// panel is docked as PanelKind.StrategyDesign with Guid.Empty rather than a generated id.
        /// </summary>
        private void BuildMasterStrategyView()
        {
            object o;

            MasterStrategyState state = new MasterStrategyState();
            state.Owner = this;

            CtlMasterStrategy ctl = new CtlMasterStrategy();
            ThemeSelectorControl.SetDock<Control>(ctl, DockStyle.Fill, 773, ';');
            state.Strategy = ctl;

            // The caption starts as the plain tooltip text. It is replaced by a formatted message
            // that includes the strategy's name only when the control already holds a master
            // strategy.
            o = RibbonIcebergStrategyFinder.GetTooltipText();

            if (RibbonTools.GetMasterStrategy<CtlMasterStrategy>(state.Strategy, 'Į', 319) != null)
                o = RibbonNew.FormatMessage<object, string, object>(RibbonOverSpreadWatchlist.DecodeString(96012387, 2, null), (string)o, frmMain.GetSearchStrategyName<SearchMasterStrategy>(RibbonTools.GetMasterStrategy<CtlMasterStrategy>(state.Strategy, '[', 74), 984, 934), 'ȱ', 563);

            // The shared open handler is created on first use and cached in
            // EventHandlers.OnOpenHandler, so every panel built here subscribes the same delegate
            // instance.
            chartBacktest.SubscribeStrategyEvent<EventHandler, CtlMasterStrategy>(state.Strategy, EventHandlers.OnOpenHandler ?? (EventHandlers.OnOpenHandler = new EventHandler(EventHandlers.Shared.OnRefreshClick)), 'ć', 275);
            state.Strategy.OnStartChainsUpdate += new EventHandler(state.OnStrategyEvent);

            state.Strategy.OnTitleChanged += new EventHandler(state.OnStrategyFormatted);
            CreateDockContainer(state.Strategy, (string)o, PanelKind.StrategyDesign, Guid.Empty);
        }

        /// <summary>
        /// The sender and args are captured in a forwarder before any check, so the marshalled
        /// Forward call has them available without needing the parameters.
        /// </summary>
        internal static void ForwardToUiThread(object p, EventArgs D)
        {
            SenderArgsForwarder forwarder = new SenderArgsForwarder();
            forwarder.Sender = p;
            forwarder.Args = D;

            // The event is dropped, not queued, when no form exists or when either readiness check
            // returns true.
            MainRibbonForm form = FindExistingInstance();
            if (form == null)
                return;
            if (TradingSettingsPanel.IsControlReady<Control>(form, 881, 876))
                return;
            if (TradingSettingsPanel.IsControlReady<Control>(form, 17, 13))
                return;

            // When RefreshCount differs from the value derived from the current thread,
            // Control.Invoke runs Forward synchronously on the thread that owns the form's handle.
            // Otherwise the event is dispatched directly on the calling thread.
            if (form.RefreshCount != StrategyForm.ConnectWorkerThread<Thread>(brameDor.Resources.UserControls.ctlWeb.GetCurrentThread(118, 78), 999, 962))
                form.Invoke(new MethodInvoker(forwarder.Forward));
            else
                form.DispatchSearchEvent(forwarder.Sender, forwarder.Args);
        }

        /// <summary>
        /// Follows the same guard and marshalling pattern as ForwardToUiThread. The direct path
        /// passes EventArgs.Empty in place of D and casts the sender to SearchMasterStrategy; a
        /// sender of any other type becomes null there, and nothing is started.
        /// </summary>
        public static void RequestSearch(object p, EventArgs D, CtlMasterStrategy control)
        {
            SearchStartState state = new SearchStartState();
            state.Sender = p;
            state.Args = D;
            state.Strategy = control;

            MainRibbonForm form = FindExistingInstance();
            if (form == null)
                return;
            if (TradingSettingsPanel.IsControlReady<Control>(form, 913, 908))
                return;
            if (TradingSettingsPanel.IsControlReady<Control>(form, 826, 806))
                return;

            if (form.RefreshCount != StrategyForm.ConnectWorkerThread<Thread>(brameDor.Resources.UserControls.ctlWeb.GetCurrentThread(194, 250), 812, 777))
                form.Invoke(new MethodInvoker(state.ForwardWithStrategy));
            else
                form.ShowSearchProgress(state.Sender as SearchMasterStrategy, EventArgs.Empty, state.Strategy);
        }

        /// <summary>
        /// Starts a master strategy search and docks its progress panel. The id generated into the
        /// state is the same one the panel is registered under, so the state and the panel carry
        /// matching ids.
        /// </summary>
        private void ShowSearchProgress(SearchMasterStrategy p, EventArgs D, CtlMasterStrategy control)
        {
            MontecarloState state = new MontecarloState();
            state.Owner = this;
            state.Strategy = control;

            // A null strategy returns before any id is generated or any search is started.
            if (p == null)
                return;
            object o;
            o = null;
            state.Id = brameDor.frmAbout.CreateGuid('͵', 783);
            EventHandler handler = new EventHandler(state.HandleSearchEvent);

            SearchEngine se = (SearchEngine)DataManagerExt.StartMasterStrategySearch<EventHandler, SearchMasterStrategy>(p, handler, 561, 576);

            // A null engine means no search is running: the user sees a task dialog and no panel
            // is created.
            if (se == null)
            {
                RibbonOverSpreadScanner.ShowTaskDialog<string, string, IWin32Window>(RibbonIcebergStrategyFinder.GetFooterText(), RibbonIcebergStrategyFinder.GetHeaderText(), true, null, 'ρ', 'ϩ');
                return;
            }

            CtlSearchInProgress progress = new CtlSearchInProgress(se);
            ThemeSelectorControl.SetDock<Control>(progress, DockStyle.Fill, 405, 'Ǯ');
            o = progress;
            CreateDockContainer((CtlSearchInProgress)o, RibbonIcebergStrategyFinder.GetErrorText(), PanelKind.SearchProgress, state.Id);
        }

        /// <summary>
        /// SearchParameters is tested before SearchMasterStrategy. A sender that matches neither
        /// type is ignored without any message.
        /// </summary>
        private void DispatchSearchEvent(object p, EventArgs D)
        {
            SearchParameters parameters = p as SearchParameters;
            if (parameters != null)
            {
                StartParameterSearch(parameters, D);
                return;
            }

            SearchMasterStrategy sse = p as SearchMasterStrategy;
            if (sse != null)
                StartStrategySearch(sse, D);
        }

        private void StartParameterSearch(SearchParameters p, EventArgs D)
        {
            ParameterSearchState state = new ParameterSearchState();
            state.Owner = this;
            state.Parameters = p;

            // Returning here, before CreateGuid, means a null parameter set leaves no id, handler
            // or panel behind.
            if (state.Parameters == null)
                return;
            object o;
            o = null;
            state.Id = brameDor.frmAbout.CreateGuid('ʲ', 712);
            EventHandler handler = new EventHandler(state.OnSearchRequested);

            // The handler is bound to this call's own state object, so each running search reports
            // back with its own parameters and id.
            object se = GlobalWorkspace.StartParametersSearch<SearchParameters, EventHandler>(state.Parameters, handler, 1, 38, 62);

            if ((SearchEngine)se == null)
            {
                RibbonOverSpreadScanner.ShowTaskDialog<string, string, IWin32Window>(RibbonIcebergStrategyFinder.GetFooterText(), RibbonIcebergStrategyFinder.GetHeaderText(), true, null, 'î', 'Æ');
                return;
            }

            CtlSearchInProgress progress = new CtlSearchInProgress(se as SearchEngine);
            ThemeSelectorControl.SetDock<Control>(progress, DockStyle.Fill, 869, '̞');
            o = progress;
            CreateDockContainer((CtlSearchInProgress)o, RibbonIcebergStrategyFinder.GetTitleText(), PanelKind.SearchProgress, state.Id);
        }

        private void StartStrategySearch(SearchMasterStrategy p, EventArgs D)
        {
            SearchCompletionHandler state = new SearchCompletionHandler();
            state.Form = this;
            state.MasterStrategy = p;

            if (state.MasterStrategy == null)
                return;
            object o;
            o = null;
            state.OperationId = brameDor.frmAbout.CreateGuid('Ĭ', 342);
            EventHandler handler = new EventHandler(state.OnEngineCompleted);

            object se = RibbonIcebergStrategy3DAnalysis.StartStrategySearchEngine<EventHandler, SearchMasterStrategy>(state.MasterStrategy, handler, 1, true, 819, 'ͪ');

            // The type test catches both a null result and an object that is not an engine, and
            // shows the error dialog in either case.
            if (!(se is SearchEngine))
            {
                RibbonOverSpreadScanner.ShowTaskDialog<string, string, IWin32Window>(RibbonIcebergStrategyFinder.GetFooterText(), RibbonIcebergStrategyFinder.GetHeaderText(), true, null, 'ʕ', 'ʽ');
                return;
            }

            CtlSearchInProgress progress = new CtlSearchInProgress(se as SearchEngine);
            ThemeSelectorControl.SetDock<Control>(progress, DockStyle.Fill, 635, 'Ȁ');
            o = progress;
            CreateDockContainer(o as CtlSearchInProgress, RibbonIcebergStrategyFinder.GetTitleText(), PanelKind.SearchProgress, state.OperationId);
        }

        /// <summary>
        /// Packs the template form's arguments into a ChainSearchState first, so the marshalled
        /// call through OpenStrategyFromSearch has them available.
        /// </summary>
        private void ExecuteSearch(object p, SearchStrategy search, SymbolSelection symbol, bool autoObservable, double admittedMaxDrawdown, string drawdownType)
        {
            ChainSearchState state = new ChainSearchState();
            state.ParentForm = this;
            state.Target = p;
            state.Strategy = search;
            state.Symbols = symbol;
            state.Reload = autoObservable;
            state.Amount = admittedMaxDrawdown;
            state.Label = drawdownType;

            MainRibbonForm form = FindExistingInstance();
            if (form == null)
                return;
            if (TradingSettingsPanel.IsControlReady<Control>(form, 489, 500))
                return;
            if (TradingSettingsPanel.IsControlReady<Control>(form, 427, 439))
                return;

            // On a mismatch the state's method goes to InvokeOnControl, and this call returns
            // without starting a search itself.
            if (form.RefreshCount != StrategyForm.ConnectWorkerThread<Thread>(brameDor.Resources.UserControls.ctlWeb.GetCurrentThread(706, 762), 793, 828))
            {
                ViewControlHelpers.InvokeOnControl<Control, Delegate>(form, new MethodInvoker(state.OpenStrategyFromSearch), 222, '£');
                return;
            }

            UserControl o;
            o = null;
            state.Token = brameDor.frmAbout.CreateGuid(':', 64);
            EventHandler handler = new EventHandler(state.OnSearchFinished);

            // Starts the search with the packed strategy, symbols, reload flag, drawdown amount
            // and label, plus a completion handler bound to the same state that holds Token.
            object search2 = RibbonOverSpreadScanner.StartIcebergSearch<EventHandler, string, SymbolSelection, SearchStrategy>(state.Strategy, state.Symbols, state.Reload, handler, state.Amount, state.Label, 'Ȁ', 541);

            // Both a null result and a non-engine object reach this branch. The dialog here goes
            // through beeDialogs.ShowTaskError rather than the task dialog helper used by the
            // other starters.
            if (!(search2 is SearchEngine))
            {
                beeDialogs.ShowTaskError(RibbonIcebergStrategyFinder.GetFooterText(), RibbonIcebergStrategyFinder.GetHeaderText(), true, null);
                return;
            }

            // Unlike the other starters, Dock is set directly on the control. The panel is
            // registered under state.Token, matching the id the completion handler's state
            // carries.
            CtlSearchInProgress progress = new CtlSearchInProgress(search2 as SearchEngine);
            progress.Dock = DockStyle.Fill;
            o = progress;
            CreateDockContainer(o as CtlSearchInProgress, RibbonIcebergStrategyFinder.GetErrorText(), PanelKind.SearchProgress, state.Token);
        }
    }
}
