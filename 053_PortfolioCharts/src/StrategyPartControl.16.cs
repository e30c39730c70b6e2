/*
 * Builds the strategy grid, its context menus and a status bar of coloured panels, wiring menu
 * clicks to handlers.
 */
namespace PortfolioCharts
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid;
    using IxroLio.UI;

    internal sealed partial class StrategyPartControl : AbstractPartControl
    {
        /// <summary>
        /// Layout stays suspended while all children are added, then resumes once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StrategyPartControl));
            gridHost.strategyGrid = new beeSuperGrid();
            contextMenu = new ContextMenuStrip(components);
            exportMenuItem3 = new ToolStripMenuItem();
            deleteStrategyItem = new ToolStripMenuItem();
            exitMenuItem = new ToolStripMenuItem();
            gridHost.gridSeparator1 = new ToolStripSeparator();
            gridHost.renameStrategyMenuItem = new ToolStripMenuItem();
            gridHost.gridSeparator2 = new ToolStripSeparator();
            alertMenuItemEdit = new ToolStripMenuItem();
            gridHost.exportSelectionMenuItem = new ToolStripMenuItem();
            gridHost.gridSeparator3 = new ToolStripSeparator();
            gridHost.strategyRowsMenuItem = new ToolStripMenuItem();
            colorMenuItem = new ToolStripMenuItem();
            clearFilterMenuItem = new ToolStripMenuItem();
            gridHost.exportCsvMenuItem = new ToolStripMenuItem();
            alertMenuItem = new ToolStripMenuItem();
            mainMenuSeparatorOne = new ToolStripSeparator();
            gridHost.refreshMenuItem = new ToolStripMenuItem();
            addColumnItem = new ToolStripMenuItem();
            renameMenuItem2 = new ToolStripMenuItem();
            gridHost.colorDialog = new ColorDialog();
            gridContextMenu = new ContextMenuStrip(components);
            gridHost.copyGridMenuItem = new ToolStripMenuItem();
            gridMenuItemExpand = new ToolStripMenuItem();
            gridMenuItemCollapse = new ToolStripMenuItem();
            gridHost.clearGridMenuItem = new ToolStripMenuItem();
            menuSeparator = new ToolStripSeparator();
            renameMenuItem = new ToolStripMenuItem();
            gridHost.columnsMenuItem = new ToolStripMenuItem();
            copyMenuItem = new ToolStripMenuItem();
            gridHost.closeGridMenuItem = new ToolStripMenuItem();
            alertMenuItemRemove = new ToolStripMenuItem();
            exportMenuItem = new ToolStripMenuItem();
            gridHost.clearMenuItem = new ToolStripMenuItem();
            gridHost.exportSubMenuItem = new ToolStripMenuItem();
            gridHost.toolsMenuItem = new ToolStripMenuItem();
            exportMenuItem2 = new ToolStripMenuItem();
            gridHost.refreshSubMenuItem = new ToolStripMenuItem();
            menuSeparator3 = new ToolStripSeparator();
            toolsMenuItemImport = new ToolStripMenuItem();
            gridHost.importMenuItem = new ToolStripMenuItem();
            menuSeparator2 = new ToolStripSeparator();
            closeMenuItem = new ToolStripMenuItem();
            gridHost.gridPanel = new PanelEx();
            ContentPanel = new PanelEx();
            gridHost.strategyBarLayout = new beeTableLayoutPanel();
            headerPanel = new Panel();
            bodyPanel = new Panel();
            footerPanel = new Panel();
            logoPictureBox = new PictureBox();
            titleLabel = new Label();
            titleLabel2 = new Label();
            statusLabel = new Label();
            gridHost.colorPanel = new Panel();
            gridHost.colorLabel = new Label();
            gridHost.settingsContextMenu = new ContextMenuStrip(components);
            gridHost.settingsMenuItem = new ToolStripMenuItem();
            alertMenuSeparator = new ToolStripSeparator();
            alertMenuItemAdd = new ToolStripMenuItem();
            gridHost.settingsMenuItem2 = new ToolStripMenuItem();
            superTooltip = new SuperTooltip();
            contextMenu.SuspendLayout();
            gridContextMenu.SuspendLayout();
            gridHost.gridPanel.SuspendLayout();
            ContentPanel.SuspendLayout();
            gridHost.strategyBarLayout.SuspendLayout();
            ((ISupportInitialize)logoPictureBox).BeginInit();
            gridHost.settingsContextMenu.SuspendLayout();
            SuspendLayout();
            // 
            // strategyGrid
            // 
            gridHost.strategyGrid.BackColor = Color.Transparent;
            resources.ApplyResources(gridHost.strategyGrid, "strategyGrid");
            gridHost.strategyGrid.ExpandButtonType = ExpandButtonType.None;
            gridHost.strategyGrid.ForeColor = Color.Black;
            gridHost.strategyGrid.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
            gridHost.strategyGrid.Name = "strategyGrid";
            gridHost.strategyGrid.PrimaryGrid.AllowRowDelete = false;
            gridHost.strategyGrid.PrimaryGrid.AllowRowHeaderResize = true;
            gridHost.strategyGrid.PrimaryGrid.AllowRowResize = true;
            gridHost.strategyGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            gridHost.strategyGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            gridHost.strategyGrid.PrimaryGrid.DefaultRowHeight = 24;
            gridHost.strategyGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            gridHost.strategyGrid.PrimaryGrid.FilterLevel = FilterLevel.None;
            gridHost.strategyGrid.PrimaryGrid.GroupByRow.Text = "groupByRowText";
            gridHost.strategyGrid.PrimaryGrid.MultiSelect = false;
            gridHost.strategyGrid.PrimaryGrid.ReadOnly = true;
            gridHost.strategyGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            gridHost.strategyGrid.PrimaryGrid.RowHeaderWidth = 40;
            gridHost.strategyGrid.PrimaryGrid.ShowCheckBox = false;
            gridHost.strategyGrid.PrimaryGrid.ShowEditingImage = false;
            gridHost.strategyGrid.PrimaryGrid.ShowRowGridIndex = true;
            gridHost.strategyGrid.PrimaryGrid.ShowTreeButton = false;
            gridHost.strategyGrid.PrimaryGrid.VirtualRowHeight = 24;
            // 
            // contextGrid
            // 
            contextMenu.Items.AddRange(new ToolStripItem[] {
            exportMenuItem3,
            deleteStrategyItem,
            exitMenuItem,
            gridHost.gridSeparator1,
            gridHost.renameStrategyMenuItem,
            gridHost.gridSeparator2,
            alertMenuItemEdit,
            gridHost.exportSelectionMenuItem,
            gridHost.gridSeparator3,
            gridHost.strategyRowsMenuItem,
            colorMenuItem,
            clearFilterMenuItem,
            gridHost.exportCsvMenuItem,
            alertMenuItem,
            mainMenuSeparatorOne,
            gridHost.refreshMenuItem,
            addColumnItem,
            renameMenuItem2});
            contextMenu.Name = "contextGrid";
            resources.ApplyResources(contextMenu, "contextGrid");
            // 
            // propertyPayoff
            // 
            exportMenuItem3.Name = "propertyPayoff";
            resources.ApplyResources(exportMenuItem3, "propertyPayoff");
            exportMenuItem3.Click += OnOpenSelectedStrategies;
            // 
            // settingsPayoff
            // 
            deleteStrategyItem.Name = "settingsPayoff";
            resources.ApplyResources(deleteStrategyItem, "settingsPayoff");
            deleteStrategyItem.Click += OnResumeSuspended;
            // 
            // toolStripSeparator7
            // 
            exitMenuItem.Name = "toolStripSeparator7";
            resources.ApplyResources(exitMenuItem, "toolStripSeparator7");
            exitMenuItem.Click += OnStrategySettingsClick;
            // 
            // imageList
            // 
            gridHost.gridSeparator1.Name = "imageList";
            resources.ApplyResources(gridHost.gridSeparator1, "imageList");
            // 
            // toolStripSeparator12
            // 
            gridHost.renameStrategyMenuItem.Name = "toolStripSeparator12";
            resources.ApplyResources(gridHost.renameStrategyMenuItem, "toolStripSeparator12");
            gridHost.renameStrategyMenuItem.Click += HandleRenameStrategy;
            // 
            // imageList2
            // 
            gridHost.gridSeparator2.Name = "imageList2";
            resources.ApplyResources(gridHost.gridSeparator2, "imageList2");
            // 
            // toolStripSeparator23
            // 
            alertMenuItemEdit.Name = "toolStripSeparator23";
            resources.ApplyResources(alertMenuItemEdit, "toolStripSeparator23");
            alertMenuItemEdit.Click += OnExportTradesRequested;
            // 
            // colorGridToolStripMenuItem
            // 
            gridHost.exportSelectionMenuItem.Name = "colorGridToolStripMenuItem";
            resources.ApplyResources(gridHost.exportSelectionMenuItem, "colorGridToolStripMenuItem");
            gridHost.exportSelectionMenuItem.Click += OnSelectionExported;
            // 
            // insertPayoffMenu
            // 
            gridHost.gridSeparator3.Name = "insertPayoffMenu";
            resources.ApplyResources(gridHost.gridSeparator3, "insertPayoffMenu");
            // 
            // settingsGrid
            // 
            gridHost.strategyRowsMenuItem.Name = "settingsGrid";
            resources.ApplyResources(gridHost.strategyRowsMenuItem, "settingsGrid");
            gridHost.strategyRowsMenuItem.Click += OnStrategyRowsChanged;
            // 
            // colorMenuItem
            // 
            colorMenuItem.Name = "colorMenuItem";
            resources.ApplyResources(colorMenuItem, "colorMenuItem");
            colorMenuItem.Click += OnStrategyDataReloaded;
            // 
            // clearFilterMenuItem
            // 
            clearFilterMenuItem.Name = "clearFilterMenuItem";
            resources.ApplyResources(clearFilterMenuItem, "clearFilterMenuItem");
            clearFilterMenuItem.Click += OpenUnderlyingCharts;
            // 
            // exportCsvMenuItem
            // 
            gridHost.exportCsvMenuItem.Name = "exportCsvMenuItem";
            resources.ApplyResources(gridHost.exportCsvMenuItem, "exportCsvMenuItem");
            gridHost.exportCsvMenuItem.Click += ExportStrategiesToCsv;
            // 
            // alertMenuItem
            // 
            alertMenuItem.Name = "alertMenuItem";
            resources.ApplyResources(alertMenuItem, "alertMenuItem");
            alertMenuItem.Click += ExportStrategiesCsv;
            // 
            // toolStripSeparator13
            // 
            mainMenuSeparatorOne.Name = "toolStripSeparator13";
            resources.ApplyResources(mainMenuSeparatorOne, "toolStripSeparator13");
            // 
            // refreshMenuItem
            // 
            gridHost.refreshMenuItem.Name = "refreshMenuItem";
            resources.ApplyResources(gridHost.refreshMenuItem, "refreshMenuItem");
            gridHost.refreshMenuItem.Click += OnRefreshRequested;
            // 
            // addColumnItem
            // 
            addColumnItem.Name = "addColumnItem";
            resources.ApplyResources(addColumnItem, "addColumnItem");
            addColumnItem.Click += OnLoadCompleted;
            // 
            // renameMenuItem2
            // 
            renameMenuItem2.Name = "renameMenuItem2";
            resources.ApplyResources(renameMenuItem2, "renameMenuItem2");
            renameMenuItem2.Click += OnValidateAndShowError;
            // 
            // colorDialog
            // 
            gridHost.colorDialog.AnyColor = true;
            gridHost.colorDialog.FullOpen = true;
            // 
            // gridContextMenu
            // 
            gridContextMenu.Items.AddRange(new ToolStripItem[] {
            gridHost.copyGridMenuItem,
            gridMenuItemExpand,
            gridMenuItemCollapse,
            gridHost.clearGridMenuItem,
            menuSeparator,
            renameMenuItem});
            gridContextMenu.Name = "gridContextMenu";
            resources.ApplyResources(gridContextMenu, "gridContextMenu");
            // 
            // settingsDataManager
            // 
            gridHost.copyGridMenuItem.Name = "settingsDataManager";
            resources.ApplyResources(gridHost.copyGridMenuItem, "settingsDataManager");
            gridHost.copyGridMenuItem.Click += OnCopyClick;
            // 
            // settingPayoff
            // 
            gridMenuItemExpand.Name = "settingPayoff";
            resources.ApplyResources(gridMenuItemExpand, "settingPayoff");
            gridMenuItemExpand.Click += OnSaveClick;
            // 
            // gridMenuItemCollapse
            // 
            gridMenuItemCollapse.Name = "gridMenuItemCollapse";
            resources.ApplyResources(gridMenuItemCollapse, "gridMenuItemCollapse");
            gridMenuItemCollapse.Click += OnRefreshClick;
            // 
            // clearGridMenuItem
            // 
            gridHost.clearGridMenuItem.Name = "clearGridMenuItem";
            resources.ApplyResources(gridHost.clearGridMenuItem, "clearGridMenuItem");
            gridHost.clearGridMenuItem.Click += OnClearClick;
            // 
            // menuSeparator
            // 
            menuSeparator.Name = "menuSeparator";
            resources.ApplyResources(menuSeparator, "menuSeparator");
            // 
            // renameMenuItem
            // 
            renameMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            gridHost.columnsMenuItem,
            exportMenuItem,
            gridHost.toolsMenuItem,
            menuSeparator2,
            closeMenuItem});
            renameMenuItem.Name = "renameMenuItem";
            resources.ApplyResources(renameMenuItem, "renameMenuItem");
            // 
            // columnsMenuItem
            // 
            gridHost.columnsMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            copyMenuItem,
            gridHost.closeGridMenuItem,
            alertMenuItemRemove});
            gridHost.columnsMenuItem.Name = "columnsMenuItem";
            resources.ApplyResources(gridHost.columnsMenuItem, "columnsMenuItem");
            // 
            // copyMenuItem
            // 
            copyMenuItem.Name = "copyMenuItem";
            resources.ApplyResources(copyMenuItem, "copyMenuItem");
            copyMenuItem.Click += OnHelpClick;
            // 
            // closeGridMenuItem
            // 
            gridHost.closeGridMenuItem.Name = "closeGridMenuItem";
            resources.ApplyResources(gridHost.closeGridMenuItem, "closeGridMenuItem");
            gridHost.closeGridMenuItem.Click += OnCloseClick;
            // 
            // alertMenuItemRemove
            // 
            alertMenuItemRemove.Name = "alertMenuItemRemove";
            resources.ApplyResources(alertMenuItemRemove, "alertMenuItemRemove");
            alertMenuItemRemove.Click += OnApplyMenuItemClick;
            // 
            // exportMenuItem
            // 
            exportMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            gridHost.clearMenuItem,
            gridHost.exportSubMenuItem});
            exportMenuItem.Name = "exportMenuItem";
            resources.ApplyResources(exportMenuItem, "exportMenuItem");
            exportMenuItem.Click += OnSeparatorMenuClick;
            // 
            // clearMenuItem
            // 
            gridHost.clearMenuItem.Name = "clearMenuItem";
            resources.ApplyResources(gridHost.clearMenuItem, "clearMenuItem");
            gridHost.clearMenuItem.Click += OnClearMenuItemClick;
            // 
            // exportSubMenuItem
            // 
            gridHost.exportSubMenuItem.Name = "exportSubMenuItem";
            resources.ApplyResources(gridHost.exportSubMenuItem, "exportSubMenuItem");
            gridHost.exportSubMenuItem.Click += OnExportMenuItemClick;
            // 
            // toolsMenuItem
            // 
            gridHost.toolsMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            exportMenuItem2,
            gridHost.refreshSubMenuItem,
            menuSeparator3,
            toolsMenuItemImport,
            gridHost.importMenuItem});
            gridHost.toolsMenuItem.Name = "toolsMenuItem";
            resources.ApplyResources(gridHost.toolsMenuItem, "toolsMenuItem");
            // 
            // exportMenuItem2
            // 
            exportMenuItem2.Name = "exportMenuItem2";
            resources.ApplyResources(exportMenuItem2, "exportMenuItem2");
            exportMenuItem2.Click += OnDeleteMenuItemClick;
            // 
            // refreshSubMenuItem
            // 
            gridHost.refreshSubMenuItem.Name = "refreshSubMenuItem";
            resources.ApplyResources(gridHost.refreshSubMenuItem, "refreshSubMenuItem");
            gridHost.refreshSubMenuItem.Click += OnRefreshMenuItemClick;
            // 
            // menuSeparator3
            // 
            menuSeparator3.Name = "menuSeparator3";
            resources.ApplyResources(menuSeparator3, "menuSeparator3");
            // 
            // toolsMenuItemImport
            // 
            toolsMenuItemImport.Name = "toolsMenuItemImport";
            resources.ApplyResources(toolsMenuItemImport, "toolsMenuItemImport");
            toolsMenuItemImport.Click += OnResetMenuItemClick;
            // 
            // importMenuItem
            // 
            gridHost.importMenuItem.Name = "importMenuItem";
            resources.ApplyResources(gridHost.importMenuItem, "importMenuItem");
            gridHost.importMenuItem.Click += OnImportMenuItemClick;
            // 
            // menuSeparator2
            // 
            menuSeparator2.Name = "menuSeparator2";
            resources.ApplyResources(menuSeparator2, "menuSeparator2");
            // 
            // closeMenuItem
            // 
            closeMenuItem.Name = "closeMenuItem";
            resources.ApplyResources(closeMenuItem, "closeMenuItem");
            closeMenuItem.Click += OnHistogramMenuClick;
            // 
            // gridPanel
            // 
            gridHost.gridPanel.CanvasColor = Color.Empty;
            gridHost.gridPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            gridHost.gridPanel.Controls.Add(gridHost.strategyGrid);
            gridHost.gridPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(gridHost.gridPanel, "gridPanel");
            gridHost.gridPanel.Name = "gridPanel";
            gridHost.gridPanel.Style.Alignment = StringAlignment.Center;
            gridHost.gridPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            gridHost.gridPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            gridHost.gridPanel.Style.Border = eBorderType.SingleLine;
            gridHost.gridPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            gridHost.gridPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            gridHost.gridPanel.Style.GradientAngle = 90;
            // 
            // ContentPanel
            // 
            ContentPanel.CanvasColor = Color.Empty;
            ContentPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            ContentPanel.Controls.Add(gridHost.strategyBarLayout);
            ContentPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(ContentPanel, "ContentPanel");
            ContentPanel.Name = "ContentPanel";
            ContentPanel.Style.Alignment = StringAlignment.Center;
            ContentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            ContentPanel.Style.Border = eBorderType.SingleLine;
            ContentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            ContentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            ContentPanel.Style.GradientAngle = 90;
            // 
            // tlStrategyBar
            // 
            gridHost.strategyBarLayout.BackColor = Color.Transparent;
            resources.ApplyResources(gridHost.strategyBarLayout, "tlStrategyBar");
            gridHost.strategyBarLayout.Controls.Add(headerPanel, 1, 0);
            gridHost.strategyBarLayout.Controls.Add(bodyPanel, 3, 0);
            gridHost.strategyBarLayout.Controls.Add(footerPanel, 5, 0);
            gridHost.strategyBarLayout.Controls.Add(logoPictureBox, 9, 0);
            gridHost.strategyBarLayout.Controls.Add(titleLabel, 2, 0);
            gridHost.strategyBarLayout.Controls.Add(titleLabel2, 4, 0);
            gridHost.strategyBarLayout.Controls.Add(statusLabel, 6, 0);
            gridHost.strategyBarLayout.Controls.Add(gridHost.colorPanel, 7, 0);
            gridHost.strategyBarLayout.Controls.Add(gridHost.colorLabel, 8, 0);
            gridHost.strategyBarLayout.Name = "tlStrategyBar";
            // 
            // headerPanel
            // 
            headerPanel.BackColor = Color.Gray;
            headerPanel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(headerPanel, "headerPanel");
            headerPanel.Name = "headerPanel";
            // 
            // bodyPanel
            // 
            bodyPanel.BackColor = Color.Orange;
            bodyPanel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(bodyPanel, "bodyPanel");
            bodyPanel.Name = "bodyPanel";
            // 
            // footerPanel
            // 
            footerPanel.BackColor = Color.Lime;
            footerPanel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(footerPanel, "footerPanel");
            footerPanel.Name = "footerPanel";
            // 
            // logoPictureBox
            // 
            logoPictureBox.Cursor = Cursors.Hand;
            resources.ApplyResources(logoPictureBox, "logoPictureBox");
            logoPictureBox.Name = "logoPictureBox";
            logoPictureBox.TabStop = false;
            logoPictureBox.Click += OnHidePanelClick;
            // 
            // titleLabel
            // 
            resources.ApplyResources(titleLabel, "titleLabel");
            titleLabel.Name = "titleLabel";
            // 
            // titleLabel2
            // 
            resources.ApplyResources(titleLabel2, "titleLabel2");
            titleLabel2.Name = "titleLabel2";
            // 
            // statusLabel
            // 
            resources.ApplyResources(statusLabel, "statusLabel");
            statusLabel.Name = "statusLabel";
            // 
            // colorPanel
            // 
            gridHost.colorPanel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(gridHost.colorPanel, "colorPanel");
            gridHost.colorPanel.Name = "colorPanel";
            // 
            // colorLabel
            // 
            resources.ApplyResources(gridHost.colorLabel, "colorLabel");
            gridHost.colorLabel.Name = "colorLabel";
            // 
            // contextMenuBar
            // 
            gridHost.settingsContextMenu.Items.AddRange(new ToolStripItem[] {
            gridHost.settingsMenuItem,
            alertMenuSeparator,
            alertMenuItemAdd,
            gridHost.settingsMenuItem2});
            gridHost.settingsContextMenu.Name = "contextMenuBar";
            resources.ApplyResources(gridHost.settingsContextMenu, "contextMenuBar");
            // 
            // settingsMenuItem
            // 
            gridHost.settingsMenuItem.Name = "settingsMenuItem";
            resources.ApplyResources(gridHost.settingsMenuItem, "settingsMenuItem");
            // 
            // alertMenuSeparator
            // 
            alertMenuSeparator.Name = "alertMenuSeparator";
            resources.ApplyResources(alertMenuSeparator, "alertMenuSeparator");
            // 
            // alertMenuItemAdd
            // 
            alertMenuItemAdd.Name = "alertMenuItemAdd";
            resources.ApplyResources(alertMenuItemAdd, "alertMenuItemAdd");
            // 
            // settingsMenuItem2
            // 
            gridHost.settingsMenuItem2.Name = "settingsMenuItem2";
            resources.ApplyResources(gridHost.settingsMenuItem2, "settingsMenuItem2");
            // 
            // superTooltip
            // 
            resources.ApplyResources(superTooltip, "superTooltip");
            // 
            // ctlPortfolio
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(gridHost.gridPanel);
            Controls.Add(ContentPanel);
            Name = "ctlPortfolio";
            contextMenu.ResumeLayout(false);
            gridContextMenu.ResumeLayout(false);
            gridHost.gridPanel.ResumeLayout(false);
            ContentPanel.ResumeLayout(false);
            gridHost.strategyBarLayout.ResumeLayout(false);
            gridHost.strategyBarLayout.PerformLayout();
            ((ISupportInitialize)logoPictureBox).EndInit();
            gridHost.settingsContextMenu.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
