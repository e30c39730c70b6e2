/*
 * Routes ribbon, quick access toolbar, context menu and panel events of the main ribbon form to
 * other form methods. Many handlers first check a user permission and do nothing without it. When
 * a docked item is selected, ProcessDockContainerItem records its id in a capped recent list,
 * refreshes the ribbon for its control, and aligns an open chart's symbol with a strategy's main
 * underlying. The order book handlers wire a callback and a start position only when CreateDOM
 * reports a newly created window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using zalneBex;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Copies the ribbon's current QAT layout into the window settings each time the toolbar is
        /// customized, so the setting follows the user's last change.
        /// </summary>
        private void OnQatCustomize(object p, QatCustomizeDialogEventArgs @as)
        {
            // save QAT state
            beeSettings.brameDor.Window.QATLayout = ribbonControl.QatLayout;

            return;
        }


        /// <summary>
        /// At most one view is refreshed per call, chosen by which ribbon tab is selected; if
        /// neither tab is selected nothing happens.
        /// </summary>
        private void OnFormLoadCheck(object p, EventArgs @as)
        {
            // if the log viewer tab is selected update it
            if (ribbonControl.SelectedRibbonTabItem == LogViewer.ParentTab) LogViewer.UpdateMultiPairState();

            // else if the workspace tab is selected update it
            else if (ribbonControl.SelectedRibbonTabItem == WorkspaceHost.StrategyTab) WorkspaceHost.UpdateFeedState();

            return;
        }

        /// <summary>
        /// The dispose check comes first because Invoke on a disposed form throws; Invoke is
        /// synchronous, so the caller waits until RestoreAndShowWindow has run on the UI thread.
        /// </summary>
        private void ShowLoadingScreen()
        {
            // exit if the form is gone
            if (this.IsDisposed || this.Disposing) return;

            // restore on the UI thread
            base.Invoke(new MethodInvoker(RestoreAndShowWindow));
        }

        /// <summary>
        /// Bounds are set to the full primary screen before the state returns to Normal, so the
        /// restored window covers that screen; a window that is not minimized is left as it is.
        /// </summary>
        private void RestoreAndShowWindow()
        {
            // exit if not minimized
            if (base.WindowState != FormWindowState.Minimized) return;

            // set bounds
            base.Bounds = Screen.PrimaryScreen.Bounds;

            // restore and show
            base.WindowState = FormWindowState.Normal;
            base.Show();

            return;
        }

        private void OnDataRefresh()
        {
            InitializeIndicators();
            return;
        }


        private void OnSymbolSelected(object p, DataFeed.SymbolSelection @as)
        {
            ShowChartSelectionDialog(@as);
        }

        private void OnChartSelected(object p, DataFeed.ChartSelection @as)
        {
            OpenChartSelection(@as);
        }

        /// <summary>
        /// Passes the tab name from GetWatchlistTabName back unchanged; the sender is ignored.
        /// </summary>
        private string BuildWatchlistTitle(object p, dalmeRel.ctlWatchlist @as)
        {
            string @return = GetWatchlistTabName(@as);
            return @return;
        }

        private void OnWatchlistChanged(object p, dalmeRel.ctlWatchlist @as, string @by)
        {
            ApplyItemText(@as, by);
        }

        /// <summary>
        /// Permission is checked before any control is created; CreateStrategyControl's result is
        /// cast with as, so a control of another type gives null and the symbol is dropped without
        /// an error.
        /// </summary>
        private void OnSymbolForStrategy(object p, DataFeed.SymbolSelection @as)
        {
            // check permission
            if (!this.HasPermission(calneVo.UserPermissions.DataSourceAccess))
                return;

            // get any strategy control
            IxroLio.Strategy.Controls.ctlStrategy @strategy = CreateStrategyControl(false) as IxroLio.Strategy.Controls.ctlStrategy;

            // exit if none found
            if (strategy == null) return;

            // add as an underlying
            strategy.AddUnderlying(@as);
        }

        private void OnResetFlag(object p, EventArgs @as)
        {
            // reset dirty flag
            MainRibbonForm @this = this;
            // @this is the same instance as this, so this clears the active group's dirty flag.
            @this.ActiveGroupState.isDirty = false;
        }


        #region OnRibbonMouseDown
        /// <summary>
        /// Only right clicks open the menu. The file menu item is enabled only with two or more
        /// dock containers; a null list counts as zero. Example: one container gives count 1, so
        /// the item is disabled.
        /// </summary>
        private void OnRibbonMouseDown(object p, MouseEventArgs @as)
        {
            // exit if right button is not click
            if (@as.Button != MouseButtons.Right) return;

            // get dock containers
            List<DockContainerItem> items = LoadDockContainers();

            // get items count
            int count = items == null ? 0 : items.Count;

            // enable or disable items
            ActiveGroupState.fileMenuItem.Enabled = count > 1;

            // show context menu
            ContextMenu.Show(Cursor.Position);

            return;
        }

        private void ProcessDockContainerItem()
        {
            try
            {
                // get control
                Control control = default;

                // cast to beeDockContainerItem
                beeUI.beeDockContainerItem item = ActiveGroupState.barManager.SelectedDockContainerItem as beeUI.beeDockContainerItem;
                // Falls back to the dockContainerItem field when the bar manager's selection is
                // not a beeDockContainerItem.
                if (item == null)
                    item = dockContainerItem as beeUI.beeDockContainerItem;

                // if not NULL
                if (item != null)
                {
                    // move item to the end of the recent list
                    if (item.Id != Guid.Empty)
                    {
                        // RemoveAll then Add keeps each id at most once and moves it to the end,
                        // ordering the list from oldest to newest selection. Trimming index 0
                        // keeps at most 64 ids: a 65th id removes the oldest one. Guid.Empty ids
                        // are never recorded.
                        ActiveGroupState.selectedIds.RemoveAll(id => id == item.Id);
                        ActiveGroupState.selectedIds.Add(item.Id);

                        // check items
                        while (ActiveGroupState.selectedIds.Count > 64)
                            ActiveGroupState.selectedIds.RemoveAt(0);
                    }

                    // gets main control
                    control = (Control)GetDockedControl(item);

                    // show control
                    UpdateRibbonForControl(control, false);
                }

                // control is still null when no item was found, so both casts fail and the method
                // stops at the strategy check.
                miraFen.ctlChart chartControl = control as miraFen.ctlChart;
                if (chartControl != null)
                    OrderConfirmationPanel.RefreshChartOverlays(chartControl, 123, 9);

                IxroLio.Strategy.Controls.ctlStrategy strategy = control as IxroLio.Strategy.Controls.ctlStrategy;
                if (strategy == null) return;

                // Only strategy controls go on past this point; the chart sync below needs an open
                // chart and a user-defined main underlying.
                strategy.Activate();

                // get open chart
                miraFen.ctlChart chart = FindOpenChart() as miraFen.ctlChart;
                if (chart == null) return;

                IxroLio.UI.AbstractPartControl part = strategy;

                // if part has a main underlying
                if (part.Strategy == null || part.Strategy.UserDefinedMainUnderlying == null) return;

                // If the underlying's own Symbol is null, the symbol is read through a cast to
                // galdaLio.Security. An underlying of another type makes the cast throw, and the
                // catch below logs it.
                DataFeed.SymbolSelection selection = part.Strategy.UserDefinedMainUnderlying.Symbol;
                if (selection == null)
                    selection = ((galdaLio.Security)part.Strategy.UserDefinedMainUnderlying).Symbol;

                // The chart changes only when CompareForOrders reports a difference. The new
                // ChartSelection is built from the chart's current selection, with the symbol
                // replaced by selection.CreateCopy().
                if (selection == null) return;

                // if selection is different then change
                if (chart.ChartSelection.SymbolSelection.CompareForOrders(selection) != 0)
                {
                    // create new selection
                    DataFeed.ChartSelection chartselection = new DataFeed.ChartSelection(chart.ChartSelection) { SymbolSelection = selection == null ? null : (DataFeed.SymbolSelection)selection.CreateCopy() };

                    // change chart selection
                    chart.ChangeChartSelection(chartselection, true);
                }
            }
            catch (Exception exc)
            {
                // Every exception in the steps above is logged here and not rethrown, so a failed
                // sync does not reach the caller.
                Logger.Main.Error(exc);
            }

            return;
        }

        /// <summary>
        /// CreateDOM reports through isNew whether it built the window. The callback and
        /// WindowsDefaultLocation are set only then; when isNew is false the window is just shown.
        /// </summary>
        private void OpenOrderBook(object p, DataFeed.SymbolSelection @as)
        {
            bool isNew = false;

            // get order book window
            DataFeed.FrmBaseDOM dom = DataFeed.FrmBaseDOM.CreateDOM(@as, 0d, ref isNew);
            if (dom == null) return;

            if (isNew)
            {
                // The order manager callback runs LoadOrderManagers(null, true).
                dom.OnOpenOrderManager = new Action<object>(OnOrderManagerRequested);
                dom.StartPosition = FormStartPosition.WindowsDefaultLocation;
            }

            dom.Show();
        }

        private void OnOrderManagerRequested(object p)
        {
            LoadOrderManagers(null, true);
        }

        /// <summary>
        /// Follows the same steps as OpenOrderBook and differs only in the callback it wires.
        /// </summary>
        private void OpenOrderBookIfVisible(object p, DataFeed.SymbolSelection @as)
        {
            bool isNew = false;

            // get order book window
            DataFeed.FrmBaseDOM dom = DataFeed.FrmBaseDOM.CreateDOM(@as, 0d, ref isNew);
            if (dom == null) return;

            if (isNew)
            {
                dom.OnOpenOrderManager = new Action<object>(OnOrderManagerRequestedAlt);
                dom.StartPosition = FormStartPosition.WindowsDefaultLocation;
            }

            dom.Show();
        }

        private void OnOrderManagerRequestedAlt(object p)
        {
            LoadOrderManagers(null, true);
        }
        #endregion

        #region OnPanelOneClick
        /// <summary>
        /// The panel and menu handlers pass the form and EventArgs.Empty to their targets, not the
        /// original sender and arguments.
        /// </summary>
        private void OnPanelOneClick(object p, EventArgs @as)
        {
            this.LoadChartsFromRibbon(this, EventArgs.Empty);
        }

        private void OnPanelTwoClick(object p, EventArgs @as)
        {
            this.OnOpenProjectClick(this, EventArgs.Empty);
        }

        private void OnPanelThreeClick(object p, EventArgs @as)
        {
            OnOpenOptimizationFile(this, EventArgs.Empty);
        }

        private void OnPanelFourClick(object p, EventArgs @as)
        {
            RefreshWatchlistView(this, EventArgs.Empty);
        }

        private void OnPanelFiveClick(object p, EventArgs @as)
        {
            OpenDocumentTab(this, EventArgs.Empty);
        }

        private void OnRefreshPermissions(object p, EventArgs @as)
        {
            // ApplyScannerSelection runs only with the PortfolioManageQuantity permission;
            // otherwise the click does nothing.
            if (this.HasPermission(calneVo.UserPermissions.PortfolioManageQuantity) == true)
            {
                ApplyScannerSelection();
            }
            return;
        }

        private void OnReportsClick(object p, EventArgs @as)
        {
            // Needs PortfolioManage, a different permission from the handler above.
            if (this.HasPermission(calneVo.UserPermissions.PortfolioManage) == true)
            {
                ShowChartSelectionDialog(this, EventArgs.Empty);
            }
            return;
        }

        private void OnChartsClick(object p, EventArgs @as)
        {
            OpenNewDocument(this, EventArgs.Empty);
        }

        private void OnLayoutClick(object p, EventArgs @as)
        {
            // Either DataSourceAccess or ToolsAccess is enough to open the panel.
            if (this.HasPermission(calneVo.UserPermissions.DataSourceAccess) || this.HasPermission(calneVo.UserPermissions.ToolsAccess))
            {
                this.OpenDpdPanel();
            }
            return;
        }


        private void OnSettingsClick(object p, EventArgs @as)
        {
            if (this.HasPermission(calneVo.UserPermissions.DataSourceAccess) == true)
            {
                // The folder argument comes from a resource lookup, gated by DataSourceAccess.
                LoadPortfolioFolder(brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288546, 3, null));
            }
            return;
        }


        private void OnToolsClick(object p, EventArgs @as)
        {
            // Without DataSourceAccess the strategy folder is not loaded.
            if (this.HasPermission(calneVo.UserPermissions.DataSourceAccess) == true)
            {
                // init connection
                LoadStrategyFolderAsync();
            }
        }


        private void OnViewClick(object p, EventArgs @as)
        {
            ProcessActiveControl(this, EventArgs.Empty);
        }

        private void OnHelpClick(object p, EventArgs @as)
        {
            ShowDockItem(this, EventArgs.Empty);
        }

        private void OnWindowClick(object p, EventArgs @as)
        {
            ConfirmAndSaveWorkspace(this, EventArgs.Empty);
        }

        private void OnExitClick(object p, EventArgs @as)
        {
            ShowDockPanel();
        }

        private void OnAccountClick(object p, EventArgs @as)
        {
            this.OnOpenResultsClick(this, EventArgs.Empty);
        }

        private void OnTradeClick(object p, EventArgs @as)
        {
            LaunchAnalyzerWindow(this, EventArgs.Empty);
        }

        private void OnOrdersClick(object p, EventArgs @as)
        {
            ResetWorkspace(this, EventArgs.Empty);
        }

        private void OnStrategyClick(object p, EventArgs @as)
        {
            OpenScannerTab(this, EventArgs.Empty);
        }
        #endregion
    }
}
