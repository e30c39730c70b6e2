/*
 * Nested helper classes of the main ribbon form that hold state for event handlers and for
 * callbacks queued to the form's thread. In the search flow, FinderStateE, PlanningStateD and
 * MasterStrategySearchContext each handle an event whose sender should be a SearchEngine. Each
 * ignores any other sender, disposes the engine at once if the form is disposing, and otherwise
 * uses BeginInvoke to queue a method on a companion object that holds the engine and a reference
 * back to the starting context. Those queued methods find the dock container registered under the
 * context's token Guid, remove it, and then either show an outcome or build a results view. The
 * remaining classes forward captured events, return a fixed string as a resolver delegate, toggle
 * chart focus, or relabel a master strategy item.
 */
using elbeRen;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Analysis.DataMining;
using beeSettings;
using brameDor.Documents;
using brameDor.Documents.Measures;
using brameDor.Forms;
using brameDor.Properties;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.DesignControls;
using System;
using System.IO;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Pairs the engine that raised the event with the PlanningStateD that received it, so that
        /// ReleaseEngine can run later through BeginInvoke with no arguments.
        /// </summary>
        private sealed class SearchEngineInvoker
        {
            public SearchEngine searchEngine;

            public MainRibbonForm.PlanningStateD context;

            /// <summary>
            /// Queued by PlanningStateD.HandleSearchUpdate. The engine's error text is read for the
            /// dialog before Dispose is called, so the dispose has to stay last.
            /// </summary>
            internal void ReleaseEngine()
            {
                beeDockContainerItem container = (beeDockContainerItem)context.owner.FindDockContainerByGuid(context.token);
                // If no container is found under the token, nothing is removed and a dialog is
                // still shown.
                if (container != null)
                {
                    ColorTableSource.RemoveDockItem<DockContainerItem, Bar>(context.owner.ribbonControl.DocumentBar, container, 638, 'ɶ');
                }
                // A null or empty error message counts as success and shows the completion
                // message. Any other text goes to the error form.
                if (string.IsNullOrEmpty(RibbonIcebergStrategyVolatilitySmile.GetErrorMessage<SearchEngine>(searchEngine, 'Ì', 'ç')))
                {
                    beeDialogs.ShowTaskMessage(RibbonIcebergStrategyFinder.GetSearchCompletedTitle(), RibbonIcebergStrategyFinder.GetSearchCompletedMessage(), false, (IWin32Window)null);
                }
                else
                {
                    global::App.Ribbon.SettingsPanel.ShowTaskErrorForm<string, IWin32Window, string>(RibbonIcebergStrategyFinder.GetSearchErrorTitle(), RibbonIcebergStrategyVolatilitySmile.GetErrorMessage<SearchEngine>(searchEngine, 'Ȩ', 'ȃ'), false, null, 'ə', 578);
                }
                searchEngine.Dispose();
                // Clearing the field stops this invoker from reaching the disposed engine.
                searchEngine = null;
            }
        }

        private sealed partial class PortfolioFileInfo
        {
            /// <summary>
            /// Opens the portfolio file from this instance's Portfolio, Path and IsDirty values. An
            /// exception is logged and not rethrown, and the finally block releases Options whether
            /// the load succeeds or fails.
            /// </summary>
            internal void LoadPortfolio()
            {
                try
                {
                    ColorTableSource.OpenPortfolioFile<string, ctlIxroLioPortfolio>(Portfolio, Path, IsDirty, 198, 187);
                }
                catch (Exception ex)
                {
                    chartStrategy.LogError<zalneBex.Logger, Exception>(RibbonChart.GetLogger(791, 865), ex, 647, 'ˊ');
                }
                finally
                {
                    ExceptionPolicy.Release(Options);
                }
            }
        }

        /// <summary>
        /// Captures a sender, its event args and a master strategy control, so that a parameterless
        /// Forward call can pass all three to the static ShowMasterStrategy.
        /// </summary>
        private sealed class ComparisonStateC
        {
            public object sender;

            public EventArgs eventArgs;

            public CtlMasterStrategy control;

            internal void Forward()
            {
                MainRibbonForm.ShowMasterStrategy(sender, eventArgs, control);
            }
        }

        /// <summary>
        /// Both methods return the captured value and ignore their data and key arguments. Their
        /// signature matches Func&lt;SuspendedStrategyData, string, string&gt;, so either can be
        /// passed as such a delegate.
        /// </summary>
        private sealed class StrategyKeyResolver
        {
            public string value;

            public Func<SuspendedStrategyData, string, string> nameResolver;

            public Func<SuspendedStrategyData, string, string> keyResolver;

            internal string ResolveKey(SuspendedStrategyData data, string key)
            {
                return value;
            }

            internal string ResolveName(SuspendedStrategyData data, string key)
            {
                return value;
            }
        }

        private sealed class MasterStrategyHandler
        {
            public CtlMasterStrategy control;

            public MainRibbonForm owner;

            /// <summary>
            /// Passes the event through to the static ShowMasterStrategy together with the bound
            /// control.
            /// </summary>
            internal void OnMasterStrategyChanged(object sender, EventArgs e)
            {
                MainRibbonForm.ShowMasterStrategy(sender, e, control);
            }

            /// <summary>
            /// Builds the label from the base caption. When the control reports a non-empty
            /// strategy name, the format string combines the caption with that name. When the name
            /// is empty or null, the label is just the base caption.
            /// </summary>
            internal void ApplyMasterStrategy(object sender, EventArgs e)
            {
                string caption = RibbonIcebergStrategyFinder.GetMasterStrategyCaption();
                if (!string.IsNullOrEmpty(ColorTableSource.GetStrategyName<CtlMasterStrategy>(control, 636, 'Ȯ')))
                {
                    caption = string.Format(frmOptimizeParameter.GetString(2, null, 826342225, 7L), caption, ColorTableSource.GetStrategyName<CtlMasterStrategy>(control, 545, 'ɳ'));
                }
                // The finished caption is applied by the owning form to this handler's control.
                owner.SetItemLabel(control, caption);
            }
        }

        /// <summary>
        /// Captures a sender and its event args so a parameterless Forward call can hand them to
        /// the static InvokeOnUiThread.
        /// </summary>
        private sealed class EventForwarder
        {
            public object sender;

            public EventArgs eventArgs;

            internal void Forward()
            {
                MainRibbonForm.InvokeOnUiThread(sender, eventArgs);
            }
        }

        private sealed class SearchResultsContext
        {
            public SearchEngine searchEngine;

            public FinderStateE context;

            /// <summary>
            /// Queued by FinderStateE.StartSearch. The form can start disposing between the moment
            /// this is queued and the moment it runs, so the check is repeated here and the engine
            /// is disposed if it fails.
            /// </summary>
            internal void ShowResults()
            {
                if (context.owner.IsDisposed || context.owner.Disposing)
                {
                    searchEngine.Dispose();
                    searchEngine = null;
                    return;
                }
                // The placeholder is removed before the cancellation check, so it goes away even
                // for a cancelled search. Only an item of type beeDockContainerItem is removed.
                DockContainerItem item = context.owner.FindDockContainerByGuid(context.token);
                if (item is beeDockContainerItem)
                {
                    ColorTableSource.RemoveDockItem<DockContainerItem, Bar>(context.owner.ribbonControl.DocumentBar, (beeDockContainerItem)item, 192, 'È');
                }
                // A cancelled search disposes the engine and creates no results view.
                if (RibbonChartImages.IsSearchCancelled<SearchParameters>(context.parameters, 905, 974))
                {
                    searchEngine.Dispose();
                    searchEngine = null;
                    return;
                }
                // Otherwise the engine is handed to the new results list and is not disposed here.
                // The new dock item gets a fresh Guid, not the search token.
                CtlSearchResultsList resultsList = new CtlSearchResultsList(searchEngine);
                resultsList.Dock = DockStyle.Fill;
                context.owner.CreateDockItem(resultsList, RibbonIcebergStrategyFinder.GetSearchResultsCaption(), ViewMode.SearchResults, Guid.NewGuid());
            }
        }

        /// <summary>
        /// Has the same shape as StrategyKeyResolver: both methods return the captured value
        /// whatever arguments they receive.
        /// </summary>
        private sealed class PortfolioState
        {
            public string value;

            public Func<SuspendedStrategyData, string, string> nameResolver;

            public Func<SuspendedStrategyData, string, string> keyResolver;

            internal string ResolveName(SuspendedStrategyData data, string key)
            {
                return value;
            }

            internal string ResolveKey(SuspendedStrategyData data, string key)
            {
                return value;
            }
        }

        /// <summary>
        /// Also returns its captured value from both resolver methods and ignores the arguments.
        /// </summary>
        private sealed class ExportState
        {
            public string value;

            public Func<SuspendedStrategyData, string, string> nameResolver;

            public Func<SuspendedStrategyData, string, string> keyResolver;

            internal string ResolveName(SuspendedStrategyData data, string key)
            {
                return value;
            }

            internal string ResolveKey(SuspendedStrategyData data, string key)
            {
                return value;
            }
        }

        private sealed class ChartFocusHandler
        {
            public ButtonItem button;

            public MainRibbonForm owner;

            /// <summary>
            /// Flips the button first and then applies the new checked state. Focus moves only when
            /// the button ends up checked. A missing active chart or stock chart control ends the
            /// handler with no change.
            /// </summary>
            internal void UpdateChartFocus(object sender, EventArgs e)
            {
                button.Checked = !button.Checked;
                ctlOptimizationEstimate.ApplyCheckedState(button.Checked, 586, 558);
                if (!button.Checked)
                {
                    return;
                }
                miraFen.ctlChart chart = owner.GetActiveChart();
                if (chart == null)
                {
                    return;
                }
                StockChartDX.StockChartControl stockChart = chart.StockChartX1;
                if (stockChart != null)
                {
                    stockChart.Focus();
                }
            }
        }

        /// <summary>
        /// Holds the owning form, the token Guid under which the placeholder dock container was
        /// registered, and the search parameters that ShowResults later checks for cancellation.
        /// </summary>
        private sealed class FinderStateE
        {
            public MainRibbonForm owner;

            public Guid token;

            public SearchParameters parameters;

            /// <summary>
            /// Returns at once if the sender is not a SearchEngine. The results work is queued with
            /// BeginInvoke, and this handler returns without waiting for it.
            /// </summary>
            internal void StartSearch(object sender, EventArgs e)
            {
                SearchResultsContext results = new SearchResultsContext();
                results.context = this;
                results.searchEngine = sender as SearchEngine;
                if (results.searchEngine == null)
                {
                    return;
                }
                // BeginInvoke needs a live window handle, so when the form is disposing the engine
                // is disposed directly and nothing is queued.
                if (owner.IsDisposed || owner.Disposing)
                {
                    results.searchEngine.Dispose();
                    results.searchEngine = null;
                    return;
                }
                owner.BeginInvoke(new MethodInvoker(results.ShowResults));
            }
        }

        private sealed class PlanningStateD
        {
            public MainRibbonForm owner;

            public Guid token;

            public CtlMasterStrategy searchControl;

            /// <summary>
            /// Follows the StartSearch pattern but queues ReleaseEngine instead. The optional
            /// searchControl is then notified right away on the calling thread, without waiting for
            /// the queued call to run.
            /// </summary>
            internal void HandleSearchUpdate(object sender, EventArgs e)
            {
                SearchEngineInvoker invoker = new SearchEngineInvoker();
                invoker.context = this;
                invoker.searchEngine = sender as SearchEngine;
                if (invoker.searchEngine == null)
                {
                    return;
                }
                if (owner.IsDisposed || owner.Disposing)
                {
                    invoker.searchEngine.Dispose();
                    invoker.searchEngine = null;
                    return;
                }
                owner.BeginInvoke(new MethodInvoker(invoker.ReleaseEngine));
                if (searchControl != null)
                {
                    searchControl.ChainsUpdateCompleted();
                }
            }
        }

        private sealed class MasterStrategySearchContext
        {
            public MainRibbonForm owner;

            public Guid token;

            public SearchMasterStrategy masterStrategy;

            /// <summary>
            /// Follows the same pattern: it ignores a sender that is not a SearchEngine, disposes
            /// the engine if the form is disposing, and otherwise queues SetupResultsView on a new
            /// ResultsViewSetup.
            /// </summary>
            internal void StartMasterSearch(object sender, EventArgs e)
            {
                ResultsViewSetup setup = new ResultsViewSetup();
                setup.Context = this;
                setup.Engine = sender as SearchEngine;
                if (setup.Engine == null)
                {
                    return;
                }
                if (owner.IsDisposed || owner.Disposing)
                {
                    setup.Engine.Dispose();
                    setup.Engine = null;
                    return;
                }
                owner.BeginInvoke(new MethodInvoker(setup.SetupResultsView));
            }
        }

        private sealed partial class ResultsViewSetup
        {
            /// <summary>
            /// Set by StartMasterSearch to the engine that raised the event.
            /// </summary>
            public SearchEngine Engine;

            /// <summary>
            /// Gives the queued setup a route back to the owning form and the token.
            /// </summary>
            public MainRibbonForm.MasterStrategySearchContext Context;
        }
    }
}
