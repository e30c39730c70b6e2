// Stand-in for the Nevron UI kit (Nevron.UI, Nevron.UI.WinForm, Nevron.UI.WinForm.Controls): each
// control derives from the nearest Windows Forms control and holds its items and settings.
using Nevron;
using Nevron.GraphicsCore;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.Chart.Windows;
using Nevron.Dom;
using Nevron.UI;
using Nevron.UI.WinForm;
using Nevron.UI.WinForm.Controls;
using Nevron.Presentation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace Nevron.UI
{
    public class NDisposableObject : IDisposable
    {
        public void Dispose() { }
    }
    public class NUIElement : NDisposableObject
    {
    }
    public class NThemableElement : NUIElement
    {
    }
    public class NLabelElement : NThemableElement
    {
        public string Text { get; set; }
        public Image Image { get; set; }
        public NUIElementStyle Style { get; set; } = new NUIElementStyle();
    }
    public class NUIElementStyle
    {
        public System.Drawing.Text.TextRenderingHint TextRenderingHint { get; set; }
    }
    public class NImageAndTextItem : NLabelElement
    {
    }
    public class NPushButtonElement : NImageAndTextItem
    {
        public int Id { get; set; }
        public ContentAlignment ImageAlign { get; set; }
        public ContentAlignment TextAlign { get; set; }
    }
    public class NPadding
    {
    }
    public class NThemeStyle
    {
    }
    public class NThemeFontInfo
    {
    }
    public class NBitField<T>
    {
    }
    public class NUIManager
    {
    }
    public enum BorderStyle3D { None, Flat, Raised, Sunken, Etched, Bump }
    public enum BlendStyle { Solid, Gradient, Glass }
    public enum PopupSizeStyle { None, Width, Height, All, Both }
    public enum TextRenderMode { Default, GDI, GDIPlus }
}

namespace Nevron.UI.WinForm
{
    public class NControl : Control
    {
    }
}

namespace Nevron.UI.WinForm.Controls
{
    public class NLightUIObject
    {
    }
    public class NLightUIItem : NLightUIObject
    {
        public string Text { get; set; }
    }
    public class NLightUIItemCollection : List<NLightUIItem>
    {
    }
    public class NLightUIItemNotifyData
    {
        public object Sender { get; set; }
        public object Data { get; set; }
        public int NotifyCode { get; set; }
        public bool Cancel { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void NLightUIItemNotifyEventHandler(object sender, NLightUIItemNotifyData data);
    public class NCollectionBase : CollectionBase
    {
    }
    public class NRendererProviderControl : NControl
    {
    }
    public class NUIPanel : Panel
    {
    }
    public class NButton : Button
    {
    }
    public class NLineControl : Control
    {
    }
    public class NNumericUpDown : NumericUpDown
    {
    }
    public class NSplitter : Splitter
    {
    }
    public class NTabControl : TabControl
    {
    }
    public class NTabPage : TabPage
    {
    }
    public class NProgressBase : ProgressBar
    {
    }
    public class NProgressBar : NProgressBase
    {
    }
    public class NProgressBarProperties
    {
    }
    public class NRichTextLabel : Label
    {
    }
    public class NRangeSlider : Control
    {
        private NRange1DD range = new NRange1DD(0, 100);
        public double Minimum { get; set; }
        public double Maximum { get; set; } = 100;
        public double SmallChange { get; set; } = 1;
        public double LargeChange { get; set; } = 10;
        public double Value { get; set; }
        public double Begin => Range.Begin;
        public double End => Range.End;
        public NRange1DD Range
        {
            get => range;
            set { range = value; RangeChanged?.Invoke(this, new RangeSliderEventArgs(this)); }
        }
        public NPalette Palette { get; set; } = new NPalette();
        public PaletteInheritance PaletteInheritance { get; set; }
        public event RangeSliderEventHandler RangeChanged;
        public event RangeSliderEventHandler ValueChanged;
        public event RangeSliderEventHandler RangeSliderEvent;
    }
    public class NHRangeSlider : NRangeSlider
    {
    }
    public class RangeSliderEventArgs : EventArgs
    {
        public RangeSliderEventArgs(NRangeSlider rangeSlider) { RangeSlider = rangeSlider; }
        public NRangeSlider RangeSlider { get; }
    }
    public delegate void RangeSliderEventHandler(object sender, RangeSliderEventArgs e);
    public class NTreeNode : TreeNode
    {
        public NTreeNode() { }
        public NTreeNode(string text) : base(text) { }
        public bool Selected { get; set; }
        public new NTreeNodeCollection Nodes => new NTreeNodeCollection(base.Nodes);
    }
    public class NTreeNodeCollection : IEnumerable<NTreeNode>
    {
        private readonly TreeNodeCollection nodes;
        public NTreeNodeCollection(TreeNodeCollection nodes) { this.nodes = nodes; }
        public int Count => nodes.Count;
        public NTreeNode this[int index] => (NTreeNode)nodes[index];
        public void Add(NTreeNode node) { nodes.Add(node); }
        public void Insert(int index, NTreeNode node) { nodes.Insert(index, node); }
        public void Remove(NTreeNode node) { nodes.Remove(node); }
        public bool Contains(NTreeNode node) => nodes.Contains(node);
        public int IndexOf(NTreeNode node) => nodes.IndexOf(node);
        public void Clear() { nodes.Clear(); }
        public IEnumerator<NTreeNode> GetEnumerator() => nodes.OfType<NTreeNode>().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
    public class NTreeView : TreeView
    {
        public new NTreeNodeCollection Nodes => new NTreeNodeCollection(base.Nodes);
        public NTreeNode[] SelectedNodes => SelectedNode is NTreeNode node ? new[] { node } : new NTreeNode[0];
        public NPalette Palette { get; set; } = new NPalette();
        public PaletteInheritance PaletteInheritance { get; set; }
        public ItemDragDropMode DragDropMode { get; set; }
        public void Suspend() { BeginUpdate(); }
        public void Resume(bool refresh) { EndUpdate(); }
    }
    public class NTreeViewEx : NTreeView
    {
    }
    public class NTreeList : Control
    {
        public NTreeListColumnCollection Columns { get; } = new NTreeListColumnCollection();
        public bool ShowFixedColumnLine { get; set; }
        public bool ShowRowHeader { get; set; }
        public event NLightUIItemNotifyEventHandler ItemNotify;
    }
    public class NTreeListColumn
    {
        public string Name { get; set; }
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public bool Editable { get; set; }
        public NTreeListHeaderItem Header { get; } = new NTreeListHeaderItem();
    }
    public class NTreeListColumnCollection : NCollectionBase
    {
    }
    public class NTreeListHeaderItem
    {
        public string Text { get; set; }
        public string Description { get; set; }
        public TreeListHeaderSizeMode SizeMode { get; set; }
    }
    public class NTreeListNode
    {
        public string Text { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
        public bool Visible { get; set; } = true;
        public bool Expanded { get; private set; }
        public ItemCheckState CheckState { get; set; }
        public ItemCheckStyle CheckStyle { get; set; }
        public List<NTreeListNode> Nodes { get; } = new List<NTreeListNode>();
        public NTreeListNodeSubItemCollection SubItems { get; } = new NTreeListNodeSubItemCollection();
        public void Expand() { Expanded = true; }
    }
    public class NTreeListNodeSubItem
    {
        public NTreeListColumn Column { get; set; }
    }
    public class NTreeListNodeStringSubItem : NTreeListNodeSubItem
    {
        public string Text { get; set; }
    }
    public class NTreeListNodeImageSubItem : NTreeListNodeSubItem
    {
        public Image Image { get; set; }
    }
    public class NTreeListNodeSubItemCollection : List<NTreeListNodeSubItem>
    {
    }
    public class NCommand
    {
        public NCommandProperties Properties { get; } = new NCommandProperties();
    }
    public class NCommandProperties
    {
        public string Text { get; set; }
        public ShowArrowStyle ShowArrowStyle { get; set; }
    }
    public class NComboBoxCommand : NCommand
    {
        public NListBoxProperties ListProperties { get; } = new NListBoxProperties();
        public int PreferredWidth { get; set; }
        public string ControlText { get; set; }
    }
    public class NControlHostCommand : NCommand
    {
    }
    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(NCommand command) { Command = command; }
        public NCommand Command { get; }
    }
    public class NCalculator : Control
    {
    }
    public class NCalculatorDropDown : Control
    {
    }
    public class NListBoxProperties
    {
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string DisplayMember { get; set; }
    }
    public class NPopup : Form
    {
    }
    public class NPopupCombo : ComboBox
    {
    }
    public class NPopupDropDownControl : NPopup
    {
    }
    public class NItemsControl : Control
    {
        public void Suspend() { SuspendLayout(); }
        public void Resume(bool refresh) { ResumeLayout(refresh); }
    }
    public class NDecorator
    {
    }
    public class NShadowDecorator : NDecorator
    {
    }
    public class NStrokeInfo
    {
        public int PenWidth { get; set; }
    }
    public class NFillInfo
    {
    }
    public class NRenderInfo
    {
    }
    public class NControlBorder
    {
    }
    public class NShadowInfo
    {
    }
    public class NPalette
    {
        public BlendStyle BlendStyle { get; set; }
        public Color CheckedDark { get; set; }
        public Color CheckedLight { get; set; }
        public Color Control { get; set; }
        public ColorScheme Scheme { get; set; }
        public Color ControlLight { get; set; }
        public Color ControlDark { get; set; }
        public Color ControlText { get; set; }
        public Color ControlBorder { get; set; }
        public Color Highlight { get; set; }
        public Color HighlightLight { get; set; }
        public Color HighlightDark { get; set; }
        public Color HighlightText { get; set; }
        public Color PressedDark { get; set; }
        public Color PressedLight { get; set; }
        public Color SelectedBorder { get; set; }
        public Color Window { get; set; }
    }
    public class NPaletteUIElementHost
    {
    }
    public class NTaskDialog
    {
        public string Caption { get; set; }
        public NLabelElement Content { get; } = new NLabelElement();
        public NPushButtonElement[] LargeUserButtons { get; set; }
        public TaskDialogButtons CommonButtons { get; set; }
        public TaskDialogButtons PredefinedButtons { get; set; }
        public int DefaultButtonId { get; set; }
        public int Show(IWin32Window owner) => DefaultButtonId;
    }
    public class NColorDialog : Form
    {
        public Color Color { get; set; }
        public void ApplyPalette(NPalette palette) { }
    }
    public class NComboBox : ComboBox
    {
        public NPalette Palette { get; set; } = new NPalette();
        public PaletteInheritance PaletteInheritance { get; set; }
    }
    public class NContextMenu : ContextMenuStrip
    {
    }
    public class NDataGridView : DataGridView
    {
    }
    public enum TaskDialogButtons { None, OK, Yes, No, Cancel, Retry, Close }
    public enum ShowArrowStyle { None, Always, Auto }
    public enum MouseState { Normal, Hover, Pressed, Hot }
    public enum ColorScheme { Custom, Office2007Blue, Office2007Black, Office2007Aqua, Office2007Silver, Standard }
    public enum FillStyle { Solid, Gradient, Glass, Image }
    public enum ItemDragDropMode { None, Move, Copy, Reorder }
    public enum PaletteInheritance { None, Parent, All }
    public enum TabFitMode { None, Fill, Shrink }
    public enum TreeViewAdornerVisibility { None, Always, Hover }
    public enum TreeListHeaderSizeMode { Fixed, Auto, Fill }
    public enum ItemCheckState { Unchecked, Checked, Indeterminate }
    public enum ItemCheckStyle { None, CheckBox, RadioButton }
}
