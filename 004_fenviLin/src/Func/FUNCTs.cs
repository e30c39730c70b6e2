/*
 * Per-bar statistics for a trading backtest. Each method takes current-bar values plus its own
 * result from the previous bar (the "_idxPrecedente" arguments) and returns the new value, so the
 * caller must evaluate bars in index order and pass each result back in on the next bar. Results
 * chain together: the equity line feeds the SMA and EMA; the long-trade counter and portfolio
 * quantity feed the peak quantity per trade, which feeds the maximum contracts held; investment
 * value and intraday drawdown feed the required account size. The class keeps no state of its own,
 * so all history lives in the caller's arguments and arrays.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using fenviLin;
using calneVo;

namespace fenviLin.Func
{
    public partial class FUNCTs
    {
        public static int fn_005_2_BarIndexChiusura()
        {
            return 0;
        }

        /// <summary>
        /// Finds the bar index where the current trade opened. If the opened-trade counter differs
        /// from the previous bar's, a new trade started and COrderIdx is taken; otherwise the
        /// previous index is carried forward. Example: counters 3 and 2 with COrderIdx 57 give 57,
        /// while counters 3 and 3 with a previous index of 40 give 40.
        /// </summary>
        public static int fn_005_2_BarIndexApertura(int fn_005_1_TotalOpenedTrade_idCorrente, int fn_005_1_TotalOpenedTrade_idprecedente, int COrderIdx, int fn_005_2_BarIndexApertura_idxPrecedente)
        {
            int result = default;
            if (fn_005_1_TotalOpenedTrade_idCorrente != fn_005_1_TotalOpenedTrade_idprecedente)
            {
                result = COrderIdx;
            }
            else
            {
                result = fn_005_2_BarIndexApertura_idxPrecedente;
            }
            return result;
        }


        /// <summary>
        /// Short-side drawdown per closed trade. On a bar flagged as closing a trade, it takes the
        /// current drawdown only if the previous bar's quantity was negative (a short was open); a
        /// close after a non-short position keeps the previous value. Every bar without a close
        /// returns 0, so the value is non-zero only on closing bars.
        /// </summary>
        public static double fn_026_1_2_ST_DrowDown(bool fn_005_4_ClosedTradeVector_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente, double fn_026_1_2_ST_DrowDown_idxPrecedente, double fn_026_1_DrowDown_idxCorrente)
        {
            double result = default;

            if (fn_005_4_ClosedTradeVector_idxCorrente)
            {
                if (fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0.0)
                {
                    result = fn_026_1_DrowDown_idxCorrente;
                }
                else
                {
                    result = fn_026_1_2_ST_DrowDown_idxPrecedente;
                }
            }
            else
            {
                result = 0;
            }


            return result;
        }

        /// <summary>
        /// Long-side mirror of the short drawdown above: on a closing bar it takes the current
        /// drawdown only when the previous bar's quantity was positive, otherwise it keeps the
        /// previous value, and it returns 0 on bars with no close.
        /// </summary>
        public static double fn_026_1_1_LT_DrowDown(bool fn_005_4_ClosedTradeVector_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente, double fn_026_1_1_LT_DrowDown_idxPrecedente, double fn_026_1_DrowDown_idxCorrente)
        {
            double result = default;

            if (fn_005_4_ClosedTradeVector_idxCorrente)
            {
                if (fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0.0)
                {
                    result = fn_026_1_DrowDown_idxCorrente;
                }
                else
                {
                    result = fn_026_1_1_LT_DrowDown_idxPrecedente;
                }
            }
            else
            {
                result = 0;
            }


            return result;
        }

        /// <summary>
        /// Adds one standard deviation to the average exit efficiency of the current bar. Example:
        /// 0.60 + 0.15 gives 0.75.
        /// </summary>
        public static double fn_081_1_AvgTrade1STDDEVExitEff_2VAL(double _079_1_AverageExitEfficiency_idxCorrente, double _080_1_StdDeviationSTDDEVExitEff_idxCorrente)
        {
            return _079_1_AverageExitEfficiency_idxCorrente + _080_1_StdDeviationSTDDEVExitEff_idxCorrente;
        }

        /// <summary>
        /// Exponential moving average of the equity line over a fixed window of 5. The smoothing
        /// factor is 2/(5+1) = 1/3, so each value is one third of the current equity plus two
        /// thirds of the previous EMA. Example: previous EMA 1000 and equity 1030 give 1010. The
        /// EMA list must already hold index Actual_i - 1, which is why bars must be processed in
        /// order.
        /// </summary>
        public static double fn_001_4_EMA_EquityLine(List<double> _001_4_EMA_EquityLine, List<double> _001_2_EquityLine, int Actual_i)
        {
            double result = default;

            if (Actual_i > 0)
            {
                int emaWindow = 5;
                double smoothingFactor = 2.0 / (emaWindow + 1);

                result = (smoothingFactor * _001_2_EquityLine[Actual_i]) + ((1.0 - smoothingFactor) * _001_4_EMA_EquityLine[Actual_i - 1]);
            }
            else
            {
                // At index 0 there is no previous EMA, so the series is seeded with the equity
                // value itself.
                result = _001_2_EquityLine[Actual_i];
            }

            // Calcolo dell'EMA
            return result;
        }

        /// <summary>
        /// Array overload with the same arithmetic as the List version; both arrays must be longer
        /// than Actual_i, and the EMA array must already hold the previous bar's value.
        /// </summary>
        public static double fn_001_4_EMA_EquityLine(double[] _001_4_EMA_EquityLine, double[] _001_2_EquityLine, int Actual_i)
        {
            double result = default;

            if (Actual_i > 0)
            {
                int emaWindow = 5;
                double smoothingFactor = 2.0 / (emaWindow + 1);

                result = (smoothingFactor * _001_2_EquityLine[Actual_i]) + ((1.0 - smoothingFactor) * _001_4_EMA_EquityLine[Actual_i - 1]);
            }
            else
            {
                result = _001_2_EquityLine[Actual_i];
            }

            // Calcolo dell'EMA
            return result;
        }

        /// <summary>
        /// Simple moving average of the last 5 equity values, including the current one. It sums
        /// indices Actual_i-4 through Actual_i and divides by 5. Example: Actual_i = 6 sums indices
        /// 2 to 6.
        /// </summary>
        public static double fn_001_3_SMA_EquityLine(List<double> fn_001_2_EquityLine, int Actual_i)
        {
            double result = default, somma = default;
            int indiceIniziale = default, indiceFinale = default;

            int windowSMA = 5;
            int K_Periods = windowSMA - 1;

            if (Actual_i >= K_Periods)
            {
                somma = 0.0;
                indiceIniziale = Actual_i - K_Periods;
                indiceFinale = Actual_i;
            }
            else
            {
                // For indices 0 to 3 there are not yet five values, so it returns 0.0 rather than
                // a partial average.
                return 0.0;
            }

            // Calcolo dell'SMA
            {
                int loopTo = indiceFinale;
                for (int i = indiceIniziale; i <= loopTo; i++)
                {
                    somma += fn_001_2_EquityLine[i];
                }
            }

            // The divisor is the fixed window, which matches the count summed because the guard
            // above ensures exactly five values.
            result = somma / windowSMA;
            return result;
        }

        /// <summary>
        /// Array overload with the same window, warm-up rule and arithmetic as the List version.
        /// </summary>
        public static double fn_001_3_SMA_EquityLine(double[] fn_001_2_EquityLine, int Actual_i)
        {
            double result = default, somma = default;
            int indiceIniziale = default, indiceFinale = default;

            int windowSMA = 5;
            int K_Periods = windowSMA - 1;

            if (Actual_i >= K_Periods)
            {
                somma = 0.0;
                indiceIniziale = Actual_i - K_Periods;
                indiceFinale = Actual_i;
            }
            else
            {
                return 0.0;
            }

            // Calcolo dell'SMA
            {
                int loopTo = indiceFinale;
                for (int i = indiceIniziale; i <= loopTo; i++)
                {
                    somma += fn_001_2_EquityLine[i];
                }
            }

            result = somma / windowSMA;
            return result;
        }

        /// <summary>
        /// Running count of closed trades, adding one on each bar flagged as closing. Because the
        /// flag is one boolean per bar, several trades closing on the same bar add only one.
        /// </summary>
        public static int fn_000_9_1_ClosedTradeCount(bool fn_000_8_ClosedTradeVector_indiceCorrente, int fn_000_9_1_ClosedTradeCount_idxPrecedente)
        {
            int result = default;

            if (fn_000_8_ClosedTradeVector_indiceCorrente)
            {
                result = fn_000_9_1_ClosedTradeCount_idxPrecedente + 1;
            }
            else
            {
                result = fn_000_9_1_ClosedTradeCount_idxPrecedente;
            }


            return result;
        }

        public static double fn_070_2_TotalOutliers_PROFITLOSS()
        {
            double result = default;

            result = 0.0;


            return result;
        }

        public static double fn_069_2_NegativeNutliers_PROFITLOSS()
        {
            double result = default;


            result = 0.0;


            return result;
        }

        public static double fn_068_2_PositiveOutliers_PROFILOSS()
        {
            double result = default;

            result = 0.0;


            return result;
        }


        public static DateTime fn_060_2_1StdDeviationSTDDEVDrawdown_DATE()
        {
            DateTime result = default;

            result = DateTime.MinValue;


            return result;
        }

        public static double fn_061_2_AvgTrade1STDDEVDrawdown_2VAL()
        {
            double result = default;
            result = 0.0;

            return result;
        }


        public static DateTime fn_055_2_1StdDeviationSTDDEVRunUp_DATE()
        {
            DateTime result = default;

            result = DateTime.MinValue;

            return result;
        }

        public static double fn_056_2_1AvgTradeSTDDEVRunUp_2VAL()
        {
            double result = default;
            result = 0.0;


            return result;
        }

        public static double fn_051_2_1STDDeviationSTDEV_2VAL()
        {
            double result = default;


            result = 0.0;

            return result;
        }

        public static double fn_077_2_AvgTrade1STDDEVEntryEff_2VAL(double _075_1_AverageEntryEfficiency_idxCorrente, double _076_1_1StdDeviationSTDDEVEntryEff_idxCorrente)
        {
            double result = default;
            result = _075_1_AverageEntryEfficiency_idxCorrente + _076_1_1StdDeviationSTDDEVEntryEff_idxCorrente;

            return result;
        }

        public static double fn_073_2_Avgtrade1STDDEVTotalEff_2VAL(double _071_1_AverageTotalEfficiency_idxCorrente, double _072_1_1StdDeviationSTDDEVTotalEff_idxCorrente)
        {
            double result = default;
            result = _071_1_AverageTotalEfficiency_idxCorrente + _072_1_1StdDeviationSTDDEVTotalEff_idxCorrente;


            return result;
        }

        /// <summary>
        /// Equity is cumulative net profit plus starting capital. Example: -250 + 10000 gives 9750.
        /// </summary>
        public static double fn_001_2_EquityLine(double fn_001_1_TotalNetProfit_idxCorrente, double CapitaleIniziale)
        {
            double result = default;

            result = fn_001_1_TotalNetProfit_idxCorrente + CapitaleIniziale;


            return result;
        }

        /// <summary>
        /// Counter of long trades, held as a double. It grows by one only when the total
        /// opened-trade counter rose on this bar and the current quantity is positive. A rise while
        /// short or flat, or no rise at all, carries the previous count forward.
        /// </summary>
        public static double fn_200_0021_LT_TotalOpenedTrade(double fn_005_1_TotalOpenedTrade_idxPrecedente, double fn_005_1_TotalOpenedTrade_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxCorrente, double fn_200_0021_LT_TotalOpenedTrade_idxPrecedente)
        {
            double result = default;

            if (fn_005_1_TotalOpenedTrade_idxCorrente > fn_005_1_TotalOpenedTrade_idxPrecedente)
            {
                if (fn_000_1_QtaTotalePortafoglio_idxCorrente > 0.0)
                {
                    result = fn_200_0021_LT_TotalOpenedTrade_idxPrecedente + 1.0;
                }
                else
                {
                    result = fn_200_0021_LT_TotalOpenedTrade_idxPrecedente;
                }
            }
            else
            {
                result = fn_200_0021_LT_TotalOpenedTrade_idxPrecedente;
            }

            return result;
        }

        /// <summary>
        /// Value of the open long position: quantity times average load price times PValue.
        /// Example: 2 × 150 × 50 gives 15000. It returns 0 when flat or short.
        /// </summary>
        public static double fn_200_03404_LT_ValoreInvestimento(double fn_000_1_QtaTotalePortafoglio_idxCorrente, double fn_000_2_PrezzoMedioDiCarico_idxCorrente, double PValue_idxCorrente)
        {
            double result = default;

            if (fn_000_1_QtaTotalePortafoglio_idxCorrente > 0.0)
            {
                result = System.Math.Abs(fn_000_1_QtaTotalePortafoglio_idxCorrente) * fn_000_2_PrezzoMedioDiCarico_idxCorrente * PValue_idxCorrente;
            }
            else
            {
                result = 0.0;
            }

            return result;
        }

        /// <summary>
        /// Running maximum of the absolute investment value. Interaction.IIf evaluates both
        /// branches and returns object, hence the conversion back to double. Example: previous
        /// 15000 and current 12000 keep 15000.
        /// </summary>
        public static double fn_200_03405_LT_maxValoreInvestimento(double fn_200_03405_LT_maxValoreInvestimento_idxPrecedente, double fn_200_03404_LT_ValoreInvestimento_idxCorrente)
        {
            return Conversions.ToDouble(Interaction.IIf((System.Math.Abs(fn_200_03404_LT_ValoreInvestimento_idxCorrente) > fn_200_03405_LT_maxValoreInvestimento_idxPrecedente), System.Math.Abs(fn_200_03404_LT_ValoreInvestimento_idxCorrente), fn_200_03405_LT_maxValoreInvestimento_idxPrecedente));
        }

        /// <summary>
        /// Peak long quantity within the current long trade. The outer test holds while the
        /// previous bar was long, or on the bar where a long opens from flat (previous quantity
        /// about zero, current positive). On the closing bar the previous quantity is still
        /// positive, so the peak survives that bar; it resets to 0 on the next bar.
        /// </summary>
        public static double fn_200_0331_LT_MaxQtaTOTInLastTrade(double fn_000_1_QtaTotalePortafoglio_idxPrecedente, double fn_000_1_QtaTotalePortafoglio_idxCorrente, double fn_200_0021_LT_TotalOpenedTrade_idxPrecedente, double fn_200_0021_LT_TotalOpenedTrade_idxCorrente, double fn_200_0331_LT_MaxQtaTOTInLastTrade_idxPrecedente)
        {
            double result = default;

            if ((fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0.0) | (System.Math.Abs(fn_000_1_QtaTotalePortafoglio_idxPrecedente) < double.Epsilon & fn_000_1_QtaTotalePortafoglio_idxCorrente > 0.0))
            {
                // Same trade and the position grew, so the peak is the larger of the current
                // quantity and the stored peak; a trade counter that did not change means no new
                // long trade opened on this bar.
                if (System.Math.Abs(fn_000_1_QtaTotalePortafoglio_idxPrecedente) < System.Math.Abs(fn_000_1_QtaTotalePortafoglio_idxCorrente) && System.Math.Abs(fn_200_0021_LT_TotalOpenedTrade_idxPrecedente - fn_200_0021_LT_TotalOpenedTrade_idxCorrente) < double.Epsilon)
                {
                    // The position grew within the same long trade (the counter is unchanged), so
                    // the peak becomes the larger of the current quantity and the stored peak.
                    // Example: 2 grows to 4 with a stored peak of 3, giving 4.
                    result = System.Math.Max(fn_000_1_QtaTotalePortafoglio_idxCorrente, fn_200_0331_LT_MaxQtaTOTInLastTrade_idxPrecedente);
                }
                else if (System.Math.Abs(fn_000_1_QtaTotalePortafoglio_idxPrecedente) > System.Math.Abs(fn_000_1_QtaTotalePortafoglio_idxCorrente) && System.Math.Abs(fn_200_0021_LT_TotalOpenedTrade_idxPrecedente - fn_200_0021_LT_TotalOpenedTrade_idxCorrente) < double.Epsilon)
                {
                    // Reducing or closing the position within the same trade keeps the stored
                    // peak. Example: 4 shrinks to 0, and 4 is kept.
                    result = fn_200_0331_LT_MaxQtaTOTInLastTrade_idxPrecedente;
                }
                else if ((fn_200_0021_LT_TotalOpenedTrade_idxPrecedente != fn_200_0021_LT_TotalOpenedTrade_idxCorrente))
                {
                    // The long-trade counter changed, so a new trade began and the peak restarts
                    // at the current quantity. Example: previous 0, current 3, counter 1 to 2
                    // gives 3.
                    result = fn_000_1_QtaTotalePortafoglio_idxCorrente;
                }
                else
                {
                    // Quantity unchanged in the same trade keeps the stored peak.
                    result = fn_200_0331_LT_MaxQtaTOTInLastTrade_idxPrecedente;
                }
            }
            else
            {
                // Not in a long trade, so there is no peak to track.
                result = 0.0;
            }

            return result;
        }

        /// <summary>
        /// Worst open loss of a long position. The loss is (price - average load price) × previous
        /// quantity × PValue, using the bar low, or the executed price when the signal is
        /// ST_StopLoss. It keeps a running minimum that is never reset here, so it spans all
        /// trades. Example: low 95, average 100, quantity 2, PValue 50 gives -500, which replaces a
        /// previous -300.
        /// </summary>
        public static double fn_200_032_LT_MaxIntradayDrowdown(double _005_6_L_Min_idxCorrente, double _005_5_H_Max_idxCorrente, double fn_000_2_PrezzoMedioDiCarico_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente, double PValue, double fn_200_032_LT_MaxIntradayDrowdown_idxPrecedente, SignalType sType, double przEseguito)
        {
            double result = default;
            double dTmp = default;

            if (fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0)
            {
                if ((sType == SignalType.ST_StopLoss))
                {
                    // gestito in stopLoss per precisione
                    dTmp = (przEseguito - fn_000_2_PrezzoMedioDiCarico_idxCorrente) * fn_000_1_QtaTotalePortafoglio_idxPrecedente * PValue;
                }
                else
                {
                    dTmp = (_005_6_L_Min_idxCorrente - fn_000_2_PrezzoMedioDiCarico_idxCorrente) * fn_000_1_QtaTotalePortafoglio_idxPrecedente * PValue;
                }

                // Losses are negative, so a smaller value is worse. A bar whose low is above the
                // average price gives a positive dTmp and leaves the stored minimum unchanged.
                if (dTmp < fn_200_032_LT_MaxIntradayDrowdown_idxPrecedente)
                {
                    result = dTmp;
                } // 'salvo il nuovo peggiore

                else
                {
                    result = fn_200_032_LT_MaxIntradayDrowdown_idxPrecedente;
                }
            }
            else
            {
                // While flat or short, the previous worst value carries over unchanged.
                result = fn_200_032_LT_MaxIntradayDrowdown_idxPrecedente;
            }

            return result;
        }

        /// <summary>
        /// Profit factor is the absolute ratio of gross profit to gross loss. Example: 3000 and
        /// -1500 give 2.
        /// </summary>
        public static double fn_200_033_LT_ProfictFactor(double fn_200_0002_LT_GrossProfit_idxCorrente, double fn_200_0001_LT_GrossLoss_idxCorrente)
        {
            double result = default;
            //14/06/2025 ProfitFactor sistema uguale a MultiCharts:   Abs(GrossProfit / GrossLoss)
            if (System.Math.Abs(fn_200_0001_LT_GrossLoss_idxCorrente) < double.Epsilon & System.Math.Abs(fn_200_0002_LT_GrossProfit_idxCorrente) < double.Epsilon)
            {
                // With no profit and no loss there is nothing to compare, so it returns 0.
                result = 0.00;
            }
            else if (System.Math.Abs(fn_200_0001_LT_GrossLoss_idxCorrente) < double.Epsilon & fn_200_0002_LT_GrossProfit_idxCorrente != 0.0)
            {
                // Gross loss is about zero while profit exists, so the ratio is replaced by a
                // fixed 100 instead of dividing by zero.
                result = 100;
            }
            else
            {
                result = System.Math.Abs(fn_200_0002_LT_GrossProfit_idxCorrente / fn_200_0001_LT_GrossLoss_idxCorrente);
            }

            return result;
        }

        /// <summary>
        /// Running maximum of the absolute peak quantity per trade, taken over all trades. Example:
        /// previous 5 and current 3 keep 5.
        /// </summary>
        public static double fn_200_034_LT_MaxNumContractHeld(double fn_200_034_LT_MaxNumContractHeld_idxPrecedente, double fn_200_0331_LT_MaxQtaTOTInLastTrade_idxCorrente)
        {
            double result = default;
            if (System.Math.Abs(fn_200_0331_LT_MaxQtaTOTInLastTrade_idxCorrente) > System.Math.Abs(fn_200_034_LT_MaxNumContractHeld_idxPrecedente))
            {
                result = System.Math.Abs(fn_200_0331_LT_MaxQtaTOTInLastTrade_idxCorrente);
            }
            else
            {
                result = System.Math.Abs(fn_200_034_LT_MaxNumContractHeld_idxPrecedente);
            }

            return result;
        }

        /// <summary>
        /// Required account size is the largest investment value minus the worst intraday drawdown.
        /// Because the drawdown is stored as a negative number, subtracting adds its size. Example:
        /// 15000 - (-500) gives 15500.
        /// </summary>
        public static double fn_200_035_LT_AccountSizeRequired(double fn_200_032_LT_MaxIntradayDrowdown_idxCorrente, double fn_200_03405_LT_maxValoreInvestimento_idxCorrente)
        {
            return fn_200_03405_LT_maxValoreInvestimento_idxCorrente - fn_200_032_LT_MaxIntradayDrowdown_idxCorrente;
        }
    }
}
