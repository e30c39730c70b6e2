// Stands in for DevComponents DotNetBar SuperGrid: a grid model (panels, columns, rows, cells, styles) and a
// control that paints its primary panel's column headers and rows, selects on click and raises the grid events.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
    public partial class GridElement : IDisposable, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        public GridElement GetElementAt(MouseEventArgs e) => SuperGrid?.HitTest(e.Location);
        SuperGridControl grid;
        public GridElement Parent { get; set; }
        public SuperGridControl SuperGrid { get => grid ?? Parent?.SuperGrid; set => grid = value; }
        public GridPanel GridPanel => this as GridPanel ?? (Parent as GridPanel) ?? Parent?.GridPanel;
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public bool IsSelected { get; set; }
        public bool AllowSelection { get; set; } = true;
        public Rectangle Bounds { get; set; }
        public Size Size => this is GridPanel && SuperGrid != null ? SuperGrid.ClientSize : Bounds.Size;
        public string Name { get; set; }
        public void InvalidateRender() => SuperGrid?.Invalidate();
        public void InvalidateLayout() => SuperGrid?.Invalidate();
        public void InvalidateStyle() => SuperGrid?.Invalidate();
        public void InvalidateMerge() => SuperGrid?.Invalidate();
        public void EnsureVisible() => EnsureVisible(false);
        public virtual void EnsureVisible(bool center) { }
        public void Dispose() => Dispose(true);
        protected virtual void Dispose(bool disposing) { }
    }

    public partial class GridContainer
    {
        bool expanded = true;
        public GridContainer() { Rows = new GridItemsCollection(this); }
        public GridItemsCollection Rows { get; }
        public CellVisualStyles CellStyles { get; set; } = new CellVisualStyles();
        public string RowHeaderText { get; set; }
        public bool Expanded { get => expanded; set { expanded = value; InvalidateLayout(); } }
        public bool ShowTreeButton { get; set; }
        public bool ShowCheckBox { get; set; }
        public bool Checked { get; set; }
        public bool ReadOnly { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsOnScreen => Visible;
        public int Index => Parent is GridContainer c ? c.Rows.IndexOf(this) : -1;
        public int RowIndex => Index;
        public int GridIndex => GridPanel?.Flatten().IndexOf(this) ?? -1;
        public GridElement LastVisibleRow => Rows.LastOrDefault(r => r.Visible);
        public GridElement FirstVisibleRow => Rows.FirstOrDefault(r => r.Visible);
        public void ExpandAll() { Expanded = true; foreach (var r in Rows.OfType<GridContainer>()) r.ExpandAll(); }
        public void CollapseAll() { foreach (var r in Rows.OfType<GridContainer>()) { r.CollapseAll(); r.Expanded = false; } }
        public void ExpandItemTree() { for (var p = Parent as GridContainer; p != null; p = p.Parent as GridContainer) p.Expanded = true; }
        internal List<GridContainer> Flatten() { var l = new List<GridContainer>(); foreach (var r in Rows.OfType<GridContainer>()) { l.Add(r); if (r.Expanded) l.AddRange(r.Flatten()); } return l; }
    }

    public partial class GridPanel
    {
        public GridPanel() { Columns = new GridColumnCollection(this); }
        public GridColumnCollection Columns { get; }
        public DefaultVisualStyles DefaultVisualStyles { get; set; } = new DefaultVisualStyles();
        public GridTitle Title { get; } = new GridTitle();
        public GridFooter Footer { get; set; } = new GridFooter();
        public GridHeader Header { get; } = new GridHeader();
        public GridCaption Caption { get; } = new GridCaption();
        public GridFilter Filter { get; } = new GridFilter();
        public GridGroupByRow GroupByRow { get; } = new GridGroupByRow();
        public GridColumnHeader ColumnHeader { get; } = new GridColumnHeader();
        public List<GridColumn> SortColumns { get; } = new List<GridColumn>();
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public bool AllowEdit { get; set; } = true;
        public bool AllowRowCollapse { get; set; }
        public bool AllowRowDelete { get; set; }
        public bool AllowRowInsert { get; set; }
        public bool AllowRowResize { get; set; }
        public bool AllowRowHeaderResize { get; set; }
        public bool AutoGenerateColumns { get; set; }
        public bool AutoGenerateHierarchy { get; set; }
        public Size CheckBoxSize { get; set; }
        public bool ClearSelectionOnClick { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public bool EnableFiltering { get; set; }
        public bool EnableColumnFiltering { get; set; }
        public bool EnableRowFiltering { get; set; }
        public bool EnableSelectionBuffering { get; set; }
        public bool EnterKeySelectsNextRow { get; set; }
        public ExpandButtonType ExpandButtonType { get; set; }
        public bool FilterIgnoreMatchCase { get; set; }
        public FilterLevel FilterLevel { get; set; }
        public FilterMatchType FilterMatchType { get; set; }
        public int FrozenColumnCount { get; set; }
        public int FrozenRowCount { get; set; }
        public GridLines GridLines { get; set; } = GridLines.Both;
        public RowHeaderVisibility GroupRowHeaderVisibility { get; set; }
        public bool ImmediateResize { get; set; }
        public int MinRowHeight { get; set; }
        public int DefaultRowHeight { get; set; } = 20;
        public bool MultiSelect { get; set; }
        public string NoRowsText { get; set; }
        public int RowHeaderIndexOffset { get; set; }
        public int RowHeaderWidth { get; set; }
        public SelectionGranularity SelectionGranularity { get; set; }
        public bool ShowColumnHeader { get; set; } = true;
        public bool ShowDropShadow { get; set; }
        public bool ShowGroupExpand { get; set; }
        public bool ShowInsertRow { get; set; }
        public bool ShowRowGridIndex { get; set; }
        public bool ShowRowHeaders { get; set; } = true;
        public bool ShowTreeButtons { get; set; }
        public bool ShowTreeLines { get; set; }
        public bool ShowRowDirtyMarker { get; set; }
        public bool ShowEditingImage { get; set; }
        public bool ShowCellInfo { get; set; }
        public bool UseAlternateRowStyle { get; set; }
        public bool UseHeaderSelection { get; set; }
        public bool VirtualMode { get; set; }
        // A new virtual row count drops the rows loaded so far: the grid asks for them again (LoadVirtualRow).
        int virtualRowCount;
        public int VirtualRowCount { get => virtualRowCount; set { if (VirtualMode && value != virtualRowCount) { Rows.Clear(); VirtualRows.Clear(); } virtualRowCount = value; InvalidateRender(); } }
        public bool CurrentCellEndEdit() { SuperGrid?.EndCellEdit(); return true; }
        public int VirtualRowHeight { get; set; }
        public bool KeepRowsSorted { get; set; }
        public KeyboardEditMode KeyboardEditMode { get; set; }
        public MouseEditMode MouseEditMode { get; set; }
        public ColumnDragBehavior ColumnDragBehavior { get; set; }
        public ColumnHeaderClickBehavior ColumnHeaderClickBehavior { get; set; }
        public GridRow ActiveRow => SuperGrid?.ActiveRow;
        public GridCell ActiveCell => SuperGrid?.ActiveCell;
        public int DataUpdateCount { get; private set; }
        public void BeginDataUpdate() => DataUpdateCount++;
        public void EndDataUpdate() { if (DataUpdateCount > 0) DataUpdateCount--; InvalidateRender(); }
        public SelectedElementCollection GetSelectedRows() { var s = new SelectedElementCollection(); s.AddRange(Flatten().Where(r => r.IsSelected)); return s; }
        public SelectedElementCollection GetSelectedCells() { var s = new SelectedElementCollection(); s.AddRange(Flatten().OfType<GridRow>().SelectMany(r => r.Cells).Where(c => c.IsSelected)); return s; }
        public void SetSelectedRows(int startIndex, int count, bool selected) { var l = Flatten(); for (int i = startIndex; i < startIndex + count && i < l.Count; i++) if (i >= 0) l[i].IsSelected = selected; InvalidateRender(); }
        public void ClearAll() { foreach (var r in Flatten()) r.IsSelected = false; }
        public void ClearSelectedRows() => ClearAll();
        public void PurgeDeletedRows() { foreach (var r in Rows.OfType<GridContainer>().Where(r => r.IsDeleted).ToArray()) Rows.Remove(r); }
        public void SetSort(GridColumn column, SortDirection direction)
        {
            SortColumns.Clear(); if (column == null || direction == SortDirection.None) return;
            column.SortDirection = direction; SortColumns.Add(column);
            int idx = column.ColumnIndex;
            var sorted = Rows.OfType<GridRow>().OrderBy(r => idx < r.Cells.Count ? r.Cells[idx].Value : null, Comparer<object>.Create(CompareValues)).ToList();
            if (direction == SortDirection.Descending) sorted.Reverse();
            var others = Rows.Where(r => !(r is GridRow)).ToList();
            Rows.ClearQuiet(); foreach (var r in sorted) Rows.Add(r); foreach (var r in others) Rows.Add(r);
            SuperGrid?.RaiseSortChanged(this);
        }
        public void SetSort(GridColumn column) => SetSort(column, column?.SortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending);
        internal static int CompareValues(object a, object b)
        {
            if (a == null) return b == null ? 0 : -1; if (b == null) return 1;
            if (a is IComparable ca && a.GetType() == b.GetType()) return ca.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }
        public GridElement GetElementAt(int x, int y) => SuperGrid?.HitTest(new Point(x, y));
        public GridRow NewRow() { var r = new GridRow(); r.CreateCells(this); return r; }
        public GridRow CreateRow() => NewRow();
        public void RefreshFilter() => InvalidateRender();
        public void Sort() { var c = SortColumns.FirstOrDefault(); if (c != null) SetSort(c, c.SortDirection); }
        public void ExpandAll(int level) => ExpandAll();
        public bool AllowEmptyCellSelection { get; set; }
        public bool AutoExpandSetGroup { get; set; }
        public bool AutoHideDeletedRows { get; set; }
        public bool EnableCellMerging { get; set; }
        public bool ShowToolTips { get; set; } = true;
        public string NullString { get; set; }
        public RowHeaderVisibility RowHeaderVisibility { get; set; }
        public GridVirtualRows VirtualRows { get; } = new GridVirtualRows();
        public SelectedElementCollection SelectedRows => GetSelectedRows();
        public SelectedElementCollection SelectedCells => GetSelectedCells();
        public int SelectedRowCount => GetSelectedRows().Count;
        public void ClearSelectedCells() { foreach (var c in GetSelectedCells().OfType<GridCell>()) c.IsSelected = false; InvalidateRender(); }
        public bool OnlySendFinalRowActivatedEvents { get; set; }
        public bool ShowWhitespaceRowLines { get; set; }
        public int GroupHeaderHeight { get; set; }
        public bool EnsureVisibleAfterGrouping { get; set; }
        public int VisibleRowCount => SuperGrid?.VisibleRowCount ?? 0;
        public GridColumn[] OnScreenColumns => Columns.Where(c => c.Visible).ToArray();
        /// <summary>Switches between sorting by one column and by several.</summary>
        public GridPanelVisualStyle GetEffectiveStyle() => SuperGrid?.DefaultVisualStyles.GridPanelStyle ?? new GridPanelVisualStyle();
        public void ToggleMultiColumnSort() => MultiColumnSort = !MultiColumnSort;
        public bool MultiColumnSort { get; set; }
        public List<GridColumn> GroupColumns { get; } = new List<GridColumn>();
        public int FirstOnScreenRowIndex => SuperGrid?.FirstVisibleRowIndex ?? 0;
        public int LastOnScreenRowIndex => Math.Min(Flatten().Count - 1, FirstOnScreenRowIndex + (SuperGrid?.VisibleRowCount ?? 0) - 1);
        public GridColumn GetColumnByName(string name) => Columns[name];
        public GridContainer GetRowFromIndex(int index) { if (VirtualMode && Rows.Count < VirtualRowCount && SuperGrid?.PrimaryGrid == this) SuperGrid.LoadVirtualRows(); var l = Flatten(); return index >= 0 && index < l.Count ? l[index] : null; }
        public GridContainer FirstSelectableRow => Flatten().FirstOrDefault(r => r.Visible && r.AllowSelection);
        public GridContainer FirstOnScreenRow => GetRowFromIndex(FirstOnScreenRowIndex);
        public bool SetActiveRow(GridContainer row) { if (SuperGrid == null) return false; SuperGrid.ActiveRow = row as GridRow; return true; }
        public void SetActiveCell(GridCell cell) { if (SuperGrid != null) SuperGrid.ActiveCell = cell; }
        public void SetSelectedCells(int startRow, int startColumn, int rowCount, int columnCount, bool selected)
        {
            var rows = Flatten().OfType<GridRow>().ToList();
            for (int r = startRow; r < startRow + rowCount && r < rows.Count; r++)
                for (int c = startColumn; c < startColumn + columnCount && c < rows[r].Cells.Count; c++)
                    if (r >= 0 && c >= 0) rows[r].Cells[c].IsSelected = selected;
            InvalidateRender();
        }
        public void SelectAll() { foreach (var r in Flatten()) r.IsSelected = true; InvalidateRender(); }
        public void Select(GridContainer item) { if (item != null) item.IsSelected = true; InvalidateRender(); }
        public void ClearSelectedColumns() { foreach (var c in Columns) c.IsSelected = false; }
        public void ClearSort() { foreach (var c in SortColumns) c.SortDirection = SortDirection.None; SortColumns.Clear(); }
        public void AddSort(GridColumn column, SortDirection direction) { column.SortDirection = direction; if (!SortColumns.Contains(column)) SortColumns.Add(column); Sort(); }
        public void Clear() { Rows.Clear(); Columns.Clear(); }
        public void InvalidateRows() => InvalidateRender();
        public void AcceptChanges() { foreach (var r in Flatten().OfType<GridRow>()) r.RowDirty = false; }
        public void DeactivateFilterPopup() { }
        public void SetFont(Font font) => DefaultVisualStyles.CellStyles.Default.Font = font;
        public void SuspendLayout() => BeginDataUpdate();
        public void ResumeLayout() => EndDataUpdate();
        public void PerformLayout() => InvalidateLayout();
    }

    public partial class GridRow
    {
        public GridRow() { Cells = new GridCellCollection(this); }
        public GridRow(params object[] values) : this() { if (values != null) foreach (var v in values) Cells.Add(v as GridCell ?? new GridCell(v)); }
        public GridRow(string text) : this(new object[] { text }) { }
        public void ExpandAll(int level) => ExpandAll();
        public GridCellCollection Cells { get; }
        public RowVisualStyles RowStyles { get; set; } = new RowVisualStyles();
        public int RowHeight { get; set; }
        public bool RowDirty { get; set; }
        public string InfoText { get; set; }
        public bool AllowEdit { get; set; } = true;
        public object DataItem { get; set; }
        public GridCell this[int index] => Cells[index];
        public GridCell this[string columnName] => Cells[columnName];
        public GridCell this[GridColumn column] => Cells[column];
        public GridCell GetCell(int index) => index >= 0 && index < Cells.Count ? Cells[index] : null;
        public void CreateCells(GridPanel panel) { Parent = Parent ?? panel; while (Cells.Count < panel.Columns.Count) Cells.Add(new GridCell()); }
        public void InitializeCells(GridPanel panel) => CreateCells(panel);
        public void SetActive() => SetActive(true);
        public void SetActive(bool active) { if (SuperGrid != null) SuperGrid.ActiveRow = active ? this : null; }
        public void InvalidateCellStyle() => InvalidateStyle();
        public void Nullify(object owner) { Cells.Clear(); Tag = null; DataItem = null; }
        public RowVisualStyle GetEffectiveRowStyle() => RowStyles.Default;
        public override void EnsureVisible(bool center) => SuperGrid?.EnsureRowVisible(this);
    }

    public partial class GridGroupByRow
    {
        public string WatermarkText { get; set; }
        public ImageVisibility FilterImageVisibility { get; set; }
    }

    public partial class GridCell
    {
        object value;
        public GridCell() { }
        public GridCell(object value) { this.value = value; }
        public object Value { get => value; set { var old = this.value; SetValue(value); if (!Equals(old, this.value)) SuperGrid?.RaiseCellValueChanged(this, old, this.value); InvalidateRender(); } }
        public string FormattedValue { get { var f = SuperGrid?.RaiseGetCellFormattedValue(this); return f ?? Format(value); } }
        internal static string Format(object v) => v is double d ? d.ToString("G") : Convert.ToString(v) ?? "";
        public GridRow GridRow => Parent as GridRow;
        public GridColumn GridColumn { get { var p = GridRow?.GridPanel; int i = ColumnIndex; return p != null && i >= 0 && i < p.Columns.Count ? p.Columns[i] : null; } }
        public int ColumnIndex => GridRow?.Cells.IndexOf(this) ?? -1;
        public int RowIndex => GridRow?.RowIndex ?? -1;
        public CellVisualStyles CellStyles { get; set; } = new CellVisualStyles();
        public bool ReadOnly { get; set; }
        public bool AllowEdit { get; set; } = true;
        public bool IsCellVisible => Visible;
        public Type EditorType { get; set; }
        public Type RenderType { get; set; }
        public object[] EditorParams { get; set; }
        public object[] RenderParams { get; set; }
        public IGridCellEditControl EditControl { get; set; }
        public Rectangle ContentBounds => Bounds;
        public string InfoText { get; set; }
        public Image InfoImage { get; set; }
        public bool IsActiveCell => SuperGrid?.ActiveCell == this;
        public bool IsValueNull => value == null || value is DBNull;
        public bool AutoSizeEditControl { get; set; }
        public bool AutoDispose { get; set; }
        public SuperGridControl GridControl => SuperGrid;
        public Rectangle CellBounds => Bounds;
        public VisualStyle CellStyleApplied => GetEffectiveStyle();
        public VisualStyle EffectiveCellVisualStyle => GetEffectiveStyle();
        public bool Merged { get; set; }
        protected virtual void SetValue(object v) => this.value = v;
        /// <summary>Draws the cell; derived cells draw their own content.</summary>
        protected virtual void RenderOverride(GridRenderInfo renderInfo)
        {
            var style = CellStyles.Default; var tc = GridRow != null && GridRow.IsSelected ? SystemColors.HighlightText : (!style.TextColor.IsEmpty ? style.TextColor : SuperGrid?.ForeColor ?? SystemColors.ControlText);
            TextRenderer.DrawText(renderInfo.Graphics, FormattedValue, style.Font ?? SuperGrid?.Font ?? Control.DefaultFont, Bounds, tc, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
        internal void Render(GridRenderInfo info) => RenderOverride(info);
        public void SetActive() => SetActive(true);
        public void SetActive(bool active) { if (SuperGrid != null) SuperGrid.ActiveCell = active ? this : null; }
        public void SetEditorDirty(IGridCellEditControl editor) { if (GridRow != null) GridRow.RowDirty = true; }
        public IGridCellEditControl BeginEdit(bool selectAll) => SuperGrid?.BeginCellEdit(this);
        public void EndEdit() => SuperGrid?.EndCellEdit();
        public void CancelEdit() => SuperGrid?.EndCellEdit();
        public void CellRender(IGridCellEditControl editor, Graphics g) => RenderOverride(new GridRenderInfo(g, Bounds));
        public CellVisualStyle GetEffectiveStyle() => CellStyles.Default;
        public CellVisualStyle GetEffectiveStyle(StyleType type) => CellStyles[type];
        public CellVisualStyle GetVisualStyle(StyleType type) => CellStyles[type];
        public IGridCellEditControl RenderControl => GridColumn?.RenderControl;
        public override void EnsureVisible(bool center) => GridRow?.EnsureVisible(center);
    }

    public partial class GridColumn
    {
        int width = 100;
        public GridColumn() { }
        public GridColumn(string name) { Name = name; HeaderText = name; }
        public string HeaderText { get; set; }
        public int Width { get => width; set { width = value; InvalidateLayout(); } }
        public int MinimumWidth { get; set; }
        public int MinWidth { get => MinimumWidth; set => MinimumWidth = value; }
        public ColumnAutoSizeMode AutoSizeMode { get; set; }
        public string DataPropertyName { get; set; }
        public Type DataType { get; set; }
        public object DefaultNewRowCellValue { get; set; }
        public Type EditorType { get; set; }
        public Type RenderType { get; set; }
        public object[] EditorParams { get; set; }
        public object[] RenderParams { get; set; }
        IGridCellEditControl edit;
        public IGridCellEditControl EditControl { get { if (edit == null && EditorType != null) try { edit = Activator.CreateInstance(EditorType, EditorParams ?? new object[0]) as IGridCellEditControl; } catch (MissingMethodException) { } return edit; } set => edit = value; }
        public IGridCellEditControl RenderControl => EditControl;
        public bool ReadOnly { get; set; }
        public bool AllowEdit { get; set; } = true;
        public bool AllowMoveColumn { get; set; } = true;
        public int DisplayIndex { get; set; } = -1;
        public int ColumnIndex => Parent is GridPanel p ? p.Columns.IndexOf(this) : -1;
        public ColumnSortMode ColumnSortMode { get; set; }
        public ColumnSortMode SortMode { get => ColumnSortMode; set => ColumnSortMode = value; }
        public SortDirection SortDirection { get; set; }
        public SortIndicator SortIndicator { get; set; }
        public SortCycle SortCycle { get; set; }
        public ColumnResizeMode ResizeMode { get; set; }
        public CellVisualStyles CellStyles { get; set; } = new CellVisualStyles();
        public ColumnHeaderVisualStyles HeaderStyles { get; set; } = new ColumnHeaderVisualStyles();
        public Tbool EnableFiltering { get; set; }
        public bool IsFilteringEnabled => EnableFiltering != Tbool.False && (GridPanel?.EnableFiltering ?? false);
        public bool FilterAutoScan { get; set; }
        public object FilterValue { get; set; }
        public string FilterExpr { get; set; }
        public FilterEditType FilterEditType { get; set; }
        public bool Frozen { get; set; }
        public bool IsHFrozen => Frozen;
        public bool IsGroupColumn { get; set; }
        public bool IsPrimaryColumn => ColumnIndex == 0;
        public bool IsOnScreen => Visible;
        public bool EnableHeaderMarkup { get; set; }
        public string ToolTip { get; set; }
        public Image HeaderImage { get; set; }
        public string InfoText { get; set; }
        public CellMergeMode CellMergeMode { get; set; }
        public string TooltipText { get => ToolTip; set => ToolTip = value; }
        public string HeaderTooltip { get; set; }
        public int SortingIndex { get; set; }
        public int VisibleIndex { get; set; }
        public object GetTag() => Tag;
        public void SetAttachedColumnToolTip(string text) => ToolTip = text;
        public bool VisualesColumn() => Visible;
        public override void EnsureVisible(bool center) { }
    }
    public enum CellMergeMode { None, Horizontal, Vertical }

    public partial class GridColumnHeader { public ColumnGroupHeaderCollection GroupHeaders { get; } = new ColumnGroupHeaderCollection(); public int RowHeight { get; set; } public int RowHeaderWidth { get; set; } public string RowHeaderText { get; set; } }
    public partial class GridTextRow { public string Text { get; set; } public int RowHeight { get; set; } public bool EnableMarkup { get; set; } public RowHeaderVisibility RowHeaderVisibility { get; set; } }
    public partial class GridFilter { public int RowHeight { get; set; } public bool ShowToolTips { get; set; } public bool ShowPanelFilterExpr { get; set; } public GridColumn EditColumn { get; private set; } public void ActivateFilterEdit(GridColumn column) { EditColumn = column; } }

    public partial class GridColumnCollection
    {
        public GridColumnCollection() { }
        public GridColumnCollection(GridPanel owner) { Owner = owner; }
        public GridPanel Owner { get; }
        public GridColumn this[string name] => this.FirstOrDefault(c => c.Name == name);
        public new int Add(GridColumn column) { base.Add(column); return Count - 1; }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
        public void ClearAndDispose() { foreach (var c in this.ToArray()) c.Dispose(); Clear(); }
        public int GetDisplayIndex(GridColumn c) => c.DisplayIndex >= 0 ? c.DisplayIndex : IndexOf(c);
        public GridColumn FirstVisibleColumn => this.FirstOrDefault(c => c.Visible);
        public GridColumn LastVisibleColumn => this.LastOrDefault(c => c.Visible);
        public int[] DisplayIndexMap => Enumerable.Range(0, Count).ToArray();
        protected override void InsertItem(int index, GridColumn item) { item.Parent = Owner; base.InsertItem(index, item); foreach (var r in Owner?.Rows.OfType<GridRow>() ?? Enumerable.Empty<GridRow>()) r.CreateCells(Owner); Owner?.InvalidateLayout(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Owner?.InvalidateLayout(); }
        protected override void ClearItems() { base.ClearItems(); Owner?.InvalidateLayout(); }
    }

    public partial class GridItemsCollection
    {
        public GridItemsCollection() { }
        public GridItemsCollection(GridContainer owner) { Owner = owner; }
        public GridContainer Owner { get; }
        public void AddRange(GridElement[] items) { foreach (var i in items) Add(i); }
        internal void ClearQuiet() { Items.Clear(); }
        protected override void InsertItem(int index, GridElement item)
        {
            item.Parent = Owner; base.InsertItem(index, item);
            if (item is GridRow r && Owner?.GridPanel != null) r.CreateCells(Owner.GridPanel);
            Owner?.SuperGrid?.RaiseRowAdded(Owner.GridPanel, index);
            Owner?.InvalidateLayout();
        }
        protected override void RemoveItem(int index) { this[index].Parent = null; base.RemoveItem(index); Owner?.InvalidateLayout(); }
        protected override void ClearItems() { foreach (var i in this) i.Parent = null; base.ClearItems(); Owner?.InvalidateLayout(); }
    }

    public partial class GridCellCollection
    {
        public GridCellCollection() { }
        public GridCellCollection(GridRow owner) { Owner = owner; }
        public GridRow Owner { get; }
        public GridCell this[string columnName] { get { var p = Owner?.GridPanel; int i = p == null ? -1 : p.Columns.IndexOf(p.Columns[columnName]); return i >= 0 && i < Count ? this[i] : null; } }
        public GridCell this[GridColumn column] { get => this[column.ColumnIndex]; set => this[column.ColumnIndex] = value; }
        public void AddRange(GridCell[] cells) { foreach (var c in cells) Add(c); }
        protected override void InsertItem(int index, GridCell item) { item.Parent = Owner; base.InsertItem(index, item); }
    }

    public partial class SelectedElementCollection
    {
        public SelectedElementCollection() { }
        public SelectedElementCollection(int capacity) { }
        public void AddRange(IEnumerable<GridContainer> items) { foreach (var i in items) Add(i); }
        public void AddRange(IEnumerable<GridCell> items) { foreach (var i in items) Add(i); }
        static int RowIndexOf(GridElement e) => (e as GridContainer)?.Index ?? (e as GridCell)?.RowIndex ?? -1;
        public int FirstIndex => Count == 0 ? -1 : this.Select(RowIndexOf).Min();
        public int LastIndex => Count == 0 ? -1 : this.Select(RowIndexOf).Max();
        public bool GetNextIndex(ref int index) { int cur = index; var next = this.Select(RowIndexOf).Where(i => i > cur).DefaultIfEmpty(-1).Min(); index = next; return next >= 0; }
    }

    public partial class GridVirtualRows { public int MaxRowIndex { get; set; } = -1; public int Count => rows.Count; readonly Dictionary<int, GridRow> rows = new Dictionary<int, GridRow>(); public GridRow this[int index] { get => rows.TryGetValue(index, out var r) ? r : null; set { rows[index] = value; MaxRowIndex = Math.Max(MaxRowIndex, index); } } public void Clear() { rows.Clear(); MaxRowIndex = -1; } }
    public partial class ExpressionColors { public Color SysFunction { get; set; } public Color UserFunction { get; set; } public Color Operator { get; set; } public Color Default { get; set; } }
    public partial class GridRenderInfo
    {
        public GridRenderInfo(Graphics g, Rectangle clip) { Graphics = g; ClipRectangle = clip; }
        public Graphics Graphics { get; set; }
        public Rectangle ClipRectangle { get; set; }
        public bool RightToLeft { get; set; }
    }

    public interface IGridCellEditControl
    {
        bool CanInterrupt { get; }
        CellEditMode CellEditMode { get; }
        GridCell EditorCell { get; set; }
        Bitmap EditorCellBitmap { get; set; }
        string EditorFormattedValue { get; }
        EditorPanel EditorPanel { get; set; }
        object EditorValue { get; set; }
        bool EditorValueChanged { get; set; }
        Type EditorValueType { get; }
        StretchBehavior StretchBehavior { get; }
        bool SuspendUpdate { get; set; }
        ValueChangeBehavior ValueChangeBehavior { get; }
        bool BeginEdit(bool selectAll);
        bool CancelEdit();
        void CellKeyDown(KeyEventArgs e);
        void CellRender(Graphics g);
        bool EndEdit();
        Size GetProposedSize(Graphics g, GridCell cell, CellVisualStyle style, Size constraintSize);
        void InitializeContext(GridCell cell, CellVisualStyle style);
        void OnCellMouseDown(MouseEventArgs e);
        void OnCellMouseEnter(EventArgs e);
        void OnCellMouseLeave(EventArgs e);
        void OnCellMouseMove(MouseEventArgs e);
        void OnCellMouseUp(MouseEventArgs e);
        bool WantsInputKey(Keys key, bool gridWantsKey);
    }

    /// <summary>The panel that hosts a cell editor while it edits.</summary>
    public partial class EditorPanel : Panel { }

    public partial class GridComboBoxExEditControl
    {
        GridCell editorCell; public GridComboBoxExEditControl() { } public GridComboBoxExEditControl(IEnumerable<object> items) { foreach (var i in items) Items.Add(i); } public GridComboBoxExEditControl(params object[] items) { Items.AddRange(items); }
        public GridCell EditorCell { get => editorCell; set => editorCell = value; }
        public object EditorValue { get => SelectedItem ?? Text; set { if (value != null && Items.Contains(value)) SelectedItem = value; else Text = Convert.ToString(value); } }
        public virtual bool CanInterrupt => true;
        public virtual CellEditMode CellEditMode => CellEditMode.InPlace;
        public Bitmap EditorCellBitmap { get; set; }
        public virtual string EditorFormattedValue => Convert.ToString(EditorValue);
        public EditorPanel EditorPanel { get; set; }
        public bool EditorValueChanged { get; set; }
        public virtual Type EditorValueType => typeof(object);
        public StretchBehavior StretchBehavior { get; set; } = StretchBehavior.Both;
        public bool SuspendUpdate { get; set; }
        public virtual ValueChangeBehavior ValueChangeBehavior => ValueChangeBehavior.InvalidateRender;
        public virtual bool BeginEdit(bool selectAll) => true;
        public virtual bool CancelEdit() => true;
        public virtual void CellKeyDown(KeyEventArgs e) => OnKeyDown(e);
        public virtual void CellRender(Graphics g) { if (editorCell != null) TextRenderer.DrawText(g, EditorFormattedValue, Font, editorCell.Bounds, ForeColor, TextFormatFlags.VerticalCenter); }
        public virtual bool EndEdit() { if (editorCell != null) editorCell.Value = EditorValue; return true; }
        public virtual Size GetProposedSize(Graphics g, GridCell cell, CellVisualStyle style, Size constraintSize) => GetPreferredSize(constraintSize);
        public virtual void InitializeContext(GridCell cell, CellVisualStyle style) { editorCell = cell; SuspendUpdate = true; EditorValue = cell?.Value; SuspendUpdate = false; if (style?.Font != null) Font = style.Font; }
        public virtual void OnCellMouseDown(MouseEventArgs e) => OnMouseDown(e);
        public virtual void OnCellMouseEnter(EventArgs e) => OnMouseEnter(e);
        public virtual void OnCellMouseLeave(EventArgs e) => OnMouseLeave(e);
        public virtual void OnCellMouseMove(MouseEventArgs e) => OnMouseMove(e);
        public virtual void OnCellMouseUp(MouseEventArgs e) => OnMouseUp(e);
        public virtual bool WantsInputKey(Keys key, bool gridWantsKey) => !gridWantsKey;
    }
    public partial class GridLabelXEditControl
    {
        GridCell editorCell;
        public GridCell EditorCell { get => editorCell; set => editorCell = value; }
        public object EditorValue { get => Text; set { Text = Convert.ToString(value); } }
        public virtual bool CanInterrupt => true;
        public virtual CellEditMode CellEditMode => CellEditMode.InPlace;
        public Bitmap EditorCellBitmap { get; set; }
        public virtual string EditorFormattedValue => Convert.ToString(EditorValue);
        public EditorPanel EditorPanel { get; set; }
        public bool EditorValueChanged { get; set; }
        public virtual Type EditorValueType => typeof(string);
        public StretchBehavior StretchBehavior { get; set; } = StretchBehavior.Both;
        public bool SuspendUpdate { get; set; }
        public virtual ValueChangeBehavior ValueChangeBehavior => ValueChangeBehavior.InvalidateRender;
        public virtual bool BeginEdit(bool selectAll) => true;
        public virtual bool CancelEdit() => true;
        public virtual void CellKeyDown(KeyEventArgs e) => OnKeyDown(e);
        public virtual void CellRender(Graphics g) { if (editorCell != null) TextRenderer.DrawText(g, EditorFormattedValue, Font, editorCell.Bounds, ForeColor, TextFormatFlags.VerticalCenter); }
        public virtual bool EndEdit() { if (editorCell != null) editorCell.Value = EditorValue; return true; }
        public virtual Size GetProposedSize(Graphics g, GridCell cell, CellVisualStyle style, Size constraintSize) => GetPreferredSize(constraintSize);
        public virtual void InitializeContext(GridCell cell, CellVisualStyle style) { editorCell = cell; SuspendUpdate = true; EditorValue = cell?.Value; SuspendUpdate = false; if (style?.Font != null) Font = style.Font; }
        public virtual void OnCellMouseDown(MouseEventArgs e) => OnMouseDown(e);
        public virtual void OnCellMouseEnter(EventArgs e) => OnMouseEnter(e);
        public virtual void OnCellMouseLeave(EventArgs e) => OnMouseLeave(e);
        public virtual void OnCellMouseMove(MouseEventArgs e) => OnMouseMove(e);
        public virtual void OnCellMouseUp(MouseEventArgs e) => OnMouseUp(e);
        public virtual bool WantsInputKey(Keys key, bool gridWantsKey) => !gridWantsKey;
    }
    public partial class GridCheckBoxXEditControl
    {
        GridCell editorCell;
        public GridCell EditorCell { get => editorCell; set => editorCell = value; }
        public object EditorValue { get => Checked; set { Checked = value is bool b ? b : Equals(value, CheckValueChecked); } }
        public virtual bool CanInterrupt => true;
        public virtual CellEditMode CellEditMode => CellEditMode.InPlace;
        public Bitmap EditorCellBitmap { get; set; }
        public virtual string EditorFormattedValue => Convert.ToString(EditorValue);
        public EditorPanel EditorPanel { get; set; }
        public bool EditorValueChanged { get; set; }
        public virtual Type EditorValueType => typeof(bool);
        public StretchBehavior StretchBehavior { get; set; } = StretchBehavior.Both;
        public bool SuspendUpdate { get; set; }
        public virtual ValueChangeBehavior ValueChangeBehavior => ValueChangeBehavior.InvalidateRender;
        public virtual bool BeginEdit(bool selectAll) => true;
        public virtual bool CancelEdit() => true;
        public virtual void CellKeyDown(KeyEventArgs e) => OnKeyDown(e);
        public virtual void CellRender(Graphics g) { if (editorCell != null) TextRenderer.DrawText(g, EditorFormattedValue, Font, editorCell.Bounds, ForeColor, TextFormatFlags.VerticalCenter); }
        public virtual bool EndEdit() { if (editorCell != null) editorCell.Value = EditorValue; return true; }
        public virtual Size GetProposedSize(Graphics g, GridCell cell, CellVisualStyle style, Size constraintSize) => GetPreferredSize(constraintSize);
        public virtual void InitializeContext(GridCell cell, CellVisualStyle style) { editorCell = cell; SuspendUpdate = true; EditorValue = cell?.Value; SuspendUpdate = false; if (style?.Font != null) Font = style.Font; }
        public virtual void OnCellMouseDown(MouseEventArgs e) => OnMouseDown(e);
        public virtual void OnCellMouseEnter(EventArgs e) => OnMouseEnter(e);
        public virtual void OnCellMouseLeave(EventArgs e) => OnMouseLeave(e);
        public virtual void OnCellMouseMove(MouseEventArgs e) => OnMouseMove(e);
        public virtual void OnCellMouseUp(MouseEventArgs e) => OnMouseUp(e);
        public virtual bool WantsInputKey(Keys key, bool gridWantsKey) => !gridWantsKey;
    }
    public partial class GridCheckBoxEditControl
    {
        GridCell editorCell;
        public GridCell EditorCell { get => editorCell; set => editorCell = value; }
        public object EditorValue { get => Checked; set { Checked = value is bool b && b; } }
        public virtual bool CanInterrupt => true;
        public virtual CellEditMode CellEditMode => CellEditMode.InPlace;
        public Bitmap EditorCellBitmap { get; set; }
        public virtual string EditorFormattedValue => Convert.ToString(EditorValue);
        public EditorPanel EditorPanel { get; set; }
        public bool EditorValueChanged { get; set; }
        public virtual Type EditorValueType => typeof(bool);
        public StretchBehavior StretchBehavior { get; set; } = StretchBehavior.Both;
        public bool SuspendUpdate { get; set; }
        public virtual ValueChangeBehavior ValueChangeBehavior => ValueChangeBehavior.InvalidateRender;
        public virtual bool BeginEdit(bool selectAll) => true;
        public virtual bool CancelEdit() => true;
        public virtual void CellKeyDown(KeyEventArgs e) => OnKeyDown(e);
        public virtual void CellRender(Graphics g) { if (editorCell != null) TextRenderer.DrawText(g, EditorFormattedValue, Font, editorCell.Bounds, ForeColor, TextFormatFlags.VerticalCenter); }
        public virtual bool EndEdit() { if (editorCell != null) editorCell.Value = EditorValue; return true; }
        public virtual Size GetProposedSize(Graphics g, GridCell cell, CellVisualStyle style, Size constraintSize) => GetPreferredSize(constraintSize);
        public virtual void InitializeContext(GridCell cell, CellVisualStyle style) { editorCell = cell; SuspendUpdate = true; EditorValue = cell?.Value; SuspendUpdate = false; if (style?.Font != null) Font = style.Font; }
        public virtual void OnCellMouseDown(MouseEventArgs e) => OnMouseDown(e);
        public virtual void OnCellMouseEnter(EventArgs e) => OnMouseEnter(e);
        public virtual void OnCellMouseLeave(EventArgs e) => OnMouseLeave(e);
        public virtual void OnCellMouseMove(MouseEventArgs e) => OnMouseMove(e);
        public virtual void OnCellMouseUp(MouseEventArgs e) => OnMouseUp(e);
        public virtual bool WantsInputKey(Keys key, bool gridWantsKey) => !gridWantsKey;
    }
    public partial class GridDateTimeInputEditControl
    {
        GridCell editorCell;
        public GridCell EditorCell { get => editorCell; set => editorCell = value; }
        public object EditorValue { get => Value; set { if (value is DateTime d) Value = d; } }
        public virtual bool CanInterrupt => true;
        public virtual CellEditMode CellEditMode => CellEditMode.InPlace;
        public Bitmap EditorCellBitmap { get; set; }
        public virtual string EditorFormattedValue => Convert.ToString(EditorValue);
        public EditorPanel EditorPanel { get; set; }
        public bool EditorValueChanged { get; set; }
        public virtual Type EditorValueType => typeof(DateTime);
        public StretchBehavior StretchBehavior { get; set; } = StretchBehavior.Both;
        public bool SuspendUpdate { get; set; }
        public virtual ValueChangeBehavior ValueChangeBehavior => ValueChangeBehavior.InvalidateRender;
        public virtual bool BeginEdit(bool selectAll) => true;
        public virtual bool CancelEdit() => true;
        public virtual void CellKeyDown(KeyEventArgs e) => OnKeyDown(e);
        public virtual void CellRender(Graphics g) { if (editorCell != null) TextRenderer.DrawText(g, EditorFormattedValue, Font, editorCell.Bounds, ForeColor, TextFormatFlags.VerticalCenter); }
        public virtual bool EndEdit() { if (editorCell != null) editorCell.Value = EditorValue; return true; }
        public virtual Size GetProposedSize(Graphics g, GridCell cell, CellVisualStyle style, Size constraintSize) => GetPreferredSize(constraintSize);
        public virtual void InitializeContext(GridCell cell, CellVisualStyle style) { editorCell = cell; SuspendUpdate = true; EditorValue = cell?.Value; SuspendUpdate = false; if (style?.Font != null) Font = style.Font; }
        public virtual void OnCellMouseDown(MouseEventArgs e) => OnMouseDown(e);
        public virtual void OnCellMouseEnter(EventArgs e) => OnMouseEnter(e);
        public virtual void OnCellMouseLeave(EventArgs e) => OnMouseLeave(e);
        public virtual void OnCellMouseMove(MouseEventArgs e) => OnMouseMove(e);
        public virtual void OnCellMouseUp(MouseEventArgs e) => OnMouseUp(e);
        public virtual bool WantsInputKey(Keys key, bool gridWantsKey) => !gridWantsKey;
    }
    public partial class GridDateTimePickerEditControl
    {
        GridCell editorCell;
        public GridCell EditorCell { get => editorCell; set => editorCell = value; }
        public object EditorValue { get => Value; set { if (value is DateTime d) Value = d; } }
        public virtual bool CanInterrupt => true;
        public virtual CellEditMode CellEditMode => CellEditMode.InPlace;
        public Bitmap EditorCellBitmap { get; set; }
        public virtual string EditorFormattedValue => Convert.ToString(EditorValue);
        public EditorPanel EditorPanel { get; set; }
        public bool EditorValueChanged { get; set; }
        public virtual Type EditorValueType => typeof(DateTime);
        public StretchBehavior StretchBehavior { get; set; } = StretchBehavior.Both;
        public bool SuspendUpdate { get; set; }
        public virtual ValueChangeBehavior ValueChangeBehavior => ValueChangeBehavior.InvalidateRender;
        public virtual bool BeginEdit(bool selectAll) => true;
        public virtual bool CancelEdit() => true;
        public virtual void CellKeyDown(KeyEventArgs e) => OnKeyDown(e);
        public virtual void CellRender(Graphics g) { if (editorCell != null) TextRenderer.DrawText(g, EditorFormattedValue, Font, editorCell.Bounds, ForeColor, TextFormatFlags.VerticalCenter); }
        public virtual bool EndEdit() { if (editorCell != null) editorCell.Value = EditorValue; return true; }
        public virtual Size GetProposedSize(Graphics g, GridCell cell, CellVisualStyle style, Size constraintSize) => GetPreferredSize(constraintSize);
        public virtual void InitializeContext(GridCell cell, CellVisualStyle style) { editorCell = cell; SuspendUpdate = true; EditorValue = cell?.Value; SuspendUpdate = false; if (style?.Font != null) Font = style.Font; }
        public virtual void OnCellMouseDown(MouseEventArgs e) => OnMouseDown(e);
        public virtual void OnCellMouseEnter(EventArgs e) => OnMouseEnter(e);
        public virtual void OnCellMouseLeave(EventArgs e) => OnMouseLeave(e);
        public virtual void OnCellMouseMove(MouseEventArgs e) => OnMouseMove(e);
        public virtual void OnCellMouseUp(MouseEventArgs e) => OnMouseUp(e);
        public virtual bool WantsInputKey(Keys key, bool gridWantsKey) => !gridWantsKey;
    }
    public partial class GridButtonXEditControl
    {
        GridCell editorCell;
        public GridCell EditorCell { get => editorCell; set => editorCell = value; }
        public bool UseCellValueAsButtonText { get; set; } = true;
        public object EditorValue { get => Text; set { if (UseCellValueAsButtonText) Text = Convert.ToString(value); } }
        public virtual bool CanInterrupt => true;
        public virtual CellEditMode CellEditMode => CellEditMode.InPlace;
        public Bitmap EditorCellBitmap { get; set; }
        public virtual string EditorFormattedValue => Convert.ToString(EditorValue);
        public EditorPanel EditorPanel { get; set; }
        public bool EditorValueChanged { get; set; }
        public virtual Type EditorValueType => typeof(string);
        public StretchBehavior StretchBehavior { get; set; } = StretchBehavior.Both;
        public bool SuspendUpdate { get; set; }
        public virtual ValueChangeBehavior ValueChangeBehavior => ValueChangeBehavior.InvalidateRender;
        public virtual bool BeginEdit(bool selectAll) => true;
        public virtual bool CancelEdit() => true;
        public virtual void CellKeyDown(KeyEventArgs e) => OnKeyDown(e);
        public virtual void CellRender(Graphics g) { if (editorCell != null) TextRenderer.DrawText(g, EditorFormattedValue, Font, editorCell.Bounds, ForeColor, TextFormatFlags.VerticalCenter); }
        public virtual bool EndEdit() { if (editorCell != null) editorCell.Value = EditorValue; return true; }
        public virtual Size GetProposedSize(Graphics g, GridCell cell, CellVisualStyle style, Size constraintSize) => GetPreferredSize(constraintSize);
        public virtual void InitializeContext(GridCell cell, CellVisualStyle style) { editorCell = cell; SuspendUpdate = true; EditorValue = cell?.Value; SuspendUpdate = false; if (style?.Font != null) Font = style.Font; }
        public virtual void OnCellMouseDown(MouseEventArgs e) => OnMouseDown(e);
        public virtual void OnCellMouseEnter(EventArgs e) => OnMouseEnter(e);
        public virtual void OnCellMouseLeave(EventArgs e) => OnMouseLeave(e);
        public virtual void OnCellMouseMove(MouseEventArgs e) => OnMouseMove(e);
        public virtual void OnCellMouseUp(MouseEventArgs e) => OnMouseUp(e);
        public virtual bool WantsInputKey(Keys key, bool gridWantsKey) => !gridWantsKey;
    }
    public partial class GridTextBoxXEditControl
    {
        GridCell editorCell;
        public GridCell EditorCell { get => editorCell; set => editorCell = value; }
        public object EditorValue { get => Text; set { Text = Convert.ToString(value); } }
        public virtual bool CanInterrupt => true;
        public virtual CellEditMode CellEditMode => CellEditMode.InPlace;
        public Bitmap EditorCellBitmap { get; set; }
        public virtual string EditorFormattedValue => Convert.ToString(EditorValue);
        public EditorPanel EditorPanel { get; set; }
        public bool EditorValueChanged { get; set; }
        public virtual Type EditorValueType => typeof(string);
        public StretchBehavior StretchBehavior { get; set; } = StretchBehavior.Both;
        public bool SuspendUpdate { get; set; }
        public virtual ValueChangeBehavior ValueChangeBehavior => ValueChangeBehavior.InvalidateRender;
        public virtual bool BeginEdit(bool selectAll) => true;
        public virtual bool CancelEdit() => true;
        public virtual void CellKeyDown(KeyEventArgs e) => OnKeyDown(e);
        public virtual void CellRender(Graphics g) { if (editorCell != null) TextRenderer.DrawText(g, EditorFormattedValue, Font, editorCell.Bounds, ForeColor, TextFormatFlags.VerticalCenter); }
        public virtual bool EndEdit() { if (editorCell != null) editorCell.Value = EditorValue; return true; }
        public virtual Size GetProposedSize(Graphics g, GridCell cell, CellVisualStyle style, Size constraintSize) => GetPreferredSize(constraintSize);
        public virtual void InitializeContext(GridCell cell, CellVisualStyle style) { editorCell = cell; SuspendUpdate = true; EditorValue = cell?.Value; SuspendUpdate = false; if (style?.Font != null) Font = style.Font; }
        public virtual void OnCellMouseDown(MouseEventArgs e) => OnMouseDown(e);
        public virtual void OnCellMouseEnter(EventArgs e) => OnMouseEnter(e);
        public virtual void OnCellMouseLeave(EventArgs e) => OnMouseLeave(e);
        public virtual void OnCellMouseMove(MouseEventArgs e) => OnMouseMove(e);
        public virtual void OnCellMouseUp(MouseEventArgs e) => OnMouseUp(e);
        public virtual bool WantsInputKey(Keys key, bool gridWantsKey) => !gridWantsKey;
    }
    public partial class GridDoubleInputEditControl
    {
        GridCell editorCell;
        public GridCell EditorCell { get => editorCell; set => editorCell = value; }
        public object EditorValue { get => Value; set { if (value != null && !(value is DBNull)) Value = Convert.ToDouble(value); } }
        public virtual bool CanInterrupt => true;
        public virtual CellEditMode CellEditMode => CellEditMode.InPlace;
        public Bitmap EditorCellBitmap { get; set; }
        public virtual string EditorFormattedValue => Convert.ToString(EditorValue);
        public EditorPanel EditorPanel { get; set; }
        public bool EditorValueChanged { get; set; }
        public virtual Type EditorValueType => typeof(double);
        public StretchBehavior StretchBehavior { get; set; } = StretchBehavior.Both;
        public bool SuspendUpdate { get; set; }
        public virtual ValueChangeBehavior ValueChangeBehavior => ValueChangeBehavior.InvalidateRender;
        public virtual bool BeginEdit(bool selectAll) => true;
        public virtual bool CancelEdit() => true;
        public virtual void CellKeyDown(KeyEventArgs e) => OnKeyDown(e);
        public virtual void CellRender(Graphics g) { if (editorCell != null) TextRenderer.DrawText(g, EditorFormattedValue, Font, editorCell.Bounds, ForeColor, TextFormatFlags.VerticalCenter); }
        public virtual bool EndEdit() { if (editorCell != null) editorCell.Value = EditorValue; return true; }
        public virtual Size GetProposedSize(Graphics g, GridCell cell, CellVisualStyle style, Size constraintSize) => GetPreferredSize(constraintSize);
        public virtual void InitializeContext(GridCell cell, CellVisualStyle style) { editorCell = cell; SuspendUpdate = true; EditorValue = cell?.Value; SuspendUpdate = false; if (style?.Font != null) Font = style.Font; }
        public virtual void OnCellMouseDown(MouseEventArgs e) => OnMouseDown(e);
        public virtual void OnCellMouseEnter(EventArgs e) => OnMouseEnter(e);
        public virtual void OnCellMouseLeave(EventArgs e) => OnMouseLeave(e);
        public virtual void OnCellMouseMove(MouseEventArgs e) => OnMouseMove(e);
        public virtual void OnCellMouseUp(MouseEventArgs e) => OnMouseUp(e);
        public virtual bool WantsInputKey(Keys key, bool gridWantsKey) => !gridWantsKey;
    }
    public partial class GridIntegerInputEditControl
    {
        GridCell editorCell;
        public GridCell EditorCell { get => editorCell; set => editorCell = value; }
        public object EditorValue { get => Value; set { if (value != null && !(value is DBNull)) Value = Convert.ToInt32(value); } }
        public virtual bool CanInterrupt => true;
        public virtual CellEditMode CellEditMode => CellEditMode.InPlace;
        public Bitmap EditorCellBitmap { get; set; }
        public virtual string EditorFormattedValue => Convert.ToString(EditorValue);
        public EditorPanel EditorPanel { get; set; }
        public bool EditorValueChanged { get; set; }
        public virtual Type EditorValueType => typeof(int);
        public StretchBehavior StretchBehavior { get; set; } = StretchBehavior.Both;
        public bool SuspendUpdate { get; set; }
        public virtual ValueChangeBehavior ValueChangeBehavior => ValueChangeBehavior.InvalidateRender;
        public virtual bool BeginEdit(bool selectAll) => true;
        public virtual bool CancelEdit() => true;
        public virtual void CellKeyDown(KeyEventArgs e) => OnKeyDown(e);
        public virtual void CellRender(Graphics g) { if (editorCell != null) TextRenderer.DrawText(g, EditorFormattedValue, Font, editorCell.Bounds, ForeColor, TextFormatFlags.VerticalCenter); }
        public virtual bool EndEdit() { if (editorCell != null) editorCell.Value = EditorValue; return true; }
        public virtual Size GetProposedSize(Graphics g, GridCell cell, CellVisualStyle style, Size constraintSize) => GetPreferredSize(constraintSize);
        public virtual void InitializeContext(GridCell cell, CellVisualStyle style) { editorCell = cell; SuspendUpdate = true; EditorValue = cell?.Value; SuspendUpdate = false; if (style?.Font != null) Font = style.Font; }
        public virtual void OnCellMouseDown(MouseEventArgs e) => OnMouseDown(e);
        public virtual void OnCellMouseEnter(EventArgs e) => OnMouseEnter(e);
        public virtual void OnCellMouseLeave(EventArgs e) => OnMouseLeave(e);
        public virtual void OnCellMouseMove(MouseEventArgs e) => OnMouseMove(e);
        public virtual void OnCellMouseUp(MouseEventArgs e) => OnMouseUp(e);
        public virtual bool WantsInputKey(Keys key, bool gridWantsKey) => !gridWantsKey;
    }
    public partial class GridImageEditControl
    {
        object editorValue; GridCell editorCell; public GridImageEditControl() { } public GridImageEditControl(ImageList imageList) { ImageList = imageList; } public ImageList ImageList { get; set; } public ImageSizeMode ImageSizeMode { get; set; }
        public GridCell EditorCell { get => editorCell; set => editorCell = value; }
        public object EditorValue { get => editorValue; set { editorValue = value; } }
        public virtual bool CanInterrupt => true;
        public virtual CellEditMode CellEditMode => CellEditMode.InPlace;
        public Bitmap EditorCellBitmap { get; set; }
        public virtual string EditorFormattedValue => Convert.ToString(EditorValue);
        public EditorPanel EditorPanel { get; set; }
        public bool EditorValueChanged { get; set; }
        public virtual Type EditorValueType => typeof(object);
        public StretchBehavior StretchBehavior { get; set; } = StretchBehavior.Both;
        public bool SuspendUpdate { get; set; }
        public virtual ValueChangeBehavior ValueChangeBehavior => ValueChangeBehavior.InvalidateRender;
        public virtual bool BeginEdit(bool selectAll) => true;
        public virtual bool CancelEdit() => true;
        public virtual void CellKeyDown(KeyEventArgs e) => OnKeyDown(e);
        public virtual void CellRender(Graphics g) { if (editorCell != null) TextRenderer.DrawText(g, EditorFormattedValue, Font, editorCell.Bounds, ForeColor, TextFormatFlags.VerticalCenter); }
        public virtual bool EndEdit() { if (editorCell != null) editorCell.Value = EditorValue; return true; }
        public virtual Size GetProposedSize(Graphics g, GridCell cell, CellVisualStyle style, Size constraintSize) => GetPreferredSize(constraintSize);
        public virtual void InitializeContext(GridCell cell, CellVisualStyle style) { editorCell = cell; SuspendUpdate = true; EditorValue = cell?.Value; SuspendUpdate = false; if (style?.Font != null) Font = style.Font; }
        public virtual void OnCellMouseDown(MouseEventArgs e) => OnMouseDown(e);
        public virtual void OnCellMouseEnter(EventArgs e) => OnMouseEnter(e);
        public virtual void OnCellMouseLeave(EventArgs e) => OnMouseLeave(e);
        public virtual void OnCellMouseMove(MouseEventArgs e) => OnMouseMove(e);
        public virtual void OnCellMouseUp(MouseEventArgs e) => OnMouseUp(e);
        public virtual bool WantsInputKey(Keys key, bool gridWantsKey) => !gridWantsKey;
    }
    public partial class GridGaugeEditControl
    {
        object editorValue; GridCell editorCell;
        public GridCell EditorCell { get => editorCell; set => editorCell = value; }
        public object EditorValue { get => editorValue; set { editorValue = value; } }
        public virtual bool CanInterrupt => true;
        public virtual CellEditMode CellEditMode => CellEditMode.InPlace;
        public Bitmap EditorCellBitmap { get; set; }
        public virtual string EditorFormattedValue => Convert.ToString(EditorValue);
        public EditorPanel EditorPanel { get; set; }
        public bool EditorValueChanged { get; set; }
        public virtual Type EditorValueType => typeof(object);
        public StretchBehavior StretchBehavior { get; set; } = StretchBehavior.Both;
        public bool SuspendUpdate { get; set; }
        public virtual ValueChangeBehavior ValueChangeBehavior => ValueChangeBehavior.InvalidateRender;
        public virtual bool BeginEdit(bool selectAll) => true;
        public virtual bool CancelEdit() => true;
        public virtual void CellKeyDown(KeyEventArgs e) => OnKeyDown(e);
        public virtual void CellRender(Graphics g) { if (editorCell != null) TextRenderer.DrawText(g, EditorFormattedValue, Font, editorCell.Bounds, ForeColor, TextFormatFlags.VerticalCenter); }
        public virtual bool EndEdit() { if (editorCell != null) editorCell.Value = EditorValue; return true; }
        public virtual Size GetProposedSize(Graphics g, GridCell cell, CellVisualStyle style, Size constraintSize) => GetPreferredSize(constraintSize);
        public virtual void InitializeContext(GridCell cell, CellVisualStyle style) { editorCell = cell; SuspendUpdate = true; EditorValue = cell?.Value; SuspendUpdate = false; if (style?.Font != null) Font = style.Font; }
        public virtual void OnCellMouseDown(MouseEventArgs e) => OnMouseDown(e);
        public virtual void OnCellMouseEnter(EventArgs e) => OnMouseEnter(e);
        public virtual void OnCellMouseLeave(EventArgs e) => OnMouseLeave(e);
        public virtual void OnCellMouseMove(MouseEventArgs e) => OnMouseMove(e);
        public virtual void OnCellMouseUp(MouseEventArgs e) => OnMouseUp(e);
        public virtual bool WantsInputKey(Keys key, bool gridWantsKey) => !gridWantsKey;
    }
    public partial class GridMicroChartEditControl
    {
        object editorValue; GridCell editorCell;
        public GridCell EditorCell { get => editorCell; set => editorCell = value; }
        public object EditorValue { get => editorValue; set { editorValue = value; } }
        public virtual bool CanInterrupt => true;
        public virtual CellEditMode CellEditMode => CellEditMode.InPlace;
        public Bitmap EditorCellBitmap { get; set; }
        public virtual string EditorFormattedValue => Convert.ToString(EditorValue);
        public EditorPanel EditorPanel { get; set; }
        public bool EditorValueChanged { get; set; }
        public virtual Type EditorValueType => typeof(object);
        public StretchBehavior StretchBehavior { get; set; } = StretchBehavior.Both;
        public bool SuspendUpdate { get; set; }
        public virtual ValueChangeBehavior ValueChangeBehavior => ValueChangeBehavior.InvalidateRender;
        public virtual bool BeginEdit(bool selectAll) => true;
        public virtual bool CancelEdit() => true;
        public virtual void CellKeyDown(KeyEventArgs e) => OnKeyDown(e);
        public virtual void CellRender(Graphics g) { if (editorCell != null) TextRenderer.DrawText(g, EditorFormattedValue, Font, editorCell.Bounds, ForeColor, TextFormatFlags.VerticalCenter); }
        public virtual bool EndEdit() { if (editorCell != null) editorCell.Value = EditorValue; return true; }
        public virtual Size GetProposedSize(Graphics g, GridCell cell, CellVisualStyle style, Size constraintSize) => GetPreferredSize(constraintSize);
        public virtual void InitializeContext(GridCell cell, CellVisualStyle style) { editorCell = cell; SuspendUpdate = true; EditorValue = cell?.Value; SuspendUpdate = false; if (style?.Font != null) Font = style.Font; }
        public virtual void OnCellMouseDown(MouseEventArgs e) => OnMouseDown(e);
        public virtual void OnCellMouseEnter(EventArgs e) => OnMouseEnter(e);
        public virtual void OnCellMouseLeave(EventArgs e) => OnMouseLeave(e);
        public virtual void OnCellMouseMove(MouseEventArgs e) => OnMouseMove(e);
        public virtual void OnCellMouseUp(MouseEventArgs e) => OnMouseUp(e);
        public virtual bool WantsInputKey(Keys key, bool gridWantsKey) => !gridWantsKey;
    }

    public partial class SuperGridControl
    {
        GridCell activeCell; GridRow activeRow; int scrollRow;
        public SuperGridControl() { PrimaryGrid = new GridPanel { SuperGrid = this }; DoubleBuffered = true; SetStyle(ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true); }
        public GridPanel PrimaryGrid { get; set; }
        public GridPanel ActiveGrid => PrimaryGrid;
        public DefaultVisualStyles DefaultVisualStyles { get; set; } = new DefaultVisualStyles();
        public ExpressionColors FilterExpressionColors { get; set; } = new ExpressionColors();
        public ExpressionColors FilterExprColors => FilterExpressionColors;
        public DevComponents.DotNetBar.ScrollBar.HScrollBarAdv HScrollBar { get; } = new DevComponents.DotNetBar.ScrollBar.HScrollBarAdv();
        public DevComponents.DotNetBar.ScrollBar.VScrollBarAdv VScrollBar { get; } = new DevComponents.DotNetBar.ScrollBar.VScrollBarAdv();
        public List<GridColumn> SortColumns => PrimaryGrid.SortColumns;
        public GridCell EditorCell { get; private set; }
        public IGridCellEditControl EditorControl { get; private set; }
        public bool IsEditorActive => EditorCell != null;
        public bool EditorActive => IsEditorActive;
        public bool ShowCustomFilterHelp { get; set; }
        public bool FilterUseExtendedCustomDialog { get; set; }
        public bool CellEditing => IsEditorActive;
        public GridCell ActiveCell { get => activeCell; set { var old = activeCell; var a = new GridCellActivatingEventArgs { GridPanel = PrimaryGrid, OldActiveCell = old, NewActiveCell = value }; CellActivating?.Invoke(this, a); if (a.Cancel) return; activeCell = value; if (value?.GridRow != null) ActiveRow = value.GridRow; CellActivated?.Invoke(this, new GridCellActivatedEventArgs { GridPanel = PrimaryGrid, OldActiveCell = old, NewActiveCell = value }); Invalidate(); } }
        public GridRow ActiveRow { get => activeRow; set { if (activeRow == value) return; var old = activeRow; activeRow = value; RowActivated?.Invoke(this, new GridRowActivatedEventArgs { GridPanel = PrimaryGrid, OldActiveRow = old, NewActiveRow = value }); Invalidate(); } }
        public string NoRowsText { get; set; }
        public ExpandButtonType ExpandButtonType { get; set; }
        public string LicenseKey { get; set; }
        public bool FilterShowToolTip { get; set; }
        public bool SizingStyle { get; set; }
        public bool InitialSelection { get; set; }
        public SelectedElementCollection GetSelectedRows() => PrimaryGrid.GetSelectedRows();
        public SelectedElementCollection GetSelectedCells() => PrimaryGrid.GetSelectedCells();
        public void BeginUpdate() => SuspendLayout();
        public void EndUpdate() { ResumeLayout(); Invalidate(); }
        public void ClearAll() => PrimaryGrid.ClearAll();

        public event EventHandler<GridEditEventArgs> BeginEdit, EndEdit, CancelEdit;
        public event EventHandler<GridCloseEditEventArgs> CloseEdit;
        public event EventHandler<GridCellClickEventArgs> CellClick;
        public event EventHandler<GridCellDoubleClickEventArgs> CellDoubleClick;
        public event EventHandler<GridCellMouseEventArgs> CellMouseDown, CellMouseUp, CellMouseMove;
        public event EventHandler<GridCellEventArgs> CellMouseEnter, CellMouseLeave, CellInfoClick, CellInfoEnter, CellInfoLeave;
        public event EventHandler<GridCellValueChangedEventArgs> CellValueChanged;
        public event EventHandler<GridCellActivatedEventArgs> CellActivated;
        public event EventHandler<GridCellActivatingEventArgs> CellActivating;
        public event EventHandler<GridCellValidatingEventArgs> CellValidating;
        public event EventHandler<GridCellValidatedEventArgs> CellValidated;
        public event EventHandler<GridGetCellFormattedValueEventArgs> GetCellFormattedValue;
        public event EventHandler<GridGetCellStyleEventArgs> GetCellStyle;
        public event EventHandler<GridGetCellToolTipEventArgs> GetCellToolTip;
        public event EventHandler<GridGetCellValueEventArgs> GetCellValue;
        public event EventHandler<GridGetColumnHeaderToolTipEventArgs> GetColumnHeaderToolTip;
        public event EventHandler<GridGetRowHeaderStyleEventArgs> GetRowHeaderStyle;
        public event EventHandler<GridVirtualRowEventArgs> LoadVirtualRow;
        public event EventHandler<GridScrollEventArgs> Scroll;
        public event EventHandler<GridRowClickEventArgs> RowClick;
        public event EventHandler<GridRowDoubleClickEventArgs> RowDoubleClick;
        public event EventHandler<GridRowHeaderClickEventArgs> RowHeaderClick;
        public event EventHandler<GridRowHeaderDoubleClickEventArgs> RowHeaderDoubleClick;
        public event EventHandler<GridRowActivatedEventArgs> RowActivated;
        public event EventHandler<GridRowAddedEventArgs> RowAdded;
        public event EventHandler<GridRowDeletingEventArgs> RowDeleting;
        public event EventHandler<GridRowEventArgs> RowDeleted, RowLoaded, RowMouseEnter, RowMouseLeave;
        public event EventHandler<GridColumnHeaderClickEventArgs> ColumnHeaderClick;
        public event EventHandler<GridColumnHeaderDoubleClickEventArgs> ColumnHeaderDoubleClick;
        public event EventHandler<GridColumnEventArgs> ColumnMoved, ColumnResized;
        public event EventHandler<GridColumnHeaderEventArgs> ColumnHeaderMouseEnter, ColumnHeaderMouseLeave;
        public event EventHandler<GridEventArgs> SortChanged, SelectionChanged, DataBindingComplete, ActiveGridChanged, Render;
        public event EventHandler<GridFilterBeginEditEventArgs> FilterBeginEdit;
        public event EventHandler<GridFilterPopupLoadEventArgs> FilterPopupLoad;
        public event EventHandler<GridFilterPopupOpeningEventArgs> FilterPopupOpening;
        public event EventHandler<GridFilterHelpOpeningEventArgs> FilterHelpOpening;
        public event EventHandler<GridRefreshFilterEventArgs> RefreshFilter;
        public event EventHandler<GridPostRenderFilterRowEventArgs> PostRenderFilterRow;
        public event EventHandler<GridAfterExpandEventArgs> AfterExpand;
        public event EventHandler<GridAfterCollapseEventArgs> AfterCollapse;
        public event EventHandler<GridBeforeExpandEventArgs> BeforeExpand;
        public event EventHandler<GridBeforeCollapseEventArgs> BeforeCollapse;
        public event EventHandler<GridCompareElementsEventArgs> CompareElements;
        public event EventHandler<GridGroupChangedEventArgs> GroupChanged;
        public event EventHandler<GridItemDragEventArgs> ItemDrag;

        internal void RaiseSortChanged(GridPanel p) { SortChanged?.Invoke(this, new GridEventArgs { GridPanel = p }); Invalidate(); }
        internal void RaiseRowAdded(GridPanel p, int index) => RowAdded?.Invoke(this, new GridRowAddedEventArgs { GridPanel = p, Index = index });
        internal void RaiseCellValueChanged(GridCell c, object oldValue, object newValue) => CellValueChanged?.Invoke(this, new GridCellValueChangedEventArgs { GridPanel = c.GridPanel, GridCell = c, OldValue = oldValue, NewValue = newValue });
        internal string RaiseGetCellFormattedValue(GridCell c)
        {
            if (GetCellFormattedValue == null) return null;
            var e = new GridGetCellFormattedValueEventArgs { GridPanel = c.GridPanel, GridCell = c, FormattedValue = GridCell.Format(c.Value) };
            GetCellFormattedValue(this, e); return e.FormattedValue;
        }
        internal IGridCellEditControl BeginCellEdit(GridCell c)
        {
            var editor = c.EditControl ?? c.GridColumn?.EditControl;
            var e = new GridEditEventArgs { GridPanel = c.GridPanel, GridCell = c, EditControl = editor };
            BeginEdit?.Invoke(this, e); if (e.Cancel) return null;
            EditorCell = c; EditorControl = editor; if (editor != null) { editor.InitializeContext(c, c.CellStyles.Default); editor.BeginEdit(true); }
            return editor;
        }
        internal void EndCellEdit()
        {
            if (EditorCell == null) return;
            var c = EditorCell; var ed = EditorControl;
            if (ed != null) { ed.EndEdit(); c.Value = ed.EditorValue; }
            EndEdit?.Invoke(this, new GridEditEventArgs { GridPanel = c.GridPanel, GridCell = c, EditControl = ed });
            CloseEdit?.Invoke(this, new GridCloseEditEventArgs { GridPanel = c.GridPanel, GridCell = c });
            EditorCell = null; EditorControl = null;
        }
        internal void EnsureRowVisible(GridRow row) { int i = PrimaryGrid.Flatten().IndexOf(row); int visible = Math.Max(1, (Height - HeaderHeight) / RowHeight); if (i < scrollRow) scrollRow = i; else if (i >= scrollRow + visible) scrollRow = i - visible + 1; Invalidate(); }

        public int FirstVisibleRowIndex => scrollRow;
        public int VisibleRowCount => Math.Max(1, (Height - HeaderHeight) / RowHeight);
        int RowHeight => PrimaryGrid.DefaultRowHeight > 0 ? PrimaryGrid.DefaultRowHeight : 20;
        int HeaderHeight => PrimaryGrid.ShowColumnHeader ? RowHeight + 2 : 0;
        IEnumerable<GridColumn> VisibleColumns => PrimaryGrid.Columns.Where(c => c.Visible);

        /// <summary>The row (or cell in it) at a point of the control.</summary>
        public GridElement HitTest(Point p)
        {
            if (p.Y < HeaderHeight) { int x0 = 0; foreach (var c in VisibleColumns) { if (p.X < x0 + c.Width) return c; x0 += c.Width; } return null; }
            var rows = PrimaryGrid.Flatten(); int i = scrollRow + (p.Y - HeaderHeight) / RowHeight;
            if (i < 0 || i >= rows.Count) return null;
            if (rows[i] is GridRow row) { int x = 0; foreach (var c in VisibleColumns) { if (p.X < x + c.Width) return c.ColumnIndex < row.Cells.Count ? (GridElement)row.Cells[c.ColumnIndex] : row; x += c.Width; } }
            return rows[i];
        }
        public GridElement GetElementAt(Point p) => HitTest(p);
        public GridElement GetElementAt(int x, int y) => HitTest(new Point(x, y));

        protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); int max = Math.Max(0, PrimaryGrid.Flatten().Count - 1); scrollRow = Math.Max(0, Math.Min(max, scrollRow - Math.Sign(e.Delta) * 3)); Scroll?.Invoke(this, new GridScrollEventArgs { GridPanel = PrimaryGrid }); Invalidate(); }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e); Focus();
            var el = HitTest(e.Location);
            if (el is GridColumn col)
            {
                var a = new GridColumnHeaderClickEventArgs { GridPanel = PrimaryGrid, GridColumn = col, MouseEventArgs = e };
                ColumnHeaderClick?.Invoke(this, a);
                if (!a.Cancel && col.ColumnSortMode != ColumnSortMode.None) PrimaryGrid.SetSort(col);
                return;
            }
            var cell = el as GridCell; var row = cell?.GridRow ?? el as GridRow;
            if (cell != null) { var a = new GridCellClickEventArgs { GridPanel = PrimaryGrid, GridCell = cell, MouseEventArgs = e }; CellClick?.Invoke(this, a); if (a.Cancel) return; }
            if (row != null)
            {
                RowClick?.Invoke(this, new GridRowClickEventArgs { GridPanel = PrimaryGrid, GridRow = row, MouseEventArgs = e });
                if (!PrimaryGrid.MultiSelect || (ModifierKeys & Keys.Control) == 0) PrimaryGrid.ClearAll();
                row.IsSelected = true; if (cell != null) { cell.IsSelected = true; ActiveCell = cell; } else ActiveRow = row;
                SelectionChanged?.Invoke(this, new GridEventArgs { GridPanel = PrimaryGrid });
            }
        }
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            var el = HitTest(e.Location); var cell = el as GridCell; var row = cell?.GridRow ?? el as GridRow;
            if (cell != null) { var a = new GridCellDoubleClickEventArgs { GridPanel = PrimaryGrid, GridCell = cell, MouseEventArgs = e }; CellDoubleClick?.Invoke(this, a); if (a.Cancel) return; }
            if (row != null) RowDoubleClick?.Invoke(this, new GridRowDoubleClickEventArgs { GridPanel = PrimaryGrid, GridRow = row, MouseEventArgs = e });
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics; int rh = RowHeight, y = 0;
            Color back = BackColor, text = ForeColor, grid = SystemColors.ControlDark, sel = SystemColors.Highlight;
            if (PrimaryGrid.VirtualMode && PrimaryGrid.Rows.Count < PrimaryGrid.VirtualRowCount) LoadVirtualRows();
            if (PrimaryGrid.ShowColumnHeader)
            {
                int x = 0;
                foreach (var c in VisibleColumns)
                {
                    var r = new Rectangle(x, 0, c.Width, rh + 2);
                    g.FillRectangle(SystemBrushes.Control, r); g.DrawRectangle(SystemPens.ControlDark, r);
                    TextRenderer.DrawText(g, c.HeaderText ?? c.Name, Font, r, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                    x += c.Width;
                }
                y = rh + 2;
            }
            var rows = PrimaryGrid.Flatten();
            if (rows.Count == 0 && !string.IsNullOrEmpty(PrimaryGrid.NoRowsText ?? NoRowsText)) TextRenderer.DrawText(g, PrimaryGrid.NoRowsText ?? NoRowsText, Font, new Point(4, y + 4), text);
            for (int i = scrollRow; i < rows.Count && y < Height; i++, y += rh)
            {
                if (!(rows[i] is GridRow row) || !row.Visible) continue;
                int x = 0;
                foreach (var c in VisibleColumns)
                {
                    var r = new Rectangle(x, y, c.Width, rh);
                    var cell = c.ColumnIndex < row.Cells.Count ? row.Cells[c.ColumnIndex] : null;
                    if (cell != null) cell.Bounds = r;
                    var style = cell?.CellStyles.Default; var bg = style?.Background?.Color1 ?? Color.Empty;
                    if (row.IsSelected) bg = sel; 
                    if (!bg.IsEmpty) using (var b = new SolidBrush(bg)) g.FillRectangle(b, r);
                    if (PrimaryGrid.GridLines != GridLines.None) using (var p = new Pen(grid)) g.DrawRectangle(p, r);
                    var tc = row.IsSelected ? SystemColors.HighlightText : (style != null && !style.TextColor.IsEmpty ? style.TextColor : text);
                    if (cell != null) cell.Render(new GridRenderInfo(g, r));
                    x += c.Width;
                }
                row.Bounds = new Rectangle(0, y, x, rh);
            }
        }
        // Also run when a row of a virtual grid is asked for by index (GridPanel.GetRowFromIndex), as the grid loads its virtual rows on demand.
        internal void LoadVirtualRows()
        {
            for (int i = PrimaryGrid.Rows.Count; i < PrimaryGrid.VirtualRowCount; i++)
            {
                // A virtual row comes with one cell per column, which the handler fills.
                var row = new GridRow(); PrimaryGrid.Rows.Add(row); row.CreateCells(PrimaryGrid); PrimaryGrid.VirtualRows[i] = row;
                LoadVirtualRow?.Invoke(this, new GridVirtualRowEventArgs { GridPanel = PrimaryGrid, GridRow = row, Index = i });
            }
        }
    }


    public partial class GridEventArgs { public GridEventArgs() { } public GridEventArgs(GridPanel gridPanel) { GridPanel = gridPanel; } public GridPanel GridPanel { get; set; } }
    public partial class GridCellEventArgs { public GridCellEventArgs() { } public GridCellEventArgs(GridPanel gridPanel, GridCell gridCell) : base(gridPanel) { GridCell = gridCell; } public GridCell GridCell { get; set; } }
    public partial class GridContainerEventArgs { public GridContainer GridContainer { get; set; } }
    public partial class GridColumnEventArgs { public GridColumnEventArgs() { } public GridColumnEventArgs(GridPanel gridPanel, GridColumn gridColumn) : base(gridPanel) { GridColumn = gridColumn; } public GridColumn GridColumn { get; set; } }
    public partial class GridRowEventArgs { public GridRowEventArgs() { } public GridRowEventArgs(GridPanel gridPanel, GridRow gridRow) : base(gridPanel) { GridRow = gridRow; } public GridRow GridRow { get; set; } }
    public partial class GridEditEventArgs { public GridEditEventArgs() { } public GridEditEventArgs(GridPanel gridPanel, GridCell gridCell, IGridCellEditControl editControl) : base(gridPanel, gridCell) { EditControl = editControl; } public IGridCellEditControl EditControl { get; set; } }
    public partial class GridCloseEditEventArgs { }
    public partial class GridCellClickEventArgs { public MouseEventArgs MouseEventArgs { get; set; } }
    public partial class GridCellDoubleClickEventArgs { }
    public partial class GridCellMouseEventArgs { public MouseButtons Button { get; set; } public Point Location { get; set; } public int X => Location.X; public int Y => Location.Y; public MouseEventArgs MouseEventArgs { get; set; } }
    public partial class GridCellValueChangedEventArgs { public object OldValue { get; set; } public object NewValue { get; set; } }
    public partial class GridCellActivatedEventArgs { public GridCell OldActiveCell { get; set; } public GridCell NewActiveCell { get; set; } }
    public partial class GridCellActivatingEventArgs { public GridCell OldActiveCell { get; set; } public GridCell NewActiveCell { get; set; } }
    public partial class GridCellValidatingEventArgs { public object Value { get; set; } public object FormattedValue { get; set; } }
    public partial class GridCellValidatedEventArgs { }
    public partial class GridGetCellStyleEventArgs { public CellVisualStyle Style { get; set; } = new CellVisualStyle(); public StyleType StyleType { get; set; } }
    public partial class GridGetCellFormattedValueEventArgs { public string FormattedValue { get; set; } public Size CellSize { get; set; } }
    public partial class GridGetCellToolTipEventArgs { public string ToolTip { get; set; } }
    public partial class GridGetCellValueEventArgs { public object Value { get; set; } }
    public partial class GridGetColumnHeaderToolTipEventArgs { public string ToolTip { get; set; } }
    public partial class GridGetRowHeaderStyleEventArgs { public RowHeaderVisualStyle Style { get; set; } = new RowHeaderVisualStyle(); public StyleType StyleType { get; set; } }
    public partial class GridVirtualRowEventArgs { public int Index { get; set; } public int RowIndex => Index; public int VirtualRowIndex => Index; }
    public partial class GridScrollEventArgs { public ScrollEventArgs ScrollEventArgs { get; set; } }
    public partial class GridColumnHeaderEventArgs { }
    public partial class GridColumnHeaderClickEventArgs { public MouseEventArgs MouseEventArgs { get; set; } }
    public partial class GridColumnHeaderDoubleClickEventArgs { public MouseEventArgs MouseEventArgs { get; set; } }
    public partial class GridRowClickEventArgs { public MouseEventArgs MouseEventArgs { get; set; } }
    public partial class GridRowDoubleClickEventArgs { }
    public partial class GridRowHeaderClickEventArgs { public MouseEventArgs MouseEventArgs { get; set; } }
    public partial class GridRowHeaderDoubleClickEventArgs { public MouseEventArgs MouseEventArgs { get; set; } }
    public partial class GridRowActivatedEventArgs { public GridContainer OldActiveRow { get; set; } public GridContainer NewActiveRow { get; set; } }
    public partial class GridRowAddedEventArgs { public int Index { get; set; } }
    public partial class GridRowDeletingEventArgs { public SelectedElementCollection SelectedRows { get; set; } }
    public partial class GridFilterBeginEditEventArgs { public FilterPanel FilterPanel { get; set; } }
    /// <summary>The panel a column filter is edited in, with the header style it draws with.</summary>
    public partial class FilterPanel : System.Windows.Forms.Control { public FilterColumnHeaderVisualStyle Style { get; set; } = new FilterColumnHeaderVisualStyle(); }
    public partial class GridFilterPopupLoadEventArgs { }
    public partial class GridFilterPopupOpeningEventArgs { }
    public partial class GridFilterHelpOpeningEventArgs { }
    public partial class GridRefreshFilterEventArgs { }
    public partial class GridPostRenderFilterRowEventArgs { public Graphics Graphics { get; set; } public Rectangle Bounds { get; set; } public RenderParts RenderParts { get; set; } }
    public enum FilterEditType { Auto, CheckBox, ComboBox, DateTime, TextBox, None }
    public partial class GridGroupChangedEventArgs { }
    public partial class GridCompareElementsEventArgs { public GridElement ElementA { get; set; } public GridElement ElementB { get; set; } public GridElement GridElement1 => ElementA; public GridElement GridElement2 => ElementB; public int Result { get; set; } }
    public partial class GridItemDragEventArgs { public GridElement Item { get; set; } public MouseEventArgs MouseEventArgs { get; set; } }
}

namespace DevComponents.DotNetBar.SuperGrid
{
    public partial class ColumnGroupHeader
    {
        public ColumnGroupHeader() { }
        public ColumnGroupHeader(string name, string headerText) { Name = name; HeaderText = headerText; }
        public string HeaderText { get; set; }
        public ColumnHeaderVisualStyles HeaderStyles { get; set; } = new ColumnHeaderVisualStyles();
        public ColumnGroupHeaderCollection GroupHeaders { get; } = new ColumnGroupHeaderCollection();
        public int StartDisplayIndex { get; set; }
        public int EndDisplayIndex { get; set; }
    }
}
