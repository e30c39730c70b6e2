/*
 * Builds one StrategyPerformanceReport from a finished BackTestResults in a single static call,
 * and keeps no state between calls. The start and end of the period are found by scanning the keys
 * of the result's data series. Those dates, the tester's settings and a few headline metrics go to
 * the report constructor. The method then fills the report section by section: all trades, long,
 * short, strategy and efficiency analysis, total-trade analysis, pyramiding, win/loss and time
 * analysis, copying each metric from its matching result field with ToList. Last, the daily,
 * weekly, monthly, annual and consecutive-series collections are attached as they are, without
 * ToList.
 */
using System;
using System.Linq;


using System.Windows.Forms;


using beeHistoricalData;
using beeScripts2;
using DataFeed;

using fenviLin;
using Utility;
namespace beeAnalyzer
{
    public partial class Tools
    {
        /// <summary>
        /// Takes a finished back-test result and returns a new report; it only reads from the
        /// result and its tester. The result must carry a data series with at least one entry, a
        /// tester and non-null metric collections, because every step below dereferences or
        /// enumerates them without any check.
        /// </summary>
        public static StrategyPerformanceReport CreateStrategyPerformanceReport(BackTestResults MyBackTestResult)
        {
            // A second name for the same object as the parameter, not a copy; only the time-frame
            // lookup below goes through it, so both names see the same series.
            BackTestResults _mybtresult = MyBackTestResult;
            // The tester supplies the slippage, the starting capital and the parameter list handed
            // to the report constructor.
            var _MyBackTester = MyBackTestResult._MyBackTester;
            // The start of the period is the smallest key of the data series, found by a full scan
            // rather than by position, so it holds even if the series is not stored in key order.
            // On an empty series Min throws InvalidOperationException and no report is built.
            var Mydict = MyBackTestResult._SerieDati.SerieDati;
            DateTime MyStartDate = Mydict.Min(x => x.Key);
            // The same series is read again, and Max makes a second full pass to find the end of
            // the period. Example: keys of 3 Jan, 1 Jan and 5 Jan give a start of 1 Jan and an end
            // of 5 Jan.
            var Mydict2 = MyBackTestResult._SerieDati.SerieDati;
            DateTime MyEndDate = Mydict2.Max(x => x.Key);

            // The report's time frame is taken from the series' TimeFrameMin value, not from the
            // tester.
            TimeFrame tf = _mybtresult._SerieDati.TimeFrameMin;


            StrategyPerformanceReport MyReport = new StrategyPerformanceReport(MyBackTestResult._RelatedSubOrder,
                    MyBackTestResult._506_1_PercentProfitable,
                    0,
                    _MyBackTester._Slippage,
                    MyBackTestResult._003_3_LongTradeCommission,
                   Convert.ToDouble(_MyBackTester.CapitaleIniziale),
                    MyBackTestResult._001_1_TotalNetProfit,
                    MyBackTestResult._200_026_LT_PercentProfitable,
                    MyBackTestResult._201_026_ST_PercentProfitable,
                    MyBackTestResult._TS_ID,
                    tf,
                    MyStartDate,
                    GridPanel.Left_RightTagPerPoindBreak($"{MyEndDate}","-----",$"{MyStartDate}"),
                    MyEndDate,
                    2,
                    MyBackTestResult,
                    _MyBackTester.ParamsList
                    );

            // Orders is set again from the collection already passed to the constructor. Like the
            // trades below, it is assigned directly, without the ToList used for the metric lists.
            MyReport.Orders = MyBackTestResult._RelatedSubOrder;

            // Trades are likewise assigned directly from the result, without ToList.
            MyReport._Trades = MyBackTestResult._Trades;
            // From here on, each metric collection is copied into a new List with ToList. A later
            // change to a back-test collection therefore does not reach the report list, and a
            // report list can be edited without touching the result. ToList throws
            // ArgumentNullException if a source collection is null, which aborts the whole report.
            MyReport.SummaryAllTradesTotalNetProfit = MyBackTestResult._001_1_TotalNetProfit.ToList();
            MyReport.SummaryAllTradesGrossProfit = MyBackTestResult._003_1_GrossProfit.ToList();
            MyReport.SummaryAllTradesCommission = MyBackTestResult._003_2_AllTradeCommission.ToList();
            // The all-trades trade count is taken from the closed-trade count field.
            MyReport.SummaryAllTradesToltaNumOfTrades = MyBackTestResult._000_9_1_ClosedTradeCount.ToList();
            MyReport.SummaryAllTradesNumberWinningTrades = MyBackTestResult._500_1_NumberWinningTrade.ToList();
            MyReport.SummaryAllTradesLargestWinningTrade = MyBackTestResult._501_1_LargestWinningTrade.ToList();
            MyReport.SummaryAllTradesAverageWinningTrade = MyBackTestResult._502_1_AverageWinningTrade.ToList();
            MyReport.SummaryAllTradesRatioAvgWinOnAvgLoss = MyBackTestResult._503_1_RatioAvgWinAvgLoss.ToList();
            MyReport.SummaryAllTradesMaxConsecutiveWinners = MyBackTestResult._504_2_MaxConsecutiveWinner.ToList();
            MyReport.SummaryAllTradesAvgNumBarWinners = MyBackTestResult._505_1_AvgNumBarsInWinners.ToList();
            MyReport.SummaryAllTradesMaxIntradayDrowDonn = MyBackTestResult._018_1_MaxIntradayDrowdown.ToList();
            MyReport.SummaryAllTradesProfiFactor = MyBackTestResult._019_1_ProfictFactor.ToList(); //profit factor
            MyReport.SummaryAllTradesAccountSizeRequired = MyBackTestResult._021_3_AccountSizeRequired.ToList();
            MyReport.SummaryAllTradesOpenPositionPl = MyBackTestResult._000_3_CurrentPL.ToList();
            MyReport.SummaryAllTradesOpenPositionPl = MyBackTestResult._002_1_OpenPositionPL.ToList();
            MyReport.SummaryAllTradesGrossLoss = MyBackTestResult._004_1_GrossLoss.ToList();
            // The overall percent-profitable collection was already handed to the constructor as
            // the result's own object; here it is stored again as a separate copy.
            MyReport.SummaryAllTradesPercentProfitable = MyBackTestResult._506_1_PercentProfitable.ToList();
            MyReport.SummaryAllTradesNumberLosingTrade = MyBackTestResult._500_2_NumberLosingTrade.ToList();
            MyReport.SummaryAllTradesLargestLosingTrade = MyBackTestResult._508_1_LargestLosingTrade.ToList();
            MyReport.SummaryAllTradesAverageLosingTrade = MyBackTestResult._502_2_AveragLoosingTrade.ToList();
            MyReport.SummaryAllTradesAvgTradeWinLoss = MyBackTestResult._510_1_AverageTrade.ToList();
            MyReport.SummaryAllTradesMaxConsecLosers = MyBackTestResult._511_2_MaxConsecutiveLosers.ToList();
            MyReport.SummaryAllTradesAvgNumBarsInLosers = MyBackTestResult._512_1_AvgNumBarsInLosers.ToList();
            // Max contracts held and account size required are copied per section; the long and
            // short sections below each have their own versions of both.
            MyReport.SummaryAllTradesMaxNumContractsHelds = MyBackTestResult._020_1_MaxNumContractHeld.ToList();
            MyReport.SummaryAllTradesReturnOnAccount = MyBackTestResult._022_1_ReturnOnAccount.ToList();

            //Summary Long Trades
            MyReport.SummaryLongTradesTotalNetProfit = MyBackTestResult._200_001_LT_TotalNetProfit.ToList();
            // In the long-trade section, each property takes the long-only counterpart of an
            // all-trades metric from the _200 fields. Commission is the exception: it comes from
            // the long-trade commission field in the _003 group.
            MyReport.SummaryLongTradesGrossLoss = MyBackTestResult._200_0001_LT_GrossLoss.ToList();
            MyReport.SummaryLongTradesCommission = MyBackTestResult._003_3_LongTradeCommission.ToList();
            MyReport.SummaryLongTradesGrossProfit = MyBackTestResult._200_0002_LT_GrossProfit.ToList();
            MyReport.SummaryLongTradesOpenPositionPl = MyBackTestResult._200_002_LT_OpenPositionPL.ToList();
            MyReport.SummaryLongTradesToltaNumOfTrades = MyBackTestResult._200_0022_LT_TotalClosedTrade.ToList(); ;

            // The long percent-profitable collection is also a constructor argument; this property
            // gets an independent copy of it.
            MyReport.SummaryLongTradesPercentProfitable = MyBackTestResult._200_026_LT_PercentProfitable.ToList();
            MyReport.SummaryLongTradesNumberWinningTrades = MyBackTestResult._200_015_LT_NumberWinningTrade.ToList();
            MyReport.SummaryLongTradesNumberLosingTrade = MyBackTestResult._200_016_LT_NumberLosingTrade.ToList();
            MyReport.SummaryLongTradesAllTradeLargestWinningTrade = MyBackTestResult._200_017_LT_LargestWinningTrade.ToList();
            MyReport.SummaryLongTradesLargestLosingTrade = MyBackTestResult._200_027_LT_LargestLosingTrade.ToList();
            MyReport.SummaryLongTradesAverageWinningTrade = MyBackTestResult._200_018_LT_AverageWinningTrade.ToList();
            MyReport.SummaryLongTradesAverageLosingTrade = MyBackTestResult._200_019_LT_AverageLoosingTrade.ToList();
            MyReport.SummaryLongTradesRatioAvgWinOnAvgLoss = MyBackTestResult._200_020_LT_RatioAvgWinAvgLoss.ToList();
            MyReport.SummaryLongTradesAvgTradeWinLoss = MyBackTestResult._200_028_LT_AverageTrade.ToList();
            MyReport.SummaryLongTradesMaxConsecutiveWinners = MyBackTestResult._200_022_LT_MaxConsecutiveWinner.ToList();
            MyReport.SummaryLongTradesMaxConsecLosers = MyBackTestResult._200_030_LT_MaxConsecutiveLosers.ToList();
            MyReport.SummaryLongTradesAvgNumBarWinners = MyBackTestResult._200_025_LT_AvgNumBarsInWinners.ToList();
            MyReport.SummaryLongTradesAvgNumBarsInLosers = MyBackTestResult._200_031_LT_AvgNumBarsInLosers.ToList();
            MyReport.SummaryLongTradesMaxIntradayDrowDonn = MyBackTestResult._200_032_LT_MaxIntradayDrowdown.ToList();
            MyReport.SummaryLongTradesProfiFactor = MyBackTestResult._200_033_LT_ProfictFactor.ToList(); //Profict Factor
            MyReport.SummaryLongTradesMaxNumContractsHelds = MyBackTestResult._200_034_LT_MaxNumContractHeld.ToList();
            MyReport.SummaryLongTradesAccountSizeRequired = MyBackTestResult._200_035_LT_AccountSizeRequired.ToList();
            MyReport.SummaryLongTradesReturnOnAccount = MyBackTestResult._200_036_LT_ReturnOnAccount.ToList();


            // The short-trade section mirrors the long one property for property, taking values
            // from the _201 short-trade fields, with commission again from the _003 group.
            MyReport.SummaryShortTradesTotalNetProfit = MyBackTestResult._201_001_ST_TotalNetProfit.ToList();
            MyReport.SummaryShortTradesGrossLoss = MyBackTestResult._201_0001_ST_GrossLoss.ToList();
            MyReport.SummaryShortTradesCommission = MyBackTestResult._003_4_ShortTradeCommission.ToList();
            MyReport.SummaryShortTradesGrossProfit = MyBackTestResult._201_0002_ST_GrossProfit.ToList();
            MyReport.SummaryShortTradesOpenPositionPl = MyBackTestResult._201_002_ST_OpenPositionPL.ToList();
            MyReport.SummaryShortTradesToltaNumOfTrades = MyBackTestResult._201_0022_ST_TotalClosedTrade.ToList(); ; ;

            // As on the long side, the short percent-profitable collection reaches the constructor
            // directly and this property as a copy.
            MyReport.SummaryShortTradesPercentProfitable = MyBackTestResult._201_026_ST_PercentProfitable.ToList();
            MyReport.SummaryShortTradesNumberWinningTrades = MyBackTestResult._201_015_ST_NumberWinningTrade.ToList();
            MyReport.SummaryShortTradesNumberLosingTrade = MyBackTestResult._201_016_ST_NumberLosingTrade.ToList();
            MyReport.SummaryShortTradesAllTradeLargestWinningTrade = MyBackTestResult._201_017_ST_LargestWinningTrade.ToList();
            MyReport.SummaryShortTradesLargestLosingTrade = MyBackTestResult._201_027_ST_LargestLosingTrade.ToList();
            MyReport.SummaryShortTradesAverageWinningTrade = MyBackTestResult._201_018_ST_AverageWinningTrade.ToList();
            // The losing-trade average and the win/loss ratio follow the same order as in the long
            // section, so the two sections can be compared line by line.
            MyReport.SummaryShortTradesAverageLosingTrade = MyBackTestResult._201_019_ST_AverageLoosingTrade.ToList();
            MyReport.SummaryShortTradesRatioAvgWinOnAvgLoss = MyBackTestResult._201_020_ST_RatioAvgWinAvgLoss.ToList();
            MyReport.SummaryShortTradesAvgTradeWinLoss = MyBackTestResult._201_028_ST_AverageTrade.ToList();
            MyReport.SummaryShortTradesMaxConsecutiveWinners = MyBackTestResult._201_022_ST_MaxConsecutiveWinner.ToList();
            MyReport.SummaryShortTradesMaxConsecLosers = MyBackTestResult._201_030_ST_MaxConsecutiveLosers.ToList();
            MyReport.SummaryShortTradesAvgNumBarWinners = MyBackTestResult._201_025_ST_AvgNumBarsInWinners.ToList();
            MyReport.SummaryShortTradesAvgNumBarsInLosers = MyBackTestResult._201_031_ST_AvgNumBarsInLosers.ToList();
            MyReport.SummaryShortTradesMaxIntradayDrowDonn = MyBackTestResult._201_032_ST_MaxIntradayDrowdown.ToList();
            MyReport.SummaryShortTradesProfiFactor = MyBackTestResult._201_033_ST_ProfictFactor.ToList(); //Profict Factor
            MyReport.SummaryShortTradesMaxNumContractsHelds = MyBackTestResult._201_034_ST_MaxNumContractHeld.ToList();
            MyReport.SummaryShortTradesAccountSizeRequired = MyBackTestResult._201_035_ST_AccountSizeRequired.ToList();
            MyReport.SummaryShortTradesReturnOnAccount = MyBackTestResult._201_036_ST_ReturnOnAccount.ToList();



            //Analysis Strategy

            MyReport.Analysis_StrategyAnalysis_NetProfit = MyBackTestResult._001_1_TotalNetProfit.ToList();
            // Net profit, gross profit and gross loss in this section reuse the sources of the
            // all-trades summary. Because each ToList makes its own list, the two sections hold
            // equal but separate lists, and editing one does not change the other.
            MyReport.Analysis_StrategyAnalysis_GrossProfit = MyBackTestResult._003_1_GrossProfit.ToList();
            MyReport.Analysis_StrategyAnalysis_GrossLoss = MyBackTestResult._004_1_GrossLoss.ToList();
            // Percent profitable and the win/loss ratio in this section are read from the
            // pyramiding fields, the same sources the pyramiding summary uses further down.
            MyReport.Analysis_StrategyAnalysis_PercProfitable = MyBackTestResult._006_1_piramidingPercentProfitable.ToList();
            MyReport.Analysis_StrategyAnalysis_RationAvgVsWinLoss = MyBackTestResult._013_1_piramidingRatioAvgWinAvgLoss.ToList();
            MyReport.Analysis_StrategyAnalysis_AnnualRateOfReturn = MyBackTestResult._035_1_AnnualRateOfReturn.ToList();
            MyReport.Analysis_StrategyAnalysis_ReturnOnInitialCapital = MyBackTestResult._033_1_ReturnOnInitialCapital.ToList();
            MyReport.Analysis_StrategyAnalysis_ReturnOnMaxDrawdown = MyBackTestResult._037_1_ReturnOnMaxDorwDown.ToList();
            MyReport.Analysis_StrategyAnalysis_BuyHoldReturn = MyBackTestResult._039_1_BuyHoldReturn.ToList();
            MyReport.Analysis_StrategyAnalysis_CumulativeReturn = MyBackTestResult._041_1_CumulativeReturn.ToList();
            MyReport.Analysis_StrategyAnalysis_AdjustedNetProfit = MyBackTestResult._049_3_AdjustedNetProfit.ToList();
            MyReport.Analysis_StrategyAnalysis_AdjustedGrossProfit = MyBackTestResult._045_1_AdjustedGrossProfit.ToList();
            MyReport.Analysis_StrategyAnalysis_AdjustedGrossLoss = MyBackTestResult._047_1_AdjustedGrossLoss.ToList();
            // Open position here reads the current P/L field, the same source the open-position
            // analysis uses for its unrealized P/L.
            MyReport.Analysis_StrategyAnalysis_OpenPosition = MyBackTestResult._000_3_CurrentPL.ToList();
            MyReport.Analysis_StrategyAnalysis_InterestEarned = MyBackTestResult._030_1_InterestEarned.ToList();
            MyReport.Analysis_StrategyAnalysis_CommissionPaid = MyBackTestResult._031_1_CommissionPaid.ToList();
            // Profit factor is read from the same field as in the all-trades summary; the adjusted
            // profit factor comes from the _049 group.
            MyReport.Analysis_StrategyAnalysis_ProfitFactor = MyBackTestResult._019_1_ProfictFactor.ToList();
            MyReport.Analysis_StrategyAnalysis_AdjystedProfitFactor = MyBackTestResult._049_2_AdjustedProfictFactor.ToList();
            MyReport.Analysis_StrategyAnalysis_SharpeRatio = MyBackTestResult._034_1_SharpyRatio.ToList();
            MyReport.Analysis_StrategyAnalysis_ReturnRetracementRatio = MyBackTestResult._036_1_ReturnRetracementRatio.ToList();
            MyReport.Analysis_StrategyAnalysis_KRatio = MyBackTestResult._038_1_KRatio.ToList();
            MyReport.Analysis_StrategyAnalysis_RinaIndex = MyBackTestResult._040_1_RINAIndex.ToList();
            MyReport.Analysis_StrategyAnalysis_PercentInTheMarket = MyBackTestResult._042_1_PercentInTheMarket.ToList();
            MyReport.Analysis_StrategyAnalysis_SelectNetProfit = MyBackTestResult._044_1_SelectNetProfit.ToList();
            MyReport.Analysis_StrategyAnalysis_SelectGrossProfit = MyBackTestResult._046_1_SelectGrossProfit.ToList();
            MyReport.Analysis_StrategyAnalysis_SelectGrossLoss = MyBackTestResult._048_1_SelectGrossLoss.ToList();


            //Efficiency Analisys
            MyReport.Analysis_EfficiencyAnalisys_TotalEfficiency_AverageTotalEfficiency = MyBackTestResult._071_1_AverageTotalEfficiency.ToList();
            // Efficiency metrics come in three parallel blocks: total, entry and exit. Each block
            // has an average, a standard deviation, a pair of values kept in separate _1VAL and
            // _2VAL fields, and a coefficient of variation.
            MyReport.Analysis_EfficiencyAnalisys_TotalEfficiency_1StdDeviationStedev = MyBackTestResult._072_1_1StdDeviationSTDDEVTotalEff.ToList();
            MyReport.Analysis_EfficiencyAnalisys_TotalEfficiency_AvgTrade1Stdev_1VALUE = MyBackTestResult._073_1_Avgtrade1STDDEVTotalEff_1VAL.ToList();
            MyReport.Analysis_EfficiencyAnalisys_TotalEfficiency_AvgTrade1Stdev_2VALUE = MyBackTestResult._073_2_Avgtrade1STDDEVTotalEff_2VAL.ToList();
            MyReport.Analysis_EfficiencyAnalisys_TotalEfficiency_CoefficientOfVariation = MyBackTestResult._074_1_CoefficientOfVariation.ToList();
            MyReport.Analysis_EfficiencyAnalisys_EntryEfficiency_AverageEntryEfficiency = MyBackTestResult._075_1_AverageEntryEfficiency.ToList();
            MyReport.Analysis_EfficiencyAnalisys_EntryEfficiency_1StdDeviationStdev = MyBackTestResult._076_1_1StdDeviationSTDDEVEntryEff.ToList();
            MyReport.Analysis_EfficiencyAnalisys_EntryEfficiency_AvgTrade1Stdev1Value = MyBackTestResult._077_1_AvgTrade1STDDEVEntryEff_1VAL.ToList();
            MyReport.Analysis_EfficiencyAnalisys_EntryEfficiency_AvgTrade1Stdev2Value = MyBackTestResult._077_2_AvgTrade1STDDEVEntryEff_2VAL.ToList();
            MyReport.Analysis_EfficiencyAnalisys_EntryEfficiency_CoefficientOfVariation = MyBackTestResult._078_1_CoefficientOfVariation.ToList();
            MyReport.Analysis_EfficiencyAnalisys_ExitEfficiency_AverageExitEfficiency = MyBackTestResult._079_1_AverageExitEfficiency.ToList();
            MyReport.Analysis_EfficiencyAnalisys_ExitEfficiency_1StdDeviationStdev = MyBackTestResult._080_1_StdDeviationSTDDEVExitEff.ToList();
            MyReport.Analysis_EfficiencyAnalisys_ExitEfficiency_AvgTrade1Stdev1Value = MyBackTestResult._081_1_AvgTrade1STDDEVExitEff_1VAL.ToList();
            MyReport.Analysis_EfficiencyAnalisys_ExitEfficiency_AvgTrade1Stdev2Value = MyBackTestResult._081_2_AvgTrade1STDDEVExitEff_2VAL.ToList();
            MyReport.Analysis_EfficiencyAnalisys_ExitEfficiency_CoefficientOfVariation = MyBackTestResult._082_1_CoefficientOfVariation.ToList();
            //Total Trade Analysis
            MyReport.Analysis_TotalTradeAnalysis_NumberOfTotalTrade = MyBackTestResult._005_1_TotalOpenedTrade.ToList();
            // This section's trade count comes from the opened-trade field, while the all-trades
            // summary counts closed trades. The average trade is the pyramiding average, which the
            // pyramiding summary also uses.
            MyReport.Analysis_TotalTradeAnalysis_AverageTrade = MyBackTestResult._049_1_piramidingAverageTrade.ToList();
            MyReport.Analysis_TotalTradeAnalysis_1StdDeviationStdev = MyBackTestResult._050_1_AVGTradeSTDDEV.ToList();
            MyReport.Analysis_TotalTradeAnalysis_AvgTrade1Stdev1Value = MyBackTestResult._051_1_1STDDeviationSTDEV_1VAL.ToList();
            MyReport.Analysis_TotalTradeAnalysis_AvgTrade1Stdev2Value = MyBackTestResult._051_2_1STDDeviationSTDEV_2VAL.ToList();
            MyReport.Analysis_TotalTradeAnalysis_CoefficientOfVariation = MyBackTestResult._052_1_CoefficientOfVariation.ToList();
            //Total Trade Analysis - Runup
            MyReport.Analysis_TotalTradeAnalysis_Runup_MaximumRunUp = MyBackTestResult._053_1_MaximumRunUp.ToList();
            // In the run-up block, the maximum-run-up date list is filled from the _055_2 field,
            // which sits in the result's standard-deviation group for run-up.
            MyReport.Analysis_TotalTradeAnalysis_Runup_AverageRunUp = MyBackTestResult._054_1_AverageRunUp.ToList();
            MyReport.Analysis_TotalTradeAnalysis_Runup_1StdDeviation = MyBackTestResult._055_1_1StdDeviationSTDDEVRunUp.ToList();
            MyReport.Analysis_TotalTradeAnalysis_Runup_MaxRunUpDate = MyBackTestResult._055_2_1StdDeviationSTDDEVRunUp_DATE.ToList();
            MyReport.Analysis_TotalTradeAnalysis_Runup_AvgTrade1Stdev1Value = MyBackTestResult._056_1_1AvgTradeSTDDEVRunUp_1VAL.ToList();
            MyReport.Analysis_TotalTradeAnalysis_Runup_AvgTrade1Stdev2Value = MyBackTestResult._056_2_1AvgTradeSTDDEVRunUp_2VAL.ToList();
            MyReport.Analysis_TotalTradeAnalysis_Runup_CoefficentOfVariation = MyBackTestResult._057_1_CoefficientOfVariationRunUp.ToList();
            //Total Trade Analysis - Drawdown
            MyReport.Analysis_TotalTradeAnalysis_DrawDown_MaximumDrawDown = MyBackTestResult._058_1_MaximumDrowDown.ToList();
            // The drawdown block follows the run-up layout, with its date list taken from _060_2.
            MyReport.Analysis_TotalTradeAnalysis_DrawDown_AverageDrawDown = MyBackTestResult._059_1_AverageDrowDown.ToList();
            MyReport.Analysis_TotalTradeAnalysis_DrawDown_1StdDeviationStdev = MyBackTestResult._060_1_1StdDeviationSTDDEVDrawdown.ToList();
            MyReport.Analysis_TotalTradeAnalysis_DrawDown_MaxDrawdownDate = MyBackTestResult._060_2_1StdDeviationSTDDEVDrawdown_DATE.ToList();
            MyReport.Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1Stdev1Value = MyBackTestResult._061_1_AvgTrade1STDDEVDrawdown_1VAL.ToList();
            MyReport.Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1Stdev2Value = MyBackTestResult._061_2_AvgTrade1STDDEVDrawdown_2VAL.ToList();
            MyReport.Analysis_TotalTradeAnalysis_DrawDown_CoefficientOfVariation = MyBackTestResult._062_1_CoefficientOfVariation.ToList();
            //Total Trade Analysis - Reward Risk
            MyReport.Analysis_TotalTradeAnalysis_RewardRiskRatios_AdjNetProfitLargestLoss = MyBackTestResult._065_1_AdjNetPrftLargestLoss.ToList();
            // For the reward/risk ratios, the adjusted pair comes from _065 and _066 and the
            // unadjusted pair from _063 and _064.
            MyReport.Analysis_TotalTradeAnalysis_RewardRiskRatios_AdjNetProfitMaxDrawDown = MyBackTestResult._066_1_AdjNetPrftMaxDrawdown.ToList();
            MyReport.Analysis_TotalTradeAnalysis_RewardRiskRatios_NetProfitLargestLoss = MyBackTestResult._063_NetProfit_on_LargestLoss.ToList();
            MyReport.Analysis_TotalTradeAnalysis_RewardRiskRatios_NetProfitMaxDrawDown = MyBackTestResult._064_1_NetProfit_on_MaxDrowDown.ToList();
            //Total Trade Analysis -  Outlier Trades
            MyReport.Analysis_TotalTradeAnalysis_OutlierTrades_PositiveOutliers_TotalTrades = MyBackTestResult._068_1_PositiveOutliers_TOTALTRADES.ToList();
            // Outlier trade counts and profit/loss are copied in pairs for positive, negative and
            // total outliers.
            MyReport.Analysis_TotalTradeAnalysis_OutlierTrades_PositiveOutliers_ProfitLoss = MyBackTestResult._068_2_PositiveOutliers_PROFITLOSS.ToList();
            MyReport.Analysis_TotalTradeAnalysis_OutlierTrades_NegativeOutliers_TotalTrades = MyBackTestResult._069_1_NegativeNutliers_TOTALTRADES.ToList();
            MyReport.Analysis_TotalTradeAnalysis_OutlierTrades_NegativeOutliers_ProfitLoss = MyBackTestResult._069_2_NegativeNutliers_PROFITLOSS.ToList();
            MyReport.Analysis_TotalTradeAnalysis_OutlierTrades_TotalOutliers_TotalTrades = MyBackTestResult._070_1_TotalOutliers_TOTALTRADES.ToList();
            MyReport.Analysis_TotalTradeAnalysis_OutlierTrades_TotalOutliers_ProfitLoss = MyBackTestResult._070_2_TotalOutliers_PROFITLOSS.ToList();
            //Open Position Analysis
            MyReport.Analysis_OpenPositionAnalysis_UnrealizedPlOpenPosition = MyBackTestResult._000_3_CurrentPL.ToList();
            // The open-position analysis takes its first value from the current P/L source and the
            // other five from the _65x fields.
            MyReport.Analysis_OpenPositionAnalysis_UnrealizedPlAverageTrade = MyBackTestResult._651_1_OpenPos_UnrealizedPL_AverageTrade.ToList();
            MyReport.Analysis_OpenPositionAnalysis_UnrealizedPlPercentOfAverage = MyBackTestResult._652_1_OpenPos_UnrealizedPL_PercentOfAverage.ToList();
            MyReport.Analysis_OpenPositionAnalysis_TimeInTradeOpenPosition = MyBackTestResult._652_2_OpenPos_TimeInTrade_OpenPos.ToList();
            MyReport.Analysis_OpenPositionAnalysis_TimeInTradeAverageTrade = MyBackTestResult._653_1_OpenPos_TimeInTrade_AverageTrade.ToList();
            MyReport.Analysis_OpenPositionAnalysis_TimeInTradePercentOfAverage = MyBackTestResult._654_1_OpenPos_TimeInTrade_PercentOfAverage.ToList();


            //Summary Piramiding
            MyReport.Summary_Piramiding_NumberWinningTrades = MyBackTestResult._007_1_piramidingNumberWinningTrade.ToList();
            // The ratio, percent-profitable and average-trade lists in the pyramiding summary are
            // separate copies of sources already used in the strategy and total-trade analysis.
            MyReport.Summary_Piramiding_LargestWinningTrade = MyBackTestResult._009_1_piramidingLarghestWinningTrade.ToList();
            MyReport.Summary_Piramiding_AverageWinningTrade = MyBackTestResult._011_1_piramidingAverageWinningTrade.ToList();
            MyReport.Summary_Piramiding_RatioAvgWinOnAvgLoss = MyBackTestResult._013_1_piramidingRatioAvgWinAvgLoss.ToList();
            MyReport.Summary_Piramiding_MaxConsecutiveWinners = MyBackTestResult._014_2_piramidingMaxConsecutiveWinner.ToList();
            MyReport.Summary_Piramiding_AvgNumBarWinners = MyBackTestResult._016_1_piramidingAvgNumBarsInWinners.ToList();
            MyReport.Summary_Piramiding_PercentProfitable = MyBackTestResult._006_1_piramidingPercentProfitable.ToList();
            MyReport.Summary_Piramiding_NumberLosingTrade = MyBackTestResult._008_1_piramidingNumberLosingTrade.ToList();
            MyReport.Summary_Piramiding_LargestLosingTrade = MyBackTestResult._010_1_piramidingLarghestLosingTrade.ToList();
            MyReport.Summary_Piramiding_AverageLosingTrade = MyBackTestResult._012_1_piramidingAverageLosingTrade.ToList();
            MyReport.Summary_Piramiding_AvgTradeWinLoss = MyBackTestResult._049_1_piramidingAverageTrade.ToList();
            MyReport.Summary_Piramiding_MaxConsecLosers = MyBackTestResult._015_2_piramidingMaxConsecutiveLosers.ToList();
            MyReport.Summary_Piramiding_AvgNumBarsInLosers = MyBackTestResult._017_1_piramidingAvgNumBarsInLosers.ToList();

            //Win Loss Winning Trade Analysis
            MyReport.WinLossWinningTradeAnalysisNumberoOfWinningTrades = MyBackTestResult._551_1_NumberWinningTrade.ToList();
            // Win/loss analysis alternates each winning-trade property with its losing-trade
            // counterpart, all filled from the _55x fields. The plus and minus one-deviation
            // values map to the 1Value and 2Value properties respectively.
            MyReport.WinLossLosingTradeAnalysisNumberoOfLosingTrades = MyBackTestResult._551_2_NumberLosingTrade.ToList();
            MyReport.WinLossWinningTradeAnalysisAvgWinningTrade = MyBackTestResult._552_1_AverageWinningTrade.ToList();
            MyReport.WinLossLosingTradeAnalysisAvgLosingTrade = MyBackTestResult._552_2_AverageLoosingTrade.ToList();
            MyReport.WinLossWinningTradeAnalysis1StdDeviationStdev = MyBackTestResult._553_1_OneSTDEVWinningTrade.ToList();
            MyReport.WinLossLosingTradeAnalysis1StdDeviationStdev = MyBackTestResult._553_2_OneSTDEVLoosingTrade.ToList();
            MyReport.WinLossWinningTradeAnalysisLargestProfit = MyBackTestResult._554_1_LargestWinningTrade.ToList();
            MyReport.WinLossLosingTradeAnalysisLargestLoss = MyBackTestResult._554_2_LargestLoosingTrade.ToList();
            MyReport.WinLossWinningTradeAnalysisLargestProfitPercOfNetProfit = MyBackTestResult._555_1_LargestWinningTradeOnTotalNetProfit.ToList();
            MyReport.WinLossLosingTradeAnalysisPercOfNetProfitLargestLoss = MyBackTestResult._555_2_LargestLoosingTradeOnTotalNetProfit.ToList();
            MyReport.WinLossWinningTradeAnalysisAvgWin1Stdev1Value = MyBackTestResult._553_3_AverageWinningTradePLUS1STDEV.ToList();
            MyReport.WinLossLosingTradeAnalysisAvgLoss1Stdev1Value = MyBackTestResult._553_5_AverageLoosingTradePLUS1STDEV.ToList();
            MyReport.WinLossWinningTradeAnalysisAvgWin1Stdev2Value = MyBackTestResult._553_4_AverageWinningTradeMINUS1STDEV.ToList();
            MyReport.WinLossLosingTradeAnalysisAvgLoss1Stdev2Value = MyBackTestResult._553_6_AverageLoosingTradeMINUS1STDEV.ToList();
            MyReport.WinLossWinningTradeAnalysisCoefficientOfVariation = MyBackTestResult._556_1_CoefficientOfVariationWinningTrade.ToList();
            MyReport.WinLossLosingTradeAnalysisCoefficientOfVariation = MyBackTestResult._556_2_CoefficientOfVariationLosingTrade.ToList();
            // Largest consecutive profit and loss come from _557_3 and _557_4, and their shares of
            // net profit from _558.
            MyReport.WinLossWinningTradeAnalysisLargestConsecutiveProfit = MyBackTestResult._557_3_LargestConsecutiveWinningTrade.ToList();
            MyReport.WinLossLosingTradeAnalysisLargestConsecLoss = MyBackTestResult._557_4_LargestConsecutiveLosingTrade.ToList();
            MyReport.WinLossWinningTradeAnalysisLargestConsecutiveProfitPercOfNetProfit = MyBackTestResult._558_1_LargestConsecutiveWinningTradeOnTotalNetProfit.ToList();
            MyReport.WinLossLosingTradeAnalysisPercOfNetProfitLargestConsecLoss = MyBackTestResult._558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit.ToList();

            //Time Time Analisys 
            MyReport.TimeTimeAnalisysTradingPeriodYears = MyBackTestResult._601_1_Years.ToList();
            // Time analysis copies the trading-period lengths in years, months, weeks and days,
            // then time in the market and trade spacing.
            MyReport.TimeTimeAnalisysTradingPeriodMonth = MyBackTestResult._602_1_Months.ToList();
            MyReport.TimeTimeAnalisysTradingPeriodWeeks = MyBackTestResult._603_1_Weeks.ToList();
            MyReport.TimeTimeAnalisysTradingPeriodDays = MyBackTestResult._604_1_Days.ToList();
            MyReport.TimeTimeAnalisysTimeInTheMarket = MyBackTestResult._605_1_TimeInTheMarket.ToList();
            MyReport.TimeTimeAnalisysPercentInTheMarket = MyBackTestResult._605_2_PercentInTheMarket.ToList();
            MyReport.TimeTimeAnalisysLongestFlatPeriod = MyBackTestResult._605_3_LongestFlatPeriod.ToList();
            // Average time in and between trades is followed by the same pair for winning and then
            // for losing trades.
            MyReport.TimeTimeAnalisysAvgTimeInTrades = MyBackTestResult._606_1_AverageTimeInTrades.ToList();
            MyReport.TimeTimeAnalisysAvgTimeBetweenTrades = MyBackTestResult._607_1_AverageTimeBeatweenTrades.ToList();
            MyReport.TimeTimeAnalisysAvgTimeInWinningTrades = MyBackTestResult._607_2_AverageTimeInWinningTrades.ToList();
            MyReport.TimeTimeAnalisysAvgTimeBetweenWinningTrades = MyBackTestResult._608_1_AverageTimeBeatweenWinningTrades.ToList();
            MyReport.TimeTimeAnalisysAvgTimeInLosingTrades = MyBackTestResult._609_1_AverageTimeInLoosingTrades.ToList();
            MyReport.TimeTimeAnalisysAvgTimeBetweenLosingTrades = MyBackTestResult._610_1_AverageTimeBetweenLosingTrades.ToList();
            MyReport.TimeEquityCurveAnalysisAvgTimeBetweenPeaksDays = MyBackTestResult._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS.ToList();
            // The equity-curve lines store the daily maximum run-up and drawdown as three lists
            // each: the amount, its date and its percentage, mapped to the 1Value, 2Value and
            // 3Value properties.
            MyReport.TimeEquityCurveAnalysisMaximumEquityRunUpDaily1Value = MyBackTestResult._612_1_MaximumEquityRunUpDAYLI.ToList();
            MyReport.TimeEquityCurveAnalysisMaximumEquityRunUpDaily2Value = MyBackTestResult._613_1_MaximumEquityRunUpDAYLI_DATE.ToList();
            MyReport.TimeEquityCurveAnalysisMaximumEquityRunUpDaily3Value = MyBackTestResult._614_1_MaximumEquityRunUpDAYLI_PERCENTUAL.ToList();
            MyReport.TimeEquityCurveAnalysisMaximumEquitydrawDownDaily1Value = MyBackTestResult._615_1_MaximumEquityDrawdownDAYLI.ToList();
            MyReport.TimeEquityCurveAnalysisMaximumEquitydrawDownDaily2Value = MyBackTestResult._616_1_MaximumEquityDrawdownDAYLI_DATE.ToList();
            MyReport.TimeEquityCurveAnalysisMaximumEquitydrawDownDaily3Value = MyBackTestResult._617_1_MaximumEquityDrawdownDAYLI_PERCENTUAL.ToList();



            //Daily
            MyReport.Daily_DailyAnalysis_MarketToMarket = MyBackTestResult._Liste_DayliAnalysi;
            // From the daily section on, collections are assigned as they are, without ToList, so
            // the report holds the objects the result exposes rather than new lists. No null check
            // is made here.
            MyReport._Daily_Lazy_Liste_DayliAnalysi = MyBackTestResult._Lazy_Liste_DayliAnalysi;
            MyReport._Daily_Lazy_Liste_DayliAnalysi_RollingPeriod = MyBackTestResult._Lazy_Liste_DayliAnalysi_RollingPeriod;

            //Weekly
            MyReport.Weekly_WeeklyAnalysisMarketToMarket = MyBackTestResult._Liste_WeeklyAnalysi;
            // The weekly section pairs the weekly list with its _Lazy_ companions for the period
            // and the rolling period, the same layout as the daily section.
            MyReport._Weekly_Lazy_WeeklyAnalysisMarketToMarket = MyBackTestResult._Lazy_Liste_WeeklyAnalysi;
            MyReport._Weekly_Lazy_WeeklyRollingPeriodAnalysisMarketToMarket = MyBackTestResult._Lazy_Liste_WeeklyRollingAnalysi;

            //Monthly
            MyReport.Monthly_MonthlyPeriodAnalysisMarketToMarket = MyBackTestResult._Liste_MonthlyPeriodAnalysisAnalysi;
            // The monthly section has two lists, one for the period and one for the average.
            MyReport.Monthly_MonthlyAverageAnalysisMarketToMarket = MyBackTestResult._Liste_MonthlyAverageAnalysisAnalysi;

            // The two lazy monthly members follow the plain ones; the rolling-period member is
            // stored under a MonthlyGrades name.
            MyReport._Monthly_Lazy_MonthlyPeriodAnalysisMarketToMarket = MyBackTestResult._Lazy_Liste_MonthlyPeriodAnalysisAnalysi;
            MyReport._Monthly_Lazy_MonthlyAverageAnalysisMarketToMarket = MyBackTestResult._Lazy_Liste_MonthlyAverageAnalysisAnalysi;
            MyReport._MonthlyGrades_Lazy_MonthlyRollingPeriodAnalysisMarketToMarket = MyBackTestResult._Lazy_Liste_MonthlyRollingPeriodAnalysi;


            //Annual
            MyReport.Annual_AnnualTradingSummary_AnnualAnalysis_MarketToMarket = MyBackTestResult._Liste_AnnualAnalysi;
            // The annual section keeps the weekly layout: one list plus _Lazy_ companions for the
            // year and the rolling period.
            MyReport._Annual_Lazy_AnnualTradingSummary_AnnualAnalysisMarketToMarket = MyBackTestResult._Lazy_Liste_AnnualAnalysi;
            MyReport._Annual_Lazy_AnnualTradingSummary_AnnualRollingPeriodAnalysisMarketToMarket = MyBackTestResult._Lazy_Liste_AnnualRollingAnalysi;


            //Consecutive Winning / Losing Series
            MyReport.WinLossWinningTradeAnalysisConsecutiveWinningSeriesData = MyBackTestResult._Liste_WinAnalysi;
            // Both the consecutive winning and the consecutive losing series data go to properties
            // named with the winning-trade analysis prefix.
            MyReport.WinLossWinningTradeAnalysisConsecutiveLosingSeriesData = MyBackTestResult._Liste_LoosAnalysi;

            // Nothing is cached in Tools, so each call builds a new report and repeats the min/max
            // scans and every list copy.
            return MyReport;
        }
    }


}
