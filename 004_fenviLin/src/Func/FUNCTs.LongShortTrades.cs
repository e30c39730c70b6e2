/*
 * Computes running trade statistics bar by bar, in a long-side set (fn_200_*) and a short-side set
 * (fn_201_*), as pure static recurrences. Each function takes its own value from the previous bar
 * plus inputs for the current bar and returns the new value, so a caller walks the bars in order
 * and feeds each result back in on the next bar. Long-side statistics move when the portfolio
 * quantity before the bar was positive, short-side ones when it was negative; in most other cases
 * the previous value passes through unchanged. Some functions take another's result for the same
 * bar, such as a trade count feeding an average or a streak feeding its maximum, so those must be
 * computed first.
 */
namespace fenviLin.Func
{
    using System;
    using DevComponents.DotNetBar;
    using Itenso.TimePeriod;

    public partial class FUNCTs
    {
        /// <summary>
        /// Keeps a running average of bars per winning long trade. It is recomputed only on a bar
        /// where a long trade closes and the winner count has risen, by dividing the bar figure
        /// passed in by the new winner count; for example 30 and 3 give 10.
        /// </summary>
        public static double fn_200_025_LT_AvgNumBarsInWinners(int fn_200_015_LT_NumberWinningTrade_idxCorrente, int fn_200_015_LT_NumberWinningTrade_idxPrecedente, double fn_200_025_LT_AvgNumBarsInWinners_idxPrecedente, double fn_200_023_LT_NumBarsInWinnersTRADE_idxCorrente, bool _000_8_ClosedTradeVector_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            double result;
            // The gate is that a trade closes on this bar and the position before it was long.
            if (_000_8_ClosedTradeVector_idxCorrente && fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0d)
            {
                // A rise in the winner count marks the closing trade as a winner, so a losing
                // close leaves the average as it was.
                if (fn_200_015_LT_NumberWinningTrade_idxCorrente > fn_200_015_LT_NumberWinningTrade_idxPrecedente)
                {
                    // A double divided by an int is floating division, so fractional averages are
                    // kept.
                    result = fn_200_023_LT_NumBarsInWinnersTRADE_idxCorrente / fn_200_015_LT_NumberWinningTrade_idxCorrente;
                }
                else
                {
                    result = fn_200_025_LT_AvgNumBarsInWinners_idxPrecedente;
                }
            }
            else
            {
                result = fn_200_025_LT_AvgNumBarsInWinners_idxPrecedente;
            }

            return result;
        }

        /// <summary>
        /// Gives the share of long trades that were winners, in percent, and has no close or side
        /// gate, so it is recomputed on every call; for example 3 winners out of 4 trades gives 75.
        /// </summary>
        public static double fn_200_026_LT_PercentProfitable(double fn_200_015_LT_NumberWinningTrade_idxCorrente, double _200_0021_LT_TotalOpenedTrade_idxCorrent)
        {
            double result;
            // With no trades, meaning zero within double.Epsilon, it reports 100 instead of
            // dividing by zero.
            if (Math.Abs(_200_0021_LT_TotalOpenedTrade_idxCorrent) < double.Epsilon)
            {
                result = 100d;
            }
            else
            {
                result = fn_200_015_LT_NumberWinningTrade_idxCorrente / _200_0021_LT_TotalOpenedTrade_idxCorrent * 100d;
            }

            return result;
        }

        /// <summary>
        /// Tracks the most negative long-trade profit seen. The closed-trade flag is a double here
        /// and counts as set when nonzero. Because it keeps a minimum, the caller's starting value
        /// matters: starting from 0, a run of winning trades leaves the result at 0.
        /// </summary>
        public static double fn_200_027_LT_LargestLosingTrade(double fn_200_027_LT_LargestLosingTrade_idxPrecedente, double fn_000_8_ClosedTradeVector_idxCorrente, double TRADE_Profit_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            double result;
            if (fn_000_8_ClosedTradeVector_idxCorrente != 0d && fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0d)
            {
                // For example, a previous value of -50 and a close at -80 give -80, while a close
                // at +20 leaves -50.
                result = TRADE_Profit_idxCorrente < fn_200_027_LT_LargestLosingTrade_idxPrecedente ? TRADE_Profit_idxCorrente : fn_200_027_LT_LargestLosingTrade_idxPrecedente;
            }
            else
            {
                result = fn_200_027_LT_LargestLosingTrade_idxPrecedente;
            }

            return result;
        }

        /// <summary>
        /// Gives the average net profit per long trade, recomputed on each long close, and carries
        /// the previous value through on other bars.
        /// </summary>
        public static double fn_200_028_LT_AverageTrade(double fn_001_1_TotalNetProfit_idxCorrente, int fn_200_0021_LT_TotalOpenedTrade_idxCorrente, double fn_200_028_LT_AverageTrade_IdxPrecedente, double fn_000_8_ClosedTradeVector_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            double result;
            if (fn_000_8_ClosedTradeVector_idxCorrente != 0d && fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0d)
            {
                // A trade count of zero yields 0 rather than a division by zero.
                if (fn_200_0021_LT_TotalOpenedTrade_idxCorrente != 0)
                {
                    // For example, 600 net profit over 4 trades gives 150.
                    result = fn_001_1_TotalNetProfit_idxCorrente / fn_200_0021_LT_TotalOpenedTrade_idxCorrente;
                }
                else
                {
                    result = 0d;
                }
            }
            else
            {
                result = fn_200_028_LT_AverageTrade_IdxPrecedente;
            }

            return result;
        }

        /// <summary>
        /// Gives the length of the current run of losing long trades. It counts closed trades, not
        /// bars: bars without a long close pass the run through unchanged.
        /// </summary>
        public static double fn_200_029_LT_ConsecutiveLoserTrade(double TRADE_Profit_idxCorrente, int fn_200_029_LT_ConsecutiveLoserTrade_idxPrecedente, bool fn_000_8_ClosedTradeVector_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            double result;
            if (fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0d && fn_000_8_ClosedTradeVector_idxCorrente)
            {
                // Only a strictly negative profit extends the run. A break-even or winning close
                // resets it to 0. For example, a run of 2 and a close at -10 give 3.
                if (TRADE_Profit_idxCorrente < 0d)
                {
                    result = fn_200_029_LT_ConsecutiveLoserTrade_idxPrecedente + 1;
                }
                else
                {
                    result = 0d;
                }
            }
            else
            {
                result = fn_200_029_LT_ConsecutiveLoserTrade_idxPrecedente;
            }

            return result;
        }

        /// <summary>
        /// Keeps the high-water mark of the losing run. Call it after fn_200_029 on the same bar,
        /// passing that bar's run length. For example, a run of 4 against a max of 3 gives 4, and a
        /// later reset of the run to 0 leaves the max at 4.
        /// </summary>
        public static double fn_200_030_LT_MaxConsecutiveLosers(int fn_200_029_LT_ConsecutiveLoserTrade_idxCorrente, int fn_200_030_LT_MaxConsecutiveLosers_idxPrecedente)
        {
            double result;
            if (fn_200_029_LT_ConsecutiveLoserTrade_idxCorrente > fn_200_030_LT_MaxConsecutiveLosers_idxPrecedente)
            {
                result = fn_200_029_LT_ConsecutiveLoserTrade_idxCorrente;
            }
            else
            {
                result = fn_200_030_LT_MaxConsecutiveLosers_idxPrecedente;
            }

            return result;
        }

        /// <summary>
        /// Mirrors fn_200_025 for losing long trades. A rise in the loser count marks a losing
        /// close, and the bar figure is then divided by the new loser count.
        /// </summary>
        public static double fn_200_031_LT_AvgNumBarsInLosers(double fn_200_016_LT_NumberLosingTrade_idxCorrente, double fn_200_016_LT_NumberLosingTrade_idxPrecedente, double fn_200_031_LT_AvgNumBarsInLosers_idxPrecedente, double fn_200_024_LT_NumBarsInLooserTRADE_idxCorrente, bool _000_8_ClosedTradeVector_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            double result;
            if (_000_8_ClosedTradeVector_idxCorrente && fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0d)
            {
                if (fn_200_016_LT_NumberLosingTrade_idxCorrente > fn_200_016_LT_NumberLosingTrade_idxPrecedente)
                {
                    result = fn_200_024_LT_NumBarsInLooserTRADE_idxCorrente / fn_200_016_LT_NumberLosingTrade_idxCorrente;
                }
                else
                {
                    result = fn_200_031_LT_AvgNumBarsInLosers_idxPrecedente;
                }
            }
            else
            {
                result = fn_200_031_LT_AvgNumBarsInLosers_idxPrecedente;
            }

            return result;
        }

        /// <summary>
        /// Sums negative per-bar P&amp;L while the position before the bar was short, so the result
        /// never rises above its previous value. For example, -100 and a bar P&amp;L of -25 give
        /// -125.
        /// </summary>
        public static double fn_201_0001_ST_GrossLoss(double fn_000_1_QtaTotalePortafoglio_idxPrecedente, double fn_201_0001_ST_GrossLoss_idxPrecedente, double fn_000_3_CurrentPL_idxCorrente)
        {
            double result;
            // This is gated on the sign of the P&L, not on the closed-trade flag as the trade
            // counts are.
            if (fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0d && fn_000_3_CurrentPL_idxCorrente < 0d)
            {
                result = fn_201_0001_ST_GrossLoss_idxPrecedente + fn_000_3_CurrentPL_idxCorrente;
            }
            else
            {
                result = fn_201_0001_ST_GrossLoss_idxPrecedente;
            }

            return result;
        }

        /// <summary>
        /// Counterpart of fn_201_0001 that sums positive P&amp;L while the position was short. A
        /// P&amp;L of exactly zero goes into neither sum.
        /// </summary>
        public static double fn_201_0002_ST_GrossProfit(double fn_000_1_QtaTotalePortafoglio_idxPrecedente, double fn_201_002_ST_GrossProfit_idxPrecedente, double fn_000_3_CurrentPL_idxCorrente)
        {
            double result;
            if (fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0d && fn_000_3_CurrentPL_idxCorrente > 0d)
            {
                result = fn_201_002_ST_GrossProfit_idxPrecedente + fn_000_3_CurrentPL_idxCorrente;
            }
            else
            {
                result = fn_201_002_ST_GrossProfit_idxPrecedente;
            }

            return result;
        }

        /// <summary>
        /// Accumulates short-side commission in two cases: the position was already short before
        /// this sub-order, or it was flat and this sub-order sells. For example, from flat a
        /// sub-order of -5 with commission 2 adds 2, while a buy from flat adds nothing.
        /// </summary>
        public static double fn_201_0003_ST_CommissionPaid(double subOrder_Commissione_idxCorrente, double fn_201_003_ST_CommissionPaid_idxPrecedente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente, double subOrder_quantita_corrente)
        {
            double result;
            if (fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0d)
            {
                result = subOrder_Commissione_idxCorrente + fn_201_003_ST_CommissionPaid_idxPrecedente;
            }
            else if (Math.Abs(fn_000_1_QtaTotalePortafoglio_idxPrecedente) < double.Epsilon && subOrder_quantita_corrente < 0d)
            {
                result = subOrder_Commissione_idxCorrente + fn_201_003_ST_CommissionPaid_idxPrecedente;
            }
            else
            {
                result = fn_201_003_ST_CommissionPaid_idxPrecedente;
            }

            return result;
        }

        /// <summary>
        /// fn_201_0001 builds gross loss from negative values, so adding it subtracts the losses;
        /// commission is subtracted. For example, -300 + 500 - 20 gives 180.
        /// </summary>
        public static double fn_201_001_ST_TotalNetProfit(double fn_201_001_ST_GrossLoss_idxCorrente, double fn_201_002_ST_GrossProfit_idxCorrente, double fn_201_003_ST_CommissionPaid_idxCorrente)
        {
            return fn_201_001_ST_GrossLoss_idxCorrente + fn_201_002_ST_GrossProfit_idxCorrente - fn_201_003_ST_CommissionPaid_idxCorrente;
        }

        /// <summary>
        /// Counts short trades by watching the overall opened-trade counter. When that counter
        /// rises on a bar that ends with a negative quantity, the new trade is counted here; a
        /// trade opened on a bar that ends flat or long is not.
        /// </summary>
        public static double fn_201_0021_ST_TotalOpenedTrade(double fn_005_1_TotalOpenedTrade_idxPrecedente, double fn_005_1_TotalOpenedTrade_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxCorrente, double fn_201_0021_ST_TotalOpenedTrade_idxPrecedente)
        {
            double result;
            if (fn_005_1_TotalOpenedTrade_idxCorrente > fn_005_1_TotalOpenedTrade_idxPrecedente && fn_000_1_QtaTotalePortafoglio_idxCorrente < 0d)
            {
                result = fn_201_0021_ST_TotalOpenedTrade_idxPrecedente + 1d;
            }
            else
            {
                result = fn_201_0021_ST_TotalOpenedTrade_idxPrecedente;
            }

            return result;
        }

        /// <summary>
        /// Gives the unrealized P&amp;L of an open short, scaled by the point value. The negative
        /// quantity flips the sign, so a price below the average price is a gain. For example, a
        /// close of 95, an average of 100, a quantity of -2 and a point value of 50 give
        /// (-5)(-2)(50) = 500.
        /// </summary>
        public static double fn_201_002_ST_OpenPositionPL(double Close_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxCorrente, double fn_000_2_PrezzoMedioDiCarico_idxCorrente, double subOrderCorrente_PValue)
        {
            double result;
            if (fn_000_1_QtaTotalePortafoglio_idxCorrente < 0d)
            {
                result = (Close_idxCorrente - fn_000_2_PrezzoMedioDiCarico_idxCorrente) * fn_000_1_QtaTotalePortafoglio_idxCorrente * subOrderCorrente_PValue;
            }
            else
            {
                // A flat or long position reports 0 here rather than the previous value.
                result = 0d;
            }

            return result;
        }

        /// <summary>
        /// Counts winning short trades. The test is &gt;= 0, so a close with zero profit counts as
        /// a win.
        /// </summary>
        public static int fn_201_015_ST_NumberWinningTrade(int fn_201_015_ST_NumberWinningTrade_idxPrecedente, bool fn_000_8_ClosedTradeVector_idxCorrente, double TR_Current_Profit, double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            int result;
            if (fn_000_8_ClosedTradeVector_idxCorrente && fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0d)
            {
                result = TR_Current_Profit >= 0d ? fn_201_015_ST_NumberWinningTrade_idxPrecedente + 1 : fn_201_015_ST_NumberWinningTrade_idxPrecedente;
            }
            else
            {
                result = fn_201_015_ST_NumberWinningTrade_idxPrecedente;
            }

            return result;
        }

        /// <summary>
        /// Counts losing short trades. With the &gt;= 0 winner test in fn_201_015 and the same
        /// gate, each short close adds to exactly one of the two counts.
        /// </summary>
        public static int fn_201_016_ST_NumberLosingTrade(int fn_201_016_ST_NumberLosingTrade_idxPrecedente, bool fn_000_8_ClosedTradeVector_idxCorrente, double TRADE_Profit_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            int result;
            if (fn_000_8_ClosedTradeVector_idxCorrente && fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0d)
            {
                if (TRADE_Profit_idxCorrente < 0d)
                {
                    result = fn_201_016_ST_NumberLosingTrade_idxPrecedente + 1;
                }
                else
                {
                    result = fn_201_016_ST_NumberLosingTrade_idxPrecedente;
                }
            }
            else
            {
                result = fn_201_016_ST_NumberLosingTrade_idxPrecedente;
            }

            return result;
        }

        /// <summary>
        /// Keeps the highest short-trade profit seen. If no short close beats the starting value,
        /// that value is returned unchanged.
        /// </summary>
        public static double fn_201_017_ST_LargestWinningTrade(double fn_201_017_ST_LargestWinningTrade_idxPrecedente, bool fn_000_8_ClosedTradeVector_idxCorrente, double TRADE_Profit_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            double result;
            if (fn_000_8_ClosedTradeVector_idxCorrente && fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0d)
            {
                result = TRADE_Profit_idxCorrente > fn_201_017_ST_LargestWinningTrade_idxPrecedente ? TRADE_Profit_idxCorrente : fn_201_017_ST_LargestWinningTrade_idxPrecedente;
            }
            else
            {
                result = fn_201_017_ST_LargestWinningTrade_idxPrecedente;
            }

            return result;
        }
    }
}
