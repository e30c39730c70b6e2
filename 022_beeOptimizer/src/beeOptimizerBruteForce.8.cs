/*
 * Runs a brute-force optimisation over a list of parameter sets, backtesting each set in parallel
 * and returning results in an array indexed like the input list. Both entry points follow the same
 * pattern: split the list into chunks of dim_chunk, run Parallel.For within or across the chunks,
 * report progress through IProgress, and set the inherited inStateCalculation flag for the length
 * of the run. The first calls Bruteforce once per parameter set, one chunk at a time. The second
 * groups each chunk by strategy signature, so only one backtest runs per group and the other
 * members copy its result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using DataFeed;
using fenviLin;
using calneVo;
using zalneBex;
using beeUI;
using beeUserFunctionManager;
using DevComponents.Instrumentation;

namespace beeOptimizer
{
    public partial class beeOptimizerBruteForce : beeOptimizerBase
    {
        public beeOptimizerBruteForce() : base()
        {
        }

        /// <summary>
        /// Processes chunks one after another, spreading each chunk's indices across worker
        /// threads, and passes only the first four strings of each parameter set to Bruteforce. A
        /// backtest that throws is logged and leaves its slot null.
        /// </summary>
        public BackTestResultsOptimizzer[] BruteforceOptimizzer(List<List<string>> param, IProgress<Tuple<int, int>> progress, int dim_chunk, IChartSource FeederSource, StrategySettings settings, UserFunctionManager functionManager, ReadOnlyBarSerie feeder, _Logger logger, bool enableLog)
        {
            inStateCalculation = true;
            // Sized to param.Count so each index in param owns one slot; workers write distinct
            // indices, so the array needs no locking.
            BackTestResultsOptimizzer[] results = new BackTestResultsOptimizzer[param.Count - 1 + 1];
            int inProgress = default;

            // --- Partition into chunks ---
            int totalParams = param.Count;
            int fullChunks = totalParams / dim_chunk;
            int remainder = totalParams % dim_chunk;

            // Chunk count is fullChunks, plus one when there is a remainder. With 10 sets and
            // dim_chunk 4, loopTo is 2, giving ranges [0,4), [4,8) and [8,10); with 8 sets, loopTo
            // is 1. An empty list runs no chunk, and dim_chunk must be above zero or the division
            // throws.
            for (int i = 0, loopTo = fullChunks - (remainder > 0 ? 0 : 1); i <= loopTo; i++)
            {
                CancellationTokenSource source = new CancellationTokenSource();
                ParallelOptions po;
                CancellationToken ct;
                {
                    var withBlock = po = new ParallelOptions() { CancellationToken = source.Token };
                    withBlock.CancellationToken.ThrowIfCancellationRequested();
                    // Each chunk may use as many threads as Utils.processorCount reports.
                    withBlock.MaxDegreeOfParallelism = (int)Utils.processorCount;
                    ct = withBlock.CancellationToken;
                }

                try
                {
                    // The upper bound is clamped to totalParams, so the last, shorter chunk stops
                    // at the end of the list.
                    Parallel.For(dim_chunk * i, Math.Min(dim_chunk * (i + 1), totalParams), po, index =>
                    {
                        po.CancellationToken.ThrowIfCancellationRequested();
                        try
                        {
                            results[index] = Bruteforce(param[index][0], param[index][1], param[index][2], param[index][3], FeederSource, settings, functionManager, feeder, false);
                        }
                        catch (Exception ex)
                        {
                            logger.Append("Bruteforce error: " + ex.Message + ": " + ex.StackTrace, enableLog, LogLevel.INFO);
                        }

                        // Progress is counted only when logging is enabled; Interlocked keeps the
                        // shared counter correct across worker threads.
                        if (enableLog)
                        {
                            int current = Interlocked.Increment(ref inProgress);
                            progress.Report(new Tuple<int, int>(current, totalParams));
                        }

                        Thread.Sleep(0);
                    });
                }
                catch (Exception ex)
                {
                    Interaction.MsgBox("Bruteforce error: " + ex.Message, MsgBoxStyle.OkOnly, null);
                    logger.Append("Bruteforce error: " + ex.Message + ": " + ex.StackTrace, enableLog, LogLevel.INFO);
                }
            }
            // Reports a value one past the total as both count and maximum, marking completion
            // even when no per-item progress was sent.
            progress.Report(new Tuple<int, int>(totalParams + 1, totalParams + 1));
            inStateCalculation = false;
            return results;
        }

        /// <summary>
        /// Runs chunks concurrently rather than in sequence, and within each chunk backtests once
        /// per distinct strategy signature.
        /// </summary>
        public BackTestResultsOptimizzer[] BruteforceOptimizzerParallel(
    List<List<string>> param,
    IProgress<Tuple<int, int>> progress,
    int dim_chunk,
    IChartSource FeederSource,
    StrategySettings settings,
    UserFunctionManager functionManager,
    ReadOnlyBarSerie feeder, bool enableLog = false
)
        {
            inStateCalculation = true;
            var results = new BackTestResultsOptimizzer[param.Count];
            int inProgress = 0;

            int totalParams = param.Count;
            int processorCount = (int)Utils.processorCount;
            int chunkCount = totalParams / dim_chunk;
            int remainder = totalParams % dim_chunk;

            // At most dim_chunk chunks run at once. Each backtest inside a chunk gets
            // processorCount / dim_chunk threads, at least one; with 8 processors and dim_chunk 4,
            // that is up to four chunks with two threads each.
            var parallelOptions = new ParallelOptions
            {
                MaxDegreeOfParallelism = dim_chunk
            };

            // --- Outer parallel loop over chunks ---
            var loopResult = Parallel.For(0, chunkCount + (remainder > 0 ? 1 : 0), parallelOptions, chunkIndex =>
            {
                // Full chunks take dim_chunk sets; the extra last chunk, where chunkIndex equals
                // chunkCount, takes whatever remains.
                var subsetParams = chunkIndex < chunkCount
                    ? param.Skip(dim_chunk * chunkIndex).Take(dim_chunk).ToList()
                    : param.Skip(dim_chunk * chunkIndex).ToList();

                // Split subset into groups to avoid signature duplication
                var groups = subsetParams.GroupBy(s => StrategySignature.Create(s, settings)).ToList();

                foreach (var group in groups)
                {
                    var master = new List<string>(group.First());
                    // When several sets share a signature, the backtest runs on a copy whose
                    // WFStart entry is set to "0", so the original lists in param stay unchanged.
                    if (group.Count() > 1)
                        master[getParamPosition(OpVarsEnum.WFStart, settings)] = "0";

                    var internalPO = new ParallelOptions
                    {
                        MaxDegreeOfParallelism = Math.Max(1, processorCount / dim_chunk)
                    };

                    try
                    {
                        // IndexOf on a List<string> compares by reference, so it finds the slot of
                        // this exact list instance in param.
                        int position = param.IndexOf(group.First());
                        results[position] = Bruteforce(master, internalPO, results, param, position, FeederSource, settings, functionManager, feeder);

                        for (int j = 1; j < group.Count(); j++)
                        {
                            int position_i = param.IndexOf(group.ElementAt(j));
                            // Each further member of the group gets a copy of the master result,
                            // carrying its own parameter list and its own WFStart parsed from its
                            // string.
                            results[position_i] = new BackTestResultsOptimizzer(results[position])
                            {
                                Settings = settings,
                                StrategyParams = param.ElementAt(position_i),
                                WFStart = Conversions.ToInteger(param.ElementAt(position_i)[getParamPosition(OpVarsEnum.WFStart, settings)])
                            };
                        }
                    }

                    catch (Exception ex)
                    {
                        // A logger is created here because this method takes none as a parameter.
                        zalneBex.Logger logger = new zalneBex.Logger(Environment.MachineName, "");
                        logger.Append("Bruteforce error: " + ex.Message + ": " + ex.StackTrace, enableLog, LogLevel.INFO);
                        Interaction.MsgBox("Bruteforce error: " + ex.Message, MsgBoxStyle.OkOnly, null);
                    }

                    // Report progress
                    int current = Interlocked.Increment(ref inProgress);
                    // The counter advances once per group, not once per parameter set, so it may
                    // stay below totalParams until the final report.
                    progress.Report(new Tuple<int, int>(current, totalParams));
                }

                Thread.Sleep(0); // yield to other work
            });

            // --- Ensure 100% at end ---
            progress.Report(new Tuple<int, int>(totalParams, totalParams));
            inStateCalculation = false;
            return results;
        }


    }
}
