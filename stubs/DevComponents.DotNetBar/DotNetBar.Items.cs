// Stands in for DevComponents DotNetBar items: ButtonItem, LabelItem, ItemContainer, ... hold their state,
// raise their events, and are shown by their container control (ItemPresenter builds WinForms controls for them:
// a button or menu entry shows the item's Text, or its Name where the Text is empty, a display choice of this
// stand-in, not text in place of hidden text). A RibbonControl (docked at its form's top unless set otherwise)
// shows the application button and its tabs as a strip of buttons over the selected tab's panel, whose bars show
// their items as buttons; a button with sub-items opens them as a drop-down menu.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public partial class SubItemsCollection
    {
        public SubItemsCollection() { }
        public SubItemsCollection(BaseItem owner) { Owner = owner; }
        public BaseItem Owner { get; }
        public Control OwnerControl { get; set; }
        public BaseItem this[int index] { get => (BaseItem)List[index]; set => List[index] = value; }
        public BaseItem this[string name] => this.FirstOrDefault(i => i.Name == name);
        public int Add(BaseItem item) => List.Add(item);
        public void Add(BaseItem item, int index) => Insert(index, item);
        public void AddRange(BaseItem[] items) { foreach (var i in items) Add(i); }
        public void AddRange(SubItemsCollection items) { foreach (var i in items.ToArray()) Add(i); }
        public void Insert(int index, BaseItem item) => List.Insert(index, item);
        public void Insert(int index, BaseItem item, bool temp) => Insert(index, item);
        public void Remove(BaseItem item) { if (List.Contains(item)) List.Remove(item); }
        public void Remove(string name) { var i = this[name]; if (i != null) Remove(i); }
        public void RemoveRange(BaseItem[] items) { foreach (var i in items) Remove(i); }
        public bool Contains(BaseItem item) => List.Contains(item);
        public bool Contains(string name) => this[name] != null;
        public int IndexOf(BaseItem item) => List.IndexOf(item);
        public int IndexOf(string name) => IndexOf(this[name]);
        public BaseItem[] ToArray() => InnerList.Cast<BaseItem>().ToArray();
        public void CopyTo(BaseItem[] array, int index) => InnerList.CopyTo(array, index);
        public new IEnumerator<BaseItem> GetEnumerator() => InnerList.Cast<BaseItem>().ToList().GetEnumerator();
        IEnumerator<BaseItem> IEnumerable<BaseItem>.GetEnumerator() => GetEnumerator();
        protected override void OnInsertComplete(int index, object value) { var item = (BaseItem)value; item.Parent = Owner; if (OwnerControl != null) item.HostControl = OwnerControl; Changed(); }
        protected override void OnRemoveComplete(int index, object value) { ((BaseItem)value).Parent = null; Changed(); }
        protected override void OnClear() { foreach (BaseItem i in InnerList) i.Parent = null; }
        protected override void OnClearComplete() => Changed();
        protected override void OnSetComplete(int index, object oldValue, object newValue) { ((BaseItem)newValue).Parent = Owner; Changed(); }
        void Changed() { if (OwnerControl != null) ItemPresenter.Refresh(OwnerControl); else Owner?.Refresh(); }
    }

    public partial class BaseItem
    {
        string text; bool visible = true, enabled = true, isChecked;
        public BaseItem() { SubItems = new SubItemsCollection(this); }
        public BaseItem(string name) : this() { Name = name; }
        public BaseItem(string name, string text) : this(name) { Text = text; }
        // any item stretches (033's ribbon sets it through a BaseItem wrapper, RibbonChart.Designer.cs)
        public bool Stretch { get; set; }
        public SubItemsCollection SubItems { get; }
        public bool SuspendLayout { get; set; }
        public BaseItem Parent { get; set; }
        internal Control HostControl { get; set; }
        public Control ContainerControl { get { for (var i = this; i != null; i = i.Parent) if (i.HostControl != null) return i.HostControl; return null; } }
        public string Name { get; set; }
        public virtual string Text { get => text; set { text = value; TextChanged?.Invoke(this, EventArgs.Empty); Refresh(); } }
        public bool Visible { get => visible; set { visible = value; VisibleChanged?.Invoke(this, EventArgs.Empty); Refresh(); } }
        public bool Enabled { get => enabled; set { enabled = value; EnabledChanged?.Invoke(this, EventArgs.Empty); Refresh(); } }
        public bool Checked { get => isChecked; set { if (isChecked == value) return; isChecked = value; OnCheckedChanged(); Refresh(); } }
        protected virtual void OnCheckedChanged() => CheckedChanged?.Invoke(this, EventArgs.Empty);
        public object Tag { get; set; }
        public string Tooltip { get; set; }
        public string Category { get; set; }
        public string Description { get; set; }
        public bool BeginGroup { get; set; }
        public bool GlobalItem { get; set; }
        public bool CanCustomize { get; set; }
        public bool AutoCheckOnClick { get; set; }
        public bool AutoCollapseOnClick { get; set; }
        public bool AutoExpandOnClick { get; set; }
        public bool ShowSubItems { get; set; } = true;
        public bool Expanded { get; set; }
        public bool IsDisposed { get; private set; }
        public bool RecentlyUsed { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }
        public eItemAlignment ItemAlignment { get; set; }
        public int SubItemsExpandWidth { get; set; }
        public Image Image { get; set; }
        public Image ImageSmall { get; set; }
        public Image HoverImage { get; set; }
        public Icon Icon { get; set; }
        public int ImageIndex { get; set; } = -1;
        public eImagePosition ImagePosition { get; set; }
        public int ImagePaddingHorizontal { get; set; }
        public int ImagePaddingVertical { get; set; }
        public eButtonStyle ButtonStyle { get; set; }
        public eHotTrackingStyle HotTrackingStyle { get; set; }
        public eButtonColor ColorTable { get; set; }
        public Color SymbolColor { get; set; }
        public float SymbolSize { get; set; }
        public string Symbol { get; set; }
        public object CommandParameter { get; set; }
        public Size FixedSize { get; set; }
        public Size ImageFixedSize { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public eShortcut Shortcut { get; set; }
        public ShortcutsCollection Shortcuts { get; } = new ShortcutsCollection();
        public event EventHandler Click, CheckedChanged, TextChanged, VisibleChanged, EnabledChanged, ExpandChange, PopupOpen, PopupClose, DoubleClick, GotFocus, LostFocus;
        public event MouseEventHandler MouseDown, MouseUp;
        public event EventHandler MouseEnter, MouseLeave;
        public virtual void RaiseClick() { if (AutoCheckOnClick) Checked = !Checked; Click?.Invoke(this, EventArgs.Empty); }
        public void Refresh() { var c = ContainerControl; if (c != null) ItemPresenter.Refresh(c); }
        public void Invalidate() => Refresh();
        public void RecalcSize() { }
        public void Focus() { }
        public object Invoke(Delegate method) { var c = ContainerControl; return c != null && c.InvokeRequired ? c.Invoke(method) : method.DynamicInvoke(); }
        public void Expand() { Expanded = true; ExpandChange?.Invoke(this, EventArgs.Empty); }
        public void ClosePopup() { Expanded = false; PopupClose?.Invoke(this, EventArgs.Empty); }
        public void Popup(Point p) { Expanded = true; PopupOpen?.Invoke(this, EventArgs.Empty); }
        public void Popup(int x, int y) => Popup(new Point(x, y));
        public virtual BaseItem Copy() => (BaseItem)MemberwiseClone();
        public override string ToString() => Text ?? Name ?? base.ToString();
        protected override void Dispose(bool disposing) { IsDisposed = true; base.Dispose(disposing); }
    }

    public partial class ComboBoxItem
    {
        readonly ComboBox combo = new ComboBox();
        public ComboBoxItem() { combo.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e); }
        public ComboBoxItem(string name) : this() { Name = name; }
        public ComboBoxItem(string name, string text) : this(name) { Text = text; }
        public ComboBox ComboBoxEx => combo;
        public ComboBox.ObjectCollection Items => combo.Items;
        public int SelectedIndex { get => combo.SelectedIndex; set => combo.SelectedIndex = value; }
        public object SelectedItem { get => combo.SelectedItem; set => combo.SelectedItem = value; }
        public override string Text { get => combo.Text; set => combo.Text = value; }
        public ComboBoxStyle DropDownStyle { get => combo.DropDownStyle; set => combo.DropDownStyle = value; }
        public int DropDownHeight { get => combo.DropDownHeight; set => combo.DropDownHeight = value; }
        public int DropDownWidth { get => combo.DropDownWidth; set => combo.DropDownWidth = value; }
        public int ItemHeight { get => combo.ItemHeight; set => combo.ItemHeight = value; }
        public int ComboWidth { get => combo.Width; set => combo.Width = value; }
        public event EventHandler SelectedIndexChanged;
    }

    public partial class TextBoxItem
    {
        public TextBoxItem() { TextBox.TextChanged += (s, e) => InputTextChanged?.Invoke(this, e); TextBox.KeyUp += (s, e) => KeyUp?.Invoke(this, e); TextBox.KeyDown += (s, e) => KeyDown?.Invoke(this, e); }
        public TextBoxItem(string name) : this() { Name = name; }
        public TextBoxItem(string name, string text) : this(name) { Text = text; }
        public TextBox TextBox { get; } = new TextBox();
        public string ControlText { get => TextBox.Text; set => TextBox.Text = value; }
        public int TextBoxWidth { get => TextBox.Width; set => TextBox.Width = value; }
        public string WatermarkText { get; set; }
        public Color WatermarkColor { get; set; }
        public eWatermarkBehavior WatermarkBehavior { get; set; }
        public DevComponents.Editors.InputButtonSettings ButtonCustom { get; } = new DevComponents.Editors.InputButtonSettings();
        public DevComponents.Editors.InputButtonSettings ButtonCustom2 { get; } = new DevComponents.Editors.InputButtonSettings();
        public event EventHandler InputTextChanged;
        public event KeyEventHandler KeyUp, KeyDown;
    }

    public partial class CheckBoxItem
    {
        public CheckBoxItem() { }
        public CheckBoxItem(string name) : this() { Name = name; }
        public CheckBoxItem(string name, string text) : this(name) { Text = text; }
        public eCheckBoxStyle CheckBoxStyle { get; set; }
        public eCheckBoxPosition CheckBoxPosition { get; set; }
        public new event CheckBoxChangeEventHandler CheckedChanged;
        protected override void OnCheckedChanged() => CheckedChanged?.Invoke(this, new CheckBoxChangeEventArgs { NewChecked = Checked });
        public override void RaiseClick() { Checked = CheckBoxStyle == eCheckBoxStyle.RadioButton || !Checked; base.RaiseClick(); }
    }

    public partial class ControlContainerItem
    {
        public ControlContainerItem() { }
        public ControlContainerItem(string name) : this() { Name = name; }
        public ControlContainerItem(string name, string text) : this(name) { Text = text; }
        public Control Control { get; set; }
        public bool AllowItemResize { get; set; }
    }

    public partial class ItemContainer
    {
        public ItemContainer() { }
        public eOrientation LayoutOrientation { get; set; }
        public int ItemSpacing { get; set; }
        public Size MinimumSize { get; set; }
        public bool MultiLine { get; set; }
        public bool SingleHorizontalSpacing { get; set; }
        public eTitlePosition TitlePosition { get; set; }
        public bool TitleVisible { get; set; }
        public string TitleText { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public ElementStyle TitleMouseOverStyle { get; } = new ElementStyle();
        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
        public eVerticalItemsAlignment VerticalItemAlignment { get; set; }
    }

    public partial class ProgressBarItem
    {
        public ProgressBarItem() { }
        public ProgressBarItem(string name) : this() { Name = name; }
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public ElementStyle BackStyle { get; } = new ElementStyle();
        public int Value { get; set; }
        public float ChunkGradientAngle { get; set; }
        public eProgressItemType ProgressType { get; set; }
        public bool TextVisible { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }

    public partial class LabelItem
    {
        public LabelItem() { }
        public LabelItem(string name) : this() { Name = name; }
        public LabelItem(string name, string text) : this(name) { Text = text; }
        public eBorderSide BorderSide { get; set; }
        public eBorderType BorderType { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public Color SingleLineColor { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public StringAlignment TextLineAlignment { get; set; }
    }

    public partial class PopupItem { public ePopupAnimation PopupAnimation { get; set; } = ePopupAnimation.ManagerControlled; }
    public partial class ImageItem { }

    public partial class ButtonItem
    {
        public ButtonItem() { }
        public ButtonItem(string name) : this() { Name = name; }
        public ButtonItem(string name, string text) : this(name) { Text = text; }
        public string OptionGroup { get; set; }
        public bool SplitButton { get; set; }
        public ePopupType PopupType { get; set; }
        public Control PopupControl { get; set; }
    }

    public partial class ApplicationButton
    {
        public ApplicationButton() { }
        public ApplicationButton(string name) : this() { Name = name; }
    }

    public partial class RibbonTabItem
    {
        public RibbonTabItem() { }
        public RibbonPanel Panel { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public override void RaiseClick() { base.RaiseClick(); if (ContainerControl is RibbonControl r) r.SelectedRibbonTabItem = this; }
    }

    public partial class ColorPickerDropDown
    {
        Color selected;
        public ColorPickerDropDown() { }
        public ColorPickerDropDown(string name) : this() { Name = name; }
        public bool DisplayMoreColors { get; set; }
        public bool DisplayThemedColors { get; set; }
        public bool DisplayStandardColors { get; set; }
        public Color SelectedColor { get => selected; set { selected = value; SelectedColorChanged?.Invoke(this, EventArgs.Empty); } }
        public Rectangle SelectedColorImageRectangle { get; set; }
        public event EventHandler SelectedColorChanged;
        public override void RaiseClick() { base.RaiseClick(); using (var d = new ColorDialog { Color = SelectedColor }) if (d.ShowDialog() == DialogResult.OK) SelectedColor = d.Color; }
    }

    public partial class SwitchButtonItem
    {
        bool value;
        public bool Value { get => value; set { if (this.value == value) return; this.value = value; ValueChanged?.Invoke(this, EventArgs.Empty); } }
        public string OnText { get; set; }
        public string OffText { get; set; }
        public event EventHandler ValueChanged;
        public override void RaiseClick() { Value = !Value; base.RaiseClick(); }
    }

    public partial class QatCustomizeItem { }
    public partial class GalleryContainer { }
    public partial class CircularProgressItem
    {
        public bool IsRunning { get; set; }
        public int ProgressValue { get; set; }
    }

    public partial class DockContainerItem
    {
        public DockContainerItem() { }
        public DockContainerItem(string name) : this() { Name = name; }
        public DockContainerItem(string name, string text) : this(name) { Text = text; }
        Control control;
        /// <summary>The panel the item's bar shows while the item is its selected tab.</summary>
        public Control Control { get => control; set { control = value; (ContainerControl as Bar)?.ShowDockItems(); } }
        public eDockContainerClose CanClose { get; set; }
        public Size MinimumSize { get; set; }
        public Size DefaultFloatingSize { get; set; }
        public Bar ParentItemContainer => ContainerControl as Bar;
        /// <summary>A clicked dock tab is selected in its bar.</summary>
        public override void RaiseClick() { if (ContainerControl is Bar bar && bar.Items.Contains(this)) bar.SelectedDockContainerItem = this; base.RaiseClick(); }
    }

    public partial class BarItems
    {
        public BarItems() { }
        public BarItems(Control owner) { OwnerControl = owner; }
        protected override void OnRemoveComplete(int index, object value) { base.OnRemoveComplete(index, value); (OwnerControl as Bar)?.OnItemRemoved(index, value); }
    }

    public enum ePopupType { Menu, ToolBar, Container }
    public enum eRibbonTabColor { Default, Magenta, Orange, Green }
    public enum eHorizontalItemsAlignment { Left, Center, Right }
    public enum eVerticalItemsAlignment { Top, Middle, Bottom }

    /// <summary>Builds plain WinForms controls for the items of a container so they show and take input.</summary>
    public static class ItemPresenter
    {
        public static void Refresh(Control host)
        {
            if (host == null || host.IsDisposed) return;
            if (host is SuperTabControl tabs) { tabs.Sync(); return; }
            var items = (host as IItemHost)?.HostedItems;
            if (items == null) return;
            if (host.InvokeRequired) { host.BeginInvoke((Action)(() => Refresh(host))); return; }
            host.SuspendLayout();
            var panel = host.Controls.OfType<FlowLayoutPanel>().FirstOrDefault(p => p.Name == "__items");
            if (panel == null)
            {
                panel = new FlowLayoutPanel { Name = "__items", Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.Transparent };
                // a ribbon's items are its strip of tab buttons, above the selected tab's panel
                if (host is RibbonControl) { panel.Dock = DockStyle.Top; panel.AutoScroll = false; panel.AutoSize = true; panel.AutoSizeMode = AutoSizeMode.GrowAndShrink; }
                host.Controls.Add(panel); panel.SendToBack();
            }
            foreach (Control c in panel.Controls.Cast<Control>().ToArray()) if (c.Tag is BaseItem) panel.Controls.Remove(c);
            foreach (var item in items) Add(panel, item, host);
            (host as Bar)?.ShowDockItems();
            host.ResumeLayout();
        }

        static void Add(Control panel, BaseItem item, Control host)
        {
            item.HostControl = item.HostControl ?? host;
            if (!item.Visible) return;
            Control c;
            switch (item)
            {
                case ControlContainerItem cc: c = cc.Control; if (c == null) return; break;
                case ItemContainer ic:
                    var fp = new FlowLayoutPanel { AutoSize = true, FlowDirection = ic.LayoutOrientation == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight, Margin = new System.Windows.Forms.Padding(1) };
                    foreach (var s in ic.SubItems) Add(fp, s, host);
                    c = fp; break;
                case LabelItem li: c = new Label { Text = li.Text, AutoSize = true, Padding = new System.Windows.Forms.Padding(2, 5, 2, 2) }; break;
                case ComboBoxItem cb: c = cb.ComboBoxEx; break;
                case TextBoxItem tb: c = tb.TextBox; break;
                case CheckBoxItem ch:
                    var box = new CheckBox { Text = ch.Text, Checked = ch.Checked, AutoSize = true };
                    box.Click += (s, e) => ch.RaiseClick();
                    c = box; break;
                case ProgressBarItem pb: c = new ProgressBar { Minimum = pb.Minimum, Maximum = pb.Maximum, Value = Math.Max(pb.Minimum, Math.Min(pb.Maximum, pb.Value)), Width = pb.Width > 0 ? pb.Width : 100 }; break;
                default:
                    var b = new Button { Text = Caption(item), Image = item.Image, AutoSize = true, MinimumSize = new Size(24, 24), FlatStyle = FlatStyle.Flat, Enabled = item.Enabled, TextImageRelation = TextImageRelation.ImageAboveText };
                    b.FlatAppearance.BorderSize = item.Checked ? 2 : 1;
                    b.Click += (s, e) =>
                    {
                        item.RaiseClick();
                        if (item.SubItems.Count > 0)
                        {
                            var menu = new ContextMenuStrip();
                            foreach (var sub in item.SubItems) AddMenu(menu.Items, sub);
                            menu.Show(b, new Point(0, b.Height));
                        }
                    };
                    c = b; break;
            }
            c.Tag = c.Tag ?? item;
            c.Enabled = item.Enabled;
            panel.Controls.Add(c);
        }

        /// <summary>An item shows its Text, or its Name where the Text is empty (a display choice of this stand-in).</summary>
        static string Caption(BaseItem item) => string.IsNullOrEmpty(item.Text) ? item.Name : item.Text;

        static void AddMenu(ToolStripItemCollection items, BaseItem item)
        {
            if (!item.Visible) return;
            if (item.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
            if (item is ItemContainer) { foreach (var s in item.SubItems) AddMenu(items, s); return; }
            var mi = new ToolStripMenuItem(Caption(item), item.Image) { Checked = item.Checked, Enabled = item.Enabled };
            mi.Click += (s, e) => item.RaiseClick();
            foreach (var s in item.SubItems) AddMenu(mi.DropDownItems, s);
            items.Add(mi);
        }
    }

    /// <summary>A control that shows items.</summary>
    public interface IItemHost { IEnumerable<BaseItem> HostedItems { get; } }
}
