/*
 * Brute-force variant of the optimizer, built on beeOptimizerBase. Its four constructors pass
 * every argument unchanged to the matching base constructor. The strategy comes either as a
 * ScriptBase object or as script strings with parameter definitions. Market data comes either as
 * bars keyed and sorted by timestamp or as a list of data series. The seven-argument Optimize
 * sends its call on to a longer overload, which receives the same inputs.
 */
using System;
using System.Collections.Generic;
using beeScripts;
using DataFeed;
using fenviLin;
using System.Threading;
using beeUserFunctionManager;
using calneVo;

namespace beeOptimizer
{
    public partial class beeOptimizerBruteForce : beeOptimizerBase
    {
        private BackTesterOptimizer optimizer;
        /// <summary>
        /// Strategy as a ScriptBase object, with bars ordered by their DateTime keys; the body adds
        /// nothing after the base call.
        /// </summary>
        public beeOptimizerBruteForce(ScriptBase ScriptStrategy, SortedList<DateTime, Bar> Bars, double Quantity, double Amount, double LotSize, double PointValue, string TS_ID, TimeFrame TimeFrame, string NomeSottostante, double TassoInteressePercentuale, IProgress<Tuple<int, int, TimeSpan>> ProgressManager, CancellationTokenSource CancellationTokenSource, BrokerCosts Commissione)
            : base(ScriptStrategy, Bars, Quantity, Amount, LotSize, PointValue, TS_ID, TimeFrame, NomeSottostante, TassoInteressePercentuale, ProgressManager, CancellationTokenSource, Commissione)
        {
        }
        /// <summary>
        /// Same ScriptBase strategy, but the data comes as a list of Serie objects rather than a
        /// single bar set.
        /// </summary>
        public beeOptimizerBruteForce(ScriptBase ScriptStrategy, List<Serie> DataSeries, double Quantity, double Amount, double LotSize, double PointValue, string TS_ID, TimeFrame TimeFrame, string NomeSottostante, double TassoInteressePercentuale, IProgress<Tuple<int, int, TimeSpan>> ProgressManager, CancellationTokenSource CancellationTokenSource, BrokerCosts Commissione)
            : base(ScriptStrategy, DataSeries, Quantity, Amount, LotSize, PointValue, TS_ID, TimeFrame, NomeSottostante, TassoInteressePercentuale, ProgressManager, CancellationTokenSource, Commissione)
        {
        }
        /// <summary>
        /// Strategy given as script strings, with ParamsDefinition describing the parameters, over
        /// timestamp-sorted bars.
        /// </summary>
        public beeOptimizerBruteForce(List<string> Scripts, List<Param> ParamsDefinition, SortedList<DateTime, Bar> Bars, double Quantity, double Amount, double LotSize, double PointValue, string TS_ID, TimeFrame TimeFrame, string NomeSottostante, double TassoInteressePercentuale, IProgress<Tuple<int, int, TimeSpan>> ProgressManager, CancellationTokenSource CancellationTokenSource, BrokerCosts Commissione)
            : base(Scripts, ParamsDefinition, Bars, Quantity, Amount, LotSize, PointValue, TS_ID, TimeFrame, NomeSottostante, TassoInteressePercentuale, ProgressManager, CancellationTokenSource, Commissione)
        {
        }
        /// <summary>
        /// Script strings with parameter definitions, over a list of Serie objects.
        /// </summary>
        public beeOptimizerBruteForce(List<string> Scripts, List<Param> ParamsDefinition, List<Serie> DataSeries, double Quantity, double Amount, double LotSize, double PointValue, string TS_ID, TimeFrame TimeFrame, string NomeSottostante, double TassoInteressePercentuale, IProgress<Tuple<int, int, TimeSpan>> ProgressManager, CancellationTokenSource CancellationTokenSource, BrokerCosts Commissione)
            : base(Scripts, ParamsDefinition, DataSeries, Quantity, Amount, LotSize, PointValue, TS_ID, TimeFrame, NomeSottostante, TassoInteressePercentuale, ProgressManager, CancellationTokenSource, Commissione)
        {
        }

        public override OptimizationResult Optimize(bool PropagateProgress, UserFunctionManager _Ufm, Action<int> GestoreDiNumeroCombinazioni, IDataFeed df, ChartSelection CS, SymbolSelection OrdersSymbol, StrategySettings settings)
        {
            // Always passes false for both trailing flags, so callers using this signature cannot
            // set them.
            return Optimize(PropagateProgress, _Ufm, GestoreDiNumeroCombinazioni, df, CS, OrdersSymbol, settings, false, false);
        }
    }
}
