using fenviLin;
using fenviLin.TradingObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
  [Serializable]
  public partial class StrategyPerformanceReport : IDisposable
  {


    #region Daily rolling

    [NonSerialized, OptionalField(VersionAdded = 1)]
    public Lazy<List<DailyAnalysisMarketToMarket>> _Daily_Lazy_Liste_DayliAnalysi;
    private List<DailyAnalysisMarketToMarket> _Daily_DailyAnalysisMarketToMarket = new List<DailyAnalysisMarketToMarket>();

    [NonSerialized, OptionalField(VersionAdded = 1)]
    public Lazy<List<DailyRollingPeriodAnalysisMarketToMarket>> _Daily_Lazy_Liste_DayliAnalysi_RollingPeriod;
    private List<DailyRollingPeriodAnalysisMarketToMarket> _Daily_DailyRollingPeriodAnalysisMarketToMarket = new List<DailyRollingPeriodAnalysisMarketToMarket>();

    #endregion
    #region Weekly rolling

    private List<WeeklyAnalysisMarketToMarket> _Weekly_WeeklyAnalysisMarketToMarket = new List<WeeklyAnalysisMarketToMarket>();
    private List<WeeklyRollingPeriodAnalysisMarketToMarket> _Weekly_WeeklyRollingPeriodAnalysisMarketToMarket = new List<WeeklyRollingPeriodAnalysisMarketToMarket>();

    [NonSerialized, OptionalField(VersionAdded = 1)]
    public Lazy<List<WeeklyAnalysisMarketToMarket>> _Weekly_Lazy_WeeklyAnalysisMarketToMarket;

    [NonSerialized, OptionalField(VersionAdded = 1)]
    public Lazy<List<WeeklyRollingPeriodAnalysisMarketToMarket>> _Weekly_Lazy_WeeklyRollingPeriodAnalysisMarketToMarket;


    #endregion
    #region Monthly

    private List<Monthly_AverageAnalysis_MarketToMarket> _Monthly_MonthlyAverageAnalysisMarketToMarket = new List<Monthly_AverageAnalysis_MarketToMarket>();
    private List<Monthly_PeriodAnalysis_MarketToMarket> _Monthly_MonthlyPeriodAnalysisMarketToMarket = new List<Monthly_PeriodAnalysis_MarketToMarket>();

    private List<Monthly_RollingPeriodAnalysis_MarketToMarket> _MonthlyGrades_MonthlyRollingPeriodAnalysisMarketToMarket = new List<Monthly_RollingPeriodAnalysis_MarketToMarket>();

    [NonSerialized, OptionalField(VersionAdded = 1)]
    public Lazy<List<Monthly_AverageAnalysis_MarketToMarket>> _Monthly_Lazy_MonthlyAverageAnalysisMarketToMarket;

    [NonSerialized, OptionalField(VersionAdded = 1)]
    public Lazy<List<Monthly_PeriodAnalysis_MarketToMarket>> _Monthly_Lazy_MonthlyPeriodAnalysisMarketToMarket;

    [NonSerialized, OptionalField(VersionAdded = 1)]
    public Lazy<List<Monthly_RollingPeriodAnalysis_MarketToMarket>> _MonthlyGrades_Lazy_MonthlyRollingPeriodAnalysisMarketToMarket;

    #endregion
    #region Annual


    [NonSerialized, OptionalField(VersionAdded = 1)]
    public Lazy<List<AnnualAnalysisMarketToMarket>> _Annual_Lazy_AnnualTradingSummary_AnnualAnalysisMarketToMarket;

    [NonSerialized, OptionalField(VersionAdded = 1)]
    public Lazy<List<AnnualRollingPeriodAnalysisMarketToMarket>> _Annual_Lazy_AnnualTradingSummary_AnnualRollingPeriodAnalysisMarketToMarket;

    private List<AnnualRollingPeriodAnalysisMarketToMarket> _Annual_AnnualTradingSummary_AnnualRollingPeriodAnalysisMarketToMarket = new List<AnnualRollingPeriodAnalysisMarketToMarket>();
    private List<AnnualAnalysisMarketToMarket> _Annual_AnnualTradingSummary_AnnualAnalysisMarketToMarket = new List<AnnualAnalysisMarketToMarket>();

    #endregion
    #region Time analysis

    #region Equity Curve Analysis

    private List<TimeSpan> _Time_EquityCurveAnalysis_AvgTimeBetweenPeaksDays = new List<TimeSpan>();

    private List<double> _Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_1Value = new List<double>();

    private List<DateTime> _Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_2Value = new List<DateTime>();

    private List<double> _Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_3Value = new List<double>();

    private List<double> _Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_1Value = new List<double>();

    private List<DateTime> _Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_2Value = new List<DateTime>();

    private List<double> _Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_3Value = new List<double>();

    private List<double> _Time_EquityCurveAnalysis_AverageMonthlyReturn = new List<double>();

    private List<double> _Time_EquityCurveAnalysis_StandardDeviationOfMonthlyReturns = new List<double>();

    #endregion
    #region Time Analysis

    #region Trading Period

    private List<double> _Time_TimeAnalisys_TradingPeriod_Years = new List<double>();

    private List<double> _Time_TimeAnalisys_TradingPeriod_Month = new List<double>();

    private List<double> _Time_TimeAnalisys_TradingPeriod_Weeks = new List<double>();

    private List<double> _Time_TimeAnalisys_TradingPeriod_Days = new List<double>();

    #endregion
    #region Time In The Market
    private List<TimeSpan> _Time_TimeAnalisys_TimeInTheMarket = new List<TimeSpan>();

    private List<double> _Time_TimeAnalisys_PercentInTheMarket = new List<double>();

    private List<TimeSpan> _Time_TimeAnalisys_LongestFlatPeriod = new List<TimeSpan>();
    #endregion
    #region Average Trade

    private List<TimeSpan> _Time_TimeAnalisys_AvgTimeInTrades = new List<TimeSpan>();

    private List<TimeSpan> _Time_TimeAnalisys_AvgTimeBetweenTrades = new List<TimeSpan>();


    #endregion
    #region Avrage Winning Trade

    private List<TimeSpan> _Time_TimeAnalisys_AvgTimeInWinningTrades = new List<TimeSpan>();

    private List<TimeSpan> _Time_TimeAnalisys_AvgTimeBetweenWinningTrades = new List<TimeSpan>();
    #endregion
    #region Average Losing Trade

    private List<TimeSpan> _Time_TimeAnalisys_AvgTimeInLosingTrades = new List<TimeSpan>();


    private List<TimeSpan> _Time_TimeAnalisys_AvgTimeBetweenLosingTrades = new List<TimeSpan>();

    #endregion
    #endregion
    #endregion
    #region WinLoss Analysis

    #region LosingTradeAnalysis

    private List<double> _WinLoss_LosingTradeAnalysis_NumberoOfLosingTrades = new List<double>();

    private List<double> _WinLoss_LosingTradeAnalysis_AvgLosingTrade = new List<double>();

    private List<double> _WinLoss_LosingTradeAnalysis_1StdDeviationSTDEV = new List<double>();

    private List<double> _WinLoss_LosingTradeAnalysis_LargestLoss = new List<double>();


    private List<double> _WinLoss_LosingTradeAnalysis_PercOfNetProfit_LargestLoss = new List<double>();

    private List<double> _WinLoss_LosingTradeAnalysis_AvgLoss1STDEV_1Value = new List<double>();

    private List<double> _WinLoss_LosingTradeAnalysis_AvgLoss1STDEV_2Value = new List<double>();

    private List<double> _WinLoss_LosingTradeAnalysis_CoefficientOfVariation = new List<double>();

    private List<double> _WinLoss_LosingTradeAnalysis_LargestConsecLoss = new List<double>();
    private List<double> _WinLoss_LosingTradeAnalysis_PercOfNetProfit_LargestConsecLoss = new List<double>();


    #endregion
    #region WinningTradeAnalysis 

    private List<ConsecutiveLosingSeriesData> _WinLoss_WinningTradeAnalysis_ConsecutiveLosingSeriesData = new List<ConsecutiveLosingSeriesData>();

    private List<double> _WinLoss_WinningTradeAnalysis_NumberoOfWinningTrades = new List<double>();

    private List<double> _WinLoss_WinningTradeAnalysis_AvgWinningTrade = new List<double>();

    private List<double> _WinLoss_WinningTradeAnalysis_1StdDeviationSTDEV = new List<double>();

    private List<double> _WinLoss_WinningTradeAnalysis_LargestProfit = new List<double>();

    private List<double> _WinLoss_WinningTradeAnalysis_LargestProfit_PercOfNetProfit = new List<double>();

    private List<double> _WinLoss_WinningTradeAnalysis_AvgWin1STDEV_1Value = new List<double>();

    private List<double> _WinLoss_WinningTradeAnalysis_AvgWin1STDEV_2Value = new List<double>();

    private List<double> _WinLoss_WinningTradeAnalysis_CoefficientOfVariation = new List<double>();

    private List<double> _WinLoss_WinningTradeAnalysis_LargestConsecutiveProfit = new List<double>();

    private List<double> _WinLoss_WinningTradeAnalysis_LargestConsecutiveProfit_PercOfNetProfit = new List<double>();

    private List<ConsecutiveWinningSeriesData> _WinLoss_WinningTradeAnalysis_ConsecutiveWinningSeriesData = new List<ConsecutiveWinningSeriesData>();
    #endregion

    #endregion
    #region LongTimeFrameResults

    #region OpenPositionAnalysis


    private List<double> _Analysis_OpenPositionAnalysis_UnrealizedPL_OpenPosition = new List<double>();

    private List<double> _Analysis_OpenPositionAnalysis_UnrealizedPL_AverageTrade = new List<double>();

    private List<double> _Analysis_OpenPositionAnalysis_UnrealizedPL_PercentOfAverage = new List<double>();

    private List<double> _Analysis_OpenPositionAnalysis_TimeInTrade_OpenPosition = new List<double>();

    private List<double> _Analysis_OpenPositionAnalysis_TimeInTrade_AverageTrade = new List<double>();

    private List<double> _Analysis_OpenPositionAnalysis_TimeInTrade_PercentOfAverage = new List<double>();

    #endregion
    #region EfficiencyAnalisys



    #region TotalEfficiency

    private List<double> _Analysis_EfficiencyAnalisys_TotalEfficiency_AverageTotalEfficiency = new List<double>();

    private List<double> _Analysis_EfficiencyAnalisys_TotalEfficiency_AvgTrade1STDEV_1Value = new List<double>();

    private List<double> _Analysis_EfficiencyAnalisys_TotalEfficiency_AvgTrade1STDEV_2Value = new List<double>();

    private List<double> _Analysis_EfficiencyAnalisys_TotalEfficiency_1StdDeviationSTEDEV = new List<double>();


    private List<double> _Analysis_EfficiencyAnalisys_TotalEfficiency_CoefficientOfVariation = new List<double>();


    #endregion

    #region EntryEfficiency

    private List<double> _Analysis_EfficiencyAnalisys_EntryEfficiency_AverageEntryEfficiency = new List<double>();

    private List<double> _Analysis_EfficiencyAnalisys_EntryEfficiency_1StdDeviationSTDEV = new List<double>();

    private List<double> _Analysis_EfficiencyAnalisys_EntryEfficiency_AvgTrade1STDEV_1Value = new List<double>();

    private List<double> _Analysis_EfficiencyAnalisys_EntryEfficiency_AvgTrade1STDEV_2Value = new List<double>();


    private List<double> _Analysis_EfficiencyAnalisys_EntryEfficiency_CoefficientOfVariation = new List<double>();
    #endregion

    #region ExitEfficiency

    private List<double> _Analysis_EfficiencyAnalisys_ExitEfficiency_AverageExitEfficiency = new List<double>();

    private List<double> _Analysis_EfficiencyAnalisys_ExitEfficiency_1StdDeviationSTDEV = new List<double>();

    private List<double> _Analysis_EfficiencyAnalisys_ExitEfficiency_AvgTrade1STDEV_1Value = new List<double>();

    private List<double> _Analysis_EfficiencyAnalisys_ExitEfficiency_AvgTrade1STDEV_2Value = new List<double>();


    private List<double> _Analysis_EfficiencyAnalisys_ExitEfficiency_CoefficientOfVariation = new List<double>();



    #endregion

    #endregion

    private List<double> _Analysis_TotalTradeAnalysis_NumberOfTotalTrade = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_AverageTrade = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_1StdDeviationSTDEV = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_AvgTrade1STDEV_1Value = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_AvgTrade1STDEV_2Value = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_CoefficientOfVariation = new List<double>();

    private List<double> _analysis_TotalTradeAnalysis_RUNUP_MaximumRunUP = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_RUNUP_AverageRunUp = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_RUNUP_1STDDeviation = new List<double>();

    private List<DateTime> _Analysis_TotalTradeAnalysis_RUNUP_MaxRunUpDate = new List<DateTime>();

    private List<double> _Analysis_TotalTradeAnalysis_RUNUP_AvgTrade1STDEV_1Value = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_RUNUP_AvgTrade1STDEV_2Value = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_RUNUP_CoefficentOfVariation = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_DrawDown_MaximumDrawDown = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_DrawDown_AverageDrawDown = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_DrawDown_1StdDeviationSTDEV = new List<double>();

    private List<DateTime> _Analysis_TotalTradeAnalysis_DrawDown_MaxDrawdownDate = new List<DateTime>();

    private List<double> _Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1STDEV_1Value = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1STDEV_2Value = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_DrawDown_CoefficientOfVariation = new List<double>();
    private List<double> _Analysis_TotalTradeAnalysis_RewardRiskRatios_NetProfitLargestLoss = new List<double>();
    private List<double> _Analysis_TotalTradeAnalysis_RewardRiskRatios_AdjNetProfitLargestLoss = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_RewardRiskRatios_NetProfitMaxDrawDown = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_RewardRiskRatios_AdjNetProfitMaxDrawDown = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_OutlierTrades_PositiveOutliers_TotalTrades = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_OutlierTrades_PositiveOutliers_ProfitLoss = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_OutlierTrades_NegativeOutliers_TotalTrades = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_OutlierTrades_NegativeOutliers_ProfitLoss = new List<double>();


    private List<double> _Analysis_TotalTradeAnalysis_OutlierTrades_TotalOutliers_TotalTrades = new List<double>();

    private List<double> _Analysis_TotalTradeAnalysis_OutlierTrades_TotalOutliers_ProfitLoss = new List<double>();

    #region StrategyAnalysis


    private List<double> _Analysis_StrategyAnalysis_NetProfit = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_GrossProfit = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_GrossLoss = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_PercProfitable = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_RationAvgVsWinLoss = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_AnnualRateOfReturn = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_ReturnOnInitialCapital = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_ReturnOnMaxDrawdown = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_BuyHoldReturn = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_CumulativeReturn = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_AdjustedNetProfit = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_AdjustedGrossProfit = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_AdjustedGrossLoss = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_OpenPosition = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_InterestEarned = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_CommissionPaid = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_ProfitFactor = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_AdjystedProfitFactor = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_SharpeRatio = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_ReturnRetracementRatio = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_KRatio = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_RINAIndex = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_PercentInTheMarket = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_SelectNetProfit = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_SelectGrossProfit = new List<double>();

    private List<double> _Analysis_StrategyAnalysis_SelectGrossLoss = new List<double>();
    #endregion

    #endregion
    #region inputs
    private double _Settings_InitialCapital = 0;
    private double _Settings_Commission = 0;
    private double _Settings_Splippage = 0;
    private double _Settings_InterestRate = 0;
    private string _Settings_VersionType = "not specified";
    private string _Settings_VersionNumber = "not specified";
    private string _Settings_Symbol = "not specified";
    private string _Settings_SymbolName = "not specified";
    private string _Settings_Description = "not specified";
    private TimeFrame _Settings_Compression = default;
    private DateTime _Settings_StartDate = default;
    private DateTime _Settings_EndDate = default;
    private string _Settings_DisplayPeriods = "not specified";
    private double _Settings_NumberOfStandardDeviations = 0;

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    private List<beeScripts.Param> _Settings_ParamsList;

    #endregion

    #region SummaryResults

    #region Summary Short Trade
    private List<double> _Summary_ShortTrades_TotalNetProfit = new List<double>();
    private List<double> _Summary_ShortTrades_GrossProfit = new List<double>();
    private List<double> _Summary_ShortTrades_Commission = new List<double>();
    private List<double> _Summary_ShortTrades_ToltaNumOfTrades = new List<double>();
    private List<double> _Summary_ShortTrades_NumberWinningTrades = new List<double>();
    private List<double> _Summary_ShortTrades_AllTradeLargestWinningTrade = new List<double>();
    private List<double> _Summary_ShortTrades_AverageWinningTrade = new List<double>();
    private List<double> _Summary_ShortTrades_RatioAvgWinOnAvgLoss = new List<double>();
    private List<double> _Summary_ShortTrades_MaxConsecutiveWinners = new List<double>();
    private List<double> _Summary_ShortTrades_AvgNumBarWinners = new List<double>();
    private List<Double> _Summary_ShortTrades_MaxIntradayDrowDonn = new List<double>();
    private List<double> _Summary_ShortTrades_ProfiFactor = new List<double>();
    private List<double> _Summary_ShortTrades_AccountSizeRequired = new List<double>();
    private List<double> _Summary_ShortTrades_OpenPositionPL = new List<double>();
    private List<double> _Summary_ShortTrades_GrossLoss = new List<double>();
    private List<double> _Summary_ShortTrades_PercentProfitable = new List<double>();
    private List<double> _Summary_ShortTrades_NumberLosingTrade = new List<double>();
    private List<double> _Summary_ShortTrades_LargestLosingTrade = new List<double>();
    private List<double> _Summary_ShortTrades_AverageLosingTrade = new List<double>();
    private List<double> _Summary_ShortTrades_AvgTradeWinLoss = new List<double>();
    private List<double> _Summary_ShortTrades_MaxConsecLosers = new List<double>();
    private List<double> _Summary_ShortTrades_AvgNumBarsInLosers = new List<double>();
    private List<double> _Summary_ShortTrades_MaxNumContractsHelds = new List<double>();
    private List<double> _Summary_ShortTrades_ReturnOnAccount = new List<double>();

    #endregion
    #region Summary Long Trades
    private List<double> _Summary_LongTrades_TotalNetProfit = new List<double>();
    private List<double> _Summary_LongTrades_GrossProfit = new List<double>();
    private List<double> _Summary_LongTrades_Commission = new List<double>();
    private List<double> _Summary_LongTrades_ToltaNumOfTrades = new List<double>();
    private List<double> _Summary_LongTrades_NumberWinningTrades = new List<double>();
    private List<double> _Summary_LongTrades_AllTradeLargestWinningTrade = new List<double>();
    private List<double> _Summary_LongTrades_AverageWinningTrade = new List<double>();
    private List<double> _Summary_LongTrades_RatioAvgWinOnAvgLoss = new List<double>();
    private List<double> _Summary_LongTrades_MaxConsecutiveWinners = new List<double>();
    private List<double> _Summary_LongTrades_AvgNumBarWinners = new List<double>();
    private List<Double> _Summary_LongTrades_MaxIntradayDrowDonn = new List<double>();
    private List<double> _Summary_LongTrades_ProfiFactor = new List<double>();
    private List<double> _Summary_LongTrades_AccountSizeRequired = new List<double>();
    private List<double> _Summary_LongTrades_OpenPositionPL = new List<double>();

    private List<double> _Summary_Piramiding_NumberWinningTrades = new List<double>();
    private List<double> _Summary_Piramiding_AllTradeLargestWinningTrade = new List<double>();
    private List<double> _Summary_Piramiding_AverageWinningTrade = new List<double>();
    private List<double> _Summary_Piramiding_RatioAvgWinOnAvgLoss = new List<double>();
    private List<double> _Summary_Piramiding_MaxConsecutiveWinners = new List<double>();
    private List<double> _Summary_Piramiding_AvgNumBarWinners = new List<double>();

    private List<double> _Summary_LongTrades_GrossLoss = new List<double>();
    private List<double> _Summary_LongTrades_PercentProfitable = new List<double>();
    private List<double> _Summary_LongTrades_NumberLosingTrade = new List<double>();
    private List<double> _Summary_LongTrades_LargestLosingTrade = new List<double>();
    private List<double> _Summary_LongTrades_AverageLosingTrade = new List<double>();
    private List<double> _Summary_LongTrades_AvgTradeWinLoss = new List<double>();
    private List<double> _Summary_LongTrades_MaxConsecLosers = new List<double>();
    private List<double> _Summary_LongTrades_AvgNumBarsInLosers = new List<double>();
    private List<double> _Summary_LongTrades_MaxNumContractsHelds = new List<double>();
    private List<double> _Summary_LongTrades_ReturnOnAccount = new List<double>();

    private List<double> _Summary_Piramiding_PercentProfitable = new List<double>();
    private List<double> _Summary_Piramiding_NumberLosingTrade = new List<double>();
    private List<double> _Summary_Piramiding_LargestLosingTrade = new List<double>();
    private List<double> _Summary_Piramiding_AverageLosingTrade = new List<double>();
    private List<double> _Summary_Piramiding_AvgTradeWinLoss = new List<double>();
    private List<double> _Summary_Piramiding_MaxConsecLosers = new List<double>();
    private List<double> _Summary_Piramiding_AvgNumBarsInLosers = new List<double>();

    #endregion
    #region Summary All Trades
    private List<double> _Summary_AllTrades_TotalNetProfit = new List<double>();
    private List<double> _Summary_AllTrades_GrossProfit = new List<double>();
    private List<double> _Summary_AllTrades_Commission = new List<double>();
    private List<int> _Summary_AllTrades_ToltaNumOfTrades = new List<int>();
    private List<double> _Summary_AllTrades_NumberWinningTrades = new List<double>();
    private List<double> _Summary_AllTrades_LargestWinningTrade = new List<double>();
    private List<double> _Summary_AllTrades_AverageWinningTrade = new List<double>();
    private List<double> _Summary_AllTrades_RatioAvgWinOnAvgLoss = new List<double>();
    private List<double> _Summary_AllTrades_MaxConsecutiveWinners = new List<double>();
    private List<double> _Summary_AllTrades_AvgNumBarWinners = new List<double>();
    private List<Double> _Summary_AllTrades_MaxIntradayDrowDonn = new List<double>();
    private List<double> _Summary_AllTrades_ProfiFactor = new List<double>();
    private List<double> _Summary_AllTrades_AccountSizeRequired = new List<double>();
    private List<double> _Summary_AllTrades_OpenPositionPL = new List<double>();

    #endregion
    #region Summary All Trades

    private List<double> _Summary_AllTrades_GrossLoss = new List<double>();
    private List<double> _Summary_AllTrades_PercentProfitable = new List<double>();
    private List<double> _Summary_AllTrades_NumberLosingTrade = new List<double>();
    private List<double> _Summary_AllTrades_LargestLosingTrade = new List<double>();
    private List<double> _Summary_AllTrades_AverageLosingTrade = new List<double>();
    private List<double> _Summary_AllTrades_AvgTradeWinLoss = new List<double>();
    private List<double> _Summary_AllTrades_MaxConsecLosers = new List<double>();
    private List<double> _Summary_AllTrades_AvgNumBarsInLosers = new List<double>();

    #endregion
    #region Summary All Trades
    private List<double> _Summary_AllTrades_MaxNumContractsHelds = new List<double>();
    private List<double> _Summary_AllTrades_ReturnOnAccount = new List<double>();


    #endregion

    #endregion

    #region Support variables

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    private int _cursorIndex = 0;

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    private BackTestResults _BackTestResult;

    private List<Order> _orders = new List<Order>();
    public List<Trade> _Trades = new List<Trade>();

    #endregion

    #region IDisposable Support
    private bool disposedValue = false; // To detect redundant calls

    #endregion
  }
}
