namespace ChartDialogs {
    using System;
    using unvell.D2DLib;
    
    
    /// <summary>
    /// Describes one object placed on a chart. New instances start as an area with a caption and
    /// identifier already filled in and an empty description. Callers fill the public fields
    /// directly.
    /// </summary>
    internal sealed class ChartDescriptor {
        
        public bool IsVisible;
        
        public bool IsEnabled;
        
        /// <summary>
        /// The constructor sets this to Area, so a descriptor built without further setup describes
        /// a price area.
        /// </summary>
        public StockChartDX.ObjectType ObjectKind;
        
        public string Caption;
        
        public bool IsLocked;
        
        public string Identifier;
        
        public string Description;
        
        public bool IsReadOnly;
        
        /// <summary>
        /// Nothing in this class sets or clears this flag; callers own its meaning.
        /// </summary>
        public bool IsDirty;
        
        public bool IsPinned;
        
        /// <summary>
        /// The caption and the identifier are built from two separate Guid values, so they are not
        /// tied to one another.
        /// </summary>
        public ChartDescriptor() {
            this.ObjectKind = StockChartDX.ObjectType.Area;
            global::System.Guid id = miraFen.Resources.ctlChartRibbon.Ⴄ('ȗ', 548);
            // The Guid is passed by reference, so FormatValue may change it. That is why the
            // identifier below is built from a Guid fetched again.
            this.Caption = ThreeLineBreakSettingsPanel.FormatValue<string>(ref id, ConstantFactory.Ⴀ('\n', 3, 'i', 813750181), 'ʍ', 'ʚ');
            id = miraFen.Resources.ctlChartRibbon.Ⴄ('ɡ', 594);
            // Guid.ToString accepts only the standard format specifiers (N, D, B, P, X). Any other
            // string throws FormatException here, so a descriptor cannot be built at all.
            this.Identifier = id.ToString(ConstantFactory.Ⴀ('Þ', 5, ' ', 813750179));
            // This is empty rather than null, so callers can read or append to it without a null
            // check.
            this.Description = string.Empty;
        }
        
        [global::System.Security.SecuritySafeCritical]
        static ChartDescriptor() {
            TpoPriceStyleSettings.Ⴗ();
        }
        
        /// <summary>
        /// The helpers below each read or set one property. The trailing key arguments are never
        /// read, so any values may be passed. The casts to the constraint type are only conversions
        /// and have no effect at run time.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static void AddControlToLayout<T0, T1>(T0 collection, T1 control, int column, int row, int keyA, char keyB) where T0 : global::System.Windows.Forms.TableLayoutControlCollection where T1 : global::System.Windows.Forms.Control {
            ((global::System.Windows.Forms.TableLayoutControlCollection)(collection)).Add(((global::System.Windows.Forms.Control)(control)), column, row);
        }
        
        /// <summary>
        /// The text argument is cast to string. A non-string reference throws InvalidCastException,
        /// and null sets a null watermark.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static void SetWatermarkText<T0, T1>(T1 row, T0 text, int keyA, int keyB) where T0 : class where T1 : global::DevComponents.DotNetBar.SuperGrid.GridGroupByRow {
            ((global::DevComponents.DotNetBar.SuperGrid.GridGroupByRow)(row)).WatermarkText = ((string)(((object)(text))));
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void SetDock<T0>(T0 control, global::System.Windows.Forms.DockStyle dock, char keyA, char keyB) where T0 : global::System.Windows.Forms.Control {
            ((global::System.Windows.Forms.Control)(control)).Dock = dock;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void SetPointsBoxSize<T0>(T0 parameters, double size, short keyA, char keyB) where T0 : global::StockChartDX.RenkoParameters {
            ((global::StockChartDX.RenkoParameters)(parameters)).PointsBoxSize = size;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static bool GetDrawLastPriceLine<T0>(T0 parameters, char keyA, int keyB) where T0 : global::StockChartDX.OHLCParameters {
            return ((global::StockChartDX.OHLCParameters)(parameters)).DrawLastPriceLine;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Guid GetOrderId<T0>(T0 trailingStop, char keyA, char keyB) where T0 : global::DataFeed.ChartTrailingStop {
            return trailingStop.OrderID;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static unvell.D2DLib.D2DColor GetDownOutlineColor<T0>(T0 parameters, int keyA, short keyB) where T0 : global::StockChartDX.EquiVolumeShadowParameters {
            return ((global::StockChartDX.EquiVolumeShadowParameters)(parameters)).DownOutlineColor;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static string GetLabel<T0>(T0 param, int keyA, int keyB) where T0 : global::beeScripts.Param {
            return param.Label;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void ApplyChartGroup<T0, T1>(T0 chart, global::System.Guid groupId, T1 group, int keyA, char keyB) where T0 : global::StockChartDX.StockChartControl where T1 : global::calneVo.ChartGroup {
            ((global::StockChartDX.StockChartControl)(chart)).SetChartGroup(groupId, ((global::calneVo.ChartGroup)(group)));
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static float GetAvailablePanelsHeight<T0>(T0 chart, short keyA, short keyB) where T0 : global::StockChartDX.StockChartControl {
            return ((global::StockChartDX.StockChartControl)(chart)).AvailablePanelsHeight;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static int GetSrLengthBars<T0>(T0 parameters, char keyA, int keyB) where T0 : global::StockChartDX.CandlesImbalanceParameters {
            return ((global::StockChartDX.CandlesImbalanceParameters)(parameters)).SRLengthBars;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void SetLingua<T0>(T0 ui, global::beeAnalyzer.Lingua lingua, char keyA, char keyB) where T0 : global::beeAnalyzer.beeAnalyzerUI {
            ((global::beeAnalyzer.beeAnalyzerUI)(ui)).Lingua = lingua;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static unvell.D2DLib.D2DColor GetLineColor<T0>(T0 parameters, char keyA, char keyB) where T0 : global::StockChartDX.PriceStyles.Settings.AreaParameters {
            return ((global::StockChartDX.PriceStyles.Settings.AreaParameters)(parameters)).LineColor;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static global::DataFeed.OrderStatus GetStatus<T0>(T0 order, char keyA, int keyB) where T0 : global::DataFeed.RealMarketOrder {
            return ((global::DataFeed.RealMarketOrder)(order)).Status;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static bool GetCancelled<T0>(T0 args, int keyA, short keyB) where T0 : global::System.ComponentModel.AsyncCompletedEventArgs {
            return args.Cancelled;
        }
        
        /// <summary>
        /// As with the watermark, the id argument must be a string or null, or the cast throws.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static void SetIdentity<T0, T1>(T0 chart, T1 id, char keyA, short keyB) where T0 : global::StockChartDX.StockChartControl where T1 : class {
            ((global::StockChartDX.StockChartControl)(chart)).ID = ((string)(((object)(id))));
        }
        
        /// <summary>
        /// TableLayoutPanel raises RowCount when controls are added beyond it. Setting it lower
        /// than the rows in use does not remove those controls.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static void SetRowCount<T0>(T0 panel, int rowCount, int keyA, char keyB) where T0 : global::System.Windows.Forms.TableLayoutPanel {
            ((global::System.Windows.Forms.TableLayoutPanel)(panel)).RowCount = rowCount;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.ListView.SelectedListViewItemCollection GetSelectedItems<T0>(T0 listView, short keyA, char keyB) where T0 : global::System.Windows.Forms.ListView {
            return ((global::System.Windows.Forms.ListView)(listView)).SelectedItems;
        }
        
        /// <summary>
        /// The date is passed by reference only to avoid a copy. DateTime.AddSeconds returns a new
        /// value and leaves the date unchanged. A result outside the DateTime range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.DateTime AddSecondsToDate(ref global::System.DateTime date, double seconds, short keyA, char keyB) {
            // AddSeconds rounds to the nearest millisecond, so 1.0004 seconds adds exactly 1000
            // ms.
            return date.AddSeconds(seconds);
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Reflection.Assembly GetAssembly<T0>(T0 type, int keyA, int keyB) where T0 : global::System.Type {
            return type.Assembly;
        }
    }
}
