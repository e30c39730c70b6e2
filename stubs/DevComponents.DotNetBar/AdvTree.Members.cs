// Stands in for DevComponents AdvTree: a tree of nodes with cells and columns, painted as an indented list,
// with selection, expand/collapse and the node events the program handles.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public partial class Node
    {
        bool expanded;
        public Node() { Nodes = new NodeCollection(this); Cells = new CellCollection(this); Cells.Add(new Cell()); }
        public Node(string text) : this() { Text = text; }
        public Node(string text, ElementStyle style) : this(text) { Style = style; }
        public NodeCollection Nodes { get; }
        public CellCollection Cells { get; }
        public string Text { get => Cells[0].Text; set { Cells[0].Text = value; TreeControl?.Invalidate(); } }
        public string Name { get; set; }
        public object Tag { get; set; }
        public string TagString { get; set; }
        public string Tooltip { get; set; }
        public object DataKey { get; set; }
        public Node Parent { get; internal set; }
        internal AdvTree Owner { get; set; }
        public AdvTree TreeControl => Owner ?? Parent?.TreeControl;
        public bool Checked { get => Cells[0].Checked; set { Cells[0].Checked = value; TreeControl?.Invalidate(); } }
        public bool CheckBoxVisible { get => Cells[0].CheckBoxVisible; set => Cells[0].CheckBoxVisible = value; }
        public bool Expanded { get => expanded; set { if (expanded == value) return; if (value) Expand(); else Collapse(); } }
        public bool Visible { get; set; } = true;
        public bool Selectable { get; set; } = true;
        public bool Editable { get; set; } = true;
        public bool DragDropEnabled { get; set; } = true;
        public bool IsSelected => TreeControl?.SelectedNodes.Contains(this) ?? false;
        public bool HasChildNodes => Nodes.Count > 0;
        public eNodeExpandVisibility ExpandVisibility { get; set; }
        public ElementStyle Style { get; set; }
        public ElementStyle StyleSelected { get; set; }
        public Image Image { get => Cells[0].Images.Image; set => Cells[0].Images.Image = value; }
        public int ImageIndex { get; set; } = -1;
        public int Level => Parent == null ? 0 : Parent.Level + 1;
        public int Index => (Parent?.Nodes ?? Owner?.Nodes)?.IndexOf(this) ?? -1;
        public string FullPath => Parent == null ? Text : Parent.FullPath + (TreeControl?.PathSeparator ?? "\\") + Text;
        public Node NextNode { get { var l = Parent?.Nodes ?? Owner?.Nodes; int i = Index; return l != null && i >= 0 && i + 1 < l.Count ? l[i + 1] : null; } }
        public Node PrevNode { get { var l = Parent?.Nodes ?? Owner?.Nodes; int i = Index; return l != null && i > 0 ? l[i - 1] : null; } }
        public Node FirstNode => Nodes.FirstOrDefault();
        public Node LastNode => Nodes.LastOrDefault();
        public Rectangle Bounds { get; internal set; }
        public void Expand() { var t = TreeControl; var e = new AdvTreeNodeCancelEventArgs(eTreeAction.Expand, this); t?.OnBeforeExpand(e); if (e.Cancel) return; expanded = true; t?.OnAfterExpand(new AdvTreeNodeEventArgs(eTreeAction.Expand, this)); t?.Invalidate(); }
        public void Collapse() { var t = TreeControl; var e = new AdvTreeNodeCancelEventArgs(eTreeAction.Collapse, this); t?.OnBeforeCollapse(e); if (e.Cancel) return; expanded = false; t?.OnAfterCollapse(new AdvTreeNodeEventArgs(eTreeAction.Collapse, this)); t?.Invalidate(); }
        public void Toggle() { if (expanded) Collapse(); else Expand(); }
        public void ExpandAll() { Expand(); foreach (var n in Nodes) n.ExpandAll(); }
        public void CollapseAll() { foreach (var n in Nodes) n.CollapseAll(); Collapse(); }
        public void EnsureVisible() { for (var p = Parent; p != null; p = p.Parent) p.Expanded = true; }
        public void EnsureVisible(eEnsureVisibleOption option) => EnsureVisible();
        public void Remove() { (Parent?.Nodes ?? Owner?.Nodes)?.Remove(this); }
        public void SetChecked(bool value, eTreeAction action) => Checked = value;
        public Node Copy() { var n = new Node(Text) { Tag = Tag, Name = Name }; foreach (var c in Nodes) n.Nodes.Add(c.Copy()); return n; }
        public override string ToString() => Text;
    }
    public enum eNodeExpandVisibility { Auto, Visible, Hidden }
    public enum eTreeAction { Code, Mouse, Keyboard, Expand, Collapse }

    public partial class NodeCollection
    {
        readonly Node owner; readonly AdvTree tree;
        public NodeCollection() { }
        public NodeCollection(Node owner) { this.owner = owner; }
        public NodeCollection(AdvTree tree) { this.tree = tree; }
        public Node this[int index] { get => (Node)List[index]; set => List[index] = value; }
        public Node this[string name] => this.FirstOrDefault(n => n.Name == name);
        public int Add(Node node) => List.Add(node);
        public void AddRange(Node[] nodes) { foreach (var n in nodes) Add(n); }
        public void Insert(int index, Node node) => List.Insert(index, node);
        public void Remove(Node node) { if (List.Contains(node)) List.Remove(node); }
        public bool Contains(Node node) => List.Contains(node);
        public int IndexOf(Node node) => List.IndexOf(node);
        public Node[] ToArray() => InnerList.Cast<Node>().ToArray();
        public Node Find(string name, bool searchAllChildren) { foreach (Node n in InnerList) { if (n.Name == name) return n; if (searchAllChildren) { var f = n.Nodes.Find(name, true); if (f != null) return f; } } return null; }
        public bool ContainsKey(string name) => this[name] != null;
        public void Sort() { var l = ToArray().OrderBy(n => n.Text, StringComparer.CurrentCulture).ToList(); InnerList.Clear(); foreach (var n in l) InnerList.Add(n); Tree?.Invalidate(); }
        public new IEnumerator<Node> GetEnumerator() => InnerList.Cast<Node>().ToList().GetEnumerator();
        IEnumerator<Node> IEnumerable<Node>.GetEnumerator() => GetEnumerator();
        protected override void OnInsertComplete(int index, object value) { var item = (Node)value; if (tree == null) item.Parent = owner; else item.Owner = tree; Tree?.Invalidate(); }
        protected override void OnRemoveComplete(int index, object value) { ((Node)value).Parent = null; Tree?.Invalidate(); }
        protected override void OnClearComplete() => Tree?.Invalidate();
        AdvTree Tree => tree ?? owner?.TreeControl;
    }

    public partial class Cell
    {
        public Cell() { }
        public Cell(string text) { Text = text; }
        public Cell(string text, ElementStyle style) { Text = text; StyleNormal = style; }
        public Cell(Node parent) { Parent = parent; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public string Name { get; set; }
        public bool Checked { get; set; }
        public bool CheckBoxVisible { get; set; }
        public bool Editable { get; set; } = true;
        public bool Selectable { get; set; } = true;
        public ElementStyle StyleNormal { get; set; }
        public ElementStyle StyleSelected { get; set; }
        public ElementStyle StyleMouseOver { get; set; }
        public CellImages Images { get; } = new CellImages();
        public Node Parent { get; internal set; }
        public void SetChecked(bool value, eTreeAction action) => Checked = value;
        public override string ToString() => Text;
    }
    public class CellImages { public Image Image { get; set; } public int ImageIndex { get; set; } = -1; public Image ImageExpanded { get; set; } }

    public partial class CellCollection
    {
        readonly Node owner;
        public CellCollection() { }
        public CellCollection(Node owner) { this.owner = owner; }
        public void AddRange(Cell[] cells) { foreach (var c in cells) Add(c); }
        public new int Add(Cell cell) { base.Add(cell); return Count - 1; }
        protected override void InsertItem(int index, Cell item) { item.Parent = owner; base.InsertItem(index, item); owner?.TreeControl?.Invalidate(); }
    }

    public partial class ColumnHeader
    {
        public ColumnHeader() { }
        public ColumnHeader(string text) { Text = text; }
        public string Text { get; set; }
        public string Name { get; set; }
        public ColumnWidth Width { get; } = new ColumnWidth();
        public int MinimumWidth { get; set; }
        public int MaxInputLength { get; set; }
        public bool Editable { get; set; } = true;
        public bool StretchToFill { get; set; }
        public bool SortingEnabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public int DisplayIndex { get; set; } = -1;
        public string DataFieldName { get; set; }
        public string ColumnName { get; set; }
        public ElementStyle StyleNormal { get; set; }
        public eSortDirection SortDirection { get; set; }
        public object Tag { get; set; }
        public void Sort() { }
        public void Sort(bool reverse) { }
    }
    public partial class ColumnWidth
    {
        public int Absolute { get; set; } = 100;
        public int Relative { get; set; }
        public bool AutoSize { get; set; }
        public bool AutoSizeMinHeader { get; set; }
    }
    public partial class ColumnHeaderCollection
    {
        public ColumnHeader this[string name] => this.FirstOrDefault(c => c.Name == name);
        public void AddRange(ColumnHeader[] columns) { foreach (var c in columns) Add(c); }
        public new int Add(ColumnHeader column) { base.Add(column); return Count - 1; }
    }
    public partial class NodeConnector
    {
        public NodeConnector() { }
        public NodeConnector(int lineWidth, eNodeConnectorType type) { LineWidth = lineWidth; ConnectorType = type; }
        public Color LineColor { get; set; }
        public int LineWidth { get; set; } = 1;
        public eNodeConnectorType ConnectorType { get; set; }
        public System.Drawing.Drawing2D.DashStyle DashStyle { get; set; }
    }
    public enum eNodeConnectorType { Line, Curve }
    public partial class ElementStyleCollection
    {
        public ElementStyle this[string name] => this.FirstOrDefault(s => s.Name == name);
        public void AddRange(ElementStyle[] styles) { foreach (var s in styles) Add(s); }
    }

    public partial class AdvTree
    {
        Node selected;
        public AdvTree() { Nodes = new NodeCollection(this); DoubleBuffered = true; BackColor = SystemColors.Window; }
        public NodeCollection Nodes { get; }
        public ColumnHeaderCollection Columns { get; } = new ColumnHeaderCollection();
        public NodeCollection SelectedNodes { get; } = new NodeCollection();
        public ElementStyleCollection Styles { get; } = new ElementStyleCollection();
        public ElementStyle NodeStyle { get; set; }
        public ElementStyle NodeStyleSelected { get; set; }
        public ElementStyle CellStyleSelected { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public NodeConnector NodesConnector { get; set; }
        public NodeConnector RootConnector { get; set; }
        public bool MultiSelect { get; set; }
        public eMultiSelectRule MultiSelectRule { get; set; }
        public string PathSeparator { get; set; } = "\\";
        public eSelectionStyle SelectionBoxStyle { get; set; }
        public ImageList ImageList { get; set; }
        public string LicenseKey { get; set; }
        public bool ColumnsVisible { get; set; } = true;
        public eExpandButtonType ExpandButtonType { get; set; }
        public bool DragDropEnabled { get; set; }
        public bool CellEdit { get; set; }
        public bool HideSelection { get; set; }
        public bool HotTracking { get; set; }
        public bool GridRowLines { get; set; }
        public bool GridColumnLines { get; set; }
        public bool SelectionPerCell { get; set; }
        public bool SelectionFocusAware { get; set; }
        public bool SelectionBox { get; set; }
        public int Indent { get; set; } = 16;
        public Node SelectedNode
        {
            get => selected;
            set
            {
                if (selected == value) return;
                var e = new AdvTreeNodeCancelEventArgs(eTreeAction.Code, value); BeforeNodeSelect?.Invoke(this, e); if (e.Cancel) return;
                selected = value; SelectedNodes.Clear(); if (value != null) SelectedNodes.Add(value);
                AfterNodeSelect?.Invoke(this, new AdvTreeNodeEventArgs(eTreeAction.Code, value)); SelectionChanged?.Invoke(this, EventArgs.Empty); Invalidate();
            }
        }
        public int SelectedIndex { get => Visible().IndexOf(selected); set { var l = Visible(); SelectedNode = value >= 0 && value < l.Count ? l[value] : null; } }
        public event AdvTreeNodeCancelEventHandler BeforeExpand, BeforeCollapse, BeforeNodeSelect, BeforeCheck;
        public event AdvTreeNodeEventHandler AfterExpand, AfterCollapse, AfterNodeSelect;
        public event AdvTreeCellEventHandler AfterCheck;
        public event TreeNodeMouseEventHandler NodeClick, NodeDoubleClick, NodeMouseDown, NodeMouseUp;
        public event EventHandler SelectionChanged;
        internal void OnBeforeExpand(AdvTreeNodeCancelEventArgs e) => BeforeExpand?.Invoke(this, e);
        internal void OnAfterExpand(AdvTreeNodeEventArgs e) => AfterExpand?.Invoke(this, e);
        internal void OnBeforeCollapse(AdvTreeNodeCancelEventArgs e) => BeforeCollapse?.Invoke(this, e);
        internal void OnAfterCollapse(AdvTreeNodeEventArgs e) => AfterCollapse?.Invoke(this, e);
        public void BeginUpdate() => SuspendLayout();
        public void EndUpdate() { ResumeLayout(); Invalidate(); }
        public void EndUpdate(bool refresh) => EndUpdate();
        public void ExpandAll() { foreach (var n in Nodes) n.ExpandAll(); }
        public void CollapseAll() { foreach (var n in Nodes) n.CollapseAll(); }
        public Node FindNodeByText(string text) => All(Nodes).FirstOrDefault(n => n.Text == text);
        public Node FindNodeByName(string name) => All(Nodes).FirstOrDefault(n => n.Name == name);
        public Node FindNodeByDataKey(object key) => All(Nodes).FirstOrDefault(n => Equals(n.DataKey, key));
        public Node GetNodeAt(int x, int y) => GetNodeAt(new Point(x, y));
        public Node GetNodeAt(Point p) { int i = (p.Y - HeaderHeight) / RowHeight; var l = Visible(); return i >= 0 && i < l.Count ? l[i] : null; }
        static IEnumerable<Node> All(IEnumerable<Node> nodes) { foreach (var n in nodes) { yield return n; foreach (var c in All(n.Nodes)) yield return c; } }
        List<Node> Visible() { var l = new List<Node>(); void Walk(IEnumerable<Node> ns) { foreach (var n in ns) { if (!n.Visible) continue; l.Add(n); if (n.Expanded) Walk(n.Nodes); } } Walk(Nodes); return l; }
        int RowHeight => Font.Height + 4;
        int HeaderHeight => ColumnsVisible && Columns.Count > 0 ? RowHeight : 0;
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e); Focus();
            var n = GetNodeAt(e.Location); if (n == null) return;
            int indent = n.Level * Indent;
            if (n.HasChildNodes && e.X >= indent && e.X < indent + Indent) { n.Toggle(); return; }
            if (n.CheckBoxVisible && e.X >= indent + Indent && e.X < indent + Indent + 14) { n.Checked = !n.Checked; AfterCheck?.Invoke(this, new AdvTreeCellEventArgs(eTreeAction.Mouse, n.Cells[0])); return; }
            if (MultiSelect && (ModifierKeys & Keys.Control) != 0) { if (SelectedNodes.Contains(n)) SelectedNodes.Remove(n); else SelectedNodes.Add(n); SelectionChanged?.Invoke(this, EventArgs.Empty); Invalidate(); }
            else SelectedNode = n;
            var a = new TreeNodeMouseEventArgs(n, e.Button, e.Clicks, e.X, e.Y); NodeMouseDown?.Invoke(this, a); NodeClick?.Invoke(this, a);
        }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); var n = GetNodeAt(e.Location); if (n != null) NodeDoubleClick?.Invoke(this, new TreeNodeMouseEventArgs(n, e.Button, 2, e.X, e.Y)); }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics; int y = 0, rh = RowHeight;
            var cols = Columns.Where(c => c.Visible).ToList();
            if (HeaderHeight > 0) { int x = 0; foreach (var c in cols) { var r = new Rectangle(x, 0, c.Width.Absolute, rh); g.FillRectangle(SystemBrushes.Control, r); TextRenderer.DrawText(g, c.Text, Font, r, SystemColors.ControlText, TextFormatFlags.VerticalCenter); x += c.Width.Absolute; } y = rh; }
            foreach (var n in Visible())
            {
                int indent = n.Level * Indent; bool sel = SelectedNodes.Contains(n);
                n.Bounds = new Rectangle(indent, y, Width - indent, rh);
                if (sel) g.FillRectangle(SystemBrushes.Highlight, 0, y, Width, rh);
                var tc = sel ? SystemColors.HighlightText : ForeColor;
                if (n.HasChildNodes) TextRenderer.DrawText(g, n.Expanded ? "-" : "+", Font, new Point(indent + 2, y + 2), tc);
                int x = indent + Indent;
                if (n.CheckBoxVisible) { ControlPaint.DrawCheckBox(g, x, y + 2, 12, 12, n.Checked ? ButtonState.Checked : ButtonState.Normal); x += 14; }
                if (cols.Count == 0) TextRenderer.DrawText(g, n.Text, Font, new Point(x, y + 2), tc);
                else { int cx = 0; for (int i = 0; i < cols.Count && i < n.Cells.Count; i++) { int w = cols[i].Width.Absolute; TextRenderer.DrawText(g, n.Cells[i].Text, Font, new Rectangle(i == 0 ? x : cx, y, i == 0 ? w - x : w, rh), tc, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis); cx += w; } }
                y += rh; if (y > Height) break;
            }
        }
    }

    public partial class AdvTreeNodeEventArgs
    {
        public AdvTreeNodeEventArgs() { }
        public AdvTreeNodeEventArgs(eTreeAction action, Node node) { Action = action; Node = node; }
        public Node Node { get; set; }
        public eTreeAction Action { get; set; }
    }
    public partial class AdvTreeNodeCancelEventArgs
    {
        public AdvTreeNodeCancelEventArgs() { }
        public AdvTreeNodeCancelEventArgs(eTreeAction action, Node node) : base(action, node) { }
        public bool Cancel { get; set; }
    }
    public class AdvTreeCellEventArgs : EventArgs { public AdvTreeCellEventArgs(eTreeAction action, Cell cell) { Action = action; Cell = cell; } public Cell Cell { get; } public eTreeAction Action { get; } }
    public delegate void AdvTreeCellEventHandler(object sender, AdvTreeCellEventArgs e);
    public partial class TreeNodeMouseEventArgs
    {
        public TreeNodeMouseEventArgs(Node node, MouseButtons button, int clicks, int x, int y) { Node = node; Button = button; Clicks = clicks; X = x; Y = y; }
        public Node Node { get; }
        public MouseButtons Button { get; }
        public int Clicks { get; }
        public int X { get; }
        public int Y { get; }
        public Point Location => new Point(X, Y);
    }
}
