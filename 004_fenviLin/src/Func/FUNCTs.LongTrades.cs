/*
 * Computes running statistics for long trades, one bar at a time. Most methods take the previous
 * bar's value of their own statistic plus current-bar inputs, and return either an updated value
 * or that previous value unchanged, so the caller passes each result back in on the next bar. Most
 * accumulators only change when the previous bar's portfolio quantity is above zero, meaning a
 * position was already held. Parameters named after other methods take those methods' results:
 * gross profit, gross loss and commission feed net profit; net profit feeds account size and
 * return on account; trade counts feed the averages, which feed the win/loss ratio.
 */
using System;
using Microsoft.VisualBasic;

namespace fenviLin.Func
{
    public partial class FUNCTs
    {
        /// <summary>
        /// Keeps a high-water mark of the capital needed. While a position was held on the previous
        /// bar, the requirement is initial capital minus the w.Min term of the drawdown, and also
        /// minus the w.Min term of net profit when net profit is negative. The result replaces the
        /// previous value only if it is larger, so the series never decreases: a previous 12000
        /// against a computed 11500 stays 12000.
        /// </summary>
        public static double fn_200_035_LT_AccountSizeRequired(double CapitaleIniziale, double fn_200_001_LT_TotalNetProfit_idCorrente, double fn_026_1_DrowDown_idCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente, double fn_200_035_LT_AccountSizeRequired_idxPrecedente)
        {
            // Written as a negated comparison, so a NaN quantity keeps the previous value, just as
            // zero or a negative quantity does.
            if (!(fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0.0))
            {
                return fn_200_035_LT_AccountSizeRequired_idxPrecedente;
            }

            double required;
            // Net profit enters the requirement only below zero; a non-negative profit leaves only
            // the drawdown term.
            if (fn_200_001_LT_TotalNetProfit_idCorrente < 0.0)
            {
                required = CapitaleIniziale - w.Min(fn_200_001_LT_TotalNetProfit_idCorrente, 0.0, 'γ', 916) - w.Min(fn_026_1_DrowDown_idCorrente, 0.0, 'ͣ', 836);
            }
            else
            {
                required = CapitaleIniziale - w.Min(fn_026_1_DrowDown_idCorrente, 0.0, '\f', 43);
            }

            // A tie, a smaller value or a NaN requirement all fall through to the previous value.
            if (required > fn_200_035_LT_AccountSizeRequired_idxPrecedente)
            {
                return required;
            }
            return fn_200_035_LT_AccountSizeRequired_idxPrecedente;
        }

        /// <summary>
        /// Divides net profit by the magnitude of the maximum intraday drawdown; for example, a
        /// profit of 500 with a drawdown of -250 gives 500 / 250 = 2.
        /// </summary>
        public static double fn_200_036_LT_ReturnOnAccount(double fn_200_032_LT_MaxIntradayDrowdown_idxCorrente, double fn_200_001_LT_TotalNetProfit_idxCorrente)
        {
            // When either test is met, the divisor is forced to 1.0, so the result equals net
            // profit instead of coming from a division by a vanishing drawdown.
            if (MathFunc.ႣႼႭႤ.Abs(fn_200_032_LT_MaxIntradayDrowdown_idxCorrente, 192, 182) < double.Epsilon | MathFunc.ႣႼႭႤ.Abs(fn_200_032_LT_MaxIntradayDrowdown_idxCorrente, 201, 191) < double.Epsilon)
            {
                fn_200_032_LT_MaxIntradayDrowdown_idxCorrente = 1.0;
            }
            return fn_200_001_LT_TotalNetProfit_idxCorrente / Math.Abs(fn_200_032_LT_MaxIntradayDrowdown_idxCorrente);
        }

        /// <summary>
        /// Marks the open long position to market as (close − average price) × quantity × point
        /// value. For example, close 105, average 100, quantity 2 and point value 50 give 5 × 2 ×
        /// 50 = 500. A zero or negative quantity gives 0.
        /// </summary>
        public static double fn_200_002_LT_OpenPositionPL(double Close_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxCorrente, double fn_000_2_PrezzoMedioDiCarico_idxCorrente, double subOrderCorrente_PValue)
        {
            if (fn_000_1_QtaTotalePortafoglio_idxCorrente > 0.0)
            {
                return (Close_idxCorrente - fn_000_2_PrezzoMedioDiCarico_idxCorrente) * fn_000_1_QtaTotalePortafoglio_idxCorrente * subOrderCorrente_PValue;
            }
            return 0.0;
        }

        /// <summary>
        /// Accumulates commission. The current sub-order's commission is added when a position was
        /// held on the previous bar, or when the previous quantity passes the zero test and the
        /// current sub-order has a positive quantity. Otherwise the total is carried over
        /// unchanged.
        /// </summary>
        public static double fn_200_0003_LT_CommissionPaid(double subOrder_Commissione_idxCorrente, double fn_200_003_LT_CommissionPaid_idxPrecedente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente, double subOrder_quantita_corrente)
        {
            if (fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0.0)
            {
                return subOrder_Commissione_idxCorrente + fn_200_003_LT_CommissionPaid_idxPrecedente;
            }

            if (MathFunc.ႣႼႭႤ.Abs(fn_000_1_QtaTotalePortafoglio_idxPrecedente, 273, 359) < double.Epsilon && subOrder_quantita_corrente > 0.0)
            {
                return subOrder_Commissione_idxCorrente + fn_200_003_LT_CommissionPaid_idxPrecedente;
            }

            return fn_200_003_LT_CommissionPaid_idxPrecedente;
        }

        /// <summary>
        /// Adds the current P/L only when it is positive and a position was held on the previous
        /// bar; a zero or negative P/L leaves the sum as it was.
        /// </summary>
        public static double fn_200_0002_LT_GrossProfit(double fn_000_1_QtaTotalePortafoglio_idxPrecedente, double fn_200_002_LT_GrossProfit_idxPrecedente, double fn_000_3_CurrentPL_idxCorrente)
        {
            if (fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0.0 && fn_000_3_CurrentPL_idxCorrente > 0.0)
            {
                return fn_200_002_LT_GrossProfit_idxPrecedente + fn_000_3_CurrentPL_idxCorrente;
            }
            return fn_200_002_LT_GrossProfit_idxPrecedente;
        }

        /// <summary>
        /// Mirrors gross profit by adding only negative P/L values, with their sign. A total that
        /// starts at zero or below therefore stays at zero or below.
        /// </summary>
        public static double fn_200_0001_LT_GrossLoss(double fn_000_1_QtaTotalePortafoglio_idxPrecedente, double fn_200_0001_LT_GrossLoss_idxPrecedente, double fn_000_3_CurrentPL_idxCorrente)
        {
            if (fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0.0 && fn_000_3_CurrentPL_idxCorrente < 0.0)
            {
                return fn_200_0001_LT_GrossLoss_idxPrecedente + fn_000_3_CurrentPL_idxCorrente;
            }
            return fn_200_0001_LT_GrossLoss_idxPrecedente;
        }

        /// <summary>
        /// Gross loss carries its own negative sign, so it is added while commission is subtracted.
        /// For example, 1200 + (-400) - 50 = 750.
        /// </summary>
        public static double fn_200_001_LT_TotalNetProfit(double fn_200_0001_LT_GrossLoss_idxCorrente, double fn_200_0002_LT_GrossProfit_idxCorrente, double fn_200_0003_LT_CommissionPaid_idxCorrente)
        {
            double num = fn_200_0002_LT_GrossProfit_idxCorrente + fn_200_0001_LT_GrossLoss_idxCorrente;
            double num2 = fn_200_0003_LT_CommissionPaid_idxCorrente;
            return num - num2;
        }

        /// <summary>
        /// On a bar that closes a trade while a position was held, a profit of 0 or more counts as
        /// a win. The losing counter below uses &lt; 0, so any non-NaN profit increments exactly
        /// one of the two, and a break-even trade counts as a win.
        /// </summary>
        public static int fn_200_015_LT_NumberWinningTrade(int fn_200_015_LT_NumberWinningTrade_idxPrecedente, bool fn_000_8_ClosedTradeVector_idxCorrente, double TR_Current_Profit, double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            if (fn_000_8_ClosedTradeVector_idxCorrente && fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0.0)
            {
                return CalcoloListe.ToInteger<object>(ႭႷ.ႰႠႠ.Ⴀ<object, object>(TR_Current_Profit >= 0.0, fn_200_015_LT_NumberWinningTrade_idxPrecedente + 1, fn_200_015_LT_NumberWinningTrade_idxPrecedente, 157, '\u009C'), 420, 'Ǩ');
            }
            return fn_200_015_LT_NumberWinningTrade_idxPrecedente;
        }

        /// <summary>
        /// Uses the same gate as the winning counter, but counts only a strictly negative profit.
        /// </summary>
        public static int fn_200_016_LT_NumberLosingTrade(int fn_200_016_LT_NumberLosingTrade_idxPrecedente, bool fn_000_8_ClosedTradeVector_idxCorrente, double TRADE_Profit_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            if (fn_000_8_ClosedTradeVector_idxCorrente && fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0.0)
            {
                return CalcoloListe.ToInteger<object>(ႭႷ.ႰႠႠ.Ⴀ<object, object>(TRADE_Profit_idxCorrente < 0.0, fn_200_016_LT_NumberLosingTrade_idxPrecedente + 1, fn_200_016_LT_NumberLosingTrade_idxPrecedente, 228, 'å'), 212, '\u0098');
            }
            return fn_200_016_LT_NumberLosingTrade_idxPrecedente;
        }

        /// <summary>
        /// Keeps the largest closed-trade profit seen so far. It is replaced only by a strictly
        /// greater profit on a bar that closes a trade after a held position.
        /// </summary>
        public static double fn_200_017_LT_LargestWinningTrade(double fn_200_017_LT_LargestWinningTrade_idxPrecedente, bool fn_000_8_ClosedTradeVector_idxCorrente, double TRADE_Profit_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            if (fn_000_8_ClosedTradeVector_idxCorrente && fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0.0)
            {
                return ႭႷ.ႰႠႠ.Ⴈ<object>(ႭႷ.ႰႠႠ.Ⴀ<object, object>(TRADE_Profit_idxCorrente > fn_200_017_LT_LargestWinningTrade_idxPrecedente, TRADE_Profit_idxCorrente, fn_200_017_LT_LargestWinningTrade_idxPrecedente, 931, '\u03A2'), '\u0002', 'U');
            }
            return fn_200_017_LT_LargestWinningTrade_idxPrecedente;
        }

        /// <summary>
        /// Divides gross profit by the winning count, for example 1500 / 3 = 500. A count that
        /// passes the zero test returns 0 instead of dividing.
        /// </summary>
        public static double fn_200_018_LT_AverageWinningTrade(double fn_200_0002_LT_GrossProfit_idxCorrente, double fn_200_015_LT_NumberWinningTrade_idxCorrente)
        {
            if (MathFunc.ႣႼႭႤ.Abs(fn_200_015_LT_NumberWinningTrade_idxCorrente, 1001, 927) < double.Epsilon)
            {
                return 0.0;
            }
            return fn_200_0002_LT_GrossProfit_idxCorrente / fn_200_015_LT_NumberWinningTrade_idxCorrente;
        }

        /// <summary>
        /// Divides gross loss by the losing count, so the result keeps the loss's sign: -600 / 2 =
        /// -300. A count that passes the zero test returns 0.
        /// </summary>
        public static double fn_200_019_LT_AverageLoosingTrade(double fn_200_0001_LT_GrossLoss_idxCorrente, double fn_200_016_LT_NumberLosingTrade_idxCorrente)
        {
            if (MathFunc.ႣႼႭႤ.Abs(fn_200_016_LT_NumberLosingTrade_idxCorrente, 13, 123) < double.Epsilon)
            {
                return 0.0;
            }
            return fn_200_0001_LT_GrossLoss_idxCorrente / fn_200_016_LT_NumberLosingTrade_idxCorrente;
        }

        /// <summary>
        /// Passes the ratio of average win to average loss through ႣႼႭႤ.Abs and scales it by 100.
        /// An average loss that passes the zero test returns the fixed value 100.0.
        /// </summary>
        public static double fn_200_020_LT_RatioAvgWinAvgLoss(double fn_200_018_LT_AverageWinningTrade_idxCorrente, double fn_200_019_LT_AveragLoosingTrade_idxCorrente)
        {
            if (MathFunc.ႣႼႭႤ.Abs(fn_200_019_LT_AveragLoosingTrade_idxCorrente, 198, 176) < double.Epsilon)
            {
                return 100.0;
            }
            return MathFunc.ႣႼႭႤ.Abs(fn_200_018_LT_AverageWinningTrade_idxCorrente / fn_200_019_LT_AveragLoosingTrade_idxCorrente, 222, 168) * 100.0;
        }

        /// <summary>
        /// Tracks the current winning streak. On a closing bar after a held position, a profit
        /// above 0 extends the streak, while a profit of 0 or below resets it to 0. Bars without a
        /// close keep the count.
        /// </summary>
        public static double fn_200_021_LT_ConsecutiveWinnerTrade(double TRADE_Profit_idxCorrente, int fn_200_021_LT_ConsecutiveWinnerTrade_idxPrecedente, bool fn_000_8_ClosedTradeVector_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            if (fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0.0 && fn_000_8_ClosedTradeVector_idxCorrente)
            {
                if (TRADE_Profit_idxCorrente > 0.0)
                {
                    return fn_200_021_LT_ConsecutiveWinnerTrade_idxPrecedente + 1;
                }
                return 0.0;
            }
            return fn_200_021_LT_ConsecutiveWinnerTrade_idxPrecedente;
        }

        /// <summary>
        /// Raises the stored maximum only when the current streak strictly exceeds it.
        /// </summary>
        public static double fn_200_022_LT_MaxConsecutiveWinner(int fn_200_021_LT_ConsecutiveWinnerTrade_idxCorrente, int fn_200_022_LT_MaxConsecutiveWinner_idxPrecedente)
        {
            if (fn_200_021_LT_ConsecutiveWinnerTrade_idxCorrente > fn_200_022_LT_MaxConsecutiveWinner_idxPrecedente)
            {
                return fn_200_021_LT_ConsecutiveWinnerTrade_idxCorrente;
            }
            return fn_200_022_LT_MaxConsecutiveWinner_idxPrecedente;
        }

        /// <summary>
        /// Adds the closed trade's bar count only when its profit is above 0; a break-even trade
        /// adds to neither this total nor the losers' total.
        /// </summary>
        public static int fn_200_023_LT_NumBarsInWinnersTRADE(bool _000_8_ClosedTradeVector_idxCorrente, int fn_200_023_LT_NumBarsInWinnersTRADE_idxPrecedente, int Trade_corrente_NumeroBarre, double Trade_Corrente_Profit, double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            if (_000_8_ClosedTradeVector_idxCorrente && fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0.0 && Trade_Corrente_Profit > 0.0)
            {
                return fn_200_023_LT_NumBarsInWinnersTRADE_idxPrecedente + Trade_corrente_NumeroBarre;
            }
            return fn_200_023_LT_NumBarsInWinnersTRADE_idxPrecedente;
        }

        /// <summary>
        /// Adds bars only for trades closed with a profit below 0, under the same closed-trade and
        /// previous-quantity gate as the winners' total.
        /// </summary>
        public static int fn_200_024_LT_NumBarsInLooserTRADE(bool _000_8_ClosedTradeVector_idxCorrente, int fn_200_024_LT_NumBarsInLooserTRADE_idxPrecedente, int Trade_corrente_NumeroBarre, double Trade_Corrente_Profit, double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            if (_000_8_ClosedTradeVector_idxCorrente && fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0.0 && Trade_Corrente_Profit < 0.0)
            {
                return fn_200_024_LT_NumBarsInLooserTRADE_idxPrecedente + Trade_corrente_NumeroBarre;
            }
            return fn_200_024_LT_NumBarsInLooserTRADE_idxPrecedente;
        }
    }
}
