/*
 * Computes running trade statistics one bar at a time: run-up on closing trades, cumulative
 * profit, return on account, account size, peak investment and position size, bars spent in
 * winning and losing trades, their averages, and profit factor. Most functions take their own
 * value from the previous index and return the value for the current index, so the caller must
 * evaluate bars in order and store every result for the next call. Some results feed others on the
 * same bar: the per-trade bar counts feed the bar totals, and those totals feed the averages. The
 * trade-change date is read from the previous index by the bar-count functions.
 */
using Itenso.TimePeriod;
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace fenviLin.Func
{
    public partial class FUNCTs
    {
        /// <summary>
        /// Returns zero unless the trade-closed flag is set and the previous portfolio quantity is
        /// non-zero. The value is (reference price minus previous average load price) times the
        /// closing quantity times PValue, floored at zero. On a take-profit the reference price is
        /// the order's closing price. Otherwise it is the bar high for a long quantity and the bar
        /// low for a short one. Example: long, average 100, H_Max 105, closing quantity 2, PValue
        /// 10 gives (105-100)*2*10 = 100.
        /// </summary>
        public static double fn_025_1_RunUp(bool fn_005_4_ClosedTradeVector_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente, double fn_005_5_H_Max_idxCorrente, double fn_005_6_L_Min, double fn_000_2_PrezzoMedioDiCarico_idxPrecedente, double fn_000_4_QtaChiusura_idxCorrente, double PValue_idxPrecedente, SignalType SygnailType_CurrentOrder, double PrezzoChiusuraOrdineCorrente)
        {
            double fn_025_1_RunUp;
            double RunUInCorsoValue;
            if (fn_005_4_ClosedTradeVector_idxCorrente)
            {
                // A positive previous quantity is treated as long, so the non-take-profit branch
                // measures the excursion up to the bar high.
                if (fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0.0)
                {
                    if (SygnailType_CurrentOrder == SignalType.ST_TakeProfit)
                    {
                        RunUInCorsoValue = (PrezzoChiusuraOrdineCorrente - fn_000_2_PrezzoMedioDiCarico_idxPrecedente) * fn_000_4_QtaChiusura_idxCorrente * PValue_idxPrecedente;
                        if (RunUInCorsoValue > 0.0)
                        {
                            fn_025_1_RunUp = RunUInCorsoValue;
                        }
                        else
                        {
                            fn_025_1_RunUp = 0.0;
                        }
                    }
                    else
                    {
                        // Any signal type other than ST_TakeProfit takes this path.
                        RunUInCorsoValue = (fn_005_5_H_Max_idxCorrente - fn_000_2_PrezzoMedioDiCarico_idxPrecedente) * fn_000_4_QtaChiusura_idxCorrente * PValue_idxPrecedente;
                        if (RunUInCorsoValue > 0.0)
                        {
                            fn_025_1_RunUp = RunUInCorsoValue;
                        }
                        else
                        {
                            fn_025_1_RunUp = 0.0;
                        }
                    }
                }
                else if (fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0.0)
                {
                    // A negative previous quantity uses the bar low instead. The sign of the
                    // product then depends on the sign of the closing quantity as passed in,
                    // because the price difference is negative when the low is below the average.
                    if (SygnailType_CurrentOrder == SignalType.ST_TakeProfit)
                    {
                        RunUInCorsoValue = (PrezzoChiusuraOrdineCorrente - fn_000_2_PrezzoMedioDiCarico_idxPrecedente) * fn_000_4_QtaChiusura_idxCorrente * PValue_idxPrecedente;
                        if (RunUInCorsoValue > 0.0)
                        {
                            fn_025_1_RunUp = RunUInCorsoValue;
                        }
                        else
                        {
                            fn_025_1_RunUp = 0.0;
                        }
                    }
                    else
                    {
                        RunUInCorsoValue = (fn_005_6_L_Min - fn_000_2_PrezzoMedioDiCarico_idxPrecedente) * fn_000_4_QtaChiusura_idxCorrente * PValue_idxPrecedente;
                        if (RunUInCorsoValue > 0.0)
                        {
                            fn_025_1_RunUp = RunUInCorsoValue;
                        }
                        else
                        {
                            fn_025_1_RunUp = 0.0;
                        }
                    }
                }
                else
                {
                    // A flat previous position (exactly 0.0) yields no run-up even though a close
                    // was flagged.
                    fn_025_1_RunUp = 0.0;
                }
            }
            else
            {
                fn_025_1_RunUp = 0.0;
            }
            return fn_025_1_RunUp;
        }

        /// <summary>
        /// Adds the current bar's P/L to the previous running total. For example, 150 plus -40
        /// gives 110.
        /// </summary>
        public static double fn_024_1_CumProfit(double fn_024_1_CumProfit_idxPrecedente, double fn_000_3_CurrentPL_idxCorrente)
        {
            return fn_024_1_CumProfit_idxPrecedente + fn_000_3_CurrentPL_idxCorrente;
        }

        /// <summary>
        /// Divides net profit by the magnitude of the drawdown, so the sign of the result follows
        /// net profit alone. For example, profit 500 and drawdown -250 give 2.
        /// </summary>
        public static double fn_022_1_ReturnOnAccount(double fn_018_1_MaxIntradayDrowdown_idxCorrente, double fn_001_1_TotalNetProfit_idxCorrente)
        {
            // A drawdown whose magnitude is below double.Epsilon is replaced by 1. The result is
            // then the net profit itself rather than an infinity or NaN.
            if (Math.Abs(fn_018_1_MaxIntradayDrowdown_idxCorrente) < double.Epsilon | Math.Abs(fn_018_1_MaxIntradayDrowdown_idxCorrente) < double.Epsilon)
            {
                fn_018_1_MaxIntradayDrowdown_idxCorrente = 1.0;
            }
            return fn_001_1_TotalNetProfit_idxCorrente / Math.Abs(fn_018_1_MaxIntradayDrowdown_idxCorrente);
        }

        /// <summary>
        /// Computes starting capital minus the drawdown magnitude, also minus the loss magnitude
        /// when net profit is negative. It then keeps the larger of that and the previous result,
        /// so the value never falls from one bar to the next. Example: capital 10000, net -300,
        /// drawdown -700 gives 9000; with a previous value of 9500 it returns 9500. The double is
        /// returned boxed as object, so callers must convert it.
        /// </summary>
        public static object fn_021_3_AccountSizeRequired(double CapitaleIniziale, double fn_001_1_TotalNetProfit_idxCorrente, double fn_026_1_DrowDown_idCorrente, double fn_021_3_AccountSizeRequired_idxPrecedente)
        {
            object fn_021_3_AccountSizeRequired;
            double AccountSize_temp;
            if (fn_001_1_TotalNetProfit_idxCorrente < 0.0)
            {
                AccountSize_temp = CapitaleIniziale - Math.Abs(fn_001_1_TotalNetProfit_idxCorrente) - Math.Abs(fn_026_1_DrowDown_idCorrente);
            }
            else
            {
                AccountSize_temp = CapitaleIniziale - Math.Abs(fn_026_1_DrowDown_idCorrente);
            }

            if (AccountSize_temp > fn_021_3_AccountSizeRequired_idxPrecedente)
            {
                fn_021_3_AccountSizeRequired = AccountSize_temp;
            }
            else
            {
                fn_021_3_AccountSizeRequired = fn_021_3_AccountSizeRequired_idxPrecedente;
            }
            return fn_021_3_AccountSizeRequired;
        }

        public static double fn_021_2_maxValoreInvestimento(double fn_021_2_maxValoreInvestimento_idxPrecedente, double fn_021_1_ValoreInvestimento_idxCorrente)
        {
            return Conversions.ToDouble(Interaction.IIf(Math.Abs(fn_021_1_ValoreInvestimento_idxCorrente) > fn_021_2_maxValoreInvestimento_idxPrecedente, Math.Abs(fn_021_1_ValoreInvestimento_idxCorrente), fn_021_2_maxValoreInvestimento_idxPrecedente));
        }

        /// <summary>
        /// The quantity's sign is dropped so long and short positions give the same exposure. For
        /// example, quantity -3, average price 50 and PValue 2 give 300.
        /// </summary>
        public static double fn_021_1_ValoreInvestimento(double fn_000_1_QtaTotalePortafoglio_idxCorrente, double fn_000_2_PrezzoMedioDiCarico_idxCorrente, double PValue_idxCorrente)
        {
            return Math.Abs(fn_000_1_QtaTotalePortafoglio_idxCorrente) * fn_000_2_PrezzoMedioDiCarico_idxCorrente * PValue_idxCorrente;
        }

        /// <summary>
        /// Both inputs are taken as absolute values, so the result is never negative even when the
        /// previous value passed in was signed. For example, previous -4 and current 3 give 4.
        /// </summary>
        public static double fn_020_1_MaxNumContractHeld(double fn_020_1_MaxNumContractHeld_idxPrecedente, double fn_005_3_MaxQtaTOTInLastTrade_idxCorrente)
        {
            double fn_020_1_MaxNumContractHeld;
            if (Math.Abs(fn_005_3_MaxQtaTOTInLastTrade_idxCorrente) > Math.Abs(fn_020_1_MaxNumContractHeld_idxPrecedente))
            {
                fn_020_1_MaxNumContractHeld = Math.Abs(fn_005_3_MaxQtaTOTInLastTrade_idxCorrente);
            }
            else
            {
                fn_020_1_MaxNumContractHeld = Math.Abs(fn_020_1_MaxNumContractHeld_idxPrecedente);
            }

            return fn_020_1_MaxNumContractHeld;
        }

        /// <summary>
        /// Adds this bar's losing-bar count to the previous total. Convert.ToInt32 rounds the
        /// double to the nearest integer, with halves going to even, and throws OverflowException
        /// outside the int range. For example, 12 plus 3 gives 15.
        /// </summary>
        public static int fn_008_3_TotalNumberLosingBars(int fn_008_2_NumberLosingBars_idxPrecedente, double fn_008_2_NumberLosingBars_idxCorrente)
        {
            return Convert.ToInt32(Math.Abs(fn_008_2_NumberLosingBars_idxPrecedente + fn_008_2_NumberLosingBars_idxCorrente));
        }

        /// <summary>
        /// Same accumulation for winning bars. The count passed in is nonzero only on bars where
        /// the winning-trade count rose.
        /// </summary>
        public static int fn_007_3_TotalNumberWinningBars(int fn_007_2_NumberWinningBars_idxPrecedente, double fn_007_2_NumberWinningBars_idxCorrente)
        {
            return Convert.ToInt32(Math.Abs(fn_007_2_NumberWinningBars_idxPrecedente + fn_007_2_NumberWinningBars_idxCorrente));
        }

        /// <summary>
        /// Unlike fn_020_1, this result keeps the quantity's sign.
        /// </summary>
        public static double fn_005_3_MaxQtaTOTInCurrentTrade(double fn_000_1_QtaTotalePortafoglio_idxPrecedente, double fn_000_1_QtaTotalePortafoglio_idxCorrente, double fn_005_1_TotalTrade_idxPrecedente, double fn_005_1_TotalTrade_idxCorrente, double fn_005_3_MaxQtaTOTInLastTrade_idxPrecedente)
        {
            double fn_005_3_MaxQtaTOTInCurrentTrade;
            // When the position's magnitude grows, the current signed quantity is returned,
            // whether or not the trade count changed.
            if (Math.Abs(fn_000_1_QtaTotalePortafoglio_idxPrecedente) < Math.Abs(fn_000_1_QtaTotalePortafoglio_idxCorrente))
            {
                if (Math.Abs(fn_005_1_TotalTrade_idxPrecedente - fn_005_1_TotalTrade_idxCorrente) < double.Epsilon)
                {
                    fn_005_3_MaxQtaTOTInCurrentTrade = (fn_000_1_QtaTotalePortafoglio_idxCorrente);
                }
                else
                {
                    fn_005_3_MaxQtaTOTInCurrentTrade = fn_000_1_QtaTotalePortafoglio_idxCorrente;
                }
            }
            else if (Math.Abs(fn_000_1_QtaTotalePortafoglio_idxPrecedente) > Math.Abs(fn_000_1_QtaTotalePortafoglio_idxCorrente))
            {
                if (Math.Abs(fn_005_1_TotalTrade_idxPrecedente - fn_005_1_TotalTrade_idxCorrente) < double.Epsilon)
                {
                    fn_005_3_MaxQtaTOTInCurrentTrade = fn_005_3_MaxQtaTOTInLastTrade_idxPrecedente;
                }
                else
                {
                    fn_005_3_MaxQtaTOTInCurrentTrade = fn_005_3_MaxQtaTOTInLastTrade_idxPrecedente;
                }
            }
            else if (fn_005_1_TotalTrade_idxPrecedente == fn_005_1_TotalTrade_idxCorrente)
            {
                fn_005_3_MaxQtaTOTInCurrentTrade = fn_005_3_MaxQtaTOTInLastTrade_idxPrecedente;
            }
            else
            {
                fn_005_3_MaxQtaTOTInCurrentTrade = fn_000_1_QtaTotalePortafoglio_idxCorrente;
            }

            return fn_005_3_MaxQtaTOTInCurrentTrade;
        }

        /// <summary>
        /// Nonzero only on a bar where the losing-trade count rose. It then counts bars in the
        /// given time frame from the date recorded when the trade count last rose up to the current
        /// execution date. The magnitude is taken, so date order does not affect the sign.
        /// </summary>
        public static int fn_008_2_NumberLosingBars(int fn_008_1_NumberLosingTrade_idxPrecedente, double fn_008_1_NumberLosingTrade_idxCorrente, DateTime fn_005_2_TotalTradeChangedDate_idxPrecedente, DateTime DataEsecuzione_idxCorrente, TimeFrame ReferenceTimeFrame)
        {
            int fn_008_2_NumberLosingBars;
            if (fn_008_1_NumberLosingTrade_idxCorrente > fn_008_1_NumberLosingTrade_idxPrecedente)
            {
                fn_008_2_NumberLosingBars = Convert.ToInt32(Math.Abs(Tools.getBarsBeteewnDates(fn_005_2_TotalTradeChangedDate_idxPrecedente, DataEsecuzione_idxCorrente, ReferenceTimeFrame)));
            }
            else
            {
                fn_008_2_NumberLosingBars = 0;
            }
            return fn_008_2_NumberLosingBars;
        }

        /// <summary>
        /// Overload that counts the bars against a Serie instead of a TimeFrame. The rule is
        /// otherwise identical.
        /// </summary>
        public static int fn_008_2_NumberLosingBars(int fn_008_1_NumberLosingTrade_idxPrecedente, double fn_008_1_NumberLosingTrade_idxCorrente, DateTime fn_005_2_TotalTradeChangedDate_idxPrecedente, DateTime DataEsecuzione_idxCorrente, Serie Serie)
        {
            int fn_008_2_NumberLosingBars;
            if (fn_008_1_NumberLosingTrade_idxCorrente > fn_008_1_NumberLosingTrade_idxPrecedente)
            {
                fn_008_2_NumberLosingBars = Convert.ToInt32(Math.Abs(Tools.getBarsBeteewnDates(fn_005_2_TotalTradeChangedDate_idxPrecedente, DataEsecuzione_idxCorrente, Serie)));
            }
            else
            {
                fn_008_2_NumberLosingBars = 0;
            }
            return fn_008_2_NumberLosingBars;
        }

        /// <summary>
        /// Winning-trade counterpart of fn_008_2. It returns the bars spanned on the bar where the
        /// winning-trade count rose, and 0 on all other bars.
        /// </summary>
        public static int fn_007_2_NumberWinningBars(int fn_007_1_NumberWinningTrade_idxPrecedente, double fn_007_1_NumberWinningTrade_idxCorrente, DateTime fn_005_2_TotalTradeChangedDate_idxPrecedente, DateTime DataEsecuzione_idxCorrente, TimeFrame ReferenceTimeFrame)
        {
            int fn_007_2_NumberWinningBars;
            if (fn_007_1_NumberWinningTrade_idxCorrente > fn_007_1_NumberWinningTrade_idxPrecedente)
            {
                fn_007_2_NumberWinningBars = Convert.ToInt32(Math.Abs(Tools.getBarsBeteewnDates(fn_005_2_TotalTradeChangedDate_idxPrecedente, DataEsecuzione_idxCorrente, ReferenceTimeFrame)));
            }
            else
            {
                fn_007_2_NumberWinningBars = 0;
            }
            return fn_007_2_NumberWinningBars;
        }

        /// <summary>
        /// Serie-based overload of the winning-bar count.
        /// </summary>
        public static int fn_007_2_NumberWinningBars(int fn_007_1_NumberWinningTrade_idxPrecedente, double fn_007_1_NumberWinningTrade_idxCorrente, DateTime fn_005_2_TotalTradeChangedDate_idxPrecedente, DateTime DataEsecuzione_idxCorrente, Serie Serie)
        {
            int fn_007_2_NumberWinningBars;
            if (fn_007_1_NumberWinningTrade_idxCorrente > fn_007_1_NumberWinningTrade_idxPrecedente)
            {
                fn_007_2_NumberWinningBars = Convert.ToInt32(Math.Abs(Tools.getBarsBeteewnDates(fn_005_2_TotalTradeChangedDate_idxPrecedente, DataEsecuzione_idxCorrente, Serie)));
            }
            else
            {
                fn_007_2_NumberWinningBars = 0;
            }
            return fn_007_2_NumberWinningBars;
        }

        /// <summary>
        /// Stamps the current trade date whenever the trade count rises, and otherwise carries the
        /// previous date forward. The bar-count functions read this value from the previous index,
        /// so a rise on the current bar does not move their starting date.
        /// </summary>
        public static DateTime fn_005_2_TotalTradeChangedDate(double fn_005_TotalTrade_idxPrecedente, double fn_005_TotalTrade_idxCorrente, DateTime fn_005_2_TotalTradeChangedDate_idxPrecedente, DateTime TradeDate_idxCurrent)
        {
            DateTime fn_005_2_TotalTradeChangedDate;
            if (fn_005_TotalTrade_idxCorrente > fn_005_TotalTrade_idxPrecedente)
            {
                fn_005_2_TotalTradeChangedDate = TradeDate_idxCurrent;
            }
            else
            {
                fn_005_2_TotalTradeChangedDate = fn_005_2_TotalTradeChangedDate_idxPrecedente;
            }
            return fn_005_2_TotalTradeChangedDate;
        }

        /// <summary>
        /// Recomputes the average only when the losing-trade count rose, dividing the current
        /// losing-bar total by the new count. On every other bar the previous average is returned
        /// unchanged. Because the current count exceeds the previous one, it is nonzero whenever
        /// counts start at zero or above. Example: total 30 over 4 trades gives 7.5.
        /// </summary>
        public static double fn_017_1_piramidingAvgNumBarsInLosers(double fn_008_1_piramidingNumberLosingTrade_idxPrecedente, double fn_008_1_piramidingNumberLosingTrade_idxCorrente, double fn_017_piramidingAvgNumBarsInLosers_idxPrecedente, double fn_008_3_TotalNumberLosingBars_idxCorrente)
        {
            double fn_017_1_piramidingAvgNumBarsInLosers;
            if (fn_008_1_piramidingNumberLosingTrade_idxPrecedente < fn_008_1_piramidingNumberLosingTrade_idxCorrente)
            {
                fn_017_1_piramidingAvgNumBarsInLosers = fn_008_3_TotalNumberLosingBars_idxCorrente / fn_008_1_piramidingNumberLosingTrade_idxCorrente;
            }
            else
            {
                fn_017_1_piramidingAvgNumBarsInLosers = fn_017_piramidingAvgNumBarsInLosers_idxPrecedente;
            }
            return fn_017_1_piramidingAvgNumBarsInLosers;
        }

        /// <summary>
        /// Winning-side counterpart. The input is the current total from fn_007_3, so that total
        /// must be computed for this bar first.
        /// </summary>
        public static double fn_016_1_piramidingAvgNumBarsInWinners(double fn_007_1_piramidingNumberWinningTrade_idxPrecedente, double fn_007_1_piramidingNumberWinningTrade_idxCorrente, double fn_016_piramidingAvgNumBarsInWinners_idxPrecedente, double fn_007_3_TotalNumberWinningBars_idxCorrente)
        {
            double fn_016_1_piramidingAvgNumBarsInWinners;
            if (fn_007_1_piramidingNumberWinningTrade_idxPrecedente < fn_007_1_piramidingNumberWinningTrade_idxCorrente)
            {
                fn_016_1_piramidingAvgNumBarsInWinners = fn_007_3_TotalNumberWinningBars_idxCorrente / fn_007_1_piramidingNumberWinningTrade_idxCorrente;
            }
            else
            {
                fn_016_1_piramidingAvgNumBarsInWinners = fn_016_piramidingAvgNumBarsInWinners_idxPrecedente;
            }
            return fn_016_1_piramidingAvgNumBarsInWinners;
        }

        /// <summary>
        /// Gross profit divided by gross loss, taken as a magnitude. For example, 1200 and -400
        /// give 3.
        /// </summary>
        public static double fn_019_1_ProfictFactor(double GrossProfit_idxCorrente, double GrossLoss_idxCorrente)
        {
            double fn_019_1_ProfictFactor;
            // If either side is effectively zero the result is 0, so a strategy with no losses
            // reports 0 rather than infinity.
            if (Math.Abs(GrossLoss_idxCorrente) < double.Epsilon | Math.Abs(GrossProfit_idxCorrente) < double.Epsilon)
            {
                fn_019_1_ProfictFactor = 0.0;
            }
            else
            {
                fn_019_1_ProfictFactor = Math.Abs(GrossProfit_idxCorrente / GrossLoss_idxCorrente);
            }
            return fn_019_1_ProfictFactor;
        }
    }
}
