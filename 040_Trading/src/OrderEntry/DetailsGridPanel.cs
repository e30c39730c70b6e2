/*
 * Shows a read-only, two-column grid of label and value rows that describe a symbol selection
 * helper and a set of measurements, and also holds static helpers that set or read single
 * properties. The constructor runs InitializeComponent first, which builds a panel docked to fill
 * this control, puts the grid inside it and adds two read-only columns that fill the width. It
 * then adds one row per value for each argument that is not null, and finally sorts the grid by
 * the label column. Three of the static helpers pick a branch by XORing two selector arguments.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;

namespace OrderEntry {
    internal sealed class DetailsGridPanel : UserControl {
        /// <summary>
        /// Container docked to fill this control; the grid is its only child, and both are 701 by
        /// 366 at design size.
        /// </summary>
        private PanelEx panel;
        /// <summary>
        /// First column added to the grid, holding the row labels; the constructor sorts on it, so
        /// rows appear in label order rather than in the order they are added.
        /// </summary>
        private GridColumn labelColumn;
        /// <summary>
        /// Its Ⴗ member is assigned the grid and its Ⴈ member the second (value) column in
        /// InitializeComponent; Dispose disposes its Ⴃ member when that member is set.
        /// </summary>
        private AccountTabsControl.ႣႷ parts;
        /// <summary>
        /// Either argument may be null, and its rows are then skipped; with both null the grid has
        /// its columns but no rows. InitializeComponent must run before any row is added, because
        /// it creates the grid that every later call reaches through parts.
        /// </summary>
        public DetailsGridPanel(SymbolSelectionHelper helper, Measurements measurements) {
            InitializeComponent();
            if (helper != null) {
                // Each row holds two cells that match the two columns: a resource label and the
                // value. The label is shown as it is, while the default, maximum, minimum and step
                // values are formatted with a format string and provider returned by helper calls.
                OrderEntryPanel.GetGridRows<GridContainer>(QuantityOrderPanel.GetPrimaryGrid<SuperGridControl>(parts.Ⴗ, 162, '\u0082'), 680, 'ˋ').Add(new GridRow(new object[]{Evdalor.Resources.Evdalor.ႭႨ(), helper.Label}));
                OrderEntryPanel.GetGridRows<GridContainer>(QuantityOrderPanel.GetPrimaryGrid<SuperGridControl>(parts.Ⴗ, 677, 'ʅ'), 950, 'ϕ').Add(new GridRow(new object[]{Evdalor.Resources.Evdalor.ႭႥ(), helper.DefaultValue.ToString(ComponentHelper.Ⴃ(null, 5, null, 1984322216), (IFormatProvider)ControlUtil.ႭႳ('ɢ', 615))}));
                OrderEntryPanel.GetGridRows<GridContainer>(QuantityOrderPanel.GetPrimaryGrid<SuperGridControl>(parts.Ⴗ, 148, '´'), 1016, 'Λ').Add(new GridRow(new object[]{Evdalor.Resources.Evdalor.ႭႳ(), helper.MaximumValue.ToString(ComponentHelper.Ⴃ(null, 5, null, 1984322216), (IFormatProvider)ControlUtil.ႭႳ('4', 49))}));
                OrderEntryPanel.GetGridRows<GridContainer>(QuantityOrderPanel.GetPrimaryGrid<SuperGridControl>(parts.Ⴗ, 721, '˱'), 435, 'ǐ').Add(new GridRow(new object[]{Evdalor.Resources.Evdalor.ႭႰ(), helper.MinimumValue.ToString(ComponentHelper.Ⴃ(null, 7, null, 1984322218), (IFormatProvider)ControlUtil.ႭႳ('ɦ', 611))}));
                OrderEntryPanel.GetGridRows<GridContainer>(QuantityOrderPanel.GetPrimaryGrid<SuperGridControl>(parts.Ⴗ, 387, 'ƣ'), 357, 'Ć').Add(new GridRow(new object[]{Evdalor.Resources.Evdalor.ႭႠ(), helper.StepValue.ToString(ComponentHelper.Ⴃ(null, 4, null, 1984322217), (IFormatProvider)ControlUtil.ႭႳ('ž', 379))}));
            }
            // Adds five rows in the order Reading3, Reading4, Reading1, Reading2, Reading5; the
            // sort at the end decides the order on screen. The last two rows are formatted with
            // the invariant culture instead of a provider from a helper.
            if (measurements != null) {
                OrderEntryPanel.GetGridRows<GridContainer>(QuantityOrderPanel.GetPrimaryGrid<SuperGridControl>(parts.Ⴗ, 305, 'đ'), 511, 'Ɯ').Add(new GridRow(new object[]{Evdalor.Resources.Evdalor.ႭႼ(), measurements.Reading3.ToString(ComponentHelper.Ⴃ(null, 7, null, 1984322218), (IFormatProvider)ControlUtil.ႭႳ('Ə', 394))}));
                OrderEntryPanel.GetGridRows<GridContainer>(QuantityOrderPanel.GetPrimaryGrid<SuperGridControl>(parts.Ⴗ, 891, '͛'), 769, '͢').Add(new GridRow(new object[]{Evdalor.Resources.Evdalor.ႥႷ(), measurements.Reading4.ToString(ComponentHelper.Ⴃ(null, 7, null, 1984322218), (IFormatProvider)ControlUtil.ႭႳ('ȏ', 522))}));
                OrderEntryPanel.GetGridRows<GridContainer>(QuantityOrderPanel.GetPrimaryGrid<SuperGridControl>(parts.Ⴗ, 766, '˞'), 168, 'Ë').Add(new GridRow(new object[]{Evdalor.Resources.Evdalor.ႥႤ(), measurements.Reading1.ToString(ComponentHelper.Ⴃ(null, 5, null, 1984322216), (IFormatProvider)ControlUtil.ႭႳ('ϭ', 1000))}));
                ((CustomCollection<GridElement>)((GridContainer)((SuperGridControl)parts.Ⴗ).PrimaryGrid).Rows).Add(new GridRow(new object[]{Evdalor.Resources.Evdalor.ႥႨ(), measurements.Reading2.ToString(ComponentHelper.Ⴃ(null, 0, null, 1984322221), global::System.Globalization.CultureInfo.InvariantCulture)}));
                ((CustomCollection<GridElement>)((GridContainer)((SuperGridControl)parts.Ⴗ).PrimaryGrid).Rows).Add(new GridRow(new object[]{Evdalor.Resources.Evdalor.ႣႷ(), measurements.Reading5.ToString(ComponentHelper.Ⴃ(null, 2, null, 1984322223), global::System.Globalization.CultureInfo.InvariantCulture)}));
            }
            ((SuperGridControl)parts.Ⴗ).PrimaryGrid.SetSort(labelColumn);
        }
        /// <summary>
        /// The base call disposes child controls, which covers the panel and the grid inside it, so
        /// only the extra parts member is released here.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && parts.Ⴃ != null) {
                parts.Ⴃ.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Layout stays suspended while properties are set and is resumed at the end without
        /// forcing a layout pass. The grid is set to read-only with single selection, no checkboxes
        /// or tree buttons, and a 40-pixel row header that shows numbers starting from 1. Editing
        /// is turned off, while resizing of the row header and of rows is turned on. Scaling
        /// follows the font, with design dimensions of 7 by 14.
        /// </summary>
        private void InitializeComponent() {
            panel = new PanelEx();
            parts.Ⴗ = new beeUI.beeSuperGrid();
            labelColumn = new GridColumn();
            parts.Ⴈ = new GridColumn();
            Evdalor.Controls.CtlLogin.Ⴄ<Control>(panel, '˨', 'ʍ');
            OrderEntryPanel.SuspendControlLayout<Control>(this, 'ƽ', 462);
            ControlHelpers.Ⴄ<PanelEx>(panel, ColorHelper.Ⴜ('l', 60), 917, 'ϑ');
            Evdalor.Controls.CtlLogin.ႥႭ<PanelEx>(panel, (eDotNetBarStyle)9, 'Š', 265);
            Evdalor.Resources.Evdalor.Ⴜ<Control>(panel, 208, 'ý').Add(parts.Ⴗ);
            ColorHelpers.ႨႭ<PanelEx>(panel, global::System.Drawing.Color.Empty, 457, 'Ǜ');
            ControlHelpers.ႨႳ<Control>(panel, global::System.Windows.Forms.DockStyle.Fill, '\u0089', 223);
            SetLocation<Control>(panel, new global::System.Drawing.Point(0, 0), 482, 'Ƕ');
            ControlUtil.ႳႰ<Control, string>(panel, ComponentHelper.Ⴃ(null, 8, null, 1984322289), 490, 506);
            AccountTabsControl.SetControlSize<Control>(panel, new global::System.Drawing.Size(701, 366), 'ʏ', 664);
            SetAlignment<ItemStyle>(AccountTabsControl.GetItemStyle<PanelEx>(panel, '̽', 771), global::System.Drawing.StringAlignment.Center, 607, 'ɇ');
            Evdalor.Resources.ErrorMessages.ႣႤ<ColorEx>(OrderEntryPanel.GetBackColor<ItemStyle>(AccountTabsControl.GetItemStyle<PanelEx>(panel, 'X', 102), 'Ǉ', 453), (eColorSchemePart)51, 'Ŵ', 376);
            AccountTabsControl.SetBorderType<ItemStyle>(AccountTabsControl.GetItemStyle<PanelEx>(panel, 'ʁ', 703), (DevComponents.DotNetBar.eBorderType)1, 74, '\u0018');
            Evdalor.Resources.ErrorMessages.ႣႤ<ColorEx>(ComponentHelper.ႰႭ<ItemStyle>(AccountTabsControl.GetItemStyle<PanelEx>(panel, 'Ǉ', 505), 'ȯ', 554), (eColorSchemePart)53, 'ÿ', 243);
            Evdalor.Resources.ErrorMessages.ႣႤ<ColorEx>(ControlUtil.ႭႷ<ItemStyle>(AccountTabsControl.GetItemStyle<PanelEx>(panel, 'ʩ', 663), '̧', '͡'), (eColorSchemePart)54, 'õ', 249);
            ComponentHelper.ႰႷ<ItemStyle>(AccountTabsControl.GetItemStyle<PanelEx>(panel, 'ͯ', 849), 90, 315, 'Ŋ');
            ControlUtil.ႭႰ<Control>(panel, 5, 796, 806);
            Evdalor.Resources.Evdalor.Ⴍ<Control>(parts.Ⴗ, ResourceStore.PickColor(628, 606), 371, 360);
            ControlHelpers.ႨႳ<Control>(parts.Ⴗ, global::System.Windows.Forms.DockStyle.Fill, 'ʝ', 715);
            AccountTabsControl.SetExpandButtonType<SuperGridControl>(parts.Ⴗ, (DevComponents.DotNetBar.SuperGrid.ExpandButtonType)0, 702, 722);
            OrderEntryPanel.SetForeColor<Control>(parts.Ⴗ, Evdalor.Resources.Evdalor.Ⴗ(736, 664), '˂', 657);
            ComponentHelper.ႰႤ<SuperGridControl, string>(parts.Ⴗ, OrderEntryPanel.GetLocalizedString(1754866247, '¹', 6), 867, 871);
            SetLocation<Control>(parts.Ⴗ, new global::System.Drawing.Point(0, 0), 24, '\u000C');
            ControlUtil.ႳႰ<Control, string>(parts.Ⴗ, OrderEntryPanel.GetLocalizedString(1754866282, '\u0097', 2), 34, 50);
            SetGridPanelFlags<GridPanel>(QuantityOrderPanel.GetPrimaryGrid<SuperGridControl>(parts.Ⴗ, 406, 'ƶ'), false, 232, 132);
            SetGridPanelFlags<GridPanel>(QuantityOrderPanel.GetPrimaryGrid<SuperGridControl>(parts.Ⴗ, 623, 'ɏ'), true, 960, 941);
            SetGridPanelFlags<GridPanel>(QuantityOrderPanel.GetPrimaryGrid<SuperGridControl>(parts.Ⴗ, 167, '\u0087'), true, 253, 147);
            ControlHelpers.ႨႨ<GridPanel>(QuantityOrderPanel.GetPrimaryGrid<SuperGridControl>(parts.Ⴗ, 801, '́'), ColumnAutoSizeMode.Fill, '\u009B', 248);
            ColorHelpers.ႨႤ<GridColumnHeader>(OrderEntryPanel.GetColumnHeader<GridPanel>(QuantityOrderPanel.GetPrimaryGrid<SuperGridControl>(parts.Ⴗ, 638, 'ɞ'), 'ó', 144), 40, 813, '̋');
            Evdalor.Resources.Evdalor.ႤႤ<GridColumn, GridColumnCollection>(Evdalor.Controls.CtlLogin.ႥႥ<GridPanel>(QuantityOrderPanel.GetPrimaryGrid<SuperGridControl>(parts.Ⴗ, 221, 'ý'), 286, 268), labelColumn, 'ý', 173);
            Evdalor.Resources.Evdalor.ႤႤ<GridColumn, GridColumnCollection>(Evdalor.Controls.CtlLogin.ႥႥ<GridPanel>(QuantityOrderPanel.GetPrimaryGrid<SuperGridControl>(parts.Ⴗ, 785, '̱'), 384, 402), parts.Ⴈ, '̽', 877);
            OrderEntryPanel.SetExpandButtonType<GridPanel>(QuantityOrderPanel.GetPrimaryGrid<SuperGridControl>(parts.Ⴗ, 645, 'ʥ'), (DevComponents.DotNetBar.SuperGrid.ExpandButtonType)2, 559, 'ɿ');
            ComponentHelper.ႰႨ<GridPanel>(QuantityOrderPanel.GetPrimaryGrid<SuperGridControl>(parts.Ⴗ, 233, 'É'), (FilterLevel)0, 724, 'ʲ');
            QuantityOrderPanel.SetWatermarkText<GridGroupByRow, string>(ColorHelper.ႣႨ<GridPanel>(QuantityOrderPanel.GetPrimaryGrid<SuperGridControl>(parts.Ⴗ, 351, 'ſ'), 455, 387), OrderEntryPanel.GetLocalizedString(1754866289, 'Á', 5), '\u0097', 218);
            ((SuperGridControl)parts.Ⴗ).PrimaryGrid.MultiSelect = false;
            ((GridContainer)((SuperGridControl)parts.Ⴗ).PrimaryGrid).ReadOnly = true;
            ((SuperGridControl)parts.Ⴗ).PrimaryGrid.RowHeaderIndexOffset = 1;
            ((SuperGridControl)parts.Ⴗ).PrimaryGrid.RowHeaderWidth = 40;
            ((GridContainer)((SuperGridControl)parts.Ⴗ).PrimaryGrid).ShowCheckBox = false;
            ((SuperGridControl)parts.Ⴗ).PrimaryGrid.ShowDropShadow = false;
            ((SuperGridControl)parts.Ⴗ).PrimaryGrid.ShowRowGridIndex = true;
            ((GridContainer)((SuperGridControl)parts.Ⴗ).PrimaryGrid).ShowTreeButton = false;
            ((Control)parts.Ⴗ).Size = new global::System.Drawing.Size(701, 366);
            ((Control)parts.Ⴗ).TabIndex = 0;
            ((Control)parts.Ⴗ).Text = ResourceStore.DecodeString(null, 102030130, 1);
            labelColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            labelColumn.HeaderText = OrderEntryPanel.GetLocalizedString(1754866217, '\u007F', 8);
            labelColumn.Name = ResourceStore.DecodeString(null, 102030082, 1);
            labelColumn.ReadOnly = true;
            parts.Ⴈ.AutoSizeMode = ColumnAutoSizeMode.Fill;
            parts.Ⴈ.HeaderText = ResourceStore.DecodeString(null, 102030100, 5);
            parts.Ⴈ.Name = ComponentHelper.Ⴃ(null, 2, null, 1984322228);
            parts.Ⴈ.ReadOnly = true;
            base.AutoScaleDimensions = new global::System.Drawing.SizeF(7f, 14f);
            base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(panel);
            this.Font = new global::System.Drawing.Font(OrderEntryPanel.GetLocalizedString(1754866218, 'q', 2), 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            base.Name = OrderEntryPanel.GetLocalizedString(1754866224, 'W', 1);
            base.Size = new global::System.Drawing.Size(701, 366);
            panel.ResumeLayout(false);
            base.ResumeLayout(false);
        }
        /// <summary>
        /// Runs once, before the first instance is created or any static member is used.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        static DetailsGridPanel() {
            ControlHelpers.Ⴗ();
        }
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.Keys GetKeyCode<T0>(T0 args, short check1, int check2) where T0 : global::System.Windows.Forms.KeyEventArgs {
            // KeyCode holds the key without its modifier flags, so Shift+A gives Keys.A.
            return args.KeyCode;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static string[] SplitText<T0>(T0 text, char[] separators, global::System.StringSplitOptions options, char check1, char check2) where T0 : class {
            // text must be a string at run time; any other type throws InvalidCastException, and
            // null throws when Split is called.
            return ((string)(object)text).Split(separators, options);
        }
        [global::System.Security.SecuritySafeCritical]
        internal static void SetCornerType<T0>(T0 style, global::DevComponents.DotNetBar.eCornerType cornerType, short check1, short check2) where T0 : ElementStyle {
            style.CornerType = cornerType;
        }
        /// <summary>
        /// Passes the call to calneVo.Extensions.IsValidPrice and returns its answer unchanged.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static bool IsValidPrice(double price, char check1, short check2) {
            return calneVo.Extensions.IsValidPrice(price);
        }
        [global::System.Security.SecuritySafeCritical]
        internal static void SetTextColor<T0>(T0 button, global::System.Drawing.Color color, int check1, int check2) where T0 : ButtonX {
            button.TextColor = color;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static DataFeed.Tick GetCachedTick<T0>(T0 key, int check1, short check2) where T0 : class {
            // The 'as' cast yields null when the cached value is missing or is not a Tick, so
            // callers must check for null.
            return DataFeed.TickCache.GetCacheDataByKey((string)(object)key) as DataFeed.Tick;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static global::DevComponents.Editors.InputButtonSettings GetButtonSettings<T0>(T0 input, int check1, int check2) where T0 : global::DevComponents.Editors.NumericInputBase {
            return input.ButtonFreeText;
        }
        /// <summary>
        /// InitializeComponent uses this to center the panel's item style.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static void SetAlignment<T0>(T0 style, global::System.Drawing.StringAlignment alignment, short check1, char check2) where T0 : ItemStyle {
            style.Alignment = alignment;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ItemStyle GetTitleStyle<T0>(T0 expandablePanel, short check1, int check2) where T0 : ExpandablePanel {
            return expandablePanel.TitleStyle;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static void ResetInputPosition2<T0>(T0 control, int check1, char check2) where T0 : global::DevComponents.Editors.VisualControlBase {
            control.ResetInputPosition();
        }
        /// <summary>
        /// Used in InitializeComponent to place both the panel and the grid at the origin.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static void SetLocation<T0>(T0 control, global::System.Drawing.Point location, short check1, char check2) where T0 : global::System.Windows.Forms.Control {
            control.Location = location;
        }
        /// <summary>
        /// Which property is set depends on selector1 XOR selector2 minus 108. From
        /// InitializeComponent, (232, 132) gives 108, so case 0 sets AllowEdit; (960, 941) gives
        /// 109, so case 1 sets AllowRowHeaderResize; (253, 147) gives 110, so case 2 sets
        /// AllowRowResize. Any other result sets nothing.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static void SetGridPanelFlags<T0>(T0 grid, bool value, short selector1, short selector2) where T0 : GridPanel {
            switch ((selector1 ^ selector2) - 108) {
            case 0:
                grid.AllowEdit = value;
                break;
            case 1:
                grid.AllowRowHeaderResize = value;
                break;
            case 2:
                grid.AllowRowResize = value;
                break;
            }
        }
        [global::System.Security.SecuritySafeCritical]
        internal static void SetGradientColors<T0>(T0 colorTable, global::System.Drawing.Color[] colors, short check1, short check2) where T0 : DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable {
            colorTable.Colors = colors;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static void SetFilterCancel<T0>(T0 args, bool cancel, char check1, short check2) where T0 : GridFilterHelpOpeningEventArgs {
            args.Cancel = cancel;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static void SetNoRowsText<T0, T1>(T0 grid, T1 text, short check1, short check2) where T0 : GridPanel where T1 : class {
            grid.NoRowsText = (string)(object)text;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static void SetFilterMatchType<T0>(T0 grid, FilterMatchType matchType, short check1, char check2) where T0 : GridPanel {
            grid.FilterMatchType = matchType;
        }
        /// <summary>
        /// Delegate.Remove takes out the last match of handler from source's invocation list and
        /// returns a new delegate, or null when the list ends up empty. source itself is left
        /// unchanged, so the caller must store the result.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Delegate RemoveHandler<T0, T1>(T1 source, T0 handler, short check1, short check2) where T0 : Delegate where T1 : Delegate {
            return global::System.Delegate.Remove(source, handler);
        }
        [global::System.Security.SecuritySafeCritical]
        internal static DataFeed.SymbolSelection GetSymbolSelection<T0>(T0 request, int check1, short check2) where T0 : DataFeed.OrderRequest {
            return request.SymbolSelection;
        }
        /// <summary>
        /// Setting NoDelay to true turns off Nagle's algorithm, so small writes are sent at once
        /// instead of being grouped.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static void SetNoDelay<T0>(T0 socket, bool noDelay, short check1, int check2) where T0 : global::System.Net.Sockets.Socket {
            socket.NoDelay = noDelay;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static void SetValue<T0>(T0 target, long value, char check1, short check2) where T0 : calneVo.ThreadSafeLong {
            target.Value = value;
        }
        /// <summary>
        /// The choice depends on selector2 XOR selector1 minus 3. An XOR of 4 returns High, 5
        /// returns Low and 6 returns Open; any other value, for example an XOR of 3, returns
        /// Volume.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static double GetBarValue<T0>(T0 bar, short selector1, char selector2) where T0 : DataFeed.BarInterface {
            switch ((selector2 ^ selector1) - 3) {
            case 1:
                return bar.High;
            case 2:
                return bar.Low;
            case 3:
                return bar.Open;
            default:
                return bar.Volume;
            }
        }
        /// <summary>
        /// Uses selector2 XOR selector1 minus 43: 0 adds minutes, 1 adds hours and 2 adds days. The
        /// result is returned and date stays as it was, because DateTime values cannot change. Any
        /// other selector returns default(DateTime).
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static System.DateTime AddToDate(ref System.DateTime date, double amount, char selector1, char selector2) {
            switch ((selector2 ^ selector1) - 43) {
            case 0:
                return date.AddMinutes(amount);
            case 1:
                return date.AddHours(amount);
            case 2:
                return date.AddDays(amount);
            default:
                return default(System.DateTime);
            }
        }
        [global::System.Security.SecuritySafeCritical]
        internal static void SetBracketOrderType<T0>(T0 order, DataFeed.BracketOrderType bracketOrderType, int check1, short check2) where T0 : DataFeed.RealMarketOrder {
            order.BracketOrderType = bracketOrderType;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static string GetIdentifier<T0>(T0 selection, int check1, int check2) where T0 : DataFeed.SymbolSelection {
            return (string)(object)selection.Identifier;
        }
        /// <summary>
        /// callback must be an OnMultiLegSubscriptionCompletedDelegate; any other type throws
        /// InvalidCastException before the call is made.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static void InvokeCompleted<T0, T1>(T0 callback, T1 symbol, DataFeed.SubscriptionConnectionResult result, short check1, char check2) where T0 : class where T1 : DataFeed.MultiLegSymbol {
            ((DataFeed.OnMultiLegSubscriptionCompletedDelegate)(object)callback)(symbol, result);
        }
        /// <summary>
        /// An index outside the string throws IndexOutOfRangeException.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static char GetCharAt<T0>(T0 text, int index, char check1, int check2) where T0 : class {
            return ((string)(object)text)[index];
        }
        /// <summary>
        /// Because the call is made here, it returns the assembly that contains this class, not the
        /// caller's assembly.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static System.Reflection.Assembly LoadExecutingAssembly(char check1, char check2) {
            return Assembly.GetExecutingAssembly();
        }
        /// <summary>
        /// The time is returned in local time. For a path that does not exist,
        /// File.GetLastWriteTime does not throw but returns a fixed placeholder value.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static System.DateTime GetLastWriteTime<T0>(T0 path, short check1, int check2) where T0 : class {
            return File.GetLastWriteTime((string)(object)path);
        }
    }
}
