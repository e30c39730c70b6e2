// Stand-in for the Nevron UI kit (Nevron.UI, Nevron.UI.WinForm, Nevron.UI.WinForm.Controls): each
// control derives from the nearest Windows Forms control and holds its items and settings.
using Nevron;
using Nevron.GraphicsCore;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.Chart.View;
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
        public NPadding Padding { get; set; }
    }
    public partial class NThemableElement : NUIElement { }
    public class NLabelElement : NThemableElement
    {
        public string Text { get; set; }
        public Image Image { get; set; }
    }
    public class NUIElementStyle : NThemeStyle
    {
        public System.Drawing.Text.TextRenderingHint TextRenderingHint { get; set; }
    }
    public partial class NImageAndTextItem : NLabelElement
    {
        public bool TreatAsOneEntity { get; set; }
    }
    public class NPushButtonElement : NImageAndTextItem
    {
        public int Id { get; set; }
        public ContentAlignment ImageAlign { get; set; }
        public ContentAlignment TextAlign { get; set; }
    }
    public class NPadding
    {
        public NPadding(int all) : this(all, all, all, all) { }
        public NPadding(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
    }
    public class NThemeStyle
    {
        public NThemeFontInfo FontInfo { get; set; }
        public TextRenderMode TextRenderMode { get; set; }
    }
    public class NThemeFontInfo
    {
        public NThemeFontInfo(string name, float size, FontStyleEx style) { Name = name; Size = size; Style = style; }
        public string Name { get; set; }
        public float Size { get; set; }
        public FontStyleEx Style { get; set; }
    }
    public class NBitField<T> { }
    public class NUIManager
    {
        public static Nevron.UI.WinForm.Controls.NPalette Palette { get; set; } = new Nevron.UI.WinForm.Controls.NPalette();
    }
    public enum BorderStyle3D { None, Flat, Raised, Sunken, Etched, Bump }
    public enum BlendStyle { Solid, Gradient, Glass }
    public enum PopupSizeStyle { None, Width, Height, All, Both }
    public enum TextRenderMode { Default, GDI, GDIPlus }
}

namespace Nevron.UI.WinForm
{
    public partial class NControl : Control
    {
        // Nevron controls take a transparent back colour (033's main window gives its rich text label one)
        public NControl() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
    }
}

namespace Nevron.UI.WinForm.Controls
{
    public class NLightUIObject
    {
        public object Tag { get; set; }
    }
    public class NLightUIItem : NLightUIObject
    {
        public string Text { get; set; }
        public string Name { get; set; }
        public bool Selected { get; set; }
        public bool Visible { get; set; } = true;
    }
    public class NLightUIItemCollection : List<NLightUIItem> { }
    public class NLightUIItemNotifyData
    {
        public object Sender { get; set; }
        public object Data { get; set; }
        public int NotifyCode { get; set; }
        public bool Cancel { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void NLightUIItemNotifyEventHandler(object sender, NLightUIItemNotifyData data);
    public class NCollectionBase : CollectionBase { }
    public class NRendererProviderControl : NControl
    {
        public NPalette Palette { get; set; } = new NPalette();
        public PaletteInheritance PaletteInheritance { get; set; }
    }
    public class NUIPanel : Panel { }
    public class NButton : Button { }
    public class NLineControl : Control { }
    public class NNumericUpDown : NumericUpDown { }
    public class NSplitter : Splitter { }
    public class NTabControl : TabControl
    {
        public TabFitMode TabFitMode { get; set; }
    }
    public class NTabPage : TabPage { }
    public class NProgressBase : ProgressBar
    {
        public NControlBorder Border { get; } = new NControlBorder();
        public NPalette Palette { get; set; } = new NPalette();
        public PaletteInheritance PaletteInheritance { get; set; }
    }
    public class NProgressBar : NProgressBase
    {
        public NProgressBarProperties Properties { get; } = new NProgressBarProperties();
    }
    public class NProgressBarProperties
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Value { get; set; }
        public string Text { get; set; }
        public bool ShowText { get; set; }
    }
    public class NRichTextLabel : NShadowDecorator, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        // an image-and-text item: 033's main window aligns its content (frmMain_.InitializeComponent.cs, MainRibbonForm.g.cs)
        public NImageAndTextItem Item { get; } = new NImageAndTextItem();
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
            set
            {
                bool changed = range == null || value == null || range.Begin != value.Begin || range.End != value.End;
                range = value;
                if (changed) RangeChanged?.Invoke(this, new RangeSliderEventArgs(this));
            }
        }
        public NPalette Palette { get; set; } = new NPalette();
        public PaletteInheritance PaletteInheritance { get; set; }
        public event RangeSliderEventHandler RangeChanged;
        public event RangeSliderEventHandler ValueChanged;
        public event RangeSliderEventHandler RangeSliderEvent;
    }
    public class NHRangeSlider : NRangeSlider { }
    public class RangeSliderEventArgs : EventArgs
    {
        public RangeSliderEventArgs(NRangeSlider rangeSlider) { RangeSlider = rangeSlider; }
        public NRangeSlider RangeSlider { get; }
    }
    public delegate void RangeSliderEventHandler(object sender, RangeSliderEventArgs e);
    public partial class NTreeNode : NLightUIItem
    {
        public NTreeNode() { }
        public NTreeNode(string text) { Text = text; }
        public bool Expanded { get; private set; }
        private NTreeNodeCollection nodes;
        public NTreeNodeCollection Nodes => nodes ??= new NTreeNodeCollection(this);
        public void Expand() { Expanded = true; }
    }
    public partial class NTreeNodeCollection : NCollectionBase, IEnumerable<NTreeNode>
    {
        public NTreeNode this[int index] => (NTreeNode)List[index];
        public int Add(NTreeNode node) => List.Add(node);
        public void AddRange(NTreeNode[] nodes) { foreach (var node in nodes) if (node != null) List.Add(node); }
        public void Insert(int index, NTreeNode node) { List.Insert(index, node); }
        public void Remove(NTreeNode node) { List.Remove(node); }
        public bool Contains(NTreeNode node) => List.Contains(node);
        public int IndexOf(NTreeNode node) => List.IndexOf(node);
        IEnumerator<NTreeNode> IEnumerable<NTreeNode>.GetEnumerator() => InnerList.Cast<NTreeNode>().GetEnumerator();
    }
    public class NTreeView : NItemsControl
    {
        public NTreeNodeCollection Nodes { get; } = new NTreeNodeCollection();
        public NTreeNode[] SelectedNodes => Nodes.Cast<NTreeNode>().Where(n => n.Selected).ToArray();
        public NPalette Palette { get; set; } = new NPalette();
        public PaletteInheritance PaletteInheritance { get; set; }
        public ItemDragDropMode DragDropMode { get; set; }
        public TreeViewAdornerVisibility LineVisibility { get; set; }
        public int BoxLength { get; set; }
        public void ExpandAll() { foreach (NTreeNode node in Nodes) node.Expand(); }
        public void Suspend() { SuspendLayout(); }
        public void Resume(bool refresh) { ResumeLayout(refresh); }
    }
    public partial class NTreeViewEx : NTreeView { }
    public class NTreeList : NTreeViewEx
    {
        public NTreeListColumnCollection Columns { get; } = new NTreeListColumnCollection();
        public bool ShowFixedColumnLine { get; set; }
        public bool ShowRowHeader { get; set; }
        public ImageList ImageList { get; set; }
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
        public NTreeListColumn this[int index] => (NTreeListColumn)List[index];
        public void AddRange(NTreeListColumn[] columns) { foreach (var column in columns) List.Add(column); }
    }
    public class NTreeListHeaderItem : NLightUIItem
    {
        public string Description { get; set; }
        public TreeListHeaderSizeMode SizeMode { get; set; }
    }
    public class NTreeListNode : NTreeNode
    {
        public Image Image { get; set; }
        public ItemCheckState CheckState { get; set; }
        public ItemCheckStyle CheckStyle { get; set; }
        public NTreeListNodeSubItemCollection SubItems { get; } = new NTreeListNodeSubItemCollection();
    }
    public class NTreeListNodeSubItem
    {
        public NTreeListColumn Column { get; set; }
    }
    public class NTreeListNodeStringSubItem : NTreeListNodeSubItem
    {
        public NTreeListNodeStringSubItem(string text) { Text = text; }
        public string Text { get; set; }
    }
    public class NTreeListNodeImageSubItem : NTreeListNodeSubItem
    {
        public Image Image { get; set; }
    }
    public class NTreeListNodeSubItemCollection : NCollectionBase
    {
        public NTreeListNodeSubItem this[int index] => (NTreeListNodeSubItem)List[index];
        public int Add(NTreeListNodeSubItem subItem) => List.Add(subItem);
    }
    public class NCommand
    {
        public NCommandProperties Properties { get; } = new NCommandProperties();
        // the command's check mark (a context menu shows it on the command's item)
        public bool Checked { get; set; }
    }
    public class NCommandProperties
    {
        public string Text { get; set; }
        public ShowArrowStyle ShowArrowStyle { get; set; }
    }
    public class NComboBoxCommand : NControlHostCommand
    {
        public NListBoxProperties ListProperties { get; } = new NListBoxProperties();
    }
    public partial class NControlHostCommand : NCommand { }
    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(NCommand command) { Command = command; }
        public NCommand Command { get; }
    }
    public class NCalculator : Control, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public bool ShowDisplay { get; set; } = true;
    }
    public class NCalculatorDropDown : NPopupCombo
    {
        public NCalculator Calculator { get; } = new NCalculator();
    }
    public class NListBoxProperties
    {
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string DisplayMember { get; set; }
    }
    public partial class NPopup : Form
    {
        public new NPadding Padding { get; set; }
    }
    public class NPopupCombo : NPopupDropDownControl
    {
        // an image-and-text item: 033's main window aligns its content (MainRibbonForm.g.cs)
        public NImageAndTextItem Label { get; } = new NImageAndTextItem();
    }
    public partial class NPopupDropDownControl : NPaletteUIElementHost { }
    public class NItemsControl : Control
    {
        public event NLightUIItemNotifyEventHandler ItemNotify;
        public void Suspend() { SuspendLayout(); }
        public void Resume(bool refresh) { ResumeLayout(refresh); }
    }
    public partial class NDecorator : Nevron.UI.WinForm.NControl { }
    public class NShadowDecorator : NDecorator
    {
        public NShadowInfo ShadowInfo { get; set; } = new NShadowInfo();
    }
    public partial class NStrokeInfo
    {
        public int PenWidth { get; set; }
    }
    public partial class NFillInfo : NRenderInfo { }
    public class NRenderInfo
    {
        public Color Color { get; set; }
        public bool Draw { get; set; }
    }
    public class NControlBorder
    {
        public BorderStyle3D Style { get; set; }
        public Color BaseColor { get; set; }
    }
    public class NShadowInfo : NRenderInfo { }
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
    public partial class NPaletteUIElementHost : Nevron.UI.WinForm.NControl { }
    public class NTaskDialog : NDisposableObject
    {
        public string Caption { get; set; }
        public NLabelElement Content { get; } = new NLabelElement();
        public NPushButtonElement[] LargeUserButtons { get; set; }
        public TaskDialogButtons CommonButtons { get; set; }
        public TaskDialogButtons PredefinedButtons { get; set; }
        public int DefaultButtonId { get; set; }
        public int Show(IWin32Window owner)
        {
            // A plain modal form: the content text and one button per user button (or OK); it returns
            // the id of the button pressed, or DefaultButtonId when the form is closed otherwise.
            int result = DefaultButtonId;
            using (var form = new Form { Text = Caption, Width = 420, Height = 200, StartPosition = FormStartPosition.CenterParent })
            {
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
                foreach (var element in LargeUserButtons ?? new[] { new NPushButtonElement { Id = DefaultButtonId, Text = "OK" } })
                {
                    var button = new Button { Text = element.Text, AutoSize = true };
                    int id = element.Id;
                    button.Click += (s, e) => { result = id; form.Close(); };
                    buttons.Controls.Add(button);
                }
                form.Controls.Add(new Label { Text = Content.Text, Dock = DockStyle.Fill });
                form.Controls.Add(buttons);
                form.ShowDialog(owner);
            }
            return result;
        }
    }
    public class NColorDialog : Form
    {
        public Color Color { get; set; }
        public void ApplyPalette(NPalette palette) { }
        public new DialogResult ShowDialog()
        {
            using (var dialog = new ColorDialog { Color = Color, FullOpen = true })
            {
                var result = dialog.ShowDialog(this.Owner);
                if (result == DialogResult.OK) Color = dialog.Color;
                return result;
            }
        }
    }
    public class NComboBox : ComboBox
    {
        public NPalette Palette { get; set; } = new NPalette();
        public PaletteInheritance PaletteInheritance { get; set; }
    }
    // a context menu of commands: it shows one item per command (text and check mark) and raises CommandClick with the clicked one
    public class NContextMenu : ContextMenuStrip
    {
        public System.Collections.Generic.List<NCommand> Commands { get; } = new System.Collections.Generic.List<NCommand>();
        public event EventHandler<CommandEventArgs> CommandClick;

        protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
        {
            Items.Clear();
            foreach (NCommand command in Commands)
            {
                NCommand clicked = command;
                ToolStripMenuItem item = new ToolStripMenuItem(command.Properties.Text) { Checked = command.Checked };
                item.Click += (sender, args) => CommandClick?.Invoke(this, new CommandEventArgs(clicked));
                Items.Add(item);
            }
            // Windows Forms cancels the opening of an empty menu before this runs; the items are only made here
            e.Cancel = Items.Count == 0;
            base.OnOpening(e);
        }
    }
    public class NDataGridView : DataGridView { }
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
    public enum CommonIndicator { None, Plus, Minus, Check, Arrow, Dot, Custom, Error, Info, Right }
    public enum ItemCheckStyle { None, CheckBox, RadioButton }
}
