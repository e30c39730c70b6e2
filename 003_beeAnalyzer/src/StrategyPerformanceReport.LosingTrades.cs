/*
 * Holds part of the strategy report as one list per statistic, where the same CursorIndexProperty
 * index is used to read every losing-trade list. Init sizes ten losing-trade lists to count
 * entries, each filled with the value from fenviLin.Tools.GetNotANumberDouble, and creates an
 * empty list for consecutive losing series. The AtCursor properties then read the entry at the
 * cursor, falling back to 0 when the cursor is -1. The list properties expose the backing lists
 * directly, so callers fill or replace them and the AtCursor reads see those changes.
 */
namespace beeAnalyzer
{
    using System;
    using System.Collections.Generic;

    using System.Windows.Forms;

    using fenviLin;

    using fenviLin.TradingObjects;

    /// <summary>
    /// Memorizza reporting sulla strategy in ottimizzazione
    /// </summary>
    public partial class StrategyPerformanceReport : IDisposable
    {

        /// <summary>
        /// The time-analysis properties are plain pass-throughs to their backing fields: Init does
        /// not create these lists, so they hold whatever is assigned through these setters or
        /// elsewhere, and each getter returns the live list reference.
        /// </summary>
        public System.Collections.Generic.List<double> TimeTimeAnalisysTradingPeriodYears
        {
            get => this._Time_TimeAnalisys_TradingPeriod_Years;
            set => this._Time_TimeAnalisys_TradingPeriod_Years = value;
        }

        public System.Collections.Generic.List<System.Double> TimeTimeAnalisysTradingPeriodMonth
        {
            get => this._Time_TimeAnalisys_TradingPeriod_Month;
            set => this._Time_TimeAnalisys_TradingPeriod_Month = value;
        }

        public System.Collections.Generic.List<System.Double> TimeTimeAnalisysTradingPeriodWeeks
        {
            get => this._Time_TimeAnalisys_TradingPeriod_Weeks;
            set => this._Time_TimeAnalisys_TradingPeriod_Weeks = value;
        }

        public System.Collections.Generic.List<System.Double> TimeTimeAnalisysTradingPeriodDays
        {
            get => this._Time_TimeAnalisys_TradingPeriod_Days;
            set => this._Time_TimeAnalisys_TradingPeriod_Days = value;
        }

        public System.Collections.Generic.List<System.TimeSpan> TimeTimeAnalisysTimeInTheMarket
        {
            get => this._Time_TimeAnalisys_TimeInTheMarket;
            set => this._Time_TimeAnalisys_TimeInTheMarket = value;
        }

        public System.Collections.Generic.List<System.Double> TimeTimeAnalisysPercentInTheMarket
        {
            get => this._Time_TimeAnalisys_PercentInTheMarket;
            set => this._Time_TimeAnalisys_PercentInTheMarket = value;
        }

        public System.Collections.Generic.List<System.TimeSpan> TimeTimeAnalisysLongestFlatPeriod
        {
            get => this._Time_TimeAnalisys_LongestFlatPeriod;
            set => this._Time_TimeAnalisys_LongestFlatPeriod = value;
        }

        public System.Collections.Generic.List<System.TimeSpan> TimeTimeAnalisysAvgTimeInTrades
        {
            get => this._Time_TimeAnalisys_AvgTimeInTrades;
            set => this._Time_TimeAnalisys_AvgTimeInTrades = value;
        }

        public System.Collections.Generic.List<System.TimeSpan> TimeTimeAnalisysAvgTimeBetweenTrades
        {
            get => this._Time_TimeAnalisys_AvgTimeBetweenTrades;
            set => this._Time_TimeAnalisys_AvgTimeBetweenTrades = value;
        }

        public System.Collections.Generic.List<System.TimeSpan> TimeTimeAnalisysAvgTimeInWinningTrades
        {
            get => _Time_TimeAnalisys_AvgTimeInWinningTrades;
            set => _Time_TimeAnalisys_AvgTimeInWinningTrades = value;
        }

        public System.Collections.Generic.List<System.TimeSpan> TimeTimeAnalisysAvgTimeBetweenWinningTrades
        {
            get => this._Time_TimeAnalisys_AvgTimeBetweenWinningTrades;
            set => this._Time_TimeAnalisys_AvgTimeBetweenWinningTrades = value;
        }

        /// <summary>
        /// The block-bodied setter behaves like the others: it only stores the reference, with no
        /// check on null or on the list length.
        /// </summary>
        public System.Collections.Generic.List<System.TimeSpan> TimeTimeAnalisysAvgTimeInLosingTrades
        {
            get => this._Time_TimeAnalisys_AvgTimeInLosingTrades;
            set
            {
                this._Time_TimeAnalisys_AvgTimeInLosingTrades = value;
            }
        }

        public System.Collections.Generic.List<System.TimeSpan> TimeTimeAnalisysAvgTimeBetweenLosingTrades
        {
            get => this._Time_TimeAnalisys_AvgTimeBetweenLosingTrades;
            set => this._Time_TimeAnalisys_AvgTimeBetweenLosingTrades = value;
        }

        /// <summary>
        /// Allocates each losing-trade list with capacity count, then adds count placeholder
        /// entries to ten of them, so indexes 0 to count-1 can be read right away. Calling it again
        /// replaces the lists and discards any values stored before. For count 0 the lists end up
        /// empty. A negative count makes the first List constructor throw
        /// ArgumentOutOfRangeException before any list is replaced.
        /// </summary>
        private void Init(int count)
        {
            this._WinLoss_LosingTradeAnalysis_NumberoOfLosingTrades = new List<double>(count);
            this._WinLoss_LosingTradeAnalysis_AvgLosingTrade = new List<double>(count);
            this._WinLoss_LosingTradeAnalysis_1StdDeviationSTDEV = new List<double>(count);
            this._WinLoss_LosingTradeAnalysis_LargestLoss = new List<double>(count);
            this._WinLoss_LosingTradeAnalysis_PercOfNetProfit_LargestLoss = new List<double>(count);
            this._WinLoss_LosingTradeAnalysis_AvgLoss1STDEV_1Value = new List<double>(count);
            this._WinLoss_LosingTradeAnalysis_AvgLoss1STDEV_2Value = new List<double>(count);
            this._WinLoss_LosingTradeAnalysis_CoefficientOfVariation = new List<double>(count);
            this._WinLoss_LosingTradeAnalysis_LargestConsecLoss = new List<double>(count);
            this._WinLoss_LosingTradeAnalysis_PercOfNetProfit_LargestConsecLoss = new List<double>(count);
            // This list only gets its capacity. No entries are added in the loop below, so its
            // Count stays 0 until entries are added elsewhere, and indexing it right after Init
            // throws.
            this._WinLoss_WinningTradeAnalysis_ConsecutiveLosingSeriesData = new List<ConsecutiveLosingSeriesData>(count);

            // len is count - 1 and the test is i <= len, so the loop runs exactly count times; for
            // count 3 it runs with i = 0, 1, 2 and each list ends with three entries.
            int len = count - 1;
            for (int i = 0; i <= len; i++)
            {
                // Every statistic gets the same placeholder from
                // fenviLin.Tools.GetNotANumberDouble, one call per entry, and keeps it until a
                // later write overwrites that index.
                this._WinLoss_LosingTradeAnalysis_NumberoOfLosingTrades.Add(fenviLin.Tools.GetNotANumberDouble());
                this._WinLoss_LosingTradeAnalysis_AvgLosingTrade.Add(fenviLin.Tools.GetNotANumberDouble());

                this._WinLoss_LosingTradeAnalysis_1StdDeviationSTDEV.Add(fenviLin.Tools.GetNotANumberDouble());
                this._WinLoss_LosingTradeAnalysis_LargestLoss.Add(fenviLin.Tools.GetNotANumberDouble());
                this._WinLoss_LosingTradeAnalysis_PercOfNetProfit_LargestLoss.Add(fenviLin.Tools.GetNotANumberDouble());
                this._WinLoss_LosingTradeAnalysis_AvgLoss1STDEV_1Value.Add(fenviLin.Tools.GetNotANumberDouble());
                this._WinLoss_LosingTradeAnalysis_AvgLoss1STDEV_2Value.Add(fenviLin.Tools.GetNotANumberDouble());
                this._WinLoss_LosingTradeAnalysis_CoefficientOfVariation.Add(fenviLin.Tools.GetNotANumberDouble());
                this._WinLoss_LosingTradeAnalysis_LargestConsecLoss.Add(fenviLin.Tools.GetNotANumberDouble());
                this._WinLoss_LosingTradeAnalysis_PercOfNetProfit_LargestConsecLoss.Add(fenviLin.Tools.GetNotANumberDouble());
            }
        }

        #region WinLoss_LosingTradeAnalysis

        /// <summary>
        /// Each AtCursor value reads the list entry at CursorIndexProperty. When the cursor is -1
        /// it returns default, which is 0.0 for double, so to the caller an unset cursor and a real
        /// zero look the same. Any other index must fall inside the list, or the List indexer
        /// throws ArgumentOutOfRangeException; for example, after Init(3) the cursor may be -1, 0,
        /// 1 or 2, while -2 or 3 throws.
        /// </summary>
        public double AtCursor_WinLoss_LosingTradeAnalysis_PercOfNetProfit_LargestConsecLoss =>
            this.CursorIndexProperty != -1 ? this._WinLoss_LosingTradeAnalysis_PercOfNetProfit_LargestConsecLoss[CursorIndexProperty] : default;

        public double AtCursor_WinLoss_LosingTradeAnalysis_LargestConsecLoss => this.CursorIndexProperty != -1 ?
        this._WinLoss_LosingTradeAnalysis_LargestConsecLoss[CursorIndexProperty] : default;

        public double AtCursor_WinLoss_LosingTradeAnalysis_CoefficientOfVariation => this.CursorIndexProperty != -1 ?
          this._WinLoss_LosingTradeAnalysis_CoefficientOfVariation[CursorIndexProperty] : default;

        public double AtCursor_WinLoss_LosingTradeAnalysis_AvgLoss1STDEV_2Value => this.CursorIndexProperty != -1 ?
          this._WinLoss_LosingTradeAnalysis_AvgLoss1STDEV_2Value[CursorIndexProperty] : default;

        public double AtCursor_WinLoss_LosingTradeAnalysis_AvgLoss1STDEV_1Value =>
        this.CursorIndexProperty != -1 ? this._WinLoss_LosingTradeAnalysis_AvgLoss1STDEV_1Value[CursorIndexProperty] : default;

        public double AtCursor_WinLoss_LosingTradeAnalysis_PercOfNetProfit_LargestLoss =>
           this.CursorIndexProperty != -1 ? this._WinLoss_LosingTradeAnalysis_PercOfNetProfit_LargestLoss[CursorIndexProperty] : default;

        public double AtCursor_WinLoss_LosingTradeAnalysis_LargestLoss =>
        this.CursorIndexProperty != -1 ? this._WinLoss_LosingTradeAnalysis_LargestLoss[CursorIndexProperty] : default;

        public double AtCursor_WinLoss_LosingTradeAnalysis_1StdDeviationSTDEV => this.CursorIndexProperty != -1 ?
                  this._WinLoss_LosingTradeAnalysis_1StdDeviationSTDEV[CursorIndexProperty] : default;

        public double AtCursor_WinLoss_LosingTradeAnalysis_AvgLosingTrade =>
            this.CursorIndexProperty != -1 ? this._WinLoss_LosingTradeAnalysis_AvgLosingTrade[CursorIndexProperty] : default;

        /// <summary>
        /// Like the others, this reads the current backing field. If a setter below has replaced
        /// the list with a shorter one, a cursor that was valid before can now be out of range.
        /// </summary>
        public double AtCursor_WinLoss_LosingTradeAnalysis_NumberoOfLosingTrades => this.CursorIndexProperty != -1 ?
                   this._WinLoss_LosingTradeAnalysis_NumberoOfLosingTrades[CursorIndexProperty] : default;

        /// <summary>
        /// Unlike the double lists, this one has no AtCursor reader and is left empty by Init, so
        /// its length need not match the other lists.
        /// </summary>
        public System.Collections.Generic.List<ConsecutiveLosingSeriesData> WinLossWinningTradeAnalysisConsecutiveLosingSeriesData
        {
            get => this._WinLoss_WinningTradeAnalysis_ConsecutiveLosingSeriesData;
            set => this._WinLoss_WinningTradeAnalysis_ConsecutiveLosingSeriesData = value;
        }



        /// <summary>
        /// These list properties return and replace the backing fields themselves. Assigning a new
        /// list changes what the matching AtCursor property reads, and assigning null makes that
        /// read throw NullReferenceException whenever the cursor is not -1.
        /// </summary>
        public System.Collections.Generic.List<double> WinLossLosingTradeAnalysisPercOfNetProfitLargestConsecLoss
        {
            get => this._WinLoss_LosingTradeAnalysis_PercOfNetProfit_LargestConsecLoss;
            set => this._WinLoss_LosingTradeAnalysis_PercOfNetProfit_LargestConsecLoss = value;
        }

        public System.Collections.Generic.List<double> WinLossLosingTradeAnalysisLargestConsecLoss
        {
            get => this._WinLoss_LosingTradeAnalysis_LargestConsecLoss;
            set => this._WinLoss_LosingTradeAnalysis_LargestConsecLoss = value;
        }

        public System.Collections.Generic.List<double> WinLossLosingTradeAnalysisCoefficientOfVariation
        {
            get => this._WinLoss_LosingTradeAnalysis_CoefficientOfVariation;
            set => this._WinLoss_LosingTradeAnalysis_CoefficientOfVariation = value;
        }

        public System.Collections.Generic.List<double> WinLossLosingTradeAnalysisAvgLoss1Stdev2Value
        {
            get => this._WinLoss_LosingTradeAnalysis_AvgLoss1STDEV_2Value;
            set => this._WinLoss_LosingTradeAnalysis_AvgLoss1STDEV_2Value = value;
        }

        public System.Collections.Generic.List<double> WinLossLosingTradeAnalysisAvgLoss1Stdev1Value
        {
            get => this._WinLoss_LosingTradeAnalysis_AvgLoss1STDEV_1Value;
            set => _WinLoss_LosingTradeAnalysis_AvgLoss1STDEV_1Value = value;
        }

        public System.Collections.Generic.List<double> WinLossLosingTradeAnalysisPercOfNetProfitLargestLoss
        {
            get => this._WinLoss_LosingTradeAnalysis_PercOfNetProfit_LargestLoss;
            set => this._WinLoss_LosingTradeAnalysis_PercOfNetProfit_LargestLoss = value;
        }

        public System.Collections.Generic.List<double> WinLossLosingTradeAnalysisLargestLoss
        {
            get => this._WinLoss_LosingTradeAnalysis_LargestLoss;
            set => this._WinLoss_LosingTradeAnalysis_LargestLoss = value;
        }

        public System.Collections.Generic.List<double> WinLossLosingTradeAnalysis1StdDeviationStdev
        {
            get => this._WinLoss_LosingTradeAnalysis_1StdDeviationSTDEV;
            set => this._WinLoss_LosingTradeAnalysis_1StdDeviationSTDEV = value;
        }

        public System.Collections.Generic.List<double> WinLossLosingTradeAnalysisAvgLosingTrade
        {
            get => this._WinLoss_LosingTradeAnalysis_AvgLosingTrade;
            set => this._WinLoss_LosingTradeAnalysis_AvgLosingTrade = value;
        }

        /// <summary>
        /// The number of losing trades is stored as double like the rest, so it gets the same
        /// placeholder in Init and the same 0 fallback when the cursor is -1.
        /// </summary>
        public System.Collections.Generic.List<double> WinLossLosingTradeAnalysisNumberoOfLosingTrades
        {
            get => this._WinLoss_LosingTradeAnalysis_NumberoOfLosingTrades;
            set => this._WinLoss_LosingTradeAnalysis_NumberoOfLosingTrades = value;
        }
        #endregion

    }
}
