/*
 * Holds the shared state behind the payoff analysis. A static constructor fixes three chart colors
 * before the control is first used. AnalysisInputs carries a run's points, ranges and input kinds.
 * DelegateCache offers one shared instance whose methods hand an analysis point, with fixed
 * arguments, to helper routines and return their result. AnalysisState ties a run to its owning
 * control and, when the run ends, posts a message to the control's chart window instead of calling
 * the control from the worker thread.
 */
#region

using galdaLio.Analysis;
using galdaLio.Strategies;
using beeUI;
using Nevron.Chart;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Portfolio.Resources.Forms;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using Legend = System.Windows.Forms.DataVisualization.Charting.Legend;
using Series = System.Windows.Forms.DataVisualization.Charting.Series;
using SeriesChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType;
using StringAlignment = System.Drawing.StringAlignment;

#endregion

namespace PortfolioCharts
{
    internal sealed partial class PayoffAnalysisControl : UserControl
    {
        /// <summary>
        ///     Initializes the chart colors.
        /// </summary>
        static PayoffAnalysisControl()
        {
            // A static constructor runs once, before the first instance or static member is used,
            // so all three colors are set before any drawing; the first two come from helper calls
            // with fixed arguments, while FallbackColor is always Silver.
            ActiveColor = CashFlowSettingsPanel.MakeColor('ϡ', 'Ξ');
            GridColor = GridFontHelper.GetColor(542, 'Ȣ');
            FallbackColor = Color.Silver;
        }

        /// <summary>
        ///     The inputs and results of a payoff analysis.
        /// </summary>
        internal sealed class AnalysisInputs
        {
            /// <summary>
            /// Only pointsBySeries is created up front, so points stays null until a caller assigns
            /// it.
            /// </summary>
            public List<AnalysisPointData> points;
            public PayoffRange payoffRange;
            public PayoffRange secondaryRange;
            public InputParameterType primaryInput;
            /// <summary>
            /// A caller that sets only primaryInput still gets AnalisysDate as the secondary input.
            /// </summary>
            public InputParameterType secondaryInput = InputParameterType.AnalisysDate;
            /// <summary>
            /// Starts empty rather than null, so code can add to or look up series by string key
            /// without a null check; each key owns its own list of points.
            /// </summary>
            public Dictionary<string, List<AnalysisPointData>> pointsBySeries = new Dictionary<string, List<AnalysisPointData>>();
        }

        /// <summary>
        ///     Cached selectors used by the analysis.
        /// </summary>
        [Serializable]
        internal sealed class DelegateCache
        {
            /// <summary>
            /// The single shared instance is created when the type initializes. Its methods keep no
            /// state of their own, so every caller can share it. Each static delegate field has the
            /// same signature as one instance method, so it can hold a delegate bound to that
            /// method: ContextSelector to SelectContext, MarginSelector to ComputeMargin, and
            /// DateSelector and ExpirySelector to NormalizeDate and NormalizeExpiry.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();
            public static Func<KeyValuePair<string, StrategyContext>, StrategyContext> ContextSelector;
            public static Action<AnalysisPointData> PointAction;
            public static Func<AnalysisPointData, double> MarginSelector;
            public static Func<AnalysisPointData, double> HedgeCostSelector;
            public static Func<AnalysisPointData, double> DeltaSelector;
            public static Func<AnalysisPointData, double> GammaSelector;
            public static Func<AnalysisPointData, double> VegaSelector;
            public static Func<AnalysisPointData, double> ThetaSelector;
            public static Func<AnalysisPointData, double> RhoSelector;
            public static Func<AnalysisPointData, double> IntrinsicSelector;
            public static Func<AnalysisPointData, double> TimeValueSelector;
            public static Func<DateTime, DateTime> DateSelector;
            public static Func<AnalysisPointData, double> VolatilitySelector;
            public static Func<AnalysisPointData, double> ForwardSelector;
            public static Func<AnalysisPointData, double> CarrySelector;
            public static Func<AnalysisPointData, double> BreakevenSelector;
            public static Func<AnalysisPointData, double> ProbabilitySelector;
            public static Func<DateTime, DateTime> ExpirySelector;

            /// <summary>
            /// The parameter type is the element type of a Dictionary&lt;string,
            /// StrategyContext&gt; such as AnalysisState.Contexts, so this maps its entries to the
            /// contexts and drops the keys.
            /// </summary>
            internal StrategyContext SelectContext(KeyValuePair<string, StrategyContext> pair)
            {
                return pair.Value;
            }

            /// <summary>
            /// Returns nothing, so any effect on the point comes from the helper it is passed to
            /// along with two fixed arguments.
            /// </summary>
            internal void ProcessPoint(AnalysisPointData point)
            {
                PortfolioSettingsControl2.ClearAnalysisPoints<AnalysisPointData>(point, '͕', 796);
            }

            /// <summary>
            /// Each Compute method sends the point and its own fixed pair of arguments to one of
            /// four helpers and returns the helper's double unchanged. ComputeMargin and
            /// ComputeHedgeCost call the same helper and differ only in that pair, so editing the
            /// numbers changes which value a selector gives back.
            /// </summary>
            internal double ComputeMargin(AnalysisPointData point)
            {
                return CorrelationPartControl.GetAnalysisValue<AnalysisPointData>(point, 240, 189);
            }

            internal double ComputeHedgeCost(AnalysisPointData point)
            {
                return CorrelationPartControl.GetAnalysisValue<AnalysisPointData>(point, 593, 543);
            }

            internal double ComputeDelta(AnalysisPointData point)
            {
                return PortfolioChartControl3.GetVolatility<AnalysisPointData>(point, 698, 651);
            }

            internal double ComputeGamma(AnalysisPointData point)
            {
                return PortfolioPanel.ReadRiskFreeRate<AnalysisPointData>(point, 821, 805);
            }

            internal double ComputeVega(AnalysisPointData point)
            {
                return ChartPointRangeForm.GetForeignRiskFreeRate<AnalysisPointData>(point, 251, 'ç');
            }

            internal double ComputeTheta(AnalysisPointData point)
            {
                return CorrelationPartControl.GetAnalysisValue<AnalysisPointData>(point, 417, 492);
            }

            internal double ComputeRho(AnalysisPointData point)
            {
                return CorrelationPartControl.GetAnalysisValue<AnalysisPointData>(point, 322, 268);
            }

            internal double ComputeIntrinsic(AnalysisPointData point)
            {
                return PortfolioChartControl3.GetVolatility<AnalysisPointData>(point, 365, 348);
            }

            internal double ComputeTimeValue(AnalysisPointData point)
            {
                return PortfolioPanel.ReadRiskFreeRate<AnalysisPointData>(point, 267, 283);
            }

            /// <summary>
            /// Returns the date as given, with its Kind unchanged, for callers that need a
            /// Func&lt;DateTime, DateTime&gt; that leaves dates alone.
            /// </summary>
            internal DateTime NormalizeDate(DateTime date)
            {
                return date;
            }

            internal double ComputeVolatility(AnalysisPointData point)
            {
                return CorrelationPartControl.GetAnalysisValue<AnalysisPointData>(point, 373, 312);
            }

            internal double ComputeForward(AnalysisPointData point)
            {
                return CorrelationPartControl.GetAnalysisValue<AnalysisPointData>(point, 641, 719);
            }

            internal double ComputeCarry(AnalysisPointData point)
            {
                return PortfolioChartControl3.GetVolatility<AnalysisPointData>(point, 203, 250);
            }

            internal double ComputeBreakeven(AnalysisPointData point)
            {
                return PortfolioPanel.ReadRiskFreeRate<AnalysisPointData>(point, 369, 353);
            }

            internal double ComputeProbability(AnalysisPointData point)
            {
                return ChartPointRangeForm.GetForeignRiskFreeRate<AnalysisPointData>(point, 240, 'ì');
            }

            /// <summary>
            /// Like NormalizeDate, this returns the input unchanged.
            /// </summary>
            internal DateTime NormalizeExpiry(DateTime date)
            {
                return date;
            }
        }

        /// <summary>
        ///     The state of a running analysis.
        /// </summary>
        internal sealed partial class AnalysisState
        {
            /// <summary>
            /// NotifyOwner reads this for both the disposal check and ChartHandle, so it must be
            /// set before the run finishes.
            /// </summary>
            public PayoffAnalysisControl Owner;
            public Dictionary<string, StrategyContext> Contexts;
            public AnalysisInputs Results;
            public Action Completed;

            /// <summary>
            ///     Tells the owning control that the analysis has finished.
            /// </summary>
            internal void NotifyOwner()
            {
                // When the owner is already disposed, no message is posted and the finished run is
                // dropped without notice, so a destroyed control's window handle is never used.
                if (!CashFlowSettingsPanel.IsControlDisposed<Control>(Owner, 226, 170))
                {
                    // 1025 is WM_USER + 1, a message value private to this window class.
                    // PostMessage only queues it and returns, so the completion is handled later
                    // on the thread that owns ChartHandle. The analysis thread never touches the
                    // control directly.
                    UIExtensions.PostMessage(Owner.ChartHandle, 1025u, IntPtr.Zero, IntPtr.Zero);
                }
            }
        }
    }
}
