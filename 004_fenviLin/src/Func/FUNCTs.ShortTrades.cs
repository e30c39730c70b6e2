/*
 * Computes running statistics for short trades one bar at a time. Each function takes values from
 * the previous index and the current index and returns the current value, which the caller must
 * store and pass back as the previous value on the next bar. Most stateful functions change their
 * value only when a trade closes on the current bar and the previous portfolio quantity is
 * negative; otherwise they return the previous value unchanged. Outputs chain into other
 * functions: the win and loss averages feed the ratio, streak counts feed the maximum-streak
 * functions, and cumulative bar totals with trade counts feed the bar averages.
 */
using System;


namespace fenviLin.Func
{ public partial class FUNCTs
    {
      #region 201_018_ST_AverageWinningTrade

        /// <summary>
        /// Divides gross profit by the number of winning trades, both already computed for the
        /// current index. Example: gross profit 300 over 4 winners gives 75.
        /// </summary>
        public static double fn_201_018_ST_AverageWinningTrade(double fn_201_0002_sT_GrossProfit_idxCorrente, double fn_201_015_ST_NumberWinningTrade_idxCorrente)
        {



            double val = 0;

            // A zero count yields 0 instead of a division by zero, which with doubles would give
            // infinity or NaN.
            if (fn_201_015_ST_NumberWinningTrade_idxCorrente == 0)
            {
                val = 0;
            }
            else
            {
                val = fn_201_0002_sT_GrossProfit_idxCorrente / fn_201_015_ST_NumberWinningTrade_idxCorrente;
            }

            return val;


        }

        

      #endregion

      #region 201_019_ST_AverageLoosingTrade

        /// <summary>
        /// Divides gross loss by the number of losing trades; the result keeps the sign of the
        /// gross loss, so a negative loss total gives a negative average. Example: -200 over 4
        /// losers gives -50.
        /// </summary>
        public static double fn_201_019_ST_AverageLoosingTrade(double fn_201_0001_ST_GrossLoss_idxCorrente, double fn_201_016_ST_NumberLosingTrade_idxCorrente)
        {
            double val = 0;

            // No losing trades yields 0 rather than infinity or NaN.
            if (fn_201_016_ST_NumberLosingTrade_idxCorrente == 0)
            {
                val = 0;
            }
            else
            {
                val = fn_201_0001_ST_GrossLoss_idxCorrente / fn_201_016_ST_NumberLosingTrade_idxCorrente;
            }

            return val;

        }

        #endregion

      #region 201_020_ST_RatioAvgWinAvgLoss

        /// <summary>
        /// Expresses the average win as a percentage of the average loss, ignoring signs. Example:
        /// average win 75 and average loss -50 give |75 / -50| * 100 = 150.
        /// </summary>
        public static double fn_201_020_ST_RatioAvgWinAvgLoss(double fn_201_018_ST_AverageWinningTrade_idxCorrente, double fn_201_019_ST_AveragLoosingTrade_idxCorrente)
        {

            double val = 0;

            // With no average loss the ratio is fixed at 100 instead of dividing by zero.
            if (fn_201_019_ST_AveragLoosingTrade_idxCorrente == 0)
            {
                val = 100;
            }
            else
            {
                val = Math.Abs(fn_201_018_ST_AverageWinningTrade_idxCorrente / fn_201_019_ST_AveragLoosingTrade_idxCorrente) * 100;
            }


            return val;

        }

        #endregion

      #region 201_021_ST_ConsecutiveWinnerTrade

        /// <summary>
        /// Counts the current run of winning short trades. The result is a double, but the previous
        /// value is taken as int, so the caller converts it before the next call. Example: a
        /// previous run of 2 and a closed trade with profit 15 give 3; a closed trade with profit
        /// -5 or 0 resets the run to 0.
        /// </summary>
        public static double fn_201_021_ST_ConsecutiveWinnerTrade(double TRADE_Profit_idxCorrente, int fn_201_021_ST_ConsecutiveWinnerTrade_idxPrecedente, bool fn_000_8_ClosedTradeVector_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            double val = 0;

            // Only a negative previous quantity lets the run change; with a flat or positive
            // quantity the run is carried forward untouched.
            if (fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0)
            {
                if (fn_000_8_ClosedTradeVector_idxCorrente == true)
                {
                    // A profit of exactly 0 is not a win, so it ends the run just as a loss does.
                    if (TRADE_Profit_idxCorrente > 0)
                    {
                        val = fn_201_021_ST_ConsecutiveWinnerTrade_idxPrecedente + 1;
                    }
                    else
                        val = 0;

                }
                else
                    val = fn_201_021_ST_ConsecutiveWinnerTrade_idxPrecedente;
            }
            else
            {
                val = fn_201_021_ST_ConsecutiveWinnerTrade_idxPrecedente;
            }


            return val;

        }

        #endregion

      #region 201_022_ST_MaxConsecutiveWinner

        /// <summary>
        /// Keeps the longest winning run seen so far by comparing the current run with the previous
        /// maximum; ties keep the previous value. Example: current 3 and previous maximum 2 give 3.
        /// </summary>
        public static double fn_201_022_ST_MaxConsecutiveWinner(int fn_201_021_ST_ConsecutiveWinnerTrade_idxCorrente, int fn_201_022_ST_MaxConsecutiveWinner_idxPrecedente)
        {

            double val = 0;


            if (fn_201_021_ST_ConsecutiveWinnerTrade_idxCorrente > fn_201_022_ST_MaxConsecutiveWinner_idxPrecedente)
            {
                val = fn_201_021_ST_ConsecutiveWinnerTrade_idxCorrente;
            }
            else
                val = fn_201_022_ST_MaxConsecutiveWinner_idxPrecedente;

            return val;
        }


        #endregion

      #region 201_023_ST_NumBarsInWinnersTRADE

        /// <summary>
        /// Accumulates the bar counts of closed winning short trades into a running total. Example:
        /// a total of 20 and a closed winner lasting 6 bars give 26.
        /// </summary>
        public static int fn_201_023_ST_NumBarsInWinnersTRADE(bool _000_8_ClosedTradeVector_idxCorrente, int fn_201_023_ST_NumBarsInWinnersTRADE_idxPrecedente, int Trade_corrente_NumeroBarre, double Trade_Corrente_Profit, double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            int val = 0;

            // With no trade closed on this bar, the total is carried forward before the position
            // check is made.
            if (_000_8_ClosedTradeVector_idxCorrente == false)
            {
                val = fn_201_023_ST_NumBarsInWinnersTRADE_idxPrecedente;
                return val;
            }
            else
            if (fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0)
            {
                // Only a strictly positive profit adds bars; a breakeven trade adds to neither
                // this total nor the losing one.
                if (Trade_Corrente_Profit > 0)
                {
                    val = fn_201_023_ST_NumBarsInWinnersTRADE_idxPrecedente + Trade_corrente_NumeroBarre;
                    return val;
                }
                else
                {
                    val = fn_201_023_ST_NumBarsInWinnersTRADE_idxPrecedente;
                    return val;
                }
            }
            else
            {
                val = fn_201_023_ST_NumBarsInWinnersTRADE_idxPrecedente;
                return val;
            }

            
        }



        #endregion

      #region 201_024_ST_NumBarsInLooserTRADE

        /// <summary>
        /// Accumulates the bar counts of closed losing short trades into a running total, in the
        /// same way as the winning total but for strictly negative profit.
        /// </summary>
        public static int fn_201_024_ST_NumBarsInLooserTRADE(bool _000_8_ClosedTradeVector_idxCorrente, int fn_201_024_ST_NumBarsInLooserTRADE_idxPrecedente, int Trade_corrente_NumeroBarre, double Trade_Corrente_Profit, double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            int val = 0;

            if (_000_8_ClosedTradeVector_idxCorrente == false)
            {
                val = fn_201_024_ST_NumBarsInLooserTRADE_idxPrecedente;
                return val;
            }
            else
            if (fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0)
            {
                // A profit of 0 leaves the total unchanged, so breakeven trades count as neither
                // winners nor losers.
                if (Trade_Corrente_Profit < 0)
                {
                    val = fn_201_024_ST_NumBarsInLooserTRADE_idxPrecedente + Trade_corrente_NumeroBarre;
                    return val;
                }
                else
                {
                    val = fn_201_024_ST_NumBarsInLooserTRADE_idxPrecedente;
                    return val;
                }
            }
            else
            {
                val = fn_201_024_ST_NumBarsInLooserTRADE_idxPrecedente;
                return val;
            }

        }

     

        #endregion

      #region 201_025_ST_AvgNumBarsInWinners

        /// <summary>
        /// Averages bars per winning trade by dividing the cumulative winning bar total by the
        /// current count of winners. It recomputes only on the bar where that count has grown.
        /// </summary>
        public static double fn_201_025_ST_AvgNumBarsInWinners(int fn_201_015_ST_NumberWinningTrade_idxCorrente,
                                                               int fn_201_015_ST_NumberWinningTrade_idxPrecedente,
                                                               double fn_201_025_ST_AvgNumBarsInWinners_idxPrecedente,
                                                               double fn_201_023_ST_NumBarsInWinnersTRADE_idxCorrente,
                                                               bool _000_8_ClosedTradeVector_idxCorrente,
                                                               double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {

            double val = 0;

            if (_000_8_ClosedTradeVector_idxCorrente == false)
            {
                val = fn_201_025_ST_AvgNumBarsInWinners_idxPrecedente;
                return val;
            }
            else
            if (fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0)
            {
                // A count that has just grown is above the previous count, so it is at least 1
                // when counts start from 0, and the division below cannot be by zero. Example: 30
                // total bars and 3 winners give 10.
                if (fn_201_015_ST_NumberWinningTrade_idxCorrente > fn_201_015_ST_NumberWinningTrade_idxPrecedente)
                {
                    val = fn_201_023_ST_NumBarsInWinnersTRADE_idxCorrente / fn_201_015_ST_NumberWinningTrade_idxCorrente;
                    return val;
                }
                else
                {
                    // A closed trade that did not add a winner leaves the previous average in
                    // place.
                    val = fn_201_025_ST_AvgNumBarsInWinners_idxPrecedente;
                    return val;
                }
            }
            else
            {
                val = fn_201_025_ST_AvgNumBarsInWinners_idxPrecedente;
                return val;
            }

        }


        #endregion

      #region 201_026_ST_PercentProfitable

        /// <summary>
        /// Gives the share of winning trades among all opened trades as a percentage. Example: 3
        /// winners out of 4 trades give 75.
        /// </summary>
        public static double fn_201_026_ST_PercentProfitable(double fn_201_015_ST_NumberWinningTrade_idxCorrente, double _201_0021_sT_TotalOpenedTrade_idxCorrent)
        {

        
            double val = 0;

            // With no trades the result is set to 100, not 0.
            if (_201_0021_sT_TotalOpenedTrade_idxCorrent == 0)
            {
                val = 100;
            }
            else
            {
                val = fn_201_015_ST_NumberWinningTrade_idxCorrente / _201_0021_sT_TotalOpenedTrade_idxCorrent * 100;
            }


            return val;

        }

        #endregion

      #region 201_027_ST_LargestLosingTrade

        /// <summary>
        /// Tracks the most negative profit among closed short trades. The closed-trade flag here is
        /// a double compared with 0, unlike the bool used by other functions.
        /// </summary>
        public static double fn_201_027_ST_LargestLosingTrade(double fn_201_027_ST_LargestLosingTrade_idxPrecedente, double fn_000_8_ClosedTradeVector_idxCorrente, double TRADE_Profit_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            double val = 0;

            if (fn_000_8_ClosedTradeVector_idxCorrente == 0)
            {
                val = fn_201_027_ST_LargestLosingTrade_idxPrecedente;
            }
            else
            {
                if (fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0)
                {
                    // Keeps the smaller of the new profit and the previous minimum. Example: a
                    // previous value of 0 and a trade of -50 give -50; a later trade of 30 leaves
                    // -50.
                    val = (TRADE_Profit_idxCorrente < fn_201_027_ST_LargestLosingTrade_idxPrecedente ? TRADE_Profit_idxCorrente : fn_201_027_ST_LargestLosingTrade_idxPrecedente);
                }
                else
                {
                    val = fn_201_027_ST_LargestLosingTrade_idxPrecedente;
                }


            }

            return val;



        }


     
        #endregion

      #region 201_028_ST_AverageTrade

        /// <summary>
        /// Recomputes the average net profit per trade when a short trade closes and holds the
        /// previous average on other bars. Example: a net profit of 120 over 4 trades gives 30.
        /// </summary>
        public static double fn_201_028_ST_AverageTrade(double fn_001_1_TotalNetProfit_idxCorrente,
                                                        int fn_201_0021_ST_TotalOpenedTrade_idxCorrente,
                                                        double fn_201_028_ST_AverageTrade_IdxPrecedente,
                                                        double fn_000_8_ClosedTradeVector_idxCorrente,
                                                        double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            double val = 0;

            if (fn_000_8_ClosedTradeVector_idxCorrente == 0)
            {
                val = fn_201_028_ST_AverageTrade_IdxPrecedente;
            }
            else
            {
                if (fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0)
                {
                    // With no trades the average is 0 rather than a division by zero.
                    if (fn_201_0021_ST_TotalOpenedTrade_idxCorrente == 0)
                    {
                        val = 0;
                    }
                    else
                    {
                        val = fn_001_1_TotalNetProfit_idxCorrente / fn_201_0021_ST_TotalOpenedTrade_idxCorrente;
                    }
                }
                else
                {
                    val = fn_201_028_ST_AverageTrade_IdxPrecedente;
                }
            }


            return val;



        }

       
        #endregion

        #region 201_029_ST_ConsecutiveLoserTrade

        /// <summary>
        /// Counts the current run of losing short trades, mirroring the winning-run counter with
        /// the tests in the other order. A profit of 0 resets the run, and the double result must
        /// be converted to int for the next call.
        /// </summary>
        public static double fn_201_029_ST_ConsecutiveLoserTrade(double TRADE_Profit_idxCorrente, int fn_201_029_ST_ConsecutiveLoserTrade_idxPrecedente, bool fn_000_8_ClosedTradeVector_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            double val = 0;

            if (fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0)
            {
                if (fn_000_8_ClosedTradeVector_idxCorrente == false)
                {
                    val = fn_201_029_ST_ConsecutiveLoserTrade_idxPrecedente;
                }
                else
                {
                    // Only a strictly negative profit extends the run; any other closed trade
                    // resets it to 0.
                    if (TRADE_Profit_idxCorrente < 0)
                        val = fn_201_029_ST_ConsecutiveLoserTrade_idxPrecedente + 1;
                    else
                        val = 0;
                }

            }
            else
            {
                val = fn_201_029_ST_ConsecutiveLoserTrade_idxPrecedente;
            }


            return val;


        }

      
        #endregion

      #region 201_030_ST_MaxConsecutiveLosers

        /// <summary>
        /// Keeps the longest losing run seen so far; the current run replaces the maximum only when
        /// it is strictly larger.
        /// </summary>
        public static double fn_201_030_ST_MaxConsecutiveLosers(int fn_201_029_ST_ConsecutiveLoserTrade_idxCorrente, int fn_201_030_ST_MaxConsecutiveLosers_idxPrecedente)
        {
            double val = 0;


            if (fn_201_029_ST_ConsecutiveLoserTrade_idxCorrente > fn_201_030_ST_MaxConsecutiveLosers_idxPrecedente)
            {
                val = fn_201_029_ST_ConsecutiveLoserTrade_idxCorrente;
            }
            else
                val = fn_201_030_ST_MaxConsecutiveLosers_idxPrecedente;

            return val;
        }


        #endregion

      #region 201_031_ST_AvgNumBarsInLosers

        /// <summary>
        /// Averages bars per losing trade by dividing the cumulative losing bar total by the
        /// current count of losers. It recomputes only when that count has grown on this bar, which
        /// keeps the divisor above zero when counts start from 0.
        /// </summary>
        public static double fn_201_031_ST_AvgNumBarsInLosers(double fn_201_016_ST_NumberLosingTrade_idxCorrente,
                                                              double fn_201_016_ST_NumberLosingTrade_idxPrecedente,
                                                              double fn_201_031_ST_AvgNumBarsInLosers_idxPrecedente,
                                                              double fn_201_024_ST_NumBarsInLooserTRADE_idxCorrente,
                                                              bool _000_8_ClosedTradeVector_idxCorrente,
                                                              double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            double val = 0;

            if (_000_8_ClosedTradeVector_idxCorrente == false)
            {
                val = fn_201_031_ST_AvgNumBarsInLosers_idxPrecedente;
                return val;
            }
            else
            if (fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0)
            {
                if (fn_201_016_ST_NumberLosingTrade_idxCorrente > fn_201_016_ST_NumberLosingTrade_idxPrecedente)
                {
                    // Example: 24 losing bars over 4 losers give 6.
                    val = fn_201_024_ST_NumBarsInLooserTRADE_idxCorrente / fn_201_016_ST_NumberLosingTrade_idxCorrente;
                    return val;
                }
                else
                {
                    val = fn_201_031_ST_AvgNumBarsInLosers_idxPrecedente;
                    return val;
                }
            }
            else
            {
                val = fn_201_031_ST_AvgNumBarsInLosers_idxPrecedente;
                return val;
            }
        }

        #endregion

      #region 201_032_ST_MaxIntradayDrowdown

        /// <summary>
        /// Measures the adverse excursion of a short position against its average entry price,
        /// scaled by quantity and PValue, and keeps the worst value as the most negative number.
        /// </summary>
        public static double fn_201_032_ST_MaxIntradayDrowdown(double _005_6_L_Min_idxCorrente, double _005_5_H_Max_idxCorrente, double fn_000_2_PrezzoMedioDiCarico_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente, double PValue, double fn_201_032_ST_MaxIntradayDrowdown_idxPrecedente, SignalType sType, double przEseguito)
        {

            double val = 0, iddTMP = 0;


            // Only a short (negative) previous position quantity is measured; otherwise the result is 0
            // and the previous maximum is dropped, not carried forward.
            if (fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0)
            {
                if (sType == SignalType.ST_StopLoss)
                {
                    // On a stop-loss signal the executed price replaces the bar high, so the
                    // excursion is valued at the actual fill. Example: fill 102, average price 100,
                    // quantity -2, PValue 50 gives (102-100)*-2*50 = -200.
                    iddTMP = (przEseguito - fn_000_2_PrezzoMedioDiCarico_idxCorrente) * fn_000_1_QtaTotalePortafoglio_idxPrecedente * PValue;


                }
                else
                    iddTMP = (_005_5_H_Max_idxCorrente - fn_000_2_PrezzoMedioDiCarico_idxCorrente) * fn_000_1_QtaTotalePortafoglio_idxPrecedente * PValue;


                // Since the quantity is negative, a price above the average price gives a negative
                // value, and the lower of this and the previous value is kept. Example: high 105,
                // average 100, quantity -1 and PValue 10 give -50; with a previous value of -30
                // the result is -50.
                if (iddTMP < fn_201_032_ST_MaxIntradayDrowdown_idxPrecedente)
                {
                    val = iddTMP;
                }
                else
                    val = fn_201_032_ST_MaxIntradayDrowdown_idxPrecedente;


            }
            else
                val = iddTMP;


            return val;

        }


       
        #endregion

    }
}
