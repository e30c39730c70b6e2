/*
 * Per-bar backtest statistics: each function takes the value a statistic had at the previous index
 * plus inputs at the current index, and returns the statistic's value at the current index, so a
 * caller walks the bars in order and feeds every result back in on the next bar. The flag from
 * fn_000_8_ClosedTradeVector marks the bar on which the portfolio quantity returns to zero, and
 * many functions either update or carry their previous value based on it. The close-quantity,
 * close-price and percent-profit functions form a chain in which each consumes the previous one's
 * current-index result. The efficiency functions turn per-trade sums and arrays into averages,
 * standard deviations and coefficients of variation.
 */
using System;
using System.Collections.Generic;
using System.CodeDom;
using System.Resources;
using System.Runtime;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using beeScripts;
using zalneBex;
using calneVo;
using Itenso.TimePeriod;
using System.Linq;

namespace fenviLin.Func
{
    public partial class FUNCTs
    {
        /// <summary>
        /// Returns the larger of the current streak and the previous maximum as a double; on a tie
        /// the previous maximum is returned, so for example inputs 3 and 5 give 5.
        /// </summary>
        public static double fn_504_2_MaxConsecutiveWinner(int fn_504_1_ConsecutiveWinnerTrade_idxCorrente, int fn_504_2_MaxConsecutiveWinner_idxPrecedente)
        {
            double Max_consecutive_wins;
            if (fn_504_1_ConsecutiveWinnerTrade_idxCorrente > fn_504_2_MaxConsecutiveWinner_idxPrecedente)
            {
                Max_consecutive_wins = fn_504_1_ConsecutiveWinnerTrade_idxCorrente;
            }
            else
            {
                Max_consecutive_wins = fn_504_2_MaxConsecutiveWinner_idxPrecedente;
            }
            return Max_consecutive_wins;
        }

        /// <summary>
        /// The absolute value makes the ratio positive whatever the sign of the loss average, so
        /// 150 and -50 give 3; a zero loss average, tested against double.Epsilon and so
        /// effectively an exact zero, returns 1 instead of dividing.
        /// </summary>
        public static double fn_503_1_RatioAvgWinAvgLoss(double _502_1_AverageWinningTrade_idxCorrente, double _502_2_AveragLoosingTrade_idxCorrente)
        {
            double Avgwinref_rapporto_win_loss_atr;
            if (Math.Abs(_502_2_AveragLoosingTrade_idxCorrente) < double.Epsilon)
            {
                Avgwinref_rapporto_win_loss_atr = 1;
            }
            else
            {
                Avgwinref_rapporto_win_loss_atr = Math.Abs(_502_1_AverageWinningTrade_idxCorrente / _502_2_AveragLoosingTrade_idxCorrente);
            }
            return Avgwinref_rapporto_win_loss_atr;
        }

        // INPUT ARRAY
        // + 1002_Average_Winning_Trade

        // OUTPUT ARRAY
        // + 1002_Average_Winning_Trade

        public static double fn_502_1_AverageWinningTrade(double _003_1_GrossProfit_idxCorrente, double _500_1_NumberWinningTrade_idxCorrente)
        {
            double Avgwin;
            // With no winning trades yet the average is 0 rather than a division by zero;
            // otherwise 900 of gross profit over 3 wins gives 300.
            if (_500_1_NumberWinningTrade_idxCorrente != 0)
            {
                Avgwin = _003_1_GrossProfit_idxCorrente / _500_1_NumberWinningTrade_idxCorrente;
            }
            else
            {
                Avgwin = 0;
            }
            return Avgwin;
        }

        // INPUT ARRAY
        // + 1001_Largest_Winning_Trade

        // OUTPUT ARRAY
        // + 1001_Largest_Winning_Trade

        public static double fn_501_1_LargestWinningTrade(double fn_501_1_LargestWinningTrade_idxPrecedente, bool fn_000_8_ClosedTradeVector_idxCorrente, double TRADE_Profit_idxCorrente)
        {
            double max_win;
            if (fn_000_8_ClosedTradeVector_idxCorrente == true)
            {
                // IIf evaluates both arms and returns a boxed object, hence the conversion back to
                // double; the running maximum starts from whatever the previous index held, so a
                // losing trade never replaces a non-negative earlier value.
                max_win = Conversions.ToDouble(Interaction.IIf(TRADE_Profit_idxCorrente > fn_501_1_LargestWinningTrade_idxPrecedente, TRADE_Profit_idxCorrente, fn_501_1_LargestWinningTrade_idxPrecedente));
            }
            else
            {
                // On bars that close no trade the maximum is carried unchanged.
                max_win = fn_501_1_LargestWinningTrade_idxPrecedente;
            }
            return max_win;
        }

        // INPUT ARRAY
        // + 1003_Number_Winning_Trade

        // OUTPUT ARRAY
        // + 1003_Number_Winning_Trade

        public static int fn_500_1_NumberWinningTrade(int fn_500_1_NumberWinningTrade_idxPrecedente, bool fn_000_8_ClosedTradeVector_idxCorrente, double TRADE_Profit)
        {
            int num_win;
            if (fn_000_8_ClosedTradeVector_idxCorrente)
            {
                // A trade with zero profit counts as a winner because the test is >= 0; the count
                // moves by at most one per bar and only on a closing bar.
                num_win = Conversions.ToInteger(Interaction.IIf(TRADE_Profit >= 0, fn_500_1_NumberWinningTrade_idxPrecedente + 1, fn_500_1_NumberWinningTrade_idxPrecedente));
            }
            else
            {
                num_win = fn_500_1_NumberWinningTrade_idxPrecedente;
            }
            return num_win;
        }

        // ...............................................
        // amministraz/funzioni generiche
        public static double fn_005_10_TotalDaysInStrategy(double fn_005_10_TotalDaysInStrategy_idxPrecedente, double fn_005_9_TradeDuration_idxCorrente)
        {
            // TradeDuration is 0 on bars that close nothing, so this running sum grows only on
            // closing bars.
            double cond = fn_005_10_TotalDaysInStrategy_idxPrecedente + fn_005_9_TradeDuration_idxCorrente;                                 // calcola la durata totale del backtest
            return cond;
        }

        public static double fn_005_9_TradeDuration(DateTime fn_005_2_TotalTradeChangedDate_idxPrecedente, DateTime fn_000_9_ClosedTradeDate_idxCorrente, bool fn_000_8_ClosedTradeVector_idxCorrente)
        {
            double TradeDuration;
            if (fn_000_8_ClosedTradeVector_idxCorrente)
            {
                // Counts whole days between the date passed as the previous change date and this
                // bar's close date; only computed on the closing bar.
                TradeDuration = Convert.ToDouble(DateAndTime.DateDiff(DateInterval.Day, fn_005_2_TotalTradeChangedDate_idxPrecedente, fn_000_9_ClosedTradeDate_idxCorrente, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1));
            }
            else
            {
                TradeDuration = 0;         // Aggiunge alla durata la giacenza rilevata in questa operazione. Funziona solo se l'operazione ė chiusa
            }
            return TradeDuration;
        }

        public static DateTime fn_000_9_ClosedTradeDate(bool fn_000_8_ClosedTradeVector_idxCorrente, DateTime OrdineCorrente_DataEsecuzione, DateTime fn_000_9_ClosedTradeDate_idxPrecedente)
        {
            DateTime ClosedTradeDate;
            // The close date is held across later bars until the next trade closes, so it always
            // refers to the most recent closed trade.
            if (fn_000_8_ClosedTradeVector_idxCorrente == true)
            {
                // se č stata chiusa un operazione, registra la data di chiusura
                ClosedTradeDate = OrdineCorrente_DataEsecuzione;
            }
            else
            {
                // se non č stata chiusa un operazione mantiene l'indicaatore precedente della vriabile inizializzato a 0
                ClosedTradeDate = fn_000_9_ClosedTradeDate_idxPrecedente;
            }
            return ClosedTradeDate;
        }

        public static bool fn_000_8_ClosedTradeVector(double fn_000_1_QtaTotalePortafoglio_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            bool cond;

            // Se ho chiuso una posizione esatta su un operazione aperta
            if (fn_000_1_QtaTotalePortafoglio_idxPrecedente != 0 && Math.Abs(fn_000_1_QtaTotalePortafoglio_idxCorrente) < double.Epsilon)
            {
                cond = true;
            }
            else
            {
                cond = false;
            }
            return cond;
        }

        public static double fn_023_2_percprofitTRADE(double fn_000_2_PrezzoMedioDiCarico_idxCorrente, double fn_000_7_PrezzoMedioDiChiusura_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxCorrente)
        {
            double percprofitref;
            // Percent profit is reported only once the position is flat; while any quantity is
            // open the result is 0.
            if (fn_000_1_QtaTotalePortafoglio_idxCorrente != 0)
            {
                percprofitref = 0;
            }
            else if (Math.Abs(fn_000_2_PrezzoMedioDiCarico_idxCorrente) < double.Epsilon)
            {
                percprofitref = 0;
            }
            else
            {
                // With average load price 100 and average close price 108 this gives 8; the
                // formula is the same for long and short positions, so it is positive whenever the
                // close price is above the load price.
                percprofitref = (fn_000_7_PrezzoMedioDiChiusura_idxCorrente - fn_000_2_PrezzoMedioDiCarico_idxCorrente) / fn_000_2_PrezzoMedioDiCarico_idxCorrente * 100;
            }
            return percprofitref;
        }


        // _______________________________

        public static double fn_000_6_QuantitaProgressivaChiusura(double fn_000_1_QtaTotalePortafoglio_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idPrecedente, double Qta_OrdineCorrente, double fn_000_6_QuantitaProgressivaChiusura_idxPrecedente)
        {
            // Accumulates the signed quantity of orders that reduce the open position, which the
            // close-price average below weights by.
            double fn_000_6_QuantitaProgressivaChiusura;

            // Flat on the previous bar: opening a new position resets the accumulator to 0, while
            // staying flat keeps the total of the trade just closed.
            if (Math.Abs(fn_000_1_QtaTotalePortafoglio_idPrecedente) < double.Epsilon)
            {
                if (Math.Abs(fn_000_1_QtaTotalePortafoglio_idxCorrente) > double.Epsilon)
                {
                    fn_000_6_QuantitaProgressivaChiusura = 0;
                }
                else
                {
                    fn_000_6_QuantitaProgressivaChiusura = fn_000_6_QuantitaProgressivaChiusura_idxPrecedente;
                }
            }
            else if (Qta_OrdineCorrente > 0 && fn_000_1_QtaTotalePortafoglio_idxCorrente > 0)
            {
                fn_000_6_QuantitaProgressivaChiusura = fn_000_6_QuantitaProgressivaChiusura_idxPrecedente;
            }
            else if (Qta_OrdineCorrente < 0 && fn_000_1_QtaTotalePortafoglio_idxCorrente < 0)
            {
                fn_000_6_QuantitaProgressivaChiusura = fn_000_6_QuantitaProgressivaChiusura_idxPrecedente;
            }
            else
            {
                // Any other order reduces or closes the position: from long 10, selling 4 gives
                // -4, then selling the last 6 gives -10, so the accumulator carries the opposite
                // sign to the position.
                fn_000_6_QuantitaProgressivaChiusura = fn_000_6_QuantitaProgressivaChiusura_idxPrecedente + Qta_OrdineCorrente;
            }

            return fn_000_6_QuantitaProgressivaChiusura;
        }

        public static double fn_000_7_PrezzoMedioDiChiusura(double fn_000_6_QuantitaProgressivaChiusura_idxPrecedente, double fn_000_7_PrezzoMedioDiChiusura_idxPrecedente, double QtaTotale_OrdineCorrente, double Prezzo_OrdineCorrente, double fn_000_6_QuantitaProgressivaChiusura_idxCorrente)
        {
            double fn_000_7_PrezzoMedioDiChiusura;
            // A zero accumulator means no reducing order since the position opened, so there is no
            // close price yet.
            if (Math.Abs(fn_000_6_QuantitaProgressivaChiusura_idxCorrente) < double.Epsilon)
            {
                fn_000_7_PrezzoMedioDiChiusura = 0;
            }
            else if (fn_000_6_QuantitaProgressivaChiusura_idxCorrente == fn_000_6_QuantitaProgressivaChiusura_idxPrecedente)
            {
                fn_000_7_PrezzoMedioDiChiusura = fn_000_7_PrezzoMedioDiChiusura_idxPrecedente;
            }
            else
            {
                // Quantity-weighted average of all reducing fills: -4 at 105 followed by -6 at 110
                // gives (-420 - 660) / -10 = 108; the signs cancel because the accumulator and the
                // order quantities share one sign.
                fn_000_7_PrezzoMedioDiChiusura = (fn_000_6_QuantitaProgressivaChiusura_idxPrecedente * fn_000_7_PrezzoMedioDiChiusura_idxPrecedente + QtaTotale_OrdineCorrente * Prezzo_OrdineCorrente) / fn_000_6_QuantitaProgressivaChiusura_idxCorrente;
            }
            return fn_000_7_PrezzoMedioDiChiusura;
        }


        // _________________________

        public static double fn_085_1_YTD()
        {
            // Returns 0 regardless of any state.
            double YTD = 0;
            return YTD;
        }

        // .................................................................

        // 5- Entry/Exit Optimization

        public static double fn_076_1_1StdDeviationSTDDEVEntryEff(List<double> _027_1_EntryEfficiency_array)
        {
            // Exact zeros are filtered out before the deviation, so bars that hold 0 for an
            // efficiency are excluded from the spread.
            return MathFunc.STDDev(_027_1_EntryEfficiency_array.Where(x => x != 0).ToArray());
        }

        public static double fn_077_1_AvgTrade1STDDEVEntryEff_1VAL(double _075_1_AverageEntryEfficiency_idxCorrente, double _080_1_StdDeviationSTDDEVExitEff_idxCorrente)
        {
            // Mean minus one standard deviation, for example 0.6 - 0.15 = 0.45; the second
            // argument is subtracted as passed in.
            return _075_1_AverageEntryEfficiency_idxCorrente - _080_1_StdDeviationSTDDEVExitEff_idxCorrente;
        }

        public static double fn_078_1_CoefficientOfVariation(double _075_1_AverageEntryEfficiency_idxCorrente, double _080_1_StdDeviationSTDDEVExitEff_idxCorrente)
        {
            double CoefficientOfVariation;
            // A zero average returns 0 instead of dividing; otherwise deviation over mean, so 0.15
            // over 0.6 gives 0.25.
            if (Math.Abs(_075_1_AverageEntryEfficiency_idxCorrente) < double.Epsilon)
            {
                CoefficientOfVariation = 0;
            }
            else
            {
                CoefficientOfVariation = _080_1_StdDeviationSTDDEVExitEff_idxCorrente / _075_1_AverageEntryEfficiency_idxCorrente;
            }
            return CoefficientOfVariation;
        }

        public static double fn_079_1_AverageExitEfficiency(bool _000_8_ClosedTradeVector_idCorrente, double _079_1_AverageExitEfficiency_idxPrecedente, double _079_0_Sommatoria_Exit_Efficiency_idxCorrente, int _TradesCount)
        {
            double AverageExitEfficiency;
            if (_000_8_ClosedTradeVector_idCorrente)
            {
                // A closing bar with no counted trades yields 0 rather than a division by zero.
                if (_TradesCount == 0)
                {
                    AverageExitEfficiency = 0;
                }
                else
                {
                    // The sum over the trade count gives a double because the int count is
                    // promoted, so 2.1 over 3 gives 0.7.
                    AverageExitEfficiency = _079_0_Sommatoria_Exit_Efficiency_idxCorrente / _TradesCount;
                }
            }
            else
            {
                // Between closings the last average is carried forward unchanged.
                AverageExitEfficiency = _079_1_AverageExitEfficiency_idxPrecedente;
            }
            return AverageExitEfficiency;
        }

        public static double fn_080_1_StdDeviationSTDDEVExitEff(List<double> _028_1_ExitEfficiency_array)
        {
            // As with entry efficiency, zero entries are dropped before computing the deviation.
            return MathFunc.STDDev(_028_1_ExitEfficiency_array.Where(x => x != 0).ToArray());
        }

        public static double fn_081_1_AvgTrade1STDDEVExitEff_1VAL(double _079_1_AverageExitEfficiency_idxCorrente, double _080_1_StdDeviationSTDDEVExitEff_idxCorrente)
        {
            return _079_1_AverageExitEfficiency_idxCorrente - _080_1_StdDeviationSTDDEVExitEff_idxCorrente;
        }

        public static double fn_082_1_CoefficientOfVariation(double _079_1_AverageExitEfficiency_idxCorrente, double _080_1_StdDeviationSTDDEVExitEff_idxCorrente)
        {
            double CoefficientOfVariation;
            // Same zero-average guard as fn_078_1_CoefficientOfVariation, applied to the exit
            // average.
            if (Math.Abs(_079_1_AverageExitEfficiency_idxCorrente) < double.Epsilon)
            {
                CoefficientOfVariation = 0;
            }
            else
            {
                CoefficientOfVariation = _080_1_StdDeviationSTDDEVExitEff_idxCorrente / _079_1_AverageExitEfficiency_idxCorrente;
            }
            return CoefficientOfVariation;
        }

        public static double fn_083_1_NON_IMPLEMENTARE()
        {
            // Returns 0 with no inputs; the outlier functions below do the same.
            return 0;
        }

        public static double fn_068_1_PositiveOutliers_TOTALTRADES()
        {
            return 0;
        }

        public static double fn_069_1_NegativeNutliers_TOTALTRADES()
        {
            return 0;
        }

        public static double fn_070_1_TotalOutliers_TOTALTRADES()
        {
            return 0;
        }

        public static double fn_073_1_Avgtrade1STDDEVTotalEff_1VAL(double _071_1_AverageTotalEfficiency_idxCorrente, double _072_1_1StdDeviationSTDDEVTotalEff_idxCorrente)
        {
            // Mean total efficiency minus one standard deviation of it.
            return _071_1_AverageTotalEfficiency_idxCorrente - _072_1_1StdDeviationSTDDEVTotalEff_idxCorrente;
        }

        /// <summary>
        /// The result is returned boxed as object; in the zero-count branch the boxed value is an
        /// int 0, in the other branches a double, so a caller must convert rather than cast
        /// directly.
        /// </summary>
        public static object fn_071_1_AverageTotalEfficiency(bool _000_8_ClosedTradeVector_idCorrente, double _071_1_AverageTotalEfficiency_idxPrecedente, double _071_0_Sommatoria_Total_Efficiency_idxCorrente, int _TradesCount)
        {
            object AverageTotalEfficiency;
            // Updated only on closing bars, with the same zero-count guard and carry-forward as
            // the exit average.
            if (_000_8_ClosedTradeVector_idCorrente)
            {
                if (_TradesCount == 0)
                {
                    AverageTotalEfficiency = 0;
                }
                else
                {
                    AverageTotalEfficiency = _071_0_Sommatoria_Total_Efficiency_idxCorrente / _TradesCount;
                }
            }
            else
            {
                AverageTotalEfficiency = _071_1_AverageTotalEfficiency_idxPrecedente;
            }
            return AverageTotalEfficiency;
        }

        public static double fn_072_1_1StdDeviationSTDDEVTotalEff(List<double> _029_1_TotalEfficyency_Array)
        {
            // Zero entries are dropped before the deviation, as in the entry and exit deviations.
            return MathFunc.STDDev(_029_1_TotalEfficyency_Array.Where(x => x != 0).ToArray());
        }
    }
}
