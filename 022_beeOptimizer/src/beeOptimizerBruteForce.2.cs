/*
 * Runs a brute-force grid search over a strategy's optimizable parameters and returns an
 * OptimizationResult, or null if cancelled or on error. Optimize counts the combinations of the
 * absolute parameters and fills a matrix with one row per combination. For each row it builds the
 * script text with parameter names replaced by values. It then backtests up to 100,000 rows in
 * parallel, giving each iteration fresh indicator instances set from its matrix row. Finally it
 * packs the matrix, the optional scripts and the result array together.
 */
#pragma warning disable IDE0079
#pragma warning disable IDE0060
using fenviLin;
using calneVo;
using zalneBex;
using beeScripts;
using beeUserFunctionManager;
using DataFeed;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace beeOptimizer
{
    public partial class beeOptimizerBruteForce : beeOptimizerBase
    {
        public override OptimizationResult Optimize(bool PropagateProgress, UserFunctionManager _Ufm, Action<int> GestoreDiNumeroCombinazioni, IDataFeed df, ChartSelection CS, SymbolSelection OrdersSymbol, StrategySettings settings, bool ArchiviaGliOrdiniNelRisultato, bool ArchiviaGliScriptNelRisultato)
        {
            OptimizationResult e = null;

            try
            {
                // Relative parameters take no part in the grid; they get their own Value in every
                // iteration and, in the script text, their ParamUsageMethod.
                var OptProgRelScript = (List<Param>)_ScriptStrategy.Params.Where(_ => _.TypeOfMovement == OptimizationType.Relative).ToList();
                var OptProgAbsScript = (List<Param>)_ScriptStrategy.Params.Where(_ => _.TypeOfMovement == OptimizationType.Absolute).ToList();
                var Lettercript = _ScriptStrategy.ScriptList;
                var Params = (List<Param>)OptProgAbsScript;
                var CombinazioniTotali = 1;

                try
                {
                    foreach (var _Elemento in Params)
                    {
                        // A zero step would divide by zero below, so it is rejected.
                        if (_Elemento.Step == 0.0)
                            throw new ArgumentException();
                        // A reversed range with a positive step is swapped so the count stays
                        // positive; with a negative step the bounds are left as given.
                        if (_Elemento.EndValue < _Elemento.StartValue & _Elemento.Step > 0.0)
                        {
                            var dovalue = _Elemento.EndValue;
                            _Elemento.EndValue = _Elemento.StartValue;
                            _Elemento.StartValue = dovalue;
                        }

                        // Each parameter multiplies the total by its value count, (End-Start)/Step
                        // rounded to four decimals plus one. For example Start 1, End 2, Step 0.5
                        // gives 3 values. Checked arithmetic turns overflow into an exception.
                        CombinazioniTotali = checked((int)Math.Round(CombinazioniTotali * (Math.Round((_Elemento.EndValue - _Elemento.StartValue) / _Elemento.Step, 4) + 1.0)));
                    }
                }
                catch (Exception)
                {
                    // Any failure while counting becomes an ArgumentException, which the outer
                    // catch logs, so Optimize returns null.
                    throw new ArgumentException();
                }

                // The caller learns the total before any memory is allocated for the matrix.
                GestoreDiNumeroCombinazioni(CombinazioniTotali);
                var maxparam = Params.Count;
                var matrice = new double[CombinazioniTotali-1+1, maxparam - 1 + 1];
                // Per parameter, column 0 holds its value count, column 1 the product of counts up
                // to and including it, and column 2 how many consecutive rows repeat each value.
                var grids = new int[maxparam-1+1,2+1];
                var count = maxparam - 1;
                for (int par = 0, loopTo = count; par <= loopTo; par++)
                {
                    object objItem = Params[par];
                    // ogni colonna avrà una tabella di valori da testare.
                    // e in ogni colonna, avrò gli stessi valori ripetuti non contigui 
                    // secondo questa progressione geometrica
                    var VPC = checked((int)Math.Round(Math.Round((double)(Params[par].EndValue - Params[par].StartValue) / Params[par].Step, 4) + 1.0));
                    // =intero((ParMax-ParMin)/Step+1)
                    if (par == 0)
                    {
                        grids[par, 0] = VPC;
                        grids[par, 1] = VPC;
                    }
                    else
                    {
                        grids[par, 0] = VPC;
                        grids[par, 1] = grids[par - 1, 1] * VPC;
                    }

                    // Worked example with A having 2 values and B having 3 values, 6 rows in all.
                    // A gets runs of 3 rows, so rows 0-2 hold A0 and rows 3-5 hold A1. B gets runs
                    // of 1 row cycling B0, B1, B2. The first parameter therefore varies slowest.
                    grids[par, 2] = checked((int)Math.Round((double)CombinazioniTotali / grids[par, 1]));
                    var ParMin = Params[par].StartValue;
                    var subi = Params[par].Step;
                    var subm = grids[par, 1] - 1;
                    for (int subk = 0, loopTo1 = subm; subk <= loopTo1; subk++)
                    {
                        for (int r = grids[par, 2] * subk, loopTo2 = grids[par, 2] * subk + (grids[par, 2] - 1); r <= loopTo2; r++)
                        {
                            // subk % VPC wraps the value index, so each block of repeated rows
                            // steps through the parameter's values in order and starts over.
                            matrice[r, par] = ParMin + subi * (subk % VPC);
                        }
                    }
                }

                var _ListaNomiDeiParametri = new List<List<string>>(CombinazioniTotali);
                try
                {
                    for (int comb = 0, loopTo3 = CombinazioniTotali - 1; comb <= loopTo3; comb++)
                    {
                        // The sorted keys are replaced in reverse order, so a name that is a
                        // prefix of another, such as Len and Length, is replaced after the longer
                        // one and does not corrupt it.
                        var NomiDeiParametri = new SortedDictionary<string, string>();
                        for (int par = 0, loopTo4 = Params.Count - 1; par <= loopTo4; par++)
                            NomiDeiParametri.Add(Params[par].DisplayName, matrice[comb, par].ToString(CultureInfo.InvariantCulture));
                        foreach (Param param in OptProgRelScript)
                            NomiDeiParametri.Add(param.DisplayName, param.ParamUsageMethod);
                        var nn = new List<string>(Lettercript.Count);
                        foreach (string script in Lettercript)
                        {
                            var c = script;
                            foreach (var _1 in NomiDeiParametri.Reverse())
                                c = Strings.Replace(c, _1.Key, _1.Value);
                            nn.Add(c);
                        }
                        _ListaNomiDeiParametri.Add(nn);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Main.Error((Exception)ex);
                }

                // definisco le barre del sottostante
                BarSerie BarSerieU = new BarSerie();
                // The bars are loaded into a series and wrapped read-only, so every parallel
                // backtest reads the same bars.
                foreach (Bar _Elemento1 in Bars.Values)
                    BarSerieU.Add(_Elemento1.OpenTime, _Elemento1.Open, _Elemento1.High, _Elemento1.Low, _Elemento1.Close, _Elemento1.Volume);

                // creo tutti i parametri da avviare.
                var _ReadBarSerieU = new ReadOnlyBarSerie(BarSerieU);
                // Dropping the local reference leaves only the read-only view in use from here on.
                BarSerieU = null;
                var NumTest = CombinazioniTotali;
                var maxValue = 100_000;
                // At most 100,000 combinations are backtested, although the matrix still holds
                // every combination.
                if (NumTest > maxValue)
                    NumTest = maxValue;
                var _BackTestResults = new BackTestResultsOptimizzer[NumTest - 1+1];
                var CombinazioneInEsecuzione = 0;

                Ⴄ = new BackTesterOptimizer(_TS_ID, _Amount, _TassoInteressePercentuale, new List<Serie> { new Serie(_NomeSottostante, _NomeSottostante, _NomeSottostante, Bars, _TimeFrame) }, _NomeSottostante, _TimeFrame, _Amount, _Quantity);

                // When the token is cancelled, Parallel.For throws OperationCanceledException,
                // which the outer catch swallows, so the method returns null.
                var opt = new ParallelOptions
                {
                    CancellationToken = _CancellationTokenSource.Token,
                    MaxDegreeOfParallelism = Environment.ProcessorCount,
                };

                // Iteration i backtests the combination in matrix row i.
                Parallel.For(0, NumTest, opt, i =>
                {
                    var indiceLog = -1;
                    try
                    {
                        var ar = OptProgAbsScript.Select(_ => Convert.ToDouble(_.Value)).Concat(
                                    OptProgRelScript.Select(_ => Convert.ToDouble(_.Value))).ToArray();

                        var myIndicators = _ScriptStrategy.ListOfCallableUserFunctionEx.Select(_ =>
                        {
                            var type = _.ComponentType;
                            // Each iteration creates its own indicator instances, so the property
                            // values set here do not leak between parallel combinations.
                            var instance = Activator.CreateInstance(type);
                            foreach (var item in _.Settings)
                            {
                                if (item.TypeOfMovement == OptimizationType.Fix || item.TypeOfMovement == OptimizationType.Absolute)
                                {
                                    var itemInUse = item;
                                    var prop = type.GetProperty(itemInUse.PropertyName);
                                    double val;
                                    if (prop == null)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        // An absolute setting takes its value from this row's
                                        // matrix column, found by matching the function name and
                                        // property name. If no column matches, or the setting is
                                        // Fix, the setting's own Value is used.
                                        var col = itemInUse.TypeOfMovement == OptimizationType.Absolute ? Params.FindIndex(p => p.ParentElementName == _.FunctionName && p.PropertyName == itemInUse.PropertyName) : -1;
                                        val = col >= 0 ? matrice[i, col] : Convert.ToDouble(itemInUse.Value);
                                    }

                                    prop.SetValue(instance, val);
                                }
                            }

                            var funcName = _.FunctionName;
                            // An instance that is not a beeUserFunctionParameters makes the cast
                            // throw, and this combination fails into the catch below.
                            var newLocal = ((beeUserFunctionParameters)instance);
                            return new CalculatedLocalScript(newLocal, funcName, TimeZoneManager.TimeZoneInfo.UTC);
                        }).ToList();

                        // Relative parameters are written onto the strategy object itself when
                        // their parent is the strategy, otherwise onto the matching indicator.
                        // First throws when no indicator has that name.
                        foreach (var item in OptProgRelScript)
                            if (item.ParentElementName == ScriptStrategy.Name)
                            {
                                var fro = _ScriptStrategy.GetType();
                                var prop = fro.GetProperty(item.PropertyName);
                                prop.SetValue(_ScriptStrategy, Convert.ToDouble(item.Value));
                            }
                            else
                            {
                                var ScriptInUso = myIndicators.Where(_ => _.NomeFunzione == item.ParentElementName).First();
                                var fro = ScriptInUso.ExternalFunction.GetType();
                                var prop = fro.GetProperty(item.PropertyName);
                                var val = Convert.ToDouble(item.Value);
                                prop.SetValue(ScriptInUso.ExternalFunction, val);
                            }

                        // Checking here skips the costly backtest once cancellation has been
                        // requested.
                        if (_CancellationTokenSource.Token.IsCancellationRequested)
                        {
                            return;
                        }

                        var shiftBar = 0;
                        shiftBar = ScriptStrategy.BackTestTheStrategy(_ReadBarSerieU, _Amount, 0.0, myIndicators);
                        indiceLog = i;
                        Ⴄ.AssignNewCombination(shiftBar);
                    }
                    catch (Exception ex)
                    {
                        var inner = ex.InnerException;
                        Logger.Main.Error((Exception)ex);
                        Debug.Fail("", ex.StackTrace);
                    }
                });

                for (int comb = 0, loopTo5 = _BackTestResults.Length - 1; comb <= loopTo5; comb++)
                {
                    // Only filled slots are numbered, and each number is the slot's index, which
                    // is also its matrix row.
                    if (!Information.IsNothing(_BackTestResults[comb]))
                        _BackTestResults[comb]._NumeroCombinazione = comb;
                }

                // IIf evaluates both branches, so the script lists exist either way, but they are
                // stored only when ArchiviaGliScriptNelRisultato is true.
                e = new OptimizationResult(DateTime.Now, OptProgAbsScript, (List<List<string>>)Interaction.IIf(ArchiviaGliScriptNelRisultato, _ListaNomiDeiParametri, null), matrice, _BackTestResults, _Amount, CS.SymbolSelection.Name, _TS_ID);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Logger.Main.Error((Exception)ex);
            }

            return e;
        }
    }
}
