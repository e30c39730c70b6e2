/*
 * Exposes read-only, per-cursor values of the long-trade and all-trade summary statistics, and
 * builds the all-trades summary lists they read from. Each accessor checks CursorIndexProperty: at
 * -1 it returns NaN from fenviLin.Tools.GetNotANumberDouble, and otherwise it returns the entry at
 * that index in its backing list. The partial method near the middle replaces every all-trades
 * list with a new one of the given capacity and fills each slot with a placeholder. The all-trades
 * accessors can only index a slot once that method has run with a capacity greater than the
 * cursor.
 */
using System.Collections.Generic;
using fenviLin;

namespace beeAnalyzer
{
    public partial class StrategyPerformanceReport
    {
        ///////////////////////////////////////////////// SUMMARY PERFORMANCE //////////////////////////////////////
        #region “声明_Summary_LongTrades_RatioAvgWinOnAvgLoss”

        public double AtCursorIndex_Summary_LongTrades_RatioAvgWinOnAvgLoss
        {
            // The getter computes nothing. It picks one precomputed value out of the per-cursor
            // long-trade ratio series, so its result changes whenever CursorIndexProperty moves.
            get
            {
                // A cursor of -1 means no position is selected. Only that exact value is caught,
                // so any other negative cursor goes straight to the indexer.
                if (CursorIndexProperty == -1)
                {
                    // NaN never compares equal to itself, so callers must test the result with
                    // double.IsNaN rather than comparing it with ==.
                    return fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    // The cursor must lie inside the list's range. For example, a cursor of 5 over
                    // a list of 5 entries fails in the indexer instead of returning NaN.
                    return _Summary_LongTrades_RatioAvgWinOnAvgLoss[CursorIndexProperty];
                }
            }
        }

        #endregion 

        #region ”声明_Summary_LongTrades_AverageWinningTrade“

        /// <summary>
        /// As with the other accessors here, it gives NaN when there is no cursor and otherwise the
        /// long-trades average-winning-trade entry at the cursor.
        /// </summary>
        public double AtCursorIndex_Summary_LongTrades_AverageWinningTrade
        {
            get
            {
                if (CursorIndexProperty == -1)
                {
                    return fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    return _Summary_LongTrades_AverageWinningTrade[CursorIndexProperty];
                }

            }
        }

        #endregion

        #region "声明_Summary_LongTrades_LargestWinningTrade"

        public double AtCursorIndex_Summary_LongTrades_LargestWinningTrade
        {
            get
            {
                if (CursorIndexProperty == -1)
                {
                    return fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    return _Summary_LongTrades_AllTradeLargestWinningTrade[CursorIndexProperty];
                }

            }
        }
        #endregion

        #region "声明_Summary_LongTrades_NumberWinningTrades"

        /// <summary>
        /// The count is exposed as double so the no-cursor case can return NaN, which an integer
        /// return type could not carry.
        /// </summary>
        public double AtCursorIndex_Summary_LongTrades_NumberWinningTrades
        {
            get
            {
                if (CursorIndexProperty == -1)
                {
                    return fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    return _Summary_LongTrades_NumberWinningTrades[CursorIndexProperty];
                }
            }
        }
        #endregion

        #region ”声明_Summary_LongTrades_ToltaNumOfTrades“

        /// <summary>
        /// Yields NaN when there is no cursor and otherwise the long-trades trade-count entry at
        /// the cursor index.
        /// </summary>
        public double AtCursorIndex_Summary_LongTrades_ToltaNumOfTrades
        {
            get
            {
                if (CursorIndexProperty == -1)
                {
                    return fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    return _Summary_LongTrades_ToltaNumOfTrades[CursorIndexProperty];
                }
            }
        }

        #endregion

        #region "声明_Summary_LongTrades_GrossProfit"

        /// <summary>
        /// Gross profit of long trades at the cursor, with the same -1 check that returns NaN.
        /// </summary>
        public double AtCursorIndex_Summary_LongTrades_GrossProfit
        {
            get
            {
                if (CursorIndexProperty == -1)
                {
                    return fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    return _Summary_LongTrades_GrossProfit[CursorIndexProperty];
                }

            }
        }

        #endregion

        #region "声明_Summary_LongTrades_Commission"

        /// <summary>
        /// Commission for long trades at the cursor. The value is read as stored, with no sign
        /// change or rounding applied here.
        /// </summary>
        public double AtCursorIndex_Summary_LongTrades_Commission
        {
            get
            {
                if (CursorIndexProperty == -1)
                {
                    return fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    return _Summary_LongTrades_Commission[CursorIndexProperty];
                }

            }
        }

        #endregion

        #region ”声明_Summary_LongTrades_TotalNetProfit“

        /// <summary>
        /// Net profit of long trades at the cursor. Like its siblings, it depends only on
        /// CursorIndexProperty and the backing list, and has no side effects.
        /// </summary>
        public double AtCursorIndex_Summary_LongTrades_TotalNetProfit
        {
            get
            {
                if (CursorIndexProperty == -1)
                {
                    return fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {   
                    return _Summary_LongTrades_TotalNetProfit[CursorIndexProperty];
                }
            }
        }
        #endregion

        #region "声明_Summary_LongTrades_MaxIntradayDrowDown"

        public double AtCursorIndex_Summary_LongTrades_MaxIntradayDrowDown
        {
            get
            {
                if (CursorIndexProperty == -1)
                {
                    return fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    // The backing list is spelled _Summary_LongTrades_MaxIntradayDrowDonn while
                    // the property ends in DrowDown, so a text search for one spelling will not
                    // find the other.
                    return _Summary_LongTrades_MaxIntradayDrowDonn[CursorIndexProperty];
                }

            }
        }

        #endregion

        #region "声明_Summary_LongTrades_ProfiFactor"
        /// <summary>
        /// Profit factor of long trades at the cursor. Any NaN or infinity already stored in the
        /// list is passed through unchanged.
        /// </summary>
        public double AtCursorIndex_Summary_LongTrades_ProfiFactor
        {
            get
            {
                if (CursorIndexProperty == -1)
                {
                    return fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    return _Summary_LongTrades_ProfiFactor[CursorIndexProperty];
                }

            }
        }
        #endregion

        #region "声明_Summary_LongTrades_GrossLoss"
        /// <summary>
        /// Gross loss of long trades at the cursor. The sign is whatever the list holds, because no
        /// transformation is applied here.
        /// </summary>
        public double AtCursorIndex_Summary_LongTrades_GrossLoss
        {
            get
            {
                if (CursorIndexProperty == -1)
                {
                    return fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    return _Summary_LongTrades_GrossLoss[CursorIndexProperty];
                }

            }
        }
        #endregion


        #region "声明_Summary_LongTrades_AvgNumBarsInLosers"
        /// <summary>
        /// Average bar count of losing long trades at the cursor, or NaN when the cursor is -1.
        /// </summary>
        public double AtCursorIndex_Summary_LongTrades_AvgNumBarsInLosers
        {
            get
            {
                if (CursorIndexProperty == -1)
                {
                    return fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    return _Summary_LongTrades_AvgNumBarsInLosers[CursorIndexProperty];
                }

            }
        }
        #endregion

        #region ”声明_Summary_AllTrades“

        /// <summary>
        /// Replaces every all-trades summary field with a fresh list that holds capacity entries,
        /// one per cursor position. Any cursor from 0 to capacity - 1 can then be read before real
        /// results overwrite the slots. Assigning new lists discards whatever the fields held, so a
        /// second call resets all all-trades results. A capacity of 0 leaves every list empty, and
        /// a negative capacity makes the List constructor throw ArgumentOutOfRangeException.
        /// </summary>
        partial void DelegateToAssignNanValuesToUnmodifiableListsSummary_AllTrades(int capacity)
        {
            // Passing capacity only pre-sizes storage to avoid regrowth during the Add loop. The
            // list's Count stays 0 until the loop fills it, so no index is valid before then.
            _Summary_AllTrades_TotalNetProfit = new List<double>(capacity);
            _Summary_AllTrades_GrossProfit = new List<double>(capacity);
            _Summary_AllTrades_Commission = new List<double>(capacity);
            // The trade-count list is the one list here with int elements. Its slots therefore
            // start at 0 below instead of NaN.
            _Summary_AllTrades_ToltaNumOfTrades = new List<int>(capacity);
            _Summary_AllTrades_NumberWinningTrades = new List<double>(capacity);
            _Summary_AllTrades_LargestWinningTrade = new List<double>(capacity);
            _Summary_AllTrades_AverageWinningTrade = new List<double>(capacity);
            _Summary_AllTrades_RatioAvgWinOnAvgLoss = new List<double>(capacity);
            _Summary_AllTrades_MaxConsecutiveWinners = new List<double>(capacity);
            _Summary_AllTrades_AvgNumBarWinners = new List<double>(capacity);
            _Summary_AllTrades_MaxIntradayDrowDonn = new List<double>(capacity);
            _Summary_AllTrades_ProfiFactor = new List<double>(capacity);
            _Summary_AllTrades_AccountSizeRequired = new List<double>(capacity);
            _Summary_AllTrades_OpenPositionPL = new List<double>(capacity);
            _Summary_AllTrades_GrossLoss = new List<double>(capacity);
            _Summary_AllTrades_PercentProfitable = new List<double>(capacity);
            _Summary_AllTrades_NumberLosingTrade = new List<double>(capacity);
            _Summary_AllTrades_LargestLosingTrade = new List<double>(capacity);
            _Summary_AllTrades_AverageLosingTrade = new List<double>(capacity);
            _Summary_AllTrades_AvgTradeWinLoss = new List<double>(capacity);
            _Summary_AllTrades_MaxConsecLosers = new List<double>(capacity);
            _Summary_AllTrades_AvgNumBarsInLosers = new List<double>(capacity);
            _Summary_AllTrades_MaxNumContractsHelds = new List<double>(capacity);
            _Summary_AllTrades_ReturnOnAccount = new List<double>(capacity);

            //Summary_AllTrades
            for (int i = 0; i < capacity; i++)
            {
                #region ”声明“

                // Traced with capacity 3, each double list ends as [NaN, NaN, NaN] and the
                // trade-count list as [0, 0, 0]. Reading cursor 2 then gives NaN, while cursor 3
                // throws ArgumentOutOfRangeException.
                _Summary_AllTrades_TotalNetProfit.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_GrossProfit.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_Commission.Add(fenviLin.Tools.GetNotANumberDouble());
                // An int cannot hold NaN, so an unfilled slot reads as zero trades and cannot be
                // told apart from a computed count of zero.
                _Summary_AllTrades_ToltaNumOfTrades.Add(0);
                _Summary_AllTrades_NumberWinningTrades.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_LargestWinningTrade.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_AverageWinningTrade.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_RatioAvgWinOnAvgLoss.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_MaxConsecutiveWinners.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_AvgNumBarWinners.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_MaxIntradayDrowDonn.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_ProfiFactor.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_AccountSizeRequired.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_OpenPositionPL.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_GrossLoss.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_PercentProfitable.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_NumberLosingTrade.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_LargestLosingTrade.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_AverageLosingTrade.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_AvgTradeWinLoss.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_MaxConsecLosers.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_AvgNumBarsInLosers.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_MaxNumContractsHelds.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_AllTrades_ReturnOnAccount.Add(fenviLin.Tools.GetNotANumberDouble());
                #endregion
            }
        }
        #endregion

        #region "声明_Summary_AllTrades_ReturnOnAccount"

        /// <summary>
        /// The all-trades accessors rely on the initializing method above having run with a
        /// capacity larger than the cursor. If the field is still null, indexing it throws
        /// NullReferenceException.
        /// </summary>
        public double AtCursorIndex_Summary_AllTrades_ReturnOnAccount
        {
            get
            {
                if (CursorIndexProperty == -1)
                {
                    return fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    // The List indexer throws ArgumentOutOfRangeException for a cursor at or
                    // beyond Count, or for any negative value other than the -1 handled above.
                    return _Summary_AllTrades_ReturnOnAccount[CursorIndexProperty];
                }

            }
        }

        #endregion

        #region "声明_Summary_AllTrades_MaxNumContractsHelds"
        /// <summary>
        /// The maximum contracts held is stored and returned as double, so the NaN placeholder
        /// written during initialization fits the same list.
        /// </summary>
        public double AtCursorIndex_Summary_AllTrades_MaxNumContractsHelds
        {
            get
            {
                if (CursorIndexProperty == -1)
                {
                    return fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    return _Summary_AllTrades_MaxNumContractsHelds[CursorIndexProperty];
                }

            }
        }

        #endregion

        #region "声明_Summary_AllTrades_AvgNumBarsInLosers"

        /// <summary>
        /// Returns the all-trades average bar count of losers at the cursor. It reads NaN until a
        /// computation has replaced the placeholder in that slot.
        /// </summary>
        public double AtCursorIndex_Summary_AllTrades_AvgNumBarsInLosers
        {
            get
            {
                if (CursorIndexProperty == -1)
                {
                    return fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    return _Summary_AllTrades_AvgNumBarsInLosers[CursorIndexProperty];
                }

            }
        }

        #endregion

        #region "声明_Summary_AllTrades_MaxConsecLosers"

        /// <summary>
        /// Maximum run of consecutive losing trades across all trades at the cursor, kept as double
        /// so unfilled slots can stay NaN.
        /// </summary>
        public double AtCursorIndex_Summary_AllTrades_MaxConsecLosers
        {
            get
            {
                if (CursorIndexProperty == -1)
                {
                    return fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    return _Summary_AllTrades_MaxConsecLosers[CursorIndexProperty];
                }

            }
        }

        #endregion

        #region "声明_Summary_AllTrades_AvgTradeWinLoss"

        /// <summary>
        /// All-trades average result per trade at the cursor. Before computation fills the slot,
        /// the placeholder from initialization is returned unchanged.
        /// </summary>
        public double AtCursorIndex_Summary_AllTrades_AvgTradeWinLoss
        {
            get
            {
                if (CursorIndexProperty == -1)
                {
                    return fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    return _Summary_AllTrades_AvgTradeWinLoss[CursorIndexProperty];
                }

            }
        }

        #endregion

        #region "声明_Summary_AllTrades_AverageLosingTrade"

        /// <summary>
        /// All-trades average losing trade at the cursor, using the same -1 check and index lookup
        /// as every other accessor in this class.
        /// </summary>
        public double AtCursorIndex_Summary_AllTrades_AverageLosingTrade
        {
            get
            {
                if (CursorIndexProperty == -1)
                {
                    return fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    return _Summary_AllTrades_AverageLosingTrade[CursorIndexProperty];
                }

            }
        }

        #endregion
    }
}
