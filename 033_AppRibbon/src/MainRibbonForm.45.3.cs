/*
 * Builds watchlist panels and docks order-manager panels in the ribbon form, then keeps ribbon
 * buttons in step with whichever order manager is the active content. The two watchlist factories
 * move themselves onto the UI thread, create a control and pass it to ConfigureWatchlist, which
 * titles it, subscribes the form's handlers and docks it. BindDataFeed docks each order manager
 * returned by ClickHandlers and subscribes the handlers at the end of the file, which refresh dock
 * titles and toolbar state from what ResolveContent reports.
 */
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        public ctlWatchlist CreateWatchlistControl()
        {
            if (IsDisposed || Disposing)
                return null;

            // Off the UI thread the method calls itself again through Invoke, so the control is
            // built on the UI thread; the closure variable carries the result back and stays null
            // if the form was disposing by then.
            if (UiThreadId != Thread.CurrentThread.ManagedThreadId)
            {
                ctlWatchlist created = null;
                this.Invoke(new MethodInvoker(delegate { created = CreateWatchlistControl(); }));
                return created;
            }

            IWatchlist list = new DataManagerUI2
            {
                Dock = DockStyle.Fill
            };
            ConfigureWatchlist((ctlWatchlist)list, true);

            return (ctlWatchlist)list;
        }
        public ctlWatchlist CreateVirtualWatchlistControl()
        {
            if (IsDisposed || Disposing)
                return null;

            if (UiThreadId != Thread.CurrentThread.ManagedThreadId)
            {
                ctlWatchlist created = null;
                this.Invoke(new MethodInvoker(delegate { created = CreateVirtualWatchlistControl(); }));
                return created;
            }

            // Same flow as CreateWatchlistControl, but with the virtual watchlist variant.
            ctlWatchlist w = new DataManagerUIVirtual
            {
                Dock = DockStyle.Fill
            };
            ConfigureWatchlist(w, true);
            return w;
        }
        /// <summary>
        /// A null control is ignored. The title is set before CreateDockContainer runs because the
        /// dock item is created with p.Title and p.ID.
        /// </summary>
        private void ConfigureWatchlist(ctlWatchlist p, bool popup)
        {
            if (p == null)
                return;

            if (popup)
            {
                // lastIndex counts every popup watchlist created. The first one gets the plain
                // title "brameDor", and later ones get a number, e.g. the third becomes
                // "brameDor - 3".
                lastIndex++;
                if (lastIndex <= 1)
                    p.Title = "brameDor";
                else
                    p.Title = "brameDor - " + lastIndex;
            }

            p.Enter += UpdateRibbonState;
            p.OnCreateNewChart += OnSymbolSelected;
            p.OnCreateNewChartAskConfirm += OnChartSelected;
            p.OnGetWatchlistTitle += BuildWatchlistTitle;
            p.OnChangePersonalizedWatchlistTitle += OnWatchlistRenamed;
            p.OnCreateNewOptionsStrategy += AddSymbolToUnderlying;
            p.OnChangeChartSelectionForChartGroup += ClickHandlers.Instance.ApplyChartSelection;
            CreateDockContainer(p, p.Title, ChartDisplayMode.WATCHLIST, p.ID);
        }
        /// <summary>
        /// Each call creates and docks a new watchlist; the returned control is not kept.
        /// </summary>
        public void ShowWatchlist(int id = 0)
        {
            CreateWatchlistControl();
        }
        public void BindDataFeed(IDataFeed f = null, bool useFirstCharter = true)
        {
            // The section is filled before the disposal check so that the cross-thread path below
            // can hand its RequestFeed to the UI thread.
            ConfigSection section = new ConfigSection();
            section.Owner = this;
            section.DataFeed = f;
            section.UseCache = useFirstCharter;

            if (IsDisposed || Disposing)
                return;

            // From another thread only RequestFeed runs, on the UI thread, and the method returns
            // without docking any order managers.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(section.RequestFeed));
                return;
            }

            // ordermanager docking
            object m = ClickHandlers.Instance.GetOrderManagers();
            // Anything other than a non-empty list of order managers ends the call without
            // docking.
            if (!(m is List<ctlBaseOrderManager>) || (m as List<ctlBaseOrderManager>).Count < 1)
                return;

            foreach (UserControl item in m as List<ctlBaseOrderManager>)
            {
                (item as ctlBaseOrderManager).Dock = DockStyle.Fill;

                string title = (item as ctlBaseOrderManager).Title;
                // A null title becomes empty so the dock item never gets null text.
                if (string.IsNullOrEmpty(title))
                    title = "";

                // Each manager is docked under its broker account number, then its events are
                // wired. OnOpenDOM goes to this call's section, so the delegate keeps that section
                // alive.
                CreateDockContainer((item as DataFeed.ctlBaseOrderManager), title, ChartDisplayMode.ORDERMANAGER,
                    (item as ctlBaseOrderManager).BrokerAccountNumber);

                (item as ctlBaseOrderManager).OnSelectionChanged += UpdateOrderButtons;
                (item as ctlBaseOrderManager).Enter += UpdateToolbarState;
                (item as ctlBaseOrderManager).OnTitleChanged += RefreshDockItemTitles;
                (item as ctlBaseOrderManager).OnOpenDOM += section.OnSymbolSelected;
            }
        }
        protected void RefreshDockItemTitles(object sender, EventArgs e)
        {
            if (!(sender is DataFeed.ctlBaseOrderManager))
                return;

            // Every dock container whose docked control is the sender takes the sender's current
            // title, with null shown as empty.
            foreach (DevComponents.DotNetBar.DockContainerItem x1 in LoadDockContainers())
                if (FindDockedControl(x1) == sender as DataFeed.ctlBaseOrderManager)
                {
                    string title = (sender as DataFeed.ctlBaseOrderManager).Title;
                    x1.Text = string.IsNullOrEmpty(title) ? "" : title;
                }
        }
        protected void UpdateOrderButtons(object sender, EventArgs e)
        {
            // The sender is ignored and the buttons follow the active content: both are enabled
            // only when it is a connected order manager, so a disconnected manager or any other
            // view leaves both disabled.
            DataFeed.ctlBaseOrderManager x = ResolveContent() as DataFeed.ctlBaseOrderManager;
            if (x != null)
            {
                ExportView.ApproveButton.Enabled = x.IsConnected;
                ExportView.RejectButton.Enabled = x.IsConnected;
            }
            else
            {
                ExportView.ApproveButton.Enabled = false;
                ExportView.RejectButton.Enabled = false;
            }
        }
        protected void UpdateToolbarState(object sender, EventArgs e)
        {
            UserControl k = ResolveContent() as DataFeed.ctlBaseOrderManager;
            if (!(k is DataFeed.ctlBaseOrderManager))
                return;

            object s = sender as DataFeed.ctlBaseOrderManager;
            // Only the order manager that is also the active content updates the toolbar, so Enter
            // events from other managers leave the buttons unchanged.
            if (k as DataFeed.ctlBaseOrderManager != s as DataFeed.ctlBaseOrderManager)
                return;

            if (s is DataFeed.ctlBaseOrderManager)
            {
                ExportView.ShowOrdersButton.Checked = (s as DataFeed.ctlBaseOrderManager).StatusFilterWaiting;
                ExportView.CancelButton.Checked = (s as DataFeed.ctlBaseOrderManager).StatusFilterCancelled;
                ExportView.FilterButton.Checked = (s as DataFeed.ctlBaseOrderManager).StatusFilterPartiallyFilled;
                ExportView.StatusButton.Checked = (s as DataFeed.ctlBaseOrderManager).IsConnected;

                ExportView.RejectedFilterItem.Checked = (s as DataFeed.ctlBaseOrderManager).StatusFilterRejected;
                ExportView.LegendButton.Checked = (s as DataFeed.ctlBaseOrderManager).LegendVisible;

                // Here approve and reject follow what the selection allows, not the connection
                // state that UpdateOrderButtons uses.
                ExportView.ApproveButton.Enabled = (s as DataFeed.ctlBaseOrderManager).CanEditSelected();
                ExportView.RejectButton.Enabled = (s as DataFeed.ctlBaseOrderManager).CanCancelSelected();
            }
        }
    }
}
