/*
 * Declares BackTestResults as a container with no methods. Its contents are a long run of public
 * List fields, one per statistic, plus lists of period and consecutive-series analysis records,
 * the trades, orders and series it refers to, and a few identifiers. Every field is public and has
 * no initializer, so on a fresh instance each reference field is null and each value field is at
 * its default until some code assigns it. Nothing here fills the lists or keeps their lengths in
 * step. Fields tagged OptionalField record the version at which they joined the type, so a
 * formatter that honours the attribute can read older serialized instances that lack them and
 * leaves those fields at their defaults. The numeric prefixes in the names group related fields
 * but do not always follow declaration order.
 */
namespace fenviLin
{
	using System;
	using System.Runtime.Serialization;
	using System.Collections.Generic;
	
	using fenviLin.TradingObjects;
	
	public partial class BackTestResults
    {
        /// <summary>
        /// Each List field from here on starts null on a new instance. The element type varies:
        /// double for most, but also bool, int, DateTime and TimeSpan. Whoever writes a field must
        /// use its declared type, because a List&lt;double&gt; cannot take a bool or a DateTime.
        /// </summary>
        public List<double> _000_1_QuantitaTOTInPortafoglio;
        public List<double> _000_2_PrezzoMedioDiCarico;
        public List<double> _000_3_CurrentPL;
        public List<double> _000_4_QtaChiusura;
        public List<double> _000_5_PValue;
        public List<double> _000_6_QuantitaProgressivaChiusura;
        public List<double> _000_7_PrezzoMedioDiChiusura;
        /// <summary>
        /// This field holds bools and the next one holds ints, unlike the double lists around them,
        /// so a routine typed for List&lt;double&gt; cannot process every field in this group.
        /// </summary>
        public List<bool> _000_8_ClosedTradeVector;
        public List<int> _000_9_1_ClosedTradeCount;
        /// <summary>
        /// This field is declared after _000_9_1_ClosedTradeCount, so even inside one prefix group
        /// the declaration order differs from the numeric order of the names.
        /// </summary>
        public List<DateTime> _000_9_ClosedTradeDate;
        public List<double> _001_1_TotalNetProfit;
        public List<double> _001_2_EquityLine;
        public List<double> _001_3_SMA_EquityLine;
        public List<double> _001_4_EMA_EquityLine;
        public List<double> _002_1_OpenPositionPL;
        public List<double> _003_1_GrossProfit;
				/// <summary>
				/// The OptionalField attribute with VersionAdded = 3 means that reading data
				/// written before version 3 does not fail for lack of this field. The field is then
				/// null, so readers must check it for null before calling Count or indexing.
				/// </summary>
				[OptionalField(VersionAdded =3)]
        public List<double> _003_2_AllTradeCommission;
				/// <summary>
				/// This field follows the same version-3 rule as the field above and is null after
				/// reading older data.
				/// </summary>
				[OptionalField(VersionAdded =3)]
        public List<double> _003_3_LongTradeCommission;
				/// <summary>
				/// This is the third version-3 field in the group. All three can be null together
				/// while _003_1_GrossProfit, which has no attribute, holds values.
				/// </summary>
				[OptionalField(VersionAdded =3)]
        public List<double> _003_4_ShortTradeCommission;
        public List<double> _004_1_GrossLoss;
				
		public List<double> _005_1_TotalOpenedTrade;
		/// <summary>
		/// Version 8 is the highest VersionAdded in this class, so this list is null for data
		/// written at any earlier version. It holds ints, not doubles like its neighbours.
		/// </summary>
		[OptionalField(VersionAdded = 8)]
		public List<int> _005_1b_barIndex_aperturaCurrentTrade; // vettore di interi da cui posso risalire a tutti i riferimenti utili alle serie
        public List<DateTime> _005_2_TotalTradeChangeDate;
        public List<double> _005_3_MaxQtaTOTInLastTrade;
        public List<bool> _005_4_ClosedPartialTradeVector;
        public List<double> _005_5_H_Max;
        public List<double> _005_6_L_Min;
        public List<DateTime> _005_7_ClosedPartialTradeDates;
        public List<double> _005_8_TimeInPartialTrade;
        public List<double> _005_9_TradeDuration;
        public List<double> _005_10_TotalDaysInStrategy;
        public List<double> _005_11_ClosedSubTradeCount;
        public List<double> _006_1_piramidingPercentProfitable;
        public List<double> _007_1_piramidingNumberWinningTrade;
        public List<double> _007_2_NumberWinningBars;
        public List<double> _007_3_TotalNumberWinningBars;
        public List<double> _008_1_piramidingNumberLosingTrade;
        public List<double> _008_2_NumberLosingBars;
        public List<double> _008_3_TotalNumberLosingBars;
        public List<double> _009_1_piramidingLarghestWinningTrade;
        public List<double> _010_1_piramidingLarghestLosingTrade;
        public List<double> _011_1_piramidingAverageWinningTrade;
        public List<double> _012_1_piramidingAverageLosingTrade;
        public List<double> _013_1_piramidingRatioAvgWinAvgLoss;
        public List<double> _014_1_piramidingConsecutiveWinnerTrade;
        public List<double> _014_2_piramidingMaxConsecutiveWinner;
        public List<double> _015_1_piramidingConsecutiveLoserTrade;
        public List<double> _015_2_piramidingMaxConsecutiveLosers;
        public List<double> _016_1_piramidingAvgNumBarsInWinners;
        public List<double> _017_1_piramidingAvgNumBarsInLosers;
        public List<double> _018_1_MaxIntradayDrowdown;
        public List<double> _019_1_ProfictFactor;
        public List<double> _020_1_MaxNumContractHeld;
        public List<double> _021_1_ValoreInvestimento;
        public List<double> _021_2_maxValoreInvestimento;
        public List<double> _021_3_AccountSizeRequired;
        public List<double> _022_1_ReturnOnAccount;
        public List<double> _023_1_percProfit;
        public List<double> _023_2_percProfitTRADE;
        public List<double> _024_1_CumProfit;
        public List<double> _025_1_RunUp;
        public List<double> _025_2_SommaRunUp;
        public List<double> _026_1_DrowDown;
				/// <summary>
				/// This field and the one after it are optional from version 7, but _026_1_DrowDown
				/// itself is not. After reading version-6 or older data the plain drawdown list can
				/// hold values while these two are null.
				/// </summary>
				[OptionalField(VersionAdded =7)]
		public List<double> _026_1_1_LT_DrowDown;
				[OptionalField(VersionAdded =7)]
		public List<double> _026_1_2_ST_DrowDown;
        public List<double> _026_2_SommaDrowDown;
        public List<double> _027_1_EntryEfficiency;
        public List<double> _028_1_ExitEfficiency;
        public List<double> _029_1_TotalEfficyency;
        public List<double> _030_1_InterestEarned;
        public List<double> _031_1_CommissionPaid;
        /// <summary>
        /// This field sits between _031_1 and _033_1, and _049_3_AdjustedNetProfit sits further
        /// down between _042_1 and _044_1. Find fields by their full name, not by scanning for
        /// their numeric prefix.
        /// </summary>
        public List<double> _049_2_AdjustedProfictFactor;
        public List<double> _033_1_ReturnOnInitialCapital;
        public List<double> _034_1_SharpyRatio;
        public List<double> _035_1_AnnualRateOfReturn;
        public List<double> _036_1_ReturnRetracementRatio;
        public List<double> _037_1_ReturnOnMaxDorwDown;
        public List<double> _038_1_KRatio;
        public List<double> _039_1_BuyHoldReturn;
        public List<double> _040_1_RINAIndex;
        public List<double> _041_1_CumulativeReturn;
        public List<double> _042_1_PercentInTheMarket;
        public List<double> _049_3_AdjustedNetProfit;
        public List<double> _044_1_SelectNetProfit;
        public List<double> _045_1_AdjustedGrossProfit;
        public List<double> _046_1_SelectGrossProfit;
        public List<double> _047_1_AdjustedGrossLoss;
        public List<double> _048_1_SelectGrossLoss;
        public List<double> _049_1_piramidingAverageTrade;
        public List<double> _050_1_AVGTradeSTDDEV;
        public List<double> _051_1_1STDDeviationSTDEV_1VAL;
        public List<double> _051_2_1STDDeviationSTDEV_2VAL;
        /// <summary>
        /// The suffix CoefficientOfVariation also appears in _062_1, _074_1, _078_1 and _082_1.
        /// Only the numeric prefix keeps these five identifiers distinct, so a rename that drops or
        /// changes a prefix can make two of them collide.
        /// </summary>
        public List<double> _052_1_CoefficientOfVariation;
        public List<double> _053_1_MaximumRunUp;
        public List<double> _054_1_AverageRunUp;
        public List<double> _055_1_1StdDeviationSTDDEVRunUp;
        public List<DateTime> _055_2_1StdDeviationSTDDEVRunUp_DATE;
        public List<double> _056_1_1AvgTradeSTDDEVRunUp_1VAL;
        public List<double> _056_2_1AvgTradeSTDDEVRunUp_2VAL;
        public List<double> _057_1_CoefficientOfVariationRunUp;
        public List<double> _058_1_MaximumDrowDown;
        public List<double> _059_1_AverageDrowDown;
        public List<double> _060_1_1StdDeviationSTDDEVDrawdown;
        public List<DateTime> _060_2_1StdDeviationSTDDEVDrawdown_DATE;
        public List<double> _061_1_AvgTrade1STDDEVDrawdown_1VAL;
        public List<double> _061_2_AvgTrade1STDDEVDrawdown_2VAL;
        public List<double> _062_1_CoefficientOfVariation;
        public List<double> _063_NetProfit_on_LargestLoss;
        public List<double> _064_1_NetProfit_on_MaxDrowDown;
        public List<double> _065_1_AdjNetPrftLargestLoss;
        public List<double> _066_1_AdjNetPrftMaxDrawdown;
        
        public List<double> _067_1_OutlierTrades;
        public List<double> _068_1_PositiveOutliers_TOTALTRADES;
        public List<double> _068_2_PositiveOutliers_PROFITLOSS;
        public List<double> _069_1_NegativeNutliers_TOTALTRADES;
        public List<double> _069_2_NegativeNutliers_PROFITLOSS;
        public List<double> _070_1_TotalOutliers_TOTALTRADES;
        public List<double> _070_2_TotalOutliers_PROFITLOSS;
		
		/// <summary>
		/// These three version-7 lists share their name stem with
		/// _072_1_1StdDeviationSTDDEVTotalEff, which is declared further down and has no attribute.
		/// After reading data older than version 7 these three are null, while that field may still
		/// hold values.
		/// </summary>
		[OptionalField(VersionAdded = 7)]
		public List<double> _072_1_1StdDeviationSTDDEVTotalEff_Delta;
		[OptionalField(VersionAdded = 7)]
		public List<double> _072_1_1StdDeviationSTDDEVTotalEff_Mean;
		[OptionalField(VersionAdded = 7)]
		public List<double> _072_1_1StdDeviationSTDDEVTotalEff_M2;
		
		/// <summary>
		/// The same version-7 pattern applies to the Entry-efficiency stem: this trio is null on
		/// older data, while _076_1_1StdDeviationSTDDEVEntryEff may not be.
		/// </summary>
		[OptionalField(VersionAdded = 7)]
		public List<double> _076_1_1StdDeviationSTDDEVEntryEff_Delta;
		[OptionalField(VersionAdded = 7)]
		public List<double> _076_1_1StdDeviationSTDDEVEntryEff_Mean;
		[OptionalField(VersionAdded = 7)]
		public List<double> _076_1_1StdDeviationSTDDEVEntryEff_M2;
		
		/// <summary>
		/// The same version-7 pattern applies to the Exit-efficiency stem. Note that this trio uses
		/// the stem _080_1_StdDeviation without the extra "1" that the Total and Entry trios carry.
		/// </summary>
		[OptionalField(VersionAdded = 7)]
		public List<double> _080_1_StdDeviationSTDDEVExitEff_Delta;
		[OptionalField(VersionAdded = 7)]
		public List<double> _080_1_StdDeviationSTDDEVExitEff_Mean;
		[OptionalField(VersionAdded = 7)]
		public List<double> _080_1_StdDeviationSTDDEVExitEff_M2;
		
		
				
		/// <summary>
		/// These three lists are optional from version 6, one version earlier than the trios above.
		/// Version-6 data can therefore carry these while the trios are still null.
		/// </summary>
		[OptionalField(VersionAdded = 6)]
		public List<double> _071_0_Sommatoria_Total_Efficiency;
		[OptionalField(VersionAdded = 6)]
		public List<double> _075_0_Sommatoria_Entry_Efficiency;
		[OptionalField(VersionAdded = 6)]
		public List<double> _079_0_Sommatoria_Exit_Efficiency;
		/// <summary>
		/// From here to _085_1_YTD the fields have no OptionalField attribute, so older data must
		/// contain them. Any new field added to this block needs its own attribute if older data is
		/// still to be read.
		/// </summary>
		public List<double> _071_1_AverageTotalEfficiency;
		public List<double> _072_1_1StdDeviationSTDDEVTotalEff;
		public List<double> _073_1_Avgtrade1STDDEVTotalEff_1VAL;
		public List<double> _073_2_Avgtrade1STDDEVTotalEff_2VAL;
		public List<double> _074_1_CoefficientOfVariation;
		public List<double> _075_1_AverageEntryEfficiency;
		public List<double> _076_1_1StdDeviationSTDDEVEntryEff;
		public List<double> _077_1_AvgTrade1STDDEVEntryEff_1VAL;
		public List<double> _077_2_AvgTrade1STDDEVEntryEff_2VAL;
		public List<double> _078_1_CoefficientOfVariation;
		public List<double> _079_1_AverageExitEfficiency;
		public List<double> _080_1_StdDeviationSTDDEVExitEff;
		public List<double> _081_1_AvgTrade1STDDEVExitEff_1VAL;
		public List<double> _081_2_AvgTrade1STDDEVExitEff_2VAL;
		public List<double> _082_1_CoefficientOfVariation;
		public List<double> _083_1_NON_IMPLEMENTARE;
		public List<double> _085_1_YTD;

        /// <summary>
        /// The _200_ block and the _201_ block below declare the same sequence of suffixes in the
        /// same order, one marked _LT_ and the other _ST_. When a field is added or renamed in one
        /// block, make the matching change in the other to keep the two blocks parallel.
        /// </summary>
        public List<double> _200_0001_LT_GrossLoss;
        public List<double> _200_0002_LT_GrossProfit;
        public List<double> _200_0003_LT_CommissionPaid;
        public List<double> _200_001_LT_TotalNetProfit;
        public List<double> _200_002_LT_OpenPositionPL;
        public List<double> _200_0021_LT_TotalOpenedTrade;
        public List<double> _200_0022_LT_TotalClosedTrade;
        public List<double> _200_015_LT_NumberWinningTrade;
        public List<double> _200_016_LT_NumberLosingTrade;
        public List<double> _200_017_LT_LargestWinningTrade;
        public List<double> _200_018_LT_AverageWinningTrade;
        public List<double> _200_019_LT_AverageLoosingTrade;
        public List<double> _200_020_LT_RatioAvgWinAvgLoss;
        public List<double> _200_021_LT_ConsecutiveWinnerTrade;
        public List<double> _200_022_LT_MaxConsecutiveWinner;
        public List<double> _200_023_LT_NumBarsInWinnersTRADE;
        public List<double> _200_024_LT_NumBarsInLooserTRADE;
        public List<double> _200_025_LT_AvgNumBarsInWinners;
        public List<double> _200_026_LT_PercentProfitable;
        public List<double> _200_027_LT_LargestLosingTrade;
        public List<double> _200_028_LT_AverageTrade;
        public List<double> _200_029_LT_ConsecutiveLoserTrade;
        public List<double> _200_030_LT_MaxConsecutiveLosers;
        public List<double> _200_031_LT_AvgNumBarsInLosers;
        public List<double> _200_032_LT_MaxIntradayDrowdown;
        public List<double> _200_033_LT_ProfictFactor;
        public List<double> _200_0331_LT_MaxQtaTOTInLastTrade;
        public List<double> _200_034_LT_MaxNumContractHeld;
        public List<double> _200_03404_LT_ValoreInvestimento;
        public List<double> _200_03405_LT_maxValoreInvestimento;
        public List<double> _200_035_LT_AccountSizeRequired;
        public List<double> _200_036_LT_ReturnOnAccount;
        
        /// <summary>
        /// This block mirrors the _200_ block entry for entry, with _ST_ in place of _LT_, from
        /// _0001_ through _036_.
        /// </summary>
        public List<double> _201_0001_ST_GrossLoss;
        public List<double> _201_0002_ST_GrossProfit;
        public List<double> _201_0003_ST_CommissionPaid;
        public List<double> _201_001_ST_TotalNetProfit;
        public List<double> _201_002_ST_OpenPositionPL;
        public List<double> _201_0021_ST_TotalOpenedTrade;
        public List<double> _201_0022_ST_TotalClosedTrade;
        public List<double> _201_015_ST_NumberWinningTrade;
        public List<double> _201_016_ST_NumberLosingTrade;
        public List<double> _201_017_ST_LargestWinningTrade;
        public List<double> _201_018_ST_AverageWinningTrade;
        public List<double> _201_019_ST_AverageLoosingTrade;
        public List<double> _201_020_ST_RatioAvgWinAvgLoss;
        public List<double> _201_021_ST_ConsecutiveWinnerTrade;
        public List<double> _201_022_ST_MaxConsecutiveWinner;
        public List<double> _201_023_ST_NumBarsInWinnersTRADE;
        public List<double> _201_024_ST_NumBarsInLooserTRADE;
        public List<double> _201_025_ST_AvgNumBarsInWinners;
        public List<double> _201_026_ST_PercentProfitable;
        public List<double> _201_027_ST_LargestLosingTrade;
        public List<double> _201_028_ST_AverageTrade;
        public List<double> _201_029_ST_ConsecutiveLoserTrade;
        public List<double> _201_030_ST_MaxConsecutiveLosers;
        public List<double> _201_031_ST_AvgNumBarsInLosers;
        public List<double> _201_032_ST_MaxIntradayDrowdown;
        public List<double> _201_033_ST_ProfictFactor;
        public List<double> _201_0331_ST_MaxQtaTOTInLastTrade;
        public List<double> _201_034_ST_MaxNumContractHeld;
        public List<double> _201_03404_ST_ValoreInvestimento;
        public List<double> _201_03405_ST_maxValoreInvestimento;
        public List<double> _201_035_ST_AccountSizeRequired;
        public List<double> _201_036_ST_ReturnOnAccount;
        
        /// <summary>
        /// The prefixes in this block are split across groups: _500_1 and _502_1 are here, while
        /// _500_2 and _502_2 open and sit inside the next group. The second number therefore does
        /// not mark declaration position.
        /// </summary>
        public List<double> _500_1_NumberWinningTrade;
        public List<double> _501_1_LargestWinningTrade;
        public List<double> _502_1_AverageWinningTrade;
        public List<double> _503_1_RatioAvgWinAvgLoss;
        public List<double> _504_1_ConsecutiveWinner;
        public List<double> _504_2_MaxConsecutiveWinner;
        public List<double> _504_3_NumBarsInWinnersTRADE;
        public List<double> _504_4_NumBarsInLooserTRADE;
        public List<double> _505_1_AvgNumBarsInWinners;
        public List<double> _506_1_PercentProfitable;
        
        /// <summary>
        /// This group has no attribute and starts with _500_2, which pairs by prefix with _500_1
        /// above even though it is declared separately.
        /// </summary>
        public List<double> _500_2_NumberLosingTrade;
        public List<double> _508_1_LargestLosingTrade;
        public List<double> _502_2_AveragLoosingTrade;
        public List<double> _510_1_AverageTrade;
        public List<double> _511_1_ConsecutiveLoserTrade;
        public List<double> _511_2_MaxConsecutiveLosers;
        public List<double> _512_1_AvgNumBarsInLosers;
                
        /// <summary>
        /// In this block the fields mostly come in _1/_2 pairs under one prefix, and _553_ runs
        /// from _1 to _6. All are plain doubles with no attribute.
        /// </summary>
        public List<double> _551_1_NumberWinningTrade;
        public List<double> _551_2_NumberLosingTrade;
        public List<double> _552_1_AverageWinningTrade;
        public List<double> _552_2_AverageLoosingTrade;
        public List<double> _553_1_OneSTDEVWinningTrade;
        public List<double> _553_2_OneSTDEVLoosingTrade;
        public List<double> _553_3_AverageWinningTradePLUS1STDEV;
        public List<double> _553_4_AverageWinningTradeMINUS1STDEV;
        public List<double> _553_5_AverageLoosingTradePLUS1STDEV;
        public List<double> _553_6_AverageLoosingTradeMINUS1STDEV;
        public List<double> _554_1_LargestWinningTrade;
        public List<double> _554_2_LargestLoosingTrade;
        public List<double> _555_1_LargestWinningTradeOnTotalNetProfit;
        public List<double> _555_2_LargestLoosingTradeOnTotalNetProfit;
        public List<double> _556_1_CoefficientOfVariationWinningTrade;
        public List<double> _556_2_CoefficientOfVariationLosingTrade;
        
        /// <summary>
        /// These six doubles follow the same rules: public, no initializer, null until assigned.
        /// </summary>
        public List<double> _557_1_SommaProfitConsecutivi;
        public List<double> _557_2_SommaLossConsecutivi;
        public List<double> _557_3_LargestConsecutiveWinningTrade;
        public List<double> _557_4_LargestConsecutiveLosingTrade;
        public List<double> _558_1_LargestConsecutiveWinningTradeOnTotalNetProfit;
        public List<double> _558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit;
        
        public List<double> _601_1_Years;
        public List<double> _602_1_Months;
        public List<double> _603_1_Weeks;
        public List<double> _604_1_Days;
        
        /// <summary>
        /// Most lists in this block hold TimeSpan rather than double; only
        /// _605_2_PercentInTheMarket holds double. Arithmetic on the TimeSpan lists uses TimeSpan
        /// operators, and a default TimeSpan is zero length, not null.
        /// </summary>
        public List<TimeSpan> _605_1_TimeInTheMarket;
        public List<double> _605_2_PercentInTheMarket;
        public List<TimeSpan> _605_3_LongestFlatPeriod;
        public List<TimeSpan> _605_4_SommatoriaFlatPeriod;
        public List<TimeSpan> _605_5_SommatoriaFlatPeriod_WinTrades;
        public List<TimeSpan> _605_6_SommatoriaFlatPeriod_LoseTrades;
        public List<TimeSpan> _605_7_TimeIn_LoseTrades;
        public List<TimeSpan> _605_8_TimeIn_WinTrades;
        public List<TimeSpan> _606_1_AverageTimeInTrades;
        public List<TimeSpan> _607_1_AverageTimeBeatweenTrades;
        public List<TimeSpan> _607_2_AverageTimeInWinningTrades;
        public List<TimeSpan> _608_1_AverageTimeBeatweenWinningTrades;
        public List<TimeSpan> _609_1_AverageTimeInLoosingTrades;
        public List<TimeSpan> _610_1_AverageTimeBetweenLosingTrades;

        /// <summary>
        /// This block mixes int, bool, double, DateTime and TimeSpan lists. The _611_6 and _611_7
        /// int fields use a shorter numbering than the _611_00x fields declared before them.
        /// </summary>
        public List<int> _611_000_ContatoreDuplicazione;
        public List<bool> _611_001_PrecedentINDEX_EquityLineIsARelativeMAX;
        public List<bool> _611_002_PrecedentINDEX_EquityLineIsARelativeMIN;
        public List<double> _611_003_EquityAbsoluteMAX;
        public List<double> _611_004_EquityAbsoluteMIN;
        public List<bool> _611_005_PrecedentEquity_ISPositivePeak;
        public List<bool> _611_006_PrecedentEquity_ISNegativePeak;
        public List<DateTime> _611_007_PrecedentLastPeak_UP_Date;
        public List<DateTime> _611_008_PrecedentLastPeak_DW_Date;
        public List<int> _611_6_precedentContatorePeack_UP;
        public List<int> _611_7_precedentContatorePeack_DW;
        public List<TimeSpan> _611_8_Precedent_AverageTimeBetweenUpPeaksDAYS;
        public List<TimeSpan> _611_9_Precedent_AverageTimeBetweenDWPeaksDAYS;
        /// <summary>
        /// Each double in this block sits next to a DateTime list with the same prefix stem, for
        /// example _612_1 with _613_1. Nothing here ties their lengths together.
        /// </summary>
        public List<double> _612_1_MaximumEquityRunUpDAYLI;
        public List<DateTime> _613_1_MaximumEquityRunUpDAYLI_DATE;
        public List<double> _614_1_MaximumEquityRunUpDAYLI_PERCENTUAL;
        public List<double> _615_1_MaximumEquityDrawdownDAYLI;
        public List<DateTime> _616_1_MaximumEquityDrawdownDAYLI_DATE;
        public List<double> _617_1_MaximumEquityDrawdownDAYLI_PERCENTUAL;

        /// <summary>
        /// This is the last block of per-statistic lists: five doubles, none of them optional.
        /// </summary>
        public List<double> _651_1_OpenPos_UnrealizedPL_AverageTrade;
        public List<double> _652_1_OpenPos_UnrealizedPL_PercentOfAverage;
        public List<double> _652_2_OpenPos_TimeInTrade_OpenPos;
        public List<double> _653_1_OpenPos_TimeInTrade_AverageTrade;
        public List<double> _654_1_OpenPos_TimeInTrade_PercentOfAverage;
        //////////// ANALYSIS
        public List<ConsecutiveWinningSeriesData> _Liste_ConsecutiveWinningAnalysi;
        /// <summary>
        /// ConsecutiveLosingSeriesData is also the element type of _Liste_LoosAnalysi further down,
        /// and ConsecutiveWinningSeriesData that of _Liste_WinAnalysi. They are separate list
        /// fields, so assigning one leaves the other untouched.
        /// </summary>
        public List<ConsecutiveLosingSeriesData> _Liste_ConsecutiveLoosingAnalysi;

				//******************************
				//***   PERIOD  ***  ANALYSIS ***
				//******************************
				public List<DailyAnalysisMarketToMarket> _Liste_DayliAnalysi;
				/// <summary>
				/// This list and the daily list above have no attribute. The Lazy fields that
				/// follow are optional from version 7.
				/// </summary>
				public List<DailyRollingPeriodAnalysisMarketToMarket> _Liste_DayliAnalysi_RollingPeriod;
				//******************************
				//******************************
				//******************************
			[OptionalField(VersionAdded = 7)] 				
		 	public Lazy<List<DailyAnalysisMarketToMarket>> _Lazy_Liste_DayliAnalysi;
			/// <summary>
			/// Each Lazy field has the same element type as a plain list declared beside it, but
			/// they are separate objects. Nothing here copies one into the other, and a Lazy builds
			/// its list only when Value is first read, using whatever factory it was built with.
			/// After reading data older than version 7 the Lazy field itself is null, so check it
			/// before touching Value.
			/// </summary>
			[OptionalField(VersionAdded = 7)]
			public Lazy<List<DailyRollingPeriodAnalysisMarketToMarket>> _Lazy_Liste_DayliAnalysi_RollingPeriod;

			/// <summary>
			/// The weekly lists follow the same plain-list plus version-7 Lazy pattern as the daily
			/// ones.
			/// </summary>
			public List<WeeklyAnalysisMarketToMarket> _Liste_WeeklyAnalysi;
			public List<WeeklyRollingPeriodAnalysisMarketToMarket> _Liste_WeeklyRollingAnalysi;
			[OptionalField(VersionAdded = 7)]
			public Lazy<List<WeeklyAnalysisMarketToMarket>> _Lazy_Liste_WeeklyAnalysi;
			[OptionalField(VersionAdded = 7)]
			public Lazy<List<WeeklyRollingPeriodAnalysisMarketToMarket>> _Lazy_Liste_WeeklyRollingAnalysi;
			
			/// <summary>
			/// The monthly group has three plain lists and three matching version-7 Lazy fields.
			/// </summary>
			public List<Monthly_AverageAnalysis_MarketToMarket> _Liste_MonthlyAverageAnalysisAnalysi;
			public List<Monthly_PeriodAnalysis_MarketToMarket> _Liste_MonthlyPeriodAnalysisAnalysi;
			public List<Monthly_RollingPeriodAnalysis_MarketToMarket> _Liste_MonthlyRollingPeriodAnalysi;
			[OptionalField(VersionAdded = 7)]
			public Lazy<List<Monthly_AverageAnalysis_MarketToMarket>> _Lazy_Liste_MonthlyAverageAnalysisAnalysi;
			[OptionalField(VersionAdded = 7)]
			public Lazy<List<Monthly_PeriodAnalysis_MarketToMarket>> _Lazy_Liste_MonthlyPeriodAnalysisAnalysi;
			[OptionalField(VersionAdded = 7)]
			public Lazy<List<Monthly_RollingPeriodAnalysis_MarketToMarket>> _Lazy_Liste_MonthlyRollingPeriodAnalysi;
			
			/// <summary>
			/// The annual lists follow the same plain-list plus version-7 Lazy pattern.
			/// </summary>
			public List<AnnualAnalysisMarketToMarket> _Liste_AnnualAnalysi;
			public List<AnnualRollingPeriodAnalysisMarketToMarket> _Liste_AnnualRollingAnalysi;
			[OptionalField(VersionAdded = 7)]
			public Lazy<List<AnnualAnalysisMarketToMarket>> _Lazy_Liste_AnnualAnalysi;
			[OptionalField(VersionAdded = 7)]
			public Lazy<List<AnnualRollingPeriodAnalysisMarketToMarket>> _Lazy_Liste_AnnualRollingAnalysi;

			/// <summary>
			/// These lists share element types with _Liste_ConsecutiveWinningAnalysi and
			/// _Liste_ConsecutiveLoosingAnalysi above, but they are distinct fields and can hold
			/// different contents.
			/// </summary>
			public List<ConsecutiveWinningSeriesData> _Liste_WinAnalysi;
			public List<ConsecutiveLosingSeriesData> _Liste_LoosAnalysi;
			
			/// <summary>
			/// The fields from here on refer to objects rather than statistics. List fields hold
			/// references, so a list assigned here is the same object as the one any other holder
			/// has, and changes made through either are seen by both.
			/// </summary>
			public Serie _SerieDati;
			public List<Order> _RelatedSubOrder;
			public ItaretionMethod _AnalisyMethod;
			public List<Trade> _Trades;//o Posizione
			public string _TS_ID; // x identificare la TS
			public TimeFrame _TimeFrame_min; // x identificare il TimeFrame
			public Guid _Grafico_GUID; // x identificare le grafico in uso
			/// <summary>
			/// This is an int optional from version 2. Being a value type, it reads as 0, not null,
			/// after reading data written before version 2 and on a fresh instance.
			/// </summary>
			[OptionalField(VersionAdded = 2)]
			public int _LunghezzaVettori;
			/// <summary>
			/// This field is optional from version 3 and is null when reading older data or until
			/// assigned.
			/// </summary>
			[OptionalField(VersionAdded = 3)]
			public BeckTestEngineOptions _cBeckTestEngineOptions;
			/// <summary>
			/// This field is optional from version 4. It holds a reference to a BackTester instance
			/// and is null on older data.
			/// </summary>
			[OptionalField(VersionAdded = 4)]
			public BackTester _MyBackTester;
			/// <summary>
			/// This string is optional from version 5 and is null, not empty, when older data is
			/// read or nothing is assigned.
			/// </summary>
			[OptionalField(VersionAdded = 5)]
			public string _NomeSottostante;		
			/// <summary>
			/// This is a nullable DateTime optional from version 7, as is DataFinaleTS below. Null
			/// means not set, both on a fresh instance and after reading older data, so use
			/// HasValue rather than comparing with DateTime.MinValue.
			/// </summary>
			[OptionalField(VersionAdded = 7)]
			public DateTime? DataInizialeTS;
			[OptionalField(VersionAdded = 7)]
			public DateTime? DataFinaleTS;
			
			/// <summary>
			/// This constant and the next one are private and const. The compiler puts their values
			/// in at each use, and they are not instance fields, so they are not part of an
			/// instance's serialized state and are reachable only from code inside this class.
			/// </summary>
			const Int32 MAGIC_NUMBER = 223825015;
			const Int32 BINARYWRITER_VERSION = 0x00000001;
    }//END CLASS DEFINITION BackTestResult
 }//END NAMESPACE
