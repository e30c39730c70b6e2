namespace IxroLio.Chain.Controls
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::System.Windows.Forms;
    using beeUI;
    using IxroLio.Chain.Forms;
    using IxroLio.Chain.Resources;

    public partial class ctlChain
    {
        private void BuildControls()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlChain));
            this.superGrid = new beeUI.beeSuperGrid();
            this.layoutPanel2 = new beeUI.beeTableLayoutPanel();
            this.leftPanel = new Panel();
            this.centerPanel = new Panel();
            this.optionsPanel = new Panel();
            this.planner.rightPanel = new Panel();
            this.planner.expandPicture = new PictureBox();
            this.planner.titleLabel = new Label();
            this.planner.subtitleLabel = new Label();
            this.planner.captionLabel = new Label();
            this.statusLabel = new Label();
            this.planner.chainContextMenu = new ContextMenuStrip(this.components);
            this.planner.expiriesMenuItem = new ToolStripMenuItem();
            this.planner.expiries2MenuItem = new ToolStripMenuItem();
            this.compareMenuItem = new ToolStripMenuItem();
            this.menuItemPrint = new ToolStripMenuItem();
            this.menuSeparator = new ToolStripSeparator();
            this.addOptionMenuItem = new ToolStripMenuItem();
            this.chainMenuItem = new ToolStripMenuItem();
            this.planner.showFiltersMenuItem = new ToolStripMenuItem();
            this.planner.strikesSeparator = new ToolStripSeparator();
            this.planner.strikes5MenuItem = new ToolStripMenuItem();
            this.planner.strikes9MenuItem = new ToolStripMenuItem();
            this.planner.strikes17MenuItem = new ToolStripMenuItem();
            this.menuItemViewMode = new ToolStripMenuItem();
            this.exportMenuItem = new ToolStripMenuItem();
            this.planner.strikes49MenuItem = new ToolStripMenuItem();
            this.planner.strikes65MenuItem = new ToolStripMenuItem();
            this.columnsMenuItem = new ToolStripMenuItem();
            this.bottomSeparator = new ToolStripSeparator();
            this.exportMenuItem2 = new ToolStripMenuItem();
            this.chainViewMenuItem = new ToolStripMenuItem();
            this.contextSeparator4 = new ToolStripSeparator();
            this.planner.infoMenuItem = new ToolStripMenuItem();
            this.cancelMenuItem = new ToolStripMenuItem();
            this.cancelSeparator = new ToolStripSeparator();
            this.deleteMenuItem = new ToolStripMenuItem();
            this.planner.downloadMenuItem = new ToolStripMenuItem();
            this.planner.extendedDownloadMenuItem = new ToolStripMenuItem();
            this.planner.downloadSeparator = new ToolStripSeparator();
            this.planner.rowsMenuItem = new ToolStripMenuItem();
            this.refreshMenuItem2 = new ToolStripMenuItem();
            this.clearLegsMenuItem = new ToolStripMenuItem();
            this.planner.refreshValuesMenuItem = new ToolStripMenuItem();
            this.planner.gridMenuItem = new ToolStripMenuItem();
            this.planner.columnsSetMenuItem = new ToolStripMenuItem();
            this.viewModeMenuItem2 = new ToolStripMenuItem();
            this.planner.filterMenuItem = new ToolStripMenuItem();
            this.planner.layoutSeparator = new ToolStripSeparator();
            this.planner.layoutMenuItem = new ToolStripMenuItem();
            this.planner.refreshRequestMenuItem = new ToolStripMenuItem();
            this.planner.columnSelectionMenuItem = new ToolStripMenuItem();
            this.filtersMenuItem = new ToolStripMenuItem();
            this.strategySeparator = new ToolStripSeparator();
            this.addStrategyMenuItem = new ToolStripMenuItem();
            this.planner.volumeLayoutMenuItem = new ToolStripMenuItem();
            this.menuItemCompare = new ToolStripMenuItem();
            this.editStrategyMenuItem = new ToolStripMenuItem();
            this.clearStrategyMenuItem = new ToolStripMenuItem();
            this.contextSeparator3 = new ToolStripSeparator();
            this.planner.loadLayoutMenuItem = new ToolStripMenuItem();
            this.planner.exportColumnsMenuItem = new ToolStripMenuItem();
            this.expandMenuItem = new ToolStripMenuItem();
            this.refreshMenuItem = new ToolStripMenuItem();
            this.planner.actionsSeparator = new ToolStripSeparator();
            this.collapseAllMenuItem = new ToolStripMenuItem();
            this.viewModeMenuItem = new ToolStripMenuItem();
            this.adminMenuItem = new ToolStripMenuItem();
            this.planner.imageList = new ImageList(this.components);
            this.planner.updateContextMenu = new ContextMenuStrip(this.components);
            this.planner.updateMenuItem = new ToolStripMenuItem();
            this.headerPanel = new DevComponents.DotNetBar.PanelEx();
            this.bottomPanel = new DevComponents.DotNetBar.PanelEx();
            this.contentPanel = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.planner.downloadLabel = new Label();
            this.progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.statusLabel2 = new Label();
            this.styleManager = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
            this.layoutPanel2.SuspendLayout();
            ((ISupportInitialize)this.planner.expandPicture).BeginInit();
            this.planner.chainContextMenu.SuspendLayout();
            this.planner.updateContextMenu.SuspendLayout();
            this.headerPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.superGrid, frmQuickComparison.DecodeString(null, 12, 7, 1264984233));
            this.superGrid.BackColor = FrmMissingUnderlyingPrice.GetStatusColor(651, 674);
            this.superGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            this.superGrid.ForeColor = ctlQuickComparison.ResolveColor(136, 'ª');
            this.superGrid.LicenseKey = CtlSimpleChain.ReadResourceString(null, 2, 193703908);
            this.superGrid.Name = frmQuickComparison.DecodeString(null, 31, 1, 1264984239);
            this.superGrid.PrimaryGrid.Caption.Text = resources.GetString(FrmMissingUnderlyingPrice.DecodeString(null, 215176514, 4));
            this.superGrid.PrimaryGrid.Footer.Text = resources.GetString(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286706, null, 2));
            this.superGrid.PrimaryGrid.GroupByRow.Text = resources.GetString(ctlQuickComparison.DecodeString(966057525, null, 2));
            this.superGrid.PrimaryGrid.Header.Text = resources.GetString(FrmMissingUnderlyingPrice.DecodeString(null, 215176535, 1));
            this.superGrid.PrimaryGrid.NoRowsText = resources.GetString(CtlSimpleChain.ReadResourceString(null, 4, 193701566));
            this.superGrid.PrimaryGrid.NullString = resources.GetString(FrmMissingUnderlyingPrice.DecodeString(null, 215176483, 4));
            this.superGrid.PrimaryGrid.Title.Text = resources.GetString(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286616, null, 7));

            resources.ApplyResources(this.layoutPanel2, FrmMissingUnderlyingPrice.DecodeString(null, 215176449, 3));
            this.layoutPanel2.BackColor = FrmMissingUnderlyingPrice.GetStatusColor(696, 657);
            this.layoutPanel2.Controls.Add(this.leftPanel, 1, 0);
            this.layoutPanel2.Controls.Add(this.centerPanel, 3, 0);
            this.layoutPanel2.Controls.Add(this.optionsPanel, 5, 0);
            this.layoutPanel2.Controls.Add(this.planner.rightPanel, 7, 0);
            this.layoutPanel2.Controls.Add(this.planner.expandPicture, 9, 0);
            this.layoutPanel2.Controls.Add(this.planner.titleLabel, 2, 0);
            this.layoutPanel2.Controls.Add(this.planner.subtitleLabel, 4, 0);
            this.layoutPanel2.Controls.Add(this.planner.captionLabel, 6, 0);
            this.layoutPanel2.Controls.Add(this.statusLabel, 8, 0);
            this.layoutPanel2.Name = FrmMissingUnderlyingPrice.DecodeString(null, 215176453, 7);

            resources.ApplyResources(this.leftPanel, frmQuickComparison.DecodeString(null, 12, 3, 1264985806));
            this.leftPanel.BackColor = ctlWhatIfPlanner.GetColorByIndex(667, '˒');
            this.leftPanel.BorderStyle = BorderStyle.FixedSingle;
            this.styleManager.SetEnableAmbientSettings(this.leftPanel, DevComponents.DotNetBar.eAmbientSettings.ChildControls | DevComponents.DotNetBar.eAmbientSettings.ForeColor);
            this.leftPanel.Name = frmQuickComparison.DecodeString(null, 18, 4, 1264985801);

            resources.ApplyResources(this.centerPanel, frmQuickComparison.DecodeString(null, 25, 6, 1264985798));
            this.centerPanel.BackColor = ctlQuickComparison.ResolveColor(179, '\u0092');
            this.centerPanel.BorderStyle = BorderStyle.FixedSingle;
            this.styleManager.SetEnableAmbientSettings(this.centerPanel, DevComponents.DotNetBar.eAmbientSettings.ChildControls | DevComponents.DotNetBar.eAmbientSettings.ForeColor);
            this.centerPanel.Name = frmQuickComparison.DecodeString(null, 25, 6, 1264985798);

            resources.ApplyResources(this.optionsPanel, frmQuickComparison.DecodeString(null, 24, 0, 1264985819));
            this.optionsPanel.BackColor = ctlWhatIfPlanner.GetColorByIndex(368, 'ĸ');
            this.optionsPanel.BorderStyle = BorderStyle.FixedSingle;
            this.styleManager.SetEnableAmbientSettings(this.optionsPanel, DevComponents.DotNetBar.eAmbientSettings.ChildControls | DevComponents.DotNetBar.eAmbientSettings.ForeColor);
            this.optionsPanel.Name = frmQuickComparison.DecodeString(null, 6, 6, 1264985821);

            resources.ApplyResources(this.planner.rightPanel, frmQuickComparison.DecodeString(null, 7, 0, 1264985822));
            this.planner.rightPanel.BackColor = ctlWhatIfPlanner.GetColorByIndex(427, 'Ǭ');
            this.planner.rightPanel.BorderStyle = BorderStyle.FixedSingle;
            this.styleManager.SetEnableAmbientSettings(this.planner.rightPanel, DevComponents.DotNetBar.eAmbientSettings.ChildControls | DevComponents.DotNetBar.eAmbientSettings.ForeColor);
            this.planner.rightPanel.Name = frmQuickComparison.DecodeString(null, 19, 3, 1264985821);

            resources.ApplyResources(this.planner.expandPicture, frmQuickComparison.DecodeString(null, 20, 3, 1264985810));
            this.planner.expandPicture.Cursor = Cursors.Hand;
            this.planner.expandPicture.Name = frmQuickComparison.DecodeString(null, 19, 4, 1264985813);
            this.planner.expandPicture.TabStop = false;
            this.planner.expandPicture.Click += new EventHandler(this.RefreshPanels);

            resources.ApplyResources(this.planner.titleLabel, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286633, null, 7));
            this.planner.titleLabel.Name = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286637, null, 3);
            resources.ApplyResources(this.planner.subtitleLabel, ctlQuickComparison.DecodeString(966056200, null, 4));
            this.planner.subtitleLabel.Name = ctlQuickComparison.DecodeString(966056202, null, 6);
            resources.ApplyResources(this.planner.captionLabel, ctlQuickComparison.DecodeString(966056216, null, 5));
            this.planner.captionLabel.Name = ctlQuickComparison.DecodeString(966056216, null, 5);
            resources.ApplyResources(this.statusLabel, ctlQuickComparison.DecodeString(966056194, null, 1));
            this.statusLabel.Name = ctlQuickComparison.DecodeString(966056195, null, 0);

            resources.ApplyResources(this.planner.chainContextMenu, WhatIfSettings.DecodeString(6L, 1052198161, 4));
            this.planner.chainContextMenu.Items.AddRange(new ToolStripItem[] {
                this.planner.expiriesMenuItem,
                this.chainMenuItem,
                this.chainViewMenuItem,
                this.contextSeparator4,
                this.planner.infoMenuItem,
                this.cancelMenuItem,
                this.cancelSeparator,
                this.deleteMenuItem,
                this.planner.downloadMenuItem,
                this.planner.extendedDownloadMenuItem,
                this.planner.downloadSeparator,
                this.planner.rowsMenuItem,
                this.planner.gridMenuItem,
                this.planner.layoutSeparator,
                this.planner.layoutMenuItem,
                this.expandMenuItem,
                this.refreshMenuItem,
                this.planner.actionsSeparator,
                this.collapseAllMenuItem,
                this.viewModeMenuItem,
                this.adminMenuItem});
            this.planner.chainContextMenu.Name = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286639, null, 6);

            resources.ApplyResources(this.planner.expiriesMenuItem, FrmMissingUnderlyingPrice.DecodeString(null, 215175842, 5));
            this.planner.expiriesMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.planner.expiries2MenuItem,
                this.compareMenuItem,
                this.menuItemPrint,
                this.menuSeparator,
                this.addOptionMenuItem});
            this.planner.expiriesMenuItem.Name = frmQuickComparison.DecodeString(null, 8, 8, 1264984610);

            resources.ApplyResources(this.planner.expiries2MenuItem, WhatIfSettings.DecodeString(2L, 1052197950, 3));
            this.planner.expiries2MenuItem.Name = CtlSimpleChain.ReadResourceString(null, 2, 193701597);
            this.planner.expiries2MenuItem.Tag = 2;
            this.planner.expiries2MenuItem.Click += new EventHandler(this.OnExpiriesMenuItemClicked);

            resources.ApplyResources(this.compareMenuItem, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286996, null, 0));
            this.compareMenuItem.Name = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286641, null, 4);
            this.compareMenuItem.Tag = 4;
            this.compareMenuItem.Click += new EventHandler(this.OnExpiriesMenuItemClicked);

            resources.ApplyResources(this.menuItemPrint, CtlSimpleChain.ReadResourceString(null, 4, 193703695));
            this.menuItemPrint.Name = frmQuickComparison.DecodeString(null, 0, 0, 1264985812);
            this.menuItemPrint.Tag = 2000;
            this.menuItemPrint.Click += new EventHandler(this.OnExpiriesMenuItemClicked);

            resources.ApplyResources(this.menuSeparator, CtlSimpleChain.ReadResourceString(null, 2, 193703693));
            this.menuSeparator.Name = ctlQuickComparison.DecodeString(966056036, null, 4);

            resources.ApplyResources(this.addOptionMenuItem, WhatIfSettings.DecodeString(12L, 1052198783, 3));
            this.addOptionMenuItem.Name = FrmMissingUnderlyingPrice.DecodeString(null, 215176452, 3);
            this.addOptionMenuItem.Click += new EventHandler(this.OnCustomExpiriesClicked);

            resources.ApplyResources(this.chainMenuItem, ctlQuickComparison.DecodeString(966056036, null, 0));
            this.chainMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.planner.showFiltersMenuItem,
                this.planner.strikesSeparator,
                this.planner.strikes5MenuItem,
                this.planner.strikes9MenuItem,
                this.planner.strikes17MenuItem,
                this.menuItemViewMode,
                this.exportMenuItem,
                this.planner.strikes49MenuItem,
                this.planner.strikes65MenuItem,
                this.columnsMenuItem,
                this.bottomSeparator,
                this.exportMenuItem2});
            this.chainMenuItem.Name = WhatIfSettings.DecodeString(9L, 1052198366, 7);

            resources.ApplyResources(this.planner.showFiltersMenuItem, FrmMissingUnderlyingPrice.DecodeString(null, 215175295, 1));
            this.planner.showFiltersMenuItem.Name = FrmMissingUnderlyingPrice.DecodeString(null, 215175541, 7);
            this.planner.showFiltersMenuItem.Click += new EventHandler(this.OnFiltersToggled);

            resources.ApplyResources(this.planner.strikesSeparator, ctlQuickComparison.DecodeString(966056197, null, 3));
            this.planner.strikesSeparator.Name = CtlSimpleChain.ReadResourceString(null, 7, 193701581);

            resources.ApplyResources(this.planner.strikes5MenuItem, frmQuickComparison.DecodeString(null, 31, 0, 1264984599));
            this.planner.strikes5MenuItem.Name = CtlSimpleChain.ReadResourceString(null, 8, 193701613);
            this.planner.strikes5MenuItem.Tag = 5;
            this.planner.strikes5MenuItem.Click += new EventHandler(this.OnStrikesMenuItemClicked);

            resources.ApplyResources(this.planner.strikes9MenuItem, frmQuickComparison.DecodeString(null, 29, 6, 1264985851));
            this.planner.strikes9MenuItem.Name = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286784, null, 0);
            this.planner.strikes9MenuItem.Tag = 9;
            this.planner.strikes9MenuItem.Click += new EventHandler(this.OnStrikesMenuItemClicked);

            resources.ApplyResources(this.planner.strikes17MenuItem, FrmMissingUnderlyingPrice.DecodeString(null, 215177960, 5));
            this.planner.strikes17MenuItem.Name = frmQuickComparison.DecodeString(null, 9, 6, 1264985846);
            this.planner.strikes17MenuItem.Tag = 17;
            this.planner.strikes17MenuItem.Click += new EventHandler(this.OnStrikesMenuItemClicked);

            resources.ApplyResources(this.menuItemViewMode, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287544, null, 6));
            this.menuItemViewMode.Name = FrmMissingUnderlyingPrice.DecodeString(null, 215177958, 0);
            this.menuItemViewMode.Tag = 25;
            this.menuItemViewMode.Click += new EventHandler(this.OnStrikesMenuItemClicked);

            resources.ApplyResources(this.exportMenuItem, WhatIfSettings.DecodeString(3L, 1052198190, 1));
            this.exportMenuItem.Name = WhatIfSettings.DecodeString(14L, 1052197358, 7);
            this.exportMenuItem.Tag = 33;
            this.exportMenuItem.Click += new EventHandler(this.OnStrikesMenuItemClicked);

            resources.ApplyResources(this.planner.strikes49MenuItem, CtlSimpleChain.ReadResourceString(null, 2, 193701395));
            this.planner.strikes49MenuItem.Name = ctlQuickComparison.DecodeString(966057511, null, 3);
            this.planner.strikes49MenuItem.Tag = 49;
            this.planner.strikes49MenuItem.Click += new EventHandler(this.OnStrikesMenuItemClicked);

            resources.ApplyResources(this.planner.strikes65MenuItem, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286830, null, 2));
            this.planner.strikes65MenuItem.Name = CtlSimpleChain.ReadResourceString(null, 1, 193701405);
            this.planner.strikes65MenuItem.Tag = 65;
            this.planner.strikes65MenuItem.Click += new EventHandler(this.OnStrikesMenuItemClicked);

            resources.ApplyResources(this.columnsMenuItem, FrmMissingUnderlyingPrice.DecodeString(null, 215175537, 8));
            this.columnsMenuItem.Name = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286819, null, 4);
            this.columnsMenuItem.Tag = 20000;
            this.columnsMenuItem.Click += new EventHandler(this.OnStrikesMenuItemClicked);

            resources.ApplyResources(this.bottomSeparator, FrmMissingUnderlyingPrice.DecodeString(null, 215177933, 6));
            this.bottomSeparator.Name = WhatIfSettings.DecodeString(0L, 1052198610, 1);

            resources.ApplyResources(this.exportMenuItem2, FrmMissingUnderlyingPrice.DecodeString(null, 215177934, 2));
            this.exportMenuItem2.Name = frmQuickComparison.DecodeString(null, 8, 7, 1264985628);
            this.exportMenuItem2.Click += new EventHandler(this.OnCustomStrikesClicked);

            resources.ApplyResources(this.chainViewMenuItem, WhatIfSettings.DecodeString(3L, 1052197341, 1));
            this.chainViewMenuItem.Name = FrmMissingUnderlyingPrice.DecodeString(null, 215177929, 8);
            this.chainViewMenuItem.Click += new EventHandler(this.OnDefaultFiltersClicked);

            resources.ApplyResources(this.contextSeparator4, CtlSimpleChain.ReadResourceString(null, 2, 193702649));
            this.contextSeparator4.Name = WhatIfSettings.DecodeString(3L, 1052197327, 8);

            resources.ApplyResources(this.planner.infoMenuItem, ctlQuickComparison.DecodeString(966057936, null, 1));
            this.planner.infoMenuItem.Name = WhatIfSettings.DecodeString(6L, 1052196920, 2);

            resources.ApplyResources(this.cancelMenuItem, ctlQuickComparison.DecodeString(966057944, null, 2));
            this.cancelMenuItem.Name = WhatIfSettings.DecodeString(2L, 1052196911, 4);

            resources.ApplyResources(this.cancelSeparator, ctlQuickComparison.DecodeString(966057924, null, 3));
            this.cancelSeparator.Name = WhatIfSettings.DecodeString(6L, 1052196882, 8);

            resources.ApplyResources(this.deleteMenuItem, ctlQuickComparison.DecodeString(966056207, null, 6));
            this.deleteMenuItem.Name = WhatIfSettings.DecodeString(6L, 1052196872, 5);
            this.deleteMenuItem.Click += new EventHandler(this.StartChainDownloadWithCallback);

            resources.ApplyResources(this.planner.downloadMenuItem, CtlSimpleChain.ReadResourceString(null, 2, 193701429));
            this.planner.downloadMenuItem.Name = ctlQuickComparison.DecodeString(966057924, null, 4);
            this.planner.downloadMenuItem.Click += new EventHandler(this.StartChainDownload);

            resources.ApplyResources(this.planner.extendedDownloadMenuItem, WhatIfSettings.DecodeString(3L, 1052198166, 4));
            this.planner.extendedDownloadMenuItem.Name = CtlSimpleChain.ReadResourceString(null, 5, 193701431);
            this.planner.extendedDownloadMenuItem.Click += new EventHandler(this.StartExtendedChainDownload);

            resources.ApplyResources(this.planner.downloadSeparator, frmQuickComparison.DecodeString(null, 28, 2, 1264985632));
            this.planner.downloadSeparator.Name = FrmMissingUnderlyingPrice.DecodeString(null, 215176839, 5);

            resources.ApplyResources(this.planner.rowsMenuItem, frmQuickComparison.DecodeString(null, 8, 4, 1264985633));
            this.planner.rowsMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.refreshMenuItem2,
                this.clearLegsMenuItem,
                this.planner.refreshValuesMenuItem});
            this.planner.rowsMenuItem.Name = frmQuickComparison.DecodeString(null, 26, 2, 1264985658);

            resources.ApplyResources(this.refreshMenuItem2, FrmMissingUnderlyingPrice.DecodeString(null, 215177949, 8));
            this.refreshMenuItem2.Name = frmQuickComparison.DecodeString(null, 1, 3, 1264985678);
            this.refreshMenuItem2.Click += new EventHandler(this.RebuildStrikeRows);

            resources.ApplyResources(this.clearLegsMenuItem, WhatIfSettings.DecodeString(7L, 1052196965, 7));
            this.clearLegsMenuItem.Name = FrmMissingUnderlyingPrice.DecodeString(null, 215177898, 4);
            this.clearLegsMenuItem.Click += new EventHandler(this.RebuildOptionRows);

            resources.ApplyResources(this.planner.refreshValuesMenuItem, ctlQuickComparison.DecodeString(966057983, null, 3));
            this.planner.refreshValuesMenuItem.Name = WhatIfSettings.DecodeString(2L, 1052196966, 3);
            this.planner.refreshValuesMenuItem.Click += new EventHandler(this.RefreshChainValues);

            resources.ApplyResources(this.planner.gridMenuItem, CtlSimpleChain.ReadResourceString(null, 8, 193701470));
            this.planner.gridMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.planner.columnsSetMenuItem,
                this.viewModeMenuItem2,
                this.planner.filterMenuItem});
            this.planner.gridMenuItem.Name = CtlSimpleChain.ReadResourceString(null, 0, 193701457);

            resources.ApplyResources(this.planner.columnsSetMenuItem, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286836, null, 5));
            this.planner.columnsSetMenuItem.Name = CtlSimpleChain.ReadResourceString(null, 4, 193701451);
            this.planner.columnsSetMenuItem.Click += new EventHandler(this.ApplyChainColumns);

            resources.ApplyResources(this.viewModeMenuItem2, frmQuickComparison.DecodeString(null, 27, 0, 1264985685));
            this.viewModeMenuItem2.Name = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286733, null, 1);
            this.viewModeMenuItem2.Click += new EventHandler(this.ApplyChainSorting);

            resources.ApplyResources(this.planner.filterMenuItem, FrmMissingUnderlyingPrice.DecodeString(null, 215177915, 7));
            this.planner.filterMenuItem.Name = frmQuickComparison.DecodeString(null, 5, 0, 1264985704);
            this.planner.filterMenuItem.Click += new EventHandler(this.ApplyChainFilter);

            resources.ApplyResources(this.planner.layoutSeparator, WhatIfSettings.DecodeString(8L, 1052196948, 0));
            this.planner.layoutSeparator.Name = FrmMissingUnderlyingPrice.DecodeString(null, 215177908, 5);

            resources.ApplyResources(this.planner.layoutMenuItem, WhatIfSettings.DecodeString(5L, 1052196951, 8));
            this.planner.layoutMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.planner.refreshRequestMenuItem,
                this.planner.columnSelectionMenuItem,
                this.filtersMenuItem,
                this.strategySeparator,
                this.addStrategyMenuItem,
                this.planner.volumeLayoutMenuItem,
                this.menuItemCompare,
                this.editStrategyMenuItem,
                this.clearStrategyMenuItem,
                this.contextSeparator3,
                this.planner.loadLayoutMenuItem,
                this.planner.exportColumnsMenuItem});
            this.planner.layoutMenuItem.Name = WhatIfSettings.DecodeString(15L, 1052196932, 6);

            resources.ApplyResources(this.planner.refreshRequestMenuItem, ctlQuickComparison.DecodeString(966057980, null, 5));
            this.planner.refreshRequestMenuItem.Name = WhatIfSettings.DecodeString(5L, 1052196941, 5);
            this.planner.refreshRequestMenuItem.Click += new EventHandler(this.HandleRefreshRequest);

            resources.ApplyResources(this.planner.columnSelectionMenuItem, CtlSimpleChain.ReadResourceString(null, 2, 193701498));
            this.planner.columnSelectionMenuItem.Name = ctlQuickComparison.DecodeString(966057956, null, 6);
            this.planner.columnSelectionMenuItem.Click += new EventHandler(this.RefreshColumnSelection);

            resources.ApplyResources(this.filtersMenuItem, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286748, null, 7));
            this.filtersMenuItem.Name = CtlSimpleChain.ReadResourceString(null, 0, 193701475);
            this.filtersMenuItem.Click += new EventHandler(this.HandleGridRefresh);

            resources.ApplyResources(this.strategySeparator, frmQuickComparison.DecodeString(null, 10, 4, 1264985724));
            this.strategySeparator.Name = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286742, null, 0);

            resources.ApplyResources(this.addStrategyMenuItem, ctlQuickComparison.DecodeString(966056248, null, 0));
            this.addStrategyMenuItem.Name = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286756, null, 5);
            this.addStrategyMenuItem.Click += new EventHandler(this.OnChainLayoutClicked);

            resources.ApplyResources(this.planner.volumeLayoutMenuItem, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287543, null, 3));
            this.planner.volumeLayoutMenuItem.Name = frmQuickComparison.DecodeString(null, 10, 8, 1264985723);
            this.planner.volumeLayoutMenuItem.Click += new EventHandler(this.OnVolumeLayoutClicked);

            resources.ApplyResources(this.menuItemCompare, WhatIfSettings.DecodeString(3L, 1052197052, 1));
            this.menuItemCompare.Name = FrmMissingUnderlyingPrice.DecodeString(null, 215177887, 3);
            this.menuItemCompare.Click += new EventHandler(this.OnComparisonLayoutClicked);

            resources.ApplyResources(this.editStrategyMenuItem, ctlQuickComparison.DecodeString(966056251, null, 4));
            this.editStrategyMenuItem.Name = WhatIfSettings.DecodeString(11L, 1052197032, 8);
            this.editStrategyMenuItem.Click += new EventHandler(this.OnExtendedChainLayoutClicked);

            resources.ApplyResources(this.clearStrategyMenuItem, ctlQuickComparison.DecodeString(966056247, null, 5));
            this.clearStrategyMenuItem.Name = ctlQuickComparison.DecodeString(966057878, null, 3);
            this.clearStrategyMenuItem.Click += new EventHandler(this.OnExtendedComparisonLayoutClicked);

            resources.ApplyResources(this.contextSeparator3, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182288966, null, 6));
            this.contextSeparator3.Name = CtlSimpleChain.ReadResourceString(null, 7, 193701266);

            resources.ApplyResources(this.planner.loadLayoutMenuItem, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182288984, null, 3));
            this.planner.loadLayoutMenuItem.Name = WhatIfSettings.DecodeString(2L, 1052198588, 1);
            this.planner.loadLayoutMenuItem.Click += new EventHandler(this.LoadColumnLayout);

            resources.ApplyResources(this.planner.exportColumnsMenuItem, frmQuickComparison.DecodeString(null, 9, 2, 1264985991));
            this.planner.exportColumnsMenuItem.Name = WhatIfSettings.DecodeString(11L, 1052198569, 4);
            this.planner.exportColumnsMenuItem.Click += new EventHandler(this.ExportChainColumns);

            resources.ApplyResources(this.expandMenuItem, FrmMissingUnderlyingPrice.DecodeString(null, 215177840, 0));
            this.expandMenuItem.Name = frmQuickComparison.DecodeString(null, 27, 4, 1264986012);
            this.expandMenuItem.Click += new EventHandler(this.ChooseVisibleProperties);

            resources.ApplyResources(this.refreshMenuItem, ctlQuickComparison.DecodeString(966056227, null, 6));
            this.refreshMenuItem.Name = FrmMissingUnderlyingPrice.DecodeString(null, 215177845, 0);
            this.refreshMenuItem.Click += new EventHandler(this.StartRefreshTimer);

            resources.ApplyResources(this.planner.actionsSeparator, ctlQuickComparison.DecodeString(966057905, null, 8));
            this.planner.actionsSeparator.Name = WhatIfSettings.DecodeString(3L, 1052196999, 1);

            resources.ApplyResources(this.collapseAllMenuItem, ctlQuickComparison.DecodeString(966057895, null, 5));
            this.collapseAllMenuItem.Name = WhatIfSettings.DecodeString(11L, 1052197107, 8);
            this.collapseAllMenuItem.Click += new EventHandler(this.HandleItemAction);

            resources.ApplyResources(this.viewModeMenuItem, FrmMissingUnderlyingPrice.DecodeString(null, 215175284, 7));
            this.viewModeMenuItem.Name = ctlQuickComparison.DecodeString(966057903, null, 0);
            this.viewModeMenuItem.Click += new EventHandler(this.OnDetachRequested);

            resources.ApplyResources(this.adminMenuItem, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287547, null, 2));
            this.adminMenuItem.Name = CtlSimpleChain.ReadResourceString(null, 5, 193701253);
            this.adminMenuItem.Click += new EventHandler(this.ExportStrategyDetails);

            // The stream is read under a hidden key from a set not in the source: in its place the two
            // images the key names below are blank ones, so the list keeps its places.
            ImageListStreamer imageStream = resources.GetObject(frmQuickComparison.DecodeString(null, 24, 2, 1264986031)) as ImageListStreamer;
            if (imageStream != null)
                this.planner.imageList.ImageStream = imageStream;
            else
                this.planner.imageList.Images.AddRange(new Image[] { new Bitmap(16, 16), new Bitmap(16, 16) });
            this.planner.imageList.TransparentColor = Color.Transparent;
            this.planner.imageList.Images.SetKeyName(0, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286526, null, 3));
            this.planner.imageList.Images.SetKeyName(1, frmQuickComparison.DecodeString(null, 18, 3, 1264985771));

            resources.ApplyResources(this.planner.updateContextMenu, WhatIfSettings.DecodeString(12L, 1052198589, 7));
            this.planner.updateContextMenu.Items.AddRange(new ToolStripItem[] {
                this.planner.updateMenuItem});
            this.planner.updateContextMenu.Name = WhatIfSettings.DecodeString(0L, 1052198584, 2);

            resources.ApplyResources(this.planner.updateMenuItem, ctlQuickComparison.DecodeString(966056210, null, 2));
            this.planner.updateMenuItem.Name = frmQuickComparison.DecodeString(null, 14, 5, 1264986041);
            this.planner.updateMenuItem.Click += new EventHandler(this.OnChainUpdateRequested);

            resources.ApplyResources(this.headerPanel, frmQuickComparison.DecodeString(null, 24, 2, 1264984547));
            this.headerPanel.CanvasColor = Color.Empty;
            this.headerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.headerPanel.Controls.Add(this.superGrid);
            this.headerPanel.Controls.Add(this.bottomPanel);
            this.headerPanel.DisabledBackColor = Color.Empty;
            this.headerPanel.Name = frmQuickComparison.DecodeString(null, 7, 7, 1264984550);
            this.headerPanel.Style.Alignment = StringAlignment.Center;
            this.headerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.headerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.headerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.headerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.headerPanel.Style.GradientAngle = 90;

            resources.ApplyResources(this.bottomPanel, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287695, null, 0));
            this.bottomPanel.CanvasColor = Color.Empty;
            this.bottomPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bottomPanel.Controls.Add(this.layoutPanel2);
            this.bottomPanel.DisabledBackColor = Color.Empty;
            this.bottomPanel.Name = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287690, null, 5);
            this.bottomPanel.Style.Alignment = StringAlignment.Center;
            this.bottomPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.bottomPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.bottomPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.bottomPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.bottomPanel.Style.GradientAngle = 90;

            resources.ApplyResources(this.contentPanel, FrmMissingUnderlyingPrice.DecodeString(null, 215175287, 3));
            this.contentPanel.CanvasColor = Color.Empty;
            this.contentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contentPanel.Controls.Add(this.layoutPanel);
            this.contentPanel.DisabledBackColor = Color.Empty;
            this.contentPanel.Name = FrmMissingUnderlyingPrice.DecodeString(null, 215175280, 4);
            this.contentPanel.Style.Alignment = StringAlignment.Center;
            this.contentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.contentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.contentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.contentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.contentPanel.Style.GradientAngle = 90;

            resources.ApplyResources(this.layoutPanel, CtlSimpleChain.ReadResourceString(null, 8, 193701296));
            this.layoutPanel.Controls.Add(this.planner.downloadLabel, 0, 0);
            this.layoutPanel.Controls.Add(this.progressBar, 1, 3);
            this.layoutPanel.Controls.Add(this.statusLabel2, 0, 5);
            this.layoutPanel.Name = CtlSimpleChain.ReadResourceString(null, 0, 193701304);

            resources.ApplyResources(this.planner.downloadLabel, CtlSimpleChain.ReadResourceString(null, 5, 193701286));
            this.layoutPanel.SetColumnSpan(this.planner.downloadLabel, 3);
            this.planner.downloadLabel.ForeColor = Color.DimGray;
            this.planner.downloadLabel.Name = CtlSimpleChain.ReadResourceString(null, 0, 193701283);
            this.layoutPanel.SetRowSpan(this.planner.downloadLabel, 2);

            resources.ApplyResources(this.progressBar, FrmMissingUnderlyingPrice.DecodeString(null, 215177821, 3));
            this.progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBar.Name = FrmMissingUnderlyingPrice.DecodeString(null, 215177820, 2);
            this.progressBar.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
            this.progressBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(this.statusLabel2, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182288980, null, 2));
            this.layoutPanel.SetColumnSpan(this.statusLabel2, 3);
            this.statusLabel2.ForeColor = Color.DimGray;
            this.statusLabel2.Name = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182288981, null, 3);

            resources.ApplyResources(this, FrmMissingUnderlyingPrice.DecodeString(null, 215175817, 6));
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.headerPanel);
            this.Name = ctlQuickComparison.DecodeString(966057812, null, 7);
            this.Resize += new EventHandler(this.ShowMissingUnderlyingPrice);

            this.layoutPanel2.ResumeLayout(false);
            this.layoutPanel2.PerformLayout();
            ((ISupportInitialize)this.planner.expandPicture).EndInit();
            this.planner.chainContextMenu.ResumeLayout(false);
            this.planner.updateContextMenu.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
