/*
 * Small generic accessors each set or read one member of the type their constraint names:
 * commitment and margins top colors, a portfolio delta percent, a grid panel title and workflow
 * text. ChartState and AnalysisRunState only group fields: an analysis run's points, axis input
 * types, measure, chart and surface series, plus its contexts, refresh callback and owning
 * control. SelectorCache has one shared instance whose methods pass each analysis point to static
 * helpers in other classes, and static delegate fields of matching shapes.
 */
#pragma warning disable CA1303
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using galdaLio;
using AnalysisPointData = galdaLio.Analysis.AnalysisPointData;
using AnalysisMeasureType = galdaLio.Analysis.AnalysisMeasureType;
using InputParameterType = galdaLio.Analysis.InputParameterType;
using galdaLio.Portfolio;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Workflow.Executors;
using Nevron.Chart;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioAnalysisControl : UserControl
    {
        internal static void ApplyCommitmentTopColor<T0>(T0 data, Color color, char es, int rd) where T0 : PortfolioViewCommitmentSettings
        {
            data.BackgroundTopColor = color;
        }

        internal static double ReadDeltaPercent<T0>(T0 data, char a, char eb) where T0 : PortfolioData
        {
            return data.DeltaPercent;
        }

        internal static void ApplyMarginsTopColor<T0>(T0 data, Color color, char s, int hb) where T0 : PortfolioViewMarginsHistogramSettings
        {
            data.BackgroundTopColor = color;
        }

        /// <summary>
        /// Uses as, so a Title of another type, or a null Title, yields null instead of throwing,
        /// and callers must check for null.
        /// </summary>
        internal static GridTitle GetGridTitle<T0>(T0 data, short ut, char t) where T0 : GridPanel
        {
            return data.Title as GridTitle;
        }

        /// <summary>
        /// The cast through object works only when t is a string at runtime: a null t assigns null,
        /// and any other type throws InvalidCastException.
        /// </summary>
        internal static void ApplyWorkflowText<T0, T1>(T1 data, T0 t, int hr, char o) where T0 : class where T1 : ExecWorkflowTextAndSound
        {
            data.Text = (string)(object)t;
        }

        /// <summary>
        /// Every field starts as null or the enum default until the code that builds the state sets
        /// it, and nothing here checks that Points, Chart or SurfaceSeries are set before use.
        /// </summary>
        internal sealed class ChartState
        {
            public List<AnalysisPointData> Points;
            public InputParameterType XInputType;
            public InputParameterType YInputType;
            public AnalysisMeasureType MeasureType;
            public NChart Chart;
            public NTriangulatedSurfaceSeries SurfaceSeries;
        }

        [Serializable]
        internal sealed class SelectorCache
        {
            /// <summary>
            /// Built once when the class is first used, so every caller shares this instance.
            /// </summary>
            public static readonly SelectorCache Instance = new SelectorCache();
            /// <summary>
            /// These static delegates are separate from Instance and stay null until assigned, so
            /// invoking an unset one throws NullReferenceException.
            /// </summary>
            public static Func<KeyValuePair<string, StrategyContext>, StrategyContext> StrategyContextSelector;
            public static Action<AnalysisPointData> PointAction;
            public static Func<AnalysisPointData, double> MetricSelectorA;
            public static Func<AnalysisPointData, double> MetricSelectorB;
            public static Func<AnalysisPointData, double> MetricSelectorC;
            public static Func<AnalysisPointData, double> MetricSelectorD;
            public static Func<AnalysisPointData, double> MetricSelectorE;
            public static Func<AnalysisPointData, double> MetricSelectorF;
            public static Func<AnalysisPointData, double> MetricSelectorG;
            public static Func<AnalysisPointData, double> MetricSelectorH;
            public static Func<AnalysisPointData, double> MetricSelectorI;

            /// <summary>
            /// Discards the key and returns only the context, which matches the
            /// StrategyContextSelector signature.
            /// </summary>
            internal StrategyContext SelectStrategyContext(KeyValuePair<string, StrategyContext> data)
            {
                return data.Value;
            }

            internal void ApplyPoint(AnalysisPointData data)
            {
                PortfolioSettingsControl2.ClearAnalysisPoints(data, 75, 'u');
            }

            /// <summary>
            /// Each GetPoint method returns the helper's result unchanged. Pairs such as A and
            /// Margin, or B and Exposure, call the same helper with different literal arguments.
            /// </summary>
            internal double GetPointValueA(AnalysisPointData data)
            {
                return PortfolioChartControl3.GetUnderlyingPrice(data, 'ʺ', 722);
            }

            internal double GetPointValueB(AnalysisPointData data)
            {
                return RenameDialog2.ReadAnalysisDate(data, 578, 616);
            }

            internal double GetPointValueC(AnalysisPointData data)
            {
                return PortfolioAnalysisControl.GetVolatility(data, 719, 732);
            }

            internal double GetPointValueD(AnalysisPointData data)
            {
                return PortfolioAnalysisControl.GetRiskFreeRate(data, 696, '˙');
            }

            internal double GetPointCommitment(AnalysisPointData data)
            {
                return IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.GetCommitment(data, 104, 94);
            }

            internal double GetPointMargin(AnalysisPointData data)
            {
                return PortfolioChartControl3.GetUnderlyingPrice(data, 'ʖ', 766);
            }

            internal double GetPointExposure(AnalysisPointData data)
            {
                return RenameDialog2.ReadAnalysisDate(data, 545, 523);
            }

            internal double GetPointValueE(AnalysisPointData data)
            {
                return PortfolioAnalysisControl.GetVolatility(data, 607, 588);
            }

            internal double GetPointValueF(AnalysisPointData data)
            {
                return PortfolioAnalysisControl.GetRiskFreeRate(data, 369, 'Đ');
            }
        }

        private sealed partial class AnalysisRunState
        {
            /// <summary>
            /// Keeps the run's contexts by string key, next to the ChartState they render into and
            /// the Action that triggers a refresh.
            /// </summary>
            public Dictionary<string, StrategyContext> Contexts;
            public ChartState RenderState;
            public Action RefreshAction;
            public PortfolioAnalysisControl Owner;
        }
    }
}
#pragma warning restore CA1303
