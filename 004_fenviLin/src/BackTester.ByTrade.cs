/*
 * Replays the executed orders of one trading system on one underlying, in order, and fills a
 * BackTestResults whose many parallel vectors hold, for each order index, the position, carry and
 * closing prices, realized and open P/L, equity, excursions, efficiencies, timing figures and
 * trade statistics split into all, long and short. Index 0 is seeded from the first order alone.
 * Each later index J is derived from index J-1 through FUNCTs helpers, so the vectors must be
 * filled strictly in ascending order. Consecutive sub-orders are grouped into Trade objects that
 * are finalized when a position closes. Engine option flags choose how much is computed, and the
 * period lists are deferred through Lazy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using fenviLin.Func;
using fenviLin.TradingObjects;
using DataFeed;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace fenviLin
{
// ************************************************************************************* BACK TESTER *************************************************************************************

    public partial class BackTester
    {
        /// <summary>
        /// Builds and returns a new results object for the orders whose TradingSystem_ID equals
        /// TS_ID. colSerie, when given, replaces the DataSeries held by the tester. Throws
        /// ArgumentException when no series is available, when the matched series has no bars, or
        /// when no orders remain after filtering and splitting. The BeckTestEngineOptions flags are
        /// tested bit by bit: CalcoliBase enables the core vectors, CalcoliAvanzati (together with
        /// CalcoliBase) enables trade statistics and Trade grouping, and Liste (with both) enables
        /// the period lists.
        /// </summary>
        public BackTestResults Calcola_ByTrade(string Sottostante, string TS_ID, TimeFrame TimeFrame_min, Guid Grafico_GUID, BeckTestEngineOptions cBeckTestEngineOptions, List<Serie> colSerie)
        {
            // -------- Prepara Dati --------

            List<Serie> ListaSerie;
            // An explicit colSerie wins over the instance DataSeries; the tester's own series are
            // used only when the caller passes null.
            if (colSerie is null)
            {
                // With no series from either source there is nothing to replay prices against, so
                // the call fails before any order is touched.
                if (DataSeries is null) throw new ArgumentException();
                ListaSerie = DataSeries;
            }
            else
                ListaSerie = colSerie;

            // The underlying name is passed through the main form's ExtractSottostante, and the
            // series match below compares against this extracted value, not against the raw
            // argument.
            Sottostante = My.MyProject.Forms.f_Main.ExtractSottostante(Sottostante);

            // Orders keep the sequence they have in _Orders; nothing here sorts them, so the
            // replay order is the order in which the tester holds them.
            var atr = from x in _Orders where x.TradingSystem_ID == TS_ID select x;
            var colOrdiniFiltrati = atr.ToList();
            // From here on every index J refers to a position in the list returned by
            // SplittaOrdini, not in the unsplit filtered list; the first element of this list
            // seeds index 0 and its length fixes the last index.
            var colOrdiniFiltrati_Splitted = SplittaOrdini(colOrdiniFiltrati);

            // Series are matched with Equals on Sottostante; when several series share the same
            // underlying, the first one in the list is the one analysed.
            var Serie_2_Ana = ListaSerie.First(x => x.Sottostante.Equals(Sottostante));
            if (Serie_2_Ana is null) throw new ArgumentException(My.Resources.Resources.BackTesterrr04SerieDatiNothingg);
            // An empty bar collection is rejected because the minimum date and the last bar read
            // just below both need at least one entry.
            if (Serie_2_Ana.SerieDati.Keys.Count == 0) throw new ArgumentException(My.Resources.Resources.BackTesterrr04SerieDatiNothingg);

            // The analysis start is the smallest bar Date, not the first key. The indexer that
            // follows needs a key equal to that Date, so bars must be keyed by their own date.
            // This start date feeds the year, month, week and day spans, interest earned, annual
            // return, flat periods and peak timing.
            DateTime primaBarraDatetime = Serie_2_Ana.SerieDati.Values.Min(x => x.Date);
            DataFeed.BarInterface primaBarraData = Serie_2_Ana.SerieDati[primaBarraDatetime];

            // The final bar is taken by position (the last entry enumerated), while the first bar
            // is taken by minimum date; it later supplies the close used to mark any still-open
            // position and the end of the period analyses.
            DataFeed.BarInterface ultimaBarraData = Serie_2_Ana.SerieDati.Last().Value;

            // -------- Setto il Vettore del Tempo --------
            BackTestResults _cBackTestResults = new BackTestResults(Serie_2_Ana, colOrdiniFiltrati_Splitted, ItaretionMethod.ByExecutedOrders, TS_ID, TimeFrame_min, Grafico_GUID, this, Sottostante);
            // The options are stored on the results so that whatever reads them later can tell
            // which blocks were actually computed.
            _cBackTestResults._cBeckTestEngineOptions = cBeckTestEngineOptions;


            var ListaOrdini = colOrdiniFiltrati_Splitted;


            // -------- Calcola CTest --------
            if (ListaOrdini.Count() == 0) 
                throw new ArgumentException("La lista in funzione di TradingSystem_ID è vuota !");

            // With n split orders the last index is n-1; for example 5 orders give indices 0 to 4.
            // The loop runs J from 1 to this value, so a single order produces only the seeded
            // index 0.
            Int32 iUltimoIndice = ListaOrdini.Count() - 1;

            // Il trade fa riferimento alla serie usata e ai parametri relativi !

            Order curDataOrder = ListaOrdini.ElementAtOrDefault(0);
            // The last order is kept for the post-loop pass, which marks the final position with
            // its PValue and SignalType.
            Order lastDataOrder = ListaOrdini.ElementAtOrDefault(iUltimoIndice);

            // These local lists are scratch space for the running (Welford) statistics on winning
            // and losing trade profits. Creating them from new Double[n] gives n zeros, so indices
            // 0 to the last index can be assigned directly without Add.
            List<Double> Pre_Delta_WinningTrade = new List<Double>(new Double[iUltimoIndice + 1]);
            List<Double> Pre_Media_WinningTrade = new List<Double>(new Double[iUltimoIndice + 1]);

            List<Double> Pre_M2_WinningTrade = new List<Double>(new Double[iUltimoIndice + 1]);
            List<Double> Pre_Delta_LosingTrade = new List<Double>(new Double[iUltimoIndice + 1]);

            List<Double> Pre_Media_LosingTrade = new List<Double>(new Double[iUltimoIndice + 1]);
            List<Double> Pre_M2_LosingTrade = new List<Double>(new Double[iUltimoIndice + 1]);

            List<Double> Pre_Profit_WinningTrade = new List<Double>(new Double[iUltimoIndice + 1]);
            List<Double> Pre_Profit_LosingTrade = new List<Double>(new Double[iUltimoIndice + 1]);

            // ElementAtOrDefault returns null rather than throwing, so this check stands in for an
            // out-of-range first element.
            if (curDataOrder is null) throw new Exception();

            // BarIndex is used as a position in Values, not as a key; the bar it selects supplies
            // the initial high and low of the first trade.
            DataFeed.BarInterface barraPrimoOrdine = Serie_2_Ana.SerieDati.Values[curDataOrder.BarIndex];

            // Index 0 is seeded from the first order alone: the position equals its total
            // quantity, the average carry price equals its execution price, and nothing has been
            // realized yet. The loop reads each vector at J-1, so the vectors it reads need a
            // starting value here.
            _cBackTestResults._000_1_QuantitaTOTInPortafoglio[0] = curDataOrder.GetQuantitaTotale();
            _cBackTestResults._000_2_PrezzoMedioDiCarico[0] = curDataOrder.Prezzo_Eseguito;
            _cBackTestResults._000_3_CurrentPL[0] = 0;
            _cBackTestResults._000_4_QtaChiusura[0] = 0;
            _cBackTestResults._000_5_PValue[0] = curDataOrder.PValue;
            _cBackTestResults._000_6_QuantitaProgressivaChiusura[0] = 0;
            _cBackTestResults._000_7_PrezzoMedioDiChiusura[0] = 0;
            _cBackTestResults._000_8_ClosedTradeVector[0] = false;
            _cBackTestResults._000_9_1_ClosedTradeCount[0] = 0;
            _cBackTestResults._002_1_OpenPositionPL[0] = 0;
            _cBackTestResults._003_1_GrossProfit[0] = 0;
            _cBackTestResults._004_1_GrossLoss[0] = 0;
            _cBackTestResults._001_1_TotalNetProfit[0] = 0;
            // Equity starts at the initial capital, because no profit has been realized at the
            // first order; later values come from total net profit plus that capital.
            _cBackTestResults._001_2_EquityLine[0] = Conversions.ToDouble(CapitaleIniziale);
            _cBackTestResults._001_3_SMA_EquityLine[0] = 0;
            _cBackTestResults._001_4_EMA_EquityLine[0] = 0;
            // The first order opens trade number one, so the opened-trade counter starts at 1
            // rather than 0; averages divided by this counter therefore never see zero at index 0.
            _cBackTestResults._005_1_TotalOpenedTrade[0] = 1;
            _cBackTestResults._005_1b_barIndex_aperturaCurrentTrade[0] = curDataOrder.BarIndex;
            _cBackTestResults._005_2_TotalTradeChangeDate[0] = curDataOrder.Data_Esecuzione_Segnale;
            // The largest quantity seen in the current trade starts at the position just opened.
            _cBackTestResults._005_3_MaxQtaTOTInLastTrade[0] = _cBackTestResults._000_1_QuantitaTOTInPortafoglio[0];
            _cBackTestResults._005_4_ClosedPartialTradeVector[0] = false;
            // High and low of the trade start from the bar of the first order and are extended by
            // the H_Max and L_Min helpers as later orders arrive.
            _cBackTestResults._005_5_H_Max[0] = barraPrimoOrdine.High;
            _cBackTestResults._005_6_L_Min[0] = barraPrimoOrdine.Low;
            _cBackTestResults._005_8_TimeInPartialTrade[0] = 0;
            _cBackTestResults._005_9_TradeDuration[0] = 0;
            _cBackTestResults._005_10_TotalDaysInStrategy[0] = 0;
            _cBackTestResults._005_11_ClosedSubTradeCount[0] = 0;
            _cBackTestResults._007_1_piramidingNumberWinningTrade[0] = 0;
            _cBackTestResults._007_2_NumberWinningBars[0] = 0;
            _cBackTestResults._007_3_TotalNumberWinningBars[0] = 0;
            _cBackTestResults._008_1_piramidingNumberLosingTrade[0] = 0;
            _cBackTestResults._008_2_NumberLosingBars[0] = 0;
            _cBackTestResults._008_3_TotalNumberLosingBars[0] = 0;
            _cBackTestResults._006_1_piramidingPercentProfitable[0] = 0;
            _cBackTestResults._009_1_piramidingLarghestWinningTrade[0] = 0;
            _cBackTestResults._010_1_piramidingLarghestLosingTrade[0] = 0;
            _cBackTestResults._011_1_piramidingAverageWinningTrade[0] = 0;
            _cBackTestResults._012_1_piramidingAverageLosingTrade[0] = 0;
            _cBackTestResults._013_1_piramidingRatioAvgWinAvgLoss[0] = 0;
            _cBackTestResults._014_1_piramidingConsecutiveWinnerTrade[0] = 0;
            _cBackTestResults._014_2_piramidingMaxConsecutiveWinner[0] = 0;
            _cBackTestResults._015_1_piramidingConsecutiveLoserTrade[0] = 0;
            _cBackTestResults._015_2_piramidingMaxConsecutiveLosers[0] = 0;
            _cBackTestResults._016_1_piramidingAvgNumBarsInWinners[0] = 0;
            _cBackTestResults._017_1_piramidingAvgNumBarsInLosers[0] = 0;
            // DateDiff in seconds runs from the execution time to the end of the order's bar (bar
            // Date plus the timeframe minutes). Under 2 seconds means the fill was at the bar
            // close, so no price range remains and drawdown is 0. Otherwise a long uses (Low -
            // price), a short (High - price), both times PValue and quantity. Example: long 2 at
            // 100, low 98, PValue 10 gives (98-100)*10*2 = -40; short -2 at 100, high 103 gives
            // (103-100)*10*(-2) = -60.
            if (DateAndTime.DateDiff(DateInterval.Second, curDataOrder.Data_Esecuzione_Segnale, DateAndTime.DateAdd(DateInterval.Minute, (int)TimeFrame_min, barraPrimoOrdine.Date), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) < 2)
                _cBackTestResults._018_1_MaxIntradayDrowdown[0] = 0;
            else
                _cBackTestResults._018_1_MaxIntradayDrowdown[0] = (_cBackTestResults._000_1_QuantitaTOTInPortafoglio[0] > 0 ? (_cBackTestResults._005_6_L_Min[0] - curDataOrder.Prezzo_Eseguito) * curDataOrder.PValue * _cBackTestResults._000_1_QuantitaTOTInPortafoglio[0] : (_cBackTestResults._005_5_H_Max[0] - curDataOrder.Prezzo_Eseguito) * curDataOrder.PValue * _cBackTestResults._000_1_QuantitaTOTInPortafoglio[0]);
            _cBackTestResults._019_1_ProfictFactor[0] = 0;
            _cBackTestResults._020_1_MaxNumContractHeld[0] = curDataOrder.GetQuantitaTotale();
            // Invested value is quantity times PValue times execution price, rounded by
            // Calcoli.ArroundDecimal; for 2 units at 100 with PValue 10 that is 2000. It also
            // seeds the running maximum just below.
            _cBackTestResults._021_1_ValoreInvestimento[0] = Calcoli.ArroundDecimal(curDataOrder.GetQuantitaTotale() * curDataOrder.PValue * curDataOrder.Prezzo_Eseguito);
            _cBackTestResults._021_2_maxValoreInvestimento[0] = _cBackTestResults._021_1_ValoreInvestimento[0];
            // The account size required starts at the initial capital and is updated later from
            // net profit and drawdown.
            _cBackTestResults._021_3_AccountSizeRequired[0] = _CapitaleIniziale;
            _cBackTestResults._022_1_ReturnOnAccount[0] = 0;
            _cBackTestResults._023_1_percProfit[0] = 0;
            _cBackTestResults._023_2_percProfitTRADE[0] = 0;
            _cBackTestResults._024_1_CumProfit[0] = 0;
            // Same end-of-bar test as the intraday drawdown. For a long the run-up is (High -
            // price) times PValue times quantity; for a short it is (price - Low) times PValue
            // times the negated quantity, so both come out non-negative when the bar moved in
            // favour. Example: short -2 at 100 with low 96 and PValue 10 gives (100-96)*10*2 = 80.
            if (DateAndTime.DateDiff(DateInterval.Second, curDataOrder.Data_Esecuzione_Segnale, DateAndTime.DateAdd(DateInterval.Minute, (int)TimeFrame_min, barraPrimoOrdine.Date), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) < 2)
                _cBackTestResults._025_1_RunUp[0] = 0;
            else
                _cBackTestResults._025_1_RunUp[0] = (_cBackTestResults._000_1_QuantitaTOTInPortafoglio[0] > 0 ? (_cBackTestResults._005_5_H_Max[0] - curDataOrder.Prezzo_Eseguito) * curDataOrder.PValue * _cBackTestResults._000_1_QuantitaTOTInPortafoglio[0] : (curDataOrder.Prezzo_Eseguito - _cBackTestResults._005_6_L_Min[0]) * curDataOrder.PValue * -_cBackTestResults._000_1_QuantitaTOTInPortafoglio[0]);
            _cBackTestResults._025_2_SommaRunUp[0] = 0;
            // At index 0 the drawdown equals the intraday drawdown; it is then assigned to the
            // long-side or short-side copy by the sign of the position, with a zero position
            // falling on the short side.
            _cBackTestResults._026_1_DrowDown[0] = _cBackTestResults._018_1_MaxIntradayDrowdown[0];
            _cBackTestResults._026_1_1_LT_DrowDown[0] = (_cBackTestResults._000_1_QuantitaTOTInPortafoglio[0] > 0 ? _cBackTestResults._026_1_DrowDown[0] : 0);
            _cBackTestResults._026_1_2_ST_DrowDown[0] = (_cBackTestResults._000_1_QuantitaTOTInPortafoglio[0] > 0 ? 0 : _cBackTestResults._026_1_DrowDown[0]);
            _cBackTestResults._026_2_SommaDrowDown[0] = 0;
            _cBackTestResults._027_1_EntryEfficiency[0] = 0;
            _cBackTestResults._028_1_ExitEfficiency[0] = 0;
            _cBackTestResults._029_1_TotalEfficyency[0] = 0;
            _cBackTestResults._031_1_CommissionPaid[0] = curDataOrder.Commission;
            _cBackTestResults._033_1_ReturnOnInitialCapital[0] = 0;
            _cBackTestResults._035_1_AnnualRateOfReturn[0] = 0;
            _cBackTestResults._037_1_ReturnOnMaxDorwDown[0] = 0;
            _cBackTestResults._045_1_AdjustedGrossProfit[0] = 0;
            _cBackTestResults._047_1_AdjustedGrossLoss[0] = 0;
            _cBackTestResults._049_1_piramidingAverageTrade[0] = 0;
            // Maximum and average run-up and drawdown start equal to the single value known at
            // index 0.
            _cBackTestResults._053_1_MaximumRunUp[0] = _cBackTestResults._025_1_RunUp[0];
            _cBackTestResults._054_1_AverageRunUp[0] = _cBackTestResults._025_1_RunUp[0];
            _cBackTestResults._058_1_MaximumDrowDown[0] = _cBackTestResults._026_1_DrowDown[0];
            _cBackTestResults._059_1_AverageDrowDown[0] = _cBackTestResults._026_1_DrowDown[0];
            _cBackTestResults._063_NetProfit_on_LargestLoss[0] = 0;
            _cBackTestResults._064_1_NetProfit_on_MaxDrowDown[0] = 0;
            // Delta, Mean and M2 are the three running terms of the online variance used for
            // total, entry and exit efficiency; with efficiencies of 0 at index 0 they all start
            // at 0.
            _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff_Delta[0] = _cBackTestResults._029_1_TotalEfficyency[0];
            _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff_Mean[0] = _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff_Delta[0];
            _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff_M2[0] = 0;
            _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_Delta[0] = _cBackTestResults._027_1_EntryEfficiency[0];
            _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_Mean[0] = _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_Delta[0];
            _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_M2[0] = 0;
            _cBackTestResults._080_1_StdDeviationSTDDEVExitEff_Delta[0] = _cBackTestResults._027_1_EntryEfficiency[0];
            _cBackTestResults._080_1_StdDeviationSTDDEVExitEff_Mean[0] = _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_Delta[0];
            _cBackTestResults._080_1_StdDeviationSTDDEVExitEff_M2[0] = 0;
            // The winning and losing profit statistics start empty: no trade has closed yet at the
            // first order.
            Pre_Delta_WinningTrade[0] = 0;
            Pre_Media_WinningTrade[0] = 0;
            Pre_M2_WinningTrade[0] = 0;
            _cBackTestResults._553_1_OneSTDEVWinningTrade[0] = 0;
            Pre_Delta_LosingTrade[0] = 0;
            Pre_Media_LosingTrade[0] = 0;
            Pre_M2_LosingTrade[0] = 0;
            _cBackTestResults._553_2_OneSTDEVLoosingTrade[0] = 0;
            Pre_Profit_WinningTrade[0] = 0;
            Pre_Profit_LosingTrade[0] = 0;
            _cBackTestResults._071_0_Sommatoria_Total_Efficiency[0] = 0;
            _cBackTestResults._075_0_Sommatoria_Entry_Efficiency[0] = 0;
            _cBackTestResults._079_0_Sommatoria_Exit_Efficiency[0] = 0;
            _cBackTestResults._071_1_AverageTotalEfficiency[0] = 0;
            _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff[0] = 0;
            _cBackTestResults._073_1_Avgtrade1STDDEVTotalEff_1VAL[0] = 0;
            _cBackTestResults._074_1_CoefficientOfVariation[0] = 0;
            _cBackTestResults._075_1_AverageEntryEfficiency[0] = 0;
            _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff[0] = 0;
            _cBackTestResults._077_1_AvgTrade1STDDEVEntryEff_1VAL[0] = 0;
            _cBackTestResults._077_2_AvgTrade1STDDEVEntryEff_2VAL[0] = 0;
            _cBackTestResults._078_1_CoefficientOfVariation[0] = 0;
            _cBackTestResults._079_1_AverageExitEfficiency[0] = 0;
            _cBackTestResults._080_1_StdDeviationSTDDEVExitEff[0] = 0;
            _cBackTestResults._081_1_AvgTrade1STDDEVExitEff_1VAL[0] = 0;
            _cBackTestResults._081_2_AvgTrade1STDDEVExitEff_2VAL[0] = 0;
            _cBackTestResults._082_1_CoefficientOfVariation[0] = 0;

            // The first Trade is numbered one past the number of trades already in the results and
            // takes its system, underlying and timeframe from the first order.
            Trade _Trade = new Trade(_cBackTestResults._Trades.Count + 1, curDataOrder.TradingSystem_ID, curDataOrder.Sottostante, (int)curDataOrder.TimeFrame);
            _cBackTestResults._Trades.Add(_Trade);

            // Each SubOrder is a snapshot of the vectors at its index (cumulative profit,
            // drawdown, run-up, cumulated commission) plus the order's own quantity, price, type
            // and commission; SubOrderNumember is its 1-based position inside the trade.
            SubOrder oELEMENTO = new SubOrder() { 
                Contracts = curDataOrder.Quantita,
                CumProfit = _cBackTestResults._024_1_CumProfit[0], 
                Date = curDataOrder.Data_Esecuzione_Segnale, 
                DrawDown = _cBackTestResults._026_1_DrowDown[0], 
                NumeroTrade = _Trade.TradeNum, 
                OrderType = curDataOrder.SignalType, 
                PercProfit = _cBackTestResults._023_1_percProfit[0], 
                Price = curDataOrder.Prezzo_Eseguito, 
                Profit = _cBackTestResults._000_3_CurrentPL[0], 
                RunUp = _cBackTestResults._025_1_RunUp[0], 
                SubOrderNumember = _Trade.LinkedSubOrder.Count + 1, 
                Commissione = curDataOrder.Commission, 
                CumulatedCommission = _cBackTestResults._031_1_CommissionPaid[0], 
                ContractsSecondaryCurrency = curDataOrder.QuantitaSecondaValuta
            };
            
            // The sub-order is attached before IsLongTrade is read, so the side test below sees
            // the trade with its first sub-order.
            _Trade.LinkedSubOrder.Add(oELEMENTO);
            // All-trade commission starts at the first order's fee; the long or short share
            // receives the same fee and the other side starts at 0.
            _cBackTestResults._003_2_AllTradeCommission[0] = curDataOrder.Commission;

            if (_Trade.IsLongTrade)
            {
                _cBackTestResults._003_3_LongTradeCommission[0] = curDataOrder.Commission;
                _cBackTestResults._003_4_ShortTradeCommission[0] = 0;
            }
            else
            {
                _cBackTestResults._003_4_ShortTradeCommission[0] = curDataOrder.Commission;
                _cBackTestResults._003_3_LongTradeCommission[0] = 0;
            }


            _cBackTestResults._500_1_NumberWinningTrade[0] = 0;
            _cBackTestResults._501_1_LargestWinningTrade[0] = 0;
            _cBackTestResults._502_1_AverageWinningTrade[0] = 0;
            _cBackTestResults._503_1_RatioAvgWinAvgLoss[0] = 0;
            _cBackTestResults._504_1_ConsecutiveWinner[0] = 0;
            _cBackTestResults._504_2_MaxConsecutiveWinner[0] = 0;
            _cBackTestResults._505_1_AvgNumBarsInWinners[0] = 0;
            _cBackTestResults._506_1_PercentProfitable[0] = 0;
            _cBackTestResults._500_2_NumberLosingTrade[0] = 0;
            _cBackTestResults._508_1_LargestLosingTrade[0] = 0;
            _cBackTestResults._502_2_AveragLoosingTrade[0] = 0;
            _cBackTestResults._510_1_AverageTrade[0] = 0;
            _cBackTestResults._511_1_ConsecutiveLoserTrade[0] = 0;
            _cBackTestResults._511_2_MaxConsecutiveLosers[0] = 0;
            _cBackTestResults._512_1_AvgNumBarsInLosers[0] = 0;
            _cBackTestResults._200_0001_LT_GrossLoss[0] = 0;
            _cBackTestResults._200_0002_LT_GrossProfit[0] = 0;
            // The long-only and short-only families are seeded by the sign of the first order's
            // Quantita: positive counts as long, negative as short, and zero feeds neither side.
            _cBackTestResults._200_0003_LT_CommissionPaid[0] = (curDataOrder.Quantita > 0 ? curDataOrder.Commission : 0);
            _cBackTestResults._200_001_LT_TotalNetProfit[0] = 0;
            _cBackTestResults._200_002_LT_OpenPositionPL[0] = 0;
            _cBackTestResults._200_0021_LT_TotalOpenedTrade[0] = (curDataOrder.Quantita > 0 ? 1 : 0);
            _cBackTestResults._200_0022_LT_TotalClosedTrade[0] = 0d;
            _cBackTestResults._200_015_LT_NumberWinningTrade[0] = 0;
            _cBackTestResults._200_016_LT_NumberLosingTrade[0] = 0;
            _cBackTestResults._200_017_LT_LargestWinningTrade[0] = 0;
            _cBackTestResults._200_018_LT_AverageWinningTrade[0] = 0;
            _cBackTestResults._200_019_LT_AverageLoosingTrade[0] = 0;
            _cBackTestResults._200_020_LT_RatioAvgWinAvgLoss[0] = 0;
            _cBackTestResults._200_021_LT_ConsecutiveWinnerTrade[0] = 0;
            _cBackTestResults._200_022_LT_MaxConsecutiveWinner[0] = 0;
            _cBackTestResults._200_023_LT_NumBarsInWinnersTRADE[0] = 0;
            _cBackTestResults._200_024_LT_NumBarsInLooserTRADE[0] = 0;
            _cBackTestResults._200_025_LT_AvgNumBarsInWinners[0] = 0;
            _cBackTestResults._200_026_LT_PercentProfitable[0] = 0;
            _cBackTestResults._200_027_LT_LargestLosingTrade[0] = 0;
            _cBackTestResults._200_028_LT_AverageTrade[0] = 0;
            _cBackTestResults._200_029_LT_ConsecutiveLoserTrade[0] = 0;
            _cBackTestResults._200_030_LT_MaxConsecutiveLosers[0] = 0;
            _cBackTestResults._200_031_LT_AvgNumBarsInLosers[0] = 0;
            // Long-only intraday drawdown uses the same end-of-bar test as the combined figure but
            // is 0 whenever the position is not positive.
            if ((DateAndTime.DateDiff(DateInterval.Second, curDataOrder.Data_Esecuzione_Segnale, DateAndTime.DateAdd(DateInterval.Minute, (int)TimeFrame_min, barraPrimoOrdine.Date), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) < 2))
                _cBackTestResults._200_032_LT_MaxIntradayDrowdown[0] = 0;
            else
                _cBackTestResults._200_032_LT_MaxIntradayDrowdown[0] = (_cBackTestResults._000_1_QuantitaTOTInPortafoglio[0] > 0 ? (_cBackTestResults._005_6_L_Min[0] - curDataOrder.Prezzo_Eseguito) * curDataOrder.PValue * _cBackTestResults._000_1_QuantitaTOTInPortafoglio[0] : 0);
            _cBackTestResults._200_033_LT_ProfictFactor[0] = 0;
            _cBackTestResults._200_0331_LT_MaxQtaTOTInLastTrade[0] = (curDataOrder.Quantita > 0 ? _cBackTestResults._000_1_QuantitaTOTInPortafoglio[0] : 0);
            _cBackTestResults._200_034_LT_MaxNumContractHeld[0] = (curDataOrder.Quantita > 0 ? curDataOrder.GetQuantitaTotale() : 0);
            _cBackTestResults._200_03404_LT_ValoreInvestimento[0] = (curDataOrder.Quantita > 0 ? Calcoli.ArroundDecimal(curDataOrder.GetQuantitaTotale() * curDataOrder.PValue * curDataOrder.Prezzo_Eseguito) : 0);
            _cBackTestResults._200_03405_LT_maxValoreInvestimento[0] = _cBackTestResults._200_03404_LT_ValoreInvestimento[0];
            _cBackTestResults._200_035_LT_AccountSizeRequired[0] = _CapitaleIniziale;
            _cBackTestResults._200_036_LT_ReturnOnAccount[0] = 0;

            _cBackTestResults._201_0001_ST_GrossLoss[0] = 0;
            _cBackTestResults._201_0002_ST_GrossProfit[0] = 0;
            _cBackTestResults._201_0003_ST_CommissionPaid[0] = (curDataOrder.Quantita < 0 ? curDataOrder.Commission : 0);
            _cBackTestResults._201_001_ST_TotalNetProfit[0] = 0;
            _cBackTestResults._201_002_ST_OpenPositionPL[0] = 0;
            _cBackTestResults._201_0021_ST_TotalOpenedTrade[0] = (curDataOrder.Quantita < 0 ? 1 : 0);
            _cBackTestResults._201_0022_ST_TotalClosedTrade[0] = 0;
            _cBackTestResults._201_015_ST_NumberWinningTrade[0] = 0;
            _cBackTestResults._201_016_ST_NumberLosingTrade[0] = 0;
            _cBackTestResults._201_017_ST_LargestWinningTrade[0] = 0;
            _cBackTestResults._201_018_ST_AverageWinningTrade[0] = 0;
            _cBackTestResults._201_019_ST_AverageLoosingTrade[0] = 0;
            _cBackTestResults._201_020_ST_RatioAvgWinAvgLoss[0] = 0;
            _cBackTestResults._201_021_ST_ConsecutiveWinnerTrade[0] = 0;
            _cBackTestResults._201_022_ST_MaxConsecutiveWinner[0] = 0;
            _cBackTestResults._201_023_ST_NumBarsInWinnersTRADE[0] = 0;
            _cBackTestResults._201_024_ST_NumBarsInLooserTRADE[0] = 0;
            _cBackTestResults._201_025_ST_AvgNumBarsInWinners[0] = 0;
            _cBackTestResults._201_026_ST_PercentProfitable[0] = 0;
            _cBackTestResults._201_027_ST_LargestLosingTrade[0] = 0;
            _cBackTestResults._201_028_ST_AverageTrade[0] = 0;
            _cBackTestResults._201_029_ST_ConsecutiveLoserTrade[0] = 0;
            _cBackTestResults._201_030_ST_MaxConsecutiveLosers[0] = 0;
            _cBackTestResults._201_031_ST_AvgNumBarsInLosers[0] = 0;
            // Short-only intraday drawdown mirrors the long-side rule: it is 0 for a positive
            // position and otherwise uses the bar high against the execution price.
            if ((DateAndTime.DateDiff(DateInterval.Second, curDataOrder.Data_Esecuzione_Segnale, DateAndTime.DateAdd(DateInterval.Minute, (int)TimeFrame_min, barraPrimoOrdine.Date), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) < 2))
                _cBackTestResults._201_032_ST_MaxIntradayDrowdown[0] = 0;
            else
                  // Short position is negative, we calculate the drawdown start from H when the price reach the max because the limit H ---> L is the same of L <--- H 

                _cBackTestResults._201_032_ST_MaxIntradayDrowdown[0] = (_cBackTestResults._000_1_QuantitaTOTInPortafoglio[0] > 0 ? 0 : (_cBackTestResults._005_5_H_Max[0] - curDataOrder.Prezzo_Eseguito) * curDataOrder.PValue * _cBackTestResults._000_1_QuantitaTOTInPortafoglio[0]);

            _cBackTestResults._201_033_ST_ProfictFactor[0] = 0;
            // The short-side maximum quantity, contracts held and invested value are taken from
            // the first order only when it is a sell; otherwise they start at 0.
            _cBackTestResults._201_0331_ST_MaxQtaTOTInLastTrade[0] = (curDataOrder.Quantita < 0 ? _cBackTestResults._000_1_QuantitaTOTInPortafoglio[0] : 0);
            _cBackTestResults._201_034_ST_MaxNumContractHeld[0] = (curDataOrder.Quantita < 0 ? curDataOrder.GetQuantitaTotale() : 0);
            _cBackTestResults._201_03404_ST_ValoreInvestimento[0] = (curDataOrder.Quantita < 0 ? Calcoli.ArroundDecimal(curDataOrder.GetQuantitaTotale() * curDataOrder.PValue * curDataOrder.Prezzo_Eseguito) : 0);
            _cBackTestResults._201_03405_ST_maxValoreInvestimento[0] = _cBackTestResults._201_03404_ST_ValoreInvestimento[0];
            _cBackTestResults._201_035_ST_AccountSizeRequired[0] = _CapitaleIniziale;
            _cBackTestResults._201_036_ST_ReturnOnAccount[0] = 0;
            _cBackTestResults._551_1_NumberWinningTrade[0] = 0;
            _cBackTestResults._551_2_NumberLosingTrade[0] = 0;
            _cBackTestResults._552_1_AverageWinningTrade[0] = 0;
            _cBackTestResults._552_2_AverageLoosingTrade[0] = 0;
            _cBackTestResults._553_1_OneSTDEVWinningTrade[0] = 0;
            _cBackTestResults._553_2_OneSTDEVLoosingTrade[0] = 0;
            _cBackTestResults._553_3_AverageWinningTradePLUS1STDEV[0] = 0;
            _cBackTestResults._553_4_AverageWinningTradeMINUS1STDEV[0] = 0;
            _cBackTestResults._553_5_AverageLoosingTradePLUS1STDEV[0] = 0;
            _cBackTestResults._553_6_AverageLoosingTradeMINUS1STDEV[0] = 0;
            _cBackTestResults._554_1_LargestWinningTrade[0] = 0;
            _cBackTestResults._554_2_LargestLoosingTrade[0] = 0;
            _cBackTestResults._555_1_LargestWinningTradeOnTotalNetProfit[0] = 0;
            _cBackTestResults._555_2_LargestLoosingTradeOnTotalNetProfit[0] = 0;
            _cBackTestResults._556_1_CoefficientOfVariationWinningTrade[0] = 0;
            _cBackTestResults._556_2_CoefficientOfVariationLosingTrade[0] = 0;
            _cBackTestResults._557_1_SommaProfitConsecutivi[0] = 0;
            _cBackTestResults._557_2_SommaLossConsecutivi[0] = 0;
            _cBackTestResults._557_3_LargestConsecutiveWinningTrade[0] = 0;
            _cBackTestResults._557_4_LargestConsecutiveLosingTrade[0] = 0;
            _cBackTestResults._558_1_LargestConsecutiveWinningTradeOnTotalNetProfit[0] = 0;
            _cBackTestResults._558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit[0] = 0;
            // Years, months, weeks and days are spans from the first bar to the first order's
            // execution; inside the loop they are updated only when a trade closes, using that
            // trade's end date.
            _cBackTestResults._601_1_Years[0] = FUNCTs.fn_601_1_Years(primaBarraDatetime, curDataOrder.Data_Esecuzione_Segnale);
            _cBackTestResults._602_1_Months[0] = FUNCTs.fn_602_1_Months(primaBarraDatetime, curDataOrder.Data_Esecuzione_Segnale);
            _cBackTestResults._603_1_Weeks[0] = FUNCTs.fn_603_1_Weeks(primaBarraDatetime, curDataOrder.Data_Esecuzione_Segnale);
            _cBackTestResults._604_1_Days[0] = FUNCTs.fn_604_1_Days(primaBarraDatetime, curDataOrder.Data_Esecuzione_Segnale);
            _cBackTestResults._605_1_TimeInTheMarket[0] = TimeSpan.Zero;
            // C# cannot pass a property by ref, so the execution date is copied into a local
            // before calling fn_TempoTrascorso. The first flat period is the time from the first
            // bar to the first order, and it also seeds the sum of flat periods and the average
            // time between trades.
            DateTime argDataUscita = curDataOrder.Data_Esecuzione_Segnale; _cBackTestResults._605_2_PercentInTheMarket[0] = 0; _cBackTestResults._605_3_LongestFlatPeriod[0] = CalcoloListe.fn_TempoTrascorso(ref argDataUscita, primaBarraDatetime);
            _cBackTestResults._605_4_SommatoriaFlatPeriod[0] = _cBackTestResults._605_3_LongestFlatPeriod[0];
            _cBackTestResults._605_5_SommatoriaFlatPeriod_WinTrades[0] = TimeSpan.Zero;
            _cBackTestResults._605_6_SommatoriaFlatPeriod_LoseTrades[0] = TimeSpan.Zero;
            _cBackTestResults._605_7_TimeIn_LoseTrades[0] = TimeSpan.Zero;
            _cBackTestResults._605_8_TimeIn_WinTrades[0] = TimeSpan.Zero;
            _cBackTestResults._606_1_AverageTimeInTrades[0] = TimeSpan.Zero;
            _cBackTestResults._607_1_AverageTimeBeatweenTrades[0] = _cBackTestResults._605_4_SommatoriaFlatPeriod[0];
            _cBackTestResults._607_2_AverageTimeInWinningTrades[0] = TimeSpan.Zero;
            _cBackTestResults._608_1_AverageTimeBeatweenWinningTrades[0] = TimeSpan.Zero;
            _cBackTestResults._609_1_AverageTimeInLoosingTrades[0] = TimeSpan.Zero;
            _cBackTestResults._610_1_AverageTimeBetweenLosingTrades[0] = TimeSpan.Zero;

            // Peak tracking starts with a duplication counter of 1, no relative or confirmed
            // peaks, no peak dates, and absolute equity maximum and minimum both equal to the
            // initial equity.
            _cBackTestResults._611_000_ContatoreDuplicazione[0] = 1;
            _cBackTestResults._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[0] = false;
            _cBackTestResults._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[0] = false;
            _cBackTestResults._611_003_EquityAbsoluteMAX[0] = _cBackTestResults._001_2_EquityLine[0];
            _cBackTestResults._611_004_EquityAbsoluteMIN[0] = _cBackTestResults._001_2_EquityLine[0];
            _cBackTestResults._611_005_PrecedentEquity_ISPositivePeak[0] = false;
            _cBackTestResults._611_006_PrecedentEquity_ISNegativePeak[0] = false;
            _cBackTestResults._611_007_PrecedentLastPeak_UP_Date[0] = DateTime.MinValue;
            _cBackTestResults._611_008_PrecedentLastPeak_DW_Date[0] = DateTime.MinValue;
            _cBackTestResults._611_6_precedentContatorePeack_UP[0] = 0;
            _cBackTestResults._611_7_precedentContatorePeack_DW[0] = 0;
            _cBackTestResults._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS[0] = TimeSpan.Zero;
            _cBackTestResults._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS[0] = TimeSpan.Zero;
            // Maximum equity run-up and drawdown are derived from the absolute equity extremes
            // against the initial capital; at index 0 both extremes are the starting equity.
            _cBackTestResults._612_1_MaximumEquityRunUpDAYLI[0] = FUNCTs.fn_612_1_MaximumEquityRunUpDAYLI(_cBackTestResults._611_003_EquityAbsoluteMAX[0], Conversions.ToDouble(CapitaleIniziale));
            _cBackTestResults._613_1_MaximumEquityRunUpDAYLI_DATE[0] = DateTime.MinValue;
            _cBackTestResults._614_1_MaximumEquityRunUpDAYLI_PERCENTUAL[0] = 0;
            _cBackTestResults._615_1_MaximumEquityDrawdownDAYLI[0] = FUNCTs.fn_615_1_MaximumEquityDrawdownDAYLI(_cBackTestResults._611_004_EquityAbsoluteMIN[0], Conversions.ToDouble(CapitaleIniziale));
            _cBackTestResults._616_1_MaximumEquityDrawdownDAYLI_DATE[0] = DateTime.MinValue;
            _cBackTestResults._617_1_MaximumEquityDrawdownDAYLI_PERCENTUAL[0] = 0;

            // ━━━━━━━━━━━━━━━━━━━━━━
            // Avvio:  Main ZXXXXX1
            // ━━━━━━━━━━━━━━━━━━━━━━

            Int32 LastOrderListIndex = iUltimoIndice;

            // Each pass turns the order at J into vector values at J, reading J-1 for running
            // totals; with a single order the loop body never runs.
            for (Int32 J = 1; J <= LastOrderListIndex; J++)            // su tutti gli elementi x sottostante
            {
                // Only the last order carries ExpectedExit = true; it is passed to the high and
                // low helpers so they can treat the final order differently.
                bool ExpectedExit = J == LastOrderListIndex;

                // J stays within the list bounds, so both lookups return real orders; the previous
                // order supplies the reference date for time in market, flat periods and peak
                // dates.
                var currentOrder = ListaOrdini.ElementAtOrDefault(J);
                var previousOrder = ListaOrdini.ElementAtOrDefault(J - 1);

                // The bar is again selected by position through BarIndex. A null bar skips the
                // whole step, including the Trade and sub-order bookkeeping further down.
                DataFeed.BarInterface barraCorrente = Serie_2_Ana.SerieDati.Values[currentOrder.BarIndex];
                if (barraCorrente is null)
                    continue;

                // currentOrder is taken as a reference 

                if ((cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase)
                {
                    // 1.1	Quantita Totale in Portafoglio in un istante 't'
                    _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J] = FUNCTs.fn_000_1_QtaTotalePortafoglio(_cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], currentOrder.Quantita, currentOrder.LotSize);

                    // 1.2	Prezzo Medio di Carico  t
                    _cBackTestResults._000_2_PrezzoMedioDiCarico[J] = FUNCTs.fn_000_2_PrezzoMedioDiCarico(currentOrder.PValue, _cBackTestResults._000_2_PrezzoMedioDiCarico[J - 1], currentOrder.Prezzo_Eseguito, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J]);

                    // 1.3	CurrentPL
                    _cBackTestResults._000_3_CurrentPL[J] = FUNCTs.fn_000_3_CurrentPL(_cBackTestResults._000_2_PrezzoMedioDiCarico[J - 1], currentOrder.Prezzo_Eseguito, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J], currentOrder.PValue);

                    // 1.4	QtaChiusura
                    _cBackTestResults._000_4_QtaChiusura[J] = FUNCTs.fn_000_4_QtaChiusura(_cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], currentOrder.Quantita, currentOrder.LotSize);

                    // 1.5	PValue
                    _cBackTestResults._000_5_PValue[J] = FUNCTs.fn_000_5_PValue(currentOrder.PValue);

                    // 1.6	QuantitaProgressivaChiusura
                    _cBackTestResults._000_6_QuantitaProgressivaChiusura[J] = FUNCTs.fn_000_6_QuantitaProgressivaChiusura(_cBackTestResults._000_1_QuantitaTOTInPortafoglio[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], currentOrder.GetQuantitaTotale(), _cBackTestResults._000_6_QuantitaProgressivaChiusura[J - 1]);

                    // 1.7 Prezzo Medio di Chiusura
                    _cBackTestResults._000_7_PrezzoMedioDiChiusura[J] = FUNCTs.fn_000_7_PrezzoMedioDiChiusura(_cBackTestResults._000_6_QuantitaProgressivaChiusura[J - 1], _cBackTestResults._000_7_PrezzoMedioDiChiusura[J - 1], currentOrder.GetQuantitaTotale(), currentOrder.Prezzo_Eseguito, _cBackTestResults._000_6_QuantitaProgressivaChiusura[J]);

                    // 1.8 ClosedTradeVector()
                    _cBackTestResults._000_8_ClosedTradeVector[J] = FUNCTs.fn_000_8_ClosedTradeVector(_cBackTestResults._000_1_QuantitaTOTInPortafoglio[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);

                    // 1.9_1 ClosedTradeCount_vettoreInCorso()
                    _cBackTestResults._000_9_1_ClosedTradeCount[J] = FUNCTs.fn_000_9_1_ClosedTradeCount(_cBackTestResults._000_8_ClosedTradeVector[J], _cBackTestResults._000_9_1_ClosedTradeCount[J - 1]);

                    // 1.9_2 ClosedTradeDate_vettoreInCorso()
                    _cBackTestResults._000_9_ClosedTradeDate[J] = FUNCTs.fn_000_9_ClosedTradeDate(_cBackTestResults._000_8_ClosedTradeVector[J], currentOrder.Data_Esecuzione_Segnale, _cBackTestResults._000_9_ClosedTradeDate[J - 1]);


                    // -------- Open PL  --------
                    _cBackTestResults._002_1_OpenPositionPL[J] = FUNCTs.fn_002_1_OpenPositionPL(barraCorrente.Close, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J], _cBackTestResults._000_2_PrezzoMedioDiCarico[J], currentOrder.PValue);

                    // ----------------- CALCOLO GrossLoss NON SEPARATA ---------------------
                    _cBackTestResults._003_1_GrossProfit[J] = FUNCTs.fn_003_1_GrossProfit(_cBackTestResults._003_1_GrossProfit[J - 1], _cBackTestResults._000_3_CurrentPL[J]);
                    // Gross loss is folded from its own J-1 value and this step's CurrentPL, so it
                    // relies on CurrentPL having been computed earlier in this same step.
                    _cBackTestResults._004_1_GrossLoss[J] = FUNCTs.fn_004_1_GrossLoss(_cBackTestResults._004_1_GrossLoss[J - 1], _cBackTestResults._000_3_CurrentPL[J]);

                    // Commission paid accumulates the current order's fee onto the J-1 total and
                    // must be ready before the net profit that follows.
                    _cBackTestResults._031_1_CommissionPaid[J] = FUNCTs.fn_031_1_CommissionPaid(currentOrder.Commission, _cBackTestResults._031_1_CommissionPaid[J - 1]);

                    // Net profit at J combines gross loss, gross profit and commission already
                    // filled at J; moving any of those three after this call would make net profit
                    // use stale values.
                    _cBackTestResults._001_1_TotalNetProfit[J] = FUNCTs.fn_001_1_TotalNetProfit(_cBackTestResults._004_1_GrossLoss[J], _cBackTestResults._003_1_GrossProfit[J], _cBackTestResults._031_1_CommissionPaid[J]);

                    // ----------------- CALCOLO EquityLine NON SEPARATA ---------------------
                    _cBackTestResults._001_2_EquityLine[J] = FUNCTs.fn_001_2_EquityLine(_cBackTestResults._001_1_TotalNetProfit[J], Conversions.ToDouble(CapitaleIniziale));
                    // The simple moving average receives the whole equity vector and the index, so
                    // it can only rely on entries up to J, which are the ones already filled.
                    _cBackTestResults._001_3_SMA_EquityLine[J] = FUNCTs.fn_001_3_SMA_EquityLine(_cBackTestResults._001_2_EquityLine, J);
                    // The exponential average also receives its own vector, because each value
                    // depends on the previous EMA entry as well as on equity.
                    _cBackTestResults._001_4_EMA_EquityLine[J] = FUNCTs.fn_001_4_EMA_EquityLine(_cBackTestResults._001_4_EMA_EquityLine, _cBackTestResults._001_2_EquityLine, J);
                }

                // Without CalcoliBase nothing else is computed for this step.
                if ((cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliBase) != BeckTestEngineOptions.CalcoliBase)
                    continue;

                // Everything below needs CalcoliAvanzati as well, including the creation of new
                // Trade objects and sub-orders; when this flag is missing the results keep only
                // the first Trade with its single sub-order.
                if ((cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliAvanzati) != BeckTestEngineOptions.CalcoliAvanzati)
                    continue;

                // -------- TotalOpenedTrade  --------
                // Calcolo giorni in trade, dataApertura e dataChiusura         
                _cBackTestResults._005_1_TotalOpenedTrade[J] = FUNCTs.fn_005_1_TotalOpenedTrade_Ver2(_cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J], _cBackTestResults._005_1_TotalOpenedTrade[J - 1]);

                // -------- _005_1_1a_barIndex_aperturaCurrentTrade  --------
                _cBackTestResults._005_1b_barIndex_aperturaCurrentTrade[J] = FUNCTs.fn_005_2_BarIndexApertura((Int32)_cBackTestResults._005_1_TotalOpenedTrade[J], (Int32)_cBackTestResults._005_1_TotalOpenedTrade[J - 1], currentOrder.BarIndex, _cBackTestResults._005_1b_barIndex_aperturaCurrentTrade[J - 1]);


                // The change date takes the opened-trade counts at J-1 and J, the previous change
                // date and the current execution date. The stored date then serves as the start of
                // the current trade for bar counts, partial-trade time and duration.
                _cBackTestResults._005_2_TotalTradeChangeDate[J] = FUNCTs.fn_005_2_TotalTradeChangedDate(_cBackTestResults._005_1_TotalOpenedTrade[J - 1], _cBackTestResults._005_1_TotalOpenedTrade[J], _cBackTestResults._005_2_TotalTradeChangeDate[J - 1], currentOrder.Data_Esecuzione_Segnale);

                // -------- _005_3_MaxQtaTOTInLastTrade  --------
                _cBackTestResults._005_3_MaxQtaTOTInLastTrade[J] = FUNCTs.fn_005_3_MaxQtaTOTInCurrentTrade(_cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J], _cBackTestResults._005_1_TotalOpenedTrade[J - 1], _cBackTestResults._005_1_TotalOpenedTrade[J], _cBackTestResults._005_3_MaxQtaTOTInLastTrade[J - 1]);


                // -------- H L  --------
                _cBackTestResults._005_4_ClosedPartialTradeVector[J] = FUNCTs.fn_005_4_ClosedPartialTradeVector(_cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J]);


                // The high of the current trade is given the whole bar series, the trade's change
                // date, the opening bar index and the current bar index, so it is not limited to
                // the current bar's High; the previous maximum and ExpectedExit are passed too.
                _cBackTestResults._005_5_H_Max[J] = FUNCTs.fn_005_5_H_Max(_cBackTestResults._005_1_TotalOpenedTrade[J], _cBackTestResults._005_1_TotalOpenedTrade[J - 1], _cBackTestResults._005_4_ClosedPartialTradeVector[J], Serie_2_Ana.SerieDati, _cBackTestResults._005_2_TotalTradeChangeDate[J], currentOrder.Data_Esecuzione_Segnale, _cBackTestResults._005_5_H_Max[J - 1], barraCorrente.High, ExpectedExit, _cBackTestResults._005_1b_barIndex_aperturaCurrentTrade[J], currentOrder.BarIndex);

                // Mirror of the high: the low of the current trade from the same bounds, the
                // previous minimum and the current bar's Low.
                _cBackTestResults._005_6_L_Min[J] = FUNCTs.fn_005_6_L_Min(_cBackTestResults._005_1_TotalOpenedTrade[J], _cBackTestResults._005_1_TotalOpenedTrade[J - 1], _cBackTestResults._005_4_ClosedPartialTradeVector[J], Serie_2_Ana.SerieDati, _cBackTestResults._005_2_TotalTradeChangeDate[J], currentOrder.Data_Esecuzione_Segnale, _cBackTestResults._005_6_L_Min[J - 1], barraCorrente.Low, ExpectedExit, _cBackTestResults._005_1b_barIndex_aperturaCurrentTrade[J], currentOrder.BarIndex);

                // Dates of partial closes are derived from the partial-close flag and the current
                // execution date.
                _cBackTestResults._005_7_ClosedPartialTradeDates[J] = FUNCTs.fn_005_7_ClosedPartialTradeDates(_cBackTestResults._005_4_ClosedPartialTradeVector[J], currentOrder.Data_Esecuzione_Segnale);

                // Time in a partial trade is measured from the change date at J-1 (the trade's
                // start as it stood before this order) to the partial-close date.
                _cBackTestResults._005_8_TimeInPartialTrade[J] = FUNCTs.fn_005_8_TimeInPartialTrade(_cBackTestResults._005_2_TotalTradeChangeDate[J - 1], _cBackTestResults._005_7_ClosedPartialTradeDates[J]);

                // Trade duration is measured from the previous change date to the closed-trade
                // date and depends on the closed flag. The next line adds it to the total days in
                // the strategy, which feeds interest earned.
                _cBackTestResults._005_9_TradeDuration[J] = FUNCTs.fn_005_9_TradeDuration(_cBackTestResults._005_2_TotalTradeChangeDate[J - 1], _cBackTestResults._000_9_ClosedTradeDate[J], _cBackTestResults._000_8_ClosedTradeVector[J]);
                _cBackTestResults._005_10_TotalDaysInStrategy[J] = FUNCTs.fn_005_10_TotalDaysInStrategy(_cBackTestResults._005_10_TotalDaysInStrategy[J - 1], _cBackTestResults._005_9_TradeDuration[J]);

                // The closed sub-trade count advances from the partial-close flag and is the
                // divisor the average trade helper receives.
                _cBackTestResults._005_11_ClosedSubTradeCount[J] = FUNCTs.fn_005_11_ClosedSubTradeCount(_cBackTestResults._005_4_ClosedPartialTradeVector[J], (Int32)_cBackTestResults._005_11_ClosedSubTradeCount[J - 1]);

                // The pyramiding winner count is driven by CurrentPL[J], the P/L of a single
                // closing order, whereas the trade-level counts further down use the whole Trade's
                // profit with the closed-trade flag.
                _cBackTestResults._007_1_piramidingNumberWinningTrade[J] = FUNCTs.fn_007_1_piramidingNumberWinningTrade((Int32)_cBackTestResults._007_1_piramidingNumberWinningTrade[J - 1], _cBackTestResults._000_3_CurrentPL[J]);
                // Winning bars are counted from the winner counts at J-1 and J, between the
                // previous change date and the current execution date, over the analysed series.
                _cBackTestResults._007_2_NumberWinningBars[J] = FUNCTs.fn_007_2_NumberWinningBars((Int32)_cBackTestResults._007_1_piramidingNumberWinningTrade[J - 1], _cBackTestResults._007_1_piramidingNumberWinningTrade[J], _cBackTestResults._005_2_TotalTradeChangeDate[J - 1], currentOrder.Data_Esecuzione_Segnale, Serie_2_Ana);
                _cBackTestResults._007_3_TotalNumberWinningBars[J] = FUNCTs.fn_007_3_TotalNumberWinningBars((Int32)_cBackTestResults._007_2_NumberWinningBars[J - 1], _cBackTestResults._007_2_NumberWinningBars[J]);

                // The losing side mirrors the winning side: losers from CurrentPL, then the bars
                // spent in them over the same date range.
                _cBackTestResults._008_1_piramidingNumberLosingTrade[J] = FUNCTs.fn_008_1_piramidingNumberLoosingTrade((Int32)_cBackTestResults._008_1_piramidingNumberLosingTrade[J - 1], _cBackTestResults._000_3_CurrentPL[J]);

                _cBackTestResults._008_2_NumberLosingBars[J] = FUNCTs.fn_008_2_NumberLosingBars((Int32)_cBackTestResults._008_1_piramidingNumberLosingTrade[J - 1], _cBackTestResults._008_1_piramidingNumberLosingTrade[J], _cBackTestResults._005_2_TotalTradeChangeDate[J - 1], currentOrder.Data_Esecuzione_Segnale, Serie_2_Ana);
                _cBackTestResults._008_3_TotalNumberLosingBars[J] = FUNCTs.fn_008_3_TotalNumberLosingBars((Int32)_cBackTestResults._008_2_NumberLosingBars[J - 1], _cBackTestResults._008_2_NumberLosingBars[J]);

                // The percent profitable at pyramiding level divides the pyramiding winner count
                // by the closed-trade count.
                _cBackTestResults._006_1_piramidingPercentProfitable[J] = FUNCTs.fn_006_1_piramidingPercentProfitable(_cBackTestResults._007_1_piramidingNumberWinningTrade[J], _cBackTestResults._000_9_1_ClosedTradeCount[J]);

                // Largest winning and losing figures at pyramiding level keep the extreme of the
                // previous value and this step's CurrentPL.
                _cBackTestResults._009_1_piramidingLarghestWinningTrade[J] = FUNCTs.fn_009_1_piramidingLargestWinningTrade(_cBackTestResults._009_1_piramidingLarghestWinningTrade[J - 1], _cBackTestResults._000_3_CurrentPL[J]);

                _cBackTestResults._010_1_piramidingLarghestLosingTrade[J] = FUNCTs.fn_010_1_piramidingLargestLosingTrade(_cBackTestResults._010_1_piramidingLarghestLosingTrade[J - 1], _cBackTestResults._000_3_CurrentPL[J]);

                // Average win and loss divide gross profit and gross loss at J by the pyramiding
                // winner and loser counts at J; the ratio of the two follows.
                _cBackTestResults._011_1_piramidingAverageWinningTrade[J] = FUNCTs.fn_011_1_piramidingAverageWinningTrade(_cBackTestResults._003_1_GrossProfit[J], _cBackTestResults._007_1_piramidingNumberWinningTrade[J]);

                _cBackTestResults._012_1_piramidingAverageLosingTrade[J] = FUNCTs.fn_012_1_piramidingAverageLosingTrade(_cBackTestResults._004_1_GrossLoss[J], _cBackTestResults._008_1_piramidingNumberLosingTrade[J]);

                _cBackTestResults._013_1_piramidingRatioAvgWinAvgLoss[J] = FUNCTs.fn_013_1_piramidingRatioAvgWinAvgLoss(_cBackTestResults._011_1_piramidingAverageWinningTrade[J], _cBackTestResults._012_1_piramidingAverageLosingTrade[J]);

                // The consecutive winner run uses CurrentPL and the partial-close flag, and its
                // maximum is then taken from the run at J and the maximum at J-1.
                _cBackTestResults._014_1_piramidingConsecutiveWinnerTrade[J] = FUNCTs.fn_014_1_piramidingConsecutiveWinnerTrade(_cBackTestResults._000_3_CurrentPL[J], (Int32)_cBackTestResults._014_1_piramidingConsecutiveWinnerTrade[J - 1], _cBackTestResults._005_4_ClosedPartialTradeVector[J]);
                _cBackTestResults._014_2_piramidingMaxConsecutiveWinner[J] = FUNCTs.fn_014_2_piramidingMaxConsecutiveWinner((Int32)_cBackTestResults._014_1_piramidingConsecutiveWinnerTrade[J], (Int32)_cBackTestResults._014_2_piramidingMaxConsecutiveWinner[J - 1]);

                _cBackTestResults._015_1_piramidingConsecutiveLoserTrade[J] = FUNCTs.fn_015_1_piramidingConsecutiveLoserTrade(_cBackTestResults._000_3_CurrentPL[J], (Int32)_cBackTestResults._015_1_piramidingConsecutiveLoserTrade[J - 1], _cBackTestResults._005_4_ClosedPartialTradeVector[J]);
                _cBackTestResults._015_2_piramidingMaxConsecutiveLosers[J] = FUNCTs.fn_015_2_piramidingMaxConsecutiveLosers((Int32)_cBackTestResults._015_1_piramidingConsecutiveLoserTrade[J], (Int32)_cBackTestResults._015_2_piramidingMaxConsecutiveLosers[J - 1]);

                // Average bars in winners is refreshed from the winner counts at J-1 and J and the
                // total winning bars; the losing version mirrors it.
                _cBackTestResults._016_1_piramidingAvgNumBarsInWinners[J] = FUNCTs.fn_016_1_piramidingAvgNumBarsInWinners(_cBackTestResults._007_1_piramidingNumberWinningTrade[J - 1], _cBackTestResults._007_1_piramidingNumberWinningTrade[J], _cBackTestResults._016_1_piramidingAvgNumBarsInWinners[J - 1], _cBackTestResults._007_3_TotalNumberWinningBars[J]);
                _cBackTestResults._017_1_piramidingAvgNumBarsInLosers[J] = FUNCTs.fn_017_1_piramidingAvgNumBarsInLosers(_cBackTestResults._008_1_piramidingNumberLosingTrade[J - 1], _cBackTestResults._008_1_piramidingNumberLosingTrade[J], _cBackTestResults._017_1_piramidingAvgNumBarsInLosers[J - 1], _cBackTestResults._008_3_TotalNumberLosingBars[J]);

                // The running intraday drawdown uses the trade's high and low, the carry price at
                // J, the position held before this order, PValue, signal type and execution price,
                // together with its own J-1 value.
                _cBackTestResults._018_1_MaxIntradayDrowdown[J] = FUNCTs.fn_018_1_MaxIntradayDrowdown(_cBackTestResults._005_6_L_Min[J], _cBackTestResults._005_5_H_Max[J], _cBackTestResults._000_2_PrezzoMedioDiCarico[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], currentOrder.PValue, _cBackTestResults._018_1_MaxIntradayDrowdown[J - 1], currentOrder.SignalType, currentOrder.Prezzo_Eseguito);

                _cBackTestResults._019_1_ProfictFactor[J] = FUNCTs.fn_019_1_ProfictFactor(_cBackTestResults._003_1_GrossProfit[J], _cBackTestResults._004_1_GrossLoss[J]);
                // The maximum contracts held compares the value at J-1 with the largest quantity
                // in the current trade.
                _cBackTestResults._020_1_MaxNumContractHeld[J] = FUNCTs.fn_020_1_MaxNumContractHeld(_cBackTestResults._020_1_MaxNumContractHeld[J - 1], _cBackTestResults._005_3_MaxQtaTOTInLastTrade[J]);

                // Invested value at J is position times carry price times PValue; the running
                // maximum follows.
                _cBackTestResults._021_1_ValoreInvestimento[J] = FUNCTs.fn_021_1_ValoreInvestimento(_cBackTestResults._000_1_QuantitaTOTInPortafoglio[J], _cBackTestResults._000_2_PrezzoMedioDiCarico[J], currentOrder.PValue);

                _cBackTestResults._021_2_maxValoreInvestimento[J] = FUNCTs.fn_021_2_maxValoreInvestimento(_cBackTestResults._021_2_maxValoreInvestimento[J - 1], _cBackTestResults._021_1_ValoreInvestimento[J]);

                // Return on account is derived from the intraday drawdown and the net profit at J.
                _cBackTestResults._022_1_ReturnOnAccount[J] = FUNCTs.fn_022_1_ReturnOnAccount(_cBackTestResults._018_1_MaxIntradayDrowdown[J], _cBackTestResults._001_1_TotalNetProfit[J]);
                // Percent profit of this order uses the partial-close flag, execution price
                // against the carry price, and the position before the order.
                _cBackTestResults._023_1_percProfit[J] = FUNCTs.fn_023_1_percprofit(_cBackTestResults._005_4_ClosedPartialTradeVector[J], currentOrder.Prezzo_Eseguito, _cBackTestResults._000_2_PrezzoMedioDiCarico[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                // Percent profit of the trade compares the average carry price with the average
                // closing price for the position at J.
                _cBackTestResults._023_2_percProfitTRADE[J] = FUNCTs.fn_023_2_percprofitTRADE(_cBackTestResults._000_2_PrezzoMedioDiCarico[J], _cBackTestResults._000_7_PrezzoMedioDiChiusura[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J]);

                _cBackTestResults._024_1_CumProfit[J] = FUNCTs.fn_024_1_CumProfit(_cBackTestResults._024_1_CumProfit[J - 1], _cBackTestResults._000_3_CurrentPL[J]);
                // Run-up uses the carry price and PValue from J-1, the values in force while the
                // closed quantity was held, together with QtaChiusura[J], the trade's high and
                // low, signal type and execution price.
                _cBackTestResults._025_1_RunUp[J] = FUNCTs.fn_025_1_RunUp(_cBackTestResults._005_4_ClosedPartialTradeVector[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], _cBackTestResults._005_5_H_Max[J], _cBackTestResults._005_6_L_Min[J], _cBackTestResults._000_2_PrezzoMedioDiCarico[J - 1], _cBackTestResults._000_4_QtaChiusura[J], _cBackTestResults._000_5_PValue[J - 1], currentOrder.SignalType, currentOrder.Prezzo_Eseguito);
                // The run-up sum receives the position at J along with the run-up; the average
                // run-up divides this sum by the opened-trade count.
                _cBackTestResults._025_2_SommaRunUp[J] = FUNCTs.fn_025_2_SommaRunUp(_cBackTestResults._025_2_SommaRunUp[J - 1], _cBackTestResults._025_1_RunUp[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J]);
                // Drawdown takes the same inputs as run-up, so both describe the same closing
                // quantity against the same carry price.
                _cBackTestResults._026_1_DrowDown[J] = FUNCTs.fn_026_1_DrowDown(_cBackTestResults._005_4_ClosedPartialTradeVector[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], _cBackTestResults._005_5_H_Max[J], _cBackTestResults._005_6_L_Min[J], _cBackTestResults._000_2_PrezzoMedioDiCarico[J - 1], _cBackTestResults._000_4_QtaChiusura[J], _cBackTestResults._000_5_PValue[J - 1], currentOrder.SignalType, currentOrder.Prezzo_Eseguito);
                // The long and short drawdown copies are split using the position before this
                // order, the side that was being reduced.
                _cBackTestResults._026_1_1_LT_DrowDown[J] = FUNCTs.fn_026_1_1_LT_DrowDown(_cBackTestResults._005_4_ClosedPartialTradeVector[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], _cBackTestResults._026_1_1_LT_DrowDown[J - 1], _cBackTestResults._026_1_DrowDown[J]);
                _cBackTestResults._026_1_2_ST_DrowDown[J] = FUNCTs.fn_026_1_2_ST_DrowDown(_cBackTestResults._005_4_ClosedPartialTradeVector[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], _cBackTestResults._026_1_2_ST_DrowDown[J - 1], _cBackTestResults._026_1_DrowDown[J]);

                // The account size required is derived from the initial capital, the net profit
                // and drawdown at J, and the value at J-1, then converted to Double.
                _cBackTestResults._021_3_AccountSizeRequired[J] = Conversions.ToDouble(FUNCTs.fn_021_3_AccountSizeRequired(Conversions.ToDouble(CapitaleIniziale), _cBackTestResults._001_1_TotalNetProfit[J], _cBackTestResults._026_1_DrowDown[J], _cBackTestResults._021_3_AccountSizeRequired[J - 1]));

                // The drawdown sum is the numerator of the average drawdown, which divides it by
                // the opened-trade count.
                _cBackTestResults._026_2_SommaDrowDown[J] = FUNCTs.fn_026_2_SommaDrowDown(_cBackTestResults._026_2_SommaDrowDown[J - 1], _cBackTestResults._026_1_DrowDown[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J]);
                // Entry and exit efficiencies use the trade's high and low against the carry and
                // the closing average; the sums below add them only on steps where a trade closed.
                _cBackTestResults._027_1_EntryEfficiency[J] = FUNCTs.fn_027_1_EntryEfficiency(_cBackTestResults._000_8_ClosedTradeVector[J], _cBackTestResults._000_4_QtaChiusura[J], _cBackTestResults._005_5_H_Max[J], _cBackTestResults._005_6_L_Min[J], _cBackTestResults._000_2_PrezzoMedioDiCarico[J]);
                _cBackTestResults._028_1_ExitEfficiency[J] = FUNCTs.fn_028_1_ExitEfficiency(_cBackTestResults._000_8_ClosedTradeVector[J], _cBackTestResults._000_6_QuantitaProgressivaChiusura[J], _cBackTestResults._005_5_H_Max[J], _cBackTestResults._005_6_L_Min[J], _cBackTestResults._000_7_PrezzoMedioDiChiusura[J]);

                _cBackTestResults._029_1_TotalEfficyency[J] = FUNCTs.fn_029_1_TotalEfficyency(_cBackTestResults._027_1_EntryEfficiency[J], _cBackTestResults._028_1_ExitEfficiency[J]);
                // Interest earned is computed from the rate, the initial capital, the span from
                // the first bar to this execution, and the total days spent in trades.
                _cBackTestResults._030_1_InterestEarned[J] = FUNCTs.fn_030_1_InterestEarned(TassoDiInteressePercentuale, Conversions.ToDouble(CapitaleIniziale), primaBarraDatetime, currentOrder.Data_Esecuzione_Segnale, _cBackTestResults._005_10_TotalDaysInStrategy[J]);
                _cBackTestResults._033_1_ReturnOnInitialCapital[J] = FUNCTs.fn_033_1_ReturnOnInitialCapital(_cBackTestResults._001_1_TotalNetProfit[J], _CapitaleIniziale);
                // This helper takes no arguments, so its value cannot depend on the step; the same
                // holds for the other argument-less FUNCTs calls in this loop.
                _cBackTestResults._034_1_SharpyRatio[J] = FUNCTs.fn_034_1_SharpyRatio();
                // Annual return scales the return on initial capital by the span from the first
                // bar to the current execution.
                _cBackTestResults._035_1_AnnualRateOfReturn[J] = FUNCTs.fn_035_1_AnnualRateOfReturn(primaBarraDatetime, currentOrder.Data_Esecuzione_Segnale, _cBackTestResults._033_1_ReturnOnInitialCapital[J]);

                _cBackTestResults._036_1_ReturnRetracementRatio[J] = FUNCTs.fn_036_1_ReturnRetracementRatio();
                _cBackTestResults._037_1_ReturnOnMaxDorwDown[J] = FUNCTs.fn_037_1_ReturnOnMaxDrowDown(_cBackTestResults._001_1_TotalNetProfit[J], _cBackTestResults._018_1_MaxIntradayDrowdown[J]);

                _cBackTestResults._038_1_KRatio[J] = FUNCTs.fn_038_1_KRatio();
                // Buy-and-hold compares the first bar's close with the current bar's close,
                // independently of the orders.
                _cBackTestResults._039_1_BuyHoldReturn[J] = FUNCTs.fn_039_1_BuyHoldReturn(primaBarraData.Close, barraCorrente.Close);
                _cBackTestResults._040_1_RINAIndex[J] = FUNCTs.fn_040_1_RINAIndex();
                _cBackTestResults._041_1_CumulativeReturn[J] = FUNCTs.fn_041_1_CumulativeReturn();
                _cBackTestResults._042_1_PercentInTheMarket[J] = FUNCTs.fn_042_1_PercentInTheMarket();
                _cBackTestResults._044_1_SelectNetProfit[J] = FUNCTs.fn_044_1_SelectNetProfit();
                // Adjusted gross profit and loss come from the pyramiding counts and averages; the
                // adjusted profit factor and adjusted net profit are built from those two.
                _cBackTestResults._045_1_AdjustedGrossProfit[J] = FUNCTs.fn_045_1_AdjustedGrossProfit(_cBackTestResults._007_1_piramidingNumberWinningTrade[J], _cBackTestResults._011_1_piramidingAverageWinningTrade[J]);
                _cBackTestResults._046_1_SelectGrossProfit[J] = FUNCTs.fn_046_1_SelectGrossProfit();
                _cBackTestResults._047_1_AdjustedGrossLoss[J] = FUNCTs.fn_047_1_AdjustedGrossLoss(_cBackTestResults._008_1_piramidingNumberLosingTrade[J], _cBackTestResults._012_1_piramidingAverageLosingTrade[J]);
                _cBackTestResults._048_1_SelectGrossLoss[J] = FUNCTs.fn_048_1_SelectGrossLoss();
                // The average trade receives net profit, the closed sub-trade count, the
                // partial-close flag and its own J-1 value.
                _cBackTestResults._049_1_piramidingAverageTrade[J] = FUNCTs.fn_049_1_piramidingAverageTrade(_cBackTestResults._001_1_TotalNetProfit[J], _cBackTestResults._005_11_ClosedSubTradeCount[J], _cBackTestResults._005_4_ClosedPartialTradeVector[J], _cBackTestResults._049_1_piramidingAverageTrade[J - 1]);
                _cBackTestResults._049_2_AdjustedProfictFactor[J] = FUNCTs.fn_049_2_AdjustedProfictFactor(_cBackTestResults._045_1_AdjustedGrossProfit[J], _cBackTestResults._047_1_AdjustedGrossLoss[J]);
                _cBackTestResults._049_3_AdjustedNetProfit[J] = FUNCTs.fn_049_3_AdjustedNetProfit(_cBackTestResults._045_1_AdjustedGrossProfit[J], _cBackTestResults._047_1_AdjustedGrossLoss[J]);
                _cBackTestResults._050_1_AVGTradeSTDDEV[J] = FUNCTs.fn_050_1_AVGTradeSTDDEV();
                _cBackTestResults._051_1_1STDDeviationSTDEV_1VAL[J] = FUNCTs.fn_051_1_1STDDeviationSTDEV_1VAL();
                _cBackTestResults._051_2_1STDDeviationSTDEV_2VAL[J] = FUNCTs.fn_051_2_1STDDeviationSTDEV_2VAL();
                _cBackTestResults._052_1_CoefficientOfVariation[J] = FUNCTs.fn_052_1_CoefficientOfVariation();
                // Maximum run-up keeps the larger of J-1 and the current run-up, and the average
                // divides the run-up sum by the opened-trade count; drawdown follows the same
                // pattern a few lines below.
                _cBackTestResults._053_1_MaximumRunUp[J] = FUNCTs.fn_053_1_MaxRunUp(_cBackTestResults._053_1_MaximumRunUp[J - 1], _cBackTestResults._025_1_RunUp[J]);
                _cBackTestResults._054_1_AverageRunUp[J] = FUNCTs.fn_054_1_AverageRunUp(_cBackTestResults._025_2_SommaRunUp[J], _cBackTestResults._005_1_TotalOpenedTrade[J]);
                _cBackTestResults._055_1_1StdDeviationSTDDEVRunUp[J] = FUNCTs.fn_055_1_1StdDeviationSTDDEVRunUp();
                _cBackTestResults._055_2_1StdDeviationSTDDEVRunUp_DATE[J] = FUNCTs.fn_055_2_1StdDeviationSTDDEVRunUp_DATE();
                _cBackTestResults._056_1_1AvgTradeSTDDEVRunUp_1VAL[J] = FUNCTs.fn_056_1_1AvgTradeSTDDEVRunUp_1VAL();
                _cBackTestResults._056_2_1AvgTradeSTDDEVRunUp_2VAL[J] = FUNCTs.fn_056_2_1AvgTradeSTDDEVRunUp_2VAL();
                _cBackTestResults._057_1_CoefficientOfVariationRunUp[J] = FUNCTs.fn_057_1_CoefficientOfVariationRunUp_1VAL();
                _cBackTestResults._058_1_MaximumDrowDown[J] = FUNCTs.fn_058_1_MaxDrowDown(_cBackTestResults._058_1_MaximumDrowDown[J - 1], _cBackTestResults._026_1_DrowDown[J]);
                _cBackTestResults._059_1_AverageDrowDown[J] = FUNCTs.fn_059_1_AverageDrowDown(_cBackTestResults._026_2_SommaDrowDown[J], _cBackTestResults._005_1_TotalOpenedTrade[J]);
                _cBackTestResults._060_1_1StdDeviationSTDDEVDrawdown[J] = FUNCTs.fn_060_1_1StdDeviationSTDDEVDrawdown();
                _cBackTestResults._060_2_1StdDeviationSTDDEVDrawdown_DATE[J] = FUNCTs.fn_060_2_1StdDeviationSTDDEVDrawdown_DATE();
                _cBackTestResults._061_1_AvgTrade1STDDEVDrawdown_1VAL[J] = FUNCTs.fn_061_1_AvgTrade1STDDEVDrawdown_1VAL();
                _cBackTestResults._061_2_AvgTrade1STDDEVDrawdown_2VAL[J] = FUNCTs.fn_061_1_AvgTrade1STDDEVDrawdown_1VAL();
                _cBackTestResults._062_1_CoefficientOfVariation[J] = FUNCTs.fn_062_1_CoefficientOfVariation();
                // Net profit is related to the largest pyramiding loss and to the intraday
                // drawdown.
                _cBackTestResults._063_NetProfit_on_LargestLoss[J] = FUNCTs.fn_063_1_NetProfit_on_LargestLoss(_cBackTestResults._001_1_TotalNetProfit[J], _cBackTestResults._010_1_piramidingLarghestLosingTrade[J]);
                _cBackTestResults._064_1_NetProfit_on_MaxDrowDown[J] = FUNCTs.fn_064_1_NetProfit_on_MaxDrowDown(_cBackTestResults._001_1_TotalNetProfit[J], _cBackTestResults._018_1_MaxIntradayDrowdown[J]);
                _cBackTestResults._065_1_AdjNetPrftLargestLoss[J] = FUNCTs.fn_065_1_AdjNetPrftLargestLoss();
                _cBackTestResults._066_1_AdjNetPrftMaxDrawdown[J] = FUNCTs.fn_066_1_AdjNetPrftMaxDrawdown();

                _cBackTestResults._067_1_OutlierTrades[J] = FUNCTs.fn_067_1_OutlierTrades();
                _cBackTestResults._068_1_PositiveOutliers_TOTALTRADES[J] = FUNCTs.fn_068_1_PositiveOutliers_TOTALTRADES();
                _cBackTestResults._068_2_PositiveOutliers_PROFITLOSS[J] = FUNCTs.fn_068_2_PositiveOutliers_PROFILOSS();
                _cBackTestResults._069_1_NegativeNutliers_TOTALTRADES[J] = FUNCTs.fn_069_1_NegativeNutliers_TOTALTRADES();
                _cBackTestResults._069_2_NegativeNutliers_PROFITLOSS[J] = FUNCTs.fn_069_2_NegativeNutliers_PROFITLOSS();
                _cBackTestResults._070_1_TotalOutliers_TOTALTRADES[J] = FUNCTs.fn_070_1_TotalOutliers_TOTALTRADES();
                _cBackTestResults._070_2_TotalOutliers_PROFITLOSS[J] = FUNCTs.fn_070_2_TotalOutliers_PROFITLOSS();
                //  NON DISPONIBILI

                Boolean NuovoTrade = _cBackTestResults._005_1_TotalOpenedTrade[J] > _cBackTestResults._005_1_TotalOpenedTrade[J - 1];

                // Efficiency sums grow only on steps flagged in ClosedTradeVector; other steps
                // copy J-1, so each closed trade adds its efficiency once.
                _cBackTestResults._071_0_Sommatoria_Total_Efficiency[J] = (_cBackTestResults._000_8_ClosedTradeVector[J] ? _cBackTestResults._071_0_Sommatoria_Total_Efficiency[J - 1] + _cBackTestResults._029_1_TotalEfficyency[J] : _cBackTestResults._071_0_Sommatoria_Total_Efficiency[J - 1]);
                _cBackTestResults._075_0_Sommatoria_Entry_Efficiency[J] = (_cBackTestResults._000_8_ClosedTradeVector[J] ? _cBackTestResults._075_0_Sommatoria_Entry_Efficiency[J - 1] + _cBackTestResults._027_1_EntryEfficiency[J] : _cBackTestResults._075_0_Sommatoria_Entry_Efficiency[J - 1]);
                _cBackTestResults._079_0_Sommatoria_Exit_Efficiency[J] = (_cBackTestResults._000_8_ClosedTradeVector[J] ? _cBackTestResults._079_0_Sommatoria_Exit_Efficiency[J - 1] + _cBackTestResults._028_1_ExitEfficiency[J] : _cBackTestResults._079_0_Sommatoria_Exit_Efficiency[J - 1]);

                // The average total efficiency receives the running sum and the number of Trade
                // objects created so far.
                _cBackTestResults._071_1_AverageTotalEfficiency[J] = Conversions.ToDouble(FUNCTs.fn_071_1_AverageTotalEfficiency(_cBackTestResults._000_8_ClosedTradeVector[J], _cBackTestResults._071_1_AverageTotalEfficiency[J - 1], _cBackTestResults._071_0_Sommatoria_Total_Efficiency[J], _cBackTestResults._Trades.Count));

                // Deviazione standard con il metodo di Welford
                var nTradesContigencyCheck = _cBackTestResults._Trades.Count;

                // Welford update with n equal to the number of Trade objects so far: delta = x -
                // mean(J-1), mean += delta / n, M2 += delta * (x - new mean), and the stored
                // figure is M2 / n, rounded. Example with efficiencies 0.4 then 0.6 and n = 1, 2:
                // mean 0.4, M2 0; then delta 0.2, mean 0.5, M2 0.02, stored 0.01.
                if (_cBackTestResults._000_8_ClosedTradeVector[J])
                {
                    _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff_Delta[J] = _cBackTestResults._029_1_TotalEfficyency[J] - _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff_Mean[J - 1];
                    _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff_Mean[J] = _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff_Mean[J - 1] + _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff_Delta[J] / nTradesContigencyCheck;
                    _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff_M2[J] = _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff_M2[J - 1] + _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff_Delta[J] * (_cBackTestResults._029_1_TotalEfficyency[J] - _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff_Mean[J]);
                    _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff[J] = Calcoli.ArroundDecimal(_cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff_M2[J] / nTradesContigencyCheck);
                }
                else
                {
                    // On steps without a closed trade all four Welford terms are copied from J-1,
                    // so the running mean and M2 stay aligned with the closed trades.
                    _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff_Delta[J] = _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff_Delta[J - 1];
                    _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff_Mean[J] = _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff_Mean[J - 1];
                    _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff_M2[J] = _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff_M2[J - 1];
                    _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff[J] = _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff[J - 1];
                }

                // The one-deviation bands and the coefficient of variation for total efficiency
                // are built from the average and the deviation at J.
                _cBackTestResults._073_1_Avgtrade1STDDEVTotalEff_1VAL[J] = FUNCTs.fn_073_1_Avgtrade1STDDEVTotalEff_1VAL(_cBackTestResults._071_1_AverageTotalEfficiency[J], _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff[J]);
                _cBackTestResults._073_2_Avgtrade1STDDEVTotalEff_2VAL[J] = FUNCTs.fn_073_2_Avgtrade1STDDEVTotalEff_2VAL(_cBackTestResults._071_1_AverageTotalEfficiency[J], _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff[J]);
                _cBackTestResults._074_1_CoefficientOfVariation[J] = FUNCTs.fn_074_1_CoefficientOfVariation(_cBackTestResults._071_1_AverageTotalEfficiency[J], _cBackTestResults._072_1_1StdDeviationSTDDEVTotalEff[J]);
                // The average entry efficiency takes the running entry sum and the Trade count, as
                // the total efficiency does.
                _cBackTestResults._075_1_AverageEntryEfficiency[J] = FUNCTs.fn_075_1_AverageEntryEfficiency(_cBackTestResults._000_8_ClosedTradeVector[J], _cBackTestResults._075_1_AverageEntryEfficiency[J - 1], _cBackTestResults._075_0_Sommatoria_Entry_Efficiency[J], _cBackTestResults._Trades.Count);

                // Same Welford update as for total efficiency, applied to the entry efficiency of
                // the trade closing at J.
                if (_cBackTestResults._000_8_ClosedTradeVector[J])
                {
                    _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_Delta[J] = _cBackTestResults._027_1_EntryEfficiency[J] - _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_Mean[J - 1];
                    _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_Mean[J] = _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_Mean[J - 1] + _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_Delta[J] / nTradesContigencyCheck;
                    _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_M2[J] = _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_M2[J - 1] + _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_Delta[J] * (_cBackTestResults._027_1_EntryEfficiency[J] - _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_Mean[J]);
                    _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff[J] = Calcoli.ArroundDecimal(_cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_M2[J] / nTradesContigencyCheck);
                }
                else
                {
                    // No closed trade: the entry-efficiency terms are carried over unchanged.
                    _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_Delta[J] = _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_Delta[J - 1];
                    _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_Mean[J] = _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_Mean[J - 1];
                    _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_M2[J] = _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff_M2[J - 1];
                    _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff[J] = _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff[J - 1];
                }

                // The entry-efficiency bands and coefficient come from the average and the
                // deviation at J.
                _cBackTestResults._077_1_AvgTrade1STDDEVEntryEff_1VAL[J] = FUNCTs.fn_077_1_AvgTrade1STDDEVEntryEff_1VAL(_cBackTestResults._075_1_AverageEntryEfficiency[J], _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff[J]);
                _cBackTestResults._077_2_AvgTrade1STDDEVEntryEff_2VAL[J] = FUNCTs.fn_077_2_AvgTrade1STDDEVEntryEff_2VAL(_cBackTestResults._075_1_AverageEntryEfficiency[J], _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff[J]);
                _cBackTestResults._078_1_CoefficientOfVariation[J] = FUNCTs.fn_078_1_CoefficientOfVariation(_cBackTestResults._075_1_AverageEntryEfficiency[J], _cBackTestResults._076_1_1StdDeviationSTDDEVEntryEff[J]);
                // The average exit efficiency uses the running exit sum and the Trade count.
                _cBackTestResults._079_1_AverageExitEfficiency[J] = FUNCTs.fn_079_1_AverageExitEfficiency(_cBackTestResults._000_8_ClosedTradeVector[J], _cBackTestResults._079_1_AverageExitEfficiency[J - 1], _cBackTestResults._079_0_Sommatoria_Exit_Efficiency[J], _cBackTestResults._Trades.Count);

                // Same Welford update applied to the exit efficiency of the trade closing at J.
                if (_cBackTestResults._000_8_ClosedTradeVector[J])
                {
                    _cBackTestResults._080_1_StdDeviationSTDDEVExitEff_Delta[J] = _cBackTestResults._028_1_ExitEfficiency[J] - _cBackTestResults._080_1_StdDeviationSTDDEVExitEff_Mean[J - 1];
                    _cBackTestResults._080_1_StdDeviationSTDDEVExitEff_Mean[J] = _cBackTestResults._080_1_StdDeviationSTDDEVExitEff_Mean[J - 1] + _cBackTestResults._080_1_StdDeviationSTDDEVExitEff_Delta[J] / nTradesContigencyCheck;
                    _cBackTestResults._080_1_StdDeviationSTDDEVExitEff_M2[J] = _cBackTestResults._080_1_StdDeviationSTDDEVExitEff_M2[J - 1] + _cBackTestResults._080_1_StdDeviationSTDDEVExitEff_Delta[J] * (_cBackTestResults._028_1_ExitEfficiency[J] - _cBackTestResults._080_1_StdDeviationSTDDEVExitEff_Mean[J]);
                    _cBackTestResults._080_1_StdDeviationSTDDEVExitEff[J] = Calcoli.ArroundDecimal(_cBackTestResults._080_1_StdDeviationSTDDEVExitEff_M2[J] / nTradesContigencyCheck);
                }
                else
                {
                    // No closed trade: the exit-efficiency terms are carried over unchanged.
                    _cBackTestResults._080_1_StdDeviationSTDDEVExitEff_Delta[J] = _cBackTestResults._080_1_StdDeviationSTDDEVExitEff_Delta[J - 1];
                    _cBackTestResults._080_1_StdDeviationSTDDEVExitEff_Mean[J] = _cBackTestResults._080_1_StdDeviationSTDDEVExitEff_Mean[J - 1];
                    _cBackTestResults._080_1_StdDeviationSTDDEVExitEff_M2[J] = _cBackTestResults._080_1_StdDeviationSTDDEVExitEff_M2[J - 1];
                    _cBackTestResults._080_1_StdDeviationSTDDEVExitEff[J] = _cBackTestResults._080_1_StdDeviationSTDDEVExitEff[J - 1];
                }

                // The exit-efficiency bands and coefficient come from the average and the
                // deviation at J.
                _cBackTestResults._081_1_AvgTrade1STDDEVExitEff_1VAL[J] = FUNCTs.fn_081_1_AvgTrade1STDDEVExitEff_1VAL(_cBackTestResults._079_1_AverageExitEfficiency[J], _cBackTestResults._080_1_StdDeviationSTDDEVExitEff[J]);
                _cBackTestResults._081_2_AvgTrade1STDDEVExitEff_2VAL[J] = FUNCTs.fn_081_1_AvgTrade1STDDEVExitEff_2VAL(_cBackTestResults._079_1_AverageExitEfficiency[J], _cBackTestResults._080_1_StdDeviationSTDDEVExitEff[J]);
                _cBackTestResults._082_1_CoefficientOfVariation[J] = FUNCTs.fn_082_1_CoefficientOfVariation(_cBackTestResults._079_1_AverageExitEfficiency[J], _cBackTestResults._080_1_StdDeviationSTDDEVExitEff[J]);
                _cBackTestResults._083_1_NON_IMPLEMENTARE[J] = FUNCTs.fn_083_1_NON_IMPLEMENTARE();
                _cBackTestResults._085_1_YTD[J] = FUNCTs.fn_085_1_YTD();

                // A rise in the opened-trade counter starts a new Trade before the sub-order is
                // built, so the order that opens a trade becomes that trade's first sub-order.
                if (NuovoTrade)
                {
                    _Trade = new Trade(_cBackTestResults._Trades.Count + 1, currentOrder.TradingSystem_ID, currentOrder.Sottostante, (int)currentOrder.TimeFrame);
                    _cBackTestResults._Trades.Add(_Trade);
                }

                // The sub-order records this step's results along with the bar index and the order
                // number before splitting, which let it be traced back to the order it came from.
                oELEMENTO = new SubOrder() { 
                    Contracts = currentOrder.Quantita, 
                    BarIndex = currentOrder.BarIndex,
                    CumProfit = _cBackTestResults._024_1_CumProfit[J], 
                    Date = currentOrder.Data_Esecuzione_Segnale, DrawDown = _cBackTestResults._026_1_DrowDown[J], 
                    NumeroTrade = _Trade.TradeNum, 
                    OrderType = currentOrder.SignalType, 
                    PercProfit = _cBackTestResults._023_1_percProfit[J], 
                    Price = currentOrder.Prezzo_Eseguito, 
                    Profit = _cBackTestResults._000_3_CurrentPL[J], 
                    RunUp = _cBackTestResults._025_1_RunUp[J], 
                    SubOrderNumember = _Trade.LinkedSubOrder.Count + 1, 
                    Commissione = currentOrder.Commission, 
                    PreSplittedOrderNumber = currentOrder.PreSplittedOrderNumber, 
                    CumulatedCommission = _cBackTestResults._031_1_CommissionPaid[J], 
                    ContractsSecondaryCurrency = currentOrder.QuantitaSecondaValuta
                };

                // All-trade commission accumulates every fee; the long or short share is chosen by
                // the side of the trade the sub-order was just attached to.
                _Trade.LinkedSubOrder.Add(oELEMENTO);
                _cBackTestResults._003_2_AllTradeCommission[J] = _cBackTestResults._003_2_AllTradeCommission[J - 1] + currentOrder.Commission;

                if (_Trade.IsLongTrade)
                {
                    _cBackTestResults._003_3_LongTradeCommission[J] = _cBackTestResults._003_3_LongTradeCommission[J - 1] + currentOrder.Commission;
                    _cBackTestResults._003_4_ShortTradeCommission[J] = _cBackTestResults._003_4_ShortTradeCommission[J - 1];
                }
                else
                {
                    _cBackTestResults._003_4_ShortTradeCommission[J] = _cBackTestResults._003_4_ShortTradeCommission[J - 1] + currentOrder.Commission;
                    _cBackTestResults._003_3_LongTradeCommission[J] = _cBackTestResults._003_3_LongTradeCommission[J - 1];
                }

                // When the step closes a trade, Trade.Calcola runs with the trade percent and the
                // three efficiencies before Profit is read. A profit above 0 counts as winning,
                // while zero or below counts as losing.
                if (_cBackTestResults._000_8_ClosedTradeVector[J])
                {
                    _Trade.Calcola(_cBackTestResults._023_2_percProfitTRADE[J], _cBackTestResults._027_1_EntryEfficiency[J], _cBackTestResults._028_1_ExitEfficiency[J], _cBackTestResults._029_1_TotalEfficyency[J], Serie_2_Ana);

                    // Pre_Profit_WinningTrade and Pre_Profit_LosingTrade hold the profit of the
                    // latest winning or losing trade; the other side is copied from J-1 so each
                    // list always holds its last value.
                    if (_Trade.Profit > 0)
                    {
                        Pre_Profit_WinningTrade[J] = _Trade.Profit;
                        Pre_Profit_LosingTrade[J] = Pre_Profit_LosingTrade[J - 1];
                    }
                    else
                    {
                        Pre_Profit_LosingTrade[J] = _Trade.Profit;
                        Pre_Profit_WinningTrade[J] = Pre_Profit_WinningTrade[J - 1];
                    }
                }
                else
                {
                    // No trade closed: both last-profit values are carried forward.
                    Pre_Profit_WinningTrade[J] = Pre_Profit_WinningTrade[J - 1];
                    Pre_Profit_LosingTrade[J] = Pre_Profit_LosingTrade[J - 1];
                }

                // --------  500_1_NumberWinningTrade --------
                _cBackTestResults._500_1_NumberWinningTrade[J] = FUNCTs.fn_500_1_NumberWinningTrade((Int32)_cBackTestResults._500_1_NumberWinningTrade[J - 1], _cBackTestResults._000_8_ClosedTradeVector[J], _Trade.Profit);
                _cBackTestResults._500_2_NumberLosingTrade[J] = FUNCTs.fn_500_2_NumberLosingTrade((Int32)_cBackTestResults._500_2_NumberLosingTrade[J - 1], _cBackTestResults._000_8_ClosedTradeVector[J], _Trade.Profit);
                _cBackTestResults._501_1_LargestWinningTrade[J] = FUNCTs.fn_501_1_LargestWinningTrade(_cBackTestResults._501_1_LargestWinningTrade[J - 1], _cBackTestResults._000_8_ClosedTradeVector[J], _Trade.Profit);
                // Average win and loss divide the same gross profit and loss as the pyramiding
                // averages, but by trade-level winner and loser counts.
                _cBackTestResults._502_1_AverageWinningTrade[J] = FUNCTs.fn_502_1_AverageWinningTrade(_cBackTestResults._003_1_GrossProfit[J], _cBackTestResults._500_1_NumberWinningTrade[J]);
                _cBackTestResults._502_2_AveragLoosingTrade[J] = FUNCTs.fn_502_2_AveragLoosingTrade(_cBackTestResults._004_1_GrossLoss[J], _cBackTestResults._500_2_NumberLosingTrade[J]);
                _cBackTestResults._503_1_RatioAvgWinAvgLoss[J] = FUNCTs.fn_503_1_RatioAvgWinAvgLoss(_cBackTestResults._502_1_AverageWinningTrade[J], _cBackTestResults._502_2_AveragLoosingTrade[J]);
                // Consecutive winner runs at trade level use the trade profit and the closed flag;
                // the maximum then compares the run at J with the maximum at J-1.
                _cBackTestResults._504_1_ConsecutiveWinner[J] = FUNCTs.fn_504_1_ConsecutiveWinnerTrade(_Trade.Profit, (Int32)_cBackTestResults._504_1_ConsecutiveWinner[J - 1], _cBackTestResults._000_8_ClosedTradeVector[J]);
                _cBackTestResults._504_2_MaxConsecutiveWinner[J] = FUNCTs.fn_504_2_MaxConsecutiveWinner((Int32)_cBackTestResults._504_1_ConsecutiveWinner[J], (Int32)_cBackTestResults._504_2_MaxConsecutiveWinner[J - 1]);
                // Bars spent in winning and losing trades use Trade.NumBars on closing steps, and
                // the average bars in winners follows from the count change.
                _cBackTestResults._504_3_NumBarsInWinnersTRADE[J] = FUNCTs.fn_504_3_NumBarsInWinnersTRADE(_cBackTestResults._000_8_ClosedTradeVector[J], (Int32)_cBackTestResults._504_3_NumBarsInWinnersTRADE[J - 1], _Trade.NumBars, _Trade.Profit);
                _cBackTestResults._504_4_NumBarsInLooserTRADE[J] = FUNCTs.fn_504_4_NumBarsInLooserTRADE(_cBackTestResults._000_8_ClosedTradeVector[J], (Int32)_cBackTestResults._504_4_NumBarsInLooserTRADE[J - 1], _Trade.NumBars, _Trade.Profit);
                _cBackTestResults._505_1_AvgNumBarsInWinners[J] = FUNCTs.fn_505_1_AvgNumBarsInWinners((Int32)_cBackTestResults._500_1_NumberWinningTrade[J], (Int32)_cBackTestResults._500_1_NumberWinningTrade[J - 1], _cBackTestResults._505_1_AvgNumBarsInWinners[J - 1], _cBackTestResults._504_3_NumBarsInWinnersTRADE[J], _cBackTestResults._000_8_ClosedTradeVector[J]);
                // The trade-level percent profitable divides the winners by the closed-trade
                // count.
                _cBackTestResults._506_1_PercentProfitable[J] = FUNCTs.fn_506_1_PercentProfitable(_cBackTestResults._500_1_NumberWinningTrade[J], _cBackTestResults._000_9_1_ClosedTradeCount[J]);
                // The closed flag is passed as 0 or -1, the integer value that True has in VB,
                // rather than as a bool.
                _cBackTestResults._508_1_LargestLosingTrade[J] = FUNCTs.fn_508_1_LargestLosingTrade(_cBackTestResults._508_1_LargestLosingTrade[J - 1], -(_cBackTestResults._000_8_ClosedTradeVector[J] ? 1 : 0), _Trade.Profit);

                // The average trade gets net profit, the opened-trade count, its J-1 value and the
                // same 0 or -1 closed flag.
                _cBackTestResults._510_1_AverageTrade[J] = FUNCTs.fn_510_1_AverageTrade(_cBackTestResults._001_1_TotalNetProfit[J], (Int32)_cBackTestResults._005_1_TotalOpenedTrade[J], _cBackTestResults._510_1_AverageTrade[J - 1], -(_cBackTestResults._000_8_ClosedTradeVector[J] ? 1 : 0));
                _cBackTestResults._511_1_ConsecutiveLoserTrade[J] = FUNCTs.fn_511_1_ConsecutiveLoserTrade(_Trade.Profit, (Int32)_cBackTestResults._511_1_ConsecutiveLoserTrade[J - 1], _cBackTestResults._000_8_ClosedTradeVector[J]);
                _cBackTestResults._511_2_MaxConsecutiveLosers[J] = FUNCTs.fn_511_2_MaxConsecutiveLosers((Int32)_cBackTestResults._511_1_ConsecutiveLoserTrade[J], (Int32)_cBackTestResults._511_2_MaxConsecutiveLosers[J - 1]);
                _cBackTestResults._512_1_AvgNumBarsInLosers[J] = FUNCTs.fn_512_1_AvgNumBarsInLosers(_cBackTestResults._500_2_NumberLosingTrade[J], _cBackTestResults._500_2_NumberLosingTrade[J - 1], _cBackTestResults._512_1_AvgNumBarsInLosers[J - 1], _cBackTestResults._504_4_NumBarsInLooserTRADE[J], _cBackTestResults._000_8_ClosedTradeVector[J]);
                // The long side is chosen by the position before this order, so a sell that closes
                // a long still books its P/L as long.
                _cBackTestResults._200_0001_LT_GrossLoss[J] = FUNCTs.fn_200_0001_LT_GrossLoss(_cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], _cBackTestResults._200_0001_LT_GrossLoss[J - 1], _cBackTestResults._000_3_CurrentPL[J]);
                _cBackTestResults._200_0002_LT_GrossProfit[J] = FUNCTs.fn_200_0002_LT_GrossProfit(_cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], _cBackTestResults._200_0002_LT_GrossProfit[J - 1], _cBackTestResults._000_3_CurrentPL[J]);
                // Long-side commission depends on both the position before the order and the
                // order's own Quantita.
                _cBackTestResults._200_0003_LT_CommissionPaid[J] = FUNCTs.fn_200_0003_LT_CommissionPaid(currentOrder.Commission, _cBackTestResults._200_0003_LT_CommissionPaid[J - 1], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], currentOrder.Quantita);
                _cBackTestResults._200_001_LT_TotalNetProfit[J] = FUNCTs.fn_200_001_LT_TotalNetProfit(_cBackTestResults._200_0001_LT_GrossLoss[J], _cBackTestResults._200_0002_LT_GrossProfit[J], _cBackTestResults._200_0003_LT_CommissionPaid[J]);

                // Long-side open P/L marks the position at J at the current bar's close.
                _cBackTestResults._200_002_LT_OpenPositionPL[J] = FUNCTs.fn_200_002_LT_OpenPositionPL(barraCorrente.Close, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J], _cBackTestResults._000_2_PrezzoMedioDiCarico[J], currentOrder.PValue);
                // Long opened trades are counted from the overall opened-trade counts at J-1 and J
                // and the position at J.
                _cBackTestResults._200_0021_LT_TotalOpenedTrade[J] = FUNCTs.fn_200_0021_LT_TotalOpenedTrade(_cBackTestResults._005_1_TotalOpenedTrade[J - 1], _cBackTestResults._005_1_TotalOpenedTrade[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J], _cBackTestResults._200_0021_LT_TotalOpenedTrade[J - 1]);

                // Long winners and losers use the trade profit, the closed flag and the position
                // before the order.
                _cBackTestResults._200_015_LT_NumberWinningTrade[J] = FUNCTs.fn_200_015_LT_NumberWinningTrade((Int32)_cBackTestResults._200_015_LT_NumberWinningTrade[J - 1], _cBackTestResults._000_8_ClosedTradeVector[J], _Trade.Profit, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                _cBackTestResults._200_016_LT_NumberLosingTrade[J] = FUNCTs.fn_200_016_LT_NumberLosingTrade((Int32)_cBackTestResults._200_016_LT_NumberLosingTrade[J - 1], _cBackTestResults._000_8_ClosedTradeVector[J], _Trade.Profit, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                // Long closed trades are winners plus losers, each cast to Double.
                _cBackTestResults._200_0022_LT_TotalClosedTrade[J] = (Double)_cBackTestResults._200_015_LT_NumberWinningTrade[J] + (Double)_cBackTestResults._200_016_LT_NumberLosingTrade[J];
                _cBackTestResults._200_017_LT_LargestWinningTrade[J] = FUNCTs.fn_200_017_LT_LargestWinningTrade(_cBackTestResults._200_017_LT_LargestWinningTrade[J - 1], _cBackTestResults._000_8_ClosedTradeVector[J], _Trade.Profit, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                _cBackTestResults._200_018_LT_AverageWinningTrade[J] = FUNCTs.fn_200_018_LT_AverageWinningTrade(_cBackTestResults._200_0002_LT_GrossProfit[J], _cBackTestResults._200_015_LT_NumberWinningTrade[J]);
                _cBackTestResults._200_019_LT_AverageLoosingTrade[J] = FUNCTs.fn_200_019_LT_AverageLoosingTrade(_cBackTestResults._200_0001_LT_GrossLoss[J], _cBackTestResults._200_016_LT_NumberLosingTrade[J]);
                _cBackTestResults._200_020_LT_RatioAvgWinAvgLoss[J] = FUNCTs.fn_200_020_LT_RatioAvgWinAvgLoss(_cBackTestResults._200_018_LT_AverageWinningTrade[J], _cBackTestResults._200_019_LT_AverageLoosingTrade[J]);
                _cBackTestResults._200_021_LT_ConsecutiveWinnerTrade[J] = FUNCTs.fn_200_021_LT_ConsecutiveWinnerTrade(_Trade.Profit, (Int32)_cBackTestResults._200_021_LT_ConsecutiveWinnerTrade[J - 1], _cBackTestResults._000_8_ClosedTradeVector[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                _cBackTestResults._200_022_LT_MaxConsecutiveWinner[J] = FUNCTs.fn_200_022_LT_MaxConsecutiveWinner((Int32)_cBackTestResults._200_021_LT_ConsecutiveWinnerTrade[J], (Int32)_cBackTestResults._200_022_LT_MaxConsecutiveWinner[J - 1]);
                _cBackTestResults._200_023_LT_NumBarsInWinnersTRADE[J] = FUNCTs.fn_200_023_LT_NumBarsInWinnersTRADE(_cBackTestResults._000_8_ClosedTradeVector[J], (Int32)_cBackTestResults._200_023_LT_NumBarsInWinnersTRADE[J - 1], _Trade.NumBars, _Trade.Profit, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                _cBackTestResults._200_024_LT_NumBarsInLooserTRADE[J] = FUNCTs.fn_200_024_LT_NumBarsInLooserTRADE(_cBackTestResults._000_8_ClosedTradeVector[J], (Int32)_cBackTestResults._200_024_LT_NumBarsInLooserTRADE[J - 1], _Trade.NumBars, _Trade.Profit, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                _cBackTestResults._200_025_LT_AvgNumBarsInWinners[J] = FUNCTs.fn_200_025_LT_AvgNumBarsInWinners((Int32)_cBackTestResults._200_015_LT_NumberWinningTrade[J], (Int32)_cBackTestResults._200_015_LT_NumberWinningTrade[J - 1], _cBackTestResults._200_025_LT_AvgNumBarsInWinners[J - 1], _cBackTestResults._200_023_LT_NumBarsInWinnersTRADE[J], _cBackTestResults._000_8_ClosedTradeVector[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                // Long percent profitable divides long winners by long closed trades.
                _cBackTestResults._200_026_LT_PercentProfitable[J] = FUNCTs.fn_200_026_LT_PercentProfitable(_cBackTestResults._200_015_LT_NumberWinningTrade[J], _cBackTestResults._200_0022_LT_TotalClosedTrade[J]);
                _cBackTestResults._200_027_LT_LargestLosingTrade[J] = FUNCTs.fn_200_027_LT_LargestLosingTrade(_cBackTestResults._200_027_LT_LargestLosingTrade[J - 1], -(_cBackTestResults._000_8_ClosedTradeVector[J] ? 1 : 0), _Trade.Profit, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                _cBackTestResults._200_028_LT_AverageTrade[J] = FUNCTs.fn_200_028_LT_AverageTrade(_cBackTestResults._001_1_TotalNetProfit[J], (Int32)_cBackTestResults._200_0021_LT_TotalOpenedTrade[J], _cBackTestResults._200_028_LT_AverageTrade[J - 1], -(_cBackTestResults._000_8_ClosedTradeVector[J] ? 1 : 0), _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                _cBackTestResults._200_029_LT_ConsecutiveLoserTrade[J] = FUNCTs.fn_200_029_LT_ConsecutiveLoserTrade(_Trade.Profit, (Int32)_cBackTestResults._200_029_LT_ConsecutiveLoserTrade[J - 1], _cBackTestResults._000_8_ClosedTradeVector[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                _cBackTestResults._200_030_LT_MaxConsecutiveLosers[J] = FUNCTs.fn_200_030_LT_MaxConsecutiveLosers((Int32)_cBackTestResults._200_029_LT_ConsecutiveLoserTrade[J], (Int32)_cBackTestResults._200_030_LT_MaxConsecutiveLosers[J - 1]);
                _cBackTestResults._200_031_LT_AvgNumBarsInLosers[J] = FUNCTs.fn_200_031_LT_AvgNumBarsInLosers(_cBackTestResults._200_016_LT_NumberLosingTrade[J], _cBackTestResults._200_016_LT_NumberLosingTrade[J - 1], _cBackTestResults._200_031_LT_AvgNumBarsInLosers[J - 1], _cBackTestResults._200_024_LT_NumBarsInLooserTRADE[J], _cBackTestResults._000_8_ClosedTradeVector[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);

                // -------- Max intraday DrowDown LONG ONLY --------
                _cBackTestResults._200_032_LT_MaxIntradayDrowdown[J] = FUNCTs.fn_200_032_LT_MaxIntradayDrowdown(_cBackTestResults._005_6_L_Min[J], _cBackTestResults._005_5_H_Max[J], _cBackTestResults._000_2_PrezzoMedioDiCarico[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], currentOrder.PValue, _cBackTestResults._200_032_LT_MaxIntradayDrowdown[J - 1], currentOrder.SignalType, currentOrder.Prezzo_Eseguito);
                // The long profit factor takes long gross profit and loss.
                _cBackTestResults._200_033_LT_ProfictFactor[J] = FUNCTs.fn_200_033_LT_ProfictFactor(_cBackTestResults._200_0002_LT_GrossProfit[J], _cBackTestResults._200_0001_LT_GrossLoss[J]);
                // The long maximum quantity uses positions and long opened counts at J-1 and J,
                // then feeds the long maximum contracts held.
                _cBackTestResults._200_0331_LT_MaxQtaTOTInLastTrade[J] = FUNCTs.fn_200_0331_LT_MaxQtaTOTInLastTrade(_cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J], _cBackTestResults._200_0021_LT_TotalOpenedTrade[J - 1], _cBackTestResults._200_0021_LT_TotalOpenedTrade[J], _cBackTestResults._200_0331_LT_MaxQtaTOTInLastTrade[J - 1]);
                _cBackTestResults._200_034_LT_MaxNumContractHeld[J] = FUNCTs.fn_200_034_LT_MaxNumContractHeld(_cBackTestResults._200_034_LT_MaxNumContractHeld[J - 1], _cBackTestResults._200_0331_LT_MaxQtaTOTInLastTrade[J]);

                // Long invested value and its running maximum use the position at J, the carry
                // price and PValue.
                _cBackTestResults._200_03404_LT_ValoreInvestimento[J] = FUNCTs.fn_200_03404_LT_ValoreInvestimento(_cBackTestResults._000_1_QuantitaTOTInPortafoglio[J], _cBackTestResults._000_2_PrezzoMedioDiCarico[J], currentOrder.PValue);
                _cBackTestResults._200_03405_LT_maxValoreInvestimento[J] = FUNCTs.fn_200_03405_LT_maxValoreInvestimento(_cBackTestResults._200_03405_LT_maxValoreInvestimento[J - 1], _cBackTestResults._200_03404_LT_ValoreInvestimento[J]);
                // The long account size uses the initial capital, long net profit, long drawdown
                // and the position before the order.
                _cBackTestResults._200_035_LT_AccountSizeRequired[J] = FUNCTs.fn_200_035_LT_AccountSizeRequired(Conversions.ToDouble(CapitaleIniziale), _cBackTestResults._200_001_LT_TotalNetProfit[J], _cBackTestResults._026_1_1_LT_DrowDown[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], _cBackTestResults._200_035_LT_AccountSizeRequired[J - 1]);
                // Long return on account relates long intraday drawdown to long net profit.
                _cBackTestResults._200_036_LT_ReturnOnAccount[J] = FUNCTs.fn_200_036_LT_ReturnOnAccount(_cBackTestResults._200_032_LT_MaxIntradayDrowdown[J], _cBackTestResults._200_001_LT_TotalNetProfit[J]);

                // The short-side block mirrors the long one and uses the same position before this
                // order to attribute P/L, fees and trade counts.
                _cBackTestResults._201_0001_ST_GrossLoss[J] = FUNCTs.fn_201_0001_ST_GrossLoss(_cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], _cBackTestResults._201_0001_ST_GrossLoss[J - 1], _cBackTestResults._000_3_CurrentPL[J]);
                _cBackTestResults._201_0002_ST_GrossProfit[J] = FUNCTs.fn_201_0002_ST_GrossProfit(_cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], _cBackTestResults._201_0002_ST_GrossProfit[J - 1], _cBackTestResults._000_3_CurrentPL[J]);
                _cBackTestResults._201_0003_ST_CommissionPaid[J] = FUNCTs.fn_201_0003_ST_CommissionPaid(currentOrder.Commission, _cBackTestResults._201_0003_ST_CommissionPaid[J - 1], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], currentOrder.Quantita);
                _cBackTestResults._201_001_ST_TotalNetProfit[J] = FUNCTs.fn_201_001_ST_TotalNetProfit(_cBackTestResults._201_0001_ST_GrossLoss[J], _cBackTestResults._201_0002_ST_GrossProfit[J], _cBackTestResults._201_0003_ST_CommissionPaid[J]);

                _cBackTestResults._201_002_ST_OpenPositionPL[J] = FUNCTs.fn_201_002_ST_OpenPositionPL(barraCorrente.Close, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J], _cBackTestResults._000_2_PrezzoMedioDiCarico[J], currentOrder.PValue);
                _cBackTestResults._201_0021_ST_TotalOpenedTrade[J] = FUNCTs.fn_201_0021_ST_TotalOpenedTrade(_cBackTestResults._005_1_TotalOpenedTrade[J - 1], _cBackTestResults._005_1_TotalOpenedTrade[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J], _cBackTestResults._201_0021_ST_TotalOpenedTrade[J - 1]);
                _cBackTestResults._201_015_ST_NumberWinningTrade[J] = FUNCTs.fn_201_015_ST_NumberWinningTrade((Int32)_cBackTestResults._201_015_ST_NumberWinningTrade[J - 1], _cBackTestResults._000_8_ClosedTradeVector[J], _Trade.Profit, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                _cBackTestResults._201_016_ST_NumberLosingTrade[J] = FUNCTs.fn_201_016_ST_NumberLosingTrade((Int32)_cBackTestResults._201_016_ST_NumberLosingTrade[J - 1], _cBackTestResults._000_8_ClosedTradeVector[J], _Trade.Profit, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                // Short closed trades are short winners plus short losers.
                _cBackTestResults._201_0022_ST_TotalClosedTrade[J] = _cBackTestResults._201_015_ST_NumberWinningTrade[J] + _cBackTestResults._201_016_ST_NumberLosingTrade[J];
                _cBackTestResults._201_017_ST_LargestWinningTrade[J] = FUNCTs.fn_201_017_ST_LargestWinningTrade(_cBackTestResults._201_017_ST_LargestWinningTrade[J - 1], _cBackTestResults._000_8_ClosedTradeVector[J], _Trade.Profit, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                _cBackTestResults._201_018_ST_AverageWinningTrade[J] = FUNCTs.fn_201_018_ST_AverageWinningTrade(_cBackTestResults._201_0002_ST_GrossProfit[J], _cBackTestResults._201_015_ST_NumberWinningTrade[J]);
                _cBackTestResults._201_019_ST_AverageLoosingTrade[J] = FUNCTs.fn_201_019_ST_AverageLoosingTrade(_cBackTestResults._201_0001_ST_GrossLoss[J], _cBackTestResults._201_016_ST_NumberLosingTrade[J]);
                _cBackTestResults._201_020_ST_RatioAvgWinAvgLoss[J] = FUNCTs.fn_201_020_ST_RatioAvgWinAvgLoss(_cBackTestResults._201_018_ST_AverageWinningTrade[J], _cBackTestResults._201_019_ST_AverageLoosingTrade[J]);
                _cBackTestResults._201_021_ST_ConsecutiveWinnerTrade[J] = FUNCTs.fn_201_021_ST_ConsecutiveWinnerTrade(_Trade.Profit, (Int32)_cBackTestResults._201_021_ST_ConsecutiveWinnerTrade[J - 1], _cBackTestResults._000_8_ClosedTradeVector[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                _cBackTestResults._201_022_ST_MaxConsecutiveWinner[J] = FUNCTs.fn_201_022_ST_MaxConsecutiveWinner((Int32)_cBackTestResults._201_021_ST_ConsecutiveWinnerTrade[J], (Int32)_cBackTestResults._201_022_ST_MaxConsecutiveWinner[J - 1]);
                _cBackTestResults._201_023_ST_NumBarsInWinnersTRADE[J] = FUNCTs.fn_201_023_ST_NumBarsInWinnersTRADE(_cBackTestResults._000_8_ClosedTradeVector[J], (Int32)_cBackTestResults._201_023_ST_NumBarsInWinnersTRADE[J - 1], _Trade.NumBars, _Trade.Profit, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                _cBackTestResults._201_024_ST_NumBarsInLooserTRADE[J] = FUNCTs.fn_201_024_ST_NumBarsInLooserTRADE(_cBackTestResults._000_8_ClosedTradeVector[J], (Int32)_cBackTestResults._201_024_ST_NumBarsInLooserTRADE[J - 1], _Trade.NumBars, _Trade.Profit, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                _cBackTestResults._201_025_ST_AvgNumBarsInWinners[J] = FUNCTs.fn_201_025_ST_AvgNumBarsInWinners((Int32)_cBackTestResults._201_015_ST_NumberWinningTrade[J], (Int32)_cBackTestResults._201_015_ST_NumberWinningTrade[J - 1], _cBackTestResults._201_025_ST_AvgNumBarsInWinners[J - 1], _cBackTestResults._201_023_ST_NumBarsInWinnersTRADE[J], _cBackTestResults._000_8_ClosedTradeVector[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                // Short percent profitable divides short winners by short closed trades.
                _cBackTestResults._201_026_ST_PercentProfitable[J] = FUNCTs.fn_201_026_ST_PercentProfitable(_cBackTestResults._201_015_ST_NumberWinningTrade[J], _cBackTestResults._201_0022_ST_TotalClosedTrade[J]);
                _cBackTestResults._201_027_ST_LargestLosingTrade[J] = FUNCTs.fn_201_027_ST_LargestLosingTrade(_cBackTestResults._201_027_ST_LargestLosingTrade[J - 1], -(_cBackTestResults._000_8_ClosedTradeVector[J] ? 1 : 0), _Trade.Profit, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                _cBackTestResults._201_028_ST_AverageTrade[J] = FUNCTs.fn_201_028_ST_AverageTrade(_cBackTestResults._001_1_TotalNetProfit[J], (Int32)_cBackTestResults._201_0021_ST_TotalOpenedTrade[J], _cBackTestResults._201_028_ST_AverageTrade[J - 1], -(_cBackTestResults._000_8_ClosedTradeVector[J] ? 1 : 0), _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                _cBackTestResults._201_029_ST_ConsecutiveLoserTrade[J] = FUNCTs.fn_201_029_ST_ConsecutiveLoserTrade(_Trade.Profit, (Int32)_cBackTestResults._201_029_ST_ConsecutiveLoserTrade[J - 1], _cBackTestResults._000_8_ClosedTradeVector[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);
                _cBackTestResults._201_030_ST_MaxConsecutiveLosers[J] = FUNCTs.fn_201_030_ST_MaxConsecutiveLosers((Int32)_cBackTestResults._201_029_ST_ConsecutiveLoserTrade[J], (Int32)_cBackTestResults._201_030_ST_MaxConsecutiveLosers[J - 1]);
                _cBackTestResults._201_031_ST_AvgNumBarsInLosers[J] = FUNCTs.fn_201_031_ST_AvgNumBarsInLosers(_cBackTestResults._201_016_ST_NumberLosingTrade[J], _cBackTestResults._201_016_ST_NumberLosingTrade[J - 1], _cBackTestResults._201_031_ST_AvgNumBarsInLosers[J - 1], _cBackTestResults._201_024_ST_NumBarsInLooserTRADE[J], _cBackTestResults._000_8_ClosedTradeVector[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1]);

                _cBackTestResults._201_032_ST_MaxIntradayDrowdown[J] = FUNCTs.fn_201_032_ST_MaxIntradayDrowdown(_cBackTestResults._005_6_L_Min[J], _cBackTestResults._005_5_H_Max[J], _cBackTestResults._000_2_PrezzoMedioDiCarico[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], currentOrder.PValue, _cBackTestResults._201_032_ST_MaxIntradayDrowdown[J - 1], currentOrder.SignalType, currentOrder.Prezzo_Eseguito);
                // The short profit factor takes short gross profit and loss.
                _cBackTestResults._201_033_ST_ProfictFactor[J] = FUNCTs.fn_201_033_ST_ProfictFactor(_cBackTestResults._201_0002_ST_GrossProfit[J], _cBackTestResults._201_0001_ST_GrossLoss[J]);
                _cBackTestResults._201_0331_ST_MaxQtaTOTInLastTrade[J] = FUNCTs.fn_201_0331_ST_MaxQtaTOTInLastTrade(_cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J], _cBackTestResults._201_0021_ST_TotalOpenedTrade[J - 1], _cBackTestResults._201_0021_ST_TotalOpenedTrade[J], _cBackTestResults._201_0331_ST_MaxQtaTOTInLastTrade[J - 1]);
                _cBackTestResults._201_034_ST_MaxNumContractHeld[J] = FUNCTs.fn_201_034_ST_MaxNumContractHeld(_cBackTestResults._201_034_ST_MaxNumContractHeld[J - 1], _cBackTestResults._201_0331_ST_MaxQtaTOTInLastTrade[J]);

                _cBackTestResults._201_03404_ST_ValoreInvestimento[J] = FUNCTs.fn_201_03404_ST_ValoreInvestimento(_cBackTestResults._000_1_QuantitaTOTInPortafoglio[J], _cBackTestResults._000_2_PrezzoMedioDiCarico[J], currentOrder.PValue);
                _cBackTestResults._201_03405_ST_maxValoreInvestimento[J] = FUNCTs.fn_201_03405_ST_maxValoreInvestimento(_cBackTestResults._201_03405_ST_maxValoreInvestimento[J - 1], _cBackTestResults._201_03404_ST_ValoreInvestimento[J]);
                // The short account size uses the short drawdown copy and short net profit.
                _cBackTestResults._201_035_ST_AccountSizeRequired[J] = FUNCTs.fn_201_035_ST_AccountSizeRequired(Conversions.ToDouble(CapitaleIniziale), _cBackTestResults._201_001_ST_TotalNetProfit[J], _cBackTestResults._026_1_2_ST_DrowDown[J], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[J - 1], _cBackTestResults._201_035_ST_AccountSizeRequired[J - 1]);
                _cBackTestResults._201_036_ST_ReturnOnAccount[J] = FUNCTs.fn_201_036_ST_ReturnOnAccount(_cBackTestResults._201_032_ST_MaxIntradayDrowdown[J], _cBackTestResults._201_001_ST_TotalNetProfit[J]);

                // True when the current trade has only the sub-order added in this step, which
                // happens when this order opened a new Trade.
                Boolean UnSoloSubOrder = _Trade.LinkedSubOrder.Count == 1;
                // Time in market is built from the current sub-order date, the previous order date
                // and whether this order just opened a trade.
                _cBackTestResults._605_1_TimeInTheMarket[J] = FUNCTs.fn_605_1_TimeInTheMarket(_cBackTestResults._605_1_TimeInTheMarket[J - 1], oELEMENTO.Date, previousOrder.Data_Esecuzione_Segnale, UnSoloSubOrder);
                // Percent in the market relates the accumulated time to the span from the first
                // bar to this order.
                _cBackTestResults._605_2_PercentInTheMarket[J] = FUNCTs.fn_605_2_PercentInTheMarket(primaBarraDatetime, oELEMENTO.Date, _cBackTestResults._605_1_TimeInTheMarket[J]);
                // The longest flat period and the flat-period sum use the gap between the previous
                // order and this one, depending on UnSoloSubOrder.
                _cBackTestResults._605_3_LongestFlatPeriod[J] = FUNCTs.fn_605_3_LongestFlatPeriod(_cBackTestResults._605_3_LongestFlatPeriod[J - 1], oELEMENTO.Date, previousOrder.Data_Esecuzione_Segnale, primaBarraDatetime, UnSoloSubOrder);
                _cBackTestResults._605_4_SommatoriaFlatPeriod[J] = FUNCTs.fn_605_4_SommatoriaFlatPeriod(_cBackTestResults._605_4_SommatoriaFlatPeriod[J - 1], currentOrder.Data_Esecuzione_Segnale, previousOrder.Data_Esecuzione_Segnale, UnSoloSubOrder);

                // Flat time before a winning or losing trade is the gap from the previous Trade's
                // end to this Trade's start. Trades[Count - 2] is that previous Trade, so it is
                // read only when at least two Trades exist.
                if (_cBackTestResults._000_8_ClosedTradeVector[J])
                {
                    if (_cBackTestResults._Trades.Count > 1)
                    {
                        _cBackTestResults._605_5_SommatoriaFlatPeriod_WinTrades[J] = FUNCTs.fn_605_5_SommatoriaFlatPeriod_WinTrades(_cBackTestResults._605_5_SommatoriaFlatPeriod_WinTrades[J - 1], _cBackTestResults._Trades[_cBackTestResults._Trades.Count - 2].EndDate, _Trade.StartDate, _Trade.Profit);
                        _cBackTestResults._605_6_SommatoriaFlatPeriod_LoseTrades[J] = FUNCTs.fn_605_6_SommatoriaFlatPeriod_LoseTrades(_cBackTestResults._605_6_SommatoriaFlatPeriod_LoseTrades[J - 1], _cBackTestResults._Trades[_cBackTestResults._Trades.Count - 2].EndDate, _Trade.StartDate, _Trade.Profit);
                    }
                    else
                    {
                        _cBackTestResults._605_5_SommatoriaFlatPeriod_WinTrades[J] = _cBackTestResults._605_5_SommatoriaFlatPeriod_WinTrades[J - 1];
                        _cBackTestResults._605_6_SommatoriaFlatPeriod_LoseTrades[J] = _cBackTestResults._605_6_SommatoriaFlatPeriod_LoseTrades[J - 1];
                    }

                    // Time spent in losing or winning trades adds this trade's start-to-end span,
                    // split by its profit.
                    _cBackTestResults._605_7_TimeIn_LoseTrades[J] = FUNCTs.fn_605_7_TimeIn_LoseTrades(_cBackTestResults._605_7_TimeIn_LoseTrades[J - 1], _Trade.StartDate, _Trade.EndDate, _Trade.Profit);
                    _cBackTestResults._605_8_TimeIn_WinTrades[J] = FUNCTs.fn_605_8_TimeIn_WinTrades(_cBackTestResults._605_8_TimeIn_WinTrades[J - 1], _Trade.StartDate, _Trade.EndDate, _Trade.Profit);
                }
                else
                {
                    // No trade closed: the four time totals are carried forward.
                    _cBackTestResults._605_5_SommatoriaFlatPeriod_WinTrades[J] = _cBackTestResults._605_5_SommatoriaFlatPeriod_WinTrades[J - 1];
                    _cBackTestResults._605_6_SommatoriaFlatPeriod_LoseTrades[J] = _cBackTestResults._605_6_SommatoriaFlatPeriod_LoseTrades[J - 1];
                    _cBackTestResults._605_7_TimeIn_LoseTrades[J] = _cBackTestResults._605_7_TimeIn_LoseTrades[J - 1];
                    _cBackTestResults._605_8_TimeIn_WinTrades[J] = _cBackTestResults._605_8_TimeIn_WinTrades[J - 1];
                }

                // Average time in trades divides time in market by the number of Trade objects.
                _cBackTestResults._606_1_AverageTimeInTrades[J] = FUNCTs.fn_606_1_AverageTimeInTrades(_cBackTestResults._605_1_TimeInTheMarket[J], _cBackTestResults._Trades.Count);
                // Average time between trades divides the flat-period sum by the opened-trade
                // count.
                _cBackTestResults._607_1_AverageTimeBeatweenTrades[J] = FUNCTs.fn_607_1_AverageTimeBeatweenTrades(_cBackTestResults._605_4_SommatoriaFlatPeriod[J], (Int32)_cBackTestResults._005_1_TotalOpenedTrade[J]);
                // Averages for winning and losing trades divide their time totals by the
                // trade-level winner or loser counts.
                _cBackTestResults._607_2_AverageTimeInWinningTrades[J] = FUNCTs.fn_607_2_AverageTimeInWinningTrades(_cBackTestResults._605_8_TimeIn_WinTrades[J], (Int32)_cBackTestResults._500_1_NumberWinningTrade[J]);

                _cBackTestResults._608_1_AverageTimeBeatweenWinningTrades[J] = FUNCTs.fn_608_1_AverageTimeBeatweenWinningTrades(_cBackTestResults._605_5_SommatoriaFlatPeriod_WinTrades[J], (Int32)_cBackTestResults._500_1_NumberWinningTrade[J]);
                _cBackTestResults._609_1_AverageTimeInLoosingTrades[J] = FUNCTs.fn_609_1_AverageTimeInLoosingTrades(_cBackTestResults._605_7_TimeIn_LoseTrades[J], (Int32)_cBackTestResults._500_2_NumberLosingTrade[J]);

                _cBackTestResults._610_1_AverageTimeBetweenLosingTrades[J] = FUNCTs.fn_610_1_AverageTimeBetweenLosingTrades(_cBackTestResults._605_6_SommatoriaFlatPeriod_LoseTrades[J], (Int32)_cBackTestResults._500_2_NumberLosingTrade[J]);

                // Peak detection works on the equity vector at the previous index, hence the
                // Precedent names. The duplication counter from J-1 is passed so that equal
                // consecutive equity values are treated together.
                _cBackTestResults._611_000_ContatoreDuplicazione[J] = FUNCTs.fn_611_000_ContatoreDuplicazione(_cBackTestResults._001_2_EquityLine, J, _cBackTestResults._611_000_ContatoreDuplicazione[J - 1]);
                _cBackTestResults._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[J] = FUNCTs.fn_611_001_PrecedentINDEX_EquityLineIsARelativeMAX(_cBackTestResults._001_2_EquityLine, J, _cBackTestResults._611_000_ContatoreDuplicazione[J - 1]);
                _cBackTestResults._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[J] = FUNCTs.fn_611_002_PrecedentINDEX_EquityLineIsARelativeMIN(_cBackTestResults._001_2_EquityLine, J, _cBackTestResults._611_000_ContatoreDuplicazione[J - 1]);

                // The absolute equity maximum and minimum keep the extremes of the J-1 value and
                // equity at J.
                _cBackTestResults._611_003_EquityAbsoluteMAX[J] = FUNCTs.fn_611_003_EquityAbsoluteMAX(_cBackTestResults._001_2_EquityLine[J], _cBackTestResults._611_003_EquityAbsoluteMAX[J - 1]);
                _cBackTestResults._611_004_EquityAbsoluteMIN[J] = FUNCTs.fn_611_004_EquityAbsoluteMIN(_cBackTestResults._001_2_EquityLine[J], _cBackTestResults._611_004_EquityAbsoluteMIN[J - 1]);

                // A relative maximum or minimum at the previous index becomes a positive or
                // negative peak depending on the absolute extremes and equity vectors.
                _cBackTestResults._611_005_PrecedentEquity_ISPositivePeak[J] = FUNCTs.fn_611_005_PrecedentEquity_ISPositivePeak(_cBackTestResults._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[J], _cBackTestResults._611_003_EquityAbsoluteMAX, _cBackTestResults._001_2_EquityLine, _cBackTestResults._611_000_ContatoreDuplicazione[J - 1], J);
                _cBackTestResults._611_006_PrecedentEquity_ISNegativePeak[J] = FUNCTs.fn_611_006_PrecedentEquity_ISNegativePeak(_cBackTestResults._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[J], _cBackTestResults._611_004_EquityAbsoluteMIN, _cBackTestResults._001_2_EquityLine, _cBackTestResults._611_000_ContatoreDuplicazione[J - 1], J);

                // The peak date is the previous order's date, because a peak found at this step
                // refers to the previous index.
                _cBackTestResults._611_007_PrecedentLastPeak_UP_Date[J] = FUNCTs.fn_611_007_PrecedentLastPeak_UP_Date(_cBackTestResults._611_005_PrecedentEquity_ISPositivePeak[J], previousOrder.Data_Esecuzione_Segnale, _cBackTestResults._611_007_PrecedentLastPeak_UP_Date[J - 1]);
                _cBackTestResults._611_008_PrecedentLastPeak_DW_Date[J] = FUNCTs.fn_611_008_PrecedentLastPeak_DW_Date(_cBackTestResults._611_006_PrecedentEquity_ISNegativePeak[J], previousOrder.Data_Esecuzione_Segnale, _cBackTestResults._611_008_PrecedentLastPeak_DW_Date[J - 1]);

                // Peak counters grow with each confirmed peak, and the average time between peaks
                // is the span from the first bar to the last peak divided by the counter.
                _cBackTestResults._611_6_precedentContatorePeack_UP[J] = FUNCTs.fn_611_6_precedentContatorePeack_UP(_cBackTestResults._611_005_PrecedentEquity_ISPositivePeak[J], _cBackTestResults._611_6_precedentContatorePeack_UP[J - 1]);
                _cBackTestResults._611_7_precedentContatorePeack_DW[J] = FUNCTs.fn_611_7_precedentContatorePeack_DW(_cBackTestResults._611_006_PrecedentEquity_ISNegativePeak[J], _cBackTestResults._611_7_precedentContatorePeack_DW[J - 1]);
                _cBackTestResults._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS[J] = FUNCTs.fn_611_8_Precedent_AverageTimeBetweenUpPeaksDAYS(primaBarraDatetime, _cBackTestResults._611_007_PrecedentLastPeak_UP_Date[J], _cBackTestResults._611_6_precedentContatorePeack_UP[J]);
                _cBackTestResults._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS[J] = FUNCTs.fn_611_9_Precedent_AverageTimeBetweenDWPeaksDAYS(primaBarraDatetime, _cBackTestResults._611_008_PrecedentLastPeak_DW_Date[J], _cBackTestResults._611_7_precedentContatorePeack_DW[J]);

                // Maximum equity run-up and drawdown come from the absolute extremes and the
                // initial capital; the dates move to this execution according to equity against
                // the extreme at J-1.
                _cBackTestResults._612_1_MaximumEquityRunUpDAYLI[J] = FUNCTs.fn_612_1_MaximumEquityRunUpDAYLI(_cBackTestResults._611_003_EquityAbsoluteMAX[J], Conversions.ToDouble(CapitaleIniziale));
                _cBackTestResults._613_1_MaximumEquityRunUpDAYLI_DATE[J] = FUNCTs.fn_613_1_MaximumEquityRunUpDAYLI_DATE(_cBackTestResults._613_1_MaximumEquityRunUpDAYLI_DATE[J - 1], currentOrder.Data_Esecuzione_Segnale, _cBackTestResults._001_2_EquityLine[J], _cBackTestResults._611_003_EquityAbsoluteMAX[J - 1]);
                _cBackTestResults._614_1_MaximumEquityRunUpDAYLI_PERCENTUAL[J] = FUNCTs.fn_614_1_MaximumEquityRunUpDAYLI_PERCENTUAL(_cBackTestResults._612_1_MaximumEquityRunUpDAYLI[J], Conversions.ToDouble(CapitaleIniziale));

                _cBackTestResults._615_1_MaximumEquityDrawdownDAYLI[J] = FUNCTs.fn_615_1_MaximumEquityDrawdownDAYLI(_cBackTestResults._611_004_EquityAbsoluteMIN[J], Conversions.ToDouble(CapitaleIniziale));
                _cBackTestResults._616_1_MaximumEquityDrawdownDAYLI_DATE[J] = FUNCTs.fn_616_1_MaximumEquityDrawdownDAYLI_DATE(_cBackTestResults._616_1_MaximumEquityDrawdownDAYLI_DATE[J - 1], currentOrder.Data_Esecuzione_Segnale, _cBackTestResults._001_2_EquityLine[J], _cBackTestResults._611_004_EquityAbsoluteMIN[J - 1]);
                _cBackTestResults._617_1_MaximumEquityDrawdownDAYLI_PERCENTUAL[J] = FUNCTs.fn_617_1_MaximumEquityDrawdownDAYLI_PERCENTUAL(_cBackTestResults._615_1_MaximumEquityDrawdownDAYLI[J], Conversions.ToDouble(CapitaleIniziale));

                // These statistics change only on steps where a trade closed; the else branch
                // copies every one of them from J-1.
                if (_cBackTestResults._000_8_ClosedTradeVector[J])
                {
                    // The copied counts and averages are cast to Int32; a cast from double
                    // truncates toward zero, so an average of 12.7 becomes 12.
                    _cBackTestResults._551_1_NumberWinningTrade[J] = FUNCTs.fn_551_1_NumberWinningTrade((Int32)_cBackTestResults._500_1_NumberWinningTrade[J]);
                    _cBackTestResults._551_2_NumberLosingTrade[J] = FUNCTs.fn_551_2_NumberLosingTrade((Int32)_cBackTestResults._500_2_NumberLosingTrade[J]);

                    _cBackTestResults._552_1_AverageWinningTrade[J] = FUNCTs.fn_552_1_AverageWinningTrade((Int32)_cBackTestResults._502_1_AverageWinningTrade[J]);
                    _cBackTestResults._552_2_AverageLoosingTrade[J] = FUNCTs.fn_552_2_AverageLoosingTrade((Int32)_cBackTestResults._502_2_AveragLoosingTrade[J]);

                    // ----------- 1 STandard Deviation ----------- -----------  Uso il metodo Online  --> Qui essendo chiuso ( clsoedTradesVector ) calcolo il one STDEV totale facendo il delta finale -----------
                    if (_cBackTestResults._551_1_NumberWinningTrade[J] > _cBackTestResults._551_1_NumberWinningTrade[J - 1])
                    {
                        // Welford update over winning-trade profits with n equal to the winner
                        // count. Example with profits 100 then 300: mean 100, M2 0; then delta
                        // 200, mean 200, M2 0 + 200*100 = 20000, stored 20000 / 2 = 10000.
                        Pre_Delta_WinningTrade[J] = Pre_Profit_WinningTrade[J] - Pre_Media_WinningTrade[J - 1];
                        Pre_Media_WinningTrade[J] = Pre_Media_WinningTrade[J - 1] + Pre_Delta_WinningTrade[J] / _cBackTestResults._551_1_NumberWinningTrade[J];
                        Pre_M2_WinningTrade[J] = Pre_M2_WinningTrade[J - 1] + Pre_Delta_WinningTrade[J] * (Pre_Profit_WinningTrade[J] - Pre_Media_WinningTrade[J]);
                        _cBackTestResults._553_1_OneSTDEVWinningTrade[J] = Calcoli.ArroundDecimal(Pre_M2_WinningTrade[J] / _cBackTestResults._551_1_NumberWinningTrade[J]);
                    }
                    else
                    {
                        // The winner count did not rise (the closed trade was a loser), so the
                        // winning terms are carried forward.
                        Pre_Delta_WinningTrade[J] = Pre_Delta_WinningTrade[J - 1];
                        Pre_Media_WinningTrade[J] = Pre_Media_WinningTrade[J - 1];
                        Pre_M2_WinningTrade[J] = Pre_M2_WinningTrade[J - 1];
                        _cBackTestResults._553_1_OneSTDEVWinningTrade[J] = _cBackTestResults._553_1_OneSTDEVWinningTrade[J - 1];
                    }

                    // The same update runs over losing-trade profits and only when the loser count
                    // rose at this step.
                    if (_cBackTestResults._551_2_NumberLosingTrade[J] > _cBackTestResults._551_2_NumberLosingTrade[J - 1])
                    {
                        Pre_Delta_LosingTrade[J] = Pre_Profit_LosingTrade[J] - Pre_Media_LosingTrade[J - 1];
                        Pre_Media_LosingTrade[J] = Pre_Media_LosingTrade[J - 1] + Pre_Delta_LosingTrade[J] / _cBackTestResults._551_2_NumberLosingTrade[J];
                        Pre_M2_LosingTrade[J] = Pre_M2_LosingTrade[J - 1] + Pre_Delta_LosingTrade[J] * (Pre_Profit_LosingTrade[J] - Pre_Media_LosingTrade[J]);
                        _cBackTestResults._553_2_OneSTDEVLoosingTrade[J] = Calcoli.ArroundDecimal(Pre_M2_LosingTrade[J] / _cBackTestResults._551_2_NumberLosingTrade[J]);
                    }
                    else
                    {
                        // No new loser: the losing terms are carried forward.
                        Pre_Delta_LosingTrade[J] = Pre_Delta_LosingTrade[J - 1];
                        Pre_Media_LosingTrade[J] = Pre_Media_LosingTrade[J - 1];
                        Pre_M2_LosingTrade[J] = Pre_M2_LosingTrade[J - 1];
                        _cBackTestResults._553_2_OneSTDEVLoosingTrade[J] = _cBackTestResults._553_2_OneSTDEVLoosingTrade[J - 1];
                    }

                    // The bands add and subtract the deviation figure to and from the winning and
                    // losing averages.
                    _cBackTestResults._553_3_AverageWinningTradePLUS1STDEV[J] = FUNCTs.fn_553_3_AverageWinningTradePLUS1STDEV(_cBackTestResults._552_1_AverageWinningTrade[J], _cBackTestResults._553_1_OneSTDEVWinningTrade[J]);
                    _cBackTestResults._553_4_AverageWinningTradeMINUS1STDEV[J] = FUNCTs.fn_553_4_AverageWinningTradeMINUS1STDEV(_cBackTestResults._552_1_AverageWinningTrade[J], _cBackTestResults._553_1_OneSTDEVWinningTrade[J]);
                    _cBackTestResults._553_5_AverageLoosingTradePLUS1STDEV[J] = FUNCTs.fn_553_5_AverageLoosingTradePLUS1STDEV(_cBackTestResults._552_2_AverageLoosingTrade[J], _cBackTestResults._553_2_OneSTDEVLoosingTrade[J]);
                    _cBackTestResults._553_6_AverageLoosingTradeMINUS1STDEV[J] = FUNCTs.fn_553_6_AverageLoosingTradeMINUS1STDEV(_cBackTestResults._552_2_AverageLoosingTrade[J], _cBackTestResults._553_2_OneSTDEVLoosingTrade[J]);
                    // Largest winning and losing trades compare this trade's profit with the J-1
                    // extreme, then each is set against total net profit.
                    _cBackTestResults._554_1_LargestWinningTrade[J] = FUNCTs.fn_554_1_LargestWinningTrade(_Trade.Profit, _cBackTestResults._554_1_LargestWinningTrade[J - 1]);
                    _cBackTestResults._554_2_LargestLoosingTrade[J] = FUNCTs.fn_554_2_LargestLoosingTrade(_Trade.Profit, _cBackTestResults._554_2_LargestLoosingTrade[J - 1]);
                    _cBackTestResults._555_1_LargestWinningTradeOnTotalNetProfit[J] = FUNCTs.fn_555_1_LargestWinningTradeOnTotalNetProfit(_cBackTestResults._554_1_LargestWinningTrade[J], _cBackTestResults._001_1_TotalNetProfit[J]);
                    _cBackTestResults._555_2_LargestLoosingTradeOnTotalNetProfit[J] = FUNCTs.fn_555_2_LargestLoosingTradeOnTotalNetProfit(_cBackTestResults._554_2_LargestLoosingTrade[J], _cBackTestResults._001_1_TotalNetProfit[J]);

                    // The coefficients of variation relate the deviation figure to the average for
                    // winners and for losers.
                    _cBackTestResults._556_1_CoefficientOfVariationWinningTrade[J] = FUNCTs.fn_556_1_CoefficientOfVariationWinningTrade(_cBackTestResults._553_1_OneSTDEVWinningTrade[J], _cBackTestResults._552_1_AverageWinningTrade[J]);
                    _cBackTestResults._556_2_CoefficientOfVariationLosingTrade[J] = FUNCTs.fn_556_2_CoefficientOfVariationLosingTrade(_cBackTestResults._553_2_OneSTDEVLoosingTrade[J], _cBackTestResults._552_2_AverageLoosingTrade[J]);

                    // Consecutive profit and loss sums take this trade's profit and the previous
                    // sums; the largest consecutive runs and their share of net profit follow.
                    _cBackTestResults._557_1_SommaProfitConsecutivi[J] = FUNCTs.fn_557_1_SommaProfitConsecutivi(_Trade.Profit, _cBackTestResults._557_1_SommaProfitConsecutivi[J - 1]);
                    _cBackTestResults._557_2_SommaLossConsecutivi[J] = FUNCTs.fn_557_2_SommaLossConsecutivi(_Trade.Profit, _cBackTestResults._557_2_SommaLossConsecutivi[J - 1]);

                    _cBackTestResults._557_3_LargestConsecutiveWinningTrade[J] = FUNCTs.fn_557_3_LargestConsecutiveWinningTrade(_cBackTestResults._557_3_LargestConsecutiveWinningTrade[J - 1], _cBackTestResults._557_1_SommaProfitConsecutivi[J]);
                    _cBackTestResults._557_4_LargestConsecutiveLosingTrade[J] = FUNCTs.fn_557_4_LargestConsecutiveLosingTrade(_cBackTestResults._557_4_LargestConsecutiveLosingTrade[J - 1], _cBackTestResults._557_2_SommaLossConsecutivi[J]);
                    _cBackTestResults._558_1_LargestConsecutiveWinningTradeOnTotalNetProfit[J] = FUNCTs.fn_558_1_LargestConsecutiveWinningTradeOnTotalNetProfit(_cBackTestResults._557_3_LargestConsecutiveWinningTrade[J], _cBackTestResults._001_1_TotalNetProfit[J]);
                    _cBackTestResults._558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit[J] = FUNCTs.fn_558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit(_cBackTestResults._557_4_LargestConsecutiveLosingTrade[J], _cBackTestResults._001_1_TotalNetProfit[J]);
                    // On a close the spans are refreshed from the first bar to this trade's end
                    // date.
                    _cBackTestResults._601_1_Years[J] = FUNCTs.fn_601_1_Years(primaBarraDatetime, _Trade.EndDate);
                    _cBackTestResults._602_1_Months[J] = FUNCTs.fn_602_1_Months(primaBarraDatetime, _Trade.EndDate);
                    _cBackTestResults._603_1_Weeks[J] = FUNCTs.fn_603_1_Weeks(primaBarraDatetime, _Trade.EndDate);
                    _cBackTestResults._604_1_Days[J] = FUNCTs.fn_604_1_Days(primaBarraDatetime, _Trade.EndDate);
                }
                else
                {
                    // No trade closed: every closed-trade statistic, including the local Welford
                    // terms, is copied from J-1 so the next close continues from these values.
                    _cBackTestResults._551_1_NumberWinningTrade[J] = _cBackTestResults._551_1_NumberWinningTrade[J - 1];
                    _cBackTestResults._551_2_NumberLosingTrade[J] = _cBackTestResults._551_2_NumberLosingTrade[J - 1];
                    _cBackTestResults._552_1_AverageWinningTrade[J] = _cBackTestResults._552_1_AverageWinningTrade[J - 1];
                    _cBackTestResults._552_2_AverageLoosingTrade[J] = _cBackTestResults._552_2_AverageLoosingTrade[J - 1];
                    Pre_Delta_WinningTrade[J] = Pre_Delta_WinningTrade[J - 1];
                    Pre_Media_WinningTrade[J] = Pre_Media_WinningTrade[J - 1];
                    Pre_M2_WinningTrade[J] = Pre_M2_WinningTrade[J - 1];
                    _cBackTestResults._553_1_OneSTDEVWinningTrade[J] = _cBackTestResults._553_1_OneSTDEVWinningTrade[J - 1];
                    Pre_Delta_LosingTrade[J] = Pre_Delta_LosingTrade[J - 1];
                    Pre_Media_LosingTrade[J] = Pre_Media_LosingTrade[J - 1];
                    Pre_M2_LosingTrade[J] = Pre_M2_LosingTrade[J - 1];
                    _cBackTestResults._553_2_OneSTDEVLoosingTrade[J] = _cBackTestResults._553_2_OneSTDEVLoosingTrade[J - 1];
                    _cBackTestResults._553_3_AverageWinningTradePLUS1STDEV[J] = _cBackTestResults._553_3_AverageWinningTradePLUS1STDEV[J - 1];
                    _cBackTestResults._553_4_AverageWinningTradeMINUS1STDEV[J] = _cBackTestResults._553_4_AverageWinningTradeMINUS1STDEV[J - 1];
                    _cBackTestResults._553_5_AverageLoosingTradePLUS1STDEV[J] = _cBackTestResults._553_5_AverageLoosingTradePLUS1STDEV[J - 1];
                    _cBackTestResults._553_6_AverageLoosingTradeMINUS1STDEV[J] = _cBackTestResults._553_6_AverageLoosingTradeMINUS1STDEV[J - 1];
                    _cBackTestResults._554_1_LargestWinningTrade[J] = _cBackTestResults._554_1_LargestWinningTrade[J - 1];
                    _cBackTestResults._554_2_LargestLoosingTrade[J] = _cBackTestResults._554_2_LargestLoosingTrade[J - 1];
                    _cBackTestResults._555_1_LargestWinningTradeOnTotalNetProfit[J] = _cBackTestResults._555_1_LargestWinningTradeOnTotalNetProfit[J - 1];
                    _cBackTestResults._555_2_LargestLoosingTradeOnTotalNetProfit[J] = _cBackTestResults._555_2_LargestLoosingTradeOnTotalNetProfit[J - 1];
                    _cBackTestResults._556_1_CoefficientOfVariationWinningTrade[J] = _cBackTestResults._556_1_CoefficientOfVariationWinningTrade[J - 1];
                    _cBackTestResults._556_2_CoefficientOfVariationLosingTrade[J] = _cBackTestResults._556_2_CoefficientOfVariationLosingTrade[J - 1];
                    _cBackTestResults._557_1_SommaProfitConsecutivi[J] = _cBackTestResults._557_1_SommaProfitConsecutivi[J - 1];
                    _cBackTestResults._557_2_SommaLossConsecutivi[J] = _cBackTestResults._557_2_SommaLossConsecutivi[J - 1];
                    _cBackTestResults._557_3_LargestConsecutiveWinningTrade[J] = _cBackTestResults._557_3_LargestConsecutiveWinningTrade[J - 1];
                    _cBackTestResults._557_4_LargestConsecutiveLosingTrade[J] = _cBackTestResults._557_4_LargestConsecutiveLosingTrade[J - 1];
                    _cBackTestResults._558_1_LargestConsecutiveWinningTradeOnTotalNetProfit[J] = _cBackTestResults._558_1_LargestConsecutiveWinningTradeOnTotalNetProfit[J - 1];
                    _cBackTestResults._558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit[J] = _cBackTestResults._558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit[J - 1];
                    _cBackTestResults._601_1_Years[J] = _cBackTestResults._601_1_Years[J - 1];
                    _cBackTestResults._602_1_Months[J] = _cBackTestResults._602_1_Months[J - 1];
                    _cBackTestResults._603_1_Weeks[J] = _cBackTestResults._603_1_Weeks[J - 1];
                    _cBackTestResults._604_1_Days[J] = _cBackTestResults._604_1_Days[J - 1];
                }

                // These open-position helpers take no arguments and do not use the step's data.
                _cBackTestResults._651_1_OpenPos_UnrealizedPL_AverageTrade[J] = FUNCTs.fn_651_1_OpenPos_UnrealizedPL_AverageTrade();
                _cBackTestResults._652_1_OpenPos_UnrealizedPL_PercentOfAverage[J] = FUNCTs.fn_652_1_OpenPos_UnrealizedPL_PercentOfAverage();
                _cBackTestResults._652_2_OpenPos_TimeInTrade_OpenPos[J] = FUNCTs.fn_652_2_OpenPos_TimeInTrade_OpenPos();
                _cBackTestResults._653_1_OpenPos_TimeInTrade_AverageTrade[J] = FUNCTs.fn_653_1_OpenPos_TimeInTrade_AverageTrade();
                _cBackTestResults._654_1_OpenPos_TimeInTrade_PercentOfAverage[J] = FUNCTs.fn_654_1_OpenPos_TimeInTrade_PercentOfAverage();
            }

            // Peak flags computed inside the loop describe the point before each index, so the
            // results are shifted back by one here to line each value up with its own index; this
            // runs only when both base and advanced blocks ran.
            if ((cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase && (cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliAvanzati) == BeckTestEngineOptions.CalcoliAvanzati)
            {
                // I picchi dell'equity si riferiscono al punto precedente: sposto i valori indietro di un indice
                Int32 nElementi = _cBackTestResults._611_001_PrecedentINDEX_EquityLineIsARelativeMAX.Count;

                // Each slot K takes the value from K+1. Example with 4 elements: 1 to 0, 2 to 1, 3
                // to 2. The seeded index-0 values are overwritten and the last slot is refilled
                // just below.
                for (Int32 K = 0; K <= nElementi - 2; K++)
                {
                    _cBackTestResults._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[K] = _cBackTestResults._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[K + 1];
                    _cBackTestResults._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[K] = _cBackTestResults._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[K + 1];
                    _cBackTestResults._611_005_PrecedentEquity_ISPositivePeak[K] = _cBackTestResults._611_005_PrecedentEquity_ISPositivePeak[K + 1];
                    _cBackTestResults._611_006_PrecedentEquity_ISNegativePeak[K] = _cBackTestResults._611_006_PrecedentEquity_ISNegativePeak[K + 1];
                    _cBackTestResults._611_007_PrecedentLastPeak_UP_Date[K] = _cBackTestResults._611_007_PrecedentLastPeak_UP_Date[K + 1];
                    _cBackTestResults._611_008_PrecedentLastPeak_DW_Date[K] = _cBackTestResults._611_008_PrecedentLastPeak_DW_Date[K + 1];
                    _cBackTestResults._611_6_precedentContatorePeack_UP[K] = _cBackTestResults._611_6_precedentContatorePeack_UP[K + 1];
                    _cBackTestResults._611_7_precedentContatorePeack_DW[K] = _cBackTestResults._611_7_precedentContatorePeack_DW[K + 1];
                    _cBackTestResults._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS[K] = _cBackTestResults._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS[K + 1];
                    _cBackTestResults._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS[K] = _cBackTestResults._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS[K + 1];
                }

                Int32 UltimoElemento = nElementi - 1;
                // The duplication counter for the last point is computed from the whole equity
                // vector, since no later step exists to look back at it.
                var UltimoContatoreDuplicazione = FUNCTs.fn_620_001_LAST_ContatoreDuplicazione(_cBackTestResults._001_2_EquityLine);

                // With a single element the shift did nothing and UltimoElemento - 1 would be -1,
                // so the last-point values are filled only when there are at least two.
                if (nElementi > 1)
                {
                    _cBackTestResults._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[UltimoElemento] = FUNCTs.fn_621_001_LAST_INDEX_EquityLineIsARelativeMAX(_cBackTestResults._001_2_EquityLine, UltimoContatoreDuplicazione);
                    _cBackTestResults._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[UltimoElemento] = FUNCTs.fn_622_001_LAST_INDEX_EquityLineIsARelativeMIN(_cBackTestResults._001_2_EquityLine, UltimoContatoreDuplicazione);
                    // The last point's peak test gets its relative-extreme flag, whether final
                    // equity is nonzero, and the final absolute maximum; the negative test mirrors
                    // this with the minimum.
                    _cBackTestResults._611_005_PrecedentEquity_ISPositivePeak[UltimoElemento] = FUNCTs.fn_623_001_Last_Equity_IS_Positive_Peak(_cBackTestResults._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[UltimoElemento], _cBackTestResults._001_2_EquityLine.Last() != 0, _cBackTestResults._611_003_EquityAbsoluteMAX.Last());
                    _cBackTestResults._611_006_PrecedentEquity_ISNegativePeak[UltimoElemento] = FUNCTs.fn_624_001_Last_Equity_IS_Negative_Peak(_cBackTestResults._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[UltimoElemento], _cBackTestResults._001_2_EquityLine.Last() != 0, _cBackTestResults._611_004_EquityAbsoluteMIN.Last());
                    // The last peak date uses the last order's execution date, because the last
                    // point belongs to the last order; otherwise the previous slot's date is kept.
                    _cBackTestResults._611_007_PrecedentLastPeak_UP_Date[UltimoElemento] = FUNCTs.fn_625_001_LAST_LastPeak_UP_Date(_cBackTestResults._611_005_PrecedentEquity_ISPositivePeak[UltimoElemento], ListaOrdini.Last().Data_Esecuzione_Segnale, _cBackTestResults._611_007_PrecedentLastPeak_UP_Date[UltimoElemento - 1]);
                    _cBackTestResults._611_008_PrecedentLastPeak_DW_Date[UltimoElemento] = FUNCTs.fn_626_001_LAST_LastPeak_DW_Date(_cBackTestResults._611_006_PrecedentEquity_ISNegativePeak[UltimoElemento], ListaOrdini.Last().Data_Esecuzione_Segnale, _cBackTestResults._611_008_PrecedentLastPeak_DW_Date[UltimoElemento - 1]);
                    _cBackTestResults._611_6_precedentContatorePeack_UP[UltimoElemento] = FUNCTs.fn_627_001_LAST_ContatorePeack_UP(_cBackTestResults._611_005_PrecedentEquity_ISPositivePeak.Last(), _cBackTestResults._611_6_precedentContatorePeack_UP[UltimoElemento - 1]);
                    _cBackTestResults._611_7_precedentContatorePeack_DW[UltimoElemento] = FUNCTs.fn_627_001_LAST_ContatorePeack_UP(_cBackTestResults._611_006_PrecedentEquity_ISNegativePeak.Last(), _cBackTestResults._611_7_precedentContatorePeack_DW[UltimoElemento - 1]);
                    // The averages between peaks are recomputed from the first bar, the last peak
                    // date and the updated counters.
                    _cBackTestResults._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS[UltimoElemento] = FUNCTs.fn_611_8_Precedent_AverageTimeBetweenUpPeaksDAYS(primaBarraDatetime, _cBackTestResults._611_007_PrecedentLastPeak_UP_Date[UltimoElemento], _cBackTestResults._611_6_precedentContatorePeack_UP[UltimoElemento]);
                    _cBackTestResults._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS[UltimoElemento] = FUNCTs.fn_611_9_Precedent_AverageTimeBetweenDWPeaksDAYS(primaBarraDatetime, _cBackTestResults._611_008_PrecedentLastPeak_DW_Date[UltimoElemento], _cBackTestResults._611_7_precedentContatorePeack_DW[UltimoElemento]);
                }
            }

            // The period lists are built only when Liste, CalcoliBase and CalcoliAvanzati are all
            // set.
            if ((cBeckTestEngineOptions & BeckTestEngineOptions.Liste) == BeckTestEngineOptions.Liste
                && (cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase
                && (cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliAvanzati) == BeckTestEngineOptions.CalcoliAvanzati)
            {
                // The analysis ends at the close of the last bar, its Date plus the timeframe
                // minutes; a bar at 10:00 on a 15-minute timeframe ends at 10:15.
                DateTime DataFineAnalisi = DateAndTime.DateAdd(DateInterval.Minute, (int)TimeFrame_min, ultimaBarraData.Date);

                // Each list is wrapped in Lazy, so its computation runs on first access of Value.
                // The lambdas capture the results object and the dates, which therefore must not
                // change before the lists are read.
                _cBackTestResults._Lazy_Liste_DayliAnalysi = new Lazy<List<DailyAnalysisMarketToMarket>>(() => CalcolaLista_DailyAnalysis(_cBackTestResults, TimeFrame_min, primaBarraDatetime, DataFineAnalisi));
                _cBackTestResults._Lazy_Liste_DayliAnalysi_RollingPeriod = new Lazy<List<DailyRollingPeriodAnalysisMarketToMarket>>(() => CalcolaLista_DailyRollingPeriodAnalysis(_cBackTestResults, TimeFrame_min, primaBarraDatetime, DataFineAnalisi));
                _cBackTestResults._Lazy_Liste_WeeklyAnalysi = new Lazy<List<WeeklyAnalysisMarketToMarket>>(() => CalcolaLista_WeeklyAnalysis(_cBackTestResults, TimeFrame_min, primaBarraDatetime, DataFineAnalisi));
                // The weekly, monthly and annual rolling lists are produced by calls that take no
                // arguments and do not depend on these results.
                _cBackTestResults._Lazy_Liste_WeeklyRollingAnalysi = new Lazy<List<WeeklyRollingPeriodAnalysisMarketToMarket>>(() => CalcolaLista_WeeklyRollingPeriodAnalysis());
                _cBackTestResults._Lazy_Liste_MonthlyPeriodAnalysisAnalysi = new Lazy<List<Monthly_PeriodAnalysis_MarketToMarket>>(() => CalcolaLista_MonthlyPeriodAnalysis(_cBackTestResults, TimeFrame_min, primaBarraDatetime, DataFineAnalisi));
                // The monthly average list receives no end date, unlike the other period lists.
                _cBackTestResults._Lazy_Liste_MonthlyAverageAnalysisAnalysi = new Lazy<List<Monthly_AverageAnalysis_MarketToMarket>>(() => CalcolaLista_MonthlyAverageAnalysis(_cBackTestResults, TimeFrame_min, primaBarraDatetime));
                _cBackTestResults._Lazy_Liste_MonthlyRollingPeriodAnalysi = new Lazy<List<Monthly_RollingPeriodAnalysis_MarketToMarket>>(() => CalcolaLista_MonthlyRollingPeriodAnalysis());
                _cBackTestResults._Lazy_Liste_AnnualAnalysi = new Lazy<List<AnnualAnalysisMarketToMarket>>(() => CalcolaLista_AnnualAnalysis(_cBackTestResults, TimeFrame_min, primaBarraDatetime, DataFineAnalisi));
                _cBackTestResults._Lazy_Liste_AnnualRollingAnalysi = new Lazy<List<AnnualRollingPeriodAnalysisMarketToMarket>>(() => CalcolaLista_AnnualRollingPeriodAnalysis());
                // The win and loss lists are computed right away from the collected Trades rather
                // than deferred.
                _cBackTestResults._Liste_WinAnalysi = CalcoloListe.CalcolaLista_WinLossAnalysis_Win(_cBackTestResults._Trades);
                _cBackTestResults._Liste_LoosAnalysi = CalcoloListe.CalcolaLista_WinLossAnalysis_Loss(_cBackTestResults._Trades);
            }

            // After the loop the open P/L at the last index is recomputed with the final bar's
            // close, so an open position is marked at the end of the series instead of at the last
            // order's bar.
            if ((cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase)
            {
                _cBackTestResults._002_1_OpenPositionPL[iUltimoIndice] = FUNCTs.fn_002_1_OpenPositionPL(ultimaBarraData.Close, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[iUltimoIndice], _cBackTestResults._000_2_PrezzoMedioDiCarico[iUltimoIndice], lastDataOrder.PValue);

                // Run-up and drawdown for a still-open position are recomputed only when the final
                // position is not zero and there is more than one order; the single & still
                // evaluates both conditions.
                if (_cBackTestResults._000_1_QuantitaTOTInPortafoglio[iUltimoIndice] != 0 & iUltimoIndice > 0)
                {
                    // The open position is treated as closed in full: the flag is true, the final
                    // position serves both as position and closing quantity, and the carry price
                    // stands as the execution price.
                    _cBackTestResults._025_1_RunUp[iUltimoIndice] = FUNCTs.fn_025_1_RunUp(true, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[iUltimoIndice], _cBackTestResults._005_5_H_Max[iUltimoIndice], _cBackTestResults._005_6_L_Min[iUltimoIndice], _cBackTestResults._000_2_PrezzoMedioDiCarico[iUltimoIndice], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[iUltimoIndice], _cBackTestResults._000_5_PValue[iUltimoIndice], lastDataOrder.SignalType, _cBackTestResults._000_2_PrezzoMedioDiCarico[iUltimoIndice]);
                    _cBackTestResults._026_1_DrowDown[iUltimoIndice] = FUNCTs.fn_026_1_DrowDown(true, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[iUltimoIndice], _cBackTestResults._005_5_H_Max[iUltimoIndice], _cBackTestResults._005_6_L_Min[iUltimoIndice], _cBackTestResults._000_2_PrezzoMedioDiCarico[iUltimoIndice], _cBackTestResults._000_1_QuantitaTOTInPortafoglio[iUltimoIndice], _cBackTestResults._000_5_PValue[iUltimoIndice], lastDataOrder.SignalType, _cBackTestResults._000_2_PrezzoMedioDiCarico[iUltimoIndice]);
                }
            }

            // The long and short open P/L at the last index are likewise marked at the final bar's
            // close when the advanced block ran.
            if ((cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase && (cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliAvanzati) == BeckTestEngineOptions.CalcoliAvanzati)
            {
                _cBackTestResults._200_002_LT_OpenPositionPL[iUltimoIndice] = FUNCTs.fn_200_002_LT_OpenPositionPL(ultimaBarraData.Close, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[iUltimoIndice], _cBackTestResults._000_2_PrezzoMedioDiCarico[iUltimoIndice], lastDataOrder.PValue);
                _cBackTestResults._201_002_ST_OpenPositionPL[iUltimoIndice] = FUNCTs.fn_201_002_ST_OpenPositionPL(ultimaBarraData.Close, _cBackTestResults._000_1_QuantitaTOTInPortafoglio[iUltimoIndice], _cBackTestResults._000_2_PrezzoMedioDiCarico[iUltimoIndice], lastDataOrder.PValue);
            }

            // The returned object holds the vectors, the Trades and, when requested, the lists;
            // the Lazy lists are computed only when read.
            return _cBackTestResults;
        }
    }
}
