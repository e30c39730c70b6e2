// Stands in for DevComponents DotNetBar controls: each derives from the nearest Windows Forms control so it
// shows and takes input; style members hold their values and the themed colours are painted.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// On .NET a container's preferred size covers a child docked to fill it; Mono's Form and Panel leave
    /// docked children out, so forms that size themselves to PreferredSize collapse there.
    /// </summary>
    internal static class DockedPreferredSize
    {
        internal static Size Of(Control c, Size own)
        {
            foreach (Control child in c.Controls)
                if (child.Visible && child.Dock == DockStyle.Fill)
                {
                    Size p = child.PreferredSize + c.Padding.Size + (c.Size - c.ClientSize);
                    own = new Size(Math.Max(own.Width, p.Width), Math.Max(own.Height, p.Height));
                }
            return own;
        }
    }
    public partial class PanelEx
    {
        public PanelEx() { Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground; }
        public override Size GetPreferredSize(Size proposedSize) => DockedPreferredSize.Of(this, base.GetPreferredSize(proposedSize));
        public ItemStyle Style { get; set; } = new ItemStyle();
        public ItemStyle StyleMouseDown { get; set; } = new ItemStyle();
        public ItemStyle StyleMouseOver { get; set; } = new ItemStyle();
        public ColorScheme ColorScheme { get; set; } = new ColorScheme();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle CanvasColorSchemeStyle { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; }
        public Color DisabledColor { get; set; }
        public Color GradientFillColor { get; set; }
        public bool SuspendPaint { get; set; }
        public eScrollBarAppearance ScrollBarAppearance { get; set; }
        public bool AntiAlias { get; set; }
        public bool MarkupUsesStyleAlignment { get; set; }
        public override string Text { get => base.Text; set { base.Text = value; Invalidate(); } }
        public void ApplyLabelStyle() { Style.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground; Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText; }
        public void ApplyButtonStyle() => ApplyLabelStyle();
        public void ResetStyle() => Style = new ItemStyle();
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            var c = Style.BackColor1.Effective;
            if (c.IsEmpty || BackColor != DefaultBackColor && !BackColor.IsEmpty && Style.BackColor1.Color.IsEmpty && Style.BackColor1.ColorSchemePart == eColorSchemePart.PanelBackground) { base.OnPaintBackground(e); return; }
            using (var b = new SolidBrush(c)) e.Graphics.FillRectangle(b, ClientRectangle);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Style.Border != eBorderType.None) { var bc = Style.BorderColor.Effective; using (var p = new Pen(bc.IsEmpty ? SystemColors.ControlDark : bc)) e.Graphics.DrawRectangle(p, 0, 0, Width - 1, Height - 1); }
            if (string.IsNullOrEmpty(Text)) return;
            var fc = Style.ForeColor.Effective;
            using (var b = new SolidBrush(fc.IsEmpty ? ForeColor : fc))
            using (var f = new StringFormat { Alignment = Style.Alignment, LineAlignment = Style.LineAlignment == StringAlignment.Near ? StringAlignment.Center : Style.LineAlignment })
                e.Graphics.DrawString(Text, Style.Font ?? Font, b, ClientRectangle, f);
        }
    }

    public partial class PanelControl
    {
        public ElementStyle Style { get; set; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; set; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; set; } = new ElementStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; }
        public bool AntiAlias { get; set; }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            var c = Style.EffectiveBackColor;
            if (c.IsEmpty) { base.OnPaintBackground(e); return; }
            using (var b = new SolidBrush(c)) e.Graphics.FillRectangle(b, ClientRectangle);
        }
    }

    public partial class ExpandablePanel
    {
        bool expanded = true; int fullHeight;
        public ExpandablePanel() { TitleStyle.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground; }
        public ItemStyle TitleStyle { get; set; } = new ItemStyle();
        public ItemStyle TitleStyleMouseOver { get; set; } = new ItemStyle();
        public ItemStyle TitleStyleMouseDown { get; set; } = new ItemStyle();
        public string TitleText { get => TitlePanel.Text; set => TitlePanel.Text = value; }
        public int TitleHeight { get => TitlePanel.Height; set => TitlePanel.Height = value; }
        public PanelEx TitlePanel { get; } = new PanelEx { Dock = DockStyle.Top, Height = 26 };
        public bool ExpandButtonVisible { get; set; } = true;
        public bool ExpandOnTitleClick { get; set; }
        public bool HideControlsWhenCollapsed { get; set; }
        public eCollapseDirection CollapseDirection { get; set; }
        public Rectangle ExpandedBounds { get; set; }
        public bool Expanded
        {
            get => expanded;
            set
            {
                if (expanded == value) return;
                var e = new ExpandedChangeEventArgs { NewExpandedValue = value };
                ExpandedChanging?.Invoke(this, e); if (e.Cancel) return;
                expanded = value;
                if (!value) { fullHeight = Height; Height = TitlePanel.Height; } else if (fullHeight > 0) Height = fullHeight;
                ExpandedChange?.Invoke(this, e); ExpandedChanged?.Invoke(this, e);
            }
        }
        public event ExpandChangeEventHandler ExpandedChange, ExpandedChanged, ExpandedChanging;
        protected override void OnCreateControl() { base.OnCreateControl(); if (!Controls.Contains(TitlePanel)) { Controls.Add(TitlePanel); TitlePanel.Click += (s, e) => { if (ExpandOnTitleClick || ExpandButtonVisible) Expanded = !Expanded; }; } }
    }
    public enum eCollapseDirection { BottomToTop, TopToBottom, LeftToRight, RightToLeft }

    public partial class PanelDockContainer { public DockContainerItem DockContainerItem { get; set; } }

    public partial class ButtonX
    {
        bool isChecked;
        public ButtonX() { SubItems = new SubItemsCollection(); }
        public SubItemsCollection SubItems { get; }
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool AutoCheckOnClick { get; set; }
        public bool Checked { get => isChecked; set { if (isChecked == value) return; isChecked = value; FlatAppearance.BorderSize = value ? 2 : 1; CheckedChanged?.Invoke(this, EventArgs.Empty); } }
        public eHotTrackingStyle HotTrackingStyle { get; set; }
        public eImagePosition ImagePosition { get; set; }
        public Size ImageFixedSize { get; set; }
        public int ImageTextSpacing { get; set; }
        public string Symbol { get; set; }
        public Color SymbolColor { get; set; }
        public float SymbolSize { get; set; }
        public Color TextColor { get => ForeColor; set => ForeColor = value; }
        public string Tooltip { get; set; }
        public bool FocusCuesEnabled { get; set; }
        public bool AutoExpandOnClick { get; set; }
        public bool SplitButton { get; set; }
        public bool AntiAlias { get; set; }
        public bool EnableMarkup { get; set; }
        public string OptionGroup { get; set; }
        public int SubItemsExpandWidth { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eShortcut Shortcut { get; set; }
        public ShortcutsCollection Shortcuts { get; } = new ShortcutsCollection();
        public event EventHandler CheckedChanged;
        protected override void OnClick(EventArgs e)
        {
            if (AutoCheckOnClick) Checked = !Checked;
            base.OnClick(e);
            if (SubItems.Count > 0) { var m = new ContextMenuStrip(); foreach (var i in SubItems) { var mi = new ToolStripMenuItem(i.Text, i.Image) { Checked = i.Checked }; var item = i; mi.Click += (s, a) => item.RaiseClick(); m.Items.Add(mi); } m.Show(this, new Point(0, Height)); }
        }
    }

    public partial class ColorPickerButton
    {
        Color selected;
        public Color SelectedColor { get => selected; set { selected = value; Invalidate(); SelectedColorChanged?.Invoke(this, EventArgs.Empty); } }
        public Rectangle SelectedColorImageRectangle { get; set; }
        public bool DisplayMoreColors { get; set; } = true;
        public bool DisplayThemedColors { get; set; }
        public bool DisplayStandardColors { get; set; }
        public event EventHandler SelectedColorChanged;
        protected override void OnClick(EventArgs e) { base.OnClick(e); using (var d = new ColorDialog { Color = SelectedColor }) if (d.ShowDialog(this) == DialogResult.OK) SelectedColor = d.Color; }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var r = SelectedColorImageRectangle.IsEmpty ? new Rectangle(4, Height - 8, Width - 8, 4) : SelectedColorImageRectangle;
            using (var b = new SolidBrush(SelectedColor)) e.Graphics.FillRectangle(b, r);
        }
    }

    public partial class LabelX
    {
        public bool EnableMarkup { get; set; }
        public eImagePosition ImagePosition { get; set; }
        public int ImageTextSpacing { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
        public Color SingleLineColor { get; set; }
        public eBorderSide BorderSide { get; set; }
        public eBorderType BorderType { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public string Symbol { get; set; }
        public eSymbolSet SymbolSet { get; set; }
        public Color SymbolColor { get; set; }
        public float SymbolSize { get; set; }
        public StringAlignment TextAlignment { get => (StringAlignment)((int)TextAlign % 16 == 1 ? 0 : (int)TextAlign % 16 == 2 ? 1 : 2); set => TextAlign = Align(value, TextLineAlignment); }
        public StringAlignment TextLineAlignment { get; set; } = StringAlignment.Center;
        public bool WordWrap { get; set; }
        public bool AntiAlias { get; set; }
        public Color ForeColorEx { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public event MarkupLinkClickEventHandler MarkupLinkClick;
        static ContentAlignment Align(StringAlignment h, StringAlignment v) => (ContentAlignment)((h == StringAlignment.Near ? 1 : h == StringAlignment.Center ? 2 : 4) << (v == StringAlignment.Near ? 0 : v == StringAlignment.Center ? 4 : 8));
    }

    public partial class ExpandableSplitter
    {
        public Control ExpandableControl { get; set; }
        public bool Expandable { get; set; } = true;
        bool expanded = true;
        public bool Expanded { get => expanded; set { if (expanded == value) return; expanded = value; if (ExpandableControl != null) ExpandableControl.Visible = value; ExpandedChanged?.Invoke(this, new ExpandedChangeEventArgs { NewExpandedValue = value }); } }
        public event ExpandChangeEventHandler ExpandedChanged, ExpandedChanging;
        public eSplitterStyle Style { get; set; }
        public Color BackColor2 { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public Color ExpandFillColor { get; set; }
        public eColorSchemePart ExpandFillColorSchemePart { get; set; }
        public Color ExpandLineColor { get; set; }
        public eColorSchemePart ExpandLineColorSchemePart { get; set; }
        public Color GripDarkColor { get; set; }
        public eColorSchemePart GripDarkColorSchemePart { get; set; }
        public Color GripLightColor { get; set; }
        public eColorSchemePart GripLightColorSchemePart { get; set; }
        public Color HotBackColor { get; set; }
        public Color HotBackColor2 { get; set; }
        public eColorSchemePart HotBackColor2SchemePart { get; set; }
        public eColorSchemePart HotBackColorSchemePart { get; set; }
        public Color HotExpandFillColor { get; set; }
        public eColorSchemePart HotExpandFillColorSchemePart { get; set; }
        public Color HotExpandLineColor { get; set; }
        public eColorSchemePart HotExpandLineColorSchemePart { get; set; }
        public Color HotGripDarkColor { get; set; }
        public eColorSchemePart HotGripDarkColorSchemePart { get; set; }
        public Color HotGripLightColor { get; set; }
        public eColorSchemePart HotGripLightColorSchemePart { get; set; }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); if (Expandable) Expanded = !Expanded; }
    }

    public partial class RibbonForm
    {
        public bool FlattenMDIBorder { get; set; }
        public bool IsGlassEnabled => false;
        public bool IsFullScreen { get; set; }
        public ElementStyle TitleStyle { get; } = new ElementStyle();
    }

    public partial class OfficeForm
    {
        public bool EnableGlass { get; set; }
        public bool RenderFormIcon { get; set; }
        public bool RenderFormText { get; set; }
        public bool CloseBoxVisible { get => ControlBox; set => ControlBox = value; }
        public eCornerType CornerType { get; set; }
        protected override void OnLoad(EventArgs e) { base.OnLoad(e); StyleManager.UpdateAmbientColors(this); }
    }

    public partial interface ItemControl
    {
        bool DragDropSupport { get; set; }
        bool ContainerControlProcessDialogKey { get; set; }
    }

    public partial interface BaseItemControl
    {
        ElementStyle BackgroundStyle { get; }
        eDotNetBarStyle Style { get; set; }
    }

    public partial class RibbonBar : IItemHost
    {
        public RibbonBar() { Items = new SubItemsCollection { OwnerControl = this }; }
        public SubItemsCollection Items { get; }
        IEnumerable<BaseItem> IItemHost.HostedItems => Items;
        public ItemContainer ItemsContainer => Items.OfType<ItemContainer>().FirstOrDefault();
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle BackgroundMouseOverStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyleMouseOver { get; } = new ElementStyle();
        public bool AutoOverflowEnabled { get; set; }
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool DragDropSupport { get; set; }
        public bool TitleVisible { get; set; } = true;
        public int ItemSpacing { get; set; }
        public string LicenseKey { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool ResizeItemsToFit { get; set; }
        public bool AutoSizeItems { get; set; }
        public void RecalcLayout() => ItemPresenter.Refresh(this);
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); ItemPresenter.Refresh(this); }
        /// <summary>As large as the items it shows.</summary>
        public override Size GetPreferredSize(Size proposedSize) { var items = Controls["__items"]; return items == null ? base.GetPreferredSize(proposedSize) : items.GetPreferredSize(Size.Empty) + Padding.Size + new Size(4, 4); }
    }

    public partial class Bar : IItemHost
    {
        public Bar() { Items = new BarItems(this); }
        public Bar(string text) : this() { Text = text; }
        public BarItems Items { get; }
        IEnumerable<BaseItem> IItemHost.HostedItems => Items;
        public bool DragDropSupport { get; set; }
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool AntiAlias { get; set; }
        public bool AlwaysDisplayDockTab { get; set; }
        public bool AutoHideTabTextAlwaysVisible { get; set; }
        public bool AutoSyncBarCaption { get; set; }
        eBarType barType;
        /// <summary>A status bar the form's designer left undocked sits at the form's bottom.</summary>
        public eBarType BarType { get => barType; set { barType = value; if (value == eBarType.StatusBar && Dock == DockStyle.None && !(Parent is DockSite)) { Dock = DockStyle.Bottom; Height = 28; } } }
        public bool CanAutoHide { get; set; }
        public bool CanCustomize { get; set; }
        public bool CanDockBottom { get; set; }
        public bool CanDockLeft { get; set; }
        public bool CanDockRight { get; set; }
        public bool CanDockTop { get; set; }
        public bool CanDockDocument { get; set; }
        public bool CanHide { get; set; }
        public bool CanMove { get; set; }
        public bool CanUndock { get; set; }
        public bool CanMaximizeFloating { get; set; }
        public bool CloseSingleTab { get; set; }
        public eDockSide DockSide { get; set; }
        public eTabStripAlignment DockTabAlignment { get; set; }
        public bool DockTabCloseButtonVisible { get; set; }
        public eDoubleClickBarBehavior DoubleClickBehavior { get; set; }
        public bool DisplayMoreItemsOnMenu { get; set; }
        public bool FadeEffect { get; set; }
        public eGrabHandleStyle GrabHandleStyle { get; set; }
        public ImageList Images { get; set; }
        public ImageList ImagesLarge { get; set; }
        public ImageList ImagesMedium { get; set; }
        public bool IsMaximized { get; set; }
        public int ItemSpacing { get; set; }
        public eLayoutType LayoutType { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        int selectedDockTab;
        public DockContainerItem SelectedDockContainerItem { get => Items.ElementAtOrDefault(selectedDockTab) as DockContainerItem; set => SelectedDockTab = Items.IndexOf(value); }
        /// <summary>The dock tab selected in the bar becomes its manager's active item.</summary>
        public int SelectedDockTab { get => selectedDockTab; set { selectedDockTab = value; ShowDockItems(); if ((Parent as DockSite)?.Owner is DotNetBarManager m) m.ActiveDockContainerItem = SelectedDockContainerItem; } }
        readonly HashSet<Control> dockControls = new HashSet<Control>();
        /// <summary>A dock bar shows its selected dock item's Control filling its area, under its tab buttons where it has several.</summary>
        internal void ShowDockItems()
        {
            var docks = Items.OfType<DockContainerItem>().Where(d => d.Visible).ToList();
            var strip = Controls["__items"] as FlowLayoutPanel;
            if (docks.Count == 0 && dockControls.Count == 0) return;
            var selected = SelectedDockContainerItem;
            foreach (var c in dockControls.ToArray())
                if (!docks.Any(d => d.Control == c)) { dockControls.Remove(c); Controls.Remove(c); }
            foreach (var d in docks.Where(d => d.Control != null))
            {
                if (d.Control.Parent != this) { d.Control.Dock = DockStyle.Fill; Controls.Add(d.Control); }
                dockControls.Add(d.Control); d.Control.Visible = d == selected;
            }
            if (strip != null)
            {
                strip.Dock = DockStyle.Top; strip.AutoSize = true; strip.AutoScroll = false; strip.Visible = docks.Count > 1;
                foreach (var b in strip.Controls.OfType<Button>()) if (b.Tag is DockContainerItem d) b.FlatAppearance.BorderSize = d == selected ? 2 : 1;
                strip.SendToBack();
            }
            selected?.Control?.BringToFront();
        }
        /// <summary>A closed tab's bar selects the next tab (the previous where it was the last); the manager's activity moves with it.</summary>
        internal void OnItemRemoved(int index, object item)
        {
            if (index < selectedDockTab || selectedDockTab >= Items.Count) selectedDockTab = Math.Max(0, selectedDockTab - 1);
            ShowDockItems();
            if ((Parent as DockSite)?.Owner is DotNetBarManager m && m.ActiveDockContainerItem == item) m.ActiveDockContainerItem = SelectedDockContainerItem;
        }
        public bool ShowToolTips { get; set; }
        public bool Stretch { get; set; }
        public bool TabNavigation { get; set; }
        public bool WrapItemsDock { get; set; }
        public bool WrapItemsFloat { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public void RecalcLayout() => ItemPresenter.Refresh(this);
        public void CloseDockTab(BaseItem item) { Items.Remove(item); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); ItemPresenter.Refresh(this); }
    }

    public partial class ContextMenuBar
    {
        readonly Dictionary<Control, BaseItem> menus = new Dictionary<Control, BaseItem>();
        public ContextMenuBar() { Visible = false; }
        public void SetContextMenuEx(Control control, BaseItem item)
        {
            menus[control] = item;
            control.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right && menus.TryGetValue(control, out var it)) { var m = new ContextMenuStrip(); foreach (var i in it.SubItems) { var mi = new ToolStripMenuItem(i.Text, i.Image) { Checked = i.Checked, Enabled = i.Enabled }; var x = i; mi.Click += (o, a) => x.RaiseClick(); m.Items.Add(mi); } m.Show(control, e.Location); } };
        }
        public BaseItem GetContextMenuEx(Control control) => menus.TryGetValue(control, out var it) ? it : null;
    }

    public partial class RibbonControl : IItemHost
    {
        RibbonTabItem selected;
        public RibbonControl() { Dock = DockStyle.Top; Items = new SubItemsCollection { OwnerControl = this }; QuickToolbarItems = new SubItemsCollection { OwnerControl = this }; QatCustomizeItems = new SubItemsCollection(); }
        public SubItemsCollection Items { get; }
        /// <summary>The strip: the application button, then the tabs and other items.</summary>
        IEnumerable<BaseItem> IItemHost.HostedItems => QuickToolbarItems.OfType<ApplicationButton>().Concat(Items);
        public SubItemsCollection QuickToolbarItems { get; }
        public SubItemsCollection QatCustomizeItems { get; }
        public RibbonLocalization SystemText { get; } = new RibbonLocalization();
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public RibbonTabItem SelectedRibbonTabItem
        {
            get => selected;
            set
            {
                if (selected == value) return;
                selected = value;
                foreach (var t in Items.OfType<RibbonTabItem>()) { t.Checked = t == value; if (t.Panel != null) t.Panel.Visible = t == value; }
                PerformLayout();
                SelectedRibbonTabChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public bool CanCustomize { get; set; }
        public bool CaptionVisible { get; set; }
        public bool EnableQatPlacement { get; set; }
        public bool Expanded { get; set; } = true;
        public ImageList Images { get; set; }
        public ImageList ImagesLarge { get; set; }
        public ImageList ImagesMedium { get; set; }
        public Font KeyTipsFont { get; set; }
        public string QatLayout { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public int TabGroupHeight { get; set; }
        public bool TabGroupsVisible { get; set; }
        public bool UseCustomizeDialog { get; set; }
        public bool MdiSystemItemVisible { get; set; }
        public string LicenseKey { get; set; }
        public bool AutoExpand { get; set; }
        public event EventHandler SelectedRibbonTabChanged, ItemClick;
        public event QatCustomizeDialogEventHandler AfterQatCustomizeDialog, BeforeQatCustomizeDialog;
        public void RecalcLayout() => ItemPresenter.Refresh(this);
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); if (selected == null) SelectedRibbonTabItem = Items.OfType<RibbonTabItem>().FirstOrDefault(); ItemPresenter.Refresh(this); }
        /// <summary>A tab's panel shows only while its tab is selected.</summary>
        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); if (e.Control is RibbonPanel p && selected?.Panel != p) p.Visible = false; if (e.Control.Name != "__items") Controls["__items"]?.SendToBack(); }
        /// <summary>Docked at the top, the ribbon is as high as its strip and the selected panel's bars.</summary>
        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); FitHeight(); }
        internal void FitHeight()
        {
            if (Dock != DockStyle.Top) return;
            int h = (Controls["__items"]?.Height ?? 0) + (selected?.Panel?.ContentHeight ?? 0) + 4;
            if (Height != h) Height = h;
        }
    }

    /// <summary>Lays out its undocked bars side by side.</summary>
    public partial class RibbonPanel
    {
        public RibbonPanel() { }
        internal int ContentHeight { get; private set; }
        protected override void OnVisibleChanged(EventArgs e) { base.OnVisibleChanged(e); if (Visible) PerformLayout(); }
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (!Visible) return;
            int x = 0, h = 0;
            foreach (Control c in Controls)
            {
                if (!c.Visible || c.Dock != DockStyle.None) continue;
                var size = c.GetPreferredSize(Size.Empty);
                c.Bounds = new Rectangle(x, 0, size.Width, size.Height);
                x += size.Width + 2; h = Math.Max(h, size.Height);
            }
            ContentHeight = h;
            (Parent as RibbonControl)?.FitHeight();
        }
    }

    public partial class RibbonLocalization
    {
        public string MaximizeRibbonText { get; set; }
        public string MinimizeRibbonText { get; set; }
        public string QatAddItemText { get; set; }
        public string QatCustomizeMenuLabel { get; set; }
        public string QatCustomizeText { get; set; }
        public string QatDialogAddButton { get; set; }
        public string QatDialogCancelButton { get; set; }
        public string QatDialogCaption { get; set; }
        public string QatDialogCategoriesLabel { get; set; }
        public string QatDialogOkButton { get; set; }
        public string QatDialogPlacementCheckbox { get; set; }
        public string QatDialogRemoveButton { get; set; }
        public string QatPlaceAboveRibbonText { get; set; }
        public string QatPlaceBelowRibbonText { get; set; }
        public string QatRemoveItemText { get; set; }
        public string NormalizeRibbonText { get; set; }
        public string QATAddItemText { get; set; }
        public string QATCustomizeMenuLabel { get; set; }
        public string QATCustomizeText { get; set; }
        public string QATDialogAddButton { get; set; }
        public string QATDialogCancelButton { get; set; }
        public string QATDialogCaption { get; set; }
        public string QATDialogCategoriesLabel { get; set; }
        public string QATDialogOkButton { get; set; }
        public string QATDialogPlacementCheckbox { get; set; }
        public string QATDialogRemoveButton { get; set; }
        public string QATPlaceAboveRibbonText { get; set; }
        public string QATPlaceBelowRibbonText { get; set; }
        public string QATRemoveItemText { get; set; }
    }

    public partial class SuperTabItem
    {
        Control attached;
        /// <summary>The panel shown when the tab is selected (any control, as in the library).</summary>
        public Control AttachedControl { get => attached; set { attached = value; if (value is SuperTabControlPanel panel) panel.TabItem = this; if (value != null && Text != null) value.Text = Text; (ContainerControl as SuperTabControl)?.Sync(); } }
        public override string Text { get => base.Text; set { base.Text = value; if (attached != null) attached.Text = value; (ContainerControl as SuperTabControl)?.Sync(); } }
        public bool CloseButtonVisible { get; set; } = true;
        public eTabItemColor PredefinedColor { get; set; }
        public new eTabItemColor ColorTable { get; set; }
        public eTabItemColor TabColor { get; set; }
        public eItemAlignment TextAlignment { get; set; }
        public bool IsSelected => attached?.Parent is SuperTabControl t && t.SelectedTab == this;
        public override void RaiseClick() { base.RaiseClick(); if (attached?.Parent is SuperTabControl t) t.SelectedTab = this; }
        public SuperTabItemColorTable TabColorTable { get; } = new SuperTabItemColorTable();
    }

    public partial class SuperTabControlPanel
    {
        SuperTabItem item;
        public SuperTabItem TabItem { get => item; set { item = value; if (value != null && value.AttachedControl != this) value.AttachedControl = this; } }
        public ElementStyle PanelStyle { get; } = new ElementStyle();
        public SuperTabPanelColorTable PanelColor { get; } = new SuperTabPanelColorTable();
        public Color CanvasColor { get; set; }
    }

    public partial class SuperTabControlBox
    {
        public SuperTabCloseBox CloseBox { get; } = new SuperTabCloseBox();
        public SuperTabMenuBox MenuBox { get; } = new SuperTabMenuBox();
    }
    public partial class SuperTabMenuBox { public bool ShowTabsOnly { get; set; } public bool ShowImages { get; set; } public bool AutoHide { get; set; } public bool RaiseClickOnSelection { get; set; } }
    public partial class SuperTabCloseBox { public bool AutoHide { get; set; } }

    /// <summary>A tab strip (one button per visible tab) over the panel of the selected tab.</summary>
    public partial class SuperTabControl : IItemHost, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() => Sync();
        readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, RenderMode = ToolStripRenderMode.System };
        SuperTabItem selected; bool syncing;
        readonly Dictionary<Control, SuperTabItem> shown = new Dictionary<Control, SuperTabItem>();
        public SuperTabControl() { Tabs = new SubItemsCollection { OwnerControl = this }; Controls.Add(strip); }
        public SubItemsCollection Tabs { get; }
        IEnumerable<BaseItem> IItemHost.HostedItems => null;
        public SuperTabControlBox ControlBox { get; } = new SuperTabControlBox();
        public SuperTabColorTable TabStripColor { get; set; } = new SuperTabColorTable();
        public SuperTabColorTable TabStripColorTable => TabStripColor;
        public eSuperTabStyle TabStyle { get; set; }
        public eTabStripAlignment TabAlignment { get => strip.Dock == DockStyle.Bottom ? eTabStripAlignment.Bottom : strip.Dock == DockStyle.Left ? eTabStripAlignment.Left : strip.Dock == DockStyle.Right ? eTabStripAlignment.Right : eTabStripAlignment.Top; set => strip.Dock = value == eTabStripAlignment.Bottom ? DockStyle.Bottom : value == eTabStripAlignment.Left ? DockStyle.Left : value == eTabStripAlignment.Right ? DockStyle.Right : DockStyle.Top; }
        public Font TabFont { get => strip.Font; set => strip.Font = value; }
        public Font SelectedTabFont { get; set; }
        public eSuperTabLayoutType TabLayoutType { get; set; }
        public bool CloseButtonOnTabsVisible { get; set; }
        public bool CloseButtonOnTabsAlwaysDisplayed { get; set; }
        public bool ReorderTabsEnabled { get; set; }
        public bool ReorderTabs { get; set; }
        public bool HorizontalText { get; set; }
        public bool AutoCloseTabs { get; set; }
        public bool TabStripTabStop { get; set; }
        public bool FixedTabSize { get; set; }
        public int TabHorizontalSpacing { get; set; }
        public int TabVerticalSpacing { get; set; }
        public bool AntiAlias { get; set; }
        public bool ShowFocusRectangle { get; set; }
        public bool TabStripVisible { get => strip.Visible; set => strip.Visible = value; }
        public SuperTabItem SelectedTab { get => selected; set => Select(value); }
        public int SelectedTabIndex { get => selected == null ? -1 : Tabs.IndexOf(selected); set => Select(value >= 0 && value < Tabs.Count ? Tabs[value] as SuperTabItem : null); }
        public SuperTabControlPanel SelectedPanel => selected?.AttachedControl as SuperTabControlPanel;
        public int TabCount => Tabs.Count;
        public event EventHandler<SuperTabStripSelectedTabChangedEventArgs> SelectedTabChanged;
        public event EventHandler<SuperTabStripSelectedTabChangingEventArgs> SelectedTabChanging;
        public event EventHandler<SuperTabStripTabItemCloseEventArgs> TabItemClose;
        public event EventHandler<SuperTabStripTabRemovedEventArgs> TabRemoved;
        public event EventHandler<EventArgs> TabItemOpen;
        /// <summary>The tab whose strip button is under the point (client coordinates), or null.</summary>
        public SuperTabItem GetTabFromPoint(Point point)
        {
            if (!strip.Bounds.Contains(point)) return null;
            return strip.GetItemAt(point.X - strip.Left, point.Y - strip.Top)?.Tag as SuperTabItem;
        }
        public SuperTabItem CreateTab(string text) => CreateTab(text, Tabs.Count);
        public SuperTabItem CreateTab(string text, int index)
        {
            var item = new SuperTabItem { Text = text, AttachedControl = new SuperTabControlPanel { Dock = DockStyle.Fill } };
            Tabs.Insert(Math.Min(index, Tabs.Count), item);
            return item;
        }
        public void CloseTab(SuperTabItem item)
        {
            var e = new SuperTabStripTabItemCloseEventArgs { Tab = item };
            TabItemClose?.Invoke(this, e); if (e.Cancel) return;
            Tabs.Remove(item);
        }
        public void RecalcLayout() => Sync();
        public void SelectNextTab() { if (Tabs.Count > 0) SelectedTabIndex = (SelectedTabIndex + 1) % Tabs.Count; }
        public void SelectPreviousTab() { if (Tabs.Count > 0) SelectedTabIndex = (SelectedTabIndex - 1 + Tabs.Count) % Tabs.Count; }
        void Select(SuperTabItem item)
        {
            if (item == selected) return;
            var a = new SuperTabStripSelectedTabChangingEventArgs { OldValue = selected, NewValue = item };
            SelectedTabChanging?.Invoke(this, a); if (a.Cancel) return;
            var old = selected; selected = item; Sync();
            SelectedTabChanged?.Invoke(this, new SuperTabStripSelectedTabChangedEventArgs { OldValue = old, NewValue = item });
        }
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is SuperTabControlPanel p) { p.Dock = DockStyle.Fill; if (!syncing && p.TabItem != null && !Tabs.Contains(p.TabItem)) { syncing = true; Tabs.Add(p.TabItem); syncing = false; } Sync(); }
        }
        /// <summary>Keeps the strip buttons and the panels in line with Tabs and shows the selected panel.</summary>
        internal void Sync()
        {
            if (syncing) return; syncing = true;
            try
            {
                var tabs = Tabs.OfType<SuperTabItem>().ToList();
                foreach (var p in Controls.OfType<SuperTabControlPanel>())
                    if (p.TabItem != null && !shown.ContainsKey(p)) shown[p] = p.TabItem;
                foreach (var kv in shown.ToArray())
                    if (!tabs.Contains(kv.Value) || kv.Value.AttachedControl != kv.Key)
                    {
                        shown.Remove(kv.Key); Controls.Remove(kv.Key);
                        if (!tabs.Contains(kv.Value)) TabRemoved?.Invoke(this, new SuperTabStripTabRemovedEventArgs { Tab = kv.Value });
                    }
                if (selected != null && (!tabs.Contains(selected) || !selected.Visible)) selected = null;
                if (selected == null) selected = tabs.FirstOrDefault(t => t.Visible);
                strip.Items.Clear();
                foreach (var t in tabs)
                {
                    t.HostControl = this;
                    if (t.AttachedControl != null)
                    {
                        if (!Controls.Contains(t.AttachedControl)) { t.AttachedControl.Dock = DockStyle.Fill; Controls.Add(t.AttachedControl); }
                        shown[t.AttachedControl] = t;
                        t.AttachedControl.Visible = t == selected;
                    }
                    if (!t.Visible) continue;
                    var b = new ToolStripButton(t.Text, t.Image) { Checked = t == selected, Enabled = t.Enabled, ToolTipText = t.Tooltip, Tag = t };
                    var tab = t; b.Click += (s, e) => Select(tab);
                    strip.Items.Add(b);
                }
                selected?.AttachedControl?.BringToFront();
                strip.SendToBack();
            }
            finally { syncing = false; }
        }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Sync(); }
    }
    public class SuperTabStripTabRemovedEventArgs : EventArgs { public SuperTabItem Tab { get; set; } }

    public partial class DockSite
    {
        public DocumentDockContainer DocumentDockContainer { get; set; }
        public DockSite() { }
        public DotNetBarManager Owner { get; set; }
        // A bar docked in one of the manager's sites is one of the manager's bars.
        // An edge site left without bars takes no room; a bar docked in it later gives it room again.
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is Bar b && Owner != null && !Owner.Bars.Contains(b)) Owner.Bars.Add(b);
            if (e.Control is Bar && Dock != DockStyle.Fill && (Width == 0 || Height == 0)) Size = DefaultSize;
        }
        protected override void OnControlRemoved(ControlEventArgs e) { base.OnControlRemoved(e); if (e.Control is Bar b) Owner?.Bars.Remove(b); }
        /// <summary>The site's bars share its area: side by side in a top, bottom or horizontal document site, else one under the other.</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            var bars = Controls.OfType<Bar>().Where(b => b.Dock == DockStyle.None).ToList();
            bool across = Dock == DockStyle.Top || Dock == DockStyle.Bottom || Dock == DockStyle.Fill && DocumentDockContainer?.Orientation != eOrientation.Vertical;
            var r = DisplayRectangle;
            for (int i = 0; i < bars.Count; i++)
                bars[i].Bounds = across ? new Rectangle(r.X + r.Width * i / bars.Count, r.Y, r.Width / bars.Count, r.Height) : new Rectangle(r.X, r.Y + r.Height * i / bars.Count, r.Width, r.Height / bars.Count);
        }
    }

    public partial class DocumentBaseContainer
    {
        public List<DocumentBaseContainer> Documents { get; } = new List<DocumentBaseContainer>();
        public eOrientation Orientation { get; set; }
        public Bar Bar { get; set; }
    }
    public partial class DocumentDockContainer
    {
        public DocumentDockContainer() { }
        public DocumentDockContainer(DocumentBaseContainer[] documents, eOrientation orientation) { Documents.AddRange(documents); Orientation = orientation; }
    }
    public partial class DocumentBarContainer
    {
        public DocumentBarContainer() { }
        public DocumentBarContainer(Bar bar, int width, int height) { Bar = bar; Width = width; Height = height; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    /// <summary>The manager's bars.</summary>
    public partial class Bars : System.Collections.CollectionBase, IEnumerable<Bar>
    {
        public int Add(Bar bar) => List.Add(bar);
        public void Remove(Bar bar) { if (List.Contains(bar)) List.Remove(bar); }
        public bool Contains(Bar bar) => List.Contains(bar);
        public new IEnumerator<Bar> GetEnumerator() => InnerList.Cast<Bar>().GetEnumerator();
        IEnumerator<Bar> IEnumerable<Bar>.GetEnumerator() => GetEnumerator();
    }

    public partial class DotNetBarManager
    {
        public DotNetBarManager() { }
        public DotNetBarManager(IContainer container) : this() { container?.Add(this); }
        public Bars Bars { get; } = new Bars();
        public bool EnableFullSizeDock { get; set; } = true;
        public ShortcutsCollection AutoDispatchShortcuts { get; } = new ShortcutsCollection();
        /// <summary>The bar holding the item (directly or inside a container item), or null.</summary>
        public Bar GetItemBar(BaseItem item) { for (var i = item; i != null; i = i.Parent) if (i.HostControl is Bar b) return b; return Bars.FirstOrDefault(b => b.Items.Contains(item)); }
        public Form ParentForm { get; set; }
        public UserControl ParentUserControl { get; set; }
        private DockSite bottomDockSite, leftDockSite, rightDockSite, topDockSite, fillDockSite, toolbarBottomDockSite, toolbarLeftDockSite, toolbarRightDockSite, toolbarTopDockSite;
        /// <summary>A site the form's designer left undocked docks at its side of the form (the document site fills the rest); without bars an edge site takes no room.</summary>
        private DockSite Attach(DockSite site, DockStyle side)
        {
            if (site == null) return null;
            site.Owner = this; foreach (Control c in site.Controls) if (c is Bar b && !Bars.Contains(b)) Bars.Add(b);
            if (site.Dock == DockStyle.None) { site.Dock = side; if (side != DockStyle.Fill && !site.Controls.OfType<Bar>().Any()) site.Size = Size.Empty; }
            return site;
        }
        public DockSite BottomDockSite { get => bottomDockSite; set => bottomDockSite = Attach(value, DockStyle.Bottom); }
        public DockSite LeftDockSite { get => leftDockSite; set => leftDockSite = Attach(value, DockStyle.Left); }
        public DockSite RightDockSite { get => rightDockSite; set => rightDockSite = Attach(value, DockStyle.Right); }
        public DockSite TopDockSite { get => topDockSite; set => topDockSite = Attach(value, DockStyle.Top); }
        public DockSite FillDockSite { get => fillDockSite; set => fillDockSite = Attach(value, DockStyle.Fill); }
        public DockSite ToolbarBottomDockSite { get => toolbarBottomDockSite; set => toolbarBottomDockSite = Attach(value, DockStyle.Bottom); }
        public DockSite ToolbarLeftDockSite { get => toolbarLeftDockSite; set => toolbarLeftDockSite = Attach(value, DockStyle.Left); }
        public DockSite ToolbarRightDockSite { get => toolbarRightDockSite; set => toolbarRightDockSite = Attach(value, DockStyle.Right); }
        public DockSite ToolbarTopDockSite { get => toolbarTopDockSite; set => toolbarTopDockSite = Attach(value, DockStyle.Top); }
        public bool EnableDockCtrlTabKey { get; set; }
        public bool ShowShortcutKeysInToolTips { get; set; }
        public bool ShowToolTips { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool SuspendLayout { get; set; }
        public string LicenseKey { get; set; }
        public ImageList Images { get; set; }
        public ImageList ImagesLarge { get; set; }
        public ImageList ImagesMedium { get; set; }
        DockContainerItem activeDockContainerItem;
        /// <summary>The dock item last selected in one of the manager's bars; a change raises ActiveDockContainerChanged.</summary>
        public DockContainerItem ActiveDockContainerItem
        {
            get => activeDockContainerItem;
            set
            {
                if (activeDockContainerItem == value) return;
                var old = activeDockContainerItem;
                activeDockContainerItem = value;
                ActiveDockContainerChanged?.Invoke(this, new ActiveDockContainerChangedEventArgs { Item = value ?? old, IsActive = value != null });
            }
        }
        public Bar GetDockTab(BaseItem item) => Bars.FirstOrDefault(b => b.Items.Contains(item));
        public void RemoveBar(Bar bar) { Bars.Remove(bar); bar.Parent?.Controls.Remove(bar); }
        public void AddBar(Bar bar) => Bars.Add(bar);
        public event ActiveDockContainerChangedEventHandler ActiveDockContainerChanged;
        public event EventHandler BarDock, DefinitionLoaded, ItemAdded, LostFocus, BarClosing, BarUndock;
        public event ItemRemovedEventHandler ItemRemoved;
        public event DockTabChangeEventHandler DockTabChange;
        public delegate void DockTabChangeEventHandler(object sender, DockTabChangeEventArgs e);
        public delegate void ItemRemovedEventHandler(object sender, ItemRemovedEventArgs e);
        public event DockTabClosingEventHandler DockTabClosed, DockTabClosing;
        public event EventHandler ItemClick;
        public event PopupOpenEventHandler PopupOpen;
        public delegate void PopupOpenEventHandler(object sender, PopupOpenEventArgs e);
    }

    public partial class Wizard
    {
        public Wizard() { WizardPages = new WizardPageCollection(this); }
        public WizardPageCollection WizardPages { get; }
        public WizardPage SelectedPage { get => WizardPages.FirstOrDefault(p => p.Visible && Controls.Contains(p)); set { foreach (var p in WizardPages) p.Visible = p == value; } }
        public ElementStyle FooterStyle { get; } = new ElementStyle();
        public ElementStyle HeaderStyle { get; } = new ElementStyle();
        public int FinishButtonTabIndex { get; set; }
        public Font HeaderCaptionFont { get; set; }
        public Font HeaderDescriptionFont { get; set; }
        public int HeaderDescriptionIndent { get; set; }
        public Image HeaderImage { get; set; }
        public bool HelpButtonVisible { get; set; }
        public string LicenseKey { get; set; }
        public bool ButtonStyle { get; set; }
        public event CancelEventHandler CancelButtonClick, FinishButtonClick, HelpButtonClick;
        public event WizardCancelPageChangeEventHandler WizardPageChanging;
        public event EventHandler WizardPageChanged;
        public void NavigateNext() => Move(1);
        public void NavigateBack() => Move(-1);
        void Move(int d)
        {
            int i = WizardPages.IndexOf(SelectedPage) + d;
            if (i < 0 || i >= WizardPages.Count) return;
            var e = new WizardCancelPageChangeEventArgs { OldPage = SelectedPage, NewPage = WizardPages[i] };
            WizardPageChanging?.Invoke(this, e); if (e.Cancel) return;
            SelectedPage = e.NewPage; WizardPageChanged?.Invoke(this, EventArgs.Empty);
        }
    }
    public class WizardCancelPageChangeEventArgs : CancelEventArgs { public WizardPage OldPage { get; set; } public WizardPage NewPage { get; set; } }
    public delegate void WizardCancelPageChangeEventHandler(object sender, WizardCancelPageChangeEventArgs e);

    public partial class WizardPageCollection
    {
        readonly Wizard owner;
        public WizardPageCollection() { }
        public WizardPageCollection(Wizard wizard) { owner = wizard; }
        public void AddRange(WizardPage[] pages) { foreach (var p in pages) Add(p); }
        protected override void InsertItem(int index, WizardPage item) { base.InsertItem(index, item); if (owner != null && !owner.Controls.Contains(item)) { item.Dock = DockStyle.Fill; item.Visible = Count == 1; owner.Controls.Add(item); } }
        protected override void RemoveItem(int index) { owner?.Controls.Remove(this[index]); base.RemoveItem(index); }
    }

    public partial class WizardPage
    {
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public bool AntiAlias { get; set; }
        public string PageTitle { get; set; }
        public string PageDescription { get; set; }
        public string PageHeaderImage { get; set; }
        public bool BackButtonEnabled { get; set; }
        public bool NextButtonEnabled { get; set; }
        public bool FinishButtonEnabled { get; set; }
        public bool InteriorPage { get; set; } = true;
        public event CancelEventHandler NextButtonClick, BackButtonClick, FinishButtonClick, CancelButtonClick;
        public event EventHandler AfterPageDisplayed, BeforePageDisplayed;
    }

    public partial class SuperTooltip
    {
        readonly Dictionary<object, SuperTooltipInfo> infos = new Dictionary<object, SuperTooltipInfo>();
        readonly ToolTip tip = new ToolTip();
        public SuperTooltip() { }
        public SuperTooltip(IContainer container) : this() { container?.Add(this); }
        public bool Enabled { get; set; } = true;
        public bool IsTooltipVisible { get; private set; }
        public int MaximumWidth { get; set; }
        public bool ShowTooltipImmediately { get; set; }
        public int HoverDelayMultiplier { get; set; } = 1;
        public Font DefaultFont { get; set; }
        public SuperTooltipInfo DefaultTooltipSettings { get; set; } = new SuperTooltipInfo();
        public string LicenseKey { get; set; }
        public void SetSuperTooltip(object target, SuperTooltipInfo info) { if (info == null) infos.Remove(target); else infos[target] = info; if (target is Control c) tip.SetToolTip(c, info?.BodyText ?? info?.HeaderText); }
        public SuperTooltipInfo GetSuperTooltip(object target) => infos.TryGetValue(target, out var i) ? i : null;
        public void ShowTooltip(object target) => ShowTooltip(target, Cursor.Position);
        public void ShowTooltip(object target, Point location) { if (!Enabled || !(target is Control c) || !infos.TryGetValue(target, out var i)) return; tip.Show(i.BodyText ?? i.HeaderText ?? "", c, c.PointToClient(location)); IsTooltipVisible = true; }
        public void HideTooltip() { foreach (var c in infos.Keys.OfType<Control>()) tip.Hide(c); IsTooltipVisible = false; }
    }

    public partial class SuperTooltipInfo
    {
        public SuperTooltipInfo() { }
        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color) { HeaderText = headerText; FooterText = footerText; BodyText = bodyText; BodyImage = bodyImage; FooterImage = footerImage; Color = color; }
        public string HeaderText { get; set; }
        public string FooterText { get; set; }
        public string BodyText { get; set; }
        public Image BodyImage { get; set; }
        public Image FooterImage { get; set; }
        public bool HeaderVisible { get; set; } = true;
        public bool FooterVisible { get; set; } = true;
        public eTooltipColor Color { get; set; }
        public Size CustomSize { get; set; }
    }
    public enum eSymbolSet { Awesome, Material }
    public enum eTooltipColor { Default, Blue, Yellow, Green, Red, Gray, System, Office2003, Lemon, Magenta, Orange, Silver, BlueMist, Apple, Teal, Tan, Purple }

    public partial class MicroChart
    {
        public eMicroChartType ChartType { get; set; }
        public List<double> DataPoints { get; set; } = new List<double>();
        public List<string> DataPointTooltips { get; set; } = new List<string>();
        public DevComponents.DotNetBar.MicroCharts.LineMicroChartStyle LineChartStyle { get; } = new DevComponents.DotNetBar.MicroCharts.LineMicroChartStyle();
        public DevComponents.DotNetBar.MicroCharts.AreaMicroChartStyle AreaChartStyle { get; } = new DevComponents.DotNetBar.MicroCharts.AreaMicroChartStyle();
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public double MaxValue { get; set; } = double.NaN;
        public double MinValue { get; set; } = double.NaN;
        public void InvalidateChart(bool b) => Invalidate();
        public void InvalidateChart() => Invalidate();
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (DataPoints.Count < 2) return;
            double min = double.IsNaN(MinValue) ? DataPoints.Min() : MinValue, max = double.IsNaN(MaxValue) ? DataPoints.Max() : MaxValue, span = max - min == 0 ? 1 : max - min;
            var pts = DataPoints.Select((v, i) => new PointF(i * (Width - 1f) / (DataPoints.Count - 1), (float)((max - v) / span * (Height - 1)))).ToArray();
            using (var p = new Pen(LineChartStyle.LineColor.IsEmpty ? ForeColor : LineChartStyle.LineColor)) e.Graphics.DrawLines(p, pts);
        }
    }

    public partial class AdvPropertyGrid
    {
        public Color GridLinesColor { get; set; }
        public ePropertyGridHelpType HelpType { get; set; }
        public object SelectedObjectEx { get => SelectedObject; set => SelectedObject = value; }
    }

    public static partial class MessageBoxEx
    {
        public static bool UseSystemLocalizedString { get; set; }
        public static bool EnableGlass { get; set; }
        public static bool AntiAlias { get; set; }
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(text, caption, buttons, icon, defaultButton);
        public static DialogResult Show(IWin32Window owner, string text) => MessageBox.Show(owner, text);
        public static DialogResult Show(IWin32Window owner, string text, string caption) => MessageBox.Show(owner, text, caption);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(owner, text, caption, buttons);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
    }

    public partial class ExpandedChangeEventArgs { public bool NewExpandedValue { get; set; } public bool Cancel { get; set; } public eEventSource EventSource { get; set; } }
    public enum eEventSource { Code, Mouse, Keyboard }
    public partial class CheckBoxChangeEventArgs { public bool NewChecked { get; set; } public bool Cancel { get; set; } }
    public partial class SuperTabStripSelectedTabChangedEventArgs { public BaseItem OldValue { get; set; } public BaseItem NewValue { get; set; } }
    public partial class SuperTabStripSelectedTabChangingEventArgs { public BaseItem OldValue { get; set; } public BaseItem NewValue { get; set; } }
    public partial class SuperTabStripTabItemCloseEventArgs { public BaseItem Tab { get; set; } }
    public class ItemRemovedEventArgs : EventArgs { public BaseItem Item { get; set; } public BaseItem Parent { get; set; } }
    public partial class DockTabClosingEventArgs { public DockTabClosingEventArgs() { } public DockTabClosingEventArgs(DockContainerItem item) { DockContainerItem = item; } public DockContainerItem DockContainerItem { get; set; } public bool Cancel { get; set; } public bool RemoveDockTab { get; set; } }
    public partial class DockTabChangeEventArgs { public BaseItem NewTab { get; set; } public BaseItem OldTab { get; set; } }
    public delegate void ActiveDockContainerChangedEventHandler(object sender, ActiveDockContainerChangedEventArgs e);
    public partial class ActiveDockContainerChangedEventArgs { public DockContainerItem Item { get; set; } public bool IsActive { get; set; } }
    public partial class QatCustomizeDialogEventArgs { public Form Dialog { get; set; } }
    public partial class MarkupLinkClickEventArgs { public string HRef { get; set; } public string Name { get; set; } }
    public partial class PopupOpenEventArgs { public bool Cancel { get; set; } }
}

namespace DevComponents.DotNetBar.Ribbon
{
    public partial class QatCustomizeDialog { }
}

namespace DevComponents.DotNetBar
{
    /// <summary>Names of the predefined element style classes.</summary>
    public static class ElementStyleClassKeys
    {
        public const string ListViewKey = "ListViewBorder";
        public const string TextBoxBorderKey = "TextBoxBorder";
        public const string DateTimeInputBackgroundKey = "DateTimeInputBackground";
        public const string ItemPanelKey = "ItemPanel";
    }

    public enum eDesktopAlertColor { Default, DarkRed, DarkBlue, DarkGreen, DarkPurple, Orange, Black, BlueGray }
    public enum eAlertPosition { TopLeft, TopRight, BottomRight, BottomLeft }

    /// <summary>A small notification window near a screen corner that closes itself after some seconds.</summary>
    public static class DesktopAlert
    {
        public static void Show(string text) => Show(text, null, eDesktopAlertColor.Default, eAlertPosition.BottomRight, 5, 0, null);
        public static void Show(string text, Image image, eDesktopAlertColor color, eAlertPosition position, int autoCloseSeconds, long alertId, Action<long> clickAction)
        {
            var form = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, TopMost = true, StartPosition = FormStartPosition.Manual, Size = new Size(320, 90), BackColor = SystemColors.Info };
            var label = new Label { Dock = DockStyle.Fill, Text = text, Image = image, ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleCenter };
            label.Click += (s, e) => { clickAction?.Invoke(alertId); form.Close(); };
            form.Controls.Add(label);
            var area = Screen.PrimaryScreen.WorkingArea;
            form.Location = new Point(position == eAlertPosition.TopLeft || position == eAlertPosition.BottomLeft ? area.Left + 8 : area.Right - form.Width - 8,
                position == eAlertPosition.TopLeft || position == eAlertPosition.TopRight ? area.Top + 8 : area.Bottom - form.Height - 8);
            if (autoCloseSeconds > 0) { var t = new Timer { Interval = autoCloseSeconds * 1000 }; t.Tick += (s, e) => { t.Dispose(); form.Close(); }; t.Start(); }
            form.Show();
        }
    }
}
