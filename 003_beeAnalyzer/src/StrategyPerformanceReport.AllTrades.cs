/*
 * Exposes the all-trades summary statistics of a strategy performance report, with one value per
 * list entry. Each AtCursorIndex_ property reads the entry of its backing list at
 * CursorIndexProperty when a cursor is set. Otherwise it asks the aggregate equity chart's
 * TagPerLegendAggregateChart.GetValue for a figure, using a fixed pair of arguments. The List
 * properties read and replace those same backing fields, so a list assigned through them is what
 * the cursor getters index afterwards. The private Get...AnalysisList methods forward to the
 * matching daily, rolling-period, weekly and annual Get_..._Lazy_ methods of the class.
 */
using System;
using System.Windows.Forms;
using beeAnalyzer;
using fenviLin;
using fenviLin.TradingObjects;
using System.Collections.Generic;
using zalneBex;
using System.IO.Compression;
using beeHistoricalData;

namespace beeAnalyzer
{
    public partial class StrategyPerformanceReport : IDisposable
    {
        /// <summary>
        /// Picks between two sources: the stored largest-losing-trade list when a cursor is set, or
        /// the aggregate chart when it is not. For example, with CursorIndexProperty = 2 and the
        /// list {-50, -120, -80}, the getter returns -80; with -1 it returns whatever GetValue(829,
        /// 866) yields. The index is not range-checked here. A cursor at or beyond the list's Count
        /// makes the List indexer throw ArgumentOutOfRangeException, and a null list throws
        /// NullReferenceException.
        /// </summary>
        public double AtCursorIndex_Summary_AllTrades_LargestLosingTrade {
			get
			{
				// The 0.0 start is always overwritten by one of the two branches, so it is never
				// returned as a fallback.
				double result = 0.0;
				// Only exactly -1 selects the chart path; any other negative cursor reaches the
				// List indexer and throws.
				if (CursorIndexProperty != -1)
				{
					result = _Summary_AllTrades_LargestLosingTrade[CursorIndexProperty];
				}
				else
				{
					// The argument pair is fixed for this property and passed unchanged on every
					// call; the chart's double is returned as is.
					result = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(829, 866);
				}
				return result;
			}
		}
		/// <summary>
		/// Same cursor-or-chart rule as above, reading the losing-trade count list; the count is
		/// stored and returned as a double.
		/// </summary>
		public double AtCursorIndex_Summary_AllTrades_NumberLosingTrade {
			get
			{
				double result = 0.0;
				if (CursorIndexProperty != -1)
				{
					result = _Summary_AllTrades_NumberLosingTrade[CursorIndexProperty];
				}
				else
				{
					result = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(74, 21);
				}
				return result;
			}
		}
		/// <summary>
		/// With a cursor, reads the percent-profitable list at that index; with -1, the value comes
		/// only from the chart call below.
		/// </summary>
		public double AtCursorIndex_Summary_AllTrades_PercentProfitable {
			get
			{
				double result = 0.0;
				if (CursorIndexProperty != -1)
				{
					result = _Summary_AllTrades_PercentProfitable[CursorIndexProperty];
				}
				else
				{
					result = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(866, 829);
				}
				return result;
			}
		}
		/// <summary>
		/// Cursor path indexes the gross-loss list; the chart call supplies the no-cursor value
		/// with its own fixed pair.
		/// </summary>
		public double AtCursorIndex_Summary_AllTrades_GrossLoss {
			get
			{
				double result = 0.0;
				if (CursorIndexProperty != -1)
				{
					result = _Summary_AllTrades_GrossLoss[CursorIndexProperty];
				}
				else
				{
					result = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(858, 773);
				}
				return result;
			}
		}

		/// <summary>
		/// Reads the open-position P/L entry at the cursor, the same list that
		/// SummaryAllTradesOpenPositionPl exposes and replaces.
		/// </summary>
		public double AtCursorIndex_Summary_AllTrades_OpenPositionPL {
			get
			{
				double result = 0.0;
				if (CursorIndexProperty != -1)
				{
					result = _Summary_AllTrades_OpenPositionPL[CursorIndexProperty];
				}
				else
				{
					result = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(341, 266);
				}
				return result;
			}
		}
		/// <summary>
		/// Account size required is read from its list at the cursor or, with no cursor, from the
		/// chart with the pair 86, 9.
		/// </summary>
		public double AtCursorIndex_Summary_AllTrades_AccountSizeRequired {
			get
			{
				double result = 0.0;
				if (CursorIndexProperty != -1)
				{
					result = _Summary_AllTrades_AccountSizeRequired[CursorIndexProperty];
				}
				else
				{
					result = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(86, 9);
				}
				return result;
			}
		}
		/// <summary>
		/// Profit factor is taken ready-made from the list or the chart, so no division happens
		/// here and no divide-by-zero case arises in this getter.
		/// </summary>
		public double AtCursorIndex_Summary_AllTrades_ProfiFactor {
			get
			{
				double result = 0.0;
				if (CursorIndexProperty != -1)
				{
					result = _Summary_AllTrades_ProfiFactor[CursorIndexProperty];
				}
				else
				{
					result = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(661, 714);
				}
				return result;
			}
		}
		/// <summary>
		/// The cursor path reads _Summary_AllTrades_MaxIntradayDrowDonn, the same field exposed by
		/// SummaryAllTradesMaxIntradayDrowDonn, so a list assigned there is what this getter
		/// indexes.
		/// </summary>
		public double AtCursorIndex_Summary_AllTrades_MaxIntradayDrowDown {
			get
			{
				double result = 0.0;
				if (CursorIndexProperty != -1)
				{
					result = _Summary_AllTrades_MaxIntradayDrowDonn[CursorIndexProperty];
				}
				else
				{
					result = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(169, 246);
				}
				return result;
			}
		}
		/// <summary>
		/// Average bars in winners, read from its list at the cursor or from the chart with the
		/// pair 12, 83.
		/// </summary>
		public double AtCursorIndex_Summary_AllTrades_AvgNumBarWinners {
			get
			{
				double result = 0.0;
				if (CursorIndexProperty != -1)
				{
					result = _Summary_AllTrades_AvgNumBarWinners[CursorIndexProperty];
				}
				else
				{
					result = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(12, 83);
				}
				return result;
			}
		}
		/// <summary>
		/// The consecutive-winners streak is kept as a double in the list and returned unchanged.
		/// </summary>
		public double AtCursorIndex_Summary_AllTrades_MaxConsecutiveWinners {
			get
			{
				double result = 0.0;
				if (CursorIndexProperty != -1)
				{
					result = _Summary_AllTrades_MaxConsecutiveWinners[CursorIndexProperty];
				}
				else
				{
					result = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(429, 498);
				}
				return result;
			}
		}
		/// <summary>
		/// The win/loss ratio is stored precomputed; this getter only selects it, so it returns no
		/// recomputed value.
		/// </summary>
		public double AtCursorIndex_Summary_AllTrades_RatioAvgWinOnAvgLoss {
			get
			{
				double result = 0.0;
				if (CursorIndexProperty != -1)
				{
					result = _Summary_AllTrades_RatioAvgWinOnAvgLoss[CursorIndexProperty];
				}
				else
				{
					result = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(380, 291);
				}
				return result;
			}
		}
		/// <summary>
		/// Average winning trade at the cursor, or the chart value for the pair 705, 670 when no
		/// cursor is set.
		/// </summary>
		public double AtCursorIndex_Summary_AllTrades_AverageWinningTrade {
			get
			{
				double result = 0.0;
				if (CursorIndexProperty != -1)
				{
					result = _Summary_AllTrades_AverageWinningTrade[CursorIndexProperty];
				}
				else
				{
					result = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(705, 670);
				}
				return result;
			}
		}
		/// <summary>
		/// Largest winning trade, following the same two-way choice as the other cursor getters.
		/// </summary>
		public double AtCursorIndex_Summary_AllTrades_LargestWinningTrade {
			get
			{
				double result = 0.0;
				if (CursorIndexProperty != -1)
				{
					result = _Summary_AllTrades_LargestWinningTrade[CursorIndexProperty];
				}
				else
				{
					result = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(258, 349);
				}
				return result;
			}
		}
		/// <summary>
		/// Winning-trade count, stored as a double, read at the cursor or fetched from the chart.
		/// </summary>
		public double AtCursorIndex_Summary_AllTrades_NumberWinningTrades {
			get
			{
				double result = 0.0;
				if (CursorIndexProperty != -1)
				{
					result = _Summary_AllTrades_NumberWinningTrades[CursorIndexProperty];
				}
				else
				{
					result = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(866, 829);
				}
				return result;
			}
		}
		/// <summary>
		/// The backing list holds int, so the entry at the cursor is widened to double implicitly.
		/// The result is exact because every int fits in a double.
		/// </summary>
		public double AtCursorIndex_Summary_AllTrades_ToltaNumOfTrades {
			get
			{
				double result = 0.0;
				if (CursorIndexProperty != -1)
				{
					result = _Summary_AllTrades_ToltaNumOfTrades[CursorIndexProperty];
				}
				else
				{
					result = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(671, 704);
				}
				return result;
			}
		}
		/// <summary>
		/// Gross profit at the cursor, or the chart value for the pair 310, 361.
		/// </summary>
		public double AtCursorIndex_Summary_AllTrades_GrossProfit {
			get
			{
				double result = 0.0;
				if (CursorIndexProperty != -1)
				{
					result = _Summary_AllTrades_GrossProfit[CursorIndexProperty];
				}
				else
				{
					result = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(310, 361);
				}
				return result;
			}
		}
		/// <summary>
		/// Reads _Summary_AllTrades_Commission, the field that SummaryAllTradesCommission gets and
		/// sets.
		/// </summary>
		public double AtCursorIndex_Summary_ALLTrades_Commission {
			get
			{
				double result = 0.0;
				if (CursorIndexProperty != -1)
				{
					result = _Summary_AllTrades_Commission[CursorIndexProperty];
				}
				else
				{
					result = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(68, 27);
				}
				return result;
			}
		}
		/// <summary>
		/// Total net profit at the cursor; any list assigned through SummaryAllTradesTotalNetProfit
		/// must cover the current cursor before this getter is read.
		/// </summary>
		public double AtCursorIndex_Summary_AllTrades_TotalNetProfit {
			get
			{
				double result = 0.0;
				if (CursorIndexProperty != -1)
				{
					result = _Summary_AllTrades_TotalNetProfit[CursorIndexProperty];
				}
				else
				{
					result = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(459, 404);
				}
				return result;
			}
		}
        /// <summary>
        /// The getter hands out the backing list itself, not a copy. Callers that add or edit
        /// entries therefore change the stored statistics. The setter replaces the reference
        /// without any check, including null.
        /// </summary>
        public List<double> SummaryAllTradesReturnOnAccount
        {
            get {
                return _Summary_AllTrades_ReturnOnAccount;
            }
            set {
                _Summary_AllTrades_ReturnOnAccount = value;
            }
        }
        public List<double> SummaryAllTradesMaxNumContractsHelds
        {
            get {
                return _Summary_AllTrades_MaxNumContractsHelds;
            }
            set {
                _Summary_AllTrades_MaxNumContractsHelds = value;
            }
        }
        public List<double> SummaryAllTradesAvgNumBarsInLosers
        {
            get {
                return _Summary_AllTrades_AvgNumBarsInLosers;
            }
            set {
                _Summary_AllTrades_AvgNumBarsInLosers = value;
            }
        }
        public List<double> SummaryAllTradesMaxConsecLosers
        {
			get
			{
                return _Summary_AllTrades_MaxConsecLosers;
            }
            set {
                _Summary_AllTrades_MaxConsecLosers = value;
            }
        }
        public List<double> SummaryAllTradesAvgTradeWinLoss
        {
            get {
                return _Summary_AllTrades_AvgTradeWinLoss;
            }
            set {
                _Summary_AllTrades_AvgTradeWinLoss = value;
            }
        }
        public List<double> SummaryAllTradesAverageLosingTrade
        {
			get
			{
				return _Summary_AllTrades_AverageLosingTrade;
			}
			set
			{
				_Summary_AllTrades_AverageLosingTrade = value;
			}
		}
		/// <summary>
		/// Assigning here swaps the list that AtCursorIndex_Summary_AllTrades_LargestLosingTrade
		/// indexes. The new list needs an entry at the current cursor before that getter is read.
		/// </summary>
		public List<double> SummaryAllTradesLargestLosingTrade {
            get {
                return _Summary_AllTrades_LargestLosingTrade;
            }
            set {
                _Summary_AllTrades_LargestLosingTrade = value;
            }
        }
        public List<double> SummaryAllTradesNumberLosingTrade
        {
            get {
                return _Summary_AllTrades_NumberLosingTrade;
            }
            set {
                _Summary_AllTrades_NumberLosingTrade = value;
            }
        }
        public List<double> SummaryAllTradesPercentProfitable
        {
            get {
                return _Summary_AllTrades_PercentProfitable;
            }
            set {
                _Summary_AllTrades_PercentProfitable = value;
            }
        }
        public List<double> SummaryAllTradesGrossLoss
        {
            get {
                return _Summary_AllTrades_GrossLoss;
            }
            set {
                _Summary_AllTrades_GrossLoss = value;
            }
        }
        public List<double> SummaryAllTradesOpenPositionPl
        {
            get {
                return _Summary_AllTrades_OpenPositionPL;
            }
            set {
                _Summary_AllTrades_OpenPositionPL = value;
            }
        }
        public List<double> SummaryAllTradesAccountSizeRequired
        {
			get
			{
				return _Summary_AllTrades_AccountSizeRequired;
			}
			set
			{
				_Summary_AllTrades_AccountSizeRequired = value;
			}
		}
		/// <summary>
		/// Replacing this list changes what AtCursorIndex_Summary_AllTrades_ProfiFactor returns for
		/// every cursor position.
		/// </summary>
		public List<double> SummaryAllTradesProfiFactor {
            get {
                return _Summary_AllTrades_ProfiFactor;
            }
            set {
                _Summary_AllTrades_ProfiFactor = value;
            }
        }
        public List<double> SummaryAllTradesMaxIntradayDrowDonn
        {
            get {
                return _Summary_AllTrades_MaxIntradayDrowDonn;
            }
            set {
                _Summary_AllTrades_MaxIntradayDrowDonn = value;
            }
        }
        public List<double> SummaryAllTradesAvgNumBarWinners
        {
            get {
                return _Summary_AllTrades_AvgNumBarWinners;
            }
            set {
                _Summary_AllTrades_AvgNumBarWinners = value;
            }
        }
        public List<double> SummaryAllTradesMaxConsecutiveWinners
        {
			get
			{
				return _Summary_AllTrades_MaxConsecutiveWinners;
			}
			set
			{
				_Summary_AllTrades_MaxConsecutiveWinners = value;
			}
		}
		public List<double> SummaryAllTradesRatioAvgWinOnAvgLoss {
            get {
                return _Summary_AllTrades_RatioAvgWinOnAvgLoss;
            }
            set {
                _Summary_AllTrades_RatioAvgWinOnAvgLoss = value;
            }
        }
        public List<double> SummaryAllTradesAverageWinningTrade
        {
            get {
                return _Summary_AllTrades_AverageWinningTrade;
            }
            set {
                _Summary_AllTrades_AverageWinningTrade = value;
            }
        }
        public List<double> SummaryAllTradesLargestWinningTrade
        {
            get {
                return _Summary_AllTrades_LargestWinningTrade;
            }
            set {
                _Summary_AllTrades_LargestWinningTrade = value;
            }
        }
        public List<double> SummaryAllTradesNumberWinningTrades
        {
            get {
                return _Summary_AllTrades_NumberWinningTrades;
            }
            set {
                _Summary_AllTrades_NumberWinningTrades = value;
            }
        }
        /// <summary>
        /// Typed List&lt;int&gt;, unlike the other lists;
        /// AtCursorIndex_Summary_AllTrades_ToltaNumOfTrades converts its entries to double when
        /// read.
        /// </summary>
        public List<int> SummaryAllTradesToltaNumOfTrades
        {
            get {
                return _Summary_AllTrades_ToltaNumOfTrades;
            }
            set {
                _Summary_AllTrades_ToltaNumOfTrades = value;
            }
        }
        public List<double> SummaryAllTradesGrossProfit
        {
            get {
                return _Summary_AllTrades_GrossProfit;
            }
            set {
                _Summary_AllTrades_GrossProfit = value;
            }
        }
        /// <summary>
        /// Shares its field with AtCursorIndex_Summary_ALLTrades_Commission despite the different
        /// capitalisation of that property's name.
        /// </summary>
        public List<double> SummaryAllTradesCommission
        {
            get {
                return _Summary_AllTrades_Commission;
            }
            set {
                _Summary_AllTrades_Commission = value;
            }
        }
        public List<double> SummaryAllTradesTotalNetProfit
        {
            get {
                return _Summary_AllTrades_TotalNetProfit;
            }
            set {
                _Summary_AllTrades_TotalNetProfit = value;
            }
        }
		/// <summary>
		/// Returns the list from Get_Daily_Lazy_Liste_DayliAnalysiFromOLDVersion unchanged. Each
		/// call invokes that method again, so any caching depends on it.
		/// </summary>
		private List<DailyAnalysisMarketToMarket> GetDailyAnalysisList() {
            return Get_Daily_Lazy_Liste_DayliAnalysiFromOLDVersion();
		}
		/// <summary>
		/// Same forwarding pattern for the daily rolling-period analysis list.
		/// </summary>
		private List<DailyRollingPeriodAnalysisMarketToMarket> GetDailyRollingPeriodAnalysisList() {
			return Get_Daily_Lazy_Liste_DayliAnalysi_RollingPeriodFromOLDVersion();
		}
		/// <summary>
		/// Forwards to the weekly builder and returns its list as is.
		/// </summary>
		private List<WeeklyAnalysisMarketToMarket> GetWeeklyAnalysisList() {
            return Get_Weekly_Lazy_WeeklyAnalysisMarketToMarket();
		}
		/// <summary>
		/// Forwards to the weekly rolling-period builder; nothing is stored in this class by the
		/// call.
		/// </summary>
		private List<WeeklyRollingPeriodAnalysisMarketToMarket> GetWeeklyRollingPeriodAnalysisList() {
			return Get_Weekly_Lazy_WeeklyRollingPeriodAnalysisMarketToMarket();
		}
		/// <summary>
		/// Forwards to the annual trading summary builder and returns its result directly.
		/// </summary>
		private List<AnnualAnalysisMarketToMarket> GetAnnualAnalysisList() {
            return Get_Annual_Lazy_AnnualTradingSummary_AnnualAnalysisMarketToMarket();
		}


	}
}
