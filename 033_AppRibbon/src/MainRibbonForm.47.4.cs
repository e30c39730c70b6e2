/*
 * Builds watchlist and order-manager panels for the main ribbon form, docks them, and keeps footer
 * buttons and dock captions in step with them. Both watchlist factories finish in
 * ConfigureWatchlist, which numbers the title from a shared counter, wires the watchlist's events
 * to form handlers and docks it on the left. LoadOrderManagers docks each collected order manager
 * at the bottom and subscribes it to the three handlers below. Calls made on another thread are
 * passed through Invoke to helper objects that carry the arguments and hold any result.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Returns null once the form is disposed or disposing. When ActiveTabIndex differs from
        /// the calling thread's managed id, creation is marshalled through Invoke and the helper's
        /// Watchlist, cleared first, is returned, so the result is null unless the invoked method
        /// sets it.
        /// </summary>
        public ctlWatchlist CreateDataManagerWatchlist()
        {
            var resolver = new HoverIconResources();
            resolver.Owner = this;
            if (IsDisposed || Disposing)
                return null;

            if (ActiveTabIndex != Thread.CurrentThread.ManagedThreadId)
            {
                resolver.Watchlist = null;
                Invoke(new MethodInvoker(resolver.ResolveWatchlist));
                return resolver.Watchlist;
            }

            // Fills its dock panel, and passing true makes the panel take the next watchlist
            // number.
            var watchlist = new DataManagerUI2 { Dock = DockStyle.Fill };
            ConfigureWatchlist(watchlist, true);
            return watchlist;
        }

        /// <summary>
        /// Same flow as CreateDataManagerWatchlist, but builds a DataManagerUIVirtual and marshals
        /// through ChartBinding.ResolveSidebarWatchlist instead.
        /// </summary>
        public ctlWatchlist CreateVirtualWatchlist()
        {
            var binding = new ChartBinding();
            binding.Owner = this;
            if (IsDisposed || Disposing)
                return null;

            if (ActiveTabIndex != Thread.CurrentThread.ManagedThreadId)
            {
                binding.Watchlist = null;
                Invoke(new MethodInvoker(binding.ResolveSidebarWatchlist));
                return binding.Watchlist;
            }

            var watchlist = new DataManagerUIVirtual { Dock = DockStyle.Fill };
            ConfigureWatchlist(watchlist, true);
            return watchlist;
        }

        private void ConfigureWatchlist(ctlWatchlist watchlist, bool numbered)
        {
            if (watchlist == null)
                return;

            if (numbered)
            {
                // The shared counter is raised before the title is chosen, so the first numbered
                // watchlist is titled plain Watchlist and the second becomes Watchlist 2.
                ActiveGroupState.pendingCount++;
                string title;
                if (ActiveGroupState.pendingCount > 1)
                    title = "Watchlist " + ActiveGroupState.pendingCount;
                else
                    title = "Watchlist";
                watchlist.Title = title;
            }

            watchlist.OnTitleChanged += UpdateOrderFilterChecks;
            watchlist.OnCreateNewChart += OnSymbolSelected;
            watchlist.OnCreateNewChartAskConfirm += OnChartSelected;
            watchlist.OnGetWatchlistTitle += BuildWatchlistTitle;
            watchlist.OnChangeWatchlistTitle += OnWatchlistChanged;
            watchlist.OnCreateNewOptionsStrategy += OnSymbolForStrategy;
            watchlist.OnChangeChartSelectionForChartGroup += ClickHandlers.Instance.ApplyChartSelection;
            // Docks on the left under the title just set, passing the watchlist's ID along with
            // it.
            CreateDockItem(watchlist, watchlist.Title, DockSide.Left, watchlist.ID);
        }

        /// <summary>
        /// Each call adds another numbered DataManagerUI2 watchlist through
        /// CreateDataManagerWatchlist rather than replacing an existing one.
        /// </summary>
        public void RebuildWatchlistUI(int index = 0)
        {
            CreateDataManagerWatchlist();
        }

        public void LoadOrderManagers(IDataFeed feed = null, bool show = true)
        {
            // The handler carries feed and show into the UI-thread call and later receives each
            // manager's OnOpenDOM event.
            var handler = new DomOpenHandler();
            handler.Owner = this;
            handler.Feed = feed;
            handler.ShowWindow = show;
            if (Disposing || IsDisposed)
                return;

            // Off the UI thread, the handler's ApplyDomSettings runs via Invoke and this call
            // returns without docking anything itself.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(handler.ApplyDomSettings));
                return;
            }

            List<ctlBaseOrderManager> managers = ClickHandlers.Instance.CollectOrderManagers();
            // A null or empty list ends the call with nothing docked.
            if (managers == null || managers.Count < 1)
                return;

            foreach (ctlBaseOrderManager manager in managers)
            {
                manager.Dock = DockStyle.Fill;
                string title = manager.Title;
                // An empty title falls back to Order Manager, the same fallback
                // UpdateDockContainerTitles uses.
                if (string.IsNullOrEmpty(title))
                    title = "Order Manager";
                CreateDockItem(manager, title, DockSide.Bottom, manager.ID);
                manager.OnSelectionChanged += RefreshEditCommands;
                manager.OnFilterChanged += RefreshOrderMenuState;
                manager.OnTitleChanged += UpdateDockContainerTitles;
                manager.OnOpenDOM += handler.OpenDomWindow;
            }
        }

        /// <summary>
        /// Matches dock containers by their docked control and renames every container holding the
        /// sender, falling back to Order Manager when its title is null or empty.
        /// </summary>
        protected void UpdateDockContainerTitles(object sender, EventArgs e)
        {
            var manager = sender as ctlBaseOrderManager;
            if (manager == null)
                return;

            foreach (DockContainerItem item in LoadDockContainers())
            {
                if (GetDockedControl(item) != manager)
                    continue;

                if (string.IsNullOrEmpty(manager.Title))
                    item.Text = "Order Manager";
                else
                    item.Text = manager.Title;
            }
        }

        /// <summary>
        /// Reads the active control rather than the sender, so Refresh and Export reflect the
        /// focused order manager, and with none active both are disabled.
        /// </summary>
        protected void RefreshEditCommands(object sender, EventArgs e)
        {
            var manager = ResolveActiveControl() as ctlBaseOrderManager;
            if (manager == null)
            {
                FooterPanelView.RefreshButton.Enabled = false;
                FooterPanelView.ExportButton.Enabled = false;
                return;
            }

            FooterPanelView.RefreshButton.Enabled = manager.CanEditSelected();
            FooterPanelView.ExportButton.Enabled = manager.CanCancelSelected();
        }

        /// <summary>
        /// Events from an order manager that is not the active control are ignored, so a background
        /// manager's filter change does not overwrite the footer toggles.
        /// </summary>
        protected void RefreshOrderMenuState(object sender, EventArgs e)
        {
            var active = ResolveActiveControl() as ctlBaseOrderManager;
            if (active == null)
                return;

            var manager = sender as ctlBaseOrderManager;
            if (manager != active)
                return;

            FooterPanelView.ReloadButton.Checked = manager.StatusFilterWaiting;
            FooterPanelView.ColumnsButton.Checked = manager.StatusFilterPartiallyFilled;
            FooterPanelView.SortButton.Checked = manager.StatusFilterFilled;
            FooterPanelView.ShowLegendButton.Checked = manager.StatusFilterFilled;
            FooterPanelView.RejectedFilterButton.Checked = manager.StatusFilterRejected;
            FooterPanelView.LegendButton.Checked = manager.LegendVisible;
            FooterPanelView.RefreshButton.Enabled = manager.CanEditSelected();
            FooterPanelView.ExportButton.Enabled = manager.CanCancelSelected();
        }
    }
}
