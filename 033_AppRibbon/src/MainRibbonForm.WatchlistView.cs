/*
 * Builds watchlist and order-manager panels for the main form, docks them, and keeps menu and
 * button state in step with the control that ResolveActiveControl returns. CreateWatchlistView
 * either builds a watchlist itself or hands the work to a WatchlistHandler. ConfigureWatchlist
 * then titles the watchlist, subscribes the form's handlers to it and docks it. ApplyOrderFeed
 * docks each connected order manager and subscribes to its events, so later selection and title
 * changes reach RefreshDockItemTitles, UpdateItemsEnabled and UpdateOrderMenuChecks. Those
 * handlers read the active control, so menu state follows only the panel that is active.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using brameDor.Forms.Subviews;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;


namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Returns null when either guard check holds. Otherwise the watchlist is built inline or
        /// produced by the handler, depending on the thread-id comparison.
        /// </summary>
        public dalmeRel.ctlWatchlist CreateWatchlistView()
        {
            System.Windows.Forms.UserControl view = null;
            // The handler is created before the guard checks so that the marshalled path below can
            // run InitializeWatchlist on it and hand back its Watchlist property.
            WatchlistHandler handler = new WatchlistHandler();
            handler.Owner = this;
            if (TradingSettingsPanel.IsControlReady<System.Windows.Forms.Control>(this, 344, 322))
                return null;
            if (global::App.Ribbon.SettingsPanel.IsControlLive<System.Windows.Forms.Control>(this, '\u0301', 872))
                return null;
            // When RefreshCount differs from the managed thread id, creation runs through
            // InvokeOnControl on this form. The result is whatever InitializeWatchlist stored in
            // handler.Watchlist, which is cleared first so that a stale value is never returned.
            if (RefreshCount != StrategyForm.GetManagedThreadId<Thread>(ctlWeb.GetCurrentThread(593, 617), 520, 557))
            {
                handler.Watchlist = null;
                RibbonNewsReader.InvokeOnControl<Delegate, System.Windows.Forms.Control>(this, new MethodInvoker(handler.InitializeWatchlist), '\u0275', 540);
                return handler.Watchlist;
            }
            {
                // Dock is set to Fill before docking so the panel fills the container that
                // ConfigureWatchlist creates for it.
                dalmeRel.DataManagerUI2 dataManager = new dalmeRel.DataManagerUI2();
                dataManager.Dock = DockStyle.Fill;
                view = dataManager;
            }
            // The cast yields null when the created control is not a ctlWatchlist.
            // ConfigureWatchlist returns early on null, and this method then returns null as well.
            ConfigureWatchlist(view as dalmeRel.ctlWatchlist, true);
            return view as dalmeRel.ctlWatchlist;
        }

        /// <summary>
        /// Configures a watchlist in a fixed order: title first, then event subscriptions, then
        /// docking, so the dock container is created with the final title. Each call adds another
        /// set of subscriptions, so calling it twice on the same watchlist delivers every event
        /// twice.
        /// </summary>
        private void ConfigureWatchlist(dalmeRel.ctlWatchlist watchlist, bool isNew)
        {
            if (watchlist == null)
                return;
            if (isNew)
            {
                System.IConvertible title;
                // settingsPanel.Timeout serves as a running count of new watchlists. If it starts
                // at 0, the first watchlist goes from 0 to 1 and gets LocalizedText56 unchanged.
                // The second goes from 1 to 2 and gets LocalizedText57 formatted with 2.
                settingsPanel.Timeout = settingsPanel.Timeout + 1;
                if (settingsPanel.Timeout > 1)
                    title = RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(frmMain.LocalizedText57(), settingsPanel.Timeout, 228, '\u00EF');
                else
                    title = frmMain.LocalizedText56();
                RibbonWatchlist.SetWatchlistTitle<string, dalmeRel.ctlWatchlist>(watchlist, (string)title, 502, 404);
            }
            // These subscriptions route the watchlist's change, chart-creation, title and strategy
            // events back to this form, so that later events can update the ribbon and open
            // charts.
            RibbonIcebergIVCompare.AddWatchlistChangedHandler<System.EventHandler, dalmeRel.ctlWatchlist>(watchlist, new System.EventHandler(UpdateWatchlistMenuChecks), '\u03B0', '\u03A2');
            watchlist.OnCreateNewChart += new System.EventHandler<DataFeed.SymbolSelection>(OnSymbolSelected);
            watchlist.OnCreateNewChartAskConfirm += new System.EventHandler<DataFeed.ChartSelection>(OnChartSelected);
            chartStrategy.AttachWatchlistTitleHandler<dalmeRel.ctlWatchlist.OnGetWatchlistTitleDelegate, dalmeRel.ctlWatchlist>(watchlist, new dalmeRel.ctlWatchlist.OnGetWatchlistTitleDelegate(GetWatchlistTitle), '\u03A8', '\u03E2');
            RibbonStockScanner.AddWatchlistTitleHandler<dalmeRel.ctlWatchlist, dalmeRel.ctlWatchlist.OnChangeWatchlistTitleDelegate>(watchlist, new dalmeRel.ctlWatchlist.OnChangeWatchlistTitleDelegate(SetWatchlistName), '\u01B4', '\u01ED');
            watchlist.OnCreateNewOptionsStrategy += new System.EventHandler<DataFeed.SymbolSelection>(AddUnderlyingToStrategy);
            watchlist.OnChangeChartSelectionForChartGroup += new dalmeRel.ctlWatchlist.OnChangeChartSelectionForChartGroupDelegate(EventHandlers.Shared.ApplyChartSelection);
            // Docking reads watchlist.Title and watchlist.ID after the title has been set above.
            // When isNew is false, the watchlist's existing title is kept.
            CreateDockContainer(watchlist, watchlist.Title, PanelKind.WATCHLIST, watchlist.ID);
        }

        /// <summary>
        /// The index argument is not read. Each call runs the full CreateWatchlistView path, and
        /// the returned control is discarded.
        /// </summary>
        public void ReloadWatchlist(int index = 0)
        {
            CreateWatchlistView();
        }

        /// <summary>
        /// Builds one DomOpenHandler that holds feed and subscribe. Every manager's OnOpenDOM event
        /// in this call is wired to that same handler, so all of them share these two values.
        /// </summary>
        public void ApplyOrderFeed(DataFeed.IDataFeed feed = null, bool subscribe = true)
        {
            DomOpenHandler handler = new DomOpenHandler();
            handler.Owner = this;
            handler.Feed = feed;
            handler.ShouldSubscribe = subscribe;
            if (global::App.Ribbon.SettingsPanel.IsControlLive<System.Windows.Forms.Control>(this, '\u01CD', 484))
                return;
            if (TradingSettingsPanel.IsControlReady<System.Windows.Forms.Control>(this, 549, 575))
                return;
            // Off the owning thread, only SubscribeFeedWithFlag is marshalled and this call
            // returns, so the docking loop below does not run on that path.
            if (InvokeRequired)
            {
                RibbonNewsReader.InvokeOnControl<Delegate, System.Windows.Forms.Control>(this, new MethodInvoker(handler.SubscribeFeedWithFlag), '\u0148', 289);
                return;
            }
            List<DataFeed.ctlBaseOrderManager> managers = EventHandlers.Shared.GetConnectedOrderManagers();
            // A null or empty manager list leaves the dock untouched.
            if (managers == null || managers.Count < 1)
                return;
            foreach (DataFeed.ctlBaseOrderManager manager in managers)
            {
                ThemeSelectorControl.SetDock<System.Windows.Forms.Control>(manager, DockStyle.Fill, 375, '\u010C');
                string title = chartStrategy.GetOrderManagerTitle<DataFeed.ctlBaseOrderManager>(manager, 'j', 8);
                // An empty manager title falls back to LocalizedText52. RefreshDockItemTitles
                // applies the same fallback, so a manager's dock caption looks the same before and
                // after its title changes.
                if (RibbonIcebergStrategyComparison.IsStringEmpty<string>(title, 35, 96))
                    title = frmMain.LocalizedText52();
                CreateDockContainer(manager, title, PanelKind.ORDER_MANAGER, RibbonHelp.GetId<DataFeed.ctlBaseOrderManager>(manager, '\u01C7', '\u01C2'));
                // Both handlers are attached to each manager. UpdateOrderMenuChecks ignores
                // managers that are not active, and UpdateItemsEnabled reads only the active
                // control.
                RibbonIcebergSearchSpecificStrategyConversion.AddSelectionChangedHandler<System.EventHandler, DataFeed.ctlBaseOrderManager>(manager, new System.EventHandler(UpdateItemsEnabled), 914, 1005);
                RibbonIcebergSearchSpecificStrategyConversion.AddSelectionChangedHandler<System.EventHandler, DataFeed.ctlBaseOrderManager>(manager, new System.EventHandler(UpdateOrderMenuChecks), 1009, 881);
                manager.OnTitleChanged += new System.EventHandler(RefreshDockItemTitles);
                manager.OnOpenDOM += new DataFeed.ctlBaseOrderManager.OnOpenDOMDelegate(handler.OnSymbolSelected);
            }
        }

        /// <summary>
        /// Scans every dock item and retitles only those whose hosted control is the sender. A
        /// sender that is not an order manager is ignored.
        /// </summary>
        protected void RefreshDockItemTitles(object sender, System.EventArgs e)
        {
            DataFeed.ctlBaseOrderManager orderManager = sender as DataFeed.ctlBaseOrderManager;
            if (orderManager == null)
                return;
            foreach (DockContainerItem item in GetDockItems())
            {
                if (FindDockContainerControl(item) != orderManager)
                    continue;
                if (RibbonIcebergStrategyComparison.IsStringEmpty<string>(chartStrategy.GetOrderManagerTitle<DataFeed.ctlBaseOrderManager>(orderManager, '\u037F', 797), 322, 257))
                    RibbonIcebergPortfolio.SetItemText<string, BaseItem>(item, frmMain.LocalizedText52(), 291, 360);
                else
                    item.Text = chartStrategy.GetOrderManagerTitle<DataFeed.ctlBaseOrderManager>(orderManager, 'z', 24);
            }
        }

        /// <summary>
        /// Reads the active control and ignores the sender. When no order manager is active, both
        /// items are disabled, so edit and cancel stay unavailable for other panel types.
        /// </summary>
        protected void UpdateItemsEnabled(object sender, System.EventArgs e)
        {
            DataFeed.ctlBaseOrderManager orderManager = (object)ResolveActiveControl() as DataFeed.ctlBaseOrderManager;
            if (orderManager == null)
            {
                AboutPage.RejectedItem.Enabled = false;
                AboutPage.AcceptedItem.Enabled = false;
                return;
            }
            RibbonChart.ConfigureBaseItem<BaseItem>(AboutPage.RejectedItem, RibbonOverSpreadWatchlist.GetEditableState<DataFeed.ctlBaseOrderManager>(orderManager, 393, '\u01DB'), 85, 'u');
            RibbonChart.ConfigureBaseItem<BaseItem>(AboutPage.AcceptedItem, RibbonIcebergStrategyCharts.HasCancellableOrders<DataFeed.ctlBaseOrderManager>(orderManager, 651, 691), 759, '\u02D7');
        }

        /// <summary>
        /// Returns unless the sender is the active manager, so events from managers in the
        /// background cannot overwrite the ribbon state.
        /// </summary>
        protected void UpdateOrderMenuChecks(object sender, System.EventArgs e)
        {
            DataFeed.ctlBaseOrderManager activeManager = (object)ResolveActiveControl() as DataFeed.ctlBaseOrderManager;
            if (activeManager == null)
                return;
            DataFeed.ctlBaseOrderManager orderManager = sender as DataFeed.ctlBaseOrderManager;
            if (activeManager != orderManager)
                return;
            RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(AboutPage.CancelItem, CtlSettingsSpeech.IsStatusFilterActive<DataFeed.ctlBaseOrderManager>(orderManager, '\u01E5', 413), 777, '\u0345');
            RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(AboutPage.ModifyItem, RibbonOverSpreadWatchlist.GetEditableState<DataFeed.ctlBaseOrderManager>(orderManager, 26, 'K'), 685, '\u02E1');
            RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(AboutPage.PendingItem, RibbonIcebergStrategyWhatIf.GetStatusFilterFilled<DataFeed.ctlBaseOrderManager>(orderManager, 795, 804), 217, '\u0095');
            RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(AboutPage.FilledItem, brameDor.MainWindowWorkspace.GetStatusFilterCancelled<DataFeed.ctlBaseOrderManager>(orderManager, '\u012A', 261), 126, '2');
            AboutPage.StatusRejectedItem.Checked = orderManager.StatusFilterRejected;
            AboutPage.LegendItem.Checked = orderManager.LegendVisible;
            // These two lines set the same items as UpdateItemsEnabled, but they read the
            // selection directly from the manager.
            AboutPage.RejectedItem.Enabled = orderManager.CanEditSelected();
            AboutPage.AcceptedItem.Enabled = orderManager.CanCancelSelected();
        }

        /// <summary>
        /// Acts only when the sender is the active control and a linked order manager can be found.
        /// Otherwise the ChartHost buttons and filter items keep their current state.
        /// </summary>
        private void UpdateWatchlistMenuChecks(object sender, System.EventArgs e)
        {
            if (ResolveActiveControl() != sender)
                return;
            DataFeed.ctlBaseOrderManager orderManager = null;
            dalmeRel.ctlWatchlist watchlist = sender as dalmeRel.ctlWatchlist;
            if (watchlist != null)
                orderManager = ComponentHelpers.GetLinkedOrderManager<dalmeRel.ctlWatchlist>(watchlist, 174, 242) as DataFeed.ctlBaseOrderManager;
            if (orderManager == null)
                return;
            RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(ChartHost.SelectionButton, CtlSettingsSpeech.IsStatusFilterActive<DataFeed.ctlBaseOrderManager>(orderManager, '\u0210', 616), 323, '\u010F');
            RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(ChartHost.RemoveButton, RibbonOverSpreadWatchlist.GetEditableState<DataFeed.ctlBaseOrderManager>(orderManager, 674, '\u02F3'), 132, '\u00C8');
            RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(ChartHost.ViewButton, RibbonIcebergStrategyWhatIf.GetStatusFilterFilled<DataFeed.ctlBaseOrderManager>(orderManager, 538, 549), 680, '\u02E4');
            ChartHost.CancelledFilterItem.Checked = orderManager.StatusFilterCancelled;
            ChartHost.RejectedFilterItem.Checked = orderManager.StatusFilterRejected;
            ChartHost.LegendItem.Checked = orderManager.LegendVisible;
        }
    }
}
