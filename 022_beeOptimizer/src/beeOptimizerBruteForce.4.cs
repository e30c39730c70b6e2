/*
 * Estimates how long a brute-force optimization will take by doing the real setup and then timing
 * only a sample of the work. Every combination of the optimizable parameters is laid out in a
 * value grid. Each combination becomes one order string per script. Bars, result slots and a
 * backtester are then prepared on instance fields. Only the first part of the combinations is run
 * in parallel, and the measured time is multiplied by the ratio of all combinations to those
 * actually run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using fenviLin;
using calneVo;
using zalneBex;
using beeScripts;
using beeUserFunctionManager;
using DataFeed;
using Microsoft.VisualBasic;

namespace beeOptimizer
{
    public partial class beeOptimizerBruteForce : beeOptimizerBase
    {
        public override TimeSpan GetEstimatedNeededTime(CancellationTokenSource CancellationTokenSource,
            UserFunctionManager _Ufm, IDataFeed df, ChartSelection CS, SymbolSelection OrdersSymbol,
            StrategySettings settings, bool PropagateProgress, IProgress<Tuple<int, int>> ProgressManager,
            Stopwatch StopWatchToBeStartedAtRightTime)
        {
            {
                var withBlock = this;
                withBlock.Ufm = _Ufm;
                withBlock.ChartSelection = CS;
                withBlock.OrdersSymbol = OrdersSymbol;
                withBlock.Settings = settings;
                withBlock.PropagateProgress = PropagateProgress;
                withBlock.ProgressManager = ProgressManager;
            }
            double timeFactor = 1d;
            int estimatedMilliseconds = 0;
            var par = new Stopwatch();
            try
            {
                // The par stopwatch runs from here to the finally block, so the grid and order
                // building below are included in the time that gets scaled.
                par.Start();
                var NomiVar_Caratteristiche = _ScriptStrategy.Params.Where(a => !a.Optimize).ToList();
                var NomiVar_Parametri = _ScriptStrategy.Params.Where(a => a.Optimize).ToList();
                var SciptList = _ScriptStrategy.ScriptList;
                var header = new List<string>();
                foreach (var script in SciptList)
                {
                    var s = script;
                    // Fixed (non-optimized) parameters are appended in descending order of their
                    // upper-cased ToString, so each header is the script text followed by Name
                    // plus ToString for every fixed parameter.
                    var TPPNameSort = NomiVar_Caratteristiche.OrderByDescending((x) => x.ToString().ToUpper()).ToList();
                    for (int j = 0, loopTo = TPPNameSort.Count - 1; j <= loopTo; j++)
                        s = s + TPPNameSort[j].Name + TPPNameSort[j].ToString();
                    header.Add(s);
                }

                var TPP = NomiVar_Parametri;
                this.LoopCount = 1;
                try
                {
                    foreach (var st in TPP)
                    {
                        // A zero step would give an infinite count of values, so it is rejected
                        // before the count is computed.
                        if (st.Step == 0.0)
                            throw new ArgumentException("");
                        // A reversed range with a positive step is swapped in place on the
                        // parameter object, so the swap persists after this call.
                        if (st.Max < st.Min & st.Step > 0.0)
                        {
                            var oldMax = st.Max;
                            st.Max = st.Min;
                            st.Min = oldMax;
                        }
                        // LoopCount is the product of the value counts; for example Min 1, Max 10,
                        // Step 2 gives floor(9/2)+1 = 5 values (1, 3, 5, 7, 9).
                        this.LoopCount = checked((int)Math.Round(this.LoopCount * (Math.Floor((st.Max - st.Min) / st.Step) + 1d)));
                    }
                }
                catch (Exception)
                {
                    // Zero steps and overflows both surface as an ArgumentException, which the
                    // outer catch logs; the method still returns the elapsed time with timeFactor
                    // left at 1.
                    throw new ArgumentException("");
                }

                // Oggetto che conterrà tutti i parametri
                int[,] MinMaxSteps = new int[NomiVar_Parametri.Count, 3];
                // Each row holds one combination, and each column holds one optimizable parameter.
                double[,] DecimalValues = new double[LoopCount, NomiVar_Parametri.Count];
                for (int i = 0; i <= NomiVar_Parametri.Count - 1; i++)
                {
                    var asTPP = NomiVar_Parametri[i];
                    var steps = checked((int)Math.Round(Math.Floor((asTPP.Max - asTPP.Min) / asTPP.Step) + 1d));
                    if (i == 0)
                    {
                        // The MinMaxSteps columns are the value count, the running product of
                        // counts up to this parameter, and the block length LoopCount divided by
                        // that product.
                        MinMaxSteps[i, 0] = steps;
                        MinMaxSteps[i, 1] = steps;
                    }
                    else
                    {
                        MinMaxSteps[i, 0] = steps;
                        MinMaxSteps[i, 1] = checked(MinMaxSteps[i - 1, 1] * steps);
                    }

                    MinMaxSteps[i, 2] = checked((int)Math.Round(LoopCount / (double)MinMaxSteps[i, 1]));
                    var help3 = NomiVar_Parametri[i].Min;
                    var help2 = NomiVar_Parametri[i].Step;

                    var steps_1 = checked(MinMaxSteps[i, 1] - 1);
                    // Parameter i takes Min + Step*(Zpar % steps) across runs of block-length
                    // rows, so the first parameter changes slowest. With counts 2 and 3 (LoopCount
                    // 6), column 0 gets indices 0,0,0,1,1,1 and column 1 gets 0,1,2,0,1,2.
                    for (int Zpar = 0, loopTo1 = steps_1; Zpar <= loopTo1; Zpar++)
                    {
                        var stepsNumber = checked(MinMaxSteps[i, 2] * Zpar);
                        var lastIndex = checked(MinMaxSteps[i, 2] * Zpar + (MinMaxSteps[i, 2] - 1));
                        var firstIndex = stepsNumber;
                        for (int k = firstIndex, loopTo2 = lastIndex; k <= loopTo2; k++)
                            DecimalValues[k, i] = help3 + help2 * (double)(Zpar % steps);
                    }
                }

                this.Orders = new List<List<string>>(LoopCount);
                try
                {
                    for (int i = 0, loopTo3 = checked(LoopCount - 1); i <= loopTo3; i++)
                    {
                        var withBlock2 = new List<string>(header.Count);
                        foreach (var tpp in header)
                        {
                            var order = tpp;
                            var s_order = new Dictionary<Param, double>();
                            var steps2 = checked(NomiVar_Parametri.Count - 1);
                            for (int k = 0, loopTo4 = steps2; k <= loopTo4; k++)
                                s_order.Add(NomiVar_Parametri[k], DecimalValues[i, k]);
                            // The optimized values are appended in the same descending upper-cased
                            // ToString order used for the header. One order string per script is
                            // made for each grid row.
                            foreach (var x in s_order.OrderByDescending(a => a.Key.ToString().ToUpper()))
                                order = order + x.Key.Name + x.Value.ToString();
                            withBlock2.Add(order);
                        }

                        this.Orders.Add(withBlock2);
                    }
                }
                catch (Exception ex)
                {
                    // If an exception occurs here, it is logged and building stops, leaving Orders
                    // with fewer than LoopCount entries while later steps continue.
                    zalneBex.Logger.Main.Error(ex);
                }

                var bs = new BarSerie();
                foreach (var b in this.Bars.Values)
                    bs.AddBar(b.Date, b.Open, b.High, b.Low, b.Close, b.Volume);
                // The bar copy is wrapped read-only, presumably so concurrent iterations can share
                // it.
                this.ReadOnlyBars = new ReadOnlyBarSerie(bs);
                bs = null;

                this.Results = new BackTestResultsOptimizzer[LoopCount - 1 + 1];
                this.LoopCounter = 0;
                this.TempSerie = new Serie(_NomeSottostante, _NomeSottostante, _NomeSottostante, this.Bars, _TimeFrame);
                this.SeriesList = new List<Serie>();
                this.SeriesList.Add(this.TempSerie);
                this.Backtester = new BackTesterOptimizer(_TS_ID, _Amount, _TassoInteressePercentuale, this.SeriesList, _NomeSottostante, _TimeFrame, _Amount, _Quantity);
                var amountRound = this.LoopCount;
                // Sample size: LoopCount 500 gives 50 iterations and timeFactor 10. LoopCount 8
                // gives amountSteps 10, which is not below 8, so all 8 run with factor 1.
                // Math.Round here rounds halves to even.
                int amountSteps = checked((int)Math.Round(this.LoopCount / 10d));
                if (amountSteps < 10)
                    amountSteps = 10;
                if (this.LoopCount > amountSteps)
                    amountRound = amountSteps;
                timeFactor = this.LoopCount / (double)amountRound;
                // The caller's stopwatch is restarted here, so it measures only the parallel
                // sample run, not the setup.
                StopWatchToBeStartedAtRightTime.Restart();
                this.ParallelOptions = new ParallelOptions();
                {
                    var withBlock3 = this.ParallelOptions;
                    withBlock3.CancellationToken = CancellationTokenSource.Token;
                    withBlock3.MaxDegreeOfParallelism = Environment.ProcessorCount;
                    // Only indices 0 to amountRound-1 are run, meaning the first rows of the grid,
                    // and the loop is limited to one worker per logical processor.
                    Parallel.For(0, amountRound, this.ParallelOptions, BaseActionForEachTask_Brute);
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex2)
            {
                zalneBex.Logger.Main.Error(ex2);
            }
            finally
            {
                par.Stop();
                var elapsed = par.Elapsed;
                // This also runs after a cancellation or error, scaling whatever time has passed.
                // Conversion.Int takes the floor, and the checked cast throws if the scaled
                // milliseconds exceed int range.
                estimatedMilliseconds = checked((int)Conversion.Int(elapsed.TotalMilliseconds * timeFactor));
            }

            return TimeSpan.FromMilliseconds(estimatedMilliseconds);
        }
    }
}
