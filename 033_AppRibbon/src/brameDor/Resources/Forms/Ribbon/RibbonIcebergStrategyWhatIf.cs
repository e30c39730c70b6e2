namespace brameDor.Resources.Forms.Ribbon {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    internal sealed partial class RibbonIcebergStrategyWhatIf {
        private static global::System.Resources.ResourceManager resourceManager;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal RibbonIcebergStrategyWhatIf() {
        }
        [global::System.Security.SecuritySafeCriticalAttribute()]
        static RibbonIcebergStrategyWhatIf() {
            // The static constructor runs before the first use of any member of this class, so the
            // resolve hook is installed before ResourceManager or any GetString accessor can load
            // resources.
            frmDataLogin.HookResourceResolve();
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is created lazily on first access and then reused. Creation is not
                // locked, so two threads racing here may each build one; the last assignment wins
                // and both return a working manager.
                if (resourceManager == null) {
                    // The base name must match the namespace-qualified name of the embedded
                    // .resources file in this assembly, or every lookup below fails to find its
                    // resource set.
                    resourceManager = new global::System.Resources.ResourceManager("brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf", typeof(RibbonIcebergStrategyWhatIf).Assembly);
                }
                return resourceManager;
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
        internal static string GetStringAlpha() {
            // Each accessor passes the shared manager, a resource key produced at run time and the
            // culture override to RibbonStockScanner.GetResourceString. The two trailing integers
            // differ in each accessor and are passed through as they stand.
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(2, null, 2, 1391151831), resourceCulture, 272, 273);
        }
        internal static string GetStringBravo() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonOverSpreadWatchlist.DecodeString(96013098, 5, null), resourceCulture, 978, 979);
        }
        internal static string GetStringCharlie() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(6, null, 8, 1391151845), resourceCulture, 372, 373);
        }
        internal static string GetStringDelta() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.ThemeSelectorControl.ResolveText('{', 7, 387665442, 7), resourceCulture, 286, 287);
        }
        internal static string GetStringEcho() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.ThemeSelectorControl.ResolveText('Ë', 23, 387665469, 3), resourceCulture, 253, 252);
        }
        internal static string GetStringFoxtrot() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961365, null, 'a', 5), resourceCulture, 750, 751);
        }
        internal static string GetStringGolf() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(4, null, 2, 1391151818), resourceCulture, 172, 173);
        }
        internal static string GetStringHotel() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmCalcoliRapidi.DecodeString(0, 1569610291, 8), resourceCulture, 282, 283);
        }
        internal static string GetStringIndia() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyHedgingSettings.DecodeString(1214040417, 'n', typeof(frmDatafeedConnectionLost), 6), resourceCulture, 632, 633);
        }
        internal static string GetStringJuliet() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyGeneral.DecodeResourceKey(13, 4, 1925661439, 7), resourceCulture, 935, 934);
        }
        internal static string GetStringKilo() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(7, null, 4, 1391151491), resourceCulture, 18, 19);
        }
        internal static string GetStringLima() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.ThemeSelectorControl.ResolveText('\u008E', 21, 387665833, 1), resourceCulture, 172, 173);
        }
        internal static string GetStringMike() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961725, null, '\u001F', 8), resourceCulture, 458, 459);
        }
        internal static string GetStringNovember() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmCalcoliRapidi.DecodeString(2, 1569610601, 11), resourceCulture, 282, 283);
        }
        internal static string GetStringOscar() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.SplashForm.DecodeString(2L, '\u0086', 5, 727892695), resourceCulture, 236, 237);
        }
        internal static string GetStringPapa() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.DataFeedGridForm.DecryptString(17, 470646099, 2, '\u0081'), resourceCulture, 841, 840);
        }
        internal static string GetStringQuebec() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(24, 11, 6, 1081817938), resourceCulture, 284, 285);
        }
        internal static string GetStringRomeo() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonOverSpreadWatchlist.DecodeString(96012885, 7, null), resourceCulture, 326, 327);
        }
        internal static string GetStringSierra() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyGeneral.DecodeResourceKey(4, 11, 1925660755, 2), resourceCulture, 493, 492);
        }
        /// <summary>
        /// The char and integer tag parameters in this helper and the ones below never affect the
        /// result; only the first arguments are used.
        /// </summary>
        internal static int GetControlLeft<T0>(T0 control, char tagA, int tagB)
            where T0 : global::System.Windows.Forms.Control {
            return control.Left;
        }
        /// <summary>
        /// The comparison result comes entirely from CompareForOrders on the selection argument,
        /// with the other selection passed to it.
        /// </summary>
        internal static int CompareSelections<T0,T1>(T1 selection, T0 other, char tagA, short tagB)
            where T0 : global::DataFeed.SymbolSelection
            where T1 : global::DataFeed.SymbolSelection {
            return selection.CompareForOrders(other);
        }
        internal static calneVo.QuantityAmountMode GetQuantityAmountMode<T0>(T0 settings, short tagA, int tagB)
            where T0 : calneVo.StrategySettings {
            return settings.QuantityAmountMode;
        }
        /// <summary>
        /// The manager argument is stored in a static property on ctlChart2, so this sets it for
        /// the chart type as a whole, not for one chart instance.
        /// </summary>
        internal static void SetAnalyzerDialogManager<T0>(T0 manager, char tagA, short tagB)
            where T0 : global::beeChart.beeAnalyzerDialogManager {
            beeChart.ctlChart2.AnalyzerDialogManager = manager;
        }
        internal static void SetTextColor<T0>(T0 style, global::System.Drawing.Color color, char tagA, int tagB)
            where T0 : global::DevComponents.DotNetBar.SuperGrid.Style.VisualStyle {
            style.TextColor = color;
        }
        internal static void SetAnalysisRowsInput<T0,T1>(T0 portfolio, T1 input, short tagA, int tagB)
            where T0 : global::IxroLio.Portfolio.ctlIxroLioPortfolio
            where T1 : global::galdaLio.Analysis.OptionEvaluatorInput {
            portfolio.Analysis_SimpleGrid_RowsInput = input;
        }
        internal static void SetDefaultRowHeight<T0>(T0 panel, int height, int tagA, char tagB)
            where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel {
            panel.DefaultRowHeight = height;
        }
        internal static bool GetStatusFilterFilled<T0>(T0 orderManager, int tagA, int tagB)
            where T0 : global::DataFeed.ctlBaseOrderManager {
            return orderManager.StatusFilterFilled;
        }
        internal static void SetStatusFilterWaiting<T0>(T0 orderManager, bool value, short tagA, short tagB)
            where T0 : global::DataFeed.ctlBaseOrderManager {
            orderManager.StatusFilterWaiting = value;
        }
        internal static string GetCurrentStrategyName<T0>(T0 engine, short tagA, short tagB)
            where T0 : global::IxroLio.Search.Engine.SearchEngine {
            return engine.CurrentSearchStrategyName;
        }
        internal static void SetBeginGroup<T0>(T0 item, bool value, char tagA, short tagB)
            where T0 : global::DevComponents.DotNetBar.BaseItem {
            item.BeginGroup = value;
        }
        /// <summary>
        /// Closing is delegated to FrmWhatIfPlanSnapshots.CloseByStrategy, keyed by the strategy
        /// context that is passed in.
        /// </summary>
        internal static void CloseStrategyPlan<T0>(T0 context, short tagA, char tagB)
            where T0 : global::galdaLio.Strategies.StrategyContext {
            IxroLio.Chain.WhatIfSnapshots.FrmWhatIfPlanSnapshots.CloseByStrategy(context);
        }
        /// <summary>
        /// The rectangle is passed by reference only to avoid copying it; Contains does not change
        /// it. Rectangle.Contains treats the left and top edges as inside and the right and bottom
        /// edges as outside, so a point at X equal to Left plus Width tests false.
        /// </summary>
        internal static bool RectangleContainsPoint(ref global::System.Drawing.Rectangle rectangle, global::System.Drawing.Point point, int tagA,
            short tagB) {
            return rectangle.Contains(point);
        }
        internal static bool TrySaveChartImage<T0>(T0 chart, char tagA, char tagB)
            where T0 : global::miraFen.ctlChart {
            return chart.SaveChartImage();
        }
        /// <summary>
        /// The second argument is cast with "as", so any object that is not a string reaches
        /// SaveChart as null.
        /// </summary>
        internal static void SaveChartToFile<T0,T1>(T0 chart, T1 s, short tagA, int tagB)
            where T0 : beeChart.ctlChart2
            where T1 : class {
            chart.SaveChart(s as string);
        }
        /// <summary>
        /// Holds the controls of the what-if panel as plain fields with no logic of its own. The
        /// fields stay null until the code that builds the panel assigns them.
        /// </summary>
        internal sealed class WhatIfControls {
            internal global::System.ComponentModel.IContainer components;
            internal global::DevComponents.DotNetBar.Controls.GroupPanel mainPanel;
            internal global::beeUI.beeTableLayoutPanel tableLayout;
            internal global::DevComponents.DotNetBar.Controls.ComboBoxEx strategyComboBox;
            internal global::System.Windows.Forms.Label strategyLabel;
            internal global::DevComponents.DotNetBar.Controls.CheckBoxX rangeCheckBox;
            internal global::DevComponents.DotNetBar.Controls.GroupPanel optionsPanel;
            internal global::beeUI.beeTableLayoutPanel optionsTable;
            internal global::DevComponents.DotNetBar.Controls.CheckBoxX enableCheckBox;
            internal global::System.Windows.Forms.Label titleLabel;
            internal global::System.Windows.Forms.Label descriptionLabel;
            internal global::DevComponents.DotNetBar.Controls.ComboBoxEx modeComboBox;
            internal global::System.Windows.Forms.Label valueLabel;
            internal global::DevComponents.DotNetBar.Controls.CheckBoxX showCheckBox;
            internal WhatIfControls() {
            }
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string Ⴅ(int id, long salt, int length, int extra)
        {
            return string.Empty;
        }

        internal static string DecodeString(int id, long salt, int length, int extra)
        {
            return string.Empty;
        }

        internal static string GetText(int id, long salt, int length, int extra)
        {
            return string.Empty;
        }

        internal static string GetString(int id, long salt, int length, int extra)
        {
            return string.Empty;
        }

        internal static string GetTextKey(int id, long salt, int length, int extra)
        {
            return string.Empty;
        }
    }
}
