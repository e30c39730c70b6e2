/*
 * Builds an analysis snapshot for a portfolio chart on a worker: it computes a base payoff grid
 * from a fresh context, then one grid per position, and adds each position's grid into the base
 * grid point by point. Execute fills Results.Points, Results.PointsByScenario and the owner's
 * per-key input and range dictionaries, and calls Callback after each position grid is stored.
 * SignalCompletion then hands Results to the owner's shared state and posts a message to the chart
 * handle, but only while the owner control is not disposed or disposing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using AnalysisPointData = galdaLio.Analysis.AnalysisPointData;
using OptionEvaluatorInput = galdaLio.Analysis.OptionEvaluatorInput;
using PayoffRange = galdaLio.Analysis.PayoffRange;
using InputParameterType = galdaLio.Analysis.InputParameterType;
using beeUI;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class AnalysisChartControl : UserControl
    {
        internal sealed partial class AnalysisWorker
        {
            /// <summary>
            /// Control whose payoff ranges, selected inputs, grid context and cancellation source
            /// are read, and whose evaluatorInputs, optionInputsByName and gridContext.PayoffRanges
            /// dictionaries are filled per key.
            /// </summary>
            public AnalysisChartControl Owner;

            /// <summary>
            /// Positions by key. The first value supplies the underlying for the base grid, and
            /// each non-null, non-hedge value gets its own grid, stored under the same key.
            /// </summary>
            public Dictionary<string, StrategyContext> Contexts;

            /// <summary>
            /// Snapshot this worker fills: Points holds the base grid, which ends up holding the
            /// totals, and PointsByScenario holds each position's grid. ParameterKind and
            /// DefaultParameterKind are read to pick how inputs are built.
            /// </summary>
            public AnalysisChartControl.AnalysisSnapshot Results;

            /// <summary>
            /// Invoked after each position grid is added to PointsByScenario, so the owner can
            /// react while the loop is still running.
            /// </summary>
            public Action Callback;

            internal void Execute()
            {
                StrategyContext strategyContext = null;
                StrategyContext strategyContext2 = null;
                Underlying underlying = null;
                // Typed as object and checked with is before use, so an unexpected result type
                // leaves Points unset.
                object payoff = null;
                // Set when any position throws. Summing is then skipped and the base grid is
                // dropped.
                bool failed = false;
                // This extra range is passed as the fifth range to every GetParametricPayoff call
                // below, so the base grid and the position grids are built with the same settings.
                PayoffRange payoffRange = new PayoffRange();
                ItemPickerForm.SetDefaultValue(payoffRange, 0d, 6, 44);
                PortfolioTabView.SetMaxValue(payoffRange, 0d, 'ȇ', 'ɠ');
                BloombergRateRow.ApplyMinValue(payoffRange, 0d, 'Ϣ', 968);
                VarSettingsPanel.SetNumSteps(payoffRange, 1, 327, 'ĉ');
                try
                {
                    // The base context starts empty and suspended, with caching off. It only
                    // receives a clone of the first position's main underlying, so its grid gives
                    // the point layout that the positions are summed into.
                    strategyContext = new StrategyContext
                    {
                        Suspended = true
                    };
                    strategyContext.GetDefaultStrategySettings().IgnoreCache = true;
                    bool flag = this.Contexts.Count > 0;
                    if (flag)
                    {
                        // Takes the first value in the dictionary's enumeration order, which may
                        // be null. In that case no underlying is set on the base context.
                        strategyContext2 = this.Contexts.Select(i => i.Value).FirstOrDefault<StrategyContext>();
                        Underlying underlying2 = (strategyContext2 != null) ? PortfolioChartControl2.ResolveUserUnderlying(strategyContext2, 'n', 76) : null;
                        if (underlying2 != null)
                        {
                            underlying = IxroLio.Portfolio.Import.GallalorImportPhysical.CloneUnderlying(underlying2, true, true, true, 'r', '\u0002');
                        }
                    }
                    bool flag2 = underlying != null;
                    if (flag2)
                    {
                        strategyContext.SetMainUnderlying(underlying);
                    }
                    // The calculation runs before the payoff is requested, so the payoff is built
                    // from freshly computed state.
                    GreeksSettingsControl.RunCalculation(strategyContext, PortfolioTabsControl.GetTimestamp('\u0344', 820), default(StrategyCalculationMode), 314, 333);
                    payoff = strategyContext.GetParametricPayoff(this.Owner.primaryPayoffRange, this.Owner.secondaryPayoffRange, this.Owner.tertiaryPayoffRange, this.Owner.gridContext.AnalysisParameters, payoffRange, this.Owner.gridContext.CancellationSource, null, true);
                    bool flag3 = payoff is List<AnalysisPointData> && ((List<AnalysisPointData>)payoff).Count > 0;
                    if (flag3)
                    {
                        // ProcessPoint runs on the base points concurrently, so it must handle
                        // distinct points on different threads at once.
                        Parallel.ForEach<AnalysisPointData>((List<AnalysisPointData>)payoff, DelegateCache.Instance.ProcessPoint);
                        // Sorting by spot, strike, premium, volatility and delta gives a fixed
                        // order. Position grids are sorted the same way, so equal indexes refer to
                        // the same grid point.
                        this.Results.Points = (payoff as List<AnalysisPointData>).OrderBy(DelegateCache.Instance.ReadSpot).ThenBy(DelegateCache.Instance.ReadStrike).ThenBy(DelegateCache.Instance.ReadPremium).ThenBy(DelegateCache.Instance.ReadVolatility).ThenBy(DelegateCache.Instance.ReadDelta).ToList<AnalysisPointData>();
                    }
                    // Any exception in the base pass goes to the empty catch below. The check that
                    // follows then decides whether to go on.
                    PortfolioPanel3.DisposeContext(strategyContext, 57, 0);
                }
                catch
                {
                }
                // With no base points, or after cancellation, no position is evaluated, and Points
                // stays null or empty.
                bool flag4 = this.Results.Points == null || this.Results.Points.Count < 1 || this.Owner.gridContext.CancellationSource.IsCancellationRequested;
                if (flag4)
                {
                    return;
                }
                foreach (KeyValuePair<string, StrategyContext> i in this.Contexts)
                {
                    // Null entries and hedge contexts get no grid and no entries in the owner's
                    // dictionaries.
                    if (i.Value == null || frmHedgeSettings.IsHedgeContext(i.Value, 978, 984))
                    {
                        continue;
                    }
                    StrategyContext strategyContext3 = null;
                    try
                    {
                        // Each position is evaluated on its own analysis copy. The finally block
                        // disposes it on every exit path, including continue, break and
                        // exceptions.
                        strategyContext3 = GridAccessor.CreateAnalysisCopy(i.Value, this.Owner.gridContext.CancellationSource, -1, ';', 838);
                        if (strategyContext3 == null || SimulationSettingsPanel.GetMainUnderlying(strategyContext3, 'Ȝ', 'Ȱ') == null)
                        {
                            continue;
                        }
                        if (this.Owner.gridContext.CancellationSource.IsCancellationRequested)
                        {
                            // Break leaves the loop. The cancellation check after the loop then
                            // returns before any summing.
                            break;
                        }
                        // The primary range is used unless a bonds-delta ratio or a correlation
                        // rescales it below.
                        PayoffRange range = this.Owner.primaryPayoffRange;
                        bool scaled = false;
                        if (HistoryMeshDialog.ShouldUseBondsDelta(this.Owner.gridContext.Portfolio, 'ǅ', 416))
                        {
                            double bondsRatio = PortfolioChartControl2.BondsDeltaRatio(SimulationSettingsPanel.GetMainUnderlying(strategyContext3, 'â', 'Î'), 254, 255);
                            if (ctlGreeksHistogram.IsValidNumber(bondsRatio, 328, 282))
                            {
                                range = AnalysisChartControl.ScalePayoffRange(bondsRatio, this.Owner.primaryPayoffRange);
                                scaled = true;
                            }
                        }
                        // Correlation scaling is tried only when bonds-delta scaling did not
                        // apply. Validity is checked on the absolute value, but the signed
                        // correlation is what scales the range.
                        if (!scaled && PortfolioSettingsPanel4.ShouldUseCorrelation(this.Owner.gridContext.Portfolio, '\u0351', 797))
                        {
                            double correlation = BloombergCurrencyForm2.GetUnderlyingCorrelation(this.Owner.gridContext.Portfolio, PortfolioHistoryForm.GetSecurityName(SimulationSettingsPanel.GetMainUnderlying(strategyContext3, 'Á', 'í'), 313, 303), 239, 160);
                            if (ctlGreeksHistogram.IsValidNumber(PortfolioSettingsForm.ComputeAbsoluteValue(correlation, 204, 193), 181, 231))
                            {
                                range = AnalysisChartControl.ScalePayoffRange(correlation, this.Owner.primaryPayoffRange);
                            }
                        }
                        OptionEvaluatorInput inputParameter2;
                        // For underlying-price analysis, a new input takes its minimum, maximum
                        // and step from this position's range, which may be scaled, and its
                        // percent mode from SelectedOption. Otherwise every key shares the owner's
                        // SelectedOption instance.
                        if (this.Results.ParameterKind == InputParameterType.UnderlyingPrice)
                        {
                            OptionEvaluatorInput obj4 = new OptionEvaluatorInput();
                            GridAccessor.SetInputParameter(obj4, InputParameterType.UnderlyingPrice, 800, 892);
                            PortfolioSettingsForm.SetPercentMode(obj4, CharConverter.GetPercentMode(this.Owner.SelectedOption, 629, 609), 'Ǜ', 492);
                            PortfolioPanel.SetMinimum(obj4, ControlBinder.GetRangeMinimum(range, 250, '¬'), 986, '\u0381');
                            ctlPortfolio.SetMaximumValue(obj4, ctlCommitmentPieChart.GetRangeMaximum(range, 411, 482), 374, 'Į');
                            BloombergCurrencyForm.SetEvaluatorStep(obj4, SimulationSettingsPanel.GetStep(range, 'ƀ', 448), 754, 751);
                            inputParameter2 = obj4;
                        }
                        else
                        {
                            inputParameter2 = this.Owner.SelectedOption;
                        }
                        OptionEvaluatorInput obj6;
                        // Same choice for the default parameter: a range-based input copying
                        // EvaluatorInput's percent mode, or the shared EvaluatorInput itself.
                        if (this.Results.DefaultParameterKind == InputParameterType.UnderlyingPrice)
                        {
                            OptionEvaluatorInput obj5 = new OptionEvaluatorInput();
                            GridAccessor.SetInputParameter(obj5, InputParameterType.UnderlyingPrice, 988, 896);
                            PortfolioSettingsForm.SetPercentMode(obj5, CharConverter.GetPercentMode(this.Owner.EvaluatorInput, 263, 275), 'ͳ', 836);
                            PortfolioPanel.SetMinimum(obj5, ControlBinder.GetRangeMinimum(range, 112, '&'), 80, '\u000B');
                            ctlPortfolio.SetMaximumValue(obj5, ctlCommitmentPieChart.GetRangeMaximum(range, 327, 318), 472, 'ƀ');
                            BloombergCurrencyForm.SetEvaluatorStep(obj5, SimulationSettingsPanel.GetStep(range, '3', 115), 531, 526);
                            obj6 = obj5;
                        }
                        else
                        {
                            obj6 = this.Owner.EvaluatorInput;
                        }
                        // Dictionary.Add throws if the key is already present. The catch then logs
                        // the error and sets failed. These entries are made before the grid is
                        // computed, so they stay even when the count check below skips the
                        // position.
                        this.Owner.evaluatorInputs.Add(i.Key, inputParameter2);
                        this.Owner.optionInputsByName.Add(i.Key, obj6);
                        this.Owner.gridContext.PayoffRanges.Add(i.Key, range);
                        List<AnalysisPointData> contextPoints = strategyContext3.GetParametricPayoff(range, this.Owner.secondaryPayoffRange, this.Owner.tertiaryPayoffRange, this.Owner.gridContext.AnalysisParameters, payoffRange, this.Owner.gridContext.CancellationSource, null, true);
                        // A grid whose point count differs from the base grid cannot be matched by
                        // index, so it is not stored.
                        if (contextPoints == null || contextPoints.Count != this.Results.Points.Count)
                        {
                            continue;
                        }
                        // The bonds-delta ratio is checked again here and applied to the computed
                        // points, separately from the range scaling above.
                        if (HistoryMeshDialog.ShouldUseBondsDelta(this.Owner.gridContext.Portfolio, 'ε', 976))
                        {
                            double bondsRatio2 = PortfolioChartControl2.BondsDeltaRatio(SimulationSettingsPanel.GetMainUnderlying(strategyContext3, 'ȟ', 'ȳ'), 556, 557);
                            if (ctlGreeksHistogram.IsValidNumber(bondsRatio2, 847, 797))
                            {
                                AnalysisPointData.ApplyBondRatio(contextPoints, bondsRatio2);
                            }
                        }
                        contextPoints = contextPoints.OrderBy(DelegateCache.Instance.ReadSpot).ThenBy(DelegateCache.Instance.ReadStrike).ThenBy(DelegateCache.Instance.ReadPremium).ThenBy(DelegateCache.Instance.ReadVolatility).ThenBy(DelegateCache.Instance.ReadDelta).ToList<AnalysisPointData>();
                        this.Results.PointsByScenario.Add(i.Key, contextPoints);
                        this.Callback();
                    }
                    catch (Exception ex)
                    {
                        // The error is logged and the loop goes on with the next position. The
                        // failure is only acted on after the loop.
                        Logger.Iceberg.Error(ex);
                        failed = true;
                    }
                    finally
                    {
                        bool flag7 = strategyContext3 != null;
                        if (flag7)
                        {
                            strategyContext3.Dispose();
                            strategyContext3 = null;
                        }
                    }
                }
                // Summing changes the base points in place, so it runs only after every position
                // has finished without error and without cancellation. A failed run drops the
                // cleared base grid, so it is not drawn as a result.
                if (failed || this.Owner.gridContext.CancellationSource.IsCancellationRequested)
                {
                    if (failed)
                    {
                        this.Results.Points = null;
                    }
                    return;
                }
                // Each stored grid is added into the base point with the same index. Grids of a
                // different length are skipped, and cancellation stops the summing partway.
                foreach (KeyValuePair<string, List<AnalysisPointData>> scenario in this.Results.PointsByScenario)
                {
                    List<AnalysisPointData> scenarioPoints = scenario.Value;
                    if (scenarioPoints == null || scenarioPoints.Count != this.Results.Points.Count)
                    {
                        continue;
                    }
                    if (this.Owner.gridContext.CancellationSource.IsCancellationRequested)
                    {
                        break;
                    }
                    for (int index = 0; index < this.Results.Points.Count; index++)
                    {
                        AnalysisPointData target = this.Results.Points[index];
                        AnalysisPointData source = scenarioPoints[index];
                        // Null points on either side are left as they are.
                        if (target != null && source != null)
                        {
                            target.SumResultsWith(source);
                        }
                    }
                }
            }

            /// <summary>
            /// Results are published only while the owner is neither disposed nor disposing, so a
            /// closed chart never receives the snapshot.
            /// </summary>
            internal void SignalCompletion(Task task)
            {
                bool flag = CashFlowSettingsPanel.IsControlDisposed(this.Owner, '˒', 'ʡ');
                if (!flag)
                {
                    bool flag2 = PortfolioAnalysisControl.IsDisposing(this.Owner, 371, 297);
                    if (!flag2)
                    {
                        this.Owner.sharedState.Set(this.Results);
                        // The chart is told to pick up the snapshot from sharedState through a
                        // message posted to its handle; both message parameters are zero.
                        UIExtensions.PostMessage(this.Owner.chartHandle, 1026U, IntPtr.Zero, IntPtr.Zero);
                    }
                }
            }
        }
    }
}
