/*
 * Starts strategy searches from several entry points and docks a progress panel for each search
 * that starts. RefreshOnUiThread, HandleStrategyUpdate and RunStrategyBacktest first pack their
 * inputs into a small helper object. Each then finds the running MainRibbonForm through
 * FindInstance, drops the call if that form is disposed or disposing, and either continues
 * directly on the UI thread or marshals the helper's forwarding method through Invoke. The four
 * search starters follow one sequence: make a new Guid on the helper, bind an EventHandler to the
 * helper, and call a StartSearch. If the result is not a SearchEngine they show a task error;
 * otherwise they dock a CtlSearchInProgress under that same Guid.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using beeUI;

using DevComponents.DotNetBar;

using IxroLio.Search.Engine;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.DesignControls;
using IxroLio.Search.UI.SimpleDesign;

namespace App.Ribbon
{
    /// <summary>
    /// Implements the dockable main window.
    /// </summary>
    /// <para name="it">
    /// Implementa la finestra principale dockabile.
    /// </para>
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal void ShowTemplateSelection()
        {
            FormSimpleTemplateSelection templateSelection = new FormSimpleTemplateSelection();
            // The selection form is shown modeless, so start requests arrive later through this
            // event and go to RunStrategyBacktest.
            templateSelection.OnStartSearch += new FormSimpleTemplateSelection.OnStartSearchDelegate(RunStrategyBacktest);
            templateSelection.Show();
        }

        private void BuildMasterStrategyTab()
        {
            // Masterstrategy.
            MasterStrategyOpener opener = new MasterStrategyOpener();
            // The opener keeps references to this form and to the strategy control, and the
            // handlers wired below are its methods, so they act on those two objects.
            opener.Owner = this;

            CtlMasterStrategy masterStrategy = new CtlMasterStrategy();
            masterStrategy.Dock = DockStyle.Fill;
            opener.Strategy = masterStrategy;

            string title = RibbonIcebergStrategyFinder.MasterStrategyCaption();

            // The loaded strategy's name is added to the title only when the control already holds
            // a master strategy; otherwise the caption is used alone.
            if (opener.Strategy.MasterStrategy != null)
            {
                title = string.Format(frmMain.ReadString('ü', 869898807, 1), title, opener.Strategy.MasterStrategy.Name);
            }

            // Search start goes to the shared ClickHandlers instance, while chain updates are
            // routed to the opener.
            opener.Strategy.OnStartSearch += new EventHandler(ClickHandlers.Instance.RefreshPanelLayout);
            opener.Strategy.OnStartChainsUpdate += new EventHandler(opener.OnOpenClick);

            // Title changes are also handled by the opener. The panel below is docked with
            // Guid.Empty, whereas every search-progress panel gets a fresh Guid.
            opener.Strategy.OnTitleChanged += new EventHandler(opener.OpenStrategy);

            // Show the dockable window.
            CreateDockContainer(opener.Strategy, title, ChartDisplayMode.MasterStrategy, Guid.Empty);
        }

        /// <summary>
        /// Can be called from any thread. Sender and args are stored on the forwarder first so that
        /// the marshalled call has them. When FindInstance yields no MainRibbonForm, nothing
        /// happens.
        /// </summary>
        internal static void RefreshOnUiThread(object sender, EventArgs e)
        {
            EventForwarder forwarder = new EventForwarder();
            forwarder.Sender = sender;
            forwarder.Args = e;

            if (FindInstance() is MainRibbonForm window)
            {
                // Calling Invoke on a disposed form would throw, so events that arrive during
                // shutdown are dropped.
                if (window.IsDisposed || window.Disposing)
                {
                    return;
                }

                if (window.UiThreadId == Thread.CurrentThread.ManagedThreadId)
                {
                    window.ApplySearchParameters(forwarder.Sender, forwarder.Args);
                }
                else
                {
                    // Invoke is synchronous, so the calling thread waits until Forward has run on
                    // the UI thread.
                    window.Invoke(new MethodInvoker(forwarder.Forward));
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as RefreshOnUiThread. On the direct path the sender is cast to
        /// SearchMasterStrategy and e is replaced by EventArgs.Empty. A sender of any other type
        /// becomes null, and RunSearchEngine then returns without starting anything.
        /// </summary>
        public static void HandleStrategyUpdate(object sender, EventArgs e, CtlMasterStrategy control)
        {
            MasterEventForwarder forwarder = new MasterEventForwarder();
            forwarder.Sender = sender;
            forwarder.Args = e;
            forwarder.Strategy = control;

            if (FindInstance() is MainRibbonForm window)
            {
                if (window.IsDisposed || window.Disposing)
                {
                    return;
                }

                if (window.UiThreadId == Thread.CurrentThread.ManagedThreadId)
                {
                    window.RunSearchEngine(forwarder.Sender as SearchMasterStrategy, EventArgs.Empty, forwarder.Strategy);
                }
                else
                {
                    window.Invoke(new MethodInvoker(forwarder.Forward));
                }
            }
        }

        /// <summary>
        /// The handler and connection.Id are set before the search starts, and the same Id is later
        /// passed to the dock container, which ties the panel to this connection object.
        /// </summary>
        private void RunSearchEngine(SearchMasterStrategy sender, EventArgs e, CtlMasterStrategy control)
        {
            ConnectionLostHandler connection = new ConnectionLostHandler();
            connection.Owner = this;
            connection.Strategy = control;

            // Masterstrategy.
            if (sender == null)
            {
                return;
            }

            CtlSearchInProgress progress = null;
            connection.Id = Guid.NewGuid();
            EventHandler handler = new EventHandler(connection.OnConnectionLost);

            // The result is typed only as IDisposable. Anything that is not a SearchEngine, null
            // included, leads to the error dialog and no panel.
            IDisposable engine = sender.StartSearch(handler);
            if (!(engine is SearchEngine))
            {
                beeDialogs.ShowTaskError(RibbonIcebergStrategyFinder.SearchFailedCaption(), RibbonIcebergStrategyFinder.SearchFailedText(), true, null);
                return;
            }

            progress = new CtlSearchInProgress(engine as SearchEngine);
            progress.Dock = DockStyle.Fill;
            CreateDockContainer(progress, RibbonIcebergStrategyFinder.SearchInProgressCaption(), ChartDisplayMode.SearchProgress, connection.Id);
        }

        /// <summary>
        /// Dispatches on the sender's runtime type, checking SearchParameters first and
        /// SearchMasterStrategy second. Any other sender, or null, is ignored.
        /// </summary>
        private void ApplySearchParameters(object sender, EventArgs e)
        {
            SearchParameters parameters = sender as SearchParameters;
            if (parameters != null)
            {
                StartSearchProgress(parameters, e);
                return;
            }

            SearchMasterStrategy masterStrategy = sender as SearchMasterStrategy;
            if (masterStrategy is SearchMasterStrategy)
            {
                ShowMasterStrategyProgress(masterStrategy, e);
            }
        }

        private void StartSearchProgress(SearchParameters sender, EventArgs e)
        {
            ButtonIconAnchor anchor = new ButtonIconAnchor();
            anchor.Owner = this;
            anchor.Parameters = sender;

            // A null sender ends here, before an Id is assigned or a search is started.
            if (anchor.Parameters == null)
            {
                return;
            }

            CtlSearchInProgress progress = null;
            anchor.Id = Guid.NewGuid();
            EventHandler handler = new EventHandler(anchor.OnEngineAttached);

            object engine = anchor.Parameters.StartSearch(handler, 1);
            if ((engine as SearchEngine) == null)
            {
                beeDialogs.ShowTaskError(RibbonIcebergStrategyFinder.SearchFailedCaption(), RibbonIcebergStrategyFinder.SearchFailedText(), true, null);
                return;
            }

            // The progress control receives the engine that StartSearch returned, and the panel is
            // registered under anchor.Id.
            progress = new CtlSearchInProgress(engine as SearchEngine);
            progress.Dock = DockStyle.Fill;

            CreateDockContainer(progress, RibbonIcebergStrategyFinder.ParametersSearchCaption(), ChartDisplayMode.SearchProgress, anchor.Id);
        }

        private void ShowMasterStrategyProgress(SearchMasterStrategy sender, EventArgs e)
        {
            // Masterstrategy.
            SettingsKey settings = new SettingsKey();
            settings.Owner = this;
            settings.Strategy = sender;

            if (settings.Strategy == null)
            {
                return;
            }

            CtlSearchInProgress progress = null;
            settings.Id = Guid.NewGuid();
            EventHandler handler = new EventHandler(settings.OnEngineStarted);

            // Unlike the other starters, this one starts the search through the static
            // DataManagerExt.StartSearch rather than a method on the strategy.
            object engine = DataManagerExt.StartSearch(settings.Strategy, handler, 1);
            if (!(engine is SearchEngine))
            {
                beeDialogs.ShowTaskError(RibbonIcebergStrategyFinder.SearchFailedCaption(), RibbonIcebergStrategyFinder.SearchFailedText(), true, null);
                return;
            }

            progress = new CtlSearchInProgress((SearchEngine)engine);
            progress.Dock = DockStyle.Fill;

            CreateDockContainer(progress, RibbonIcebergStrategyFinder.ParametersSearchCaption(), ChartDisplayMode.SearchProgress, settings.Id);
        }

        /// <summary>
        /// All arguments are stored on the helper before the thread check, so a marshalled call
        /// through search.Run has everything it needs. The form that is checked is the one
        /// FindInstance returns, not necessarily this instance.
        /// </summary>
        private void RunStrategyBacktest(object sender, SearchStrategy strategy, DataFeed.SymbolSelection selection, bool flag, double amount, string name)
        {
            SearchEventHandler search = new SearchEventHandler();
            search.Owner = this;
            search.Sender = sender;
            search.Strategy = strategy;
            search.Selection = selection;
            search.Flag = flag;
            search.Amount = amount;
            search.Name = name;

            if (!(FindInstance() is MainRibbonForm window))
            {
                return;
            }

            if (window.IsDisposed || window.Disposing)
            {
                return;
            }

            // When called off the UI thread, the method hands over to search.Run and returns. The
            // Guid, the handler and the search start below happen only on the UI-thread path.
            if (window.UiThreadId != Thread.CurrentThread.ManagedThreadId)
            {
                window.Invoke(new MethodInvoker(search.Run));
                return;
            }

            CtlSearchInProgress progress = null;
            search.Id = Guid.NewGuid();
            EventHandler handler = new EventHandler(search.OnSearchClicked);

            // Selection, flag, amount and name are passed through to the strategy unchanged.
            object engine = search.Strategy.StartSearch(search.Selection, search.Flag, handler, search.Amount, search.Name);
            SearchEngine searchEngine = engine as SearchEngine;
            if (searchEngine == null)
            {
                beeDialogs.ShowTaskError(RibbonIcebergStrategyFinder.SearchFailedCaption(), RibbonIcebergStrategyFinder.SearchFailedText(), true, null);
                return;
            }

            progress = new CtlSearchInProgress((SearchEngine)engine);
            progress.Dock = DockStyle.Fill;

            // The panel uses SearchInProgressCaption, the same as RunSearchEngine, while the
            // parameter-based starters use ParametersSearchCaption.
            CreateDockContainer(progress, RibbonIcebergStrategyFinder.SearchInProgressCaption(), ChartDisplayMode.SearchProgress, search.Id);
        }
    }
}
