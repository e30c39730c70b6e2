/*
 * Holds one strategy's four script texts and its order list, and wraps a TradeSimulator2 engine
 * that does the trade arithmetic and statistics. Instrument facts such as lot size, point value,
 * tick steps, snapshots and quantity rounding come from a chart selection with its symbol, or from
 * a chart source, depending on which constructor built the object. A signal goes through
 * ProcessSignal to the engine's BuildTrade. The resulting trade goes through AppendOrder, which
 * records it, applies it with a commission function and updates the entry and exit record markers.
 * ClearCalculations resets both the engine and the order list. The statistic properties each
 * forward to a single engine method.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Text;
using calneVo;
using DataFeed;
using beeUserFunctionManager;
using Engine;

namespace PrinoTec.EasyScript
{
    /// <summary>
    /// The constructors leave one of two source modes: chartSelection and effectiveOrdersSymbol set
    /// with chartSource null, or chartSource set with both selections null. The parameterless
    /// constructor leaves all three null, so every lookup falls back to its default.
    /// </summary>
    public class StrategyStatus
    {
        public String buyScript;
        public String sellScript;
        public String exitLongScript;
        public String exitShortScript;
        public String Name;

        // NonSerialized fields, set at run time, must not be serialized.
        [NonSerialized] public UserFunctionManager Ufm;
        [NonSerialized] public StrategySettings settings;
        [NonSerialized] public int currentRecord;

        /// <summary>
        /// Every trade passed to AppendOrder is added here; CalculateStep does not add to it, and
        /// ClearCalculations empties it.
        /// </summary>
        public List<Trade> orders = new List<Trade>();

        /// <summary>
        /// -1 means no open entry or no recent exit; AppendOrder keeps these two fields, while the
        /// LastEntryRecord and LastExitRecord properties read the engine instead.
        /// </summary>
        public int lastEntryRecord;
        public int lastExitRecord;

        [NonSerialized] protected readonly ChartSelection chartSelection;
        [NonSerialized] protected readonly SymbolSelection effectiveOrdersSymbol;
        [NonSerialized] protected readonly IChartSource chartSource;

        /// <summary>
        /// Every constructor creates this through the virtual CreateStrategyEngine, so none of the
        /// delegating members meet a null engine.
        /// </summary>
        [NonSerialized] internal TradeSimulator2 strategyEngine;

        public StrategyStatus()
        {
            this.strategyEngine = CreateStrategyEngine();
            this.buyScript = String.Empty;
            this.sellScript = String.Empty;
            this.exitLongScript = String.Empty;
            this.exitShortScript = String.Empty;
            this.lastEntryRecord = -1;
            this.lastExitRecord = -1;
            this.Ufm = null;
            this.settings = null;
            this.currentRecord = 0;
            this.chartSelection = null;
            this.effectiveOrdersSymbol = null;
        }

        public StrategyStatus(String buyScript, String sellScript, String exitLongScript, String exitShortScript,
            ChartSelection chartSelection, SymbolSelection effectiveOrdersSymbol, StrategySettings settings, UserFunctionManager Ufm)
        {
            this.strategyEngine = CreateStrategyEngine();
            this.buyScript = buyScript;
            this.sellScript = sellScript;
            this.exitLongScript = exitLongScript;
            this.exitShortScript = exitShortScript;
            this.chartSelection = chartSelection;
            this.effectiveOrdersSymbol = effectiveOrdersSymbol;
            this.settings = settings;
            this.Ufm = Ufm;
            this.lastEntryRecord = -1;
            this.lastExitRecord = -1;
            this.currentRecord = 0;
        }

        public StrategyStatus(String buyScript, String sellScript, String exitLongScript, String exitShortScript,
            IChartSource source, StrategySettings settings, UserFunctionManager Ufm)
        {
            this.strategyEngine = CreateStrategyEngine();
            this.buyScript = buyScript;
            this.sellScript = sellScript;
            this.exitLongScript = exitLongScript;
            this.exitShortScript = exitShortScript;
            this.chartSource = source;
            this.settings = settings;
            this.Ufm = Ufm;
            this.lastEntryRecord = -1;
            this.lastExitRecord = -1;
            this.currentRecord = 0;
        }

        ///<summary>
        /// Returns the active LotSize of the symbol in case of a real chart or 1 in case of a Strategy Explorer backtesting
        ///</summary>
        public double LotSize {get{
            // Unlike PointValue, a chart source has no effect here, so a chart-source strategy
            // always gets 1.
            if (chartSelection != null)
                return chartSelection.SymbolSelection != null? chartSelection.SymbolSelection.LotSize : 1.0;
            else
                return 1.0;
        }}

        ///<summary>
        /// Returns the active point value of the symbol in case of a real chart, the multiplier of the chart source in case of a Strategy Explorer backtesting, or 1
        ///</summary>
        public double PointValue {get{
            if (chartSelection != null)
                return chartSelection.SymbolSelection != null? chartSelection.SymbolSelection.PointValue : 1.0;
            else if(chartSource != null)
               return chartSource.GetMultiplier ();
           else
                return 1.0;
        }}

        ///<summary>
        /// Returns the quantity to be used in orders in all backtest engines
        ///</summary> 
        public double Quantity {get{
            // Quantity and Amount return -1 outside their own mode; with no settings, Quantity is
            // 1 and Amount is -1.
            if(settings == null)
                return 1.0;
            else if (settings.QuantityAmountMode == QuantityAmountMode.FixedQuantity)
                return settings.QuantityAmount;
            else
                return -1.0;
        }}

        ///<summary>
        /// Returns the amount to be used in orders in all backtest engines
        ///</summary>
        public double Amount {get{
            if(settings == null)
                return -1.0;
            else if (settings.QuantityAmountMode == QuantityAmountMode.Amount)
                return settings.QuantityAmount;
            else
                return -1.0;
        }}

        ///<summary>
        /// Indicates if the order quantity can be a non-integer number of assets, or on the contrary, it must be an integer number
        ///</summary>
        public Boolean NonIntegerOrdersQuantity {get{
            DataFeed.IDataFeed feed;

            // For a chart source, every required feed must exist and have NonIntegerQuantityOrders. A
            // null feed list gives false. An empty list passes the loop and gives true.
            if(chartSource != null)
            {
                IEnumerable <String> feedSymbols = chartSource.GetRequiredDataFeeds ();
                if(feedSymbols == null)
                {
                    return false;
                }
                else
                {
                    foreach( String s1 in feedSymbols)
                    {
                        feed = AvailableDataFeeds.GetByName(s1);
                        if(feed == null)
                            return false;
                        if (!feed.CONFIG.Features.HasFlag( DatafeedFeatures.NonIntegerQuantityOrders))
                            return false;
                    }
                    return true;
                }
            }

            // effectiveOrdersSymbol takes priority over the chart selection's symbol; with neither
            // set, non-integer quantities are refused.
            SymbolSelection s = (effectiveOrdersSymbol == null)? (chartSelection == null)? null : chartSelection.SymbolSelection : effectiveOrdersSymbol;
            
            if(s == null)
                return false;
                            
            feed = AvailableDataFeeds.GetBySymbolSelection(s);

            if(feed == null)
                return false;
            else
                return feed.CONFIG.Features.HasFlag( DatafeedFeatures.NonIntegerQuantityOrders);
        }}

        /// <summary>
        /// Each property from here to AverageLosingTrade returns a single engine call and keeps no
        /// state of its own.
        /// </summary>
        public double PortfolioQty {get{
            return this.strategyEngine.AvailableCapital();
        }}

        public double Investment {get{
            // Values the engine's EntryValue as a price through CalculateInvestmentFromPrice, so
            // lot size, point value and engine Capital all scale it.
            return CalculateInvestmentFromPrice (strategyEngine.EntryValue());
        }}

        public double AveragePrice {get{
            return strategyEngine.EntryValue();
        }}
        
        public double TotalNetProfit {get{
            return this.strategyEngine.UnrealizedProfit();
        }}

        public double TotalBrokerCosts {get{
            return this.strategyEngine.ExitValue();
        }}

        public double OpenPositionProfit {get{
            return this.strategyEngine.PositionSize();
        }} 

        public double RunUp {get{
            return this.strategyEngine.Equity();
        }}

        public double DrawDown {get{
            return this.strategyEngine.RealizedPnl();
        }}
        
        public double LastEntryPrice {get{
            return strategyEngine.RiskAmount();
        }}

        public int ConsecutiveEntries {get{
            return this.strategyEngine.ExitIndex();
        }}

        public DateTime LastEntryDateTime {get{
            return strategyEngine.EntryDate();
        }}

        public DateTime LastExitDateTime {get{
            return strategyEngine.ExitDate();
        }}

        public int LastEntryRecord {get{
            return this.strategyEngine.SignalRecord();
        }}

        public int LastExitRecord {get{
            return this.strategyEngine.LastRecord();
        }}

        public int LastPositionOpenedRecord {get{
            return this.strategyEngine.EntryIndex();
        }}

        public int NumTrades {get{
            return this.strategyEngine.TradeCount();
        }}

        public int NumWinningTrades {get{
            return strategyEngine.WinningTradeCount();
        }}

        public int NumLosingTrades {get{
            return strategyEngine.LosingTradeCount();
        }}

        public double AverageTrade {get{
            return strategyEngine.AverageTrade();
        }}

        public double AverageWinningTrade {get{
            return strategyEngine.AverageWin();
        }}

        public double AverageLosingTrade {get{
            return strategyEngine.AverageLoss();
        }}

        public virtual StrategyEngineType EngineType { get { return StrategyEngineType.DEFAULT; } }

        [MethodImpl (MethodImplOptions.AggressiveInlining)]
        public virtual Trade ProcessSignal(SignalType signalType, 
                                           double signalPrice,
                                           BarSerieInterface bars,
                                           int barIndex,
                                           DateTime signalDateTime,
                                           Tick lastTick, 
                                           Dictionary<String, Variable> vars)
        {
            // Passes this object to the engine so BuildTrade can read its settings and instrument
            // values.
            return this.strategyEngine.BuildTrade(this, signalType, signalPrice, bars, barIndex, signalDateTime, lastTick, vars);
        }

        public void AppendOrder(Trade t, BarSerieInterface bars, int endRecord = -1)
        {
            // The record index stamped on entries and exits is bars.Count by default, or endRecord
            // when it is zero or more.
            int idx = bars.Count;

            if(endRecord >= 0)
            {
                idx = endRecord;
            }

            // The engine's AvailableCapital is read before and after ApplyTrade, and only its sign
            // and its zero test drive the marker updates.
            double prevPos = this.strategyEngine.AvailableCapital();
            // The trade is recorded before it is applied, so it stays in orders even if ApplyTrade
            // throws.
            orders.Add (t);

            // The lambda reads PointValue and LotSize each time the engine calls it, instead of
            // capturing their values here.
            Func <double, double, double> brokerCostsFunction = (qty, price) => Constants.CalculateCommisions(settings, qty, price, this.PointValue, this.LotSize);
            this.strategyEngine.ApplyTrade(t, bars, brokerCostsFunction, this.PointValue, this.LotSize, endRecord);
            double pos = this.strategyEngine.AvailableCapital();

            // A sign change counts as a new entry: going from -2 to +3 moves lastEntryRecord just
            // as going from 0 to +3 does.
            if(prevPos <= 0 && pos > 0)//Position is now long
            {
                this.lastEntryRecord = idx;
            }
            else if(prevPos >= 0 && pos < 0)//Position is now short
            {
                this.lastEntryRecord = idx;
            }

            // double.Epsilon is the smallest positive double, so this is in effect an exact-zero
            // test. Example: with bars.Count 100 and no endRecord, going from 0 to 5 sets
            // lastEntryRecord to 100 and lastExitRecord to -1. Then going from 5 to 0 with
            // endRecord 120 sets lastExitRecord to 120 and lastEntryRecord to -1.
            if(Math.Abs(pos) < double.Epsilon)
            {
                if(Math.Abs(prevPos) > double.Epsilon)
                    this.lastExitRecord = idx;
                this.lastEntryRecord = -1;
            }
            else
            {
                this.lastExitRecord = -1;
            }
        }
        
        /// <summary>
        /// Applies a trade with costs, point value and lot size supplied by the caller, without
        /// adding it to orders or touching lastEntryRecord and lastExitRecord.
        /// </summary>
        public void CalculateStep(Trade t, 
                                  BarSerieInterface bars, 
                                  Func<double, double, double> brokerCostsFunction,
                                  double pointValue,
                                  double lotSize,
                                  int endRecord = -1)
        {
              this.strategyEngine.ApplyTrade(t, bars, brokerCostsFunction, pointValue, lotSize, endRecord);
        }

        [MethodImpl (MethodImplOptions.AggressiveInlining)]
        public void ClearCalculations()
        {
            // lastEntryRecord and lastExitRecord are not reset here and keep their last values.
            this.strategyEngine.Reset();
            orders.Clear();
        }

        public double RoundQuantity(double qty)
        {   
            // A chart source always rounds to whole units, before any symbol is considered.
            if(chartSource != null)
                return Math.Round(qty, 0);

            SymbolSelection s = (effectiveOrdersSymbol == null)? (chartSelection == null)? null : chartSelection.SymbolSelection : effectiveOrdersSymbol;

            // Example: 2.3456 with OrdersQuantityDecimalDigits of 2 gives 2.35; with no symbol,
            // the quantity is returned unchanged.
            return s == null ? qty : Math.Round(qty, s.OrdersQuantityDecimalDigits);
        }

        public virtual double CalculateExitPriceFromAmount(double amount, Boolean absQuantity = true)
        {
           // With absQuantity false, the sign is taken from the negated engine Capital, so the
           // result carries that sign.
           double q1 = -strategyEngine.Capital();
            if(absQuantity)
                q1 = Math.Abs(strategyEngine.Capital());

            // Example: amount 500, lot size 1, point value 50 and Capital 2 give 500 / 100 = 5. A
            // zero Capital makes this a double division by zero, which gives infinity or NaN
            // instead of an exception.
            double div = (LotSize * PointValue * q1);
            return amount / div;
        }

        public virtual double CalculateInvestmentFromPrice(double price)
        {
            // Example: lot size 1, point value 50, Capital 2 and price 100 give 10000.
            return LotSize * PointValue * strategyEngine.Capital() * price;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // A null chart selection or chart source is printed as an empty string.
            sb.Append("ChartSelection: ").Append(chartSelection?.ToString()??String.Empty).Append(" Strat Type:  ").Append(chartSource?.GetType().Name??String.Empty);
            sb.Append(" Open Positions: ").Append(orders.Count).Append(" Last Exit record: ").Append(strategyEngine.ToString());
            return sb.ToString();
        }

        [MethodImpl (MethodImplOptions.AggressiveInlining)]
        internal void CalculateOpenPosition(BarSerieInterface bars, double pointValue, double lotSize, int endRecord = -1)
        {
            // Uses the point value and lot size supplied by the caller, not this object's LotSize
            // and PointValue.
            this.strategyEngine.UpdatePeakAndTrough(bars, pointValue, lotSize, endRecord);
        }

        internal Tick GetCurrentSnapshot()
        {   
            // A chart selection without a symbol falls through to the chart source check.
            if(chartSelection?.SymbolSelection != null)
               return TickCache.GetCurrentSnapshot(chartSelection.SymbolSelection);
            else if(chartSource != null)
                return chartSource.GetRealTimeSnapshot();
            else
                return null;
        }

        internal double GetMinTick()
        {
            if(chartSelection?.SymbolSelection != null)
            {
                double t = 0.0;
                Tick tk = GetCurrentSnapshot();

                if(tk != null)
                {
                    // A tick step is only asked for when Utils.DoubleLess(0, t) holds for the
                    // snapshot price; otherwise the method ends with NaN.
                    t = tk.Price;

                    if(Utils.DoubleLess(0, t))
                        return chartSelection.SymbolSelection.GetMinTick(t);
                }
            }
            else if(chartSource != null)
                return chartSource.GetMinTick(double.NaN);

            return double.NaN;          
        }

        internal double GetNextTick(double currentPrice)
        {                       
            if(chartSelection?.SymbolSelection != null)
            {
                // If the symbol has no data feed, NaN is returned and the chart source is not
                // consulted.
                IDataFeed feed = AvailableDataFeeds.GetBySymbolSelection(chartSelection.SymbolSelection);
                if(feed != null)
                    return feed.GetNextTick(chartSelection.SymbolSelection, currentPrice);
            }
            else if(chartSource != null)
                return chartSource.GetNextTick (currentPrice);

            return double.NaN;
        }

         internal double GetPrevTick(double currentPrice)
        {                       
            if(chartSelection?.SymbolSelection != null)
            {
                // As in GetNextTick, a missing feed for the symbol gives NaN even when a chart
                // source might be set.
                IDataFeed feed = AvailableDataFeeds.GetBySymbolSelection(chartSelection.SymbolSelection);
                if(feed != null)
                    return feed.GetPrevTick(chartSelection.SymbolSelection, currentPrice);
            }
            else if(chartSource != null)
                return chartSource.GetPrevTick (currentPrice);

            return double.NaN;
        }

        [MethodImpl (MethodImplOptions.AggressiveInlining)]
        internal virtual TradeSimulator2 CreateStrategyEngine()
        {
            // Every constructor calls this virtual method first, so an override runs before the
            // derived class's constructor body and can't rely on fields that body sets.
            return new TradeSimulator2 ();
        }
    }
}
