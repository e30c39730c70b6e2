/*
 * Builds the control's interface: a symbol grid inside nested panels, three context menus wired to
 * click handlers, and a bottom control row.
 */
using beeBook;
using beeChart;
using beeCorrelation;
using lorreRia;
using jallaLix;
using beeHistoricalData;
using beeScripts;
using beeSettings;
using veltaNix;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector2;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        /// <summary>
        /// Container layout stays suspended while properties are set, then resumes in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.components2 = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataManagerUI2));
            this.symbolGrid = new beeUI.beeSuperGrid();
            this.expandablePanelMain = new DevComponents.DotNetBar.ExpandablePanel();
            this.topPanel = new DevComponents.DotNetBar.PanelEx();
            this.mainTableLayout = new beeUI.beeTableLayoutPanel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.gridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components2);
            this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.symbolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firstSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.columnMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.chartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataManagerState.ChartSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.quantityMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataManagerState.ItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.alertMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorTop = new System.Windows.Forms.ToolStripSeparator();
            this.dataManagerState.OrdersItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indicatorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataManagerState.OrdersSubItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataManagerState.OrdersSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataManagerState.SelectionSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.copyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataManagerState.ColumnsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataManagerState.ItemAddIndicator = new System.Windows.Forms.ToolStripMenuItem();
            this.columnMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layoutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addPortfolioMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeframeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.highlightMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quickAlertMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataManagerState.ColumnsSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.dataManagerState.ItemReset = new System.Windows.Forms.ToolStripMenuItem();
            this.dataManagerState.IndicatorsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataManagerState.IndicatorsSubItem = new System.Windows.Forms.ToolStripMenuItem();
            this.portfolioMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.refreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.dataManagerState.ItemSortAscending = new System.Windows.Forms.ToolStripMenuItem();
            this.clearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.dataManagerState.AlertsSubItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.dataManagerState.QuickAlertsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAlerts = new System.Windows.Forms.ToolStripMenuItem();
            this.deselectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemNotes = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataManagerState.RefreshItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataManagerState.AutoRefreshItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addColumnMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorAfterNotes = new System.Windows.Forms.ToolStripSeparator();
            this.dataManagerState.CaptureRowItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extraMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataManagerState.ColumnContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components2);
            this.sortMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.brokerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemClearSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.expandMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.collapseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components2);
            this.dataManagerState.ItemTools = new System.Windows.Forms.ToolStripMenuItem();
            this.bidMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.askMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataManagerState.ItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPin = new System.Windows.Forms.ToolStripMenuItem();
            this.lastMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fontMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataManagerState.ItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.profitLossMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.avgPriceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomPanel = new DevComponents.DotNetBar.PanelEx();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.dataManagerState.LayoutPanel = new beeUI.beeTableLayoutPanel();
            this.addButton = new DevComponents.DotNetBar.ButtonX();
            this.watchlistComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.statusLabel2 = new DevComponents.DotNetBar.LabelX();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.splitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.dataManagerState.MainPanel = new DevComponents.DotNetBar.PanelEx();
            this.dataManagerState.AmbientStyle = new DevComponents.DotNetBar.StyleManagerAmbient(this.components2);
            this.dataManagerState.HoverTooltip = new DevComponents.DotNetBar.SuperTooltip();
            this.expandablePanelMain.SuspendLayout();
            this.mainTableLayout.SuspendLayout();
            this.gridContextMenu.SuspendLayout();
            this.dataManagerState.ColumnContextMenu.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.dataManagerState.LayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.dataManagerState.MainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // symbolGrid
            // 
            this.symbolGrid.BackColor = dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('\u02C7', 721);
            resources.ApplyResources(this.symbolGrid, global::Support.SettingsForm.DecodeString(124039226, 4L, 6));
            dalmeRel.Resources.DataManagerUI2.SetExpandButtonType(this.symbolGrid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None, 867, '\u0319');
            this.symbolGrid.ForeColor = global::Support.SettingsForm.PickColor(318, '\u0146');
            this.symbolGrid.LicenseKey = frmDataManagerIndicatorParameters2.DecryptString(5, 1661188641, 3);
            this.symbolGrid.Name = global::Support.SettingsForm.DecodeString(124039231, 11L, 3);
            this.symbolGrid.PrimaryGrid.Caption.Text = resources.GetString(dalmeRel.Resources.DataManager.DecodeString(4, 94397467, 12));
            this.symbolGrid.PrimaryGrid.Caption.Visible = false;
            this.symbolGrid.PrimaryGrid.Footer.Text = resources.GetString(global::Support.SettingsForm.DecodeString(124040259, 15L, 7));
            this.symbolGrid.PrimaryGrid.Footer.Visible = false;
            this.symbolGrid.PrimaryGrid.GroupByRow.Text = resources.GetString(frmDataManagerIndicatorParameters2.DecryptString(13, 1661190142, 8));
            this.symbolGrid.PrimaryGrid.Header.Text = resources.GetString(dalmeRel.Resources.DataManager.DecodeString(3, 94397452, 11));
            this.symbolGrid.PrimaryGrid.Header.Visible = false;
            this.symbolGrid.PrimaryGrid.Title.Text = resources.GetString(global::Support.SettingsForm.DecodeString(124040275, 0L, 4));
            this.symbolGrid.PrimaryGrid.Title.Visible = false;
            // 
            // expandablePanelMain
            // 
            this.expandablePanelMain.CanvasColor = global::Support.ChartSelectionForm.PickColor(615, 633);
            this.expandablePanelMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.expandablePanelMain.Controls.Add(this.topPanel);
            this.expandablePanelMain.Cursor = global::Support.ControlHelpers.GetHandCursor(98, '#');
            this.expandablePanelMain.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.expandablePanelMain, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUI2.HeaderResources), 1, 1935498898));
            this.expandablePanelMain.ExpandOnTitleClick = true;
            this.expandablePanelMain.HideControlsWhenCollapsed = true;
            this.expandablePanelMain.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 8, 1935498907);
            this.expandablePanelMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanelMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanelMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandablePanelMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandablePanelMain.Style.GradientAngle = 90;
            this.expandablePanelMain.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanelMain.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanelMain.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.expandablePanelMain.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandablePanelMain.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandablePanelMain.TitleStyle.GradientAngle = 90;
            // 
            // topPanel
            // 
            this.topPanel.CanvasColor = global::Support.ChartSelectionForm.PickColor(1016, 998);
            this.topPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.topPanel.Cursor = dalmeRel.Properties.Resources.GetDefaultCursor(671, 751);
            this.topPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.topPanel, global::Support.SettingsForm.DecodeString(124039342, 8L, 3));
            this.topPanel.Name = global::Support.SettingsForm.DecodeString(124039336, 5L, 5);
            this.topPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.topPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.topPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.topPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.topPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.topPanel.Style.GradientAngle = 90;
            // 
            // mainTableLayout
            // 
            this.mainTableLayout.BackColor = dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('\u02C2', 731);
            resources.ApplyResources(this.mainTableLayout, frmDataManagerIndicatorParameters2.DecryptString(13, 1661188962, 2));
            this.mainTableLayout.Controls.Add(this.titleLabel, 0, 0);
            this.mainTableLayout.Controls.Add(this.statusLabel, 1, 0);
            this.mainTableLayout.Name = frmDataManagerIndicatorParameters2.DecryptString(1, 1661188964, 4);
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 0, 1935498762));
            this.titleLabel.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(global::Support.Vector2Swapped), 3, 1935498761);
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, global::Support.SettingsForm.DecodeString(124039228, 0L, 7));
            this.statusLabel.Name = global::Support.SettingsForm.DecodeString(124039224, 15L, 3);
            // 
            // gridContextMenu
            // 
            this.gridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pasteMenuItem,
            this.contextMenuItem,
            this.dataManagerState.ColumnsItem,
            this.dataManagerState.IndicatorsItem,
            this.removeMenuItem,
            this.saveMenuItem,
            this.menuItemAlerts,
            this.dataManagerState.RefreshItem,
            this.separatorAfterNotes,
            this.dataManagerState.CaptureRowItem,
            this.extraMenuItem,
            this.menuItemDelete,
            this.deleteMenuItem});
            this.gridContextMenu.Name = dalmeRel.Resources.DataManager.DecodeString(0, 94397564, 7);
            resources.ApplyResources(this.gridContextMenu, dalmeRel.Resources.DataManager.DecodeString(1, 94398225, 12));
            // 
            // pasteMenuItem
            // 
            this.pasteMenuItem.Name = frmDataManagerIndicatorParameters2.DecryptString(10, 1661189638, 1);
            resources.ApplyResources(this.pasteMenuItem, frmDataManagerIndicatorParameters2.DecryptString(14, 1661189100, 4));
            this.pasteMenuItem.Click += new System.EventHandler(this.OpenBookWindows);
            // 
            // contextMenuItem
            // 
            this.contextMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItem2,
            this.symbolMenuItem,
            this.firstSeparator,
            this.columnMenuItem2,
            this.chartMenuItem,
            this.dataManagerState.ChartSeparator,
            this.quantityMenuItem,
            this.alertMenuItem,
            this.separatorTop,
            this.dataManagerState.OrdersItem,
            this.dataManagerState.OrdersSeparator,
            this.selectAllMenuItem,
            this.dataManagerState.SelectionSeparator,
            this.copyItem});
            this.contextMenuItem.Name = frmDataManagerIndicatorParameters2.DecryptString(3, 1661189650, 7);
            resources.ApplyResources(this.contextMenuItem, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUI2.OrderContext), 4, 1935498406));
            // 
            // contextMenuItem2
            // 
            this.contextMenuItem2.Name = dalmeRel.Resources.DataManager.DecodeString(8, 94397544, 8);
            resources.ApplyResources(this.contextMenuItem2, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(global::Support.ChartSelectionForm), 2, 1935498765));
            this.contextMenuItem2.Click += new System.EventHandler(this.ApplyQuickAlertMenuState);
            // 
            // symbolMenuItem
            // 
            this.symbolMenuItem.Name = global::Support.SettingsForm.DecodeString(124040292, 1L, 2);
            resources.ApplyResources(this.symbolMenuItem, global::Support.SettingsForm.DecodeString(124039201, 4L, 0));
            this.symbolMenuItem.Click += new System.EventHandler(this.ApplyScriptMenuState);
            // 
            // firstSeparator
            // 
            this.firstSeparator.Name = frmDataManagerIndicatorParameters2.DecryptString(0, 1661189660, 6);
            resources.ApplyResources(this.firstSeparator, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUI2.SymbolRowLookup), 0, 1935498752));
            // 
            // columnMenuItem2
            // 
            this.columnMenuItem2.Name = dalmeRel.Resources.DataManager.DecodeString(2, 94397525, 5);
            resources.ApplyResources(this.columnMenuItem2, global::Support.SettingsForm.DecodeString(124039219, 7L, 5));
            this.columnMenuItem2.Click += new System.EventHandler(this.ReloadSelectedRow);
            // 
            // chartMenuItem
            // 
            this.chartMenuItem.Name = global::Support.SettingsForm.DecodeString(124040310, 14L, 4);
            resources.ApplyResources(this.chartMenuItem, frmDataManagerIndicatorParameters2.DecryptString(5, 1661188430, 8));
            this.chartMenuItem.Click += new System.EventHandler(this.HandleRowDelete);
            // 
            // ChartSeparator
            // 
            this.dataManagerState.ChartSeparator.Name = dalmeRel.Resources.DataManager.DecodeString(2, 94397509, 7);
            resources.ApplyResources(this.dataManagerState.ChartSeparator, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(global::Support.PortfolioLoadForm), 8, 1935499194));
            // 
            // quantityMenuItem
            // 
            this.quantityMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sideMenuItem,
            this.dataManagerState.ItemExit});
            this.quantityMenuItem.Name = global::Support.SettingsForm.DecodeString(124040217, 2L, 4);
            resources.ApplyResources(this.quantityMenuItem, dalmeRel.Resources.DataManager.DecodeString(8, 94398369, 10));
            // 
            // sideMenuItem
            // 
            this.sideMenuItem.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(global::Support.SettingsForm), 8, 1935498415);
            resources.ApplyResources(this.sideMenuItem, dalmeRel.Resources.DataManager.DecodeString(4, 94398375, 0));
            this.sideMenuItem.Click += new System.EventHandler(this.ApplyQuickAlertMenuState);
            // 
            // QuantityItem
            // 
            this.dataManagerState.ItemExit.Name = frmDataManagerIndicatorParameters2.DecryptString(13, 1661189685, 2);
            resources.ApplyResources(this.dataManagerState.ItemExit, global::Support.SettingsForm.DecodeString(124039318, 8L, 1));
            this.dataManagerState.ItemExit.Click += new System.EventHandler(this.ApplyScriptMenuState);
            // 
            // alertMenuItem
            // 
            this.alertMenuItem.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUI2.GridResources), 0, 1935498572);
            resources.ApplyResources(this.alertMenuItem, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(dalmeRel.Resources.CommonWatchlistScanner), 7, 1935499142));
            this.alertMenuItem.Click += new System.EventHandler(this.OpenRowSelector);
            // 
            // separatorTop
            // 
            this.separatorTop.Name = dalmeRel.Resources.DataManager.DecodeString(8, 94397600, 2);
            resources.ApplyResources(this.separatorTop, frmDataManagerIndicatorParameters2.DecryptString(0, 1661188417, 2));
            // 
            // OrdersItem
            // 
            this.dataManagerState.OrdersItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.orderMenuItem,
            this.indicatorMenuItem,
            this.dataManagerState.OrdersSubItem});
            this.dataManagerState.OrdersItem.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUI2.ButtonResources), 3, 1935498610);
            resources.ApplyResources(this.dataManagerState.OrdersItem, frmDataManagerIndicatorParameters2.DecryptString(13, 1661188796, 5));
            // 
            // orderMenuItem
            // 
            this.orderMenuItem.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(global::Support.Vector2Swapped), 0, 1935498512);
            resources.ApplyResources(this.orderMenuItem, dalmeRel.Resources.DataManager.DecodeString(3, 94398064, 15));
            // 
            // indicatorMenuItem
            // 
            this.indicatorMenuItem.Name = global::Support.SettingsForm.DecodeString(124040236, 3L, 2);
            resources.ApplyResources(this.indicatorMenuItem, global::Support.SettingsForm.DecodeString(124039618, 8L, 2));
            // 
            // OrdersSubItem
            // 
            this.dataManagerState.OrdersSubItem.Name = global::Support.SettingsForm.DecodeString(124040392, 8L, 5);
            resources.ApplyResources(this.dataManagerState.OrdersSubItem, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 4, 1935499197));
            // 
            // OrdersSeparator
            // 
            this.dataManagerState.OrdersSeparator.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUI2.ColumnDictionary), 1, 1935498546);
            resources.ApplyResources(this.dataManagerState.OrdersSeparator, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(global::Support.ToolbarSettings), 2, 1935498797));
            // 
            // selectAllMenuItem
            // 
            this.selectAllMenuItem.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(ctlWatchlist), 4, 1935498529);
            resources.ApplyResources(this.selectAllMenuItem, global::Support.SettingsForm.DecodeString(124039380, 5L, 1));
            this.selectAllMenuItem.Click += new System.EventHandler(this.HandleClearOrders);
            // 
            // SelectionSeparator
            // 
            this.dataManagerState.SelectionSeparator.Name = dalmeRel.Resources.DataManager.DecodeString(1, 94398011, 1);
            resources.ApplyResources(this.dataManagerState.SelectionSeparator, global::Support.SettingsForm.DecodeString(124039308, 0L, 3));
            // 
            // copyItem
            // 
            this.copyItem.Name = frmDataManagerIndicatorParameters2.DecryptString(2, 1661189705, 0);
            resources.ApplyResources(this.copyItem, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 3, 1935499004));
            this.copyItem.Click += new System.EventHandler(this.UpdateToggleText);
            // 
            // ColumnsItem
            // 
            this.dataManagerState.ColumnsItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataManagerState.ItemAddIndicator,
            this.columnMenuItem,
            this.dataManagerState.ColumnsSeparator,
            this.menuItemPaste,
            this.dataManagerState.ItemReset});
            this.dataManagerState.ColumnsItem.Name = dalmeRel.Resources.DataManager.DecodeString(1, 94397596, 14);
            resources.ApplyResources(this.dataManagerState.ColumnsItem, dalmeRel.Resources.DataManager.DecodeString(2, 94398053, 13));
            // 
            // ColumnToggleItem
            // 
            this.dataManagerState.ItemAddIndicator.Name = frmDataManagerIndicatorParameters2.DecryptString(1, 1661189734, 5);
            resources.ApplyResources(this.dataManagerState.ItemAddIndicator, global::Support.SettingsForm.DecodeString(124039642, 13L, 5));
            this.dataManagerState.ItemAddIndicator.Click += new System.EventHandler(this.ToggleColumnVisibility);
            // 
            // columnMenuItem
            // 
            this.columnMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.layoutMenuItem,
            this.addPortfolioMenuItem,
            this.timeframeMenuItem,
            this.highlightMenuItem,
            this.quickAlertMenuItem});
            this.columnMenuItem.Name = frmDataManagerIndicatorParameters2.DecryptString(9, 1661189767, 3);
            resources.ApplyResources(this.columnMenuItem, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 6, 1935499254));
            // 
            // layoutMenuItem
            // 
            this.layoutMenuItem.Name = dalmeRel.Resources.DataManager.DecodeString(5, 94397576, 10);
            resources.ApplyResources(this.layoutMenuItem, global::Support.SettingsForm.DecodeString(124039544, 7L, 8));
            this.layoutMenuItem.Click += new System.EventHandler(this.OnProfitLossModeClicked);
            // 
            // addPortfolioMenuItem
            // 
            this.addPortfolioMenuItem.Name = global::Support.SettingsForm.DecodeString(124040428, 10L, 0);
            resources.ApplyResources(this.addPortfolioMenuItem, dalmeRel.Resources.DataManager.DecodeString(5, 94397994, 8));
            this.addPortfolioMenuItem.Click += new System.EventHandler(this.OnProfitLossModeClicked);
            // 
            // timeframeMenuItem
            // 
            this.timeframeMenuItem.Name = frmDataManagerIndicatorParameters2.DecryptString(5, 1661189782, 7);
            resources.ApplyResources(this.timeframeMenuItem, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUI2.ColumnDictionary), 4, 1935499060));
            this.timeframeMenuItem.Click += new System.EventHandler(this.OnProfitLossModeClicked);
            // 
            // highlightMenuItem
            // 
            this.highlightMenuItem.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 4, 1935498700);
            resources.ApplyResources(this.highlightMenuItem, dalmeRel.Resources.DataManager.DecodeString(5, 94397961, 14));
            this.highlightMenuItem.Click += new System.EventHandler(this.OnProfitLossModeClicked);
            // 
            // quickAlertMenuItem
            // 
            this.quickAlertMenuItem.Name = dalmeRel.Resources.DataManager.DecodeString(6, 94397691, 5);
            resources.ApplyResources(this.quickAlertMenuItem, global::Support.SettingsForm.DecodeString(124039538, 2L, 7));
            this.quickAlertMenuItem.Click += new System.EventHandler(this.OnProfitLossModeClicked);
            // 
            // ColumnsSeparator
            // 
            this.dataManagerState.ColumnsSeparator.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 7, 1935498742);
            resources.ApplyResources(this.dataManagerState.ColumnsSeparator, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(frmDataManagerIndicatorParameters2), 3, 1935498786));
            // 
            // menuItemPaste
            // 
            this.menuItemPaste.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUI2.SymbolLoadState), 2, 1935498649);
            resources.ApplyResources(this.menuItemPaste, global::Support.SettingsForm.DecodeString(124039386, 1L, 5));
            this.menuItemPaste.Click += new System.EventHandler(this.OpenChartSettings);
            // 
            // RowValuesItem
            // 
            this.dataManagerState.ItemReset.Name = frmDataManagerIndicatorParameters2.DecryptString(6, 1661189798, 6);
            resources.ApplyResources(this.dataManagerState.ItemReset, dalmeRel.Resources.DataManager.DecodeString(5, 94398324, 15));
            this.dataManagerState.ItemReset.Click += new System.EventHandler(this.UpdateRowValues);
            // 
            // IndicatorsItem
            // 
            this.dataManagerState.IndicatorsItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataManagerState.IndicatorsSubItem,
            this.portfolioMenuItem,
            this.exportMenuItem2,
            this.menuSeparator,
            this.refreshMenuItem});
            this.dataManagerState.IndicatorsItem.Name = dalmeRel.Resources.DataManager.DecodeString(2, 94397664, 0);
            resources.ApplyResources(this.dataManagerState.IndicatorsItem, dalmeRel.Resources.DataManager.DecodeString(6, 94397959, 9));
            // 
            // IndicatorsSubItem
            // 
            this.dataManagerState.IndicatorsSubItem.Name = frmDataManagerIndicatorParameters2.DecryptString(14, 1661189828, 1);
            resources.ApplyResources(this.dataManagerState.IndicatorsSubItem, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUI2.ProfitLossCallbackState), 8, 1935499207));
            // 
            // portfolioMenuItem
            // 
            this.portfolioMenuItem.Name = frmDataManagerIndicatorParameters2.DecryptString(13, 1661189843, 4);
            resources.ApplyResources(this.portfolioMenuItem, frmDataManagerIndicatorParameters2.DecryptString(13, 1661188722, 2));
            this.portfolioMenuItem.Click += new System.EventHandler(this.OnEditIndicatorClicked);
            // 
            // exportMenuItem2
            // 
            this.exportMenuItem2.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(dalmeRel.Properties.Settings), 3, 1935498629);
            resources.ApplyResources(this.exportMenuItem2, dalmeRel.Resources.DataManager.DecodeString(3, 94398408, 5));
            this.exportMenuItem2.Click += new System.EventHandler(this.OnIndicatorToggled);
            // 
            // menuSeparator
            // 
            this.menuSeparator.Name = dalmeRel.Resources.DataManager.DecodeString(4, 94397654, 11);
            resources.ApplyResources(this.menuSeparator, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(ctlWatchlist.OnChangeWatchlistTitleDelegate), 1, 1935498815));
            // 
            // refreshMenuItem
            // 
            this.refreshMenuItem.Name = frmDataManagerIndicatorParameters2.DecryptString(9, 1661189861, 6);
            resources.ApplyResources(this.refreshMenuItem, frmDataManagerIndicatorParameters2.DecryptString(7, 1661188975, 2));
            this.refreshMenuItem.Click += new System.EventHandler(this.EditScriptedIndicator);
            // 
            // removeMenuItem
            // 
            this.removeMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemAdd,
            this.dataManagerState.ItemSortAscending,
            this.clearMenuItem,
            this.topMenuSeparator,
            this.dataManagerState.AlertsSubItem});
            this.removeMenuItem.Name = frmDataManagerIndicatorParameters2.DecryptString(3, 1661189383, 2);
            resources.ApplyResources(this.removeMenuItem, dalmeRel.Resources.DataManager.DecodeString(2, 94398254, 6));
            // 
            // menuItemAdd
            // 
            this.menuItemAdd.Name = dalmeRel.Resources.DataManager.DecodeString(0, 94397639, 9);
            resources.ApplyResources(this.menuItemAdd, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUI2.DataSnapshot), 6, 1935498755));
            // 
            // EditAlertItem
            // 
            this.dataManagerState.ItemSortAscending.Name = dalmeRel.Resources.DataManager.DecodeString(6, 94397239, 8);
            resources.ApplyResources(this.dataManagerState.ItemSortAscending, dalmeRel.Resources.DataManager.DecodeString(1, 94398223, 6));
            this.dataManagerState.ItemSortAscending.Click += new System.EventHandler(this.OnEditAlertClicked);
            // 
            // clearMenuItem
            // 
            this.clearMenuItem.Name = global::Support.SettingsForm.DecodeString(124040446, 0L, 3);
            resources.ApplyResources(this.clearMenuItem, frmDataManagerIndicatorParameters2.DecryptString(12, 1661189391, 6));
            this.clearMenuItem.Click += new System.EventHandler(this.OnAlertSelected);
            // 
            // topMenuSeparator
            // 
            this.topMenuSeparator.Name = frmDataManagerIndicatorParameters2.DecryptString(6, 1661189397, 3);
            resources.ApplyResources(this.topMenuSeparator, global::Support.SettingsForm.DecodeString(124039473, 15L, 6));
            // 
            // AlertsSubItem
            // 
            this.dataManagerState.AlertsSubItem.Name = frmDataManagerIndicatorParameters2.DecryptString(8, 1661189419, 8);
            resources.ApplyResources(this.dataManagerState.AlertsSubItem, frmDataManagerIndicatorParameters2.DecryptString(5, 1661188750, 2));
            // 
            // saveMenuItem
            // 
            this.saveMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItem3,
            this.exportMenuItem,
            this.exportMenuSeparator,
            this.dataManagerState.QuickAlertsItem});
            this.saveMenuItem.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 2, 1935498666);
            resources.ApplyResources(this.saveMenuItem, frmDataManagerIndicatorParameters2.DecryptString(0, 1661188934, 5));
            // 
            // contextMenuItem3
            // 
            this.contextMenuItem3.Name = global::Support.SettingsForm.DecodeString(124040329, 9L, 2);
            resources.ApplyResources(this.contextMenuItem3, frmDataManagerIndicatorParameters2.DecryptString(11, 1661188884, 2));
            this.contextMenuItem3.Click += new System.EventHandler(this.AddQuickAlert2);
            // 
            // exportMenuItem
            // 
            this.exportMenuItem.Name = frmDataManagerIndicatorParameters2.DecryptString(5, 1661189442, 6);
            resources.ApplyResources(this.exportMenuItem, global::Support.SettingsForm.DecodeString(124039499, 14L, 2));
            // 
            // exportMenuSeparator
            // 
            this.exportMenuSeparator.Name = dalmeRel.Resources.DataManager.DecodeString(6, 94397219, 9);
            resources.ApplyResources(this.exportMenuSeparator, dalmeRel.Resources.DataManager.DecodeString(3, 94398344, 14));
            // 
            // QuickAlertsItem
            // 
            this.dataManagerState.QuickAlertsItem.Name = dalmeRel.Resources.DataManager.DecodeString(0, 94397198, 12);
            resources.ApplyResources(this.dataManagerState.QuickAlertsItem, dalmeRel.Resources.DataManager.DecodeString(0, 94398349, 14));
            this.dataManagerState.QuickAlertsItem.Click += new System.EventHandler(this.HandleShowQuickAlerts);
            // 
            // menuItemAlerts
            // 
            this.menuItemAlerts.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deselectMenuItem,
            this.menuItemNotes,
            this.copyMenuItem});
            this.menuItemAlerts.Name = dalmeRel.Resources.DataManager.DecodeString(6, 94397297, 14);
            resources.ApplyResources(this.menuItemAlerts, global::Support.SettingsForm.DecodeString(124039357, 6L, 8));
            // 
            // deselectMenuItem
            // 
            this.deselectMenuItem.Name = frmDataManagerIndicatorParameters2.DecryptString(6, 1661189466, 8);
            resources.ApplyResources(this.deselectMenuItem, dalmeRel.Resources.DataManager.DecodeString(6, 94398317, 4));
            this.deselectMenuItem.Click += new System.EventHandler(this.HandleAddSymbolsClick);
            // 
            // menuItemNotes
            // 
            this.menuItemNotes.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 8, 1935497809);
            resources.ApplyResources(this.menuItemNotes, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(global::Support.WatchlistGridForm), 5, 1935498936));
            this.menuItemNotes.Click += new System.EventHandler(this.OnRowActionClicked);
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Name = dalmeRel.Resources.DataManager.DecodeString(8, 94397288, 13);
            resources.ApplyResources(this.copyMenuItem, global::Support.SettingsForm.DecodeString(124039347, 13L, 0));
            this.copyMenuItem.Click += new System.EventHandler(this.HandleAutoRefreshToggle);
            // 
            // RefreshItem
            // 
            this.dataManagerState.RefreshItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataManagerState.AutoRefreshItem,
            this.addColumnMenuItem});
            this.dataManagerState.RefreshItem.Name = frmDataManagerIndicatorParameters2.DecryptString(11, 1661189482, 8);
            resources.ApplyResources(this.dataManagerState.RefreshItem, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 1, 1935498970));
            // 
            // AutoRefreshItem
            // 
            this.dataManagerState.AutoRefreshItem.Name = dalmeRel.Resources.DataManager.DecodeString(2, 94397271, 6);
            resources.ApplyResources(this.dataManagerState.AutoRefreshItem, frmDataManagerIndicatorParameters2.DecryptString(1, 1661188984, 6));
            this.dataManagerState.AutoRefreshItem.Click += new System.EventHandler(this.HandleRefreshClick);
            // 
            // addColumnMenuItem
            // 
            this.addColumnMenuItem.Name = global::Support.SettingsForm.DecodeString(124040337, 13L, 6);
            resources.ApplyResources(this.addColumnMenuItem, frmDataManagerIndicatorParameters2.DecryptString(11, 1661188996, 0));
            this.addColumnMenuItem.Click += new System.EventHandler(this.HandleReloadClick);
            // 
            // separatorAfterNotes
            // 
            this.separatorAfterNotes.Name = frmDataManagerIndicatorParameters2.DecryptString(12, 1661189488, 0);
            resources.ApplyResources(this.separatorAfterNotes, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 7, 1935498940));
            // 
            // CaptureRowItem
            // 
            this.dataManagerState.CaptureRowItem.Name = frmDataManagerIndicatorParameters2.DecryptString(6, 1661189517, 3);
            resources.ApplyResources(this.dataManagerState.CaptureRowItem, frmDataManagerIndicatorParameters2.DecryptString(6, 1661189095, 5));
            this.dataManagerState.CaptureRowItem.Click += new System.EventHandler(this.CaptureSelectedRow);
            // 
            // extraMenuItem
            // 
            this.extraMenuItem.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 2, 1935497804);
            resources.ApplyResources(this.extraMenuItem, global::Support.SettingsForm.DecodeString(124039399, 13L, 0));
            this.extraMenuItem.Click += new System.EventHandler(this.LoadSymbolsAndRefresh);
            // 
            // menuItemDelete
            // 
            this.menuItemDelete.Name = dalmeRel.Resources.DataManager.DecodeString(7, 94397250, 15);
            resources.ApplyResources(this.menuItemDelete, frmDataManagerIndicatorParameters2.DecryptString(6, 1661188997, 7));
            this.menuItemDelete.Click += new System.EventHandler(this.HandleOpenCorrelationClick);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Name = global::Support.SettingsForm.DecodeString(124040359, 8L, 6);
            resources.ApplyResources(this.deleteMenuItem, dalmeRel.Resources.DataManager.DecodeString(8, 94398351, 12));
            this.deleteMenuItem.Click += new System.EventHandler(this.OnResetClicked);
            // 
            // ColumnContextMenu
            // 
            this.dataManagerState.ColumnContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sortMenuItem,
            this.brokerMenuItem,
            this.filterMenuItem,
            this.groupMenuItem,
            this.menuItemClearSelection,
            this.expandMenuItem,
            this.collapseMenuItem,
            this.resetMenuItem,
            this.toolbarMenuItem});
            this.dataManagerState.ColumnContextMenu.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUI2.ComboResources), 4, 1935498979);
            resources.ApplyResources(this.dataManagerState.ColumnContextMenu, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 8, 1935498991));
            // 
            // sortMenuItem
            // 
            this.sortMenuItem.Name = global::Support.SettingsForm.DecodeString(124040520, 14L, 5);
            resources.ApplyResources(this.sortMenuItem, frmDataManagerIndicatorParameters2.DecryptString(5, 1661189047, 5));
            this.sortMenuItem.Click += new System.EventHandler(this.HandleMenuItemClick);
            // 
            // brokerMenuItem
            // 
            this.brokerMenuItem.Name = frmDataManagerIndicatorParameters2.DecryptString(12, 1661189532, 2);
            resources.ApplyResources(this.brokerMenuItem, frmDataManagerIndicatorParameters2.DecryptString(1, 1661189053, 5));
            this.brokerMenuItem.Click += new System.EventHandler(this.HandleMenuItemClick);
            // 
            // filterMenuItem
            // 
            this.filterMenuItem.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(global::Support.ToolbarSettings), 2, 1935497844);
            resources.ApplyResources(this.filterMenuItem, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 2, 1935498985));
            this.filterMenuItem.Click += new System.EventHandler(this.HandleMenuItemClick);
            // 
            // groupMenuItem
            // 
            this.groupMenuItem.Name = dalmeRel.Resources.DataManager.DecodeString(4, 94397354, 7);
            resources.ApplyResources(this.groupMenuItem, global::Support.SettingsForm.DecodeString(124039322, 8L, 3));
            this.groupMenuItem.Click += new System.EventHandler(this.HandleMenuItemClick);
            // 
            // menuItemClearSelection
            // 
            this.menuItemClearSelection.Name = global::Support.SettingsForm.DecodeString(124040540, 11L, 2);
            resources.ApplyResources(this.menuItemClearSelection, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(global::Support.PortfolioLoadForm), 4, 1935498985));
            this.menuItemClearSelection.Click += new System.EventHandler(this.HandleMenuItemClick);
            // 
            // expandMenuItem
            // 
            this.expandMenuItem.Name = frmDataManagerIndicatorParameters2.DecryptString(6, 1661189551, 6);
            resources.ApplyResources(this.expandMenuItem, global::Support.SettingsForm.DecodeString(124039297, 4L, 2));
            this.expandMenuItem.Click += new System.EventHandler(this.HandleMenuItemClick);
            // 
            // collapseMenuItem
            // 
            this.collapseMenuItem.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 5, 1935497759);
            resources.ApplyResources(this.collapseMenuItem, dalmeRel.Resources.DataManager.DecodeString(3, 94398398, 3));
            this.collapseMenuItem.Click += new System.EventHandler(this.HandleMenuItemClick);
            // 
            // resetMenuItem
            // 
            this.resetMenuItem.Name = dalmeRel.Resources.DataManager.DecodeString(8, 94397338, 4);
            resources.ApplyResources(this.resetMenuItem, dalmeRel.Resources.DataManager.DecodeString(1, 94398390, 8));
            this.resetMenuItem.Click += new System.EventHandler(this.HandleMenuItemClick);
            // 
            // toolbarMenuItem
            // 
            this.toolbarMenuItem.Name = global::Support.SettingsForm.DecodeString(124040557, 8L, 7);
            resources.ApplyResources(this.toolbarMenuItem, global::Support.SettingsForm.DecodeString(124039413, 8L, 4));
            this.toolbarMenuItem.Click += new System.EventHandler(this.HandleMenuItemClick);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataManagerState.ItemTools,
            this.bidMenuItem,
            this.askMenuItem,
            this.dataManagerState.ItemHelp,
            this.menuItemPin,
            this.lastMenuItem,
            this.colorMenuItem,
            this.fontMenuItem,
            this.dataManagerState.ItemAbout,
            this.profitLossMenuItem,
            this.avgPriceMenuItem});
            this.contextMenu.Name = frmDataManagerIndicatorParameters2.DecryptString(4, 1661189057, 7);
            resources.ApplyResources(this.contextMenu, frmDataManagerIndicatorParameters2.DecryptString(7, 1661189063, 1));
            // 
            // BarsCountItem1
            // 
            this.dataManagerState.ItemTools.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(global::Support.MenuSettings), 4, 1935497741);
            resources.ApplyResources(this.dataManagerState.ItemTools, global::Support.SettingsForm.DecodeString(124039365, 14L, 4));
            this.dataManagerState.ItemTools.Click += new System.EventHandler(this.HandleBarsCountClick);
            // 
            // bidMenuItem
            // 
            this.bidMenuItem.Name = dalmeRel.Resources.DataManager.DecodeString(6, 94397312, 10);
            resources.ApplyResources(this.bidMenuItem, dalmeRel.Resources.DataManager.DecodeString(8, 94398219, 4));
            this.bidMenuItem.Click += new System.EventHandler(this.HandleBarsCountClick);
            // 
            // askMenuItem
            // 
            this.askMenuItem.Name = global::Support.SettingsForm.DecodeString(124040560, 6L, 1);
            resources.ApplyResources(this.askMenuItem, dalmeRel.Resources.DataManager.DecodeString(4, 94398209, 13));
            this.askMenuItem.Click += new System.EventHandler(this.HandleBarsCountClick);
            // 
            // BarsCountItem2
            // 
            this.dataManagerState.ItemHelp.Name = dalmeRel.Resources.DataManager.DecodeString(8, 94397435, 2);
            resources.ApplyResources(this.dataManagerState.ItemHelp, global::Support.SettingsForm.DecodeString(124039371, 2L, 6));
            this.dataManagerState.ItemHelp.Click += new System.EventHandler(this.HandleBarsCountClick);
            // 
            // menuItemPin
            // 
            this.menuItemPin.Name = global::Support.SettingsForm.DecodeString(124040449, 4L, 5);
            resources.ApplyResources(this.menuItemPin, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(global::Support.ChartSelectionForm), 6, 1935498803));
            this.menuItemPin.Click += new System.EventHandler(this.HandleBarsCountClick);
            // 
            // lastMenuItem
            // 
            this.lastMenuItem.Name = frmDataManagerIndicatorParameters2.DecryptString(6, 1661189574, 3);
            resources.ApplyResources(this.lastMenuItem, global::Support.SettingsForm.DecodeString(124039370, 15L, 1));
            this.lastMenuItem.Click += new System.EventHandler(this.HandleBarsCountClick);
            // 
            // colorMenuItem
            // 
            this.colorMenuItem.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(global::Support.PortfolioLoadForm), 7, 1935497730);
            resources.ApplyResources(this.colorMenuItem, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(global::Support.SettingsKey), 2, 1935498801));
            this.colorMenuItem.Click += new System.EventHandler(this.HandleBarsCountClick);
            // 
            // fontMenuItem
            // 
            this.fontMenuItem.Name = dalmeRel.Resources.DataManager.DecodeString(8, 94397412, 13);
            resources.ApplyResources(this.fontMenuItem, frmDataManagerIndicatorParameters2.DecryptString(15, 1661188972, 6));
            this.fontMenuItem.Click += new System.EventHandler(this.HandleBarsCountClick);
            // 
            // BarsCountItem3
            // 
            this.dataManagerState.ItemAbout.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(ctlWatchlist.OnGetActiveWatchlistDelegate), 4, 1935497779);
            resources.ApplyResources(this.dataManagerState.ItemAbout, frmDataManagerIndicatorParameters2.DecryptString(11, 1661188977, 1));
            this.dataManagerState.ItemAbout.Click += new System.EventHandler(this.HandleBarsCountClick);
            // 
            // profitLossMenuItem
            // 
            this.profitLossMenuItem.Name = dalmeRel.Resources.DataManager.DecodeString(7, 94397401, 6);
            resources.ApplyResources(this.profitLossMenuItem, dalmeRel.Resources.DataManager.DecodeString(5, 94398330, 15));
            this.profitLossMenuItem.Click += new System.EventHandler(this.HandleBarsCountClick);
            // 
            // avgPriceMenuItem
            // 
            this.avgPriceMenuItem.Name = global::Support.SettingsForm.DecodeString(124040472, 1L, 3);
            resources.ApplyResources(this.avgPriceMenuItem, global::Support.SettingsForm.DecodeString(124039339, 7L, 0));
            this.avgPriceMenuItem.Click += new System.EventHandler(this.HandleBarsCountClick);
            // 
            // bottomPanel
            // 
            this.bottomPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.bottomPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bottomPanel.Controls.Add(this.buttonPanel);
            this.bottomPanel.Controls.Add(this.dataManagerState.LayoutPanel);
            this.bottomPanel.Controls.Add(this.splitter);
            this.bottomPanel.Controls.Add(this.expandablePanelMain);
            this.bottomPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.bottomPanel, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 6, 1935498911));
            this.bottomPanel.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(global::Support.GridCellEditor), 4, 1935498909);
            this.bottomPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.bottomPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.bottomPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.bottomPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.bottomPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.bottomPanel.Style.GradientAngle = 90;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.symbolGrid);
            resources.ApplyResources(this.buttonPanel, frmDataManagerIndicatorParameters2.DecryptString(5, 1661189033, 7));
            this.dataManagerState.AmbientStyle.SetEnableAmbientSettings(this.buttonPanel, ((DevComponents.DotNetBar.eAmbientSettings)((DevComponents.DotNetBar.eAmbientSettings.BackColor | DevComponents.DotNetBar.eAmbientSettings.ChildControls))));
            this.buttonPanel.Name = frmDataManagerIndicatorParameters2.DecryptString(7, 1661189030, 8);
            // 
            // InfoTableLayout
            // 
            this.dataManagerState.LayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.dataManagerState.LayoutPanel, dalmeRel.Resources.DataManager.DecodeString(5, 94398368, 3));
            this.dataManagerState.LayoutPanel.Controls.Add(this.addButton, 0, 0);
            this.dataManagerState.LayoutPanel.Controls.Add(this.watchlistComboBox, 4, 0);
            this.dataManagerState.LayoutPanel.Controls.Add(this.statusLabel2, 3, 0);
            this.dataManagerState.LayoutPanel.Controls.Add(this.logoPictureBox, 5, 0);
            this.dataManagerState.LayoutPanel.Name = dalmeRel.Resources.DataManager.DecodeString(0, 94398373, 2);
            // 
            // addButton
            // 
            this.addButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.addButton.AutoCheckOnClick = true;
            this.dataManagerState.LayoutPanel.SetColumnSpan(this.addButton, 3);
            resources.ApplyResources(this.addButton, dalmeRel.Resources.DataManager.DecodeString(7, 94398280, 8));
            this.addButton.Name = dalmeRel.Resources.DataManager.DecodeString(1, 94398286, 15);
            this.addButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.addButton.CheckedChanged += new System.EventHandler(this.ApplyColumnVisibility);
            // 
            // watchlistComboBox
            // 
            this.watchlistComboBox.DisplayMember = global::Support.SettingsForm.DecodeString(124039293, 14L, 3);
            resources.ApplyResources(this.watchlistComboBox, global::Support.SettingsForm.DecodeString(124039302, 4L, 3));
            this.watchlistComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.watchlistComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.watchlistComboBox.FormattingEnabled = true;
            this.watchlistComboBox.Name = global::Support.SettingsForm.DecodeString(124039299, 8L, 6);
            this.watchlistComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // statusLabel2
            // 
            this.statusLabel2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.statusLabel2, dalmeRel.Resources.DataManager.DecodeString(2, 94398275, 15));
            this.statusLabel2.Name = dalmeRel.Resources.DataManager.DecodeString(8, 94398281, 15);
            this.statusLabel2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.logoPictureBox, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 3, 1935498994));
            this.logoPictureBox.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(frmDataManagerIndicatorParameters2.OnSubmitEvent), 6, 1935498999);
            this.logoPictureBox.TabStop = false;
            this.logoPictureBox.Click += new System.EventHandler(this.UpdateMenuText);
            // 
            // splitter
            // 
            this.splitter.BackColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.splitter.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.splitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            resources.ApplyResources(this.splitter, frmDataManagerIndicatorParameters2.DecryptString(5, 1661189064, 4));
            this.splitter.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.splitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitter.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.splitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitter.ForeColor = System.Drawing.Color.Black;
            this.splitter.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.splitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitter.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.splitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.splitter.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.splitter.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.splitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.splitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.splitter.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.splitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitter.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.splitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitter.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.splitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitter.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.splitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.splitter.Name = frmDataManagerIndicatorParameters2.DecryptString(11, 1661189070, 2);
            this.splitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.splitter.TabStop = false;
            // 
            // MainPanel
            // 
            this.dataManagerState.MainPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.dataManagerState.MainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dataManagerState.MainPanel.Controls.Add(this.bottomPanel);
            this.dataManagerState.MainPanel.Controls.Add(this.mainTableLayout);
            this.dataManagerState.MainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.dataManagerState.MainPanel, frmDataManagerIndicatorParameters2.DecryptString(7, 1661189067, 1));
            this.dataManagerState.MainPanel.Name = frmDataManagerIndicatorParameters2.DecryptString(9, 1661189067, 1);
            this.dataManagerState.MainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.dataManagerState.MainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dataManagerState.MainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.dataManagerState.MainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.dataManagerState.MainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.dataManagerState.MainPanel.Style.GradientAngle = 90;
            // 
            // SuperTooltip
            // 
            resources.ApplyResources(this.dataManagerState.HoverTooltip, dalmeRel.Resources.DataManager.DecodeString(1, 94398394, 8));
            this.dataManagerState.HoverTooltip.Enabled = false;
            this.dataManagerState.HoverTooltip.HoverDelayMultiplier = 10;
            this.dataManagerState.HoverTooltip.LicenseKey = frmDataManagerIndicatorParameters2.DecryptString(3, 1661188650, 8);
            // 
            // DataManagerUI2
            // 
            resources.ApplyResources(this, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 3, 1935498848));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataManagerState.MainPanel);
            this.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(ctlWatchlist.OnChangeChartSelectionForChartGroupDelegate), 8, 1935497769);
            this.Resize += new System.EventHandler(this.ResizeSplitter);
            this.expandablePanelMain.ResumeLayout(false);
            this.mainTableLayout.ResumeLayout(false);
            this.mainTableLayout.PerformLayout();
            this.gridContextMenu.ResumeLayout(false);
            this.dataManagerState.ColumnContextMenu.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            this.dataManagerState.LayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.dataManagerState.MainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
