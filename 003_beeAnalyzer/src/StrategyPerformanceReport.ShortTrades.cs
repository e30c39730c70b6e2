/*
 * Exposes the short-trade summary statistics of the report as parallel lists of doubles, one list
 * per metric. The lists are read and replaced through plain list properties. A second group of
 * read-only properties picks one element out of a list by the shared CursorIndexProperty. A cursor
 * value of -1 makes every cursor property return 0 instead of indexing. Only some metric lists
 * have such a cursor property; the others are reachable only as whole lists.
 */
using System;
using System.Collections.Generic;

namespace beeAnalyzer
{
    public partial class StrategyPerformanceReport : IDisposable
    {
        #region properties
        /// <summary>
        /// Returns the profit factor at the current cursor position, or 0 when the cursor is -1.
        /// </summary>
        public double AtCursorIndex_Summary_ShortTrades_ProfiFactor
        {
            get
            {
                // -1 is the only value treated as "no cursor". Any other negative value, or an
                // index at or beyond the list's Count, reaches the List indexer and throws
                // ArgumentOutOfRangeException. For example, a cursor of 2 over [1.5, 0.8, 2.1]
                // returns 2.1, while a cursor of 3 throws.
                if (CursorIndexProperty == -1)
                    return 0;
                else
                    return _Summary_ShortTrades_ProfiFactor[CursorIndexProperty];
            }
        }

        /// <summary>
        /// Cursor accessor for the maximum intraday drawdown list; it uses the same -1 guard and
        /// indexing as the profit factor property above.
        /// </summary>
        public double AtCursorIndex_Summary_ShortTrades_MaxIntradayDrowDonn
        {
            get
            {
                if (CursorIndexProperty == -1)
                    return 0;
                else
                    return _Summary_ShortTrades_MaxIntradayDrowDonn[CursorIndexProperty];
            }
        }

        /// <summary>
        /// Cursor accessor for the average bar count of winners. A returned 0 cannot be told apart
        /// from "no cursor" without checking CursorIndexProperty.
        /// </summary>
        public double AtCursorIndex_Summary_ShortTrades_AvgNumBarWinners
        {
            get
            {
                if (CursorIndexProperty == -1)
                    return 0;
                else
                    return _Summary_ShortTrades_AvgNumBarWinners[CursorIndexProperty];
            }
        }

        public double AtCursorIndex_Summary_ShortTrades_RatioAvgWinOnAvgLoss
        {
            get
            {
                if (CursorIndexProperty == -1)
                    return 0;
                else
                    return _Summary_ShortTrades_RatioAvgWinOnAvgLoss[CursorIndexProperty];
            }
        }

        /// <summary>
        /// The public name says LargestWinningTrade, but the value comes from the
        /// _Summary_ShortTrades_AllTradeLargestWinningTrade list, the same list exposed by
        /// SummaryShortTradesAllTradeLargestWinningTrade.
        /// </summary>
        public double AtCursorIndex_Summary_ShortTrades_LargestWinningTrade
        {
            get
            {
                if (CursorIndexProperty == -1)
                    return 0;
                else
                    return _Summary_ShortTrades_AllTradeLargestWinningTrade[CursorIndexProperty];
            }
        }

        /// <summary>
        /// The trade count is stored as a double like every other metric, so callers that need an
        /// integer must convert it.
        /// </summary>
        public double AtCursorIndex_Summary_ShortTrades_NumberWinningTrades
        {
            get
            {
                if (CursorIndexProperty == -1)
                    return 0;
                else
                    return _Summary_ShortTrades_NumberWinningTrades[CursorIndexProperty];
            }
        }

        /// <summary>
        /// Reads the same element position as the other cursor properties. All these lists must
        /// therefore be at least CursorIndexProperty + 1 long for the reads to succeed.
        /// </summary>
        public double AtCursorIndex_Summary_ShortTrades_ToltaNumOfTrades
        {
            get
            {
                if (CursorIndexProperty == -1)
                    return 0;
                else
                    return _Summary_ShortTrades_ToltaNumOfTrades[CursorIndexProperty];
            }
        }

        public double AtCursorIndex_Summary_ShortTrades_GrossProfit
        {
            get
            {
                if (CursorIndexProperty == -1)
                    return 0;
                else
                    return _Summary_ShortTrades_GrossProfit[CursorIndexProperty];
            }
        }

        public double AtCursorIndex_Summary_ShortTrades_Commission
        {
            get
            {
                if (CursorIndexProperty == -1)
                    return 0;
                else
                    return _Summary_ShortTrades_Commission[CursorIndexProperty];
            }
        }

        /// <summary>
        /// Cursor accessor for total net profit; it indexes _Summary_ShortTrades_TotalNetProfit,
        /// which the SummaryShortTradesTotalNetProfit setter below can swap out.
        /// </summary>
        public double AtCursorIndex_Summary_ShortTrades_TotalNetProfit
        {
            get
            {
                if (CursorIndexProperty == -1)
                    return 0;
                else
                    return _Summary_ShortTrades_TotalNetProfit[CursorIndexProperty] ;
            }
        }

        public double AtCursorIndex_Summary_ShortTrades_MaxConsecutiveWinners
        {
            get
            {
                if (CursorIndexProperty == -1)
                    return 0;
                else
                    return _Summary_ShortTrades_MaxConsecutiveWinners[CursorIndexProperty];
            }
        }

        public double AtCursorIndex_Summary_ShortTrades_AverageWinningTrade
        {
            get
            {
                if (CursorIndexProperty == -1)
                    return 0;
                else
                    return _Summary_ShortTrades_AverageWinningTrade[CursorIndexProperty] ;
            }
        }

        /// <summary>
        /// Last cursor accessor in this group; it returns 0 for a -1 cursor even when the
        /// return-on-account list is empty.
        /// </summary>
        public double AtCursorIndex_Summary_ShortTrades_ReturnOnAccount
        {
            get
            {
                if (CursorIndexProperty == -1)
                    return 0;
                else
                    return _Summary_ShortTrades_ReturnOnAccount[CursorIndexProperty];
            }
        }

        /// <summary>
        /// The getter hands out the stored List itself, not a copy. Adding, removing or editing
        /// elements through it changes what the cursor accessors read.
        /// </summary>
        public List<double> SummaryShortTradesTotalNetProfit
        {
            get { return _Summary_ShortTrades_TotalNetProfit; }
            // Assigning replaces the backing list reference, so later cursor reads use the new
            // list. If the new list is shorter than the current cursor index, those reads throw.
            set { _Summary_ShortTrades_TotalNetProfit = value; }
        }

        public List<double> SummaryShortTradesGrossProfit
        {
            get { return _Summary_ShortTrades_GrossProfit; }
            set { _Summary_ShortTrades_GrossProfit = value; }
        }

        public List<double> SummaryShortTradesCommission
        {
            get { return _Summary_ShortTrades_Commission; }
            set { _Summary_ShortTrades_Commission = value; }
        }

        public List<double> SummaryShortTradesToltaNumOfTrades
        {
            get { return _Summary_ShortTrades_ToltaNumOfTrades; }
            set { _Summary_ShortTrades_ToltaNumOfTrades = value; }
        }

        public List<double> SummaryShortTradesNumberWinningTrades
        {
            get { return _Summary_ShortTrades_NumberWinningTrades; }
            set { _Summary_ShortTrades_NumberWinningTrades = value; }
        }

        /// <summary>
        /// This is the list that AtCursorIndex_Summary_ShortTrades_LargestWinningTrade reads,
        /// despite the different name.
        /// </summary>
        public List<double> SummaryShortTradesAllTradeLargestWinningTrade
        {
            get { return _Summary_ShortTrades_AllTradeLargestWinningTrade; }
            set { _Summary_ShortTrades_AllTradeLargestWinningTrade = value; }
        }

        public List<double> SummaryShortTradesAverageWinningTrade
        {
            get { return _Summary_ShortTrades_AverageWinningTrade; }
            set { _Summary_ShortTrades_AverageWinningTrade = value; }
        }

        public List<double> SummaryShortTradesRatioAvgWinOnAvgLoss
        {
            get { return _Summary_ShortTrades_RatioAvgWinOnAvgLoss; }
            set { _Summary_ShortTrades_RatioAvgWinOnAvgLoss = value; }
        }

        public List<double> SummaryShortTradesMaxConsecutiveWinners
        {
            get { return _Summary_ShortTrades_MaxConsecutiveWinners; }
            set { _Summary_ShortTrades_MaxConsecutiveWinners = value; }
        }

        public List<double> SummaryShortTradesAvgNumBarWinners
        {
            get { return _Summary_ShortTrades_AvgNumBarWinners; }
            set { _Summary_ShortTrades_AvgNumBarWinners = value; }
        }

        public List<double> SummaryShortTradesMaxIntradayDrowDonn
        {
            get { return _Summary_ShortTrades_MaxIntradayDrowDonn; }
            set { _Summary_ShortTrades_MaxIntradayDrowDonn = value; }
        }

        public List<double> SummaryShortTradesProfiFactor
        {
            get { return _Summary_ShortTrades_ProfiFactor; }
            set { _Summary_ShortTrades_ProfiFactor = value; }
        }

        /// <summary>
        /// From here on, the metric lists have no AtCursorIndex accessor in this class, so callers
        /// index them directly.
        /// </summary>
        public List<double> SummaryShortTradesAccountSizeRequired
        {
            get { return _Summary_ShortTrades_AccountSizeRequired; }
            set { _Summary_ShortTrades_AccountSizeRequired = value; }
        }

        /// <summary>
        /// Wraps _Summary_ShortTrades_OpenPositionPL; the property name uses "Pl" while the field
        /// uses "PL".
        /// </summary>
        public List<double> SummaryShortTradesOpenPositionPl
        {
            get { return _Summary_ShortTrades_OpenPositionPL; }
            set { _Summary_ShortTrades_OpenPositionPL = value; }
        }

        public List<double> SummaryShortTradesGrossLoss
        {
            get { return _Summary_ShortTrades_GrossLoss; }
            set { _Summary_ShortTrades_GrossLoss = value; }
        }

        public List<double> SummaryShortTradesPercentProfitable
        {
            get { return _Summary_ShortTrades_PercentProfitable; }
            set { _Summary_ShortTrades_PercentProfitable = value; }
        }

        public List<double> SummaryShortTradesNumberLosingTrade
        {
            get { return _Summary_ShortTrades_NumberLosingTrade; }
            set { _Summary_ShortTrades_NumberLosingTrade = value; }
        }

        public List<double> SummaryShortTradesLargestLosingTrade
        {
            get { return _Summary_ShortTrades_LargestLosingTrade; }
            set { _Summary_ShortTrades_LargestLosingTrade = value; }
        }

        public List<double> SummaryShortTradesAverageLosingTrade
        {
            get { return _Summary_ShortTrades_AverageLosingTrade; }
            set { _Summary_ShortTrades_AverageLosingTrade = value; }
        }

        /// <summary>
        /// Like every list property here, the setter stores whatever reference it is given.
        /// Assigning null makes later reads through the getter return null.
        /// </summary>
        public List<double> SummaryShortTradesAvgTradeWinLoss
        {
            get { return _Summary_ShortTrades_AvgTradeWinLoss; }
            set { _Summary_ShortTrades_AvgTradeWinLoss = value; }
        }

        public List<double> SummaryShortTradesMaxConsecLosers
        {
            get { return _Summary_ShortTrades_MaxConsecLosers; }
            set { _Summary_ShortTrades_MaxConsecLosers = value; }
        }

        public List<double> SummaryShortTradesAvgNumBarsInLosers
        {
            get { return _Summary_ShortTrades_AvgNumBarsInLosers; }
            set { _Summary_ShortTrades_AvgNumBarsInLosers = value; }
        }

        /// <summary>
        /// Backs the maximum-contracts-held metric; the values are stored as doubles like the other
        /// counts.
        /// </summary>
        public List<double> SummaryShortTradesMaxNumContractsHelds
        {
            get { return _Summary_ShortTrades_MaxNumContractsHelds; }
            set { _Summary_ShortTrades_MaxNumContractsHelds = value; }
        }

        /// <summary>
        /// Shares its backing list with AtCursorIndex_Summary_ShortTrades_ReturnOnAccount, so a new
        /// list assigned here is immediately the source for that cursor read.
        /// </summary>
        public List<double> SummaryShortTradesReturnOnAccount
        {
            get { return _Summary_ShortTrades_ReturnOnAccount; }
            set { _Summary_ShortTrades_ReturnOnAccount = value; }
        }
        #endregion
    }
}
