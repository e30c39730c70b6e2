namespace beeChart.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class chartBacktest {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal chartBacktest() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceCache {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("beeChart.Resources.chartBacktest", typeof(chartBacktest).Assembly);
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
        
        internal static string ResourceText01() {
            return ResourceCache.GetString(global::Charting.SignalColorEditor.DecodeString(4, 1637666665, 21, 14L), resourceCulture);
        }
        
        internal static string ResourceText02() {
            return ResourceCache.GetString(frmOrderCancelOrder.DecodeString(771366017, 4, 2), resourceCulture);
        }
        
        internal static string ResourceText03() {
            return ResourceCache.GetString(frmEditData.DecodeString(typeof(ctlChart2.BarListLoader), 1554630381, 4), resourceCulture);
        }
        
        internal static string ResourceText04() {
            return ResourceCache.GetString(global::Charting.ControllerSelectionForm.LookupString('}', 6, 1681117342), resourceCulture);
        }
        
        internal static string ResourceText05() {
            return ResourceCache.GetString(frmEditData.DecodeString(typeof(global::Charting.AlertsPanel.ListItemClosure), 1554630331, 1), resourceCulture);
        }
        
        internal static string ResourceText06() {
            return ResourceCache.GetString(global::Charting.SignalColorEditor.DecodeString(4, 1637666079, 15, 0L), resourceCulture);
        }
        
        internal static string ResourceText07() {
            return ResourceCache.GetString(frmEditData.DecodeString(typeof(global::Charting.DataEditForm.BarDateFilter), 1554630332, 8), resourceCulture);
        }
        
        internal static string ResourceText08() {
            return ResourceCache.GetString(global::Charting.SignalColorEditor.DecodeString(4, 1637666274, 6, 2L), resourceCulture);
        }
        
        internal static string ResourceText09() {
            return ResourceCache.GetString(frmOrderCancelOrder.DecodeString(771366874, 6, 20), resourceCulture);
        }
        
        internal static string ResourceText10() {
            return ResourceCache.GetString(global::Charting.ControllerSelectionForm.LookupString('Q', 4, 1681117540), resourceCulture);
        }
        
        internal static string ResourceText11() {
            return ResourceCache.GetString(frmOptimizeParameter.DecodeString(78272052, null, 3, 'Ä'), resourceCulture);
        }
        
        internal static string ResourceText12() {
            return ResourceCache.GetString(frmEditData.DecodeString(typeof(global::Charting.BacktestChartPanel.CompletedRelay), 1554630319, 8), resourceCulture);
        }
        
        internal static string ResourceText13() {
            return ResourceCache.GetString(frmOrderCancelOrder.DecodeCachedString(11, 13L, 1442576677, 4), resourceCulture);
        }
        
        internal static string ResourceText14() {
            return ResourceCache.GetString(frmEditData.DecodeString(typeof(global::Charting.SignalColorEditor), 1554630283, 0), resourceCulture);
        }
        
        internal static string ResourceText15() {
            return ResourceCache.GetString(global::Charting.ControllerSelectionForm.LookupString('E', 8, 1681117318), resourceCulture);
        }
        
        internal static string ResourceText16() {
            return ResourceCache.GetString(frmEditData.DecodeString(typeof(ctlChart2.PanelRedraw), 1554630281, 7), resourceCulture);
        }
        
        internal static string ResourceText17() {
            return ResourceCache.GetString(frmOrderCancelOrder.DecodeString(771366885, 1, 30), resourceCulture);
        }
        
        internal static string ResourceText18() {
            return ResourceCache.GetString(frmEditData.DecodeString(typeof(global::Charting.MainTabsControl), 1554630375, 4), resourceCulture);
        }
        
        internal static string ResourceText19() {
            return ResourceCache.GetString(global::Charting.SignalColorEditor.DecodeString(8, 1637666072, 22, 1L), resourceCulture);
        }
        
        internal static string ResourceText20() {
            return ResourceCache.GetString(global::Charting.IndexRangeEventArgs.ResolveString(4, 7, 1836971449, 0L), resourceCulture);
        }
        
        internal static string DocumentTitleOf<T0>(T0 source, short check1, char check2) where T0 : DataFeed.IChartSource {
            return source.GetDocumentTitle() as string;
        }
        
        internal static double ComputeMinTick<T0>(T0 source, double price, int check1, int check2) where T0 : DataFeed.IChartSource {
            return source.GetMinTick(price);
        }
        
        internal static void SetColumnHeader<T0, T1>(T1 column, T0 text, char check1, char check2) where T0 : class where T1 : DevComponents.DotNetBar.SuperGrid.GridColumn {
            column.HeaderText = text as string;
        }
        
        internal static int SlippageTicksOf<T0>(T0 settings, int check1, char check2) where T0 : calneVo.StrategySettings {
            return settings.SlippageTicks;
        }
        
        internal static global::System.TimeZoneInfo LocalTimeZone(short check1, char check2) {
            return global::System.TimeZoneInfo.Local;
        }
        
        internal static short CurrentPanelOf<T0>(T0 chart, int check1, int check2) where T0 : AxSTOCKCHARTXLib.AxStockChartX {
            return chart.CurrentPanel;
        }
        
        internal static DevComponents.DotNetBar.ElementStyle MouseOverStyle<T0>(T0 panel, char check1, char check2) where T0 : DevComponents.DotNetBar.PanelControl {
            return panel.StyleMouseOver;
        }
        
        internal static void SetControlLeft<T0>(T0 control, int left, char check1, int check2) where T0 : global::System.Windows.Forms.Control {
            control.Left = left;
        }
        
        internal static DataFeed.SymbolSelection SymbolSelectionOf<T0>(T0 order, char check1, char check2) where T0 : DataFeed.SingleRealMarketOrder {
            return order.Symbol;
        }
        
        internal static string[] SplitText<T0>(T0 text, string[] separators, global::System.StringSplitOptions options, char check1, short check2) where T0 : class {
            return (text as string).Split(separators, options);
        }
        
        internal sealed class BacktestState {
            internal global::System.Drawing.Color ChartColor;
            internal bool IsRunning;
            internal global::System.Collections.Concurrent.ConcurrentDictionary<global::System.Guid, TChartIndicator> Indicators;
            internal DataFeed.BarSerie Series;
            internal global::System.Threading.AutoResetEvent ResetSignal;
            internal double Balance;
            internal int Progress;
            internal global::System.Guid SessionId;
            internal global::System.Collections.Concurrent.ConcurrentDictionary<global::System.Guid, fenviLin.TradingObjects.Order> Orders;
            internal bool IsPaused;
            internal double StartValue;
            internal double EndValue;
            internal DataFeed.IChartSource SourceChart;
            internal DataFeed.IChartSource TargetChart;
            internal global::System.Collections.Concurrent.ConcurrentQueue<DataFeed.Tick> TickQueue;
            internal string Label;
            internal bool IsLoaded;
            internal global::System.Guid ChartGuid;
            internal global::System.Guid OrderGuid;
            internal global::System.Threading.Timer RefreshTimer;
            internal calneVo.ThreadSafeBool IsStopping;
            internal global::System.Collections.Generic.List<string> Messages;
            internal bool IsDirty;
            internal global::System.Collections.Concurrent.ConcurrentQueue<int> PendingIds;
            internal global::System.Threading.Timer PollTimer;
            internal global::System.Threading.Timer UpdateTimer;
            internal global::System.Threading.Timer TimeoutTimer;
            internal calneVo.ThreadSafeBool IsCancelled;
            internal bool IsEnabled;
            internal global::System.EventHandler StartHandler;
            internal global::System.EventHandler ClickHandler;
            internal global::System.EventHandler ClosedHandler;
            internal global::System.Windows.Forms.ToolStripMenuItem CopyMenuItem;
            internal global::System.Windows.Forms.ToolStripMenuItem PasteMenuItem;
            internal global::System.Windows.Forms.ToolStripSeparator MenuSeparator;
            internal global::System.Windows.Forms.ToolStripMenuItem ExportMenuItem;
            internal global::System.Windows.Forms.ToolStripMenuItem PrintMenuItem;
            internal DevComponents.DotNetBar.PanelEx TopPanel;
            internal DevComponents.DotNetBar.PanelEx BottomPanel;
            internal DevComponents.DotNetBar.PanelEx SidePanel;
            
            internal BacktestState() {
            }

            internal global::System.Guid OptionsStrategyLinkID;
            internal DevComponents.DotNetBar.PanelEx panelEx1;
            internal DevComponents.DotNetBar.PanelEx panelLoadStatus;
            internal DevComponents.DotNetBar.PanelEx panelStockChart;
            // The designer names PrintMenuItem mnuBuyHereSub: the chart menu's buy item beside mnuSellHereSub, whose tag
            // InitVariables sets true with it.
            internal global::System.Windows.Forms.ToolStripMenuItem mnuBuyHereSub { get => PrintMenuItem; set => PrintMenuItem = value; }
            internal global::System.Windows.Forms.ToolStripMenuItem mnuBuyStop2;
            internal global::System.Windows.Forms.ToolStripMenuItem mnuSellLimit2;
            internal global::System.Windows.Forms.ToolStripMenuItem mnuLineOptions2;
            internal global::System.Windows.Forms.ToolStripSeparator mnuSellStop2;

            // Other pieces of ctlChart2 name the source chart and its bars ChartSource, Source and Bars.
            internal DataFeed.IChartSource ChartSource { get => SourceChart; set => SourceChart = value; }
            internal DataFeed.IChartSource Source { get => SourceChart; set => SourceChart = value; }
            internal DataFeed.BarSerie Bars => Series;
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string GetOptimizeMarker()
        {
            return string.Empty;
        }

        internal static string GetText(int id, int salt)
        {
            return string.Empty;
        }

        internal static string GetString(int id, long salt, int length)
        {
            return string.Empty;
        }

        internal static string DecodeText(int id, long salt, int length)
        {
            return string.Empty;
        }

        internal static string Decode(int id, long salt, int length)
        {
            return string.Empty;
        }

        /// <summary>
        /// The value-cell marker of a parameter to optimise: the text OptimizationRunner tests for.
        /// </summary>
        internal static string OptimizeMarker => ResourceText10();
    }
}
