/*
 * Builds the watchlist grid control: it creates the shared state containers, builds the designer
 * components, picks and docks an order manager, and configures the symbol grid, its event handlers
 * and its hover tooltip. It then tags and labels the menu items and fills the account combo box
 * from each connected data feed. The order matters: state objects exist before any handler is
 * attached, the window handle exists before it is wrapped for message posting, and the four
 * threading timers are created last. Two of the timers fire periodically on thread-pool threads,
 * and the other two stay idle until something changes them.
 */
namespace dalmeRel
{
    using calneVo;
    using lorreRia;
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.DotNetBar.SuperGrid;
    using Support;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        #region INIT
        /// <summary>
        /// Each step below relies on what earlier steps created, so new setup should go after the
        /// state it reads and before the timers are started at the end.
        /// </summary>
        public DataManagerUI2()
        {
            // Created first because most of the following lines assign members on this object.
            dataManagerState = new Resources.DataManager.WatchlistFormState();
            // Queue of (row, flag, value) tuples; it starts empty and is a concurrent queue so
            // producers and the consumer need no shared lock.
            PendingRowUpdates = new ConcurrentQueue<Tuple<GridRow, bool, double>>();
            currentRowTag = new ThreadSafeObject<RowTag>(null);
            uiData = new ThreadSafeObject<DataManagerUIData>(null);

            dataManagerState.SafeUiData = new ThreadSafeObject<DataManagerUIData>(null);
            dataManagerState.SafeTitle = new ThreadSafeObject<string>(null);
            pendingSelection = new ThreadSafeObject<Tuple<ChartSelectionList, bool>>(null);
            dataManagerState.SafeScriptedIndicators = new ThreadSafeObject<List<DataManagerScriptedIndicator>>(null);
            dataManagerState.SafeAlerts = new ThreadSafeObject<List<DataManagerAlert>>(null);
            pendingItems = new ThreadSafeObject<List<PortfolioLoadForm.PortfolioItem>>(null);
            dataManagerState.SafeLocation = new ThreadSafeObject<Point>(Point.Empty);
            dataManagerState.ScriptedIndicators = new List<DataManagerScriptedIndicator>();
            dataManagerState.AlertsById = new ConcurrentDictionary<Guid, DataManagerAlert>();
            dataFeeds = new List<IDataFeed>();
            dataManagerState.IsRefreshing = new ThreadSafeBool(false);
            rowIndexes = new ConcurrentDictionary<RowTag, int>();
            columnIndexes = new ConcurrentDictionary<GridColumn, int>();
            gridColumns = new List<GridColumn>();
            // Starts at the largest DateTime value, not a past time, so any comparison against it
            // should take that starting value into account.
            lastRefresh = DateTime.MaxValue;
            domForms = new List<FrmBaseDOM>();
            // Set true here, and nothing in this constructor clears it again.
            isLoading = true;
            sessionId = Guid.Empty;
            dataManagerState.RowGuid = Guid.Empty;
            isBusy2 = new ThreadSafeBool(false);
            dataManagerState.IsExpanded = new ThreadSafeBool(false);
            isClosing = new ThreadSafeBool(false);
            columnsByKey = new Dictionary<ColumnId, GridColumn>();
            dataManagerState.IsChartVisible = new ThreadSafeBool(false);
            // Designer components are built only after every container above exists, so the steps
            // that follow never see a null collection or wrapper.
            InitializeComponent();
            SettingsForm.RefreshControl(this, 'q', 58);

            // Makes sure a window handle exists before it is wrapped in the HandleRef below. That
            // HandleRef is the target of the message posted near the end of the constructor.
            if (!IsHandleCreated)
                CreateHandle();
            dataManagerState.HandleReference = new HandleRef(this, Handle);

            // rowLimit is computed once here from the helper chain, and this constructor does not
            // change it afterwards.
            rowLimit = frmDataManagerIndicatorParameters2.GetManagedThreadId(Resources.frmWatchlistLoadFromPortfolio.GetCurrentThread(68, 104), 'ˏ', '˧');

            // Collects the connected feeds whose Features pass the CustomOrderManager flag check.
            // Null entries in ConnectedDataFeeds are skipped.
            List<IDataFeed> lstFeeds = new List<IDataFeed>();
            foreach (var item in DataManager.ConnectedDataFeeds)
            {
                if (item.Value == null)
                    continue;

                var df = item.Value.CONFIG.Features;
                if (Resources.ctlChart.FlagIsSet(df, DatafeedFeatures.CustomOrderManager, 566, 'ɏ'))
                    lstFeeds.Add(item.Value);
            }
            // A feed's own order-manager control is used only when exactly one feed qualified and
            // that feed also passes the Trade flag check. With zero feeds or with two or more,
            // OrderManager stays as it was and the fallback below applies.
            if (lstFeeds.Count == 1)
            {
                object df0 = lstFeeds[0];
                if (df0 is IDataFeed && Resources.ctlChart.FlagIsSet(((IDataFeed)df0).CONFIG.Features, DatafeedFeatures.Trade, 971, 'β'))
                    OrderManager = (df0 as IDataFeed).GetOrderManagerControl();
            }
            // Fallback, so the wiring that follows always has a control to work on.
            if (OrderManager == null)
                OrderManager = new ctlOrderManager();
            // The order manager is docked, added to topPanel and given three handlers:
            // OpenChartWindows for DOM opening, HandleOrderManagerChanged, and OnRefreshRequested
            // for its changed event.
            if (OrderManager != null)
            {
                Resources.frmWatchlistMoneyManagement.SetControlDock(OrderManager, DockStyle.Fill, 970, 'ϫ');
                topPanel.Controls.Add(OrderManager);
                ChartSelectionForm.AddOpenDomHandler(OrderManager, new ctlBaseOrderManager.OnOpenDOMDelegate(OpenChartWindows), 273, 'Ĵ');
                ControlHelpers.AddOrderManagerHandler(OrderManager, new EventHandler(HandleOrderManagerChanged), 620, 544);
                ProgressForm.AddChangedHandler(OrderManager, new EventHandler(OnRefreshRequested), 126, 11);
            }

            Resources.ctlChart.AddExpandedHandler(expandablePanelMain, new ExpandChangeEventHandler(HandleSplitterExpanded), 628, 633);
            MetroColorGeneratorParameters colorParameters = ProgressForm.GetColorParameters(199, 207);
            // maxRows comes from the canvas colour produced by the Metro colour parameters, passed
            // through ComputeLuminanceIndex.
            maxRows = Resources.frmWatchlistLoadFromPortfolio.ComputeLuminanceIndex(Properties.Resources.GetCanvasColor(ref colorParameters, '±', '¯'), 377, 380);

            Resources.DataManagerUI2.SetControlText(statusLabel, string.Empty, 302, 'Ċ');
            Resources.DataManager.AddResizeHandler(this, new EventHandler(HandleGridAutoSize), 'Ȕ', 611);
            graphics = ProgressForm.CreateGraphicsContext(this, '˼', '˲');

            // columnTags is built only when it is not already set, so an existing value is kept.
            // The BuildColumns overload on the next line then works on the grid's primary panel.
            if (columnTags == null)
                columnTags = BuildColumns();
            BuildColumns(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel(symbolGrid, '̛', 851));
            // Each of the following calls fetches the primary panel again through
            // GetPrimaryGridPanel. ApplyGridPanelFlags and ApplyGridPanelOptions are called
            // several times with opposite boolean values, so keep the sequence when editing,
            // because which call wins is not visible here.
            Resources.ctlChart.SetGridFont(symbolGrid, ChartSelectionForm.GetControlFont(this, 339, 273), 408, 508);
            Resources.DataManagerUI2.ConfigureGridPanel(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel(symbolGrid, 'ǅ', 397), true, 'ġ', 288);
            // The row-height and panel-metric helpers are each called twice with the same value,
            // 28.
            Resources.frmWatchlistMoneyManagement.ConfigureGridRowHeights(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel(symbolGrid, 'Ǣ', 426), 28, 955, 'Ϧ');
            ChartSelectionForm.ApplyGridPanelFlags(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel(symbolGrid, '\u0095', 221), true, 'ɯ', 626);
            ControlHelpers.SetReadOnly(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel(symbolGrid, 'ʴ', 764), false, 339, 331);
            ProgressForm.SetSelectionGranularity(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel(symbolGrid, 'ǒ', 410), SelectionGranularity.RowWithCellHighlight, 349, 324);
            ChartSelectionForm.ApplyGridPanelFlags(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel(symbolGrid, '±', 249), false, 'C', 95);
            SettingsForm.SetRowHeaderVisibility(Resources.frmWatchlistLoadFromPortfolio.GetGridPanelTitle(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel(symbolGrid, 'Ï', 135), 'Õ', 187), RowHeaderVisibility.Always, 543, 559);
            ControlHelpers.SetPanelMetric(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel(symbolGrid, 'ʥ', 749), 28, 'Ɵ', 502);
            Properties.Resources.ApplyGridPanelFlags(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel(symbolGrid, 'ɺ', 562), true, 851, 841);
            Resources.frmWatchlistMoneyManagement.ConfigureGridRowHeights(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel(symbolGrid, '̶', 894), 28, 272, 'Ŏ');
            ControlHelpers.SetPanelMetric(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel(symbolGrid, 'Ǒ', 409), 28, '̓', 889);
            Resources.ctlChart.SetColumnHeaderClickBehavior(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel(symbolGrid, '¯', 231), ColumnHeaderClickBehavior.SortAndReorder, 545, 554);
            Properties.Resources.ApplyGridPanelOptions(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel(symbolGrid, '˹', 689), false, 'ɢ', 626);
            Properties.Resources.ApplyGridPanelFlags(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel(symbolGrid, 'Í', 133), false, 340, 335);
            ChartSelectionForm.ApplyGridPanelFlags(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel(symbolGrid, 'τ', 908), true, '®', 142);
            Resources.DataManagerUI2.SetAllowDrop(symbolGrid, true, 827, '̰');
            Properties.Resources.ApplyGridPanelOptions(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel(symbolGrid, 'Ɔ', 462), true, 'ė', 280);
            Properties.Resources.ApplyGridPanelOptions(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel(symbolGrid, 'Õ', 157), true, 'ó', 226);
            Properties.Resources.ApplyGridPanelOptions(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel(symbolGrid, 'ɭ', 549), true, '͘', 842);

            // Handlers are matched to events by subscription, not by name. For example,
            // OnGridCellMouseDown runs on CellMouseUp, HandleKeyDown on key-up,
            // HandleGridDragEnter on drag-over, and HandleGridMouseDown on mouse move.
            symbolGrid.CellActivating += HandleCellActivating;
            symbolGrid.CellClick += OnCellClick;
            symbolGrid.CellDoubleClick += OnCellDoubleClick;
            symbolGrid.CellMouseUp += OnGridCellMouseDown;
            symbolGrid.CellValueChanged += HandleCellValueChanged;
            symbolGrid.ColumnHeaderClick += OnColumnHeaderClick;
            ProgressForm.AddMouseUpHandler(symbolGrid, new MouseEventHandler(OnContextMouseDown), 761, 'ʌ');
            ControlHelpers.AddControlHandler(symbolGrid, new EventHandler(ReleasePriceBox), 825, 888);
            symbolGrid.BeginEdit += OnBeginEdit;
            symbolGrid.EndEdit += HandleGridEdit;
            symbolGrid.GetCellFormattedValue += FormatCellValue;
            symbolGrid.GetColumnHeaderToolTip += OnColumnHeaderToolTip;
            symbolGrid.RowActivated += OnRowActivated;
            Resources.frmWatchlistLoadFromPortfolio.AddSelectionHandler(symbolGrid, new EventHandler(OnSelectionChanged), 241, 'À');
            // A second handler goes through AddControlHandler, the same helper used for
            // ReleasePriceBox above, so both are attached by that one helper.
            ControlHelpers.AddControlHandler(symbolGrid, new EventHandler(HandleNoOp), 836, 774);
            ProgressForm.AddChangedHandler(symbolGrid, new EventHandler(OnRowsChanged), 270, 379);
            symbolGrid.GetCellStyle += ApplyCellStyle;
            Resources.DataManagerUI2.AddKeyUpHandler(symbolGrid, new KeyEventHandler(HandleKeyDown), 622, 604);
            symbolGrid.ItemDrag += BeginDragItem;
            frmDataManagerIndicatorParameters2.AttachDragDropHandler(symbolGrid, new DragEventHandler(HandleGridDragDrop), 482, 474);
            frmDataManagerIndicatorParameters2.AttachDragOverHandler(symbolGrid, new DragEventHandler(HandleGridDragEnter), 'ǧ', 'ǒ');
            Properties.Resources.ApplyGridPanelFlags(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel(symbolGrid, 'â', 170), true, 349, 327);
            symbolGrid.GetCellToolTip += ShowCellToolTip;
            SettingsForm.AddMouseMoveHandler(symbolGrid, new MouseEventHandler(HandleGridMouseDown), 103, 105);
            // HoverTooltip is first configured with the default colour, and the header/footer
            // helper is set to false on its default info.
            Resources.DataManagerUI2.ConfigureTooltip(dataManagerState.HoverTooltip, true, 844, 844);
            ChartSelectionForm.SetTooltipFont(dataManagerState.HoverTooltip, ChartSelectionForm.GetControlFont(this, 1023, 957), 985, 972);
            Resources.frmWatchlistMoneyManagement.SetTooltipColor(Resources.frmWatchlistLoadFromPortfolio.GetDefaultTooltipInfo(dataManagerState.HoverTooltip, 'ʴ', '˷'), eTooltipColor.Default, 613, 573);
            Properties.Resources.SetTooltipHeaderFooter(Resources.frmWatchlistLoadFromPortfolio.GetDefaultTooltipInfo(dataManagerState.HoverTooltip, 'ʛ', '˘'), false, 767, 642);
            // A separate SuperTooltipInfo is set up with empty text and default colour. The
            // header/footer helper is called false and then true, so the last call is the one that
            // applies. The info is then attached to symbolGrid.
            SuperTooltipInfo tooltipInfo = new SuperTooltipInfo();
            Resources.frmWatchlistMoneyManagement.SetTooltipColor(tooltipInfo, eTooltipColor.Default, 988, 900);
            SettingsForm.SetTooltipText(tooltipInfo, string.Empty, 'Ȑ', 555);
            Properties.Resources.SetTooltipHeaderFooter(tooltipInfo, false, 345, 292);
            Properties.Resources.SetTooltipHeaderFooter(tooltipInfo, true, 793, 871);
            SettingsForm.SetTooltipText(tooltipInfo, string.Empty, 'ĉ', 309);
            frmDataManagerIndicatorParameters2.ApplySuperTooltip(dataManagerState.HoverTooltip, symbolGrid, tooltipInfo, 'q', 63);

            // The tooltip is reconfigured after being attached: ConfigureTooltip is called true
            // and then false, ConfigureTooltipState true and then false, immediate display is off,
            // and the maximum width is 360.
            Resources.DataManagerUI2.ConfigureTooltip(dataManagerState.HoverTooltip, true, 402, 403);
            ProgressForm.SetShowTooltipImmediately(dataManagerState.HoverTooltip, false, 'ņ', 'Ĝ');
            Resources.DataManagerUI2.ConfigureTooltipState(dataManagerState.HoverTooltip, true, 807, 821);
            Properties.Resources.SetTooltipMaxWidth(dataManagerState.HoverTooltip, 360, 215, 196);
            Resources.DataManagerUI2.ConfigureTooltip(dataManagerState.HoverTooltip, false, 777, 779);
            Resources.DataManagerUI2.ConfigureTooltipState(dataManagerState.HoverTooltip, false, 888, 875);

            // Runs after the columns are built above, so there are columns for the order to apply
            // to.
            ApplyColumnOrder();

            // Nine menu items each get a PeriodicityPair tag: Minutely 1, 5, 10, 15 and 30, then
            // Hourly, Daily, Weekly and Monthly 1. The text set below uses the same pair for each
            // item, so a change to one item's tag needs the matching text change.
            Properties.Resources.SetToolStripTag(sortMenuItem, new PeriodicityPair(Periodicity.Minutely, 1), 237, '\u0085');
            Properties.Resources.SetToolStripTag(brokerMenuItem, new PeriodicityPair(Periodicity.Minutely, 5), 927, 'Ϸ');
            Properties.Resources.SetToolStripTag(filterMenuItem, new PeriodicityPair(Periodicity.Minutely, 10), 752, 'ʘ');
            Properties.Resources.SetToolStripTag(groupMenuItem, new PeriodicityPair(Periodicity.Minutely, 15), 919, 'Ͽ');
            Properties.Resources.SetToolStripTag(menuItemClearSelection, new PeriodicityPair(Periodicity.Minutely, 30), 223, '·');
            Properties.Resources.SetToolStripTag(expandMenuItem, new PeriodicityPair(Periodicity.Hourly, 1), 295, 'ŏ');
            Properties.Resources.SetToolStripTag(collapseMenuItem, new PeriodicityPair(Periodicity.Daily, 1), 501, 'Ɲ');
            Properties.Resources.SetToolStripTag(resetMenuItem, new PeriodicityPair(Periodicity.Weekly, 1), 760, 'ʐ');
            Properties.Resources.SetToolStripTag(toolbarMenuItem, new PeriodicityPair(Periodicity.Monthly, 1), 1017, 'Α');

            // The first two items get their text through GetPeriodicityName and SetItemText, and
            // the other seven through GetPeriodicityTitle.
            SettingsForm.SetItemText(sortMenuItem, Resources.ctlChart.GetPeriodicityName(Periodicity.Minutely, 1, 'ʻ', 727), 'ż', 344);
            SettingsForm.SetItemText(brokerMenuItem, Resources.ctlChart.GetPeriodicityName(Periodicity.Minutely, 5, '\u000C', 96), 'θ', 924);
            filterMenuItem.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Minutely, 10);
            groupMenuItem.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Minutely, 15);
            menuItemClearSelection.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Minutely, 30);
            expandMenuItem.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Hourly, 1);
            collapseMenuItem.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Daily, 1);
            resetMenuItem.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Weekly, 1);
            toolbarMenuItem.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Monthly, 1);

            // Eleven items carry plain int tags, rising from 50 to 5000. Any code reading these
            // tags must unbox them as int.
            dataManagerState.ItemTools.Tag = 50;
            bidMenuItem.Tag = 100;
            askMenuItem.Tag = 150;
            dataManagerState.ItemHelp.Tag = 200;
            menuItemPin.Tag = 250;
            lastMenuItem.Tag = 500;
            colorMenuItem.Tag = 1000;
            fontMenuItem.Tag = 1500;
            dataManagerState.ItemAbout.Tag = 2000;
            profitLossMenuItem.Tag = 2500;
            avgPriceMenuItem.Tag = 5000;
            // Five items carry ProfitLossCalcMode tags, one each for Ticks, Pips, Percent, Points
            // and Currency.
            timeframeMenuItem.Tag = ProfitLossCalcMode.Ticks;
            addPortfolioMenuItem.Tag = ProfitLossCalcMode.Pips;
            highlightMenuItem.Tag = ProfitLossCalcMode.Percent;
            layoutMenuItem.Tag = ProfitLossCalcMode.Points;
            quickAlertMenuItem.Tag = ProfitLossCalcMode.Currency;
            // Four items carry bool tags, two false and two true.
            contextMenuItem2.Tag = false;
            symbolMenuItem.Tag = false;
            sideMenuItem.Tag = true;
            dataManagerState.ItemExit.Tag = true;
            dataManagerState.ItemReset.Visible = true;
            menuItemPaste.Visible = true;

            // The combo box is rebuilt inside BeginUpdate/EndUpdate, with one AccountItem for each
            // account string of each non-null connected feed. A feed whose GetAllAccountStrings
            // result is not a List<string>, including a null result, adds nothing.
            watchlistComboBox.BeginUpdate();
            watchlistComboBox.Items.Clear();
            foreach (var item in DataManager.ConnectedDataFeeds)
            {
                if (item.Value == null)
                    continue;

                object acs = item.Value.GetAllAccountStrings();
                if (acs is List<string>)
                    foreach (var item2 in (List<string>)acs)
                    {
                        var op = new AccountItem { Feed = item.Value, Name = item2 };
                        watchlistComboBox.Items.Add(op);
                    }
            }
            // Selects the first account when any exist. If the list is empty, nothing is selected.
            if (watchlistComboBox.Items.Count > 0)
                watchlistComboBox.SelectedIndex = 0;
            watchlistComboBox.EndUpdate();

            // The handler is called directly with null sender and null args, so it must not
            // dereference either one.
            ApplyColumnVisibility(null, null);

            // copyItem's text depends on whether LayoutPanel is visible at construction time.
            if (dataManagerState.LayoutPanel.Visible)
                copyItem.Text = Resources.DataManagerUI2.LocalizedText11();
            else
                copyItem.Text = Resources.DataManagerUI2.LocalizedText79();

            // UpdateMenuText is run only when fast trading is disabled in the watchlist settings.
            // Otherwise the menu text stays as set above.
            if (beeSettings.Watchlist.DisableFastTrading)
                UpdateMenuText(this, EventArgs.Empty);
            // Posts message 0x401 with zero parameters to this control's own handle, using the
            // HandleRef created after the handle was ensured.
            UIExtensions.PostMessage(dataManagerState.HandleReference, 0x401, IntPtr.Zero, IntPtr.Zero);
            // System.Threading.Timer callbacks run on thread-pool threads, not the UI thread.
            // These two fire first after 500 ms and 200 ms and then repeat at the same intervals.
            // They are created last so that all state is in place before the first callback.
            refreshTimer2 = new System.Threading.Timer(StartScanTimer, null, 500, 500);
            refreshTimer = new System.Threading.Timer(StartWatchTimer, null, 200, 200);
            // Due time and period of -1 create these two timers disabled. They fire only after
            // something calls Change on them.
            refreshTimer3 = new System.Threading.Timer(ClearCurrentRow, null, -1, -1);
            reloadTimer = new System.Threading.Timer(SendWindowMessage, null, -1, -1);
        }
        #endregion
    }
}
