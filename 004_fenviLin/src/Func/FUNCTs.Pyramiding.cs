/*
 * Computes running trading statistics for a position that is built up, reduced or reversed in
 * steps: total quantity, profit or loss realized on each fill, open profit, gross and net totals,
 * opened-trade count, win and loss counts, streaks, averages, ratios and the worst intraday
 * drawdown. Every function is static and stateless: it takes the value of the previous index
 * ("_idxPrecedente") plus current inputs and returns the value for the current index. Several
 * inputs are results of other functions here for the same index (the averages take the gross
 * totals and counts, the counters take CurrentPL), so those must be computed first for each bar.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace fenviLin.Func
{
    public partial class FUNCTs
    {
        #region IntraDayDrawdown

        /// <summary>
        /// Keeps a running minimum of the adverse money excursion against the average load price,
        /// scaled by quantity and PValue. A long position is measured at the bar low and a short
        /// one at the bar high; a stop loss uses the executed price instead. Example: long 2,
        /// average 100, low 95, PValue 10 gives (95-100)*2*10 = -100, which replaces a previous
        /// -50. Short -2, average 100, high 104 gives (104-100)*-2*10 = -80.
        /// </summary>
        public static double fn_018_1_MaxIntradayDrowdown(double _005_6_L_Min_idxCorrente, double _005_5_H_Max_idxCorrente, double fn_000_2_PrezzoMedioDiCarico_idxCorrente, double qTaTOTPortafolio_idxPrecedente, double PValue, double fn_018_MaxIntradayDrowdown_idxPrecedente, SignalType sType, double przEseguito)
        {
            double tmp = default;
            double res = default;

            //******** DRAWNDOWN ****** 

            if (qTaTOTPortafolio_idxPrecedente > 0)
            {
                // On a stop loss the real fill price is used instead of the bar extreme.
                if (sType == SignalType.ST_StopLoss)  // STOPLOSS
                {
                    tmp = (przEseguito - fn_000_2_PrezzoMedioDiCarico_idxCorrente) * qTaTOTPortafolio_idxPrecedente * PValue;
                }
                else if (_005_6_L_Min_idxCorrente < double.Epsilon)   // BAR IN CORSO
                {
                    // A low below Epsilon marks a bar still in progress, so the previous value is
                    // reused and the final minimum leaves it unchanged.
                    tmp = fn_018_MaxIntradayDrowdown_idxPrecedente;
                }
                else
                {
                    tmp = (_005_6_L_Min_idxCorrente - fn_000_2_PrezzoMedioDiCarico_idxCorrente) * qTaTOTPortafolio_idxPrecedente * PValue;
                }
            }
            else
            {
                // This branch also covers a flat previous quantity, where every product is zero
                // and tmp becomes 0 (or the previous value if the high is unset).
                if (sType == SignalType.ST_StopLoss)  // STOPLOSS
                {
                    tmp = (przEseguito - fn_000_2_PrezzoMedioDiCarico_idxCorrente) * qTaTOTPortafolio_idxPrecedente * PValue;
                }
                else if (_005_5_H_Max_idxCorrente < double.Epsilon)   // BAR IN CORSO
                {
                    tmp = fn_018_MaxIntradayDrowdown_idxPrecedente;
                }
                else
                {
                    tmp = (_005_5_H_Max_idxCorrente - fn_000_2_PrezzoMedioDiCarico_idxCorrente) * qTaTOTPortafolio_idxPrecedente * PValue;
                }
            }

            //*** CALCOLO INTRADAY DRAWDOWN IN VALORE ASSOLUTO
            if (tmp < fn_018_MaxIntradayDrowdown_idxPrecedente)
                res = tmp;
            else res = fn_018_MaxIntradayDrowdown_idxPrecedente;

            //*******************************************

            return res;
        }
        #endregion IntraDayDrawdown 

        /// <summary>
        /// Increments the losing count only for a strictly negative PL. The winning counter below
        /// counts zero as a win, so each call increments exactly one of the two. IIf evaluates both
        /// branches and returns an Object, hence the conversion back.
        /// </summary>
        public static int fn_008_1_piramidingNumberLoosingTrade(int piramidingNumberLosingTrade_idxPrecedente, double CurrentPL_idxCorrente)
        {
            return Conversions.ToInteger(Interaction.IIf(CurrentPL_idxCorrente < 0.0, piramidingNumberLosingTrade_idxPrecedente + 1, piramidingNumberLosingTrade_idxPrecedente));
        }

        public static int fn_007_1_piramidingNumberWinningTrade(int NumberWinningTrade_idPrecedente, double CurrentPL_idxCorrente)
        {
            return Conversions.ToInteger(Interaction.IIf(CurrentPL_idxCorrente >= 0.0, NumberWinningTrade_idPrecedente + 1, NumberWinningTrade_idPrecedente));
        }

        /// <summary>
        /// Running maximum of PL; an equal value keeps the previous one.
        /// </summary>
        public static double fn_009_1_piramidingLargestWinningTrade(double LargestWinningsubTrade_idxPrecedente, double CurrentPL_idxCorrente)
        {
            return Conversions.ToDouble(Interaction.IIf(CurrentPL_idxCorrente > LargestWinningsubTrade_idxPrecedente, CurrentPL_idxCorrente, LargestWinningsubTrade_idxPrecedente));
        }

        /// <summary>
        /// Running minimum of PL, so the result is the most negative value seen.
        /// </summary>
        public static double fn_010_1_piramidingLargestLosingTrade(
            double piramidingLargestLosingTrade_idxPrecedente,
            double ActualPL_idxCorrente)
        {
            return Conversions.ToDouble(Interaction.IIf(ActualPL_idxCorrente < piramidingLargestLosingTrade_idxPrecedente, ActualPL_idxCorrente, piramidingLargestLosingTrade_idxPrecedente));
        }

        /// <summary>
        /// Returns 100 when there are no closed trades instead of dividing by zero. Dividing a
        /// double by an int keeps the fraction: 3 winners of 4 gives 75.
        /// </summary>
        public static double fn_006_1_piramidingPercentProfitable(double piramidingNumberWinningTrade_idxCorrente, int _000_9_1_ClosedTradeCount_idxCorrent)
        {
            double result;
            if (_000_9_1_ClosedTradeCount_idxCorrent == 0)
            {
                result = 100.0;
            }
            else
            {
                result = piramidingNumberWinningTrade_idxCorrente / _000_9_1_ClosedTradeCount_idxCorrent * 100.0;
            }
            return result;
        }

        public static double fn_011_1_piramidingAverageWinningTrade(double fn_003_1_GrossProfit_idxCorrente, double fn_007_1_piramidingNumberWinningTrade_idxCorrente)
        {
            double result;
            // The count is a double, so zero is tested with Epsilon; no winning trades gives an
            // average of 0.
            if (Math.Abs(fn_007_1_piramidingNumberWinningTrade_idxCorrente) < double.Epsilon)
            {
                result = 0.0;
            }
            else
            {
                result = fn_003_1_GrossProfit_idxCorrente / fn_007_1_piramidingNumberWinningTrade_idxCorrente;
            }
            return result;
        }

        /// <summary>
        /// GrossLoss accumulates negative values, so the average is negative or 0 when there are no
        /// losing trades.
        /// </summary>
        public static double fn_012_1_piramidingAverageLosingTrade(double GrossLoss_idxCorrente, double piramidingNumberLosingTrade_idxCorrente)
        {
            double result;
            if (Math.Abs(piramidingNumberLosingTrade_idxCorrente) < double.Epsilon)
            {
                result = 0.0;
            }
            else
            {
                result = GrossLoss_idxCorrente / piramidingNumberLosingTrade_idxCorrente;
            }
            return result;
        }

        /// <summary>
        /// Returns 100 when the average loss is zero. Otherwise the absolute ratio is expressed as
        /// a percentage: average win 150 and average loss -50 give 300.
        /// </summary>
        public static double fn_013_1_piramidingRatioAvgWinAvgLoss(double PiramidingAverageWinniongTrade_idxCorrente, double PiramidingAverageLoosingTrade_idxCorrente)
        {
            double result;
            if (Math.Abs(PiramidingAverageLoosingTrade_idxCorrente) < double.Epsilon)
            {
                result = 100.0;
            }
            else
            {
                result = Math.Abs(PiramidingAverageWinniongTrade_idxCorrente / PiramidingAverageLoosingTrade_idxCorrente) * 100.0;
            }
            return result;
        }

        /// <summary>
        /// The streak changes only when the closed-partial-trade flag is set for this index. A
        /// strictly positive PL extends it by one, while zero or negative PL resets it to 0. The
        /// int input is returned as a double.
        /// </summary>
        public static double fn_014_1_piramidingConsecutiveWinnerTrade(double currentPL_idxCorrente, int fn_14_1_piramidingConsecutiveWinTrade_idxPrecedente, bool fn_005_4_ClosedPartialTradeVector_idxCorrente)
        {
            double result;
            if (fn_005_4_ClosedPartialTradeVector_idxCorrente)
            {
                if (currentPL_idxCorrente > 0.0)
                {
                    result = fn_14_1_piramidingConsecutiveWinTrade_idxPrecedente + 1;
                }
                else
                {
                    result = 0.0;
                }
            }
            else
            {
                result = fn_14_1_piramidingConsecutiveWinTrade_idxPrecedente;
            }
            return result;
        }

        /// <summary>
        /// Running maximum of the winning streak; ties keep the previous value.
        /// </summary>
        public static double fn_014_2_piramidingMaxConsecutiveWinner(int fn_014_1_piramidingConsecutiveWinnerTrade_idxCorrente, int fn_014_2_piramidingMaxConsecutiveWinner_idxPrecedente)
        {
            double result;
            if (fn_014_1_piramidingConsecutiveWinnerTrade_idxCorrente > fn_014_2_piramidingMaxConsecutiveWinner_idxPrecedente)
            {
                result = fn_014_1_piramidingConsecutiveWinnerTrade_idxCorrente;
            }
            else
            {
                result = fn_014_2_piramidingMaxConsecutiveWinner_idxPrecedente;
            }
            return result;
        }

        /// <summary>
        /// Mirror of the winner streak: a strictly negative PL extends it, while zero or positive
        /// PL on a closed partial trade resets it to 0.
        /// </summary>
        public static double fn_015_1_piramidingConsecutiveLoserTrade(double currentPL_idxCorrente, int ConsecutiveLoserTrade_idxPrecedente, bool fn_005_4_ClosedPartialTradeVector_idxCorrente)
        {
            double result;
            if (fn_005_4_ClosedPartialTradeVector_idxCorrente)
            {
                if (currentPL_idxCorrente < 0.0)
                {
                    result = ConsecutiveLoserTrade_idxPrecedente + 1;
                }
                else
                {
                    result = 0.0;
                }
            }
            else
            {
                result = ConsecutiveLoserTrade_idxPrecedente;
            }
            return result;
        }

        /// <summary>
        /// Running maximum of the losing streak; ties keep the previous value.
        /// </summary>
        public static double fn_015_2_piramidingMaxConsecutiveLosers(int ConsecutiveLoserTrade_idxCorrente, int MaxConsecutiveLose_idxPrecedente)
        {
            double result;
            if (ConsecutiveLoserTrade_idxCorrente > MaxConsecutiveLose_idxPrecedente)
            {
                result = ConsecutiveLoserTrade_idxCorrente;
            }
            else
            {
                result = MaxConsecutiveLose_idxPrecedente;
            }
            return result;
        }

        // TOTAL NUMBER OF "ROUND TRADES" OPEN
        public static double fn_005_1_TotalOpenedTrade_Ver2(double QtaTOTPortafoglio_idxPrecedente, double QtaTOTPortafoglio_idxCorrente, double TotalTrade_idxPrecedente)
        {
            double result;
            // A new round trade is counted when the quantity goes from flat to non-zero (0 to 3
            // adds one). The non-short-circuit & and | evaluate both sides, which is harmless
            // here.
            if (Math.Abs(QtaTOTPortafoglio_idxPrecedente) < double.Epsilon & QtaTOTPortafoglio_idxCorrente != 0.0)
            {
                result = TotalTrade_idxPrecedente + 1.0;
            }
            else
            {
                // A direct flip from long to short or back also opens a new trade: 2 to -1 adds
                // one. Going to flat (2 to 0) or scaling within one side leaves the count
                // unchanged.
                if ((QtaTOTPortafoglio_idxPrecedente < 0.0 & QtaTOTPortafoglio_idxCorrente > 0.0) | (QtaTOTPortafoglio_idxPrecedente > 0.0 & QtaTOTPortafoglio_idxCorrente < 0.0))
                {
                    result = TotalTrade_idxPrecedente + 1.0;
                }
                else
                {
                    result = TotalTrade_idxPrecedente;
                }
            }
            return result;
        }

        // GROSS LOSS in absolute value (<0)
        public static double fn_004_1_GrossLoss(double fn_004_1_GrossLoss_idxPrecedente, double _000_3_CurrentPL_idxCorrente)
        {
            double result;
            // Only strictly negative PL is added, so the total stays zero or negative.
            if (_000_3_CurrentPL_idxCorrente < 0.0)
            {
                result = fn_004_1_GrossLoss_idxPrecedente + _000_3_CurrentPL_idxCorrente;
            }
            else
            {
                result = fn_004_1_GrossLoss_idxPrecedente;
            }
            return result;
        }


        public static double fn_003_1_GrossProfit(double GrossProfit_idxPrecedente, double PL_idxCorrente)
        {
            double result;
            // Only strictly positive PL is added; zero PL leaves the total unchanged.
            if (PL_idxCorrente > 0.0)
            {
                result = GrossProfit_idxPrecedente + PL_idxCorrente;
            }
            else
            {
                result = GrossProfit_idxPrecedente;
            }
            return result;
        }


        // NET PROFIT AFTER GROSS LOSS AND PROFIT AND COMMISSION
        public static double fn_001_1_TotalNetProfit(double _004_1_GrossLoss_idxCorrente, double _003_1_GrossProfit_idxCorrente, double _031_1_CommissionPaid_idxCorrente)
        {
            // GrossLoss is already negative, so it is added rather than subtracted: -300 + 500 -
            // 20 = 180.
            return _004_1_GrossLoss_idxCorrente + _003_1_GrossProfit_idxCorrente - _031_1_CommissionPaid_idxCorrente;
        }


        // OPEN PL
        public static double fn_002_1_OpenPositionPL(double Close_idxCorrente, double QtaTOTPortafoglio_idxCorrente, double PMDC_idxCorrente, double PValue)
        {
            // Marks the current quantity to the close. A negative quantity flips the sign, so a
            // short with close 95 and average 100 gives a profit.
            return (Close_idxCorrente - PMDC_idxCorrente) * QtaTOTPortafoglio_idxCorrente * PValue;
        }


        // CURRENT PROFIT AND LOSS OF the single TRADE
        public static double fn_000_3_CurrentPL(double PMDC_idxPrecedente, double PrezzoOperazione_idxCorrente, double QtaTOTPortafoglio_idxPrecedente, double QtaTOTPortafoglio_idxCorrente, double PValue_idxCorrente)
        {
            // Realizes PL only when a fill reduces or reverses the position, always against the
            // previous average load price. Adding to a position, or starting from flat, yields 0.
            double result;
            // Previous quantity zero or positive with no decrease, or zero previous with any
            // positive current, is an add or no change.
            if (QtaTOTPortafoglio_idxPrecedente >= 0.0 & QtaTOTPortafoglio_idxCorrente >= QtaTOTPortafoglio_idxPrecedente)
            {
                result = 0.0;
            }
            else
            {
                // Previous quantity zero or negative with no increase is an add to a short or a
                // new short.
                if (QtaTOTPortafoglio_idxPrecedente <= 0.0 & QtaTOTPortafoglio_idxCorrente <= QtaTOTPortafoglio_idxPrecedente)
                {
                    result = 0.0;
                }
                else
                {
                    // Long closed or reversed: PL on the whole previous quantity. For example, 5
                    // going to -3 realizes on 5, and the new -3 carries no PL yet.
                    if (QtaTOTPortafoglio_idxPrecedente > 0.0 & QtaTOTPortafoglio_idxCorrente <= 0.0)
                    {
                        result = (PrezzoOperazione_idxCorrente - PMDC_idxPrecedente) * QtaTOTPortafoglio_idxPrecedente * PValue_idxCorrente;
                    }
                    else
                    {
                        if (QtaTOTPortafoglio_idxPrecedente < 0.0 & QtaTOTPortafoglio_idxCorrente >= 0.0)
                        {
                            result = (PrezzoOperazione_idxCorrente - PMDC_idxPrecedente) * QtaTOTPortafoglio_idxPrecedente * PValue_idxCorrente;
                        }
                        else
                        {
                            // Partial reduction of a long realizes on the sold part: previous 5,
                            // current 2, price 110, average 100, PValue 1 gives 10*3 = 30.
                            if (QtaTOTPortafoglio_idxPrecedente >= 0.0 && QtaTOTPortafoglio_idxCorrente >= 0.0 && QtaTOTPortafoglio_idxCorrente < QtaTOTPortafoglio_idxPrecedente)
                            {
                                result = (PrezzoOperazione_idxCorrente - PMDC_idxPrecedente) * (QtaTOTPortafoglio_idxPrecedente - QtaTOTPortafoglio_idxCorrente) * PValue_idxCorrente;
                            }
                            else
                            {
                                // Partial cover of a short: previous -5, current -2 gives a factor
                                // of -3. At price 90 and average 100 that is (-10)*(-3) = 30
                                // profit.
                                if (QtaTOTPortafoglio_idxPrecedente <= 0.0 && QtaTOTPortafoglio_idxCorrente <= 0.0 && QtaTOTPortafoglio_idxCorrente > QtaTOTPortafoglio_idxPrecedente)
                                {
                                    result = (PrezzoOperazione_idxCorrente - PMDC_idxPrecedente) * (QtaTOTPortafoglio_idxPrecedente - QtaTOTPortafoglio_idxCorrente) * PValue_idxCorrente;
                                }
                                else
                                {
                                    result = 0.0;
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        // TOTAL QTY OF SIGNANL
        public static double fn_000_1_QtaTotalePortafoglio(double QtaTOTPortafoglio_idxPrecedente, double QtaOperazione_idxCorrente, double LotSize_idxCorrente)
        {
            double fn_000_1_QtaTotalePortafoglio;
            // The operation quantity is signed and scaled by lot size: previous 2 plus -3 lots of
            // 1 gives -1, a reversal to short.
            fn_000_1_QtaTotalePortafoglio = QtaTOTPortafoglio_idxPrecedente + QtaOperazione_idxCorrente * LotSize_idxCorrente;
            return fn_000_1_QtaTotalePortafoglio;
        }
    }
}
