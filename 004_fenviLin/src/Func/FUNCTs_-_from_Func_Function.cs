/*
 * Pure static helpers that turn an equity line, a list of doubles, into peak and trade statistics,
 * step by step. Nothing is stored between calls, so the caller must pass each step's earlier
 * results back in: counters, dates and flags from the previous index become inputs for the next.
 * For a given index, the run count from fn_611_000 feeds fn_611_005/006, whose flags drive the
 * peak counters and peak dates, and fn_611_9 averages the spacing of down peaks. The fn_62x group
 * does the same for the last element: fn_620 first, then fn_621/622, then fn_623/624, then the
 * dates and counters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using calneVo;

namespace fenviLin.Func 
{

    public partial class FUNCTs
    {
        #region equity metrics

        #region FROM BACKTESTING to Equity Metrics

        #region Math Series / Equity Line Output
        /// <summary>
        /// Any net profit below double.Epsilon gives NaN, which covers zero, losses and tiny gains.
        /// For example, a largest loss of -200 with a net profit of 1000 gives -0.2.
        /// </summary>
        public static double fn_555_2_LargestLoosingTradeOnTotalNetProfit(
            double fn_554_2_LargestLoosingTrade_idxCorrente,
            double fn_001_1_TotalNetProfit_idxCorrente)
        {
            return fn_001_1_TotalNetProfit_idxCorrente < double.Epsilon 
                ? double.NaN
                : fn_554_2_LargestLoosingTrade_idxCorrente / fn_001_1_TotalNetProfit_idxCorrente;
        }

        /// <summary>
        /// The whole array goes to MathFunc.STDDev unchanged. No filtering or null or empty check
        /// happens here, for winners here or for losers in the next method.
        /// </summary>
        public static double fn_553_1_OneSTDEVWinningTrade(double[] ElencoValoriWinning_idxCorrente)
        {
            return MathFunc.STDDev(ElencoValoriWinning_idxCorrente);
        }

        public static double fn_553_2_OneSTDEVLoosingTrade(double[] ElencoValoriLoosing_idxCorrente)
        {
            return MathFunc.STDDev(ElencoValoriLoosing_idxCorrente);
        }

        /// <summary>
        /// This method and the three below return their argument unchanged, so the 55x metric
        /// equals the matching 50x value at the same index.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int fn_552_1_AverageWinningTrade(int fn_502_1_AverageWinningTrade_idxCorrente) 
        { 
            return fn_502_1_AverageWinningTrade_idxCorrente;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int fn_552_2_AverageLoosingTrade(int fn_502_2_AveragLoosingTrade_idxCorrente) 
        { 
            return fn_502_2_AveragLoosingTrade_idxCorrente; 
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int fn_551_1_NumberWinningTrade(int fn_500_1_NumberWinningTrade_idxCorrente) 
        { 
            return fn_500_1_NumberWinningTrade_idxCorrente;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int fn_551_2_NumberLosingTrade(int fn_500_2_NumberLosingTrade_idxCorrente) 
        { 
            return fn_500_2_NumberLosingTrade_idxCorrente; 
        }
        /// <summary>
        /// The down-peak count goes up by one only when the flag is true; otherwise the previous
        /// count is carried over. fn_627 does the same for up peaks.
        /// </summary>
        public static int fn_628_001_LAST_ContatorePeack_dw(
            bool fn_611_006_PrecedentEquity_ISNegativePeak_idxLast,
            int fn_611_7_precedentContatorePeack_DW_idxLast)
        {
            return fn_611_006_PrecedentEquity_ISNegativePeak_idxLast
                ? fn_611_7_precedentContatorePeack_DW_idxLast + 1
                : fn_611_7_precedentContatorePeack_DW_idxLast;
        }
        public static int fn_627_001_LAST_ContatorePeack_UP(
            bool fn_611_005_PrecedentEquity_ISPositivePeak_idxLast,
            int fn_611_6_precedentContatorePeack_UP_idxPrecedente)
        {
            return fn_611_005_PrecedentEquity_ISPositivePeak_idxLast
                ? fn_611_6_precedentContatorePeack_UP_idxPrecedente + 1
                : fn_611_6_precedentContatorePeack_UP_idxPrecedente;
        }
        /// <summary>
        /// When the last point is a down peak, its execution date becomes the latest down-peak
        /// date; otherwise the previous date carries forward.
        /// </summary>
        public static DateTime fn_626_001_LAST_LastPeak_DW_Date(
            bool fn_624_001_Last_Equity_IS_Negative_Peak,
            DateTime tr_dataEsecuzione_idxLast,
            DateTime fn_611_008_PrecedentLastPeak_DW_Date_idxPrecedente)
        {
            return fn_624_001_Last_Equity_IS_Negative_Peak
                ? tr_dataEsecuzione_idxLast
                : fn_611_008_PrecedentLastPeak_DW_Date_idxPrecedente;
        }
        public static DateTime fn_625_001_LAST_LastPeak_UP_Date(
            bool fn_623_001_Last_Equity_IS_Positive_Peak,
            DateTime tr_dataEsecuzione_idxLast,
            DateTime fn_611_007_PrecedentLastPeak_UP_Date_idx_idxPrecedente)
        {
            return fn_623_001_Last_Equity_IS_Positive_Peak
                ? tr_dataEsecuzione_idxLast
                : fn_611_007_PrecedentLastPeak_UP_Date_idx_idxPrecedente;
        }
        /// <summary>
        /// Because of &amp;&amp;, the comparison against the absolute minimum is only evaluated
        /// when the relative-minimum flag is true. The Convert.ToInt32 call receives a bool, so the
        /// two operands differ in type.
        /// </summary>
        public static bool fn_624_001_Last_Equity_IS_Negative_Peak(
            bool fn_622_001_LAST_INDEX_EquityLineIsARelativeMIN,
            bool _001_2_EquityLine_lastValue,
            double fn_611_004_EquityAbsoluteMIN_lastValue)
        {
            return fn_622_001_LAST_INDEX_EquityLineIsARelativeMIN
            == true
            && -Convert.ToInt32(_001_2_EquityLine_lastValue) <=
            fn_611_004_EquityAbsoluteMIN_lastValue
            ? true
            : false;
        }
        public static bool fn_623_001_Last_Equity_IS_Positive_Peak(
            bool fn_621_001_LAST_INDEX_EquityLineIsARelativeMAX,
            bool _001_2_EquityLine_lastValue,
            double _611_003_EquityAbsoluteMAX_LastValue)
        {
            return fn_621_001_LAST_INDEX_EquityLineIsARelativeMAX
                == true
                && -Convert.ToInt32(_001_2_EquityLine_lastValue) >=
                       _611_003_EquityAbsoluteMAX_LastValue
                    ? true
                    : false;
        }
        /// <summary>
        /// The count must be at most Count-1, or the index before the flat tail would be negative.
        /// With [5,3,3,3] and count 3, it compares the last 3 with index 0 (5): 3&lt;=5, so true.
        /// If the whole list is constant, the count equals Count and the result is false.
        /// </summary>
        public static bool fn_622_001_LAST_INDEX_EquityLineIsARelativeMIN(
            List<double> _001_2_EquityLine,
            int fn_620_001_LAST_ContatoreDuplicazione)
        {
            return fn_620_001_LAST_ContatoreDuplicazione
                <= (_001_2_EquityLine.Count - 1)
                && (_001_2_EquityLine[(_001_2_EquityLine.Count - 1)]
                    <= _001_2_EquityLine[
                        (_001_2_EquityLine.Count - 1)
                        - fn_620_001_LAST_ContatoreDuplicazione])
                    ? true
                    : false;
        }
        /// <summary>
        /// Mirror of the relative-minimum test using &gt;=. [1,4,4] with count 2 compares 4 with
        /// index 0 (1), so true.
        /// </summary>
        public static bool fn_621_001_LAST_INDEX_EquityLineIsARelativeMAX(
            List<double> _001_2_EquityLine,
            int fn_620_001_LAST_ContatoreDuplicazione)
        {
            return fn_620_001_LAST_ContatoreDuplicazione
                <= (_001_2_EquityLine.Count - 1)
                && (_001_2_EquityLine[(_001_2_EquityLine.Count - 1)]
                    >= _001_2_EquityLine[
                        (_001_2_EquityLine.Count - 1)
                        - fn_620_001_LAST_ContatoreDuplicazione])
                    ? true
                    : false;
        }
        /// <summary>
        /// Returns the length of the run of equal values at the end of the list, counting the last
        /// element, so the result is at least 1. [5,3,3,3] gives 3. An empty list throws on the
        /// index -1 read.
        /// </summary>
        public static int fn_620_001_LAST_ContatoreDuplicazione(
            List<double> _001_2_EquityLine)
        {   
            int cntr = 1;
            int idxCorr;
            int precedenteIndice = _001_2_EquityLine.Count - 1;
            double precedenteValore = _001_2_EquityLine[precedenteIndice];     
            // Walks backwards from the element before the last and stops at the first value that
            // differs. Exact != is used, so values that are nearly equal end the run.
            for (idxCorr = (precedenteIndice - 1); idxCorr >= 0; idxCorr += -1)
            {
                if (precedenteValore != _001_2_EquityLine[idxCorr])
                { break; }
                cntr++;
                precedenteValore = _001_2_EquityLine[idxCorr];
            }
            return cntr;
        }
        #endregion
        /// <summary>
        /// With no down peaks the result is zero, so there is no division by zero. Otherwise the
        /// whole-day part of the span from the start date to the last down peak is divided by the
        /// count, then Math.Round applies round-half-to-even. For example, 10 days and 4 peaks give
        /// 2.5, which becomes 2 days.
        /// </summary>
        public static TimeSpan fn_611_9_Precedent_AverageTimeBetweenDWPeaksDAYS(
            DateTime DataAvvioTS,
            DateTime fn_611_008_PrecedentLastPeak_DW_Date_idxCorrente,
            int fn_611_7_precedentContatorePeack_DW_idxCorrente)
            => fn_611_7_precedentContatorePeack_DW_idxCorrente == 0 ? 
                TimeSpan.Zero : 
                TimeSpan.FromDays
                    (Math.Round((
                            fn_611_008_PrecedentLastPeak_DW_Date_idxCorrente - DataAvvioTS).Days
                    / (double)fn_611_7_precedentContatorePeack_DW_idxCorrente));


        /// <summary>
        /// Same increment rule as fn_628, applied while iterating over the line instead of at its
        /// end.
        /// </summary>
        public static int fn_611_7_precedentContatorePeack_DW(
            bool fn_611_006_PrecedentEquity_ISNegativePeak_idxCorrente,
            int fn_611_7_precedentContatorePeack_DW_idxPrecedente)
        {
            return fn_611_006_PrecedentEquity_ISNegativePeak_idxCorrente
                ? fn_611_7_precedentContatorePeack_DW_idxPrecedente + 1
                : fn_611_7_precedentContatorePeack_DW_idxPrecedente;
        }
        /// <summary>
        /// The date is taken from the previous execution, because the peak being confirmed lies
        /// before the current index.
        /// </summary>
        public static DateTime fn_611_008_PrecedentLastPeak_DW_Date(
            bool fn_611_006_PrecedentEquity_ISNegativePeak_idxCorrente,
            DateTime tr_dataEsecuzione_idxPrecedente,
            DateTime fn_611_008_PrecedentLastPeak_DW_Date_idxPrecedente)
        {
            return fn_611_006_PrecedentEquity_ISNegativePeak_idxCorrente == true 
                ? tr_dataEsecuzione_idxPrecedente
                : fn_611_008_PrecedentLastPeak_DW_Date_idxPrecedente;
        }
        public static DateTime fn_611_007_PrecedentLastPeak_UP_Date(
            bool fn_611_005_PrecedentEquity_ISPositivePeak_idxCorrente,
            DateTime tr_dataEsecuzione_idxPrecedente,
            DateTime fn_611_007_PrecedentLastPeak_UP_Date_idxPrecedente)
        {
            return fn_611_005_PrecedentEquity_ISPositivePeak_idxCorrente == true
                ? tr_dataEsecuzione_idxPrecedente
                : fn_611_007_PrecedentLastPeak_UP_Date_idxPrecedente;
        }
        /// <summary>
        /// Run length of equal values ending at CurrentIterationIndex. It grows by one on an exact
        /// match with the previous element and resets to 1 otherwise, and an index of 0 reads index
        /// -1 and throws. For example, [4,4,4] at index 2 with a previous count of 2 gives 3.
        /// </summary>
        public static int fn_611_000_ContatoreDuplicazione(List<double> _001_2_EquityLine,
            int CurrentIterationIndex,
            int fn_611_000_ContatoreDuplicazione_idxPrecedente)
        {
            return _001_2_EquityLine[CurrentIterationIndex] 
                == _001_2_EquityLine[CurrentIterationIndex - 1]
                ? fn_611_000_ContatoreDuplicazione_idxPrecedente + 1
                : 1;
        }
        public static int fn_611_6_precedentContatorePeack_UP(
            bool fn_611_005_PrecedentEquity_ISPositivePeak_idxCorrente,
            int fn_611_6_precedentContatorePeack_UP_idxPrecedente)
        {
            return fn_611_005_PrecedentEquity_ISPositivePeak_idxCorrente
                ? fn_611_6_precedentContatorePeack_UP_idxPrecedente + 1
                : fn_611_6_precedentContatorePeack_UP_idxPrecedente;
        }
        /// <summary>
        /// The index IndiceCorrente minus the count from the previous index is the first element of
        /// the flat run that ends just before IndiceCorrente. With equal values at indexes 5 to 7,
        /// index 8 and count 3 test index 5 against the absolute minimum at that same index. The
        /// count must not exceed IndiceCorrente.
        /// </summary>
        public static bool fn_611_006_PrecedentEquity_ISNegativePeak(
            bool fn_611_002_PrecedentINDEX_EquityLineIsARelativeMIN_idxCorrente,
            List<double> fn_611_004_EquityAbsoluteMIN,
            List<double> _001_2_EquityLine,
            int _611_000_ContatoreDuplicazione_idxPrecedente,
            int IndiceCorrente)
        {
            return fn_611_002_PrecedentINDEX_EquityLineIsARelativeMIN_idxCorrente
                == true 
                && _001_2_EquityLine[IndiceCorrente - _611_000_ContatoreDuplicazione_idxPrecedente]
                <= fn_611_004_EquityAbsoluteMIN[IndiceCorrente - _611_000_ContatoreDuplicazione_idxPrecedente]
                ? true
                : false;
        }
        /// <summary>
        /// Mirror of the negative-peak test: the start of the flat run must reach the absolute
        /// maximum at the same index, using &gt;=.
        /// </summary>
        public static bool fn_611_005_PrecedentEquity_ISPositivePeak(
            bool fn_611_001_PrecedentINDEX_EquityLineIsARelativeMAX_idxCorrente,
            List<double> _611_003_EquityAbsoluteMAX,
            List<double> _001_2_EquityLine,
            int _611_000_ContatoreDuplicazione_idxPrecedente,
            int IndiceCorrente)
        {
            return fn_611_001_PrecedentINDEX_EquityLineIsARelativeMAX_idxCorrente
                == true
                && _001_2_EquityLine[IndiceCorrente - _611_000_ContatoreDuplicazione_idxPrecedente]
               >= _611_003_EquityAbsoluteMAX[IndiceCorrente - _611_000_ContatoreDuplicazione_idxPrecedente]
                ? true 
                : false;
        }
        #endregion

        #endregion
    }
}
