/*
 * Computes per-bar trading statistics as static functions of doubles: closing quantity, drawdown
 * of a closed trade, running sums, maxima and averages of drawdown and run-up, commission totals,
 * a pyramiding average trade, and returns on initial capital and on maximum drawdown. None of the
 * methods keeps state; each running value is carried by passing in the result from the previous
 * index (the _idxPrecedente parameters) and storing what comes back. Parameters named after other
 * methods in this file line up with those methods' results, so the closing quantity from
 * fn_000_4_QtaChiusura feeds fn_026_1_DrowDown, whose result feeds fn_026_2_SommaDrowDown and
 * fn_058_1_MaxDrowDown, and the sum feeds fn_059_1_AverageDrowDown. Divisors are tested against
 * double.Epsilon through MathFunc.AbsHelper.Abs, so these methods return 0 there instead of
 * dividing by zero, except fn_033_1_ReturnOnInitialCapital, which returns positive infinity.
 */
using fenviLin;
using System;
using Microsoft.VisualBasic;
using beeScripts;
using calneVo;

using System.Collections.Concurrent;
using System.Runtime.CompilerServices;


namespace fenviLin.Func
{
    public partial class FUNCTs
    {
        /// <summary>
        /// Returns the accumulated drawdown divided by the trade count, or 0 when the count passes
        /// the epsilon zero test; for example a sum of -300 over 4 trades gives -75, keeping the
        /// sign of the sum.
        /// </summary>
        public static double fn_059_1_AverageDrowDown(double fn_026_2_SommaDrowDown_idxCorrente, double fn_005_1_TotalTrade_idxCorrente)
        {
            double fn_059_1_AverageDrowDown = default;
            switch (MathFunc.AbsHelper.Abs(fn_005_1_TotalTrade_idxCorrente, 545, 599) < double.Epsilon)
            {
                case true:
                    {
                        fn_059_1_AverageDrowDown = 0;
                        break;
                    }

                case default(bool):
                    {
                        // Reached only when the trade count is not treated as zero, so this
                        // division cannot divide by zero; a negative count would flip the sign of
                        // the average.
                        fn_059_1_AverageDrowDown = fn_026_2_SommaDrowDown_idxCorrente / fn_005_1_TotalTrade_idxCorrente;
                        break;
                    }
            }

            return fn_059_1_AverageDrowDown;
        }

        /// <summary>
        /// Keeps whichever of the previous maximum and the current drawdown is larger once both go
        /// through MathFunc.AbsHelper.Abs, returning it with its original sign; previous -50
        /// against current -80 gives -80, and previous -80 against current -50 keeps -80.
        /// </summary>
        public static double fn_058_1_MaxDrowDown(double fn_058_1_MaxDrowDown_idxPrecedente, double fn_026_1_DrowDown_idxCorrente)
        {
            double fn_058_1_MaxDrowDown = default;
            switch (MathFunc.AbsHelper.Abs(fn_058_1_MaxDrowDown_idxPrecedente, 36, 82) > MathFunc.AbsHelper.Abs(fn_026_1_DrowDown_idxCorrente, 84, 34))
            {
                case true:
                    {
                        fn_058_1_MaxDrowDown = fn_058_1_MaxDrowDown_idxPrecedente;
                        break;
                    }

                // On a tie the current value is returned, which makes no difference to the number
                // because both compare equal.
                default:
                    {
                        fn_058_1_MaxDrowDown = fn_026_1_DrowDown_idxCorrente;
                        break;
                    }
            }

            return fn_058_1_MaxDrowDown;
        }

        /// <summary>
        /// Same rule as the average drawdown, applied to the run-up sum: for example 900 over 3
        /// trades gives 300, and a zero trade count gives 0.
        /// </summary>
        public static double fn_054_1_AverageRunUp(double fn_025_2_SommaRunUp_idxCorrente, double fn_005_1_TotalTrade_idxCorrente)
        {
            double fn_054_1_AverageRunUp = default;
            switch (MathFunc.AbsHelper.Abs(fn_005_1_TotalTrade_idxCorrente, 10, 124) < double.Epsilon)
            {
                case true:
                    {
                        fn_054_1_AverageRunUp = 0;
                        break;
                    }

                case default(bool):
                    {
                        fn_054_1_AverageRunUp = fn_025_2_SommaRunUp_idxCorrente / fn_005_1_TotalTrade_idxCorrente;
                        break;
                    }
            }

            return fn_054_1_AverageRunUp;
        }

        /// <summary>
        /// Adds the current drawdown to the running sum only when the current total portfolio
        /// quantity passes the zero test, meaning the position is flat on this bar; while a
        /// position is still open the previous sum is passed through unchanged.
        /// </summary>
        public static double fn_026_2_SommaDrowDown(double fn_026_2_SommaDrowDown_idxPrecedente, double fn_026_1_DrowDown_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxCorrente)
        {
            double fn_026_2_SommaDrowDown = default;
            if (MathFunc.AbsHelper.Abs(fn_000_1_QtaTotalePortafoglio_idxCorrente, 349, 299) < double.Epsilon)
            {
                fn_026_2_SommaDrowDown = fn_026_2_SommaDrowDown_idxPrecedente + fn_026_1_DrowDown_idxCorrente;
            }
            else
            {
                // Carrying the previous sum forward here keeps the series continuous bar by bar,
                // so the caller can always store the return value as the next previous sum.
                fn_026_2_SommaDrowDown = fn_026_2_SommaDrowDown_idxPrecedente;
            }

            return fn_026_2_SommaDrowDown;
        }

        /// <summary>
        /// Accumulates run-up only on bars where the current portfolio quantity passes the zero
        /// test, mirroring fn_026_2_SommaDrowDown; for example a previous sum of 400 and a run-up
        /// of 150 on a flat bar give 550.
        /// </summary>
        public static double fn_025_2_SommaRunUp(double fn_025_2_SommaRunUp_idxPrecedente, double fn_025_1_RunUp_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idCorrente)
        {
            double fn_025_2_SommaRunUp = default;
            if (MathFunc.AbsHelper.Abs(fn_000_1_QtaTotalePortafoglio_idCorrente, 158, 232) < double.Epsilon)
            {
                fn_025_2_SommaRunUp = fn_025_2_SommaRunUp_idxPrecedente + fn_025_1_RunUp_idxCorrente;
            }
            else
            {
                fn_025_2_SommaRunUp = fn_025_2_SommaRunUp_idxPrecedente;
            }

            return fn_025_2_SommaRunUp;
        }

        /// <summary>
        /// Tracks the largest run-up so far with a plain signed comparison, unlike
        /// fn_058_1_MaxDrowDown, which compares magnitudes; previous 200 and current 350 give 350.
        /// </summary>
        public static double fn_053_1_MaxRunUp(double fn_053_1_MaxRunUp_idxPrecedente, double fn_025_1_RunUp_idxCorrente)
        {
            double fn_053_1_MaxRunUp = default;
            switch (fn_025_1_RunUp_idxCorrente > fn_053_1_MaxRunUp_idxPrecedente)
            {
                case true:
                    {
                        fn_053_1_MaxRunUp = fn_025_1_RunUp_idxCorrente;
                        break;
                    }

                // Ties and smaller values keep the previous maximum.
                default:
                    {
                        fn_053_1_MaxRunUp = fn_053_1_MaxRunUp_idxPrecedente;
                        break;
                    }
            }

            return fn_053_1_MaxRunUp;
        }

        /// <summary>
        /// Recomputes the average only on bars where the partial-close flag is set, dividing total
        /// net profit by the count of closed sub-trades; for example 1200 over 3 sub-trades gives
        /// 400, and on other bars the previous average is carried forward.
        /// </summary>
        public static double fn_049_1_piramidingAverageTrade(double fn_001_1_TotalNetProfit_idxCorrente, double _005_11_ClosedSubTradeCount_idxCorrente, bool fn_005_4_ClosedPartialTradeVector_idxCorrente, double fn_049_1_piramidingAverageTrade_idxPrecedente)
        {
            double fn_049_1_piramidingAverageTrade = default;
            switch (fn_005_4_ClosedPartialTradeVector_idxCorrente == true)
            {
                case true:
                    {
                        // A zero sub-trade count yields 0 rather than a division by zero, even
                        // though the flag says a partial close happened.
                        switch (MathFunc.AbsHelper.Abs(_005_11_ClosedSubTradeCount_idxCorrente, 371, 261) < double.Epsilon)
                        {
                            case true:
                                {
                                    fn_049_1_piramidingAverageTrade = 0;
                                    break;
                                }

                            default:
                                {
                                    fn_049_1_piramidingAverageTrade = fn_001_1_TotalNetProfit_idxCorrente / _005_11_ClosedSubTradeCount_idxCorrente;
                                    break;
                                }
                        }

                        break;
                    }

                default:
                    {
                        fn_049_1_piramidingAverageTrade = fn_049_1_piramidingAverageTrade_idxPrecedente;
                        break;
                    }
            }

            return fn_049_1_piramidingAverageTrade;
        }

        /// <summary>
        /// Expresses net profit as a percentage of the maximum intraday drawdown, whose sign is
        /// flipped before dividing; for example profit 500 against drawdown -2000 gives 500 * 100 /
        /// 2000 = 25, and a zero drawdown gives 0.
        /// </summary>
        public static double fn_037_1_ReturnOnMaxDrowDown(double fn_001_1_TotalNetProfit_idxCorrente, double fn_018_1_MaxIntradayDrowdown_idxCorrente)
        {
            double fn_037_1_ReturnOnMaxDrowDown = default;
            switch (MathFunc.AbsHelper.Abs(fn_018_1_MaxIntradayDrowdown_idxCorrente, 678, 720) < double.Epsilon)
            {
                case true:
                    {
                        fn_037_1_ReturnOnMaxDrowDown = 0;
                        break;
                    }

                default:
                    {
                        // The factor of 1 does not change the value; the division by the negated
                        // drawdown means a negative drawdown and a positive profit give a positive
                        // percentage.
                        fn_037_1_ReturnOnMaxDrowDown = fn_001_1_TotalNetProfit_idxCorrente * 1 * 100 / -fn_018_1_MaxIntradayDrowdown_idxCorrente;
                        break;
                    }
            }

            return fn_037_1_ReturnOnMaxDrowDown;
        }

        /// <summary>
        /// Returns net profit as a percentage of initial capital, for example 500 on 10000 gives 5.
        /// </summary>
        public static double fn_033_1_ReturnOnInitialCapital(double fn_001_1_TotalNetProfit_idxCorrente, double CapitaleIniziale)
        {
            double fn_033_1_ReturnOnInitialCapital = default;
            switch (MathFunc.AbsHelper.Abs(CapitaleIniziale, 748, 666) < double.Epsilon)
            {
                case true:
                    {
                        // A capital that passes the zero test gives positive infinity whatever the
                        // sign of the profit, so callers should expect a non-finite value here.
                        fn_033_1_ReturnOnInitialCapital = double.PositiveInfinity;
                        break;
                    }

                default:
                    {
                        fn_033_1_ReturnOnInitialCapital = fn_001_1_TotalNetProfit_idxCorrente * 100 / CapitaleIniziale;
                        break;
                    }
            }

            return fn_033_1_ReturnOnInitialCapital;
        }

        /// <summary>
        /// Measures the loss of a trade that closes on this bar: the price move from the previous
        /// average entry price, times the closed quantity, times the previous point value, with any
        /// positive result clamped to 0, so the result is never above zero.
        /// </summary>
        public static double fn_026_1_DrowDown(bool fn_005_4_ClosedTradeVector_idxCorrente, double fn_000_1_QtaTotalePortafoglio_idxPrecedente, double fn_005_5_H_Max_idxCorrente, double fn_005_6_L_Min_idxCorrente, double fn_000_2_PrezzoMedioDiCarico_idxPrecedente, double fn_000_4_QtaChiusura_idxCorrente, double PValue_idxPrecedente, SignalType SygnailTypeOrdineCorrente, double PrezzoEseguitoOrdineCorrente)
        {
            double fn_026_1_DrowDown = default;
            double Sottofondo_0 = 0;
            // Bars where no trade closes contribute 0, which leaves fn_026_2_SommaDrowDown and
            // fn_058_1_MaxDrowDown unaffected by them.
            switch (fn_005_4_ClosedTradeVector_idxCorrente == true)
            {
                case true:
                    {
                        // A long position before this bar is measured against the bar low, or
                        // against the fill price when the order is a stop loss.
                        switch (fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0)
                        {
                            case true:
                                {
                                    // For a stop-loss order the fill price is the price the trade
                                    // actually left at, so it replaces the bar extreme.
                                    switch (SygnailTypeOrdineCorrente == SignalType.ST_StopLoss)
                                    {
                                        case true:
                                            {
                                                // Example for a long stop: fill 97, average entry
                                                // 100, closed quantity 10 and point value 1 give (97
                                                // - 100) * 10 * 1 = -30.
                                                Sottofondo_0 = (PrezzoEseguitoOrdineCorrente - fn_000_2_PrezzoMedioDiCarico_idxPrecedente) * fn_000_4_QtaChiusura_idxCorrente * PValue_idxPrecedente;
                                                switch (Sottofondo_0 > 0)
                                                {
                                                    case true:
                                                        {
                                                            fn_026_1_DrowDown = 0;
                                                            break;
                                                        }

                                                    default:
                                                        {
                                                            fn_026_1_DrowDown = Sottofondo_0;
                                                            break;
                                                        }
                                                }

                                                break;
                                            }

                                        default:
                                            {
                                                // Example for a long exit: low 95, average entry
                                                // 100, quantity 10, point value 1 give -50; a low
                                                // above the entry price gives a positive product,
                                                // which is clamped to 0.
                                                Sottofondo_0 = (fn_005_6_L_Min_idxCorrente - fn_000_2_PrezzoMedioDiCarico_idxPrecedente) * fn_000_4_QtaChiusura_idxCorrente * PValue_idxPrecedente;
                                                switch (Sottofondo_0 > 0)
                                                {
                                                    case true:
                                                        {
                                                            fn_026_1_DrowDown = 0;
                                                            break;
                                                        }

                                                    default:
                                                        {
                                                            fn_026_1_DrowDown = Sottofondo_0;
                                                            break;
                                                        }
                                                }

                                                break;
                                            }
                                    }

                                    break;
                                }

                            default:
                                {
                                    // A short position uses the bar high or the stop fill price;
                                    // it relies on the closing quantity from fn_000_4_QtaChiusura
                                    // being negative for shorts, so a price above entry gives a
                                    // negative product.
                                    switch (fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0)
                                    {
                                        case true:
                                            {
                                                switch (SygnailTypeOrdineCorrente == SignalType.ST_StopLoss)
                                                {
                                                    case true:
                                                        {
                                                            // Example for a short stop: fill 103, average entry
                                                            // 100, closed quantity -10, point value 1 give 3 *
                                                            // -10 = -30.
                                                            Sottofondo_0 = (PrezzoEseguitoOrdineCorrente - fn_000_2_PrezzoMedioDiCarico_idxPrecedente) * fn_000_4_QtaChiusura_idxCorrente * PValue_idxPrecedente;
                                                            switch (Sottofondo_0 > 0)
                                                            {
                                                                case true:
                                                                    {
                                                                        fn_026_1_DrowDown = 0;
                                                                        break;
                                                                    }

                                                                default:
                                                                    {
                                                                        fn_026_1_DrowDown = Sottofondo_0;
                                                                        break;
                                                                    }
                                                            }

                                                            break;
                                                        }

                                                    default:
                                                        {
                                                            // Example for a short exit: high 104, average entry
                                                            // 100, closed quantity -10, point value 1 give -40;
                                                            // a high below the entry price gives a positive
                                                            // product, which is clamped to 0.
                                                            Sottofondo_0 = (fn_005_5_H_Max_idxCorrente - fn_000_2_PrezzoMedioDiCarico_idxPrecedente) * fn_000_4_QtaChiusura_idxCorrente * PValue_idxPrecedente;
                                                            switch (Sottofondo_0 > 0)
                                                            {
                                                                case true:
                                                                    {
                                                                        fn_026_1_DrowDown = 0;
                                                                        break;
                                                                    }

                                                                default:
                                                                    {
                                                                        fn_026_1_DrowDown = Sottofondo_0;
                                                                        break;
                                                                    }
                                                            }

                                                            break;
                                                        }
                                                }

                                                break;
                                            }

                                        // A flat position before this bar has nothing to lose, so
                                        // the drawdown is 0 even if the closed-trade flag is set.
                                        default:
                                            {
                                                fn_026_1_DrowDown = 0;
                                                break;
                                            }
                                    }

                                    break;
                                }
                        }

                        break;
                    }

                default:
                    {
                        fn_026_1_DrowDown = 0;
                        break;
                    }
            }

            return fn_026_1_DrowDown;
        }

        /// <summary>
        /// The caller must pass the value this method returned at the previous index, otherwise the
        /// commission total restarts from whatever is passed.
        /// </summary>
        public static double fn_031_1_CommissionPaid(double Commissione_idxCorrente, double fn_031_1_CommissionPaid_idxPrecedente)
        {
            // AGGIUNGIAMO AL VALORE PRECEDENTE IL VALORE CORRENTE
            return Commissione_idxCorrente + fn_031_1_CommissionPaid_idxPrecedente;
        }

        /// <summary>
        /// Works out how much of the previous position the current order closes: a positive
        /// magnitude for a long reduced by a sell, a negative quantity for a short reduced by a
        /// buy, and 0 for a flat position or an order in the same direction as the position.
        /// </summary>
        public static double fn_000_4_QtaChiusura(double fn_000_1_QtaTotalePortafoglio_idxPrecedente, double QuantitaOrdineCorrente, double LotSizeOrdineCorrente)
        {
            double fn_000_4_QtaChiusura = default;
            double MassimaQtaPossibileDaMovimentare_0 = 0;
            switch (fn_000_1_QtaTotalePortafoglio_idxPrecedente > 0)
            {
                case true:
                    {
                        switch (QuantitaOrdineCorrente < 0)
                        {
                            case true:
                                {
                                    // The order quantity is scaled by lot size before the cap; for
                                    // example a previous position of 5 with an order of -3 and lot
                                    // size 2 gives 6.
                                    MassimaQtaPossibileDaMovimentare_0 = MathFunc.AbsHelper.Abs(QuantitaOrdineCorrente * LotSizeOrdineCorrente, 854, 800);
                                    // The closed amount cannot exceed the open position, so in the
                                    // example 6 is cut to 5 and any excess of the order is not
                                    // counted as closing.
                                    switch (MassimaQtaPossibileDaMovimentare_0 > fn_000_1_QtaTotalePortafoglio_idxPrecedente)
                                    {
                                        case true:
                                            {
                                                MassimaQtaPossibileDaMovimentare_0 = fn_000_1_QtaTotalePortafoglio_idxPrecedente;
                                                break;
                                            }
                                    }

                                    fn_000_4_QtaChiusura = MassimaQtaPossibileDaMovimentare_0;
                                    break;
                                }

                            default:
                                {
                                    fn_000_4_QtaChiusura = 0;
                                    break;
                                }
                        }

                        break;
                    }

                default:
                    {
                        switch (fn_000_1_QtaTotalePortafoglio_idxPrecedente < 0)
                        {
                            case true:
                                {
                                    switch (QuantitaOrdineCorrente > 0)
                                    {
                                        case true:
                                            {
                                                // The sign is flipped without the Abs helper, so
                                                // with positive quantity and lot size the result is
                                                // negative, matching the sign of the short position.
                                                MassimaQtaPossibileDaMovimentare_0 = -QuantitaOrdineCorrente * LotSizeOrdineCorrente;
                                                // For shorts the cap works on negative numbers: a
                                                // previous position of -5 and a buy of 2 with lot 1
                                                // give -2, which is kept, while a buy of 8 gives -8,
                                                // which is raised to -5.
                                                switch (MassimaQtaPossibileDaMovimentare_0 < fn_000_1_QtaTotalePortafoglio_idxPrecedente)
                                                {
                                                    case true:
                                                        {
                                                            MassimaQtaPossibileDaMovimentare_0 = fn_000_1_QtaTotalePortafoglio_idxPrecedente;
                                                            break;
                                                        }
                                                }

                                                fn_000_4_QtaChiusura = MassimaQtaPossibileDaMovimentare_0;
                                                break;
                                            }

                                        // A sell order against a short adds to the position
                                        // instead of closing it, so nothing is counted as closed.
                                        default:
                                            {
                                                fn_000_4_QtaChiusura = 0;
                                                break;
                                            }
                                    }

                                    break;
                                }

                            // A zero previous position has nothing to close.
                            default:
                                {
                                    fn_000_4_QtaChiusura = 0;
                                    break;
                                }
                        }

                        break;
                    }
            }

            return fn_000_4_QtaChiusura;
        }
    }
}
