/*
 * Puts one iteration slot of a BackTestResults into its starting state, before any trade for that
 * slot has been processed. Almost every counter, sum, ratio and statistic at index a is zeroed,
 * flags become false, dates DateTime.MinValue and time spans TimeSpan.Zero. Only a few entries
 * take real values: PValue comes from the order, the equity line and its absolute max and min come
 * from the initial capital, and the flat-period fields come from the gap between the simulation
 * start and the order's signal execution date. The order object is read for just those two
 * members, PValue and Data_Esecuzione_Segnale, and is not modified.
 */
using fenviLin.Func;
using fenviLin.TradingObjects;
using beeScripts;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic;
using System;
using System.Globalization;
using static fenviLin.Func.FUNCTs;

namespace fenviLin {
    /// <summary>
    /// Object BackTester_AGGREGATE_Vectors.
    /// </summary>
    public partial class BackTester_AGGREGATE_Vectors : BackTester {
        /// <summary>
        /// This method ensures that the structure of the BackTestResults object is properly arranged for calculations involving an OpenPosition.
        /// </summary>
        /// <param name="indiceDiIterazioneDaAssegnare"> assigned iteration of the strategy  </param>
        /// <param name="BT_Results"> Backtest results structure of the Backtest object, involved into the analysis  </param>
        /// <param name="po"> Current order object, depending on the of the input variable indiceDiIterazioneDaAssegnare  </param>
        /// <param name="DataInizialeTS">Initial simulation date  </param>
        private void AggiungiFillerConsecutivo(int indiceDiIterazioneDaAssegnare, BackTestResults BT_Results, Order po, DateTime DataInizialeTS) {
            // Short aliases keep the long list of assignments below readable; a is the slot being
            // written in every per-iteration vector.
            var a = indiceDiIterazioneDaAssegnare;
            var t = BT_Results;

            // Position state starts empty: no quantity held, no average load or close price, no
            // current or open P/L, so the first order processed for this slot starts from a flat
            // position.
            t._000_1_QuantitaTOTInPortafoglio[a] = 0d;

            t._000_2_PrezzoMedioDiCarico[a] = 0d;

            t._000_3_CurrentPL[a] = 0d;

            t._000_4_QtaChiusura[a] = 0d;

            // PValue is the only numeric value taken from the order; every other numeric field
            // except the equity line starts at zero.
            t._000_5_PValue[a] = po.PValue;

            t._000_6_QuantitaProgressivaChiusura[a] = 0d;

            t._000_7_PrezzoMedioDiChiusura[a] = 0d;

            // The closed-trade flag and the integer closed-trade count both start at "nothing
            // closed yet", so closed-trade statistics only begin once a real close is recorded.
            t._000_8_ClosedTradeVector[a] = false;

            t._000_9_1_ClosedTradeCount[a] = 0;

            // The aggregate profit and loss accumulators start at zero so later bars can add to
            // them without carrying values from a previous iteration.
            t._002_1_OpenPositionPL[a] = 0d;

            t._003_1_GrossProfit[a] = 0d;

            t._004_1_GrossLoss[a] = 0d;

            t._001_1_TotalNetProfit[a] = 0d;

            // The equity line starts at the initial capital rather than zero, because equity is
            // capital plus net profit and net profit is still zero. CapitaleIniziale is a string
            // parsed with the invariant culture, so "10000.5" reads the same on every machine
            // locale; a non-numeric string makes double.Parse throw a FormatException and the
            // reset stops part way.
            t._001_2_EquityLine[a] = double.Parse(CapitaleIniziale, NumberFormatInfo.InvariantInfo);

            // The moving averages of the equity line start at zero, not at the starting equity.
            t._001_3_SMA_EquityLine[a] = 0d;

            t._001_4_EMA_EquityLine[a] = 0d;

            // Trade counters, durations and the running high/low used for run-up and drawdown all
            // start at zero before the first trade opens.
            t._005_1_TotalOpenedTrade[a] = 0d;

            t._005_1b_barIndex_aperturaCurrentTrade[0] = -1;

            t._005_2_TotalTradeChangeDate[a] = DateTime.MinValue;

            t._005_3_MaxQtaTOTInLastTrade[a] = 0d;

            t._005_4_ClosedPartialTradeVector[a] = false;

            t._005_5_H_Max[a] = 0d;

            t._005_6_L_Min[a] = 0d;

            t._005_8_TimeInPartialTrade[a] = 0d;

            t._005_9_TradeDuration[a] = 0d;

            t._005_10_TotalDaysInStrategy[a] = 0d;

            t._005_11_ClosedSubTradeCount[a] = 0d;

            // The pyramiding statistics per winning and losing trade (counts, largest, averages,
            // ratios, streaks, bars) all restart at zero for this slot.
            t._007_1_piramidingNumberWinningTrade[a] = 0d;

            t._007_2_NumberWinningBars[a] = 0d;

            t._007_3_TotalNumberWinningBars[a] = 0d;

            t._008_1_piramidingNumberLosingTrade[a] = 0d;

            t._008_2_NumberLosingBars[a] = 0d;

            t._008_3_TotalNumberLosingBars[a] = 0d;

            t._006_1_piramidingPercentProfitable[a] = 0d;

            t._009_1_piramidingLarghestWinningTrade[a] = 0d;

            t._010_1_piramidingLarghestLosingTrade[a] = 0d;

            t._011_1_piramidingAverageWinningTrade[a] = 0d;

            t._012_1_piramidingAverageLosingTrade[a] = 0d;

            t._013_1_piramidingRatioAvgWinAvgLoss[a] = 0d;

            t._014_1_piramidingConsecutiveWinnerTrade[a] = 0d;

            t._014_2_piramidingMaxConsecutiveWinner[a] = 0d;

            t._015_1_piramidingConsecutiveLoserTrade[a] = 0d;

            t._015_2_piramidingMaxConsecutiveLosers[a] = 0d;

            t._016_1_piramidingAvgNumBarsInWinners[a] = 0d;

            t._017_1_piramidingAvgNumBarsInLosers[a] = 0d;

            // Risk and return figures that depend on closed trades (drawdown, profit factor,
            // contracts held, investment value, account size, returns) start at zero until trades
            // fill them in.
            t._018_1_MaxIntradayDrowdown[a] = 0d;

            t._019_1_ProfictFactor[a] = 0d;

            t._020_1_MaxNumContractHeld[a] = 0d;

            t._021_1_ValoreInvestimento[a] = 0d;

            t._021_2_maxValoreInvestimento[a] = 0d;

            t._021_3_AccountSizeRequired[a] = 0d;

            t._022_1_ReturnOnAccount[a] = 0d;

            t._023_1_percProfit[a] = 0d;

            t._023_2_percProfitTRADE[a] = 0d;

            t._024_1_CumProfit[a] = 0d;

            t._025_1_RunUp[a] = 0d;

            t._025_2_SommaRunUp[a] = 0d;

            t._026_1_DrowDown[a] = 0d;

            t._026_1_1_LT_DrowDown[0] = 0d;
            t._026_1_2_ST_DrowDown[0] = 0d;

            t._026_2_SommaDrowDown[a] = 0d;

            t._027_1_EntryEfficiency[a] = 0d;

            t._028_1_ExitEfficiency[a] = 0d;

            t._029_1_TotalEfficyency[a] = 0d;

            t._031_1_CommissionPaid[a] = 0d;

            t._033_1_ReturnOnInitialCapital[a] = 0d;

            t._035_1_AnnualRateOfReturn[a] = 0d;

            t._037_1_ReturnOnMaxDorwDown[a] = 0d;

            t._045_1_AdjustedGrossProfit[a] = 0d;

            t._047_1_AdjustedGrossLoss[a] = 0d;

            t._049_1_piramidingAverageTrade[a] = 0d;

            t._053_1_MaximumRunUp[a] = 0d;

            t._054_1_AverageRunUp[a] = 0d;

            t._058_1_MaximumDrowDown[a] = 0d;

            t._059_1_AverageDrowDown[a] = 0d;

            t._063_NetProfit_on_LargestLoss[a] = 0d;

            t._064_1_NetProfit_on_MaxDrowDown[a] = 0d;

            // The running delta and mean for the total-efficiency standard deviation are seeded
            // from element 0 of the total-efficiency vector and of the delta vector, while M2 and
            // the deviation itself start at zero. When a is 0 both reads return the zero written
            // just above, so delta and mean start at zero.
            t._072_1_1StdDeviationSTDDEVTotalEff_Delta[a] = t._029_1_TotalEfficyency[0];

            t._072_1_1StdDeviationSTDDEVTotalEff_Mean[a] = t._072_1_1StdDeviationSTDDEVTotalEff_Delta[0];

            t._072_1_1StdDeviationSTDDEVTotalEff_M2[a] = 0d;

            t._072_1_1StdDeviationSTDDEVTotalEff[a] = 0d;

            t._073_1_Avgtrade1STDDEVTotalEff_1VAL[a] = 0d;

            t._073_1_Avgtrade1STDDEVTotalEff_1VAL[a] = 0d;

            t._074_1_CoefficientOfVariation[a] = 0d;

            t._075_1_AverageEntryEfficiency[a] = 0d;

            // Entry-efficiency delta and mean are seeded the same way, from element 0 of the
            // entry-efficiency vector and of the delta vector; for a equal to 0 this again gives
            // zero.
            t._076_1_1StdDeviationSTDDEVEntryEff_Delta[a] = t._027_1_EntryEfficiency[0];

            t._076_1_1StdDeviationSTDDEVEntryEff_Mean[a] = t._076_1_1StdDeviationSTDDEVEntryEff_Delta[0];

            t._076_1_1StdDeviationSTDDEVEntryEff_M2[a] = 0d;

            t._076_1_1StdDeviationSTDDEVEntryEff[a] = 0d;

            t._077_1_AvgTrade1STDDEVEntryEff_1VAL[a] = 0d;

            t._077_2_AvgTrade1STDDEVEntryEff_2VAL[a] = 0d;

            t._078_1_CoefficientOfVariation[a] = 0d;

            t._079_1_AverageExitEfficiency[a] = 0d;

            // The exit-efficiency delta and mean are seeded from the exit-efficiency vectors at
            // element 0, in the same way as the entry-efficiency trackers above.
            t._080_1_StdDeviationSTDDEVExitEff_Delta[a] = t._028_1_ExitEfficiency[0];

            t._080_1_StdDeviationSTDDEVExitEff_Mean[a] = t._080_1_StdDeviationSTDDEVExitEff_Delta[0];

            t._080_1_StdDeviationSTDDEVExitEff_M2[a] = 0d;

            t._080_1_StdDeviationSTDDEVExitEff[a] = 0d;

            t._081_1_AvgTrade1STDDEVExitEff_1VAL[a] = 0d;

            t._081_2_AvgTrade1STDDEVExitEff_2VAL[a] = 0d;

            t._082_1_CoefficientOfVariation[a] = 0d;

            // The efficiency sums start at zero; the average efficiencies are kept at zero beside
            // them until trades add to the sums.
            t._071_0_Sommatoria_Total_Efficiency[a] = 0d;

            t._075_0_Sommatoria_Entry_Efficiency[a] = 0d;

            t._079_0_Sommatoria_Exit_Efficiency[a] = 0d;

            t._071_1_AverageTotalEfficiency[a] = 0d;

            // Commission totals for all, long and short trades start at zero so each iteration
            // reports only its own commissions.
            t._003_2_AllTradeCommission[a] = 0d;

            t._003_3_LongTradeCommission[a] = 0d;

            t._003_4_ShortTradeCommission[a] = 0d;

            // The non-pyramiding trade statistics (wins, losses, largest, averages, streaks, bars,
            // percent profitable) start at zero for this slot.
            t._500_1_NumberWinningTrade[a] = 0d;

            t._501_1_LargestWinningTrade[a] = 0d;

            t._502_1_AverageWinningTrade[a] = 0d;

            t._503_1_RatioAvgWinAvgLoss[a] = 0d;

            t._504_1_ConsecutiveWinner[a] = 0d;

            t._504_2_MaxConsecutiveWinner[a] = 0d;

            t._505_1_AvgNumBarsInWinners[a] = 0d;

            t._506_1_PercentProfitable[a] = 0d;

            t._500_2_NumberLosingTrade[a] = 0d;

            t._508_1_LargestLosingTrade[a] = 0d;

            t._502_2_AveragLoosingTrade[a] = 0d;

            t._510_1_AverageTrade[a] = 0d;

            t._511_1_ConsecutiveLoserTrade[a] = 0d;

            t._511_2_MaxConsecutiveLosers[a] = 0d;

            t._512_1_AvgNumBarsInLosers[a] = 0d;

            // The _200_ fields hold the LT-labelled copies of the trade statistics and are reset
            // to zero exactly like the aggregate ones above.
            t._200_0001_LT_GrossLoss[a] = 0d;

            t._200_0002_LT_GrossProfit[a] = 0d;

            t._200_0003_LT_CommissionPaid[a] = 0d;

            t._200_001_LT_TotalNetProfit[a] = 0d;

            t._200_002_LT_OpenPositionPL[a] = 0d;

            t._200_0021_LT_TotalOpenedTrade[a] = 0d;

            t._200_0022_LT_TotalClosedTrade[a] = 0d;

            t._200_015_LT_NumberWinningTrade[a] = 0d;

            t._200_016_LT_NumberLosingTrade[a] = 0d;

            t._200_017_LT_LargestWinningTrade[a] = 0d;

            t._200_018_LT_AverageWinningTrade[a] = 0d;

            t._200_019_LT_AverageLoosingTrade[a] = 0d;

            t._200_020_LT_RatioAvgWinAvgLoss[a] = 0d;

            t._200_021_LT_ConsecutiveWinnerTrade[a] = 0d;

            t._200_022_LT_MaxConsecutiveWinner[a] = 0d;

            t._200_023_LT_NumBarsInWinnersTRADE[a] = 0d;

            t._200_024_LT_NumBarsInLooserTRADE[a] = 0d;

            t._200_025_LT_AvgNumBarsInWinners[a] = 0d;

            t._200_026_LT_PercentProfitable[a] = 0d;

            t._200_027_LT_LargestLosingTrade[a] = 0d;

            t._200_028_LT_AverageTrade[a] = 0d;

            t._200_029_LT_ConsecutiveLoserTrade[a] = 0d;

            t._200_030_LT_MaxConsecutiveLosers[a] = 0d;

            t._200_031_LT_AvgNumBarsInLosers[a] = 0d;

            t._200_032_LT_MaxIntradayDrowdown[a] = 0d;

            t._200_033_LT_ProfictFactor[a] = 0d;

            t._200_0331_LT_MaxQtaTOTInLastTrade[a] = 0d;

            t._200_034_LT_MaxNumContractHeld[a] = 0d;

            t._200_03404_LT_ValoreInvestimento[a] = 0d;

            t._200_03405_LT_maxValoreInvestimento[a] = 0d;

            t._200_035_LT_AccountSizeRequired[a] = 0d;

            t._200_036_LT_ReturnOnAccount[a] = 0d;

            // The _201_ fields hold the ST-labelled copies of the same statistics and are zeroed
            // in the same order as the _200_ block.
            t._201_0001_ST_GrossLoss[a] = 0d;

            t._201_0002_ST_GrossProfit[a] = 0d;

            t._201_0003_ST_CommissionPaid[a] = 0d;

            t._201_001_ST_TotalNetProfit[a] = 0d;

            t._201_002_ST_OpenPositionPL[a] = 0d;

            t._201_0021_ST_TotalOpenedTrade[a] = 0d;

            t._201_0022_ST_TotalClosedTrade[a] = 0d;

            t._201_015_ST_NumberWinningTrade[a] = 0d;

            t._201_016_ST_NumberLosingTrade[a] = 0d;

            t._201_017_ST_LargestWinningTrade[a] = 0d;

            t._201_018_ST_AverageWinningTrade[a] = 0d;

            t._201_019_ST_AverageLoosingTrade[a] = 0d;

            t._201_020_ST_RatioAvgWinAvgLoss[a] = 0d;

            t._201_021_ST_ConsecutiveWinnerTrade[a] = 0d;

            t._201_022_ST_MaxConsecutiveWinner[a] = 0d;

            t._201_023_ST_NumBarsInWinnersTRADE[a] = 0d;

            t._201_024_ST_NumBarsInLooserTRADE[a] = 0d;

            t._201_025_ST_AvgNumBarsInWinners[a] = 0d;

            t._201_026_ST_PercentProfitable[a] = 0d;

            t._201_027_ST_LargestLosingTrade[a] = 0d;

            t._201_028_ST_AverageTrade[a] = 0d;

            t._201_029_ST_ConsecutiveLoserTrade[a] = 0d;

            t._201_030_ST_MaxConsecutiveLosers[a] = 0d;

            t._201_031_ST_AvgNumBarsInLosers[a] = 0d;

            t._201_032_ST_MaxIntradayDrowdown[a] = 0d;

            t._201_033_ST_ProfictFactor[a] = 0d;

            t._201_0331_ST_MaxQtaTOTInLastTrade[a] = 0d;

            t._201_034_ST_MaxNumContractHeld[a] = 0d;

            t._201_03404_ST_ValoreInvestimento[a] = 0d;

            t._201_03405_ST_maxValoreInvestimento[a] = 0d;

            t._201_035_ST_AccountSizeRequired[a] = 0d;

            t._201_036_ST_ReturnOnAccount[a] = 0d;

            // The distribution statistics for winning and losing trades (counts, averages,
            // one-standard-deviation bands, extremes, coefficients of variation, consecutive sums)
            // start at zero, so none of them yields a band before trades exist.
            t._551_1_NumberWinningTrade[a] = 0d;

            t._551_2_NumberLosingTrade[a] = 0d;

            t._552_1_AverageWinningTrade[a] = 0d;

            t._552_2_AverageLoosingTrade[a] = 0d;

            t._553_1_OneSTDEVWinningTrade[a] = 0d;

            t._553_2_OneSTDEVLoosingTrade[a] = 0d;

            t._553_3_AverageWinningTradePLUS1STDEV[a] = 0d;

            t._553_4_AverageWinningTradeMINUS1STDEV[a] = 0d;

            t._553_5_AverageLoosingTradePLUS1STDEV[a] = 0d;

            t._553_6_AverageLoosingTradeMINUS1STDEV[a] = 0d;

            t._554_1_LargestWinningTrade[a] = 0d;

            t._554_2_LargestLoosingTrade[a] = 0d;

            t._555_1_LargestWinningTradeOnTotalNetProfit[a] = 0d;

            t._555_2_LargestLoosingTradeOnTotalNetProfit[a] = 0d;

            t._556_1_CoefficientOfVariationWinningTrade[a] = 0d;

            t._556_2_CoefficientOfVariationLosingTrade[a] = 0d;

            t._557_1_SommaProfitConsecutivi[a] = 0d;

            t._557_2_SommaLossConsecutivi[a] = 0d;

            t._557_3_LargestConsecutiveWinningTrade[a] = 0d;

            t._557_4_LargestConsecutiveLosingTrade[a] = 0d;

            t._558_1_LargestConsecutiveWinningTradeOnTotalNetProfit[a] = 0d;

            t._558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit[a] = 0d;

            // Elapsed calendar figures are only computed when the signal executes strictly after
            // the simulation start. For a signal ten days after the start, fn_601_1_Years to
            // fn_604_1_Days each get the two dates; an equal or earlier signal date gives zero for
            // all four.
            if (po.Data_Esecuzione_Segnale.CompareTo(DataInizialeTS) > 0) {
                t._601_1_Years[a] = fn_601_1_Years(DataInizialeTS, po.Data_Esecuzione_Segnale);
                t._602_1_Months[a] = fn_602_1_Months(DataInizialeTS, po.Data_Esecuzione_Segnale);
                t._603_1_Weeks[a] = fn_603_1_Weeks(DataInizialeTS, po.Data_Esecuzione_Segnale);
                t._604_1_Days[a] = fn_604_1_Days(DataInizialeTS, po.Data_Esecuzione_Segnale);
            } else {
                t._601_1_Years[a] = 0d;
                t._602_1_Months[a] = 0d;
                t._603_1_Weeks[a] = 0d;
                t._604_1_Days[a] = 0d;
            }

            // Time in the market starts at zero because no trade has been open yet in this slot.
            t._605_1_TimeInTheMarket[a] = TimeSpan.Zero;
            t._605_2_PercentInTheMarket[a] = 0d;

            // The longest flat period so far is the whole gap from the simulation start to this
            // signal: a signal 3 days and 6 hours after the start gives 3.06:00:00. The strict
            // comparison keeps the span from going negative when the signal date is earlier.
            if (po.Data_Esecuzione_Segnale.CompareTo(DataInizialeTS) > 0)
                t._605_3_LongestFlatPeriod[a] = po.Data_Esecuzione_Segnale - DataInizialeTS;
            else
                t._605_3_LongestFlatPeriod[a] = TimeSpan.Zero;

            // With only one flat period counted, the running sum of flat periods equals that first
            // period.
            t._605_4_SommatoriaFlatPeriod[a] = t._605_3_LongestFlatPeriod[a];

            // Flat-period and in-trade sums split by winning and losing trades start empty, since
            // no trade has closed yet.
            t._605_5_SommatoriaFlatPeriod_WinTrades[a] = TimeSpan.Zero;

            t._605_6_SommatoriaFlatPeriod_LoseTrades[a] = TimeSpan.Zero;

            t._605_7_TimeIn_LoseTrades[a] = TimeSpan.Zero;

            t._605_8_TimeIn_WinTrades[a] = TimeSpan.Zero;

            t._606_1_AverageTimeInTrades[a] = TimeSpan.Zero;

            // The average time between trades starts equal to the flat-period sum, that is, the
            // average over the single period counted so far.
            t._607_1_AverageTimeBeatweenTrades[a] = t._605_4_SommatoriaFlatPeriod[a];

            t._607_2_AverageTimeInWinningTrades[a] = TimeSpan.Zero;

            t._608_1_AverageTimeBeatweenWinningTrades[a] = TimeSpan.Zero;

            t._609_1_AverageTimeInLoosingTrades[a] = TimeSpan.Zero;

            t._610_1_AverageTimeBetweenLosingTrades[a] = TimeSpan.Zero;

            // The duplication counter starts at 1, unlike the other counters in this slot, which
            // start at 0.
            t._611_000_ContatoreDuplicazione[a] = 1;

            // The relative max/min flags for the previous equity index start false, so the first
            // equity value is not treated as a peak.
            t._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[a] = false;

            t._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[a] = false;

            // Absolute equity max and min both start at the starting equity, giving later equity
            // values a baseline to compare against.
            t._611_003_EquityAbsoluteMAX[a] = t._001_2_EquityLine[a];

            t._611_004_EquityAbsoluteMIN[a] = t._001_2_EquityLine[a];

            t._611_005_PrecedentEquity_ISPositivePeak[a] = false;

            t._611_006_PrecedentEquity_ISNegativePeak[a] = false;

            // Peak dates of DateTime.MinValue and peak counters of 0 record that no up or down
            // equity peak has been seen yet.
            t._611_007_PrecedentLastPeak_UP_Date[a] = DateTime.MinValue;

            t._611_008_PrecedentLastPeak_DW_Date[a] = DateTime.MinValue;

            t._611_6_precedentContatorePeack_UP[a] = 0;
            t._611_7_precedentContatorePeack_DW[a] = 0;

            // The average spacing between up and down peaks starts at zero, since no two peaks
            // exist yet.
            t._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS[a] = TimeSpan.Zero;

            t._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS[a] = TimeSpan.Zero;

            // The maximum daily equity run-up is computed from the absolute equity max and the
            // initial capital; here both come from the same parsed CapitaleIniziale, and the
            // capital string is parsed again for this call.
            t._612_1_MaximumEquityRunUpDAYLI[a] = fn_612_1_MaximumEquityRunUpDAYLI(t._611_003_EquityAbsoluteMAX[a], double.Parse(CapitaleIniziale, NumberFormatInfo.InvariantInfo));

            // The run-up date and percentage start at "not set" and zero until an actual run-up is
            // recorded.
            t._613_1_MaximumEquityRunUpDAYLI_DATE[a] = DateTime.MinValue;

            t._614_1_MaximumEquityRunUpDAYLI_PERCENTUAL[a] = 0d;

            // The maximum daily equity drawdown is computed the same way from the absolute equity
            // min and the initial capital, which are again both the parsed starting capital.
            t._615_1_MaximumEquityDrawdownDAYLI[a] = fn_615_1_MaximumEquityDrawdownDAYLI(t._611_004_EquityAbsoluteMIN[a], double.Parse(CapitaleIniziale, NumberFormatInfo.InvariantInfo));

            // The drawdown date and percentage start at "not set" and zero until an actual
            // drawdown is recorded.
            t._616_1_MaximumEquityDrawdownDAYLI_DATE[a] = DateTime.MinValue;

            t._617_1_MaximumEquityDrawdownDAYLI_PERCENTUAL[a] = 0d;
        }
    }
}
