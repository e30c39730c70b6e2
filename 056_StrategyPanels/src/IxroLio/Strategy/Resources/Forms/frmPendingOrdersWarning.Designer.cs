namespace IxroLio.Strategy.Resources.Forms {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class frmPendingOrdersWarning {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal frmPendingOrdersWarning() {
        }

        static frmPendingOrdersWarning() {
            global::IxroLio.Strategy.Properties.Resources.InitializeResources();
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Resources {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning", typeof(frmPendingOrdersWarning).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string TitleText() {
            return Resources.GetString("δΏ‘ζ¨‘e–°e‹–", resourceCulture);
        }
        
        internal static string MessageText() {
            return Resources.GetString("Σ»¤e—ζ“p", resourceCulture);
        }
        
        internal static string CancelText() {
            return Resources.GetString("δΏ‘ζ¨‘e–°e‹–", resourceCulture);
        }
        
        internal static string OkText() {
            return Resources.GetString("δΎΟ‹η\\", resourceCulture);
        }
        
        internal static string WarningText() {
            return Resources.GetString("εeˆε§‹η§»EŸ", resourceCulture);
        }

        internal static void FillGridRowCells<T0, T1>(T1 row, T0 panel, int token1, int token2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel where T1 : global::DevComponents.DotNetBar.SuperGrid.GridRow {
            global::beeUI.GenericColumnTag.CreateRowCells(row, panel);
        }

        internal static bool HasEnumFlag<T0, T1>(T1 value, T0 flag, char token1, short token2) where T0 : global::System.Enum where T1 : global::System.Enum {
            return value.HasFlag(flag);
        }

        internal static bool SendWindowMessage(global::System.Runtime.InteropServices.HandleRef handle, uint message, global::System.IntPtr wParam, global::System.IntPtr lParam, char token1, short token2) {
            return global::beeUI.UIExtensions.PostMessage(handle, message, wParam, lParam);
        }

        internal static void ApplyChartTemplate<T0, T1>(T0 template, T1 chart, short token1, short token2) where T0 : global::galdaLio.Strategies.EquityChartTemplate where T1 : global::System.Windows.Forms.DataVisualization.Charting.Chart {
            template.ApplyToChart(chart);
        }

        internal static global::System.Windows.Forms.DataVisualization.Charting.Cursor GetChartAreaCursor<T0>(T0 area, char token1, short token2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.ChartArea {
            switch ((token2 ^ token1) - 9) {
                case 0:
                    return area.CursorX;
                case 1:
                    return area.CursorY;
                default:
                    return null;
            }
        }

        internal static void AssignStrategy<T0, T1>(T0 control, T1 context, short token1, short token2) where T0 : global::IxroLio.UI.AbstractPartControl where T1 : global::galdaLio.Strategies.StrategyContext {
            control.Strategy = context;
        }

        internal static void SetUnderlyingPrice<T0>(T0 trade, double price, short token1, int token2) where T0 : global::galdaLio.Trades.Trade {
            trade.UnderlyingRawPrice = price;
        }

        internal static int GetNumStrikes<T0>(T0 settings, short token1, char token2) where T0 : global::galdaLio.Strategies.ChainViewSettings {
            return settings.NumStrikes;
        }

        internal static void SetControlMode<T0>(T0 chain, global::IxroLio.Chain.Controls.ctlChain.ChainControlMode mode, short token1, int token2) where T0 : global::IxroLio.Chain.Controls.ctlChain {
            chain.ControlMode = mode;
        }

        internal static global::DataFeed.IDataFeed FindDataFeed<T0>(T0 selection, int token1, short token2) where T0 : global::DataFeed.SymbolSelection {
            return global::DataFeed.AvailableDataFeeds.GetBySymbolSelection(selection) as global::DataFeed.IDataFeed;
        }

        internal static void SaveDefaultLayout<T0>(T0 layout, int token1, int token2) where T0 : global::galdaLio.Misc.StrategyLayout {
            layout.SaveAsUserDefinedDefaultStrategyLayout();
        }

        internal static void SetGripDarkColor<T0>(T0 splitter, global::System.Drawing.Color color, int token1, short token2) where T0 : global::DevComponents.DotNetBar.ExpandableSplitter {
            splitter.GripDarkColor = color;
        }

        internal static double GetHistoricalVolatility30<T0>(T0 underlying, int token1, char token2) where T0 : global::galdaLio.Underlyings.Underlying {
            return underlying.HistoricalVolatility30;
        }

        internal static void SetStockCrosshairVisible<T0>(T0 volatility, bool visible, short token1, short token2) where T0 : global::IxroLio.Volatility.Controls.ctlVolatility {
            volatility.HasStockVolatilityCrosshair = visible;
        }

        internal static global::IxroLio.Volatility.Controls.StockVolatilityReference GetStockVolatilityReference<T0>(T0 volatility, short token1, short token2) where T0 : global::IxroLio.Volatility.Controls.ctlVolatility {
            return volatility.StockVolatilityReference;
        }

        internal static void AssignEvaluatorInputs<T0, T1>(T0 evaluator, T1 input, short token1, short token2) where T0 : global::IxroLio.Tools.ctlStrategyEvaluatorCompound where T1 : global::galdaLio.Analysis.OptionEvaluatorInput {
            switch ((token2 ^ token1) - 112) {
                case 0:
                    evaluator.SimpleGrid_ColumnsInput = input;
                    break;
                case 1:
                    evaluator.GridTimeInput = input;
                    break;
                case 2:
                    evaluator.GridForeignRiskFreeRateInput = input;
                    break;
            }
        }

        internal static global::System.Drawing.Color GetCanvasColor(ref global::DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, short token1, int token2) {
            return parameters.CanvasColor;
        }

        internal static void SetGradientColors<T0>(T0 colorTable, global::System.Drawing.Color[] colors, short token1, int token2) where T0 : global::DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable {
            colorTable.Colors = colors;
        }

        internal static void SetTabLayoutType<T0>(T0 tabControl, global::DevComponents.DotNetBar.eSuperTabLayoutType layoutType, short token1, char token2) where T0 : global::DevComponents.DotNetBar.SuperTabControl {
            tabControl.TabLayoutType = layoutType;
        }

        internal static global::galdaLio.Strategies.ChainViewMode GetChainViewMode<T0>(T0 settings, short token1, int token2) where T0 : global::galdaLio.Strategies.StrategySettings {
            return settings.ChainView;
        }

        internal static global::galdaLio.Strategies.StrategyRedrawMode GetRedrawMode<T0>(T0 context, short token1, int token2) where T0 : global::galdaLio.Strategies.StrategyContext {
            return context.RedrawMode;
        }

        internal static bool GetIsSimpleExchange<T0>(T0 selection, char token1, int token2) where T0 : global::DataFeed.SymbolSelection {
            return selection.IsSimpleCurrencyExchange;
        }

        internal static global::System.Guid GetSecurityId<T0>(T0 security, short token1, char token2) where T0 : global::galdaLio.Security {
            return security.ID;
        }

        internal static void ResetVolatilityView<T0>(T0 volatility, int token1, int token2) where T0 : global::IxroLio.Volatility.Controls.ctlVolatility {
            switch ((token2 ^ token1) - 96) {
                case 0:
                    volatility.LoadSkenwess1();
                    break;
                case 1:
                    volatility.LoadSkenwess2();
                    break;
                case 2:
                    volatility.ResetSkewness2();
                    break;
                case 3:
                    volatility.ImpliedStandardSaveAsImage();
                    break;
            }
        }

        internal static void SetChainColors<T0>(T0 chain, global::System.Drawing.Color color, char token1, short token2) where T0 : global::IxroLio.Chain.Controls.ctlChain {
            switch ((token1 ^ token2) - 86) {
                case 0:
                    chain.ColorExpirySelectedBack = color;
                    break;
                case 1:
                    chain.ColorStrikeBack = color;
                    break;
            }
        }

        internal static global::DevComponents.DotNetBar.ElementStyle GetMonthCalendarStyle<T0>(T0 calendar, int token1, int token2) where T0 : global::DevComponents.Editors.DateTimeAdv.MonthCalendarItem {
            switch ((token2 ^ token1) - 22) {
                case 0:
                    return calendar.CommandsBackgroundStyle;
                case 1:
                    return calendar.NavigationBackgroundStyle;
                default:
                    return null;
            }
        }

        internal static void SetBackGradientAngle<T0>(T0 style, int angle, int token1, char token2) where T0 : global::DevComponents.DotNetBar.ElementStyle {
            style.BackColorGradientAngle = angle;
        }

        internal static string GetTradingClass<T0>(T0 selection, char token1, char token2) where T0 : global::DataFeed.OptionChainTradingClassExpirySelection {
            return selection.TradingClass;
        }

        internal static void SetStrategyColor<T0>(T0 context, global::System.Drawing.Color color, char token1, char token2) where T0 : global::galdaLio.Strategies.StrategyContext {
            context.Color = color;
        }

        internal static void SetTopMost<T0>(T0 form, bool topMost, short token1, int token2) where T0 : global::System.Windows.Forms.Form {
            form.TopMost = topMost;
        }

        internal static void SetVerticalLinePattern<T0>(T0 style, global::DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, short token1, int token2) where T0 : global::DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle {
            style.VerticalLinePattern = pattern;
        }

        internal static global::System.IAsyncResult BeginInvokeDelegate<T0, T1>(T1 control, T0 method, int token1, short token2) where T0 : global::System.Delegate where T1 : global::System.Windows.Forms.Control {
            return control.BeginInvoke(method);
        }

        internal sealed class ControlHolder {
            internal global::System.ComponentModel.IContainer Components;
            internal global::beeUI.beeTableLayoutPanel LayoutPanel;
            internal global::DevComponents.DotNetBar.Controls.TextBoxX TextBox;
            internal global::System.Windows.Forms.Label CaptionLabel;
            internal global::DevComponents.Editors.IntegerInput IntegerInput;
            internal global::System.Windows.Forms.Label ValueLabel;
            internal global::DevComponents.DotNetBar.Controls.CheckBoxX FirstCheckBox;
            internal global::System.Windows.Forms.Label SecondLabel;
            internal global::DevComponents.DotNetBar.Controls.CheckBoxX SecondCheckBox;
            internal global::DevComponents.DotNetBar.StyleManagerAmbient StyleManager;
            internal global::System.Windows.Forms.Label ThirdLabel;
            internal global::System.Windows.Forms.Label FourthLabel;
            internal global::DevComponents.DotNetBar.Controls.CheckBoxX ThirdCheckBox;
            internal global::System.Windows.Forms.Label FifthLabel;
            internal global::DevComponents.DotNetBar.Controls.ComboBoxEx ComboBox;
            internal global::beeUI.beeTableLayoutPanel SecondLayoutPanel;
            internal global::DevComponents.Editors.DateTimeAdv.DateTimeInput DateTimeInput;

            internal ControlHolder() {
            }
        }
    }
}
