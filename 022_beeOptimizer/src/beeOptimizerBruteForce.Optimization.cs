/*
 * Runs a brute-force sweep over a strategy's ranged parameters. It counts the value grid and
 * builds every combination as a row of a table. For each combination it writes a set of script
 * texts with parameter names replaced by values. It then runs the context's delegate in parallel
 * once per combination index, with a read-only bar series and a BackTesterOptimizer prepared
 * beforehand. A context object carries the inputs, the count, the script rows and the result array
 * between these steps, and the full combination table is returned with the results.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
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
        /// <summary>
        /// Runs the sweep without keeping orders or script texts in the result.
        /// </summary>
        public override OptimizationResult Optimize(bool PropagateProgress, UserFunctionManager _Ufm, Action<int> GestoreDiNumeroCombinazioni, IChartSource source, StrategySettings settings) => Optimize(PropagateProgress, _Ufm, GestoreDiNumeroCombinazioni, source, settings, false, false);
        public override OptimizationResult Optimize(bool PropagateProgress, UserFunctionManager _Ufm, Action<int> GestoreDiNumeroCombinazioni, IChartSource source, StrategySettings settings, bool ArchiviaGliOrdiniNelRisultato, bool ArchiviaGliScriptNelRisultato)
        {
            var ctx = new ႰႠႤႤ();
            ctx.cz = this;
            ctx.Ⴓ = PropagateProgress;
            ctx.cw = _Ufm;
            ctx.Ⴍ = source;
            ctx.Ⴐ = settings;
            ctx.cy = ArchiviaGliOrdiniNelRisultato;
            // Params supply fixed Value strings; _ParamsToData supply the Min, Max and Step that
            // make the grid.
            var Params = _ScriptStrategy.Params.Where(d.bq.ck).ToList();
            var _ParamsToData = _ScriptStrategy.Params.Where(d.bq.cl).ToList();
            var ScriptList = _ScriptStrategy.ScriptList;
            var ParametriNelSetTestaOttimizzazione = _ParamsToData;
            ctx.Ⴀ = 1;
            try
            {
                foreach (Param Param in ParametriNelSetTestaOttimizzazione)
                {
                    // This zero-step exception is caught below and replaced by the generic
                    // ArgumentException, as is any overflow from the checked product.
                    if (Param.Step == 0.0)
                        throw new ArgumentException(ResultAnalyzer.ႤႭ(null, 0, 923874969, 5));
                    // Bounds are swapped when Max or Step is positive; a reversed range with Max <= 0
                    // and a negative step is left as it is.
                    if (Param.Max < Param.Min && (Param.Max > 0.0 || Param.Step > 0.0))
                    {
                        double currentValue = Param.Max;
                        Param.Max = Param.Min;
                        Param.Min = currentValue;
                    }
                    // Each range adds floor((Max - Min) / Step) + 1 values: Min 1, Max 10, Step 2
                    // gives floor(4.5) + 1 = 5, and a second parameter with 3 values makes 15
                    // combinations.
                    ctx.Ⴀ = checked((int)Math.Round(ctx.Ⴀ * (Math.Floor((Param.Max - Param.Min) / Param.Step) + 1)));
                }
            }
            catch (Exception)
            {
                throw new ArgumentException(ResultAnalyzer.ႤႭ(null, 22, 923875066, 0));
            }
            // The callback receives the full count, before the 100000 cap applied further down.
            GestoreDiNumeroCombinazioni(ctx.Ⴀ);
            var phPointCount = ParametriNelSetTestaOttimizzazione.Count;
            var phCombination = new double[ctx.Ⴀ - 1 + 1, phPointCount - 1 + 1];
            // Per parameter, column 0 is its value count and column 1 is the product of counts up
            // to it. Column 2 is the total divided by that product, which is how many consecutive
            // rows repeat one value.
            var phSetup = new int[phPointCount - 1 + 1, 3];
            var phTargetIdx = phPointCount - 1;
            int i, conta;
            for (i = 0; i <= phTargetIdx; i += 1)
            {
                var config = ParametriNelSetTestaOttimizzazione[i];
                int minmax = checked((int)Math.Round(Math.Floor((config.Max - config.Min) / config.Step) + 1));
                if (i == 0)
                {
                    phSetup[i, 0] = minmax;
                    phSetup[i, 1] = minmax;
                }
                else
                {
                    phSetup[i, 0] = minmax;
                    phSetup[i, 1] = checked(phSetup[i - 1, 1] * minmax);
                }
                phSetup[i, 2] = checked((int)Math.Round(ctx.Ⴀ / (double)phSetup[i, 1]));
                double baseMin = ParametriNelSetTestaOttimizzazione[i].Min;
                double step = ParametriNelSetTestaOttimizzazione[i].Step;
                int count = phSetup[i, 1] - 1;
                int blockIdx;
                for (conta = 0; conta <= count; conta += 1)
                {
                    int startIdx = phSetup[i, 2] * conta;
                    int endIdx = phSetup[i, 2] * conta + phSetup[i, 2] - 1;
                    for (blockIdx = startIdx; blockIdx <= endIdx; blockIdx += 1)
                    {
                        // The first parameter changes slowest and the last fastest: with counts 5
                        // and 3 and 15 rows, parameter 0 holds each value for 3 rows, while
                        // parameter 1 cycles through k % 3.
                        phCombination[blockIdx, i] = baseMin + step * (conta % minmax);
                    }
                }
            }

            ctx.cv = new List<List<string>>(ctx.Ⴀ);
            try
            {
                int length = ctx.Ⴀ - 1;
                for (int k = 0; k <= length; k += 1)
                {
                    var dict = new SortedDictionary<string, string>();
                    int paramCount = ParametriNelSetTestaOttimizzazione.Count - 1;
                    int p;
                    for (p = 0; p <= paramCount; p += 1)
                        dict.Add(ParametriNelSetTestaOttimizzazione[p].Name, phCombination[k, p].ToString(CultureInfo.InvariantCulture));
                    foreach (Param fixedParam in Params)
                        dict.Add(fixedParam.Name, fixedParam.Value);
                    var rowValues = new List<string>(ScriptList.Count);
                    foreach (string script in ScriptList)
                    {
                        string scriptText = script;
                        // Replacing in reverse sort order handles a name before any shorter name
                        // that is its prefix, so Period2 is not first rewritten through Period.
                        foreach (var kvp in dict.Reverse())
                            scriptText = scriptText.Replace(kvp.Key, kvp.Value);
                        rowValues.Add(scriptText);
                    }
                    ctx.cv.Add(rowValues);
                }
            }
            catch (Exception ex2)
            {
                Logger.Main.Error(ex2);
            }
            var aroBarSerie = new BarSerie();
            foreach (Bar iBar in Bars.Values)
            {
                aroBarSerie.Append(iBar.Date, iBar.Open, iBar.High, iBar.Low, iBar.Close, iBar.Volume);
            }

            // Bars are copied into a new series and wrapped read-only before being stored in the
            // context.
            ctx.cx = new ReadOnlyBarSerie(aroBarSerie);
            aroBarSerie = null;
            // Only the first 100000 combinations get result slots and are run; phCombination and
            // the script rows still hold every combination.
            if (ctx.Ⴀ > 100000)
                ctx.Ⴀ = 100000;
            ctx.Ⴃ = new BackTestResultsOptimizzer[ctx.Ⴀ - 1 + 1];
            ctx.Ⴅ = 0;
            var ay = new Serie(_NomeSottostante, _NomeSottostante, _NomeSottostante, Bars, _TimeFrame);
            var az = new List<Serie> { ay };
            optimizer = new BackTesterOptimizer(_TS_ID, _Amount, _TassoInteressePercentuale, az, _NomeSottostante, _TimeFrame, _Amount, _Quantity);
            ctx.Ⴗ = new ParallelOptions
            {
                CancellationToken = _CancellationTokenSource.Token,
                MaxDegreeOfParallelism = Environment.ProcessorCount
            };
            // Runs ctx.da once per index from 0 to the capped count, on up to one thread per
            // processor; cancelling the token makes Parallel.For throw OperationCanceledException.
            System.Threading.Tasks.Parallel.For(0, ctx.Ⴀ, ctx.Ⴗ, ctx.da);
            var tgtIdx = ctx.Ⴃ.Length - 1;
            for (conta = 0; conta <= tgtIdx; conta += 1)
            {
                if (Information.IsNothing(ctx.Ⴃ[conta]))
                    continue;
                // Slots still null are skipped; each filled result is tagged with its index, which
                // is also its row in phCombination.
                ctx.Ⴃ[conta]._NumeroCombinazione = conta;
            }

            // IIf evaluates both branches and passes the script rows only when they are to be
            // kept, otherwise null.
            return new OptimizationResult(DateTime.Now, _ParamsToData, Interaction.IIf(ArchiviaGliScriptNelRisultato, ctx.cv, null) as List<List<string>>, phCombination, ctx.Ⴃ, _Amount, ctx.Ⴍ.GetChartName(false), _TS_ID);
        }
    }
}
