namespace IxroLio.UI.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class frmEditDividends {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        static frmEditDividends() {
            global::IxroLio.UI.Forms.Securities.frmSetSettlement.RegisterResourceResolver();
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal frmEditDividends() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IxroLio.UI.Resources.frmEditDividends", typeof(frmEditDividends).Assembly);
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
        
        internal static string GetLocalizedText() {
            return ResourceManager.GetString(global::IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246622, 15L, 8, 0), resourceCulture);
        }
        
        internal static string GetLocalizedLabel() {
            return ResourceManager.GetString(global::IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909684792, 4), resourceCulture);
        }
        
        internal static string GetLocalizedMessage() {
            return ResourceManager.GetString(global::IxroLio.UI.Forms.Securities.frmUnderlyingInfo.DecryptString(1690285545, typeof(ctlPortfolioHistoryDataChart), null, 6), resourceCulture);
        }
        
        internal static string GetLocalizedCaption() {
            return ResourceManager.GetString(global::IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(17, 13, 1119915967, 7), resourceCulture);
        }
        
        internal static global::galdaLio.Security GetTradeSecurity<T0>(T0 trade, char key1, short key2) where T0 : global::galdaLio.Trades.Trade {
            return trade.Security as global::galdaLio.Security;
        }
        
        internal static void SetGridElementTag<T0, T1>(T1 element, T0 tag, short key1, short key2) where T1 : global::DevComponents.DotNetBar.SuperGrid.GridElement {
            element.Tag = tag;
        }
        
        internal static bool IsValidPriceValue(double price, int key1, short key2) {
            return global::calneVo.Extensions.IsValidPrice(price);
        }
        
        internal static global::DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle GetCellVisualStyle<T0>(T0 args, char key1, short key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridGetCellStyleEventArgs {
            return args.Style;
        }
        
        internal static int GetMouseX<T0>(T0 args, char key1, short key2) where T0 : global::System.Windows.Forms.MouseEventArgs {
            return args.X;
        }
        
        internal static global::DataFeed.SymbolSelection GetHistoricalSymbolSelection<T0>(T0 underlying, char key1, int key2) where T0 : global::galdaLio.Underlyings.Underlying {
            return underlying.HistoricalDataSymbol as global::DataFeed.SymbolSelection;
        }
        
        internal static void AddControlToTableLayout<T0, T1>(T0 controls, T1 control, int column, int row, char key1, short key2) where T0 : global::System.Windows.Forms.TableLayoutControlCollection where T1 : global::System.Windows.Forms.Control {
            controls.Add(control, column, row);
        }
        
        internal static global::System.Windows.Forms.DataVisualization.Charting.SeriesCollection GetChartSeries<T0>(T0 chart, int key1, int key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Chart {
            return chart.Series;
        }
        
        internal static void SetSeriesEnabled<T0>(T0 series, bool enabled, char key1, int key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Series {
            series.Enabled = enabled;
        }
        
        internal static double GetRangeSliderMaximum<T0>(T0 slider, char key1, int key2) where T0 : global::Nevron.UI.WinForm.Controls.NRangeSlider {
            return slider.Maximum;
        }
        
        internal static void SetDataPointLabel<T0, T1>(T0 properties, T1 label, char key1, int key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties where T1 : class {
            properties.AxisLabel = label as string;
        }
        
        internal static global::System.Drawing.Color GetDisabledColor<T0>(T0 settings, short key1, short key2) where T0 : global::galdaLio.Portfolio.PortfolioViewHistoryDataSettings {
            return settings.DisabledColor;
        }
        
        internal static float GetElementPosition<T0>(T0 position, short key1, int key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.ElementPosition {
            if (((key1 ^ key2) - 8) == 1) {
                return position.Height;
            }
            return position.X;
        }
        
        internal static double GetTickLastPrice<T0>(T0 tick, int key1, short key2) where T0 : global::DataFeed.Tick {
            return tick.TryGetLast();
        }
        
        internal static int AddYValue<T0>(T0 points, double value, short key1, char key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.DataPointCollection {
            return points.AddY(value);
        }
        
        internal static global::System.Windows.Forms.DataVisualization.Charting.TickMark GetMinorTickMark<T0>(T0 axis, int key1, char key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Axis {
            return axis.MinorTickMark;
        }
        
        internal static void CloseForm<T0>(T0 form, char key1, int key2) where T0 : global::System.Windows.Forms.Form {
            form.Close();
        }
        
        internal static double GetRealizedDividendCurrency<T0>(T0 dividend, char key1, short key2) where T0 : global::renlaVel.RealizedDividend {
            return dividend.RealizedAssetCurrency;
        }
        
        internal static void AddSubItems<T0>(T0 subItems, global::DevComponents.DotNetBar.BaseItem[] items, short key1, short key2) where T0 : global::DevComponents.DotNetBar.SubItemsCollection {
            subItems.AddRange(items);
        }
        
        internal static void SetClearButtonVisible<T0>(T0 calendar, bool visible, int key1, int key2) where T0 : global::DevComponents.Editors.DateTimeAdv.MonthCalendarItem {
            calendar.ClearButtonVisible = visible;
        }
        
        internal sealed class EditorControls {
            internal global::galdaLio.Strategies.StrategyContext Context;
            internal global::DevComponents.DotNetBar.PanelEx Panel;
            internal global::System.Windows.Forms.Label TitleLabel;
            internal global::System.Windows.Forms.Label ValueLabel;
            internal global::beeUI.beeDoubleInput DoubleInput;
            
            internal EditorControls() {
            }
        }
    }
}
