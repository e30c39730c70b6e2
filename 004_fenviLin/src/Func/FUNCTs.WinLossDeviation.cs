/*
 * Stateless trading-statistics steps, each computing one value at the current index from current
 * inputs and the result the same function returned at the previous index. The caller must feed
 * each output back in on the next step and evaluate in dependency order: 557_1 and 557_2 feed
 * 557_3 and 557_4, which feed 558_1 and 558_2; 201_0331 feeds 201_034; 201_03404 feeds 201_03405,
 * which feeds the first 201_035 overload. Several steps are running maxima or minima, so the seed
 * passed at the first index bounds every later result. No state is kept between calls.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;

namespace fenviLin.Func
{
    public partial class FUNCTs
    {
        /*****************************************/
        
        // 201.0331 ST_MaxQtaTOTInLastTrade ////
        public static double fn_201_0331_ST_MaxQtaTOTInLastTrade(double fn_000_1_QtaTotalePortafoglio_idxPrecedente , 
                                                                 double fn_000_1_QtaTotalePortafoglio_idxCorrente , 
                                                                 double fn_201_0021_ST_TotalOpenedTrade_idxPrecedente ,
                                                                 double fn_201_0021_ST_TotalOpenedTrade_idxCorrente , 
                                                                 double fn_201_0331_ST_MaxQtaTOTInLastTrade_idxPrecedente  )
        {
            double fn_201_0331_ST_MaxQtaTOTInLastTrade_idxCorrente = default;

            // Because & binds tighter than |, this reads as "previous quantity negative, or
            // previous quantity zero and current negative"; Math.Abs(x) < double.Epsilon holds
            // only when x is zero. A negative previous quantity enters this block even when the
            // current quantity is zero or positive. Every other case returns 0.
            if (fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0 | Math.Abs(fn_000_1_QtaTotalePortafoglio_idxPrecedente) < double.Epsilon & fn_000_1_QtaTotalePortafoglio_idxCorrente < 0)
            {
                // Equal open-trade counters between the two indexes mean no new trade was opened,
                // so the running maximum belongs to the same trade.
                bool stessoTrade = Math.Abs(fn_201_0021_ST_TotalOpenedTrade_idxPrecedente - fn_201_0021_ST_TotalOpenedTrade_idxCorrente) < double.Epsilon;

                // Within the same trade, a larger absolute quantity replaces the maximum and keeps
                // its negative sign. For example, with a previous maximum of -3 and a current
                // quantity of -5 under equal counters, the result is -5.
                if (Math.Abs(fn_201_0331_ST_MaxQtaTOTInLastTrade_idxPrecedente) < Math.Abs(fn_000_1_QtaTotalePortafoglio_idxCorrente) && stessoTrade)
                {
                    fn_201_0331_ST_MaxQtaTOTInLastTrade_idxCorrente = fn_000_1_QtaTotalePortafoglio_idxCorrente;
                }
                else if (Math.Abs(fn_000_1_QtaTotalePortafoglio_idxPrecedente) > Math.Abs(fn_000_1_QtaTotalePortafoglio_idxCorrente))
                {
                    // When the quantity is shrinking, the maximum carries over. This includes a
                    // negative previous quantity going to zero: previous -4 and current 0 keep the
                    // old maximum.
                    fn_201_0331_ST_MaxQtaTOTInLastTrade_idxCorrente = fn_201_0331_ST_MaxQtaTOTInLastTrade_idxPrecedente;
                }
                else if (stessoTrade)
                {
                    fn_201_0331_ST_MaxQtaTOTInLastTrade_idxCorrente = fn_201_0331_ST_MaxQtaTOTInLastTrade_idxPrecedente;
                }
                else
                {
                    // The counter changed and the quantity did not shrink, so a new trade starts
                    // its maximum at the current quantity. For example, previous 0, current -4 and
                    // counters 1 to 2 give -4, whatever the old maximum was.
                    fn_201_0331_ST_MaxQtaTOTInLastTrade_idxCorrente = fn_000_1_QtaTotalePortafoglio_idxCorrente;
                }
            }
            else
            {
                fn_201_0331_ST_MaxQtaTOTInLastTrade_idxCorrente = 0;
            }

            return fn_201_0331_ST_MaxQtaTOTInLastTrade_idxCorrente;
        }

        /*****************************************/
        // 201.033 ST_ProfictFactor ////
        public static double fn_201_033_ST_ProfictFactor(double fn_201_0002_ST_GrossProfit_idxCorrente , double fn_201_0001_ST_GrossLoss_idxCorrente )
        {
            double fn_201_033_ST_ProfictFactor_IdxCorrente = default;

            // Zero profit and zero loss give 0 rather than the NaN of 0/0.
            if (Math.Abs(fn_201_0001_ST_GrossLoss_idxCorrente) < double.Epsilon & Math.Abs(fn_201_0002_ST_GrossProfit_idxCorrente) < double.Epsilon)
            {
                fn_201_033_ST_ProfictFactor_IdxCorrente = 0;
            }
            else if (Math.Abs(fn_201_0001_ST_GrossLoss_idxCorrente) < double.Epsilon & !(fn_201_0002_ST_GrossProfit_idxCorrente == 0))
            {
                // A zero loss with nonzero profit returns the fixed value 100 instead of dividing
                // by zero.
                fn_201_033_ST_ProfictFactor_IdxCorrente = 100;
            }
            else
            {
                // The absolute value makes the ratio positive whatever sign the loss carries. For
                // example, profit 300 and loss -150 give 2.
                fn_201_033_ST_ProfictFactor_IdxCorrente = System.Math.Abs(fn_201_0002_ST_GrossProfit_idxCorrente / fn_201_0001_ST_GrossLoss_idxCorrente);
            }

            return fn_201_033_ST_ProfictFactor_IdxCorrente;
        }
        
        /*****************************************/
        // 201.03404 ST_ValoreInvestimento ///
        public static double fn_201_03404_ST_ValoreInvestimento(double fn_000_1_QtaTotalePortafoglio_idxCorrente , double fn_000_2_PrezzoMedioDiCarico_idxCorrente , double PValue_idxCorrente)
        {
            double fn_201_03404_ST_ValoreInvestimento_idxCorrente = default;

            if (fn_000_1_QtaTotalePortafoglio_idxCorrente < 0)
            {
                // Only a negative quantity produces a value, as its absolute size times average
                // price times PValue. For example, -3, 50 and 2 give 300; zero or positive
                // quantities give 0.
                fn_201_03404_ST_ValoreInvestimento_idxCorrente = Math.Abs(fn_000_1_QtaTotalePortafoglio_idxCorrente) * fn_000_2_PrezzoMedioDiCarico_idxCorrente * PValue_idxCorrente;
            }
            else
            {
                fn_201_03404_ST_ValoreInvestimento_idxCorrente = 0;
            }

            return fn_201_03404_ST_ValoreInvestimento_idxCorrente;
        }
        
        /*****************************************/
        // 201.03405 ST_maxValoreInvestimento //
        public static double fn_201_03405_ST_maxValoreInvestimento(double fn_201_03405_ST_maxValoreInvestimento_idxPrecedente , double fn_201_03404_ST_ValoreInvestimento_idxCorrente)
        {
            // Running maximum of the absolute investment value. The previous maximum is compared
            // as given, without Math.Abs. IIf evaluates both branches and returns a boxed object,
            // hence the conversion back. For example, a previous maximum of 200 and a current
            // value of -300 give 300.
            return Conversions.ToDouble(Interaction.IIf (Math.Abs(fn_201_03404_ST_ValoreInvestimento_idxCorrente) > fn_201_03405_ST_maxValoreInvestimento_idxPrecedente , Math.Abs(fn_201_03404_ST_ValoreInvestimento_idxCorrente), fn_201_03405_ST_maxValoreInvestimento_idxPrecedente));
        }
        
        /*****************************************/
        // 201.034 ST_MaxNumContractHeld ////
        public static double fn_201_034_ST_MaxNumContractHeld(double fn_201_034_ST_MaxNumContractHeld_idxPrecedente , double fn_201_0331_ST_MaxQtaTOTInLastTrade_idxCorrente)
        {
            double fn_201_034_ST_MaxNumContractHeld_idxCorrente = default;

            // Running maximum of absolute quantity, so the result is never negative even though
            // 201_0331 returns negative quantities. For example, a previous 4 and a current -6
            // give 6.
            if (Math.Abs(fn_201_0331_ST_MaxQtaTOTInLastTrade_idxCorrente) > Math.Abs(fn_201_034_ST_MaxNumContractHeld_idxPrecedente))
            {
                fn_201_034_ST_MaxNumContractHeld_idxCorrente = Math.Abs(fn_201_0331_ST_MaxQtaTOTInLastTrade_idxCorrente);
            }
            else
            {
                fn_201_034_ST_MaxNumContractHeld_idxCorrente = Math.Abs(fn_201_034_ST_MaxNumContractHeld_idxPrecedente);
            }

            return fn_201_034_ST_MaxNumContractHeld_idxCorrente;
        }

        /*****************************************/
        // 201.035 ST_AccountSizeRequired ////
        public static double fn_201_035_ST_AccountSizeRequired( double fn_201_032_ST_MaxIntradayDrowdown_idxCorrente , double fn_201_03405_ST_maxValoreInvestimento_idxCorrente)
        {
            double fn_201_035_ST_AccountSizeRequired_idxCorrente = default;
            // Subtracting the drawdown adds its size when it is passed as negative. For example, a
            // maximum investment of 1000 and a drawdown of -200 give 1200.
            fn_201_035_ST_AccountSizeRequired_idxCorrente = fn_201_03405_ST_maxValoreInvestimento_idxCorrente - fn_201_032_ST_MaxIntradayDrowdown_idxCorrente;
            return fn_201_035_ST_AccountSizeRequired_idxCorrente;
        }
        public static double fn_201_035_ST_AccountSizeRequired( double CapitaleIniziale ,double fn_201_001_ST_TotalNetProfit_idCorrente , double fn_026_1_DrowDown_idCorrente , double fn_000_1_QtaTotalePortafoglio_idxPrecedente , double fn_201_035_ST_AccountSizeRequired_idxPrecedente)
        {
            double fn_201_035_ST_AccountSizeRequired_idxCorrente = default, CS = default;

            // The requirement only updates while the previous quantity is negative; otherwise the
            // previous value carries forward unchanged.
            if (fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0)
            {
                if (fn_201_001_ST_TotalNetProfit_idCorrente < 0)
                {
                    // With a negative net profit, Math.Min returns the profit itself, so both the
                    // loss and any negative drawdown are added to the initial capital. For
                    // example, 10000, -500 and -800 give 11300. Positive drawdown values
                    // contribute nothing.
                    CS = CapitaleIniziale - Math.Min(fn_201_001_ST_TotalNetProfit_idCorrente, 0d) - Math.Min(fn_026_1_DrowDown_idCorrente, 0d);
                }
                else
                {
                    CS = CapitaleIniziale - Math.Min(fn_026_1_DrowDown_idCorrente, 0d);
                }

                // The requirement is a running maximum, so it never decreases. In the example
                // above, a previous requirement of 12000 is kept over 11300.
                if (CS > fn_201_035_ST_AccountSizeRequired_idxPrecedente)
                {
                    fn_201_035_ST_AccountSizeRequired_idxCorrente = CS;
                }
                else
                {
                    fn_201_035_ST_AccountSizeRequired_idxCorrente = fn_201_035_ST_AccountSizeRequired_idxPrecedente;
                }
            }
            else
            {
                // Outside a negative previous position the value is frozen, so the seed passed at
                // the first index persists until one occurs.
                fn_201_035_ST_AccountSizeRequired_idxCorrente = fn_201_035_ST_AccountSizeRequired_idxPrecedente;
            }

            return fn_201_035_ST_AccountSizeRequired_idxCorrente;
        }
        
        /*****************************************/
        // 201.036 ST_ReturnOnAccount /////   
        public static double fn_201_036_ST_ReturnOnAccount(double fn_201_032_sT_MaxIntradayDrowdown_idCorrente , double fn_201_001_ST_TotalNetProfit_idxCorrente)
        {
            // Both tests are true only for a zero drawdown. Replacing it with 1 makes the result
            // equal to the net profit itself; the change stays local because the parameter is
            // passed by value.
            if (fn_201_032_sT_MaxIntradayDrowdown_idCorrente == 0 | Math.Abs(fn_201_032_sT_MaxIntradayDrowdown_idCorrente) < double.Epsilon)
            {
                fn_201_032_sT_MaxIntradayDrowdown_idCorrente = 1;
            }

            // Dividing by the absolute drawdown keeps the sign of the net profit. For example, 500
            // over -250 gives 2.
            return fn_201_001_ST_TotalNetProfit_idxCorrente / (Math.Abs(fn_201_032_sT_MaxIntradayDrowdown_idCorrente));
        }

        /*****************************************/

        // 553.6 .AverageLoosingTradeMINUS1STDEV  ////
        public static double fn_553_6_AverageLoosingTradeMINUS1STDEV( double fn_552_2_AverageLoosingTrade_idxCorrente , double fn_553_2_OneSTDEVLoosingTrade_idxCorrente)
        {
            // The deviation is subtracted as given. An average of -100 with a deviation of 30
            // gives -130, and 553_5 below gives -70 for the same inputs.
            return fn_552_2_AverageLoosingTrade_idxCorrente - fn_553_2_OneSTDEVLoosingTrade_idxCorrente;
        }

        /*****************************************/

        // 553.5 AverageLoosingTradePLUS1STDEV  ////
        public static double fn_553_5_AverageLoosingTradePLUS1STDEV(double fn_552_2_AverageLoosingTrade_idxCorrente , double fn_553_2_OneSTDEVLoosingTrade_idx )
        {
            return fn_552_2_AverageLoosingTrade_idxCorrente + fn_553_2_OneSTDEVLoosingTrade_idx;
        }

        /*****************************************/

        // 553.3 AverageWinningTradePLUS1STDEV  ////
        public static double fn_553_3_AverageWinningTradePLUS1STDEV( double fn_552_1_AverageWinningTrade_idxCorrente , double fn_553_1_OneSTDEVWinningTrade_idxCorrente)
        {
            // An average of 200 with a deviation of 50 gives 250 here and 150 in 553_4.
            return fn_552_1_AverageWinningTrade_idxCorrente + fn_553_1_OneSTDEVWinningTrade_idxCorrente;
        }

        /*****************************************/

        // 553.4. AverageWinningTradeMINUS1STDEV  ////
        public static double fn_553_4_AverageWinningTradeMINUS1STDEV(double fn_552_1_AverageWinningTrade_idxCorrente , double fn_553_1_OneSTDEVWinningTrade_idxCorrente)
        {
            return fn_552_1_AverageWinningTrade_idxCorrente - fn_553_1_OneSTDEVWinningTrade_idxCorrente;
        }

        /*****************************************/

        // (ROUND(558.1-LargestConsecutiveWinningTradeOnTotalNetProfit ////

        public static double fn_558_1_LargestConsecutiveWinningTradeOnTotalNetProfit(double fn_557_3_LargestConsecutiveWinningTrade_idxCorrente , double fn_001_1_TotalNetProfit_idxCorrente )
        {
            double fn_558_1_LargestConsecutiveWinningTradeOnTotalNetProfit = default;

            // A zero net profit yields NaN, so callers must handle NaN rather than an exception or
            // a zero.
            if (Math.Abs(fn_001_1_TotalNetProfit_idxCorrente) < double.Epsilon)
            {
                fn_558_1_LargestConsecutiveWinningTradeOnTotalNetProfit = double.NaN;
            }
            else
            {
                // The denominator is made absolute, so the result keeps the sign of the
                // consecutive-win sum even when net profit is negative.
                fn_558_1_LargestConsecutiveWinningTradeOnTotalNetProfit = fn_557_3_LargestConsecutiveWinningTrade_idxCorrente / Math.Abs(fn_001_1_TotalNetProfit_idxCorrente);
            }

            return fn_558_1_LargestConsecutiveWinningTradeOnTotalNetProfit;
        }
        
        /*****************************************/

        // 558.2-	LargestConsecutiveLoosingTradeOnTotalNetProfit ////

        public static double fn_558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit(double fn_557_4_LargestConsecutiveLosingTrade_idxCorrente, double fn_001_1_TotalNetProfit_idxCorrente)
        {
            double fn_558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit = default;

            if (Math.Abs(fn_001_1_TotalNetProfit_idxCorrente) < double.Epsilon)
            {
                fn_558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit = double.NaN;
            }
            else
            {
                // With a negative consecutive-loss sum, the result is negative. For example, -400
                // against a net profit of 800 gives -0.5.
                fn_558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit = fn_557_4_LargestConsecutiveLosingTrade_idxCorrente / Math.Abs(fn_001_1_TotalNetProfit_idxCorrente);
            }

            return fn_558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit;
        }
        
        /*****************************************/

        // ST_557_002 LARGEST CONSECUTIVE WINNING TRADE ////
        public static double fn_557_3_LargestConsecutiveWinningTrade(double fn_557_3_LargestConsecutiveWinningTrade_idxPrecedente , double fn_557_1_SommaProfitConsecutivi_idxCorrente)
        {

            double fn_557_3_LargestConsecutiveWinningTrade_idxCorrente = default;

            // Running maximum of the consecutive-profit sum from 557_1. Because that sum resets to
            // 0, the best streak survives here after the streak ends.
            if (fn_557_1_SommaProfitConsecutivi_idxCorrente > fn_557_3_LargestConsecutiveWinningTrade_idxPrecedente)
            {
                fn_557_3_LargestConsecutiveWinningTrade_idxCorrente = fn_557_1_SommaProfitConsecutivi_idxCorrente;
            }
            else
            {
                fn_557_3_LargestConsecutiveWinningTrade_idxCorrente = fn_557_3_LargestConsecutiveWinningTrade_idxPrecedente;
            }

            return fn_557_3_LargestConsecutiveWinningTrade_idxCorrente;

        }
        
        
        /*****************************************/

        // 557.004 Largest consecutive losing trade  ////

        public static double fn_557_4_LargestConsecutiveLosingTrade( double fn_557_4_LargestConsecutiveLosingTrade_idxPrecedente , double fn_557_2_SommaLossConsecutivi_idxCorrente)
        {
            double fn_557_4_LargestConsecutiveLosingTrade_idxCorrente = default;

            // Running minimum, so the most negative consecutive-loss sum from 557_2 is kept. A
            // seed of 0 keeps the result at or below 0.
            if (fn_557_2_SommaLossConsecutivi_idxCorrente < fn_557_4_LargestConsecutiveLosingTrade_idxPrecedente)
            {
                fn_557_4_LargestConsecutiveLosingTrade_idxCorrente = fn_557_2_SommaLossConsecutivi_idxCorrente;
            }
            else
            {
                fn_557_4_LargestConsecutiveLosingTrade_idxCorrente = fn_557_4_LargestConsecutiveLosingTrade_idxPrecedente;
            }

            return fn_557_4_LargestConsecutiveLosingTrade_idxCorrente;
        }


        /*****************************************/

        // ST 557.001  :SommaProfitConsecutivi /////

        public static double fn_557_1_SommaProfitConsecutivi( double Tr_Profit_idxCurrent , double fn_557_1_SommaProfitConsecutivi_idxPrecedente)
        {
                double fn_557_1_SommaProfitConsecutivi_IdxCorrente = default;

            // Each positive profit extends the streak sum. A zero or negative profit resets it to
            // 0. For example, profits 100 and 50 give 150, then -20 gives 0.
            if (Tr_Profit_idxCurrent > 0)
            {
                fn_557_1_SommaProfitConsecutivi_IdxCorrente = fn_557_1_SommaProfitConsecutivi_idxPrecedente + Tr_Profit_idxCurrent;
            }
            else
            {
                fn_557_1_SommaProfitConsecutivi_IdxCorrente = 0;
            }

            return fn_557_1_SommaProfitConsecutivi_IdxCorrente;
        }

        /*****************************************/

        // 557.2 SommaLossConsecutivi 

        public static double fn_557_2_SommaLossConsecutivi(double Tr_Profit_idxCurrent , double fn_557_2_SommaLossConsecutivi_idxPrecedente)
        {
                double fn_557_2_SommaLossConsecutivi_IdxCorrente = default;

            // Mirror of 557_1: negative profits accumulate into an increasingly negative sum, and
            // a zero profit ends the streak just as a positive one does.
            if (Tr_Profit_idxCurrent < 0)
            {
                fn_557_2_SommaLossConsecutivi_IdxCorrente = fn_557_2_SommaLossConsecutivi_idxPrecedente + Tr_Profit_idxCurrent;
            }
            else
            {
                fn_557_2_SommaLossConsecutivi_IdxCorrente = 0;
            }

            return fn_557_2_SommaLossConsecutivi_IdxCorrente;
        }
        
        /*****************************************/

        // 556.1 [CoefficientOfVariationWinningTrade ////

        public static double fn_556_1_CoefficientOfVariationWinningTrade(double fn_553_1_OneSTDEVWinningTrade_idxCorrente , double fn_552_1_AverageWinningTrade_idxCorrente)
        {

            double fn_556_1_CoefficientOfVariationWinningTrade = default;

            // A zero deviation returns 0 instead of dividing by zero.
            if (Math.Abs(fn_553_1_OneSTDEVWinningTrade_idxCorrente) < double.Epsilon)
            {
                fn_556_1_CoefficientOfVariationWinningTrade = 0;
            }
            else
            {
                // The average is divided by the deviation, then scaled to a percentage. For
                // example, an average of 200 and a deviation of 50 give 400.
                fn_556_1_CoefficientOfVariationWinningTrade = fn_552_1_AverageWinningTrade_idxCorrente / fn_553_1_OneSTDEVWinningTrade_idxCorrente * 100;
            }

            return fn_556_1_CoefficientOfVariationWinningTrade;
        }

        /*****************************************/

        // 556.2 ([CoefficientOfVariationLosingTrade

        public static double fn_556_2_CoefficientOfVariationLosingTrade( double fn_553_2_OneSTDEVLoosingTrade , double fn_552_2_AverageLoosingTrade_idxCorrente )
        {
                double fn_556_2_CoefficientOfVariationLosingTrade = default;

            if (Math.Abs(fn_553_2_OneSTDEVLoosingTrade) < double.Epsilon)
            {
                fn_556_2_CoefficientOfVariationLosingTrade = 0;
            }
            else
            {
                // Unlike the winning-trade version, the ratio is made absolute, so a negative
                // average still gives a positive percentage. For example, -150 and 50 give 300.
                fn_556_2_CoefficientOfVariationLosingTrade = Math.Abs(fn_552_2_AverageLoosingTrade_idxCorrente / fn_553_2_OneSTDEVLoosingTrade) * 100;
            }

            return fn_556_2_CoefficientOfVariationLosingTrade;
        }


        /*****************************************/

        // .555 LargestWinningTradeOnTotalNetProfit  ////

        public static double fn_555_1_LargestWinningTradeOnTotalNetProfit(double fn_554_1_LargestWinningTrade_idxCorrente , double fn_001_1_TotalNetProfit_idxCorrente)
        {
                double fn_555_1_LargestWinningTradeOnTotalNetProfit = default;

            // The same NaN rule as 558_1 applies when net profit is zero. Otherwise the largest
            // winning trade is divided by the absolute net profit.
            if (Math.Abs(fn_001_1_TotalNetProfit_idxCorrente) < double.Epsilon)
            {
                fn_555_1_LargestWinningTradeOnTotalNetProfit = double.NaN;
            }
            else
            {
                fn_555_1_LargestWinningTradeOnTotalNetProfit = fn_554_1_LargestWinningTrade_idxCorrente / Math.Abs(fn_001_1_TotalNetProfit_idxCorrente);
            }

            return fn_555_1_LargestWinningTradeOnTotalNetProfit;
        }


        /*****************************************/

        // 0554.2 LargestLoosingTrade ////

        public static double fn_554_2_LargestLoosingTrade(double Profit_tr_idxcorrente, double fn_554_2_LargestLoosingTrade_idxPrecdcente)
        {
            // Running minimum of trade profit; the result never rises above the previous value
            // passed in. IIf evaluates both branches and boxes the chosen value before conversion.
            return Conversions.ToDouble(Interaction.IIf(Profit_tr_idxcorrente < fn_554_2_LargestLoosingTrade_idxPrecdcente , Profit_tr_idxcorrente, fn_554_2_LargestLoosingTrade_idxPrecdcente));
        }

        /*****************************************/

        // 554.1 LargestWinningTrade ////

        public static double fn_554_1_LargestWinningTrade( double Profit_tr_idxcorrente, double fn_554_1_LargestWinningTrade_idxPrecdcente )
        {
          // Running maximum of trade profit. With a seed of 0, a run of only losing trades leaves
          // the result at 0.
          return Conversions.ToDouble(Interaction.IIf(Profit_tr_idxcorrente > fn_554_1_LargestWinningTrade_idxPrecdcente , Profit_tr_idxcorrente, fn_554_1_LargestWinningTrade_idxPrecdcente));
        }
    }
}
