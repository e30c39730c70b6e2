/*
 * Builds the whole visual tree of GridPartControl in one pass. It constructs every menu item,
 * panel, label, dialog and the grid, then brackets the work with paired suspend and resume steps.
 * In between it configures the grid and its primary panel, fills three context menus (one nested
 * three levels deep), styles two PanelEx containers and nests everything under the control itself.
 * Names, item texts and resource keys come from DecodeString, DecodeText and LookupString calls,
 * and one ComponentResourceManager bound to GridPartControl applies the resource entries stored
 * under those keys. Menu items are tied to handler methods of this class through EventHandler
 * delegates. BuildControls dereferences this.controls from its first statement, so that object
 * must already exist when it is called.
 */
namespace PortfolioCharts {
    using System;
    using System.Collections.Generic;
    
    internal sealed partial class GridPartControl : IxroLio.UI.AbstractPartControl {
    
        /// <summary>
        /// The order of the phases matters. All construction comes first, so any later step can
        /// refer to any field. The suspend calls come before any property or child is set. Menu
        /// trees are filled before the panels are styled. The ResumeLayout calls come last, after
        /// every child and property is in place. A new control must be constructed in the first
        /// phase and, if it is a container, added to both the suspend list and the resume list.
        /// </summary>
        private void BuildControls() {
            // The container has to exist before the three ContextMenuStrip constructors below.
            // Each of them receives it and adds itself to it, so disposing this container also
            // disposes those menus.
            this.controls.components = new System.ComponentModel.Container();
            // ComponentResourceManager finds the resources embedded for the GridPartControl type.
            // Through ApplyResources it copies the entries whose keys begin with a given object
            // name onto that object's properties, choosing values for the current UI culture. This
            // one instance serves every resource step in the method, whether made directly or
            // through ApplyLocalizedResources.
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(GridPartControl));
            // The grid is created here but configured only after the suspend block. It is later
            // added to detailPanel, not to this control directly.
            this.controls.grid = new beeUI.beeSuperGrid();
            // Only the three ContextMenuStrip instances (this one, gridContextMenu and
            // legendContextMenu) take the components container. The menu items, panels and labels
            // are owned through the item collections and Controls collections they are added to
            // further down.
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.controls.components);
            // The menu items constructed from here on are bare instances. Which menu or submenu
            // each one joins is decided only by the item arrays handed over later, so an item
            // created here but left out of every array appears in no menu.
            this.controls.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.controls.separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.controls.renameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.controls.reportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteStrategyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controls.separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controls.redrawMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridMenuItemFive = new System.Windows.Forms.ToolStripMenuItem();
            this.controls.exportStrategiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controls.exportSummaryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.collapseAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controls.loadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controls.validateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            // ColorDialog derives from CommonDialog, a component rather than a Control, so it is
            // never placed in a Controls collection. Its only setup in this method is the pair of
            // calls made between the two menu fills.
            this.controls.colorDialog = new System.Windows.Forms.ColorDialog();
            // This second menu receives the grid's command tree, which, unlike contextMenu,
            // contains nested submenus.
            this.gridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.controls.components);
            this.controls.refreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controls.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controls.gridMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controls.selectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.controls.rowsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortAscendingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controls.sortMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controls.detailsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alertsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controls.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controls.rowRefreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortDescendingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideColumnMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showColumnMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.controls.groupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controls.rowsSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.copyMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            // These two PanelEx containers are the top level under this control. detailPanel later
            // hosts the grid, and MainPanel hosts the table layout panel that holds the colored
            // panels, labels and picture box.
            this.detailPanel = new DevComponents.DotNetBar.PanelEx();
            this.MainPanel = new DevComponents.DotNetBar.PanelEx();
            // The table layout panel arranges nine children in a single row, one per column, as
            // set out where they are added.
            this.controls.legendLayoutPanel = new beeUI.beeTableLayoutPanel();
            // These three plain panels receive only a solid back color, a single border, resources
            // and a name. None of them gets children in this method.
            this.leftPanel = new System.Windows.Forms.Panel();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.bottomPanel = new System.Windows.Forms.Panel();
            // PictureBox implements ISupportInitialize, which is why it is the only control given
            // a BeginInit and EndInit pair around its setup.
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.titleLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.statusLabel2 = new System.Windows.Forms.Label();
            this.controls.legendPanel = new System.Windows.Forms.Panel();
            this.totalLabel = new System.Windows.Forms.Label();
            // The legend menu is filled directly with Items.AddRange near the end, while the other
            // two menus are filled through AddToolStripItems calls.
            this.controls.legendContextMenu = new System.Windows.Forms.ContextMenuStrip(this.controls.components);
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controls.legendSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.controls.legendMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            // The controls passed here and in the next lines are contextMenu, gridContextMenu,
            // detailPanel, MainPanel, legendLayoutPanel, legendContextMenu and finally this. Each
            // of them receives ResumeLayout(false) near the end of the method, in the same order.
            // Adding or removing a container in one list therefore means doing the same in the
            // other.
            OptionPanelState.SuspendAndBringToFront<System.Windows.Forms.Control>(this.contextMenu, 978, 945);
            OptionPanelState.SuspendAndBringToFront<System.Windows.Forms.Control>(this.gridContextMenu, 244, 151);
            OptionPanelState.SuspendAndBringToFront<System.Windows.Forms.Control>(this.detailPanel, 442, 473);
            OptionPanelState.SuspendAndBringToFront<System.Windows.Forms.Control>(this.MainPanel, 600, 571);
            OptionPanelState.SuspendAndBringToFront<System.Windows.Forms.Control>(this.controls.legendLayoutPanel, 990, 957);
            ((global::System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            OptionPanelState.SuspendAndBringToFront<System.Windows.Forms.Control>(this.controls.legendContextMenu, 482, 385);
            // The control itself goes through a different helper than the child containers, but it
            // too is paired with the final this.ResumeLayout(false).
            ChartElementHelper.SuspendControl<System.Windows.Forms.Control>(this, 372, 'Ĵ');
            // From here until the first menu is filled, every step configures the grid. The first
            // six calls take the grid control itself (two color calls, resources, an expand button
            // type, a text and its name). The calls after them take its primary panel.
            IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.SetControlBackColor<System.Windows.Forms.Control>(this.controls.grid, ColorSettingsControl.GetNamedColor(49, '<'), 'Ȩ', 541);
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.grid, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(16, 0, 456480722), 369, 'Ŕ');
            // The enum arguments here and in the panel settings below are numeric casts, so each
            // binds to whichever DotNetBar member carries that value. Only the enum's definition
            // shows which option a given number selects.
            PortfolioChartControl2.ApplyExpandButtonType<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.controls.grid, (DevComponents.DotNetBar.SuperGrid.ExpandButtonType)0, 'ƪ', 'ƺ');
            IxroLio.Portfolio.Resources.Controls.ctlPortfolio.SetControlColor<System.Windows.Forms.Control>(this.controls.grid, HedgeSettingsForm.GetDefaultColor(15, 3), '̾', 789);
            IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.ApplyGridText<DevComponents.DotNetBar.SuperGrid.SuperGridControl, string>(this.controls.grid, ChartElementHelper.DecodeString(2, 0, typeof(AnalysisTypeMarker), 27350651), '\u0090', 198);
            PortfolioColorSettingsControl2.SetControlName<System.Windows.Forms.Control, string>(this.controls.grid, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(18, 0, 456480722), 539, 638);
            // Each panel setting fetches the panel again through GetPrimaryGridPanel instead of
            // keeping it in a local. Every one of these calls starts from this.controls.grid, so a
            // new panel setting can follow the same form.
            HedgeSettingsForm.ApplyGridPanelOptions<DevComponents.DotNetBar.SuperGrid.GridPanel>(ColorSettingsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.controls.grid, 875, 'ͬ'), false, 762, 725);
            BloombergImportForm.ConfigureGridPanel<DevComponents.DotNetBar.SuperGrid.GridPanel>(ColorSettingsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.controls.grid, 512, 'ȇ'), true, 92, 'l');
            HedgeSettingsForm.ApplyGridPanelOptions<DevComponents.DotNetBar.SuperGrid.GridPanel>(ColorSettingsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.controls.grid, 784, '̗'), true, 68, 116);
            RateRow.SetGridAutoSize<DevComponents.DotNetBar.SuperGrid.GridPanel>(ColorSettingsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.controls.grid, 733, '˚'), (DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode)7, 'Č', 'ī');
            // The header object is obtained from the panel through GetColumnHeader and given 40.
            // SetDefaultRowHeight on the next line gives the panel itself 24, so header and rows
            // are sized by separate calls.
            IxroLio.Portfolio.Resources.Import.SetRowHeight<DevComponents.DotNetBar.SuperGrid.GridColumnHeader>(ChartPartControl.GetColumnHeader<DevComponents.DotNetBar.SuperGrid.GridPanel>(ColorSettingsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.controls.grid, 777, '̎'), 702, 733), 40, 185, 233);
            ChartPartControl4.SetDefaultRowHeight<DevComponents.DotNetBar.SuperGrid.GridPanel>(ColorSettingsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.controls.grid, 167, '\u00A0'), 24, 378, 335);
            // This expand-button call targets the primary panel with value 2, while the earlier
            // expand-button call targeted the grid control with value 0. The two are separate
            // settings on different objects.
            SimulationAnalysisView.SetExpandButtonType<DevComponents.DotNetBar.SuperGrid.GridPanel>(ColorSettingsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.controls.grid, 190, '¹'), (DevComponents.DotNetBar.SuperGrid.ExpandButtonType)2, 263, 281);
            IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.SetFilterLevel<DevComponents.DotNetBar.SuperGrid.GridPanel>(ColorSettingsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.controls.grid, 310, 'ı'), (DevComponents.DotNetBar.SuperGrid.FilterLevel)0, 'Ϫ', 1017);
            // The group-by row is reached through GetGroupByRow on the primary panel and receives
            // a string from DecodeString, following the same fetch-then-set chain as the column
            // header above.
            IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.SetGroupByRowText<DevComponents.DotNetBar.SuperGrid.GridGroupByRow, string>(StrategyChartPart.GetGroupByRow<DevComponents.DotNetBar.SuperGrid.GridPanel>(ColorSettingsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.controls.grid, 523, 'Ȍ'), 285, 'Ĩ'), ChartElementHelper.DecodeString(15, 6, typeof(CommitmentPieChartPart.FixedColor), 27350950), 355, 341);
            IxroLio.Portfolio.Import.GallalorImportPhysical.SetGridPanelFlag<DevComponents.DotNetBar.SuperGrid.GridPanel>(ColorSettingsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.controls.grid, 88, '_'), false, 372, 296);
            global::PortfolioCharts.ChartHelper.SetContainerFlag<DevComponents.DotNetBar.SuperGrid.GridContainer>(ColorSettingsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.controls.grid, 407, 'Ɛ'), true, 515, 'ɪ');
            // The index offset of 1 and the width of 40 are passed to two separate row-header
            // calls on the same panel.
            SimulationAnalysisView.SetRowHeaderIndexOffset<DevComponents.DotNetBar.SuperGrid.GridPanel>(ColorSettingsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.controls.grid, 327, 'ŀ'), 1, 969, 984);
            SuspendedContextPair.SetRowHeaderWidth<DevComponents.DotNetBar.SuperGrid.GridPanel>(ColorSettingsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.controls.grid, 22, '\u0011'), 40, 'Ɍ', 'ȃ');
            PortfolioColorSettingsControl2.SetShowCheckBox<DevComponents.DotNetBar.SuperGrid.GridContainer>(ColorSettingsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.controls.grid, 702, 'ʹ'), false, 711, 717);
            // ApplyGridPanelOptions runs a third and a fourth time here, with false and then true,
            // repeating the false and true pair of the first two calls. Because the calls run in
            // sequence, any setting they share keeps the value from the last call.
            HedgeSettingsForm.ApplyGridPanelOptions<DevComponents.DotNetBar.SuperGrid.GridPanel>(ColorSettingsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.controls.grid, 867, 'ͤ'), false, 135, 182);
            HedgeSettingsForm.ApplyGridPanelOptions<DevComponents.DotNetBar.SuperGrid.GridPanel>(ColorSettingsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.controls.grid, 675, 'ʤ'), true, 55, 5);
            // SetContainerFlag was called with true earlier and now with false. If both calls
            // reach the same setting, false is the value that stays.
            global::PortfolioCharts.ChartHelper.SetContainerFlag<DevComponents.DotNetBar.SuperGrid.GridContainer>(ColorSettingsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.controls.grid, 266, 'č'), false, 11, 'a');
            // This receives the same 24 as SetDefaultRowHeight above. A change to one of the two
            // values does not carry over to the other.
            StrategyChartPart.SetVirtualRowHeight<DevComponents.DotNetBar.SuperGrid.GridPanel>(ColorSettingsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.controls.grid, 213, 'Ò'), 24, 164, 228);
            // The first context menu receives 17 entries in exactly this order. Four of them are
            // separators (separator1, contextSeparator, separator2, menuSeparator), which split
            // the menu into five groups. For example, the first group is openMenuItem and
            // exportMenuItem2, and the last is collapseAllMenuItem, loadMenuItem and
            // validateMenuItem. Positions follow this array, not the order in which the items were
            // constructed.
            RateRow.AddToolStripItems<System.Windows.Forms.ToolStripItemCollection>(PortfolioSettingsPanel3.GetToolStripItems<System.Windows.Forms.ToolStrip>(this.contextMenu, 304, 361), new System.Windows.Forms.ToolStripItem[] {
                        this.controls.openMenuItem,
                        this.exportMenuItem2,
                        this.controls.separator1,
                        this.controls.renameMenuItem,
                        this.contextSeparator,
                        this.controls.reportMenuItem,
                        this.deleteStrategyMenuItem,
                        this.controls.separator2,
                        this.copyMenuItem,
                        this.controls.redrawMenuItem,
                        this.gridMenuItemFive,
                        this.controls.exportStrategiesMenuItem,
                        this.controls.exportSummaryMenuItem,
                        this.menuSeparator,
                        this.collapseAllMenuItem,
                        this.controls.loadMenuItem,
                        this.controls.validateMenuItem}, 383, 'ı');
            // Once its items are attached, the menu itself gets a name and its resource entries.
            // gridContextMenu repeats the same name-then-resources pattern further down.
            PortfolioColorSettingsControl2.SetControlName<System.Windows.Forms.Control, string>(this.contextMenu, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(0, 1271192644, null, typeof(GridPartControl.CellCache)), 215, 178);
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.contextMenu, TextDecoder.LookupString(1020529368, 1, 1), 906, 'ί');
            // Every entry of this menu is set up with the same steps in the same order. A
            // SetItemText call comes first, then an ApplyLocalizedResources call with a resource
            // key, and, for the 13 entries that are not separators, an AddClickHandler call that
            // names the method to run. Because the resource step follows the text step, a value
            // the resources supply for the same property is the one that remains. openMenuItem is
            // the first entry and runs OpenSelectedStrategies.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.openMenuItem, TextDecoder.LookupString(1020529604, 14, 0), 714, '˿');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.openMenuItem, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(19, 5, 456480714), 861, '\u0378');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.controls.openMenuItem, new System.EventHandler(this.OpenSelectedStrategies), 681, '˔');
            // exportMenuItem2, the second entry of the first group, is paired with
            // ProcessSelectedStrategies. Field names and bound methods in this method do not
            // follow one pattern, so the delegate, not the field name, shows what a click runs.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.exportMenuItem2, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409444, 10, 6), 225, 'Ô');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.exportMenuItem2, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(18, 3, 456479816), 953, 'Μ');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.exportMenuItem2, new System.EventHandler(this.ProcessSelectedStrategies), 773, '\u0378');
            // Separators go through the same text and resource steps as items but never receive an
            // AddClickHandler call.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.separator1, TextDecoder.LookupString(1020529621, 3, 3), 278, 'ģ');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.separator1, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(1, 1271192635, null, typeof(CorrelationSettingsControl)), 63, '\u001A');
            // renameMenuItem is the only entry of the second group, which lies between separator1
            // and contextSeparator. It is bound to RenameStrategy.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.renameMenuItem, ChartPartControl4.DecodeString(3, null, 1202620509, null), 447, 'Ɗ');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.renameMenuItem, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(4, 1271192934, null, typeof(CommitmentPieChartPart.FixedColor)), 515, 'Ȧ');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.controls.renameMenuItem, new System.EventHandler(this.RenameStrategy), 400, 'ǭ');
            // contextSeparator closes the single-entry rename group and opens the third group.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.contextSeparator, ChartElementHelper.DecodeString(8, 7, typeof(PortfolioSettingsPanel), 27349586), 867, '͖');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.contextSeparator, ChartPartControl2.DecodeString(6, 1813050328, typeof(PayoffAnalysisControl.AnalysisInputs), 8L), 444, 'ƙ');
            // reportMenuItem is the first of the two entries in the third group and is bound to
            // ReportStrategyIssues.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.reportMenuItem, ChartPartControl2.DecodeString(8, 1813049472, typeof(GridPartControl.AlertGridPanel.ItemHolderTen), 2L), 504, 'Ǎ');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.reportMenuItem, ChartPartControl2.DecodeString(5, 1813049894, typeof(PortfolioColorSettingsControl), 11L), 361, 'Ō');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.controls.reportMenuItem, new System.EventHandler(this.ReportStrategyIssues), 126, '\u0003');
            // deleteStrategyMenuItem, the second entry of the third group, is paired with
            // RaiseSelectionChanged.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.deleteStrategyMenuItem, BloombergSecurityImporter.DecodeString('&', 790973370, null, 7), 812, '̙');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.deleteStrategyMenuItem, ChartPartControl3.DecodeString(1, typeof(PortfolioSettingsPanel3), typeof(PortfolioChartControl2.DelegateCache), 1105044090), 831, '̚');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.deleteStrategyMenuItem, new System.EventHandler(this.RaiseSelectionChanged), 78, '3');
            // separator2 ends the third group. The five entries after it form the largest group in
            // this menu.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.separator2, ChartPartControl2.DecodeString(4, 1813049590, typeof(IxroLio.Portfolio.Forms.HedgeSettings.FrmHedgeSettings), 9L), 215, 'â');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.separator2, IxroLio.Portfolio.Properties.Resources.DecodeString(0, 1854806218, 5L), 595, 'ɶ');
            // copyMenuItem opens the five-entry group and is paired with RedrawIfChanged.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.copyMenuItem, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409480, 12, 3), 71, 'r');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.copyMenuItem, ChartPartControl3.DecodeString(6, typeof(CashFlowChartPart.ProjectionCalculator), typeof(PayoffSettingsPanel), 1105044022), 889, '͜');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.copyMenuItem, new System.EventHandler(this.RedrawIfChanged), 28, 'a');
            // redrawMenuItem is bound to RedrawAfterUpdate, a different method from the
            // RedrawIfChanged bound to the entry just above it.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.redrawMenuItem, TextDecoder.LookupString(1020529634, 12, 1), 508, 'ǉ');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.redrawMenuItem, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(17, 8, 456479866), 323, 'Ŧ');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.controls.redrawMenuItem, new System.EventHandler(this.RedrawAfterUpdate), 982, 'Ϋ');
            // gridMenuItemFive, the third entry of the group, is paired with OpenUnderlyingCharts.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.gridMenuItemFive, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409524, 0, 5), 251, 'Î');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.gridMenuItemFive, ChartPartControl4.DecodeString(1, null, 1202621181, null), 94, '{');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.gridMenuItemFive, new System.EventHandler(this.OpenUnderlyingCharts), 824, 'ͅ');
            // exportStrategiesMenuItem and exportSummaryMenuItem sit next to each other and are
            // bound to ExportStrategies and ExportStrategySummary respectively.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.exportStrategiesMenuItem, TextDecoder.LookupString(1020529662, 1, 0), 219, 'î');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.exportStrategiesMenuItem, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409954, 13, 4), 936, '\u038D');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.controls.exportStrategiesMenuItem, new System.EventHandler(this.ExportStrategies), 246, '\u008B');
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.exportSummaryMenuItem, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(18, 2, 456478903), 213, 'à');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.exportSummaryMenuItem, TextDecoder.LookupString(1020528688, 5, 0), 682, 'ʏ');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.controls.exportSummaryMenuItem, new System.EventHandler(this.ExportStrategySummary), 591, 'Ȳ');
            // menuSeparator is the fourth and last separator and starts the final three-entry
            // group.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.menuSeparator, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(3, 1271193533, null, typeof(IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioViewState)), 815, '̚');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.menuSeparator, ChartPartControl3.DecodeString(2, typeof(PortfolioPartMarker), typeof(GridPartControl.AlertGridPanel.AlertItemHolder3), 1105043976), 95, 'z');
            // collapseAllMenuItem is paired with HandleRefresh.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.collapseAllMenuItem, ChartPartControl4.DecodeString(3, null, 1202622214, null), 30, '+');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.collapseAllMenuItem, ChartPartControl4.DecodeString(2, null, 1202621071, null), 152, '½');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.collapseAllMenuItem, new System.EventHandler(this.HandleRefresh), 144, 'í');
            // loadMenuItem, the 16th entry, is bound to HandleStrategyLoad.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.loadMenuItem, ChartPartControl3.DecodeString(7, typeof(StrategyGridForm.SortKeyCache), typeof(NewLineTypeMarker), 1105043847), 633, 'Ɍ');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.loadMenuItem, ChartPartControl3.DecodeString(8, typeof(AnalysisTypeMarker), typeof(CommitmentPieChartPart.RefreshWorker), 1105044013), 263, 'Ģ');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.controls.loadMenuItem, new System.EventHandler(this.HandleStrategyLoad), 285, 'Š');
            // validateMenuItem is the 17th and last entry and is bound to ValidateSelection.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.validateMenuItem, TextDecoder.LookupString(1020529554, 2, 4), 666, 'ʯ');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.validateMenuItem, IxroLio.Portfolio.Properties.Resources.DecodeString(6, 1854806509, 0L), 833, 'ͤ');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.controls.validateMenuItem, new System.EventHandler(this.ValidateSelection), 518, 'ɻ');
            // Both calls on the color dialog pass true. Nothing else in this method touches the
            // dialog.
            PortfolioSettingsPanel3.ColorDialogHelper<System.Windows.Forms.ColorDialog>(this.controls.colorDialog, true, 666, 643);
            SimulationSettingsPanel.SetFullOpen<System.Windows.Forms.ColorDialog>(this.controls.colorDialog, true, 379, 295);
            // The grid's menu has six top-level entries: four clickable items, menuSeparator2, and
            // rowsMenuItem, which is the root of a submenu tree filled below. The tree goes three
            // levels deep. For example, the path gridContextMenu, then rowsMenuItem, then
            // sortAscendingMenuItem leads to sortMenuItem.
            RateRow.AddToolStripItems<System.Windows.Forms.ToolStripItemCollection>(PortfolioSettingsPanel3.GetToolStripItems<System.Windows.Forms.ToolStrip>(this.gridContextMenu, 580, 541), new System.Windows.Forms.ToolStripItem[] {
                        this.controls.refreshMenuItem,
                        this.controls.settingsMenuItem,
                        this.controls.gridMenuItem,
                        this.controls.selectionMenuItem,
                        this.menuSeparator2,
                        this.controls.rowsMenuItem}, 727, 'ʙ');
            // As with contextMenu, the menu is named and given resources only after its item array
            // is attached.
            PortfolioColorSettingsControl2.SetControlName<System.Windows.Forms.Control, string>(this.gridContextMenu, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(1, 1271192645, null, typeof(CollectionHelpers)), 231, 130);
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.gridContextMenu, ChartPartControl2.DecodeString(6, 1813049878, typeof(ChartPartControl.ChartSnapshot), 2L), 846, 'ͫ');
            // The four direct commands of this menu are bound to OnRefreshClick, OnSettingsClick,
            // OnGridClick and OnSelectionClick, in that order. Each follows the same text,
            // resources and handler sequence as in the first menu.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.refreshMenuItem, IxroLio.Portfolio.Properties.Resources.DecodeString(0, 1854806941, 12L), 822, '̃');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.refreshMenuItem, ChartPartControl3.DecodeString(5, typeof(ChartPartControl.DelegateCache), typeof(AxisAccess), 1105043661), 211, 'ö');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.controls.refreshMenuItem, new System.EventHandler(this.OnRefreshClick), 689, 'ˌ');
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.settingsMenuItem, ChartPartControl2.DecodeString(0, 1813049567, typeof(SimulationChartPanel2), 15L), 800, '̕');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.settingsMenuItem, TextDecoder.LookupString(1020528642, 13, 1), 922, 'ο');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.controls.settingsMenuItem, new System.EventHandler(this.OnSettingsClick), 919, 'Ϫ');
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.gridMenuItem, ChartPartControl4.DecodeString(4, null, 1202622327, null), 985, 'Ϭ');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.gridMenuItem, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409551, 14, 5), 831, '̚');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.controls.gridMenuItem, new System.EventHandler(this.OnGridClick), 613, 'Ș');
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.selectionMenuItem, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409051, 8, 3), 454, 'ǳ');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.selectionMenuItem, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(6, 1271193065, null, typeof(TextDecoder.StringCache)), 699, 'ʞ');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.controls.selectionMenuItem, new System.EventHandler(this.OnSelectionClick), 693, 'ˈ');
            // menuSeparator2 separates the four direct commands from rowsMenuItem, the only
            // top-level entry here that opens a dropdown.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.menuSeparator2, IxroLio.Portfolio.Properties.Resources.DecodeString(0, 1854806914, 14L), 149, '\u00A0');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.menuSeparator2, ChartPartControl4.DecodeString(0, null, 1202621057, null), 601, 'ɼ');
            // rowsMenuItem's dropdown gets five entries. sortAscendingMenuItem, saveMenuItem and
            // filterMenuItem each open a further dropdown, and rowsSeparator and copyMenuItem2
            // come after them. Children are attached before the parent's own text and resources,
            // which works because every item was already constructed.
            RateRow.AddToolStripItems<System.Windows.Forms.ToolStripItemCollection>(PortfolioSettingsPanel4.GetDropDownItems<System.Windows.Forms.ToolStripDropDownItem>(this.controls.rowsMenuItem, 911, 999), new System.Windows.Forms.ToolStripItem[] {
                        this.sortAscendingMenuItem,
                        this.controls.saveMenuItem,
                        this.filterMenuItem,
                        this.controls.rowsSeparator,
                        this.copyMenuItem2}, 461, 'ƃ');
            // rowsMenuItem is given text and resources but no AddClickHandler call. It only opens
            // its dropdown.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.rowsMenuItem, ChartPartControl3.DecodeString(5, typeof(GridPartControl.AlertGridPanel.ItemHolderThirteen), typeof(ChartPartControl2), 1105043861), 746, '˟');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.rowsMenuItem, TextDecoder.LookupString(1020528683, 7, 0), 604, 'ɹ');
            // sortAscendingMenuItem holds three entries, sortMenuItem, detailsMenuItem and
            // alertsMenuItem, which are the deepest level in this method.
            RateRow.AddToolStripItems<System.Windows.Forms.ToolStripItemCollection>(PortfolioSettingsPanel4.GetDropDownItems<System.Windows.Forms.ToolStripDropDownItem>(this.sortAscendingMenuItem, 140, 228), new System.Windows.Forms.ToolStripItem[] {
                        this.controls.sortMenuItem,
                        this.controls.detailsMenuItem,
                        this.alertsMenuItem}, 926, 'ϐ');
            // Like rowsMenuItem, this parent entry gets text and resources but no click delegate.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.sortAscendingMenuItem, BloombergSecurityImporter.DecodeString('ë', 790973357, null, 4), 39, '\u0012');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.sortAscendingMenuItem, ChartPartControl3.DecodeString(7, typeof(ChartPartControl3.ChartMode), typeof(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram), 1105043993), 590, 'ɫ');
            // sortMenuItem and detailsMenuItem are bound to OnSortClick and OnDetailsClick.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.sortMenuItem, IxroLio.Portfolio.Properties.Resources.DecodeString(4, 1854806968, 5L), 188, '\u0089');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.sortMenuItem, BloombergSecurityImporter.DecodeString('@', 790972796, null, 5), 378, 'ş');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.controls.sortMenuItem, new System.EventHandler(this.OnSortClick), 469, 'ƨ');
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.detailsMenuItem, ChartPartControl2.DecodeString(8, 1813049561, typeof(PortfolioViewControl), 4L), 203, 'þ');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.detailsMenuItem, IxroLio.Portfolio.Properties.Resources.DecodeString(6, 1854806089, 5L), 210, '÷');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.controls.detailsMenuItem, new System.EventHandler(this.OnDetailsClick), 740, 'ʙ');
            // alertsMenuItem, the last entry at the deepest level, is paired with DispatchRowEdit.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.alertsMenuItem, BloombergSecurityImporter.DecodeString('é', 790973251, null, 1), 654, 'ʻ');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.alertsMenuItem, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409548, 12, 3), 57, '\u001C');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.alertsMenuItem, new System.EventHandler(this.DispatchRowEdit), 40, 'U');
            // saveMenuItem holds two entries, rowRefreshMenuItem and sortDescendingMenuItem.
            RateRow.AddToolStripItems<System.Windows.Forms.ToolStripItemCollection>(PortfolioSettingsPanel4.GetDropDownItems<System.Windows.Forms.ToolStripDropDownItem>(this.controls.saveMenuItem, 106, 2), new System.Windows.Forms.ToolStripItem[] {
                        this.controls.rowRefreshMenuItem,
                        this.sortDescendingMenuItem}, 404, 'ǚ');
            // saveMenuItem is the only dropdown owner in this method that also receives a click
            // delegate, DispatchRowSave, right after its resources.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.saveMenuItem, BloombergSecurityImporter.DecodeString('\u0082', 790973307, null, 1), 967, 'ϲ');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.saveMenuItem, BloombergSecurityImporter.DecodeString('\u009C', 790972780, null, 8), 875, '͎');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.controls.saveMenuItem, new System.EventHandler(this.DispatchRowSave), 902, 'ϻ');
            // rowRefreshMenuItem is bound to DispatchRowRefresh.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.rowRefreshMenuItem, ChartElementHelper.DecodeString(3, 7, typeof(SecurityPricer.BarSeriesHolder), 27349615), 683, 'ʞ');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.rowRefreshMenuItem, BloombergSecurityImporter.DecodeString('ü', 790972752, null, 7), 720, '˵');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.controls.rowRefreshMenuItem, new System.EventHandler(this.DispatchRowRefresh), 460, 'Ʊ');
            // sortDescendingMenuItem, the second child of saveMenuItem, is paired with
            // DispatchRowCopy.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.sortDescendingMenuItem, TextDecoder.LookupString(1020529569, 12, 7), 21, ' ');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.sortDescendingMenuItem, IxroLio.Portfolio.Properties.Resources.DecodeString(5, 1854806093, 7L), 348, 'Ź');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.sortDescendingMenuItem, new System.EventHandler(this.DispatchRowCopy), 830, '̓');
            // filterMenuItem holds five entries: hideColumnMenuItem and showColumnMenuItem, then
            // copyMenuSeparator, then groupMenuItem and exportMenuItem. The separator splits them
            // into two pairs.
            RateRow.AddToolStripItems<System.Windows.Forms.ToolStripItemCollection>(PortfolioSettingsPanel4.GetDropDownItems<System.Windows.Forms.ToolStripDropDownItem>(this.filterMenuItem, 459, 419), new System.Windows.Forms.ToolStripItem[] {
                        this.hideColumnMenuItem,
                        this.showColumnMenuItem,
                        this.copyMenuSeparator,
                        this.controls.groupMenuItem,
                        this.exportMenuItem}, 172, 'â');
            // filterMenuItem gets text and resources but no click delegate, like the other parents
            // except saveMenuItem.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.filterMenuItem, IxroLio.Portfolio.Properties.Resources.DecodeString(0, 1854806615, 9L), 42, '\u001F');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.filterMenuItem, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(16, 2, 456479764), 942, '\u038B');
            // hideColumnMenuItem is paired with DispatchRowFilter.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.hideColumnMenuItem, BloombergSecurityImporter.DecodeString('\u000C', 790973207, null, 1), 823, '̂');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.hideColumnMenuItem, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(1, 1271192893, null, typeof(IxroLio.Portfolio.Views.ctlViewHistoryMesh.MeshState)), 449, 'Ǥ');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.hideColumnMenuItem, new System.EventHandler(this.DispatchRowFilter), 44, 'Q');
            // showColumnMenuItem is paired with DispatchRowSort.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.showColumnMenuItem, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(3, 2, 456479582), 172, '\u0099');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.showColumnMenuItem, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(0, 1271192889, null, typeof(PortfolioChartControl.ChartDataState)), 572, 'ș');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.showColumnMenuItem, new System.EventHandler(this.DispatchRowSort), 917, 'Ϩ');
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.copyMenuSeparator, TextDecoder.LookupString(1020529585, 1, 3), 586, 'ɿ');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.copyMenuSeparator, ChartPartControl4.DecodeString(4, null, 1202620947, null), 328, 'ŭ');
            // groupMenuItem and exportMenuItem form the second pair in filterMenuItem's dropdown
            // and are bound to DispatchRowGroup and DispatchRowExport.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.groupMenuItem, BloombergSecurityImporter.DecodeString('¯', 790973186, null, 4), 807, '̒');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.groupMenuItem, BloombergSecurityImporter.DecodeString('\u0017', 790972858, null, 6), 232, 'Í');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.controls.groupMenuItem, new System.EventHandler(this.DispatchRowGroup), 106, '\u0017');
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.exportMenuItem, ChartPartControl3.DecodeString(2, typeof(ChartPartControl3.ChartMode), typeof(GridPartControl.CellClickHandler), 1105043811), 338, 'ŧ');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.exportMenuItem, TextDecoder.LookupString(1020528642, 7, 4), 375, 'Œ');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.exportMenuItem, new System.EventHandler(this.DispatchRowExport), 690, 'ˏ');
            // rowsSeparator belongs to rowsMenuItem's dropdown, not to filterMenuItem's, even
            // though it is configured after the filter entries.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.controls.rowsSeparator, BloombergSecurityImporter.DecodeString('\u0016', 790973243, null, 8), 791, '̢');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.rowsSeparator, ChartPartControl3.DecodeString(5, typeof(GridPartControl), typeof(OptionPanelState), 1105044035), 320, 'ť');
            // copyMenuItem2 is the last entry of rowsMenuItem's dropdown and is paired with
            // DispatchRowPrint.
            HedgeSettingsControl.SetItemText<string, System.Windows.Forms.ToolStripItem>(this.copyMenuItem2, IxroLio.Portfolio.Properties.Resources.DecodeString(5, 1854806593, 7L), 177, '\u0084');
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.copyMenuItem2, ChartPartControl2.DecodeString(7, 1813049869, typeof(PortfolioChartControl.AmountState), 8L), 479, 'Ǻ');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AddClickHandler<System.Windows.Forms.ToolStripItem, System.EventHandler>(this.copyMenuItem2, new System.EventHandler(this.DispatchRowPrint), 268, 'ű');
            // detailPanel is styled entirely through helper calls: canvas color Empty, style value
            // 9, then the grid as a child, disabled back color Empty, resources and name.
            ColorSettingsControl.SetPanelCanvasColor<DevComponents.DotNetBar.PanelEx>(this.detailPanel, System.Drawing.Color.Empty, 622, 592);
            global::PortfolioCharts.StyleHelper.SetColorSchemeStyle<DevComponents.DotNetBar.PanelEx>(this.detailPanel, (DevComponents.DotNetBar.eDotNetBarStyle)9, 307, 'ĳ');
            // The grid is the only child added to detailPanel here, so the grid is positioned and
            // sized within detailPanel's client area rather than within this control's.
            PortfolioSettingsPanel2.GetControlCollection<System.Windows.Forms.Control>(this.detailPanel, 'Î', 184).Add(this.controls.grid);
            ColorSettingsControl.SetPanelDisabledBackColor<DevComponents.DotNetBar.PanelEx>(this.detailPanel, System.Drawing.Color.Empty, 647, 750);
            PortfolioChartControl2.ApplyLocalizedResources<global::System.ComponentModel.ComponentResourceManager, object, string>(resources, this.detailPanel, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(3, 1271193063, null, typeof(PortfolioChartControl.DisplayContext)), 915, 'ζ');
            PortfolioColorSettingsControl2.SetControlName<System.Windows.Forms.Control, string>(this.detailPanel, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(4, 1271193056, null, typeof(ChartPartControl4.StrategyClosure)), 801, 836);
            // The panel's ItemStyle is fetched again through GetPanelItemStyle for each of the
            // following calls. In order they pass centered alignment, color scheme parts 51 and 52
            // to the back color, border type 1, part 53 to the border color, part 54 to the fore
            // color and gradient angle 90. MainPanel receives alignment, border type, parts 51, 53
            // and 54 and angle 90 by direct assignment, so restyling both panels means changing
            // both places.
            BloombergImportForm.SetItemAlignment<DevComponents.DotNetBar.ItemStyle>(SuspendedContextPair.GetPanelItemStyle<DevComponents.DotNetBar.PanelEx>(this.detailPanel, 25, 83), System.Drawing.StringAlignment.Center, 170, 246);
            ComparisonHelper.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(global::PortfolioCharts.StyleHelper.GetBackColor<DevComponents.DotNetBar.ItemStyle>(SuspendedContextPair.GetPanelItemStyle<DevComponents.DotNetBar.PanelEx>(this.detailPanel, 118, 60), 577, 580), (DevComponents.DotNetBar.eColorSchemePart)51, 213, 'ã');
            ComparisonHelper.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(global::PortfolioCharts.StyleHelper.GetBackColor<DevComponents.DotNetBar.ItemStyle>(SuspendedContextPair.GetPanelItemStyle<DevComponents.DotNetBar.PanelEx>(this.detailPanel, 131, 201), 16, 22), (DevComponents.DotNetBar.eColorSchemePart)52, 358, 'Ő');
            PortfolioGridControl.SetBorder<DevComponents.DotNetBar.ItemStyle>(SuspendedContextPair.GetPanelItemStyle<DevComponents.DotNetBar.PanelEx>(this.detailPanel, 505, 435), (DevComponents.DotNetBar.eBorderType)1, 403, 384);
            ComparisonHelper.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(HedgeChartControl.GetBorderColor<DevComponents.DotNetBar.ItemStyle>(SuspendedContextPair.GetPanelItemStyle<DevComponents.DotNetBar.PanelEx>(this.detailPanel, 785, 859), 584, 573), (DevComponents.DotNetBar.eColorSchemePart)53, 471, 'ǡ');
            ComparisonHelper.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(ComparisonHelper.GetForeColor<DevComponents.DotNetBar.ItemStyle>(SuspendedContextPair.GetPanelItemStyle<DevComponents.DotNetBar.PanelEx>(this.detailPanel, 508, 438), 'S', 108), (DevComponents.DotNetBar.eColorSchemePart)54, 553, 'ȟ');
            global::PortfolioCharts.StrategyHelpers.SetGradientAngle<DevComponents.DotNetBar.ItemStyle>(SuspendedContextPair.GetPanelItemStyle<DevComponents.DotNetBar.PanelEx>(this.detailPanel, 75, 1), 90, 160, 209);
            // MainPanel starts with the same canvas color and style-value calls as detailPanel,
            // then switches to direct property assignments.
            ColorSettingsControl.SetPanelCanvasColor<DevComponents.DotNetBar.PanelEx>(this.MainPanel, System.Drawing.Color.Empty, 701, 643);
            global::PortfolioCharts.StyleHelper.SetColorSchemeStyle<DevComponents.DotNetBar.PanelEx>(this.MainPanel, (DevComponents.DotNetBar.eDotNetBarStyle)9, 996, 'Ϥ');
            // legendLayoutPanel becomes MainPanel's child, so the colored panels, labels and
            // picture box are all laid out inside MainPanel.
            PortfolioSettingsPanel2.GetControlCollection<System.Windows.Forms.Control>(this.MainPanel, 'ř', 303).Add(this.controls.legendLayoutPanel);
            // These direct assignments give MainPanel the same Style values that detailPanel
            // receives through helper calls: Alignment Center, BackColor1 scheme part 51, border
            // type 1, border color part 53, fore color part 54 and gradient angle 90.
            this.MainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            // ApplyResources uses the key passed here, not the control's Name property, so the
            // resource step works even though it runs before Name is assigned.
            resources.ApplyResources(this.MainPanel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713410046, 13, 0));
            this.MainPanel.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713410047, 11, 1);
            this.MainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.MainPanel.Style.BackColor1.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)51;
            this.MainPanel.Style.Border = (DevComponents.DotNetBar.eBorderType)1;
            this.MainPanel.Style.BorderColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)53;
            this.MainPanel.Style.ForeColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
            this.MainPanel.Style.GradientAngle = 90;
            // A transparent back color lets MainPanel's scheme-colored background show through the
            // table's empty areas.
            this.controls.legendLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.controls.legendLayoutPanel, ChartPartControl2.DecodeString(7, 1813050034, typeof(SimulationSettingsPanel), 14L));
            // Controls.Add with a column and a row places all nine children in row 0. Read by
            // column from left to right, they are leftPanel (1), titleLabel (2), rightPanel (3),
            // statusLabel (4), bottomPanel (5), statusLabel2 (6), legendPanel (7), totalLabel (8)
            // and logoPictureBox (9). Each colored panel therefore sits directly left of one
            // label: gray before titleLabel, orange before statusLabel and lime before
            // statusLabel2. No child is placed in column 0.
            this.controls.legendLayoutPanel.Controls.Add(this.leftPanel, 1, 0);
            this.controls.legendLayoutPanel.Controls.Add(this.rightPanel, 3, 0);
            this.controls.legendLayoutPanel.Controls.Add(this.bottomPanel, 5, 0);
            // The picture box is added fourth but placed in column 9. Placement comes from the
            // column argument, not from the order of the Add calls.
            this.controls.legendLayoutPanel.Controls.Add(this.logoPictureBox, 9, 0);
            this.controls.legendLayoutPanel.Controls.Add(this.titleLabel, 2, 0);
            this.controls.legendLayoutPanel.Controls.Add(this.statusLabel, 4, 0);
            this.controls.legendLayoutPanel.Controls.Add(this.statusLabel2, 6, 0);
            this.controls.legendLayoutPanel.Controls.Add(this.controls.legendPanel, 7, 0);
            this.controls.legendLayoutPanel.Controls.Add(this.totalLabel, 8, 0);
            this.controls.legendLayoutPanel.Name = ChartPartControl2.DecodeString(8, 1813050045, typeof(PortfolioSettingsPanel), 1L);
            // Apart from resources and a name, the three plain panels get only these fixed colors
            // (gray, orange, lime) and a single-line border.
            this.leftPanel.BackColor = System.Drawing.Color.Gray;
            this.leftPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.leftPanel, IxroLio.Portfolio.Properties.Resources.DecodeString(7, 1854806314, 5L));
            this.leftPanel.Name = IxroLio.Portfolio.Properties.Resources.DecodeString(2, 1854806319, 2L);
            this.rightPanel.BackColor = System.Drawing.Color.Orange;
            this.rightPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.rightPanel, BloombergSecurityImporter.DecodeString('M', 790972872, null, 5));
            this.rightPanel.Name = BloombergSecurityImporter.DecodeString('{', 790972872, null, 5);
            this.bottomPanel.BackColor = System.Drawing.Color.Lime;
            this.bottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.bottomPanel, IxroLio.Portfolio.Properties.Resources.DecodeString(0, 1854806304, 12L));
            this.bottomPanel.Name = IxroLio.Portfolio.Properties.Resources.DecodeString(5, 1854806309, 0L);
            // With a hand cursor the picture box looks clickable, and with TabStop false it is
            // skipped by keyboard navigation. Its click is subscribed directly with += to
            // panelStrategies_Click, not through AddClickHandler.
            this.logoPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.logoPictureBox, ChartPartControl4.DecodeString(3, null, 1202621348, null));
            this.logoPictureBox.Name = ChartPartControl4.DecodeString(6, null, 1202621345, null);
            this.logoPictureBox.TabStop = false;
            this.logoPictureBox.Click += new System.EventHandler(this.panelStrategies_Click);
            // The three labels, like the total label below, get only resources and a name, so any
            // text, font or size they have comes from their resource entries.
            resources.ApplyResources(this.titleLabel, BloombergSecurityImporter.DecodeString('¸', 790972480, null, 6));
            this.titleLabel.Name = BloombergSecurityImporter.DecodeString('3', 790972483, null, 5);
            resources.ApplyResources(this.statusLabel, TextDecoder.LookupString(1020528693, 13, 8));
            this.statusLabel.Name = TextDecoder.LookupString(1020528699, 12, 6);
            resources.ApplyResources(this.statusLabel2, BloombergSecurityImporter.DecodeString('Ø', 790972871, null, 0));
            this.statusLabel2.Name = BloombergSecurityImporter.DecodeString(':', 790972866, null, 5);
            // legendPanel is the only panel in the table that gets a border but no back color of
            // its own.
            this.controls.legendPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.controls.legendPanel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409963, 1, 0));
            this.controls.legendPanel.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409965, 2, 6);
            resources.ApplyResources(this.totalLabel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409573, 15, 4));
            this.totalLabel.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409572, 8, 5);
            // AddRange keeps the array order, so the legend menu reads deleteMenuItem,
            // legendSeparator, legendMenuItem and clearMenuItem from top to bottom.
            this.controls.legendContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.deleteMenuItem,
                        this.controls.legendSeparator,
                        this.controls.legendMenuItem,
                        this.clearMenuItem});
            // Here Name is set before ApplyResources, the reverse of the panels above. Either
            // order works because ApplyResources uses the explicit key argument.
            this.controls.legendContextMenu.Name = ChartPartControl4.DecodeString(5, null, 1202621184, null);
            resources.ApplyResources(this.controls.legendContextMenu, ChartPartControl4.DecodeString(8, null, 1202621197, null));
            this.deleteMenuItem.Name = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(2, 1271193513, null, typeof(TextDecoder));
            resources.ApplyResources(this.deleteMenuItem, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713410012, 6, 1));
            this.controls.legendSeparator.Name = TextDecoder.LookupString(1020529487, 14, 7);
            resources.ApplyResources(this.controls.legendSeparator, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713410013, 10, 5));
            this.controls.legendMenuItem.Name = ChartPartControl4.DecodeString(2, null, 1202622353, null);
            resources.ApplyResources(this.controls.legendMenuItem, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409995, 7, 8));
            this.clearMenuItem.Name = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(4, 1271193481, null, typeof(SimulationAnalysisView.TypeInitHelper));
            resources.ApplyResources(this.clearMenuItem, IxroLio.Portfolio.Properties.Resources.DecodeString(1, 1854806487, 11L));
            // The control's own resource entries are applied before its two top-level panels are
            // added.
            resources.ApplyResources(this, ChartPartControl2.DecodeString(6, 1813049901, typeof(PortfolioPartMarker), 10L));
            // Font mode rescales this control and its children when the runtime font differs from
            // the font the layout was designed with.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // The order of the Add calls sets the z-order: detailPanel gets index 0 and MainPanel
            // index 1. WinForms lays out docked children from the highest index down, so if both
            // panels are docked, MainPanel takes its edge first and detailPanel fills what
            // remains.
            this.Controls.Add(this.detailPanel);
            this.Controls.Add(this.MainPanel);
            this.Name = ChartElementHelper.DecodeString(1, 3, typeof(RegionCodeMap.Selectors), 27349630);
            // ResumeLayout(false) allows layout again but does not run the pending layout at once.
            // The containers are resumed in the same order in which they were passed to the
            // suspend calls.
            this.contextMenu.ResumeLayout(false);
            this.gridContextMenu.ResumeLayout(false);
            this.detailPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.controls.legendLayoutPanel.ResumeLayout(false);
            // PerformLayout makes the table panel arrange its nine children now, because the
            // ResumeLayout(false) just before it does not.
            this.controls.legendLayoutPanel.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            // The legend menu is resumed after the picture box's EndInit, matching its place after
            // BeginInit at the start.
            this.controls.legendContextMenu.ResumeLayout(false);
            // The control itself is resumed last, after every child, which closes the pair opened
            // by the SuspendControl call on this.
            this.ResumeLayout(false);
        }
    }
}
