/*
 * Opens cointegration result panels on the main ribbon form and routes their view requests into
 * docked spread views. ShowSelectedResult creates a result control, attaches its handlers through
 * WireResultEvents, then docks it under the result's ID. RouteViewAction takes the current result
 * or monitor control and builds a spread view for its pair. It then places that view in a dock
 * found by targetId or in a new one. AddPairsToMonitor passes a list of pairs to a monitor built
 * from the list's first pair. Shared handler delegates are stored in static EventHandlers fields
 * on first use, so later results reuse them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        public void ShowSelectedResult()
        {
            // A null result stops here, so nothing is wired or docked.
            lorriTix.ctlCointegrationResult result = RibbonIcebergVolatilityFinder.CreateCointegrationResult(1015, 964);
            if (result == null)
            {
                return;
            }
            // Handlers are attached before the control goes into a dock container, so the docked
            // result already carries them.
            WireResultEvents(result);
            CreateDockContainer(result, global::App.Ribbon.SettingsPanel.GetTitle(result, 'ũ', 'ą'), PanelKind.CointegrationResult, result.ID);
        }

        private void RouteViewAction(lorriTix.TCointergationView view, Guid targetId)
        {
            // The monitor control is used only when no result control is returned.
            UserControl control = GetCointegrationResult();
            if (control == null)
            {
                control = GetCointegrationMonitor();
            }
            lorriTix.ctlCointegrationResult result = control as lorriTix.ctlCointegrationResult;
            if (result == null)
            {
                return;
            }
            // A missing pair, or a pair without Results, leaves nothing to build a view from.
            lorriTix.CointegrationPair pair = DataFeedGridForm.GetCointegrationPair(result, 'ʺ', 'ʃ');
            if (pair == null || pair.Results == null)
            {
                return;
            }
            // Static pairs are recalculated before the spread view is built from them.
            if (ComponentHelpers.IsStaticPair(pair, 163, 222))
            {
                RibbonIcebergStrategyFinderResults.RecalculateCointegration(pair, 264, 'Đ');
            }
            UserControl spreadView = frmDatafeedConnectionLost.GetSpreadView<lorriTix.SpreadViewTemplate, lorriTix.CointegrationPair>(pair, view, null, targetId, result.ID, 'ş', 377);
            // A null view, or one of any other type, is not docked.
            if (!(spreadView is lorriTix.ctlSpreadViewControl))
            {
                return;
            }
            lorriTix.ctlSpreadViewControl spreadControl = (lorriTix.ctlSpreadViewControl)spreadView;
            if (ComponentHelpers.IsStaticPair(pair, 885, 776))
            {
                RibbonIcebergStrategyVolatilityCone.ApplyStaticPair(pair, 911, 1015);
            }
            // When targetId passes the check against Guid.Empty, an existing dock with that Guid
            // receives the view. If no such dock is found, a new dock is keyed by the spread
            // control's own ID. Otherwise the new dock is keyed by Guid.Empty.
            if (RibbonIcebergStrategyFinderResults.AreGuidsDifferent(targetId, Guid.Empty, 163, 204))
            {
                beeUI.beeDockContainerItem dockItem = FindDockContainerByGuid(targetId);
                if (dockItem != null)
                {
                    AssignControlToDock(spreadControl, dockItem);
                    return;
                }
                CreateDockContainer(spreadControl, spreadControl.Title, PanelKind.SpreadView, spreadControl.ID);
                return;
            }
            CreateDockContainer(spreadControl, spreadControl.Title, PanelKind.SpreadView, Guid.Empty);
        }

        private static void AddPairsToMonitor(List<lorriTix.CointegrationPair> pairs)
        {
            // The list must hold at least one pair, because the monitor is created from pairs[0].
            if (pairs == null || pairs.Count < 1)
            {
                return;
            }
            lorriTix.CointegrationPair firstPair = pairs[0];
            if (firstPair == null)
            {
                return;
            }
            // The whole list, first pair included, is added only when the created control is a
            // ctlCointegrationMonitor.
            lorriTix.ctlCointegrationResult monitor = CreateMonitorFromPair(firstPair);
            if (monitor is lorriTix.ctlCointegrationMonitor)
            {
                ((lorriTix.ctlCointegrationMonitor)monitor).AddPairs(pairs);
            }
        }

        private void WireResultEvents(lorriTix.ctlCointegrationResult result)
        {
            // Each result gets its own HoverImageTag, which holds the result and this form for its
            // OnRefreshResult and OnViewAction handlers.
            HoverImageTag handler = new HoverImageTag();
            handler.Result = result;
            handler.Owner = this;
            if (handler.Result == null)
            {
                return;
            }
            handler.Result.OnFiltersCompleted += new EventHandler<EventArgs>(handler.OnRefreshResult);
            Common.RegisterCreateViewHandler(handler.Result, new lorriTix.ctlCointegrationResult.OnCreateViewDelegate(handler.OnViewAction), 353, 299);
            // The ?? assignment creates each shared delegate once and caches it in EventHandlers,
            // so every result subscribes the same instance.
            ctlSidebarAlerts.AddPairsHandler(handler.Result, EventHandlers.AddPairsToMonitorHandler ?? (EventHandlers.AddPairsToMonitorHandler = new lorriTix.ctlCointegrationResult.OnAddPairsToMonitorDelegate(EventHandlers.Shared.AddPairsToMonitor)), 'Ȝ', 563);
            DataFeedGridForm.SubscribeRemovePair(handler.Result, EventHandlers.OnRemovePairHandler ?? (EventHandlers.OnRemovePairHandler = new lorriTix.ctlCointegrationResult.OnRemovePairDelegate(EventHandlers.Shared.ShowPairInDock)), 784, 787);
            RibbonWatchlist.SubscribeFiltersSave(handler.Result, EventHandlers.OnFiltersSaveHandler ?? (EventHandlers.OnFiltersSaveHandler = new lorriTix.ctlCointegrationResult.OnFiltersSaveDelegate(EventHandlers.Shared.SaveCointegrationFilters)), 726, '˥');
            RibbonPremiumIntelligence.AddCreateChartHandler(handler.Result, EventHandlers.OnCreateChartHandler ?? (EventHandlers.OnCreateChartHandler = new lorriTix.ctlCointegrationResult.OnCreateChartDelegate(EventHandlers.Shared.NotifyChartSelection)), 789, 794);
            handler.Result.OnAddToWatchlist += EventHandlers.OnAddToWatchlistHandler ?? (EventHandlers.OnAddToWatchlistHandler = new lorriTix.ctlCointegrationResult.OnAddToWatchlistDelegate(EventHandlers.Shared.AddChartToWatchlist));
        }
    }
}
