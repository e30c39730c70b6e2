/*
 * Builds the whole control tree of the search panel: a results grid with a three-item context menu
 * and a payoff preview under it, a strip across the top holding a caption, a search box, an action
 * button and a status label, and a 337-px column docked to the right holding a selector, a
 * strategy header and a strategy panel. BuildLayout first creates every object, then opens a
 * layout bracket on each container, then configures the controls one section at a time, mostly by
 * handing each control and its value to static helper methods. It then nests children into their
 * parents, wires the event handlers and resumes layout. The controls live partly in fields of this
 * class and partly as properties of the masterStrategy object, which must already exist before
 * BuildLayout runs, because nothing here creates it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Ui.Helpers
{
  partial class SearchPanel 
  {

    #region Component Designer generated code
    /// <summary>
    /// All objects are created before any of them is configured because sections reference controls
    /// that are configured later: the grid receives the results menu before the menu's own section
    /// runs, and headerPanel adds ResultsPanel long before ResultsPanel is styled. The Location and
    /// Size values recorded in each section agree with what docking produces from the 874x540 panel
    /// size set at the end, so a change to one size needs the dependent positions below it
    /// recomputed the same way.
    /// </summary>
    private void BuildLayout()
    {
      // The container is created first because the next line passes it to the ContextMenuStrip
      // constructor, which adds the menu to the container. Disposing the container therefore also
      // disposes the menu. The menu is never added to any control's child collection, so this
      // container is its only owner here.
      this.components = new System.ComponentModel.Container();
      // The grid ends up inside ResultsPanel, where it takes the space left above the payoff
      // preview and the preview splitter.
      this.grid = new beeUI.beeSuperGrid();
      // The three menu items created below are added to this menu in the results-menu section, and
      // the grid is given this menu before that section runs.
      this.masterStrategy.ResultsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.masterStrategy.RunMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.masterStrategy.RerunMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.masterStrategy.StopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      // The payoff preview is later docked to the bottom of ResultsPanel with a height of 219 px.
      this.masterStrategy.PayoffPreview = new IxroLio.Search.UI.DesignControls.CtlPayoffPreview();
      // The table is later placed inside footerPanel and holds the caption label, search box,
      // action button and status label in its middle row.
      this.tableLayout = new beeUI.beeTableLayoutPanel();
      this.masterStrategy.CaptionLabel = new System.Windows.Forms.Label();
      this.masterStrategy.StatusLabel = new System.Windows.Forms.Label();
      this.SearchTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.actionButton = new DevComponents.DotNetBar.ButtonX();
      // Both dialogs are only configured in this method. Neither is added to a control collection
      // or to the components container, and nothing here shows them.
      this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
      this.masterStrategy.SaveDialog = new System.Windows.Forms.SaveFileDialog();
      // The selector is later the only child of detailPanel and fills that 337x24 strip.
      this.masterStrategy.Selector = new ControlHelpers();
      // activeStrategy is later the only child of StrategyHeader.
      this.activeStrategy = new IntLookup();
      this.masterStrategy.StrategyPanel = new SearchStrategyPanel();
      // headerPanel is the only control added directly to this panel, so it is the root of every
      // other visible control. It fills the whole 874x540 area.
      this.headerPanel = new DevComponents.DotNetBar.PanelEx();
      // The 6-px splitter sits between the results area and the right-hand column.
      this.resultsSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
      // Despite its name, leftPanel is docked to the right edge. It holds detailPanel, the
      // strategy splitter, the strategy header and the strategy panel.
      this.leftPanel = new DevComponents.DotNetBar.PanelEx();
      this.detailPanel = new DevComponents.DotNetBar.PanelEx();
      this.masterStrategy.StrategySplitter = new DevComponents.DotNetBar.ExpandableSplitter();
      this.masterStrategy.StrategyHeader = new DevComponents.DotNetBar.PanelEx();
      // Despite its name, footerPanel is docked to the top edge and holds the table strip.
      this.footerPanel = new DevComponents.DotNetBar.PanelEx();
      this.masterStrategy.ResultsPanel = new DevComponents.DotNetBar.PanelEx();
      // The preview splitter separates the grid from the payoff preview inside ResultsPanel.
      this.masterStrategy.PreviewSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
      // The eight containers passed here and the panel itself on the next line are exactly the
      // nine objects whose ResumeLayout(false) runs at the end of the method, in the same order. A
      // container added to this tree needs an entry here and a matching resume call there, so its
      // docking is worked out once when layout resumes rather than after each property change.
      IxroLio.Search.UI.DesignControls.CtlDesigner.BeginLayout<Control>(this.masterStrategy.ResultsMenu, 'ʰ', 'ˏ');
      IxroLio.Search.UI.DesignControls.CtlDesigner.BeginLayout<Control>(this.tableLayout, 'Ð', '¯');
      IxroLio.Search.UI.DesignControls.CtlDesigner.BeginLayout<Control>(this.headerPanel, 'ˍ', 'ʲ');
      IxroLio.Search.UI.DesignControls.CtlDesigner.BeginLayout<Control>(this.leftPanel, '\u0097', 'è');
      IxroLio.Search.UI.DesignControls.CtlDesigner.BeginLayout<Control>(this.detailPanel, 'Ă', 'Ž');
      IxroLio.Search.UI.DesignControls.CtlDesigner.BeginLayout<Control>(this.masterStrategy.StrategyHeader, '˿', 'ʀ');
      IxroLio.Search.UI.DesignControls.CtlDesigner.BeginLayout<Control>(this.footerPanel, '\u0300', '\u033F');
      IxroLio.Search.UI.DesignControls.CtlDesigner.BeginLayout<Control>(this.masterStrategy.ResultsPanel, 'Ɏ', 'ȱ');
      // The panel itself comes last, and its own ResumeLayout is also the last call of the method,
      // after every nested container has resumed.
      SearchStrategyPanel2.SuspendControlLayout<Control>(this, 850, 789);
      // 
      // grid
      // 
      PayoffSettingsPanel.SetContextMenu<ContextMenuStrip, Control>(this.grid, this.masterStrategy.ResultsMenu, 673, 746);
      // Fill docking is requested for the grid. Inside ResultsPanel the bottom-docked preview (219
      // px) and splitter (6 px) are laid out first, so the grid gets 504 - 219 - 6 = 279 px of
      // height, which is the 531x279 size recorded below.
      LegEditorControl.DockControl<Control>(this.grid, DockStyle.Fill, 320, 'ś');
      // This sets the expand button type on the grid control itself. The primary panel gets its
      // own ExpandButtonType.Square a few lines below, so the two settings apply at different
      // levels of the grid.
      SearchResultsPanel.SetExpandButtonType<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None, 702, 669);
      // The grid's text comes from a call at run time rather than from a literal.
      SymbolSearchPanel.ApplyGridText<string, DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grid, SearchOptionsControl.DecodeText(6L, 1704277713, 11L, 8), 588, 517);
      IxroLio.Search.UI.DesignControls.CtlMasterStrategy.SetLocation<Control>(this.grid, new Point(0, 0), 391, 468);
      // Control names throughout this method are produced by calls rather than literals. Any code
      // that looks a control up by name must use the string that the call returns.
      GridRowHelper.SetName<string, Control>(this.grid, LegEditorPanel.DecodeString('d', 1, 2134740895), 854, 821);
      // From here to the virtual row height, each line first fetches the grid's primary panel
      // through GetPrimaryGrid (typed as a GridPanel or a GridContainer) and then applies one
      // setting to it. Settings made here shape every row the grid shows.
      SearchOptionsPanel.ApplyGridPanelFlags<DevComponents.DotNetBar.SuperGrid.GridPanel>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grid, 685, 'ʮ'), false, 746, 711);
      SearchOptionsPanel.ApplyGridPanelFlags<DevComponents.DotNetBar.SuperGrid.GridPanel>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grid, 678, 'ʥ'), true, 137, 167);
      ControlHelper.ApplyPanelFlag<DevComponents.DotNetBar.SuperGrid.GridPanel>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grid, 5, '\u0006'), true, 161, 209);
      // ColumnAutoSizeMode.Fill makes the columns share the grid's width, so the columns follow
      // the grid when the panel is resized.
      PayoffPreviewPanel.SetColumnAutoSize<DevComponents.DotNetBar.SuperGrid.GridPanel>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grid, 464, 'Ǔ'), DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill, 182, 213);
      // The primary panel's column header is fetched from the panel first, and the value 40 is
      // then applied to that header.
      IxroLio.Search.UI.Properties.Resources.ApplyHeaderSize<DevComponents.DotNetBar.SuperGrid.GridColumnHeader>(IxroLio.Search.UI.Resources.SearchUI.GetColumnHeader<DevComponents.DotNetBar.SuperGrid.GridPanel>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grid, 360, 'ū'), 'ƿ', 475), 40, 9, 23);
      DaysToExpiryEditor.ConfigureGridPanel<DevComponents.DotNetBar.SuperGrid.GridPanel>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grid, 811, '\u0328'), 24, 890, 879);
      // Square expand buttons are requested on the primary panel, while the grid control above got
      // None.
      SearchLegEditor.SetExpandButton<DevComponents.DotNetBar.SuperGrid.GridPanel>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grid, 791, '\u0314'), DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square, 424, 397);
      // FilterLevel.None leaves the primary panel without filtering at any level.
      GridRowHelper.SetFilterLevel<DevComponents.DotNetBar.SuperGrid.GridPanel>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grid, 480, 'ǣ'), DevComponents.DotNetBar.SuperGrid.FilterLevel.None, 878, 877);
      // The group-by row of the primary panel is fetched first, and watermark text from a call is
      // applied to it.
      PayoffSettingsPanel.SetWatermark<DevComponents.DotNetBar.SuperGrid.GridGroupByRow, string>(IxroLio.Search.UI.Controls.CtlSearchResultsList.GetGroupByRow<DevComponents.DotNetBar.SuperGrid.GridPanel>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grid, 759, '˴'), 757, 718), SortSettingsForm.ResolveText(4, 931276718, null), 'Ĭ', 303);
      // With multi-select turned off, at most one row of the primary panel can be selected at a
      // time.
      SearchLegForm.SetMultiSelect<DevComponents.DotNetBar.SuperGrid.GridPanel>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grid, 159, '\u009C'), false, 'ƫ', 486);
      StrategyEditor.ConfigureGridContainer<DevComponents.DotNetBar.SuperGrid.GridContainer>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grid, 264, 'ċ'), true, 395, 'ƃ');
      DaysToExpiryEditor.ConfigureGridPanel<DevComponents.DotNetBar.SuperGrid.GridPanel>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grid, 943, 'ά'), 1, 208, 198);
      IxroLio.Search.UI.DesignControls.CtlWizardFutureSize.SetPanelWidth<DevComponents.DotNetBar.SuperGrid.GridPanel>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grid, 592, 'ɓ'), 40, '\u033F', 771);
      SplitterHelper.ApplyContainerFlag<DevComponents.DotNetBar.SuperGrid.GridContainer>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grid, 909, 'Ύ'), false, 'Ϻ', 'σ');
      LayoutHelper.ApplyPanelFlag<DevComponents.DotNetBar.SuperGrid.GridPanel>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grid, 234, 'é'), false, 54, 'v');
      SearchOptionsPanel.ApplyGridPanelFlags<DevComponents.DotNetBar.SuperGrid.GridPanel>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grid, 380, 'ſ'), true, 907, 932);
      StrategyEditor.ConfigureGridContainer<DevComponents.DotNetBar.SuperGrid.GridContainer>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grid, 61, '>'), false, 956, 'ε');
      // A virtual row height of 24 is set on the primary panel.
      SearchStrategyPanel2.SetVirtualRowHeight<DevComponents.DotNetBar.SuperGrid.GridPanel>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grid, 175, '¬'), 24, 112, 4);
      // The 531x279 size matches the space the Fill dock leaves, as traced above.
      IxroLio.Search.UI.DesignControls.CtlUnderlyingList.SetSize<Control>(this.grid, new Size(531, 279), 'ć', 305);
      // The grid is first in tab order within ResultsPanel.
      DaysToExpiryEditor.SetTabIndex<Control>(this.grid, 0, 768, 878);
      // This text comes from a different call than the text set earlier in this section. Both go
      // through helpers that receive the grid.
      ControlHelper.SetText<Control, string>(this.grid, SearchLegEditor.DecodeString('4', typeof(SearchStrategyPanel2), 6, 1706520431), 'Ø', 223);
      // 
      // results menu
      // 
      ControlHelper.AddItems<ToolStripItemCollection>(SearchLegForm.GetToolStripItems<ToolStrip>(this.masterStrategy.ResultsMenu, '\u0011', 25), new ToolStripItem[] { this.masterStrategy.RunMenuItem, this.masterStrategy.RerunMenuItem, this.masterStrategy.StopMenuItem }, 'ť', 332);
      // The item collection of the menu receives Run, Rerun and Stop in that order, which is the
      // order they show from top to bottom.
      GridRowHelper.SetName<string, Control>(this.masterStrategy.ResultsMenu, SearchOptionsControl.DecodeText(4L, 1704277938, 4L, 8), 700, 735);
      // The menu is 187 px wide, one pixel wider than each 186-px item below.
      IxroLio.Search.UI.DesignControls.CtlUnderlyingList.SetSize<Control>(this.masterStrategy.ResultsMenu, new Size(187, 70), 'ë', 221);
      // OnMenuOpening receives CancelEventArgs before the menu drops down. Setting Cancel to true
      // in that handler keeps the menu closed.
      SplitterHelper.AddOpening<CancelEventHandler, ToolStripDropDown>(this.masterStrategy.ResultsMenu, new CancelEventHandler(this.OnMenuOpening), 979, 965);
      // 
      // run menu item
      // 
      IxroLio.Search.UI.Resources.SearchUI.ApplyItemText<ToolStripItem, string>(this.masterStrategy.RunMenuItem, SearchStrategyPanel.GetResourceString(6, 535629720, typeof(IxroLio.Search.UI.Resources.SearchUI)), 'Ϸ', 'ϐ');
      // Each of the three items is 186x22.
      IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.ItemHelpers.SetSize<ToolStripItem>(this.masterStrategy.RunMenuItem, new Size(186, 22), 823, 801);
      // Each menu item receives two strings through two different helpers: one in the line above
      // and one here.
      LegEditorPanel.SetToolStripItemText<ToolStripItem, string>(this.masterStrategy.RunMenuItem, IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.DecodeString(10L, 1206011266, 5), 388, 426);
      // OnRunClicked runs when the Run item is clicked.
      SortSettingsForm.AttachClick<ToolStripItem, EventHandler>(this.masterStrategy.RunMenuItem, new EventHandler(this.OnRunClicked), 265, 'Ũ');
      // 
      // rerun menu item
      // 
      IxroLio.Search.UI.Resources.SearchUI.ApplyItemText<ToolStripItem, string>(this.masterStrategy.RerunMenuItem, SortSettingsForm.ResolveText(4, 931275829, null), 'Ƕ', 'Ǒ');
      // Same layout as the Run item: 186x22, two strings, one click handler.
      IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.ItemHelpers.SetSize<ToolStripItem>(this.masterStrategy.RerunMenuItem, new Size(186, 22), 933, 947);
      LegEditorPanel.SetToolStripItemText<ToolStripItem, string>(this.masterStrategy.RerunMenuItem, SearchProgressFactory.DecodeString(1133263393, 18, 3), 793, 823);
      // OnRerunClicked is attached to the Rerun item.
      SortSettingsForm.AttachClick<ToolStripItem, EventHandler>(this.masterStrategy.RerunMenuItem, new EventHandler(this.OnRerunClicked), 90, ';');
      // 
      // stop menu item
      // 
      IxroLio.Search.UI.Resources.SearchUI.ApplyItemText<ToolStripItem, string>(this.masterStrategy.StopMenuItem, LegEditorPanel.DecodeString('þ', 1, 2134740266), 'ʐ', 'ʷ');
      // The Stop item uses the same 186x22 size as the other two.
      IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.ItemHelpers.SetSize<ToolStripItem>(this.masterStrategy.StopMenuItem, new Size(186, 22), 198, 208);
      LegEditorPanel.SetToolStripItemText<ToolStripItem, string>(this.masterStrategy.StopMenuItem, SearchOptionsControl.DecodeText(2L, 1704277389, 7L, 1), 400, 446);
      // OnStopClicked is attached to the Stop item.
      SortSettingsForm.AttachClick<ToolStripItem, EventHandler>(this.masterStrategy.StopMenuItem, new EventHandler(this.OnStopClicked), 290, 'Ń');
      // 
      // payoff preview
      // 
      LegEditorControl.DockControl<Control>(this.masterStrategy.PayoffPreview, DockStyle.Bottom, 248, 'ã');
      // The font is 9 points in GraphicsUnit.Point with character set 0. Its family name comes
      // from a call. The Selector, activeStrategy, StrategyPanel and the panel itself use the same
      // size and style, each with a family name from its own call.
      IxroLio.Search.UI.DesignControls.CtlMasterStrategy.SetFont<Control, Font>(this.masterStrategy.PayoffPreview, new Font(LegEditorPanel.DecodeString('#', 8, 2134740919), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0), 830, '\u036C');
      // Bottom docking of the 219-px preview inside the 504-px ResultsPanel gives y = 504 - 219 =
      // 285.
      IxroLio.Search.UI.DesignControls.CtlMasterStrategy.SetLocation<Control>(this.masterStrategy.PayoffPreview, new Point(0, 285), 640, 723);
      GridRowHelper.SetName<string, Control>(this.masterStrategy.PayoffPreview, SearchLegEditor.DecodeString('\'', typeof(SearchResultsView), 7, 1706520474), 657, 754);
      // The width of 531 equals ResultsPanel's width, because a bottom-docked control spans its
      // parent.
      IxroLio.Search.UI.DesignControls.CtlUnderlyingList.SetSize<Control>(this.masterStrategy.PayoffPreview, new Size(531, 219), 'ĩ', 287);
      // The preview is third in tab order within ResultsPanel, after the grid and the preview
      // splitter.
      DaysToExpiryEditor.SetTabIndex<Control>(this.masterStrategy.PayoffPreview, 3, 366, 256);
      // 
      // tableLayout
      // 
      this.SetBackColor<Control>(this.tableLayout, SearchSettingsControl.ComputeStateColor(241, 136), 992, 940);
      // A column count of four is requested for the table.
      this.SetColumnCount<TableLayoutPanel>(this.tableLayout, 4, 431, 419);
      // The column styles are added in column order: 100, 200 and 100 px absolute, then a percent
      // column and a 20-px absolute style.
      LayoutHelper.AddColumnStyle<TableLayoutColumnStyleCollection, ColumnStyle>(StrategyEditor.GetColumnStyles<TableLayoutPanel>(this.tableLayout, 905, 'ϋ'), new ColumnStyle(SizeType.Absolute, 100f), 729, 712);
      LayoutHelper.AddColumnStyle<TableLayoutColumnStyleCollection, ColumnStyle>(StrategyEditor.GetColumnStyles<TableLayoutPanel>(this.tableLayout, 433, 'ǳ'), new ColumnStyle(SizeType.Absolute, 200f), 304, 289);
      LayoutHelper.AddColumnStyle<TableLayoutColumnStyleCollection, ColumnStyle>(StrategyEditor.GetColumnStyles<TableLayoutPanel>(this.tableLayout, 700, '˾'), new ColumnStyle(SizeType.Absolute, 100f), 496, 481);
      // With four columns, the percent column takes what the absolute ones leave: 874 - 100 - 200
      // - 100 = 474 px. Less a 3-px margin on each side, that gives the 468-px status label
      // recorded below.
      LayoutHelper.AddColumnStyle<TableLayoutColumnStyleCollection, ColumnStyle>(StrategyEditor.GetColumnStyles<TableLayoutPanel>(this.tableLayout, 911, 'ύ'), new ColumnStyle(SizeType.Percent, 100f), 76, 93);
      LayoutHelper.AddColumnStyle<TableLayoutColumnStyleCollection, ColumnStyle>(StrategyEditor.GetColumnStyles<TableLayoutPanel>(this.tableLayout, 199, '\u0085'), new ColumnStyle(SizeType.Absolute, 20f), 129, 144);
      // Each control is placed with a column and then a row. All four sit in row 1, the middle
      // row: caption in column 0, search box in column 1, button in column 2 and status in column
      // 3.
      MoneynessSelector.AddToTableLayout<TableLayoutControlCollection, Control>(IxroLio.Search.UI.DesignControls.CtlDesigner.GetTableControls<TableLayoutPanel>(this.tableLayout, 588, 599), this.masterStrategy.CaptionLabel, 0, 1, 190, '\u0098');
      MoneynessSelector.AddToTableLayout<TableLayoutControlCollection, Control>(IxroLio.Search.UI.DesignControls.CtlDesigner.GetTableControls<TableLayoutPanel>(this.tableLayout, 987, 960), this.masterStrategy.StatusLabel, 3, 1, 208, 'ö');
      MoneynessSelector.AddToTableLayout<TableLayoutControlCollection, Control>(IxroLio.Search.UI.DesignControls.CtlDesigner.GetTableControls<TableLayoutPanel>(this.tableLayout, 792, 771), this.SearchTextBox, 1, 1, 435, 'ƕ');
      MoneynessSelector.AddToTableLayout<TableLayoutControlCollection, Control>(IxroLio.Search.UI.DesignControls.CtlDesigner.GetTableControls<TableLayoutPanel>(this.tableLayout, 644, 671), this.actionButton, 2, 1, 526, 'Ȩ');
      LegEditorControl.DockControl<Control>(this.tableLayout, DockStyle.Fill, 325, 'Ş');
      IxroLio.Search.UI.DesignControls.CtlMasterStrategy.SetLocation<Control>(this.tableLayout, new Point(0, 0), 255, 172);
      GridRowHelper.SetName<string, Control>(this.tableLayout, SearchLegEditor.DecodeString('½', typeof(SearchOptionsPanel.ResultsListHandlers), 8, 1706520359), 289, 322);
      // Three rows are requested: the two outer rows centre the middle one vertically.
      IxroLio.Search.UI.Resources.SearchUI.SetRowCount<TableLayoutPanel>(this.tableLayout, 3, 155, 'ì');
      // The rows are 50% absolute-remaining, 28 px, 50% absolute-remaining. In the 36-px strip, 36
      // - 28 = 8 px is split into 4 + 4, so the middle row spans y = 4 to 32. That matches the
      // labels' y of 4 and height of 28.
      LegEditorControl.AddRowStyle<RowStyle, TableLayoutRowStyleCollection>(SymbolSearchPanel.GetRowStyles<TableLayoutPanel>(this.tableLayout, 886, 872), new RowStyle(SizeType.Percent, 50f), 443, 'Ƕ');
      LegEditorControl.AddRowStyle<RowStyle, TableLayoutRowStyleCollection>(SymbolSearchPanel.GetRowStyles<TableLayoutPanel>(this.tableLayout, 909, 915), new RowStyle(SizeType.Absolute, 28f), 821, '\u0378');
      LegEditorControl.AddRowStyle<RowStyle, TableLayoutRowStyleCollection>(SymbolSearchPanel.GetRowStyles<TableLayoutPanel>(this.tableLayout, 456, 470), new RowStyle(SizeType.Percent, 50f), 50, '\u007F');
      // 874x36 matches footerPanel, which the table fills.
      IxroLio.Search.UI.DesignControls.CtlUnderlyingList.SetSize<Control>(this.tableLayout, new Size(874, 36), 'Ɏ', 632);
      // The table is first in tab order inside footerPanel.
      DaysToExpiryEditor.SetTabIndex<Control>(this.tableLayout, 0, 752, 670);
      // 
      // caption label
      // 
      IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.SetAutoSize<Control>(this.masterStrategy.CaptionLabel, true, 1015, 907);
      // The label fills its cell instead of keeping its auto size. Its text alignment then
      // positions the text within the cell.
      LegEditorControl.DockControl<Control>(this.masterStrategy.CaptionLabel, DockStyle.Fill, 459, 'ǐ');
      // x = 3 is column 0's left edge plus a 3-px margin, and y = 4 is the top of the middle row.
      IxroLio.Search.UI.DesignControls.CtlMasterStrategy.SetLocation<Control>(this.masterStrategy.CaptionLabel, new Point(3, 4), 266, 345);
      GridRowHelper.SetName<string, Control>(this.masterStrategy.CaptionLabel, LegEditorPanel.DecodeString('n', 3, 2134740871), 547, 576);
      // The width of 94 is the 100-px column less a 3-px margin on each side, and 28 is the middle
      // row's height.
      IxroLio.Search.UI.DesignControls.CtlUnderlyingList.SetSize<Control>(this.masterStrategy.CaptionLabel, new Size(94, 28), '\u0004', 50);
      DaysToExpiryEditor.SetTabIndex<Control>(this.masterStrategy.CaptionLabel, 0, 93, 51);
      // The caption text comes from a call at run time.
      ControlHelper.SetText<Control, string>(this.masterStrategy.CaptionLabel, IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.DecodeString(11L, 1206011371, 3), 'ΰ', 951);
      // MiddleRight pushes the caption against the search box in the next column.
      SearchProgressFactory.SetTextAlign<Label>(this.masterStrategy.CaptionLabel, ContentAlignment.MiddleRight, 'Ϙ', 951);
      // 
      // status label
      // 
      IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.SetAutoSize<Control>(this.masterStrategy.StatusLabel, true, 723, 687);
      LegEditorControl.DockControl<Control>(this.masterStrategy.StatusLabel, DockStyle.Fill, 436, 'Ư');
      // x = 403 is the combined 400-px width of columns 0 to 2 plus the 3-px margin.
      IxroLio.Search.UI.DesignControls.CtlMasterStrategy.SetLocation<Control>(this.masterStrategy.StatusLabel, new Point(403, 4), 873, 826);
      GridRowHelper.SetName<string, Control>(this.masterStrategy.StatusLabel, SearchProgressFactory.DecodeString(1133263281, 22, 0), 14, 109);
      // The 468-px width follows from the percent column, as traced in the column styles.
      IxroLio.Search.UI.DesignControls.CtlUnderlyingList.SetSize<Control>(this.masterStrategy.StatusLabel, new Size(468, 28), 'ȱ', 519);
      // The status label's tab index of 3 matches its column number, as the caption's 0 does.
      DaysToExpiryEditor.SetTabIndex<Control>(this.masterStrategy.StatusLabel, 3, 68, 42);
      // MiddleLeft keeps status text starting right after the action button's column.
      SearchProgressFactory.SetTextAlign<Label>(this.masterStrategy.StatusLabel, ContentAlignment.MiddleLeft, 'ͱ', 798);
      // 
      // SearchTextBox
      // 
      SymbolSearchPanel.SetStyleClass<DevComponents.DotNetBar.ElementStyle, string>(this.GetBorderStyle<DevComponents.DotNetBar.Controls.TextBoxX>(this.SearchTextBox, 238, 137), SearchProgressFactory.DecodeString(1133262938, 10, 3), 339, 284);
      // The style object of the text box is fetched first. It receives a style class string in the
      // line above and square corners here.
      DaysToExpiryEditor.SetCornerType<DevComponents.DotNetBar.ElementStyle>(this.GetBorderStyle<DevComponents.DotNetBar.Controls.TextBoxX>(this.SearchTextBox, 559, 584), DevComponents.DotNetBar.eCornerType.Square, 832, '\u0368');
      LegEditorControl.DockControl<Control>(this.SearchTextBox, DockStyle.Fill, 251, 'à');
      // x = 103 is the 100-px first column plus a 3-px margin. y = 7 is the middle row's top at 4
      // plus a 3-px margin. That leaves 28 - 6 = 22 px of height.
      IxroLio.Search.UI.DesignControls.CtlMasterStrategy.SetLocation<Control>(this.SearchTextBox, new Point(103, 7), 676, 759);
      GridRowHelper.SetName<string, Control>(this.SearchTextBox, SearchProgressFactory.DecodeString(1133262978, 15, 7), 837, 806);
      // PreventEnterBeep set to true stops the text box from beeping when Enter is pressed in it.
      LayoutHelper.SetPreventEnterBeep<DevComponents.DotNetBar.Controls.TextBoxX>(this.SearchTextBox, true, 987, 940);
      // The width of 194 is the 200-px column less 3 px on each side.
      IxroLio.Search.UI.DesignControls.CtlUnderlyingList.SetSize<Control>(this.SearchTextBox, new Size(194, 22), 'ˡ', 727);
      DaysToExpiryEditor.SetTabIndex<Control>(this.SearchTextBox, 4, 142, 224);
      // OnSearchTextChanged is attached to the text-changed event, so it runs on every edit of the
      // text, including each keystroke.
      PayoffPreviewPanel.AddTextChanged<EventHandler, Control>(this.SearchTextBox, new EventHandler(this.OnSearchTextChanged), 909, 1010);
      // 
      // actionButton
      // 
      SymbolSearchPanel.SetAccessibleRole<Control>(this.actionButton, AccessibleRole.PushButton, 440, 488);
      // The button fills its cell within the same margins as the text box, so it lines up with the
      // search box.
      LegEditorControl.DockControl<Control>(this.actionButton, DockStyle.Fill, 241, 'ê');
      // x = 303 is 100 + 200 + a 3-px margin, and y = 7 uses the same rule as the search box.
      IxroLio.Search.UI.DesignControls.CtlMasterStrategy.SetLocation<Control>(this.actionButton, new Point(303, 7), 698, 745);
      GridRowHelper.SetName<string, Control>(this.actionButton, SortSettingsForm.ResolveText(0, 931276436, null), 478, 445);
      // The button is 94x22: the 100-px column less margins, and the same 22-px height as the
      // search box.
      IxroLio.Search.UI.DesignControls.CtlUnderlyingList.SetSize<Control>(this.actionButton, new Size(94, 22), 'ʫ', 669);
      // StyleManagerControlled lets the button take its look from the application's shared style
      // rather than from fixed colours.
      ControlHelper.SetStyle<DevComponents.DotNetBar.PopupItemControl>(this.actionButton, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, '\u0354', 890);
      DaysToExpiryEditor.SetTabIndex<Control>(this.actionButton, 5, 912, 1022);
      // The button's caption comes from a resource call that is given a type to resolve against.
      ControlHelper.SetText<Control, string>(this.actionButton, SearchStrategyPanel.GetResourceString(3, 535629700, typeof(IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch)), 'ƒ', 405);
      // OnPreviewRequested runs when the action button is clicked.
      SearchOptionsPanel.AddClick<Control, EventHandler>(this.actionButton, new EventHandler(this.OnPreviewRequested), 274, 383);
      // 
      // openFileDialog
      // 
      MoneynessRangePanel.ApplyFileDialogDefaults<FileDialog, string>(this.openFileDialog, IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.DecodeString(11L, 1206011286, 7), 633, 553);
      // The open dialog receives three strings from three different calls. They are applied
      // through its FileDialog base type.
      IxroLio.Search.UI.DesignControls.CtlDesignerRename.SetDialogText<FileDialog, string>(this.openFileDialog, LegEditorPanel.DecodeString('¡', 0, 2134740282), 751, 752);
      PayoffPreviewPanel.SetDialogPaths<FileDialog, string>(this.openFileDialog, SearchStrategyPanel.GetResourceString(6, 535629804, typeof(SearchExportView)), '0', 26);
      // 
      // save dialog
      // 
      MoneynessRangePanel.ApplyFileDialogDefaults<FileDialog, string>(this.masterStrategy.SaveDialog, IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.DecodeString(15L, 1206011286, 7), 295, 375);
      // The save dialog is configured through the same three helpers as the open dialog, with
      // strings from different calls.
      IxroLio.Search.UI.DesignControls.CtlDesignerRename.SetDialogText<FileDialog, string>(this.masterStrategy.SaveDialog, LegEditorPanel.DecodeString('\u0015', 7, 2134740285), 640, 671);
      PayoffPreviewPanel.SetDialogPaths<FileDialog, string>(this.masterStrategy.SaveDialog, SearchProgressFactory.DecodeString(1133263569, 8, 7), 'ĩ', 259);
      // 
      // selector
      // 
      LegEditorControl.DockControl<Control>(this.masterStrategy.Selector, DockStyle.Fill, 168, '³');
      // The selector fills detailPanel, which is only 24 px high, so the selector is laid out as a
      // single strip.
      IxroLio.Search.UI.DesignControls.CtlMasterStrategy.SetFont<Control, Font>(this.masterStrategy.Selector, new Font(LegEditorPanel.DecodeString('M', 2, 2134740925), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0), 566, 'ɤ');
      IxroLio.Search.UI.DesignControls.CtlMasterStrategy.SetLocation<Control>(this.masterStrategy.Selector, new Point(0, 0), 170, 249);
      GridRowHelper.SetName<string, Control>(this.masterStrategy.Selector, SearchProgressFactory.DecodeString(1133263025, 22, 2), 329, 298);
      // The 337x24 size matches detailPanel's size.
      IxroLio.Search.UI.DesignControls.CtlUnderlyingList.SetSize<Control>(this.masterStrategy.Selector, new Size(337, 24), 'ϙ', 1007);
      // Tab index 0 is the selector's position inside detailPanel, its only container.
      DaysToExpiryEditor.SetTabIndex<Control>(this.masterStrategy.Selector, 0, 610, 524);
      // 
      // activeStrategy
      // 
      LegEditorControl.DockControl<Control>(this.activeStrategy, DockStyle.Fill, 355, 'Ÿ');
      // activeStrategy fills StrategyHeader in the same way the selector fills detailPanel.
      IxroLio.Search.UI.DesignControls.CtlMasterStrategy.SetFont<Control, Font>(this.activeStrategy, new Font(LegEditorPanel.DecodeString('7', 4, 2134740923), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0), 34, 'p');
      IxroLio.Search.UI.DesignControls.CtlMasterStrategy.SetLocation<Control>(this.activeStrategy, new Point(0, 0), 971, 920);
      GridRowHelper.SetName<string, Control>(this.activeStrategy, SearchLegEditor.DecodeString('=', typeof(IxroLio.Search.UI.DesignControls.CtlMasterStrategy.StrategyRow), 6, 1706520476), 447, 476);
      // The 337x24 size matches StrategyHeader.
      IxroLio.Search.UI.DesignControls.CtlUnderlyingList.SetSize<Control>(this.activeStrategy, new Size(337, 24), 'ȣ', 533);
      DaysToExpiryEditor.SetTabIndex<Control>(this.activeStrategy, 0, 118, 24);
      // 
      // strategy panel
      // 
      LegEditorControl.DockControl<Control>(this.masterStrategy.StrategyPanel, DockStyle.Bottom, 6, '\u001D');
      // The strategy panel is the last child added to leftPanel, so it is docked first and sits at
      // the very bottom.
      IxroLio.Search.UI.DesignControls.CtlMasterStrategy.SetFont<Control, Font>(this.masterStrategy.StrategyPanel, new Font(LegEditorPanel.DecodeString('>', 7, 2134740920), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0), 515, 'ɑ');
      // Docked at the bottom of the 504-px column with a height of 450, its top is 504 - 450 = 54.
      IxroLio.Search.UI.DesignControls.CtlMasterStrategy.SetLocation<Control>(this.masterStrategy.StrategyPanel, new Point(0, 54), 377, 298);
      GridRowHelper.SetName<string, Control>(this.masterStrategy.StrategyPanel, IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.DecodeString(13L, 1206011659, 8), 770, 865);
      // The width of 337 is the width of the right-hand column. A height of 450 leaves 54 px above
      // it for the header, the splitter and detailPanel.
      IxroLio.Search.UI.DesignControls.CtlUnderlyingList.SetSize<Control>(this.masterStrategy.StrategyPanel, new Size(337, 450), 'Ȟ', 552);
      DaysToExpiryEditor.SetTabIndex<Control>(this.masterStrategy.StrategyPanel, 1, 887, 793);
      // 
      // headerPanel
      // 
      SplitterHelper.SetCanvasColor<DevComponents.DotNetBar.PanelEx>(this.headerPanel, Color.Empty, 'Δ', 1010);
      // StyleManagerControlled makes the panel follow the shared application style. The scheme
      // parts below then pick colours from that style.
      PanelStyleHelper.SetColorSchemeStyle<DevComponents.DotNetBar.PanelEx>(this.headerPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 519, 536);
      // Children are added in the order ResultsPanel, resultsSplitter, leftPanel, footerPanel.
      // WinForms docks the last-added control first, so the order of layout is footerPanel (Top),
      // leftPanel (Right), resultsSplitter (Right), and finally ResultsPanel (Fill). Changing this
      // order changes which control claims space first.
      IxroLio.Search.UI.Properties.Resources.GetControls<Control>(this.headerPanel, 712, '˷').Add(this.masterStrategy.ResultsPanel);
      IxroLio.Search.UI.Properties.Resources.GetControls<Control>(this.headerPanel, 535, 'Ȩ').Add(this.resultsSplitter);
      IxroLio.Search.UI.Properties.Resources.GetControls<Control>(this.headerPanel, 86, 'i').Add(this.leftPanel);
      IxroLio.Search.UI.Properties.Resources.GetControls<Control>(this.headerPanel, 522, 'ȵ').Add(this.footerPanel);
      SplitterHelper.SetCanvasColor<DevComponents.DotNetBar.PanelEx>(this.headerPanel, Color.Empty, 'S', 52);
      // headerPanel fills the panel, so its 874x540 size follows the panel's own size.
      LegEditorControl.DockControl<Control>(this.headerPanel, DockStyle.Fill, 191, '¤');
      IxroLio.Search.UI.DesignControls.CtlMasterStrategy.SetLocation<Control>(this.headerPanel, new Point(0, 0), 515, 592);
      GridRowHelper.SetName<string, Control>(this.headerPanel, SortSettingsForm.ResolveText(5, 931276446, null), 221, 190);
      // The 874x540 size equals the panel size set at the end of the method.
      IxroLio.Search.UI.DesignControls.CtlUnderlyingList.SetSize<Control>(this.headerPanel, new Size(874, 540), 'ș', 559);
      // The panel style gets centred alignment, background, border and text colours from
      // colour-scheme parts, a single-line border and a gradient angle of 90. ResultsPanel,
      // leftPanel, detailPanel, StrategyHeader and footerPanel repeat the same values.
      DaysToExpiryEditor.SetAlignment<DevComponents.DotNetBar.ItemStyle>(SearchResultsPanel.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.headerPanel, 'Ă', 375), StringAlignment.Center, 'Ê', 193);
      LayoutHelper.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(SortSettingsForm.GetItemColor<DevComponents.DotNetBar.ItemStyle>(SearchResultsPanel.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.headerPanel, 'Ƀ', 566), 988, 'Ζ'), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 'Ȼ', 549);
      DaysToExpiryEditor.SetBorder<DevComponents.DotNetBar.ItemStyle>(SearchResultsPanel.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.headerPanel, 'ä', 145), DevComponents.DotNetBar.eBorderType.SingleLine, 391, 485);
      LayoutHelper.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.ItemHelpers.GetBorderColor<DevComponents.DotNetBar.ItemStyle>(SearchResultsPanel.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.headerPanel, 'ť', 272), 824, '\u0353'), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 'Ͼ', 992);
      LayoutHelper.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(SortSettingsForm.GetItemColor<DevComponents.DotNetBar.ItemStyle>(SearchResultsPanel.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.headerPanel, '\u008E', 251), 979, 'Θ'), DevComponents.DotNetBar.eColorSchemePart.PanelText, '\u035F', 833);
      SearchSettingsControl.SetGradientAngle<DevComponents.DotNetBar.ItemStyle>(SearchResultsPanel.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.headerPanel, 'Ƌ', 510), 90, 750, 673);
      // headerPanel shares tab index 5 with footerPanel and ResultsPanel, each within its own
      // parent.
      DaysToExpiryEditor.SetTabIndex<Control>(this.headerPanel, 5, 250, 148);
      // 
      // resultsSplitter
      // 
      LegEditorPanel.SetSplitterColors<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, SearchProgressFactory.FromRgb(242, 242, 242, '\u0382', 917), 1003, 'χ');
      // The helper calls from here through Hot Grip Dark pass the same 242 and 170 grey levels and
      // the same colour-scheme parts that StrategySplitter and PreviewSplitter receive by direct
      // property assignment. Changing the look of one splitter therefore means changing it in all
      // three.
      StrategyEditor.ConfigureSplitterColors<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, SearchProgressFactory.FromRgb(170, 170, 170, 'ȗ', 512), 914, 979);
      PayoffSettingsPanel.SetSplitterColor<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 'y', 'J');
      PayoffSettingsPanel.SetSplitterColor<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 'ȅ', 'ȱ');
      // Docked Right after leftPanel has already claimed 337 px on the right, the splitter lands
      // at x = 874 - 337 - 6 = 531.
      LegEditorControl.DockControl<Control>(this.resultsSplitter, DockStyle.Right, 185, '¢');
      StrategyEditor.ConfigureSplitterColors<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, SearchProgressFactory.FromRgb(170, 170, 170, 'Ǣ', 501), 213, 151);
      SplitterHelper.ApplySchemePart<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 561, 632);
      SearchStrategyPanel.ApplySplitterColors<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, SearchOptionsPanel.PickTextColor('ȏ', 'ɿ'), 460, 'Ǜ');
      MoneynessRangePanel.SetSplitterColorParts<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, DevComponents.DotNetBar.eColorSchemePart.ItemText, 518, 'ɵ');
      IxroLio.Search.UI.DesignControls.CtlDesignerRename.ApplyColor<Control>(this.resultsSplitter, SearchOptionsPanel.PickTextColor('\u0086', 'ö'), 791, 794);
      SearchStrategyPanel.ApplySplitterColors<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, SearchOptionsPanel.PickTextColor('/', '_'), 134, '\u009E');
      IxroLio.Search.UI.DesignControls.CtlDesignerRename.ApplySchemePart<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, DevComponents.DotNetBar.eColorSchemePart.ItemText, 521, 519);
      ControlHelper.ApplyColor<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, PayoffSettingsPanel.PickStatusColor(713, '˿'), 187, 245);
      IxroLio.Search.UI.DesignControls.CtlPayoffResultPreview.ApplySchemePart<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, DevComponents.DotNetBar.eColorSchemePart.BarBackground, 920, 'ϟ');
      IxroLio.Search.UI.Controls.CtlSearchResultsList.ApplySplitterColor<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, SearchProgressFactory.FromRgb(170, 170, 170, 'à', 247), 481, 462);
      // Color.Empty is passed here, matching the Empty HotBackColor2 given directly to the other
      // two splitters.
      StrategyEditor.ConfigureSplitterColors<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, Color.Empty, 348, 287);
      IxroLio.Search.UI.DesignControls.CtlPayoffResultPreview.ApplySchemePart<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2, 987, 'Γ');
      IxroLio.Search.UI.DesignControls.CtlPayoffResultPreview.ApplySchemePart<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground, 469, 'Ɯ');
      ControlHelper.ApplyColor<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, SearchProgressFactory.FromRgb(170, 170, 170, 'ˊ', 733), 984, 919);
      MoneynessRangePanel.SetSplitterColorParts<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 882, '\u0306');
      LegEditorPanel.SetSplitterColors<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, SearchOptionsPanel.PickTextColor('ȟ', 'ɯ'), 950, 'Λ');
      IxroLio.Search.UI.DesignControls.CtlDesignerRename.ApplySchemePart<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, DevComponents.DotNetBar.eColorSchemePart.ItemText, 157, 146);
      LegEditorPanel.SetSplitterColors<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, SearchProgressFactory.FromRgb(170, 170, 170, 'Ż', 364), 314, 'Ĕ');
      SearchLegForm.SetHotGripDarkColorSchemePart<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 155, 'Ð');
      StrategyEditor.ConfigureSplitterColors<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, PayoffSettingsPanel.PickStatusColor(212, 'â'), 943, 1003);
      PayoffSettingsPanel.SetSplitterColor<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, DevComponents.DotNetBar.eColorSchemePart.BarBackground, 'Ċ', 'Ŀ');
      // x = 531 is traced in the docking comment above, and y = 36 sits just below the 36-px
      // footerPanel strip.
      IxroLio.Search.UI.DesignControls.CtlMasterStrategy.SetLocation<Control>(this.resultsSplitter, new Point(531, 36), 416, 499);
      GridRowHelper.SetName<string, Control>(this.resultsSplitter, SearchProgressFactory.DecodeString(1133262991, 31, 7), 764, 671);
      // The splitter is 6 px wide, and 504 = 540 - 36 px tall, because the top strip is docked
      // before it.
      IxroLio.Search.UI.DesignControls.CtlUnderlyingList.SetSize<Control>(this.resultsSplitter, new Size(6, 504), '\u0011', 39);
      // Office2007 is the same splitter style the other two splitters receive directly.
      SymbolSearchPanel.SetSplitterStyle<DevComponents.DotNetBar.ExpandableSplitter>(this.resultsSplitter, DevComponents.DotNetBar.eSplitterStyle.Office2007, 96, 75);
      DaysToExpiryEditor.SetTabIndex<Control>(this.resultsSplitter, 3, 766, 656);
      // Tab stop is turned off so keyboard focus skips the splitter.
      SearchStrategyPanel2.SetSplitterTabStop<Splitter>(this.resultsSplitter, false, 'σ', 1011);
      // 
      // leftPanel
      // 
      SplitterHelper.SetCanvasColor<DevComponents.DotNetBar.PanelEx>(this.leftPanel, Color.Empty, 'ɤ', 514);
      // leftPanel is styled the same way as headerPanel: empty canvas colour, style-manager
      // control and the same scheme parts.
      PanelStyleHelper.SetColorSchemeStyle<DevComponents.DotNetBar.PanelEx>(this.leftPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 24, 7);
      // Children are added in the order detailPanel, StrategySplitter, StrategyHeader,
      // StrategyPanel. Docking runs backwards: StrategyPanel (Bottom, 450) first, then
      // StrategyHeader (Bottom, 24), then StrategySplitter (Bottom, 6), and detailPanel (Fill)
      // last. detailPanel gets 504 - 450 - 24 - 6 = 24 px.
      IxroLio.Search.UI.Properties.Resources.GetControls<Control>(this.leftPanel, 719, '˰').Add(this.detailPanel);
      IxroLio.Search.UI.Properties.Resources.GetControls<Control>(this.leftPanel, 610, 'ɝ').Add(this.masterStrategy.StrategySplitter);
      IxroLio.Search.UI.Properties.Resources.GetControls<Control>(this.leftPanel, 249, 'Æ').Add(this.masterStrategy.StrategyHeader);
      IxroLio.Search.UI.Properties.Resources.GetControls<Control>(this.leftPanel, 16, '/').Add(this.masterStrategy.StrategyPanel);
      SplitterHelper.SetCanvasColor<DevComponents.DotNetBar.PanelEx>(this.leftPanel, Color.Empty, '\u0311', 886);
      // Right docking is the second docking step in headerPanel, after the top strip. The column
      // takes the right-most 337 px below the strip.
      LegEditorControl.DockControl<Control>(this.leftPanel, DockStyle.Right, 312, 'ģ');
      // x = 874 - 337 = 537, and y = 36 is below the top strip.
      IxroLio.Search.UI.DesignControls.CtlMasterStrategy.SetLocation<Control>(this.leftPanel, new Point(537, 36), 706, 657);
      GridRowHelper.SetName<string, Control>(this.leftPanel, LegEditorPanel.DecodeString('V', 2, 2134740854), 505, 410);
      // The height of 504 is the 540-px panel less the 36-px top strip.
      IxroLio.Search.UI.DesignControls.CtlUnderlyingList.SetSize<Control>(this.leftPanel, new Size(337, 504), 'ě', 301);
      DaysToExpiryEditor.SetAlignment<DevComponents.DotNetBar.ItemStyle>(SearchResultsPanel.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.leftPanel, 'ʢ', 727), StringAlignment.Center, 'ȉ', 514);
      LayoutHelper.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(SortSettingsForm.GetItemColor<DevComponents.DotNetBar.ItemStyle>(SearchResultsPanel.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.leftPanel, 'ø', 141), 117, '?'), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, '˂', 732);
      DaysToExpiryEditor.SetBorder<DevComponents.DotNetBar.ItemStyle>(SearchResultsPanel.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.leftPanel, '\u033A', 847), DevComponents.DotNetBar.eBorderType.SingleLine, 323, 289);
      LayoutHelper.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.ItemHelpers.GetBorderColor<DevComponents.DotNetBar.ItemStyle>(SearchResultsPanel.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.leftPanel, '˜', 681), 579, 'Ȩ'), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 'ɤ', 634);
      LayoutHelper.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(SortSettingsForm.GetItemColor<DevComponents.DotNetBar.ItemStyle>(SearchResultsPanel.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.leftPanel, 'Ǣ', 407), 26, 'Q'), DevComponents.DotNetBar.eColorSchemePart.PanelText, 'Ĥ', 314);
      SearchSettingsControl.SetGradientAngle<DevComponents.DotNetBar.ItemStyle>(SearchResultsPanel.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.leftPanel, '%', 80), 90, 581, 522);
      // leftPanel is given tab index 5.
      DaysToExpiryEditor.SetTabIndex<Control>(this.leftPanel, 5, 116, 26);
      // 
      // detailPanel
      // 
      SplitterHelper.SetCanvasColor<DevComponents.DotNetBar.PanelEx>(this.detailPanel, Color.Empty, 'ͼ', 794);
      // detailPanel is styled the same way as the other panels.
      PanelStyleHelper.SetColorSchemeStyle<DevComponents.DotNetBar.PanelEx>(this.detailPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 104, 119);
      // The selector is detailPanel's only child.
      IxroLio.Search.UI.Properties.Resources.GetControls<Control>(this.detailPanel, 1011, 'ό').Add(this.masterStrategy.Selector);
      SplitterHelper.SetCanvasColor<DevComponents.DotNetBar.PanelEx>(this.detailPanel, Color.Empty, 'ä', 131);
      // As the first child added to leftPanel, detailPanel is docked last and gets the 24 px at
      // the top that the three bottom-docked controls leave.
      LegEditorControl.DockControl<Control>(this.detailPanel, DockStyle.Fill, 894, '\u0365');
      IxroLio.Search.UI.DesignControls.CtlMasterStrategy.SetLocation<Control>(this.detailPanel, new Point(0, 0), 481, 434);
      GridRowHelper.SetName<string, Control>(this.detailPanel, IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.DecodeString(0L, 1206011676, 4), 493, 398);
      // The 24-px height follows from the subtraction traced at leftPanel's children.
      IxroLio.Search.UI.DesignControls.CtlUnderlyingList.SetSize<Control>(this.detailPanel, new Size(337, 24), 'ʻ', 653);
      DaysToExpiryEditor.SetAlignment<DevComponents.DotNetBar.ItemStyle>(SearchResultsPanel.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.detailPanel, 'ͺ', 783), StringAlignment.Center, 'ʫ', 672);
      LayoutHelper.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(SortSettingsForm.GetItemColor<DevComponents.DotNetBar.ItemStyle>(SearchResultsPanel.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.detailPanel, 'm', 24), 666, 'ː'), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 'ˉ', 727);
      DaysToExpiryEditor.SetBorder<DevComponents.DotNetBar.ItemStyle>(SearchResultsPanel.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.detailPanel, '\u035D', 808), DevComponents.DotNetBar.eBorderType.SingleLine, 540, 638);
      LayoutHelper.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.ItemHelpers.GetBorderColor<DevComponents.DotNetBar.ItemStyle>(SearchResultsPanel.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.detailPanel, 'ǚ', 431), 1001, '\u0382'), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, '\u0001', 31);
      // The text colour object is fetched through a helper, and its scheme part is then assigned
      // directly.
      SortSettingsForm.GetItemColor<DevComponents.DotNetBar.ItemStyle>(SearchResultsPanel.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.detailPanel, 'Ȯ', 603), 641, 'ˊ').ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      // From here on, properties are set directly on the controls instead of through helpers.
      this.detailPanel.Style.GradientAngle = 90;
      // detailPanel is given tab index 7.
      this.detailPanel.TabIndex = 7;
      // 
      // strategy splitter
      // 
      this.masterStrategy.StrategySplitter.BackColor = Color.FromArgb(242, 242, 242);
      // Each colour is paired with a scheme part: 242 grey with PanelBackground, 170 grey with
      // PanelBorder, black with ItemText and white with BarBackground. The Hot properties cover
      // the splitter while the mouse is over it.
      this.masterStrategy.StrategySplitter.BackColor2 = Color.FromArgb(170, 170, 170);
      this.masterStrategy.StrategySplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.masterStrategy.StrategySplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      // Bottom docking places the splitter directly above StrategyHeader, which is docked before
      // it.
      this.masterStrategy.StrategySplitter.Dock = DockStyle.Bottom;
      this.masterStrategy.StrategySplitter.ExpandFillColor = Color.FromArgb(170, 170, 170);
      this.masterStrategy.StrategySplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.masterStrategy.StrategySplitter.ExpandLineColor = Color.Black;
      this.masterStrategy.StrategySplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.masterStrategy.StrategySplitter.ForeColor = Color.Black;
      this.masterStrategy.StrategySplitter.GripDarkColor = Color.Black;
      this.masterStrategy.StrategySplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.masterStrategy.StrategySplitter.GripLightColor = Color.White;
      this.masterStrategy.StrategySplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      this.masterStrategy.StrategySplitter.HotBackColor = Color.FromArgb(170, 170, 170);
      this.masterStrategy.StrategySplitter.HotBackColor2 = Color.Empty;
      this.masterStrategy.StrategySplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
      this.masterStrategy.StrategySplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
      this.masterStrategy.StrategySplitter.HotExpandFillColor = Color.FromArgb(170, 170, 170);
      this.masterStrategy.StrategySplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.masterStrategy.StrategySplitter.HotExpandLineColor = Color.Black;
      this.masterStrategy.StrategySplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.masterStrategy.StrategySplitter.HotGripDarkColor = Color.FromArgb(170, 170, 170);
      this.masterStrategy.StrategySplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.masterStrategy.StrategySplitter.HotGripLightColor = Color.White;
      this.masterStrategy.StrategySplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      // y = 24 is 30 - 6, directly above StrategyHeader's top at 30.
      this.masterStrategy.StrategySplitter.Location = new Point(0, 24);
      this.masterStrategy.StrategySplitter.Name = IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.DecodeString(7L, 1206011700, 6);
      // The splitter is 6 px thick and spans the 337-px column.
      this.masterStrategy.StrategySplitter.Size = new Size(337, 6);
      this.masterStrategy.StrategySplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
      this.masterStrategy.StrategySplitter.TabIndex = 6;
      // The splitter is kept out of the keyboard tab cycle.
      this.masterStrategy.StrategySplitter.TabStop = false;
      // 
      // strategy header
      // 
      this.masterStrategy.StrategyHeader.CanvasColor = Color.Empty;
      // StrategyHeader is styled directly with the same values that the other panels receive
      // through helpers.
      this.masterStrategy.StrategyHeader.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // activeStrategy is the only child of the header and fills it.
      this.masterStrategy.StrategyHeader.Controls.Add(this.activeStrategy);
      this.masterStrategy.StrategyHeader.DisabledBackColor = Color.Empty;
      // Bottom docking places the header directly above the strategy panel.
      this.masterStrategy.StrategyHeader.Dock = DockStyle.Bottom;
      // y = 30 is 54 - 24, directly above the strategy panel's top at 54.
      this.masterStrategy.StrategyHeader.Location = new Point(0, 30);
      this.masterStrategy.StrategyHeader.Name = LegEditorPanel.DecodeString('r', 0, 2134740967);
      this.masterStrategy.StrategyHeader.Size = new Size(337, 24);
      this.masterStrategy.StrategyHeader.Style.Alignment = StringAlignment.Center;
      this.masterStrategy.StrategyHeader.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.masterStrategy.StrategyHeader.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.masterStrategy.StrategyHeader.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.masterStrategy.StrategyHeader.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.masterStrategy.StrategyHeader.Style.GradientAngle = 90;
      // StrategyHeader is given tab index 2.
      this.masterStrategy.StrategyHeader.TabIndex = 2;
      // 
      // footerPanel
      // 
      this.footerPanel.CanvasColor = SystemColors.Control;
      // footerPanel's canvas uses SystemColors.Control, while the other panels use Color.Empty.
      this.footerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // tableLayout is footerPanel's only child and fills it.
      this.footerPanel.Controls.Add(this.tableLayout);
      this.footerPanel.DisabledBackColor = Color.Empty;
      // As the last child added to headerPanel, footerPanel is docked first. It claims the top 36
      // px across the full 874-px width, which is why every other region starts at y = 36.
      this.footerPanel.Dock = DockStyle.Top;
      this.footerPanel.Location = new Point(0, 0);
      this.footerPanel.Name = LegEditorPanel.DecodeString('\u0085', 6, 2134740860);
      // The height of 36 is the figure the table's row arithmetic depends on: 36 - 28 leaves 4 px
      // above and below the middle row.
      this.footerPanel.Size = new Size(874, 36);
      this.footerPanel.Style.Alignment = StringAlignment.Center;
      this.footerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.footerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.footerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.footerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.footerPanel.Style.GradientAngle = 90;
      this.footerPanel.TabIndex = 5;
      // The panel text comes from a resource call that is given a type.
      this.footerPanel.Text = SearchStrategyPanel.GetResourceString(2, 535629763, typeof(SearchResultsView));
      // 
      // results panel
      // 
      this.masterStrategy.ResultsPanel.CanvasColor = Color.Empty;
      // ResultsPanel is styled directly with the same values that the other panels receive through
      // helpers.
      this.masterStrategy.ResultsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // Children are added in the order grid, PreviewSplitter, PayoffPreview, so docking lays out
      // the preview first (Bottom, 219), then the splitter (Bottom, 6), then the grid (Fill, 279).
      this.masterStrategy.ResultsPanel.Controls.Add(this.grid);
      this.masterStrategy.ResultsPanel.Controls.Add(this.masterStrategy.PreviewSplitter);
      this.masterStrategy.ResultsPanel.Controls.Add(this.masterStrategy.PayoffPreview);
      this.masterStrategy.ResultsPanel.DisabledBackColor = Color.Empty;
      // As the first child added to headerPanel, ResultsPanel is docked last and fills what
      // remains: 874 - 337 - 6 = 531 wide and 504 high.
      this.masterStrategy.ResultsPanel.Dock = DockStyle.Fill;
      // y = 36 is below the top strip.
      this.masterStrategy.ResultsPanel.Location = new Point(0, 36);
      this.masterStrategy.ResultsPanel.Name = LegEditorPanel.DecodeString('Þ', 7, 2134740893);
      this.masterStrategy.ResultsPanel.Size = new Size(531, 504);
      this.masterStrategy.ResultsPanel.Style.Alignment = StringAlignment.Center;
      this.masterStrategy.ResultsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.masterStrategy.ResultsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.masterStrategy.ResultsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.masterStrategy.ResultsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.masterStrategy.ResultsPanel.Style.GradientAngle = 90;
      this.masterStrategy.ResultsPanel.TabIndex = 5;
      // 
      // preview splitter
      // 
      this.masterStrategy.PreviewSplitter.BackColor = Color.FromArgb(242, 242, 242);
      this.masterStrategy.PreviewSplitter.BackColor2 = Color.FromArgb(170, 170, 170);
      this.masterStrategy.PreviewSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.masterStrategy.PreviewSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      // Bottom docking places this splitter directly above the payoff preview.
      this.masterStrategy.PreviewSplitter.Dock = DockStyle.Bottom;
      this.masterStrategy.PreviewSplitter.ExpandFillColor = Color.FromArgb(170, 170, 170);
      this.masterStrategy.PreviewSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.masterStrategy.PreviewSplitter.ExpandLineColor = Color.Black;
      this.masterStrategy.PreviewSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.masterStrategy.PreviewSplitter.ForeColor = Color.Black;
      this.masterStrategy.PreviewSplitter.GripDarkColor = Color.Black;
      this.masterStrategy.PreviewSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.masterStrategy.PreviewSplitter.GripLightColor = Color.White;
      this.masterStrategy.PreviewSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      this.masterStrategy.PreviewSplitter.HotBackColor = Color.FromArgb(170, 170, 170);
      this.masterStrategy.PreviewSplitter.HotBackColor2 = Color.Empty;
      this.masterStrategy.PreviewSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
      this.masterStrategy.PreviewSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
      this.masterStrategy.PreviewSplitter.HotExpandFillColor = Color.FromArgb(170, 170, 170);
      this.masterStrategy.PreviewSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.masterStrategy.PreviewSplitter.HotExpandLineColor = Color.Black;
      this.masterStrategy.PreviewSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.masterStrategy.PreviewSplitter.HotGripDarkColor = Color.FromArgb(170, 170, 170);
      this.masterStrategy.PreviewSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.masterStrategy.PreviewSplitter.HotGripLightColor = Color.White;
      this.masterStrategy.PreviewSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      // y = 279 is 285 - 6, directly above the preview's top at 285.
      this.masterStrategy.PreviewSplitter.Location = new Point(0, 279);
      this.masterStrategy.PreviewSplitter.Name = SearchProgressFactory.DecodeString(1133262975, 11, 5);
      // The splitter is 6 px thick and spans the 531-px results area.
      this.masterStrategy.PreviewSplitter.Size = new Size(531, 6);
      this.masterStrategy.PreviewSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
      this.masterStrategy.PreviewSplitter.TabIndex = 4;
      // The splitter is kept out of the keyboard tab cycle.
      this.masterStrategy.PreviewSplitter.TabStop = false;
      // 
      // SearchPanel
      // 
      this.AutoScaleDimensions = new SizeF(7f, 14f);
      // With AutoScaleMode.Font, WinForms compares the run-time font's average character size with
      // the 7x14 recorded above and scales the controls by the ratio. For example, a font
      // measuring 8.75x17.5 gives a factor of 1.25, which turns the 337-px column into about 421
      // px.
      this.AutoScaleMode = AutoScaleMode.Font;
      // headerPanel is added only here, after all of its descendants are configured.
      this.Controls.Add(this.headerPanel);
      // Double buffering paints the panel off-screen first, which reduces flicker while it
      // redraws.
      this.DoubleBuffered = true;
      // The panel's font uses the same 9-point regular settings as its child controls.
      this.Font = new Font(LegEditorPanel.DecodeString('s', 5, 2134740922), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
      this.Name = SearchOptionsControl.DecodeText(6L, 1704277405, 2L, 7);
      // 874x540 is the size from which every recorded location and size above follows by docking.
      this.Size = new Size(874, 540);
      // LayoutPanels is attached to Resize, so it runs on every resize of the panel after the
      // layout built here.
      this.Resize += new EventHandler(this.LayoutPanels);
      // Each resume call passes false, so none of them runs a layout pass by itself.
      this.masterStrategy.ResultsMenu.ResumeLayout(false);
      this.tableLayout.ResumeLayout(false);
      // PerformLayout makes the table place its four controls right away, since the resume call
      // just before it does not.
      this.tableLayout.PerformLayout();
      this.headerPanel.ResumeLayout(false);
      this.leftPanel.ResumeLayout(false);
      this.detailPanel.ResumeLayout(false);
      this.masterStrategy.StrategyHeader.ResumeLayout(false);
      this.footerPanel.ResumeLayout(false);
      this.masterStrategy.ResultsPanel.ResumeLayout(false);
      // The panel's own resume comes last, after every nested container has left its suspended
      // state.
      this.ResumeLayout(false);
    }
    #endregion
  }
}
