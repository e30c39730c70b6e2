namespace beeAnalyzer.My.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class AggregateComparisonColumns
    {
        static AggregateComparisonColumns()
        {
            BackTestReport_Annual.Ⴀ();
        }

        internal sealed class ChartSettingsFormState
        {
            internal System.ComponentModel.IContainer Components;
            internal DevComponents.DotNetBar.ButtonX ConfirmButton;
            internal DevComponents.DotNetBar.ButtonX CancelButton;
            internal beeAnalyzerUI AnalyzerUI;
            internal System.Collections.Generic.List<fenviLin.BackTestResults> Results;
            internal System.Collections.Generic.List<RibbonTabDrawingButton> TabButtons;
            internal RibbonTabDrawingButton SelectedTabButton;

            internal ChartSettingsFormState()
            {
            }
        }

        internal sealed class ReportControlsState
        {
            internal StrategyPerformanceReport Report;
            internal fenviLin.AggregatePerfomanceReport AggregateReport;
            internal System.Collections.Generic.List<System.Tuple<System.Windows.Forms.Control, global::System.Int32>> Controls;

            internal ReportControlsState()
            {
            }
        }

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AggregateComparisonColumns()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (FORM_AggregateChart_CHARTS_Settings.ႭႣ<object, object>(resourceMan, null, 6, 76))
                {
                    resourceMan = new global::System.Resources.ResourceManager(BackTestReportBase_Aggregate.Ⴓ(null, 286984579, 8), MySuperGrid.GetAssembly<global::System.Type>(typeof(AggregateComparisonColumns), 628, 'Ȑ'));
                }

                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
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

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText01()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, BackTestReport_AGGREGATE_Weekly.ႣႣ(5, null, 14, 1061734753), resourceCulture, 650, 721);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText02()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, BackTestresult_Example.Ⴀ(1975284451, 7, 1, 14), resourceCulture, 1017, 930);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText03()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, BackTestReport_Summary.ႳႷ(531609212, 1, 10L), resourceCulture, 429, 502);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText04()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, Informative.Ⴈ(4, 1284033369, null), resourceCulture, 143, 212);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText05()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, ႷႷ.ႼႠ.Ⴀ(1376382578, 2, typeof(IDynamicHelpViewer)), resourceCulture, 62, 101);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText06()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, BackTestReportBase_Aggregate.Ⴓ(null, 286984656, 2), resourceCulture, 430, 501);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText07()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, BackTestReport_Summary.ႳႳ(5, 1568490723, typeof(RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues)), resourceCulture, 468, 399);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText08()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, BackTestReport_AGGREGATE_Weekly.ႣႣ(1, null, 25, 1061734675), resourceCulture, 272, 331);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText09()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, BackTestresult_Example.Ⴀ(1975284466, 10, 3, 15), resourceCulture, 1008, 939);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText10()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, BackTestReport_Summary.ႳႷ(531609188, 7, 13L), resourceCulture, 900, 991);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText11()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, Informative.Ⴈ(1, 1284033359, null), resourceCulture, 800, 891);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText12()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, ႷႷ.ႼႠ.Ⴀ(1376382564, 7, typeof(Resources)), resourceCulture, 958, 997);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText13()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, BackTestReportBase_Aggregate.Ⴓ(null, 286984669, 1), resourceCulture, 734, 645);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText14()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, BackTestReport_Summary.ႳႳ(0, 1568490704, typeof(RibbonTabDrawingButton)), resourceCulture, 361, 306);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText15()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, BackTestReport_AGGREGATE_Weekly.ႣႣ(8, null, 11, 1061734662), resourceCulture, 25, 66);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText16()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, BackTestresult_Example.Ⴀ(1975284476, 24, 3, 12), resourceCulture, 141, 214);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText17()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, BackTestReport_Summary.ႳႷ(531609182, 2, 3L), resourceCulture, 396, 471);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText18()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, Informative.Ⴈ(2, 1284033470, null), resourceCulture, 513, 602);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText19()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, ႷႷ.ႼႠ.Ⴀ(1376382558, 0, typeof(RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues)), resourceCulture, 950, 1005);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText20()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, BackTestReportBase_Aggregate.Ⴓ(null, 286984644, 8), resourceCulture, 721, 650);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText21()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, ႷႷ.ႼႠ.Ⴀ(1376381499, 0, typeof(MyApplication)), resourceCulture, 779, 848);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText22()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, BackTestReport_AGGREGATE_Weekly.ႣႣ(8, null, 2, 1061734709), resourceCulture, 257, 346);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText23()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, BackTestresult_Example.Ⴀ(1975284429, 4, 2, 11), resourceCulture, 402, 457);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText24()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, BackTestReport_Summary.ႳႷ(531609153, 1, 13L), resourceCulture, 605, 518);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText25()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, Informative.Ⴈ(7, 1284033448, null), resourceCulture, 546, 633);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText26()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, ႷႷ.ႼႠ.Ⴀ(1376382529, 3, typeof(BackTestReportBase)), resourceCulture, 327, 284);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String ColumnText27()
        {
            return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.GetString<global::System.String, System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, BackTestReportBase_Aggregate.Ⴓ(null, 286984678, 6), resourceCulture, 11, 80);
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void AddTimePeriod<T0, T1>(T1 a, T0 b, global::System.Int32 c, global::System.Int32 e) where T0 : global::Itenso.TimePeriod.ITimePeriod where T1 : global::Itenso.TimePeriod.TimePeriodCollection
        {
            a.Add(b);
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static global::System.Windows.Forms.DialogResult ShowCommonDialog<T0>(T0 a, global::System.Int16 b, global::System.Int16 c) where T0 : global::System.Windows.Forms.CommonDialog
        {
            return a.ShowDialog();
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static global::System.String GetSerieDescription<T0>(T0 a, global::System.Int16 b, global::System.Char c) where T0 : fenviLin.Serie
        {
            return a.Description as global::System.String;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void SetLabelInterval<T0>(T0 a, global::System.Double b, global::System.Int16 c, global::System.Int16 e) where T0 : global::System.Windows.Forms.DataVisualization.Charting.LabelStyle
        {
            a.Interval = b;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static global::System.Drawing.RectangleF GetElementRectangle<T0>(T0 a, global::System.Char b, global::System.Int16 c) where T0 : global::System.Windows.Forms.DataVisualization.Charting.ElementPosition
        {
            return a.ToRectangleF();
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void SetAnnotationLineColor<T0>(T0 a, global::System.Drawing.Color b, global::System.Int32 c, global::System.Int16 e) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Annotation
        {
            a.LineColor = b;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void SetMarkerSize<T0>(T0 a, global::System.Int32 b, global::System.Int32 c, global::System.Int32 e) where T0 : global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            a.MarkerSize = b;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static global::System.String ConcatStrings(global::System.String[] a, global::System.Int16 b, global::System.Int32 c)
        {
            return string.Concat(a);
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void SetShowCustomFilterHelp<T0>(T0 a, global::System.Boolean b, global::System.Int16 c, global::System.Int16 e) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            a.ShowCustomFilterHelp = b;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void StartStopwatch<T0>(T0 a, global::System.Int16 b, global::System.Int32 c) where T0 : global::System.Diagnostics.Stopwatch
        {
            a.Start();
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void StartTimer<T0>(T0 a, global::System.Char b, global::System.Char c) where T0 : global::System.Windows.Forms.Timer
        {
            a.Start();
        }
    }
}
