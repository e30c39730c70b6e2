/*
 * Keeps the report's per-cursor winning-trade statistics and open-position figures as parallel
 * lists, with one slot per cursor position. InitializeAggregateItems and InitializeOPA create
 * these lists and fill each slot with the value from fenviLin.Tools.GetNotANumberDouble, so they
 * must run before any slot is read. The AtCursor properties read the slot chosen by
 * CursorIndexProperty and return that same placeholder when the index is -1. The list properties
 * hand out and replace the list objects themselves, so any code that fills them works on the lists
 * the AtCursor reads use.
 */
using System;
using System.Collections.Generic;
using fenviLin;
using fenviLin.TradingObjects;

namespace beeAnalyzer
{

    public partial class StrategyPerformanceReport : IDisposable
    {
        /// <summary>
        /// Builds the ten winning-trade double lists with exactly CursorCount placeholder entries
        /// each, so any cursor index from 0 to CursorCount - 1 can be read. A second call drops the
        /// earlier lists and their values. A negative CursorCount makes the List constructor throw
        /// ArgumentOutOfRangeException, and zero leaves every list empty.
        /// </summary>
        private void InitializeAggregateItems(int CursorCount)
        {

            // The capacity argument only reserves room and adds no entries, so the lists can be
            // indexed only after the loop below has added entries to them.
            _WinLoss_WinningTradeAnalysis_NumberoOfWinningTrades = new List<double>(CursorCount);
            _WinLoss_WinningTradeAnalysis_AvgWinningTrade = new List<double>(CursorCount);
            _WinLoss_WinningTradeAnalysis_1StdDeviationSTDEV = new List<double>(CursorCount);
            _WinLoss_WinningTradeAnalysis_LargestProfit = new List<double>(CursorCount);
            _WinLoss_WinningTradeAnalysis_LargestProfit_PercOfNetProfit = new List<double>(CursorCount);
            _WinLoss_WinningTradeAnalysis_AvgWin1STDEV_1Value = new List<double>(CursorCount);
            _WinLoss_WinningTradeAnalysis_AvgWin1STDEV_2Value = new List<double>(CursorCount);
            _WinLoss_WinningTradeAnalysis_CoefficientOfVariation = new List<double>(CursorCount);
            _WinLoss_WinningTradeAnalysis_LargestConsecutiveProfit = new List<double>(CursorCount);
            _WinLoss_WinningTradeAnalysis_LargestConsecutiveProfit_PercOfNetProfit = new List<double>(CursorCount);
            // This list only gets its capacity here and the loop adds nothing to it, so it stays
            // at Count 0 until other code fills it or the setter replaces it.
            _WinLoss_WinningTradeAnalysis_ConsecutiveWinningSeriesData = new List<ConsecutiveWinningSeriesData>(CursorCount);
            // num is the last valid index, so the inclusive loop runs CursorCount times: for
            // CursorCount 3, num is 2 and indexes 0, 1 and 2 each get one entry.
            int num = CursorCount - 1;
            for (int index = 0; index <= num; ++index)
            {
                // Each pass adds one entry to every one of the ten lists, which keeps them the
                // same length and lined up by cursor index.
                this._WinLoss_WinningTradeAnalysis_NumberoOfWinningTrades.Add(fenviLin.Tools.GetNotANumberDouble());
                this._WinLoss_WinningTradeAnalysis_AvgWinningTrade.Add(fenviLin.Tools.GetNotANumberDouble());
                this._WinLoss_WinningTradeAnalysis_1StdDeviationSTDEV.Add(fenviLin.Tools.GetNotANumberDouble());
                this._WinLoss_WinningTradeAnalysis_LargestProfit.Add(fenviLin.Tools.GetNotANumberDouble());
                this._WinLoss_WinningTradeAnalysis_LargestProfit_PercOfNetProfit.Add(fenviLin.Tools.GetNotANumberDouble());
                this._WinLoss_WinningTradeAnalysis_AvgWin1STDEV_1Value.Add(fenviLin.Tools.GetNotANumberDouble());
                this._WinLoss_WinningTradeAnalysis_AvgWin1STDEV_2Value.Add(fenviLin.Tools.GetNotANumberDouble());
                this._WinLoss_WinningTradeAnalysis_CoefficientOfVariation.Add(fenviLin.Tools.GetNotANumberDouble());
                this._WinLoss_WinningTradeAnalysis_LargestConsecutiveProfit.Add(fenviLin.Tools.GetNotANumberDouble());
                this._WinLoss_WinningTradeAnalysis_LargestConsecutiveProfit_PercOfNetProfit.Add(fenviLin.Tools.GetNotANumberDouble());
            }
        }

        /// <summary>
        /// Reads the slot for the current cursor, and -1 gives the placeholder instead of an index
        /// error. Any other index outside 0 to Count - 1 makes the List indexer throw
        /// ArgumentOutOfRangeException, so the cursor must stay below the CursorCount passed to
        /// InitializeAggregateItems.
        /// </summary>
        public double AtCursor_WinLoss_WinningTradeAnalysis_LargestConsecutiveProfit_PercOfNetProfit
        {
            get
            {
                double Result;
                // Only -1 is treated as no cursor, so a value such as -2 still reaches the indexer
                // and throws.
                if (CursorIndexProperty != -1)
                    Result = _WinLoss_WinningTradeAnalysis_LargestConsecutiveProfit_PercOfNetProfit[CursorIndexProperty];
                else
                    Result = fenviLin.Tools.GetNotANumberDouble();
                return Result;
            }
        }

        /// <summary>
        /// Uses the same -1 check as the getter above, on the largest consecutive profit list.
        /// </summary>
        public double AtCursor_WinLoss_WinningTradeAnalysis_LargestConsecutiveProfit
        {
            get
            {
                double Result;
                if (CursorIndexProperty != -1)
                    Result = _WinLoss_WinningTradeAnalysis_LargestConsecutiveProfit[CursorIndexProperty];
                else
                    Result = fenviLin.Tools.GetNotANumberDouble();
                return Result;
            }
        }

        /// <summary>
        /// Gives the coefficient-of-variation slot for the cursor, or the placeholder when
        /// CursorIndexProperty is -1.
        /// </summary>
        public double AtCursor_WinLoss_WinningTradeAnalysis_CoefficientOfVariation
        {
            get
            {
                double Result;
                if (CursorIndexProperty != -1)
                    Result = _WinLoss_WinningTradeAnalysis_CoefficientOfVariation[CursorIndexProperty];
                else
                    Result = fenviLin.Tools.GetNotANumberDouble();
                return Result;
            }
        }

        /// <summary>
        /// Reads the AvgWin1STDEV_2Value slot, which after initialization holds the placeholder
        /// until something stores a computed value there.
        /// </summary>
        public double AtCursor_WinLoss_WinningTradeAnalysis_AvgWin1STDEV_2Value
        {
            get
            {
                double Result;
                if (CursorIndexProperty != -1)
                    Result = _WinLoss_WinningTradeAnalysis_AvgWin1STDEV_2Value[CursorIndexProperty];
                else
                    Result = fenviLin.Tools.GetNotANumberDouble();
                return Result;
            }
        }

        /// <summary>
        /// Reads the AvgWin1STDEV_1Value slot with the same -1 guard, so it works only after
        /// InitializeAggregateItems has sized that list.
        /// </summary>
        public double AtCursor_WinLoss_WinningTradeAnalysis_AvgWin1STDEV_1Value
        {
            get
            {
                double Result;
                if (CursorIndexProperty != -1)
                    Result = _WinLoss_WinningTradeAnalysis_AvgWin1STDEV_1Value[CursorIndexProperty];
                else
                    Result = fenviLin.Tools.GetNotANumberDouble();
                return Result;
            }
        }

        /// <summary>
        /// Gives the LargestProfit_PercOfNetProfit entry at the cursor index, with the placeholder
        /// as the no-cursor result.
        /// </summary>
        public double AtCursor_WinLoss_WinningTradeAnalysis_LargestProfit_PercOfNetProfit
        {
            get
            {
                double Result;
                if (CursorIndexProperty != -1)
                    Result = _WinLoss_WinningTradeAnalysis_LargestProfit_PercOfNetProfit[CursorIndexProperty];

                else
                    Result = fenviLin.Tools.GetNotANumberDouble();
                return Result;
            }
        }

        /// <summary>
        /// Looks up the largest-profit slot for the cursor, and an out-of-range index throws
        /// instead of giving the placeholder.
        /// </summary>
        public double AtCursor_WinLoss_WinningTradeAnalysis_LargestProfit
        {
            get
            {
                double Result;
                if (CursorIndexProperty != -1)
                    Result = _WinLoss_WinningTradeAnalysis_LargestProfit[CursorIndexProperty];
                else
                    Result = fenviLin.Tools.GetNotANumberDouble();
                return Result;
            }
        }

        /// <summary>
        /// Reads the 1StdDeviationSTDEV slot at the cursor, with -1 mapped to the placeholder.
        /// </summary>
        public double AtCursor_WinLoss_WinningTradeAnalysis_1StdDeviationSTDEV
        {
            get
            {
                double Result;
                if (CursorIndexProperty != -1)
                    Result = _WinLoss_WinningTradeAnalysis_1StdDeviationSTDEV[CursorIndexProperty];
                else
                    Result = fenviLin.Tools.GetNotANumberDouble();
                return Result;
            }
        }

        /// <summary>
        /// Returns the average winning trade for the current cursor, or the placeholder when there
        /// is none.
        /// </summary>
        public double AtCursor_WinLoss_WinningTradeAnalysis_AvgWinningTrade
        {
            get
            {
                double Result;
                if (CursorIndexProperty != -1)
                    Result = _WinLoss_WinningTradeAnalysis_AvgWinningTrade[CursorIndexProperty];
                else
                    Result = fenviLin.Tools.GetNotANumberDouble();
                return Result;
            }
        }

        /// <summary>
        /// The count is held as a double in a double list, so an unfilled slot can carry the same
        /// placeholder as the other statistics.
        /// </summary>
        public double AtCursor_WinLoss_WinningTradeAnalysis_NumberoOfWinningTrades
        {
            get
            {
                double Result;
                if (CursorIndexProperty != -1)
                    Result = _WinLoss_WinningTradeAnalysis_NumberoOfWinningTrades[CursorIndexProperty];
                else
                    Result = fenviLin.Tools.GetNotANumberDouble();
                return Result;
            }
        }

        /// <summary>
        /// Returns the field's own list, not a copy, so changes made by callers show up in this
        /// report. The setter stores whatever list it is given, including null, and no length check
        /// is made.
        /// </summary>
        public List<ConsecutiveWinningSeriesData> WinLossWinningTradeAnalysisConsecutiveWinningSeriesData
        {
            get
            {
                return _WinLoss_WinningTradeAnalysis_ConsecutiveWinningSeriesData;
            }
            set
            {
                this._WinLoss_WinningTradeAnalysis_ConsecutiveWinningSeriesData = value;
            }
        }

        /// <summary>
        /// Replacing this list changes what the matching AtCursor getter reads, and a list shorter
        /// than the cursor index makes that getter throw.
        /// </summary>
        public List<double> WinLossWinningTradeAnalysisLargestConsecutiveProfitPercOfNetProfit
        {
            get
            {
                return _WinLoss_WinningTradeAnalysis_LargestConsecutiveProfit_PercOfNetProfit;
            }
            set
            {
                this._WinLoss_WinningTradeAnalysis_LargestConsecutiveProfit_PercOfNetProfit = value;
            }
        }

        /// <summary>
        /// Shares its list with AtCursor_WinLoss_WinningTradeAnalysis_LargestConsecutiveProfit, so
        /// writes made through it are what the cursor read returns.
        /// </summary>
        public List<double> WinLossWinningTradeAnalysisLargestConsecutiveProfit
        {
            get
            {
                return _WinLoss_WinningTradeAnalysis_LargestConsecutiveProfit;
            }
            set
            {
                this._WinLoss_WinningTradeAnalysis_LargestConsecutiveProfit = value;
            }
        }

        /// <summary>
        /// Exposes the coefficient-of-variation list for filling or replacement, and that list
        /// should keep one entry per cursor position.
        /// </summary>
        public List<double> WinLossWinningTradeAnalysisCoefficientOfVariation
        {
            get
            {
                return _WinLoss_WinningTradeAnalysis_CoefficientOfVariation;
            }
            set
            {
                this._WinLoss_WinningTradeAnalysis_CoefficientOfVariation = value;
            }
        }

        /// <summary>
        /// Note the mapping: this Stdev1Value property wraps the AvgWin1STDEV_1Value list, and the
        /// next property wraps the _2Value list.
        /// </summary>
        public List<double> WinLossWinningTradeAnalysisAvgWin1Stdev1Value
        {
            get
            {
                return _WinLoss_WinningTradeAnalysis_AvgWin1STDEV_1Value;
            }
            set
            {
                this._WinLoss_WinningTradeAnalysis_AvgWin1STDEV_1Value = value;
            }
        }

        /// <summary>
        /// Wraps AvgWin1STDEV_2Value, which is the list read by
        /// AtCursor_WinLoss_WinningTradeAnalysis_AvgWin1STDEV_2Value.
        /// </summary>
        public List<double> WinLossWinningTradeAnalysisAvgWin1Stdev2Value
        {
            get
            {
                return _WinLoss_WinningTradeAnalysis_AvgWin1STDEV_2Value;
            }
            set
            {
                this._WinLoss_WinningTradeAnalysis_AvgWin1STDEV_2Value = value;
            }
        }

        /// <summary>
        /// Setting this list without keeping it as long as the others puts it out of line with them
        /// by cursor index.
        /// </summary>
        public List<double> WinLossWinningTradeAnalysisLargestProfitPercOfNetProfit
        {
            get
            {
                return _WinLoss_WinningTradeAnalysis_LargestProfit_PercOfNetProfit;
            }
            set
            {
                this._WinLoss_WinningTradeAnalysis_LargestProfit_PercOfNetProfit = value;
            }
        }

        /// <summary>
        /// Hands out the largest-profit list itself, and
        /// AtCursor_WinLoss_WinningTradeAnalysis_LargestProfit reads from that same list.
        /// </summary>
        public List<double> WinLossWinningTradeAnalysisLargestProfit
        {
            get
            {
                return _WinLoss_WinningTradeAnalysis_LargestProfit;
            }
            set
            {
                this._WinLoss_WinningTradeAnalysis_LargestProfit = value;
            }
        }

        /// <summary>
        /// Wraps the 1StdDeviationSTDEV list and copies nothing when it is read or assigned.
        /// </summary>
        public List<double> WinLossWinningTradeAnalysis1StdDeviationStdev
        {
            get
            {
                return _WinLoss_WinningTradeAnalysis_1StdDeviationSTDEV;
            }
            set
            {
                this._WinLoss_WinningTradeAnalysis_1StdDeviationSTDEV = value;
            }
        }

        /// <summary>
        /// The list given here is the one indexed by
        /// AtCursor_WinLoss_WinningTradeAnalysis_AvgWinningTrade.
        /// </summary>
        public List<double> WinLossWinningTradeAnalysisAvgWinningTrade
        {
            get
            {
                return _WinLoss_WinningTradeAnalysis_AvgWinningTrade;
            }
            set
            {
                this._WinLoss_WinningTradeAnalysis_AvgWinningTrade = value;
            }
        }

        /// <summary>
        /// Wraps the winning-trade count list and keeps the field's spelling NumberoOf in its own
        /// name.
        /// </summary>
        public List<double> WinLossWinningTradeAnalysisNumberoOfWinningTrades
        {
            get
            {
                return _WinLoss_WinningTradeAnalysis_NumberoOfWinningTrades;
            }
            set
            {
                this._WinLoss_WinningTradeAnalysis_NumberoOfWinningTrades = value;
            }
        }





        /// <summary>
        /// Sizes the six open-position lists the same way InitializeAggregateItems sizes the
        /// winning-trade lists: CursorCount placeholder entries each, ready for indexing by the
        /// cursor. A negative count throws from the List constructor.
        /// </summary>
        private void InitializeOPA(int CursorCount)
        {

            // The three UnrealizedPL lists are built here with the TimeInTrade lists below, and
            // all six are filled in one loop.
            _Analysis_OpenPositionAnalysis_UnrealizedPL_OpenPosition = new List<double>(CursorCount);
            _Analysis_OpenPositionAnalysis_UnrealizedPL_AverageTrade = new List<double>(CursorCount);
            _Analysis_OpenPositionAnalysis_UnrealizedPL_PercentOfAverage = new List<double>(CursorCount);

            _Analysis_OpenPositionAnalysis_TimeInTrade_OpenPosition = new List<double>(CursorCount);
            _Analysis_OpenPositionAnalysis_TimeInTrade_AverageTrade = new List<double>(CursorCount);
            _Analysis_OpenPositionAnalysis_TimeInTrade_PercentOfAverage = new List<double>(CursorCount);

            // As in InitializeAggregateItems, num is the last index: CursorCount 4 gives num 3 and
            // four entries per list.
            int num = CursorCount - 1;


            // Adding to all six lists in the same pass keeps their lengths equal to CursorCount.
            for (int i = 0; i <= num; i++)
            {

                _Analysis_OpenPositionAnalysis_UnrealizedPL_OpenPosition.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_OpenPositionAnalysis_UnrealizedPL_AverageTrade.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_OpenPositionAnalysis_UnrealizedPL_PercentOfAverage.Add(fenviLin.Tools.GetNotANumberDouble());

                _Analysis_OpenPositionAnalysis_TimeInTrade_OpenPosition.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_OpenPositionAnalysis_TimeInTrade_AverageTrade.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_OpenPositionAnalysis_TimeInTrade_PercentOfAverage.Add(fenviLin.Tools.GetNotANumberDouble());


            }

        }
        /// <summary>
        /// The open-position getters use the same rule as the winning-trade ones: -1 gives the
        /// placeholder, and any other index must lie within the list.
        /// </summary>
        public double AtCursorIndex_AnalysisOpenPositionAnalysisTimeInTradePercentOfAverage
        {
            get
            {
                double Result;
                // The index comes straight from CursorIndexProperty, so InitializeOPA must have
                // run with a count above the current cursor index.
                if (CursorIndexProperty != -1)
                    Result = _Analysis_OpenPositionAnalysis_TimeInTrade_PercentOfAverage[CursorIndexProperty];
                else
                    Result = fenviLin.Tools.GetNotANumberDouble();
                return Result;
            }
        }

        /// <summary>
        /// Reads the TimeInTrade_AverageTrade slot for the cursor and falls back to the placeholder
        /// when the index is -1.
        /// </summary>
        public double AtCursorIndex_AnalysisOpenPositionAnalysisTimeInTradeAverageTrade
        {
            get
            {
                double Result;
                if (CursorIndexProperty != -1)
                    Result = _Analysis_OpenPositionAnalysis_TimeInTrade_AverageTrade[CursorIndexProperty];
                else
                    Result = fenviLin.Tools.GetNotANumberDouble();
                return Result;
            }
        }

        /// <summary>
        /// Returns the TimeInTrade_OpenPosition entry at the cursor, which stays at the placeholder
        /// until a computed value is stored in it.
        /// </summary>
        public double AtCursorIndex_AnalysisOpenPositionAnalysisTimeInTradeOpenPosition
        {
            get
            {
                double Result;
                if (CursorIndexProperty != -1)
                    Result = _Analysis_OpenPositionAnalysis_TimeInTrade_OpenPosition[CursorIndexProperty];
                else
                    Result = fenviLin.Tools.GetNotANumberDouble();
                return Result;
            }
        }

    }
}
