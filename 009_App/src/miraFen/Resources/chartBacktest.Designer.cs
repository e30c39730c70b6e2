namespace miraFen.Resources {
    using System;
    
    
    /// <summary>
    ///   Класа за силно-типизиран ресурс која се користи за барање на локализирани низи итн.
    /// </summary>
    // Оваа класа е автоматски создадена од страна на StronglyTypedResourceBuilder
    // класа преку алатка како ResGen или Visual Studio.
    // За да додадете или отстраните член, уредете .ResX датотека и рестартирајте го ResGen
    // со параметарот /str или изградете повторно Вашиот VS проект.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class chartBacktest {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal chartBacktest() {
        }
        
        /// <summary>
        ///   Ја враќа кешираната ResourceManager инстанца што ја користи оваа класа.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("miraFen.Resources.chartBacktest", typeof(chartBacktest).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Ја враќа кешираната CultureInfo инстанца што ја користи оваа класа.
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
        
        internal static string LookupString01 {
            get {
                return ResourceManager.GetString("CHART_AUTO_BACKTEST", resourceCulture);
            }
        }
        
        internal static string LookupString02 {
            get {
                return ResourceManager.GetString("CHART_BIPOLAR_TRADING", resourceCulture);
            }
        }
        
        internal static string LookupString03 {
            get {
                return ResourceManager.GetString("CHART_FIND_CANDIDATE_INSTEAD_SIGNAL", resourceCulture);
            }
        }
        
        internal static string LookupString04 {
            get {
                return ResourceManager.GetString("CHART_GREY_LIST", resourceCulture);
            }
        }
        
        internal static string LookupString05 {
            get {
                return ResourceManager.GetString("chartBacktest_btnFindCandidate.Text", resourceCulture);
            }
        }
        
        internal static string LookupString06 {
            get {
                return ResourceManager.GetString("CHART_OFFSET_TP_LINES", resourceCulture);
            }
        }
        
        internal static string LookupString07 {
            get {
                return ResourceManager.GetString("CHART_TITLE", resourceCulture);
            }
        }
        
        internal static string LookupString08 {
            get {
                return ResourceManager.GetString("chartBacktest_lblFocusLastNBars.Text", resourceCulture);
            }
        }
        
        internal static string LookupString09 {
            get {
                return ResourceManager.GetString("CHART_LAG_N_SIGNLAS", resourceCulture);
            }
        }
        
        internal static string LookupString10 {
            get {
                return ResourceManager.GetString("CHART_FOCUS_ON_LASTS", resourceCulture);
            }
        }
        
        internal static string LookupString11 {
            get {
                return ResourceManager.GetString("chartBacktest_lblForcedSymbolsLabel.Text", resourceCulture);
            }
        }
        
        internal static string LookupString12 {
            get {
                return ResourceManager.GetString("chartBacktest_lblManualGaps.Text", resourceCulture);
            }
        }
        
        internal static string LookupString13 {
            get {
                return ResourceManager.GetString("chartBacktest_lblWinBacktestAcrossAllSignals.Text", resourceCulture);
            }
        }
        
        internal static string LookupString14 {
            get {
                return ResourceManager.GetString("chartBacktest_lsCurrentMonth.Text", resourceCulture);
            }
        }
        
        internal static string LookupString15 {
            get {
                return ResourceManager.GetString("chartBacktest_lsCurrentQuarter.Text", resourceCulture);
            }
        }
        
        internal static string LookupString16 {
            get {
                return ResourceManager.GetString("LookupString16", resourceCulture);
            }
        }
        
        internal static string LookupString17 {
            get {
                return ResourceManager.GetString("LookupString17", resourceCulture);
            }
        }
        
        internal static string LookupString18 {
            get {
                return ResourceManager.GetString("LookupString18", resourceCulture);
            }
        }
        
        internal static string LookupString19 {
            get {
                return ResourceManager.GetString("LookupString19", resourceCulture);
            }
        }
        
        internal static string LookupString20 {
            get {
                return ResourceManager.GetString("LookupString20", resourceCulture);
            }
        }
        
        internal static void ApplyComboBoxStyle<T0>(T0 comboBox, global::DevComponents.DotNetBar.eDotNetBarStyle style, short e, short m) where T0 : global::DevComponents.DotNetBar.Controls.ComboBoxEx {
            comboBox.Style = style;
        }
        
        internal static void AddSubItems<T0>(T0 collection, global::DevComponents.DotNetBar.BaseItem[] items, int e, short m) where T0 : global::DevComponents.DotNetBar.SubItemsCollection {
            collection.AddRange(items);
        }
        
        internal static string GetDisplayText(global::StockChartDX.TradesAndVolumesDisplayItem item, short c, short e) {
            return global::StockChartDX.TradesAndVolumesDisplayItemExtensions.AsText(item);
        }
        
        internal static global::unvell.D2DLib.D2DColor GetUpColor<T0>(T0 parameters, char c, int e) where T0 : global::StockChartDX.CandlesVolumeParameters {
            return parameters.UpColor;
        }
        
        internal static void ApplySeriesWeight<T0, T1>(T0 chart, T1 seriesName, int weight, short m, char p) where T0 : global::StockChartDX.StockChartControl where T1 : class {
            chart.SetSeriesWeight(seriesName as string, weight);
        }
        
        internal static void ApplyChartGroup<T0, T1>(T1 chart, global::System.Guid id, T0 group, char m, char p) where T0 : global::calneVo.ChartGroup where T1 : global::StockChartDX.StockChartControl {
            chart.SetChartGroup(id, group);
        }
        
        internal static void ApplyDataFeedName<T0, T1>(T1 chart, T0 name, short e, short m) where T0 : class where T1 : global::StockChartDX.StockChartControl {
            chart.DisplayDataFeedName = name as string;
        }
        
        internal static void ApplyVolumeOverlay<T0, T1>(T0 chart, global::StockChartDX.VolumeOverlay overlay, T1 parameters, char m, int p) where T0 : global::StockChartDX.StockChartControl where T1 : global::StockChartDX.VolumeOverlayParameters {
            // The control holds this as SetVolumeOverlayParameters (ctlChart.33 calls it so).
            chart.SetVolumeOverlayParameters(overlay, parameters);
        }
        
        internal sealed class TimestampHolder {
            internal global::System.DateTime Timestamp;
            internal string Label;
            internal TimestampHolder() {
            }
        }
        
        internal sealed class PanelHolder {
            internal global::DevComponents.DotNetBar.PanelEx Panel;
            internal PanelHolder() {
            }
        }
        
        internal sealed class ControlHolder {
            internal global::System.ComponentModel.IContainer Container;
            internal global::DevComponents.DotNetBar.Controls.ComboBoxEx ComboBox;
            internal global::DevComponents.DotNetBar.ButtonX Button;
            internal ControlHolder() {
            }
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string ႼႳ()
        {
            return string.Empty;
        }

        internal static string GetMarkerText()
        {
            return string.Empty;
        }
    }
}
