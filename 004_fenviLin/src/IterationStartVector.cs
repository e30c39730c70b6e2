/*
 * Declares a mutable value type that holds a long run of public double fields, plus some DateTime,
 * TimeSpan and bool fields and one int, grouped under headings for totals, long and short trades,
 * winning and losing trades, statistics, time analysis, drawdown and open positions. The type has
 * no methods or properties, so any code that fills or reads these values lives wherever a copy of
 * it is held. The static Zero instance gives a starting value in which every field is at its
 * type's default except one int counter, which starts at 1. Because the type is a struct, each
 * assignment, argument pass or return copies every field.
 */
using System;

namespace fenviLin
{
    /// <summary>
    /// A variable of this type owns its own copy of every field. After var v = someArray[i];
    /// v._001_2_EquityLine = 5; the array element still holds its old value until v is written
    /// back, so updates that must persist need to be stored back to wherever the value lives.
    /// </summary>
    public struct IterationStartVector
    {
        /// <summary>
        /// Prefixes such as _000_1 are plain parts of the identifiers. The compiler gives them no
        /// ordering or grouping, so the numbers and the dashed headings only help a reader find a
        /// field.
        /// </summary>
        public double _000_1_QuantitaInPortafoglio;
        public double _000_2_PrezzoMedioDiCarico;
        public double _000_3_CurrentPL;

        public double _000_4_QtaChiusura;
        public double _000_5_PValue;
        public double _000_6_QuantitaProgressivaChiusura;
        public double _000_7_PrezzoMedioDiChiusura;
        /// <summary>
        /// This double is a separate field from the bool _005_4_ClosedTradeVector further down,
        /// despite the similar name. Writing one never changes the other.
        /// </summary>
        public double _000_8_ClosedTradeVector;
        /// <summary>
        /// Zero sets this to DateTime.MinValue, which equals default(DateTime). A value made with
        /// default or new therefore holds the same date here, and a test against DateTime.MinValue
        /// cannot tell an untouched field from one set to that exact date.
        /// </summary>
        public DateTime _000_9_ClosedTradeDate;
        //-----
        public double _002_1_OpenPositionPL;  // Open Position P/L
        //-----
        public double _003_1_GrossProfit;
        public double _004_1_GrossLoss;
        /// <summary>
        /// This field is declared after _003_1 and _004_1 even though its prefix is lower. Zero's
        /// initializer matches fields by name, not by position, so reordering declarations or
        /// initializer entries does not change any value.
        /// </summary>
        public double _001_1_TotalNetProfit;

        /// <summary>
        /// Starts at 0 in Zero, like every double field. No member of the type derives it from the
        /// profit and loss fields around it.
        /// </summary>
        public double _001_2_EquityLine;

        /// <summary>
        /// This field is a double even though its name reads as a count, as are other count- and
        /// quantity-named fields here. Fractional values are possible, and equality tests on it
        /// follow floating-point rules.
        /// </summary>
        public double _005_1_TotalTrade;
        /// <summary>
        /// Starts at DateTime.MinValue in Zero. Nothing in this type keeps it in step with
        /// _005_1_TotalTrade; any link between them exists only in the code that writes both.
        /// </summary>
        public DateTime _005_2_TotalTradeChangeDate;

        public double _005_3_MaxQtaTOTInCurrentTrade;
        /// <summary>
        /// One of the few bool fields. Zero starts it at false, the same as default(bool).
        /// </summary>
        public bool _005_4_ClosedTradeVector;


        /// <summary>
        /// Zero starts this field, and _005_6_L_Min below it, at 0 rather than at an extreme such
        /// as double.MinValue or double.MaxValue. A running Math.Max begun from a Zero copy
        /// therefore compares its first input against 0. For example, a first input of -5 leaves
        /// the maximum at 0, and a running minimum fed only positive values stays at 0.
        /// </summary>
        public double _005_5_H_Max;
        public double _005_6_L_Min;

        /// <summary>
        /// Starts at DateTime.MinValue in Zero. Subtracting it from any present-day date gives a
        /// TimeSpan of more than two thousand years, so a duration taken before this field is set
        /// comes out very large instead of failing.
        /// </summary>
        public DateTime _005_7_ClosedPartialTradeDates;
        public double _005_8_TimeInPatialTrade;

        /// <summary>
        /// The same trailing note also sits on _007_2 and _008_2. They are still three independent
        /// double fields with no shared storage.
        /// </summary>
        public double _005_9_TradeDuration; // Avg. Bars in Trade Bars - Byte - Compare
        public double _005_10_TotalDaysInStrategy;
        public double _005_11_ClosedSubTradeCount;
        //-----
        public double _007_1_piramidingNumberWinningTrade;

        public double _007_2_NumberWinningBars; // Avg. Bars in Trade Bars - Byte - Compare
        /// <summary>
        /// _007_3 and _008_3 are stored totals. No member of the type keeps them equal to any sum
        /// of _007_2 or _008_2.
        /// </summary>
        public double _007_3_TotalNumberWinningBars;
        //-----
        public double _008_1_piramidingNumberLosingTrade;

        public double _008_2_NumberLosingBars; // Avg. Bars in Trade Bars - Byte - Compare 
        public double _008_3_TotalNumberLosingBars;
        //-----
        public double _006_1_piramidingPercentProfitable;
        //-----
        public double _009_1_piramidingLarghestWinningTrade;
        //-----
        public double _010_1_piramidingLarghestLosingTrade;

        public double _011_1_piramidingAverageWinningTrade;

        public double _012_1_piramidingAverageLosingTrade;

        /// <summary>
        /// Starts at 0 in Zero. A read before any assignment returns 0, not the NaN or infinity
        /// that a division of a zero average by a zero average would give.
        /// </summary>
        public double _013_1_piramidingRatioAvgWinAvgLoss;
        //-----
        public double _014_1_piramidingConsecutiveWinnerTrade;

        /// <summary>
        /// The winner streak pair is _014_1 and _014_2, and the loser pair is _015_1 and _015_2.
        /// _015_1 has no piramiding part in its name, so code pairing these fields must use each
        /// exact name.
        /// </summary>
        public double _014_2_piramidingMaxConsecutiveWinner;
        //-----
        public double _015_1_ConsecutiveLoserTrade;

        public double _015_2_piramidingMaxConsecutiveLosers;
        //-----
        public double _016_1_piramidingAvgNumBarsInWinners;

        public double _017_1_piramidingAvgNumBarsInLosers;
        //-----
        public double _018_1_MaxIntradayDrowdown;
        //-----
        public double _019_1_ProfictFactor;
        //-----
        public double _020_1_MaxNumContractHeld;
        //-----

        public double _021_1_ValoreInvestimento;
        /// <summary>
        /// _021_1, _021_2 and _021_3 all start at 0 in Zero. Nothing in the type makes _021_2 track
        /// the largest value _021_1 has held.
        /// </summary>
        public double _021_2_maxValoreInvestimento;
        public double _021_3_AccountSizeRequired;
        //-----
        public double _022_1_ReturnOnAccount;
        //-----

        public double _023_1_percProfit;
        public double _023_2_percProfitTRADE;
        //-----

        public double _024_1_CumProfit;
        //-----

        public double _025_1_RunUp;
        /// <summary>
        /// A stored sum. No member adds _025_1_RunUp into it; whatever updates it does so from
        /// outside the type.
        /// </summary>
        public double _025_2_SommaRunUp;
        //-----

        public double _026_1_DrowDown;
        public double _026_2_SommaDrowDown;
        //-----

        public double _027_1_EntryEfficiency;
        //-----

        public double _028_1_ExitEfficiency;
        //-----

        public double _029_1_TotalEfficyency;
        //-----

        public double _030_1_InterestEarned;
        //-----

        public double _031_1_CommissionPaid;
        //-----

        public double _033_1_ReturnOnInitialCapital;
        /// <summary>
        /// This field does not appear in Zero's initializer. It still reads 0 in Zero, because any
        /// field an object initializer leaves out keeps default(double).
        /// </summary>
        public double _034_1_SharpyRatio;
        public double _035_1_AnnualRateOfReturn;
        public double _036_1_ReturnRetracementRatio;
        public double _037_1_ReturnOnMaxDorwDown;
        public double _038_1_KRatio;

        public double _039_1_BuyHoldReturn;
        public double _040_1_RINAIndex;
        public double _041_1_CumulativeReturn;
        /// <summary>
        /// A separate field from _605_2_PercentInTheMarket in the time-analysis group. Zero sets
        /// both to 0, and nothing in the type copies one into the other.
        /// </summary>
        public double _042_1_PercentInTheMarket;

        //-----
        public double _044_1_SelectNetProfit;
        //-----
        public double _045_1_AdjustedGrossProfit;
        //-----
        public double _046_1_SelectGrossProfit;
        //-----
        public double _047_1_AdjustedGrossLoss;
        //-----
        public double _048_1_SelectGrossLoss;
        //-----
        public double _049_1_piramidingAverageTrade;
        public double _049_2_AdjustedProfictFactor;
        /// <summary>
        /// _049_2 and _049_3 are stored values. Nothing here recomputes them when _045_1, _047_1 or
        /// _049_1 change.
        /// </summary>
        public double _049_3_AdjustedNetProfit;
        //-----
        public double _050_1_AVGTradeSTDDEV;
        //-----
        public double _051_1_1STDDeviationSTDEV_1VAL;
        /// <summary>
        /// This field and the one above share the prefix _051_1 and differ only in the 1VAL/2VAL
        /// suffix. The same pairing appears at _073, _077 and _081.
        /// </summary>
        public double _051_1_1STDDeviationSTDEV_2VAL;
        //-----
        public double _052_1_CoefficientOfVariation;
        //-----
        public double _053_1_MaximumRunUp;
        //-----
        public double _054_1_AverageRunUp;
        //-----
        public double _055_1_1StdDeviationSTDDEVRunUp;
        //-----
        public double _056_1_1AvgTradeSTDDEVRunUp;
        //-----
        public double _057_1_CoefficientOfVariationRunUp;
        //-----
        public double _058_1_MaximumDrowDown;
        //-----
        public double _059_1_AverageDrowDown;
        //-----
        public double _060_1_1StdDeviationSTDDEVDrawdown;
        //-----
        public double _061_1_AvgTrade1STDDEVDrawdown;
        //-----
        public double _062_1_CoefficientOfVariation;
        //-----
        public double _063_NetProfit_on_LargestLoss;
        //-----
        public double _064_1_NetProfit_on_MaxDrowDown;
        //-----
        public double _065_1_AdjNetPrftLargestLoss;
        //-----
        public double _066_1_AdjNetPrftMaxDrawdown;
        //-----
        public double _067_1_OutlierTrades;
        public double _068_1_PositiveOutliers;
        public double _069_1_NegativeNutliers;
        /// <summary>
        /// _067_1 through _070_1 are independent doubles. No member keeps _070_1_TotalOutliers
        /// equal to _068_1 plus _069_1.
        /// </summary>
        public double _070_1_TotalOutliers;
        //-----
        public double _071_1_AverageTotalEfficiency;
        //-----
        public double _072_1_1StdDeviationSTDDEVTotalEff;
        //-----
        public double _073_1_Avgtrade1STDDEVTotalEff_1VAL;
        public double _073_2_Avgtrade1STDDEVTotalEff_2VAL;
        //-----
        public double _074_1_CoefficientOfVariation;
        //-----
        public double _075_1_AverageEntryEfficiency;

        public double _076_1_1StdDeviationSTDDEVEntryEff;
        //-----
        public double _077_1_AvgTrade1STDDEVEntryEff_1VAL;
        /// <summary>
        /// Like the other 2VAL fields, this one starts at 0 in Zero, the same as its 1VAL partner.
        /// </summary>
        public double _077_2_AvgTrade1STDDEVEntryEff_2VAL;
        //-----
        public double _078_1_CoefficientOfVariation;
        //-----
        public double _079_1_AverageExitEfficiency;
        //-----
        public double _080_1_StdDeviationSTDDEVExitEff;
        //-----
        public double _081_1_AvgTrade1STDDEVExitEff_1VAL;
        public double _081_2_AvgTrade1STDDEVExitEff_2VAL;
        //-----
        public double _082_1_CoefficientOfVariation;
        //-----
        public double _083_1_NON_IMPLEMENTARE;


        //-----
        public double _085_1_YTD;

        //-----
        // PERFORMANCE SUMMARY / Long Trades
        //-----
        public double _200_0001_LT_GrossLoss;
        //-----
        public double _200_0002_LT_GrossProfit;
        //-----
        public double _200_0003_LT_CommissionPaid;
        //-----
        public double _200_001_LT_TotalNetProfit;
        /// <summary>
        /// None of the _200_ long-trade fields or _201_ short-trade fields appear in Zero's
        /// initializer, so all of them hold default(double), which is 0, in Zero. Giving any of
        /// them a non-zero start means adding an entry to that initializer.
        /// </summary>
        public double _200_002_LT_OpenPositionPL;  // Open Position P/L
        /// <summary>
        /// A double like _005_1_TotalTrade. It accepts fractional values, and nothing stops it from
        /// going negative.
        /// </summary>
        public double _200_0021_LT_TotalOpenedTrade;
        //-----
        public double _200_015_LT_NumberWinningTrade;
        //-----
        public double _200_016_LT_NumberLosingTrade;
        //-----
        public double _200_017_LT_LargestWinningTrade;
        //-----
        public double _200_018_LT_AverageWinningTrade;
        //-----
        public double _200_019_LT_AverageLoosingTrade;
        //-----
        public double _200_020_LT_RatioAvgWinAvgLoss;
        //-----
        public double _200_021_LT_ConsecutiveWinnerTrade;
        //-----
        public double _200_022_LT_MaxConsecutiveWinner;
        //-----
        public double _200_023_LT_NumBarsInWinnersTRADE;
        //-----
        public double _200_024_LT_NumBarsInLooserTRADE;
        //-----
        public double _200_025_LT_AvgNumBarsInWinners;
        //-----
        public double _200_026_LT_PercentProfitable;
        //-----
        public double _200_027_LT_LargestLosingTrade;
        //-----
        public double _200_028_LT_AverageTrade;
        //-----
        public double _200_029_LT_ConsecutiveLoserTrade;
        //-----
        public double _200_030_LT_MaxConsecutiveLosers;
        //-----
        public double _200_031_LT_AvgNumBarsInLosers;
        //-----
        public double _200_032_LT_MaxIntradayDrowdown;
        //-----
        public double _200_033_LT_ProfictFactor;
        //-----
        public double _200_0331_LT_MaxQtaTOTInLastTrade;
        //-----
        public double _200_034_LT_MaxNumContractHeld;
        //------        


        //-----
        // PERFORMANCE SUMMARY / Long Trades
        //-----

        public double _200_03404_LT_ValoreInvestimento;
        /// <summary>
        /// The second Long Trades heading continues the same _200_ set with investment,
        /// account-size and return fields. They follow the same Zero rule and read 0 there.
        /// </summary>
        public double _200_03405_LT_maxValoreInvestimento;
        public double _200_035_LT_AccountSizeRequired;
        public double _200_036_LT_ReturnOnAccount;

        //-----
        // PERFORMANCE SUMMARY / Short Trades
        //-----
        public double _201_0001_ST_GrossLoss;
        //-----
        public double _201_0002_ST_GrossProfit;
        //-----
        public double _201_0003_ST_CommissionPaid;
        //-----
        public double _201_001_ST_TotalNetProfit;
        /// <summary>
        /// The _201_ block repeats the _200_ block name for name, with ST in place of LT and the
        /// same numeric suffixes. A field added on one side has its matching place on the other.
        /// </summary>
        public double _201_002_ST_OpenPositionPL;  // Open Position P/L
        public double _201_0021_ST_TotalOpenedTrade;
        //-----
        public double _201_015_ST_NumberWinningTrade;
        //-----
        public double _201_016_ST_NumberLosingTrade;
        //-----
        public double _201_017_ST_LargestWinningTrade;
        //-----
        public double _201_018_ST_AverageWinningTrade;
        //-----
        public double _201_019_ST_AverageLoosingTrade;
        //-----
        public double _201_020_ST_RatioAvgWinAvgLoss;
        //-----
        public double _201_021_ST_ConsecutiveWinnerTrade;
        //-----
        public double _201_022_ST_MaxConsecutiveWinner;
        //-----
        public double _201_023_ST_NumBarsInWinnersTRADE;
        //-----
        public double _201_024_ST_NumBarsInLooserTRADE;
        //-----
        public double _201_025_ST_AvgNumBarsInWinners;
        //-----
        public double _201_026_ST_PercentProfitable;
        //-----
        public double _201_027_ST_LargestLosingTrade;
        //-----
        public double _201_028_ST_AverageTrade;
        //-----
        public double _201_029_ST_ConsecutiveLoserTrade;
        //-----
        public double _201_030_ST_MaxConsecutiveLosers;
        //-----
        public double _201_031_ST_AvgNumBarsInLosers;
        //-----
        public double _201_032_ST_MaxIntradayDrowdown;
        //-----
        public double _201_033_ST_ProfictFactor;
        //-----
        public double _201_0331_ST_MaxQtaTOTInLastTrade;
        //-----
        public double _201_034_ST_MaxNumContractHeld;
        //------        


        //-----
        // PERFORMANCE SUMMARY / Short Trades
        //-----
        public double _201_03404_ST_ValoreInvestimento;
        /// <summary>
        /// Like every _201_ field, this starts at 0 in Zero only through the default value of an
        /// omitted field.
        /// </summary>
        public double _201_03405_ST_maxValoreInvestimento;
        public double _201_035_ST_AccountSizeRequired;
        public double _201_036_ST_ReturnOnAccount;

        //-----
        // PERFORMANCE SUMMARY / Winning Trades
        //-----
        public double _500_1_NumberWinningTrade;

        public double _501_1_LargestWinningTrade;

        public double _502_1_AverageWinningTrade;

        public double _503_1_RatioAvgWinAvgLoss; // AvgWinningTrade / AvgLossingTrade

        /// <summary>
        /// This is the only field in the winning-trade group that Zero's initializer does not name.
        /// It still reads 0 there through default(double).
        /// </summary>
        public double _504_1_ConsecutiveWinner;
        public double _504_2_MaxConsecutiveWinner;
        public double _504_3_NumBarsInWinnersTRADE;
        /// <summary>
        /// This field sits in the winning-trade group by its _504 prefix and its position. Its
        /// placement under the heading has no effect on how it is stored or read.
        /// </summary>
        public double _504_4_NumBarsInLooserTRADE;

        public double _505_1_AvgNumBarsInWinners;

        public double _506_1_PercentProfitable;

        //-----
        // PERFORMANCE SUMMARY / Losing Trades
        //-----
        public double _500_2_NumberLosingTrade;

        public double _508_1_LargestLosingTrade;

        /// <summary>
        /// The losing-trade group begins with _500_2 and has _502_2 between _508_1 and _510_1. The
        /// numeric prefixes do not sort or group these fields, so find them by full name.
        /// </summary>
        public double _502_2_AveragLoosingTrade;

        public double _510_1_AverageTrade;

        public double _511_1_ConsecutiveLoser;
        public double _511_2_MaxConsecutiveLoser;

        public double _512_1_AvgNumBarsInLosers;

        //-----
        // STATISTICS
        //-----
        public double _551_1_NumberWinningTrade;

        public double _551_2_NumberLosingTrade;

        public double _552_1_AverageWinningTrade;

        /// <summary>
        /// _500_2, _551_2 and this field are three distinct doubles with the same NumberLosingTrade
        /// ending. All three start at 0 in Zero, and nothing in the type links them.
        /// </summary>
        public double _552_2_NumberLosingTrade;

        public double _553_1_OneSTDEVWinningTrade;
        public double _553_2_OneSTDEVLoosingTrade;
        /// <summary>
        /// _553_3 to _553_6 are stored values, not computed ones. Nothing derives them from _552_1
        /// or _553_1, so they change only when assigned directly.
        /// </summary>
        public double _553_3_AverageWinningTradePLUS1STDEV;
        public double _553_4_AverageWinningTradeMINUS1STDEV;
        public double _553_5_AverageLoosingTradePLUS1STDEV;
        public double _553_6_AverageLoosingTradeMINUS1STDEV;

        /// <summary>
        /// Separate from _501_1 and _508_1 above and from _009_1 and _010_1 earlier. Each of these
        /// largest-trade fields starts at 0 in Zero and is written independently.
        /// </summary>
        public double _554_1_LargestWinningTrade;
        public double _554_2_LargestLoosingTrade;

        public double _555_1_LargestWinningTradeOnTotalNetProfit; // Largest Win on Net Profit
        public double _555_2_LargestLoosingTradeOnTotalNetProfit;// Largest Loss on Net Profit

        public double _556_1_CoefficientOfVariationWinningTrade;
        public double _556_2_CoefficientOfVariationLosingTrade;

        /// <summary>
        /// _557_1 to _557_4 start at 0 in Zero. No member here updates _557_3 when _557_1 grows.
        /// </summary>
        public double _557_1_SommaProfitConsecutivi;
        public double _557_2_SommaLossConsecutivi;

        public double _557_3_LargestConsecutiveWinningTrade;
        public double _557_4_LargestConsecutiveLosingTrade;


        public double _558_1_LargestConsecutiveWinningTradeOnTotalNetProfit;//Largest Consecutive Wins on Net Profit
        public double _558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit;//Largest Consecutive Losses on Net Profit

        //-----
        // TIME ANALYSIS
        //-----
        public double _601_1_Years;

        /// <summary>
        /// _601_1 to _604_1 are doubles, not TimeSpan values like the fields from _605_1 on. They
        /// hold plain numbers whose unit the type does not fix.
        /// </summary>
        public double _602_1_Months;

        public double _603_1_Weeks;

        public double _604_1_Days;

        /// <summary>
        /// Every TimeSpan field starts at TimeSpan.Zero in Zero, which equals default(TimeSpan).
        /// Adding TimeSpan values throws OverflowException if the result passes TimeSpan.MaxValue.
        /// </summary>
        public TimeSpan _605_1_TimeInTheMarket;

        public double _605_2_PercentInTheMarket;

        public TimeSpan _605_3_LongestFlatPeriod;

        /// <summary>
        /// _605_4 to _605_6 are three separate sums. No member keeps _605_4 equal to _605_5 plus
        /// _605_6.
        /// </summary>
        public TimeSpan _605_4_SommatoriaFlatPeriod;
        public TimeSpan _605_5_SommatoriaFlatPeriod_WinTrades;
        public TimeSpan _605_6_SommatoriaFlatPeriod_LoseTrades;

        public TimeSpan _605_7_TimeIn_LoseTrades;
        public TimeSpan _605_8_TimeIn_WinTrades;

        public TimeSpan _606_1_AverageTimeInTrades;

        /// <summary>
        /// The TimeSpan averages are stored, not derived. Nothing in the type recomputes them from
        /// the _605_ sums or from a trade count.
        /// </summary>
        public TimeSpan _607_1_AverageTimeBeatweenTrades;

        public TimeSpan _607_2_AverageTimeInWinningTrades;

        public TimeSpan _608_1_AverageTimeBeatweenWinningTrades;

        public TimeSpan _609_1_AverageTimeInLoosingTrades;

        public TimeSpan _610_1_AverageTimeBetweenLosingTrades;


        //-----
        // DRAWDOWN 
        //-----
        public int _611_000_ContatoreDuplicazione;

        /// <summary>
        /// _611_000_ContatoreDuplicazione, just above, is the only int in the type and the only
        /// field that Zero starts away from its default, at 1. A value made with new
        /// IterationStartVector() or default holds 0 there instead, so neither is interchangeable
        /// with a copy of Zero.
        /// </summary>
        public bool _611_001_PrecedentINDEX_EquityLineIsARelativeMAX;
        public bool _611_002_PrecedentINDEX_EquityLineIsARelativeMIN;
        /// <summary>
        /// _611_003 and _611_004 both start at 0 in Zero. A running absolute maximum or minimum
        /// begun from Zero uses 0 as its first bound on each side.
        /// </summary>
        public double _611_003_EquityAbsoluteMAX;
        public double _611_004_EquityAbsoluteMIN;

        /// <summary>
        /// Zero starts this flag, its companion below and the two flags above all at false, the
        /// same as default(bool).
        /// </summary>
        public bool _611_005_PrecedentEquity_ISPositivePeak;
        public bool _611_006_PrecedentEquity_ISNegativePeak;

        /// <summary>
        /// Both peak dates start at DateTime.MinValue in Zero, the same as default(DateTime). A gap
        /// measured from them before a peak is recorded spans thousands of years.
        /// </summary>
        public DateTime _611_007_PrecedentLastPeak_UP_Date;
        public DateTime _611_008_PrecedentLastPeak_DW_Date;

        /// <summary>
        /// _611_6 and _611_7 are doubles starting at 0 in Zero. Dividing by them before they grow
        /// gives Infinity or NaN, since double division by zero does not throw.
        /// </summary>
        public double _611_6_precedentContatorePeack_UP;
        public double _611_7_precedentContatorePeack_DW;

        /// <summary>
        /// Starts at TimeSpan.Zero in Zero, like _611_9 below. Neither average is derived from the
        /// peak dates or counters inside this type.
        /// </summary>
        public TimeSpan _611_8_Precedent_AverageTimeBetweenUpPeaksDAYS;
        public TimeSpan _611_9_Precedent_AverageTimeBetweenDWPeaksDAYS;

        /// <summary>
        /// _612_1 to _617_1 pair each maximum with a DateTime and a percentual double. Zero starts
        /// the values at 0 and the dates at DateTime.MinValue, and nothing here keeps the three in
        /// step.
        /// </summary>
        public double _612_1_MaximumEquityRunUpDAYLI;
        public DateTime _613_1_MaximumEquityRunUpDAYLI_DATE;
        public double _614_1_MaximumEquityRunUpDAYLI_PERCENTUAL;
        /// <summary>
        /// Starts at 0 in Zero, like its run-up counterpart. The sign convention for this value is
        /// left to the code that writes it.
        /// </summary>
        public double _615_1_MaximumEquityDrawdownDAYLI;
        public DateTime _616_1_MaximumEquityDrawdownDAYLI_DATE;
        public double _617_1_MaximumEquityDrawdownDAYLI_PERCENTUAL;

        //-----
        // OPEN POSITIONS
        //-----
        public double _651_1_OpenPos_UnrealizedPL_AverageTrade;
        public double _652_1_OpenPos_UnrealizedPL_PercentOfAverage;
        /// <summary>
        /// _652_2 and _653_1 are doubles, unlike the TimeSpan fields in the time-analysis group.
        /// The type attaches no unit to the time they hold.
        /// </summary>
        public double _652_2_OpenPos_TimeInTrade_OpenPos;
        public double _653_1_OpenPos_TimeInTrade_AverageTrade;
        public double _654_1_OpenPos_TimeInTrade_PercentOfAverage;

        /// <summary>
        /// Zero is static readonly, so assigning a field through IterationStartVector.Zero does not
        /// compile, and callers work on copies. For example, var v = IterationStartVector.Zero;
        /// v._001_2_EquityLine = 100; leaves Zero unchanged. It is built once, before its first
        /// use. Its initializer names fields one by one, and any field it leaves out, such as the
        /// _200_ and _201_ blocks, _034_1_SharpyRatio and _504_1_ConsecutiveWinner, keeps its
        /// default value.
        /// </summary>
        public static readonly IterationStartVector Zero = new IterationStartVector()
        {
            _000_1_QuantitaInPortafoglio = 0,
            _000_2_PrezzoMedioDiCarico = 0,

            _000_3_CurrentPL = 0,

            _000_4_QtaChiusura = 0,
            _000_5_PValue = 0,
            _000_6_QuantitaProgressivaChiusura = 0,
            _000_7_PrezzoMedioDiChiusura = 0,
            _000_8_ClosedTradeVector = 0,
            _000_9_ClosedTradeDate = DateTime.MinValue,

            _002_1_OpenPositionPL = 0,

            _003_1_GrossProfit = 0,
            _004_1_GrossLoss = 0,
            _001_1_TotalNetProfit = 0,

            _001_2_EquityLine = 0,

            _005_1_TotalTrade = 0,
            _005_2_TotalTradeChangeDate = DateTime.MinValue,

            _005_3_MaxQtaTOTInCurrentTrade = 0,
            _005_4_ClosedTradeVector = false,

            _005_5_H_Max = 0,
            _005_6_L_Min = 0,

            _005_7_ClosedPartialTradeDates = DateTime.MinValue,
            _005_8_TimeInPatialTrade = 0,

            _005_9_TradeDuration = 0,
            _005_10_TotalDaysInStrategy = 0,
            _005_11_ClosedSubTradeCount = 0,

            //-----
            _007_1_piramidingNumberWinningTrade = 0,

            _007_2_NumberWinningBars = 0, // Avg. Bars in Trade Bars - Byte - Compare
            _007_3_TotalNumberWinningBars = 0,

            //-----
            _008_1_piramidingNumberLosingTrade = 0,

            _008_2_NumberLosingBars = 0, // Avg. Bars in Trade Bars - Byte - Compare 
            _008_3_TotalNumberLosingBars = 0,

            //-----
            _006_1_piramidingPercentProfitable = 0,

            //-----
            _009_1_piramidingLarghestWinningTrade = 0,

            //-----
            _010_1_piramidingLarghestLosingTrade = 0,

            _011_1_piramidingAverageWinningTrade = 0,

            _012_1_piramidingAverageLosingTrade = 0,

            _013_1_piramidingRatioAvgWinAvgLoss = 0,

            //-----
            _014_1_piramidingConsecutiveWinnerTrade = 0,

            _014_2_piramidingMaxConsecutiveWinner = 0,

            //-----
            _015_1_ConsecutiveLoserTrade = 0,

            _015_2_piramidingMaxConsecutiveLosers = 0,

            //-----
            _016_1_piramidingAvgNumBarsInWinners = 0,

            _017_1_piramidingAvgNumBarsInLosers = 0,

            //-----
            _018_1_MaxIntradayDrowdown = 0,

            //-----
            _019_1_ProfictFactor = 0,

            //-----
            _020_1_MaxNumContractHeld = 0,

            //-----
            _021_1_ValoreInvestimento = 0,
            _021_2_maxValoreInvestimento = 0,
            _021_3_AccountSizeRequired = 0,

            //-----
            _022_1_ReturnOnAccount = 0,


            //-----
            _023_1_percProfit = 0,
            _023_2_percProfitTRADE = 0,

            //-----
            _024_1_CumProfit = 0,

            //-----
            _025_1_RunUp = 0,
            _025_2_SommaRunUp = 0,

            //-----
            _026_1_DrowDown = 0,
            _026_2_SommaDrowDown = 0,

            //-----
            _027_1_EntryEfficiency = 0,

            //-----
            _028_1_ExitEfficiency = 0,

            //-----
            _029_1_TotalEfficyency = 0,

            //-----
            _030_1_InterestEarned = 0,

            //-----
            _031_1_CommissionPaid = 0,

            //-----
            _033_1_ReturnOnInitialCapital = 0,
            _035_1_AnnualRateOfReturn = 0,
            _036_1_ReturnRetracementRatio = 0,
            _037_1_ReturnOnMaxDorwDown = 0,
            _038_1_KRatio = 0,

            _039_1_BuyHoldReturn = 0,
            _040_1_RINAIndex = 0,
            _041_1_CumulativeReturn = 0,
            _042_1_PercentInTheMarket = 0,

            //-----
            _044_1_SelectNetProfit = 0,

            //-----
            _045_1_AdjustedGrossProfit = 0,

            //-----
            _046_1_SelectGrossProfit = 0,

            //-----
            _047_1_AdjustedGrossLoss = 0,

            //-----
            _048_1_SelectGrossLoss = 0,

            //-----
            _049_1_piramidingAverageTrade = 0,
            _049_2_AdjustedProfictFactor = 0,
            _049_3_AdjustedNetProfit = 0,

            //-----
            _050_1_AVGTradeSTDDEV = 0,

            //-----
            _051_1_1STDDeviationSTDEV_1VAL = 0,
            _051_1_1STDDeviationSTDEV_2VAL = 0,

            //-----
            _052_1_CoefficientOfVariation = 0,

            //-----
            _053_1_MaximumRunUp = 0,

            //-----
            _054_1_AverageRunUp = 0,

            //-----
            _055_1_1StdDeviationSTDDEVRunUp = 0,

            //-----
            _056_1_1AvgTradeSTDDEVRunUp = 0,

            //-----
            _057_1_CoefficientOfVariationRunUp = 0,

            //-----
            _058_1_MaximumDrowDown = 0,

            //-----
            _059_1_AverageDrowDown = 0,

            //-----
            _060_1_1StdDeviationSTDDEVDrawdown = 0,

            //-----
            _061_1_AvgTrade1STDDEVDrawdown = 0,

            //-----
            _062_1_CoefficientOfVariation = 0,

            //-----
            _063_NetProfit_on_LargestLoss = 0,

            //-----
            _064_1_NetProfit_on_MaxDrowDown = 0,

            //-----
            _065_1_AdjNetPrftLargestLoss = 0,

            //-----
            _066_1_AdjNetPrftMaxDrawdown = 0,

            //-----
            _067_1_OutlierTrades = 0,
            _068_1_PositiveOutliers = 0,
            _069_1_NegativeNutliers = 0,
            _070_1_TotalOutliers = 0,

            //-----
            _071_1_AverageTotalEfficiency = 0,

            //-----
            _072_1_1StdDeviationSTDDEVTotalEff = 0,

            //-----
            _073_1_Avgtrade1STDDEVTotalEff_1VAL = 0,
            _073_2_Avgtrade1STDDEVTotalEff_2VAL = 0,

            //-----
            _074_1_CoefficientOfVariation = 0,

            //-----
            _075_1_AverageEntryEfficiency = 0,

            _076_1_1StdDeviationSTDDEVEntryEff = 0,

            //-----
            _077_1_AvgTrade1STDDEVEntryEff_1VAL = 0,
            _077_2_AvgTrade1STDDEVEntryEff_2VAL = 0,

            //-----
            _078_1_CoefficientOfVariation = 0,

            //-----
            _079_1_AverageExitEfficiency = 0,

            //-----
            _080_1_StdDeviationSTDDEVExitEff = 0,

            //-----
            _081_1_AvgTrade1STDDEVExitEff_1VAL = 0,
            _081_2_AvgTrade1STDDEVExitEff_2VAL = 0,

            //-----
            _082_1_CoefficientOfVariation = 0,



            //-----
            _083_1_NON_IMPLEMENTARE = 0,


            //-----
            _085_1_YTD = 0,

            //-----
            // PERFORMANCE SUMMARY / Winning Trades
            //-----
            _500_1_NumberWinningTrade = 0,

            _501_1_LargestWinningTrade = 0,

            _502_1_AverageWinningTrade = 0,

            _503_1_RatioAvgWinAvgLoss = 0, // AvgWinningTrade / AvgLossingTrade

            _504_2_MaxConsecutiveWinner = 0,
            _504_3_NumBarsInWinnersTRADE = 0,
            _504_4_NumBarsInLooserTRADE = 0,

            _505_1_AvgNumBarsInWinners = 0,

            _506_1_PercentProfitable = 0,

            //-----
            // PERFORMANCE SUMMARY / Losing Trades
            //-----
            _500_2_NumberLosingTrade = 0,

            _508_1_LargestLosingTrade = 0,

            _502_2_AveragLoosingTrade = 0,

            _510_1_AverageTrade = 0,

            _511_1_ConsecutiveLoser = 0,
            _511_2_MaxConsecutiveLoser = 0,

            _512_1_AvgNumBarsInLosers = 0,

            //-----
            // STATISTICS
            //-----
            _551_1_NumberWinningTrade = 0,

            _551_2_NumberLosingTrade = 0,

            _552_1_AverageWinningTrade = 0,

            _552_2_NumberLosingTrade = 0,

            _553_1_OneSTDEVWinningTrade = 0,
            _553_2_OneSTDEVLoosingTrade = 0,
            _553_3_AverageWinningTradePLUS1STDEV = 0,
            _553_4_AverageWinningTradeMINUS1STDEV = 0,
            _553_5_AverageLoosingTradePLUS1STDEV = 0,
            _553_6_AverageLoosingTradeMINUS1STDEV = 0,

            _554_1_LargestWinningTrade = 0,
            _554_2_LargestLoosingTrade = 0,

            _555_1_LargestWinningTradeOnTotalNetProfit = 0, // Largest Win on Net Profit
            _555_2_LargestLoosingTradeOnTotalNetProfit = 0,// Largest Loss on Net Profit

            _556_1_CoefficientOfVariationWinningTrade = 0,
            _556_2_CoefficientOfVariationLosingTrade = 0,

            _557_1_SommaProfitConsecutivi = 0,
            _557_2_SommaLossConsecutivi = 0,

            _557_3_LargestConsecutiveWinningTrade = 0,
            _557_4_LargestConsecutiveLosingTrade = 0,


            _558_1_LargestConsecutiveWinningTradeOnTotalNetProfit = 0,//Largest Consecutive Wins on Net Profit
            _558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit = 0,//Largest Consecutive Losses on Net Profit


            //-----
            // TIME ANALYSIS
            //-----
            _601_1_Years = 0,

            _602_1_Months = 0,

            _603_1_Weeks = 0,

            _604_1_Days = 0,

            _605_1_TimeInTheMarket = TimeSpan.Zero,

            _605_2_PercentInTheMarket = 0,

            _605_3_LongestFlatPeriod = TimeSpan.Zero,

            _605_4_SommatoriaFlatPeriod = TimeSpan.Zero,
            _605_5_SommatoriaFlatPeriod_WinTrades = TimeSpan.Zero,
            _605_6_SommatoriaFlatPeriod_LoseTrades = TimeSpan.Zero,

            _605_7_TimeIn_LoseTrades = TimeSpan.Zero,
            _605_8_TimeIn_WinTrades = TimeSpan.Zero,

            _606_1_AverageTimeInTrades = TimeSpan.Zero,

            _607_1_AverageTimeBeatweenTrades = TimeSpan.Zero,

            _607_2_AverageTimeInWinningTrades = TimeSpan.Zero,

            _608_1_AverageTimeBeatweenWinningTrades = TimeSpan.Zero,

            _609_1_AverageTimeInLoosingTrades = TimeSpan.Zero,

            _610_1_AverageTimeBetweenLosingTrades = TimeSpan.Zero,


            //-----
            // DRAWDOWN 
            //-----
            _611_000_ContatoreDuplicazione = 1,

            _611_001_PrecedentINDEX_EquityLineIsARelativeMAX = false,
            _611_002_PrecedentINDEX_EquityLineIsARelativeMIN = false,
            _611_003_EquityAbsoluteMAX = 0,
            _611_004_EquityAbsoluteMIN = 0,

            _611_005_PrecedentEquity_ISPositivePeak = false,
            _611_006_PrecedentEquity_ISNegativePeak = false,

            _611_007_PrecedentLastPeak_UP_Date = DateTime.MinValue,
            _611_008_PrecedentLastPeak_DW_Date = DateTime.MinValue,

            _611_6_precedentContatorePeack_UP = 0,
            _611_7_precedentContatorePeack_DW = 0,
            _611_8_Precedent_AverageTimeBetweenUpPeaksDAYS = TimeSpan.Zero,
            _611_9_Precedent_AverageTimeBetweenDWPeaksDAYS = TimeSpan.Zero,

            _612_1_MaximumEquityRunUpDAYLI = 0,
            _613_1_MaximumEquityRunUpDAYLI_DATE = DateTime.MinValue,
            _614_1_MaximumEquityRunUpDAYLI_PERCENTUAL = 0,
            _615_1_MaximumEquityDrawdownDAYLI = 0,
            _616_1_MaximumEquityDrawdownDAYLI_DATE = DateTime.MinValue,
            _617_1_MaximumEquityDrawdownDAYLI_PERCENTUAL = 0,

            //-----
            // OPEN POSITIONS
            //-----
            _651_1_OpenPos_UnrealizedPL_AverageTrade = 0,

            _652_1_OpenPos_UnrealizedPL_PercentOfAverage = 0,

            _652_2_OpenPos_TimeInTrade_OpenPos = 0,

            _653_1_OpenPos_TimeInTrade_AverageTrade = 0,

            _654_1_OpenPos_TimeInTrade_PercentOfAverage = 0
        };
    }
}
