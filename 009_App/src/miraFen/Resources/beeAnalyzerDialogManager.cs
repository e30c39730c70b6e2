namespace miraFen.Resources {
    using App.Charting;
    using miraFen;
    using StockChartDX;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using TradingRoom;
    
    
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class beeAnalyzerDialogManager
    {

        private static ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal beeAnalyzerDialogManager()
        {
            
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    ResourceManager resourceManager = new ResourceManager("miraFen.Resources.beeAnalyzerDialogManager", global::miraFen.beeAnalyzerDialogManager.GetTypeAssembly<Type>(typeof(beeAnalyzerDialogManager), 'ê', 'ó'));
                    resourceMan = resourceManager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        [SpecialName]
        internal static string ResourceString01()
        {
            return CandlesFootprintEditor.GetLocalizedString<System.Globalization.CultureInfo, ResourceManager, string>(ResourceManager, frmOptimizeParameter.DecodeString(8, 403852676, 8), resourceCulture, 162, 128);
        }

        [SpecialName]
        internal static string ResourceString02()
        {
            return CandlesFootprintEditor.GetLocalizedString<System.Globalization.CultureInfo, ResourceManager, string>(ResourceManager, AreaStyleEditor.DecodeString(608904411, 5, '÷'), resourceCulture, 207, 237);
        }

        [SpecialName]
        internal static string ResourceString03()
        {
            return CandlesFootprintEditor.GetLocalizedString<System.Globalization.CultureInfo, ResourceManager, string>(ResourceManager, OptimizeParameterForm.DecodeText(0, 733481407, typeof(MainTabsControl.SymbolLoader)), resourceCulture, 616, 586);
        }

        [SpecialName]
        internal static string ResourceString04()
        {
            return CandlesFootprintEditor.GetLocalizedString<System.Globalization.CultureInfo, ResourceManager, string>(ResourceManager, StrategySettingsDialog.DecodeString(null, 223099270, 6), resourceCulture, 226, 192);
        }

        [SpecialName]
        internal static string ResourceString05()
        {
            return CandlesFootprintEditor.GetLocalizedString<System.Globalization.CultureInfo, ResourceManager, string>(ResourceManager, chartSignal.DecodeString('\u0090', 4L, 1604655747, 8), resourceCulture, 761, 731);
        }

        [SpecialName]
        internal static string ResourceString06()
        {
            return CandlesFootprintEditor.GetLocalizedString<System.Globalization.CultureInfo, ResourceManager, string>(ResourceManager, StrategySettingsDialog.DecodeString(null, 223099282, 7), resourceCulture, 354, 320);
        }

        [SpecialName]
        internal static string ResourceString07()
        {
            return CandlesFootprintEditor.GetLocalizedString<System.Globalization.CultureInfo, ResourceManager, string>(ResourceManager, OptimizeParameterForm.DecodeText(0, 733481347, typeof(miraFen.ctlChart.ChartLogSource)), resourceCulture, 821, 791);
        }

        [SpecialName]
        internal static string ResourceString08()
        {
            return CandlesFootprintEditor.GetLocalizedString<System.Globalization.CultureInfo, ResourceManager, string>(ResourceManager, ctlChartRibbon.DecodeString(6, 1405175799, typeof(miraFen.ctlChart.BarListRefresher)), resourceCulture, 819, 785);
        }

        [SpecialName]
        internal static string ResourceString09()
        {
            return CandlesFootprintEditor.GetLocalizedString<System.Globalization.CultureInfo, ResourceManager, string>(ResourceManager, ctlChartRibbon.DecodeString(1, 1405175776, typeof(ChartStyleHelper)), resourceCulture, 242, 208);
        }

        [SpecialName]
        internal static string ResourceString10()
        {
            return CandlesFootprintEditor.GetLocalizedString<System.Globalization.CultureInfo, ResourceManager, string>(ResourceManager, ChartStyleOptions.DecodeString(1035087292, 2, '\u0087'), resourceCulture, 908, 942);
        }

        [SpecialName]
        internal static string ResourceString11()
        {
            return CandlesFootprintEditor.GetLocalizedString<System.Globalization.CultureInfo, ResourceManager, string>(ResourceManager, frmOptimizeParameter.DecodeString(29, 403852691, 5), resourceCulture, 81, 115);
        }

        [SpecialName]
        internal static string ResourceString12()
        {
            return CandlesFootprintEditor.GetLocalizedString<System.Globalization.CultureInfo, ResourceManager, string>(ResourceManager, OptimizeParameterForm.DecodeText(7, 733481364, typeof(StrategyRunner.HandlerClosure)), resourceCulture, 311, 277);
        }

        [SpecialName]
        internal static string ResourceString13()
        {
            return CandlesFootprintEditor.GetLocalizedString<System.Globalization.CultureInfo, ResourceManager, string>(ResourceManager, AreaStyleEditor.DecodeString(608904235, 4, 'i'), resourceCulture, 938, 904);
        }

        [SpecialName]
        internal static string ResourceString14()
        {
            return CandlesFootprintEditor.GetLocalizedString<System.Globalization.CultureInfo, ResourceManager, string>(ResourceManager, VolumeOverlayPanel.DecodeString(1340935613, 'É', 0), resourceCulture, 310, 276);
        }

        [SecuritySafeCritical]
        static beeAnalyzerDialogManager()
        {
            beeOptimizationDialogManager.RegisterResourceResolve();
        }

        [SecuritySafeCritical]
        internal static void SetGroupingTimeFrame<T0>(T0 parameters, IntrabarsVolumeParameters.GroupingTimeFrameEnum value, int keyA, short keyB) where T0 : IntrabarsVolumeParameters
        {
            parameters.GroupingTimeFrame = value;
        }

        [SecuritySafeCritical]
        internal static PointAndFigureParameters.PriceSourceEnum GetPriceSource<T0>(T0 parameters, short keyA, int keyB) where T0 : PointAndFigureParameters
        {
            return parameters.PriceSource;
        }

        [SecuritySafeCritical]
        internal static bool GetDarvasBoxes<T0>(T0 chart, short keyA, int keyB) where T0 : StockChartControl
        {
            return chart.DarvasBoxes;
        }

        [SecuritySafeCritical]
        internal static bool GetOverlay<T0>(T0 script, char keyA, int keyB) where T0 : beeScripts.IndicatorScript
        {
            return script.Overlay;
        }

        [SecuritySafeCritical]
        internal static bool GetShowSupportResistanceZones<T0>(T0 parameters, short keyA, char keyB) where T0 : CandlesImbalanceParameters
        {
            return parameters.ShowSupportResistanceZones;
        }

        [SecuritySafeCritical]
        internal static void SetItemText<T0, T1>(T0 item, T1 text, short keyA, char keyB) where T0 : DevComponents.DotNetBar.BaseItem where T1 : class
        {
            item.Text = (string)(object)text;
        }

        [SecuritySafeCritical]
        internal static string EscapeRegex<T0>(T0 text, short keyA, int keyB) where T0 : class
        {
            return System.Text.RegularExpressions.Regex.Escape((string)(object)text);
        }

        [SecuritySafeCritical]
        internal static void SetHasBacktestOpenPosition<T0>(T0 settings, bool value, char keyA, int keyB) where T0 : ChartStrategySettings
        {
            settings.HasBacktestOpenPosition = value;
        }

        [SecuritySafeCritical]
        internal static string GetHtmlPriceString<T0>(T0 selection, double price, short keyA, int keyB) where T0 : DataFeed.SymbolSelection
        {
            return selection.GetHTMLPriceString(price);
        }

        [SecuritySafeCritical]
        internal static void SetItemVisible<T0>(T0 item, bool value, int keyA, short keyB) where T0 : DevComponents.DotNetBar.BaseItem
        {
            item.Visible = value;
        }

        [SecuritySafeCritical]
        internal static StockChartDX.PriceStyleParameters GetPriceStyleParameters<T0>(T0 chart, StockChartDX.PriceStyleEnum style, int keyA, short keyB) where T0 : StockChartControl
        {
            return chart.GetPriceStyleParam(style);
        }

        [SecuritySafeCritical]
        internal static void SetLabelPlacement<T0>(T0 layout, DevComponents.Instrumentation.DisplayPlacement value, short keyA, int keyB) where T0 : DevComponents.Instrumentation.LabelLayout
        {
            layout.Placement = value;
        }

        [SecuritySafeCritical]
        internal static void SetGradientFillType<T0>(T0 fillColor, DevComponents.Instrumentation.GradientFillType value, char keyA, char keyB) where T0 : DevComponents.Instrumentation.GradientFillColor
        {
            fillColor.GradientFillType = value;
        }

        [SecuritySafeCritical]
        internal static void SetScaleRadius<T0>(T0 scale, float value, int keyA, char keyB) where T0 : DevComponents.Instrumentation.GaugeCircularScale
        {
            scale.Radius = value;
        }

        [SecuritySafeCritical]
        internal static void SetAutoSizeMode<T0>(T0 column, DataGridViewAutoSizeColumnMode value, char keyA, char keyB) where T0 : DataGridViewColumn
        {
            column.AutoSizeMode = value;
        }

        [SecuritySafeCritical]
        internal static void SetMaxCost<T0>(T0 costs, double value, int keyA, char keyB) where T0 : calneVo.BrokerCosts
        {
            costs.Max = value;
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string SaveErrorTitle()
        {
            return string.Empty;
        }

        internal static string SaveErrorMessage()
        {
            return string.Empty;
        }

        internal static string SaveReportTitle()
        {
            return string.Empty;
        }

        internal static string SaveReportMessage()
        {
            return string.Empty;
        }

        internal static string NewReportTitle()
        {
            return string.Empty;
        }

        internal static string NewReportMessage()
        {
            return string.Empty;
        }

        internal static string DecodeText(object unused, int id, int salt, long length)
        {
            return string.Empty;
        }

        internal static string DecryptString(object unused, int id, int salt, long length)
        {
            return string.Empty;
        }

        internal static string GetText(object unused, int id, int salt, long length)
        {
            return string.Empty;
        }

        internal static string DecodeString(object unused, int id, int salt, long length)
        {
            return string.Empty;
        }
    }
}
