/*
 * Computes a combined payoff analysis and hands it to the chart. RunSimulation first evaluates a
 * base payoff from a fresh context and stores its sorted points in State.Points. It then copies
 * each strategy context, works out that strategy's range and input settings, records them in
 * Host's per-strategy collections, computes its payoff and stores the sorted points in
 * State.PointsByStrategy. Finally it adds each strategy's points into the base points index by
 * index. OnSimulationFinished takes a Task and runs after RunSimulation, publishing State through
 * Host.threadSafeState and posting a window message to the chart handle.
 */
using zalneBex;
using galdaLio;
using IxroLio.Portfolio.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class PayoffAnalysisControl : System.Windows.Forms.UserControl
    {
        private sealed partial class AnalysisWorkState
        {
            internal void RunSimulation()
            {
                // One flag covers both phases: an empty base result and any exception in the
                // per-strategy loop both end the method early.
                bool failed = false;

                // The base range is set up with zero for its first three values and one for its
                // step, and is passed as the base range to every payoff computation below.
                PayoffRange baseRange = new PayoffRange();
                AxisAccess.SetRangeCenter(baseRange, 0d, '½', 194);
                BloombergImportForm.SetMaxValue(baseRange, 0d, 683, 718);
                PortfolioGridControl.SetMinValue(baseRange, 0d, 164, 139);
                HedgeSettingsControl.SetRangeSteps(baseRange, 1, 654, 755);

                try
                {
                    StrategyContext context = new StrategyContext();
                    BloombergUnderlyingFactory.SetSuspended(context, true, 209, 'ò');
                    SecurityPricer.ApplyWhatIf<StrategySettings>(ctlStrategiesGrid.GetSettings(context, 649, 720), true, 418, 458);

                    if (StrategyContexts.Count > 0)
                    {
                        // Only the first element is mapped, because FirstOrDefault stops the lazy
                        // Select there; the result can still be null, which the next line handles.
                        StrategyContext first = StrategyContexts.Select(x => ExpiryKeyCache.Instance.SelectStrategyContext(x)).FirstOrDefault();
                        Underlying underlying = first == null ? null : PortfolioChartControl2.ResolveUserUnderlying(first, '΄', 992);

                        if (underlying != null)
                        {
                            var renamed = FormRenameStrategy.SelectUnderlying(underlying, true, true, true, 139, 177);

                            if (renamed != null)
                            {
                                ComparisonHelper.AssignUnderlying<Security, StrategyContext>(context, renamed, '\u038B', 899);
                            }
                        }
                    }

                    PieChartSettingsPanel.CalculateStrategy(context, PortfolioTabsControl.GetTimestamp(346, 'Ŷ'), StrategyCalculationMode.Normal, 692, '˄');

                    var payoff = context.GetParametricPayoff(Host.chartHost.Range, Host.chartHost.Settings, Host.currentPayoff, Host.chartHost.Parameters, baseRange, Host.cancelSource, (Action<int, int>)null, true);
                    // If the payoff is not a List<AnalysisPointData>, or is empty, State.Points is
                    // not assigned here, and the check after the try decides what happens.
                    if (payoff is List<AnalysisPointData> points)
                    {
                        if (points.Count > 0)
                        {
                            // Every point is processed in parallel before sorting, and the sort
                            // uses the same five keys as the per-strategy sort below. Index i
                            // therefore refers to the matching point in both lists when the
                            // results are summed.
                            Parallel.ForEach(points, x => ExpiryKeyCache.Instance.ProcessPoint(x));

                            State.Points = points
                                .OrderBy(x => ExpiryKeyCache.Instance.GetPointValueA(x))
                                .ThenBy(x => ExpiryKeyCache.Instance.GetPointValueB(x))
                                .ThenBy(x => ExpiryKeyCache.Instance.GetPointValueC(x))
                                .ThenBy(x => ExpiryKeyCache.Instance.GetPointValueD(x))
                                .ThenBy(x => ExpiryKeyCache.Instance.GetPointValueE(x))
                                .ToList();
                        }
                    }

                    PortfolioGridControl.DisposeContext(context, 150, 219);
                }
                catch { }

                // The bare catch above swallows every exception from the base computation, so this
                // null-or-empty test is the only failure signal for that phase.
                if (State.Points == null || State.Points.Count < 1)
                {
                    failed = true;
                }

                if (failed)
                {
                    return;
                }

                // Cancellation is checked before any strategy copy is made.
                if (ctlGreeksHistogram.IsCancelled(Host.cancelSource, 290, 335))
                {
                    return;
                }

                foreach (KeyValuePair<string, StrategyContext> entry in StrategyContexts)
                {
                    if (entry.Value == null)
                        continue;

                    if (StrategyHelpers.IsExcluded(entry.Value, 'ɮ', 606))
                        continue;

                    StrategyContext copy = null;
                    try
                    {
                        // Each strategy is evaluated on a copy, which the finally block disposes
                        // on every path, including continue and break. A null here also covers a
                        // result that is not a StrategyContext.
                        copy = HedgeSettingsForm.CopyForAnalysis(entry.Value, Host.cancelSource, -1, 'ʶ', 'ʽ') as StrategyContext;
                        if (copy == null)
                            continue;

                        if (SimulationSettingsPanel.GetMainUnderlying(copy, '\u0015', 83) == null)
                            continue;

                        // Cancellation uses break rather than continue, so no later strategy is
                        // started; the finally block still disposes this copy.
                        if (ctlGreeksHistogram.IsCancelled(Host.cancelSource, 613, 520))
                            break;

                        // Both adjustments below start from Host.chartHost.Range, not from each
                        // other. When the bonds delta and the correlation both apply, the range
                        // ends up reflecting only the correlation.
                        PayoffRange range = Host.chartHost.Range;

                        if (HistoryMeshDialog.ShouldUseBondsDelta(Host.chartHost.Data, 722, 'ʤ'))
                        {
                            double bondsDelta = StrategyHelpers.GetBondsDelta(SimulationSettingsPanel.GetMainUnderlying(copy, 'ţ', 293), 854, 787);
                            if (AxisAccess.IsNonZero(bondsDelta, 666, 702))
                            {
                                range = PayoffHelpers(bondsDelta, Host.chartHost.Range);
                            }
                        }

                        if (PayoffColorPanel.UsesCorrelation(Host.chartHost.Data, 170, 171))
                        {
                            double correlation = StrategyHelpers.GetCorrelationFactor(Host.chartHost.Data, ctlViewHistoryMesh.GetSymbol<Security>(SimulationSettingsPanel.GetMainUnderlying(copy, '¶', 240), 'Ʌ', 603), '\u008E', 245);
                            // The absolute value is tested, so a negative correlation still
                            // changes the range.
                            if (AxisAccess.IsNonZero(SecurityPricer.ComputeAbsoluteValue(correlation, 814, 879), 255, 219))
                            {
                                range = PayoffHelpers(correlation, Host.chartHost.Range);
                            }
                        }

                        OptionEvaluatorInput axisInput;
                        // For the underlying-price parameter, a fresh input takes its minimum,
                        // maximum and step from this strategy's range and its percent flag from
                        // Host.SelectedOption. For any other parameter, the shared
                        // Host.SelectedOption object is used.
                        if (State.ParameterType == InputParameterType.UnderlyingPrice)
                        {
                            OptionEvaluatorInput input = new OptionEvaluatorInput();
                            GridAccessor.SetInputParameter(input, InputParameterType.UnderlyingPrice, 'ϑ', 995);
                            SecurityFactory.ApplyPercentFlag(input, ctlPortfolio.IsPercent(Host.SelectedOption, 'ϴ', 'ϗ'), 'h', 66);
                            BloombergSecurityImporter.ApplyMinimum(input, PayoffSettingsPanel.GetRangeMinimum(range, 'ώ', 'ϙ'), 343, 'Ĺ');
                            HedgeSettingsForm.SetMaximum(input, ChartPartControl2.ComputePayoffValue(range, 882, '͖'), 322, 301);
                            ExposureSettingsView.SetStep(input, SimulationSettingsPanel.GetStep(range, 289, 345), 594, 541);
                            axisInput = input;
                        }
                        else
                        {
                            axisInput = Host.SelectedOption;
                        }

                        OptionEvaluatorInput initialInput;
                        // Same construction as the axis input, but the percent flag is taken from
                        // Host.OptionInput, and Host.OptionInput is the fallback.
                        if (State.InitialParameterType == InputParameterType.UnderlyingPrice)
                        {
                            OptionEvaluatorInput input = new OptionEvaluatorInput();
                            GridAccessor.SetInputParameter(input, InputParameterType.UnderlyingPrice, 'Ȥ', 534);
                            SecurityFactory.ApplyPercentFlag(input, ctlPortfolio.IsPercent(Host.OptionInput, 'õ', 'Ö'), '·', 157);
                            BloombergSecurityImporter.ApplyMinimum(input, PayoffSettingsPanel.GetRangeMinimum(range, 'ʪ', 'ʽ'), 368, 'Ğ');
                            HedgeSettingsForm.SetMaximum(input, ChartPartControl2.ComputePayoffValue(range, 259, 'ħ'), 58, 85);
                            ExposureSettingsView.SetStep(input, SimulationSettingsPanel.GetStep(range, 968, 944), 429, 482);
                            initialInput = input;
                        }
                        else
                        {
                            initialInput = Host.OptionInput;
                        }

                        // The inputs and range are recorded under the strategy key before its
                        // payoff is computed, so they remain recorded even when that payoff is
                        // later rejected.
                        Host.optionInputsByName.Add(entry.Key, axisInput);
                        Host.optionInputCache.Add(entry.Key, initialInput);
                        Host.payoffRanges.Add(entry.Key, range);

                        var strategyPayoff = copy.GetParametricPayoff(range, Host.chartHost.Settings, Host.currentPayoff, Host.chartHost.Parameters, baseRange, Host.cancelSource, (Action<int, int>)null, true);
                        // A strategy payoff is kept only if it has exactly as many points as the
                        // base payoff. For example, with 200 base points, a 199-point result is
                        // dropped, because the index-wise sum needs equal lengths.
                        if (strategyPayoff is List<AnalysisPointData> payoffPoints && payoffPoints.Count == State.Points.Count)
                        {
                            if (HistoryMeshDialog.ShouldUseBondsDelta(Host.chartHost.Data, 999, 'Α'))
                            {
                                double bondRatio = StrategyHelpers.GetBondsDelta(SimulationSettingsPanel.GetMainUnderlying(copy, 'Ş', 280), 58, 127);
                                if (AxisAccess.IsNonZero(bondRatio, 964, 992))
                                {
                                    // The bond ratio is applied to the raw points before sorting.
                                    AnalysisPointData.ApplyBondRatio(payoffPoints, bondRatio);
                                }
                            }

                            List<AnalysisPointData> sorted = payoffPoints
                                .OrderBy(x => ExpiryKeyCache.Instance.GetPointValueA(x))
                                .ThenBy(x => ExpiryKeyCache.Instance.GetPointValueB(x))
                                .ThenBy(x => ExpiryKeyCache.Instance.GetPointValueC(x))
                                .ThenBy(x => ExpiryKeyCache.Instance.GetPointValueD(x))
                                .ThenBy(x => ExpiryKeyCache.Instance.GetPointValueE(x))
                                .ToList();

                            State.PointsByStrategy.Add(entry.Key, sorted);
                        }

                        // The refresh runs after every strategy that reaches this point, whether
                        // or not its payoff was kept.
                        RefreshAction.Invoke();
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and the loop goes on with the remaining
                        // strategies; the failure only takes effect after the loop ends.
                        Logger.Iceberg.Error(ex);
                        failed = true;
                    }
                    finally
                    {
                        if (copy != null)
                        {
                            copy.Dispose();
                        }

                        copy = null;
                    }
                }

                // Returning here drops State.Points, which holds only the cleared base payoff, and
                // leaves State.PointsByStrategy holding whatever was added before the failure.
                if (failed)
                {
                    State.Points = null;
                    return;
                }

                // Cancellation is checked again so that no partial totals are built after a cancel
                // request.
                if (Host.cancelSource.IsCancellationRequested)
                {
                    return;
                }

                foreach (KeyValuePair<string, List<AnalysisPointData>> entry in State.PointsByStrategy)
                {
                    List<AnalysisPointData> strategyPoints = entry.Value;
                    // Lists that are null or differ in length from the base are skipped rather
                    // than summed.
                    if (strategyPoints == null || strategyPoints.Count != State.Points.Count)
                        continue;

                    if (Host.cancelSource.IsCancellationRequested)
                        return;

                    for (int i = 0; i < State.Points.Count; i++)
                    {
                        AnalysisPointData total = State.Points[i];
                        AnalysisPointData part = strategyPoints[i];

                        if (total != null && part != null)
                        {
                            // Each strategy's results accumulate into the base point objects
                            // themselves. State.Points ends up holding the base payoff plus every
                            // kept strategy payoff.
                            total.SumResultsWith(part);
                        }
                    }
                }
            }

            /// <summary>
            /// The task argument is not inspected. The two checks below decide whether the result
            /// is published.
            /// </summary>
            internal void OnSimulationFinished(Task task)
            {
                if (PieChartSettingsPanel.TryFocusControl<Control>(Host, 701, 745))
                {
                    return;
                }

                if (ctlStrategiesQuickAlerts.IsClosing<Control>(Host, 316, 'Ğ'))
                {
                    return;
                }

                // State is handed over through threadSafeState before the message is posted, so
                // whatever handles the message can read the finished state.
                Host.threadSafeState.Set(State);
                // PostMessage only queues the message to the thread that owns the chart window and
                // returns without waiting for it to be handled.
                beeUI.UIExtensions.PostMessage(Host.ChartHandle, 1026u, IntPtr.Zero, IntPtr.Zero);
            }
        }
    }
}
