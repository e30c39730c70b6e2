using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using beeScripts;
using beeUserFunctionManager;
using calneVo;
using DataFeed;
using DataFeed.ChartSources;
using fenviLin;

namespace beeOptimizer
{
    public partial class beeOptimizerBruteForce
    {
        /// <summary>The run over a data feed's chart selection is the run over the chart source that selection makes.</summary>
        public override OptimizationResult Optimize(bool PropagateProgress, UserFunctionManager _Ufm, Action<int> GestoreDiNumeroCombinazioni, IDataFeed df, ChartSelection CS, SymbolSelection OrdersSymbol, StrategySettings settings, bool ArchiviaGliOrdiniNelRisultato, bool ArchiviaGliScriptNelRisultato)
            => Optimize(PropagateProgress, _Ufm, GestoreDiNumeroCombinazioni, new SingleAsset(CS, OrdersSymbol), settings, ArchiviaGliOrdiniNelRisultato, ArchiviaGliScriptNelRisultato);

        public override TimeSpan GetEstimatedNeededTime(CancellationTokenSource CancellationTokenSource, UserFunctionManager _Ufm, IDataFeed df, ChartSelection CS, SymbolSelection OrdersSymbol, StrategySettings settings, bool PropagateProgress, IProgress<Tuple<int, int>> ProgressManager, Stopwatch StopWatchToBeStartedAtRightTime)
            => GetEstimatedNeededTime(CancellationTokenSource, _Ufm, new SingleAsset(CS, OrdersSymbol), settings, PropagateProgress, ProgressManager, StopWatchToBeStartedAtRightTime);

        /// <summary>
        /// Times one back-test of the scripts with every parameter at its value and scales it by the
        /// number of combinations Optimize will run (at most 100,000).
        /// </summary>
        public override TimeSpan GetEstimatedNeededTime(CancellationTokenSource CancellationTokenSource, UserFunctionManager _Ufm, IChartSource source, StrategySettings settings, bool PropagateProgress, IProgress<Tuple<int, int>> ProgressManager, Stopwatch StopWatchToBeStartedAtRightTime)
        {
            int count = 1;
            foreach (Param p in _ScriptStrategy.Params.Where(d.bq.cl))
                count = checked((int)Math.Round(count * (Math.Floor((p.Max - p.Min) / p.Step) + 1)));
            var scripts = _ScriptStrategy.ScriptList;
            foreach (Param p in _ScriptStrategy.Params.OrderByDescending(x => x.Name, StringComparer.Ordinal))
                scripts = scripts.Select(s => s.Replace(p.Name, Convert.ToString(p.ValueObj, CultureInfo.InvariantCulture))).ToList();
            var bars = new BarSerie();
            foreach (Bar b in Bars.Values)
                bars.Append(b.Date, b.Open, b.High, b.Low, b.Close, b.Volume);
            optimizer = new BackTesterOptimizer(_TS_ID, _Amount, _TassoInteressePercentuale, new List<Serie> { new Serie(_NomeSottostante, _NomeSottostante, _NomeSottostante, Bars, _TimeFrame) }, _NomeSottostante, _TimeFrame, _Amount, _Quantity);
            StopWatchToBeStartedAtRightTime.Restart();
            CalcolaDNA(scripts[0], scripts[1], scripts[2], scripts[3], source, settings, _Ufm, new ReadOnlyBarSerie(bars), false);
            StopWatchToBeStartedAtRightTime.Stop();
            if (PropagateProgress)
                ProgressManager?.Report(new Tuple<int, int>(1, 1));
            return TimeSpan.FromTicks(StopWatchToBeStartedAtRightTime.Elapsed.Ticks * Math.Min(count, 100000));
        }
    }
}
