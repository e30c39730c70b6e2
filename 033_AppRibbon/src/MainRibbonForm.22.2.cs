/*
 * Starts strategy searches from the main ribbon form and shows each running search as a docked
 * progress panel. The static entry points find the open main form and return if there is none or
 * it is being disposed. If the current thread's managed id equals the form's RefreshCount they do
 * the work directly; otherwise they capture their arguments in a state object and pass its method
 * to Invoke. Each start method asks a strategy or parameter object for a search engine, handing it
 * an event handler bound to a per-search state that holds a fresh Guid. A null engine shows an
 * error dialog; otherwise a CtlSearchInProgress is docked under that Guid.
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
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region "Toolbox Strategy Hedging Charts Iceberg"
        /// <summary>
        /// Opens the template selection window without blocking; a search chosen there comes back
        /// through OnSearchCompleted.
        /// </summary>
        internal void ShowTemplateSelection()
        {
            var display = new FormSimpleTemplateSelection();
            display.DoSearch = OnSearchCompleted;
            display.Show();
        }
        #endregion

        #region "Master Strategy Panel - Searcher"
        /// <summary>
        /// Builds the master strategy panel and docks it; the handler keeps references to both this
        /// form and the control so its callbacks can reach either.
        /// </summary>
        private void InitializeSearchPanels()
        {
            var handler = new MasterStrategyHandler();
            handler.owner = this;
            var control = new CtlMasterStrategy();
            control.Dock = DockStyle.Fill;
            handler.control = control;

            string title = RibbonIcebergStrategyFinder.GetMasterStrategyTitle();
            // The title only gains the strategy name when the control already holds a master
            // strategy; otherwise the plain title from RibbonIcebergStrategyFinder is used.
            if (handler.control.MasterStrategy != null)
                title = string.Format(frmOptimizeParameter.GetString(4, null, 826342231, 10L), title, handler.control.MasterStrategy.Name);

            handler.control.OnStartSearch += DelegateCache.Instance.ForwardEvent;
            // Chain-update and title-change events go to the handler, which relies on the owner
            // and control set above.
            handler.control.OnStartChainsUpdate += handler.OnMasterStrategyChanged;
            handler.control.OnTitleChanged += handler.ApplyMasterStrategy;
            // Uses Guid.Empty as the dock id, whereas each search panel below gets a new Guid.
            this.CreateDockItem(handler.control, title, ViewMode.MasterStrategy, Guid.Empty);
        }
        #endregion

        #region "Dispatch Search Request On UI Thread - Searcher"
        /// <summary>
        /// Matches the EventHandler signature so it can be subscribed directly. The sender and
        /// arguments are stored in an EventForwarder so its Forward method can replay them on the
        /// form's thread.
        /// </summary>
        internal static void InvokeOnUiThread(object sender, EventArgs e)
        {
            var forwarder = new EventForwarder();
            forwarder.sender = sender;
            forwarder.eventArgs = e;

            var form = FindOpenForm() as MainRibbonForm;
            // With no usable main form the event is dropped silently.
            if (form == null || form.IsDisposed || form.Disposing)
                return;

            // When the ids match, the parameters are handled synchronously. Otherwise
            // Control.Invoke blocks the caller until the form's thread has run forwarder.Forward.
            if (form.RefreshCount == Thread.CurrentThread.ManagedThreadId)
                form.HandleSearchParameters(forwarder.sender, forwarder.eventArgs);
            else
                form.Invoke(new MethodInvoker(forwarder.Forward));
        }
        #endregion

        #region "Dispatch Master Strategy On UI Thread - Searcher"
        /// <summary>
        /// Same dispatch as InvokeOnUiThread, but it also carries the panel control, and the direct
        /// path replaces e with EventArgs.Empty.
        /// </summary>
        public static void ShowMasterStrategy(object sender, EventArgs e, CtlMasterStrategy control)
        {
            var state = new ComparisonStateC();
            state.sender = sender;
            state.eventArgs = e;
            state.control = control;

            var form = FindOpenForm() as MainRibbonForm;
            if (form == null || form.IsDisposed || form.Disposing)
                return;

            if (form.RefreshCount == Thread.CurrentThread.ManagedThreadId)
                form.HandleStrategySearch(state.sender as SearchMasterStrategy, EventArgs.Empty, state.control);
            else
                form.Invoke(new MethodInvoker(state.Forward));
        }
        #endregion

        #region "Opening Master Strategy Search - Searcher"
        private void HandleStrategySearch(SearchMasterStrategy strategy, EventArgs e, CtlMasterStrategy control)
        {
            var state = new PlanningStateD();
            state.owner = this;
            state.searchControl = control;
            if (strategy == null)
                return;

            CtlSearchInProgress searchInProgress = null;
            // This Guid names the dock item and stays in the state whose HandleSearchUpdate
            // receives the engine's events, linking the two.
            state.token = Guid.NewGuid();
            EventHandler eventHandler = new EventHandler(state.HandleSearchUpdate);
            // Because of the as cast, a result that is not a SearchEngine counts the same as a
            // null result and leads to the error dialog.
            SearchEngine search = strategy.Find(eventHandler) as SearchEngine;
            if (search == null)
            {
                // The error dialog has no owner window, and no panel is docked.
                beeDialogs.ShowTaskError(RibbonIcebergStrategyFinder.GetErrorMessage(), RibbonIcebergStrategyFinder.GetErrorTitle(), true, (IWin32Window)null);
                return;
            }

            searchInProgress = new CtlSearchInProgress(search);
            searchInProgress.Dock = DockStyle.Fill;
            this.CreateDockItem(searchInProgress, RibbonIcebergStrategyFinder.GetSearchTitle(), ViewMode.SearchInProgress, state.token);
        }
        #endregion

        #region "Opening Search Dialog - Searcher"
        /// <summary>
        /// Chooses the start method by the sender's runtime type, testing SearchParameters before
        /// SearchMasterStrategy; a null sender or any other type is ignored.
        /// </summary>
        private void HandleSearchParameters(object sender, EventArgs e)
        {
            var parameters = sender as SearchParameters;
            if (parameters != null)
            {
                StartSearchForParameters(parameters, e);
                return;
            }

            var master = sender as SearchMasterStrategy;
            if (master == null)
                return;
            StartMasterStrategySearch(master, e);
        }
        #endregion

        #region "Opening Search Dialog Parameters - Searcher"
        /// <summary>
        /// Differs from the master strategy path only in its call Find(handler, 1), its
        /// FinderStateE callback and the finder title on the docked panel.
        /// </summary>
        private void StartSearchForParameters(SearchParameters parameters, EventArgs e)
        {
            var state = new FinderStateE();
            state.owner = this;
            state.parameters = parameters;
            if (state.parameters == null)
                return;

            CtlSearchInProgress searchInProgress = null;
            state.token = Guid.NewGuid();
            EventHandler eventHandler = new EventHandler(state.StartSearch);
            SearchEngine search = state.parameters.Find(eventHandler, 1) as SearchEngine;
            if (search == null)
            {
                beeDialogs.ShowTaskError(RibbonIcebergStrategyFinder.GetErrorMessage(), RibbonIcebergStrategyFinder.GetErrorTitle(), true, (IWin32Window)null);
                return;
            }

            searchInProgress = new CtlSearchInProgress(search);
            searchInProgress.Dock = DockStyle.Fill;
            this.CreateDockItem(searchInProgress, RibbonIcebergStrategyFinder.GetFinderTitle(), ViewMode.SearchInProgress, state.token);
        }
        #endregion

        #region "Opening Daily Master Search Dialog - Searcher"
        /// <summary>
        /// Like StartSearchForParameters, but it calls the master strategy's three-argument Find
        /// with true and routes engine events to StartMasterSearch.
        /// </summary>
        private void StartMasterStrategySearch(SearchMasterStrategy strategy, EventArgs e)
        {
            var state = new MasterStrategySearchContext();
            state.owner = this;
            state.masterStrategy = strategy;
            if (state.masterStrategy == null)
                return;

            CtlSearchInProgress searchInProgress = null;
            state.token = Guid.NewGuid();
            EventHandler eventHandler = new EventHandler(state.StartMasterSearch);
            SearchEngine search = state.masterStrategy.Find(eventHandler, 1, true) as SearchEngine;
            if (search == null)
            {
                beeDialogs.ShowTaskError(RibbonIcebergStrategyFinder.GetErrorMessage(), RibbonIcebergStrategyFinder.GetErrorTitle(), true, (IWin32Window)null);
                return;
            }

            searchInProgress = new CtlSearchInProgress(search);
            searchInProgress.Dock = DockStyle.Fill;
            this.CreateDockItem(searchInProgress, RibbonIcebergStrategyFinder.GetFinderTitle(), ViewMode.SearchInProgress, state.token);
        }
        #endregion

        #region "Display Search Dialog - Searcher"
        /// <summary>
        /// Is the DoSearch callback of the template window. All arguments are copied into the state
        /// before the thread check, so state.OpenStrategy can repeat the request on the form's
        /// thread.
        /// </summary>
        private void OnSearchCompleted(object target, SearchStrategy strategy, SymbolSelection symbolSelection, bool addToRecent, double threshold, string name)
        {
            var state = new SearchStateG();
            state.Owner = this;
            state.Target = target;
            state.Strategy = strategy;
            state.SymbolSelection = symbolSelection;
            state.AddToRecent = addToRecent;
            state.Threshold = threshold;
            state.Name = name;

            var form = FindOpenForm() as MainRibbonForm;
            if (form == null || form.IsDisposed || form.Disposing)
                return;

            // The test is the inverse of the other entry points: off the form's thread it marshals
            // and returns at once, and the search setup below runs only on the form's thread.
            if (form.RefreshCount != Thread.CurrentThread.ManagedThreadId)
            {
                form.Invoke(new MethodInvoker(state.OpenStrategy));
                return;
            }

            CtlSearchInProgress searchInProgress = null;
            state.SessionId = Guid.NewGuid();
            EventHandler eventHandler = new EventHandler(state.OnEngineEvent);
            // The template's symbol selection, recent-list flag, threshold and name are passed
            // straight to the strategy's Find, together with the per-session handler.
            SearchEngine search = state.Strategy.Find(state.SymbolSelection, state.AddToRecent, eventHandler, state.Threshold, state.Name) as SearchEngine;
            if (search == null)
            {
                beeDialogs.ShowTaskError(RibbonIcebergStrategyFinder.GetErrorMessage(), RibbonIcebergStrategyFinder.GetErrorTitle(), true, (IWin32Window)null);
                return;
            }

            searchInProgress = new CtlSearchInProgress(search) { Dock = DockStyle.Fill };
            // Unlike the parameter searches, this panel uses the search title and is keyed by the
            // SessionId Guid created above.
            this.CreateDockItem(searchInProgress, RibbonIcebergStrategyFinder.GetSearchTitle(), ViewMode.SearchInProgress, state.SessionId);
        }
        #endregion
    }
}
