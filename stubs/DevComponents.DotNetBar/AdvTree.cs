// Stands in for DevComponents DotNetBar (DevComponents.AdvTree): plain WinForms-based controls, items and style holders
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


namespace DevComponents.AdvTree
{
    public partial class AdvTree : Control, ISupportInitialize { public void BeginInit() { } public void EndInit() { Invalidate(); } }
    public partial class Node : Component { }
    public partial class NodeCollection : CollectionBase, IEnumerable<Node> { }
    public partial class Cell : Component { }
    public partial class CellCollection : Collection<Cell> { }
    public partial class ColumnHeader : Component { }
    public partial class ColumnHeaderCollection : Collection<ColumnHeader> { }
    public partial class ColumnWidth { }
    public partial class NodeConnector : Component { }
    public partial class ElementStyleCollection : Collection<DevComponents.DotNetBar.ElementStyle> { }
    public enum eSortDirection { None, Ascending, Descending }
    public enum eMultiSelectRule { SameParent, AnyNode }
    public enum eSelectionStyle { HighlightCells, FullRowSelect, NodeMarker }
    public enum eEnsureVisibleOption { Bottom, Middle, Top }
    public enum eExpandButtonType { Ellipse, Rectangle, Triangle, Image }
    public partial class AdvTreeNodeEventArgs : EventArgs { }
    public delegate void AdvTreeNodeEventHandler(object sender, AdvTreeNodeEventArgs e);
    public partial class AdvTreeNodeCancelEventArgs : AdvTreeNodeEventArgs { }
    public delegate void AdvTreeNodeCancelEventHandler(object sender, AdvTreeNodeCancelEventArgs e);
    public partial class TreeNodeMouseEventArgs : EventArgs { }
    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);
}
