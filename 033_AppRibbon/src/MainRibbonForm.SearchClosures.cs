// The closure classes of MainRibbonForm.StrategySearch.cs's last two search starters
// (StartStrategySearch, ExecuteSearch) and the results step of its parameter search (MainRibbonForm.PortfolioScopes.cs's
// SearchEngineState.LoadResults), which no file holds. Their fields are the ones MainRibbonForm.StrategySearch.cs sets; their bodies follow
// the twin closures of MainRibbonForm.89.3.cs / 90.3.cs (SettingsKey, ButtonImageKeys, StrategyResultsOpener,
// SearchEventHandler) in plain calls.
using System;
using System.Windows.Forms;
using DataFeed;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.DesignControls;
using beeUI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        // The search-results panel (twin: ChartDisplayMode.SearchResults in MainRibbonForm.14.3.cs); its caption is a
        // decoder text in the twin and is not pinned here, so the panel is docked with no caption.
        private void DockSearchResults(SearchEngine engine, Guid progressId)
        {
            if (IsDisposed || Disposing)
            {
                engine.Dispose();
                return;
            }
            beeDockContainerItem dockItem = FindDockContainerByGuid(progressId);
            if (dockItem != null)
                ribbonBar.CloseDockTab(dockItem);
            CtlSearchResultsList resultsList = new CtlSearchResultsList(engine);
            resultsList.Dock = DockStyle.Fill;
            CreateDockContainer(resultsList, string.Empty, PanelKind.SearchResults, Guid.NewGuid());
        }

        // Raised by the engine of a parameter search once it ends (MainRibbonForm.PortfolioScopes.cs posts it).
        private sealed partial class SearchEngineState
        {
            internal void LoadResults()
            {
                Context.Owner.DockSearchResults(Engine, Context.Id);
                Engine = null;
            }
        }

        // StartStrategySearch's state: the master strategy searched and the id of its progress panel.
        private sealed class SearchCompletionHandler
        {
            public MainRibbonForm Form;

            public SearchMasterStrategy MasterStrategy;

            public Guid OperationId;

            internal void OnEngineCompleted(object sender, EventArgs e)
            {
                SearchEngine engine = sender as SearchEngine;
                if (engine == null)
                    return;
                if (Form.IsDisposed || Form.Disposing)
                {
                    engine.Dispose();
                    return;
                }
                Form.BeginInvoke(new MethodInvoker(() => Form.DockSearchResults(engine, OperationId)));
            }
        }

        // ExecuteSearch's arguments, kept so the call can be replayed on the window's thread, and the id of its
        // progress panel.
        internal sealed class ChainSearchState
        {
            public MainRibbonForm ParentForm;

            public object Target;

            public SearchStrategy Strategy;

            public SymbolSelection Symbols;

            public bool Reload;

            public double Amount;

            public string Label;

            public Guid Token;

            internal void OpenStrategyFromSearch()
            {
                ParentForm.ExecuteSearch(Target, Strategy, Symbols, Reload, Amount, Label);
            }

            internal void OnSearchFinished(object sender, EventArgs e)
            {
                SearchEngine engine = sender as SearchEngine;
                if (engine == null)
                    return;
                if (ParentForm.IsDisposed || ParentForm.Disposing)
                {
                    engine.Dispose();
                    return;
                }
                ParentForm.BeginInvoke(new MethodInvoker(() => ParentForm.DockSearchResults(engine, Token)));
            }
        }
    }
}
