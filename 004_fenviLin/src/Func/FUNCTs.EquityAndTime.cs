/*
 * Step functions for a trading backtest's equity and time statistics. Almost every one takes the
 * value from the previous iteration plus the current observation and returns the updated value, so
 * the caller must carry each result forward into the next call. The equity extremes (fn_611_004,
 * fn_611_003) feed the drawdown and run-up amounts and their percentages, and the two date
 * functions must be given the extreme from before the current step. Time totals are split by trade
 * outcome and then divided by trade or peak counts into averages. Every division is guarded and
 * returns zero when its divisor is zero.
 */
using System;
using System.Collections.Generic;

namespace fenviLin.Func 
{
    public partial class FUNCTs
    {
        //FATTO 1
        public static double fn_611_004_EquityAbsoluteMIN(double fn_001_2_EquityLine_idxCorrente, double fn_611_004_EquityAbsoluteMIN_idxPrecedente)
        {
            // Running minimum of the equity line; on a tie the previous value is kept. If the
            // current value is NaN the comparison is false and the previous minimum survives.
            double result;

            if (fn_001_2_EquityLine_idxCorrente < fn_611_004_EquityAbsoluteMIN_idxPrecedente)
            {
                result = fn_001_2_EquityLine_idxCorrente;
            }
            else
            {
                result = fn_611_004_EquityAbsoluteMIN_idxPrecedente;
            }

            return result;
        }

        //FATTO 1
        public static double fn_611_003_EquityAbsoluteMAX(double fn_001_2_EquityLine_idxCorrente, double fn_611_003_EquityAbsoluteMAX_idxPrecedente)
        {
            // Running maximum, the mirror of fn_611_004: a strictly greater current value replaces
            // the previous one.
            double result;

            if (fn_001_2_EquityLine_idxCorrente > fn_611_003_EquityAbsoluteMAX_idxPrecedente)
            {
                result = fn_001_2_EquityLine_idxCorrente;
            }
            else
            {
                result = fn_611_003_EquityAbsoluteMAX_idxPrecedente;
            }

            return result;
        }

        //FATTO 1
        public static bool fn_611_002_PrecedentINDEX_EquityLineIsARelativeMIN(List<double> _001_2_EquityLine, int CurrentIterationIndex, int _611_000_ContatoreDuplicazione_idxPrecedente)
        {
            // Tests whether point k = CurrentIterationIndex - counter is a local minimum: lower
            // than the point before it and lower than the current point. The counter skips back
            // over a run of equal values so that a flat bottom is seen as one point.
            bool result;

            // Requiring counter < index keeps k at 1 or more, so the k-1 read below cannot go
            // negative.
            if (_611_000_ContatoreDuplicazione_idxPrecedente >= CurrentIterationIndex) 
            { 
                result = false; 
            } 
            else 
            {
                if (CurrentIterationIndex >= (CurrentIterationIndex > _001_2_EquityLine.Count ? -1 : 0)) 
                {
                    // Example with line [5,3,3,4], index 3 and counter 2: k = 1, 3 < 5 and 3 < 4,
                    // so the result is true. With counter 1, k = 2 and 3 < 3 fails, so the result
                    // is false.
                    if (_001_2_EquityLine[CurrentIterationIndex - _611_000_ContatoreDuplicazione_idxPrecedente] < _001_2_EquityLine[CurrentIterationIndex - _611_000_ContatoreDuplicazione_idxPrecedente - 1]) 
                    { 
                        // The comparison is strict, so a point equal to the current value is not
                        // reported as a minimum yet.
                        if (_001_2_EquityLine[CurrentIterationIndex - _611_000_ContatoreDuplicazione_idxPrecedente] < _001_2_EquityLine[CurrentIterationIndex]) 
                        { 
                            result = true; 
                        } 
                        else 
                        { 
                            result = false; 
                        } 
                    } 
                    else 
                    { 

                        result = false; 
                    } 
                } 
                else 
                { 
                    result = false; 
                }
            }

            return result;
        }

        //FATTO 1
        public static bool fn_611_001_PrecedentINDEX_EquityLineIsARelativeMAX(List<double> _001_2_EquityLine, int CurrentIterationIndex, int _611_000_ContatoreDuplicazione_idxPrecedente)
        {
            // Mirror of the relative-minimum test: point k = index - counter must be strictly
            // higher than both its predecessor and the current point.
            bool result;

            if (_611_000_ContatoreDuplicazione_idxPrecedente >= CurrentIterationIndex)
            {
                result = false;
            }
            else
            {
                // Only indices of 2 or more are examined here. For smaller indices the result is
                // false even when the counter check above passed.
                if (CurrentIterationIndex >= 2) 
                {
                    if (_001_2_EquityLine[CurrentIterationIndex - _611_000_ContatoreDuplicazione_idxPrecedente] > _001_2_EquityLine[CurrentIterationIndex - _611_000_ContatoreDuplicazione_idxPrecedente - 1]) 
                    { 
                        // Example with line [1,4,4,2], index 3 and counter 2: k = 1, 4 > 1 and 4 >
                        // 2, so the result is true.
                        if (_001_2_EquityLine[CurrentIterationIndex - _611_000_ContatoreDuplicazione_idxPrecedente] > _001_2_EquityLine[CurrentIterationIndex]) 
                        { 
                            result = true; 
                        } 
                        else 
                        { 
                            result = false; 
                        } 
                    } 
                    else 
                    { 
                        result = false; 
                    }
                }
                else 
                {
                    result = false;
                }
            }

            return result;
        }
        //FATTO 1
        public static TimeSpan fn_605_8_TimeIn_WinTrades(TimeSpan fn_605_7_TimeIn_LoseTrades_idxPrecedente, DateTime tr_currentLoseTrade_OpenDate, DateTime tr_currentLoseTrade_CloseDate, Double tr_profit)
        {
            // Adds the open-to-close duration of the trade to the running total only when profit
            // is strictly positive. A zero-profit trade is counted in neither this total nor the
            // losing one.
            TimeSpan result;

            if (tr_profit > 0)
            {
                // Example: previous total 2h, trade opened at 10:00 and closed at 13:30, giving a
                // new total of 5h30m. A close date earlier than the open date would subtract time.
                result = fn_605_7_TimeIn_LoseTrades_idxPrecedente + (tr_currentLoseTrade_CloseDate - tr_currentLoseTrade_OpenDate);
            }
            else
            {
                result = fn_605_7_TimeIn_LoseTrades_idxPrecedente;
            }

            return result;
        }

        //FATTO 1
        public static TimeSpan fn_605_7_TimeIn_LoseTrades(TimeSpan fn_605_7_TimeIn_LoseTrades_idxPrecedente, DateTime tr_currentLoseTrade_OpenDate, DateTime tr_currentLoseTrade_CloseDate, Double tr_profit)
        {
            // Counterpart for losing trades: the duration is added only when profit is strictly
            // negative.
            TimeSpan result;

            if (tr_profit < 0)
            {
                result = fn_605_7_TimeIn_LoseTrades_idxPrecedente + (tr_currentLoseTrade_CloseDate - tr_currentLoseTrade_OpenDate);
            }
            else
            {
                result = fn_605_7_TimeIn_LoseTrades_idxPrecedente;
            }

            return result;
        }

        //FATTO 1
        public static TimeSpan fn_605_6_SommatoriaFlatPeriod_LoseTrades(TimeSpan fn_605_5_SommatoriaFlatPeriod_WinTrades_idxPrecedente, DateTime tr_DataChiusura_TradePrecedente, DateTime tr_DataAperturaTRADEAppenaChiuso, Double tr_profit)
        {
            // Accumulates idle time, from the previous trade's close to the opening of the trade
            // just closed, charged to losing trades. The outcome of the trade just closed decides
            // which total gets the gap.
            TimeSpan result;

            if (tr_profit < 0)
            {
                // Example: previous close at 09:00 and this open at 11:00 with a negative profit
                // add 2h. If the two trades overlap, the difference is negative and reduces the
                // total.
                result = fn_605_5_SommatoriaFlatPeriod_WinTrades_idxPrecedente + (tr_DataAperturaTRADEAppenaChiuso - tr_DataChiusura_TradePrecedente);
            }
            else
            {
                result = fn_605_5_SommatoriaFlatPeriod_WinTrades_idxPrecedente;
            }

            return result;
        }

        //FATTO 1
        public static TimeSpan fn_605_5_SommatoriaFlatPeriod_WinTrades(TimeSpan fn_605_5_SommatoriaFlatPeriod_WinTrades_idxPrecedente, DateTime tr_DataChiusura_TradePrecedente, DateTime tr_DataAperturaTRADEAppenaChiuso, Double tr_profit)
        {
            // Same idle-gap accumulation, but for trades whose profit is strictly positive.
            TimeSpan result;

            if (tr_profit > 0)
            {
                result = fn_605_5_SommatoriaFlatPeriod_WinTrades_idxPrecedente + (tr_DataAperturaTRADEAppenaChiuso - tr_DataChiusura_TradePrecedente);
            }
            else
            {
                result = fn_605_5_SommatoriaFlatPeriod_WinTrades_idxPrecedente;
            }

            return result;
        }

        //FATTO 1
        public static TimeSpan fn_605_4_SommatoriaFlatPeriod(TimeSpan fn_605_4_SommatoriaFlatPeriod_idxPrecedente, DateTime Order_idxCorrente, DateTime Order_idxPrecedente, bool IsOpenSubOrder)
        {
            // Total time between consecutive orders, counting only the gaps that end on an order
            // flagged as an opening sub-order.
            TimeSpan result;

            if (IsOpenSubOrder)
            {
                
                // Current minus previous: orders must arrive in date order for each added gap to
                // be non-negative.
                result = fn_605_4_SommatoriaFlatPeriod_idxPrecedente + (Order_idxCorrente - Order_idxPrecedente);
            }
            else
            {
                result = fn_605_4_SommatoriaFlatPeriod_idxPrecedente;
            }

            return result;
        }


        //FATTO 2
        public static TimeSpan fn_607_2_AverageTimeInWinningTrades(TimeSpan fn_605_8_TimeIn_WinTrades_idxCorrente, Int32 fn_500_1_NumberWinningTrade_idxCorrente)
        {
            // Mean duration of winning trades, total ticks divided by the number of wins. Zero
            // wins give zero instead of a division error.
            TimeSpan result;

            if (fn_500_1_NumberWinningTrade_idxCorrente == 0)
            {
                result = TimeSpan.Zero;
            }
            else
                result = new TimeSpan((long)Math.Round(fn_605_8_TimeIn_WinTrades_idxCorrente.Ticks / (double)fn_500_1_NumberWinningTrade_idxCorrente));
                                    
            return result;
        }

        //FATTO 1
        public static TimeSpan fn_605_3_LongestFlatPeriod(TimeSpan fn_605_3_LongestFlatPeriod_idxPrecedente, DateTime tr_subTrade_idxCorrente, DateTime tr_subTrade_idxPrecedente, DateTime DataAvvioTS, bool IsOpenSubOrder)
        {
            // Longest gap seen between consecutive orders, updated only on opening sub-orders.
            TimeSpan fn_605_3_LongestFlatPeriod_idxCorrente;

            if (IsOpenSubOrder)
            {

                var tr_FlatPeriod = tr_subTrade_idxCorrente - tr_subTrade_idxPrecedente;

                // A zero-length gap, such as two orders with the same timestamp, leaves the record
                // unchanged.
                if (tr_FlatPeriod.Ticks != 0)
                {
                    // The comparison is strict, so an equal gap keeps the earlier record. A
                    // negative gap can never beat a non-negative record.
                    if (tr_FlatPeriod.Ticks > fn_605_3_LongestFlatPeriod_idxPrecedente.Ticks)
                    {
                        fn_605_3_LongestFlatPeriod_idxCorrente = tr_FlatPeriod;
                    }
                    else
                    {
                        fn_605_3_LongestFlatPeriod_idxCorrente = fn_605_3_LongestFlatPeriod_idxPrecedente;
                    }
                }
                else
                {
                    fn_605_3_LongestFlatPeriod_idxCorrente = fn_605_3_LongestFlatPeriod_idxPrecedente;
                }
            }
            else
            {
                fn_605_3_LongestFlatPeriod_idxCorrente = fn_605_3_LongestFlatPeriod_idxPrecedente;
            }

            return fn_605_3_LongestFlatPeriod_idxCorrente;
        }

        //FATTO 3
        public static double fn_605_2_PercentInTheMarket(DateTime DataAvvioTS, DateTime TR_SubOrder_idxCorrente_DataEsecuzione, TimeSpan fn_605_1_TimeInTheMarket_idxCorrente)
        {
            // Share of elapsed strategy time spent in the market, as a percentage.
            double result;

            // The elapsed period runs from the strategy start to the current sub-order's execution
            // date.
            var StrategyPeriod = TR_SubOrder_idxCorrente_DataEsecuzione - DataAvvioTS;

            if (StrategyPeriod.Ticks == 0)
            {
                result = 0;
            }
            else
            {
                // Ticks are cast to double before dividing so the ratio keeps its fraction: 6h in
                // the market over a 24h period gives 25.
                result = ((double)fn_605_1_TimeInTheMarket_idxCorrente.Ticks / StrategyPeriod.Ticks) * 100;
            }

            return result;
        }

        //FATTO 1
        public static double fn_619_1_StandardDeviationOfMonthlyReturns()
        {
            double result;
      
            result = 0;
                          
            return result;
        }
        //FATTO 1
        public static double fn_618_1_AverageMonthlyReturn()
        {
            double result;

            result = 0;

            return result;
        }

        //FATTO 3
        public static double fn_617_1_MaximumEquityDrawdownDAYLI_PERCENTUAL(double fn_615_1_MaximumEquityDrawdownDAYLI_idxCorrente, double CapitaleIniziale)
        {
            // Drawdown as a percentage of starting capital; the sign is kept.
            double result;

            if (CapitaleIniziale == 0)
            {
                result = 0;
            }
            else
            {
                // Example: capital 10000 and drawdown -800 (from fn_615_1) give -8. A capital of
                // zero returns 0 instead of an infinite or NaN value.
                result = (fn_615_1_MaximumEquityDrawdownDAYLI_idxCorrente / CapitaleIniziale) * 100;
            }

            return result;
        }

        //FATTO 3
        public static DateTime fn_616_1_MaximumEquityDrawdownDAYLI_DATE(DateTime fn_616_1_MaximumEquityDrawdownDAYLI_DATE_idxPrecedente, DateTime CurrentOrder_Date, double fn_001_2_EquityLine_idxCorrente, double fn_611_004_EquityAbsoluteMIN_idxPrecedente)
        {
            // Records the date on which the equity minimum last fell.
            DateTime result;
            
            // Only a strictly lower equity moves the date, so on a tie the earlier date stays. The
            // minimum passed in must be the one from before this step: a minimum already updated
            // to include the current equity makes the test always false.
            if (fn_001_2_EquityLine_idxCorrente < fn_611_004_EquityAbsoluteMIN_idxPrecedente)
            {
                result = CurrentOrder_Date;
            }
            else
            {
                result = fn_616_1_MaximumEquityDrawdownDAYLI_DATE_idxPrecedente;
            }

            return result;
        }

        //FATTO 1
        public static double fn_615_1_MaximumEquityDrawdownDAYLI(double fn_611_004_EquityAbsoluteMIN_idxCorrente, double CapitaleIniziale)
        {
            // Distance of the lowest equity from starting capital. The result is negative when
            // equity has dipped below capital, and positive or zero otherwise.
            return fn_611_004_EquityAbsoluteMIN_idxCorrente - CapitaleIniziale;
        }

        //FATTO 3
        public static double fn_614_1_MaximumEquityRunUpDAYLI_PERCENTUAL(double fn_612_1_MaximumEquityRunUpDAYLI_idxCorrente, double CapitaleIniziale)
        {
            // Run-up as a percentage of starting capital, with the same zero-capital guard as the
            // drawdown percentage.
            double result;

            if (CapitaleIniziale == 0)
            {
                result = 0;
            }
            else
            {
                // Example: a run-up of 1500 on capital 10000 gives 15.
                result = (fn_612_1_MaximumEquityRunUpDAYLI_idxCorrente / CapitaleIniziale) * 100;
            }

            return result;
        }

        //FATTO 3
        public static DateTime fn_613_1_MaximumEquityRunUpDAYLI_DATE(DateTime fn_613_1_MaximumEquityRunUpDAYLI_DATE_idxPrecedente, DateTime CurrentOrder_Date, double fn_001_2_EquityLine_idxCorrente, double fn_611_003_EquityAbsoluteMAX_idxPrecedente)
        {
            // Date of the latest new equity high. It follows the same rule as the drawdown date:
            // pass the maximum from before this step, or the strict test never succeeds.
            DateTime result;

            if (fn_001_2_EquityLine_idxCorrente > fn_611_003_EquityAbsoluteMAX_idxPrecedente)
            {
                result = CurrentOrder_Date;
            }
            else
            {
                result = fn_613_1_MaximumEquityRunUpDAYLI_DATE_idxPrecedente;
            }

            return result;
        }

        //FATTO 2
        public static double fn_612_1_MaximumEquityRunUpDAYLI(double fn_611_003_EquityAbsoluteMAX_idxCorrente, double CapitaleIniziale)
        {
            // Highest equity minus starting capital. The result is positive once equity has ever
            // exceeded capital.
            return fn_611_003_EquityAbsoluteMAX_idxCorrente - CapitaleIniziale;
        }

        //FATTO 3
        public static TimeSpan fn_611_8_Precedent_AverageTimeBetweenUpPeaksDAYS(DateTime DataAvvioTS , DateTime fn_611_007_PrecedentLastPeakDate_idxCorrente, Int32 fn_611_6_precedentContatorePeack_UP_idxCorrente)
        {
            // Average spacing of up-peaks, taken as the time from strategy start to the latest
            // peak divided by the number of peaks.
            TimeSpan Precedent_AverageTimeBetweenUpPeaksDAYS;

            if (fn_611_6_precedentContatorePeack_UP_idxCorrente == 0)
            {
                Precedent_AverageTimeBetweenUpPeaksDAYS = TimeSpan.Zero;
            }
            else
            {
                var LastPeakPERIOD = fn_611_007_PrecedentLastPeakDate_idxCorrente - DataAvvioTS;
                // Example: last peak 30 days after start with 3 peaks gives 10 days. The tick
                // division is done in double and then rounded.
                Precedent_AverageTimeBetweenUpPeaksDAYS = new TimeSpan((Int64)Math.Round((double)LastPeakPERIOD.Ticks / fn_611_6_precedentContatorePeack_UP_idxCorrente));
            }

            return Precedent_AverageTimeBetweenUpPeaksDAYS;
        }
        //FATTO 1
        public static TimeSpan fn_610_1_AverageTimeBetweenLosingTrades(TimeSpan _605_6_SommatoriaFlatPeriod_LoseTrades_idxCorrente, Int32 _500_2_NumberLosingTrade_idxCorrente)
        {
            // Mean idle gap per losing trade: the flat-period total from fn_605_6 divided by the
            // number of losing trades.
            TimeSpan result;

            if (_500_2_NumberLosingTrade_idxCorrente == 0)
            {
                result = TimeSpan.Zero;
            }
            else
                result = new TimeSpan((Int64)Math.Round(_605_6_SommatoriaFlatPeriod_LoseTrades_idxCorrente.Ticks / (double)_500_2_NumberLosingTrade_idxCorrente));
                        
            return result;
        }
    }
}
