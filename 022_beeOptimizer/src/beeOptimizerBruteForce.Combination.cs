using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using beeScripts;
using beeUserFunctionManager;
using calneVo;
using DataFeed;
using fenviLin;

namespace beeOptimizer
{
    public partial class beeOptimizerBruteForce
    {
        /// <summary>
        /// The state of one Optimize over a chart source that the parallel run shares: each index
        /// back-tests its combination's scripts (CalcolaDNA) into its own slot of the results.
        /// </summary>
        internal sealed partial class ႰႠႤႤ
        {
            public beeOptimizerBruteForce cz;
            public bool Ⴓ;
            public UserFunctionManager cw;
            public IChartSource Ⴍ;
            public StrategySettings Ⴐ;
            public bool cy;
            public List<List<string>> cv;
            public int Ⴀ;
            public ReadOnlyBarSerie cx;
            public BackTestResultsOptimizzer[] Ⴃ;
            public int Ⴅ;
            public ParallelOptions Ⴗ;
            private readonly Stopwatch watch = Stopwatch.StartNew();

            internal void da(int i)
            {
                // The four scripts are buy, sell, exit long and exit short, in ScriptList order.
                Ⴃ[i] = cz.CalcolaDNA(cv[i][0], cv[i][1], cv[i][2], cv[i][3], Ⴍ, Ⴐ, cw, cx, cy);
                if (Ⴓ)
                {
                    int done = Interlocked.Increment(ref Ⴅ);
                    cz._ProgressManager?.Report(new Tuple<int, int, TimeSpan>(done, Ⴀ, TimeSpan.FromTicks(watch.Elapsed.Ticks / done * (Ⴀ - done))));
                }
            }
        }

        /// <summary>The parameter filters of Optimize: the fixed ones and the ones it varies.</summary>
        internal sealed class d
        {
            public static readonly d bq = new d();

            internal bool ck(Param p) => !p.Optimize;

            internal bool cl(Param p) => p.Optimize;
        }
    }
}
