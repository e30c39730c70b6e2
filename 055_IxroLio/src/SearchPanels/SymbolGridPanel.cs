/*
 * A user control lists symbol selections in a two-column grid, with the symbol name and an
 * editable check box, and writes the checked ones back to a result collection. UpdateSelections
 * sets the source and result collections and rebuilds the rows. Each row carries its
 * SymbolSelection as its tag, and its check box starts out ticked when the result collection holds
 * that symbol's identifier. Later changes to the source collection, and the Refresh menu item,
 * rebuild every row from scratch. CollectCheckedSymbols reads the check boxes back into the result
 * collection. The static helpers at the end each read or write one property of their argument.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Search.UI.AutoBrief;
using IxroLio.Search.UI.AutoBrief2;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.DesignControls;
using IxroLio.Search.UI.SimpleDesign;

namespace SearchPanels;

internal sealed partial class SymbolGridPanel : System.Windows.Forms.UserControl
{
  private System.Windows.Forms.ContextMenuStrip contextMenu;
  private PanelEx panel;
  private System.Windows.Forms.ToolStripSeparator separator;
  private System.Windows.Forms.ToolStripMenuItem selectAllMenuItem;
  private System.Windows.Forms.ToolStripMenuItem refreshMenuItem;
  private System.Windows.Forms.ToolStripMenuItem deselectAllMenuItem;
  private System.ComponentModel.IContainer components;
  private beeSuperGrid grid;
  /// <summary>
  /// Source list for the rows; while it is set, this control is subscribed to its CollectionChanged
  /// event.
  /// </summary>
  private ObservableCollection<SymbolSelection> selections;
  /// <summary>
  /// Output list that CollectCheckedSymbols fills; RebuildRows also reads it to decide each row's
  /// starting check state.
  /// </summary>
  private ObservableCollection<SymbolSelection> resultSelections;

  /// <summary>
  /// The setter is private, so only UpdateSelections replaces the collection, and it moves the
  /// CollectionChanged subscription along with it.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public ObservableCollection<SymbolSelection> Selections
  {
    get => selections;
    private set => selections = value;
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public ObservableCollection<SymbolSelection> ResultSelections
  {
    get => resultSelections;
    private set => resultSelections = value;
  }

  /// <summary>
  /// Columns are created after InitializeComponent because CreateColumns needs the grid that
  /// InitializeComponent builds; the grid is then set to allow several selected rows and to select
  /// whole rows.
  /// </summary>
  public SymbolGridPanel()
  {
    InitializeComponent();
    CreateColumns();
    CtlSearchResultsList.SetControlFont<SuperGridControl, Font>(grid, MoneynessRangePanel.GetControlFont<Control>(this, 92, 103), 342, 'ā');
    CtlCollectionEditor.ConfigureGridPanel<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 780, 871), false, 380, 'ŕ');
    LegStrikesEditor.SetAllowEdit<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 637, 534), true, 'ͯ', '́');
    SymbolSelectionForm.SetContainerFlag<GridContainer>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 75, 32), false, 'ɢ', 512);
    CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 553, 578).EnableSelectionBuffering = true;
    grid.PrimaryGrid.MultiSelect = true;
    grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
    grid.PrimaryGrid.NoRowsText = SearchResultsGrid.LookupString(4, null, 231281433);
  }

  /// <summary>
  /// Removing the handler stops the collection's event from keeping a delegate to this disposed
  /// control and calling RebuildRows on it.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing)
    {
      if (Selections != null)
        Selections.CollectionChanged -= new NotifyCollectionChangedEventHandler(OnSelectionsChanged);
      if (components != null)
      {
        components.Dispose();
        components = null;
      }
    }
    base.Dispose(disposing);
  }

  private void CreateColumns()
  {
    // Symbol is read-only, left-aligned and auto-sized; Selected is the only editable column and
    // uses a check box both to render and to edit.
    List<GenericColumnTag> columnTags = new List<GenericColumnTag>()
    {
      new GenericColumnTag()
      {
        columnID = ColumnId.Symbol,
        HeaderText = SearchMainForm.ResolveString('\u008E', 3, 956786287, 12L),
        Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
        ReadOnly = true,
        AutoSize = true
      },
      new GenericColumnTag()
      {
        columnID = ColumnId.Selected,
        HeaderText = CtlCollectionEditor.ResolveText(typeof (ResourceBinding), 2121843019, null, 7),
        Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
        ReadOnly = false,
        AutoSize = false,
        RenderType = typeof (GridCheckBoxEditControl),
        EditorType = typeof (GridCheckBoxEditControl)
      }
    };
    GenericColumnTag.CreateColumns(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 660, 767), columnTags, MoneynessRangePanel.GetControlFont<Control>(this, 12, 55));
    GridStyle.AutoSizeColumns(grid.PrimaryGrid, Font);
  }

  /// <summary>
  /// The handler is removed from the old collection first, so changes to it no longer rebuild this
  /// grid; null is allowed for either argument and gives an empty grid or all-unchecked boxes.
  /// </summary>
  public void UpdateSelections(
    ObservableCollection<SymbolSelection> newSelections,
    ObservableCollection<SymbolSelection> newResultSelections)
  {
    if (Selections != null)
      Selections.CollectionChanged -= new NotifyCollectionChangedEventHandler(OnSelectionsChanged);
    Selections = newSelections;
    if (Selections != null)
      Selections.CollectionChanged += new NotifyCollectionChangedEventHandler(OnSelectionsChanged);
    // ResultSelections must be assigned before RebuildRows, because UpdateRowCells reads it for
    // the check states; in the other order the rows would be checked against the previous result
    // list.
    ResultSelections = newResultSelections;
    RebuildRows();
  }

  /// <summary>
  /// Discards all rows and creates one per source entry, so any check box the user changed but did
  /// not save with CollectCheckedSymbols is reset from ResultSelections.
  /// </summary>
  internal void RebuildRows()
  {
    CtlPayoffResultPreview.BeginGridUpdate<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 661, 766), 842, '̭');
    try
    {
      SearchEditorPanel.GetGridRows<GridContainer>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 831, 852), 78, 60).Clear();
      if (Selections != null)
      {
        foreach (SymbolSelection selection in Selections)
        {
          // Entries for which the comparison with null holds get no row.
          if (CtlSimpleResultsList.ResultItem.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(selection, null, '\u0093', 164))
            continue;
          GridRow row = new GridRow();
          LegEditorControl3.SetGridTag<GridElement, object>(row, selection, 132, '½');
          SymbolSelectorPanel.CreateGridRowCells<GridRow, GridPanel>(row, CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 486, 397), 741, 700);
          SearchEditorPanel.GetGridRows<GridContainer>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 977, 954), 965, 951).Add(row);
          UpdateRowCells(row);
        }
      }
      GridStyle.AutoSizeColumns(grid.PrimaryGrid, Font);
    }
    finally
    {
      // EndDataUpdate is in a finally block, so it runs even when building a row throws.
      grid.PrimaryGrid.EndDataUpdate();
    }
  }

  /// <summary>
  /// Writes the symbol name and check state into one row's cells; a null row, a row whose panel
  /// lookup gives null, or a row without a usable tag is left as it is.
  /// </summary>
  private void UpdateRowCells(GridRow row)
  {
    if (row == null || ImagePreviewControl.GetGridPanel<GridElement>(row, 745, 'ʠ') == null)
      return;
    SymbolSelection selection = StrategyEditorControl.GetGridElementTag<GridElement>(row, 'ň', 344) as SymbolSelection;
    if (CtlSimpleResultsList.ResultItem.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(selection, null, 'Ü', 235))
      return;
    foreach (GridColumn column in CtlSearchResultsList.GetGridColumns<GridPanel>(ImagePreviewControl.GetGridPanel<GridElement>(row, 978, 'Λ'), 576, 576))
    {
      if (column == null)
        continue;
      GridCell cell = CtlAutoBriefCollectionEditor.GetGridCell<GridCellCollection, GridColumn>(GetCells<GridRow>(row, 169, 189), column, 424, 494) as GridCell;
      // The cell matching the grid's editor cell is not overwritten, and neither is a column
      // without a GenericColumnTag.
      if (cell == null || cell == LegEditorControl3.GetEditorCell<SuperGridControl>(grid, 185, '½'))
        continue;
      GenericColumnTag tag = StrategyEditorControl.GetGridElementTag<GridElement>(column, '˼', 748) as GenericColumnTag;
      if (tag == null)
        continue;
      switch ((ColumnId) tag.columnID)
      {
        case ColumnId.Symbol:
          CtlDesigner.SetCellValue<GridCell, object>(cell, SearchPageControl.GetSymbolName<SymbolSelection>(selection, 599, 542), 'ć', 285);
          break;
        case ColumnId.Selected:
          // Example: if ResultSelections holds items whose identifiers are A and C, the row whose
          // selection.Identifier is C is checked and the row with B is not; a null
          // ResultSelections leaves every box unchecked.
          bool isSelected = false;
          if (ResultSelections != null)
            isSelected = ResultSelections.Select(item => CtlUnderlyingList.GetSymbolIdentifier<SymbolSelection>(item, 227, 'ß')).Contains(selection.Identifier);
          cell.Value = isSelected;
          break;
      }
    }
  }

  /// <summary>
  /// Does nothing when ResultSelections is null. All rows are read before the collection is
  /// changed; the collection is then cleared and refilled in grid row order, raising one Reset and
  /// then one Add per checked symbol.
  /// </summary>
  public void CollectCheckedSymbols()
  {
    if (ResultSelections == null)
      return;
    List<SymbolSelection> checkedSymbols = new List<SymbolSelection>();
    foreach (GridElement element in SearchEditorPanel.GetGridRows<GridContainer>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 424, 451), 367, 285))
    {
      GridRow row = element as GridRow;
      if (row == null)
        continue;
      SymbolSelection selection = StrategyEditorControl.GetGridElementTag<GridElement>(row, 'e', 117) as SymbolSelection;
      if (CtlSimpleResultsList.ResultItem.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(selection, null, 'Ϯ', 985))
        continue;
      GridCell cell = SearchEditorPanel.GetGridCell<beeSuperGrid, object, GridRow>(grid, row, ColumnId.Selected, 584, 592) as GridCell;
      if (cell == null)
        continue;
      bool isChecked = false;
      try
      {
        // A cell value that is null or not a bool fails the cast, and the catch counts that row as
        // unchecked.
        isChecked = (bool) LegEditorControl.GetCellValue<GridCell>(cell, 'η', 931);
      }
      catch
      {
        isChecked = false;
      }
      if (isChecked)
        checkedSymbols.Add(selection);
    }
    ResultSelections.Clear();
    foreach (SymbolSelection selection in checkedSymbols)
      ResultSelections.Add(selection);
  }

  /// <summary>
  /// Any change to the source collection rebuilds the whole grid, including check states.
  /// </summary>
  private void OnSelectionsChanged(object sender, NotifyCollectionChangedEventArgs e) => RebuildRows();

  /// <summary>
  /// Refresh rebuilds from the collections, dropping unsaved check box edits.
  /// </summary>
  private void OnRefreshClick(object sender, EventArgs e) => RebuildRows();

  /// <summary>
  /// Only the check box cells change; ResultSelections stays as it is until CollectCheckedSymbols
  /// is called.
  /// </summary>
  private void OnSelectAllClick(object sender, EventArgs e)
  {
    CtlPayoffResultPreview.BeginGridUpdate<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 507, 400), 886, '̑');
    try
    {
      foreach (GridElement element in SearchEditorPanel.GetGridRows<GridContainer>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 986, 945), 901, 1015))
      {
        GridRow row = element as GridRow;
        if (row == null)
          continue;
        GridCell cell = SearchEditorPanel.GetGridCell<beeSuperGrid, object, GridRow>(grid, row, ColumnId.Selected, 773, 797) as GridCell;
        if (cell == null)
          continue;
        CtlDesigner.SetCellValue<GridCell, object>(cell, true, 'ɏ', 597);
        // Asks the cell to repaint so the new value shows right away.
        cell.InvalidateRender();
      }
    }
    finally
    {
      grid.PrimaryGrid.EndDataUpdate();
    }
  }

  /// <summary>
  /// Same as OnSelectAllClick but sets every check box to false; rows without a Selected cell are
  /// skipped.
  /// </summary>
  private void OnDeselectAllClick(object sender, EventArgs e)
  {
    CtlPayoffResultPreview.BeginGridUpdate<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 918, 1021), 132, 'ã');
    try
    {
      foreach (GridElement element in SearchEditorPanel.GetGridRows<GridContainer>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 879, 772), 200, 186))
      {
        GridRow row = element as GridRow;
        if (row == null)
          continue;
        GridCell cell = SearchEditorPanel.GetGridCell<beeSuperGrid, object, GridRow>(grid, row, ColumnId.Selected, 762, 738) as GridCell;
        if (cell == null)
          continue;
        CtlDesigner.SetCellValue<GridCell, object>(cell, false, 'ų', 361);
        cell.InvalidateRender();
      }
    }
    finally
    {
      grid.PrimaryGrid.EndDataUpdate();
    }
  }

  /// <summary>
  /// Puts the grid inside a panel docked to fill the control and attaches a context menu with
  /// Refresh, a separator, Select All and Deselect All, in that order, each with its click handler.
  /// The control uses a 9-point font and scales with AutoScaleMode.Font.
  /// </summary>
  private void InitializeComponent()
  {
    components = new System.ComponentModel.Container();
    grid = new beeSuperGrid();
    contextMenu = new System.Windows.Forms.ContextMenuStrip(components);
    refreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    separator = new System.Windows.Forms.ToolStripSeparator();
    selectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    deselectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    panel = new PanelEx();
    ImagePreviewControl.PrepareControl<Control>(contextMenu, 219, 'º');
    ImagePreviewControl.PrepareControl<Control>(panel, 691, '˒');
    CtlCollectionEditor.SuspendAndInvalidate<Control>(this, 590, 613);
    SearchEditorPanel.SetContextMenu<System.Windows.Forms.ContextMenuStrip, Control>(grid, contextMenu, 59, 72);
    SearchWizardPanel.SetControlDock<Control>(grid, DockStyle.Fill, 271, 'ĺ');
    LegEditorControl.SetExpandButtonType<SuperGridControl>(grid, ExpandButtonType.None, 386, 397);
    SearchEditorPanel.SetLicenseKey<SuperGridControl, string>(grid, CtlDesigner.DecodeStringTable(7L, typeof (SearchWizardPanel), 192676164, 2), 203, 'ã');
    MoneynessRangePanel.SetControlLocation<Control>(grid, new Point(0, 0), 164, 'î');
    SearchResultsGrid.SetControlName<string, Control>(grid, CtlCollectionEditor.ResolveText(typeof (SearchLegEditor), 2121843674, null, 2), 'ȧ', 'Ƞ');
    LegStrikesEditor.SetAllowEdit<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 329, 290), false, '¾', 'Ð');
    CtlCollectionEditor.ConfigureGridPanel<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 463, 420), true, 890, '͐');
    CtlPayoffResultPreview.SetGridPanelOptions<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 423, 460), true, 671, 767);
    CtlDesigner.SetColumnAutoSizeMode<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 578, 553), ColumnAutoSizeMode.Fill, 'ŧ', 'Ŀ');
    SearchWizardPanel.SetRowHeight<GridColumnHeader>(CtlSimpleResultsList.ResultItem.GetColumnHeader<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 190, 213), 34, '\u001B'), 40, 536, 625);
    CtlAutoBriefItemEditor.SetDefaultRowHeight<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 78, 37), 24, 269, 281);
    CtlDesigner.SetExpandButtonType<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 257, 362), ExpandButtonType.Square, 780, 838);
    CtlCollectionEditor.SetGridFilterLevel<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 322, 297), FilterLevel.None, 'ǧ', 433);
    StrategyEditorControl.SetGroupByWatermark<string, GridGroupByRow>(CtlAutoBriefItemEditor.GetGroupByRow<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 512, 619), 528, 'Ȟ'), SearchResultsGrid.LookupString(6, null, 231280871), 'X', 38);
    CtlAutoBriefItemEditor.SetMultiSelect<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 143, 228), false, 'Ƽ', 'Ƈ');
    SymbolSelectionForm.SetContainerFlag<GridContainer>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 8, 99), true, 'Ϸ', 917);
    AutoBriefPanel2.SetRowHeaderOffset<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 267, 352), 1, 317, 359);
    CtlSimpleResultsList.SetRowHeaderWidth<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 938, 961), 40, '͞', 889);
    CtlSimpleResultsList.ResultItem.SetShowCheckBox<GridContainer>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 124, 23), false, 'ʎ', 717);
    StrategyEditorControl.ConfigureGridPanel<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 1001, 898), false, 105, 41);
    StrategyPanel.ConfigureGridPanel<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 354, 265), true, 380, 347);
    CtlSimpleResultsList.SetShowTreeButton<GridContainer>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 178, 217), false, 639, 594);
    ReferenceLegEditor.SetGridRowHeight<GridPanel>(CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(grid, 523, 608), 24, 56, '}');
    SearchFilterDialog.SetControlSize<Control>(grid, new Size(460, 588), 367, 373);
    SearchResultsGrid.SetTabIndex<Control>(grid, 0, 880, 853);
    SearchLegEditor.SetControlText<Control, string>(grid, StrategyPanel.LookupDecodedString(620195843, 9, 5), 266, 339);
    CtlSimpleResultsList.AddToolStripItems<ToolStripItemCollection>(ControlHelpers.GetToolStripItems<ToolStrip>(contextMenu, 962, 932), new ToolStripItem[4]
    {
      refreshMenuItem,
      separator,
      selectAllMenuItem,
      deselectAllMenuItem
    }, 'ʦ', 689);
    SearchResultsGrid.SetControlName<string, Control>(contextMenu, CtlDesigner.DecodeStringTable(2L, typeof (PanelResources), 192676351, 3), '\u0098', '\u009F');
    SearchFilterDialog.SetControlSize<Control>(contextMenu, new Size(136, 76), 107, 113);
    CtlSearchResultsList.SetToolItemName<ToolStripItem, string>(refreshMenuItem, TableLayoutHelper.DecodeString(null, 1911052966, 7), 354, 'Ě');
    CtlCollectionEditor.SetItemSize<ToolStripItem>(refreshMenuItem, new Size(135, 22), '·', 'Π');
    CheckBoxHelper.SetItemText<string, ToolStripItem>(refreshMenuItem, CtlDesigner.DecodeStringTable(8L, typeof (ControlHelpers), 192676492, 1), 'ƅ', 'Ǒ');
    CtlDesignerRename.AddClickHandler<ToolStripItem, EventHandler>(refreshMenuItem, new EventHandler(OnRefreshClick), '̌', 856);
    CtlSearchResultsList.SetToolItemName<ToolStripItem, string>(separator, CtlCollectionEditor.ResolveText(typeof (CtlPayoffPreview.PayoffRequest), 2121843011, null, 6), 894, '̆');
    CtlCollectionEditor.SetItemSize<ToolStripItem>(separator, new Size(132, 6), 'ͺ', '͝');
    CtlSearchResultsList.SetToolItemName<ToolStripItem, string>(selectAllMenuItem, StrategyEditorControl2.DecodeStringEntry(5, typeof (SearchResultsGrid.ResultResources), null, 1048177779), 1018, '\u0382');
    CtlCollectionEditor.SetItemSize<ToolStripItem>(selectAllMenuItem, new Size(135, 22), '˵', '˒');
    selectAllMenuItem.Text = TableLayoutHelper.DecodeString(null, 1911052985, 7);
    selectAllMenuItem.Click += new EventHandler(OnSelectAllClick);
    deselectAllMenuItem.Name = SearchMainForm.ResolveString('\u0095', 3, 956785802, 7L);
    deselectAllMenuItem.Size = new Size(135, 22);
    deselectAllMenuItem.Text = CtlCollectionEditor.ResolveText(typeof (SearchMainForm), 2121843042, null, 8);
    deselectAllMenuItem.Click += new EventHandler(OnDeselectAllClick);
    panel.CanvasColor = Color.Empty;
    panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
    panel.Controls.Add(grid);
    panel.DisabledBackColor = Color.Empty;
    panel.Dock = DockStyle.Fill;
    panel.Location = new Point(0, 0);
    panel.Name = StrategyEditorControl2.DecodeStringEntry(6, typeof (CtlMasterStrategy.EMailEventHandlers), null, 1048178397);
    panel.Size = new Size(460, 588);
    panel.Style.Alignment = StringAlignment.Center;
    panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
    panel.Style.Border = eBorderType.SingleLine;
    panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
    panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
    panel.Style.GradientAngle = 90;
    panel.TabIndex = 1;
    AutoScaleDimensions = new SizeF(7f, 14f);
    AutoScaleMode = AutoScaleMode.Font;
    Controls.Add(panel);
    DoubleBuffered = true;
    Font = new Font(TableLayoutHelper.DecodeString(null, 1911053957, 8), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
    Name = SearchMainForm.ResolveString('\r', 8, 956786032, 14L);
    Size = new Size(460, 588);
    contextMenu.ResumeLayout(false);
    panel.ResumeLayout(false);
    ResumeLayout(false);
  }

  /// <summary>
  /// Sets data.Name; the cast through object throws InvalidCastException when name is a non-string
  /// object, while null passes through.
  /// </summary>
  internal static void SetName<T0, T1>(T1 data, T0 name, short key1, short key2)
    where T0 : class
    where T1 : IxroLio.Search.Engine.AutoBrief.AutoBriefData
  {
    data.Name = (string) (object) name;
  }

  /// <summary>
  /// Returns the item's Tag as it is.
  /// </summary>
  internal static object GetItemTag<T0>(T0 item, char key1, int key2) where T0 : BaseItem
  {
    return item.Tag;
  }

  /// <summary>
  /// Returns the column's current SortDirection.
  /// </summary>
  internal static SortDirection GetSortDirection<T0>(T0 column, char key1, int key2) where T0 : GridColumn
  {
    return column.SortDirection;
  }

  /// <summary>
  /// Returns the leg's LegIndex, which is typed as a char.
  /// </summary>
  internal static char GetLegIndex<T0>(T0 leg, short key1, int key2) where T0 : IxroLio.Search.Engine.SearchLeg
  {
    return leg.LegIndex;
  }

  /// <summary>
  /// Returns the leg's ReferenceLeg, which is also a char.
  /// </summary>
  internal static char GetReferenceLeg<T0>(T0 leg, int key1, int key2) where T0 : IxroLio.Search.Engine.SearchReferenceLeg
  {
    return leg.ReferenceLeg;
  }

  /// <summary>
  /// Returns the index reported by the row-added event.
  /// </summary>
  internal static int GetRowIndex<T0>(T0 e, int key1, char key2) where T0 : GridRowAddedEventArgs
  {
    return e.Index;
  }

  /// <summary>
  /// Returns the edit control carried by the grid edit event.
  /// </summary>
  internal static IGridCellEditControl GetEditControl<T0>(T0 e, char key1, int key2) where T0 : GridEditEventArgs
  {
    return e.EditControl;
  }

  /// <summary>
  /// Returns whether the text box is read-only.
  /// </summary>
  internal static bool IsReadOnly<T0>(T0 textBox, short key1, short key2) where T0 : TextBoxBase
  {
    return textBox.ReadOnly;
  }

  /// <summary>
  /// Returns the template's ForegroundColor.
  /// </summary>
  internal static Color GetForegroundColor<T0>(T0 template, int key1, short key2) where T0 : galdaLio.Strategies.PayoffChartTemplate
  {
    return template.ForegroundColor;
  }

  /// <summary>
  /// Returns the ribbon's QuickToolbarItems collection itself, so changes made to it act on the
  /// ribbon.
  /// </summary>
  internal static SubItemsCollection GetQuickToolbarItems<T0>(T0 ribbon, int key1, short key2) where T0 : RibbonControl
  {
    return ribbon.QuickToolbarItems;
  }
}
