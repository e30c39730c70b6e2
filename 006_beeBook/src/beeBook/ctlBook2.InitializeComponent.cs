/*
 * Builds the control's tabbed order grid and chart, depth grid, order-entry buttons and inputs,
 * summary panels and context menus, and wires their events to handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using MessageBox = DevComponents.DotNetBar.MessageBoxEx;
using System.Resources;

using beeBook.Resources;
using static DevComponents.DotNetBar.Bar;



using System.Windows.Forms;
using DataFeedUI;
using Nevron.UI.WinForm.Controls;
using BookResources = beeBook.Resources.beeBook;

namespace beeBook
{
    public partial class ctlBook2 : UserControl
    {
        /// <summary>
        /// Layout is suspended and BeginInit called before any settings are applied, then resumed
        /// and EndInit called at the end, so each control lays out once with its final settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlBook2));
            this.bookView.headerMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.bookView.headerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bookView.headerMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.bookView.headerMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bookView.headerMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.bookView.headerMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tabHostPanel = new System.Windows.Forms.Panel();
            this.bookView.tabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.bookView.bookTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.bookView.orderGridPanel = new DevComponents.DotNetBar.PanelEx();
            this.OrderGrid = new beeUI.beeSuperGrid();
            this.bookView.orderColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.bookView.orderColumn2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.TotalColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.bookView.orderColumn4 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.bookTab = new DevComponents.DotNetBar.SuperTabItem();
            this.chartTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.bookView.chartPanel = new DevComponents.DotNetBar.PanelEx();
            this.SparkChart = new DevComponents.DotNetBar.MicroChart();
            this.bookTab2 = new DevComponents.DotNetBar.SuperTabItem();
            this.topPanel = new System.Windows.Forms.Panel();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chartContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.chartMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.chartMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.bookView.headerLabel = new System.Windows.Forms.Label();
            this.gridPanel = new DevComponents.DotNetBar.PanelEx();
            this.bookView.orderLayout = new beeUI.beeTableLayoutPanel();
            this.bookView.progressBar = new Nevron.UI.WinForm.Controls.NProgressBar();
            this.bookView.progressLabel = new System.Windows.Forms.Label();
            this.bookView.editOrderButton = new DevComponents.DotNetBar.ButtonX();
            this.bookView.priceCaptionLabel = new System.Windows.Forms.Label();
            this.PriceBox = new DataFeedUI.TextBoxPriceControl();
            this.PositionLabel = new System.Windows.Forms.Label();
            this.volumeLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.buyButton = new DevComponents.DotNetBar.ButtonX();
            this.bookView.sellButton = new DevComponents.DotNetBar.ButtonX();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.askConfirmButton = new DevComponents.DotNetBar.ButtonX();
            this.quantityInput = new DevComponents.Editors.IntegerInput();
            this.durationInput = new DevComponents.Editors.IntegerInput();
            this.buttonLayout = new beeUI.beeTableLayoutPanel();
            this.bookView.sellLimitButton = new DevComponents.DotNetBar.ButtonX();
            this.closePositionButton = new DevComponents.DotNetBar.ButtonX();
            this.bookView.buyLimitButton = new DevComponents.DotNetBar.ButtonX();
            this.bookView.depthGrid = new beeUI.beeSuperGrid();
            this.bookView.depthColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.PriceColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.BidColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.bookView.spacerColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.HighlightColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.bookView.depthColumn6 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.bookView.depthColumn7 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.bookView.summaryLayout = new beeUI.beeTableLayoutPanel();
            this.titleLabel3 = new System.Windows.Forms.Label();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.titleLabel2 = new System.Windows.Forms.Label();
            this.bookView.summaryValueLabel = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.ActionPanel = new System.Windows.Forms.Panel();
            this.priceLabel = new System.Windows.Forms.Label();
            this.bookView.valuePanel = new System.Windows.Forms.Panel();
            this.bookView.valueLabel = new System.Windows.Forms.Label();
            this.summaryPanel = new System.Windows.Forms.Panel();
            this.bookView.summaryLabel = new System.Windows.Forms.Label();
            this.bookView.quantityPanel = new System.Windows.Forms.Panel();
            this.bookView.quantityLabel = new System.Windows.Forms.Label();
            this.captionPanel = new System.Windows.Forms.Panel();
            this.CaptionLabel = new System.Windows.Forms.Label();
            this.bookView.pnlPanel = new System.Windows.Forms.Panel();
            this.pnlLabel = new System.Windows.Forms.Label();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.quantityBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.bookView.layoutButton = new DevComponents.DotNetBar.ButtonX();
            this.bookView.mainPanel = new System.Windows.Forms.Panel();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.QuantityInput = new beeUI.beeDoubleInput();
            this.bookView.headerMenu.SuspendLayout();
            this.tabHostPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bookView.tabControl)).BeginInit();
            this.bookView.tabControl.SuspendLayout();
            this.bookView.bookTabPanel.SuspendLayout();
            this.bookView.orderGridPanel.SuspendLayout();
            this.chartTabPanel.SuspendLayout();
            this.bookView.chartPanel.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.chartContextMenu.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.gridPanel.SuspendLayout();
            this.bookView.orderLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quantityInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationInput)).BeginInit();
            this.buttonLayout.SuspendLayout();
            this.bookView.summaryLayout.SuspendLayout();
            this.ActionPanel.SuspendLayout();
            this.bookView.valuePanel.SuspendLayout();
            this.summaryPanel.SuspendLayout();
            this.bookView.quantityPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.bookView.pnlPanel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            this.bookView.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QuantityInput)).BeginInit();
            this.SuspendLayout();
            // 
            // headerMenu
            // 
            this.bookView.headerMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bookView.headerMenuItem});
            this.bookView.headerMenu.Name = BookResources.DecodeString(null, 1821902282, 29, 8);
            resources.ApplyResources(this.bookView.headerMenu, BookResources.DecodeString(null, 1821902273, 15, 3));
            this.bookView.headerMenu.Opening += new System.ComponentModel.CancelEventHandler(this.HeaderMenu_Opening);
            // 
            // headerMenuItem
            // 
            this.bookView.headerMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bookView.headerMenuItem1,
            this.bookView.headerMenuItem2,
            this.menuItem,
            this.bookView.headerMenuItem4,
            this.bookView.headerMenuItem5});
            this.bookView.headerMenuItem.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095901, 8, '1');
            resources.ApplyResources(this.bookView.headerMenuItem, BookResources.DecodeString(null, 1821901853, 20, 2));
            // 
            // headerMenuItem1
            // 
            this.bookView.headerMenuItem1.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095875, 2, 'Õ');
            resources.ApplyResources(this.bookView.headerMenuItem1, BookResources.ControlAccessors.DecodeStringResource(null, 709095836, 0, '\u007F'));
            this.bookView.headerMenuItem1.Click += new System.EventHandler(this.HeaderMenuItem1_Click);
            // 
            // headerMenuItem2
            // 
            this.bookView.headerMenuItem2.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095884, 1, 'Û');
            resources.ApplyResources(this.bookView.headerMenuItem2, BookResources.ControlAccessors.DecodeStringResource(null, 709095810, 1, ';'));
            this.bookView.headerMenuItem2.Click += new System.EventHandler(this.HeaderMenuItem2_Click);
            // 
            // menuItem
            // 
            this.menuItem.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095862, 0, 'Ë');
            resources.ApplyResources(this.menuItem, BookResources.DecodeString(null, 1821901845, 13, 0));
            this.menuItem.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // headerMenuItem4
            // 
            this.bookView.headerMenuItem4.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095842, 1, '\'');
            resources.ApplyResources(this.bookView.headerMenuItem4, BookResources.DecodeString(null, 1821902287, 30, 6));
            this.bookView.headerMenuItem4.Click += new System.EventHandler(this.HeaderMenuItem4_Click);
            // 
            // headerMenuItem5
            // 
            this.bookView.headerMenuItem5.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095833, 8, '§');
            resources.ApplyResources(this.bookView.headerMenuItem5, BookResources.DecodeString(null, 1821901842, 6, 2));
            this.bookView.headerMenuItem5.Click += new System.EventHandler(this.HeaderMenuItem5_Click);
            // 
            // tabHostPanel
            // 
            this.tabHostPanel.Controls.Add(this.bookView.tabControl);
            resources.ApplyResources(this.tabHostPanel, BookResources.DecodeString(null, 1821902293, 22, 1));
            this.tabHostPanel.Name = BookResources.DecodeString(null, 1821902292, 24, 0);
            // 
            // tabControl
            // 
            this.bookView.tabControl.CloseButtonOnTabsAlwaysDisplayed = false;
            this.bookView.tabControl.ControlBox.CloseBox.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095554, 8, '}');
            this.bookView.tabControl.ControlBox.MenuBox.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095564, 6, '\u0001');
            this.bookView.tabControl.ControlBox.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095566, 4, 'B');
            this.bookView.tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bookView.tabControl.ControlBox.MenuBox,
            this.bookView.tabControl.ControlBox.CloseBox});
            this.bookView.tabControl.Controls.Add(this.bookView.bookTabPanel);
            this.bookView.tabControl.Controls.Add(this.chartTabPanel);
            resources.ApplyResources(this.bookView.tabControl, BookResources.DecodeString(null, 1821901860, 17, 4));
            this.bookView.tabControl.HorizontalText = false;
            this.bookView.tabControl.Name = BookResources.DecodeString(null, 1821901859, 21, 3);
            this.bookView.tabControl.ReorderTabsEnabled = true;
            this.bookView.tabControl.SelectedTabIndex = 0;
            this.bookView.tabControl.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.bookView.tabControl.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.bookView.tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bookTab,
            this.bookTab2});
            this.bookView.tabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // bookTabPanel
            // 
            this.bookView.bookTabPanel.Controls.Add(this.bookView.orderGridPanel);
            resources.ApplyResources(this.bookView.bookTabPanel, BookResources.ControlAccessors.DecodeStringResource(null, 709095680, 6, '\''));
            this.bookView.bookTabPanel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095680, 6, '2');
            this.bookView.bookTabPanel.TabItem = this.bookTab;
            // 
            // orderGridPanel
            // 
            this.bookView.orderGridPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bookView.orderGridPanel.Controls.Add(this.OrderGrid);
            this.bookView.orderGridPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.bookView.orderGridPanel, BookResources.DecodeString(null, 1821902064, 23, 4));
            this.bookView.orderGridPanel.Name = BookResources.DecodeString(null, 1821902064, 7, 4);
            // 
            // OrderGrid
            // 
            resources.ApplyResources(this.OrderGrid, BookResources.DecodeString(null, 1821902067, 19, 0));
            this.OrderGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet;
            this.OrderGrid.LicenseKey = BookResources.ControlAccessors.DecodeStringResource(null, 709095798, 4, '&');
            this.OrderGrid.Name = BookResources.DecodeString(null, 1821902071, 25, 4);
            this.OrderGrid.PrimaryGrid.AllowRowHeaderResize = false;
            this.OrderGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.OrderGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.OrderGrid.PrimaryGrid.Columns.Add(this.bookView.orderColumn1);
            this.OrderGrid.PrimaryGrid.Columns.Add(this.bookView.orderColumn2);
            this.OrderGrid.PrimaryGrid.Columns.Add(this.TotalColumn);
            this.OrderGrid.PrimaryGrid.Columns.Add(this.bookView.orderColumn4);
            this.OrderGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.OrderGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.OrderGrid.PrimaryGrid.GroupByRow.WatermarkText = BookResources.ControlAccessors.DecodeStringResource(null, 709095769, 2, 'k');
            this.OrderGrid.PrimaryGrid.MultiSelect = false;
            this.OrderGrid.PrimaryGrid.ReadOnly = true;
            this.OrderGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.OrderGrid.PrimaryGrid.RowHeaderWidth = 40;
            this.OrderGrid.PrimaryGrid.ShowInsertRow = false;
            this.OrderGrid.PrimaryGrid.ShowRowDirtyMarker = false;
            this.OrderGrid.PrimaryGrid.ShowRowGridIndex = true;
            this.OrderGrid.PrimaryGrid.ShowTreeButtons = false;
            // 
            // orderColumn1
            // 
            this.bookView.orderColumn1.AllowEdit = false;
            this.bookView.orderColumn1.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
            this.bookView.orderColumn1.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.bookView.orderColumn1.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(this.bookView.orderColumn1, BookResources.DecodeString(null, 1821902077, 11, 4));
            this.bookView.orderColumn1.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095956, 8, '\u0018');
            this.bookView.orderColumn1.ReadOnly = true;
            this.bookView.orderColumn1.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;
            this.bookView.orderColumn1.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // orderColumn2
            // 
            this.bookView.orderColumn2.AllowEdit = false;
            this.bookView.orderColumn2.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
            this.bookView.orderColumn2.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.bookView.orderColumn2.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(this.bookView.orderColumn2, BookResources.ControlAccessors.DecodeStringResource(null, 709095944, 3, '\u0095'));
            this.bookView.orderColumn2.Name = BookResources.DecodeString(null, 1821902017, 8, 6);
            this.bookView.orderColumn2.ReadOnly = true;
            this.bookView.orderColumn2.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;
            this.bookView.orderColumn2.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // TotalColumn
            // 
            this.TotalColumn.AllowEdit = false;
            this.TotalColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
            this.TotalColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            this.TotalColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(this.TotalColumn, BookResources.DecodeString(null, 1821902032, 22, 5));
            this.TotalColumn.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095727, 1, '*');
            this.TotalColumn.ReadOnly = true;
            this.TotalColumn.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;
            this.TotalColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // orderColumn4
            // 
            this.bookView.orderColumn4.AllowEdit = false;
            this.bookView.orderColumn4.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
            this.bookView.orderColumn4.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.bookView.orderColumn4.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(this.bookView.orderColumn4, BookResources.ControlAccessors.DecodeStringResource(null, 709096183, 6, 'Õ'));
            this.bookView.orderColumn4.MinimumWidth = 24;
            this.bookView.orderColumn4.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096181, 2, 'u');
            this.bookView.orderColumn4.ReadOnly = true;
            this.bookView.orderColumn4.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;
            this.bookView.orderColumn4.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            this.bookView.orderColumn4.Width = 24;
            // 
            // bookTab
            // 
            this.bookTab.AttachedControl = this.bookView.bookTabPanel;
            this.bookTab.GlobalItem = false;
            this.bookTab.Name = BookResources.DecodeString(null, 1821902035, 17, 0);
            this.bookTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Silver;
            resources.ApplyResources(this.bookTab, BookResources.DecodeString(null, 1821902288, 16, 3));
            // 
            // chartTabPanel
            // 
            this.chartTabPanel.Controls.Add(this.bookView.chartPanel);
            resources.ApplyResources(this.chartTabPanel, BookResources.DecodeString(null, 1821902303, 24, 1));
            this.chartTabPanel.Name = BookResources.DecodeString(null, 1821902303, 15, 1);
            this.chartTabPanel.TabItem = this.bookTab2;
            // 
            // chartPanel
            // 
            this.bookView.chartPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bookView.chartPanel.Controls.Add(this.SparkChart);
            this.bookView.chartPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.bookView.chartPanel, BookResources.DecodeString(null, 1821901604, 31, 6));
            this.bookView.chartPanel.Name = BookResources.DecodeString(null, 1821901604, 15, 6);
            // 
            // SparkChart
            // 
            this.SparkChart.BackColor = BookResources.ControlAccessors.GetColorByIndex(122, 'u');
            this.SparkChart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.SparkChart, BookResources.DecodeString(null, 1821901863, 24, 2));
            this.SparkChart.LineChartStyle.AverageLineColor = System.Drawing.Color.FromArgb(128, 64, 0);
            this.SparkChart.LineChartStyle.DrawZeroLine = false;
            this.SparkChart.LineChartStyle.HighPointColor = BookResources.ControlAccessors.GetColorByIndex(865, 'Ͳ');
            this.SparkChart.LineChartStyle.LineColor = BookResources.ChooseColor('Ŏ', 'Ğ');
            this.SparkChart.LineChartStyle.LowPointColor = BookResources.ControlAccessors.GetColorByIndex(316, 'ĭ');
            this.SparkChart.LineChartStyle.ZeroLineColor = BookResources.ControlAccessors.GetColorByIndex(768, '̔');
            this.SparkChart.Name = BookResources.DecodeString(null, 1821901869, 28, 8);
            this.SparkChart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // bookTab2
            // 
            this.bookTab2.AttachedControl = this.chartTabPanel;
            this.bookTab2.GlobalItem = false;
            this.bookTab2.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096175, 6, '\u001D');
            this.bookTab2.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Teal;
            resources.ApplyResources(this.bookTab2, BookResources.ControlAccessors.DecodeStringResource(null, 709095912, 6, '*'));
            // 
            // topPanel
            // 
            this.topPanel.BackColor = BookResources.ControlAccessors.GetColorByIndex(140, '\u0083');
            resources.ApplyResources(this.topPanel, BookResources.ControlAccessors.DecodeStringResource(null, 709096150, 5, 'P'));
            this.topPanel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096145, 2, '0');
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItem});
            this.contextMenu.Name = BookResources.DecodeString(null, 1821901849, 15, 3);
            resources.ApplyResources(this.contextMenu, BookResources.ControlAccessors.DecodeStringResource(null, 709096147, 5, 'Ø'));
            // 
            // contextMenuItem
            // 
            this.contextMenuItem.Name = BookResources.DecodeString(null, 1821901939, 11, 5);
            resources.ApplyResources(this.contextMenuItem, BookResources.ControlAccessors.DecodeStringResource(null, 709096153, 4, '+'));
            this.contextMenuItem.Click += new System.EventHandler(this.ContextMenuItem_Click);
            // 
            // chartContextMenu
            // 
            this.chartContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chartMenuItem1,
            this.chartMenuItem2});
            this.chartContextMenu.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095910, 2, 'ÿ');
            resources.ApplyResources(this.chartContextMenu, BookResources.ControlAccessors.DecodeStringResource(null, 709095909, 1, 'õ'));
            // 
            // chartMenuItem1
            // 
            this.chartMenuItem1.Name = BookResources.DecodeString(null, 1821901610, 23, 3);
            resources.ApplyResources(this.chartMenuItem1, BookResources.ControlAccessors.DecodeStringResource(null, 709095914, 1, 'Ã'));
            this.chartMenuItem1.Click += new System.EventHandler(this.ChartMenuItem1_Click);
            // 
            // chartMenuItem2
            // 
            this.chartMenuItem2.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096130, 2, 'x');
            resources.ApplyResources(this.chartMenuItem2, BookResources.ControlAccessors.DecodeStringResource(null, 709095564, 3, 'q'));
            this.chartMenuItem2.Click += new System.EventHandler(this.ChartMenuItem2_Click);
            // 
            // TopPanel
            // 
            this.TopPanel.BackColor = BookResources.ControlAccessors.GetColorByIndex(263, 'ė');
            this.TopPanel.Controls.Add(this.bookView.headerLabel);
            resources.ApplyResources(this.TopPanel, BookResources.ControlAccessors.DecodeStringResource(null, 709096121, 8, 'H'));
            this.TopPanel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096121, 8, 'Î');
            // 
            // headerLabel
            // 
            resources.ApplyResources(this.bookView.headerLabel, BookResources.ControlAccessors.DecodeStringResource(null, 709096114, 6, 'I'));
            this.bookView.headerLabel.BackColor = BookResources.ControlAccessors.GetColorByIndex(85, 'Z');
            this.bookView.headerLabel.ForeColor = BookResources.ChooseColor('Z', '\n');
            this.bookView.headerLabel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096119, 3, '\u0095');
            // 
            // gridPanel
            // 
            this.gridPanel.CanvasColor = BookResources.ChooseColor('¯', 'ý');
            this.gridPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gridPanel.Controls.Add(this.tabHostPanel);
            this.gridPanel.Controls.Add(this.topPanel);
            this.gridPanel.Controls.Add(this.bookView.orderLayout);
            this.gridPanel.Controls.Add(this.bookView.depthGrid);
            this.gridPanel.Controls.Add(this.bookView.summaryLayout);
            this.gridPanel.Controls.Add(this.layoutPanel);
            this.gridPanel.Controls.Add(this.TopPanel);
            this.gridPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.gridPanel, BookResources.DecodeString(null, 1821902653, 3, 0));
            this.gridPanel.Name = BookResources.DecodeString(null, 1821902650, 22, 7);
            this.gridPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.gridPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gridPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.gridPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gridPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gridPanel.Style.GradientAngle = 90;
            this.gridPanel.Click += new System.EventHandler(this.GridPanel_Click);
            // 
            // orderLayout
            // 
            this.bookView.orderLayout.BackColor = BookResources.ControlAccessors.GetColorByIndex(18, '\u001D');
            resources.ApplyResources(this.bookView.orderLayout, BookResources.ControlAccessors.DecodeStringResource(null, 709096121, 2, '/'));
            this.bookView.orderLayout.Controls.Add(this.bookView.progressBar, 0, 0);
            this.bookView.orderLayout.Controls.Add(this.bookView.progressLabel, 2, 1);
            this.bookView.orderLayout.Controls.Add(this.bookView.editOrderButton, 2, 4);
            this.bookView.orderLayout.Controls.Add(this.bookView.priceCaptionLabel, 0, 1);
            this.bookView.orderLayout.Controls.Add(this.PriceBox, 2, 2);
            this.bookView.orderLayout.Controls.Add(this.PositionLabel, 2, 5);
            this.bookView.orderLayout.Controls.Add(this.volumeLabel, 3, 5);
            this.bookView.orderLayout.Controls.Add(this.statusLabel, 0, 5);
            this.bookView.orderLayout.Controls.Add(this.buyButton, 0, 4);
            this.bookView.orderLayout.Controls.Add(this.bookView.sellButton, 3, 4);
            this.bookView.orderLayout.Controls.Add(this.cancelButton, 1, 4);
            this.bookView.orderLayout.Controls.Add(this.askConfirmButton, 0, 6);
            this.bookView.orderLayout.Controls.Add(this.quantityInput, 2, 6);
            this.bookView.orderLayout.Controls.Add(this.durationInput, 3, 6);
            this.bookView.orderLayout.Controls.Add(this.buttonLayout, 0, 3);
            this.bookView.orderLayout.Controls.Add(this.QuantityInput, 0, 2);
            this.bookView.orderLayout.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096122, 1, '¾');
            // 
            // progressBar
            // 
            this.bookView.progressBar.Border.BaseColor = System.Drawing.Color.FromArgb(0, 255, 0);
            this.bookView.progressBar.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.bookView.orderLayout.SetColumnSpan(this.bookView.progressBar, 4);
            resources.ApplyResources(this.bookView.progressBar, BookResources.DecodeString(null, 1821901628, 8, 1));
            this.bookView.progressBar.Name = BookResources.DecodeString(null, 1821901621, 9, 8);
            this.bookView.progressBar.Palette.BlendStyle = Nevron.UI.BlendStyle.Glass;
            this.bookView.progressBar.Palette.Control = System.Drawing.Color.FromArgb(204, 0, 0);
            this.bookView.progressBar.Palette.ControlBorder = System.Drawing.Color.FromArgb(0, 0, 0);
            this.bookView.progressBar.Palette.ControlText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bookView.progressBar.Palette.Highlight = System.Drawing.Color.FromArgb(0, 204, 0);
            this.bookView.progressBar.PaletteInheritance = Nevron.UI.WinForm.Controls.PaletteInheritance.None;
            this.bookView.progressBar.Properties.ShowText = true;
            this.bookView.progressBar.Properties.Text = BookResources.DecodeString(null, 1821901627, 16, 3);
            this.bookView.progressBar.Properties.Value = 10;
            // 
            // progressLabel
            // 
            resources.ApplyResources(this.bookView.progressLabel, BookResources.ControlAccessors.DecodeStringResource(null, 709096127, 1, 'K'));
            this.bookView.orderLayout.SetColumnSpan(this.bookView.progressLabel, 2);
            this.bookView.progressLabel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096123, 5, '\u0007');
            // 
            // editOrderButton
            // 
            this.bookView.editOrderButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.bookView.editOrderButton, BookResources.DecodeString(null, 1821901577, 1, 4));
            this.bookView.editOrderButton.Name = BookResources.DecodeString(null, 1821901573, 30, 8);
            this.bookView.editOrderButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bookView.editOrderButton.Click += new System.EventHandler(this.ShowOrderEditor);
            // 
            // priceCaptionLabel
            // 
            resources.ApplyResources(this.bookView.priceCaptionLabel, BookResources.DecodeString(null, 1821901571, 4, 8));
            this.bookView.orderLayout.SetColumnSpan(this.bookView.priceCaptionLabel, 2);
            this.bookView.priceCaptionLabel.Name = BookResources.DecodeString(null, 1821901571, 25, 8);
            // 
            // PriceBox
            // 
            this.PriceBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.bookView.orderLayout.SetColumnSpan(this.PriceBox, 2);
            resources.ApplyResources(this.PriceBox, BookResources.DecodeString(null, 1821902633, 3, 2));
            this.PriceBox.Name = BookResources.DecodeString(null, 1821902639, 26, 4);
            this.PriceBox.Tag = -1D;
            // 
            // PositionLabel
            // 
            resources.ApplyResources(this.PositionLabel, BookResources.ControlAccessors.DecodeStringResource(null, 709095550, 1, 'K'));
            this.PositionLabel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095543, 8, 'ø');
            // 
            // volumeLabel
            // 
            resources.ApplyResources(this.volumeLabel, BookResources.ControlAccessors.DecodeStringResource(null, 709095544, 0, '3'));
            this.volumeLabel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095545, 1, 'g');
            // 
            // statusLabel
            // 
            this.bookView.orderLayout.SetColumnSpan(this.statusLabel, 2);
            resources.ApplyResources(this.statusLabel, BookResources.DecodeString(null, 1821902633, 7, 5));
            this.statusLabel.Name = BookResources.DecodeString(null, 1821902633, 14, 5);
            // 
            // buyButton
            // 
            this.buyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buyButton, BookResources.ControlAccessors.DecodeStringResource(null, 709096096, 5, 'õ'));
            this.buyButton.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096096, 5, '\u001E');
            this.buyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buyButton.Click += new System.EventHandler(this.OnBuyClicked);
            // 
            // sellButton
            // 
            this.bookView.sellButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.bookView.sellButton, BookResources.DecodeString(null, 1821901590, 12, 0));
            this.bookView.sellButton.Name = BookResources.DecodeString(null, 1821901591, 21, 1);
            this.bookView.sellButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bookView.sellButton.Click += new System.EventHandler(this.OnSellClicked);
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.cancelButton, BookResources.ControlAccessors.DecodeStringResource(null, 709096106, 1, '\u00AD'));
            this.cancelButton.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096108, 7, 'Y');
            this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cancelButton.Click += new System.EventHandler(this.CancelOrders);
            // 
            // askConfirmButton
            // 
            this.askConfirmButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.askConfirmButton.AutoCheckOnClick = true;
            this.bookView.orderLayout.SetColumnSpan(this.askConfirmButton, 2);
            resources.ApplyResources(this.askConfirmButton, BookResources.ControlAccessors.DecodeStringResource(null, 709096087, 6, '%'));
            this.askConfirmButton.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096080, 1, 'º');
            this.askConfirmButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.askConfirmButton.CheckedChanged += new System.EventHandler(this.UpdateLimitEnabled);
            // 
            // quantityInput
            // 
            this.quantityInput.BackgroundStyle.Class = BookResources.DecodeString(null, 1821901864, 16, 7);
            this.quantityInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.quantityInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.quantityInput, BookResources.ControlAccessors.DecodeStringResource(null, 709096095, 8, '\u0001'));
            this.quantityInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.quantityInput.MinValue = 1;
            this.quantityInput.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096085, 2, 'U');
            this.quantityInput.ShowUpDown = true;
            this.quantityInput.Value = 1;
            this.quantityInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.ValueChanged;
            // 
            // durationInput
            // 
            this.durationInput.BackgroundStyle.Class = BookResources.DecodeString(null, 1821901870, 19, 1);
            this.durationInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.durationInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.durationInput, BookResources.DecodeString(null, 1821901599, 14, 3));
            this.durationInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.durationInput.MinValue = 1;
            this.durationInput.Name = BookResources.DecodeString(null, 1821901592, 30, 4);
            this.durationInput.ShowUpDown = true;
            this.durationInput.Value = 30;
            this.durationInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.ValueChanged;
            // 
            // buttonLayout
            // 
            resources.ApplyResources(this.buttonLayout, BookResources.ControlAccessors.DecodeStringResource(null, 709096092, 1, '>'));
            this.bookView.orderLayout.SetColumnSpan(this.buttonLayout, 4);
            this.buttonLayout.Controls.Add(this.bookView.sellLimitButton, 2, 0);
            this.buttonLayout.Controls.Add(this.closePositionButton, 1, 0);
            this.buttonLayout.Controls.Add(this.bookView.buyLimitButton, 0, 0);
            this.buttonLayout.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096094, 3, '5');
            // 
            // sellLimitButton
            // 
            this.bookView.sellLimitButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.bookView.sellLimitButton, BookResources.DecodeString(null, 1821901598, 14, 4));
            this.bookView.sellLimitButton.Name = BookResources.DecodeString(null, 1821901593, 31, 3);
            this.bookView.sellLimitButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bookView.sellLimitButton.Click += new System.EventHandler(this.OnSellLimitClicked);
            // 
            // closePositionButton
            // 
            this.closePositionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.closePositionButton, BookResources.ControlAccessors.DecodeStringResource(null, 709096070, 5, 'Ä'));
            this.closePositionButton.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096069, 6, 'æ');
            this.closePositionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.closePositionButton.Click += new System.EventHandler(this.CloseOpenPosition);
            // 
            // buyLimitButton
            // 
            this.bookView.buyLimitButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.bookView.buyLimitButton, BookResources.DecodeString(null, 1821901672, 27, 8));
            this.bookView.buyLimitButton.Name = BookResources.DecodeString(null, 1821901669, 14, 5);
            this.bookView.buyLimitButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bookView.buyLimitButton.Click += new System.EventHandler(this.OnBuyLimitClicked);
            // 
            // depthGrid
            // 
            resources.ApplyResources(this.bookView.depthGrid, BookResources.DecodeString(null, 1821901674, 19, 4));
            this.bookView.depthGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet;
            this.bookView.depthGrid.LicenseKey = BookResources.ControlAccessors.DecodeStringResource(null, 709095792, 2, 'ê');
            this.bookView.depthGrid.Name = BookResources.DecodeString(null, 1821901678, 13, 0);
            this.bookView.depthGrid.PrimaryGrid.AllowRowHeaderResize = false;
            this.bookView.depthGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.bookView.depthGrid.PrimaryGrid.ColumnHeader.RowHeight = 22;
            this.bookView.depthGrid.PrimaryGrid.Columns.Add(this.bookView.depthColumn1);
            this.bookView.depthGrid.PrimaryGrid.Columns.Add(this.PriceColumn);
            this.bookView.depthGrid.PrimaryGrid.Columns.Add(this.BidColumn);
            this.bookView.depthGrid.PrimaryGrid.Columns.Add(this.bookView.spacerColumn);
            this.bookView.depthGrid.PrimaryGrid.Columns.Add(this.HighlightColumn);
            this.bookView.depthGrid.PrimaryGrid.Columns.Add(this.bookView.depthColumn6);
            this.bookView.depthGrid.PrimaryGrid.Columns.Add(this.bookView.depthColumn7);
            this.bookView.depthGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.bookView.depthGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.bookView.depthGrid.PrimaryGrid.GroupByRow.WatermarkText = BookResources.ControlAccessors.DecodeStringResource(null, 709095774, 5, '\'');
            this.bookView.depthGrid.PrimaryGrid.MultiSelect = false;
            this.bookView.depthGrid.PrimaryGrid.ReadOnly = true;
            this.bookView.depthGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.bookView.depthGrid.PrimaryGrid.RowHeaderWidth = 40;
            this.bookView.depthGrid.PrimaryGrid.ShowInsertRow = false;
            this.bookView.depthGrid.PrimaryGrid.ShowRowDirtyMarker = false;
            this.bookView.depthGrid.PrimaryGrid.ShowRowGridIndex = true;
            this.bookView.depthGrid.PrimaryGrid.ShowTreeButtons = false;
            this.bookView.depthGrid.TabStop = false;
            // 
            // depthColumn1
            // 
            this.bookView.depthColumn1.AllowEdit = false;
            this.bookView.depthColumn1.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
            this.bookView.depthColumn1.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.bookView.depthColumn1.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(this.bookView.depthColumn1, BookResources.ControlAccessors.DecodeStringResource(null, 709096074, 3, '\u0097'));
            this.bookView.depthColumn1.Name = BookResources.DecodeString(null, 1821901686, 9, 2);
            this.bookView.depthColumn1.ReadOnly = true;
            this.bookView.depthColumn1.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;
            this.bookView.depthColumn1.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // PriceColumn
            // 
            this.PriceColumn.AllowEdit = false;
            this.PriceColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
            this.PriceColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.PriceColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(this.PriceColumn, BookResources.DecodeString(null, 1821901638, 30, 7));
            this.PriceColumn.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096072, 7, '\u0092');
            this.PriceColumn.ReadOnly = true;
            this.PriceColumn.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;
            this.PriceColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // BidColumn
            // 
            this.BidColumn.AllowEdit = false;
            this.BidColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
            this.BidColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.BidColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(this.BidColumn, BookResources.ControlAccessors.DecodeStringResource(null, 709096311, 8, '0'));
            this.BidColumn.Name = BookResources.DecodeString(null, 1821901643, 29, 4);
            this.BidColumn.ReadOnly = true;
            this.BidColumn.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;
            this.BidColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // spacerColumn
            // 
            this.bookView.spacerColumn.AllowEdit = false;
            this.bookView.spacerColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
            this.bookView.spacerColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(this.bookView.spacerColumn, BookResources.ControlAccessors.DecodeStringResource(null, 709096295, 2, '\u00A0'));
            this.bookView.spacerColumn.MinimumWidth = 4;
            this.bookView.spacerColumn.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096291, 8, '8');
            this.bookView.spacerColumn.ReadOnly = true;
            this.bookView.spacerColumn.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;
            this.bookView.spacerColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            this.bookView.spacerColumn.Width = 4;
            // 
            // HighlightColumn
            // 
            this.HighlightColumn.AllowEdit = false;
            this.HighlightColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
            this.HighlightColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.HighlightColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(this.HighlightColumn, BookResources.DecodeString(null, 1821901653, 6, 7));
            this.HighlightColumn.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096285, 1, '\u000E');
            this.HighlightColumn.ReadOnly = true;
            this.HighlightColumn.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;
            this.HighlightColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // depthColumn6
            // 
            this.bookView.depthColumn6.AllowEdit = false;
            this.bookView.depthColumn6.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
            this.bookView.depthColumn6.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.bookView.depthColumn6.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(this.bookView.depthColumn6, BookResources.ControlAccessors.DecodeStringResource(null, 709096269, 6, 'þ'));
            this.bookView.depthColumn6.Name = BookResources.DecodeString(null, 1821901656, 11, 0);
            this.bookView.depthColumn6.ReadOnly = true;
            this.bookView.depthColumn6.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;
            this.bookView.depthColumn6.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // depthColumn7
            // 
            this.bookView.depthColumn7.AllowEdit = false;
            this.bookView.depthColumn7.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
            this.bookView.depthColumn7.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.bookView.depthColumn7.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(this.bookView.depthColumn7, BookResources.DecodeString(null, 1821901742, 21, 6));
            this.bookView.depthColumn7.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096240, 1, '¶');
            this.bookView.depthColumn7.ReadOnly = true;
            this.bookView.depthColumn7.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;
            this.bookView.depthColumn7.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // summaryLayout
            // 
            this.bookView.summaryLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.bookView.summaryLayout, BookResources.ControlAccessors.DecodeStringResource(null, 709095822, 1, '\u0088'));
            this.bookView.summaryLayout.Controls.Add(this.titleLabel3, 2, 2);
            this.bookView.summaryLayout.Controls.Add(this.StatusLabel, 1, 2);
            this.bookView.summaryLayout.Controls.Add(this.titleLabel2, 0, 2);
            this.bookView.summaryLayout.Controls.Add(this.bookView.summaryValueLabel, 2, 0);
            this.bookView.summaryLayout.Controls.Add(this.titleLabel, 0, 0);
            this.bookView.summaryLayout.Controls.Add(this.descriptionLabel, 1, 0);
            this.bookView.summaryLayout.Controls.Add(this.ActionPanel, 0, 1);
            this.bookView.summaryLayout.Controls.Add(this.bookView.valuePanel, 1, 1);
            this.bookView.summaryLayout.Controls.Add(this.summaryPanel, 2, 1);
            this.bookView.summaryLayout.Controls.Add(this.bookView.quantityPanel, 2, 3);
            this.bookView.summaryLayout.Controls.Add(this.captionPanel, 1, 3);
            this.bookView.summaryLayout.Controls.Add(this.bookView.pnlPanel, 0, 3);
            this.bookView.summaryLayout.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095815, 8, '¾');
            // 
            // titleLabel3
            // 
            resources.ApplyResources(this.titleLabel3, BookResources.ControlAccessors.DecodeStringResource(null, 709095688, 5, '7'));
            this.titleLabel3.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095690, 7, 'Û');
            // 
            // StatusLabel
            // 
            resources.ApplyResources(this.StatusLabel, BookResources.DecodeString(null, 1821901751, 1, 1));
            this.StatusLabel.Name = BookResources.DecodeString(null, 1821901751, 19, 1);
            // 
            // titleLabel2
            // 
            resources.ApplyResources(this.titleLabel2, BookResources.DecodeString(null, 1821901749, 6, 8));
            this.titleLabel2.Name = BookResources.DecodeString(null, 1821901749, 25, 8);
            this.titleLabel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PnlLabel_MouseUp);
            // 
            // summaryValueLabel
            // 
            resources.ApplyResources(this.bookView.summaryValueLabel, BookResources.ControlAccessors.DecodeStringResource(null, 709096225, 3, '¿'));
            this.bookView.summaryValueLabel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096227, 1, 'Ô');
            this.bookView.summaryValueLabel.Click += new System.EventHandler(this.OnPositionUpdated);
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, BookResources.DecodeString(null, 1821901758, 2, 6));
            this.titleLabel.ContextMenuStrip = this.bookView.headerMenu;
            this.titleLabel.Name = BookResources.DecodeString(null, 1821901753, 26, 1);
            this.titleLabel.Click += new System.EventHandler(this.TitleLabel_Click);
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, BookResources.DecodeString(null, 1821901701, 16, 2));
            this.descriptionLabel.ContextMenuStrip = this.bookView.headerMenu;
            this.descriptionLabel.Name = BookResources.DecodeString(null, 1821901700, 11, 3);
            this.descriptionLabel.Click += new System.EventHandler(this.DescriptionLabel_Click);
            // 
            // ActionPanel
            // 
            this.ActionPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ActionPanel.ContextMenuStrip = this.bookView.headerMenu;
            this.ActionPanel.Controls.Add(this.priceLabel);
            resources.ApplyResources(this.ActionPanel, BookResources.ControlAccessors.DecodeStringResource(null, 709095536, 5, 'Ü'));
            this.ActionPanel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095536, 5, ')');
            this.ActionPanel.Click += new System.EventHandler(this.OnBidChanged);
            // 
            // priceLabel
            // 
            this.priceLabel.ContextMenuStrip = this.bookView.headerMenu;
            resources.ApplyResources(this.priceLabel, BookResources.ControlAccessors.DecodeStringResource(null, 709095927, 7, '\u0011'));
            this.priceLabel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095923, 3, 'h');
            this.priceLabel.Click += new System.EventHandler(this.OnBidChanged);
            // 
            // valuePanel
            // 
            this.bookView.valuePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bookView.valuePanel.ContextMenuStrip = this.bookView.headerMenu;
            this.bookView.valuePanel.Controls.Add(this.bookView.valueLabel);
            resources.ApplyResources(this.bookView.valuePanel, BookResources.ControlAccessors.DecodeStringResource(null, 709095531, 2, 'Â'));
            this.bookView.valuePanel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095531, 2, '\u0016');
            // 
            // valueLabel
            // 
            this.bookView.valueLabel.ContextMenuStrip = this.bookView.headerMenu;
            resources.ApplyResources(this.bookView.valueLabel, BookResources.ControlAccessors.DecodeStringResource(null, 709096037, 6, '\n'));
            this.bookView.valueLabel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096035, 0, '½');
            // 
            // summaryPanel
            // 
            this.summaryPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.summaryPanel.Controls.Add(this.bookView.summaryLabel);
            resources.ApplyResources(this.summaryPanel, BookResources.ControlAccessors.DecodeStringResource(null, 709096233, 0, '\u0089'));
            this.summaryPanel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096233, 0, '\u0084');
            this.summaryPanel.Click += new System.EventHandler(this.OnPositionUpdated);
            // 
            // summaryLabel
            // 
            resources.ApplyResources(this.bookView.summaryLabel, BookResources.ControlAccessors.DecodeStringResource(null, 709095927, 0, '>'));
            this.bookView.summaryLabel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095927, 0, 'î');
            this.bookView.summaryLabel.Click += new System.EventHandler(this.OnPositionUpdated);
            // 
            // quantityPanel
            // 
            this.bookView.quantityPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bookView.quantityPanel.Controls.Add(this.bookView.quantityLabel);
            resources.ApplyResources(this.bookView.quantityPanel, BookResources.ControlAccessors.DecodeStringResource(null, 709095934, 4, 'S'));
            this.bookView.quantityPanel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095922, 8, '\u0013');
            this.bookView.quantityPanel.Click += new System.EventHandler(this.OnQuantityEntered);
            // 
            // quantityLabel
            // 
            resources.ApplyResources(this.bookView.quantityLabel, BookResources.ControlAccessors.DecodeStringResource(null, 709096063, 3, '\u001D'));
            this.bookView.quantityLabel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096056, 4, '$');
            this.bookView.quantityLabel.Click += new System.EventHandler(this.OnQuantityEntered);
            // 
            // captionPanel
            // 
            this.captionPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.captionPanel.ContextMenuStrip = this.contextMenu;
            this.captionPanel.Controls.Add(this.CaptionLabel);
            resources.ApplyResources(this.captionPanel, BookResources.ControlAccessors.DecodeStringResource(null, 709095910, 7, '\u0081'));
            this.captionPanel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095907, 2, '[');
            // 
            // CaptionLabel
            // 
            this.CaptionLabel.ContextMenuStrip = this.contextMenu;
            resources.ApplyResources(this.CaptionLabel, BookResources.ControlAccessors.DecodeStringResource(null, 709096061, 4, 'û'));
            this.CaptionLabel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096062, 7, 'ê');
            // 
            // pnlPanel
            // 
            this.bookView.pnlPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bookView.pnlPanel.ContextMenuStrip = this.chartContextMenu;
            this.bookView.pnlPanel.Controls.Add(this.pnlLabel);
            resources.ApplyResources(this.bookView.pnlPanel, BookResources.ControlAccessors.DecodeStringResource(null, 709096053, 7, '\u008D'));
            this.bookView.pnlPanel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096054, 4, '\u0096');
            this.bookView.pnlPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PnlLabel_MouseUp);
            // 
            // pnlLabel
            // 
            this.pnlLabel.ContextMenuStrip = this.chartContextMenu;
            resources.ApplyResources(this.pnlLabel, BookResources.ControlAccessors.DecodeStringResource(null, 709096232, 4, '\u0010'));
            this.pnlLabel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096236, 0, '¯');
            this.pnlLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PnlLabel_MouseUp);
            // 
            // layoutPanel
            // 
            this.layoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.layoutPanel, BookResources.ControlAccessors.DecodeStringResource(null, 709096211, 0, '^'));
            this.layoutPanel.Controls.Add(this.quantityBox, 0, 0);
            this.layoutPanel.Controls.Add(this.bookView.layoutButton, 1, 0);
            this.layoutPanel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096213, 6, '¶');
            // 
            // quantityBox
            // 
            this.quantityBox.DisplayMember = BookResources.DecodeString(null, 1821901829, 29, 4);
            resources.ApplyResources(this.quantityBox, BookResources.DecodeString(null, 1821902644, 10, 2));
            this.quantityBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.quantityBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.quantityBox.FormattingEnabled = true;
            this.quantityBox.Name = BookResources.DecodeString(null, 1821902641, 21, 7);
            this.quantityBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.quantityBox.SelectedIndexChanged += new System.EventHandler(this.QuantityBox_SelectedIndexChanged);
            // 
            // layoutButton
            // 
            this.bookView.layoutButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.bookView.layoutButton, BookResources.DecodeString(null, 1821902628, 14, 5));
            this.bookView.layoutButton.Name = BookResources.DecodeString(null, 1821902625, 10, 0);
            this.bookView.layoutButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bookView.layoutButton.Click += new System.EventHandler(this.LayoutButton_Click);
            // 
            // mainPanel
            // 
            this.bookView.mainPanel.Controls.Add(this.gridPanel);
            resources.ApplyResources(this.bookView.mainPanel, BookResources.ControlAccessors.DecodeStringResource(null, 709095530, 8, '%'));
            this.bookView.mainPanel.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709095520, 2, '\u001A');
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(BookResources.DecodeString(null, 1821901696, 8, 2))));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, BookResources.DecodeString(null, 1821901913, 20, 6));
            this.imageList.Images.SetKeyName(1, BookResources.ControlAccessors.DecodeStringResource(null, 709095812, 2, '\u0014'));
            this.imageList.Images.SetKeyName(2, BookResources.DecodeString(null, 1821901986, 5, 6));
            // 
            // QuantityInput
            // 
            this.QuantityInput.AllowEmptyState = false;
            this.QuantityInput.AutoSetDisplayFormat = true;
            this.QuantityInput.AutoSetIncrement = false;
            this.QuantityInput.BackgroundStyle.Class = BookResources.DecodeString(null, 1821901865, 15, 6);
            this.QuantityInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.QuantityInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.bookView.orderLayout.SetColumnSpan(this.QuantityInput, 2);
            this.QuantityInput.DisplayFormat = BookResources.ControlAccessors.DecodeStringResource(null, 709095592, 6, 'n');
            resources.ApplyResources(this.QuantityInput, BookResources.ControlAccessors.DecodeStringResource(null, 709096213, 3, 's'));
            this.QuantityInput.Increment = 1D;
            this.QuantityInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.QuantityInput.MinValue = 0D;
            this.QuantityInput.Name = BookResources.ControlAccessors.DecodeStringResource(null, 709096212, 2, 'N');
            this.QuantityInput.ShowUpDown = true;
            this.QuantityInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.ValueChanged;
            // 
            // ctlBook2
            // 
            resources.ApplyResources(this, BookResources.DecodeString(null, 1821901995, 1, 8));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bookView.mainPanel);
            this.DoubleBuffered = true;
            this.Name = BookResources.DecodeString(null, 1821901727, 24, 3);
            this.Resize += new System.EventHandler(this.StartRefreshTimer);
            this.bookView.headerMenu.ResumeLayout(false);
            this.tabHostPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bookView.tabControl)).EndInit();
            this.bookView.tabControl.ResumeLayout(false);
            this.bookView.bookTabPanel.ResumeLayout(false);
            this.bookView.orderGridPanel.ResumeLayout(false);
            this.chartTabPanel.ResumeLayout(false);
            this.bookView.chartPanel.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.chartContextMenu.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.gridPanel.ResumeLayout(false);
            this.bookView.orderLayout.ResumeLayout(false);
            this.bookView.orderLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quantityInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationInput)).EndInit();
            this.buttonLayout.ResumeLayout(false);
            this.bookView.summaryLayout.ResumeLayout(false);
            this.bookView.summaryLayout.PerformLayout();
            this.ActionPanel.ResumeLayout(false);
            this.bookView.valuePanel.ResumeLayout(false);
            this.summaryPanel.ResumeLayout(false);
            this.bookView.quantityPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.bookView.pnlPanel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.bookView.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.QuantityInput)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
