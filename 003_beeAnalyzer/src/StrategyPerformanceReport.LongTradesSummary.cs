/*
 * Holds one list of doubles per long-trade summary statistic, where slot i of every list belongs
 * to the same analyzed strategy. INCLASS_InitSummaryLongTrades must run before any read. It
 * creates all twenty-four lists and fills each one with maxAnalizedStrategyCount placeholder
 * values from fenviLin.Tools.GetNotANumberDouble(), which other code can later overwrite for each
 * strategy. The SummaryLongTrades... properties hand out or swap a whole list by reference. Twelve
 * statistics also have an AtCursorIndex_ getter that reads the slot chosen by the shared
 * CursorIndexProperty, and returns Double.NaN when that cursor is -1.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using beeScripts;
using fenviLin;
using Itenso.TimePeriod;
using zalneBex;

namespace beeAnalyzer
{
    
    public partial class StrategyPerformanceReport : IDisposable
    {
        /*
        ********** LONG TRADES PROSPECT
        */
        
        #region --- Class Members ---

        //LONG TRADES: access to columns_Summary
        public List<double> SummaryLongTradesTotalNetProfit
        {
            // The getter returns the live backing list itself, so a caller that adds, removes or
            // overwrites items changes the report's own stored values.
            get { return _Summary_LongTrades_TotalNetProfit; }
            // Assigning here replaces the reference in the backing field. Nothing checks the new
            // list's length against the other statistics, so slot i stays aligned with the same
            // strategy only if the caller supplies a list with the same strategy count.
            set { _Summary_LongTrades_TotalNetProfit = value; }
        }

        public List<double> SummaryLongTradesGrossProfit
        {
            get { return _Summary_LongTrades_GrossProfit; }
            set { _Summary_LongTrades_GrossProfit = value; }
        }

        public List<double> SummaryLongTradesCommission
        {
            get { return _Summary_LongTrades_Commission; }
            set { _Summary_LongTrades_Commission = value; }
        }

        /// <summary>
        /// Trade counts are stored as doubles like every other statistic, so a slot can hold the
        /// same placeholder as the monetary values until it is filled.
        /// </summary>
        public List<double> SummaryLongTradesToltaNumOfTrades
        {
            get { return _Summary_LongTrades_ToltaNumOfTrades; }
            set { _Summary_LongTrades_ToltaNumOfTrades = value; }
        }

        public List<double> SummaryLongTradesNumberWinningTrades
        {
            get { return _Summary_LongTrades_NumberWinningTrades; }
            set { _Summary_LongTrades_NumberWinningTrades = value; }
        }

        /// <summary>
        /// This statistic has no AtCursorIndex_ getter in this file, so readers index this list
        /// directly with their own strategy index.
        /// </summary>
        public List<double> SummaryLongTradesAllTradeLargestWinningTrade
        {
            get { return _Summary_LongTrades_AllTradeLargestWinningTrade; }
            set { _Summary_LongTrades_AllTradeLargestWinningTrade = value; }
        }

        public List<double> SummaryLongTradesAverageWinningTrade
        {
            get { return _Summary_LongTrades_AverageWinningTrade; }
            set { _Summary_LongTrades_AverageWinningTrade = value; }
        }

        /// <summary>
        /// This is one of two ratio lists; SummaryLongTradesAvgTradeWinLoss is stored separately,
        /// and nothing here keeps the two in step.
        /// </summary>
        public List<double> SummaryLongTradesRatioAvgWinOnAvgLoss
        {
            get { return _Summary_LongTrades_RatioAvgWinOnAvgLoss; }
            set { _Summary_LongTrades_RatioAvgWinOnAvgLoss = value; }
        }

        public List<double> SummaryLongTradesMaxConsecutiveWinners
        {
            get { return _Summary_LongTrades_MaxConsecutiveWinners; }
            set { _Summary_LongTrades_MaxConsecutiveWinners = value; }
        }

        public List<double> SummaryLongTradesAvgNumBarWinners
        {
            get { return _Summary_LongTrades_AvgNumBarWinners; }
            set { _Summary_LongTrades_AvgNumBarWinners = value; }
        }

        /// <summary>
        /// There is no cursor getter for max intraday drawdown, and this property is the only
        /// access to the list shown here.
        /// </summary>
        public List<double> SummaryLongTradesMaxIntradayDrowDonn
        {
            get { return _Summary_LongTrades_MaxIntradayDrowDonn; }
            set { _Summary_LongTrades_MaxIntradayDrowDonn = value; }
        }

        public List<double> SummaryLongTradesProfiFactor
        {
            get { return _Summary_LongTrades_ProfiFactor; }
            set { _Summary_LongTrades_ProfiFactor = value; }
        }

        public List<double> SummaryLongTradesAccountSizeRequired
        {
            get { return _Summary_LongTrades_AccountSizeRequired; }
            set { _Summary_LongTrades_AccountSizeRequired = value; }
        }

        /// <summary>
        /// The property name ends in Pl while the field and the cursor getter use PL, but all three
        /// refer to the single field _Summary_LongTrades_OpenPositionPL.
        /// </summary>
        public List<double> SummaryLongTradesOpenPositionPl
        {
            get { return _Summary_LongTrades_OpenPositionPL; }
            set { _Summary_LongTrades_OpenPositionPL = value; }
        }

        public List<double> SummaryLongTradesGrossLoss
        {
            get { return _Summary_LongTrades_GrossLoss; }
            set { _Summary_LongTrades_GrossLoss = value; }
        }

        public List<double> SummaryLongTradesPercentProfitable
        {
            get { return _Summary_LongTrades_PercentProfitable; }
            set { _Summary_LongTrades_PercentProfitable = value; }
        }

        public List<double> SummaryLongTradesNumberLosingTrade
        {
            get { return _Summary_LongTrades_NumberLosingTrade; }
            set { _Summary_LongTrades_NumberLosingTrade = value; }
        }

        public List<double> SummaryLongTradesLargestLosingTrade
        {
            get { return _Summary_LongTrades_LargestLosingTrade; }
            set { _Summary_LongTrades_LargestLosingTrade = value; }
        }

        public List<double> SummaryLongTradesAverageLosingTrade
        {
            get { return _Summary_LongTrades_AverageLosingTrade; }
            set { _Summary_LongTrades_AverageLosingTrade = value; }
        }

        /// <summary>
        /// Unlike SummaryLongTradesRatioAvgWinOnAvgLoss, this list also has an AtCursorIndex_
        /// getter, so the two ratios are exposed differently.
        /// </summary>
        public List<double> SummaryLongTradesAvgTradeWinLoss
        {
            get { return _Summary_LongTrades_AvgTradeWinLoss; }
            set { _Summary_LongTrades_AvgTradeWinLoss = value; }
        }

        public List<double> SummaryLongTradesMaxConsecLosers
        {
            get { return _Summary_LongTrades_MaxConsecLosers; }
            set { _Summary_LongTrades_MaxConsecLosers = value; }
        }

        public List<double> SummaryLongTradesAvgNumBarsInLosers
        {
            get { return _Summary_LongTrades_AvgNumBarsInLosers; }
            set { _Summary_LongTrades_AvgNumBarsInLosers = value; }
        }

        public List<double> SummaryLongTradesMaxNumContractsHelds
        {
            get { return _Summary_LongTrades_MaxNumContractsHelds; }
            set { _Summary_LongTrades_MaxNumContractsHelds = value; }
        }

        /// <summary>
        /// Return on account is the last list filled in each pass of the init loop, and it is also
        /// read through AtCursorIndex_Summary_LongTrades_ReturnOnAccount.
        /// </summary>
        public List<double> SummaryLongTradesReturnOnAccount
        {
            get { return _Summary_LongTrades_ReturnOnAccount; }
            set { _Summary_LongTrades_ReturnOnAccount = value; }
        }

        #endregion Class Members

        //double value of List<Double> , self accessor
        public double AtCursorIndex_Summary_LongTrades_ReturnOnAccount
        {
            // CursorIndexProperty is read once for the test and again for the index. Only -1 maps
            // to NaN; any other value goes straight into the List<T> indexer, which throws
            // ArgumentOutOfRangeException below zero or at Count or above. Example with three
            // strategies: a cursor of 2 returns the third entry, and a cursor of 3 throws.
            get
            {
                double value = 0;

                // The NaN for the no-cursor case comes from Double.NaN directly, not from the
                // fenviLin helper used to fill the lists at init.
                if (this.CursorIndexProperty == -1)
                    value = Double.NaN;
                else
                    value = this._Summary_LongTrades_ReturnOnAccount[this.CursorIndexProperty];

                return value;
            }
        }

        //double value of List<Double> , self accessor
        public double AtCursorIndex_Summary_LongTrades_MaxNumContractsHelds
        {
            // A slot that no other code has written yet still returns the placeholder added by
            // INCLASS_InitSummaryLongTrades.
            get
            {
                double value = 0;

                if (this.CursorIndexProperty == -1)
                    value = Double.NaN;
                else
                    value = this._Summary_LongTrades_MaxNumContractsHelds[this.CursorIndexProperty];

                return value;
            }
        }

        //double value of List<Double> , self accessor
        public double AtCursorIndex_Summary_LongTrades_MaxConsecLosers
        {
            // This getter uses the same cursor test as the others, so a cursor of -2 is not
            // treated as "no cursor" and fails in the indexer.
            get
            {
                double value = 0;

                if (this.CursorIndexProperty == -1)
                    value = Double.NaN;
                else
                    value = this._Summary_LongTrades_MaxConsecLosers[this.CursorIndexProperty];

                return value;
            }
        }

        //double value of List<Double> , self accessor
        public double AtCursorIndex_Summary_LongTrades_AvgTradeWinLoss
        {
            // The getter reads the backing field at call time, so it follows any list assigned
            // later through SummaryLongTradesAvgTradeWinLoss.
            get
            {
                double value = 0;

                if (this.CursorIndexProperty == -1)
                    value = Double.NaN;
                else
                    value = this._Summary_LongTrades_AvgTradeWinLoss[this.CursorIndexProperty];

                return value;
            }
        }

        //double value of List<Double> , self accessor
        public double AtCursorIndex_Summary_LongTrades_AverageLosingTrade
        {
            // The index is shared across all lists, so the value returned belongs to the same
            // strategy as the other AtCursorIndex_ getters return for that cursor.
            get
            {
                double value = 0;

                if (this.CursorIndexProperty == -1)
                    value = Double.NaN;
                else
                    value = this._Summary_LongTrades_AverageLosingTrade[this.CursorIndexProperty];

                return value;
            }
        }

        //double value of List<Double> , self accessor
        public double AtCursorIndex_Summary_LongTrades_LargestLosingTrade
        {
            // If the list was replaced through its setter by a shorter one, a cursor that is valid
            // for the other statistics can throw here.
            get
            {
                double value = 0;

                if (this.CursorIndexProperty == -1)
                    value = Double.NaN;
                else
                    value = this._Summary_LongTrades_LargestLosingTrade[this.CursorIndexProperty];

                return value;
            }
        }

        //double value of List<Double> , self accessor
        public double AtCursorIndex_Summary_LongTrades_NumberLosingTrade
        {
            // Losing-trade counts come back as doubles, because the value is taken unchanged from
            // the list.
            get
            {
                double value = 0;

                if (this.CursorIndexProperty == -1)
                    value = Double.NaN;
                else
                    value = this._Summary_LongTrades_NumberLosingTrade[this.CursorIndexProperty];

                return value;
            }
        }

        //double value of List<Double> , self accessor
        public double AtCursorIndex_Summary_LongTrades_PercentProfitable
        {
            // The value is not rescaled here; whatever scale the writer used for percent
            // profitable is what the caller gets.
            get
            {
                double value = 0;

                if (this.CursorIndexProperty == -1)
                    value = Double.NaN;
                else
                    value = this._Summary_LongTrades_PercentProfitable[this.CursorIndexProperty];

                return value;
            }
        }

        //double value of List<Double> , self accessor
        public double AtCursorIndex_Summary_LongTrades_OpenPositionPL
        {
            // This getter indexes _Summary_LongTrades_OpenPositionPL, the same field that
            // SummaryLongTradesOpenPositionPl exposes and replaces.
            get
            {
                double value = 0;

                if (this.CursorIndexProperty == -1)
                    value = Double.NaN;
                else
                    value = this._Summary_LongTrades_OpenPositionPL[this.CursorIndexProperty];

                return value;
            }
        }

        //double value of List<Double> , self accessor
        public double AtCursorIndex_Summary_LongTrades_AccountSizeRequired
        {
            // Account size required follows the same pattern: NaN for cursor -1, otherwise the
            // stored slot.
            get
            {
                double value = 0;

                if (this.CursorIndexProperty == -1)
                    value = Double.NaN;
                else
                    value = this._Summary_LongTrades_AccountSizeRequired[this.CursorIndexProperty];

                return value;
            }
        }

        //double value of List<Double> , self accessor
        public double AtCursorIndex_Summary_LongTrades_AvgNumBarWinners
        {
            // Only winners have a cursor getter for average bars; the losers' list,
            // SummaryLongTradesAvgNumBarsInLosers, has none here.
            get
            {
                double value = 0;

                if (this.CursorIndexProperty == -1)
                    value = Double.NaN;
                else
                    value = this._Summary_LongTrades_AvgNumBarWinners[this.CursorIndexProperty];

                return value;
            }
        }

        //double value of List<Double> , self accessor
        public double AtCursorIndex_Summary_LongTrades_MaxConsecutiveWinners
        {
            // This is the last cursor getter. Gross profit, gross loss, commission, profit factor,
            // net profit and the other statistics without one are reachable only through their
            // list properties.
            get
            {
                double value = 0;

                if (this.CursorIndexProperty == -1)
                    value = Double.NaN;
                else
                    value = this._Summary_LongTrades_MaxConsecutiveWinners[this.CursorIndexProperty];

                return value;
            }
        }

        /// <summary>
        /// Each call allocates fresh lists. This drops earlier values and any lists assigned
        /// through the setters, and callers still holding the old references keep the old lists.
        /// maxAnalizedStrategyCount sets the slot count: 3 gives indices 0 to 2, while 0 or a
        /// negative value skips the loop and leaves the lists empty, so any cursor other than -1
        /// then throws.
        /// </summary>
        private void INCLASS_InitSummaryLongTrades(int maxAnalizedStrategyCount)
        {

            // Net profit is created first, ahead of the grouped block, but its list is filled in
            // the same loop as the rest.
            _Summary_LongTrades_TotalNetProfit = new List<double>();

            // --- ### Summary 
            // ------- Long Trades Gross Profit
            _Summary_LongTrades_GrossProfit = new List<double>();

            // ------- Long Trades Commission
            _Summary_LongTrades_Commission = new List<double>();

            // ------- Long Trades Total Number of Trades 
            _Summary_LongTrades_ToltaNumOfTrades = new List<double>();

            // ------- Number Of Winning Trades 
            _Summary_LongTrades_NumberWinningTrades = new List<double>();

            // ------- All Trades Largest Winning Trade       
            _Summary_LongTrades_AllTradeLargestWinningTrade = new List<double>();

            // ------- Average Winning Trade       
            _Summary_LongTrades_AverageWinningTrade = new List<double>();

            // ------- Ratio Average Win / Average Loss
            _Summary_LongTrades_RatioAvgWinOnAvgLoss = new List<double>();

            // ------- All Trades Max Consecutive Winners
            _Summary_LongTrades_MaxConsecutiveWinners = new List<double>();

            // ------- Avg Number of Bars in Winners
            _Summary_LongTrades_AvgNumBarWinners = new List<double>();

            // ------- Max Intraday Drawdown
            _Summary_LongTrades_MaxIntradayDrowDonn = new List<double>();

            // ------- Profit Factor
            _Summary_LongTrades_ProfiFactor = new List<double>();

            // ------- Account Size Required
            _Summary_LongTrades_AccountSizeRequired = new List<double>();

            // ------- Open position P/L        
            _Summary_LongTrades_OpenPositionPL = new List<double>();

            // ------- All Trades Gross Loss
            _Summary_LongTrades_GrossLoss = new List<double>();

            // ------- Percent Profitable
            _Summary_LongTrades_PercentProfitable = new List<double>();

            // ------- Number Losing Trades
            _Summary_LongTrades_NumberLosingTrade = new List<double>();

            // ------- Largest Losing Trade
            _Summary_LongTrades_LargestLosingTrade = new List<double>();

            // ------- Average Losing Trade
            _Summary_LongTrades_AverageLosingTrade = new List<double>();

            // ------- Ratio Avg Win:Avg Loss
            _Summary_LongTrades_AvgTradeWinLoss = new List<double>();

            // ------- All Trades Max Consecutive Losers
            _Summary_LongTrades_MaxConsecLosers = new List<double>();

            // ------- Avg Number of Bars in Losers
            _Summary_LongTrades_AvgNumBarsInLosers = new List<double>();

            // ------- Max Contracts Held
            _Summary_LongTrades_MaxNumContractsHelds = new List<double>();

            // ------- RETURN ON ACCOUNT
            _Summary_LongTrades_ReturnOnAccount = new List<double>();

            // The bound i <= maxAnalizedStrategyCount - 1 is the same as i <
            // maxAnalizedStrategyCount, so the loop runs that many times. One Add per list per
            // pass keeps all twenty-four lists the same length, which one shared cursor index
            // needs.
            for (int i = 0; i <= maxAnalizedStrategyCount - 1; i++)
            {
                //REAL INIT WITH NAN
                _Summary_LongTrades_TotalNetProfit.Add(fenviLin.Tools.GetNotANumberDouble());
                // The helper is called once per slot, so each Add stores its own returned double
                // rather than a value computed once before the loop.
                _Summary_LongTrades_GrossProfit.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_LongTrades_Commission.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_LongTrades_ToltaNumOfTrades.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_LongTrades_NumberWinningTrades.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_LongTrades_AllTradeLargestWinningTrade.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_LongTrades_AverageWinningTrade.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_LongTrades_RatioAvgWinOnAvgLoss.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_LongTrades_MaxConsecutiveWinners.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_LongTrades_AvgNumBarWinners.Add(fenviLin.Tools.GetNotANumberDouble());
                // The drawdown list is filled here like the others, even though no cursor getter
                // reads it.
                _Summary_LongTrades_MaxIntradayDrowDonn.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_LongTrades_ProfiFactor.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_LongTrades_AccountSizeRequired.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_LongTrades_OpenPositionPL.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_LongTrades_GrossLoss.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_LongTrades_PercentProfitable.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_LongTrades_NumberLosingTrade.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_LongTrades_LargestLosingTrade.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_LongTrades_AverageLosingTrade.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_LongTrades_AvgTradeWinLoss.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_LongTrades_MaxConsecLosers.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_LongTrades_AvgNumBarsInLosers.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_LongTrades_MaxNumContractsHelds.Add(fenviLin.Tools.GetNotANumberDouble());
                // To add a statistic, it needs a field, a property, a new List in the block above
                // and an Add in this loop. Without the Add, its list stays shorter than the others
                // and a cursor getter would index past its end.
                _Summary_LongTrades_ReturnOnAccount.Add(fenviLin.Tools.GetNotANumberDouble());
                
            }
        }
    }
}
