using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;

namespace fenviLin.Func
{
    public partial class FUNCTs
    {
        /// <summary>
        /// Gives the population standard deviation of the first NumeroElementi values around the
        /// mean the caller supplies; the mean is not recomputed here. For the values 2 and 4 with a
        /// mean of 3, the squared deviations sum to 2, which divided by 2 and square-rooted gives
        /// 1. A count larger than the list throws ArgumentOutOfRangeException, and a count of zero
        /// gives 0/0, which is NaN.
        /// </summary>
        public static double fn_072_1_1StdDeviationSTDDEV(double MediaAttuale, List<double> _029_1_TotalEfficyency_Array, int NumeroElementi)
        {
            double NewSUM = 0.0;
            // The loop runs from 0 to this last index inclusive, so exactly NumeroElementi entries
            // are read.
            int num = NumeroElementi - 1;
            for (int i = 0; i <= num; i++)
                NewSUM += Math.Pow(_029_1_TotalEfficyency_Array[i] - MediaAttuale, 2.0);

            // The sum is divided by the count, not by the count minus one, so this is the
            // population form.
            return Math.Sqrt(NewSUM / NumeroElementi);
        }

        public static double fn_072_1_1StdDeviationSTDDEV_MultiPass(double NewValue, double Mean_, double Delta, double NumeroElementi_menoUno)
        {
            return 0.0;
        }

        /// <summary>
        /// Divides the standard deviation by the mean. A standard deviation of 5 and a mean of 20
        /// give 0.25.
        /// </summary>
        public static double fn_074_1_CoefficientOfVariation(double _071_1_AverageTotalEfficiency_idxCorrente, double _072_1_1StdDeviationSTDDEVTotalEff_idxCorrente)
        {
            double fn_074_1_CoefficientOfVariation = default;
            // The mean is rounded to a whole number before the test, so any mean that rounds to 0
            // or lower gives 0. Math.Round rounds halves to even, so a mean of 0.4 or 0.5 gives 0,
            // while 1.5 rounds to 2 and is divided normally.
            if (Math.Round(_071_1_AverageTotalEfficiency_idxCorrente, 0) < double.Epsilon)
                fn_074_1_CoefficientOfVariation = 0.0;
            else
                fn_074_1_CoefficientOfVariation = _072_1_1StdDeviationSTDDEVTotalEff_idxCorrente / _071_1_AverageTotalEfficiency_idxCorrente;

            return fn_074_1_CoefficientOfVariation;
        }

        public static double fn_067_1_OutlierTrades()
        {
            return default(double);
        }

        public static double fn_066_1_AdjNetPrftMaxDrawdown()
        {
            return default(double);
        }

        /// <summary>
        /// Recomputes the average only when the current step closes a trade. Otherwise it returns
        /// the previous average unchanged, so the caller must pass the prior result back in on
        /// every step.
        /// </summary>
        public static double fn_075_1_AverageEntryEfficiency(bool _000_8_ClosedTradeVector_idCorrente, double _075_1_AverageEntryEfficiency_idxPrecedente, double _075_0_Sommatoria_Entry_Efficiency_idxCorrente, int _TradesCount)
        {
            double _075_1_AverageEntryEfficiency = default;
            if (_000_8_ClosedTradeVector_idCorrente == true)
            {
                if (_TradesCount == 0)
                {
                    _075_1_AverageEntryEfficiency = 0.0;
                }
                else
                    _075_1_AverageEntryEfficiency = _075_0_Sommatoria_Entry_Efficiency_idxCorrente / _TradesCount;
            }
            else
                _075_1_AverageEntryEfficiency = _075_1_AverageEntryEfficiency_idxPrecedente;

            return _075_1_AverageEntryEfficiency;
        }

        public static double fn_065_1_AdjNetPrftLargestLoss()
        {
            double fn_065_1_AdjNetPrftLargestLoss = default;
            return fn_065_1_AdjNetPrftLargestLoss;
        }

        public static double fn_062_1_CoefficientOfVariation()
        {
            double fn_062_1_CoefficientOfVariation = default;
            return fn_062_1_CoefficientOfVariation;
        }
        public static double fn_061_1_AvgTrade1STDDEVDrawdown_1VAL()
        {
            return default(double);
        }
        public static double fn_060_1_1StdDeviationSTDDEVDrawdown()
        {
            return default(double);
        }
        public static double fn_056_1_1AvgTradeSTDDEVRunUp_1VAL()
        {
            return default(double);
        }
        public static double fn_057_1_CoefficientOfVariationRunUp_1VAL()
        {
            return default(double);
        }
        public static double fn_055_1_1StdDeviationSTDDEVRunUp()
        {
            return default(double);
        }
        public static double fn_052_1_CoefficientOfVariation()
        {
            return default(double);
        }

        public static double fn_051_1_1STDDeviationSTDEV_1VAL()
        {
            return default(double);

        }
        public static double fn_050_1_AVGTradeSTDDEV()
        {
            return default(double);
        }
        public static double fn_048_1_SelectGrossLoss()
        {
            double fn_048_1_SelectGrossLoss = default;
            return fn_048_1_SelectGrossLoss;
        }
        /// <summary>
        /// Scales the average loss by the number of losing trades plus its square root. Four losses
        /// averaging -50 give (4 + 2) * -50 = -300. The sign of the result follows the sign of the
        /// average passed in, and a negative count makes the square root NaN.
        /// </summary>
        public static double fn_047_1_AdjustedGrossLoss(double fn_008_1_NumberLosingTrade_idxCorrente, double fn_012_1_AveragLoosingTrade_idxCorrente)
        {
            double fn_047_1_AdjustedGrossLoss = default;
            fn_047_1_AdjustedGrossLoss = (fn_008_1_NumberLosingTrade_idxCorrente + Math.Sqrt(fn_008_1_NumberLosingTrade_idxCorrente)) * fn_012_1_AveragLoosingTrade_idxCorrente;
            return fn_047_1_AdjustedGrossLoss;
        }
        public static double fn_046_1_SelectGrossProfit()
        {
            double fn_046_1_SelectGrossProfit = default;
            return fn_046_1_SelectGrossProfit;
        }
        /// <summary>
        /// Scales the average win by the number of winning trades minus its square root. Nine wins
        /// averaging 100 give (9 - 3) * 100 = 600. One win gives 0, and any count between 0 and 1
        /// gives a negative factor.
        /// </summary>
        public static double fn_045_1_AdjustedGrossProfit(double fn_007_1_NumberWinningTrade_idxCorrente, double fn_011_1_AverageWinningTrade_idxCorrente)
        {
            double fn_045_1_AdjustedGrossProfit = default;
            fn_045_1_AdjustedGrossProfit = (fn_007_1_NumberWinningTrade_idxCorrente - Math.Sqrt(fn_007_1_NumberWinningTrade_idxCorrente)) * fn_011_1_AverageWinningTrade_idxCorrente;
            return fn_045_1_AdjustedGrossProfit;
        }
        public static double fn_044_1_SelectNetProfit()
        {
            double fn_044_1_SelectNetProfit = default;
            return fn_044_1_SelectNetProfit;
        }
        /// <summary>
        /// The two values are added, not subtracted, so the loss lowers the result only when it
        /// arrives as a negative number. An adjusted profit of 600 and an adjusted loss of -300
        /// give 300.
        /// </summary>
        public static double fn_049_3_AdjustedNetProfit(double fn_045_1_AdjustedGrossProfit_idxCorrente, double fn_047_1_AdjustedGrossLoss_idxCorrente)
        {
            double fn_049_3_AdjustedNetProfit = default;
            fn_049_3_AdjustedNetProfit = fn_045_1_AdjustedGrossProfit_idxCorrente + fn_047_1_AdjustedGrossLoss_idxCorrente;
            return fn_049_3_AdjustedNetProfit;
        }
        public static double fn_042_1_PercentInTheMarket()
        {
            double fn_042_1_PercentInTheMarket = default;
            return fn_042_1_PercentInTheMarket;
        }
        public static double fn_041_1_CumulativeReturn()
        {
            double fn_041_1_CumulativeReturn = default;
            return fn_041_1_CumulativeReturn;
        }
        public static double fn_040_1_RINAIndex()
        {
            return default(double);
        }
        /// <summary>
        /// When the current price is below the first close, the result is negative: 90 against 100
        /// gives -10.
        /// </summary>
        public static double fn_039_1_BuyHoldReturn(double PrizeClose_PrimaBarraDellaSTrategia, double CurrentSubOrder_C)
        {
            double fn_039_1_BuyHoldReturn = default;
            // A first close of zero or below gives 0 instead of dividing. The result is the change
            // from the first price in percent: 110 against 100 gives 10.
            if (PrizeClose_PrimaBarraDellaSTrategia < double.Epsilon) // 0.0
                fn_039_1_BuyHoldReturn = 0d;
            else
                fn_039_1_BuyHoldReturn = (CurrentSubOrder_C - PrizeClose_PrimaBarraDellaSTrategia) / PrizeClose_PrimaBarraDellaSTrategia * 100.0d /*percentage*/;

            return fn_039_1_BuyHoldReturn;
        }
        public static double fn_038_1_KRatio()
        {
            return default(double);
        }
        public static double fn_036_1_ReturnRetracementRatio()
        {
            double fn_036_1_ReturnRetracementRatio = default;
            return fn_036_1_ReturnRetracementRatio;
        }
        public static double fn_034_1_SharpyRatio()
        {
            double fn_034_1_SharpyRatio = default;
            return fn_034_1_SharpyRatio;
        }
        /// <summary>
        /// Divides the return on initial capital by the elapsed years as a simple ratio, without
        /// compounding. A return of 20 over 730 days is 2 years and gives 10.
        /// </summary>
        public static double fn_035_1_AnnualRateOfReturn(DateTime DataInizialeStrategia, DateTime DataSubOrdineCorrente, double fn_033_1_ReturnOnInitialCapital_idxCorrente)
        {
            double fn_035_1_AnnualRateOfReturn = default;
            double TotalInvestmentTimespan_Days, AnnualizedTotalInvestmentTimespan_Days;

            // Conversion.Int rounds toward negative infinity, so this is a whole day count. A
            // current date earlier than the start gives a negative count, which the test below
            // sends to the 0 branch along with a count of zero.
            TotalInvestmentTimespan_Days = Conversion.Int(DateAndTime.DateDiff(DateInterval.Day, DataInizialeStrategia, DataSubOrdineCorrente, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1));
            if (TotalInvestmentTimespan_Days < double.Epsilon) // 0.0
                fn_035_1_AnnualRateOfReturn = 0.0;
            else
            {
                // A year is taken as 365 days, whatever leap days fall in the span.
                AnnualizedTotalInvestmentTimespan_Days = TotalInvestmentTimespan_Days / 365.0d;
                fn_035_1_AnnualRateOfReturn = fn_033_1_ReturnOnInitialCapital_idxCorrente / AnnualizedTotalInvestmentTimespan_Days;
            }

            return fn_035_1_AnnualRateOfReturn;
        }

        public static double fn_049_2_AdjustedProfictFactor(double fn_045_1_AdjustedGrossProfit_idxCurrent, double fn_047_1_AdjustedGrossLoss_idxCurrent)
        {
            double fn_049_2_AdjustedProfictFactor = default;
            // A loss that rounds to zero or below always gives 0, so a loss passed as a negative
            // number never reaches the division. The ratio is kept unrounded: 150/100 gives 1.5.
            if (Math.Round(fn_047_1_AdjustedGrossLoss_idxCurrent, 0) < double.Epsilon)
                fn_049_2_AdjustedProfictFactor = 0.0;
            else
                fn_049_2_AdjustedProfictFactor = fn_045_1_AdjustedGrossProfit_idxCurrent / fn_047_1_AdjustedGrossLoss_idxCurrent;

            return fn_049_2_AdjustedProfictFactor;
        }

        /// <summary>
        /// Gives simple interest on the initial capital for the days of the strategy that remain
        /// after the current order date, not for the days already elapsed. With capital 10000, a
        /// rate of 5, 365 total days and 146 elapsed, 219 days remain, and 10000 * 0.05 * 219/365
        /// gives 300.
        /// </summary>
        public static double fn_030_1_InterestEarned(double TassoInteressePercentuale_Strategia, double CapitaleIniziale_Strategia, DateTime DataInizio, DateTime DataEsecuzioneCorrenteOrdine_idxCorrente, double fn_005_10_TotalDaysInStrategy_idxCorrente)
        {
            double fn_030_1_InterestEarned = default;
            double CurrentTimespan_Days = default;
            double NoInterestEarned_TimespanDays = default;

            CurrentTimespan_Days = DateAndTime.DateDiff(DateInterval.Day, DataInizio, DataEsecuzioneCorrenteOrdine_idxCorrente, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1);
            // When the elapsed days exceed the total passed in, this difference goes negative, and
            // so does the interest.
            NoInterestEarned_TimespanDays = fn_005_10_TotalDaysInStrategy_idxCorrente - CurrentTimespan_Days;
            fn_030_1_InterestEarned = CapitaleIniziale_Strategia * (TassoInteressePercentuale_Strategia / 100.0) * (NoInterestEarned_TimespanDays / 365.0);
            return fn_030_1_InterestEarned;
        }

        /// <summary>
        /// Adds the entry and exit efficiencies and subtracts 100, so two inputs between 0 and 100
        /// give a result between -100 and 100. Entry 70 and exit 60 give 30.
        /// </summary>
        public static double fn_029_1_TotalEfficyency(double fn_027_1_EntryEfficiency_idxCorrente, double fn_028_1_ExitEfficiency_idxCorrente)
        {
            double fn_029_1_TotalEfficyency = default;
            // A NaN exit efficiency gives NaN here. A NaN entry efficiency also gives NaN, through
            // the sum in the other branch.
            if (double.IsNaN(fn_028_1_ExitEfficiency_idxCorrente) | double.IsNaN(fn_028_1_ExitEfficiency_idxCorrente))
                fn_029_1_TotalEfficyency = double.NaN;
            else
                fn_029_1_TotalEfficyency = fn_027_1_EntryEfficiency_idxCorrente + fn_028_1_ExitEfficiency_idxCorrente - 100.0d; /* % */

            return fn_029_1_TotalEfficyency;
        }

        /// <summary>
        /// Measures where the average closing price lies within the trade's high-to-low range, as a
        /// percentage from 0 to 100. Steps that do not close a trade give NaN, which
        /// fn_029_1_TotalEfficyency carries through.
        /// </summary>
        public static double fn_028_1_ExitEfficiency(bool fn_005_4_ClosedTradeVector_idxCorrente, double fn_000_6_QuantitaProgressivaChiusura_idxCorrente, double fn_005_5_H_Max_idxCorrente, double fn_005_6_L_Min_idxCorrente, double fn_000_7_PrezzoMedioDiChiusura_idxCorrente)
        {
            double fn_028_1_ExitEfficiency = default;
            double _072_1_2_1PeakTroughRange = default;
            double PriceDistance = default;

            // When the high is below the low, this range is negative, and the rounding test below
            // sends it to the 0 branch.
            _072_1_2_1PeakTroughRange = fn_005_5_H_Max_idxCorrente - fn_005_6_L_Min_idxCorrente;
            // Ranges under 0.5 round to 0, so a very narrow range gives 0 rather than a large
            // percentage.
            if (Math.Round(_072_1_2_1PeakTroughRange, 0) < double.Epsilon)
            {
                fn_028_1_ExitEfficiency = 0.0d;
            }
            else if (fn_005_4_ClosedTradeVector_idxCorrente == true)
            {
                // With a positive quantity, the distance is measured up from the low. A close at
                // the low scores 100 and a close at the high scores 0. With a high of 110, a low
                // of 100 and a close of 102, the distance is 20 percent of the range, giving 80.
                if (fn_000_6_QuantitaProgressivaChiusura_idxCorrente > 0.0)
                {
                    PriceDistance = (fn_000_7_PrezzoMedioDiChiusura_idxCorrente - fn_005_6_L_Min_idxCorrente);
                    // A close below the low is clamped to 100, and a close more than a full range
                    // above it is clamped to 0 just below.
                    if (PriceDistance < 0.0)
                    {
                        fn_028_1_ExitEfficiency = 100.0d;
                    }
                    else
                    {
                        PriceDistance = PriceDistance * 100.0d / _072_1_2_1PeakTroughRange;
                        if (PriceDistance > 100.0d)
                            fn_028_1_ExitEfficiency = 0.0;
                        else
                            fn_028_1_ExitEfficiency = 100.0d - PriceDistance;
                    }
                }
                else
                {
                    // With a quantity of zero or below, the distance is measured down from the
                    // high instead. Under the same range, a close of 108 is 20 percent away and
                    // gives 80. A close above the high scores 100, and a close below the low
                    // scores 0.
                    PriceDistance = (fn_005_5_H_Max_idxCorrente - fn_000_7_PrezzoMedioDiChiusura_idxCorrente);
                    if (PriceDistance < 0.0)
                    {
                        fn_028_1_ExitEfficiency = 100.0d;
                    }
                    else
                    {
                        PriceDistance = PriceDistance * 100.0d / _072_1_2_1PeakTroughRange;
                        if (PriceDistance > 100.0d)
                            fn_028_1_ExitEfficiency = 0.0;
                        else
                            fn_028_1_ExitEfficiency = 100.0d - PriceDistance;
                    }
                }
            }
            else
                fn_028_1_ExitEfficiency = double.NaN;

            return fn_028_1_ExitEfficiency;
        }

        /// <summary>
        /// Scores the average entry price within the high-to-low range. It uses the same range
        /// guard, the same NaN for steps that do not close a trade, and the same clamps as
        /// fn_028_1_ExitEfficiency.
        /// </summary>
        public static double fn_027_1_EntryEfficiency(bool fn_005_4_ClosedTradeVector_idxCorrente, double fn_000_4_QtaChiusura_idxCorrente, double fn_005_5_H_Max_idxCorrente, double fn_005_6_L_Min_idxCorrente, double fn_000_2_PrezzoMedioDiCarico_idxCorrente)
        {
            double fn_027_1_EntryEfficiency = default;
            double _072_1_2_1PeakTroughRange = default;
            double PriceDistance = default;

            _072_1_2_1PeakTroughRange = fn_005_5_H_Max_idxCorrente - fn_005_6_L_Min_idxCorrente;
            if (Math.Round(_072_1_2_1PeakTroughRange, 0) < double.Epsilon)
            {
                fn_027_1_EntryEfficiency = 0.0d;
            }
            else if (fn_005_4_ClosedTradeVector_idxCorrente == true)
            {
                // With a positive closing quantity, an entry at the low scores 100 and an entry at
                // the high scores 0. With a high of 110, a low of 100 and an entry of 101, the
                // distance is 10 percent, giving 90.
                if (fn_000_4_QtaChiusura_idxCorrente > 0.0d)
                {
                    PriceDistance = (fn_000_2_PrezzoMedioDiCarico_idxCorrente - fn_005_6_L_Min_idxCorrente);
                    if (PriceDistance < 0.0d)
                    {
                        fn_027_1_EntryEfficiency = 100.0d;
                    }
                    else
                    {
                        PriceDistance = PriceDistance * 100.0d / _072_1_2_1PeakTroughRange;
                        if (PriceDistance > 100.0d)
                            fn_027_1_EntryEfficiency = 0.0d;
                        else
                            fn_027_1_EntryEfficiency = 100.0d - PriceDistance;
                    }
                }
                else
                {
                    // With a closing quantity of zero or below, the score is measured from the
                    // high. An entry of 109 under the same range gives 90, and an entry above the
                    // high gives 100.
                    PriceDistance = (fn_005_5_H_Max_idxCorrente - fn_000_2_PrezzoMedioDiCarico_idxCorrente);
                    if (PriceDistance < 0.0d)
                    {
                        fn_027_1_EntryEfficiency = 100.0d;
                    }
                    else
                    {
                        PriceDistance = PriceDistance * 100.0d / _072_1_2_1PeakTroughRange;
                        if (PriceDistance > 100.0d)
                            fn_027_1_EntryEfficiency = 0.0d;
                        else
                            fn_027_1_EntryEfficiency = 100.0d - PriceDistance;
                    }
                }
            }
            else
                fn_027_1_EntryEfficiency = double.NaN;

            return fn_027_1_EntryEfficiency;
        }

        public static double fn_064_1_NetProfit_on_MaxDrowDown(double fn_001_1_TotalNetProfit_idxCorrente, double fn_018_1_MaxIntradayDrowdown_idxCorrente)
        {
            double fn_064_1_NetProfit_on_MaxDrowDown = default;

            // The drawdown's magnitude is used whatever its sign. A profit of 500 against a
            // drawdown of 250 or -250 gives 2. A drawdown that rounds to zero gives 0.
            if (Math.Round(Math.Abs(fn_018_1_MaxIntradayDrowdown_idxCorrente), 0) < double.Epsilon)
                fn_064_1_NetProfit_on_MaxDrowDown = 0.0d;
            else
                fn_064_1_NetProfit_on_MaxDrowDown = fn_001_1_TotalNetProfit_idxCorrente / Math.Abs(fn_018_1_MaxIntradayDrowdown_idxCorrente);
            return fn_064_1_NetProfit_on_MaxDrowDown;
        }

        /// <summary>
        /// Gives the whole-day distance between the two dates, whichever comes first: 3 January
        /// against 1 January gives 2. If the DateTime.MinValue that
        /// fn_005_7_ClosedPartialTradeDates returns for a non-closing step is passed in, the count
        /// runs from year 1.
        /// </summary>
        public static double fn_005_8_TimeInPartialTrade(DateTime fn_005_2_TotalTradeChangedDate_idxPrecedente,
            DateTime fn_005_7_ClosedPartialTradeDates_idxCorrente)
        {
            double fn_005_8_TimeInPartialTrade = Math.Abs(DateAndTime.DateDiff(DateInterval.Day, fn_005_2_TotalTradeChangedDate_idxPrecedente, fn_005_7_ClosedPartialTradeDates_idxCorrente, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1));
            return fn_005_8_TimeInPartialTrade;
        }

        /// <summary>
        /// Gives the order date when the current step closes part of a trade, and DateTime.MinValue
        /// otherwise, so callers can tell the two cases apart by that value.
        /// </summary>
        public static DateTime fn_005_7_ClosedPartialTradeDates(bool fn_005_4_ClosedPartialTradeVector_idxCurrent,
            DateTime OrderDate)
        {
            DateTime fn_005_7_ClosedPartialTradeDates = default;
            if (fn_005_4_ClosedPartialTradeVector_idxCurrent == true)
            {
                fn_005_7_ClosedPartialTradeDates = OrderDate;
            }
            else
                fn_005_7_ClosedPartialTradeDates = DateTime.MinValue;

            return fn_005_7_ClosedPartialTradeDates;
        }

        /// <summary>
        /// Unlike fn_064_1_NetProfit_on_MaxDrowDown, the largest loss is not made positive first. A
        /// net profit of 500 against a loss of 250 gives 2, while a loss of -250 rounds below zero
        /// and gives 0, so the loss must be passed as a positive amount.
        /// </summary>
        public static double fn_063_1_NetProfit_on_LargestLoss(double fn_001_1_TotalNetProfit_idxCorrente, double fn_010_1_LargestLosingTrade_idxCorrente)
        {
            double fn_063_1_NetProfit_on_LargestLoss = default;
            if (Math.Round(fn_010_1_LargestLosingTrade_idxCorrente, 0) < double.Epsilon)
                fn_063_1_NetProfit_on_LargestLoss = 0.0d;
            else
                fn_063_1_NetProfit_on_LargestLoss = fn_001_1_TotalNetProfit_idxCorrente / fn_010_1_LargestLosingTrade_idxCorrente;

            return fn_063_1_NetProfit_on_LargestLoss;
        }


        /// <summary>
        /// Returns its argument unchanged.
        /// </summary>
        public static double fn_000_5_PValue(double PValue_OrdineCorrente) => PValue_OrdineCorrente;

    }
}
