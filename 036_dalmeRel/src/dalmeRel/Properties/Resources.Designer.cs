namespace dalmeRel.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        static Resources() {
            global::Support.ChartSelectionForm.HookResourceResolver();
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceStore {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("dalmeRel.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static void GetBarValues<T0>(T0 series, int index, ref System.DateTime date, ref double open, ref double high, ref double low, ref double close, ref double volume, char key1, short key2) where T0 : global::DataFeed.BarSerieInterface {
            if (((key1 ^ key2) - 73) == 0) {
                series.GetItem(index, out date, out open, out high, out low, out close, out volume);
            }
        }
        
        internal static int AddDataPoint<T0, T1>(T0 points, T1 xValue, object[] yValues, short key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCollection {
            if (((key1 ^ key2) - 27) == 0) {
                return points.AddXY((object)xValue, yValues);
            }
            return 4;
        }
        
        internal static System.Drawing.Color GetCanvasColor(ref DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, char key1, char key2) {
            if (((key1 ^ key2) - 30) == 0) {
                return parameters.CanvasColor;
            }
            return default(System.Drawing.Color);
        }
        
        internal static void SuspendControlLayout<T0>(T0 control, char key1, int key2) where T0 : System.Windows.Forms.Control {
            if (((key1 ^ key2) - 56) == 0) {
                control.SuspendLayout();
            }
        }
        
        internal static void SetItemAlignment<T0>(T0 style, System.Drawing.StringAlignment alignment, short key1, short key2) where T0 : DevComponents.DotNetBar.ItemStyle {
            if (((key1 ^ key2) - 44) == 0) {
                style.Alignment = alignment;
            }
        }
        
        internal static DevComponents.DotNetBar.ColorEx GetItemColor<T0>(T0 style, int key1, int key2) where T0 : DevComponents.DotNetBar.ItemStyle {
            switch ((key1 ^ key2) - 39) {
                case 0:
                    return style.BackColor2;
                case 1:
                    return style.BorderColor;
                default:
                    return null;
            }
        }
        
        internal static System.Windows.Forms.DataVisualization.Charting.LegendCollection GetChartLegends<T0>(T0 chart, short key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart {
            if (((key1 ^ key2) - 70) == 0) {
                return (object)chart.Legends as System.Windows.Forms.DataVisualization.Charting.LegendCollection;
            }
            return null;
        }
        
        internal static global::DataFeed.IDataFeed SelectFeed<T0>(T0 selection, short key1, short key2) where T0 : global::DataFeed.SymbolSelection {
            if (((key1 ^ key2) - 14) == 0) {
                return global::DataFeed.DataManager.SelectDataFeed(selection) as global::DataFeed.IDataFeed;
            }
            return null;
        }
        
        internal static void SetControlEnabled<T0>(T0 control, bool enabled, int key1, char key2) where T0 : System.Windows.Forms.Control {
            if (((key1 ^ key2) - 120) == 0) {
                control.Enabled = enabled;
            }
        }
        
        internal static void SetValueChangedTrigger<T0>(T0 input, DevComponents.Editors.eTriggerType trigger, char key1, short key2) where T0 : DevComponents.Editors.NumericInputBase {
            if (((key1 ^ key2) - 30) == 0) {
                input.ValueChangedTrigger = trigger;
            }
        }
        
        internal static void WriteStreamBytes<T0>(T0 stream, byte[] buffer, int offset, int count, short key1, char key2) where T0 : System.IO.Stream {
            if (((key1 ^ key2) - 36) == 0) {
                stream.Write(buffer, offset, count);
            }
        }
        
        internal static byte[] ToByteArray<T0>(T0 stream, char key1, int key2) where T0 : System.IO.MemoryStream {
            if (((key1 ^ key2) - 58) == 0) {
                return stream.ToArray();
            }
            return null;
        }
        
        internal static object InvokeDelegate<T0, T1>(T1 control, T0 method, char key1, short key2) where T0 : System.Delegate where T1 : System.Windows.Forms.Control {
            if (((key1 ^ key2) - 61) == 0) {
                return control.Invoke(method);
            }
            return null;
        }
        
        internal static void ApplyGridPanelOptions<T0>(T0 panel, bool value, char key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel {
            switch ((key1 ^ key2) - 14) {
                case 0:
                    panel.ShowRowHeaders = value;
                    break;
                case 1:
                    panel.ShowDropShadow = value;
                    break;
                case 2:
                    panel.ShowWhitespaceRowLines = value;
                    break;
                case 3:
                    panel.ShowTreeButtons = value;
                    break;
                case 4:
                    panel.ShowTreeLines = value;
                    break;
            }
        }
        
        internal static double GetRowValue<T0>(T0 row, short key1, char key2) where T0 : global::lorreRia.RowTag {
            switch ((key1 ^ key2) - 34) {
                case 0:
                    return row.ProfitLoss;
                case 1:
                    return row.GetLastPrice();
                case 2:
                    return row.FastTradingQuantity;
                default:
                    return 0.5536829402675915;
            }
        }
        
        internal static double GetRowPrice<T0>(T0 row, short key1, char key2) where T0 : global::lorreRia.RowTag {
            switch ((key1 ^ key2) - 59) {
                case 0:
                    return row.AveragePrice;
                case 1:
                    return row.Last;
                case 2:
                    return row.Bid;
                default:
                    return 0.5285390559437867;
            }
        }
        
        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetMouseCell<T0>(T0 args, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCellMouseEventArgs {
            if (((key1 ^ key2) - 80) == 0) {
                return args.GridCell;
            }
            return null;
        }
        
        internal static double ToDoubleValue<T0>(T0 value, int key1, short key2) {
            if (((key1 ^ key2) - 6) == 0) {
                return global::calneVo.Extensions.ConvertToDouble((object)value);
            }
            return 0.4611732573857031;
        }
        
        internal static void ApplyGridPanelFlags<T0>(T0 panel, bool value, short key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel {
            switch ((key1 ^ key2) - 25) {
                case 0:
                    panel.AllowRowResize = value;
                    break;
                case 1:
                    panel.ShowToolTips = value;
                    break;
                case 2:
                    panel.KeepRowsSorted = value;
                    break;
            }
        }
        
        internal static void SetIndicatorBackColor<T0>(T0 output, System.Drawing.Color color, int key1, char key2) where T0 : global::beeScripts.TIndicatorOutput {
            if (((key1 ^ key2) - 76) == 0) {
                output.DefaultBackColor = color;
            }
        }
        
        internal static int ToArgbValue(ref System.Drawing.Color color, char key1, short key2) {
            if (((key1 ^ key2) - 44) == 0) {
                return color.ToArgb();
            }
            return 0;
        }
        
        internal static int AddColumn<T0, T1>(T1 columns, T0 column, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn where T1 : DevComponents.DotNetBar.SuperGrid.GridColumnCollection {
            if (((key1 ^ key2) - 33) == 0) {
                return columns.Add(column);
            }
            return 15;
        }
        
        internal static void SetButtonImage<T0, T1>(T1 button, T0 image, char key1, int key2) where T0 : System.Drawing.Image where T1 : DevComponents.DotNetBar.ButtonX {
            if (((key1 ^ key2) - 12) == 0) {
                button.Image = image;
            }
        }
        
        internal static System.Drawing.Color GetControlColor<T0>(T0 control, short key1, int key2) where T0 : System.Windows.Forms.Control {
            switch ((key1 ^ key2) - 98) {
                case 0:
                    return control.BackColor;
                case 1:
                    return control.ForeColor;
                default:
                    return default(System.Drawing.Color);
            }
        }
        
        internal static int MinOfValues(int first, int second, int key1, short key2) {
            if (((key1 ^ key2) - 117) == 0) {
                return System.Math.Min(first, second);
            }
            return key1;
        }
        
        internal static void SetCellEditorDirty<T0, T1>(T0 cell, T1 editor, short key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell where T1 : DevComponents.DotNetBar.SuperGrid.IGridCellEditControl {
            if (((key1 ^ key2) - 28) == 0) {
                cell.SetEditorDirty(editor);
            }
        }
        
        internal static System.Drawing.Size GetControlSize<T0>(T0 control, int key1, short key2) where T0 : System.Windows.Forms.Control {
            if (((key1 ^ key2) - 40) == 0) {
                return control.Size;
            }
            return default(System.Drawing.Size);
        }
        
        internal static DevComponents.DotNetBar.SuperGrid.Style.Background GetVisualBackground<T0>(T0 style, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle {
            switch ((key1 ^ key2) - 86) {
                case 0:
                case 1:
                    return style.Background as DevComponents.DotNetBar.SuperGrid.Style.Background;
                default:
                    return null;
            }
        }
        
        internal static void SetToolStripVisible<T0>(T0 item, bool visible, short key1, int key2) where T0 : System.Windows.Forms.ToolStripItem {
            if (((key1 ^ key2) - 98) == 0) {
                item.Visible = visible;
            }
        }
        
        internal static void SetTooltipHeaderFooter<T0>(T0 info, bool visible, short key1, int key2) where T0 : DevComponents.DotNetBar.SuperTooltipInfo {
            switch ((key1 ^ key2) - 125) {
                case 0:
                    info.FooterVisible = visible;
                    break;
                case 1:
                    info.HeaderVisible = visible;
                    break;
            }
        }
        
        internal static void SetTooltipMaxWidth<T0>(T0 tooltip, int width, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperTooltip {
            if (((key1 ^ key2) - 19) == 0) {
                tooltip.MaximumWidth = width;
            }
        }
        
        internal static void SetToolStripTag<T0, T1>(T1 item, T0 tag, short key1, char key2) where T1 : System.Windows.Forms.ToolStripItem {
            if (((key1 ^ key2) - 104) == 0) {
                item.Tag = (object)tag;
            }
        }
        
        internal static void SetMicroChartType<T0>(T0 chart, DevComponents.DotNetBar.eMicroChartType chartType, short key1, int key2) where T0 : DevComponents.DotNetBar.MicroChart {
            if (((key1 ^ key2) - 109) == 0) {
                chart.ChartType = chartType;
            }
        }
        
        internal static void SetLineChartOptions<T0>(T0 style, bool value, int key1, int key2) where T0 : DevComponents.DotNetBar.MicroCharts.LineMicroChartStyle {
            switch ((key1 ^ key2) - 57) {
                case 0:
                    style.DrawAverageLine = value;
                    break;
                case 1:
                    style.DrawZeroLine = value;
                    break;
            }
        }
        
        internal static DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles GetCellStyles<T0>(T0 container, short key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer {
            if (((key1 ^ key2) - 106) == 0) {
                return (object)container.CellStyles as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles;
            }
            return null;
        }
        
        internal static string NormalizeText<T0>(T0 text, int key1, short key2) where T0 : class {
            switch ((key1 ^ key2) - 12) {
                case 0:
                    return System.IO.Path.GetFileName((string)(object)text);
                case 1:
                    return global::calneVo.Extensions.StripHTMLTags((string)(object)text);
                default:
                    return null;
            }
        }
        
        internal static void ApplyColumnWidths<T0>(T0 column, int width, short key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn {
            switch ((key1 ^ key2) - 114) {
                case 0:
                    column.MinimumWidth = width;
                    break;
                case 1:
                    column.Width = width;
                    break;
            }
        }
        
        internal static DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles GetColumnCellStyles<T0>(T0 column, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn {
            if (((key1 ^ key2) - 67) == 0) {
                return (object)column.CellStyles as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles;
            }
            return null;
        }
        
        internal static void SetCellAlignment<T0>(T0 style, DevComponents.DotNetBar.SuperGrid.Style.Alignment alignment, char key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle {
            if (((key1 ^ key2) - 111) == 0) {
                style.Alignment = alignment;
            }
        }
        
        internal static void SetBackgroundColors<T0>(T0 background, System.Drawing.Color color, short key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.Background {
            switch ((key1 ^ key2) - 20) {
                case 0:
                    background.Color1 = color;
                    break;
                case 1:
                    background.Color2 = color;
                    break;
            }
        }
        
        internal static object GetElementTag<T0>(T0 element, int key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement {
            if (((key1 ^ key2) - 98) == 0) {
                return element.Tag;
            }
            return null;
        }
        
        internal static void AddIndicatorCellHandler<T0, T1>(T1 row, T0 handler, char key1, char key2) where T1 : global::lorreRia.RowTag {
            if (((key1 ^ key2) - 100) == 0) {
                row.OnGetIndicatorCell += (global::lorreRia.RowTag.OnGetIndicatorCellDelegate)(object)handler;
            }
        }
        
        internal static bool AreSelectionsEqual<T0, T1>(T1 first, T0 second, short key1, int key2) where T0 : global::DataFeed.ChartSelection where T1 : global::DataFeed.ChartSelection {
            if (((key1 ^ key2) - 93) == 0) {
                return (global::DataFeed.ChartSelection)first != (global::DataFeed.ChartSelection)second;
            }
            return false;
        }
        
        internal static void UnsubscribeSymbol<T0>(T0 selection, short key1, int key2) where T0 : global::DataFeed.SymbolSelection {
            if (((key1 ^ key2) - 116) == 0) {
                global::DataFeed.DataManager.UnSubscribe(selection);
            }
        }
        
        internal static int GetPeriodicityValue<T0>(T0 periodicity, char key1, short key2) where T0 : global::DataFeed.PeriodicityPair {
            if (((key1 ^ key2) - 55) == 0) {
                return periodicity.Interval;
            }
            return 10;
        }
        
        internal static void SetRowQuantity<T0>(T0 row, double quantity, int key1, int key2) where T0 : global::lorreRia.RowTag {
            if (((key1 ^ key2) - 82) == 0) {
                row.FastTradingQuantity = quantity;
            }
        }
        
        internal static void ResetPriceCell<T0>(T0 cell, short key1, short key2) where T0 : global::beeUI.PriceGridCell {
            switch ((key1 ^ key2) - 80) {
                case 0:
                    cell.SetEdited();
                    break;
                case 1:
                    cell.TestResetHighligh();
                    break;
            }
        }
        
        internal static void SetRowPrices<T0>(T0 row, double value, char key1, int key2) where T0 : global::lorreRia.RowTag {
            switch ((key1 ^ key2) - 118) {
                case 0:
                    row.Bid = value;
                    break;
                case 1:
                    row.RangePercent = value;
                    break;
            }
        }
        
        internal static void SetDialogColor<T0>(T0 dialog, System.Drawing.Color color, int key1, int key2) where T0 : System.Windows.Forms.ColorDialog {
            if (((key1 ^ key2) - 41) == 0) {
                dialog.Color = color;
            }
        }
        
        internal static DevComponents.DotNetBar.SuperGrid.GridContainer GetActivatedContainer<T0>(T0 args, int key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridRowActivatedEventArgs {
            if (((key1 ^ key2) - 118) == 0) {
                return (object)args.NewActiveRow as DevComponents.DotNetBar.SuperGrid.GridContainer;
            }
            return null;
        }
        
        internal static bool IsEditorActive<T0>(T0 grid, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl {
            if (((key1 ^ key2) - 80) == 0) {
                return grid.EditorActive;
            }
            return true;
        }
        
        internal static void SetToolTipCancel<T0>(T0 args, bool cancel, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridGetCellToolTipEventArgs {
            if (((key1 ^ key2) - 100) == 0) {
                args.Cancel = cancel;
            }
        }
        
        internal static int GetDragX<T0>(T0 args, char key1, short key2) where T0 : System.Windows.Forms.DragEventArgs {
            if (((key1 ^ key2) - 84) == 0) {
                return args.X;
            }
            return 12;
        }
        
        internal static DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles GetDefaultCellStyles<T0>(T0 styles, short key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles {
            if (((key1 ^ key2) - 91) == 0) {
                return (object)styles.CellStyles as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles;
            }
            return null;
        }
        
        internal static bool HasQuickAlerts<T0>(T0 row, int key1, int key2) where T0 : global::lorreRia.RowTag {
            if (((key1 ^ key2) - 98) == 0) {
                return row.HasSignaledQuickAlerts();
            }
            return true;
        }
        
        internal static double RoundToTick(double price, double tickSize, int key1, int key2) {
            if (((key1 ^ key2) - 106) == 0) {
                return global::calneVo.Extensions.RoundTick(price, tickSize);
            }
            return tickSize;
        }
        
        internal static void SetControlCursor<T0, T1>(T1 control, T0 cursor, int key1, int key2) where T1 : System.Windows.Forms.Control {
            if (((key1 ^ key2) - 67) == 0) {
                control.Cursor = (System.Windows.Forms.Cursor)(object)cursor;
            }
        }
        
        internal static System.Windows.Forms.Cursor GetDefaultCursor(short key1, int key2) {
            if (((key1 ^ key2) - 112) == 0) {
                return System.Windows.Forms.Cursors.Default;
            }
            return null;
        }
        
        internal static DevComponents.DotNetBar.SuperGrid.Style.TextRowVisualStyles GetHeaderStyles<T0>(T0 styles, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles {
            if (((key1 ^ key2) - 73) == 0) {
                return (object)styles.HeaderStyles as DevComponents.DotNetBar.SuperGrid.Style.TextRowVisualStyles;
            }
            return null;
        }
        
        internal static double GetItemValue<T0>(T0 item, short key1, int key2) where T0 : global::lorreRia.WatchlistItem {
            switch ((key1 ^ key2) - 113) {
                case 0:
                    return item.Bid;
                case 1:
                    return item.Correlation;
                case 2:
                    return item.BetaCorrelation;
                default:
                    return 0.2115255380120245;
            }
        }
        
        internal static bool AreDatesEqual(System.DateTime first, System.DateTime second, int key1, short key2) {
            if (((key1 ^ key2) - 72) == 0) {
                return first == second;
            }
            return false;
        }
        
        internal static global::lorreRia.WatchlistRangeBars GetRangeBars<T0>(T0 item, short key1, char key2) where T0 : global::lorreRia.WatchlistItem {
            switch ((key1 ^ key2) - 105) {
                case 0:
                case 1:
                    return (object)item.RangeBars as global::lorreRia.WatchlistRangeBars;
                default:
                    return null;
            }
        }
        
        internal static DevComponents.DotNetBar.SuperGrid.GridVirtualRows GetVirtualRows<T0>(T0 panel, char key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel {
            if (((key1 ^ key2) - 111) == 0) {
                return panel.VirtualRows;
            }
            return null;
        }
        
        internal static void SetHighPointColor<T0>(T0 style, System.Drawing.Color color, char key1, int key2) where T0 : DevComponents.DotNetBar.MicroCharts.LineMicroChartStyle {
            if (((key1 ^ key2) - 75) == 0) {
                style.HighPointColor = color;
            }
        }
        
        internal sealed class GridDrawState {
            internal DevComponents.DotNetBar.SuperGrid.GridCell Cell;
            internal bool IsSelected;
            internal DevComponents.DotNetBar.SuperGrid.StretchBehavior Stretch;
            internal System.Drawing.Brush FillBrush;
            internal System.Drawing.Brush BorderBrush;
            internal System.Drawing.Brush TextBrush;
            internal System.Drawing.Brush ShadowBrush;
            
            internal GridDrawState() {
            }
        }
    }
}
