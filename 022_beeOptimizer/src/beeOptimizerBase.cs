/*
 * Abstract base for strategy optimizers. Its four constructors combine two ways of giving the
 * strategy (a ready ScriptBase, or four script strings plus parameter definitions) with two ways
 * of giving the price data (a bar list, or a list of Serie searched by underlying name and time
 * frame). Each constructor fills the same protected fields and derives _moltiplicatore from lot
 * size and point value. Subclasses implement the Optimize and GetEstimatedNeededTime overloads on
 * that state. The static GetCombinationCount sizes the parameter grid a script defines.
 */
using calneVo;
using beeScripts;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using beeUserFunctionManager;
using fenviLin;
using Microsoft.VisualBasic;

namespace beeOptimizer
{
    /// <summary>
    /// OptimizerBase
    /// </summary>
    public abstract partial class beeOptimizerBase
    {

        #region PARAMETRI
        /// <summary>
        /// Stored as ScriptBase, but the public ScriptStrategy property reads it back as
        /// StrategyScript.
        /// </summary>
        protected ScriptBase _ScriptStrategy;
        protected SortedList<DateTime, Bar> _Bars;
        protected double _Quantity;
        protected double _Amount;
        protected double _LotSize;
        protected double _PointValue;
        protected double _TassoInteressePercentuale;
        protected BrokerCosts _Commissione;
        /// <summary>
        /// Derived once in every constructor as _LotSize * _PointValue; it is not recomputed if
        /// either field changes later.
        /// </summary>
        protected double _moltiplicatore;
        protected string _TS_ID;
        protected TimeFrame _TimeFrame;
        protected string _NomeSottostante;
        /// <summary>
        /// Reports a tuple of two integers and a TimeSpan, whereas GetEstimatedNeededTime takes a
        /// separate reporter of two integers only.
        /// </summary>
        protected IProgress<Tuple<int, int, TimeSpan>> _ProgressManager;
        protected CancellationTokenSource _CancellationTokenSource;
        /// <summary>
        /// Internal, and not assigned by any constructor in this class, so they stay null unless
        /// set elsewhere.
        /// </summary>
        internal Serie _SerieSelezionata;
        internal List<Serie> _ListaSerie;
        #endregion
        /// <summary>
        /// The getter casts, so it throws InvalidCastException when the stored script is a
        /// ScriptBase that is not a StrategyScript.
        /// </summary>
        public StrategyScript ScriptStrategy { get { return (StrategyScript)_ScriptStrategy; } set { _ScriptStrategy = value; } }
        /// <summary>
        /// Assigning through this setter skips the null and empty checks the constructors perform.
        /// </summary>
        public SortedList<DateTime, Bar> Bars { get { return _Bars; } set { _Bars = value; } }

        #region COSTRUTTORI

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="ScriptStrategy"></param>
        /// <param name="Bars"></param>
        /// <param name="Quantity"></param>
        /// <param name="Amount"></param>
        /// <param name="LotSize"></param>
        /// <param name="PointValue"></param>
        /// <param name="TS_ID"></param>
        /// <param name="TimeFrame"></param>
        /// <param name="NomeSottostante"></param>
        /// <param name="TassoInteressePercentuale"></param>
        public beeOptimizerBase(ScriptBase ScriptStrategy, SortedList<DateTime, Bar> Bars, double Quantity, double Amount, double LotSize, double PointValue, string TS_ID, TimeFrame TimeFrame, string NomeSottostante, double TassoInteressePercentuale, IProgress<Tuple<int, int, TimeSpan>> ProgressManager, CancellationTokenSource CancellationTokenSource,BrokerCosts Commissione)
        {
            // Takes the script and bars as given; the script is stored without a null check.
            _ScriptStrategy = ScriptStrategy;
            _Bars = Bars;
            // Only null is rejected here; an empty bar list is accepted, unlike the constructors
            // that search a list of Serie.
            if (_Bars == null) throw new ArgumentException("Serie non trovata");
            _Quantity = Quantity;
            _Amount = Amount;
            _LotSize = LotSize;
            _PointValue = PointValue;
            _TassoInteressePercentuale = TassoInteressePercentuale;
            _TS_ID = TS_ID;
            _TimeFrame = TimeFrame;
            _NomeSottostante = NomeSottostante;
            _ProgressManager = ProgressManager;
            _CancellationTokenSource = CancellationTokenSource;
            _Commissione = Commissione;
            
            // For example, a LotSize of 100 and a PointValue of 0.5 give a multiplier of 50.
            _moltiplicatore = _LotSize * _PointValue;
        }


        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="ScriptStrategy"></param>
        /// <param name="DataSeries"></param>
        /// <param name="Quantity"></param>
        /// <param name="Amount"></param>
        /// <param name="LotSize"></param>
        /// <param name="PointValue"></param>
        /// <param name="TS_ID"></param>
        /// <param name="TimeFrame"></param>
        /// <param name="NomeSottostante"></param>
        /// <param name="TassoInteressePercentuale"></param>
        public beeOptimizerBase(ScriptBase ScriptStrategy, List<Serie> DataSeries, double Quantity, double Amount, double LotSize, double PointValue, string TS_ID, TimeFrame TimeFrame, string NomeSottostante, double TassoInteressePercentuale, IProgress<Tuple<int, int, TimeSpan>> ProgressManager, CancellationTokenSource CancellationTokenSource,BrokerCosts Commissione)
        {

            _ScriptStrategy = ScriptStrategy;

            // Both the underlying name and the time frame must match. When several series match,
            // the first in list order wins. A null DataSeries makes FirstOrDefault throw
            // ArgumentNullException before the checks below run.
            var _serie = DataSeries.FirstOrDefault(x => x.Sottostante == NomeSottostante && x.TimeFrameMin == TimeFrame);
            if (_serie == null) throw new ArgumentException("Serie non trovata");
            // A series that is found but has no bars is rejected with a separate message.
            if (_serie.SerieDati.Keys.Count == 0) throw new ArgumentException("Serie dei dati vuota");
            // The series' own SortedList instance is stored, so later changes to that series are
            // seen by this optimizer.
            _Bars = _serie.SerieDati;

            _Quantity = Quantity;
            _Amount = Amount;
            _LotSize = LotSize;
            _PointValue = PointValue;
            _TassoInteressePercentuale = TassoInteressePercentuale;
            _TS_ID = TS_ID;
            _TimeFrame = TimeFrame;
            _NomeSottostante = NomeSottostante;
            _ProgressManager = ProgressManager;
            _CancellationTokenSource = CancellationTokenSource;
            _Commissione = Commissione;
            _moltiplicatore = _LotSize * _PointValue;
        }


        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="Scripts"></param>
        /// <param name="ParamsDefinition"></param>
        /// <param name="Bars"></param>
        /// <param name="Quantity"></param>
        /// <param name="Amount"></param>
        /// <param name="LotSize"></param>
        /// <param name="PointValue"></param>
        /// <param name="TS_ID"></param>
        /// <param name="TimeFrame"></param>
        /// <param name="NomeSottostante"></param>
        /// <param name="TassoInteressePercentuale"></param>
        public beeOptimizerBase(List<string> Scripts, List<Param> ParamsDefinition, SortedList<DateTime, Bar> Bars, double Quantity, double Amount, double LotSize, double PointValue, string TS_ID, TimeFrame TimeFrame, string NomeSottostante, double TassoInteressePercentuale, IProgress<Tuple<int, int, TimeSpan>> ProgressManager, CancellationTokenSource CancellationTokenSource,BrokerCosts Commissione)
        {
            // Scripts must hold at least four entries in this fixed order: buy, sell, exit long
            // and exit short script; fewer entries throw ArgumentOutOfRangeException.
            _ScriptStrategy = new StrategyScript() { Script0_Buy = Scripts[0], Script1_Sell = Scripts[1], Script2_ExitLong = Scripts[2], Script3_ExitShort = Scripts[3], Params = ParamsDefinition };
            // As in the first constructor, only null bars are rejected; the error message names
            // the missing underlying.
            _Bars = Bars;
            if (_Bars == null) throw new ArgumentException("Serie " + NomeSottostante + " non trovata");
            _Quantity = Quantity;
            _Amount = Amount;
            _LotSize = LotSize;
            _PointValue = PointValue;
            _TassoInteressePercentuale = TassoInteressePercentuale;
            _TS_ID = TS_ID;
            _TimeFrame = TimeFrame;
            _NomeSottostante = NomeSottostante;
            _ProgressManager = ProgressManager;
            _CancellationTokenSource = CancellationTokenSource;
            _Commissione = Commissione;

            _moltiplicatore = _LotSize * _PointValue;
        }

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="Scripts"></param>
        /// <param name="ParamsDefinition"></param>
        /// <param name="DataSeries"></param>
        /// <param name="Quantity"></param>
        /// <param name="Amount"></param>
        /// <param name="LotSize"></param>
        /// <param name="PointValue"></param>
        /// <param name="TS_ID"></param>
        /// <param name="TimeFrame"></param>
        /// <param name="NomeSottostante"></param>
        /// <param name="TassoInteressePercentuale"></param>
        public beeOptimizerBase(List<string> Scripts, List<Param> ParamsDefinition, List<Serie> DataSeries, double Quantity, double Amount, double LotSize, double PointValue, string TS_ID, TimeFrame TimeFrame, string NomeSottostante, double TassoInteressePercentuale, IProgress<Tuple<int, int, TimeSpan>> ProgressManager, CancellationTokenSource CancellationTokenSource,BrokerCosts Commissione)
        {

            // Scripts needs at least four entries in the same order as the third constructor;
            // fewer throw ArgumentOutOfRangeException before the series lookup runs.
            _ScriptStrategy = new StrategyScript() { Script0_Buy = Scripts[0], Script1_Sell = Scripts[1], Script2_ExitLong = Scripts[2], Script3_ExitShort = Scripts[3], Params = ParamsDefinition };

            var _serie = DataSeries.FirstOrDefault(x => x.Sottostante == NomeSottostante && x.TimeFrameMin == TimeFrame);
            // Same lookup and checks as the second constructor, except that this message includes
            // the requested underlying name.
            if (_serie == null) throw new ArgumentException("Serie " + NomeSottostante + " non trovata");
            if (_serie.SerieDati.Keys.Count == 0) throw new ArgumentException("Serie dei dati vuota");

            _Bars = _serie.SerieDati;

            _Quantity = Quantity;
            _Amount = Amount;
            _LotSize = LotSize;
            _PointValue = PointValue;
            _TassoInteressePercentuale = TassoInteressePercentuale;
            _TS_ID = TS_ID;
            _TimeFrame = TimeFrame;
            _NomeSottostante = NomeSottostante;
            _ProgressManager = ProgressManager;
            _CancellationTokenSource = CancellationTokenSource;
            _Commissione = Commissione;
            _moltiplicatore = _LotSize * _PointValue;
        }
        #endregion
        /// <summary>
        /// Optimize
        /// </summary>
        /// <param name="PropagateProgress"></param>
        /// <param name="_Ufm"></param>
        /// <param name="GestoreDiNumeroCombinazioni"></param>
        /// <param name="df"></param>
        /// <param name="CS"></param>
        /// <param name="OrdersSymbol"></param>
        /// <param name="settings"></param>
        public abstract OptimizationResult Optimize(bool PropagateProgress, UserFunctionManager _Ufm, Action<int> GestoreDiNumeroCombinazioni, IDataFeed df, ChartSelection CS, SymbolSelection OrdersSymbol, StrategySettings settings);

        /// <summary>
        /// Optimize
        /// </summary>
        /// <param name="PropagateProgress"></param>
        /// <param name="_Ufm"></param>
        /// <param name="GestoreDiNumeroCombinazioni"></param>
        /// <param name="source"></param>
        /// <param name="settings"></param>
        public abstract OptimizationResult Optimize(bool PropagateProgress, UserFunctionManager _Ufm, Action<int> GestoreDiNumeroCombinazioni, IChartSource source, StrategySettings settings);
        /// <summary>
        /// Multiplies together the number of values each selected parameter steps through. An empty
        /// parameter list, or one where every step is zero, returns 1. The method writes to the
        /// Param objects it checks, so calling it can change the script passed in.
        /// </summary>
        public static int GetCombinationCount(ScriptBase ScriptStrategy)
        {
            int res = 0;
            try
            {
                int res2 = 1;
                // Only parameters whose ParamName equals string.Empty take part in the count; the
                // rest add nothing.
                List<Param> NumericParams = ScriptStrategy.Params.Where(x => x.ParamName == string.Empty).ToList();
                foreach (Param p in NumericParams)
                {
                    // A step whose magnitude is at or below double.Epsilon is skipped, so that
                    // parameter counts as one value and cannot cause a division by zero.
                    if (Math.Abs(p.ParamStep) > double.Epsilon)
                    {
                        // With a positive step and a reversed range, StartValue and EndValue are
                        // swapped in place on the Param itself, not on a copy.
                        if (p.EndValue < p.StartValue && p.ParamStep > 0)
                        {
                            double d = p.EndValue;
                            p.EndValue = p.StartValue;
                            p.StartValue = d;
                        }
                        // Conversion.Int rounds down. For example, Start 1, End 10 and Step 2 give
                        // 9 / 2 = 4.5, which becomes 4, plus one: five values (1, 3, 5, 7, 9). A
                        // second parameter with Start 0, End 1 and Step 0.5 adds three values, for
                        // a total of 15. The checked cast throws OverflowException when the
                        // product does not fit in an int.
                        res2 = checked((int)Math.Round(res2 * (Conversion.Int((p.EndValue - p.StartValue) / p.ParamStep) + 1)));
                    }
                }

                res = res2;

                return res;
            }
            catch (Exception ex)
            {
                // Any failure, including overflow or a null script or parameter list, is rethrown
                // as an ArgumentException whose message is only the method name, and the original
                // exception is not attached.
                throw new ArgumentException("GetCombinationCount");
            }
        }
        /// <summary>
        /// GetEstimatedNeededTime
        /// </summary>
        /// <param name="CancellationTokenSource"></param>
        /// <param name="_Ufm"></param>
        /// <param name="df"></param>
        /// <param name="CS"></param>
        /// <param name="OrdersSymbol"></param>
        /// <param name="settings"></param>
        /// <param name="PropagateProgress"></param>
        /// <param name="ProgressManager"></param>
        /// <param name="StopWatchToBeStartedAtRightTime"></param>
        /// <returns></returns>
        public abstract TimeSpan GetEstimatedNeededTime(CancellationTokenSource CancellationTokenSource, UserFunctionManager _Ufm, IDataFeed df, ChartSelection CS, SymbolSelection OrdersSymbol, StrategySettings settings, bool PropagateProgress, IProgress<Tuple<int, int>> ProgressManager, Stopwatch StopWatchToBeStartedAtRightTime);
        /// <summary>
        /// Same estimate as the overload above, but the data comes from a single IChartSource
        /// instead of a data feed plus chart and symbol selections. The caller supplies the
        /// Stopwatch for the implementation to start.
        /// </summary>
        public abstract TimeSpan GetEstimatedNeededTime(CancellationTokenSource CancellationTokenSource, UserFunctionManager _Ufm, IChartSource source, StrategySettings settings, bool PropagateProgress, IProgress<Tuple<int, int>> ProgressManager, Stopwatch StopWatchToBeStartedAtRightTime);

        /// <summary>
        /// These overloads add two flags. Going by their names, the flags control whether orders
        /// and scripts are stored in the OptimizationResult.
        /// </summary>
        public abstract OptimizationResult Optimize(bool PropagateProgress, UserFunctionManager _Ufm, Action<int> GestoreDiNumeroCombinazioni, IDataFeed df, ChartSelection CS, SymbolSelection OrdersSymbol, StrategySettings settings, bool ArchiviaGliOrdiniNelRisultato, bool ArchiviaGliScriptNelRisultato);

        /// <summary>
        /// IChartSource counterpart of the overload above, with the same two flags.
        /// </summary>
        public abstract OptimizationResult Optimize(bool PropagateProgress, UserFunctionManager _Ufm, Action<int> GestoreDiNumeroCombinazioni, IChartSource source, StrategySettings settings, bool ArchiviaGliOrdiniNelRisultato, bool ArchiviaGliScriptNelRisultato);
    }
}
