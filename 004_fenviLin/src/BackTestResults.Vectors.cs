/*
 * Rebuilds the per-iteration result storage of BackTestResults. It replaces every list field with
 * a new list whose Count equals ConteggioIterazione and whose entries all hold the element type's
 * default: 0.0, 0, false, DateTime.MinValue or TimeSpan.Zero. InizializzaVettori, the file's
 * single method, builds each list from a freshly allocated array. That makes the lists addressable
 * by index straight away, not just pre-sized. No assignment reads another field, so the order of
 * the assignments carries no meaning and only loosely follows the numeric prefixes. After a call,
 * indexing any of these lists at ConteggioIterazione or above throws ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;


using calneVo;
using zalneBex;
using DevComponents.DotNetBar;



namespace fenviLin
{
    public partial class BackTestResults : CustomObjectSerializable
    {

        /// <summary>
        /// Takes the number of slots each result list must hold and rebuilds every list field at
        /// that length; it reads no other state. With zero, every list comes out empty and any
        /// index access on it throws ArgumentOutOfRangeException. With a negative value, the very
        /// first array allocation throws OverflowException, so no field is replaced and the lists
        /// from the previous call survive unchanged.
        /// </summary>
        private void InizializzaVettori(int ConteggioIterazione)
        {

            // The size expression ConteggioIterazione - 1 + 1 reduces to ConteggioIterazione. With
            // 5 it is 4 + 1 = 5, giving a list of Count 5 whose valid indices are 0 to 4. Passing
            // an array rather than an int matters: new List<double>(5) would set only the
            // capacity, leaving Count at 0, and every index assignment would then throw.
            _000_1_QuantitaTOTInPortafoglio = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            // Each assignment stores a brand-new list object in the field, so a second call
            // discards every value written since the first. Any other variable that still holds
            // the old list keeps seeing the old data and the old length, not the new zeroed list.
            _000_2_PrezzoMedioDiCarico = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            // The List<T> constructor that takes a collection copies the temporary array into its
            // own backing store. Each field therefore owns separate storage, and writing through
            // one list never changes another, even though all of them are built the same way.
            _000_3_CurrentPL = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            // Because the size comes from the parameter alone, this list and every other list in
            // the method end up with the same Count. Code that walks several of them with one
            // shared index stays in bounds for all of them as long as the index is below
            // ConteggioIterazione.
            _000_4_QtaChiusura = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            // Entries start at 0.0. Reading an index that has not been written since this call
            // returns 0.0, not whatever a previous run stored at that position.
            _000_5_PValue = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _000_6_QuantitaProgressivaChiusura = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _000_7_PrezzoMedioDiChiusura = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            // Bool lists start with every entry false. Right after this call no index of this list
            // is true, so a test for true only succeeds at positions explicitly set afterwards.
            _000_8_ClosedTradeVector = new List<bool>(new bool[ConteggioIterazione - 1 + 1]);

            // Int lists start at 0 in every slot. Their element storage is 4 bytes per entry, half
            // that of a double list with the same Count.
            _000_9_1_ClosedTradeCount = new List<int>(new int[ConteggioIterazione - 1 + 1]);

            // DateTime entries start at default(DateTime), which is the same value as
            // DateTime.MinValue. An unassigned entry therefore compares equal to DateTime.MinValue
            // unless something later writes that exact value on purpose.
            _000_9_ClosedTradeDate = new List<DateTime>(new DateTime[ConteggioIterazione - 1 + 1]);

            // Every double list built here needs 8 bytes per element, for example 80,000 bytes of
            // elements when ConteggioIterazione is 10,000. The temporary array briefly doubles
            // that amount until it becomes garbage after the copy.
            _001_1_TotalNetProfit = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            // The arithmetic in the size expression cannot hide a bad argument. For
            // ConteggioIterazione = int.MinValue, a checked context throws OverflowException on
            // the subtraction. An unchecked context wraps to int.MaxValue and back to
            // int.MinValue, so the allocation then throws OverflowException instead.
            _001_2_EquityLine = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _001_3_SMA_EquityLine = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _001_4_EMA_EquityLine = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _002_1_OpenPositionPL = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            // _003_2 to _003_4 are assigned before _003_1 here. Since no line in the method reads
            // a field, this order has no effect on any result and can be rearranged freely.
            _003_2_AllTradeCommission = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _003_3_LongTradeCommission = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _003_4_ShortTradeCommission = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _003_1_GrossProfit = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _004_1_GrossLoss = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _005_1_TotalOpenedTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            // This int list, like _000_9_1_ClosedTradeCount above, starts at 0 in every slot. An
            // untouched entry reads exactly like one explicitly set to 0, so zero cannot serve as
            // an unset marker in it.
            _005_1b_barIndex_aperturaCurrentTrade = new List<int>(new int[ConteggioIterazione - 1 + 1]);

            // As with the other DateTime lists, unset slots hold DateTime.MinValue. Formatting or
            // comparing such a slot does not throw, so an unwritten position shows up as a
            // far-past value rather than as an exception.
            _005_2_TotalTradeChangeDate = new List<DateTime>(new DateTime[ConteggioIterazione - 1 + 1]);

            _005_3_MaxQtaTOTInLastTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            // _005_4 and _000_8 are separate bool lists built from separate arrays. Setting an
            // index to true in one leaves the same index false in the other.
            _005_4_ClosedPartialTradeVector = new List<bool>(new bool[ConteggioIterazione - 1 + 1]);

            _005_5_H_Max = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _005_6_L_Min = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _005_7_ClosedPartialTradeDates = new List<DateTime>(new DateTime[ConteggioIterazione - 1 + 1]);

            _005_8_TimeInPartialTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _005_9_TradeDuration = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _005_10_TotalDaysInStrategy = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _005_11_ClosedSubTradeCount = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            // All double lists, including ones with Number or Count in their names, store whole
            // numbers exactly only up to 2^53 (9,007,199,254,740,992). Above that, adding 1 to an
            // entry can leave it unchanged.
            _006_1_piramidingPercentProfitable = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _007_1_piramidingNumberWinningTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _007_2_NumberWinningBars = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _007_3_TotalNumberWinningBars = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _008_1_piramidingNumberLosingTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _008_2_NumberLosingBars = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _008_3_TotalNumberLosingBars = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _009_1_piramidingLarghestWinningTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _010_1_piramidingLarghestLosingTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _011_1_piramidingAverageWinningTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _012_1_piramidingAverageLosingTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _013_1_piramidingRatioAvgWinAvgLoss = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _014_1_piramidingConsecutiveWinnerTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _014_2_piramidingMaxConsecutiveWinner = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _015_1_piramidingConsecutiveLoserTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _015_2_piramidingMaxConsecutiveLosers = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _016_1_piramidingAvgNumBarsInWinners = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _017_1_piramidingAvgNumBarsInLosers = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _018_1_MaxIntradayDrowdown = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _019_1_ProfictFactor = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _020_1_MaxNumContractHeld = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _021_1_ValoreInvestimento = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _021_2_maxValoreInvestimento = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _021_3_AccountSizeRequired = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _022_1_ReturnOnAccount = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _023_1_percProfit = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _023_2_percProfitTRADE = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _024_1_CumProfit = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _025_1_RunUp = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _025_2_SommaRunUp = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            // _026_1, _026_1_1, _026_1_2 and _026_2 share the _026 prefix but are four distinct
            // lists. Each has its own backing array of ConteggioIterazione zeros and is written
            // independently.
            _026_1_DrowDown = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _026_1_1_LT_DrowDown = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _026_1_2_ST_DrowDown = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _026_2_SommaDrowDown = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _027_1_EntryEfficiency = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _028_1_ExitEfficiency = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _029_1_TotalEfficyency = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _030_1_InterestEarned = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _031_1_CommissionPaid = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _033_1_ReturnOnInitialCapital = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _034_1_SharpyRatio = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _035_1_AnnualRateOfReturn = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _036_1_ReturnRetracementRatio = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _037_1_ReturnOnMaxDorwDown = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _038_1_KRatio = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _039_1_BuyHoldReturn = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _040_1_RINAIndex = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _041_1_CumulativeReturn = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _042_1_PercentInTheMarket = new List<double>(new double[ConteggioIterazione - 1 + 1]);


            // The blank lines before this assignment only separate groups visually. The sizing
            // rule and the zero starting values are identical to every other assignment in the
            // method.
            _044_1_SelectNetProfit = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _045_1_AdjustedGrossProfit = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _046_1_SelectGrossProfit = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _047_1_AdjustedGrossLoss = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _048_1_SelectGrossLoss = new List<double>(new double[ConteggioIterazione - 1 + 1]);


            _049_1_piramidingAverageTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _049_2_AdjustedProfictFactor = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _049_3_AdjustedNetProfit = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _050_1_AVGTradeSTDDEV = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _051_1_1STDDeviationSTDEV_1VAL = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _051_2_1STDDeviationSTDEV_2VAL = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _052_1_CoefficientOfVariation = new List<double>(new double[ConteggioIterazione - 1 + 1]);


            _053_1_MaximumRunUp = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _054_1_AverageRunUp = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _055_1_1StdDeviationSTDDEVRunUp = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            // This DateTime list sits among double lists of the _055 and _056 group. It has the
            // same Count as its neighbours, so a value at index i and a date at index i stay
            // aligned only if both are written with that same index.
            _055_2_1StdDeviationSTDDEVRunUp_DATE = new List<DateTime>(new DateTime[ConteggioIterazione - 1 + 1]);

            _056_1_1AvgTradeSTDDEVRunUp_1VAL = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _056_2_1AvgTradeSTDDEVRunUp_2VAL = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _057_1_CoefficientOfVariationRunUp = new List<double>(new double[ConteggioIterazione - 1 + 1]);


            _058_1_MaximumDrowDown = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _059_1_AverageDrowDown = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _060_1_1StdDeviationSTDDEVDrawdown = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _060_2_1StdDeviationSTDDEVDrawdown_DATE = new List<DateTime>(new DateTime[ConteggioIterazione - 1 + 1]);

            _061_1_AvgTrade1STDDEVDrawdown_1VAL = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _061_2_AvgTrade1STDDEVDrawdown_2VAL = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _062_1_CoefficientOfVariation = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _063_NetProfit_on_LargestLoss = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _064_1_NetProfit_on_MaxDrowDown = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _065_1_AdjNetPrftLargestLoss = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _066_1_AdjNetPrftMaxDrawdown = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _067_1_OutlierTrades = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _068_1_PositiveOutliers_TOTALTRADES = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _068_2_PositiveOutliers_PROFITLOSS = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _069_1_NegativeNutliers_TOTALTRADES = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _069_2_NegativeNutliers_PROFITLOSS = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _070_1_TotalOutliers_TOTALTRADES = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _070_2_TotalOutliers_PROFITLOSS = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            // The Delta, Mean and M2 lists for _072, _076 and _080 all start at 0.0 in every slot.
            // A computation that reads a slot before writing it sees zero for each of the three.
            _072_1_1StdDeviationSTDDEVTotalEff_Delta = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _072_1_1StdDeviationSTDDEVTotalEff_Mean = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _072_1_1StdDeviationSTDDEVTotalEff_M2 = new List<double>(new double[ConteggioIterazione - 1 + 1]);


            _076_1_1StdDeviationSTDDEVEntryEff_Delta = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _076_1_1StdDeviationSTDDEVEntryEff_Mean = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _076_1_1StdDeviationSTDDEVEntryEff_M2 = new List<double>(new double[ConteggioIterazione - 1 + 1]);


            _080_1_StdDeviationSTDDEVExitEff_Delta = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _080_1_StdDeviationSTDDEVExitEff_Mean = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _080_1_StdDeviationSTDDEVExitEff_M2 = new List<double>(new double[ConteggioIterazione - 1 + 1]);


            // The three _0xx_0 lists are assigned after the _072, _076 and _080 Delta, Mean and M2
            // lists, even though their prefixes are lower. None of these lines reads a field, so
            // moving them changes no value.
            _071_0_Sommatoria_Total_Efficiency = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _075_0_Sommatoria_Entry_Efficiency = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _079_0_Sommatoria_Exit_Efficiency = new List<double>(new double[ConteggioIterazione - 1 + 1]);


            _071_1_AverageTotalEfficiency = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _072_1_1StdDeviationSTDDEVTotalEff = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _073_1_Avgtrade1STDDEVTotalEff_1VAL = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _073_2_Avgtrade1STDDEVTotalEff_2VAL = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _074_1_CoefficientOfVariation = new List<double>(new double[ConteggioIterazione - 1 + 1]);


            _075_1_AverageEntryEfficiency = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _076_1_1StdDeviationSTDDEVEntryEff = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _077_1_AvgTrade1STDDEVEntryEff_1VAL = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _077_2_AvgTrade1STDDEVEntryEff_2VAL = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _078_1_CoefficientOfVariation = new List<double>(new double[ConteggioIterazione - 1 + 1]);


            _079_1_AverageExitEfficiency = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _080_1_StdDeviationSTDDEVExitEff = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _081_1_AvgTrade1STDDEVExitEff_1VAL = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _081_2_AvgTrade1STDDEVExitEff_2VAL = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _082_1_CoefficientOfVariation = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _083_1_NON_IMPLEMENTARE = new List<double>(new double[ConteggioIterazione - 1 + 1]);


            _085_1_YTD = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            // The _200 block starts here. Its members follow suffix order except _200_0331,
            // _200_03404 and _200_03405, which sit among the three-digit suffixes. Every list has
            // the same length as the general lists above, so one index addresses matching slots
            // across both groups.
            _200_0001_LT_GrossLoss = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_0002_LT_GrossProfit = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_0003_LT_CommissionPaid = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_001_LT_TotalNetProfit = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_002_LT_OpenPositionPL = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_0021_LT_TotalOpenedTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_0022_LT_TotalClosedTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_015_LT_NumberWinningTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_016_LT_NumberLosingTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_017_LT_LargestWinningTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_018_LT_AverageWinningTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_019_LT_AverageLoosingTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_020_LT_RatioAvgWinAvgLoss = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_021_LT_ConsecutiveWinnerTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_022_LT_MaxConsecutiveWinner = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_023_LT_NumBarsInWinnersTRADE = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_024_LT_NumBarsInLooserTRADE = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_025_LT_AvgNumBarsInWinners = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_026_LT_PercentProfitable = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_027_LT_LargestLosingTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_028_LT_AverageTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_029_LT_ConsecutiveLoserTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_030_LT_MaxConsecutiveLosers = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_031_LT_AvgNumBarsInLosers = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_032_LT_MaxIntradayDrowdown = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_033_LT_ProfictFactor = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_0331_LT_MaxQtaTOTInLastTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_034_LT_MaxNumContractHeld = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_03404_LT_ValoreInvestimento = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_03405_LT_maxValoreInvestimento = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_035_LT_AccountSizeRequired = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _200_036_LT_ReturnOnAccount = new List<double>(new double[ConteggioIterazione - 1 + 1]);


            // Each _201 field in this block has a _200 counterpart above with the same suffix
            // after the prefix, and both are built with the same size. An index that is valid in
            // one list of the pair is therefore valid in the other.
            _201_0001_ST_GrossLoss = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_0002_ST_GrossProfit = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_0003_ST_CommissionPaid = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_001_ST_TotalNetProfit = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_002_ST_OpenPositionPL = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_0021_ST_TotalOpenedTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_0022_ST_TotalClosedTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_015_ST_NumberWinningTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_016_ST_NumberLosingTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_017_ST_LargestWinningTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_018_ST_AverageWinningTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_019_ST_AverageLoosingTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_020_ST_RatioAvgWinAvgLoss = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_021_ST_ConsecutiveWinnerTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_022_ST_MaxConsecutiveWinner = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_023_ST_NumBarsInWinnersTRADE = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_024_ST_NumBarsInLooserTRADE = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_025_ST_AvgNumBarsInWinners = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_026_ST_PercentProfitable = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_027_ST_LargestLosingTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_028_ST_AverageTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_029_ST_ConsecutiveLoserTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_030_ST_MaxConsecutiveLosers = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_031_ST_AvgNumBarsInLosers = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_032_ST_MaxIntradayDrowdown = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_033_ST_ProfictFactor = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_0331_ST_MaxQtaTOTInLastTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_034_ST_MaxNumContractHeld = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_03404_ST_ValoreInvestimento = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_03405_ST_maxValoreInvestimento = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_035_ST_AccountSizeRequired = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _201_036_ST_ReturnOnAccount = new List<double>(new double[ConteggioIterazione - 1 + 1]);


            // The _500 to _512 lists are interleaved out of prefix order: _500_2 follows _506_1,
            // and _502_2 follows _508_1. This affects only assignment order, because each list is
            // created independently of the others.
            _500_1_NumberWinningTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _501_1_LargestWinningTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _502_1_AverageWinningTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _503_1_RatioAvgWinAvgLoss = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _504_1_ConsecutiveWinner = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _504_2_MaxConsecutiveWinner = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _504_3_NumBarsInWinnersTRADE = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _504_4_NumBarsInLooserTRADE = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _505_1_AvgNumBarsInWinners = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _506_1_PercentProfitable = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _500_2_NumberLosingTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _508_1_LargestLosingTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _502_2_AveragLoosingTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _510_1_AverageTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _511_1_ConsecutiveLoserTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _511_2_MaxConsecutiveLosers = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _512_1_AvgNumBarsInLosers = new List<double>(new double[ConteggioIterazione - 1 + 1]);


            // The _551 to _558 lists come in pairs of 1 and 2 suffixes. Each member of a pair is a
            // separate list with its own zero-filled storage, so filling one does not touch its
            // partner.
            _551_1_NumberWinningTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _551_2_NumberLosingTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _552_1_AverageWinningTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _552_2_AverageLoosingTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _553_1_OneSTDEVWinningTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _553_2_OneSTDEVLoosingTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _553_3_AverageWinningTradePLUS1STDEV = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _553_4_AverageWinningTradeMINUS1STDEV = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _553_5_AverageLoosingTradePLUS1STDEV = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _553_6_AverageLoosingTradeMINUS1STDEV = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _554_1_LargestWinningTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _554_2_LargestLoosingTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _555_1_LargestWinningTradeOnTotalNetProfit = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _555_2_LargestLoosingTradeOnTotalNetProfit = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _556_1_CoefficientOfVariationWinningTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _556_2_CoefficientOfVariationLosingTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _557_1_SommaProfitConsecutivi = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _557_2_SommaLossConsecutivi = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _557_3_LargestConsecutiveWinningTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _557_4_LargestConsecutiveLosingTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _558_1_LargestConsecutiveWinningTradeOnTotalNetProfit = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            // _601 to _604 are double lists, while the _605 to _610 duration fields below are
            // TimeSpan lists. There is no implicit conversion between double and TimeSpan, so
            // combining them needs an explicit step such as TimeSpan.TotalDays or
            // TimeSpan.FromDays.
            _601_1_Years = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _602_1_Months = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _603_1_Weeks = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _604_1_Days = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            // TimeSpan lists start at TimeSpan.Zero in every slot. Adding durations to an entry
            // therefore starts from no elapsed time, and an unwritten entry reads as zero
            // duration.
            _605_1_TimeInTheMarket = new List<TimeSpan>(new TimeSpan[ConteggioIterazione - 1 + 1]);

            _605_2_PercentInTheMarket = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            // _605_3 through _605_8 each start at TimeSpan.Zero. A comparison of a new duration
            // against an unwritten slot treats zero as the current value, so any positive duration
            // is larger than it.
            _605_3_LongestFlatPeriod = new List<TimeSpan>(new TimeSpan[ConteggioIterazione - 1 + 1]);

            _605_4_SommatoriaFlatPeriod = new List<TimeSpan>(new TimeSpan[ConteggioIterazione - 1 + 1]);

            _605_5_SommatoriaFlatPeriod_WinTrades = new List<TimeSpan>(new TimeSpan[ConteggioIterazione - 1 + 1]);

            _605_6_SommatoriaFlatPeriod_LoseTrades = new List<TimeSpan>(new TimeSpan[ConteggioIterazione - 1 + 1]);

            _605_7_TimeIn_LoseTrades = new List<TimeSpan>(new TimeSpan[ConteggioIterazione - 1 + 1]);

            _605_8_TimeIn_WinTrades = new List<TimeSpan>(new TimeSpan[ConteggioIterazione - 1 + 1]);

            // The _606 to _610 average lists start at TimeSpan.Zero. Reading an average at an
            // index that was never written yields zero duration, not an error and not a leftover
            // value.
            _606_1_AverageTimeInTrades = new List<TimeSpan>(new TimeSpan[ConteggioIterazione - 1 + 1]);

            _607_1_AverageTimeBeatweenTrades = new List<TimeSpan>(new TimeSpan[ConteggioIterazione - 1 + 1]);

            _607_2_AverageTimeInWinningTrades = new List<TimeSpan>(new TimeSpan[ConteggioIterazione - 1 + 1]);

            _608_1_AverageTimeBeatweenWinningTrades = new List<TimeSpan>(new TimeSpan[ConteggioIterazione - 1 + 1]);

            _609_1_AverageTimeInLoosingTrades = new List<TimeSpan>(new TimeSpan[ConteggioIterazione - 1 + 1]);

            _610_1_AverageTimeBetweenLosingTrades = new List<TimeSpan>(new TimeSpan[ConteggioIterazione - 1 + 1]);

            // This int list starts at 0 in every slot, like the other int lists. Incrementing an
            // entry by 1 after this call gives 1, not a count carried over from an earlier run.
            _611_000_ContatoreDuplicazione = new List<int>(new int[ConteggioIterazione - 1 + 1]);

            // _611_001, _611_002, _611_005 and _611_006 are four independent bool lists, all false
            // after this call. A true value at any index can only come from a write made after the
            // reset.
            _611_001_PrecedentINDEX_EquityLineIsARelativeMAX = new List<bool>(new bool[ConteggioIterazione - 1 + 1]);

            _611_002_PrecedentINDEX_EquityLineIsARelativeMIN = new List<bool>(new bool[ConteggioIterazione - 1 + 1]);

            // _611_003 and _611_004 both start at 0.0 rather than at double.MinValue or
            // double.MaxValue. A running maximum or minimum compared against an untouched entry
            // would count 0.0 as a candidate extreme.
            _611_003_EquityAbsoluteMAX = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _611_004_EquityAbsoluteMIN = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _611_005_PrecedentEquity_ISPositivePeak = new List<bool>(new bool[ConteggioIterazione - 1 + 1]);

            _611_006_PrecedentEquity_ISNegativePeak = new List<bool>(new bool[ConteggioIterazione - 1 + 1]);

            // The two _611 date lists start at DateTime.MinValue. Subtracting such an entry from a
            // real date yields a very large positive TimeSpan rather than throwing, since the
            // whole DateTime range fits within TimeSpan.
            _611_007_PrecedentLastPeak_UP_Date = new List<DateTime>(new DateTime[ConteggioIterazione - 1 + 1]);

            _611_008_PrecedentLastPeak_DW_Date = new List<DateTime>(new DateTime[ConteggioIterazione - 1 + 1]);

            // The two _611 int lists start at 0. Dividing by one of their entries before it has
            // been written would divide by zero, which throws DivideByZeroException for integer
            // division.
            _611_6_precedentContatorePeack_UP = new List<int>(new int[ConteggioIterazione - 1 + 1]);

            _611_7_precedentContatorePeack_DW = new List<int>(new int[ConteggioIterazione - 1 + 1]);

            // The two _611 TimeSpan lists start at TimeSpan.Zero. An entry read before any write
            // reports zero duration for its slot.
            _611_8_Precedent_AverageTimeBetweenUpPeaksDAYS = new List<TimeSpan>(new TimeSpan[ConteggioIterazione - 1 + 1]);

            _611_9_Precedent_AverageTimeBetweenDWPeaksDAYS = new List<TimeSpan>(new TimeSpan[ConteggioIterazione - 1 + 1]);

            // _612_1, _613_1 and _614_1, like _615_1 to _617_1, pair double lists with a DateTime
            // list of equal length. A value, its date and its percentage line up only when all
            // three are written at the same index.
            _612_1_MaximumEquityRunUpDAYLI = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _613_1_MaximumEquityRunUpDAYLI_DATE = new List<DateTime>(new DateTime[ConteggioIterazione - 1 + 1]);

            _614_1_MaximumEquityRunUpDAYLI_PERCENTUAL = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _615_1_MaximumEquityDrawdownDAYLI = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _616_1_MaximumEquityDrawdownDAYLI_DATE = new List<DateTime>(new DateTime[ConteggioIterazione - 1 + 1]);

            _617_1_MaximumEquityDrawdownDAYLI_PERCENTUAL = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            // The _651 to _654 lists are double lists even where their names mention time, so any
            // duration written to them must first be converted to a number.
            _651_1_OpenPos_UnrealizedPL_AverageTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _652_1_OpenPos_UnrealizedPL_PercentOfAverage = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _652_2_OpenPos_TimeInTrade_OpenPos = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            _653_1_OpenPos_TimeInTrade_AverageTrade = new List<double>(new double[ConteggioIterazione - 1 + 1]);

            // This is the last list created. After it, every field assigned in the method has
            // Count equal to ConteggioIterazione and holds only default values.
            _654_1_OpenPos_TimeInTrade_PercentOfAverage = new List<double>(new double[ConteggioIterazione - 1 + 1]);


        }
    }
}
