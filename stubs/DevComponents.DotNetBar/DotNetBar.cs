// Stands in for DevComponents DotNetBar (DevComponents.DotNetBar): plain WinForms-based controls, items and style holders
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


namespace DevComponents.DotNetBar
{
    public enum eColorSchemePart { None, PanelBorder, PanelBackground, PanelText, PanelBackground2, ItemText, BarBackground, ItemPressedBackground2, ItemPressedBackground, BarDockedBorder, BarBackground2, BarDockedBackground2, BarDockedBackground, ItemPressedBorder, ItemPressedText, BarDockedText, ButtonPressedBackground2, ButtonPressedBackground, Border, TabPanelBackground, ButtonHotBorder, ItemCheckedBackground }
    public enum eDotNetBarStyle { StyleManagerControlled, Metro, OfficeMobile2014, Office2007, Office2016, VS2015, Office2010, VS2010, VisualStudio2012Light, Office2013, OfficeXP, Office2003, VS2005, Windows7, OfficeMobile, Office }
    public enum eCornerType { Square, Rounded, Diagonal, Inherit }
    public enum eBorderType { None, SingleLine, RaisedInner, Sunken, Etched, Bump, Raised, Double, DoubleLine }
    public enum eStyleBorderType { None, Solid, Etched, Dash, Dot, DashDot, DashDotDot, Double }
    public enum eShortcut { None, F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, AltDown, CtrlA, CtrlC, CtrlV, CtrlX, CtrlZ, CtrlY, CtrlS, CtrlO, CtrlN, CtrlP, CtrlF, Del, Ins, AltDel }
    public enum eImagePosition { Left, Right, Top, Bottom }
    public enum eStyleTextAlignment { Near, Center, Far }
    public enum eTabItemColor { Default, Silver, BlueWithBackground, GreenWithBackground, Yellow, PurpleWithBackground, YellowWithBackground, Teal, RedWithBackground, Blue, SilverWithBackground, CyanWithBackground, YellowOrangeMist, Green, Tan, SilverMist, Office2013, Office2013WithBackground, RedMist, MagentaMist, OrangeMist, YellowOrangeNeon, Special, Orange, LemonMist, OrangeWithBackground, Lime, Office2010BackstageBlue, PurpleMist, BlueMist, Apple, BlueOrb, Brown, CadetBlue, Cyan, DarkBlue, DeepPurple, GreenOrb, Indigo, LemonLime, Magenta, MagentaWithBackground, Maroon, OrangeOrb, PaleBlue, Pink, Purple, PurpleOrb, Red, RedOrb, Rose, Sand, Sky, Slate, YellowOrb }
    public enum eButtonColor { None, Flat, OrangeWithBackground, BlueWithBackground, MagentaWithBackground, Office2007WithBackground, BlueOrb, Magenta, Orange, Blue }
    [Flags] public enum eAmbientSettings { None = 0, All = 126, ChildControls = 2, ForeColor = 4, BackColor = 8, BackgroundColor = 16, ForegroundColor = 32, TextColor = 64 }
    public enum eSuperTabStyle { Office2007, Office2010BackstageBlue, OneNote2007, VisualStudio2008Dock, VisualStudio2008Document, WinMediaPlayer12, OfficeMobile2014 }
    public enum eSplitterStyle { Default, Office2007, MultiPane, Office2003, Mozilla }
    public enum eTabStripAlignment { Top, Bottom, Left, Right }
    public enum eButtonStyle { Default, ImageAndText, TextOnlyAlways }
    public enum eSuperTabLayoutType { SingleLine, SingleLineFit, MultiLine }
    public enum eHotTrackingStyle { None, Default, Color, Image }
    public enum eOrientation { Horizontal, Vertical }
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    public enum eMenuVisibility { VisibleIfRecentlyUsed, VisibleAlways }
    public enum eScrollBarAppearance { Default, ApplicationScroll }
    public enum eDoubleClickBarBehavior { None, Always, Auto, Default }
    public enum eMicroChartType { LineChart, PlotChart, ScatterChart, AreaChart, BarChart, ColumnChart, WinLoseChart, OpenHighLowCloseChart, HighLowCloseChart, PieChart, Area, Column, Line, WinLose }
    public enum eDockSide { None, Left, Right, Top, Bottom, Document }
    public enum eBarType { Toolbar, Menu, StatusBar, DockWindow, MenuBar }
    public enum eBorderSide { None, Left, Right, Top, Bottom, All }
    public enum eGrabHandleStyle { None, Office2007, ResizeHandle }
    public enum eProgressBarItemColor { Normal, Paused, Error }
    public enum eItemAlignment { Near, Center, Far }
    public enum eProgressItemType { Standard, Marquee }
    public enum eStyle { Office2007, Metro, VisualStudio2010Blue }
    public enum eMicroChartTextPosition { Top, Bottom, Left, Right }
    public enum eTitlePosition { Top, Bottom }
    public enum eLayoutType { Horizontal, Vertical, DockContainer, TaskList }
    public enum eCheckBoxPosition { Left, Right, Top, Bottom }
    public enum ePopupAnimation { ManagerControlled, Fade, Slide, Unfold, None, SystemDefault }
    public enum eTaskDialogResult { None, Ok, Cancel, Yes, No, Custom1, Custom2, Custom3 }
    public enum eWatermarkBehavior { HideOnFocus, HideNonEmpty }
    public enum ePropertyGridHelpType { HidePanel, Panel, SuperTooltip }
    public enum eDockContainerClose { ContainerAndControl, ItemOnly, Yes }
    public partial class ElementStyle : Component { }
    public partial class ItemStyle : Component { }
    public partial class ColorEx { }
    public partial class SubItemsCollection : CollectionBase, IEnumerable<BaseItem> { }
    public partial class BaseItem : Component { }
    public partial class PopupItem : BaseItem { }
    public partial class ImageItem : PopupItem { }
    public partial class ButtonItem : ImageItem { }
    public partial class ApplicationButton : ButtonItem { }
    public partial class RibbonTabItem : ButtonItem { }
    public partial class ColorPickerDropDown : ButtonItem { }
    public partial class LabelItem : BaseItem { }
    public partial class ItemContainer : ImageItem { }
    public partial class ControlContainerItem : ImageItem { }
    public partial class TextBoxItem : ImageItem { }
    public partial class ComboBoxItem : ImageItem { }
    public partial class CheckBoxItem : BaseItem { }
    public partial class SwitchButtonItem : BaseItem { }
    public partial class ProgressBarItem : ImageItem { }
    public partial class CircularProgressItem : BaseItem { }
    public partial class GalleryContainer : ItemContainer { }
    public partial class GalleryGroup : Component { }
    public partial class QatCustomizeItem : BaseItem { }
    public partial class DockContainerItem : ImageItem { }
    public partial class SuperTabItem : BaseItem { }
    public partial class SuperTabControlBox : BaseItem { }
    public partial class SuperTabMenuBox : PopupItem { }
    public partial class SuperTabCloseBox : BaseItem { }
    public partial class BarItems : SubItemsCollection { }
    public partial class PanelEx : Panel, DevComponents.DotNetBar.Controls.INonClientControl, ISupportInitialize { public void BeginInit() { } public void EndInit() { } }
    public partial class PanelControl : Panel { }
    public partial class ExpandablePanel : PanelEx { }
    public partial class PanelDockContainer : PanelEx { }
    public partial class ButtonX : Button, PopupItemControl { }
    public partial class ColorPickerButton : ButtonX { }
    public partial class LabelX : Label, BaseItemControl { }
    public partial class ExpandableSplitter : Splitter { }
    public partial class SuperTabControl : Panel { }
    public partial class SuperTabControlPanel : PanelControl { }
    public partial class RibbonControl : Panel { }
    public partial class RibbonPanel : PanelControl { }
    public partial class RibbonBar : Panel, ItemControl, ISupportInitialize { public void BeginInit() { } public void EndInit() { } }
    public partial class RibbonForm : OfficeForm { }
    public partial class OfficeForm : Form { }
    public partial class Bar : Panel, ItemControl, ISupportInitialize { public void BeginInit() { } public void EndInit() { } }
    public partial class ContextMenuBar : Bar { }
    public partial class DockSite : Panel { }
    public partial class DocumentBaseContainer { }
    public partial class DocumentDockContainer : DocumentBaseContainer { }
    public partial class DocumentBarContainer : DocumentBaseContainer { }
    public partial class DotNetBarManager : Component { }
    public partial class StyleManager : Component { }
    public partial class StyleManagerAmbient : Component { }
    public partial class SuperTooltip : Component { }
    public partial class SuperTooltipInfo { }
    public partial class Wizard : Panel { }
    public partial class WizardPage : Panel { }
    public partial class WizardPageCollection : Collection<WizardPage> { }
    public partial interface BaseItemControl { }
    public partial interface ItemControl : BaseItemControl { }
    public partial interface PopupItemControl : BaseItemControl { }
    public partial class MicroChart : Control, ISupportInitialize { public void BeginInit() { } public void EndInit() { } }
    public partial class AdvPropertyGrid : PropertyGrid, ISupportInitialize { public void BeginInit() { } public void EndInit() { } }
    public partial class RibbonLocalization { }
    public static partial class MessageBoxEx { }
    public partial class ShortcutsCollection : Collection<eShortcut> { }
    public partial class ExpandedChangeEventArgs : EventArgs { }
    public delegate void ExpandChangeEventHandler(object sender, ExpandedChangeEventArgs e);
    public partial class CheckBoxChangeEventArgs : EventArgs { }
    public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);
    public partial class SuperTabStripSelectedTabChangedEventArgs : EventArgs { }
    public partial class SuperTabStripSelectedTabChangingEventArgs : CancelEventArgs { }
    public partial class SuperTabStripTabItemCloseEventArgs : CancelEventArgs { }
    public partial class DockTabClosingEventArgs : EventArgs { }
    public delegate void DockTabClosingEventHandler(object sender, DockTabClosingEventArgs e);
    public partial class DockTabChangeEventArgs : EventArgs { }
    public partial class ActiveDockContainerChangedEventArgs : EventArgs { }
    public partial class QatCustomizeDialogEventArgs : CancelEventArgs { }
    public delegate void QatCustomizeDialogEventHandler(object sender, QatCustomizeDialogEventArgs e);
    public partial class MarkupLinkClickEventArgs : EventArgs { }
    public delegate void MarkupLinkClickEventHandler(object sender, MarkupLinkClickEventArgs e);
    public partial class PopupOpenEventArgs : EventArgs { }
}
