/*
 * Updates a back-test result in place for the newest bar or order. It picks the bar series that
 * matches the result's symbol and bar length, then fills only the newest row of the result's many
 * parallel per-row lists. Row 0 is seeded straight from the first order. Any later row is built
 * from row i - 1, the last order, the latest trade and the last bar's Close, mostly through FUNCTs
 * helpers. Option flags decide which stages run: base figures, advanced statistics with a shift of
 * the peak lists, and period lists. The method returns the same object it was given.
 */
using fenviLin.Func;
using fenviLin.My;
using fenviLin.TradingObjects;
using DataFeed;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Linq;

namespace fenviLin
{
    public partial class BackTester
    {
        /// <summary>
        /// Fills the newest row of the result's per-row lists and returns that same result. The
        /// lists must already have a slot for that row, DividedOrders must end with the newest
        /// order, and _Trades must end with the trade that order belongs to, with at least one
        /// linked sub-order, since Last() throws on an empty sequence. DataSeries must hold a
        /// series for this symbol and bar length, because First throws when nothing matches.
        /// </summary>
        public BackTestResults Calcola_ByNew_Bar(BackTestResults InitialResult)
        {

            // Bar length in minutes, cast to int, so any fraction is dropped. It is used to match
            // a series whose last key falls on minute barduration % 60. It is also used to move a
            // bar Date forward by one bar length: a bar dated 10:00 with 15-minute bars gives
            // 10:15.
            int barduration = (int)InitialResult._TimeFrame_min;
            // Underlying symbol, used only to choose the series.
            string Symbol = InitialResult.SerieAssociata.Sottostante;


            // The options are copied into this local before the default a few steps below is
            // applied. Every flag test in the method reads this local, not the field stored on
            // Result.
            BeckTestEngineOptions OptionsToCalc = InitialResult._cBeckTestEngineOptions;

            // The series is chosen by the underlying symbol and by the minute part of its first
            // and last keys. The first key must fall on minute 0 and the last on minute
            // barduration modulo 60. For example, with 15-minute bars the first key is hh:00 and the last is
            // hh:15. First throws if no series matches.
            Serie SerieFE = DataSeries.First(serie => serie.SerieDati.Keys.First().TimeOfDay.Minutes == 0 && serie.SerieDati.Keys.Last().TimeOfDay.Minutes == barduration % 60 && serie.Sottostante == Symbol);
            if (SerieFE == null) throw new ArgumentException("Non sono riuscito ad aggregare i dati in base al parametro richiesto di durata della barra");
            if (SerieFE.SerieDati.Keys.Count == 0) throw new ArgumentException("Non sono riuscito ad ottenere dati per aggregare i dati in base al parametro richiesto di durata della barra");
            // From is the smallest bar Date among the values; it is not read from the first key.
            // It is the start point for the elapsed-time figures: years, months, weeks, days, flat
            // periods, interest, annual return, spacing between equity peaks, and the period
            // lists.
            DateTime From = SerieFE.SerieDati.Values.Min(arg => arg.Date);

            // The earliest Date is then used as a key. This relies on the bar with the smallest
            // Date being stored under that same Date. BarFrom's Close is the start price for the
            // buy-and-hold figure.
            Bar BarFrom = SerieFE.SerieDati[From];
            // Last entry of the series. BarTo is used at the end of the method to value the open
            // position again and to set the end date of the period lists.
            KeyValuePair<DateTime, Bar> To = SerieFE.SerieDati.Last();
            Bar BarTo = To.Value;
            // Result, with_1, TempoBackTestResults, with_5 and with_6 all refer to InitialResult
            // itself. Every write below changes the caller's object; nothing is copied.
            BackTestResults Result = InitialResult;
            // The chosen series is stored on the result. It stays reachable there after the local
            // SerieFE is cleared at the end of the method.
            Result._SerieDati = SerieFE;

            // A stored options value of 0 is replaced by CalcoliBase. OptionsToCalc was copied
            // earlier, so when 0 is passed in, each flag test below still sees 0. The row 0
            // seeding is not gated and still runs, but the row i blocks and all later gated blocks
            // are skipped.
            if (Result._cBeckTestEngineOptions == 0)
                Result._cBeckTestEngineOptions = BeckTestEngineOptions.CalcoliBase;


            // i first counts down the shift loop below, and is then reset to the index of the row
            // being filled.
            int i;

            var with_1 = Result;

            // With both base and advanced flags on, the ten peak lists named in this block move
            // one slot toward the end. The last block of the method moves the same lists one slot
            // toward the start, so between calls slot k holds what row k + 1 wrote. Moving them
            // back lines each slot up with its own row again, which the row i helpers rely on when
            // they read [i - 1]. ContatoreDuplicazione and the absolute equity max and min are not
            // moved.
            if ((OptionsToCalc & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase && (OptionsToCalc & BeckTestEngineOptions.CalcoliAvanzati) == BeckTestEngineOptions.CalcoliAvanzati)
            {
                // Walks from the last slot down to slot 1, so each slot takes its left neighbour
                // before that neighbour is overwritten. With four slots [a, b, c, d] the loop
                // gives [a, a, b, c]. Resetting slot 0 below then gives [default, a, b, c].
                // Walking upward instead would copy a into every slot.
                for (i = with_1._611_001_PrecedentINDEX_EquityLineIsARelativeMAX.Count - 1; i >= 1; i += -1)
                {
                    with_1._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[i] = with_1._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[i - 1];
                    with_1._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[i] = with_1._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[i - 1];
                    with_1._611_005_PrecedentEquity_ISPositivePeak[i] = with_1._611_005_PrecedentEquity_ISPositivePeak[i - 1];
                    with_1._611_006_PrecedentEquity_ISNegativePeak[i] = with_1._611_006_PrecedentEquity_ISNegativePeak[i - 1];
                    with_1._611_007_PrecedentLastPeak_UP_Date[i] = with_1._611_007_PrecedentLastPeak_UP_Date[i - 1];
                    with_1._611_008_PrecedentLastPeak_DW_Date[i] = with_1._611_008_PrecedentLastPeak_DW_Date[i - 1];



                    with_1._611_6_precedentContatorePeack_UP[i] = with_1._611_6_precedentContatorePeack_UP[i - 1];
                    with_1._611_7_precedentContatorePeack_DW[i] = with_1._611_7_precedentContatorePeack_DW[i - 1];

                    with_1._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS[i] = with_1._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS[i - 1];
                    with_1._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS[i] = with_1._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS[i - 1];
                }

                // Slot 0 gets the same defaults that the row 0 branch writes for these lists:
                // false flags, DateTime.MinValue dates, zero counters and zero time spans.
                with_1._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[0] = false;
                with_1._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[0] = false;

                with_1._611_005_PrecedentEquity_ISPositivePeak[0] = false;
                with_1._611_006_PrecedentEquity_ISNegativePeak[0] = false;

                with_1._611_007_PrecedentLastPeak_UP_Date[0] = DateTime.MinValue;
                with_1._611_008_PrecedentLastPeak_DW_Date[0] = DateTime.MinValue;
                with_1._611_6_precedentContatorePeack_UP[0] = 0;
                with_1._611_7_precedentContatorePeack_DW[0] = 0;

                with_1._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS[0] = TimeSpan.Zero;
                with_1._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS[0] = TimeSpan.Zero;
            }

            // The first order seeds row 0, and the last order, OrderINLOOP, drives row i. When the
            // list holds a single order, both names refer to that order.
            Order FirstOreder = DividedOrders[0];
            Order OrderINLOOP = DividedOrders.Last();
            // A null first entry stops the run with an exception before any row 0 or row i value
            // is written.
            if (FirstOreder is null) throw new Exception("Segnali in DividedOrders nessun segnale o solo degli altri tipi di segnali");
            Order SegnaleCURRENTE = null;

            // SegnaleCURRENTE is the order before the last one, and it stays null when there is
            // only one order. The row i branch reads its Data_Esecuzione_Segnale for market time,
            // flat periods and peak dates, so that branch needs at least two orders.
            if (DividedOrders.Count > 1)
            {
                SegnaleCURRENTE = _DividedOrders[DividedOrders.Count - 2];
            }

            // Last bar of the series. Its Close values the open position and the buy-and-hold
            // figure in row i. Its Date plus one bar length is the moment compared with the first
            // order's execution time in row 0.
            var ___vCurrentBarData = SerieFE.SerieDati.Values.Last();
            var ___vPRECEDENTBarData = SerieFE.SerieDati.Values[OrderINLOOP.BarIndex];



            // Stops the run when the last value of the series is null.
            if (___vCurrentBarData is null)
                throw new Exception("Ricerca barra: Non ho trovato la barra");

            // The newest trade. Its last linked sub-order receives the row's drawdown, profit and
            // run-up. Its Profit, NumBars, StartDate and EndDate feed the per-trade statistics in
            // row i.
            Trade ___TRADE = InitialResult._Trades.Last();
            // Index of the row to fill, taken from the portfolio-quantity list; every other
            // per-row list is indexed the same way, so each needs at least that many slots. With
            // one slot the row is seeded from the first order. With more slots it is built from
            // the row before it. With an empty list i is -1 and neither branch runs.
            i = Result._000_1_QuantitaTOTInPortafoglio.Count - 1;

            // Row 0 has no earlier row to build on, so each list gets a seed value from the first
            // order, the bar data or the capital.
            if (i == 0)
            {
                // La somma progressiva della quantità in portafoglio 
                // La quantita presente all'atto di un segnale:
                // Se positiva la nuova quantità viene aggiunta
                // se negativa la nuova quantità viene sottratta
                with_1._000_1_QuantitaTOTInPortafoglio[0] = FirstOreder.GetQuantitaTotale();
                // The starting average entry price is the first order's execution price, because
                // nothing was held before it.
                with_1._000_2_PrezzoMedioDiCarico[0] = FirstOreder.Prezzo_Eseguito;
                with_1._000_3_CurrentPL[0] = 0;
                with_1._000_4_QtaChiusura[0] = 0;
                with_1._000_5_PValue[0] = FirstOreder.PValue;
                with_1._000_6_QuantitaProgressivaChiusura[0] = 0;
                with_1._000_7_PrezzoMedioDiChiusura[0] = 0;
                with_1._000_8_ClosedTradeVector[0] = false;
                with_1._000_9_1_ClosedTradeCount[0] = 0;
                with_1._002_1_OpenPositionPL[0] = 0;
                with_1._003_1_GrossProfit[0] = 0;
                with_1._004_1_GrossLoss[0] = 0;
                with_1._001_1_TotalNetProfit[0] = 0;
                // Equity starts at the initial capital, while net profit, open profit and the
                // running sums start at 0.
                with_1._001_2_EquityLine[0] = _CapitaleIniziale;
                with_1._001_3_SMA_EquityLine[0] = 0;
                with_1._001_4_EMA_EquityLine[0] = 0;

                // Row 0 counts the first order as one opened trade and records its bar index and
                // execution date as the opening of the current trade.
                with_1._005_1_TotalOpenedTrade[0] = 1;
                with_1._005_1b_barIndex_aperturaCurrentTrade[0] = FirstOreder.BarIndex;
                with_1._005_2_TotalTradeChangeDate[0] = FirstOreder.Data_Esecuzione_Segnale;
                // With one order, the largest quantity held in the trade so far is the quantity of
                // that order.
                with_1._005_3_MaxQtaTOTInLastTrade[0] = with_1._000_1_QuantitaTOTInPortafoglio[0];
                with_1._005_4_ClosedPartialTradeVector[0] = false;
                // Where keeps only the bar whose position in the series equals the last order's
                // BarIndex, so Max and Min return that one bar's High and Low. With a single
                // order, that is the bar of the first order.
                with_1._005_5_H_Max[0] = SerieFE.SerieDati.Values.Where((_Bar, NumeroBarra) => OrderINLOOP.BarIndex == NumeroBarra).Max(_Bar => _Bar.High);
                with_1._005_6_L_Min[0] = SerieFE.SerieDati.Values.Where((_Bar, NumeroBarra) => OrderINLOOP.BarIndex == NumeroBarra).Min(_Bar => _Bar.Low);
                with_1._005_8_TimeInPartialTrade[0] = 0;
                with_1._005_9_TradeDuration[0] = 0;
                with_1._005_10_TotalDaysInStrategy[0] = 0;
                with_1._005_11_ClosedSubTradeCount[0] = 0;


                with_1._007_1_piramidingNumberWinningTrade[0] = 0;
                with_1._007_2_NumberWinningBars[0] = 0;
                with_1._007_3_TotalNumberWinningBars[0] = 0;
                with_1._008_1_piramidingNumberLosingTrade[0] = 0;
                with_1._008_2_NumberLosingBars[0] = 0;
                with_1._008_3_TotalNumberLosingBars[0] = 0;
                with_1._006_1_piramidingPercentProfitable[0] = 0;
                with_1._009_1_piramidingLarghestWinningTrade[0] = 0;
                with_1._010_1_piramidingLarghestLosingTrade[0] = 0;
                with_1._011_1_piramidingAverageWinningTrade[0] = 0;
                with_1._012_1_piramidingAverageLosingTrade[0] = 0;
                with_1._013_1_piramidingRatioAvgWinAvgLoss[0] = 0;
                with_1._014_1_piramidingConsecutiveWinnerTrade[0] = 0;
                with_1._014_2_piramidingMaxConsecutiveWinner[0] = 0;
                with_1._015_1_piramidingConsecutiveLoserTrade[0] = 0;
                with_1._015_2_piramidingMaxConsecutiveLosers[0] = 0;
                with_1._016_1_piramidingAvgNumBarsInWinners[0] = 0;
                with_1._017_1_piramidingAvgNumBarsInLosers[0] = 0;

                // If the first order executed within 2 seconds of the current bar's Date plus one
                // bar length, no intrabar move is counted and the drawdown is 0. Otherwise a long
                // uses (L_Min - price) and a short uses (H_Max - price), each times PValue and the
                // signed quantity. Long 2 at 100 with low 98 and PValue 50 gives -200. Short -2 at
                // 100 with high 103 gives 3 x 50 x -2 = -300. The FirstDayOfWeek and
                // FirstWeekOfYear arguments only matter for week intervals.
                if (Math.Abs(DateAndTime.DateDiff(DateInterval.Second, FirstOreder.Data_Esecuzione_Segnale, DateAndTime.DateAdd(DateInterval.Minute, barduration, ___vCurrentBarData.Date), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)) < 2)
                    with_1._018_1_MaxIntradayDrowdown[0] = 0;
                else
                    with_1._018_1_MaxIntradayDrowdown[0] = with_1._000_1_QuantitaTOTInPortafoglio[0] > 0 ? (with_1._005_6_L_Min[0] - FirstOreder.Prezzo_Eseguito) * FirstOreder.PValue * with_1._000_1_QuantitaTOTInPortafoglio[0] : (with_1._005_5_H_Max[0] - FirstOreder.Prezzo_Eseguito) * FirstOreder.PValue * with_1._000_1_QuantitaTOTInPortafoglio[0];


                with_1._019_1_ProfictFactor[0] = 0;
                with_1._020_1_MaxNumContractHeld[0] = FirstOreder.GetQuantitaTotale();
                with_1._021_1_ValoreInvestimento[0] = (FirstOreder.GetQuantitaTotale() * FirstOreder.PValue * FirstOreder.Prezzo_Eseguito).ArroTond(2);
                with_1._021_2_maxValoreInvestimento[0] = with_1._021_1_ValoreInvestimento[0];
                with_1._021_3_AccountSizeRequired[0] = _CapitaleIniziale;
                with_1._022_1_ReturnOnAccount[0] = 0;
                with_1._023_1_percProfit[0] = 0;
                with_1._023_2_percProfitTRADE[0] = 0;
                with_1._024_1_CumProfit[0] = 0;
                // Same 2-second test as the drawdown. Otherwise a long gets (H_Max - price) x
                // PValue x quantity and a short gets (price - L_Min) x PValue x -quantity. Long 2
                // at 100 with high 104 and PValue 50 gives 400. Short -2 at 100 with low 97 gives
                // 3 x 50 x 2 = 300.
                if (Math.Abs(DateAndTime.DateDiff(DateInterval.Second, FirstOreder.Data_Esecuzione_Segnale, DateAndTime.DateAdd(DateInterval.Minute, barduration, ___vCurrentBarData.Date), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)) < 2)
                    with_1._025_1_RunUp[0] = 0;
                else
                    with_1._025_1_RunUp[0] = with_1._000_1_QuantitaTOTInPortafoglio[0] > 0 ? (with_1._005_5_H_Max[0] - FirstOreder.Prezzo_Eseguito) * FirstOreder.PValue * with_1._000_1_QuantitaTOTInPortafoglio[0] : (FirstOreder.Prezzo_Eseguito - with_1._005_6_L_Min[0]) * FirstOreder.PValue * -(with_1._000_1_QuantitaTOTInPortafoglio[0]);
                with_1._025_2_SommaRunUp[0] = 0;
                // The row's drawdown is the intraday figure just computed. It goes to the long
                // list when the quantity is positive and to the short list otherwise, so a zero
                // quantity lands on the short side.
                with_1._026_1_DrowDown[0] = with_1._018_1_MaxIntradayDrowdown[0];
                with_1._026_1_1_LT_DrowDown[0] = with_1._000_1_QuantitaTOTInPortafoglio[0] > 0 ? with_1._026_1_DrowDown[0] : 0;
                with_1._026_1_2_ST_DrowDown[0] = with_1._000_1_QuantitaTOTInPortafoglio[0] > 0 ? 0 : with_1._026_1_DrowDown[0];
                with_1._026_2_SommaDrowDown[0] = 0;
                with_1._027_1_EntryEfficiency[0] = 0;
                with_1._028_1_ExitEfficiency[0] = 0;
                with_1._029_1_TotalEfficyency[0] = 0;

                // Cumulative commission starts with the commission of the first order.
                with_1._031_1_CommissionPaid[0] = FirstOreder.Commission;
                with_1._033_1_ReturnOnInitialCapital[0] = 0;
                with_1._035_1_AnnualRateOfReturn[0] = 0;
                with_1._037_1_ReturnOnMaxDorwDown[0] = 0;
                with_1._045_1_AdjustedGrossProfit[0] = 0;
                with_1._047_1_AdjustedGrossLoss[0] = 0;
                with_1._049_1_piramidingAverageTrade[0] = 0;
                // With a single sample, the maximum and the average of run-up and drawdown both
                // equal that sample.
                with_1._053_1_MaximumRunUp[0] = with_1._025_1_RunUp[0];
                with_1._054_1_AverageRunUp[0] = with_1._025_1_RunUp[0];
                with_1._058_1_MaximumDrowDown[0] = with_1._026_1_DrowDown[0];
                with_1._059_1_AverageDrowDown[0] = with_1._026_1_DrowDown[0];
                with_1._063_NetProfit_on_LargestLoss[0] = 0;
                with_1._064_1_NetProfit_on_MaxDrowDown[0] = 0;
                with_1._071_0_Sommatoria_Total_Efficiency[0] = 0;
                with_1._075_0_Sommatoria_Entry_Efficiency[0] = 0;
                with_1._079_0_Sommatoria_Exit_Efficiency[0] = 0;
                with_1._071_1_AverageTotalEfficiency[0] = 0;
                with_1._072_1_1StdDeviationSTDDEVTotalEff[0] = 0;
                with_1._073_1_Avgtrade1STDDEVTotalEff_1VAL[0] = 0;
                with_1._073_1_Avgtrade1STDDEVTotalEff_1VAL[0] = 0;
                with_1._074_1_CoefficientOfVariation[0] = 0;
                with_1._075_1_AverageEntryEfficiency[0] = 0;
                with_1._076_1_1StdDeviationSTDDEVEntryEff[0] = 0;
                with_1._077_1_AvgTrade1STDDEVEntryEff_1VAL[0] = 0;
                with_1._077_2_AvgTrade1STDDEVEntryEff_2VAL[0] = 0;
                with_1._078_1_CoefficientOfVariation[0] = 0;
                with_1._079_1_AverageExitEfficiency[0] = 0;
                with_1._080_1_StdDeviationSTDDEVExitEff[0] = 0;
                with_1._081_1_AvgTrade1STDDEVExitEff_1VAL[0] = 0;
                with_1._081_2_AvgTrade1STDDEVExitEff_2VAL[0] = 0;
                with_1._082_1_CoefficientOfVariation[0] = 0;
                // Row 0's drawdown, its profit of 0 and its run-up are copied onto the latest
                // trade's last sub-order. This way the trade objects carry the same numbers as the
                // result lists.
                SubOrder ___SubOrd = ___TRADE.LinkedSubOrder.Last();
                ___SubOrd.DrawDown = Result._026_1_DrowDown[0];
                ___SubOrd.Profit = Result._000_3_CurrentPL[0];
                ___SubOrd.RunUp = Result._025_1_RunUp[0];
                with_1._500_1_NumberWinningTrade[0] = 0;
                with_1._501_1_LargestWinningTrade[0] = 0;
                with_1._502_1_AverageWinningTrade[0] = 0;
                with_1._503_1_RatioAvgWinAvgLoss[0] = 0;
                with_1._504_1_ConsecutiveWinner[0] = 0;
                with_1._504_2_MaxConsecutiveWinner[0] = 0;
                with_1._505_1_AvgNumBarsInWinners[0] = 0;
                with_1._506_1_PercentProfitable[0] = 0;
                with_1._500_2_NumberLosingTrade[0] = 0;
                with_1._508_1_LargestLosingTrade[0] = 0;
                with_1._502_2_AveragLoosingTrade[0] = 0;
                with_1._510_1_AverageTrade[0] = 0;
                with_1._511_1_ConsecutiveLoserTrade[0] = 0;
                with_1._511_2_MaxConsecutiveLosers[0] = 0;
                with_1._512_1_AvgNumBarsInLosers[0] = 0;
                with_1._200_0001_LT_GrossLoss[0] = 0;
                with_1._200_0002_LT_GrossProfit[0] = 0;
                // Long-side counts and commission include the first order only when its Quantita
                // is positive, and short-side ones only when it is negative. A zero Quantita adds
                // to neither the opened-trade counts nor the commissions.
                with_1._200_0003_LT_CommissionPaid[0] = FirstOreder.Quantita > 0 ? FirstOreder.Commission : 0;
                with_1._200_001_LT_TotalNetProfit[0] = 0;
                with_1._200_002_LT_OpenPositionPL[0] = 0;
                with_1._200_0021_LT_TotalOpenedTrade[0] = FirstOreder.Quantita > 0 ? 1 : 0;
                with_1._200_0022_LT_TotalClosedTrade[0] = 0;
                with_1._200_015_LT_NumberWinningTrade[0] = 0;
                with_1._200_016_LT_NumberLosingTrade[0] = 0;
                with_1._200_017_LT_LargestWinningTrade[0] = 0;
                with_1._200_018_LT_AverageWinningTrade[0] = 0;
                with_1._200_019_LT_AverageLoosingTrade[0] = 0;
                with_1._200_020_LT_RatioAvgWinAvgLoss[0] = 0;
                with_1._200_021_LT_ConsecutiveWinnerTrade[0] = 0;
                with_1._200_022_LT_MaxConsecutiveWinner[0] = 0;
                with_1._200_023_LT_NumBarsInWinnersTRADE[0] = 0;
                with_1._200_024_LT_NumBarsInLooserTRADE[0] = 0;
                with_1._200_025_LT_AvgNumBarsInWinners[0] = 0;
                with_1._200_026_LT_PercentProfitable[0] = 0;
                with_1._200_027_LT_LargestLosingTrade[0] = 0;
                with_1._200_028_LT_AverageTrade[0] = 0;
                with_1._200_029_LT_ConsecutiveLoserTrade[0] = 0;
                with_1._200_030_LT_MaxConsecutiveLosers[0] = 0;
                with_1._200_031_LT_AvgNumBarsInLosers[0] = 0;

                if (Math.Abs(DateAndTime.DateDiff(DateInterval.Second, FirstOreder.Data_Esecuzione_Segnale, DateAndTime.DateAdd(DateInterval.Minute, barduration, ___vCurrentBarData.Date), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)) < 2)
                    with_1._200_032_LT_MaxIntradayDrowdown[0] = 0;
                else
                    with_1._200_032_LT_MaxIntradayDrowdown[0] = with_1._000_1_QuantitaTOTInPortafoglio[0] > 0 ? (with_1._005_6_L_Min[0] - FirstOreder.Prezzo_Eseguito) * FirstOreder.PValue * with_1._000_1_QuantitaTOTInPortafoglio[0] : 0;
                with_1._200_033_LT_ProfictFactor[0] = 0;
                // Long quantity, contract count and investment value copy the overall ones when
                // the first order buys, and are 0 otherwise. The investment value is quantity x
                // PValue x price passed through ArroTond(2), and its maximum starts equal to it.
                with_1._200_0331_LT_MaxQtaTOTInLastTrade[0] = FirstOreder.Quantita > 0 ? with_1._000_1_QuantitaTOTInPortafoglio[0] : 0;
                with_1._200_034_LT_MaxNumContractHeld[0] = FirstOreder.Quantita > 0 ? FirstOreder.GetQuantitaTotale() : 0;
                with_1._200_03404_LT_ValoreInvestimento[0] = FirstOreder.Quantita > 0 ? (FirstOreder.GetQuantitaTotale() * FirstOreder.PValue * FirstOreder.Prezzo_Eseguito).ArroTond(2) : 0;
                with_1._200_03405_LT_maxValoreInvestimento[0] = with_1._200_03404_LT_ValoreInvestimento[0];
                with_1._200_035_LT_AccountSizeRequired[0] = _CapitaleIniziale;
                with_1._200_036_LT_ReturnOnAccount[0] = 0;
                with_1._201_0001_ST_GrossLoss[0] = 0;
                with_1._201_0002_ST_GrossProfit[0] = 0;
                // Short-side mirror of the long block above: each value is taken when Quantita is
                // negative and is 0 otherwise.
                with_1._201_0003_ST_CommissionPaid[0] = FirstOreder.Quantita < 0 ? FirstOreder.Commission : 0;
                with_1._201_001_ST_TotalNetProfit[0] = 0;
                with_1._201_002_ST_OpenPositionPL[0] = 0;
                with_1._201_0021_ST_TotalOpenedTrade[0] = FirstOreder.Quantita < 0 ? 1 : 0;
                with_1._201_0022_ST_TotalClosedTrade[0] = 0;
                with_1._201_015_ST_NumberWinningTrade[0] = 0;
                with_1._201_016_ST_NumberLosingTrade[0] = 0;
                with_1._201_017_ST_LargestWinningTrade[0] = 0;
                with_1._201_018_ST_AverageWinningTrade[0] = 0;
                with_1._201_019_ST_AverageLoosingTrade[0] = 0;
                with_1._201_020_ST_RatioAvgWinAvgLoss[0] = 0;
                with_1._201_021_ST_ConsecutiveWinnerTrade[0] = 0;
                with_1._201_022_ST_MaxConsecutiveWinner[0] = 0;
                with_1._201_023_ST_NumBarsInWinnersTRADE[0] = 0;
                with_1._201_024_ST_NumBarsInLooserTRADE[0] = 0;
                with_1._201_025_ST_AvgNumBarsInWinners[0] = 0;
                with_1._201_026_ST_PercentProfitable[0] = 0;
                with_1._201_027_ST_LargestLosingTrade[0] = 0;
                with_1._201_028_ST_AverageTrade[0] = 0;
                with_1._201_029_ST_ConsecutiveLoserTrade[0] = 0;
                with_1._201_030_ST_MaxConsecutiveLosers[0] = 0;
                with_1._201_031_ST_AvgNumBarsInLosers[0] = 0;

                if (Math.Abs(DateAndTime.DateDiff(DateInterval.Second, FirstOreder.Data_Esecuzione_Segnale, DateAndTime.DateAdd(DateInterval.Minute, barduration, ___vCurrentBarData.Date), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)) < 2)
                    with_1._201_032_ST_MaxIntradayDrowdown[0] = 0;
                else
                    with_1._201_032_ST_MaxIntradayDrowdown[0] = with_1._000_1_QuantitaTOTInPortafoglio[0] > 0 ? 0 : (with_1._005_5_H_Max[0] - FirstOreder.Prezzo_Eseguito) * FirstOreder.PValue * with_1._000_1_QuantitaTOTInPortafoglio[0];
                with_1._201_033_ST_ProfictFactor[0] = 0;
                with_1._201_0331_ST_MaxQtaTOTInLastTrade[0] = FirstOreder.Quantita < 0 ? with_1._000_1_QuantitaTOTInPortafoglio[0] : 0;
                with_1._201_034_ST_MaxNumContractHeld[0] = FirstOreder.Quantita < 0 ? FirstOreder.GetQuantitaTotale() : 0;
                with_1._201_03404_ST_ValoreInvestimento[0] = FirstOreder.Quantita < 0 ? (FirstOreder.GetQuantitaTotale() * FirstOreder.PValue * FirstOreder.Prezzo_Eseguito).ArroTond(2) : 0;
                with_1._201_03405_ST_maxValoreInvestimento[0] = with_1._201_03404_ST_ValoreInvestimento[0];
                with_1._201_035_ST_AccountSizeRequired[0] = _CapitaleIniziale;
                with_1._201_036_ST_ReturnOnAccount[0] = 0;
                with_1._551_1_NumberWinningTrade[0] = 0;
                with_1._551_2_NumberLosingTrade[0] = 0;
                with_1._552_1_AverageWinningTrade[0] = 0;
                with_1._552_2_AverageLoosingTrade[0] = 0;
                with_1._553_1_OneSTDEVWinningTrade[0] = 0;
                with_1._553_2_OneSTDEVLoosingTrade[0] = 0;
                with_1._553_3_AverageWinningTradePLUS1STDEV[0] = 0;
                with_1._553_4_AverageWinningTradeMINUS1STDEV[0] = 0;
                with_1._553_5_AverageLoosingTradePLUS1STDEV[0] = 0;
                with_1._553_6_AverageLoosingTradeMINUS1STDEV[0] = 0;
                with_1._554_1_LargestWinningTrade[0] = 0;
                with_1._554_2_LargestLoosingTrade[0] = 0;
                with_1._555_1_LargestWinningTradeOnTotalNetProfit[0] = 0;
                with_1._555_2_LargestLoosingTradeOnTotalNetProfit[0] = 0;
                with_1._556_1_CoefficientOfVariationWinningTrade[0] = 0;
                with_1._556_2_CoefficientOfVariationLosingTrade[0] = 0;
                with_1._557_1_SommaProfitConsecutivi[0] = 0;
                with_1._557_2_SommaLossConsecutivi[0] = 0;
                with_1._557_3_LargestConsecutiveWinningTrade[0] = 0;
                with_1._557_4_LargestConsecutiveLosingTrade[0] = 0;
                with_1._558_1_LargestConsecutiveWinningTradeOnTotalNetProfit[0] = 0;
                with_1._558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit[0] = 0;



                // Elapsed years, months, weeks and days run from the earliest bar Date to the date
                // of the latest trade's last sub-order.
                with_1._601_1_Years[0] = Func.FUNCTs.fn_601_1_Years(From, ___SubOrd.Date);
                with_1._602_1_Months[0] = Func.FUNCTs.fn_602_1_Months(From, ___SubOrd.Date);
                with_1._603_1_Weeks[0] = Func.FUNCTs.fn_603_1_Weeks(From, ___SubOrd.Date);
                with_1._604_1_Days[0] = Func.FUNCTs.fn_604_1_Days(From, ___SubOrd.Date);
                with_1._605_1_TimeInTheMarket[0] = new TimeSpan();
                with_1._605_2_PercentInTheMarket[0] = 0;
                // The span from the first bar to that sub-order is the only gap so far. So it is
                // at once the longest flat period and the running sum of flat periods, and the
                // average time between trades starts equal to it.
                with_1._605_3_LongestFlatPeriod[0] = ___SubOrd.Date.Subtract(From);
                with_1._605_4_SommatoriaFlatPeriod[0] = with_1._605_3_LongestFlatPeriod[0];
                with_1._605_5_SommatoriaFlatPeriod_WinTrades[0] = new TimeSpan();
                with_1._605_6_SommatoriaFlatPeriod_LoseTrades[0] = new TimeSpan();
                with_1._605_7_TimeIn_LoseTrades[0] = new TimeSpan();
                with_1._605_8_TimeIn_WinTrades[0] = new TimeSpan();
                with_1._606_1_AverageTimeInTrades[0] = new TimeSpan();
                with_1._607_1_AverageTimeBeatweenTrades[0] = with_1._605_4_SommatoriaFlatPeriod[0];
                with_1._607_2_AverageTimeInWinningTrades[0] = new TimeSpan();
                with_1._608_1_AverageTimeBeatweenWinningTrades[0] = new TimeSpan();
                with_1._609_1_AverageTimeInLoosingTrades[0] = new TimeSpan();
                with_1._610_1_AverageTimeBetweenLosingTrades[0] = new TimeSpan();
                // The duplicate counter starts at 1. The absolute equity maximum and minimum start
                // at the opening equity, so the first later row compares against the initial
                // capital.
                with_1._611_000_ContatoreDuplicazione[0] = 1;
                with_1._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[0] = false;
                with_1._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[0] = false;
                with_1._611_003_EquityAbsoluteMAX[0] = with_1._001_2_EquityLine[0];
                with_1._611_004_EquityAbsoluteMIN[0] = with_1._001_2_EquityLine[0];
                with_1._611_005_PrecedentEquity_ISPositivePeak[0] = false;
                with_1._611_006_PrecedentEquity_ISNegativePeak[0] = false;
                with_1._611_007_PrecedentLastPeak_UP_Date[0] = DateTime.MinValue;
                with_1._611_008_PrecedentLastPeak_DW_Date[0] = DateTime.MinValue;
                with_1._611_6_precedentContatorePeack_UP[0] = 0;
                with_1._611_7_precedentContatorePeack_DW[0] = 0;
                with_1._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS[0] = new TimeSpan();
                with_1._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS[0] = new TimeSpan();
                // Maximum equity run-up and drawdown start from the absolute extremes and the
                // capital, and here both extremes equal the capital. Their dates start at
                // DateTime.MinValue and their percentages at 0.
                with_1._612_1_MaximumEquityRunUpDAYLI[0] = Func.FUNCTs.fn_612_1_MaximumEquityRunUpDAYLI(with_1._611_003_EquityAbsoluteMAX[0], _CapitaleIniziale);
                with_1._613_1_MaximumEquityRunUpDAYLI_DATE[0] = DateTime.MinValue;
                with_1._614_1_MaximumEquityRunUpDAYLI_PERCENTUAL[0] = 0;
                with_1._615_1_MaximumEquityDrawdownDAYLI[0] = FUNCTs.fn_615_1_MaximumEquityDrawdownDAYLI(with_1._611_004_EquityAbsoluteMIN[0], _CapitaleIniziale);
                with_1._616_1_MaximumEquityDrawdownDAYLI_DATE[0] = DateTime.MinValue;
                with_1._617_1_MaximumEquityDrawdownDAYLI_PERCENTUAL[0] = 0;
            }
            else if (i > 0)
            {
                // Another name for Result; writes through it land on the caller's object.
                BackTestResults TempoBackTestResults;
                {
                    TempoBackTestResults = Result;

                    // Base figures: position, prices, realized and open profit, cumulative gross
                    // profit, gross loss and commission, net profit, and the equity line with its
                    // averages. Later calls read row i values set earlier in this same block, so
                    // the order of the statements matters.
                    if ((OptionsToCalc & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase)
                    {
                        // New total quantity from the previous total and the order's Quantita and
                        // LotSize. Most of the row reads both quantity [i - 1] and quantity [i],
                        // so this value must be set first.
                        TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i] = Func.FUNCTs.fn_000_1_QtaTotalePortafoglio(TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], OrderINLOOP.Quantita, OrderINLOOP.LotSize);

                        // The average entry price uses the previous average, the fill price,
                        // PValue and the position before and after the order. That is why it
                        // follows the quantity update.
                        TempoBackTestResults._000_2_PrezzoMedioDiCarico[i] = Func.FUNCTs.fn_000_2_PrezzoMedioDiCarico(OrderINLOOP.PValue, TempoBackTestResults._000_2_PrezzoMedioDiCarico[i - 1], OrderINLOOP.Prezzo_Eseguito, TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i]);
                        // Realized profit of this order is measured against the average price held
                        // before it, [i - 1], not against the one just updated. It also takes the
                        // position before and after the order.
                        TempoBackTestResults._000_3_CurrentPL[i] = Func.FUNCTs.fn_000_3_CurrentPL(TempoBackTestResults._000_2_PrezzoMedioDiCarico[i - 1], OrderINLOOP.Prezzo_Eseguito, TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i], OrderINLOOP.PValue);
                        // Closing quantity reads the previous position and the order. Two steps
                        // later, the average close price combines the previous progressive
                        // quantity and average with this fill and the new progressive quantity, so
                        // it must follow both progressive values.
                        TempoBackTestResults._000_4_QtaChiusura[i] = Func.FUNCTs.fn_000_4_QtaChiusura(TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], OrderINLOOP.Quantita, OrderINLOOP.LotSize);
                        TempoBackTestResults._000_5_PValue[i] = Func.FUNCTs.fn_000_5_PValue(OrderINLOOP.PValue);
                        TempoBackTestResults._000_6_QuantitaProgressivaChiusura[i] = Func.FUNCTs.fn_000_6_QuantitaProgressivaChiusura(TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], OrderINLOOP.GetQuantitaTotale(), TempoBackTestResults._000_6_QuantitaProgressivaChiusura[i - 1]);
                        TempoBackTestResults._000_7_PrezzoMedioDiChiusura[i] = Func.FUNCTs.fn_000_7_PrezzoMedioDiChiusura(TempoBackTestResults._000_6_QuantitaProgressivaChiusura[i - 1], TempoBackTestResults._000_7_PrezzoMedioDiChiusura[i - 1], OrderINLOOP.GetQuantitaTotale(), OrderINLOOP.Prezzo_Eseguito, TempoBackTestResults._000_6_QuantitaProgressivaChiusura[i]);
                        // The closed-trade flag compares the position before and after the order.
                        // The closed count and close date depend on it, and many later blocks
                        // branch on it, so it must stay ahead of them.
                        TempoBackTestResults._000_8_ClosedTradeVector[i] = Func.FUNCTs.fn_000_8_ClosedTradeVector(TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);


                        TempoBackTestResults._000_9_1_ClosedTradeCount[i] = Func.FUNCTs.fn_000_9_1_ClosedTradeCount(TempoBackTestResults._000_8_ClosedTradeVector[i], TempoBackTestResults._000_9_1_ClosedTradeCount[i - 1]);
                        TempoBackTestResults._000_9_ClosedTradeDate[i] = Func.FUNCTs.fn_000_9_ClosedTradeDate(TempoBackTestResults._000_8_ClosedTradeVector[i], OrderINLOOP.Data_Esecuzione_Segnale, TempoBackTestResults._000_9_ClosedTradeDate[i - 1]);
                        // Open profit values the new position at the current bar's Close against
                        // the new average price. The last block of the method values it again
                        // using the last bar.
                        TempoBackTestResults._002_1_OpenPositionPL[i] = Func.FUNCTs.fn_002_1_OpenPositionPL(___vCurrentBarData.Close, TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i], TempoBackTestResults._000_2_PrezzoMedioDiCarico[i], OrderINLOOP.PValue);
                        // Gross profit and gross loss add this order's realized profit to their
                        // previous values. Net profit is then built from them and from the
                        // cumulative commission, so these four statements keep this order.
                        TempoBackTestResults._003_1_GrossProfit[i] = Func.FUNCTs.fn_003_1_GrossProfit(TempoBackTestResults._003_1_GrossProfit[i - 1], TempoBackTestResults._000_3_CurrentPL[i]);
                        TempoBackTestResults._004_1_GrossLoss[i] = Func.FUNCTs.fn_004_1_GrossLoss(TempoBackTestResults._004_1_GrossLoss[i - 1], TempoBackTestResults._000_3_CurrentPL[i]);
                        TempoBackTestResults._031_1_CommissionPaid[i] = Func.FUNCTs.fn_031_1_CommissionPaid(OrderINLOOP.Commission, TempoBackTestResults._031_1_CommissionPaid[i - 1]);
                        TempoBackTestResults._001_1_TotalNetProfit[i] = Func.FUNCTs.fn_001_1_TotalNetProfit(TempoBackTestResults._004_1_GrossLoss[i], TempoBackTestResults._003_1_GrossProfit[i], TempoBackTestResults._031_1_CommissionPaid[i]);
                        // Equity is derived from net profit and the initial capital. The moving
                        // averages take the whole equity list with index i, so they must run after
                        // the equity update.
                        TempoBackTestResults._001_2_EquityLine[i] = FUNCTs.fn_001_2_EquityLine(TempoBackTestResults._001_1_TotalNetProfit[i], _CapitaleIniziale);
                        TempoBackTestResults._001_3_SMA_EquityLine[i] = Func.FUNCTs.fn_001_3_SMA_EquityLine(TempoBackTestResults._001_2_EquityLine, i);
                        TempoBackTestResults._001_4_EMA_EquityLine[i] = Func.FUNCTs.fn_001_4_EMA_EquityLine(TempoBackTestResults._001_4_EMA_EquityLine, TempoBackTestResults._001_2_EquityLine, i);
                    }

                    // Advanced figures run only when the base flag is also set, because they read
                    // base values of row i written in the block above.
                    if ((OptionsToCalc & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase && (OptionsToCalc & BeckTestEngineOptions.CalcoliAvanzati) == BeckTestEngineOptions.CalcoliAvanzati)
                    {
                        // Opened-trade count comes from the position before and after the order.
                        // The opening bar index and the trade change date then compare this count
                        // before and after, so they must follow it.
                        TempoBackTestResults._005_1_TotalOpenedTrade[i] = Func.FUNCTs.fn_005_1_TotalOpenedTrade_Ver2(TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i], TempoBackTestResults._005_1_TotalOpenedTrade[i - 1]);
                        // .005.1b_barIndexApertura
                        TempoBackTestResults._005_1b_barIndex_aperturaCurrentTrade[i] = Func.FUNCTs.fn_005_2_BarIndexApertura(Convert.ToInt32(TempoBackTestResults._005_1_TotalOpenedTrade[i]), Convert.ToInt32(TempoBackTestResults._005_1_TotalOpenedTrade[i - 1]), OrderINLOOP.BarIndex, TempoBackTestResults._005_1b_barIndex_aperturaCurrentTrade[i - 1]);
                        TempoBackTestResults._005_2_TotalTradeChangeDate[i] = Func.FUNCTs.fn_005_2_TotalTradeChangedDate(TempoBackTestResults._005_1_TotalOpenedTrade[i - 1], TempoBackTestResults._005_1_TotalOpenedTrade[i], TempoBackTestResults._005_2_TotalTradeChangeDate[i - 1], OrderINLOOP.Data_Esecuzione_Segnale);
                        // The largest quantity in the current trade uses both positions and both
                        // trade counts. The partial-close flag compares the two positions only.
                        TempoBackTestResults._005_3_MaxQtaTOTInLastTrade[i] = Func.FUNCTs.fn_005_3_MaxQtaTOTInCurrentTrade(TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i], TempoBackTestResults._005_1_TotalOpenedTrade[i - 1], TempoBackTestResults._005_1_TotalOpenedTrade[i], TempoBackTestResults._005_3_MaxQtaTOTInLastTrade[i - 1]);
                        TempoBackTestResults._005_4_ClosedPartialTradeVector[i] = Func.FUNCTs.fn_005_4_ClosedPartialTradeVector(TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i]);

                        // High and low for the current trade are read from the series itself. The
                        // inputs are the trade change date, the order date, the opening bar index,
                        // the order's BarIndex, the current Close and the previous row's extreme.
                        // The opening index and partial-close flag set just above feed both calls.
                        TempoBackTestResults._005_5_H_Max[i] = Func.FUNCTs.fn_005_5_H_Max(TempoBackTestResults._005_1_TotalOpenedTrade[i], TempoBackTestResults._005_1_TotalOpenedTrade[i - 1], TempoBackTestResults._005_4_ClosedPartialTradeVector[i], SerieFE.SerieDati, TempoBackTestResults._005_2_TotalTradeChangeDate[i], OrderINLOOP.Data_Esecuzione_Segnale, TempoBackTestResults._005_5_H_Max[i - 1], ___vCurrentBarData.Close, true, TempoBackTestResults._005_1b_barIndex_aperturaCurrentTrade[i], OrderINLOOP.BarIndex);
                        TempoBackTestResults._005_6_L_Min[i] = Func.FUNCTs.fn_005_6_L_Min(TempoBackTestResults._005_1_TotalOpenedTrade[i], TempoBackTestResults._005_1_TotalOpenedTrade[i - 1], TempoBackTestResults._005_4_ClosedPartialTradeVector[i], SerieFE.SerieDati, TempoBackTestResults._005_2_TotalTradeChangeDate[i], OrderINLOOP.Data_Esecuzione_Segnale, TempoBackTestResults._005_6_L_Min[i - 1], ___vCurrentBarData.Close, true, TempoBackTestResults._005_1b_barIndex_aperturaCurrentTrade[i], OrderINLOOP.BarIndex);
                        // Partial-close date, time in the partial trade, trade duration and total
                        // days in the strategy form a chain. Trade duration also reads the close
                        // date and closed flag from the base block.
                        TempoBackTestResults._005_7_ClosedPartialTradeDates[i] = Func.FUNCTs.fn_005_7_ClosedPartialTradeDates(TempoBackTestResults._005_4_ClosedPartialTradeVector[i], OrderINLOOP.Data_Esecuzione_Segnale);
                        TempoBackTestResults._005_8_TimeInPartialTrade[i] = Func.FUNCTs.fn_005_8_TimeInPartialTrade(TempoBackTestResults._005_2_TotalTradeChangeDate[i - 1], TempoBackTestResults._005_7_ClosedPartialTradeDates[i]);
                        TempoBackTestResults._005_9_TradeDuration[i] = Func.FUNCTs.fn_005_9_TradeDuration(TempoBackTestResults._005_2_TotalTradeChangeDate[i - 1], TempoBackTestResults._000_9_ClosedTradeDate[i], TempoBackTestResults._000_8_ClosedTradeVector[i]);
                        TempoBackTestResults._005_10_TotalDaysInStrategy[i] = Func.FUNCTs.fn_005_10_TotalDaysInStrategy(TempoBackTestResults._005_10_TotalDaysInStrategy[i - 1], TempoBackTestResults._005_9_TradeDuration[i]);
                        TempoBackTestResults._005_11_ClosedSubTradeCount[i] = Func.FUNCTs.fn_005_11_ClosedSubTradeCount(TempoBackTestResults._005_4_ClosedPartialTradeVector[i], Convert.ToInt32(TempoBackTestResults._005_11_ClosedSubTradeCount[i - 1]));
                        // Winning and losing counts take this order's realized profit. The bar
                        // counts then compare the count before and after and use the series
                        // between the previous trade change date and this order's date.
                        TempoBackTestResults._007_1_piramidingNumberWinningTrade[i] = Func.FUNCTs.fn_007_1_piramidingNumberWinningTrade(Convert.ToInt32(TempoBackTestResults._007_1_piramidingNumberWinningTrade[i - 1]), TempoBackTestResults._000_3_CurrentPL[i]);
                        TempoBackTestResults._007_2_NumberWinningBars[i] = Func.FUNCTs.fn_007_2_NumberWinningBars(Convert.ToInt32(TempoBackTestResults._007_1_piramidingNumberWinningTrade[i - 1]), TempoBackTestResults._007_1_piramidingNumberWinningTrade[i], TempoBackTestResults._005_2_TotalTradeChangeDate[i - 1], OrderINLOOP.Data_Esecuzione_Segnale, SerieFE);
                        TempoBackTestResults._007_3_TotalNumberWinningBars[i] = Func.FUNCTs.fn_007_3_TotalNumberWinningBars(Convert.ToInt32(TempoBackTestResults._007_2_NumberWinningBars[i - 1]), TempoBackTestResults._007_2_NumberWinningBars[i]);
                        TempoBackTestResults._008_1_piramidingNumberLosingTrade[i] = Func.FUNCTs.fn_008_1_piramidingNumberLoosingTrade(Convert.ToInt32(TempoBackTestResults._008_1_piramidingNumberLosingTrade[i - 1]), TempoBackTestResults._000_3_CurrentPL[i]);
                        TempoBackTestResults._008_2_NumberLosingBars[i] = Func.FUNCTs.fn_008_2_NumberLosingBars(Convert.ToInt32(TempoBackTestResults._008_1_piramidingNumberLosingTrade[i - 1]), TempoBackTestResults._008_1_piramidingNumberLosingTrade[i], TempoBackTestResults._005_2_TotalTradeChangeDate[i - 1], OrderINLOOP.Data_Esecuzione_Segnale, SerieFE);
                        TempoBackTestResults._008_3_TotalNumberLosingBars[i] = Func.FUNCTs.fn_008_3_TotalNumberLosingBars(Convert.ToInt32(TempoBackTestResults._008_2_NumberLosingBars[i - 1]), TempoBackTestResults._008_2_NumberLosingBars[i]);
                        // Percent profitable takes the winner count and the closed-trade count.
                        // The average win and loss take gross profit or gross loss with the
                        // matching count, and the ratio takes both averages, so these follow the
                        // counts.
                        TempoBackTestResults._006_1_piramidingPercentProfitable[i] = Func.FUNCTs.fn_006_1_piramidingPercentProfitable(TempoBackTestResults._007_1_piramidingNumberWinningTrade[i], TempoBackTestResults._000_9_1_ClosedTradeCount[i]);
                        TempoBackTestResults._009_1_piramidingLarghestWinningTrade[i] = Func.FUNCTs.fn_009_1_piramidingLargestWinningTrade(TempoBackTestResults._009_1_piramidingLarghestWinningTrade[i - 1], TempoBackTestResults._000_3_CurrentPL[i]);
                        TempoBackTestResults._010_1_piramidingLarghestLosingTrade[i] = Func.FUNCTs.fn_010_1_piramidingLargestLosingTrade(TempoBackTestResults._010_1_piramidingLarghestLosingTrade[i - 1], TempoBackTestResults._000_3_CurrentPL[i]);
                        TempoBackTestResults._011_1_piramidingAverageWinningTrade[i] = Func.FUNCTs.fn_011_1_piramidingAverageWinningTrade(TempoBackTestResults._003_1_GrossProfit[i], TempoBackTestResults._007_1_piramidingNumberWinningTrade[i]);
                        TempoBackTestResults._012_1_piramidingAverageLosingTrade[i] = Func.FUNCTs.fn_012_1_piramidingAverageLosingTrade(TempoBackTestResults._004_1_GrossLoss[i], TempoBackTestResults._008_1_piramidingNumberLosingTrade[i]);
                        TempoBackTestResults._013_1_piramidingRatioAvgWinAvgLoss[i] = Func.FUNCTs.fn_013_1_piramidingRatioAvgWinAvgLoss(TempoBackTestResults._011_1_piramidingAverageWinningTrade[i], TempoBackTestResults._012_1_piramidingAverageLosingTrade[i]);
                        // Consecutive winner and loser streaks take the realized profit, the
                        // previous streak and the partial-close flag. Each maximum then compares
                        // the new streak with the previous maximum.
                        TempoBackTestResults._014_1_piramidingConsecutiveWinnerTrade[i] = Func.FUNCTs.fn_014_1_piramidingConsecutiveWinnerTrade(TempoBackTestResults._000_3_CurrentPL[i], Convert.ToInt32(TempoBackTestResults._014_1_piramidingConsecutiveWinnerTrade[i - 1]), TempoBackTestResults._005_4_ClosedPartialTradeVector[i]);
                        TempoBackTestResults._014_2_piramidingMaxConsecutiveWinner[i] = Func.FUNCTs.fn_014_2_piramidingMaxConsecutiveWinner(Convert.ToInt32(TempoBackTestResults._014_1_piramidingConsecutiveWinnerTrade[i]), Convert.ToInt32(TempoBackTestResults._014_2_piramidingMaxConsecutiveWinner[i - 1]));
                        TempoBackTestResults._015_1_piramidingConsecutiveLoserTrade[i] = Func.FUNCTs.fn_015_1_piramidingConsecutiveLoserTrade(TempoBackTestResults._000_3_CurrentPL[i], Convert.ToInt32(TempoBackTestResults._015_1_piramidingConsecutiveLoserTrade[i - 1]), TempoBackTestResults._005_4_ClosedPartialTradeVector[i]);
                        TempoBackTestResults._015_2_piramidingMaxConsecutiveLosers[i] = Func.FUNCTs.fn_015_2_piramidingMaxConsecutiveLosers(Convert.ToInt32(TempoBackTestResults._015_1_piramidingConsecutiveLoserTrade[i]), Convert.ToInt32(TempoBackTestResults._015_2_piramidingMaxConsecutiveLosers[i - 1]));
                        // Average bars in winners and losers take the count before and after, the
                        // previous average and the running bar total, so they follow the count and
                        // bar steps above.
                        TempoBackTestResults._016_1_piramidingAvgNumBarsInWinners[i] = Func.FUNCTs.fn_016_1_piramidingAvgNumBarsInWinners(TempoBackTestResults._007_1_piramidingNumberWinningTrade[i - 1], TempoBackTestResults._007_1_piramidingNumberWinningTrade[i], TempoBackTestResults._016_1_piramidingAvgNumBarsInWinners[i - 1], TempoBackTestResults._007_3_TotalNumberWinningBars[i]);
                        TempoBackTestResults._017_1_piramidingAvgNumBarsInLosers[i] = Func.FUNCTs.fn_017_1_piramidingAvgNumBarsInLosers(TempoBackTestResults._008_1_piramidingNumberLosingTrade[i - 1], TempoBackTestResults._008_1_piramidingNumberLosingTrade[i], TempoBackTestResults._017_1_piramidingAvgNumBarsInLosers[i - 1], TempoBackTestResults._008_3_TotalNumberLosingBars[i]);
                        // Intraday drawdown uses the new high, low and average price, but the
                        // position held before the order. It also takes the signal type, the fill
                        // price and the previous row's value.
                        TempoBackTestResults._018_1_MaxIntradayDrowdown[i] = Func.FUNCTs.fn_018_1_MaxIntradayDrowdown(TempoBackTestResults._005_6_L_Min[i], TempoBackTestResults._005_5_H_Max[i], TempoBackTestResults._000_2_PrezzoMedioDiCarico[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], OrderINLOOP.PValue, TempoBackTestResults._018_1_MaxIntradayDrowdown[i - 1], OrderINLOOP.SignalType, OrderINLOOP.Prezzo_Eseguito);
                        // Profit factor, largest contract count, investment value with its
                        // maximum, and return on account all read values set earlier in this row.
                        TempoBackTestResults._019_1_ProfictFactor[i] = Func.FUNCTs.fn_019_1_ProfictFactor(TempoBackTestResults._003_1_GrossProfit[i], TempoBackTestResults._004_1_GrossLoss[i]);
                        TempoBackTestResults._020_1_MaxNumContractHeld[i] = Func.FUNCTs.fn_020_1_MaxNumContractHeld(TempoBackTestResults._020_1_MaxNumContractHeld[i - 1], TempoBackTestResults._005_3_MaxQtaTOTInLastTrade[i]);
                        TempoBackTestResults._021_1_ValoreInvestimento[i] = Func.FUNCTs.fn_021_1_ValoreInvestimento(TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i], TempoBackTestResults._000_2_PrezzoMedioDiCarico[i], OrderINLOOP.PValue);
                        TempoBackTestResults._021_2_maxValoreInvestimento[i] = Func.FUNCTs.fn_021_2_maxValoreInvestimento(TempoBackTestResults._021_2_maxValoreInvestimento[i - 1], TempoBackTestResults._021_1_ValoreInvestimento[i]);
                        TempoBackTestResults._022_1_ReturnOnAccount[i] = Func.FUNCTs.fn_022_1_ReturnOnAccount(TempoBackTestResults._018_1_MaxIntradayDrowdown[i], TempoBackTestResults._001_1_TotalNetProfit[i]);
                        // The fill's percent profit compares the fill price with the new average
                        // price for the position held before it. The per-trade percent uses the
                        // average entry and average close prices.
                        TempoBackTestResults._023_1_percProfit[i] = Func.FUNCTs.fn_023_1_percprofit(TempoBackTestResults._005_4_ClosedPartialTradeVector[i], OrderINLOOP.Prezzo_Eseguito, TempoBackTestResults._000_2_PrezzoMedioDiCarico[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        TempoBackTestResults._023_2_percProfitTRADE[i] = Func.FUNCTs.fn_023_2_percprofitTRADE(TempoBackTestResults._000_2_PrezzoMedioDiCarico[i], TempoBackTestResults._000_7_PrezzoMedioDiChiusura[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i]);
                        TempoBackTestResults._024_1_CumProfit[i] = Func.FUNCTs.fn_024_1_CumProfit(TempoBackTestResults._024_1_CumProfit[i - 1], TempoBackTestResults._000_3_CurrentPL[i]);
                        // Run-up and drawdown of this order take the same inputs: partial-close
                        // flag, previous position, high and low, the previous row's average price
                        // and PValue, the closing quantity, the signal type and the fill price.
                        // The long and short drawdown lists then take the previous position and
                        // their own earlier values.
                        TempoBackTestResults._025_1_RunUp[i] = Func.FUNCTs.fn_025_1_RunUp(TempoBackTestResults._005_4_ClosedPartialTradeVector[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], TempoBackTestResults._005_5_H_Max[i], TempoBackTestResults._005_6_L_Min[i], TempoBackTestResults._000_2_PrezzoMedioDiCarico[i - 1], TempoBackTestResults._000_4_QtaChiusura[i], TempoBackTestResults._000_5_PValue[i - 1], OrderINLOOP.SignalType, OrderINLOOP.Prezzo_Eseguito);
                        TempoBackTestResults._025_2_SommaRunUp[i] = Func.FUNCTs.fn_025_2_SommaRunUp(TempoBackTestResults._025_2_SommaRunUp[i - 1], TempoBackTestResults._025_1_RunUp[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i]);
                        TempoBackTestResults._026_1_DrowDown[i] = Func.FUNCTs.fn_026_1_DrowDown(TempoBackTestResults._005_4_ClosedPartialTradeVector[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], TempoBackTestResults._005_5_H_Max[i], TempoBackTestResults._005_6_L_Min[i], TempoBackTestResults._000_2_PrezzoMedioDiCarico[i - 1], TempoBackTestResults._000_4_QtaChiusura[i], TempoBackTestResults._000_5_PValue[i - 1], OrderINLOOP.SignalType, OrderINLOOP.Prezzo_Eseguito);
                        TempoBackTestResults._026_1_1_LT_DrowDown[i] = Func.FUNCTs.fn_026_1_1_LT_DrowDown(TempoBackTestResults._005_4_ClosedPartialTradeVector[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], TempoBackTestResults._026_1_1_LT_DrowDown[i - 1], TempoBackTestResults._026_1_DrowDown[i]);
                        TempoBackTestResults._026_1_2_ST_DrowDown[i] = Func.FUNCTs.fn_026_1_2_ST_DrowDown(TempoBackTestResults._005_4_ClosedPartialTradeVector[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], TempoBackTestResults._026_1_2_ST_DrowDown[i - 1], TempoBackTestResults._026_1_DrowDown[i]);
                        TempoBackTestResults._021_3_AccountSizeRequired[i] = Convert.ToDouble(Func.FUNCTs.fn_021_3_AccountSizeRequired(_CapitaleIniziale, TempoBackTestResults._001_1_TotalNetProfit[i], TempoBackTestResults._026_1_DrowDown[i], TempoBackTestResults._021_3_AccountSizeRequired[i - 1]));
                        TempoBackTestResults._026_2_SommaDrowDown[i] = Func.FUNCTs.fn_026_2_SommaDrowDown(TempoBackTestResults._026_2_SommaDrowDown[i - 1], TempoBackTestResults._026_1_DrowDown[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i]);
                        // Entry and exit efficiency read the closed flag, the closing quantities,
                        // high, low and the average prices. Total efficiency combines the two, so
                        // it must come last.
                        TempoBackTestResults._027_1_EntryEfficiency[i] = Func.FUNCTs.fn_027_1_EntryEfficiency(TempoBackTestResults._000_8_ClosedTradeVector[i], TempoBackTestResults._000_4_QtaChiusura[i], TempoBackTestResults._005_5_H_Max[i], TempoBackTestResults._005_6_L_Min[i], TempoBackTestResults._000_2_PrezzoMedioDiCarico[i]);
                        TempoBackTestResults._028_1_ExitEfficiency[i] = Func.FUNCTs.fn_028_1_ExitEfficiency(TempoBackTestResults._000_8_ClosedTradeVector[i], TempoBackTestResults._000_6_QuantitaProgressivaChiusura[i], TempoBackTestResults._005_5_H_Max[i], TempoBackTestResults._005_6_L_Min[i], TempoBackTestResults._000_7_PrezzoMedioDiChiusura[i]);
                        TempoBackTestResults._029_1_TotalEfficyency[i] = Func.FUNCTs.fn_029_1_TotalEfficyency(TempoBackTestResults._027_1_EntryEfficiency[i], TempoBackTestResults._028_1_ExitEfficiency[i]);
                        // Interest earned takes the rate TassoDiInteressePercentuale, the capital,
                        // the span from the first bar to this order, and the days in the strategy.
                        TempoBackTestResults._030_1_InterestEarned[i] = Func.FUNCTs.fn_030_1_InterestEarned(TassoDiInteressePercentuale, _CapitaleIniziale, From, OrderINLOOP.Data_Esecuzione_Segnale, TempoBackTestResults._005_10_TotalDaysInStrategy[i]);
                        TempoBackTestResults._033_1_ReturnOnInitialCapital[i] = Func.FUNCTs.fn_033_1_ReturnOnInitialCapital(TempoBackTestResults._001_1_TotalNetProfit[i], _CapitaleIniziale);
                        // This helper, like the others in this block that are called with no
                        // arguments, gets nothing from the row. What they return cannot depend on
                        // this order or bar.
                        TempoBackTestResults._034_1_SharpyRatio[i] = Func.FUNCTs.fn_034_1_SharpyRatio();
                        TempoBackTestResults._035_1_AnnualRateOfReturn[i] = Func.FUNCTs.fn_035_1_AnnualRateOfReturn(From, OrderINLOOP.Data_Esecuzione_Segnale, TempoBackTestResults._033_1_ReturnOnInitialCapital[i]);
                        TempoBackTestResults._036_1_ReturnRetracementRatio[i] = Func.FUNCTs.fn_036_1_ReturnRetracementRatio();
                        TempoBackTestResults._037_1_ReturnOnMaxDorwDown[i] = Func.FUNCTs.fn_037_1_ReturnOnMaxDrowDown(TempoBackTestResults._001_1_TotalNetProfit[i], TempoBackTestResults._018_1_MaxIntradayDrowdown[i]);
                        TempoBackTestResults._038_1_KRatio[i] = Func.FUNCTs.fn_038_1_KRatio();
                        // Buy-and-hold compares the first bar's Close with the current bar's
                        // Close.
                        TempoBackTestResults._039_1_BuyHoldReturn[i] = Func.FUNCTs.fn_039_1_BuyHoldReturn(BarFrom.Close, ___vCurrentBarData.Close);
                        TempoBackTestResults._040_1_RINAIndex[i] = Func.FUNCTs.fn_040_1_RINAIndex();

                        TempoBackTestResults._041_1_CumulativeReturn[i] = Func.FUNCTs.fn_041_1_CumulativeReturn();
                        TempoBackTestResults._042_1_PercentInTheMarket[i] = Func.FUNCTs.fn_042_1_PercentInTheMarket();

                        TempoBackTestResults._044_1_SelectNetProfit[i] = Func.FUNCTs.fn_044_1_SelectNetProfit();
                        // Adjusted gross profit and loss take the winner or loser count together
                        // with the matching average. The adjusted profit factor and adjusted net
                        // profit then take both adjusted values.
                        TempoBackTestResults._045_1_AdjustedGrossProfit[i] = Func.FUNCTs.fn_045_1_AdjustedGrossProfit(TempoBackTestResults._007_1_piramidingNumberWinningTrade[i], TempoBackTestResults._011_1_piramidingAverageWinningTrade[i]);
                        TempoBackTestResults._046_1_SelectGrossProfit[i] = Func.FUNCTs.fn_046_1_SelectGrossProfit();
                        TempoBackTestResults._047_1_AdjustedGrossLoss[i] = Func.FUNCTs.fn_047_1_AdjustedGrossLoss(TempoBackTestResults._008_1_piramidingNumberLosingTrade[i], TempoBackTestResults._012_1_piramidingAverageLosingTrade[i]);
                        TempoBackTestResults._048_1_SelectGrossLoss[i] = Func.FUNCTs.fn_048_1_SelectGrossLoss();
                        // Average trade takes net profit, the closed sub-trade count, the
                        // partial-close flag and its own previous value.
                        TempoBackTestResults._049_1_piramidingAverageTrade[i] = Func.FUNCTs.fn_049_1_piramidingAverageTrade(TempoBackTestResults._001_1_TotalNetProfit[i], TempoBackTestResults._005_11_ClosedSubTradeCount[i], TempoBackTestResults._005_4_ClosedPartialTradeVector[i], TempoBackTestResults._049_1_piramidingAverageTrade[i - 1]);
                        TempoBackTestResults._049_2_AdjustedProfictFactor[i] = Func.FUNCTs.fn_049_2_AdjustedProfictFactor(TempoBackTestResults._045_1_AdjustedGrossProfit[i], TempoBackTestResults._047_1_AdjustedGrossLoss[i]);
                        TempoBackTestResults._049_3_AdjustedNetProfit[i] = Func.FUNCTs.fn_049_3_AdjustedNetProfit(TempoBackTestResults._045_1_AdjustedGrossProfit[i], TempoBackTestResults._047_1_AdjustedGrossLoss[i]);
                        TempoBackTestResults._050_1_AVGTradeSTDDEV[i] = Func.FUNCTs.fn_050_1_AVGTradeSTDDEV();
                        TempoBackTestResults._051_1_1STDDeviationSTDEV_1VAL[i] = Func.FUNCTs.fn_051_1_1STDDeviationSTDEV_1VAL();
                        TempoBackTestResults._051_2_1STDDeviationSTDEV_2VAL[i] = Func.FUNCTs.fn_051_2_1STDDeviationSTDEV_2VAL();
                        TempoBackTestResults._052_1_CoefficientOfVariation[i] = Func.FUNCTs.fn_052_1_CoefficientOfVariation();
                        // Largest run-up and largest drawdown compare this order's value with the
                        // previous maximum. Their averages take the running sums with the
                        // opened-trade count.
                        TempoBackTestResults._053_1_MaximumRunUp[i] = Func.FUNCTs.fn_053_1_MaxRunUp(TempoBackTestResults._053_1_MaximumRunUp[i - 1], TempoBackTestResults._025_1_RunUp[i]);
                        TempoBackTestResults._054_1_AverageRunUp[i] = Func.FUNCTs.fn_054_1_AverageRunUp(TempoBackTestResults._025_2_SommaRunUp[i], TempoBackTestResults._005_1_TotalOpenedTrade[i]);

                        TempoBackTestResults._055_1_1StdDeviationSTDDEVRunUp[i] = Func.FUNCTs.fn_055_1_1StdDeviationSTDDEVRunUp();
                        TempoBackTestResults._055_2_1StdDeviationSTDDEVRunUp_DATE[i] = Func.FUNCTs.fn_055_2_1StdDeviationSTDDEVRunUp_DATE();

                        TempoBackTestResults._056_1_1AvgTradeSTDDEVRunUp_1VAL[i] = Func.FUNCTs.fn_056_1_1AvgTradeSTDDEVRunUp_1VAL();
                        TempoBackTestResults._056_2_1AvgTradeSTDDEVRunUp_2VAL[i] = Func.FUNCTs.fn_056_2_1AvgTradeSTDDEVRunUp_2VAL();
                        TempoBackTestResults._057_1_CoefficientOfVariationRunUp[i] = Func.FUNCTs.fn_057_1_CoefficientOfVariationRunUp_1VAL();
                        TempoBackTestResults._058_1_MaximumDrowDown[i] = Func.FUNCTs.fn_058_1_MaxDrowDown(TempoBackTestResults._058_1_MaximumDrowDown[i - 1], TempoBackTestResults._026_1_DrowDown[i]);
                        TempoBackTestResults._059_1_AverageDrowDown[i] = Func.FUNCTs.fn_059_1_AverageDrowDown(TempoBackTestResults._026_2_SommaDrowDown[i], TempoBackTestResults._005_1_TotalOpenedTrade[i]);

                        TempoBackTestResults._060_1_1StdDeviationSTDDEVDrawdown[i] = Func.FUNCTs.fn_060_1_1StdDeviationSTDDEVDrawdown();
                        TempoBackTestResults._060_2_1StdDeviationSTDDEVDrawdown_DATE[i] = Func.FUNCTs.fn_060_2_1StdDeviationSTDDEVDrawdown_DATE();
                        TempoBackTestResults._061_1_AvgTrade1STDDEVDrawdown_1VAL[i] = Func.FUNCTs.fn_061_1_AvgTrade1STDDEVDrawdown_1VAL();
                        TempoBackTestResults._061_2_AvgTrade1STDDEVDrawdown_2VAL[i] = Func.FUNCTs.fn_061_1_AvgTrade1STDDEVDrawdown_1VAL();
                        TempoBackTestResults._062_1_CoefficientOfVariation[i] = Func.FUNCTs.fn_062_1_CoefficientOfVariation();
                        // Net profit is set against the largest losing trade and against the
                        // intraday drawdown.
                        TempoBackTestResults._063_NetProfit_on_LargestLoss[i] = Func.FUNCTs.fn_063_1_NetProfit_on_LargestLoss(TempoBackTestResults._001_1_TotalNetProfit[i], TempoBackTestResults._010_1_piramidingLarghestLosingTrade[i]);
                        TempoBackTestResults._064_1_NetProfit_on_MaxDrowDown[i] = Func.FUNCTs.fn_064_1_NetProfit_on_MaxDrowDown(TempoBackTestResults._001_1_TotalNetProfit[i], TempoBackTestResults._018_1_MaxIntradayDrowdown[i]);
                        TempoBackTestResults._065_1_AdjNetPrftLargestLoss[i] = Func.FUNCTs.fn_065_1_AdjNetPrftLargestLoss();
                        TempoBackTestResults._066_1_AdjNetPrftMaxDrawdown[i] = Func.FUNCTs.fn_066_1_AdjNetPrftMaxDrawdown();

                        TempoBackTestResults._067_1_OutlierTrades[i] = Func.FUNCTs.fn_067_1_OutlierTrades();
                        TempoBackTestResults._068_1_PositiveOutliers_TOTALTRADES[i] = Func.FUNCTs.fn_068_1_PositiveOutliers_TOTALTRADES();
                        TempoBackTestResults._068_2_PositiveOutliers_PROFITLOSS[i] = Func.FUNCTs.fn_068_2_PositiveOutliers_PROFILOSS();
                        TempoBackTestResults._069_1_NegativeNutliers_TOTALTRADES[i] = Func.FUNCTs.fn_069_1_NegativeNutliers_TOTALTRADES();
                        TempoBackTestResults._069_2_NegativeNutliers_PROFITLOSS[i] = Func.FUNCTs.fn_069_2_NegativeNutliers_PROFITLOSS();
                        TempoBackTestResults._070_1_TotalOutliers_TOTALTRADES[i] = Func.FUNCTs.fn_070_1_TotalOutliers_TOTALTRADES();
                        TempoBackTestResults._070_2_TotalOutliers_PROFITLOSS[i] = Func.FUNCTs.fn_070_2_TotalOutliers_PROFITLOSS();
                        TempoBackTestResults._083_1_NON_IMPLEMENTARE[i] = Func.FUNCTs.fn_083_1_NON_IMPLEMENTARE();
                        TempoBackTestResults._085_1_YTD[i] = Func.FUNCTs.fn_085_1_YTD();

                        // The newest trade's last sub-order receives this row's drawdown, realized
                        // profit and run-up. The base block at the end of the method may replace
                        // run-up and drawdown in the lists for the last row. The sub-order keeps
                        // the values written here.
                        TradingObjects.SubOrder SubOrd = ___TRADE.LinkedSubOrder.Last();

                        SubOrd.DrawDown = TempoBackTestResults._026_1_DrowDown[i];
                        SubOrd.Profit = TempoBackTestResults._000_3_CurrentPL[i];
                        SubOrd.RunUp = TempoBackTestResults._025_1_RunUp[i];
                        // Commission is added to the all-trades total and to either the long or
                        // the short total. The side comes from the newest trade, not from the sign
                        // of this order. The other side is copied forward, so both lists get a
                        // value for row i.
                        TempoBackTestResults._003_2_AllTradeCommission[i] = TempoBackTestResults._003_2_AllTradeCommission[i - 1] + OrderINLOOP.Commission;
                        if (___TRADE.IsLongTrade)
                        {
                            TempoBackTestResults._003_3_LongTradeCommission[i] = TempoBackTestResults._003_3_LongTradeCommission[i - 1] + OrderINLOOP.Commission;
                            TempoBackTestResults._003_4_ShortTradeCommission[i] = TempoBackTestResults._003_4_ShortTradeCommission[i - 1];
                        }
                        else
                        {
                            TempoBackTestResults._003_4_ShortTradeCommission[i] = TempoBackTestResults._003_4_ShortTradeCommission[i - 1] + OrderINLOOP.Commission;
                            TempoBackTestResults._003_3_LongTradeCommission[i] = TempoBackTestResults._003_3_LongTradeCommission[i - 1];
                        }

                        // Calcolo nuovamente gli indicatori del Trade in lavorazione
                        if (TempoBackTestResults._000_8_ClosedTradeVector[i])
                            ___TRADE.Calcola(TempoBackTestResults._023_2_percProfitTRADE[i], TempoBackTestResults._027_1_EntryEfficiency[i], TempoBackTestResults._028_1_ExitEfficiency[i], TempoBackTestResults._029_1_TotalEfficyency[i], SerieFE);

                        // Trade-level winner and loser counts, largest win, averages and streaks
                        // read the closed flag together with the trade's Profit. The averages take
                        // the overall gross profit and loss with these trade counts.
                        TempoBackTestResults._500_1_NumberWinningTrade[i] = Func.FUNCTs.fn_500_1_NumberWinningTrade(Convert.ToInt32(TempoBackTestResults._500_1_NumberWinningTrade[i - 1]), TempoBackTestResults._000_8_ClosedTradeVector[i], ___TRADE.Profit);
                        TempoBackTestResults._500_2_NumberLosingTrade[i] = Func.FUNCTs.fn_500_2_NumberLosingTrade(Convert.ToInt32(TempoBackTestResults._500_2_NumberLosingTrade[i - 1]), TempoBackTestResults._000_8_ClosedTradeVector[i], ___TRADE.Profit);
                        TempoBackTestResults._501_1_LargestWinningTrade[i] = Func.FUNCTs.fn_501_1_LargestWinningTrade(TempoBackTestResults._501_1_LargestWinningTrade[i - 1], TempoBackTestResults._000_8_ClosedTradeVector[i], ___TRADE.Profit);
                        TempoBackTestResults._502_1_AverageWinningTrade[i] = Func.FUNCTs.fn_502_1_AverageWinningTrade(TempoBackTestResults._003_1_GrossProfit[i], TempoBackTestResults._500_1_NumberWinningTrade[i]);
                        TempoBackTestResults._502_2_AveragLoosingTrade[i] = Func.FUNCTs.fn_502_2_AveragLoosingTrade(TempoBackTestResults._004_1_GrossLoss[i], TempoBackTestResults._500_2_NumberLosingTrade[i]);
                        TempoBackTestResults._503_1_RatioAvgWinAvgLoss[i] = Func.FUNCTs.fn_503_1_RatioAvgWinAvgLoss(TempoBackTestResults._502_1_AverageWinningTrade[i], TempoBackTestResults._502_2_AveragLoosingTrade[i]);

                        TempoBackTestResults._504_1_ConsecutiveWinner[i] = Func.FUNCTs.fn_504_1_ConsecutiveWinnerTrade(___TRADE.Profit, Convert.ToInt32(TempoBackTestResults._504_1_ConsecutiveWinner[i - 1]), TempoBackTestResults._000_8_ClosedTradeVector[i]);
                        TempoBackTestResults._504_2_MaxConsecutiveWinner[i] = Func.FUNCTs.fn_504_2_MaxConsecutiveWinner(Convert.ToInt32(TempoBackTestResults._504_1_ConsecutiveWinner[i]), Convert.ToInt32(TempoBackTestResults._504_2_MaxConsecutiveWinner[i - 1]));
                        TempoBackTestResults._504_3_NumBarsInWinnersTRADE[i] = Func.FUNCTs.fn_504_3_NumBarsInWinnersTRADE(TempoBackTestResults._000_8_ClosedTradeVector[i], Convert.ToInt32(TempoBackTestResults._504_3_NumBarsInWinnersTRADE[i - 1]), ___TRADE.NumBars, ___TRADE.Profit);
                        TempoBackTestResults._504_4_NumBarsInLooserTRADE[i] = Func.FUNCTs.fn_504_4_NumBarsInLooserTRADE(TempoBackTestResults._000_8_ClosedTradeVector[i], Convert.ToInt32(TempoBackTestResults._504_4_NumBarsInLooserTRADE[i - 1]), ___TRADE.NumBars, ___TRADE.Profit);
                        TempoBackTestResults._505_1_AvgNumBarsInWinners[i] = Func.FUNCTs.fn_505_1_AvgNumBarsInWinners(Convert.ToInt32(TempoBackTestResults._500_1_NumberWinningTrade[i]), Convert.ToInt32(TempoBackTestResults._500_1_NumberWinningTrade[i - 1]), TempoBackTestResults._505_1_AvgNumBarsInWinners[i - 1], TempoBackTestResults._504_3_NumBarsInWinnersTRADE[i], TempoBackTestResults._000_8_ClosedTradeVector[i]);

                        TempoBackTestResults._506_1_PercentProfitable[i] = Func.FUNCTs.fn_506_1_PercentProfitable(TempoBackTestResults._500_1_NumberWinningTrade[i], TempoBackTestResults._005_1_TotalOpenedTrade[i]);
                        // The closed flag is passed as an int here: -1 when the trade closed on
                        // this row, and 0 otherwise.
                        TempoBackTestResults._508_1_LargestLosingTrade[i] = Func.FUNCTs.fn_508_1_LargestLosingTrade(TempoBackTestResults._508_1_LargestLosingTrade[i - 1], (TempoBackTestResults._000_8_ClosedTradeVector[i] == true ? -1 : 0), ___TRADE.Profit);
                        // Average trade takes total net profit, the opened-trade count, its
                        // previous value and the same -1 or 0 closed marker.
                        TempoBackTestResults._510_1_AverageTrade[i] = Func.FUNCTs.fn_510_1_AverageTrade(TempoBackTestResults._001_1_TotalNetProfit[i], Convert.ToInt32(TempoBackTestResults._005_1_TotalOpenedTrade[i]), TempoBackTestResults._510_1_AverageTrade[i - 1], (TempoBackTestResults._000_8_ClosedTradeVector[i] == true ? -1 : 0));
                        TempoBackTestResults._511_1_ConsecutiveLoserTrade[i] = Func.FUNCTs.fn_511_1_ConsecutiveLoserTrade(___TRADE.Profit, Convert.ToInt32(TempoBackTestResults._511_1_ConsecutiveLoserTrade[i - 1]), TempoBackTestResults._000_8_ClosedTradeVector[i]);
                        TempoBackTestResults._511_2_MaxConsecutiveLosers[i] = Func.FUNCTs.fn_511_2_MaxConsecutiveLosers(Convert.ToInt32(TempoBackTestResults._511_1_ConsecutiveLoserTrade[i]), Convert.ToInt32(TempoBackTestResults._511_2_MaxConsecutiveLosers[i - 1]));
                        TempoBackTestResults._512_1_AvgNumBarsInLosers[i] = Func.FUNCTs.fn_512_1_AvgNumBarsInLosers(TempoBackTestResults._500_2_NumberLosingTrade[i], TempoBackTestResults._500_2_NumberLosingTrade[i - 1], TempoBackTestResults._512_1_AvgNumBarsInLosers[i - 1], TempoBackTestResults._504_4_NumBarsInLooserTRADE[i], TempoBackTestResults._000_8_ClosedTradeVector[i]);

                        // Long-side gross loss, gross profit and commission take the position held
                        // before the order, alongside this order's realized profit or commission.
                        TempoBackTestResults._200_0001_LT_GrossLoss[i] = Func.FUNCTs.fn_200_0001_LT_GrossLoss(TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], TempoBackTestResults._200_0001_LT_GrossLoss[i - 1], TempoBackTestResults._000_3_CurrentPL[i]);
                        TempoBackTestResults._200_0002_LT_GrossProfit[i] = Func.FUNCTs.fn_200_0002_LT_GrossProfit(TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], TempoBackTestResults._200_0002_LT_GrossProfit[i - 1], TempoBackTestResults._000_3_CurrentPL[i]);
                        TempoBackTestResults._200_0003_LT_CommissionPaid[i] = Func.FUNCTs.fn_200_0003_LT_CommissionPaid(OrderINLOOP.Commission, TempoBackTestResults._200_0003_LT_CommissionPaid[i - 1], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], OrderINLOOP.Quantita);
                        TempoBackTestResults._200_001_LT_TotalNetProfit[i] = Func.FUNCTs.fn_200_001_LT_TotalNetProfit(TempoBackTestResults._200_0001_LT_GrossLoss[i], TempoBackTestResults._200_0002_LT_GrossProfit[i], TempoBackTestResults._200_0003_LT_CommissionPaid[i]);
                        // Long and short open profit use the current bar's Close with the new
                        // position and average price, just like the overall figure. The end of the
                        // method values both again using the last bar.
                        TempoBackTestResults._200_002_LT_OpenPositionPL[i] = Func.FUNCTs.fn_200_002_LT_OpenPositionPL(___vCurrentBarData.Close, TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i], TempoBackTestResults._000_2_PrezzoMedioDiCarico[i], OrderINLOOP.PValue);
                        // Long opened trades take the overall opened count before and after, the
                        // new position, and the previous long count.
                        TempoBackTestResults._200_0021_LT_TotalOpenedTrade[i] = Func.FUNCTs.fn_200_0021_LT_TotalOpenedTrade(TempoBackTestResults._005_1_TotalOpenedTrade[i - 1], TempoBackTestResults._005_1_TotalOpenedTrade[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i], TempoBackTestResults._200_0021_LT_TotalOpenedTrade[i - 1]);
                        TempoBackTestResults._200_015_LT_NumberWinningTrade[i] = Func.FUNCTs.fn_200_015_LT_NumberWinningTrade(Convert.ToInt32(TempoBackTestResults._200_015_LT_NumberWinningTrade[i - 1]), TempoBackTestResults._000_8_ClosedTradeVector[i], ___TRADE.Profit, TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        TempoBackTestResults._200_016_LT_NumberLosingTrade[i] = Func.FUNCTs.fn_200_016_LT_NumberLosingTrade(Convert.ToInt32(TempoBackTestResults._200_016_LT_NumberLosingTrade[i - 1]), TempoBackTestResults._000_8_ClosedTradeVector[i], ___TRADE.Profit, TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        // Closed long trades are the sum of long winners and long losers; the
                        // value is not taken from the overall closed count.
                        TempoBackTestResults._200_0022_LT_TotalClosedTrade[i] = TempoBackTestResults._200_015_LT_NumberWinningTrade[i] + TempoBackTestResults._200_016_LT_NumberLosingTrade[i];
                        TempoBackTestResults._200_017_LT_LargestWinningTrade[i] = Func.FUNCTs.fn_200_017_LT_LargestWinningTrade(TempoBackTestResults._200_017_LT_LargestWinningTrade[i - 1], TempoBackTestResults._000_8_ClosedTradeVector[i], ___TRADE.Profit, TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        TempoBackTestResults._200_018_LT_AverageWinningTrade[i] = Func.FUNCTs.fn_200_018_LT_AverageWinningTrade(TempoBackTestResults._200_0002_LT_GrossProfit[i], TempoBackTestResults._200_015_LT_NumberWinningTrade[i]);
                        TempoBackTestResults._200_019_LT_AverageLoosingTrade[i] = Func.FUNCTs.fn_200_019_LT_AverageLoosingTrade(TempoBackTestResults._200_0001_LT_GrossLoss[i], TempoBackTestResults._200_016_LT_NumberLosingTrade[i]);
                        TempoBackTestResults._200_020_LT_RatioAvgWinAvgLoss[i] = Func.FUNCTs.fn_200_020_LT_RatioAvgWinAvgLoss(TempoBackTestResults._200_018_LT_AverageWinningTrade[i], TempoBackTestResults._200_019_LT_AverageLoosingTrade[i]);
                        TempoBackTestResults._200_021_LT_ConsecutiveWinnerTrade[i] = Func.FUNCTs.fn_200_021_LT_ConsecutiveWinnerTrade(___TRADE.Profit, Convert.ToInt32(TempoBackTestResults._200_021_LT_ConsecutiveWinnerTrade[i - 1]), TempoBackTestResults._000_8_ClosedTradeVector[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        TempoBackTestResults._200_022_LT_MaxConsecutiveWinner[i] = Func.FUNCTs.fn_200_022_LT_MaxConsecutiveWinner(Convert.ToInt32(TempoBackTestResults._200_021_LT_ConsecutiveWinnerTrade[i]), Convert.ToInt32(TempoBackTestResults._200_022_LT_MaxConsecutiveWinner[i - 1]));
                        TempoBackTestResults._200_023_LT_NumBarsInWinnersTRADE[i] = Func.FUNCTs.fn_200_023_LT_NumBarsInWinnersTRADE(TempoBackTestResults._000_8_ClosedTradeVector[i], Convert.ToInt32(TempoBackTestResults._200_023_LT_NumBarsInWinnersTRADE[i - 1]), ___TRADE.NumBars, ___TRADE.Profit, TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        TempoBackTestResults._200_024_LT_NumBarsInLooserTRADE[i] = Func.FUNCTs.fn_200_024_LT_NumBarsInLooserTRADE(TempoBackTestResults._000_8_ClosedTradeVector[i], Convert.ToInt32(TempoBackTestResults._200_024_LT_NumBarsInLooserTRADE[i - 1]), ___TRADE.NumBars, ___TRADE.Profit, TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        TempoBackTestResults._200_025_LT_AvgNumBarsInWinners[i] = Func.FUNCTs.fn_200_025_LT_AvgNumBarsInWinners(Convert.ToInt32(TempoBackTestResults._200_015_LT_NumberWinningTrade[i]), Convert.ToInt32(TempoBackTestResults._200_015_LT_NumberWinningTrade[i - 1]), TempoBackTestResults._200_025_LT_AvgNumBarsInWinners[i - 1], TempoBackTestResults._200_023_LT_NumBarsInWinnersTRADE[i], TempoBackTestResults._000_8_ClosedTradeVector[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        TempoBackTestResults._200_026_LT_PercentProfitable[i] = Func.FUNCTs.fn_200_026_LT_PercentProfitable(TempoBackTestResults._200_015_LT_NumberWinningTrade[i], TempoBackTestResults._200_0022_LT_TotalClosedTrade[i]);
                        TempoBackTestResults._200_027_LT_LargestLosingTrade[i] = Func.FUNCTs.fn_200_027_LT_LargestLosingTrade(TempoBackTestResults._200_027_LT_LargestLosingTrade[i - 1], (TempoBackTestResults._000_8_ClosedTradeVector[i] == true ? -1 : 0), ___TRADE.Profit, TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        TempoBackTestResults._200_028_LT_AverageTrade[i] = Func.FUNCTs.fn_200_028_LT_AverageTrade(TempoBackTestResults._001_1_TotalNetProfit[i], Convert.ToInt32(TempoBackTestResults._200_0021_LT_TotalOpenedTrade[i]), TempoBackTestResults._200_028_LT_AverageTrade[i - 1], (TempoBackTestResults._000_8_ClosedTradeVector[i] == true ? -1 : 0), TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        TempoBackTestResults._200_029_LT_ConsecutiveLoserTrade[i] = Func.FUNCTs.fn_200_029_LT_ConsecutiveLoserTrade(___TRADE.Profit, Convert.ToInt32(TempoBackTestResults._200_029_LT_ConsecutiveLoserTrade[i - 1]), TempoBackTestResults._000_8_ClosedTradeVector[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        TempoBackTestResults._200_030_LT_MaxConsecutiveLosers[i] = Func.FUNCTs.fn_200_030_LT_MaxConsecutiveLosers(Convert.ToInt32(TempoBackTestResults._200_029_LT_ConsecutiveLoserTrade[i]), Convert.ToInt32(TempoBackTestResults._200_030_LT_MaxConsecutiveLosers[i - 1]));
                        TempoBackTestResults._200_031_LT_AvgNumBarsInLosers[i] = Func.FUNCTs.fn_200_031_LT_AvgNumBarsInLosers(TempoBackTestResults._200_016_LT_NumberLosingTrade[i], TempoBackTestResults._200_016_LT_NumberLosingTrade[i - 1], TempoBackTestResults._200_031_LT_AvgNumBarsInLosers[i - 1], TempoBackTestResults._200_024_LT_NumBarsInLooserTRADE[i], TempoBackTestResults._000_8_ClosedTradeVector[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        // Long intraday drawdown takes the same inputs as the overall one, but
                        // with its own previous value.
                        TempoBackTestResults._200_032_LT_MaxIntradayDrowdown[i] = Func.FUNCTs.fn_200_032_LT_MaxIntradayDrowdown(TempoBackTestResults._005_6_L_Min[i], TempoBackTestResults._005_5_H_Max[i], TempoBackTestResults._000_2_PrezzoMedioDiCarico[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], OrderINLOOP.PValue, TempoBackTestResults._200_032_LT_MaxIntradayDrowdown[i - 1], OrderINLOOP.SignalType, OrderINLOOP.Prezzo_Eseguito);
                        TempoBackTestResults._200_033_LT_ProfictFactor[i] = Func.FUNCTs.fn_200_033_LT_ProfictFactor(TempoBackTestResults._200_0002_LT_GrossProfit[i], TempoBackTestResults._200_0001_LT_GrossLoss[i]);
                        // The largest long quantity in the trade uses the long opened-trade
                        // counts. The largest long contract count then compares it with the
                        // previous maximum.
                        TempoBackTestResults._200_0331_LT_MaxQtaTOTInLastTrade[i] = Func.FUNCTs.fn_200_0331_LT_MaxQtaTOTInLastTrade(TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i], TempoBackTestResults._200_0021_LT_TotalOpenedTrade[i - 1], TempoBackTestResults._200_0021_LT_TotalOpenedTrade[i], TempoBackTestResults._200_0331_LT_MaxQtaTOTInLastTrade[i - 1]);
                        TempoBackTestResults._200_034_LT_MaxNumContractHeld[i] = Func.FUNCTs.fn_200_034_LT_MaxNumContractHeld(TempoBackTestResults._200_034_LT_MaxNumContractHeld[i - 1], TempoBackTestResults._200_0331_LT_MaxQtaTOTInLastTrade[i]);
                        TempoBackTestResults._200_03404_LT_ValoreInvestimento[i] = Func.FUNCTs.fn_200_03404_LT_ValoreInvestimento(TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i], TempoBackTestResults._000_2_PrezzoMedioDiCarico[i], OrderINLOOP.PValue);
                        TempoBackTestResults._200_03405_LT_maxValoreInvestimento[i] = Func.FUNCTs.fn_200_03405_LT_maxValoreInvestimento(TempoBackTestResults._200_03405_LT_maxValoreInvestimento[i - 1], TempoBackTestResults._200_03404_LT_ValoreInvestimento[i]);
                        // Long account size takes the capital, long net profit, the long drawdown,
                        // the previous position and its own previous value.
                        TempoBackTestResults._200_035_LT_AccountSizeRequired[i] = Func.FUNCTs.fn_200_035_LT_AccountSizeRequired(_CapitaleIniziale, TempoBackTestResults._200_001_LT_TotalNetProfit[i], TempoBackTestResults._026_1_1_LT_DrowDown[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], TempoBackTestResults._200_035_LT_AccountSizeRequired[i - 1]);
                        TempoBackTestResults._200_036_LT_ReturnOnAccount[i] = Func.FUNCTs.fn_200_036_LT_ReturnOnAccount(TempoBackTestResults._200_032_LT_MaxIntradayDrowdown[i], TempoBackTestResults._200_001_LT_TotalNetProfit[i]);
                        // The short statements below mirror the long ones. Each uses its own
                        // previous values, and the short drawdown where the long block used the
                        // long one.
                        TempoBackTestResults._201_0001_ST_GrossLoss[i] = Func.FUNCTs.fn_201_0001_ST_GrossLoss(TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], TempoBackTestResults._201_0001_ST_GrossLoss[i - 1], TempoBackTestResults._000_3_CurrentPL[i]);
                        TempoBackTestResults._201_0002_ST_GrossProfit[i] = Func.FUNCTs.fn_201_0002_ST_GrossProfit(TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], TempoBackTestResults._201_0002_ST_GrossProfit[i - 1], TempoBackTestResults._000_3_CurrentPL[i]);
                        TempoBackTestResults._201_0003_ST_CommissionPaid[i] = Func.FUNCTs.fn_201_0003_ST_CommissionPaid(OrderINLOOP.Commission, TempoBackTestResults._201_0003_ST_CommissionPaid[i - 1], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], OrderINLOOP.Quantita);
                        TempoBackTestResults._201_001_ST_TotalNetProfit[i] = Func.FUNCTs.fn_201_001_ST_TotalNetProfit(TempoBackTestResults._201_0001_ST_GrossLoss[i], TempoBackTestResults._201_0002_ST_GrossProfit[i], TempoBackTestResults._201_0003_ST_CommissionPaid[i]);
                        TempoBackTestResults._201_002_ST_OpenPositionPL[i] = Func.FUNCTs.fn_201_002_ST_OpenPositionPL(___vCurrentBarData.Close, TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i], TempoBackTestResults._000_2_PrezzoMedioDiCarico[i], OrderINLOOP.PValue);
                        TempoBackTestResults._201_0021_ST_TotalOpenedTrade[i] = Func.FUNCTs.fn_201_0021_ST_TotalOpenedTrade(TempoBackTestResults._005_1_TotalOpenedTrade[i - 1], TempoBackTestResults._005_1_TotalOpenedTrade[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i], TempoBackTestResults._201_0021_ST_TotalOpenedTrade[i - 1]);
                        TempoBackTestResults._201_015_ST_NumberWinningTrade[i] = Func.FUNCTs.fn_201_015_ST_NumberWinningTrade(Convert.ToInt32(TempoBackTestResults._201_015_ST_NumberWinningTrade[i - 1]), TempoBackTestResults._000_8_ClosedTradeVector[i], ___TRADE.Profit, TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        TempoBackTestResults._201_016_ST_NumberLosingTrade[i] = Func.FUNCTs.fn_201_016_ST_NumberLosingTrade(Convert.ToInt32(TempoBackTestResults._201_016_ST_NumberLosingTrade[i - 1]), TempoBackTestResults._000_8_ClosedTradeVector[i], ___TRADE.Profit, TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        // Closed short trades are likewise the sum of short winners and short
                        // losers.
                        TempoBackTestResults._201_0022_ST_TotalClosedTrade[i] = TempoBackTestResults._201_015_ST_NumberWinningTrade[i] + TempoBackTestResults._201_016_ST_NumberLosingTrade[i];
                        TempoBackTestResults._201_017_ST_LargestWinningTrade[i] = Func.FUNCTs.fn_201_017_ST_LargestWinningTrade(TempoBackTestResults._201_017_ST_LargestWinningTrade[i - 1], TempoBackTestResults._000_8_ClosedTradeVector[i], ___TRADE.Profit, TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        TempoBackTestResults._201_018_ST_AverageWinningTrade[i] = Func.FUNCTs.fn_201_018_ST_AverageWinningTrade(TempoBackTestResults._201_0002_ST_GrossProfit[i], TempoBackTestResults._201_015_ST_NumberWinningTrade[i]);
                        TempoBackTestResults._201_019_ST_AverageLoosingTrade[i] = Func.FUNCTs.fn_201_019_ST_AverageLoosingTrade(TempoBackTestResults._201_0001_ST_GrossLoss[i], TempoBackTestResults._201_016_ST_NumberLosingTrade[i]);
                        TempoBackTestResults._201_020_ST_RatioAvgWinAvgLoss[i] = Func.FUNCTs.fn_201_020_ST_RatioAvgWinAvgLoss(TempoBackTestResults._201_018_ST_AverageWinningTrade[i], TempoBackTestResults._201_019_ST_AverageLoosingTrade[i]);
                        TempoBackTestResults._201_021_ST_ConsecutiveWinnerTrade[i] = Func.FUNCTs.fn_201_021_ST_ConsecutiveWinnerTrade(___TRADE.Profit, Convert.ToInt32(TempoBackTestResults._201_021_ST_ConsecutiveWinnerTrade[i - 1]), TempoBackTestResults._000_8_ClosedTradeVector[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        TempoBackTestResults._201_022_ST_MaxConsecutiveWinner[i] = Func.FUNCTs.fn_201_022_ST_MaxConsecutiveWinner(Convert.ToInt32(TempoBackTestResults._201_021_ST_ConsecutiveWinnerTrade[i]), Convert.ToInt32(TempoBackTestResults._201_022_ST_MaxConsecutiveWinner[i - 1]));
                        TempoBackTestResults._201_023_ST_NumBarsInWinnersTRADE[i] = Func.FUNCTs.fn_201_023_ST_NumBarsInWinnersTRADE(TempoBackTestResults._000_8_ClosedTradeVector[i], Convert.ToInt32(TempoBackTestResults._201_023_ST_NumBarsInWinnersTRADE[i - 1]), ___TRADE.NumBars, ___TRADE.Profit, TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        TempoBackTestResults._201_024_ST_NumBarsInLooserTRADE[i] = Func.FUNCTs.fn_201_024_ST_NumBarsInLooserTRADE(TempoBackTestResults._000_8_ClosedTradeVector[i], Convert.ToInt32(TempoBackTestResults._201_024_ST_NumBarsInLooserTRADE[i - 1]), ___TRADE.NumBars, ___TRADE.Profit, TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        TempoBackTestResults._201_025_ST_AvgNumBarsInWinners[i] = Func.FUNCTs.fn_201_025_ST_AvgNumBarsInWinners(Convert.ToInt32(TempoBackTestResults._201_015_ST_NumberWinningTrade[i]), Convert.ToInt32(TempoBackTestResults._201_015_ST_NumberWinningTrade[i - 1]), TempoBackTestResults._201_025_ST_AvgNumBarsInWinners[i - 1], TempoBackTestResults._201_023_ST_NumBarsInWinnersTRADE[i], TempoBackTestResults._000_8_ClosedTradeVector[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        TempoBackTestResults._201_026_ST_PercentProfitable[i] = Func.FUNCTs.fn_201_026_ST_PercentProfitable(TempoBackTestResults._201_015_ST_NumberWinningTrade[i], TempoBackTestResults._201_0022_ST_TotalClosedTrade[i]);
                        TempoBackTestResults._201_027_ST_LargestLosingTrade[i] = Func.FUNCTs.fn_201_027_ST_LargestLosingTrade(TempoBackTestResults._201_027_ST_LargestLosingTrade[i - 1], (TempoBackTestResults._000_8_ClosedTradeVector[i] == true ? -1 : 0), ___TRADE.Profit, TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        TempoBackTestResults._201_028_ST_AverageTrade[i] = Func.FUNCTs.fn_201_028_ST_AverageTrade(TempoBackTestResults._001_1_TotalNetProfit[i], Convert.ToInt32(TempoBackTestResults._201_0021_ST_TotalOpenedTrade[i]), TempoBackTestResults._201_028_ST_AverageTrade[i - 1], (TempoBackTestResults._000_8_ClosedTradeVector[i] == true ? -1 : 0), TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        TempoBackTestResults._201_029_ST_ConsecutiveLoserTrade[i] = Func.FUNCTs.fn_201_029_ST_ConsecutiveLoserTrade(___TRADE.Profit, Convert.ToInt32(TempoBackTestResults._201_029_ST_ConsecutiveLoserTrade[i - 1]), TempoBackTestResults._000_8_ClosedTradeVector[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        TempoBackTestResults._201_030_ST_MaxConsecutiveLosers[i] = Func.FUNCTs.fn_201_030_ST_MaxConsecutiveLosers(Convert.ToInt32(TempoBackTestResults._201_029_ST_ConsecutiveLoserTrade[i]), Convert.ToInt32(TempoBackTestResults._201_030_ST_MaxConsecutiveLosers[i - 1]));
                        TempoBackTestResults._201_031_ST_AvgNumBarsInLosers[i] = Func.FUNCTs.fn_201_031_ST_AvgNumBarsInLosers(TempoBackTestResults._201_016_ST_NumberLosingTrade[i], TempoBackTestResults._201_016_ST_NumberLosingTrade[i - 1], TempoBackTestResults._201_031_ST_AvgNumBarsInLosers[i - 1], TempoBackTestResults._201_024_ST_NumBarsInLooserTRADE[i], TempoBackTestResults._000_8_ClosedTradeVector[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1]);
                        TempoBackTestResults._201_032_ST_MaxIntradayDrowdown[i] = Func.FUNCTs.fn_201_032_ST_MaxIntradayDrowdown(TempoBackTestResults._005_6_L_Min[i], TempoBackTestResults._005_5_H_Max[i], TempoBackTestResults._000_2_PrezzoMedioDiCarico[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], OrderINLOOP.PValue, TempoBackTestResults._201_032_ST_MaxIntradayDrowdown[i - 1], OrderINLOOP.SignalType, OrderINLOOP.Prezzo_Eseguito);
                        TempoBackTestResults._201_033_ST_ProfictFactor[i] = Func.FUNCTs.fn_201_033_ST_ProfictFactor(TempoBackTestResults._201_0002_ST_GrossProfit[i], TempoBackTestResults._201_0001_ST_GrossLoss[i]);
                        TempoBackTestResults._201_0331_ST_MaxQtaTOTInLastTrade[i] = Func.FUNCTs.fn_201_0331_ST_MaxQtaTOTInLastTrade(TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i], TempoBackTestResults._201_0021_ST_TotalOpenedTrade[i - 1], TempoBackTestResults._201_0021_ST_TotalOpenedTrade[i], TempoBackTestResults._201_0331_ST_MaxQtaTOTInLastTrade[i - 1]);
                        TempoBackTestResults._201_034_ST_MaxNumContractHeld[i] = Func.FUNCTs.fn_201_034_ST_MaxNumContractHeld(TempoBackTestResults._201_034_ST_MaxNumContractHeld[i - 1], TempoBackTestResults._201_0331_ST_MaxQtaTOTInLastTrade[i]);
                        TempoBackTestResults._201_03404_ST_ValoreInvestimento[i] = Func.FUNCTs.fn_201_03404_ST_ValoreInvestimento(TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i], TempoBackTestResults._000_2_PrezzoMedioDiCarico[i], OrderINLOOP.PValue);
                        TempoBackTestResults._201_03405_ST_maxValoreInvestimento[i] = Func.FUNCTs.fn_201_03405_ST_maxValoreInvestimento(TempoBackTestResults._201_03405_ST_maxValoreInvestimento[i - 1], TempoBackTestResults._201_03404_ST_ValoreInvestimento[i]);
                        TempoBackTestResults._201_035_ST_AccountSizeRequired[i] = Func.FUNCTs.fn_201_035_ST_AccountSizeRequired(_CapitaleIniziale, TempoBackTestResults._201_001_ST_TotalNetProfit[i], TempoBackTestResults._026_1_2_ST_DrowDown[i], TempoBackTestResults._000_1_QuantitaTOTInPortafoglio[i - 1], TempoBackTestResults._201_035_ST_AccountSizeRequired[i - 1]);
                        TempoBackTestResults._201_036_ST_ReturnOnAccount[i] = Func.FUNCTs.fn_201_036_ST_ReturnOnAccount(TempoBackTestResults._201_032_ST_MaxIntradayDrowdown[i], TempoBackTestResults._201_001_ST_TotalNetProfit[i]);


                        // The trade counts as new when it has exactly one linked sub-order.
                        bool NewTrade = ___TRADE.LinkedSubOrder.Count == 1 ? true : false;
                        // Time in the market, the longest flat period and the sum of flat periods
                        // take the previous order's execution date and the new-trade flag. The
                        // first two use the sub-order date, and the sum uses this order's date.
                        // Percent in the market compares the time in the market with the span from
                        // the first bar to the sub-order date.
                        TempoBackTestResults._605_1_TimeInTheMarket[i] = Func.FUNCTs.fn_605_1_TimeInTheMarket(TempoBackTestResults._605_1_TimeInTheMarket[i - 1], SubOrd.Date, SegnaleCURRENTE.Data_Esecuzione_Segnale, NewTrade);
                        TempoBackTestResults._605_2_PercentInTheMarket[i] = Func.FUNCTs.fn_605_2_PercentInTheMarket(From, SubOrd.Date, TempoBackTestResults._605_1_TimeInTheMarket[i]);
                        TempoBackTestResults._605_3_LongestFlatPeriod[i] = Func.FUNCTs.fn_605_3_LongestFlatPeriod(TempoBackTestResults._605_3_LongestFlatPeriod[i - 1], SubOrd.Date, SegnaleCURRENTE.Data_Esecuzione_Segnale, From, NewTrade);
                        TempoBackTestResults._605_4_SommatoriaFlatPeriod[i] = Func.FUNCTs.fn_605_4_SommatoriaFlatPeriod(TempoBackTestResults._605_4_SommatoriaFlatPeriod[i - 1], OrderINLOOP.Data_Esecuzione_Segnale, SegnaleCURRENTE.Data_Esecuzione_Segnale, NewTrade);
                        // The win and lose flat-period sums and the time in winning and losing
                        // trades change only on a closing row. On other rows they are copied from
                        // the previous row.
                        if (TempoBackTestResults._000_8_ClosedTradeVector[i])
                        {
                            // When there is an earlier trade, the flat time runs from that trade's
                            // EndDate to this trade's StartDate and is sorted by this trade's
                            // Profit. With a single trade there is no earlier end, so the sums are
                            // copied forward.
                            if (Result._Trades.Count > 1)
                            {
                                TempoBackTestResults._605_5_SommatoriaFlatPeriod_WinTrades[i] = Func.FUNCTs.fn_605_5_SommatoriaFlatPeriod_WinTrades(TempoBackTestResults._605_5_SommatoriaFlatPeriod_WinTrades[i - 1], Result._Trades[Result._Trades.Count - 2].EndDate, ___TRADE.StartDate, ___TRADE.Profit);
                                TempoBackTestResults._605_6_SommatoriaFlatPeriod_LoseTrades[i] = Func.FUNCTs.fn_605_6_SommatoriaFlatPeriod_LoseTrades(TempoBackTestResults._605_6_SommatoriaFlatPeriod_LoseTrades[i - 1], Result._Trades[Result._Trades.Count - 2].EndDate, ___TRADE.StartDate, ___TRADE.Profit);
                            }
                            else
                            {
                                TempoBackTestResults._605_5_SommatoriaFlatPeriod_WinTrades[i] = TempoBackTestResults._605_5_SommatoriaFlatPeriod_WinTrades[i - 1];
                                TempoBackTestResults._605_6_SommatoriaFlatPeriod_LoseTrades[i] = TempoBackTestResults._605_6_SommatoriaFlatPeriod_LoseTrades[i - 1];
                            }

                            // Time in losing and winning trades takes this trade's start, end and
                            // Profit.
                            TempoBackTestResults._605_7_TimeIn_LoseTrades[i] = Func.FUNCTs.fn_605_7_TimeIn_LoseTrades(TempoBackTestResults._605_7_TimeIn_LoseTrades[i - 1], ___TRADE.StartDate, ___TRADE.EndDate, ___TRADE.Profit);
                            TempoBackTestResults._605_8_TimeIn_WinTrades[i] = Func.FUNCTs.fn_605_8_TimeIn_WinTrades(TempoBackTestResults._605_8_TimeIn_WinTrades[i - 1], ___TRADE.StartDate, ___TRADE.EndDate, ___TRADE.Profit);
                        }
                        else
                        {
                            TempoBackTestResults._605_5_SommatoriaFlatPeriod_WinTrades[i] = TempoBackTestResults._605_5_SommatoriaFlatPeriod_WinTrades[i - 1];
                            TempoBackTestResults._605_6_SommatoriaFlatPeriod_LoseTrades[i] = TempoBackTestResults._605_6_SommatoriaFlatPeriod_LoseTrades[i - 1];
                            TempoBackTestResults._605_7_TimeIn_LoseTrades[i] = TempoBackTestResults._605_7_TimeIn_LoseTrades[i - 1];
                            TempoBackTestResults._605_8_TimeIn_WinTrades[i] = TempoBackTestResults._605_8_TimeIn_WinTrades[i - 1];
                        }
                        // Average time in trades takes the total market time with the number of
                        // trades in the result, a count that includes the newest trade. The other
                        // averages take their sums with the opened, winning or losing trade
                        // counts.
                        TempoBackTestResults._606_1_AverageTimeInTrades[i] = Func.FUNCTs.fn_606_1_AverageTimeInTrades(TempoBackTestResults._605_1_TimeInTheMarket[i], Result._Trades.Count);
                        TempoBackTestResults._607_1_AverageTimeBeatweenTrades[i] = Func.FUNCTs.fn_607_1_AverageTimeBeatweenTrades(TempoBackTestResults._605_4_SommatoriaFlatPeriod[i], Convert.ToInt32(TempoBackTestResults._005_1_TotalOpenedTrade[i]));
                        TempoBackTestResults._607_2_AverageTimeInWinningTrades[i] = Func.FUNCTs.fn_607_2_AverageTimeInWinningTrades(TempoBackTestResults._605_8_TimeIn_WinTrades[i], Convert.ToInt32(TempoBackTestResults._500_1_NumberWinningTrade[i]));
                        TempoBackTestResults._608_1_AverageTimeBeatweenWinningTrades[i] = Func.FUNCTs.fn_608_1_AverageTimeBeatweenWinningTrades(TempoBackTestResults._605_5_SommatoriaFlatPeriod_WinTrades[i], Convert.ToInt32(TempoBackTestResults._500_1_NumberWinningTrade[i]));
                        TempoBackTestResults._609_1_AverageTimeInLoosingTrades[i] = Func.FUNCTs.fn_609_1_AverageTimeInLoosingTrades(TempoBackTestResults._605_7_TimeIn_LoseTrades[i], Convert.ToInt32(TempoBackTestResults._500_2_NumberLosingTrade[i]));
                        TempoBackTestResults._610_1_AverageTimeBetweenLosingTrades[i] = Func.FUNCTs.fn_610_1_AverageTimeBetweenLosingTrades(TempoBackTestResults._605_6_SommatoriaFlatPeriod_LoseTrades[i], Convert.ToInt32(TempoBackTestResults._500_2_NumberLosingTrade[i]));




                        // The duplicate counter and the relative max and min tests take the whole
                        // equity list, the index and the previous counter. The end of the method
                        // moves these Precedent lists one slot toward the start, so between calls
                        // each slot holds what the next row wrote.
                        TempoBackTestResults._611_000_ContatoreDuplicazione[i] = Func.FUNCTs.fn_611_000_ContatoreDuplicazione(TempoBackTestResults._001_2_EquityLine, i, TempoBackTestResults._611_000_ContatoreDuplicazione[i - 1]);
                        TempoBackTestResults._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[i] = Func.FUNCTs.fn_611_001_PrecedentINDEX_EquityLineIsARelativeMAX(TempoBackTestResults._001_2_EquityLine, i, TempoBackTestResults._611_000_ContatoreDuplicazione[i - 1]);
                        TempoBackTestResults._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[i] = Func.FUNCTs.fn_611_002_PrecedentINDEX_EquityLineIsARelativeMIN(TempoBackTestResults._001_2_EquityLine, i, TempoBackTestResults._611_000_ContatoreDuplicazione[i - 1]);
                        // Absolute equity maximum and minimum take equity [i] and the previous
                        // extreme. The positive and negative peak tests then read the whole
                        // extreme lists and the equity list.
                        TempoBackTestResults._611_003_EquityAbsoluteMAX[i] = Func.FUNCTs.fn_611_003_EquityAbsoluteMAX(TempoBackTestResults._001_2_EquityLine[i], TempoBackTestResults._611_003_EquityAbsoluteMAX[i - 1]);
                        TempoBackTestResults._611_004_EquityAbsoluteMIN[i] = Func.FUNCTs.fn_611_004_EquityAbsoluteMIN(TempoBackTestResults._001_2_EquityLine[i], TempoBackTestResults._611_004_EquityAbsoluteMIN[i - 1]);
                        TempoBackTestResults._611_005_PrecedentEquity_ISPositivePeak[i] = Func.FUNCTs.fn_611_005_PrecedentEquity_ISPositivePeak(TempoBackTestResults._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[i], TempoBackTestResults._611_003_EquityAbsoluteMAX, TempoBackTestResults._001_2_EquityLine, TempoBackTestResults._611_000_ContatoreDuplicazione[i - 1], i);
                        TempoBackTestResults._611_006_PrecedentEquity_ISNegativePeak[i] = Func.FUNCTs.fn_611_006_PrecedentEquity_ISNegativePeak(TempoBackTestResults._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[i], TempoBackTestResults._611_004_EquityAbsoluteMIN, TempoBackTestResults._001_2_EquityLine, TempoBackTestResults._611_000_ContatoreDuplicazione[i - 1], i);
                        // Peak dates take the previous order's execution date, not this order's,
                        // along with the peak flag and the previous row's date.
                        TempoBackTestResults._611_007_PrecedentLastPeak_UP_Date[i] = Func.FUNCTs.fn_611_007_PrecedentLastPeak_UP_Date(TempoBackTestResults._611_005_PrecedentEquity_ISPositivePeak[i], SegnaleCURRENTE.Data_Esecuzione_Segnale, TempoBackTestResults._611_007_PrecedentLastPeak_UP_Date[i - 1]);
                        TempoBackTestResults._611_008_PrecedentLastPeak_DW_Date[i] = Func.FUNCTs.fn_611_008_PrecedentLastPeak_DW_Date(TempoBackTestResults._611_006_PrecedentEquity_ISNegativePeak[i], SegnaleCURRENTE.Data_Esecuzione_Segnale, TempoBackTestResults._611_008_PrecedentLastPeak_DW_Date[i - 1]);



                        // Peak counters take the peak flag and the previous count. The average
                        // time between peaks takes the first bar Date, the last peak date and the
                        // count.
                        TempoBackTestResults._611_6_precedentContatorePeack_UP[i] = Func.FUNCTs.fn_611_6_precedentContatorePeack_UP(TempoBackTestResults._611_005_PrecedentEquity_ISPositivePeak[i], TempoBackTestResults._611_6_precedentContatorePeack_UP[i - 1]);
                        TempoBackTestResults._611_7_precedentContatorePeack_DW[i] = Func.FUNCTs.fn_611_7_precedentContatorePeack_DW(TempoBackTestResults._611_006_PrecedentEquity_ISNegativePeak[i], TempoBackTestResults._611_7_precedentContatorePeack_DW[i - 1]);

                        TempoBackTestResults._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS[i] = Func.FUNCTs.fn_611_8_Precedent_AverageTimeBetweenUpPeaksDAYS(From, TempoBackTestResults._611_007_PrecedentLastPeak_UP_Date[i], TempoBackTestResults._611_6_precedentContatorePeack_UP[i]);
                        TempoBackTestResults._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS[i] = Func.FUNCTs.fn_611_9_Precedent_AverageTimeBetweenDWPeaksDAYS(From, TempoBackTestResults._611_008_PrecedentLastPeak_DW_Date[i], TempoBackTestResults._611_7_precedentContatorePeack_DW[i]);

                        // Maximum equity run-up and drawdown take the absolute extreme and the
                        // capital. Their dates take this order's date, equity [i] and the extreme
                        // from before this row. Their percentages take the amount and the capital.
                        TempoBackTestResults._612_1_MaximumEquityRunUpDAYLI[i] = Func.FUNCTs.fn_612_1_MaximumEquityRunUpDAYLI(TempoBackTestResults._611_003_EquityAbsoluteMAX[i], _CapitaleIniziale);
                        TempoBackTestResults._613_1_MaximumEquityRunUpDAYLI_DATE[i] = Func.FUNCTs.fn_613_1_MaximumEquityRunUpDAYLI_DATE(TempoBackTestResults._613_1_MaximumEquityRunUpDAYLI_DATE[i - 1], OrderINLOOP.Data_Esecuzione_Segnale, TempoBackTestResults._001_2_EquityLine[i], TempoBackTestResults._611_003_EquityAbsoluteMAX[i - 1]);
                        TempoBackTestResults._614_1_MaximumEquityRunUpDAYLI_PERCENTUAL[i] = Func.FUNCTs.fn_614_1_MaximumEquityRunUpDAYLI_PERCENTUAL(TempoBackTestResults._612_1_MaximumEquityRunUpDAYLI[i], _CapitaleIniziale);
                        TempoBackTestResults._615_1_MaximumEquityDrawdownDAYLI[i] = Func.FUNCTs.fn_615_1_MaximumEquityDrawdownDAYLI(TempoBackTestResults._611_004_EquityAbsoluteMIN[i], _CapitaleIniziale);
                        TempoBackTestResults._616_1_MaximumEquityDrawdownDAYLI_DATE[i] = Func.FUNCTs.fn_616_1_MaximumEquityDrawdownDAYLI_DATE(TempoBackTestResults._616_1_MaximumEquityDrawdownDAYLI_DATE[i - 1], OrderINLOOP.Data_Esecuzione_Segnale, TempoBackTestResults._001_2_EquityLine[i], TempoBackTestResults._611_004_EquityAbsoluteMIN[i - 1]);
                        TempoBackTestResults._617_1_MaximumEquityDrawdownDAYLI_PERCENTUAL[i] = Func.FUNCTs.fn_617_1_MaximumEquityDrawdownDAYLI_PERCENTUAL(TempoBackTestResults._615_1_MaximumEquityDrawdownDAYLI[i], _CapitaleIniziale);

                        // On a closing row the distribution figures are computed again. On any
                        // other row the else branch copies each one from row i - 1, so no slot of
                        // row i is left unset.
                        if (TempoBackTestResults._000_8_ClosedTradeVector[i])
                        {
                            TempoBackTestResults._551_1_NumberWinningTrade[i] = Func.FUNCTs.fn_551_1_NumberWinningTrade(Convert.ToInt32(TempoBackTestResults._500_1_NumberWinningTrade[i]));
                            TempoBackTestResults._551_2_NumberLosingTrade[i] = Func.FUNCTs.fn_551_2_NumberLosingTrade(Convert.ToInt32(TempoBackTestResults._500_2_NumberLosingTrade[i]));
                            // The averages are passed through Convert.ToInt32 before the helpers
                            // receive them.
                            TempoBackTestResults._552_1_AverageWinningTrade[i] = Func.FUNCTs.fn_552_1_AverageWinningTrade(Convert.ToInt32(TempoBackTestResults._502_1_AverageWinningTrade[i]));
                            TempoBackTestResults._552_2_AverageLoosingTrade[i] = Func.FUNCTs.fn_552_2_AverageLoosingTrade(Convert.ToInt32(TempoBackTestResults._502_2_AveragLoosingTrade[i]));
                            // Standard deviations are taken over the Profit of every trade in the
                            // result whose IsVectorialTrade is false, including the newest trade.
                            // The profit array is built again for each of the two calls.
                            TempoBackTestResults._553_1_OneSTDEVWinningTrade[i] = Func.FUNCTs.fn_553_1_OneSTDEVWinningTrade(Result._Trades.Where((__Trade) => __Trade.IsVectorialTrade == false).Select((__Trade) => __Trade.Profit).ToArray());
                            TempoBackTestResults._553_2_OneSTDEVLoosingTrade[i] = Func.FUNCTs.fn_553_2_OneSTDEVLoosingTrade(Result._Trades.Where((__Trade) => __Trade.IsVectorialTrade == false).Select((__Trade) => __Trade.Profit).ToArray());
                            TempoBackTestResults._553_3_AverageWinningTradePLUS1STDEV[i] = Func.FUNCTs.fn_553_3_AverageWinningTradePLUS1STDEV(TempoBackTestResults._552_1_AverageWinningTrade[i], TempoBackTestResults._553_1_OneSTDEVWinningTrade[i]);
                            TempoBackTestResults._553_4_AverageWinningTradeMINUS1STDEV[i] = Func.FUNCTs.fn_553_4_AverageWinningTradeMINUS1STDEV(TempoBackTestResults._552_1_AverageWinningTrade[i], TempoBackTestResults._553_1_OneSTDEVWinningTrade[i]);
                            TempoBackTestResults._553_5_AverageLoosingTradePLUS1STDEV[i] = Func.FUNCTs.fn_553_5_AverageLoosingTradePLUS1STDEV(TempoBackTestResults._552_2_AverageLoosingTrade[i], TempoBackTestResults._553_2_OneSTDEVLoosingTrade[i]);
                            TempoBackTestResults._553_6_AverageLoosingTradeMINUS1STDEV[i] = Func.FUNCTs.fn_553_6_AverageLoosingTradeMINUS1STDEV(TempoBackTestResults._552_2_AverageLoosingTrade[i], TempoBackTestResults._553_2_OneSTDEVLoosingTrade[i]);
                            // Largest win and largest loss take this trade's Profit and the
                            // previous largest. Their share of net profit takes the new largest
                            // and total net profit.
                            TempoBackTestResults._554_1_LargestWinningTrade[i] = Func.FUNCTs.fn_554_1_LargestWinningTrade(___TRADE.Profit, TempoBackTestResults._554_1_LargestWinningTrade[i - 1]);
                            TempoBackTestResults._554_2_LargestLoosingTrade[i] = Func.FUNCTs.fn_554_2_LargestLoosingTrade(___TRADE.Profit, TempoBackTestResults._554_2_LargestLoosingTrade[i - 1]);
                            TempoBackTestResults._555_1_LargestWinningTradeOnTotalNetProfit[i] = Func.FUNCTs.fn_555_1_LargestWinningTradeOnTotalNetProfit(TempoBackTestResults._554_1_LargestWinningTrade[i], TempoBackTestResults._001_1_TotalNetProfit[i]);
                            TempoBackTestResults._555_2_LargestLoosingTradeOnTotalNetProfit[i] = Func.FUNCTs.fn_555_2_LargestLoosingTradeOnTotalNetProfit(TempoBackTestResults._554_2_LargestLoosingTrade[i], TempoBackTestResults._001_1_TotalNetProfit[i]);
                            TempoBackTestResults._556_1_CoefficientOfVariationWinningTrade[i] = Func.FUNCTs.fn_556_1_CoefficientOfVariationWinningTrade(TempoBackTestResults._553_1_OneSTDEVWinningTrade[i], TempoBackTestResults._552_1_AverageWinningTrade[i]);
                            TempoBackTestResults._556_2_CoefficientOfVariationLosingTrade[i] = Func.FUNCTs.fn_556_2_CoefficientOfVariationLosingTrade(TempoBackTestResults._553_2_OneSTDEVLoosingTrade[i], TempoBackTestResults._552_2_AverageLoosingTrade[i]);
                            // Consecutive profit and loss sums take this trade's Profit with the
                            // previous sum. The largest consecutive figures compare each sum with
                            // the previous largest and are then set against net profit.
                            TempoBackTestResults._557_1_SommaProfitConsecutivi[i] = Func.FUNCTs.fn_557_1_SommaProfitConsecutivi(___TRADE.Profit, TempoBackTestResults._557_1_SommaProfitConsecutivi[i - 1]);
                            TempoBackTestResults._557_2_SommaLossConsecutivi[i] = Func.FUNCTs.fn_557_2_SommaLossConsecutivi(___TRADE.Profit, TempoBackTestResults._557_2_SommaLossConsecutivi[i - 1]);
                            TempoBackTestResults._557_3_LargestConsecutiveWinningTrade[i] = Func.FUNCTs.fn_557_3_LargestConsecutiveWinningTrade(TempoBackTestResults._557_3_LargestConsecutiveWinningTrade[i - 1], TempoBackTestResults._557_1_SommaProfitConsecutivi[i]);
                            TempoBackTestResults._557_4_LargestConsecutiveLosingTrade[i] = Func.FUNCTs.fn_557_4_LargestConsecutiveLosingTrade(TempoBackTestResults._557_4_LargestConsecutiveLosingTrade[i - 1], TempoBackTestResults._557_2_SommaLossConsecutivi[i]);
                            TempoBackTestResults._558_1_LargestConsecutiveWinningTradeOnTotalNetProfit[i] = Func.FUNCTs.fn_558_1_LargestConsecutiveWinningTradeOnTotalNetProfit(TempoBackTestResults._557_3_LargestConsecutiveWinningTrade[i], TempoBackTestResults._001_1_TotalNetProfit[i]);
                            TempoBackTestResults._558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit[i] = Func.FUNCTs.fn_558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit(TempoBackTestResults._557_4_LargestConsecutiveLosingTrade[i], TempoBackTestResults._001_1_TotalNetProfit[i]);
                            // Elapsed periods run from the first bar Date to this trade's EndDate.
                            // On rows that do not close a trade, the else branch keeps the earlier
                            // values.
                            TempoBackTestResults._601_1_Years[i] = Func.FUNCTs.fn_601_1_Years(From, ___TRADE.EndDate);
                            TempoBackTestResults._602_1_Months[i] = Func.FUNCTs.fn_602_1_Months(From, ___TRADE.EndDate);


                            TempoBackTestResults._603_1_Weeks[i] = Func.FUNCTs.fn_603_1_Weeks(From, ___TRADE.EndDate);
                            TempoBackTestResults._604_1_Days[i] = Func.FUNCTs.fn_604_1_Days(From, ___TRADE.EndDate);
                        }
                        else
                        {
                            TempoBackTestResults._551_1_NumberWinningTrade[i] = TempoBackTestResults._551_1_NumberWinningTrade[i - 1];
                            TempoBackTestResults._551_2_NumberLosingTrade[i] = TempoBackTestResults._551_2_NumberLosingTrade[i - 1];
                            TempoBackTestResults._552_1_AverageWinningTrade[i] = TempoBackTestResults._552_1_AverageWinningTrade[i - 1];
                            TempoBackTestResults._552_2_AverageLoosingTrade[i] = TempoBackTestResults._552_2_AverageLoosingTrade[i - 1];
                            TempoBackTestResults._553_1_OneSTDEVWinningTrade[i] = TempoBackTestResults._553_1_OneSTDEVWinningTrade[i - 1];
                            TempoBackTestResults._553_2_OneSTDEVLoosingTrade[i] = TempoBackTestResults._553_2_OneSTDEVLoosingTrade[i - 1];
                            TempoBackTestResults._553_3_AverageWinningTradePLUS1STDEV[i] = TempoBackTestResults._553_3_AverageWinningTradePLUS1STDEV[i - 1];
                            TempoBackTestResults._553_4_AverageWinningTradeMINUS1STDEV[i] = TempoBackTestResults._553_4_AverageWinningTradeMINUS1STDEV[i - 1];
                            TempoBackTestResults._553_5_AverageLoosingTradePLUS1STDEV[i] = TempoBackTestResults._553_5_AverageLoosingTradePLUS1STDEV[i - 1];
                            TempoBackTestResults._553_6_AverageLoosingTradeMINUS1STDEV[i] = TempoBackTestResults._553_6_AverageLoosingTradeMINUS1STDEV[i - 1];
                            TempoBackTestResults._554_1_LargestWinningTrade[i] = TempoBackTestResults._554_1_LargestWinningTrade[i - 1];
                            TempoBackTestResults._554_2_LargestLoosingTrade[i] = TempoBackTestResults._554_2_LargestLoosingTrade[i - 1];
                            TempoBackTestResults._555_1_LargestWinningTradeOnTotalNetProfit[i] = TempoBackTestResults._555_1_LargestWinningTradeOnTotalNetProfit[i - 1];
                            TempoBackTestResults._555_2_LargestLoosingTradeOnTotalNetProfit[i] = TempoBackTestResults._555_2_LargestLoosingTradeOnTotalNetProfit[i - 1];
                            TempoBackTestResults._556_1_CoefficientOfVariationWinningTrade[i] = TempoBackTestResults._556_1_CoefficientOfVariationWinningTrade[i - 1];
                            TempoBackTestResults._556_2_CoefficientOfVariationLosingTrade[i] = TempoBackTestResults._556_2_CoefficientOfVariationLosingTrade[i - 1];
                            TempoBackTestResults._557_1_SommaProfitConsecutivi[i] = TempoBackTestResults._557_1_SommaProfitConsecutivi[i - 1];
                            TempoBackTestResults._557_2_SommaLossConsecutivi[i] = TempoBackTestResults._557_2_SommaLossConsecutivi[i - 1];
                            TempoBackTestResults._557_3_LargestConsecutiveWinningTrade[i] = TempoBackTestResults._557_3_LargestConsecutiveWinningTrade[i - 1];
                            TempoBackTestResults._557_4_LargestConsecutiveLosingTrade[i] = TempoBackTestResults._557_4_LargestConsecutiveLosingTrade[i - 1];
                            TempoBackTestResults._558_1_LargestConsecutiveWinningTradeOnTotalNetProfit[i] = TempoBackTestResults._558_1_LargestConsecutiveWinningTradeOnTotalNetProfit[i - 1];
                            TempoBackTestResults._558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit[i] = TempoBackTestResults._558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit[i - 1];
                            TempoBackTestResults._601_1_Years[i] = TempoBackTestResults._601_1_Years[i - 1];
                            TempoBackTestResults._602_1_Months[i] = TempoBackTestResults._602_1_Months[i - 1];
                            TempoBackTestResults._603_1_Weeks[i] = TempoBackTestResults._603_1_Weeks[i - 1];
                            TempoBackTestResults._604_1_Days[i] = TempoBackTestResults._604_1_Days[i - 1];
                        }

                        // Open-position figures are filled from helpers called with no arguments.
                        TempoBackTestResults._651_1_OpenPos_UnrealizedPL_AverageTrade[i] = Func.FUNCTs.fn_651_1_OpenPos_UnrealizedPL_AverageTrade();
                        TempoBackTestResults._652_1_OpenPos_UnrealizedPL_PercentOfAverage[i] = Func.FUNCTs.fn_652_1_OpenPos_UnrealizedPL_PercentOfAverage();
                        TempoBackTestResults._652_2_OpenPos_TimeInTrade_OpenPos[i] = Func.FUNCTs.fn_652_2_OpenPos_TimeInTrade_OpenPos();
                        TempoBackTestResults._653_1_OpenPos_TimeInTrade_AverageTrade[i] = Func.FUNCTs.fn_653_1_OpenPos_TimeInTrade_AverageTrade();
                        TempoBackTestResults._654_1_OpenPos_TimeInTrade_PercentOfAverage[i] = Func.FUNCTs.fn_654_1_OpenPos_TimeInTrade_PercentOfAverage();
                    }
                }
            }

            // After the row is filled, the ten peak lists moved at the start are moved one slot
            // toward the start. Their last slot is then computed again by the LAST helpers, which
            // take the whole equity list.
            if ((OptionsToCalc & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase && (OptionsToCalc & BeckTestEngineOptions.CalcoliAvanzati) == BeckTestEngineOptions.CalcoliAvanzati)
            {
                // The slot count is read from one list, and the other nine lists are indexed with
                // that same count.
                int ElementCount = Result._611_001_PrecedentINDEX_EquityLineIsARelativeMAX.Count;
                int LastShiftIndex = ElementCount - 2;
                // Runs k from 0 to Count - 2, so each slot takes its right neighbour before that
                // neighbour changes. [x0, x1, x2, x3] becomes [x1, x2, x3, x3], and the last slot
                // is then replaced. With one slot the loop body does not run.
                for (int k = 0; k <= LastShiftIndex; k++)
                {
                    Result._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[k] = Result._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[k + 1];
                    Result._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[k] = Result._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[k + 1];
                    Result._611_005_PrecedentEquity_ISPositivePeak[k] = Result._611_005_PrecedentEquity_ISPositivePeak[k + 1];
                    Result._611_006_PrecedentEquity_ISNegativePeak[k] = Result._611_006_PrecedentEquity_ISNegativePeak[k + 1];
                    Result._611_007_PrecedentLastPeak_UP_Date[k] = Result._611_007_PrecedentLastPeak_UP_Date[k + 1];
                    Result._611_008_PrecedentLastPeak_DW_Date[k] = Result._611_008_PrecedentLastPeak_DW_Date[k + 1];
                    Result._611_6_precedentContatorePeack_UP[k] = Result._611_6_precedentContatorePeack_UP[k + 1];
                    Result._611_7_precedentContatorePeack_DW[k] = Result._611_7_precedentContatorePeack_DW[k + 1];
                    Result._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS[k] = Result._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS[k + 1];
                    Result._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS[k] = Result._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS[k + 1];
                }

                // LastIndex is the slot computed again below. LastContatoreDuplicazione comes from
                // the whole equity list and is passed to the relative max and min tests.
                int LastIndex = ElementCount - 1;
                int LastContatoreDuplicazione = Func.FUNCTs.fn_620_001_LAST_ContatoreDuplicazione(Result._001_2_EquityLine);
                // With a single slot nothing is computed again, because the date and counter
                // helpers read slot LastIndex - 1.
                if (ElementCount > 1)
                {
                    Result._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[LastIndex] = Func.FUNCTs.fn_621_001_LAST_INDEX_EquityLineIsARelativeMAX(Result._001_2_EquityLine, LastContatoreDuplicazione);
                    Result._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[LastIndex] = Func.FUNCTs.fn_622_001_LAST_INDEX_EquityLineIsARelativeMIN(Result._001_2_EquityLine, LastContatoreDuplicazione);
                    // The peak tests take the relative max or min flag just set, whether the last
                    // equity value is non-zero, and the last absolute extreme.
                    Result._611_005_PrecedentEquity_ISPositivePeak[LastIndex] = Func.FUNCTs.fn_623_001_Last_Equity_IS_Positive_Peak(Result._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[LastIndex], Result._001_2_EquityLine.Last() != 0, Result._611_003_EquityAbsoluteMAX.Last());
                    Result._611_006_PrecedentEquity_ISNegativePeak[LastIndex] = Func.FUNCTs.fn_624_001_Last_Equity_IS_Negative_Peak(Result._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[LastIndex], Result._001_2_EquityLine.Last() != 0, Result._611_004_EquityAbsoluteMIN.Last());
                    // After the shift, slot LastIndex - 1 holds what the last slot held before it,
                    // which is the row i value. The dates and counters build on those values, and
                    // the dates take this order's execution date.
                    Result._611_007_PrecedentLastPeak_UP_Date[LastIndex] = Func.FUNCTs.fn_625_001_LAST_LastPeak_UP_Date(Result._611_005_PrecedentEquity_ISPositivePeak[LastIndex], OrderINLOOP.Data_Esecuzione_Segnale, Result._611_007_PrecedentLastPeak_UP_Date[LastIndex - 1]);
                    Result._611_008_PrecedentLastPeak_DW_Date[LastIndex] = Func.FUNCTs.fn_626_001_LAST_LastPeak_DW_Date(Result._611_006_PrecedentEquity_ISNegativePeak[LastIndex], OrderINLOOP.Data_Esecuzione_Segnale, Result._611_008_PrecedentLastPeak_DW_Date[LastIndex - 1]);
                    Result._611_6_precedentContatorePeack_UP[LastIndex] = Func.FUNCTs.fn_627_001_LAST_ContatorePeack_UP(Result._611_005_PrecedentEquity_ISPositivePeak.Last(), Result._611_6_precedentContatorePeack_UP[LastIndex - 1]);
                    Result._611_7_precedentContatorePeack_DW[LastIndex] = Func.FUNCTs.fn_627_001_LAST_ContatorePeack_UP(Result._611_006_PrecedentEquity_ISNegativePeak.Last(), Result._611_7_precedentContatorePeack_DW[LastIndex - 1]);
                    // The average time between peaks is computed again from the first bar Date,
                    // using the new last peak date and counter.
                    Result._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS[LastIndex] = Func.FUNCTs.fn_611_8_Precedent_AverageTimeBetweenUpPeaksDAYS(From, Result._611_007_PrecedentLastPeak_UP_Date[LastIndex], Result._611_6_precedentContatorePeack_UP[LastIndex]);
                    Result._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS[LastIndex] = Func.FUNCTs.fn_611_9_Precedent_AverageTimeBetweenDWPeaksDAYS(From, Result._611_008_PrecedentLastPeak_DW_Date[LastIndex], Result._611_7_precedentContatorePeack_DW[LastIndex]);
                }
            }

            // Period lists are rebuilt only when Liste, base and advanced flags are all set.
            // Daily, weekly, monthly-period and annual lists take the span from From to
            // pDateFerma, which is the last bar's Date plus one bar length (10:00 with 15-minute
            // bars gives 10:15), together with the trades and capital. The monthly average takes
            // trades and capital only. The win and loss lists take the trades alone.
            if ((OptionsToCalc & BeckTestEngineOptions.Liste) == BeckTestEngineOptions.Liste && (OptionsToCalc & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase && (OptionsToCalc & BeckTestEngineOptions.CalcoliAvanzati) == BeckTestEngineOptions.CalcoliAvanzati)
            {
                // calcolo le Liste
                System.DateTime pDateFerma = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Minute, (int)barduration, BarTo.Date);

                //LAST_DayliAnalysiS
                Result._Liste_DayliAnalysi = CalcoloListe.CalcolaLista_DailyAnalysis(From, pDateFerma, Result._Trades, _CapitaleIniziale);
                //LAST_WeeklyAnalysi
                Result._Liste_WeeklyAnalysi = CalcoloListe.CalcolaLista_WeeklyAnalysis(From, pDateFerma, Result._Trades, _CapitaleIniziale);
                //LAST_MonthlyPeriodAnalysisAnalysi
                Result._Liste_MonthlyPeriodAnalysisAnalysi = CalcoloListe.CalcolaLista_Monthly_Period_Analysis(From, pDateFerma, Result._Trades, _CapitaleIniziale);
                //LAST_MonthlyAverageAnalysisAnalysi
                Result._Liste_MonthlyAverageAnalysisAnalysi = CalcoloListe.CalcolaLista_Monthly_Average_Analysis(Result._Trades, _CapitaleIniziale);
                //LAST_AnnualAnalysi
                Result._Liste_AnnualAnalysi = CalcoloListe.CalcolaLista_Annual_Analysis(From, pDateFerma, Result._Trades, _CapitaleIniziale);

                //LAST_Win_Lois_Analysis_Win
                Result._Liste_WinAnalysi = CalcoloListe.CalcolaLista_WinLossAnalysis_Win(Result._Trades);
                //LAST_Win_Lois_Analysis_Losses
                Result._Liste_LoosAnalysi = CalcoloListe.CalcolaLista_WinLossAnalysis_Loss(Result._Trades);

            }

            // Base step for the last row: open profit is valued again at the last bar's Close,
            // using the row's position and average price and the last order's PValue.
            if ((OptionsToCalc & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase)
            {
                // *****       in questo modo è possibile aggiornare solo l'ultima barra con i nuovi dati
                int j = Result._000_1_QuantitaTOTInPortafoglio.Count - 1;
                // BarTo and ___vCurrentBarData both come from the last entry of the series.
                var ___vLastBarData = BarTo;
                var with_5 = Result;

                with_5._002_1_OpenPositionPL[j] = Func.FUNCTs.fn_002_1_OpenPositionPL(___vLastBarData.Close, with_5._000_1_QuantitaTOTInPortafoglio[j], Result._000_2_PrezzoMedioDiCarico[j], OrderINLOOP.PValue);
                // For a non-zero position on any row after the first, the last row's run-up and
                // drawdown are replaced by figures for the position still open. The partial-close
                // flag is forced to true, the row's quantity is passed as both the held and the
                // closing quantity, and the average price is passed again as the fill price. Row 0
                // keeps its seeded values.
                if (!(with_5._000_1_QuantitaTOTInPortafoglio[j] == 0) & j > 0)
                {
                    with_5._025_1_RunUp[j] = Func.FUNCTs.fn_025_1_RunUp(true, with_5._000_1_QuantitaTOTInPortafoglio[j], with_5._005_5_H_Max[j], with_5._005_6_L_Min[j], with_5._000_2_PrezzoMedioDiCarico[j], with_5._000_1_QuantitaTOTInPortafoglio[j], with_5._000_5_PValue[j], OrderINLOOP.SignalType, with_5._000_2_PrezzoMedioDiCarico[j]);
                    with_5._026_1_DrowDown[j] = Func.FUNCTs.fn_026_1_DrowDown(true, with_5._000_1_QuantitaTOTInPortafoglio[j], with_5._005_5_H_Max[j], with_5._005_6_L_Min[j], with_5._000_2_PrezzoMedioDiCarico[j], with_5._000_1_QuantitaTOTInPortafoglio[j], with_5._000_5_PValue[j], OrderINLOOP.SignalType, with_5._000_2_PrezzoMedioDiCarico[j]);
                }
            }
            // With advanced figures on, long and short open profit for the last row are also
            // valued at the last bar's Close.
            if ((OptionsToCalc & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase && (OptionsToCalc & BeckTestEngineOptions.CalcoliAvanzati) == BeckTestEngineOptions.CalcoliAvanzati)
            {
                // *****       in questo modo è possibile aggiornare solo l'ultima barra con i nuovi dati
                int j = Result._000_1_QuantitaTOTInPortafoglio.Count - 1;
                var ___vLastBarData = BarTo;
                var with_6 = Result;



                with_6._200_002_LT_OpenPositionPL[j] = Func.FUNCTs.fn_200_002_LT_OpenPositionPL(___vLastBarData.Close, with_6._000_1_QuantitaTOTInPortafoglio[j], Result._000_2_PrezzoMedioDiCarico[j], OrderINLOOP.PValue);


                with_6._201_002_ST_OpenPositionPL[j] = Func.FUNCTs.fn_201_002_ST_OpenPositionPL(___vLastBarData.Close, with_6._000_1_QuantitaTOTInPortafoglio[j], Result._000_2_PrezzoMedioDiCarico[j], OrderINLOOP.PValue);

            }

            // Only the local reference is cleared; the series stays attached to the result through
            // _SerieDati.
            SerieFE = null;

            // The returned object is the one that was passed in, now holding the updated last row.
            return Result;
        }
    }
}
