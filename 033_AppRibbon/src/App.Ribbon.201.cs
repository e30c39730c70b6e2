/*
 * Handlers for the main ribbon form that mostly forward ribbon, sidebar, dock and DOM events to
 * other members of the form, often behind a permission check through
 * ctlSidebarStrategy.HasPermission. RunStartupChecks acts on the selected ribbon tab, and
 * ShowWhenReady marshals restoring the form onto the UI thread. SyncChartWithStrategy takes the
 * active dock item, records its id in a capped list and activates the docked control. When that
 * control is a strategy, it also moves the active chart to the strategy's underlying symbol. The
 * two DOM handlers show only newly created DOM forms and wire their order-manager callback to
 * BindDataFeed(null, true).
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using calneVo;
using miraFen;
using zalneBex;
using brameDor;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Only two tabs lead to work: the data panel's chart tab shows the old-file notice, and
        /// the layout panel's connection tab refreshes connection items. Any other tab does
        /// nothing.
        /// </summary>
        private void RunStartupChecks(object sender, EventArgs e)
        {
            RibbonTabItem selectedTab = this.ribbonControl.ribbonControl.SelectedRibbonTabItem;
            if (selectedTab == this.DataPanel.ChartTab)
            {
                this.DataPanel.ShowOldFileNotice();
            }
            else if (selectedTab == this.LayoutPanel.ConnectionTab)
            {
                this.LayoutPanel.UpdateConnectionItems();
            }
        }

        private void ShowWhenReady()
        {
            // Invoke runs only when the call comes from another thread and the form is not
            // disposed. A call already on the UI thread shows nothing.
            bool canInvoke = base.InvokeRequired && !base.IsDisposed;
            if (canInvoke)
            {
                base.Invoke(new MethodInvoker(this.ShowFormAtBounds));
            }
        }

        private void ShowFormAtBounds()
        {
            // Only a minimized form is restored, so calling this on a visible window leaves its
            // size and position as they are.
            if (this.WindowState != FormWindowState.Minimized)
            {
                return;
            }
            this.WindowState = FormWindowState.Normal;
            // The form takes the full bounds of the primary screen, not the bounds it had before
            // it was minimized.
            this.Bounds = Screen.PrimaryScreen.Bounds;
            this.Show();
        }

        private void OnRefreshRequested()
        {
            this.WireIndicatorButtons();
        }

        private void OnSymbolSelected(object sender, SymbolSelection e)
        {
            this.OpenChartDialog(e);
        }

        private void OnChartSelected(object sender, ChartSelection e)
        {
            this.ShowChartSelection(e);
        }

        private string BuildWatchlistTitle(object sender, ctlWatchlist e)
        {
            return this.GetWatchlistTitle(e);
        }

        private void OnWatchlistRenamed(object sender, ctlWatchlist e, string text)
        {
            this.SetItemTextOnUi(e, text);
        }

        private void AddSymbolToUnderlying(object sender, SymbolSelection e)
        {
            // Without permission 67 the symbol is dropped. If the returned control is not a
            // ctlStrategy, the symbol is ignored as well.
            if (!ctlSidebarStrategy.HasPermission((UserPermissions)67))
            {
                return;
            }
            object control = this.GetOrCreateStrategyControl(false);
            if (control is ctlStrategy)
            {
                ((ctlStrategy)control).AddUnderlying(e);
            }
        }

        private void ClearBusyFlag(object sender, EventArgs e)
        {
            this.isClosing = false;
        }

        private void ShowDockMenuOnClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            List<DockContainerItem> containers = this.LoadDockContainers();
            // A null list counts as zero containers. With one container the menu item is disabled,
            // and with two it is enabled. The context menu is shown at the cursor either way.
            int count = containers != null ? containers.Count : 0;
            this.menuItem.Enabled = count > 1;
            this.ribbonControl.contextMenu.Show(Cursor.Position);
        }

        private void SyncChartWithStrategy()
        {
            try
            {
                // The dock item is kept on a DockItemState instance because the RemoveAll
                // predicate, MatchesDockId, is bound to that instance and reads it.
                DockItemState state = new DockItemState();
                state.DockItem = RibbonIcebergVolatilityFinder.GetActiveDockItem(this.ribbonControl.barManager) as beeDockContainerItem;
                if (state.DockItem == null)
                {
                    // If the finder returns no dock item, the form's stored activeDockItem is used
                    // instead.
                    state.DockItem = this.activeDockItem as beeDockContainerItem;
                }
                // Items with an empty id are not recorded. Otherwise any matching entries are
                // removed first and the id is added at the end, so the newest id is last.
                if (state.DockItem != null && FormGlobalLayout.GetDockItemId(state.DockItem) != Guid.Empty)
                {
                    this.ribbonControl.accountIds.RemoveAll(new Predicate<Guid>(state.MatchesDockId));
                    this.ribbonControl.accountIds.Add(FormGlobalLayout.GetDockItemId(state.DockItem));
                    // Oldest ids are dropped from the front to keep at most 64. With 64 entries
                    // and a new id, the list reaches 65 and index 0 is removed. A re-added id adds
                    // no net entry, because its old copy was removed first.
                    while (this.ribbonControl.accountIds.Count > 64)
                    {
                        this.ribbonControl.accountIds.RemoveAt(0);
                    }
                }

                // The docked control is looked up and activated even when no dock item was found,
                // so FindDockedControl may receive null.
                object docked = this.FindDockedControl(state.DockItem);
                this.ActivateDockedControl(docked as Control, false);

                ctlChart dockedChart = docked as ctlChart;
                if (dockedChart != null)
                {
                    RibbonChart.ActivateChart(dockedChart);
                }

                ctlStrategy strategy = docked as ctlStrategy;
                if (strategy == null)
                {
                    return;
                }
                RibbonIcebergStrategyFinder.ActivateStrategy(strategy);

                ctlChart activeChart = this.FindActiveChart() as ctlChart;
                if (activeChart == null)
                {
                    return;
                }
                // The chart sync needs both an active chart and a strategy with a main underlying.
                // Without either, only the activation above takes effect.
                if (strategy.Strategy == null || strategy.Strategy.MainUnderlying == null)
                {
                    return;
                }

                SymbolSelection symbol = strategy.Strategy.MainUnderlying.Symbol;
                if (symbol == null)
                {
                    // When the main underlying has no symbol, the user-defined main underlying's
                    // symbol is tried next.
                    symbol = strategy.Strategy.UserDefinedMainUnderlying.Symbol;
                }
                if (symbol == null)
                {
                    return;
                }
                // If CompareForOrders returns 0, the chart already matches the symbol, and it is
                // left unchanged to avoid a needless reload.
                if (activeChart.ChartSelection.SymbolSelection.CompareForOrders(symbol) == 0)
                {
                    return;
                }

                // The new selection copies the chart's current selection and a copy of the symbol,
                // so the chart does not share the strategy's symbol object.
                ChartSelection selection = new ChartSelection(activeChart.ChartSelection)
                {
                    SymbolSelection = symbol.CreateCopy()
                };
                activeChart.ChangeChartSelection(selection, true);
            }
            catch (Exception ex)
            {
                // Exceptions from any step are logged and swallowed. Steps that ran before the
                // failure are not undone.
                Logger.Main.Error(ex);
            }
        }

        private void OpenDomForSymbol(object sender, SymbolSelection e)
        {
            bool isExisting = false;
            FrmBaseDOM dom = RibbonIcebergStrategyMontecarlo.GetDomForm(e, 0d, ref isExisting) as FrmBaseDOM;
            // Only a newly created DOM form is set up and shown. A form that already exists, or a
            // result that is not a FrmBaseDOM, is left alone.
            if (dom == null || isExisting)
            {
                return;
            }
            // Opening the order manager from this DOM calls BindDataFeed(null, true).
            dom.OnOpenOrderManager = new Action<object>(this.OnDomOrderManagerOpened);
            dom.StartPosition = FormStartPosition.WindowsDefaultLocation;
            dom.Show();
        }

        private void OnDomOrderManagerOpened(object sender)
        {
            this.BindDataFeed(null, true);
        }

        /// <summary>
        /// Does the same as OpenDomForSymbol, but wires a separate callback that also calls
        /// BindDataFeed(null, true).
        /// </summary>
        private void ShowDomForSymbol(object sender, SymbolSelection e)
        {
            bool isExisting = false;
            FrmBaseDOM dom = RibbonIcebergStrategyMontecarlo.GetDomForm(e, 0d, ref isExisting) as FrmBaseDOM;
            if (dom == null || isExisting)
            {
                return;
            }
            dom.OnOpenOrderManager = new Action<object>(this.OnDomOrderManagerShown);
            dom.StartPosition = FormStartPosition.WindowsDefaultLocation;
            dom.Show();
        }

        private void OnDomOrderManagerShown(object sender)
        {
            this.BindDataFeed(null, true);
        }

        /// <summary>
        /// This and the handlers below pass this form as sender and EventArgs.Empty to the target
        /// click handler, ignoring the incoming sender and arguments.
        /// </summary>
        private void OnBrokerConnected(object sender, EventArgs e)
        {
            this.OnConnectBrokerClick(this, EventArgs.Empty);
        }

        private void OnBrokerDisconnected(object sender, EventArgs e)
        {
            this.OnDisconnectBrokerClick(this, EventArgs.Empty);
        }

        private void OnFeedConnected(object sender, EventArgs e)
        {
            this.OnConnectFeedClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Forwards to OnWatchlistClick, whatever the handler's name suggests.
        /// </summary>
        private void OnFeedDisconnected(object sender, EventArgs e)
        {
            this.OnWatchlistClick(this, EventArgs.Empty);
        }

        private void OnQuoteUpdated(object sender, EventArgs e)
        {
            this.OnScannerClick(this, EventArgs.Empty);
        }

        private void RefreshPermissionsMenu(object sender, EventArgs e)
        {
            // Scanner data is initialized only with permission 54. Otherwise the event has no
            // effect.
            if (ctlSidebarStrategy.HasPermission((UserPermissions)54))
            {
                this.InitializeScannerData();
            }
        }

        private void ApplySidebarVisibility(object sender, EventArgs e)
        {
            if (ctlSidebarStrategy.HasPermission((UserPermissions)67))
            {
                // The portfolio key comes from ctlWelcome.GetString with fixed numeric arguments,
                // and is loaded only with permission 67.
                this.LoadPortfolios(ctlWelcome.GetString(844014590, null, 5, 14));
            }
        }

        private void ApplyPermissionLayout(object sender, EventArgs e)
        {
            if (ctlSidebarStrategy.HasPermission((UserPermissions)67))
            {
                this.StartStrategyScan();
            }
        }

        private void OnStrategyAdded(object sender, EventArgs e)
        {
            this.OnAddStrategyClick(this, EventArgs.Empty);
        }

        private void OnStrategyRemoved(object sender, EventArgs e)
        {
            this.OnCloseDockTabClick(this, EventArgs.Empty);
        }

        private void OnPortfolioChanged(object sender, EventArgs e)
        {
            this.OnSendReportClick(this, EventArgs.Empty);
        }

        private void ResetLayout2(object sender, EventArgs e)
        {
            this.RebuildDockedPanels();
        }

        private void OnOrdersChanged(object sender, EventArgs e)
        {
            this.OnShowOrdersClick(this, EventArgs.Empty);
        }

        private void OnPositionsChanged(object sender, EventArgs e)
        {
            this.LoadWorkspace(this, EventArgs.Empty);
        }

        private void OnAccountChanged(object sender, EventArgs e)
        {
            this.OnShowSettingsClick(this, EventArgs.Empty);
        }

        private void OnSettingsChanged(object sender, EventArgs e)
        {
            this.OnNewScannerClick(this, EventArgs.Empty);
        }

        private void OnThemeChanged(object sender, EventArgs e)
        {
            // Opens the chart selector only with permission 69.
            if (ctlSidebarStrategy.HasPermission((UserPermissions)69))
            {
                this.OpenChartSelector(this, EventArgs.Empty);
            }
        }

        private void OnLanguageChanged(object sender, EventArgs e)
        {
            this.OnRefreshClick(this, EventArgs.Empty);
        }

        private void RefreshMarketMenu(object sender, EventArgs e)
        {
            // Either permission 67 or permission 64 is enough to open the symbol data feed.
            if (ctlSidebarStrategy.HasPermission((UserPermissions)67) || ctlSidebarStrategy.HasPermission((UserPermissions)64))
            {
                this.OpenSymbolDataFeed();
            }
        }

        private void RefreshToolsMenu(object sender, EventArgs e)
        {
            // Either permission 67 or permission 65 is enough to open the market strategy.
            if (ctlSidebarStrategy.HasPermission((UserPermissions)67) || ctlSidebarStrategy.HasPermission((UserPermissions)65))
            {
                this.OpenMarketStrategy();
            }
        }

        /// <summary>
        /// Forwards to OnOpenAccountClick rather than closing anything itself.
        /// </summary>
        private void OnExitRequested(object sender, EventArgs e)
        {
            this.OnOpenAccountClick(this, EventArgs.Empty);
        }
    }
}
