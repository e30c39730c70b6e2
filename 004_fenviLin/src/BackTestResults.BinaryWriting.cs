/*
 * Serializes one BackTestResults into a binary image and passes it on to the caller's writer.
 * SaveBinaryWriter builds the whole image in a private MemoryStream through a second BinaryWriter,
 * then gives that stream to LoadSave.Write together with the outer writer. The image holds a fixed
 * sequence of values: a leading marker and the integer 1, then the per-trade and summary analysis
 * values, the analysis lists, the analysis method and the trade list, and last the metadata
 * (identifiers, time frame, chart GUID, options, back tester, underlying name and optional start
 * and end dates). Nothing marks where one value ends and the next begins, so the order and type of
 * every write is the file format.
 */
using System.IO;
using Itenso.TimePeriod;
using fenviLin;
using calneVo;
using DevComponents.DotNetBar;

namespace fenviLin
{
    public partial class BackTestResults
    {
        #region NEW ZONE



        /// <summary>
        /// Writes this instance's state to bw; a null bw is ignored, and two metadata strings found
        /// null are set to empty on this object as a side effect of saving.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            // Checked first, so a null writer costs nothing: no buffer is built and no field is
            // touched.
            if (bw == null)
            {
                // The caller gets no exception and no signal when nothing was written.
                return;
            }

            // All values go to this in-memory buffer rather than straight to bw, so bw only
            // receives data once the whole image exists; if any write below throws, bw is left as
            // it was.
            using( MemoryStream mem = new MemoryStream() )
            {
                // w2 is the only writer of mem; each write below appends to mem in call order.
                using( BinaryWriter w2 = new BinaryWriter(mem))
                {


#region ANALISI INTERNE 
                    // The marker goes first, so it is the first value in the buffer that
                    // LoadSave.Write receives.
                    w2.Write(MAGIC_NUMBER);
					// The literal 1 is an int, so this overload writes it as four bytes; the
					// reading side must read an Int32 here.
					w2.Write(1);
                    // From here to the end of the summary fields, each value goes through the
                    // WriteObject extension, so how it is encoded depends on that extension and on
                    // each field's static type, not on BinaryWriter's own overloads.
                    w2.WriteObject(this._000_1_QuantitaTOTInPortafoglio);
                    w2.WriteObject(this._000_2_PrezzoMedioDiCarico);
                    w2.WriteObject(this._000_3_CurrentPL);
                    w2.WriteObject(this._000_4_QtaChiusura);
                    w2.WriteObject(this._000_5_PValue);
                    w2.WriteObject(this._000_6_QuantitaProgressivaChiusura);
                    w2.WriteObject(this._000_7_PrezzoMedioDiChiusura);
                    w2.WriteObject(this._000_8_ClosedTradeVector);
                    w2.WriteObject(this._000_9_1_ClosedTradeCount);
                    // Date-holding fields like this one are passed through ConvertToListOfInt64
                    // first and WriteObject stores the converted result, so the reader has to
                    // rebuild the original type from that form.
                    w2.WriteObject(this._000_9_ClosedTradeDate.ConvertToListOfInt64());
                    // The numeric prefixes of the field names do not set the stored order; only
                    // the order of these calls does, and inserting, removing or moving a line
                    // shifts every later value in the image.
                    w2.WriteObject(this._001_1_TotalNetProfit);
                    w2.WriteObject(this._001_2_EquityLine);
                    w2.WriteObject(this._001_3_SMA_EquityLine);
                    w2.WriteObject(this._001_4_EMA_EquityLine);
                    w2.WriteObject(this._002_1_OpenPositionPL);
                    w2.WriteObject(this._003_1_GrossProfit);
                    w2.WriteObject(this._003_2_AllTradeCommission);
                    w2.WriteObject(this._003_3_LongTradeCommission);
                    w2.WriteObject(this._003_4_ShortTradeCommission);
                    w2.WriteObject(this._004_1_GrossLoss);
                    w2.WriteObject(this._005_1_TotalOpenedTrade);
                    w2.WriteObject(this._005_1b_barIndex_aperturaCurrentTrade);
                    w2.WriteObject(this._005_2_TotalTradeChangeDate.ConvertToListOfInt64());
                    w2.WriteObject(this._005_3_MaxQtaTOTInLastTrade);
                    w2.WriteObject(this._005_4_ClosedPartialTradeVector);
                    w2.WriteObject(this._005_5_H_Max);
                    w2.WriteObject(this._005_6_L_Min);
                    w2.WriteObject(this._005_7_ClosedPartialTradeDates.ConvertToListOfInt64());
                    w2.WriteObject(this._005_8_TimeInPartialTrade);
                    w2.WriteObject(this._005_9_TradeDuration);
                    w2.WriteObject(this._005_10_TotalDaysInStrategy);
                    w2.WriteObject(this._005_11_ClosedSubTradeCount);
                    w2.WriteObject(this._006_1_piramidingPercentProfitable);
                    w2.WriteObject(this._007_1_piramidingNumberWinningTrade);
                    w2.WriteObject(this._007_2_NumberWinningBars);
                    w2.WriteObject(this._007_3_TotalNumberWinningBars);
                    w2.WriteObject(this._008_1_piramidingNumberLosingTrade);
                    w2.WriteObject(this._008_2_NumberLosingBars);
                    w2.WriteObject(this._008_3_TotalNumberLosingBars);
                    w2.WriteObject(this._009_1_piramidingLarghestWinningTrade);
                    w2.WriteObject(this._010_1_piramidingLarghestLosingTrade);
                    w2.WriteObject(this._011_1_piramidingAverageWinningTrade);
                    w2.WriteObject(this._012_1_piramidingAverageLosingTrade);
                    w2.WriteObject(this._013_1_piramidingRatioAvgWinAvgLoss);
                    w2.WriteObject(this._014_1_piramidingConsecutiveWinnerTrade);
                    w2.WriteObject(this._014_2_piramidingMaxConsecutiveWinner);
                    w2.WriteObject(this._015_1_piramidingConsecutiveLoserTrade);
                    w2.WriteObject(this._015_2_piramidingMaxConsecutiveLosers);
                    w2.WriteObject(this._016_1_piramidingAvgNumBarsInWinners);
                    w2.WriteObject(this._017_1_piramidingAvgNumBarsInLosers);
                    w2.WriteObject(this._018_1_MaxIntradayDrowdown);
                    w2.WriteObject(this._019_1_ProfictFactor);
                    w2.WriteObject(this._020_1_MaxNumContractHeld);
                    w2.WriteObject(this._021_1_ValoreInvestimento);
                    w2.WriteObject(this._021_2_maxValoreInvestimento);
                    w2.WriteObject(this._021_3_AccountSizeRequired);
                    w2.WriteObject(this._022_1_ReturnOnAccount);
                    w2.WriteObject(this._023_1_percProfit);
                    w2.WriteObject(this._023_2_percProfitTRADE);
                    w2.WriteObject(this._024_1_CumProfit);
                    w2.WriteObject(this._025_1_RunUp);
                    w2.WriteObject(this._025_2_SommaRunUp);
                    w2.WriteObject(this._026_1_DrowDown);
                    w2.WriteObject(this._026_1_1_LT_DrowDown);
                    w2.WriteObject(this._026_1_2_ST_DrowDown);
                    w2.WriteObject(this._026_2_SommaDrowDown);
                    w2.WriteObject(this._027_1_EntryEfficiency);
                    w2.WriteObject(this._028_1_ExitEfficiency);
                    w2.WriteObject(this._029_1_TotalEfficyency);
                    w2.WriteObject(this._030_1_InterestEarned);
                    w2.WriteObject(this._031_1_CommissionPaid);
                    // This _049 field is written here, between the _031 and _033 fields, not next
                    // to the other _049 fields, and the reader must expect it at this position.
                    w2.WriteObject(this._049_2_AdjustedProfictFactor);
                    w2.WriteObject(this._033_1_ReturnOnInitialCapital);
                    w2.WriteObject(this._034_1_SharpyRatio);
                    w2.WriteObject(this._035_1_AnnualRateOfReturn);
                    w2.WriteObject(this._036_1_ReturnRetracementRatio);
                    w2.WriteObject(this._037_1_ReturnOnMaxDorwDown);
                    w2.WriteObject(this._038_1_KRatio);
                    w2.WriteObject(this._039_1_BuyHoldReturn);
                    w2.WriteObject(this._040_1_RINAIndex);
                    w2.WriteObject(this._041_1_CumulativeReturn);
                    w2.WriteObject(this._042_1_PercentInTheMarket);
                    // The second out-of-sequence _049 field sits between the _042 and _044 fields;
                    // _049_1 comes further down, after the _048 fields.
                    w2.WriteObject(this._049_3_AdjustedNetProfit);
                    w2.WriteObject(this._044_1_SelectNetProfit);
                    w2.WriteObject(this._045_1_AdjustedGrossProfit);
                    w2.WriteObject(this._046_1_SelectGrossProfit);
                    w2.WriteObject(this._047_1_AdjustedGrossLoss);
                    w2.WriteObject(this._048_1_SelectGrossLoss);
                    w2.WriteObject(this._049_1_piramidingAverageTrade);
                    w2.WriteObject(this._050_1_AVGTradeSTDDEV);
                    w2.WriteObject(this._051_1_1STDDeviationSTDEV_1VAL);
                    w2.WriteObject(this._051_2_1STDDeviationSTDEV_2VAL);
                    w2.WriteObject(this._052_1_CoefficientOfVariation);
                    w2.WriteObject(this._053_1_MaximumRunUp);
                    w2.WriteObject(this._054_1_AverageRunUp);
                    w2.WriteObject(this._055_1_1StdDeviationSTDDEVRunUp);
                    w2.WriteObject(this._055_2_1StdDeviationSTDDEVRunUp_DATE.ConvertToListOfInt64());
                    w2.WriteObject(this._056_1_1AvgTradeSTDDEVRunUp_1VAL);
                    w2.WriteObject(this._056_2_1AvgTradeSTDDEVRunUp_2VAL);
                    w2.WriteObject(this._057_1_CoefficientOfVariationRunUp);
                    w2.WriteObject(this._058_1_MaximumDrowDown);
                    w2.WriteObject(this._059_1_AverageDrowDown);
                    w2.WriteObject(this._060_1_1StdDeviationSTDDEVDrawdown);
                    w2.WriteObject(this._060_2_1StdDeviationSTDDEVDrawdown_DATE.ConvertToListOfInt64());
                    w2.WriteObject(this._061_1_AvgTrade1STDDEVDrawdown_1VAL);
                    w2.WriteObject(this._061_2_AvgTrade1STDDEVDrawdown_2VAL);
                    w2.WriteObject(this._062_1_CoefficientOfVariation);
                    w2.WriteObject(this._063_NetProfit_on_LargestLoss);
                    w2.WriteObject(this._064_1_NetProfit_on_MaxDrowDown);
                    w2.WriteObject(this._065_1_AdjNetPrftLargestLoss);
                    w2.WriteObject(this._066_1_AdjNetPrftMaxDrawdown);
                    w2.WriteObject(this._067_1_OutlierTrades);
                    w2.WriteObject(this._068_1_PositiveOutliers_TOTALTRADES);
                    w2.WriteObject(this._068_2_PositiveOutliers_PROFITLOSS);
                    w2.WriteObject(this._069_1_NegativeNutliers_TOTALTRADES);
                    w2.WriteObject(this._069_2_NegativeNutliers_PROFITLOSS);
                    w2.WriteObject(this._070_1_TotalOutliers_TOTALTRADES);
                    w2.WriteObject(this._070_2_TotalOutliers_PROFITLOSS);
                    // The Delta, Mean and M2 values for total, entry and exit efficiency are
                    // stored in that group order, ahead of the sums and averages they sit next to
                    // in numbering.
                    w2.WriteObject(this._072_1_1StdDeviationSTDDEVTotalEff_Delta);
                    w2.WriteObject(this._072_1_1StdDeviationSTDDEVTotalEff_Mean);
                    w2.WriteObject(this._072_1_1StdDeviationSTDDEVTotalEff_M2);
                    w2.WriteObject(this._076_1_1StdDeviationSTDDEVEntryEff_Delta);
                    w2.WriteObject(this._076_1_1StdDeviationSTDDEVEntryEff_Mean);
                    w2.WriteObject(this._076_1_1StdDeviationSTDDEVEntryEff_M2);
                    w2.WriteObject(this._080_1_StdDeviationSTDDEVExitEff_Delta);
                    w2.WriteObject(this._080_1_StdDeviationSTDDEVExitEff_Mean);
                    w2.WriteObject(this._080_1_StdDeviationSTDDEVExitEff_M2);
                    // The three efficiency sums are written in the order total, entry, exit, the
                    // same order as the Delta/Mean/M2 groups just above.
                    w2.WriteObject(this._071_0_Sommatoria_Total_Efficiency);
                    w2.WriteObject(this._075_0_Sommatoria_Entry_Efficiency);
                    w2.WriteObject(this._079_0_Sommatoria_Exit_Efficiency);
                    w2.WriteObject(this._071_1_AverageTotalEfficiency);
                    w2.WriteObject(this._072_1_1StdDeviationSTDDEVTotalEff);
                    w2.WriteObject(this._073_1_Avgtrade1STDDEVTotalEff_1VAL);
                    w2.WriteObject(this._073_2_Avgtrade1STDDEVTotalEff_2VAL);
                    w2.WriteObject(this._074_1_CoefficientOfVariation);
                    w2.WriteObject(this._075_1_AverageEntryEfficiency);
                    w2.WriteObject(this._076_1_1StdDeviationSTDDEVEntryEff);
                    w2.WriteObject(this._077_1_AvgTrade1STDDEVEntryEff_1VAL);
                    w2.WriteObject(this._077_2_AvgTrade1STDDEVEntryEff_2VAL);
                    w2.WriteObject(this._078_1_CoefficientOfVariation);
                    w2.WriteObject(this._079_1_AverageExitEfficiency);
                    w2.WriteObject(this._080_1_StdDeviationSTDDEVExitEff);
                    w2.WriteObject(this._081_1_AvgTrade1STDDEVExitEff_1VAL);
                    w2.WriteObject(this._081_2_AvgTrade1STDDEVExitEff_2VAL);
                    w2.WriteObject(this._082_1_CoefficientOfVariation);
                    w2.WriteObject(this._083_1_NON_IMPLEMENTARE);
                    w2.WriteObject(this._085_1_YTD);
                    // Start of the LT block; the ST block that follows repeats exactly the same
                    // suffixes in the same order, so a change to one block's layout normally needs
                    // the same change in the other.
                    w2.WriteObject(this._200_0001_LT_GrossLoss);
                    w2.WriteObject(this._200_0002_LT_GrossProfit);
                    w2.WriteObject(this._200_0003_LT_CommissionPaid);
                    w2.WriteObject(this._200_001_LT_TotalNetProfit);
                    w2.WriteObject(this._200_002_LT_OpenPositionPL);
                    w2.WriteObject(this._200_0021_LT_TotalOpenedTrade);
                    w2.WriteObject(this._200_0022_LT_TotalClosedTrade);
                    w2.WriteObject(this._200_015_LT_NumberWinningTrade);
                    w2.WriteObject(this._200_016_LT_NumberLosingTrade);
                    w2.WriteObject(this._200_017_LT_LargestWinningTrade);
                    w2.WriteObject(this._200_018_LT_AverageWinningTrade);
                    w2.WriteObject(this._200_019_LT_AverageLoosingTrade);
                    w2.WriteObject(this._200_020_LT_RatioAvgWinAvgLoss);
                    w2.WriteObject(this._200_021_LT_ConsecutiveWinnerTrade);
                    w2.WriteObject(this._200_022_LT_MaxConsecutiveWinner);
                    w2.WriteObject(this._200_023_LT_NumBarsInWinnersTRADE);
                    w2.WriteObject(this._200_024_LT_NumBarsInLooserTRADE);
                    w2.WriteObject(this._200_025_LT_AvgNumBarsInWinners);
                    w2.WriteObject(this._200_026_LT_PercentProfitable);
                    w2.WriteObject(this._200_027_LT_LargestLosingTrade);
                    w2.WriteObject(this._200_028_LT_AverageTrade);
                    w2.WriteObject(this._200_029_LT_ConsecutiveLoserTrade);
                    w2.WriteObject(this._200_030_LT_MaxConsecutiveLosers);
                    w2.WriteObject(this._200_031_LT_AvgNumBarsInLosers);
                    w2.WriteObject(this._200_032_LT_MaxIntradayDrowdown);
                    w2.WriteObject(this._200_033_LT_ProfictFactor);
                    w2.WriteObject(this._200_0331_LT_MaxQtaTOTInLastTrade);
                    w2.WriteObject(this._200_034_LT_MaxNumContractHeld);
                    w2.WriteObject(this._200_03404_LT_ValoreInvestimento);
                    w2.WriteObject(this._200_03405_LT_maxValoreInvestimento);
                    w2.WriteObject(this._200_035_LT_AccountSizeRequired);
                    w2.WriteObject(this._200_036_LT_ReturnOnAccount);
                    // Start of the ST block, the field-for-field twin of the LT block above, from
                    // GrossLoss down to ReturnOnAccount.
                    w2.WriteObject(this._201_0001_ST_GrossLoss);
                    w2.WriteObject(this._201_0002_ST_GrossProfit);
                    w2.WriteObject(this._201_0003_ST_CommissionPaid);
                    w2.WriteObject(this._201_001_ST_TotalNetProfit);
                    w2.WriteObject(this._201_002_ST_OpenPositionPL);
                    w2.WriteObject(this._201_0021_ST_TotalOpenedTrade);
                    w2.WriteObject(this._201_0022_ST_TotalClosedTrade);
                    w2.WriteObject(this._201_015_ST_NumberWinningTrade);
                    w2.WriteObject(this._201_016_ST_NumberLosingTrade);
                    w2.WriteObject(this._201_017_ST_LargestWinningTrade);
                    w2.WriteObject(this._201_018_ST_AverageWinningTrade);
                    w2.WriteObject(this._201_019_ST_AverageLoosingTrade);
                    w2.WriteObject(this._201_020_ST_RatioAvgWinAvgLoss);
                    w2.WriteObject(this._201_021_ST_ConsecutiveWinnerTrade);
                    w2.WriteObject(this._201_022_ST_MaxConsecutiveWinner);
                    w2.WriteObject(this._201_023_ST_NumBarsInWinnersTRADE);
                    w2.WriteObject(this._201_024_ST_NumBarsInLooserTRADE);
                    w2.WriteObject(this._201_025_ST_AvgNumBarsInWinners);
                    w2.WriteObject(this._201_026_ST_PercentProfitable);
                    w2.WriteObject(this._201_027_ST_LargestLosingTrade);
                    w2.WriteObject(this._201_028_ST_AverageTrade);
                    w2.WriteObject(this._201_029_ST_ConsecutiveLoserTrade);
                    w2.WriteObject(this._201_030_ST_MaxConsecutiveLosers);
                    w2.WriteObject(this._201_031_ST_AvgNumBarsInLosers);
                    w2.WriteObject(this._201_032_ST_MaxIntradayDrowdown);
                    w2.WriteObject(this._201_033_ST_ProfictFactor);
                    w2.WriteObject(this._201_0331_ST_MaxQtaTOTInLastTrade);
                    w2.WriteObject(this._201_034_ST_MaxNumContractHeld);
                    w2.WriteObject(this._201_03404_ST_ValoreInvestimento);
                    w2.WriteObject(this._201_03405_ST_maxValoreInvestimento);
                    w2.WriteObject(this._201_035_ST_AccountSizeRequired);
                    w2.WriteObject(this._201_036_ST_ReturnOnAccount);
                    // In this group the losing-trade values are not kept together: _500_2 comes
                    // after _506_1, and _502_2 comes after _508_1.
                    w2.WriteObject(this._500_1_NumberWinningTrade);
                    w2.WriteObject(this._501_1_LargestWinningTrade);
                    w2.WriteObject(this._502_1_AverageWinningTrade);
                    w2.WriteObject(this._503_1_RatioAvgWinAvgLoss);
                    w2.WriteObject(this._504_1_ConsecutiveWinner);
                    w2.WriteObject(this._504_2_MaxConsecutiveWinner);
                    w2.WriteObject(this._504_3_NumBarsInWinnersTRADE);
                    w2.WriteObject(this._504_4_NumBarsInLooserTRADE);
                    w2.WriteObject(this._505_1_AvgNumBarsInWinners);
                    w2.WriteObject(this._506_1_PercentProfitable);
                    w2.WriteObject(this._500_2_NumberLosingTrade);
                    w2.WriteObject(this._508_1_LargestLosingTrade);
                    w2.WriteObject(this._502_2_AveragLoosingTrade);
                    w2.WriteObject(this._510_1_AverageTrade);
                    w2.WriteObject(this._511_1_ConsecutiveLoserTrade);
                    w2.WriteObject(this._511_2_MaxConsecutiveLosers);
                    w2.WriteObject(this._512_1_AvgNumBarsInLosers);
                    // The _551 to _558 fields are written as winning/losing pairs: each winning
                    // value comes right before its losing counterpart.
                    w2.WriteObject(this._551_1_NumberWinningTrade);
                    w2.WriteObject(this._551_2_NumberLosingTrade);
                    w2.WriteObject(this._552_1_AverageWinningTrade);
                    w2.WriteObject(this._552_2_AverageLoosingTrade);
                    w2.WriteObject(this._553_1_OneSTDEVWinningTrade);
                    w2.WriteObject(this._553_2_OneSTDEVLoosingTrade);
                    w2.WriteObject(this._553_3_AverageWinningTradePLUS1STDEV);
                    w2.WriteObject(this._553_4_AverageWinningTradeMINUS1STDEV);
                    w2.WriteObject(this._553_5_AverageLoosingTradePLUS1STDEV);
                    w2.WriteObject(this._553_6_AverageLoosingTradeMINUS1STDEV);
                    w2.WriteObject(this._554_1_LargestWinningTrade);
                    w2.WriteObject(this._554_2_LargestLoosingTrade);
                    w2.WriteObject(this._555_1_LargestWinningTradeOnTotalNetProfit);
                    w2.WriteObject(this._555_2_LargestLoosingTradeOnTotalNetProfit);
                    w2.WriteObject(this._556_1_CoefficientOfVariationWinningTrade);
                    w2.WriteObject(this._556_2_CoefficientOfVariationLosingTrade);
                    w2.WriteObject(this._557_1_SommaProfitConsecutivi);
                    w2.WriteObject(this._557_2_SommaLossConsecutivi);
                    w2.WriteObject(this._557_3_LargestConsecutiveWinningTrade);
                    w2.WriteObject(this._557_4_LargestConsecutiveLosingTrade);
                    w2.WriteObject(this._558_1_LargestConsecutiveWinningTradeOnTotalNetProfit);
                    w2.WriteObject(this._558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit);
                    // Years, months, weeks and days are written as four separate values before the
                    // time-in-market fields.
                    w2.WriteObject(this._601_1_Years);
                    w2.WriteObject(this._602_1_Months);
                    w2.WriteObject(this._603_1_Weeks);
                    w2.WriteObject(this._604_1_Days);
                    // Every time-span field from here to the _611 averages goes through
                    // ConvertToListOfInt64, the one exception being _605_2, which is written
                    // directly.
                    w2.WriteObject(this._605_1_TimeInTheMarket.ConvertToListOfInt64());
                    w2.WriteObject(this._605_2_PercentInTheMarket);
                    w2.WriteObject(this._605_3_LongestFlatPeriod.ConvertToListOfInt64());
                    w2.WriteObject(this._605_4_SommatoriaFlatPeriod.ConvertToListOfInt64());
                    w2.WriteObject(this._605_5_SommatoriaFlatPeriod_WinTrades.ConvertToListOfInt64());
                    w2.WriteObject(this._605_6_SommatoriaFlatPeriod_LoseTrades.ConvertToListOfInt64());
                    w2.WriteObject(this._605_7_TimeIn_LoseTrades.ConvertToListOfInt64());
                    w2.WriteObject(this._605_8_TimeIn_WinTrades.ConvertToListOfInt64());
                    w2.WriteObject(this._606_1_AverageTimeInTrades.ConvertToListOfInt64());
                    w2.WriteObject(this._607_1_AverageTimeBeatweenTrades.ConvertToListOfInt64());
                    w2.WriteObject(this._607_2_AverageTimeInWinningTrades.ConvertToListOfInt64());
                    w2.WriteObject(this._608_1_AverageTimeBeatweenWinningTrades.ConvertToListOfInt64());
                    w2.WriteObject(this._609_1_AverageTimeInLoosingTrades.ConvertToListOfInt64());
                    w2.WriteObject(this._610_1_AverageTimeBetweenLosingTrades.ConvertToListOfInt64());
                    // The _611 fields hold running state such as previous indexes, absolute equity
                    // extremes and last peak dates, and they are saved together with the final
                    // results, so a reloaded object carries them too.
                    w2.WriteObject(this._611_000_ContatoreDuplicazione);
                    w2.WriteObject(this._611_001_PrecedentINDEX_EquityLineIsARelativeMAX);
                    w2.WriteObject(this._611_002_PrecedentINDEX_EquityLineIsARelativeMIN);
                    w2.WriteObject(this._611_003_EquityAbsoluteMAX);
                    w2.WriteObject(this._611_004_EquityAbsoluteMIN);
                    w2.WriteObject(this._611_005_PrecedentEquity_ISPositivePeak);
                    w2.WriteObject(this._611_006_PrecedentEquity_ISNegativePeak);
                    w2.WriteObject(this._611_007_PrecedentLastPeak_UP_Date.ConvertToListOfInt64());
                    w2.WriteObject(this._611_008_PrecedentLastPeak_DW_Date.ConvertToListOfInt64());
                    w2.WriteObject(this._611_6_precedentContatorePeack_UP);
                    w2.WriteObject(this._611_7_precedentContatorePeack_DW);
                    w2.WriteObject(this._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS.ConvertToListOfInt64());
                    w2.WriteObject(this._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS.ConvertToListOfInt64());
                    // Each daily maximum run-up and drawdown is written as three consecutive
                    // values: amount, converted date and percentage.
                    w2.WriteObject(this._612_1_MaximumEquityRunUpDAYLI);
                    w2.WriteObject(this._613_1_MaximumEquityRunUpDAYLI_DATE.ConvertToListOfInt64());
                    w2.WriteObject(this._614_1_MaximumEquityRunUpDAYLI_PERCENTUAL);
                    w2.WriteObject(this._615_1_MaximumEquityDrawdownDAYLI);
                    w2.WriteObject(this._616_1_MaximumEquityDrawdownDAYLI_DATE.ConvertToListOfInt64());
                    w2.WriteObject(this._617_1_MaximumEquityDrawdownDAYLI_PERCENTUAL);
                    // The open-position fields are the last values written through WriteObject;
                    // everything after them uses SerializationSupport.Write or direct BinaryWriter
                    // calls.
                    w2.WriteObject(this._651_1_OpenPos_UnrealizedPL_AverageTrade);
                    w2.WriteObject(this._652_1_OpenPos_UnrealizedPL_PercentOfAverage);
                    w2.WriteObject(this._652_2_OpenPos_TimeInTrade_OpenPos);
                    w2.WriteObject(this._653_1_OpenPos_TimeInTrade_AverageTrade);
                    w2.WriteObject(this._654_1_OpenPos_TimeInTrade_PercentOfAverage);
                    
                    // The analysis lists are written through SerializationSupport.Write rather
                    // than WriteObject, one call per list, so the list encoding lives in that
                    // helper and the reader must use the matching helper at this point.
                    SerializationSupport.Write(w2, _Liste_ConsecutiveWinningAnalysi);
                    SerializationSupport.Write(w2, _Liste_ConsecutiveLoosingAnalysi);
                    SerializationSupport.Write(w2, _Liste_DayliAnalysi);
                    SerializationSupport.Write(w2, _Liste_DayliAnalysi_RollingPeriod);
                    SerializationSupport.Write(w2, _Liste_WeeklyAnalysi);
                    SerializationSupport.Write(w2, _Liste_WeeklyRollingAnalysi);
                    SerializationSupport.Write(w2, _Liste_MonthlyAverageAnalysisAnalysi);
                    SerializationSupport.Write(w2, _Liste_MonthlyPeriodAnalysisAnalysi);
                    SerializationSupport.Write(w2, _Liste_MonthlyRollingPeriodAnalysi);
                    SerializationSupport.Write(w2, _Liste_AnnualAnalysi);
                    SerializationSupport.Write(w2, _Liste_AnnualRollingAnalysi);
                    SerializationSupport.Write(w2, _Liste_WinAnalysi);
                    SerializationSupport.Write(w2, _Liste_LoosAnalysi);
                    // _SerieDati and _RelatedSubOrder come right after the thirteen _Liste_
                    // collections and before the analysis method.
                    SerializationSupport.Write(w2, _SerieDati);
                    SerializationSupport.Write(w2, _RelatedSubOrder);

#endregion

                    // The enum is stored by its numeric value as a four-byte int, so renumbering
                    // or reordering its members changes how previously saved images are read back.
                    w2.Write((int)_AnalisyMethod);
                    // The trade list follows the method value directly, still inside the same
                    // buffer.
                    SerializationSupport.Write(w2, _Trades);

    #region METADATI
                    {
                        // BinaryWriter.Write(string) throws ArgumentNullException on null, so a
                        // missing id is turned into an empty string before writing.
                        if(_TS_ID == null)
                        {
                            // The replacement is stored in the field itself, so _TS_ID on this
                            // instance stays non-null after saving.
                            _TS_ID = string.Empty;
                        }
                        
                        // Write(string) puts a length prefix before the encoded characters, so the
                        // reader must use ReadString here.
                        w2.Write(_TS_ID);
                        // Cast to int, so this always takes four bytes whatever the field's own
                        // type is.
                        w2.Write((int)_TimeFrame_min);
                    
                        // ToByteArray gives 16 bytes, and Write(byte[]) writes them with no length
                        // prefix, so the reader must take exactly 16 bytes here.
                        w2.Write(this._Grafico_GUID.ToByteArray());
                        // The overload used, and so the number of bytes, follows the declared type
                        // of _LunghezzaVettori; changing that type changes the layout.
                        w2.Write( _LunghezzaVettori );
                    
                        // The options enum is stored as its int value, in the same way as
                        // _AnalisyMethod.
                        w2.Write((int)_cBeckTestEngineOptions);
                        // The back tester object is encoded by SerializationSupport.Write, between
                        // the options value and the underlying name.
                        SerializationSupport.Write(w2, _MyBackTester);
                    }
            #region NOME SOTTOSTANTE
                        {
                            // Same null guard as for _TS_ID: Write(string) would throw on null,
                            // and the empty string is left in the field afterwards.
                            if(_NomeSottostante == null)
                            {
                                _NomeSottostante = string.Empty;
                            }

                            // The underlying name is a length-prefixed string, the last string in
                            // the image.
                            w2.Write(_NomeSottostante);
                        }
            #endregion
            #region DataInizialeTS
                        {
                            // An optional date is stored as a one-byte presence flag followed,
                            // only when the flag is true, by the eight-byte Ticks value: 1 byte
                            // when absent, 9 bytes when present.
                            w2.Write(DataInizialeTS.HasValue);
                            if(DataInizialeTS.HasValue)
                            {
                                // Ticks is a long, so only the DateTime's tick count is kept.
                                w2.Write(DataInizialeTS.Value.Ticks);
                            }
                    
                        }
            #endregion
            #region DataFinaleTS
                        {
                            // The end date uses the same flag-then-ticks scheme as the start date,
                            // and the reader must check the flag before reading ticks.
                            w2.Write(DataFinaleTS.HasValue);
                            if(DataFinaleTS.HasValue)
                            {
                                // This is the last value appended to mem before the buffer is
                                // handed to LoadSave.Write.
                                w2.Write(DataFinaleTS.Value.Ticks);
                            }
                    
                        }
            #endregion
            #endregion
                    // The completed buffer is handed to LoadSave.Write before w2 is disposed,
                    // since disposing w2 closes mem.
                    LoadSave.Write(bw, mem);
                }
            }
        }








        #endregion
    }
}
