/*
 * Nested helper types and thin accessors that carry data between a background parametric payoff
 * run and the UI of PayoffChartPanel. AnalysisContext.RunParametricAnalysis fills Points from a
 * disposable copy of the owner's strategy. OnAnalysisCompleted then packs the context's fields
 * into a PanelState, stores it in the owner's sharedState and posts a window message to the
 * owner's handle. SelectorCache and FilterRange read single values from AnalysisPointData through
 * external helpers, and PayoffSeriesBuilder resolves up to three points through the owner's
 * SelectMatchingPoint. GridMenuState and ExportState only group references to controls so they can
 * travel together.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using galdaLio.Analysis;
using galdaLio.Strategies;

namespace PremiumIntelligenceUi
{
    internal sealed partial class PayoffChartPanel : IxroLio.UI.AbstractPartControl
    {
        #region Methods

        #region Private

        /// <summary>
        /// Assigns color as the callout background of any SmartLabelStyle or subtype; nothing else
        /// on the style is touched.
        /// </summary>
        internal static void ApplyCalloutColor<T0>(T0 labelStyle, Color color, int code1, char code2) where T0 : System.Windows.Forms.DataVisualization.Charting.SmartLabelStyle
        {
            labelStyle.CalloutBackColor = color;
        }

        /// <summary>
        /// Returns the SelectedTabIndex of a DotNetBar SuperTabControl as the control reports it.
        /// </summary>
        internal static int GetSelectedTabIndex<T0>(T0 tabControl, int code1, int code2) where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            return tabControl.SelectedTabIndex;
        }

        /// <summary>
        /// Sets TabStop on any WinForms control and changes no other property.
        /// </summary>
        internal static void SetTabStop<T0>(T0 control, bool tabStop, short code1, char code2) where T0 : Control
        {
            control.TabStop = tabStop;
        }

        #endregion

        #endregion

        #region Nested Types

        /// <summary>
        /// Snapshot that OnAnalysisCompleted builds from an AnalysisContext and publishes through
        /// Owner.sharedState. Every field is a plain reference or enum copy taken when the run
        /// completes.
        /// </summary>
        internal sealed class PanelState
        {
            public Nevron.Chart.NChart Chart;

            /// <summary>
            /// May be null when the analysis threw, because RunParametricAnalysis clears Points in
            /// its catch block.
            /// </summary>
            public System.Collections.Generic.List<galdaLio.Analysis.AnalysisPointData> Points;

            public Nevron.Chart.NTriangulatedSurfaceSeries SurfaceSeries;

            public galdaLio.Analysis.InputParameterType XParameterType;

            public galdaLio.Analysis.AnalysisMeasureType MeasureType;

            public galdaLio.Analysis.InputParameterType YParameterType;
        }

        /// <summary>
        /// Exposes one shared Instance whose methods each turn an AnalysisPointData or expiry
        /// selection into a single value through external helpers. The static Func fields have
        /// signatures that match those methods.
        /// </summary>
        [Serializable]
        private sealed class SelectorCache
        {
            public static readonly SelectorCache Instance = new SelectorCache();
            public static Func<PanelState, bool> AcceptStateSelector;
            public static Func<DataFeed.OptionChainTradingClassExpirySelection, System.DateTime> ExpirySelector;
            public static Func<galdaLio.Analysis.AnalysisPointData, double> StrikeSelector, PremiumSelector, VolumeSelector, DeltaSelector, GammaSelector, VegaSelector, ThetaSelector, RhoSelector, ImpliedVolSelector, WeightSelector, RateSelector, SpreadSelector;

            /// <summary>
            /// Accepts every state, including null.
            /// </summary>
            internal bool AcceptState(PanelState state)
            {
                return true;
            }

            /// <summary>
            /// The expiry date comes entirely from PropertyAccessors.GetExpiry and the constants
            /// passed to it.
            /// </summary>
            internal System.DateTime GetExpiryDate(DataFeed.OptionChainTradingClassExpirySelection selection)
            {
                return IxroLio.Tools.PropertyAccessors.GetExpiry<DataFeed.OptionChainTradingClassExpirySelection>(selection, 104, 64);
            }

            /// <summary>
            /// Each selector below forwards the point to a helper with a fixed pair of constants.
            /// The value returned depends only on that helper and its arguments, so editing a
            /// constant changes what the selector reports.
            /// </summary>
            internal double GetStrikeValue(galdaLio.Analysis.AnalysisPointData point)
            {
                return IxroLio.Tools.ctlOptionEvaluatorChart2D.GetPointValue<galdaLio.Analysis.AnalysisPointData>(point, 343, 281);
            }

            internal double GetPremiumValue(galdaLio.Analysis.AnalysisPointData point)
            {
                return IxroLio.Tools.ctlOptionEvaluatorChart2D.GetPointValue<galdaLio.Analysis.AnalysisPointData>(point, 1015, 952);
            }

            internal double GetVolumeValue(galdaLio.Analysis.AnalysisPointData point)
            {
                return IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetAnalysisValue<galdaLio.Analysis.AnalysisPointData>(point, 'Ϲ', 1003);
            }

            internal double GetDeltaValue(galdaLio.Analysis.AnalysisPointData point)
            {
                return IxroLio.Tools.Resources.ctlMontecarlo.GetRiskFreePayoff<galdaLio.Analysis.AnalysisPointData>(point, 'ã', '¶');
            }

            internal double GetGammaValue(galdaLio.Analysis.AnalysisPointData point)
            {
                return IxroLio.Tools.ctlOptionEvaluatorChart2D.GetPointValue<galdaLio.Analysis.AnalysisPointData>(point, 815, 865);
            }

            internal double GetVegaValue(galdaLio.Analysis.AnalysisPointData point)
            {
                return IxroLio.Tools.ctlOptionEvaluatorChart2D.GetPointValue<galdaLio.Analysis.AnalysisPointData>(point, 808, 871);
            }

            internal double GetThetaValue(galdaLio.Analysis.AnalysisPointData point)
            {
                return IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetAnalysisValue<galdaLio.Analysis.AnalysisPointData>(point, 'ʨ', 698);
            }

            internal double GetRhoValue(galdaLio.Analysis.AnalysisPointData point)
            {
                return IxroLio.Tools.Resources.ctlMontecarlo.GetRiskFreePayoff<galdaLio.Analysis.AnalysisPointData>(point, 'ϲ', 'Χ');
            }

            internal double GetImpliedVolValue(galdaLio.Analysis.AnalysisPointData point)
            {
                return IxroLio.Tools.ctlOptionEvaluatorChart2D.GetPointValue<galdaLio.Analysis.AnalysisPointData>(point, 138, 196);
            }

            internal double GetWeightValue(galdaLio.Analysis.AnalysisPointData point)
            {
                return IxroLio.Tools.ctlOptionEvaluatorChart2D.GetPointValue<galdaLio.Analysis.AnalysisPointData>(point, 434, 509);
            }

            internal double GetRateValue(galdaLio.Analysis.AnalysisPointData point)
            {
                return IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetAnalysisValue<galdaLio.Analysis.AnalysisPointData>(point, 'õ', 231);
            }

            internal double GetSpreadValue(galdaLio.Analysis.AnalysisPointData point)
            {
                return IxroLio.Tools.Resources.ctlMontecarlo.GetRiskFreePayoff<galdaLio.Analysis.AnalysisPointData>(point, 'Ȳ', 'ɧ');
            }
        }

        /// <summary>
        /// Holds the last state passed to CaptureState.
        /// </summary>
        internal sealed class StateCapture
        {
            public PanelState State;

            /// <summary>
            /// Stores the argument in State and returns null, so callers must read State rather
            /// than the return value.
            /// </summary>
            internal PanelState CaptureState(PanelState state)
            {
                State = state;
                return null;
            }
        }

        /// <summary>
        /// Bundles the inputs and output of one parametric analysis run with the callback for its
        /// completion. Owner must be set before RunParametricAnalysis or OnAnalysisCompleted,
        /// because both dereference it.
        /// </summary>
        internal sealed class AnalysisContext
        {
            public System.DateTime StartDate;
            public System.Collections.Generic.List<galdaLio.Analysis.AnalysisPointData> Points;
            public System.Action<int, int> ProgressCallback;
            public Nevron.Chart.NChart Chart;
            public Nevron.Chart.NTriangulatedSurfaceSeries SurfaceSeries;
            public galdaLio.Analysis.InputParameterType XParameterType;
            public galdaLio.Analysis.InputParameterType YParameterType;
            public galdaLio.Analysis.AnalysisMeasureType MeasureType;
            public PayoffChartPanel Owner;

            /// <summary>
            /// Strict comparison against the date part of StartDate. The time of day in StartDate
            /// is ignored, and a helper result equal to StartDate.Date yields false.
            /// </summary>
            internal bool IsAfterStartDate(System.DateTime date)
            {
                return IxroLio.Tools.ctlOptionEvaluator.GetDate(ref date, 640, 'ʍ') > StartDate.Date;
            }

            /// <summary>
            /// Same strict test as IsAfterStartDate, except the date is first passed through
            /// GetDate with different constants.
            /// </summary>
            internal bool IsAfterCutoffDate(System.DateTime date)
            {
                return IxroLio.Tools.ctlOptionEvaluator.GetDate(ref date, 355, 'Ů') > StartDate.Date;
            }

            /// <summary>
            /// Replaces Points with the result of a parametric payoff computation over the owner's
            /// ranges. On failure it sets Points to null.
            /// </summary>
            internal void RunParametricAnalysis()
            {
                // Declared outside the try so the finally block can dispose whatever copy was
                // created, even after an exception.
                object context = null;
                try
                {
                    // Works on a copy of Owner.strategy, not the live strategy. If the copy is not
                    // a StrategyContext, the method returns with Points unchanged, and the finally
                    // block's cast yields null so nothing is disposed.
                    context = IxroLio.Tools.SerializationSupport.CreateAnalysisCopy<CancellationTokenSource, StrategyContext>(Owner.strategy, null, -1, 159, 169);
                    var strategyContext = context as StrategyContext;
                    if (strategyContext == null)
                        return;

                    // A fresh PayoffRange is configured through helper setters: two values set to
                    // 0.0, then a step count of 1. It becomes the fifth range argument.
                    var range = new PayoffRange();
                    IxroLio.Tools.Forms.frmVolatilityCalculator.SetDefaultValue<PayoffRange>(range, 0.0, 46, 6);
                    IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.SetPayoffRange<PayoffRange>(range, 0.0, 'ŝ', 321);
                    IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.SetPayoffRange<PayoffRange>(range, 0.0, 'ͧ', 890);
                    IxroLio.Tools.ctlVolatilityCalculator.SetNumSteps<PayoffRange>(range, 1, 472, 416);

                    // The owner's first, second and main payoff ranges, plus the analysis source's
                    // range, are passed alongside the local one. ProgressCallback is forwarded so
                    // progress can be reported during the computation.
                    Points = strategyContext.GetParametricPayoff(Owner.firstPayoffRange, Owner.payoffRangeSecond, Owner.PayoffRange, Owner.analysisSource.payoffRange, range, null, ProgressCallback, true);
                }
                catch (Exception ex)
                {
                    // Any exception is logged and swallowed, so consumers see only a null Points,
                    // not the error.
                    zalneBex.Logger.Iceberg.Error(ex);
                    Points = null;
                }
                finally
                {
                    (context as StrategyContext)?.Dispose();
                }
            }

            /// <summary>
            /// Runs once the analysis task has finished. It publishes the results to the owner
            /// instead of touching the chart directly.
            /// </summary>
            internal void OnAnalysisCompleted(Task task)
            {
                // When the helper check on Owner returns true, nothing is stored and no message is
                // posted, so the run's results are dropped.
                if (IxroLio.Tools.Resources.ctlStrategyEvaluator.IsControlActive<Control>(Owner, 'ο', 'Υ'))
                    return;

                // Builds a new snapshot on each call. The Points list itself is shared by
                // reference with this context.
                var state = new PanelState
                {
                    Points = Points,
                    Chart = Chart,
                    SurfaceSeries = SurfaceSeries,
                    XParameterType = XParameterType,
                    YParameterType = YParameterType,
                    MeasureType = MeasureType
                };
                // The state is stored before the message is posted, so it is already in
                // sharedState when the message goes out.
                Owner.sharedState.Value = state;
                beeUI.UIExtensions.PostMessage(Owner.HWND, 1026u, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Holds eight reference values that the methods below compare AnalysisPointData values or
        /// plain doubles against.
        /// </summary>
        internal sealed class FilterRange
        {
            public double Bias;
            public double Offset;
            public double Shift;
            public double Skew;
            public double Target;
            public double Reference;
            public double Baseline;
            public double Limit;

            /// <summary>
            /// Each Distance method subtracts one field from value and returns ApplyMathFunction of
            /// the difference. For example, with Bias 100 and value 103, the helper receives 3.
            /// </summary>
            internal double DistanceFromBias(double value)
            {
                return PayoffChartPanel.ApplyMathFunction(value - Bias, 317, 342);
            }

            internal double DistanceFromOffset(double value)
            {
                return PayoffChartPanel.ApplyMathFunction(value - Offset, 559, 580);
            }

            internal double DistanceFromShift(double value)
            {
                return PayoffChartPanel.ApplyMathFunction(value - Shift, 660, 767);
            }

            internal double DistanceFromSkew(double value)
            {
                return PayoffChartPanel.ApplyMathFunction(value - Skew, 216, 179);
            }

            internal bool MatchesTarget(galdaLio.Analysis.AnalysisPointData point)
            {
                // True only when ApplyMathFunction of the difference is below double.Epsilon, the
                // smallest positive double. A helper result of 0 passes, any positive result such
                // as 1e-10 fails, and any negative result also passes.
                return PayoffChartPanel.ApplyMathFunction(IxroLio.Tools.ctlOptionEvaluatorChart2D.GetPointValue<galdaLio.Analysis.AnalysisPointData>(point, 669, 723) - Target, 127, 20) < double.Epsilon;
            }

            internal bool MatchesReference(galdaLio.Analysis.AnalysisPointData point)
            {
                return PayoffChartPanel.ApplyMathFunction(IxroLio.Tools.ctlOptionEvaluatorChart2D.GetPointValue<galdaLio.Analysis.AnalysisPointData>(point, 672, 751) - Reference, 848, 827) < double.Epsilon;
            }

            internal bool MatchesBaseline(galdaLio.Analysis.AnalysisPointData point)
            {
                return PayoffChartPanel.ApplyMathFunction(IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetAnalysisValue<galdaLio.Analysis.AnalysisPointData>(point, 'ϛ', 969) - Baseline, 435, 472) < double.Epsilon;
            }

            internal bool MatchesLimit(galdaLio.Analysis.AnalysisPointData point)
            {
                return PayoffChartPanel.ApplyMathFunction(IxroLio.Tools.Resources.ctlMontecarlo.GetRiskFreePayoff<galdaLio.Analysis.AnalysisPointData>(point, '˸', 'ʭ') - Limit, 456, 419) < double.Epsilon;
            }
        }

        /// <summary>
        /// Three slots, each with four inputs and one resolved point, filled by index through the
        /// owner.
        /// </summary>
        private sealed class PayoffSeriesBuilder
        {
            public galdaLio.Analysis.AnalysisPointData FirstPoint;
            public PayoffChartPanel Owner;
            public double FirstX, FirstY, FirstZ, FirstW;
            public galdaLio.Analysis.AnalysisPointData SecondPoint;
            public double SecondX, SecondY, SecondZ, SecondW;
            public galdaLio.Analysis.AnalysisPointData ThirdPoint;
            public double ThirdX, ThirdY, ThirdZ, ThirdW;

            /// <summary>
            /// Index 0, 1 or 2 resolves the matching slot by passing that slot's X, Y, Z and W to
            /// Owner.SelectMatchingPoint. Any other index leaves every slot unchanged, and the
            /// inputs must be set before the call.
            /// </summary>
            internal void ComputeSeriesPoint(int index)
            {
                switch (index)
                {
                    case 0:
                        FirstPoint = Owner.SelectMatchingPoint(FirstX, FirstY, FirstZ, FirstW);
                        break;
                    case 1:
                        SecondPoint = Owner.SelectMatchingPoint(SecondX, SecondY, SecondZ, SecondW);
                        break;
                    case 2:
                        ThirdPoint = Owner.SelectMatchingPoint(ThirdX, ThirdY, ThirdZ, ThirdW);
                        break;
                }
            }
        }

        /// <summary>
        /// Keeps a grid, its window handle, its export and copy menu items and a click handler
        /// together so they can be passed as one object.
        /// </summary>
        internal sealed class GridMenuState
        {
            internal System.EventHandler<System.EventArgs> ClickHandler;
            internal System.Runtime.InteropServices.HandleRef WindowHandle;
            internal beeUI.beeSuperGrid Grid;
            internal System.Windows.Forms.ToolStripMenuItem ExportMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem CopyMenuItem;
        }

        /// <summary>
        /// Groups a DpdCalculator, a row and column index, a title and the controls of a result
        /// view so they can be handed around as one unit.
        /// </summary>
        internal sealed class ExportState
        {
            internal IxroLio.Tools.DpdCalculator Calculator;
            internal int RowIndex;
            internal int ColumnIndex;
            internal string Title;
            internal DevComponents.DotNetBar.ButtonX RunButton;
            internal System.Windows.Forms.Label InfoLabel;
            internal System.Windows.Forms.DataVisualization.Charting.Chart ResultChart;
            internal System.Windows.Forms.ContextMenuStrip ChartMenu;
            internal System.Windows.Forms.SaveFileDialog SaveDialog;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal beeUI.beeSuperGrid SuperGrid;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn ValueColumn;
        }

        #endregion
    }
}
