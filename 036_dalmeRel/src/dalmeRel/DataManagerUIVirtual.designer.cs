using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using Support;
namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        public DataManagerUIVirtual()
        {
            this.gridHost.PendingRows = new System.Collections.Concurrent.ConcurrentQueue<Tuple<GridRow, bool, double>>();
            this.SelectedItem = new calneVo.ThreadSafeObject<lorreRia.WatchlistItem>(null);         
            this.virtualData = new calneVo.ThreadSafeObject<lorreRia.DataManagerVirtualData>(null);
            this.pendingVirtualData = new calneVo.ThreadSafeObject<lorreRia.DataManagerVirtualData>(null);
            this.statusText = new calneVo.ThreadSafeObject<string>(null);
            this.gridHost.SelectionState = new calneVo.ThreadSafeObject<Tuple<DataFeed.ChartSelectionList, bool>>(null);
            this.scriptedIndicators = new calneVo.ThreadSafeObject<System.Collections.Generic.List<lorreRia.DataManagerScriptedIndicator>>(null);
            this.alerts = new calneVo.ThreadSafeObject<System.Collections.Generic.List<lorreRia.DataManagerAlert>>(null);
            this.ScanResults = new calneVo.ThreadSafeObject<List<PortfolioLoadForm.PortfolioItem>>(null);
            this.gridHost.PendingItems = new System.Collections.Concurrent.ConcurrentQueue<Tuple<lorreRia.WatchlistItem, GridRow>>();
            this.gridHost.ItemStates = new calneVo.ThreadSafeObject<System.Collections.Concurrent.ConcurrentDictionary<lorreRia.WatchlistItem, Vector2>>(null);
            this.selectedItems = new HashSet<lorreRia.WatchlistItem>();
            this.gridHost.ActiveIndicators = new System.Collections.Generic.List<lorreRia.DataManagerScriptedIndicator>();
            this.alertsById = new System.Collections.Concurrent.ConcurrentDictionary<Guid, lorreRia.DataManagerAlert>();
            this.gridHost.RowCount = int.MinValue;
            this.gridHost.OpenDocuments = new System.Collections.Generic.List<DataFeed.FrmBaseDOM>();

            this.isLoaded2 = true;
            this.gridHost.CancelFlag = new calneVo.ThreadSafeBool(false);
            this.gridHost.RowLookup = new System.Collections.Concurrent.ConcurrentDictionary<lorreRia.WatchlistItem, GridRow>();
            this.gridHost.TaggedRowLookup = new System.Collections.Concurrent.ConcurrentDictionary<int, Tuple<lorreRia.WatchlistItem, GridRow>>();

            InitializeComponent();
            SettingsForm.RefreshControl<Control>(this, '\u009C', 215);

            // force creating handle to prevent invoke
            // uninitialized object get into anothter thread 
            if (this.IsHandleCreated == false)
                CreateHandle();

            this.gridHost.WindowHandle = new System.Runtime.InteropServices.HandleRef(this, this.Handle);
            
            this.mainThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            this.InitializeOrderManager();

            this.hintLabel.Text = string.Empty;

            if (columnTags == null)
                columnTags = BuildColumns();

            BuildColumns(gridHost.MainGrid.PrimaryGrid);

            gridHost.MainGrid.Font = this.Font;
            dalmeRel.Resources.DataManagerUI2.ConfigureGridPanel<GridPanel>(gridHost.MainGrid.PrimaryGrid, true, '\u0361', 864);
            dalmeRel.Resources.frmWatchlistMoneyManagement.ConfigureGridRowHeights<GridPanel>(gridHost.MainGrid.PrimaryGrid, 28, 165, '\u00F8');
            ChartSelectionForm.ApplyGridPanelFlags<GridPanel>(gridHost.MainGrid.PrimaryGrid, true, '\u01DE', 451);
            ControlHelpers.SetReadOnly<GridContainer>(gridHost.MainGrid.PrimaryGrid, false, 173, 181);
            gridHost.MainGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.RowWithCellHighlight;
            ChartSelectionForm.ApplyGridPanelFlags<GridPanel>(gridHost.MainGrid.PrimaryGrid, false, '\u00B0', 172);
            gridHost.MainGrid.PrimaryGrid.Title.RowHeaderVisibility = RowHeaderVisibility.Always;
            ControlHelpers.SetPanelMetric<GridPanel>(gridHost.MainGrid.PrimaryGrid, 28, '\u00BC', 213);
            dalmeRel.Properties.Resources.ApplyGridPanelFlags<GridPanel>(gridHost.MainGrid.PrimaryGrid, true, 865, 891);
            dalmeRel.Resources.frmWatchlistMoneyManagement.ConfigureGridRowHeights<GridPanel>(gridHost.MainGrid.PrimaryGrid, 28, 17, 'O');
            ControlHelpers.SetPanelMetric<GridPanel>(gridHost.MainGrid.PrimaryGrid, 28, '\u0117', 381);
            gridHost.MainGrid.PrimaryGrid.ColumnHeaderClickBehavior = ColumnHeaderClickBehavior.SortAndReorder;
            dalmeRel.Properties.Resources.ApplyGridPanelOptions<GridPanel>(gridHost.MainGrid.PrimaryGrid, false, '\u010F', 287);
            dalmeRel.Properties.Resources.ApplyGridPanelFlags<GridPanel>(gridHost.MainGrid.PrimaryGrid, true, 359, 380);
            ChartSelectionForm.ApplyGridPanelFlags<GridPanel>(gridHost.MainGrid.PrimaryGrid, true, '\u0239', 537);
            dalmeRel.Resources.DataManagerUI2.ConfigureGridPanel<GridPanel>(gridHost.MainGrid.PrimaryGrid, true, '\u03E7', 997);

            gridHost.MainGrid.LoadVirtualRow += this.HandleVirtualRow;
            gridHost.MainGrid.GetCellValue += this.HandleGetCellValue;
            gridHost.MainGrid.GetCellFormattedValue += this.FormatCellValue;
            gridHost.MainGrid.GetCellStyle += this.OnGetCellStyle;
            gridHost.MainGrid.SortChanged += this.OnGridEventRaised;
            gridHost.MainGrid.CellActivating += this.OnGridCellActivating;
            gridHost.MainGrid.CellClick += this.OnGridCellClick;
            gridHost.MainGrid.CellDoubleClick += this.OnGridCellDoubleClick;
            gridHost.MainGrid.CellMouseUp += this.UpdateContextMenuState;
            
            gridHost.MainGrid.ColumnHeaderClick += this.OnColumnHeaderClick;
            gridHost.MainGrid.BeginEdit += this.OnGridBeginEdit;
            gridHost.MainGrid.EndEdit += this.OnGridCellEditing;
            gridHost.MainGrid.GetColumnHeaderToolTip += this.OnColumnHeaderToolTip;
            gridHost.MainGrid.RowActivated += this.OnGridRowActivated;
            dalmeRel.Resources.frmWatchlistLoadFromPortfolio.AttachRefreshHandler<Control, EventHandler>(gridHost.MainGrid, new EventHandler(this.OnRefreshRequested), 150, '\u00A7');
            ProgressForm.AttachGridHandler<Control, EventHandler>(gridHost.MainGrid, new EventHandler(this.OnGridRefresh), 496, 389);
            dalmeRel.Properties.Resources.ApplyGridPanelFlags<GridPanel>(gridHost.MainGrid.PrimaryGrid, true, 186, 160);
            this.gridHost.MainGrid.GetCellToolTip += this.OnGetCellToolTip;
            this.gridHost.MainGrid.MouseMove += this.OnGridMouseClick;

            dalmeRel.Resources.DataManagerUI2.ConfigureTooltip<SuperTooltip>(this.tooltip, true, 868, 868);
            this.tooltip.DefaultFont = this.Font;
            this.tooltip.DefaultTooltipSettings.Color = eTooltipColor.Default;
            dalmeRel.Properties.Resources.SetTooltipHeaderFooter<SuperTooltipInfo>(this.tooltip.DefaultTooltipSettings, false, 42, 87);
            var tooltipInfo = new SuperTooltipInfo();
            tooltipInfo.Color = eTooltipColor.Default;
            SettingsForm.SetTooltipText<string, SuperTooltipInfo>(tooltipInfo, string.Empty, '\u00FC', 199);
            dalmeRel.Properties.Resources.SetTooltipHeaderFooter<SuperTooltipInfo>(tooltipInfo, false, 581, 568);
            dalmeRel.Properties.Resources.SetTooltipHeaderFooter<SuperTooltipInfo>(tooltipInfo, true, 173, 211);
            SettingsForm.SetTooltipText<string, SuperTooltipInfo>(tooltipInfo, string.Empty, '\u01A0', 412);
            this.tooltip.SetSuperTooltip(this.gridHost.MainGrid, tooltipInfo);
            dalmeRel.Resources.DataManagerUI2.ConfigureTooltip<SuperTooltip>(this.tooltip, true, 453, 452);
            this.tooltip.ShowTooltipImmediately = false;
            dalmeRel.Resources.DataManagerUI2.ConfigureTooltipState<SuperTooltip>(this.tooltip, true, 836, 854);
            this.tooltip.MaximumWidth = 360;
            dalmeRel.Resources.DataManagerUI2.ConfigureTooltip<SuperTooltip>(this.tooltip, false, 482, 480);
            dalmeRel.Resources.DataManagerUI2.ConfigureTooltipState<SuperTooltip>(this.tooltip, false, 1002, 1017);

            this.ArrangeGridColumns();

            this.gridHost.OneMinuteMenuItem.Tag = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 1);
            this.moveUpMenuItem.Tag = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 5);
            this.moveDownMenuItem.Tag = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 10);
            this.gridHost.FifteenMinutesMenuItem.Tag = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 15);
            this.columnShowMenuItem.Tag = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 30);
            this.columnHideMenuItem.Tag = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 1);
            this.columnResetMenuItem.Tag = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Daily, 1);
            this.optionsMenuItem.Tag = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Weekly, 1);
            this.priceMenuItem.Tag = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Monthly, 1);

            this.gridHost.OneMinuteMenuItem.Text = dalmeRel.Resources.ctlChart.GetPeriodicityName(DataFeed.Periodicity.Minutely, 1, '\u0091', 253);
            this.moveUpMenuItem.Text = dalmeRel.Resources.ctlChart.GetPeriodicityName(DataFeed.Periodicity.Minutely, 5, '\u03AA', 966);
            this.moveDownMenuItem.Text = dalmeRel.Resources.ctlChart.GetPeriodicityName(DataFeed.Periodicity.Minutely, 10, '5', 89);
            this.gridHost.FifteenMinutesMenuItem.Text = dalmeRel.Resources.ctlChart.GetPeriodicityName(DataFeed.Periodicity.Minutely, 15, '\u0017', 123);
            this.columnShowMenuItem.Text = dalmeRel.Resources.ctlChart.GetPeriodicityName(DataFeed.Periodicity.Minutely, 30, '\u00C5', 169);
            this.columnHideMenuItem.Text = dalmeRel.Resources.ctlChart.GetPeriodicityName(DataFeed.Periodicity.Hourly, 1, '\u0004', 104);
            this.columnResetMenuItem.Text = dalmeRel.Resources.ctlChart.GetPeriodicityName(DataFeed.Periodicity.Daily, 1, '\u01F7', 411);
            this.optionsMenuItem.Text = dalmeRel.Resources.ctlChart.GetPeriodicityName(DataFeed.Periodicity.Weekly, 1, 'X', 52);
            this.priceMenuItem.Text = dalmeRel.Resources.ctlChart.GetPeriodicityName(DataFeed.Periodicity.Monthly, 1, '\u00A9', 197);

            this.optionsSaveMenuItem.Tag = 50;
            this.optionsLoadMenuItem.Tag = 100;
            this.contextRefreshItem.Tag = 150;
            this.gridHost.Bars200MenuItem.Tag = 200;
            this.gridHost.Bars250MenuItem.Tag = 250;
            this.optionsResetMenuItem.Tag = 500;
            this.optionsExportMenuItem.Tag = 1000;
            this.optionsImportMenuItem.Tag = 1500;
            this.helpMenuItem.Tag = 2000;
            this.helpWebMenuItem.Tag = 2500;
            this.helpForumMenuItem.Tag = 5000;

            this.copyMenuItem2.Tag = lorreRia.ProfitLossCalcMode.Pips;
            this.profitLossTwoMenuItem.Tag = lorreRia.ProfitLossCalcMode.Percent;
            this.gridHost.TicksMenuItem.Tag = lorreRia.ProfitLossCalcMode.Ticks;
            this.gridHost.PointsMenuItem.Tag = lorreRia.ProfitLossCalcMode.Points;
            this.gridHost.CurrencyMenuItem.Tag = lorreRia.ProfitLossCalcMode.Currency;

            this.gridHost.DisableMenuItem.Tag = false;
            this.rowSelectMenuItem.Tag = false;
            this.helpScriptMenuItem.Tag = true;
            this.gridHost.CheckMenuItem.Tag = true;

            this.gridHost.ClearPositionMenuItem.Visible = false;
            this.chartActionMenuItem.Visible = false;

            this.gridHost.DisableMenuItem.Click += this.SetItemEnabled;
            this.rowSelectMenuItem.Click += this.SetItemChecked;
            this.gridHost.DetailsMenuItem.Click += this.ShowSelectedItemDetails;
            this.addMenuItem2.Click += this.OpenSelectedItem;
            this.helpScriptMenuItem.Click += this.SetItemEnabled;
            this.gridHost.CheckMenuItem.Click += this.SetItemChecked;
            this.editMenuItem.Click += this.OpenNewWindow;
            this.gridHost.ClearOrdersMenuItem.Click += this.ClearAllOrders;
            this.gridHost.ViewModeMenuItem.Click += this.RefreshMenuState;
            this.buyMenuItem.Click += this.RefreshColumnLayout;
            this.gridHost.PointsMenuItem.Click += this.SetProfitLossMode;
            this.profitLossTwoMenuItem.Click += this.SetProfitLossMode;
            this.copyMenuItem2.Click += this.SetProfitLossMode;
            this.gridHost.TicksMenuItem.Click += this.SetProfitLossMode;
            this.gridHost.CurrencyMenuItem.Click += this.SetProfitLossMode;
            this.chartActionMenuItem.Click += this.OpenSymbolWindow;
            this.gridHost.ClearPositionMenuItem.Click += this.ClearManualOpenPosition;
            this.DeleteMenuItem.Click += this.OnEditIndicatorClicked;
            this.rowCopyMenuItem.Click += this.OnIndicatorDoubleClicked;
            this.IntervalMenuItem.Click += this.EditIndicatorScript;
            this.gridHost.EditAlertMenuItem.Click += this.EditAlert;
            this.rowDeleteMenuItem.Click += this.DeleteAlert;
            this.gridHost.AuxiliaryMenuItem.Click += this.OnUnusedMenuClickA;
            this.rowRemoveMenuItem.Click += this.OnUnusedMenuClickB;
            this.gridSortMenuItem.Click += this.AddSymbolsClick;
            this.ExportMenuItem.Click += this.RefreshGridOnShow;
            this.chartContextMenuItem.Click += this.OpenBookWindow;
            this.ClearMenuItem.Click += this.CreateChartForItem;
            this.tooltipMenuItem.Click += this.CreateStrategiesFromGrid;
            this.gridFilterMenuItem.Click += this.OpenCorrelationClick;
            this.deleteIndicatorMenuItem.Click += this.OnColumnsChanged;
            this.gridHost.OneMinuteMenuItem.Click += this.ChangeChartPeriodicity;
            this.moveUpMenuItem.Click += this.ChangeChartPeriodicity;
            this.moveDownMenuItem.Click += this.ChangeChartPeriodicity;
            this.gridHost.FifteenMinutesMenuItem.Click += this.ChangeChartPeriodicity;
            this.columnShowMenuItem.Click += this.ChangeChartPeriodicity;
            this.columnHideMenuItem.Click += this.ChangeChartPeriodicity;
            this.columnResetMenuItem.Click += this.ChangeChartPeriodicity;
            this.optionsMenuItem.Click += this.ChangeChartPeriodicity;
            this.priceMenuItem.Click += this.ChangeChartPeriodicity;
            this.optionsSaveMenuItem.Click += this.ChangeBarsCountFromMenu;
            this.optionsLoadMenuItem.Click += this.ChangeBarsCountFromMenu;
            this.contextRefreshItem.Click += this.ChangeBarsCountFromMenu;
            this.gridHost.Bars200MenuItem.Click += this.ChangeBarsCountFromMenu;
            this.gridHost.Bars250MenuItem.Click += this.ChangeBarsCountFromMenu;
            this.optionsResetMenuItem.Click += this.ChangeBarsCountFromMenu;
            this.optionsExportMenuItem.Click += this.ChangeBarsCountFromMenu;
            this.optionsImportMenuItem.Click += this.ChangeBarsCountFromMenu;
            this.helpMenuItem.Click += this.ChangeBarsCountFromMenu;
            this.helpWebMenuItem.Click += this.ChangeBarsCountFromMenu;
            this.helpForumMenuItem.Click += this.ChangeBarsCountFromMenu;

            this.accountComboBox.BeginUpdate();
            this.accountComboBox.Items.Clear();

            foreach (var item in DataFeed.DataManager.ConnectedDataFeeds)
            {
                if (item.Value == null)
                    continue;

                var accs = item.Value.GetAllAccountStrings();
                if (accs == null)
                    continue;

                foreach (var acc in accs)
                {
                    var dfAcc = new AccountBinding()
                    {
                        Feed = item.Value,
                        Name = acc as
                            string
                    };

                    this.accountComboBox.Items.Add(dfAcc);
                }                
            }

            if (this.accountComboBox.Items.Count > 0)
                this.accountComboBox.SelectedIndex = 0;            

            this.accountComboBox.EndUpdate();

            ApplyColumnColors(null, null);
            this.priceTextBox.AcceptNegatives = false;
            this.priceTextBox.CurrentValue = 1d;
            this.priceTextBox.DoubleToStringFormat = "0.0##";
            this.priceTextBox.Symbol = null;
            this.priceTextBox.TickSize = 1d;            

            if (this.gridHost.TopPanel.Visible == true)
            {
                this.gridHost.ViewModeMenuItem.Text = dalmeRel.Resources.DataManagerUI2.LocalizedText11();
            }
            else
            {
                this.gridHost.ViewModeMenuItem.Text = dalmeRel.Resources.DataManagerUI2.LocalizedText79();
            }


            if (beeSettings.Watchlist.DisableFastTrading)
            {
                RefreshMenuText(this, EventArgs.Empty);
            }
          
            this.submitButton.CheckedChanged += this.ApplyColumnColors;
            this.previewPictureBox.Click += this.RefreshMenuText;
            this.Resize += this.AdjustPanelHeight;
            beeUI.UIExtensions.PostMessage(this.gridHost.WindowHandle, 1025u, IntPtr.Zero, IntPtr.Zero);

            lock (openInstances)
            {
                openInstances.Add(this);
            }

            if (this.refreshTimer4 == null)
                this.refreshTimer4 = new System.Threading.Timer(this.RefreshInstances, null, 333, 333);
        }
    }
}
