using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Search.UI.AutoBrief;
using IxroLio.Search.UI.AutoBrief2;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.SimpleDesign;
using SearchPanels;

namespace IxroLio.Search.UI.DesignControls
{
	partial class CtlUnderlyingList
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CtlUnderlyingList));
			this.designControls.grid = new beeUI.beeSuperGrid();
			this.designControls.contextMenu = new System.Windows.Forms.ContextMenuStrip(components);
			this.designControls.addMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.designControls.removeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SeparatorItem = new System.Windows.Forms.ToolStripSeparator();
			this.designControls.displayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.designControls.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.menuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.designControls.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.designControls.panel = new DevComponents.DotNetBar.PanelEx();
			designControls.contextMenu.SuspendLayout();
			designControls.panel.SuspendLayout();
			base.SuspendLayout();
			resources.ApplyResources(designControls.grid, StrategyEditorControl2.DecodeStringEntry(3, typeof(CtlSimpleResultsList.SortCache), null, 1048178429));
			designControls.grid.BackColor = CtlDesigner.PickColor(855, 812);
			designControls.grid.ContextMenuStrip = designControls.contextMenu;
			LegEditorControl.SetExpandButtonType<SuperGridControl>(designControls.grid, ExpandButtonType.None, 565, 570);
			designControls.grid.ForeColor = CtlDesigner.PickColor(20, 105);
			SearchEditorPanel.SetLicenseKey<SuperGridControl, string>(designControls.grid, CtlDesigner.DecodeStringTable(6L, typeof(SearchBriefPanel), 192676165, 3), 563, 'ț');
			designControls.grid.Name = StrategyEditorControl2.DecodeStringEntry(3, typeof(SearchResultsView.StrategyPartNames), null, 1048178429);
			LegStrikesEditor.SetAllowEdit<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 644, 751), false, 'ʶ', '˘');
			CtlCollectionEditor.ConfigureGridPanel<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 354, 265), true, 984, 'ϲ');
			CtlPayoffResultPreview.SetGridPanelOptions<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 346, 305), true, 197, 165);
			SearchMainForm.SetRowText<string, GridTextRow>(SearchWizardPanel.GetGridCaption<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 685, 710), 'Õ', 222), CtlAutoBriefRunning.GetResourceText<ResourceManager, string>(resources, SearchMainForm.ResolveString('Î', 7, 956785960, 0L), 952, 'δ'), 125, 64);
			CtlDesigner.SetColumnAutoSizeMode<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 776, 867), ColumnAutoSizeMode.Fill, 'ī', 'ų');
			SearchWizardPanel.SetRowHeight<GridColumnHeader>(CtlSimpleResultsList.ResultItem.GetColumnHeader<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 891, 784), 230, 'ß'), 40, 1015, 926);
			CtlAutoBriefItemEditor.SetDefaultRowHeight<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 858, 817), 24, 299, 319);
			CtlDesigner.SetExpandButtonType<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 763, 656), ExpandButtonType.Square, 949, 1023);
			CtlCollectionEditor.SetGridFilterLevel<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 334, 293), FilterLevel.None, '\u001F', 73);
			SearchMainForm.SetRowText<string, GridTextRow>(StrategyEditorControl.GetGridFooter<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 231, 140), 786, 868), CtlAutoBriefRunning.GetResourceText<ResourceManager, string>(resources, StrategyEditorControl2.DecodeStringEntry(0, typeof(SearchResultSortControl), null, 1048177675), 395, 'Ƈ'), 460, 497);
			SearchMainForm.SetRowText<string, GridTextRow>(CtlAutoBriefItemEditor.GetGroupByRow<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 63, 84), 1015, 'Ϲ'), CtlAutoBriefRunning.GetResourceText<ResourceManager, string>(resources, SearchResultsGrid.LookupString(8, null, 231281491), 864, '\u036C'), 385, 444);
			StrategyEditorControl.SetGroupByWatermark<string, GridGroupByRow>(CtlAutoBriefItemEditor.GetGroupByRow<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 726, 701), 64, 'N'), SearchResultsGrid.LookupString(5, null, 231280868), 'î', 144);
			SearchMainForm.SetRowText<string, GridTextRow>(ImagePreviewControl.GetGridHeader<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 117, 30), 672, '˛'), CtlAutoBriefRunning.GetResourceText<ResourceManager, string>(resources, SearchMainForm.ResolveString('ø', 5, 956785946, 14L), 999, 'ϫ'), 61, 0);
			CtlAutoBriefItemEditor.SetMultiSelect<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 823, 860), false, 'Ͳ', '\u0349');
			LegEditorControl3.SetGridPanelTexts<string, GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 884, 799), CtlAutoBriefRunning.GetResourceText<ResourceManager, string>(resources, CtlDesigner.DecodeStringTable(2L, typeof(SearchResultSortControl.AddItemClosure), 192677347, 5), 507, 'Ƿ'), 814, 796);
			LegEditorControl3.SetGridPanelTexts<string, GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 398, 485), CtlAutoBriefRunning.GetResourceText<ResourceManager, string>(resources, StrategyEditorControl2.DecodeStringEntry(0, typeof(CtlSimpleResultsList.LookupTables), null, 1048177722), 853, '\u0359'), 222, 237);
			SymbolSelectionForm.SetContainerOption<GridContainer>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 845, 806), true, 'Ŀ', 349);
			AutoBriefPanel2.SetRowHeaderOffset<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 454, 429), 1, 624, 554);
			CtlSimpleResultsList.SetRowHeaderWidth<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 635, 528), 40, 'ɇ', 608);
			CtlSimpleResultsList.ResultItem.SetShowCheckBox<GridContainer>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 246, 157), false, 'Ś', 281);
			StrategyEditorControl.ConfigureGridPanel<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 160, 203), false, 204, 140);
			StrategyPanel.ConfigureGridPanel<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 924, 1015), true, 413, 442);
			CtlSimpleResultsList.SetShowTreeButton<GridContainer>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 932, 975), false, 1019, 982);
			SearchMainForm.SetRowText<string, GridTextRow>(CtlCollectionEditor.GetGridTitle<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 486, 397), 282, 347), CtlAutoBriefRunning.GetResourceText<ResourceManager, string>(resources, SearchResultsGrid.LookupString(4, null, 231281486), 174, '¢'), 880, 845);
			ReferenceLegEditor.SetGridRowHeight<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(designControls.grid, 801, 842), 24, 167, 'â');
			resources.ApplyResources(designControls.contextMenu, SearchMainForm.ResolveString('3', 7, 956785761, 12L));
			designControls.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { designControls.addMenuItem, designControls.removeMenuItem, SeparatorItem, designControls.displayMenuItem, designControls.menuSeparator, menuItem, designControls.settingsMenuItem });
			designControls.contextMenu.Name = SearchMainForm.ResolveString('W', 7, 956785761, 4L);
			designControls.contextMenu.Opening += OnCancelIfReadOnly;
			resources.ApplyResources(designControls.addMenuItem, CtlDesigner.DecodeStringTable(11L, typeof(LegEditorControl3.LegSelectors), 192675862, 5));
			designControls.addMenuItem.Name = StrategyEditorControl2.DecodeStringEntry(2, typeof(FormSimpleTemplateSelection.OnStartSearchDelegate), null, 1048177701);
			designControls.addMenuItem.Click += OnAddClick;
			resources.ApplyResources(designControls.removeMenuItem, SearchResultsGrid.LookupString(2, null, 231281260));
			designControls.removeMenuItem.Name = StrategyPanel.LookupDecodedString(620196846, 4, 2);
			designControls.removeMenuItem.Click += OnRemoveClick;
			resources.ApplyResources(SeparatorItem, TableLayoutHelper.LookupText(null, 1911053432, 3));
			SeparatorItem.Name = CtlCollectionEditor.ResolveText(typeof(ControlBinder), 2121843015, null, 2);
			resources.ApplyResources(designControls.displayMenuItem, CtlCollectionEditor.ResolveText(typeof(CtlWizardFutureSize), 2121843310, null, 6));
			designControls.displayMenuItem.Name = CtlDesigner.DecodeStringTable(13L, typeof(LegEditorControl2.ReferenceExpiry1Handlers), 192677322, 1);
			designControls.displayMenuItem.Click += OnDisplayClick;
			resources.ApplyResources(designControls.menuSeparator, SearchResultsGrid.LookupString(2, null, 231281265));
			designControls.menuSeparator.Name = CtlCollectionEditor.ResolveText(typeof(SearchBriefPanel), 2121842977, null, 8);
			resources.ApplyResources(menuItem, CtlCollectionEditor.ResolveText(typeof(StrategyEditorControl2.EditLegHandler), 2121843315, null, 0));
			menuItem.Name = StrategyEditorControl2.DecodeStringEntry(5, typeof(SearchListPanel), null, 1048177779);
			menuItem.Click += OnSelectAllClick;
			resources.ApplyResources(designControls.settingsMenuItem, CtlDesigner.DecodeStringTable(12L, typeof(CtlMasterStrategy.RenameState), 192675869, 5));
			designControls.settingsMenuItem.Name = SearchMainForm.ResolveString('\u008C', 2, 956785803, 8L);
			designControls.settingsMenuItem.Click += OnDeselectAllClick;
			resources.ApplyResources(designControls.panel, StrategyEditorControl2.DecodeStringEntry(1, typeof(LegEditorControl3.NewLegState), null, 1048178668));
			designControls.panel.CanvasColor = System.Drawing.Color.Empty;
			designControls.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			designControls.panel.Controls.Add(designControls.grid);
			designControls.panel.DisabledBackColor = System.Drawing.Color.Empty;
			designControls.panel.Name = StrategyEditorControl2.DecodeStringEntry(4, typeof(IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch.ProgressHandler), null, 1048178665);
			designControls.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
			designControls.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			designControls.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			designControls.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			designControls.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			designControls.panel.Style.GradientAngle = 90;
			resources.ApplyResources(this, StrategyEditorControl2.DecodeStringEntry(4, typeof(StrategyEditorControl2.EditLegHandler), null, 1048178291));
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(designControls.panel);
			this.DoubleBuffered = true;
			base.Name = StrategyPanel.LookupDecodedString(620196752, 8, 2);
			designControls.contextMenu.ResumeLayout(false);
			designControls.panel.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
