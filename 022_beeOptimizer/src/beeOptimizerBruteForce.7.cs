/*
 * Holds the shared state for a parallel brute-force run over parameter combinations. It also
 * evaluates one combination at a time. An OptimizationContext carries the chart, symbol, strategy
 * settings, user functions and progress sink. A CombinationBatch pairs that context with the
 * combination list, the bars and a results array indexed like the combinations. RunCombination is
 * called once per index, and each call writes only its own Results slot.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using zalneBex;
using calneVo;
using fenviLin;
using beeUserFunctionManager;
using DataFeed;

namespace beeOptimizer
{
    public partial class beeOptimizerBruteForce : beeOptimizerBase
    {
        internal sealed class CombinationBatch
        {
            public ParallelOptions Options;
            public BackTestResultsOptimizzer[] Results;
            public List<List<string>> Combinations;
            public ReadOnlyBarSerie Bars;
            public int Completed;
            public int Total;
            public beeOptimizerBruteForce.OptimizationContext Context;

            public CombinationBatch(CombinationBatch other)
            {
                if (other is object)
                {
                    this.Options = other.Options;
                    this.Results = other.Results;
                    this.Combinations = other.Combinations;
                    this.Bars = other.Bars;
                    this.Completed = other.Completed;
                    this.Total = other.Total;
                }
            }

            /// <summary>
            /// Evaluates the combination at index through the owner, passing its first four
            /// strings, so each combination needs at least four entries. If the evaluation throws,
            /// the exception is logged and that Results slot keeps whatever it held before.
            /// </summary>
            internal void RunCombination(int index)
            {
                int completed = 0;
                CancellationToken token = beeOptimizerBase.Ⴀ<ParallelOptions>(this.Options, 706, 641);
                beeOptimizer.My.Resources.Icon_resources.Ⴄ(ref token, 660, 'ˆ');
                try
                {
                    this.Results[index] = this.Context.Owner.Ⴐ(this.Combinations[index][0], this.Combinations[index][1], this.Combinations[index][2], this.Combinations[index][3], this.Context.ChartSelec, this.Context.SymbolSelect, this.Context.strategySettings, this.Context.UserFunctions, this.Bars, index, false);
                }
                catch (Exception ex)
                {
                    beeOptimizer.My.Resources.Images.Ⴀ<Exception>(ex, 926, 927);
                    ctlResultAnalyzerTrailing.ႣႥ<Exception, Logger>(beeOptimizer.My.MyComputer.Ⴗ(116, 115), ex, 341, 270);
                    ResultAnalyzer.ႰႠႥႼ.Ⴅ(291, 'ū');
                }

                if (this.Context.UpdateProgress)
                {
                    // Completed is shared by concurrent calls, so it is incremented atomically and
                    // the returned count is the one reported. For example, with Total 200, the
                    // 50th call to finish reports (50, 200), though reports can arrive out of
                    // order.
                    completed = Interlocked.Increment(ref this.Completed);
                    IProgress<Tuple<int, int>> progress = this.Context.Progress;
                    if (progress != null)
                    {
                        progress.Report(new Tuple<int, int>(completed, this.Total));
                    }
                    // Gives up the rest of the current time slice after each progress report.
                    Thread.Sleep(0);
                }
            }
        }

        /// <summary>
        /// Read-only inputs shared by every combination in one run; the batch reaches the
        /// evaluating optimizer through Owner.
        /// </summary>
        internal sealed class OptimizationContext
        {
            public ChartSelection ChartSelec;
            public SymbolSelection SymbolSelect;
            public StrategySettings strategySettings;
            public UserFunctionManager UserFunctions;
            public bool UpdateProgress;
            public IProgress<Tuple<int, int>> Progress;
            public beeOptimizerBruteForce Owner;

            /// <summary>
            /// When other is null, every field keeps its default value.
            /// </summary>
            public OptimizationContext(OptimizationContext other)
            {
                if (other is object)
                {
                    this.ChartSelec = other.ChartSelec;
                    this.SymbolSelect = other.SymbolSelect;
                    this.strategySettings = other.strategySettings;
                    this.UserFunctions = other.UserFunctions;
                    this.UpdateProgress = other.UpdateProgress;
                    this.Progress = other.Progress;
                }
            }
        }
    }
}
