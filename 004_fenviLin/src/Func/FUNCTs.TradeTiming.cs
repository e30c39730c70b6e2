/*
 * Computes running trade statistics, one index at a time. Most functions take the value from the
 * previous index (the idxPrecedente arguments) plus the current trade's data and return the
 * current value, so the caller chains each result into the next call. A closed-trade flag gates
 * most accumulators: when it is false, the previous value passes through unchanged. Counts and bar
 * totals from the accumulators are inputs to the averages, so for a given index they must be
 * computed before the averages that divide by them. The TimeSpan averages divide the total's ticks
 * by a count and round back to whole ticks.
 */
using Microsoft.VisualBasic;
using System;

namespace fenviLin.Func
{

   public partial class FUNCTs
    {
        public static TimeSpan fn_609_1_AverageTimeInLoosingTrades(
                                                           TimeSpan fn_605_7_TimeIn_LoseTrades_idxCorrente,
                                                           int _500_2_NumberLosingTrade_idxCorrente)
        {
            // Zero losing trades returns zero rather than dividing by zero. Otherwise the total
            // ticks are divided as a double and rounded, for example 10 hours over 4 losing trades
            // gives 2.5 hours. Math.Round's default midpoint rounding applies to fractional ticks.
            TimeSpan functionReturnValue = default;
            if (_500_2_NumberLosingTrade_idxCorrente == 0)
            {
                functionReturnValue = TimeSpan.Zero;

                return functionReturnValue;
            }

            functionReturnValue = new TimeSpan((long)Math.Round(fn_605_7_TimeIn_LoseTrades_idxCorrente.Ticks / (double)_500_2_NumberLosingTrade_idxCorrente));

            return functionReturnValue;
        }

        public static TimeSpan fn_608_1_AverageTimeBeatweenWinningTrades(
                                                                    TimeSpan _605_5_SommatoriaFlatPeriod_WinTrades_idxCorrente,
                                                                    int _500_1_NumberWinningTrade_idxCorrente)
        {
            // With zero or one winning trade the result is zero. From two upward, the summed flat
            // period is divided by the winning count itself, for example 6 hours with 3 winners
            // gives 2 hours.
            TimeSpan functionReturnValue = default;
            if (_500_1_NumberWinningTrade_idxCorrente <= 1)
            {
                functionReturnValue = TimeSpan.Zero;

                return functionReturnValue;
            }

            functionReturnValue = new TimeSpan((long)Math.Round(_605_5_SommatoriaFlatPeriod_WinTrades_idxCorrente.Ticks / (double)_500_1_NumberWinningTrade_idxCorrente));

            return functionReturnValue;
        }

        public static TimeSpan fn_607_1_AverageTimeBeatweenTrades(TimeSpan fn_605_4_SommatoriaFlatPeriod_idxCorrente, int fn_005_1_TotalOpenedTrade_idxCorrente)
        {
            TimeSpan functionReturnValue = default;

            // Fewer than two opened trades gives zero. Otherwise the summed flat period is split
            // evenly over the opened-trade count, with the ticks rounded as in the other averages.
            if (fn_005_1_TotalOpenedTrade_idxCorrente <= 1)
            {
                functionReturnValue = TimeSpan.Zero;
                
                return functionReturnValue;
            }

            functionReturnValue = new TimeSpan((long)Math.Round(fn_605_4_SommatoriaFlatPeriod_idxCorrente.Ticks / (double)fn_005_1_TotalOpenedTrade_idxCorrente));

            return functionReturnValue;
        }

        public static TimeSpan fn_606_1_AverageTimeInTrades(TimeSpan fn_605_1_TimeInTheMarket_idxCorrente, int TradeCounter)
        {
            // With a trade counter of zero, zero is returned instead of dividing by zero.
            if (TradeCounter == 0)
            {
                return TimeSpan.Zero;
            }

            // For example, 9 hours in the market over 3 trades gives 3 hours, computed on ticks
            // and rounded to the nearest tick.
            return new TimeSpan((long)Math.Round(fn_605_1_TimeInTheMarket_idxCorrente.Ticks / (double)TradeCounter));
        }
        public static TimeSpan fn_605_1_TimeInTheMarket(TimeSpan fn_605_1_TimeInTheMarket_idxPrecedente,
                                                      DateTime tr_SubOrderOrder_idxCorrente_ExecutionDate,
                                                      DateTime tr_SubOrderOrder_idxPrecedente_ExecutionDate,
                                                     bool IsOpenSubOrder)
        {
            // Accumulates time between consecutive execution dates. An open sub-order leaves the
            // total unchanged, and any other sub-order adds the gap since the previous one.
            TimeSpan functionReturnValue = default;

            if (IsOpenSubOrder == true)
            {
                functionReturnValue = fn_605_1_TimeInTheMarket_idxPrecedente;
            }
            else
            {
                
                // The gap is current minus previous, so a current date earlier than the previous
                // one makes the total shrink. For example, a total of 2 hours plus executions at
                // 10:00 and 11:30 gives 3.5 hours.
                functionReturnValue = fn_605_1_TimeInTheMarket_idxPrecedente + (tr_SubOrderOrder_idxCorrente_ExecutionDate - tr_SubOrderOrder_idxPrecedente_ExecutionDate);
            }

            return functionReturnValue;
        }

        public static double fn_604_1_Days(DateTime DataAvvio, DateTime DataTr_Corrente)
        {
            // DateAndTime.DateDiff returns a whole number of days as a long, widened here to
            // double. The result is negative when the current date is before the start date.
            double fn_positive = (DateAndTime.DateDiff(DateInterval.Day, DataAvvio, DataTr_Corrente, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1));
            return fn_positive;
        }

        public static double fn_603_1_Weeks(DateTime DataAvvio, DateTime DataTr_Corrente)
        {
            // With DateInterval.WeekOfYear, DateDiff counts calendar-week boundaries crossed. The
            // week-start argument is Sunday, so the count changes when a Sunday is passed, not
            // every seven days from the start date.
            double fn_positive = (DateAndTime.DateDiff(DateInterval.WeekOfYear, DataAvvio, DataTr_Corrente, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1));
            return fn_positive;
        }

        public static double fn_602_1_Months(DateTime DataAvvio, DateTime DataTr_Corrente)
        {
            // Counts month boundaries, not elapsed 30-day spans. For example, the 31st of one
            // month to the 1st of the next gives 1.
            double fn_positive = (DateAndTime.DateDiff(DateInterval.Month, DataAvvio, DataTr_Corrente, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1));
            return fn_positive;
        }

        public static double fn_601_1_Years(DateTime DataAvvio, DateTime DataTr_Corrente)
        {
            // Counts year boundaries, so 31 December to 1 January of the next year gives 1 even
            // though only a day has passed.
            double fn_positive = (DateAndTime.DateDiff(DateInterval.Year, DataAvvio, DataTr_Corrente, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1));
            return fn_positive;
        }

       
        public static double fn_652_2_OpenPos_TimeInTrade_OpenPos()
        {
            //Open Position time in trade, open position
            double functionReturnValue = 0;
            return functionReturnValue;
        }

        public static double fn_654_1_OpenPos_TimeInTrade_PercentOfAverage()
        {
            //Open position time in trade, percent of average 
            double functionReturnValue = 0;
            return functionReturnValue;
        }

        public static double fn_653_1_OpenPos_TimeInTrade_AverageTrade()
        {
            //Open position time in trade, average trade
            double functionReturnValue = 0;
            
            return (double)functionReturnValue;
        }

        public static double fn_652_1_OpenPos_UnrealizedPL_PercentOfAverage()
        {//Open position unrealized P/L, percent of average
            double functionReturnValue = 0;
            return functionReturnValue;
        }

        public static double fn_651_1_OpenPos_UnrealizedPL_AverageTrade()
        {//Open position unrealized P/L, average trade
            double functionReturnValue = 0;
            return functionReturnValue;
        }

        public static int fn_005_11_ClosedSubTradeCount(bool fn_005_4_ClosedPartialTradeVector_idxCorrente, int fn_005_11_ClosedSubTradeCount_idxprecedente)
        {
            int functionReturnValue = default;
            // Counts closed partial trades: the running count goes up by one whenever the current
            // index is flagged as a closed partial trade, and is carried over otherwise.
            if (fn_005_4_ClosedPartialTradeVector_idxCorrente == true)
            {
                functionReturnValue = fn_005_11_ClosedSubTradeCount_idxprecedente + 1;
            }
            else
            {
                functionReturnValue = fn_005_11_ClosedSubTradeCount_idxprecedente + 0;
            }

            return functionReturnValue;
        }

        public static int fn_504_4_NumBarsInLooserTRADE(bool _000_8_ClosedTradeVector_idxCorrente, int fn_504_4_NumBarsInLooserTRADE_idxPrecedente, int Trade_corrente_NumeroBarre, double Trade_Corrente_Profit)

        {
            int functionReturnValue = default;

            // An index with no closed trade carries the previous loser-bar total over.
            if (_000_8_ClosedTradeVector_idxCorrente == false)
            {
                functionReturnValue = fn_504_4_NumBarsInLooserTRADE_idxPrecedente;
                return functionReturnValue;
            }


            // Only a strictly negative profit adds the trade's bars to the total. A break-even
            // trade of exactly 0 is counted here as not losing, and the winners' total also skips
            // it.
            if (Trade_Corrente_Profit >= 0.00D)
            {
                functionReturnValue = fn_504_4_NumBarsInLooserTRADE_idxPrecedente;
            }
            else
            {
                functionReturnValue = fn_504_4_NumBarsInLooserTRADE_idxPrecedente + Trade_corrente_NumeroBarre;
            }


            return functionReturnValue;
        }

        public static int fn_504_3_NumBarsInWinnersTRADE(
                                                    bool _000_8_ClosedTradeVector_idxCorrente,
                                                    int _504_3_NumBarsInWinnersTRADE_idxPrecedente,
                                                    int Trade_corrente_NumeroBarre,
                                                    double Trade_Corrente_Profit)

        {

            int functionReturnValue = default;

            // An index with no closed trade carries the previous winner-bar total over.
            if (_000_8_ClosedTradeVector_idxCorrente == false)
            {
               functionReturnValue = _504_3_NumBarsInWinnersTRADE_idxPrecedente;
               return functionReturnValue;
            }


            // Only a strictly positive profit adds the trade's bars. For example, a total of 12
            // and a winning trade of 5 bars gives 17.
            if (Trade_Corrente_Profit > 0.00D)
            {
                functionReturnValue = _504_3_NumBarsInWinnersTRADE_idxPrecedente + Trade_corrente_NumeroBarre;
            }
            else
            {
                functionReturnValue = _504_3_NumBarsInWinnersTRADE_idxPrecedente;
            }


            return functionReturnValue;
        }

        public static double fn_511_1_ConsecutiveLoserTrade(
        double TRADE_Profit_idxCorrente,
        int fn_511_1_ConsecutiveLoserTrade_idxPrecedente,
        bool fn_000_8_ClosedTradeVector_idxCorrente)
        {
            double functionReturnValue = default;

            // The streak is carried over unchanged on indices where no trade closes, so only
            // closed trades extend or reset it.
            if (fn_000_8_ClosedTradeVector_idxCorrente == false)
            {
                return fn_511_1_ConsecutiveLoserTrade_idxPrecedente;
            }

            // A loss extends the streak, and any profit of 0 or more resets it to 0. For example,
            // closed profits of -5, -3, 0 give streaks of 1, 2, 0.
            if (TRADE_Profit_idxCorrente < 0.00D)
            {
                functionReturnValue = fn_511_1_ConsecutiveLoserTrade_idxPrecedente + 1;
            }
            else
            {
                functionReturnValue = 0;
            }

            return functionReturnValue;
        }
        public static double fn_504_1_ConsecutiveWinnerTrade(
        double TRADE_Profit_idxCorrente,
        int fn_504_1_ConsecutiveWinnerTrade_idxPrecedente,
        bool fn_000_8_ClosedTradeVector_idxCorrente)
        {
            double functionReturnValue = default;

            // The winner streak is carried over unchanged on indices where no trade closes.
            if (fn_000_8_ClosedTradeVector_idxCorrente == false)
            {
                return fn_504_1_ConsecutiveWinnerTrade_idxPrecedente;
            }


            // Only a strictly positive profit extends the streak, so a break-even trade resets it
            // to 0 just as a loss does.
            if (TRADE_Profit_idxCorrente > 0.00D)
            {
                functionReturnValue = fn_504_1_ConsecutiveWinnerTrade_idxPrecedente + 1;
            }
            else
            {
                functionReturnValue = 0;
            }

            return functionReturnValue;
        }

        public static double fn_512_1_AvgNumBarsInLosers(
                                double _500_2_NumberLosingTrade_idxCorrente,
                                double _500_2_NumberLosingTrade_idxPrecedente,
                                double fn_512_1_AvgNumBarsInLosers_idxPrecedente,
                                double _504_4_NumBarsInLooserTRADE_idxCorrente,
                                bool _000_8_ClosedTradeVector_idxCorrente)
        {
            double functionReturnValue = default;

            // Without a closed trade the previous average is returned.
            if (_000_8_ClosedTradeVector_idxCorrente == false)
            {
                return fn_512_1_AvgNumBarsInLosers_idxPrecedente;
            }

            // The average is recomputed only when the losing-trade count grew at this index. Since
            // the count must exceed the previous one, non-negative counts make the divisor at
            // least 1. For example, 30 loser bars with the count going from 2 to 3 gives 10.
            if (_500_2_NumberLosingTrade_idxCorrente > _500_2_NumberLosingTrade_idxPrecedente)
            {
                functionReturnValue = (double)_504_4_NumBarsInLooserTRADE_idxCorrente / _500_2_NumberLosingTrade_idxCorrente;
            }
            else
            {
                functionReturnValue =fn_512_1_AvgNumBarsInLosers_idxPrecedente;
            }


            return functionReturnValue;


        }

        public static double fn_511_2_MaxConsecutiveLosers(
        int _511_1_ConsecutiveLoserTrade_idxCorrente,
        int fn_511_2_MaxConsecutiveLosers_idxPrecedente)
        {

            double functionReturnValue = default;
            // Running maximum of the loser streak: it rises when the current streak exceeds it and
            // otherwise keeps its value, so a streak reset never lowers it.
            if (_511_1_ConsecutiveLoserTrade_idxCorrente > fn_511_2_MaxConsecutiveLosers_idxPrecedente)
            {
                functionReturnValue = _511_1_ConsecutiveLoserTrade_idxCorrente;
            }
            else
            {
                functionReturnValue = fn_511_2_MaxConsecutiveLosers_idxPrecedente;
            }

            return functionReturnValue;


        }


        public static double fn_510_1_AverageTrade(
                double fn_001_1_TotalNetProfit_idxCorrente,
                int fn_005_1_TotalOpenedTrade_idxCorrente,
                double fn_510_1_AverageTrade_IdxPrecedente,
                double fn_000_8_ClosedTradeVector_idxCorrente)
        {
            double functionReturnValue = default;
            // The closed-trade flag arrives here as a double, and 0 is treated as no closed trade,
            // which returns the previous average.
            if (fn_000_8_ClosedTradeVector_idxCorrente == 0.00D)
            {
                return fn_510_1_AverageTrade_IdxPrecedente;
            }


            // Net profit is split over all opened trades. For example, 300 over 4 trades gives 75.
            // A count of zero gives 0 instead of dividing.
            if (fn_005_1_TotalOpenedTrade_idxCorrente == 0)
            {
                functionReturnValue = 0.00D;
            }
            else
            {
                functionReturnValue = fn_001_1_TotalNetProfit_idxCorrente / fn_005_1_TotalOpenedTrade_idxCorrente;
            }

            return functionReturnValue;
        }

        public static double fn_502_2_AveragLoosingTrade(
        double _004_1_GrossLoss_idxCorrente,
        double _500_2_NumberLosingTrade_idxCorrente)
        {
            double functionReturnValue = default;
            // The sign follows the gross loss passed in, so a gross loss of -200 over 4 losers
            // gives -50. A zero count gives 0.
            if (_500_2_NumberLosingTrade_idxCorrente != 0.00D)
            {
                functionReturnValue = _004_1_GrossLoss_idxCorrente / _500_2_NumberLosingTrade_idxCorrente;
            }
            else
            {
                functionReturnValue = 0.00D;
            }

            return functionReturnValue;
        }

        public static double fn_508_1_LargestLosingTrade(
                        double fn_508_1_LargestLosingTrade_idxPrecedente,
                        double fn_000_8_ClosedTradeVector_idxCorrente,
                        double TRADE_Profit_idxCorrente
            )
        {
            double functionReturnValue = default;
            // A flag of 0 means no trade closed here, so the previous value is kept.
            if (fn_000_8_ClosedTradeVector_idxCorrente == 0.00D)
            {
                return fn_508_1_LargestLosingTrade_idxPrecedente;
            }

            // Keeps the lowest profit seen so far, so -80 replaces -50 but -30 does not. Starting
            // from 0, a positive profit never replaces it, so the value stays 0 until a loss
            // closes.
            functionReturnValue = TRADE_Profit_idxCorrente < fn_508_1_LargestLosingTrade_idxPrecedente ? TRADE_Profit_idxCorrente : fn_508_1_LargestLosingTrade_idxPrecedente;

            return functionReturnValue;
        }

        public static int fn_500_2_NumberLosingTrade(
            int _500_2_NumberLosingTrade_idxPrecedente,
            bool fn_000_8_ClosedTradeVector_idxCorrente,
            double TRADE_Profit_idxCorrente)
        {
                int functionReturnValue = default;
                // Without a closed trade the previous losing count is returned.
                if (fn_000_8_ClosedTradeVector_idxCorrente == false)
                {
                    return _500_2_NumberLosingTrade_idxPrecedente;
                }

                // Strictly negative profits count as losers, so break-even trades are left out of
                // this count.
                functionReturnValue = (TRADE_Profit_idxCorrente < 0.00D) ? _500_2_NumberLosingTrade_idxPrecedente + 1 :_500_2_NumberLosingTrade_idxPrecedente;

                return functionReturnValue;
        }

        public static double fn_506_1_PercentProfitable(double _500_1_NumberWinningTrade_idxCorrente, double _000_9_1_ClosedTradeCount_idxCurrent)
        {
            double functionReturnValue = default;
            // Since double.Epsilon is the smallest positive double, this test holds only for a
            // count of exactly zero, which reports 100 percent.
            if (Math.Abs(_000_9_1_ClosedTradeCount_idxCurrent) < double.Epsilon)
            {
                functionReturnValue = 100.00D;
            }
            else
            {
                // For example, 3 winners out of 4 closed trades gives 75.
                functionReturnValue = _500_1_NumberWinningTrade_idxCorrente / _000_9_1_ClosedTradeCount_idxCurrent * 100.00D;
            }

            return functionReturnValue;
        }

        public static double fn_505_1_AvgNumBarsInWinners(
                                int _500_1_NumberWinningTrade_idxCorrente,
                                int _500_1_NumberWinningTrade_idxPrecedente,
                                double fn_505_1_AvgNumBarsInWinners_idxPrecedente,
                                double _504_3_NumBarsInWinnersTRADE_idxCorrente,
                                bool _000_8_ClosedTradeVector_idxCorrente)
        {
            double functionReturnValue = default;

            // Without a closed trade the previous average is returned.
            if (_000_8_ClosedTradeVector_idxCorrente == false)
            {
                return fn_505_1_AvgNumBarsInWinners_idxPrecedente;
            }

            // Recomputed only when the winning count grew at this index. For example, 17 winner
            // bars after the count goes from 2 to 3 gives about 5.67. Otherwise the earlier
            // average stands.
            if (_500_1_NumberWinningTrade_idxCorrente > _500_1_NumberWinningTrade_idxPrecedente)
            {
                functionReturnValue = _504_3_NumBarsInWinnersTRADE_idxCorrente / _500_1_NumberWinningTrade_idxCorrente;
            }
            else
            {
                functionReturnValue = fn_505_1_AvgNumBarsInWinners_idxPrecedente;
            }


            return functionReturnValue;
        }

       
    }
}
