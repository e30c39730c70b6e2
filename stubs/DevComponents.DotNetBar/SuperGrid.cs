// Stands in for DevComponents DotNetBar (DevComponents.DotNetBar.SuperGrid): plain WinForms-based controls, items and style holders
// written from the calls the program makes; only the members it uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.MicroCharts;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Ribbon;
using DevComponents.DotNetBar.ScrollBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.Instrumentation;


namespace DevComponents.DotNetBar.SuperGrid
{
    public partial class SuperGridControl : Control, ISupportInitialize { public void BeginInit() { } public void EndInit() { Invalidate(); } }
    public partial class GridElement { }
    public partial class GridContainer : GridElement { }
    public partial class GridPanel : GridContainer { }
    public partial class GridRow : GridContainer { }
    public partial class GridGroupByRow : GridTextRow { }
    public partial class GridCell : GridElement { }
    public partial class GridColumn : GridElement { }
    public partial class GridColumnHeader : GridElement { }
    public partial class GridTextRow : GridElement { }
    public partial class GridFooter : GridTextRow { }
    public partial class GridHeader : GridTextRow { }
    public partial class GridTitle : GridTextRow { }
    public partial class GridCaption : GridTextRow { }
    public partial class GridFilter : GridElement { }
    public partial class GridColumnCollection : Collection<GridColumn> { }
    public partial class GridItemsCollection : DevComponents.DotNetBar.SuperGrid.Primitives.CustomCollection<GridElement> { }
    public partial class GridCellCollection : DevComponents.DotNetBar.SuperGrid.Primitives.CustomCollection<GridCell> { }
    public partial class SelectedElementCollection : DevComponents.DotNetBar.SuperGrid.Primitives.CustomCollection<GridElement> { }
    public partial class SelectedElements : SelectedElementCollection { }
    public partial class ColumnGroupHeader : GridElement { }
    public partial class ColumnGroupHeaderCollection : Collection<ColumnGroupHeader> { }
    public partial class GridVirtualRows { }
    public partial class ExpressionColors { }
    public partial class GridRenderInfo { }
    public partial class GridComboBoxExEditControl : DevComponents.DotNetBar.Controls.ComboBoxEx, IGridCellEditControl { }
    public partial class GridLabelXEditControl : LabelX, IGridCellEditControl { }
    public partial class GridCheckBoxXEditControl : DevComponents.DotNetBar.Controls.CheckBoxX, IGridCellEditControl { }
    public partial class GridCheckBoxEditControl : CheckBox, IGridCellEditControl { }
    public partial class GridDateTimeInputEditControl : DevComponents.Editors.DateTimeAdv.DateTimeInput, IGridCellEditControl { }
    public partial class GridDateTimePickerEditControl : DateTimePicker, IGridCellEditControl { }
    public partial class GridButtonXEditControl : ButtonX, IGridCellEditControl { }
    public partial class GridTextBoxXEditControl : DevComponents.DotNetBar.Controls.TextBoxX, IGridCellEditControl { }
    public partial class GridDoubleInputEditControl : DevComponents.Editors.DoubleInput, IGridCellEditControl { }
    public partial class GridIntegerInputEditControl : DevComponents.Editors.IntegerInput, IGridCellEditControl { }
    public partial class GridImageEditControl : Control, IGridCellEditControl { }
    public partial class GridGaugeEditControl : DevComponents.Instrumentation.GaugeControl, IGridCellEditControl { }
    public partial class GridMicroChartEditControl : MicroChart, IGridCellEditControl { }
    public enum ColumnAutoSizeMode { NotSet, None, Fill, AllCells, AllCellsExceptHeader, ColumnHeader, DisplayedCells, DisplayedCellsExceptHeader }
    public enum ExpandButtonType { NotSet, None, Square, Circle, Triangle }
    public enum SortDirection { None, Ascending, Descending }
    [Flags] public enum FilterLevel { None = 0, Root = 1, RootConditional = 2, All = 4, AllConditional = 8, AllLevels = 16, Expanded = 32 }
    public enum ColumnSortMode { None, Single, Multiple }
    public enum SortIndicator { None, Ascending, Descending, Auto }
    public enum ColumnResizeMode { None, MoveFollowingElements, MoveFollowing, MaintainTotalWidth }
    public enum SelectionGranularity { Cell, Row, RowWithCellHighlight }
    public enum ImageVisibility { Auto, Always, Never, NotSet }
    public enum ImageSizeMode { Normal, CenterImage, StretchImage, Zoom, Stretch }
    public enum GridLines { None, Horizontal, Vertical, Both }
    public enum StretchBehavior { None, Both, HorizontalOnly, VerticalOnly, RowOnly }
    public enum RowHeaderVisibility { Always, Never, PanelControlled, PanelControl }
    public enum MouseEditMode { None, SingleClick, DoubleClick }
    public enum KeyboardEditMode { None, EditOnKeystroke, EditOnF2, EditOnEntry, EditOnKeystrokeOrF2 }
    public enum ColumnHeaderClickBehavior { None, Select, SortAndReorder }
    public enum ColumnDragBehavior { None, Move }
    public enum SortCycle { NotSet, AscDesc, AscDescNone }
    public enum FilterMatchType { None, Wildcards, RegularExpressions }
    public enum RowScope { AllRows, VisibleRows, ColumnsInRows, DisplayedRows }
    public enum CellEditMode { Modal, InPlace, NonModal }
    public enum ValueChangeBehavior { None, InvalidateLayout, InvalidateRender }
    public enum RenderParts { Nothing, Background, Border, Content, All }
    public partial class GridEventArgs : CancelEventArgs { }
    public partial class GridContainerEventArgs : GridEventArgs { }
    public partial class GridCellEventArgs : GridEventArgs { }
    public partial class GridEditEventArgs : GridCellEventArgs { }
    public partial class GridCloseEditEventArgs : GridCellEventArgs { }
    public partial class GridCellClickEventArgs : GridCellEventArgs { }
    public partial class GridCellDoubleClickEventArgs : GridCellClickEventArgs { }
    public partial class GridCellMouseEventArgs : GridCellEventArgs { }
    public partial class GridCellValueChangedEventArgs : GridCellEventArgs { }
    public partial class GridCellActivatedEventArgs : GridEventArgs { }
    public partial class GridCellActivatingEventArgs : GridEventArgs { }
    public partial class GridCellValidatingEventArgs : GridCellEventArgs { }
    public partial class GridCellValidatedEventArgs : GridCellEventArgs { }
    public partial class GridGetCellStyleEventArgs : GridCellEventArgs { }
    public partial class GridGetCellFormattedValueEventArgs : GridCellEventArgs { }
    public partial class GridGetCellToolTipEventArgs : GridCellEventArgs { }
    public partial class GridGetCellValueEventArgs : GridCellEventArgs { }
    public partial class GridGetColumnHeaderToolTipEventArgs : GridColumnEventArgs { }
    public partial class GridGetRowHeaderStyleEventArgs : GridRowEventArgs { }
    public partial class GridVirtualRowEventArgs : GridRowEventArgs { }
    public partial class GridScrollEventArgs : GridEventArgs { }
    public partial class GridColumnEventArgs : GridEventArgs { }
    public partial class GridColumnHeaderEventArgs : GridColumnEventArgs { }
    public partial class GridColumnHeaderClickEventArgs : GridColumnEventArgs { }
    public partial class GridColumnHeaderDoubleClickEventArgs : GridColumnEventArgs { }
    public partial class GridRowEventArgs : GridEventArgs { }
    public partial class GridRowClickEventArgs : GridRowEventArgs { }
    public partial class GridRowDoubleClickEventArgs : GridRowClickEventArgs { }
    public partial class GridRowHeaderClickEventArgs : GridRowEventArgs { }
    public partial class GridRowHeaderDoubleClickEventArgs : GridRowEventArgs { }
    public partial class GridRowActivatedEventArgs : GridEventArgs { }
    public partial class GridRowAddedEventArgs : GridEventArgs { }
    public partial class GridRowDeletingEventArgs : GridEventArgs { }
    public partial class GridFilterBeginEditEventArgs : GridColumnEventArgs { }
    public partial class GridFilterPopupLoadEventArgs : GridColumnEventArgs { }
    public partial class GridFilterPopupOpeningEventArgs : GridColumnEventArgs { }
    public partial class GridFilterHelpOpeningEventArgs : GridColumnEventArgs { }
    public partial class GridRefreshFilterEventArgs : GridEventArgs { }
    public partial class GridPostRenderFilterRowEventArgs : GridEventArgs { }
    public partial class GridAfterExpandEventArgs : GridContainerEventArgs { }
    public partial class GridAfterCollapseEventArgs : GridContainerEventArgs { }
    public partial class GridBeforeExpandEventArgs : GridContainerEventArgs { }
    public partial class GridBeforeCollapseEventArgs : GridContainerEventArgs { }
    public partial class GridGroupChangedEventArgs : GridEventArgs { }
    public partial class GridCompareElementsEventArgs : GridEventArgs { }
    public partial class GridItemDragEventArgs : GridEventArgs { }
}
