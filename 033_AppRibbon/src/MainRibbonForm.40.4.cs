/*
 * Opens cointegration results in the form's dock layout and lets the user open spread views from
 * them. A result control is fetched, its events are bound, and it is docked as a document. When a
 * view is requested, the pair selected in the result control, or in the monitor control if there
 * is no result control, is checked and prepared when it has no results. That pair is then built
 * into a spread view and docked at the bottom. Most result events share delegates that are cached
 * on ClickHandlers the first time they are used.
 */
using System;
using System.Collections.Generic;

using DevComponents.DotNetBar;
using lorriTix;
using beeUI;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        public void LoadCointegrationResults()
        {
            ctlCointegrationResult result = (ctlCointegrationResult)RibbonOverSpreadWatchlist.GetCointegrationResult('Ƞ', 515);
            if (result != null)
            {
                // Handlers are bound before docking, and the result's ID is also used as the dock
                // item's id.
                BindResultEvents(result);
                CreateDockItem(result, StrategyChartPanel.GetTitle<ctlCointegrationResult>(result, '\u0089', 'Ì'), DockSide.Document, result.ID);
            }
        }

        private void ShowSelectedView(TCointergationView p, Guid viewId)
        {
            // The open result control is tried first and the monitor control is the fallback.
            object control = GetCointegrationResultControl();
            if ((ctlCointegrationResult)control == null)
            {
                control = GetCointegrationMonitorControl();
            }
            // The fallback is used only if it is also a ctlCointegrationResult; anything else,
            // including null, ends here.
            if (!(control is ctlCointegrationResult))
            {
                return;
            }

            CointegrationPair pair = GenericCaller.GetSelectedPair<ctlCointegrationResult>(control as ctlCointegrationResult, 536, 512) as CointegrationPair;
            if (pair == null)
            {
                return;
            }

            // A pair with no results must pass CheckPair and be prepared before a view is built;
            // if the check fails, no view opens.
            if (pair.Results == null)
            {
                if (!ctlWeb.CheckPair<CointegrationPair>(pair, 386, 'ƒ'))
                {
                    return;
                }
                RibbonFile.PreparePair<CointegrationPair>(pair, 29, 107);
            }

            // The view is tied to the source control's ID, and any result that is not a
            // ctlSpreadViewControl is discarded.
            System.Windows.Forms.UserControl view = RibbonTPO.BuildSpreadView<CointegrationPair, SpreadViewTemplate>(pair, p, null, viewId, ((ctlCointegrationResult)control).ID, 946, 'σ');
            ctlSpreadViewControl spreadView = view as ctlSpreadViewControl;
            if (spreadView == null)
            {
                return;
            }

            if (ctlWeb.CheckPair<CointegrationPair>(pair, 609, 'ɱ'))
            {
                RibbonChart.ProcessPair<CointegrationPair>(pair, '«', 197);
            }

            // When CompareGuids accepts viewId against Guid.Empty, an existing
            // beeDockContainerItem with that id receives the view instead of a new item being
            // created.
            if (RibbonIcebergStrategyWhatIf.CompareGuids(viewId, Guid.Empty, 393, 460))
            {
                object item = FindDockItemById(viewId);
                if (item is beeDockContainerItem)
                {
                    AttachControlToItem(spreadView, (beeDockContainerItem)item);
                    return;
                }
                // No container was found for viewId, so a new item is docked under the view's own
                // ID.
                CreateDockItem(spreadView, spreadView.Title, DockSide.Bottom, spreadView.ID);
                return;
            }

            // On this path the new item is docked with an empty id.
            CreateDockItem(spreadView, spreadView.Title, DockSide.Bottom, Guid.Empty);
        }

        private static void AddPairsToMonitor(List<CointegrationPair> p)
        {
            // A null or empty list, or a null first element, does nothing.
            if (p == null || p.Count < 1)
            {
                return;
            }

            CointegrationPair pair = p[0];
            if (pair == null)
            {
                return;
            }

            // Only the first pair decides which monitor is created, but the whole list is added to
            // it; if no ctlCointegrationMonitor comes back, the pairs are dropped.
            object monitor = CreateMonitorForPair(pair);
            if (monitor is ctlCointegrationMonitor)
            {
                ((ctlCointegrationMonitor)monitor).AddPairs(p);
            }
        }

        private void BindResultEvents(ctlCointegrationResult p)
        {
            // A new context is made for each call, so its handlers can reach both this result and
            // this form.
            ButtonIconResources context = new ButtonIconResources();
            context.Result = p;
            context.Form = this;

            if (context.Result == null)
            {
                return;
            }

            // The filters-completed and create-view events go to handlers on this result's own
            // context.
            context.Result.OnFiltersCompleted += new EventHandler<EventArgs>(context.OnResultSelected);
            PowerSavingsSidebar.AttachCreateViewHandler<ctlCointegrationResult.OnCreateViewDelegate, ctlCointegrationResult>(context.Result, new ctlCointegrationResult.OnCreateViewDelegate(context.HandleViewUpdate), 496, 470);
            // The `??` assignment creates each shared delegate once, bound to
            // ClickHandlers.Instance, so every result that is bound later reuses the same
            // instance.
            RibbonIcebergStrategyMontecarlo.AttachAddPairsHandler<ctlCointegrationResult.OnAddPairsToMonitorDelegate, ctlCointegrationResult>(context.Result, ClickHandlers.AddPairsToMonitorCallback ?? (ClickHandlers.AddPairsToMonitorCallback = new ctlCointegrationResult.OnAddPairsToMonitorDelegate(ClickHandlers.Instance.DispatchPairsToMonitor)), 'Ɏ', 539);
            PowerSavingsSidebar.AttachRemovePairHandler<ctlCointegrationResult, ctlCointegrationResult.OnRemovePairDelegate>(context.Result, ClickHandlers.RemovePairCallback ?? (ClickHandlers.RemovePairCallback = new ctlCointegrationResult.OnRemovePairDelegate(ClickHandlers.Instance.DetachPairFromViews)), 612, 600);
            frmMainImages.AttachFiltersSaveHandler<ctlCointegrationResult.OnFiltersSaveDelegate, ctlCointegrationResult>(context.Result, ClickHandlers.FiltersSaveCallback ?? (ClickHandlers.FiltersSaveCallback = new ctlCointegrationResult.OnFiltersSaveDelegate(ClickHandlers.Instance.ExportFilters)), 'ϓ', 979);
            ProgressStatusPanel.SubscribeCreateChart<ctlCointegrationResult, ctlCointegrationResult.OnCreateChartDelegate>(context.Result, ClickHandlers.CreateChartCallback ?? (ClickHandlers.CreateChartCallback = new ctlCointegrationResult.OnCreateChartDelegate(ClickHandlers.Instance.BroadcastChartSelection)), 'ȕ', 630);
            // The watchlist event is subscribed directly, using the same caching.
            context.Result.OnAddToWatchlist += ClickHandlers.AddToWatchlistCallback ?? (ClickHandlers.AddToWatchlistCallback = new ctlCointegrationResult.OnAddToWatchlistDelegate(ClickHandlers.Instance.AddSymbolToWatchlist));
        }
    }
}
