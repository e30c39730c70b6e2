/*
 * Handles the portfolio control's actions: starting a simulation, building a watchlist from
 * strategy underlyings, and reacting to tab switches. RunSimulation gathers parameters from a
 * modal wizard on the UI thread and then hands a SimulationState to a thread-pool thread.
 * CreateWatchlist walks the portfolio's strategies, keeps one sub-symbol selection per symbol and
 * raises a global event with them. The tab handlers post a window message for the tab being
 * entered, recycle or clear the content of the tab being left, and flag a full redraw once the
 * switch completes.
 */
using DevComponents.DotNetBar;
using DataFeed;
using zalneBex;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.UI;
using beeUI;
using PortfolioCharts;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace IxroLio.Portfolio
{
    public partial class ctlIxroLioPortfolio : AbstractPartControl
    {
        /// <summary>
        /// Nothing is started if the wizard is cancelled or returns no parameters.
        /// </summary>
        public void RunSimulation()
        {
            SimulationState simulationState = new SimulationState();
            simulationState.owner = this;
            simulationState.simulationParameters = null;
            // The wizard is disposed when this block ends, so its parameters are copied into the
            // state before leaving it.
            using (PortfolioSimulationWizard wizard = new PortfolioSimulationWizard(quickAlerts.Portfolio))
            {
                if (wizard.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                simulationState.simulationParameters = wizard.SimulationParameters;
            }
            if (simulationState.simulationParameters == null)
            {
                return;
            }
            // Start runs off the UI thread, so the simulation never blocks the control; the state
            // carries this control as its owner.
            Task.Run(new Action(simulationState.Start));
        }

        public void CreateWatchlist()
        {            
            try
            {
                if (quickAlerts.Portfolio == null)
                {
                    return;
                }
                // Keyed by symbol so strategies sharing a selection symbol yield one entry. On a
                // duplicate key the update lambda returns the existing value, so the first
                // strategy seen wins: strategies A then B both pointing at symbol X leave one
                // entry holding A's selection.
                ConcurrentDictionary<string, SymbolSelection> strFromUnderlyings = new ConcurrentDictionary<string, SymbolSelection>();
                foreach (KeyValuePair<string, StrategyContext> strategy in quickAlerts.Portfolio.Strategies)
                {
                    if (!(strategy.Value is StrategyContext))
                    {
                        continue;
                    }
                    StrategyContext value = strategy.Value;
                    // Strategies whose positions are loaded manually, or whose main underlying is
                    // missing, disposed or has no sub-symbol selection, contribute nothing.
                    if (value.Settings.LoadPositionManually)
                    {
                        continue;
                    }
                    Underlying mainUnderlying = value.MainUnderlying;
                    if (mainUnderlying == null)
                    {
                        continue;
                    }
                    if (mainUnderlying.IsDisposed)
                    {
                        continue;
                    }
                    if (mainUnderlying.Settings.WatchlistSelectionForSubSymbols == null)
                    {
                        continue;
                    }
                    strFromUnderlyings.AddOrUpdate(mainUnderlying.Settings.WatchlistSelectionForSubSymbols.Symbol, mainUnderlying.Settings.WatchlistSelectionForSubSymbols, (string symbol, SymbolSelection selection) => selection);
                }
                // With no qualifying strategy, no event is raised.
                if (strFromUnderlyings.Count < 1)
                {
                    return;
                }
                object list = strFromUnderlyings.Values.ToList();
                if (!(list is List<SymbolSelection>))
                {
                    return;
                }
                if ((list as List<SymbolSelection>).Count < 1)
                {
                    return;
                }
                GlobalEvents.FireOnCreateWatchlistFromSymbolsList(this, list as List<SymbolSelection>);
            }
            catch (Exception exception)
            {
                // Any failure is logged and swallowed, so the caller never sees an exception.
                Logger.Iceberg.Error(exception);
            }
        }

        /// <summary>
        /// Runs after the switch: notifies any changeHandler subscriber, then sets
        /// m_fullRedrawRequired so the next drawing pass redraws everything.
        /// </summary>
        private void OnSelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            if (changeHandler != null)
            {
                changeHandler(this, EventArgs.Empty);
            }
            m_fullRedrawRequired = true;
        }

        /// <summary>
        /// Runs before the switch. A null argument or a non-SuperTabItem new value ends the handler
        /// without posting or recycling anything.
        /// </summary>
        private void OnSelectedTabChanging(object sender, SuperTabStripSelectedTabChangingEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            SuperTabItem newItem = e.NewValue as SuperTabItem;
            if (newItem == null)
            {
                return;
            }
            // Each check is independent; PostMessage queues the message to this control's window
            // rather than handling it now, so the matching work runs after this handler returns.
            if (newItem == summaryTab)
            {
                UIExtensions.PostMessage(HWND, 1037U, IntPtr.Zero, IntPtr.Zero);
            }
            if (newItem == footerTab)
            {
                UIExtensions.PostMessage(HWND, 1027U, IntPtr.Zero, IntPtr.Zero);
            }
            if (newItem == portfolioTab)
            {
                UIExtensions.PostMessage(HWND, 1029U, IntPtr.Zero, IntPtr.Zero);
            }
            if (newItem == generalTab)
            {
                UIExtensions.PostMessage(HWND, 1038U, IntPtr.Zero, IntPtr.Zero);
            }
            if (newItem == headerTab)
            {
                UIExtensions.PostMessage(HWND, 1032U, IntPtr.Zero, IntPtr.Zero);
            }
            if (newItem == chartsTab)
            {
                UIExtensions.PostMessage(HWND, 1033U, IntPtr.Zero, IntPtr.Zero);
            }
            if (newItem == detailsTab)
            {
                UIExtensions.PostMessage(HWND, 1035U, IntPtr.Zero, IntPtr.Zero);
            }
            if (newItem == strategiesTab)
            {
                UIExtensions.PostMessage(HWND, 1036U, IntPtr.Zero, IntPtr.Zero);
            }
            if (newItem == alertsTab)
            {
                UIExtensions.PostMessage(HWND, 1039U, IntPtr.Zero, IntPtr.Zero);
            }
            // A null old value, as when no tab was selected before, skips recycling.
            SuperTabItem oldItem = e.OldValue as SuperTabItem;
            if (oldItem == null)
            {
                return;
            }
            // Each tab being left frees or clears its own content, e.g. leaving chartsTab calls
            // RecycleQuickAlertPart and leaving detailsTab clears the simulation summary.
            if (oldItem == summaryTab)
            {
                RecycleMainPart();
            }
            if (oldItem == footerTab)
            {
                RecycleStrategyPart();
            }
            if (oldItem == portfolioTab)
            {
                RecycleSecondaryPart();
            }
            if (oldItem == generalTab)
            {
                RecyclePrimaryPart();
            }
            if (oldItem == headerTab)
            {
                RecycleTertiaryPart();
            }
            if (oldItem == chartsTab)
            {
                RecycleQuickAlertPart();
            }
            if (oldItem == detailsTab)
            {
                ClearSimulationSummary();
            }
            if (oldItem == strategiesTab)
            {
                ClearHistoryChart();
            }
            if (oldItem == alertsTab)
            {
                ClearDailyRealized();
            }
        }
    }
}
