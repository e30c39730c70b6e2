using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using galdaLio.Analysis;
using galdaLio.Strategies;
using beeUI;

namespace PortfolioCharts
{
    // The surface build's run PayoffChartControl.ChartRefresh (RefreshChart) starts,
    // which no file holds; as the twin SimulationAnalysisView.RunContext each strategy's grid is computed on a copy of its
    // context and summed point by point, then handed to the window procedure (PayoffChartControl.cs) to draw.
    internal sealed partial class PayoffChartControl
    {
        internal sealed class LoadContext
        {
            public PayoffChartControl Owner;
            public ChartBuildState ResultHolder;
            public Action Callback;
            public Dictionary<string, StrategyContext> Contexts;

            internal void RunPayoffCalculation()
            {
                PayoffRange foreignRange = new PayoffRange() { MinValue = 0, MaxValue = 0, DefaultValue = 0, NumSteps = 1 };
                foreach (KeyValuePair<string, StrategyContext> pair in Contexts)
                {
                    if (pair.Value == null)
                        continue;
                    if (Owner.cancellationSource.IsCancellationRequested)
                        return;
                    StrategyContext copy = null;
                    try
                    {
                        copy = pair.Value.CreateCopyForAnalysis(Owner.cancellationSource, -1);
                        List<AnalysisPointData> points = copy?.GetParametricPayoff(Owner.priceRange, Owner.payoffRange, Owner.HostWindow.AuxiliaryRange, Owner.payoffRange2, foreignRange, Owner.cancellationSource, null, true);
                        if (points != null)
                        {
                            // Sorted on the inputs so that index j of every strategy's grid is the same scenario.
                            points = points.OrderBy(p => p.UnderlyingPrice).ThenBy(p => p.AnalysisDate).ThenBy(p => p.Volatility).ThenBy(p => p.RiskFreeRate).ThenBy(p => p.ForeignRiskFreeRate).ToList();
                            if (ResultHolder.Points == null)
                                ResultHolder.Points = points;
                            else if (points.Count == ResultHolder.Points.Count)
                                for (int j = 0; j < points.Count; j++)
                                    ResultHolder.Points[j].SumResultsWith(points[j]);
                        }
                        Callback();
                    }
                    catch (Exception exception)
                    {
                        zalneBex.Logger.Iceberg.Error(exception);
                        ResultHolder.Points = null;
                        return;
                    }
                    finally
                    {
                        copy?.Dispose();
                    }
                }
            }

            internal void OnCalculationFinished(Task task)
            {
                if (Owner.IsDisposed || Owner.Disposing)
                    return;
                Owner.analysisData.Set(ResultHolder);
                UIExtensions.PostMessage(Owner.HostWindow.WindowHandle.Handle, WM_RENDER_SURFACE, IntPtr.Zero, IntPtr.Zero);
            }
        }
    }

    // Wrappers PayoffChartControl.ChartRefresh calls with these key types, which no file holds: the Nevron chart's series (the
    // built twin takes a Windows Forms chart) and the surface's value format.
    internal sealed partial class CashFlowSettingsPanel
    {
        internal static Nevron.Chart.NSeriesCollection GetChartSeries<T0>(T0 chart, int key1, char key2) where T0 : Nevron.Chart.NChart => chart.Series;
    }

    internal sealed partial class ChartPartControl3
    {
        internal static void ApplyFormatSpecifier<T0, T1>(T1 formatter, T0 specifier, char key1, char key2) where T0 : class where T1 : Nevron.Dom.NValueFormatter => formatter.FormatSpecifier = (string)(object)specifier;
    }
}
