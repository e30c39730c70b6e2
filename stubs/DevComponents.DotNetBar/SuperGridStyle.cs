// Stands in for DevComponents DotNetBar (DevComponents.DotNetBar.SuperGrid.Primitives, DevComponents.DotNetBar.SuperGrid.Style): plain WinForms-based controls, items and style holders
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


namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public enum Alignment { NotSet, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum LinePattern { NotSet, None, Solid, Dash, Dot, DashDot, DashDotDot }
    public enum Tbool { NotSet, True, False }
    public enum StyleType { Default, MouseOver, Selected, SelectedMouseOver, ReadOnly, ReadOnlyMouseOver, ReadOnlySelected, ReadOnlySelectedMouseOver, Empty, NotSelectable, NotSet, EmptyMouseOver, EmptySelected, EmptySelectedMouseOver, SelectedInactive }
    public partial class Thickness { }
    public partial class Padding : Thickness { }
    public partial class BorderPattern { }
    public partial class Background { }
    public partial class BaseVisualStyle { }
    public partial class VisualStyle : BaseVisualStyle { }
    public partial class CellVisualStyle : VisualStyle { }
    public partial class GridPanelVisualStyle : VisualStyle { }
    public partial class BaseTreeButtonVisualStyle : BaseVisualStyle { }
    public partial class TreeButtonVisualStyle : BaseTreeButtonVisualStyle { }
    public partial class BaseRowHeaderVisualStyle : VisualStyle { }
    public partial class RowHeaderVisualStyle : BaseRowHeaderVisualStyle { }
    public partial class ColumnHeaderVisualStyle : CellVisualStyle { }
    public partial class FilterColumnHeaderVisualStyle : VisualStyle { }
    public partial class GroupHeaderVisualStyle : CellVisualStyle { }
    public partial class GroupByVisualStyle : VisualStyle { }
    public partial class TextRowVisualStyle : CellVisualStyle { }
    public partial class VisualStyles<T> where T : BaseVisualStyle, new() { }
    public partial class CellVisualStyles : VisualStyles<CellVisualStyle> { }
    public partial class ColumnHeaderVisualStyles : VisualStyles<ColumnHeaderVisualStyle> { }
    public partial class FilterColumnHeaderVisualStyles : VisualStyles<FilterColumnHeaderVisualStyle> { }
    public partial class GroupHeaderVisualStyles : VisualStyles<GroupHeaderVisualStyle> { }
    public partial class GroupByVisualStyles : VisualStyles<GroupByVisualStyle> { }
    public partial class TextRowVisualStyles : VisualStyles<TextRowVisualStyle> { }
    public partial class RowHeaderVisualStyles : VisualStyles<RowHeaderVisualStyle> { }
    public partial class DefaultVisualStyles { }
}

namespace DevComponents.DotNetBar.SuperGrid.Primitives
{
    public partial class CustomCollection<T> : Collection<T> { }
}
