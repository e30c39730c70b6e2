/*
 * Opens cointegration result and spread views in dock containers on the ribbon form, and routes a
 * result control's events to handlers. OpenResultView takes the monitor control, wires its events
 * and then docks it. ActivateViewForPair reads the pair selected in a result control's context and
 * recalculates it when it has no results. It then builds a spread view, which it attaches to a
 * dock item found by id or docks in a new container. AddPairsToMonitor creates a monitor from the
 * list's first pair and adds the whole list to it.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using lorriTix;
using beeUI;
using brameDor.Forms;

namespace App.Ribbon
{
    #region Cointegration Methods

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        public void OpenResultView()
        {
            // If the monitor is not a ctlCointegrationResult, the cast yields null and nothing is
            // wired or docked.
            var ctl = GetCointegrationMonitor() as ctlCointegrationResult;
            if (ctl == null)
            {
                return;
            }
            WireResultEvents(ctl);

            CreateDockContainer(ctl, ctl.Title, ChartDisplayMode.CointegrationResult, ctl.ID);
        }
        private void ActivateViewForPair(lorriTix.TCointergationView num, Guid id)
        {
            // The result control is preferred, and the monitor is used only when no result control
            // is available.
            var ctl = GetCointegrationResult() as ctlCointegrationResult;
            if (ctl == null)
            {
                ctl = GetCointegrationMonitor() as ctlCointegrationResult;
            }
            if (ctl == null)
            {
                return;
            }
            var contextitem = ctl.ctxContext.CurrentContextItem;
            var pair = contextitem as CointegrationPair;
            if (pair == null)
            {
                return;
            }
            // A pair without results is recalculated only when ReadIsStatic returns true;
            // otherwise no view is opened.
            if (pair.Results == null)
            {
                if (!UiStrings.ReadIsStatic(pair, 901, '\u03FC'))
                {
                    return;
                }
                WelcomeForm.RecalculatePair(pair, 969, 1021);
            }
            // Only content that is a ctlSpreadViewControl gets docked; any other return value,
            // including null, is dropped.
            var content = FrmNotifyFeatureTriggerLevels.ShowView<SpreadViewTemplate, CointegrationPair>(pair, num, null, id, ctl.ID, '\u018E', 481);
            if (content is ctlSpreadViewControl)
            {
                if (UiStrings.ReadIsStatic(pair, 877, '\u0314'))
                {
                    AlertSettingsPanel.SetStaticPair(pair, 71, 118);
                }
                // With a non-empty id, an existing beeDockContainerItem is reused; if none
                // matches, a new container is created under the control's own ID.
                if (id != Guid.Empty)
                {
                    var docTag = FindDockItemById(id) as beeDockContainerItem;
                    if (docTag != null)
                    {
                        AttachControlToContainer(content as ctlSpreadViewControl, docTag);
                    }
                    else
                    {
                        CreateDockContainer(content as ctlSpreadViewControl, (content as ctlSpreadViewControl).Title, ChartDisplayMode.DS, (content as ctlSpreadViewControl).ID);
                    }
                }
                else
                {
                    CreateDockContainer(content as ctlSpreadViewControl, (content as ctlSpreadViewControl).Title, ChartDisplayMode.DS, Guid.Empty);
                }
            }
        }

        private static void AddPairsToMonitor(List<CointegrationPair> items)
        {
            // A null or empty list, or a null first element, returns before any monitor is
            // created.
            if (items == null || items.Count < 1) return;
            CointegrationPair first = items[0];
            if (first == null)
                return;
            var pairView = CreateMonitor(first) as ctlCointegrationMonitor;
            if (pairView == null) return;
            pairView.AddPairs(items);
        }
        private void WireResultEvents(ctlCointegrationResult r)
        {
            // Each call creates a new handler object and adds subscriptions without removing
            // earlier ones.
            var handlers = new CointegrationSignalHandlers();
            handlers.Cointegration = r;
            handlers.Owner = this;
            if (handlers.Cointegration == null) return;
            handlers.Cointegration.OnFiltersCompleted += handlers.ApplySignalStatus;
            // OnCreateView is assigned rather than added, so it replaces any previous handler,
            // while the other events accumulate.
            handlers.Cointegration.OnCreateView = handlers.ShowCointegrationView;
            handlers.Cointegration.OnAddPairsToMonitor += ClickHandlers.Instance.AddPairsToCointegrationMonitor;
            handlers.Cointegration.OnRemovePair += ClickHandlers.Instance.RefreshSpreadViews;
            handlers.Cointegration.OnFiltersSave += ClickHandlers.Instance.ExportFilters;
            handlers.Cointegration.OnCreateChart += ClickHandlers.Instance.BroadcastChartSelection;
            handlers.Cointegration.OnAddToWatchlist += ClickHandlers.Instance.AddSymbolToWatchlist;
        }
        #endregion
    }
}
