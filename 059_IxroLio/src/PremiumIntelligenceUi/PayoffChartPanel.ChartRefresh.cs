/*
 * Rebuilds the panel's triangulated surface chart. RefreshChart takes the isBusy flag, blanks the
 * value displays, clears the surface data, checks the strategy and its two evaluator inputs, and
 * builds four PayoffRange objects. Only the two ranges that match the X and Y input parameter
 * types get 75 steps each. An AnalysisContext carries the chart, surface series, parameter types,
 * start date and progress callback into RunParametricAnalysis on a thread-pool task, and
 * OnAnalysisCompleted runs after it. ApplyState passes a finished PanelState's points and chart
 * objects to FillSurfacePalette.
 */
using zalneBex;
using galdaLio.Analysis;
using IxroLio.UI;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.Dom;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PremiumIntelligenceUi
{
    internal sealed partial class PayoffChartPanel : AbstractPartControl
    {
        #region Start/Stop --------------------------------------------------------
        public void RefreshChart()
        {
            // Prepare
            if (!analysisSource.isInitialized) return;
            // If this call returns false the method exits at once; this return comes before the
            // try, so the finally block that can reset isBusy does not run.
            if (!IxroLio.Tools.Resources.ctlMarketStrategy.AcquireFlag<calneVo.ThreadSafeBool>(isBusy, false, true, 'ȗ', 'Ⱦ')) return;

            try
            {
                AnalysisContext context = new AnalysisContext();
                context.Owner = this;
                // The value, analysis and difference displays are blanked with NaN or null before
                // any chart lookup, so an early return below still leaves no stale numbers on
                // screen.
                ShowInputValue(double.NaN);
                RenderValues(double.NaN);
                ShowAnalysisValues(null);
                ShowAnalysisDifferences(null);
                UpdateAxisDisplay();
                RefreshDisplay();
                ApplyAxisStyle();
                UpdateLabels();

                // Get chart and surface
                context.Chart = SymbolGridControl.GetChartAt<NChartCollection>(
                    IxroLio.Tools.ctlVolatilityCalculator.GetChartCollection<NChartControl>(analysisSource.ChartControl, 398, 504), 0, 664, 711);
                // The surface must be the first series of the first chart; the as-cast yields null
                // for any other series type, and the refresh stops there.
                if (context.Chart == null) return;

                var series = IxroLio.Tools.Forms.frmVolatilityCalculator.GetSeriesAt<NSeriesCollection>(
                    IxroLio.Tools.Forms.frmVolatilityCalculator.GetSeriesCollection<NChart>(context.Chart, 'ψ', 908), 0, 885, 881);
                context.SurfaceSeries = series as NTriangulatedSurfaceSeries;
                if (context.SurfaceSeries == null) return;

                ConfigurePalette<NSurfaceSeriesBase>(context.SurfaceSeries, true, 312, 281);
                IxroLio.Tools.Resources.ctlMontecarlo.ApplyFormatSpecifier<NValueFormatter, string>(
                    IxroLio.Tools.ProbabilityMapCalculator.GetValueFormatter<NSurfaceSeriesBase>(context.SurfaceSeries, 'Γ', 990),
                    IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.DpdChartControl.DelegateCache), 6, 518045528),
                    571, 'ȗ');

                // Clear data
                IxroLio.Tools.Resources.ctlStrategyEvaluator.ClearDataSeries<NDataSeriesBase>(
                    IxroLio.Tools.Resources.ctlMarketStrategy.GetSurfaceDataSeries<NTriangulatedSurfaceSeries>(context.SurfaceSeries, 166, '£'), 136, 137);
                // The surface's data series and its Z values are emptied before the validation
                // checks, so a refresh that later returns early leaves an empty surface instead of
                // the previous result.
                IxroLio.Tools.Resources.ctlStrategyEvaluator.ClearDataSeries<NDataSeriesBase>(
                    IxroLio.Tools.Resources.ctlMarketStrategy.GetSurfaceDataSeries<NTriangulatedSurfaceSeries>(context.SurfaceSeries, 829, '̻'), 943, 942);
                IxroLio.Tools.Resources.ctlStrategyEvaluator.ClearDataSeries<NDataSeriesBase>(
                    IxroLio.Tools.ProbabilityMapCalculator.GetZValues<NTriangulatedSurfaceSeries>(context.SurfaceSeries, 102, 25), 969, 968);
                IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.RefreshControl<Control>(this, 440, 395);
                PremiumEntryList.UpdateControl<Control>(this, 'ϵ', 918);

                // Validation Checks
                if (strategy == null) return;
                if (IxroLio.Tools.LongShortPremiumIntelligence.AddOptionToStrategyEventArgs.IsContextDisposed<galdaLio.Strategies.StrategyContext>(strategy, 'U', 35)) return;
                if (EvaluatorInput == null) return;
                if (SecondEvaluatorInput == null) return;

                context.XParameterType = IxroLio.Tools.Resources.ctlStrategyEvaluator.GetInputParameterType<OptionEvaluatorInput>(EvaluatorInput, 982, 'ϳ');
                context.YParameterType = IxroLio.Tools.Resources.ctlStrategyEvaluator.GetInputParameterType<OptionEvaluatorInput>(SecondEvaluatorInput, 576, 'ɥ');
                context.MeasureType = MeasureType;
                // The two axes must vary different inputs; with equal types both switches below
                // would write the same PayoffRange, and the Y values would overwrite the X values.
                if (context.XParameterType == context.YParameterType) return;

                // Get X and Y Range
                double firstMin, firstMax, secondMin, secondMax;
                // The first range comes from the X axis and the second from the Y axis; if either
                // one is unavailable, the chart stays cleared.
                if (!TryApplyAxisRange(out firstMin, out firstMax)) return;
                if (!TryApplyOtherAxisRange(out secondMin, out secondMax)) return;

                // Define start date
                context.StartDate = IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetTimestamp(309, 351);
                // Only strategy expiries later than the start date count here; the list decides
                // below whether StartDate is shifted.
                List<DateTime> expiries = strategy.Expiries
                    .Select(SelectorCache.Instance.GetExpiryDate)
                    .Where(context.IsAfterStartDate)
                    .ToList();
                if (expiries == null || expiries.Count < 1)
                {
                    // With no usable strategy expiry, the earliest expiry of the main underlying's
                    // options chain that passes IsAfterCutoffDate is used instead, after the list
                    // is sorted ascending.
                    if (IxroLio.Tools.DpdChartControl.GetMainUnderlying<galdaLio.Strategies.StrategyContext>(strategy, 517, 523) != null &&
                        IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.GetOptionsChain<galdaLio.Underlyings.Underlying>(
                            IxroLio.Tools.DpdChartControl.GetMainUnderlying<galdaLio.Strategies.StrategyContext>(strategy, 786, 796), 317, 'Ŕ') != null)
                    {
                        expiries = IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.GetOptionsChain<galdaLio.Underlyings.Underlying>(
                            IxroLio.Tools.DpdChartControl.GetMainUnderlying<galdaLio.Strategies.StrategyContext>(strategy, 196, 202), 277, 'ż').GetAllTradingClassExpiries();
                    }
                    if (expiries != null)
                    {
                        expiries.Sort();
                        expiries = expiries.Where(context.IsAfterCutoffDate).Take(1).ToList();
                    }
                }
                if (expiries == null || expiries.Count < 1)
                    IxroLio.Tools.Resources.ctlMarketStrategy.OffsetDate(ref context.StartDate, 30d, 52, 126);

                // Setup PayoffRange objects
                galdaLio.Analysis.PayoffRange range1 = new galdaLio.Analysis.PayoffRange();
                // Each of the four ranges starts with one step, so any input not on an axis is
                // held at a single value during the analysis.
                IxroLio.Tools.Forms.frmVolatilityCalculator.SetDefaultValue<galdaLio.Analysis.PayoffRange>(range1, 0d, 882, 858);
                range1.NumSteps = 1;
                range1.IsPercentage = true;
                // New range objects replace the ones from the previous refresh on every run, so
                // values set by an earlier X/Y choice do not carry over.
                firstPayoffRange = range1;

                galdaLio.Analysis.PayoffRange range2 = new galdaLio.Analysis.PayoffRange();
                DateTime startDay = IxroLio.Tools.ctlOptionEvaluator.GetDatePart(ref context.StartDate, 150, '\u009B');
                // The date range's default value is the start day as an OLE Automation date
                // number, not 0, and unlike the others this range is not marked as a percentage.
                IxroLio.Tools.Forms.frmVolatilityCalculator.SetDefaultValue<galdaLio.Analysis.PayoffRange>(range2,
                    IxroLio.Tools.SerializationSupport.ToOADateValue(ref startDay, 'υ', 'ϣ'), 934, 910);
                range2.NumSteps = 1;
                payoffRangeSecond = range2;

                galdaLio.Analysis.PayoffRange range3 = new galdaLio.Analysis.PayoffRange();
                IxroLio.Tools.Forms.frmVolatilityCalculator.SetDefaultValue<galdaLio.Analysis.PayoffRange>(range3, 0d, 476, 500);
                range3.NumSteps = 1;
                range3.IsPercentage = true;
                PayoffRange = range3;

                galdaLio.Analysis.PayoffRange range4 = new galdaLio.Analysis.PayoffRange();
                IxroLio.Tools.Forms.frmVolatilityCalculator.SetDefaultValue<galdaLio.Analysis.PayoffRange>(range4, 0d, 769, 809);
                range4.NumSteps = 1;
                range4.IsPercentage = true;
                analysisSource.payoffRange = range4;

                // The X parameter type picks which of the four ranges spans firstMin..firstMax
                // with 75 steps; a type with no case leaves every range at one step.
                switch (context.XParameterType)
                {
                    case InputParameterType.UnderlyingPrice:
                        firstPayoffRange.MinValue = firstMin;
                        firstPayoffRange.MaxValue = firstMax;
                        firstPayoffRange.NumSteps = 75;
                        break;
                    case InputParameterType.AnalisysDate:
                        payoffRangeSecond.MinValue = firstMin;
                        payoffRangeSecond.MaxValue = firstMax;
                        payoffRangeSecond.NumSteps = 75;
                        break;
                    case InputParameterType.Volatility:
                        PayoffRange.MinValue = firstMin;
                        PayoffRange.MaxValue = firstMax;
                        PayoffRange.NumSteps = 75;
                        break;
                    case InputParameterType.RiskFreeRate:
                        analysisSource.payoffRange.MinValue = firstMin;
                        analysisSource.payoffRange.MaxValue = firstMax;
                        analysisSource.payoffRange.NumSteps = 75;
                        break;
                }

                // Same mapping for Y with secondMin..secondMax. For example, X = UnderlyingPrice
                // and Y = Volatility give firstPayoffRange and PayoffRange 75 steps each, which is
                // a 75 × 75 grid.
                switch (context.YParameterType)
                {
                    case InputParameterType.UnderlyingPrice:
                        firstPayoffRange.MinValue = secondMin;
                        firstPayoffRange.MaxValue = secondMax;
                        firstPayoffRange.NumSteps = 75;
                        break;
                    case InputParameterType.AnalisysDate:
                        payoffRangeSecond.MinValue = secondMin;
                        payoffRangeSecond.MaxValue = secondMax;
                        payoffRangeSecond.NumSteps = 75;
                        break;
                    case InputParameterType.Volatility:
                        PayoffRange.MinValue = secondMin;
                        PayoffRange.MaxValue = secondMax;
                        PayoffRange.NumSteps = 75;
                        break;
                    case InputParameterType.RiskFreeRate:
                        analysisSource.payoffRange.MinValue = secondMin;
                        analysisSource.payoffRange.MaxValue = secondMax;
                        analysisSource.payoffRange.NumSteps = 75;
                        break;
                }

                // Go
                context.ProgressCallback = new Action<int, int>(PostValueMessage);
                // AutoRefresh is switched off only on this path, where the analysis task starts,
                // and the finally block reads it to decide whether to release isBusy.
                analysisSource.ChartControl.AutoRefresh = false;
                loadingProgressBar.Value = 0;
                // 5625 equals 75 × 75, the number of grid points for the two stepped axes.
                loadingProgressBar.Maximum = 5625;
                loadingProgressBar.Visible = true;
                StrikeLabel.Text = IxroLio.Tools.Resources.ctlStrategyEvaluator.GetLocalizedText();
                analysisSource.MainPanel.Visible = true;
                // Points is reset so the new context starts without results; each refresh uses its
                // own local context object.
                context.Points = null;
                // The analysis runs on the thread pool, and OnAnalysisCompleted is chained to run
                // after it ends, whether it succeeds or faults.
                Task.Run(new Action(context.RunParametricAnalysis))
                    .ContinueWith(new Action<Task>(context.OnAnalysisCompleted));
            }
            catch (Exception err) { Logger.Iceberg.Error(err); }
            finally
            {
                if (analysisSource.ChartControl.AutoRefresh)
                    isBusy.Value = false;
            }
        }
        #endregion Start/Stop

        /// <summary>
        /// Redraws from a finished PanelState by passing its points, chart, surface series, both
        /// parameter types and the measure type to FillSurfacePalette; a null state is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ApplyState(PanelState state)
        {
            if (state == null) return;
            FillSurfacePalette(state.Points, state.Chart, state.SurfaceSeries, state.XParameterType, state.YParameterType, state.MeasureType);
        }
    }
}
