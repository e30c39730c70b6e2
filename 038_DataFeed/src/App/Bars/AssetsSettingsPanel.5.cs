/*
 * Builds the panel's controls: a three-row layout holding a search strip, timeframe, count and bar
 * inputs, and an asset grid with buttons and context menus.
 */
namespace App.Bars
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.Editors;

    internal sealed partial class AssetsSettingsPanel : IChartSourceAssetsSettingsControl
    {
        /// <summary>
        /// Layout is suspended on each container before setup and resumed only at the end, so each
        /// panel is arranged once with all its children present.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources;
            this.components = new Container();
            resources = new ComponentResourceManager(typeof(AssetsSettingsPanel));
            this.layoutPanel = new beeTableLayoutPanel();
            this.gridGroupPanel = new GroupPanel();
            this.gridLayoutPanel = new beeTableLayoutPanel();
            this.superGrid = new beeSuperGrid();
            this.assetSelector.gridContextMenu = new ContextMenuStrip(this.components);
            this.addAssetMenuItem = new ToolStripMenuItem();
            this.editMenuItem = new ToolStripMenuItem();
            this.deleteAssetMenuItem = new ToolStripMenuItem();
            this.menuItem = new ToolStripMenuItem();
            this.assetSelector.menuSeparator = new ToolStripSeparator();
            this.assetSelector.optionsMenuItem = new ToolStripMenuItem();
            this.assetSelector.propertiesMenuItem = new ToolStripMenuItem();
            this.assetColumn = new GridColumn();
            this.assetSelector.typeColumn = new GridColumn();
            this.assetSelector.sourceColumn = new GridColumn();
            this.nameColumn = new GridColumn();
            this.gridColumn = new GridColumn();
            this.amountColumn = new GridColumn();
            this.actionButton = new ButtonX();
            this.assetSelector.resetButton = new ButtonX();
            this.addButton = new ButtonX();
            this.deleteButton = new ButtonX();
            this.settingsGroupPanel = new GroupPanel();
            this.buttonLayout = new beeTableLayoutPanel();
            this.timeframeLabel = new Label();
            this.assetSelector.countLabel = new Label();
            this.barsLabel = new Label();
            this.assetSelector.periodicityCombo = new ComboBoxEx();
            this.countInput = new IntegerInput();
            this.barsInput = new IntegerInput();
            this.assetSelector.searchGroupPanel = new GroupPanel();
            this.searchLayout = new beeTableLayoutPanel();
            this.statusLabel = new Label();
            this.searchTextBox = new TextBoxX();
            this.searchButton = new ButtonX();
            this.removeButton = new ButtonX();
            this.rowsMenu = new ContextMenuStrip(this.components);
            this.addMenuItem = new ToolStripMenuItem();
            this.removeMenuItem = new ToolStripMenuItem();
            this.contextMenu = new ContextMenuStrip(this.components);
            this.assetSelector.resetMenuItem = new ToolStripMenuItem();
            this.clearMenuItem = new ToolStripMenuItem();
            this.layoutPanel.SuspendLayout();
            this.gridGroupPanel.SuspendLayout();
            this.gridLayoutPanel.SuspendLayout();
            this.assetSelector.gridContextMenu.SuspendLayout();
            this.settingsGroupPanel.SuspendLayout();
            this.buttonLayout.SuspendLayout();
            ((ISupportInitialize)this.countInput).BeginInit();
            ((ISupportInitialize)this.barsInput).BeginInit();
            this.assetSelector.searchGroupPanel.SuspendLayout();
            this.searchLayout.SuspendLayout();
            this.rowsMenu.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.layoutPanel, DataFeed.ExchangeSession.DecodeString(18, 741555363, 1));
            this.layoutPanel.Controls.Add(this.gridGroupPanel, 0, 2);
            this.layoutPanel.Controls.Add(this.settingsGroupPanel, 0, 1);
            this.layoutPanel.Controls.Add(this.assetSelector.searchGroupPanel, 0, 0);
            this.layoutPanel.Name = DataFeed.ExchangeSession.DecodeString(2, 741555363, 1);

            this.gridGroupPanel.CanvasColor = Color.Empty;
            this.gridGroupPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.gridGroupPanel.Controls.Add(this.gridLayoutPanel);
            this.gridGroupPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.gridGroupPanel, DataFeed.ChartSourceAssetElement.DecodeString(1216058649, 1, null));
            this.gridGroupPanel.Name = DataFeed.ChartSourceAssetElement.DecodeString(1216058652, 4, null);
            this.gridGroupPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gridGroupPanel.Style.BackColorGradientAngle = 90;
            this.gridGroupPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gridGroupPanel.Style.BorderBottom = eStyleBorderType.Solid;
            this.gridGroupPanel.Style.BorderBottomWidth = 1;
            this.gridGroupPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gridGroupPanel.Style.BorderLeft = eStyleBorderType.Solid;
            this.gridGroupPanel.Style.BorderLeftWidth = 1;
            this.gridGroupPanel.Style.BorderRight = eStyleBorderType.Solid;
            this.gridGroupPanel.Style.BorderRightWidth = 1;
            this.gridGroupPanel.Style.BorderTop = eStyleBorderType.Solid;
            this.gridGroupPanel.Style.BorderTopWidth = 1;
            this.gridGroupPanel.Style.CornerDiameter = 4;
            this.gridGroupPanel.Style.CornerType = eCornerType.Rounded;
            this.gridGroupPanel.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gridGroupPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gridGroupPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.gridGroupPanel.StyleMouseDown.CornerType = eCornerType.Square;
            this.gridGroupPanel.StyleMouseOver.CornerType = eCornerType.Square;

            this.gridLayoutPanel.BackColor = Color.Transparent;
            resources.ApplyResources(this.gridLayoutPanel, ResolveString(412780466, 3, 4L));
            this.gridLayoutPanel.Controls.Add(this.superGrid, 0, 0);
            this.gridLayoutPanel.Controls.Add(this.actionButton, 0, 1);
            this.gridLayoutPanel.Controls.Add(this.assetSelector.resetButton, 3, 1);
            this.gridLayoutPanel.Controls.Add(this.addButton, 2, 1);
            this.gridLayoutPanel.Controls.Add(this.deleteButton, 1, 1);
            this.gridLayoutPanel.Name = ResolveString(412780464, 1, 4L);
            this.gridLayoutPanel.SetColumnSpan(this.superGrid, 4);

            this.superGrid.ContextMenuStrip = this.assetSelector.gridContextMenu;
            resources.ApplyResources(this.superGrid, DataFeed.Selections.FrmSelectSingleAssetChart.DecodeString(660367306, 2L, 2));
            ButtonPanel.SetExpandButtonType<SuperGridControl>(this.superGrid, ExpandButtonType.None, '/', 'V');
            DataFeed.OrderBracketsInfo.SetGridText<SuperGridControl, string>(this.superGrid, DataFeed.ChartSourceAssetElement.DecodeString(1216058386, 8, null), 677, 718);
            this.superGrid.Name = DataFeed.Selections.FrmSelectSingleAssetChart.DecodeString(660367309, 5L, 5);
            DataFeed.OpenInterestOptionPain.ChartDataItem.SetPanelOption<GridPanel>(this.superGrid.PrimaryGrid, false, 356, 'Ĝ');
            DataFeed.OpenInterestDistribution.SetPanelOption<GridPanel>(this.superGrid.PrimaryGrid, true, 12, 99);
            ResourceApplier.SetPanelOption<GridPanel>(this.superGrid.PrimaryGrid, true, 489, 'ǖ');
            this.superGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            DataFeed.ChartSourceAssetElement.SetHeaderHeight<GridColumnHeader>(this.superGrid.PrimaryGrid.ColumnHeader, 40, 29, 'E');
            this.superGrid.PrimaryGrid.Columns.Add(this.assetColumn);
            this.superGrid.PrimaryGrid.Columns.Add(this.assetSelector.typeColumn);
            this.superGrid.PrimaryGrid.Columns.Add(this.assetSelector.sourceColumn);
            this.superGrid.PrimaryGrid.Columns.Add(this.nameColumn);
            this.superGrid.PrimaryGrid.Columns.Add(this.gridColumn);
            this.superGrid.PrimaryGrid.Columns.Add(this.amountColumn);
            this.superGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            this.superGrid.PrimaryGrid.FilterLevel = FilterLevel.None;
            DataFeed.OrderSideStringConverter.SetElementOption<GridElement>(DataFeed.OptionChainFilters.GetTextRow<GridPanel>(this.superGrid.PrimaryGrid, '\u009A', '²'), false, 13, 'p');
            DataFeed.Resources.Forms.frmSelectChart.SetRowHeight<GridTextRow>(DataFeed.OptionChainFilters.GetTextRow<GridPanel>(this.superGrid.PrimaryGrid, 'Ħ', 'Ď'), 40, 921, 904);
            DataFeed.OrderSideStringConverter.SetElementState<GridElement>(DataFeed.OptionChainFilters.GetTextRow<GridPanel>(this.superGrid.PrimaryGrid, 'Ξ', 'ζ'), false, 'ư', 500);
            DataFeed.Resources.ctlOrderManager.SetRowText<GridGroupByRow, string>(this.superGrid.PrimaryGrid.GroupByRow, DataFeed.ExchangeSession.DecodeString(22, 741555639, 7), 590, 567);
            DataFeed.FrmSymbolsCreation.SetPanelOption<GridPanel>(this.superGrid.PrimaryGrid, false, 30, 38);
            DataFeed.ChartTrailingStop.SetContainerOption<GridContainer>(this.superGrid.PrimaryGrid, true, 104, 101);
            DataFeed.QuantityAmountSelection.SetPanelValue<GridPanel>(this.superGrid.PrimaryGrid, 1, 697, 684);
            DataFeed.ChartMarketOrderParameters.SetPanelValue<GridPanel>(this.superGrid.PrimaryGrid, 40, 812, '͖');
            DataFeed.FrmSelectDatafeedMultiple.SetContainerOption<GridContainer>(this.superGrid.PrimaryGrid, false, 652, 'ʢ');
            DataFeed.ChartSources.FrmChartOrderQuantity.SetPanelOption<GridPanel>(this.superGrid.PrimaryGrid, false, 'ͦ', 'ͧ');
            DataFeed.Resources.BaseOrderManager.SetPanelOption<GridPanel>(this.superGrid.PrimaryGrid, true, '£', '·');
            SetShowTreeButton<GridContainer>(this.superGrid.PrimaryGrid, false, 925, 'Ο');

            this.assetSelector.gridContextMenu.Items.AddRange(new ToolStripItem[] {
                this.addAssetMenuItem,
                this.editMenuItem,
                this.deleteAssetMenuItem,
                this.menuItem,
                this.assetSelector.menuSeparator,
                this.assetSelector.optionsMenuItem,
                this.assetSelector.propertiesMenuItem });
            this.assetSelector.gridContextMenu.Name = DataFeed.IChartSourceSerializationSupport.DecodeString(0, 862356188, null, null);
            resources.ApplyResources(this.assetSelector.gridContextMenu, DataFeed.IChartSourceSerializationSupport.DecodeString(4, 862356184, null, null));

            this.addAssetMenuItem.Name = DataFeed.OrderBracketsInfo.DecodeString(null, 424838244, 2);
            resources.ApplyResources(this.addAssetMenuItem, DataFeed.ChartSourceAssetElement.DecodeString(1216058638, 1, null));
            this.editMenuItem.Name = DataFeed.IChartSourceSerializationSupport.DecodeString(6, 862356974, null, null);
            resources.ApplyResources(this.editMenuItem, DataFeed.FrmSelectDatafeedMultiple.DecodeString(28, typeof(DataFeed.OrderStatus), 1411205427, 0));
            this.deleteAssetMenuItem.Name = DataFeed.ExchangeSession.DecodeString(18, 741554393, 7);
            resources.ApplyResources(this.deleteAssetMenuItem, DataFeed.IChartSourceSerializationSupport.DecodeString(8, 862355833, null, null));
            this.menuItem.Name = DataFeed.QuantityAmountSelection.DecodeString(null, 9, 286964956, 1);
            resources.ApplyResources(this.menuItem, DataFeed.OrderBracketsInfo.DecodeString(null, 424838368, 6));
            this.assetSelector.menuSeparator.Name = DataFeed.ExchangeSession.DecodeString(2, 741554372, 4);
            resources.ApplyResources(this.assetSelector.menuSeparator, DataFeed.ChartSourceAssetElement.DecodeString(1216057409, 4, null));
            this.assetSelector.optionsMenuItem.Name = DataFeed.FrmSelectDatafeedMultiple.DecodeString(2, typeof(ComboOrderDialog.ChildFormHolder), 1411206687, 2);
            resources.ApplyResources(this.assetSelector.optionsMenuItem, DataFeed.IChartSourceSerializationSupport.DecodeString(3, 862356002, null, null));
            this.assetSelector.propertiesMenuItem.Name = DataFeed.IChartSourceSerializationSupport.DecodeString(2, 862356882, null, null);
            resources.ApplyResources(this.assetSelector.propertiesMenuItem, DataFeed.FrmSelectDatafeedMultiple.DecodeString(14, typeof(DataFeed.ChartSources.CompositeAsset.Helper), 1411205437, 3));

            DataFeed.Resources.ctlOrderManager.SetColumnOption<GridColumn>(this.assetColumn, false, 'ʣ', 666);
            this.assetColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            ButtonPanel.SetHeaderMarkup<GridColumn>(this.assetColumn, true, '˵', 'ʸ');
            resources.ApplyResources(this.assetColumn, DataFeed.Resources.ctlOrderManager.DecodeString(9L, null, 634768155, 6));
            this.assetColumn.Name = OrderBookForm.DecodeText(1059251714, 11, 0L, 5);
            DataFeed.Resources.ctlOrderManager.SetColumnOption<GridColumn>(this.assetColumn, true, 'ð', 202);

            DataFeed.Resources.ctlOrderManager.SetColumnOption<GridColumn>(this.assetSelector.typeColumn, false, 'ù', 192);
            this.assetSelector.typeColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            ButtonPanel.SetHeaderMarkup<GridColumn>(this.assetSelector.typeColumn, true, 'ǧ', 'ƪ');
            resources.ApplyResources(this.assetSelector.typeColumn, OrderBookForm.DecodeText(1059252098, 12, 4L, 2));
            this.assetSelector.typeColumn.Name = DataFeed.FrmSelectDatafeedMultiple.DecodeString(3, typeof(DataFeed.MultiLegTick), 1411206701, 2);
            DataFeed.Resources.ctlOrderManager.SetColumnOption<GridColumn>(this.assetSelector.typeColumn, true, 'Ȓ', 552);

            DataFeed.Resources.ctlOrderManager.SetColumnOption<GridColumn>(this.assetSelector.sourceColumn, false, '\u0001', 56);
            this.assetSelector.sourceColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            ButtonPanel.SetHeaderMarkup<GridColumn>(this.assetSelector.sourceColumn, true, 'Ň', 'Ċ');
            resources.ApplyResources(this.assetSelector.sourceColumn, DataFeed.FrmSelectDatafeedMultiple.DecodeString(9, typeof(DataFeed.FrmOrderConfirmation.Helper), 1411205782, 8));
            this.assetSelector.sourceColumn.Name = DataFeed.IChartSourceSerializationSupport.DecodeString(5, 862356871, null, null);
            DataFeed.Resources.ctlOrderManager.SetColumnOption<GridColumn>(this.assetSelector.sourceColumn, true, '̞', 804);

            DataFeed.Resources.ctlOrderManager.SetColumnOption<GridColumn>(this.nameColumn, false, 'z', 67);
            this.nameColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            ButtonPanel.SetHeaderMarkup<GridColumn>(this.nameColumn, true, 'ǆ', 'Ƌ');
            resources.ApplyResources(this.nameColumn, DataFeed.ChartSourceAssetElement.DecodeString(1216058646, 2, null));
            this.nameColumn.Name = DataFeed.QuantityAmountSelection.DecodeString(null, 5, 286964972, 5);
            DataFeed.Resources.ctlOrderManager.SetColumnOption<GridColumn>(this.nameColumn, true, '͂', 888);

            this.gridColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            this.gridColumn.EditorType = typeof(GridComboBoxExEditControl);
            ButtonPanel.SetHeaderMarkup<GridColumn>(this.gridColumn, true, 'ĕ', 'Ř');
            resources.ApplyResources(this.gridColumn, DataFeed.Selections.FrmSelectSingleAssetChart.DecodeString(660367300, 7L, 8));
            this.gridColumn.Name = DataFeed.ChartSourceAssetElement.DecodeString(1216058316, 1, null);

            this.amountColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            this.amountColumn.EditorType = typeof(beeGridDoubleInputEditControl);
            ButtonPanel.SetHeaderMarkup<GridColumn>(this.amountColumn, true, '̹', 'ʹ');
            resources.ApplyResources(this.amountColumn, DataFeed.OrderBracketsInfo.DecodeString(null, 424839135, 5));
            this.amountColumn.Name = DataFeed.Resources.ctlOrderManager.DecodeString(10L, null, 634769067, 5);

            this.actionButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.actionButton, DataFeed.QuantityAmountSelection.DecodeString(null, 8, 286964088, 0));
            this.actionButton.Name = DataFeed.QuantityAmountSelection.DecodeString(null, 3, 286964090, 2);
            this.actionButton.Style = eDotNetBarStyle.StyleManagerControlled;

            this.assetSelector.resetButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.assetSelector.resetButton, ResolveString(412780323, 3, 5L));
            this.assetSelector.resetButton.Name = ResolveString(412780327, 7, 1L);
            this.assetSelector.resetButton.Style = eDotNetBarStyle.StyleManagerControlled;

            this.addButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.addButton, DataFeed.ExchangeSession.DecodeString(6, 741555266, 7));
            this.addButton.Name = DataFeed.ExchangeSession.DecodeString(12, 741555277, 8);
            this.addButton.Style = eDotNetBarStyle.StyleManagerControlled;

            this.deleteButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.deleteButton, DataFeed.ExchangeSession.DecodeString(2, 741555739, 2));
            this.deleteButton.Name = DataFeed.ExchangeSession.DecodeString(11, 741555742, 7);
            this.deleteButton.Style = eDotNetBarStyle.StyleManagerControlled;

            this.settingsGroupPanel.CanvasColor = Color.Empty;
            this.settingsGroupPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.settingsGroupPanel.Controls.Add(this.buttonLayout);
            this.settingsGroupPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.settingsGroupPanel, DataFeed.QuantityAmountSelection.DecodeString(null, 14, 286964071, 5));
            this.settingsGroupPanel.Name = DataFeed.QuantityAmountSelection.DecodeString(null, 9, 286964064, 2);
            this.settingsGroupPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.settingsGroupPanel.Style.BackColorGradientAngle = 90;
            this.settingsGroupPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.settingsGroupPanel.Style.BorderBottom = eStyleBorderType.Solid;
            this.settingsGroupPanel.Style.BorderBottomWidth = 1;
            this.settingsGroupPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.settingsGroupPanel.Style.BorderLeft = eStyleBorderType.Solid;
            this.settingsGroupPanel.Style.BorderLeftWidth = 1;
            this.settingsGroupPanel.Style.BorderRight = eStyleBorderType.Solid;
            this.settingsGroupPanel.Style.BorderRightWidth = 1;
            this.settingsGroupPanel.Style.BorderTop = eStyleBorderType.Solid;
            this.settingsGroupPanel.Style.BorderTopWidth = 1;
            this.settingsGroupPanel.Style.CornerDiameter = 4;
            this.settingsGroupPanel.Style.CornerType = eCornerType.Rounded;
            this.settingsGroupPanel.Style.TextAlignment = eStyleTextAlignment.Center;
            this.settingsGroupPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.settingsGroupPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.settingsGroupPanel.StyleMouseDown.CornerType = eCornerType.Square;
            this.settingsGroupPanel.StyleMouseOver.CornerType = eCornerType.Square;

            this.buttonLayout.BackColor = Color.Transparent;
            resources.ApplyResources(this.buttonLayout, DataFeed.Resources.ctlOrderManager.DecodeString(1L, null, 634768278, 1));
            this.buttonLayout.Controls.Add(this.timeframeLabel, 0, 0);
            this.buttonLayout.Controls.Add(this.assetSelector.countLabel, 0, 1);
            this.buttonLayout.Controls.Add(this.barsLabel, 0, 2);
            this.buttonLayout.Controls.Add(this.assetSelector.periodicityCombo, 1, 0);
            this.buttonLayout.Controls.Add(this.countInput, 1, 1);
            this.buttonLayout.Controls.Add(this.barsInput, 1, 2);
            this.buttonLayout.Name = DataFeed.Resources.ctlOrderManager.DecodeString(12L, null, 634768278, 1);

            resources.ApplyResources(this.timeframeLabel, DataFeed.IChartSourceSerializationSupport.DecodeString(4, 862355886, null, null));
            this.timeframeLabel.Name = DataFeed.IChartSourceSerializationSupport.DecodeString(1, 862355883, null, null);
            resources.ApplyResources(this.assetSelector.countLabel, OrderBookForm.DecodeText(1059251748, 28, 7L, 6));
            this.assetSelector.countLabel.Name = OrderBookForm.DecodeText(1059251746, 25, 2L, 0);
            resources.ApplyResources(this.barsLabel, DataFeed.Selections.FrmSelectSingleAssetChart.DecodeString(660367198, 15L, 0));
            this.barsLabel.Name = DataFeed.Selections.FrmSelectSingleAssetChart.DecodeString(660367196, 7L, 2);

            this.assetSelector.periodicityCombo.DisplayMember = DataFeed.IChartSourceSerializationSupport.DecodeString(8, 862355521, null, null);
            resources.ApplyResources(this.assetSelector.periodicityCombo, DataFeed.ExchangeSession.DecodeString(28, 741555279, 1));
            this.assetSelector.periodicityCombo.DrawMode = DrawMode.OwnerDrawFixed;
            this.assetSelector.periodicityCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.assetSelector.periodicityCombo.FormattingEnabled = true;
            this.assetSelector.periodicityCombo.Name = DataFeed.ExchangeSession.DecodeString(10, 741555270, 8);
            this.assetSelector.periodicityCombo.Style = eDotNetBarStyle.StyleManagerControlled;

            this.countInput.AllowEmptyState = false;
            this.countInput.BackgroundStyle.Class = DataFeed.FrmSelectDatafeedMultiple.DecodeString(5, typeof(DataFeed.CtlBaseBook.CellInfo), 1411205878, 2);
            this.countInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.countInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(this.countInput, ResolveString(412780328, 5, 2L));
            this.countInput.MinValue = 1;
            this.countInput.Name = ResolveString(412780333, 0, 9L);
            this.countInput.ShowUpDown = true;
            this.countInput.Value = 1;
            this.countInput.ValueChangedTrigger = (eTriggerType)2;

            this.barsInput.AllowEmptyState = false;
            this.barsInput.BackgroundStyle.Class = DataFeed.FrmSelectDatafeedMultiple.DecodeString(17, typeof(PriceEditorControl.TickSourceAdapter), 1411205872, 4);
            this.barsInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.barsInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(this.barsInput, DataFeed.QuantityAmountSelection.DecodeString(null, 3, 286964687, 1));
            this.barsInput.MinValue = 1;
            this.barsInput.Name = DataFeed.QuantityAmountSelection.DecodeString(null, 7, 286964678, 8);
            this.barsInput.ShowUpDown = true;
            this.barsInput.Value = 250;

            this.assetSelector.searchGroupPanel.CanvasColor = Color.Empty;
            this.assetSelector.searchGroupPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.assetSelector.searchGroupPanel.Controls.Add(this.searchLayout);
            this.assetSelector.searchGroupPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.assetSelector.searchGroupPanel, DataFeed.Resources.ctlOrderManager.DecodeString(5L, null, 634768006, 8));
            this.assetSelector.searchGroupPanel.Name = DataFeed.Resources.ctlOrderManager.DecodeString(11L, null, 634768010, 4);
            this.assetSelector.searchGroupPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.assetSelector.searchGroupPanel.Style.BackColorGradientAngle = 90;
            this.assetSelector.searchGroupPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.assetSelector.searchGroupPanel.Style.BorderBottom = eStyleBorderType.Solid;
            this.assetSelector.searchGroupPanel.Style.BorderBottomWidth = 1;
            this.assetSelector.searchGroupPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.assetSelector.searchGroupPanel.Style.BorderLeft = eStyleBorderType.Solid;
            this.assetSelector.searchGroupPanel.Style.BorderLeftWidth = 1;
            this.assetSelector.searchGroupPanel.Style.BorderRight = eStyleBorderType.Solid;
            this.assetSelector.searchGroupPanel.Style.BorderRightWidth = 1;
            this.assetSelector.searchGroupPanel.Style.BorderTop = eStyleBorderType.Solid;
            this.assetSelector.searchGroupPanel.Style.BorderTopWidth = 1;
            this.assetSelector.searchGroupPanel.Style.CornerDiameter = 4;
            this.assetSelector.searchGroupPanel.Style.CornerType = eCornerType.Rounded;
            this.assetSelector.searchGroupPanel.Style.TextAlignment = eStyleTextAlignment.Center;
            this.assetSelector.searchGroupPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.assetSelector.searchGroupPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.assetSelector.searchGroupPanel.StyleMouseDown.CornerType = eCornerType.Square;
            this.assetSelector.searchGroupPanel.StyleMouseOver.CornerType = eCornerType.Square;

            this.searchLayout.BackColor = Color.Transparent;
            resources.ApplyResources(this.searchLayout, ResolveString(412780268, 1, 10L));
            this.searchLayout.Controls.Add(this.statusLabel, 0, 1);
            this.searchLayout.Controls.Add(this.searchTextBox, 1, 1);
            this.searchLayout.Controls.Add(this.searchButton, 2, 1);
            this.searchLayout.Controls.Add(this.removeButton, 3, 1);
            this.searchLayout.Name = ResolveString(412780261, 8, 9L);

            resources.ApplyResources(this.statusLabel, DataFeed.ChartSourceAssetElement.DecodeString(1216058551, 7, null));
            this.statusLabel.Name = DataFeed.ChartSourceAssetElement.DecodeString(1216058547, 3, null);

            this.searchTextBox.Border.Class = DataFeed.FrmSelectDatafeedMultiple.DecodeString(12, typeof(DataFeed.OptionChain.Helper), 1411205781, 6);
            this.searchTextBox.Border.CornerType = eCornerType.Square;
            resources.ApplyResources(this.searchTextBox, DataFeed.ExchangeSession.DecodeString(10, 741555493, 6));
            this.searchTextBox.Name = DataFeed.ExchangeSession.DecodeString(12, 741555488, 3);
            this.searchTextBox.PreventEnterBeep = true;

            this.searchButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.searchButton, OrderBookForm.DecodeText(1059251813, 13, 4L, 0));
            this.searchButton.Name = OrderBookForm.DecodeText(1059251821, 29, 0L, 8);
            this.searchButton.Style = eDotNetBarStyle.StyleManagerControlled;

            this.removeButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.removeButton, DataFeed.QuantityAmountSelection.DecodeString(null, 5, 286964072, 1));
            this.removeButton.Name = DataFeed.QuantityAmountSelection.DecodeString(null, 2, 286964072, 1);
            this.removeButton.Style = eDotNetBarStyle.StyleManagerControlled;

            this.rowsMenu.Items.AddRange(new ToolStripItem[] {
                this.addMenuItem,
                this.removeMenuItem });
            this.rowsMenu.Name = OrderBookForm.DecodeText(1059252102, 29, 1L, 3);
            resources.ApplyResources(this.rowsMenu, OrderBookForm.DecodeText(1059252096, 30, 0L, 5));

            this.addMenuItem.Name = DataFeed.QuantityAmountSelection.DecodeString(null, 5, 286964980, 4);
            resources.ApplyResources(this.addMenuItem, ResolveString(412780461, 1, 7L));
            this.addMenuItem.Click += new EventHandler(this.HandleGridRowsRefresh);

            this.removeMenuItem.Name = OrderBookForm.DecodeText(1059253769, 23, 4L, 4);
            resources.ApplyResources(this.removeMenuItem, ResolveString(412780458, 3, 10L));
            this.removeMenuItem.Click += new EventHandler(this.HandleGridCellsUpdate);

            this.contextMenu.Items.AddRange(new ToolStripItem[] {
                this.assetSelector.resetMenuItem,
                this.clearMenuItem });
            this.contextMenu.Name = OrderBookForm.DecodeText(1059252124, 21, 13L, 3);
            resources.ApplyResources(this.contextMenu, OrderBookForm.DecodeText(1059252121, 22, 12L, 6));

            this.assetSelector.resetMenuItem.Name = DataFeed.Selections.FrmSelectSingleAssetChart.DecodeString(660365769, 2L, 1);
            resources.ApplyResources(this.assetSelector.resetMenuItem, DataFeed.ExchangeSession.DecodeString(4, 741555371, 4));
            this.assetSelector.resetMenuItem.Click += new EventHandler(this.HandleResetAmount);

            this.clearMenuItem.Name = DataFeed.QuantityAmountSelection.DecodeString(null, 11, 286964868, 7);
            resources.ApplyResources(this.clearMenuItem, DataFeed.QuantityAmountSelection.DecodeString(null, 0, 286964103, 5));
            this.clearMenuItem.Click += new EventHandler(this.RefreshSelectedAssets);

            resources.ApplyResources(this, DataFeed.QuantityAmountSelection.DecodeString(null, 4, 286963734, 2));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutPanel);
            this.DoubleBuffered = true;
            this.Name = DataFeed.Resources.ctlOrderManager.DecodeString(15L, null, 634768820, 3);
            this.layoutPanel.ResumeLayout(false);
            this.gridGroupPanel.ResumeLayout(false);
            this.gridLayoutPanel.ResumeLayout(false);
            this.assetSelector.gridContextMenu.ResumeLayout(false);
            this.settingsGroupPanel.ResumeLayout(false);
            this.buttonLayout.ResumeLayout(false);
            this.buttonLayout.PerformLayout();
            ((ISupportInitialize)this.countInput).EndInit();
            ((ISupportInitialize)this.barsInput).EndInit();
            this.assetSelector.searchGroupPanel.ResumeLayout(false);
            this.searchLayout.ResumeLayout(false);
            this.searchLayout.PerformLayout();
            this.rowsMenu.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
