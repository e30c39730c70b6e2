namespace PortfolioCharts
{
    internal sealed partial class AlertsPartControl : IxroLio.UI.AbstractPartControl
    {
        private void InitializeComponent()
        {
            this.menuBundle.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertsPartControl));
            this.superGrid = new beeUI.beeSuperGrid();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.menuBundle.components);
            this.menuBundle.processItemsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBundle.saveAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBundle.firstSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.menuBundle.editSelectedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBundle.secondSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ExpandMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SeparatorTwo = new System.Windows.Forms.ToolStripSeparator();
            this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editStrategyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBundle.underlyingChartsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBundle.exportStrategiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ColumnsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SeparatorOne = new System.Windows.Forms.ToolStripSeparator();
            this.menuBundle.strategyViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RefreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBundle.colorDialog = new System.Windows.Forms.ColorDialog();
            this.menuBundle.alertsContextMenu = new System.Windows.Forms.ContextMenuStrip(this.menuBundle.components);
            this.menuBundle.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExpandAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CollapseAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBundle.alertsSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.CopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBundle.editSubMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBundle.detailsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBundle.refreshSubMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBundle.saveSubMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBundle.deleteSubMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alertItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBundle.exportSubMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chartItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.clearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adminItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparatorTwo = new System.Windows.Forms.ToolStripSeparator();
            this.menuBundle.moveDownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alertsPanel = new DevComponents.DotNetBar.PanelEx();
            this.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            this.menuBundle.footerLayout = new beeUI.beeTableLayoutPanel();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.menuBundle.orangePanel = new System.Windows.Forms.Panel();
            this.menuBundle.limePanel = new System.Windows.Forms.Panel();
            this.menuBundle.refreshPictureBox = new System.Windows.Forms.PictureBox();
            this.titleLabel = new System.Windows.Forms.Label();
            this.statusLabel2 = new System.Windows.Forms.Label();
            this.menuBundle.legendLabel = new System.Windows.Forms.Label();
            this.menuBundle.legendPanel = new System.Windows.Forms.Panel();
            this.statusLabel = new System.Windows.Forms.Label();
            this.menuBundle.gridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.menuBundle.components);
            this.menuBundle.gridFirstMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fifthSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.menuBundle.gridSecondMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBundle.gridThirdMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenu.SuspendLayout();
            this.menuBundle.alertsContextMenu.SuspendLayout();
            this.alertsPanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.menuBundle.footerLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.menuBundle.refreshPictureBox)).BeginInit();
            this.menuBundle.gridContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // superGrid
            // 
            this.superGrid.BackColor = PortfolioCorrelationPanel.MakeColor(906, 905);
            resources.ApplyResources(this.superGrid, ColorReader.DecodeText(typeof(PieChartSettingsPanel), 1, 0, 1164518847));
            this.superGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet;
            this.superGrid.ForeColor = CashFlowSettingsPanel.MakeColor(397, 'ǻ');
            this.superGrid.LicenseKey = PortfolioView2.DecodeString(8, 15, 8, 499294163);
            this.superGrid.Name = ColorReader.DecodeText(typeof(PortfolioSettingsPanel4), 12, 4, 1164518843);
            this.superGrid.PrimaryGrid.AllowEdit = false;
            HedgeSummaryPanel.ApplyGridPanelOptions<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.superGrid.PrimaryGrid, true, 'ũ', 'Ģ');
            IxroLio.Portfolio.Properties.Resources.ApplyPanelSetting<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.superGrid.PrimaryGrid, true, 655, 749);
            this.superGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.superGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.superGrid.PrimaryGrid.DefaultRowHeight = 24;
            this.superGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
            this.superGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.superGrid.PrimaryGrid.GroupByRow.WatermarkText = PortfolioView2.DecodeString(4, 13, 5, 499294195);
            PortfolioTabView.ConfigureGridPanel<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.superGrid.PrimaryGrid, false, '~', 't');
            SeriesAccessor.ApplyContainerSetting<DevComponents.DotNetBar.SuperGrid.GridContainer>(this.superGrid.PrimaryGrid, true, 450, 'Ʋ');
            IxroLio.Portfolio.Simulation.Views.ctlSimulationSummary.ApplyPanelValue<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.superGrid.PrimaryGrid, 1, 221, 'Ò');
            PayoffSettingsPanel.ApplyPanelMetric<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.superGrid.PrimaryGrid, 40, 226, 204);
            this.superGrid.PrimaryGrid.ShowCheckBox = false;
            PortfolioSettingsPanel.SetGridPanelOptions<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.superGrid.PrimaryGrid, false, 790, 794);
            IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.ApplyPanelFlag<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.superGrid.PrimaryGrid, true, 43, '|');
            this.superGrid.PrimaryGrid.ShowTreeButton = false;
            PayoffSettingsPanel.ApplyPanelSpacing<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.superGrid.PrimaryGrid, 24, 974, 974);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuBundle.processItemsMenuItem,
                this.menuBundle.saveAllMenuItem,
                this.menuBundle.firstSeparator,
                this.menuBundle.editSelectedMenuItem,
                this.menuBundle.secondSeparator,
                this.ExpandMenuItem,
                this.FilterMenuItem,
                this.SeparatorTwo,
                this.exportMenuItem,
                this.editStrategyItem,
                this.menuBundle.underlyingChartsMenuItem,
                this.menuBundle.exportStrategiesMenuItem,
                this.ColumnsMenuItem,
                this.SeparatorOne,
                this.menuBundle.strategyViewMenuItem,
                this.editMenuItem,
                this.RefreshMenuItem});
            this.contextMenu.Name = PortfolioChartControl2.DecodeString(1773932470, 6, 'ß', null);
            resources.ApplyResources(this.contextMenu, BloombergRateRow.DecodeString(1526011897, null, 0, typeof(OptionSeriesSnapshot)));
            // 
            // processItemsMenuItem
            // 
            this.menuBundle.processItemsMenuItem.Name = BloombergRateRow.DecodeString(1526011694, null, 8, typeof(IxroLio.Portfolio.Import.GallalorImport.RowState));
            resources.ApplyResources(this.menuBundle.processItemsMenuItem, HistogramSettingsControl.DecryptString(14, 4, 388006968));
            this.menuBundle.processItemsMenuItem.Click += new System.EventHandler(this.ProcessStrategyItems);
            // 
            // saveAllMenuItem
            // 
            this.menuBundle.saveAllMenuItem.Name = PortfolioView2.DecodeString(0, 5, 15, 499293351);
            resources.ApplyResources(this.menuBundle.saveAllMenuItem, HistogramSettingsControl.DecryptString(2, 2, 388006958));
            this.menuBundle.saveAllMenuItem.Click += new System.EventHandler(this.SaveAllStrategies);
            // 
            // firstSeparator
            // 
            this.menuBundle.firstSeparator.Name = IxroLio.Portfolio.Resources.Controls.ctlPortfolio.DecodeString(1494299845, null, '>', 8);
            resources.ApplyResources(this.menuBundle.firstSeparator, PortfolioChartControl2.DecodeString(1773932021, 0, '\u0007', null));
            // 
            // editSelectedMenuItem
            // 
            this.menuBundle.editSelectedMenuItem.Name = PortfolioChartControl2.DecodeString(1773932457, 3, 'Ø', null);
            resources.ApplyResources(this.menuBundle.editSelectedMenuItem, PortfolioView2.DecodeString(6, 7, 2, 499293851));
            this.menuBundle.editSelectedMenuItem.Click += new System.EventHandler(this.EditSelectedStrategy);
            // 
            // secondSeparator
            // 
            this.menuBundle.secondSeparator.Name = ColorReader.DecodeString(512695294, 14L, 4, 8);
            resources.ApplyResources(this.menuBundle.secondSeparator, ColorReader.DecodeText(typeof(PortfolioTabView), 11, 2, 1164518518));
            // 
            // ExpandMenuItem
            // 
            this.ExpandMenuItem.Name = PortfolioView2.DecodeString(0, 14, 3, 499293388);
            resources.ApplyResources(this.ExpandMenuItem, PortfolioView2.DecodeString(2, 4, 6, 499293825));
            this.ExpandMenuItem.Click += new System.EventHandler(this.ReportNonFinalizedTrades);
            // 
            // FilterMenuItem
            // 
            this.FilterMenuItem.Name = BloombergRateRow.DecodeString(1526011702, null, 2, typeof(IxroLio.Portfolio.Import.CsvImport.ParseState));
            resources.ApplyResources(this.FilterMenuItem, BloombergRateRow.DecodeString(1526011249, null, 5, typeof(PortfolioHistoryForm)));
            this.FilterMenuItem.Click += new System.EventHandler(this.NotifySelectionChanged);
            // 
            // SeparatorTwo
            // 
            this.SeparatorTwo.Name = ColorReader.DecodeString(512695273, 3L, 9, 0);
            resources.ApplyResources(this.SeparatorTwo, IxroLio.Portfolio.Resources.Controls.ctlPortfolio.DecodeString(1494299969, null, '\u0086', 0));
            // 
            // exportMenuItem
            // 
            this.exportMenuItem.Name = ImportHelper.DecodeText(typeof(AlertsPartControl.AlertGridPanel.AlertItemContext), 12, 6, 1164519013);
            resources.ApplyResources(this.exportMenuItem, SecurityBuilder.BuildLookupText(998338453, 6, 0));
            this.exportMenuItem.Click += new System.EventHandler(this.UpdateRedrawFlag);
            // 
            // editStrategyItem
            // 
            this.editStrategyItem.Name = SecurityBuilder.BuildLookupText(998337812, 2, 5);
            resources.ApplyResources(this.editStrategyItem, PortfolioView2.DecodeString(3, 5, 10, 499294195));
            this.editStrategyItem.Click += new System.EventHandler(this.RefreshRedrawFlag);
            // 
            // underlyingChartsMenuItem
            // 
            this.menuBundle.underlyingChartsMenuItem.Name = ColorReader.DecodeString(512695261, 14L, 18, 1);
            resources.ApplyResources(this.menuBundle.underlyingChartsMenuItem, SecurityBuilder.BuildLookupText(998338384, 8, 2));
            this.menuBundle.underlyingChartsMenuItem.Click += new System.EventHandler(this.OpenUnderlyingCharts);
            // 
            // exportStrategiesMenuItem
            // 
            this.menuBundle.exportStrategiesMenuItem.Name = BloombergRateRow.DecodeString(1526011649, null, 1, typeof(AlertsPartControl.BarStatistics));
            resources.ApplyResources(this.menuBundle.exportStrategiesMenuItem, ColorReader.DecodeString(512694671, 11L, 28, 6));
            this.menuBundle.exportStrategiesMenuItem.Click += new System.EventHandler(this.ExportStrategiesClick);
            // 
            // ColumnsMenuItem
            // 
            this.ColumnsMenuItem.Name = ImportHelper.DecodeText(typeof(AttributeReader.MarkerType), 10, 1, 1164518924);
            resources.ApplyResources(this.ColumnsMenuItem, ResourceLookup.GetString('Ë', 0, typeof(PortfolioExposureChart.PercentageHolder), 1188599222));
            this.ColumnsMenuItem.Click += new System.EventHandler(this.ExportReport);
            // 
            // SeparatorOne
            // 
            this.SeparatorOne.Name = SecurityBuilder.BuildLookupText(998337851, 0, 7);
            resources.ApplyResources(this.SeparatorOne, ResourceLookup.GetString('j', 6, typeof(AlertsPartControl.BarStatistics), 1188599063));
            // 
            // strategyViewMenuItem
            // 
            this.menuBundle.strategyViewMenuItem.Name = PortfolioChartControl2.DecodeString(1773932437, 3, 'X', null);
            resources.ApplyResources(this.menuBundle.strategyViewMenuItem, ColorReader.DecodeString(512694679, 2L, 13, 5));
            this.menuBundle.strategyViewMenuItem.Click += new System.EventHandler(this.RefreshStrategyView);
            // 
            // editMenuItem
            // 
            this.editMenuItem.Name = ImportHelper.DecodeText(typeof(AlertsPartControl.CellEditHandler), 6L, 3, 785070212);
            resources.ApplyResources(this.editMenuItem, ResourceLookup.GetString('°', 3, typeof(HistogramSettingsControl), 1188599242));
            this.editMenuItem.Click += new System.EventHandler(this.LoadStrategies);
            // 
            // RefreshMenuItem
            // 
            this.RefreshMenuItem.Name = HistogramSettingsControl.DecryptString(10, 7, 388007675);
            resources.ApplyResources(this.RefreshMenuItem, HistogramSettingsControl.DecryptString(7, 0, 388007299));
            this.RefreshMenuItem.Click += new System.EventHandler(this.ValidateSelection);
            // 
            // colorDialog
            // 
            this.menuBundle.colorDialog.AnyColor = true;
            this.menuBundle.colorDialog.FullOpen = true;
            // 
            // alertsContextMenu
            // 
            this.menuBundle.alertsContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuBundle.saveMenuItem,
                this.ExpandAllMenuItem,
                this.CollapseAllMenuItem,
                this.addMenuItem,
                this.menuBundle.alertsSeparator,
                this.CopyMenuItem});
            this.menuBundle.alertsContextMenu.Name = PortfolioChartControl2.DecodeString(1773932470, 6, 'I', null);
            resources.ApplyResources(this.menuBundle.alertsContextMenu, SecurityBuilder.BuildLookupText(998337930, 4, 3));
            // 
            // saveMenuItem
            // 
            this.menuBundle.saveMenuItem.Name = BloombergRateRow.DecodeString(1526011675, null, 3, typeof(PortfolioView2));
            resources.ApplyResources(this.menuBundle.saveMenuItem, ResourceLookup.GetString(';', 5, typeof(BloombergUnderlyingFactory), 1188599690));
            this.menuBundle.saveMenuItem.Click += new System.EventHandler(this.OnSaveClick);
            // 
            // ExpandAllMenuItem
            // 
            this.ExpandAllMenuItem.Name = ColorReader.DecodeText(typeof(PortfolioChartControl3), 11, 5, 1164518961);
            resources.ApplyResources(this.ExpandAllMenuItem, HistogramSettingsControl.DecryptString(6, 8, 388007053));
            this.ExpandAllMenuItem.Click += new System.EventHandler(this.OnCopyClick);
            // 
            // CollapseAllMenuItem
            // 
            this.CollapseAllMenuItem.Name = SecurityBuilder.BuildLookupText(998337740, 2, 13);
            resources.ApplyResources(this.CollapseAllMenuItem, BloombergRateRow.DecodeString(1526011898, null, 6, typeof(AnalysisChartControl)));
            this.CollapseAllMenuItem.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // addMenuItem
            // 
            this.addMenuItem.Name = ImportHelper.DecodeText(typeof(ChartDashboardControl.ChartState), 8L, 0, 785070263);
            resources.ApplyResources(this.addMenuItem, BloombergRateRow.DecodeString(1526011150, null, 8, typeof(SeriesPartControl.ControlContext)));
            this.addMenuItem.Click += new System.EventHandler(this.OnRenameClick);
            // 
            // alertsSeparator
            // 
            this.menuBundle.alertsSeparator.Name = PortfolioChartControl2.DecodeString(1773932538, 6, 'Æ', null);
            resources.ApplyResources(this.menuBundle.alertsSeparator, ResourceLookup.GetString('X', 0, typeof(ConventionKind), 1188598853));
            // 
            // CopyMenuItem
            // 
            this.CopyMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuBundle.editSubMenu,
                this.menuBundle.saveSubMenu,
                this.alertItem,
                this.menuSeparatorTwo,
                this.menuBundle.moveDownMenuItem});
            this.CopyMenuItem.Name = ResourceLookup.GetString('¹', 1, typeof(IxroLio.Portfolio.Import.GallalorImport.RowState), 1188597863);
            resources.ApplyResources(this.CopyMenuItem, PortfolioChartControl2.DecodeString(1773931857, 8, 'ô', null));
            // 
            // editSubMenu
            // 
            this.menuBundle.editSubMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.ExportMenuItem,
                this.menuBundle.detailsMenuItem,
                this.menuBundle.refreshSubMenuItem});
            this.menuBundle.editSubMenu.Name = BloombergRateRow.DecodeString(1526011619, null, 2, typeof(PayoffAnalysisControl.ChartState));
            resources.ApplyResources(this.menuBundle.editSubMenu, HistogramSettingsControl.DecryptString(0, 6, 388007046));
            // 
            // ExportMenuItem
            // 
            this.ExportMenuItem.Name = IxroLio.Portfolio.Resources.Controls.ctlPortfolio.DecodeString(1494299812, null, '\u0003', 4);
            resources.ApplyResources(this.ExportMenuItem, ColorReader.DecodeString(512694320, 13L, 3, 1));
            this.ExportMenuItem.Click += new System.EventHandler(this.OnEditClick);
            // 
            // detailsMenuItem
            // 
            this.menuBundle.detailsMenuItem.Name = AlignmentHelper.DecodeText(typeof(PortfolioPartControl), 8L, 2, 785070266);
            resources.ApplyResources(this.menuBundle.detailsMenuItem, IxroLio.Portfolio.Resources.Controls.ctlPortfolio.DecodeString(1494300019, null, '°', 5));
            this.menuBundle.detailsMenuItem.Click += new System.EventHandler(this.OnDetailsClick);
            // 
            // refreshSubMenuItem
            // 
            this.menuBundle.refreshSubMenuItem.Name = SecurityBuilder.BuildLookupText(998337754, 0, 1);
            resources.ApplyResources(this.menuBundle.refreshSubMenuItem, PortfolioChartControl2.DecodeString(1773931801, 7, 'µ', null));
            this.menuBundle.refreshSubMenuItem.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // saveSubMenu
            // 
            this.menuBundle.saveSubMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuBundle.deleteSubMenuItem,
                this.DeleteMenuItem});
            this.menuBundle.saveSubMenu.Name = HistogramSettingsControl.DecryptString(9, 8, 388007620);
            resources.ApplyResources(this.menuBundle.saveSubMenu, ColorReader.DecodeString(512694327, 15L, 25, 3));
            this.menuBundle.saveSubMenu.Click += new System.EventHandler(this.OnSaveClicked);
            // 
            // deleteSubMenuItem
            // 
            this.menuBundle.deleteSubMenuItem.Name = AlignmentHelper.DecodeText(typeof(ChartPartControl), 7L, 4, 785071957);
            resources.ApplyResources(this.menuBundle.deleteSubMenuItem, ColorReader.DecodeText(typeof(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings), 3, 3, 1164518816));
            this.menuBundle.deleteSubMenuItem.Click += new System.EventHandler(this.OnDeleteClicked);
            // 
            // DeleteMenuItem
            // 
            this.DeleteMenuItem.Name = IxroLio.Portfolio.Resources.Controls.ctlPortfolio.DecodeString(1494299833, null, '\u009A', 0);
            resources.ApplyResources(this.DeleteMenuItem, ColorReader.DecodeText(typeof(PortfolioAnalysisControl), 12, 4, 1164518471));
            this.DeleteMenuItem.Click += new System.EventHandler(this.OnCopyClicked);
            // 
            // alertItem
            // 
            this.alertItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuBundle.exportSubMenuItem,
                this.chartItem,
                this.MenuSeparator,
                this.clearMenuItem,
                this.adminItem});
            this.alertItem.Name = SecurityBuilder.BuildLookupText(998337767, 5, 7);
            resources.ApplyResources(this.alertItem, ColorReader.DecodeText(typeof(PortfolioChartControl4), 5, 5, 1164518489));
            // 
            // exportSubMenuItem
            // 
            this.menuBundle.exportSubMenuItem.Name = PortfolioChartControl2.DecodeString(1773932514, 8, 'ä', null);
            resources.ApplyResources(this.menuBundle.exportSubMenuItem, IxroLio.Portfolio.Resources.Controls.ctlPortfolio.DecodeString(1494300020, null, 'o', 7));
            this.menuBundle.exportSubMenuItem.Click += new System.EventHandler(this.OnExportClicked);
            // 
            // chartItem
            // 
            this.chartItem.Name = ImportHelper.DecodeText(typeof(SecurityBuilder.BarHolder), 3L, 5, 785071947);
            resources.ApplyResources(this.chartItem, ColorReader.DecodeString(512694334, 5L, 10, 1));
            this.chartItem.Click += new System.EventHandler(this.OnRefreshClicked);
            // 
            // MenuSeparator
            // 
            this.MenuSeparator.Name = HistogramSettingsControl.DecryptString(5, 2, 388007642);
            resources.ApplyResources(this.MenuSeparator, AlignmentHelper.DecodeText(typeof(BloombergCurrencyForm2), 5L, 0, 785070631));
            // 
            // clearMenuItem
            // 
            this.clearMenuItem.Name = IxroLio.Portfolio.Resources.Controls.ctlPortfolio.DecodeString(1494299784, null, ']', 5);
            resources.ApplyResources(this.clearMenuItem, SecurityBuilder.BuildLookupText(998338142, 1, 3));
            this.clearMenuItem.Click += new System.EventHandler(this.OnMoveUpClicked);
            // 
            // adminItem
            // 
            this.adminItem.Name = PortfolioView2.DecodeString(2, 0, 9, 499293396);
            resources.ApplyResources(this.adminItem, BloombergRateRow.DecodeString(1526011132, null, 0, typeof(SuspendedStrategy)));
            this.adminItem.Click += new System.EventHandler(this.OnRenameClicked);
            // 
            // menuSeparatorTwo
            // 
            this.menuSeparatorTwo.Name = BloombergRateRow.DecodeString(1526011640, null, 0, typeof(HedgeHistoryChartPart.LinqCache));
            resources.ApplyResources(this.menuSeparatorTwo, ImportHelper.DecodeText(typeof(AlertsPartControl.LambdaCache), 13, 0, 1164518602));
            // 
            // moveDownMenuItem
            // 
            this.menuBundle.moveDownMenuItem.Name = IxroLio.Portfolio.Resources.Controls.ctlPortfolio.DecodeString(1494300514, null, '\u008F', 0);
            resources.ApplyResources(this.menuBundle.moveDownMenuItem, PortfolioChartControl2.DecodeString(1773931950, 4, 'ý', null));
            this.menuBundle.moveDownMenuItem.Click += new System.EventHandler(this.OnMoveDownClicked);
            // 
            // alertsPanel
            // 
            this.alertsPanel.CanvasColor = System.Drawing.Color.Empty;
            this.alertsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.alertsPanel.Controls.Add(this.superGrid);
            this.alertsPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.alertsPanel, PortfolioChartControl2.DecodeString(1773931540, 3, '\u0008', null));
            this.alertsPanel.Name = PortfolioChartControl2.DecodeString(1773931537, 6, '\u007F', null);
            this.alertsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.alertsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.alertsPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.alertsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.alertsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.alertsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.alertsPanel.Style.GradientAngle = 90;
            // 
            // ContentPanel
            // 
            this.ContentPanel.CanvasColor = System.Drawing.Color.Empty;
            this.ContentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ContentPanel.Controls.Add(this.menuBundle.footerLayout);
            this.ContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.ContentPanel, PortfolioChartControl2.DecodeString(1773931789, 4, '0', null));
            this.ContentPanel.Name = PortfolioChartControl2.DecodeString(1773931784, 1, '\u008C', null);
            this.ContentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ContentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ContentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ContentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ContentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ContentPanel.Style.GradientAngle = 90;
            // 
            // footerLayout
            // 
            this.menuBundle.footerLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.menuBundle.footerLayout, SecurityBuilder.BuildLookupText(998338411, 2, 1));
            this.menuBundle.footerLayout.Controls.Add(this.footerPanel, 1, 0);
            this.menuBundle.footerLayout.Controls.Add(this.menuBundle.orangePanel, 3, 0);
            this.menuBundle.footerLayout.Controls.Add(this.menuBundle.limePanel, 5, 0);
            this.menuBundle.footerLayout.Controls.Add(this.menuBundle.refreshPictureBox, 9, 0);
            this.menuBundle.footerLayout.Controls.Add(this.titleLabel, 2, 0);
            this.menuBundle.footerLayout.Controls.Add(this.statusLabel2, 4, 0);
            this.menuBundle.footerLayout.Controls.Add(this.menuBundle.legendLabel, 6, 0);
            this.menuBundle.footerLayout.Controls.Add(this.menuBundle.legendPanel, 7, 0);
            this.menuBundle.footerLayout.Controls.Add(this.statusLabel, 8, 0);
            this.menuBundle.footerLayout.Name = SecurityBuilder.BuildLookupText(998338414, 7, 0);
            // 
            // footerPanel
            // 
            this.footerPanel.BackColor = System.Drawing.Color.Gray;
            this.footerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.footerPanel, PortfolioChartControl2.DecodeString(1773931921, 6, '\u0097', null));
            this.footerPanel.Name = PortfolioChartControl2.DecodeString(1773931926, 1, '\u008E', null);
            // 
            // orangePanel
            // 
            this.menuBundle.orangePanel.BackColor = System.Drawing.Color.Orange;
            this.menuBundle.orangePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.menuBundle.orangePanel, IxroLio.Portfolio.Resources.Controls.ctlPortfolio.DecodeString(1494299965, null, '>', 1));
            this.menuBundle.orangePanel.Name = IxroLio.Portfolio.Resources.Controls.ctlPortfolio.DecodeString(1494299967, null, '_', 3);
            // 
            // limePanel
            // 
            this.menuBundle.limePanel.BackColor = System.Drawing.Color.Lime;
            this.menuBundle.limePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.menuBundle.limePanel, PortfolioChartControl2.DecodeString(1773931785, 5, 'P', null));
            this.menuBundle.limePanel.Name = PortfolioChartControl2.DecodeString(1773931790, 2, 'Þ', null);
            // 
            // refreshPictureBox
            // 
            this.menuBundle.refreshPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.menuBundle.refreshPictureBox, ColorReader.DecodeString(512694737, 5L, 28, 2));
            this.menuBundle.refreshPictureBox.Name = ColorReader.DecodeString(512694737, 9L, 8, 2);
            this.menuBundle.refreshPictureBox.TabStop = false;
            this.menuBundle.refreshPictureBox.Click += new System.EventHandler(this.OnRefresh);
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, PortfolioView2.DecodeString(2, 12, 11, 499293505));
            this.titleLabel.Name = PortfolioView2.DecodeString(3, 9, 3, 499293504);
            // 
            // statusLabel2
            // 
            resources.ApplyResources(this.statusLabel2, ImportHelper.DecodeText(typeof(AttributeReader.MarkerStyle), 13L, 5, 785070693));
            this.statusLabel2.Name = ImportHelper.DecodeText(typeof(LookupTables), 11L, 8, 785070696);
            // 
            // legendLabel
            // 
            resources.ApplyResources(this.menuBundle.legendLabel, SecurityBuilder.BuildLookupText(998338132, 6, 8));
            this.menuBundle.legendLabel.Name = SecurityBuilder.BuildLookupText(998338131, 1, 9);
            // 
            // legendPanel
            // 
            this.menuBundle.legendPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.menuBundle.legendPanel, PortfolioView2.DecodeString(3, 2, 13, 499293839));
            this.menuBundle.legendPanel.Name = PortfolioView2.DecodeString(0, 10, 13, 499293836);
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, BloombergRateRow.DecodeString(1526011231, null, 1, typeof(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings)));
            this.statusLabel.Name = BloombergRateRow.DecodeString(1526011229, null, 3, typeof(AttributeReader.LambdaCache));
            // 
            // gridContextMenu
            // 
            this.menuBundle.gridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuBundle.gridFirstMenuItem,
                this.fifthSeparator,
                this.menuBundle.gridSecondMenuItem,
                this.menuBundle.gridThirdMenuItem});
            this.menuBundle.gridContextMenu.Name = BloombergRateRow.DecodeString(1526011214, null, 6, typeof(PortfolioChartControl2.CachedDelegates));
            resources.ApplyResources(this.menuBundle.gridContextMenu, BloombergRateRow.DecodeString(1526011210, null, 2, typeof(IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.BarState)));
            // 
            // gridFirstMenuItem
            // 
            this.menuBundle.gridFirstMenuItem.Name = HistogramSettingsControl.DecryptString(14, 2, 388007472);
            resources.ApplyResources(this.menuBundle.gridFirstMenuItem, HistogramSettingsControl.DecryptString(0, 8, 388007302));
            // 
            // fifthSeparator
            // 
            this.fifthSeparator.Name = SecurityBuilder.BuildLookupText(998337782, 7, 0);
            resources.ApplyResources(this.fifthSeparator, HistogramSettingsControl.DecryptString(5, 2, 388007049));
            // 
            // gridSecondMenuItem
            // 
            this.menuBundle.gridSecondMenuItem.Name = PortfolioChartControl2.DecodeString(1773932498, 8, 'ø', null);
            resources.ApplyResources(this.menuBundle.gridSecondMenuItem, PortfolioView2.DecodeString(8, 1, 6, 499293838));
            // 
            // gridThirdMenuItem
            // 
            this.menuBundle.gridThirdMenuItem.Name = HistogramSettingsControl.DecryptString(5, 3, 388007435);
            resources.ApplyResources(this.menuBundle.gridThirdMenuItem, PortfolioChartControl2.DecodeString(1773931963, 7, '\u009E', null));
            // 
            // AlertsPartControl
            // 
            resources.ApplyResources(this, ImportHelper.DecodeText(typeof(PortfolioExposureChart.StrategyCurrencyHolder), 10, 6, 1164518495));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.alertsPanel);
            this.Controls.Add(this.ContentPanel);
            this.Name = ResourceLookup.GetString('Â', 8, typeof(PortfolioSettingsPanel), 1188598175);
            this.contextMenu.ResumeLayout(false);
            this.menuBundle.alertsContextMenu.ResumeLayout(false);
            this.alertsPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.menuBundle.footerLayout.ResumeLayout(false);
            this.menuBundle.footerLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.menuBundle.refreshPictureBox)).EndInit();
            this.menuBundle.gridContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
