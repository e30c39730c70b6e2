using System;
using Itenso.TimePeriod;
using DataFeed;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using fenviLin;
using beeScripts;

namespace fenviLin.Func
{
    /// <summary>
    /// Tutte le funzioni appartenenti alla librerie "Funzioni_Trading.Funzioni_Trading"
    /// </summary>
    public partial class FUNCTs
    {
        /// <summary>
        /// Permette di restituire il minimo di tutte le barre precedenti l'ordine inserito cadenti tra l'orario del comando dato e il CurrentBar
        /// </summary>
        /// <param name="fn_005_1_TotalTrade_idxCorrente">Trade totali nel momento dell'esecuzione del comando inversione.</param> 
        /// <param name="fn_005_1_TotalTrade_idxPrecedente">Trade totali nel momento dell'esecuzione dell'ultimo comando.</param>

        public static double fn_005_6_L_Min(double fn_005_1_TotalTrade_idxCorrente,
            double fn_005_1_TotalTrade_idxPrecedente, bool fn_005_4_ClosedTradeVector_idxCorrente,
            SortedList<DateTime, Bar> DataSerie, DateTime fn_005_2_TotalTradeChangedDate_idxCorrente,
            DateTime DataEseguitoOrdineCorrente, double fn_005_6_L_Min_idxPrecedente,
            double currentBar_C,
            bool ComputeAnyTimes, int _005_1b_barIndex_aperturaCurrentTrade_idxCorrente, int currentBarIndex)

        {
            double _1_minimo;

            // A rise in the trade count means a new trade started at this step, so the low is
            // computed fresh instead of carried over.
            if (fn_005_1_TotalTrade_idxCorrente > fn_005_1_TotalTrade_idxPrecedente)
            {
                if (ComputeAnyTimes == true)
                {
                    // Only bars strictly after the order time count, so the bar of the order
                    // itself is excluded; with no later bars the current close is returned.
                    var dataendOrder_barTimeMaggiore = DataSerie.Where(d => d.Key > DataEseguitoOrdineCorrente);
                    if (dataendOrder_barTimeMaggiore.Count() > 0)
                    {
                        _1_minimo = dataendOrder_barTimeMaggiore.Min(d => d.Value.Low);
                    }
                    else
                    {
                        _1_minimo = currentBar_C;
                    }

                    return _1_minimo;
                }

                if (fn_005_2_TotalTradeChangedDate_idxCorrente != DataEseguitoOrdineCorrente)
                {
                    // 2.12 Short Position! --> determino la prima data per cui la barra ha chiusura inferiore      
                    int j;
                    var barretraderopentime = DataSerie.IndexOfKey(fn_005_2_TotalTradeChangedDate_idxCorrente);
                    var barretradergivencurrenttime = DataSerie.IndexOfKey(DataEseguitoOrdineCorrente);

                    // Either date absent from the series gives -1 from IndexOfKey; a reversed
                    // range would leave the loop empty, so the close is used instead.
                    if (barretraderopentime == -1 || barretradergivencurrenttime == -1 || barretradergivencurrenttime < barretraderopentime)
                    {
                        _1_minimo = currentBar_C;
                    }
                    else
                    {
                        // 2.13 --> prendo il minimo tra le barre cosi individuate
                        double _2_cbar_L_pb1 = DataSerie.Values[++barretraderopentime].Low;

                        // The walk goes backward from the order bar down to, but not including,
                        // the bar right after the open, which seeds the low, so the open bar
                        // itself is not part of the scan.
                        for (j = barretradergivencurrenttime; j > barretraderopentime; j--)
                        {
                            double _valFinale = DataSerie.Values[j].Low;
                            if (_valFinale < _2_cbar_L_pb1)
                            {
                                _2_cbar_L_pb1 = _valFinale;
                            }
                            else { continue; }
                        }

                        _1_minimo = _2_cbar_L_pb1;
                    }

                    return _1_minimo;
                }

                // Same date for trade change and order means the trade opened on this bar, so its
                // close is the starting low.
                return currentBar_C;
            }
            else if (fn_005_4_ClosedTradeVector_idxCorrente != true)
            {
                // With no new trade and no close, the low from the previous step is carried
                // forward unchanged.
                return fn_005_6_L_Min_idxPrecedente;
            }
            else
            {
                // A trade was closed fully or partly at this step, so the low is recomputed over
                // the bars the trade was held.
                var barretraderopentime = DataSerie.IndexOfKey(fn_005_2_TotalTradeChangedDate_idxCorrente);
                var barretradergivencurrenttime = DataSerie.IndexOfKey(DataEseguitoOrdineCorrente);

                bool deveincrementareopen = false;
                int barretraderopentimeReal = barretraderopentime;
                // These flags remember whether the original dates were found, since the indexes
                // below may be replaced by the fallback ones.
                deveincrementareopen = barretraderopentime == -1 ? false : true;

                bool devefinoaresitwolast = false;
                int i = barretradergivencurrenttime;
                devefinoaresitwolast = barretradergivencurrenttime == -1 ? false : true;

                // If either date is missing from the series, or the order bar precedes the open
                // bar, the scan falls back to the bar indexes passed in for the trade opening and
                // the current bar.
                if (barretraderopentime == -1 || barretradergivencurrenttime == -1 || barretradergivencurrenttime < barretraderopentime)
                {
                    barretraderopentime = _005_1b_barIndex_aperturaCurrentTrade_idxCorrente;
                    barretradergivencurrenttime = currentBarIndex;
                }

                if (barretraderopentime == -1 || barretradergivencurrenttime == -1 || barretradergivencurrenttime < barretraderopentime)
                {
                    _1_minimo = currentBar_C;
                }
                else
                {
                    // 2.13 --> prendo il minimo tra le barre cosi individuate
                    if (DataSerie.Values.Count > barretraderopentime + 1)
                    {
                        barretraderopentime++;
                        // When the open date was found, the seed is the open bar itself, not the
                        // bar after it, so the opening bar's low is included even though the loop
                        // starts one bar later.
                        double _2_cbar_L_pb1 = deveincrementareopen ? DataSerie.Values[barretraderopentimeReal].Low : DataSerie.Values[barretraderopentime].Low;

                        barretradergivencurrenttime--;
                        if (barretradergivencurrenttime >= 0)
                        {
                            // When the order date was found, its own bar's low is compared here,
                            // because the index was just decremented and the loop below stops one
                            // bar before the order bar.
                            _2_cbar_L_pb1 = Math.Min(_2_cbar_L_pb1, devefinoaresitwolast ? DataSerie.Values[i].Low : DataSerie.Values[barretradergivencurrenttime].Low);

                            // The loop only runs when at least one bar lies strictly between the
                            // open bar and the order bar; e.g. open at 10 and order at 13 gives a
                            // loop over bars 11 and 12, with bars 10 and 13 already covered by the
                            // seed and the Math.Min above.
                            if (barretraderopentime < barretradergivencurrenttime)
                            {
                                for (int j = barretraderopentime; j <= barretradergivencurrenttime; j++)
                                {
                                    double _valFinale = DataSerie.Values[j].Low;
                                    if (_valFinale < _2_cbar_L_pb1) { _2_cbar_L_pb1 = _valFinale; }
                                    else { continue; }
                                }
                            }
                        }
                        _1_minimo = _2_cbar_L_pb1;
                    }
                    else
                    {
                        _1_minimo = currentBar_C;
                    }
                }

                return _1_minimo;
            }
        }
        /// <summary>
        /// Permette di restituire il massimo di tutte le barre precedenti l'ordine inserito cadenti tra l'orario del comando dato e il CurrentBar
        /// </summary>

        public static double fn_005_5_H_Max(double fn_005_1_TotalTrade_idxCorrente, double fn_005_1_TotalTrade_idxPrecedente,
            bool fn_005_4_ClosedTradeVector_idxCorrente, SortedList<DateTime, Bar> DataSerie,
            DateTime fn_005_2_TotalTradeChangedDate_idxCorrente, DateTime DataEseguitoOrdineCorrente,
            double fn_005_5_H_Max_idxPrecedente, double currentBar_C,
            bool ComputeAnyTimes, int _005_1b_barIndex_aperturaCurrentTrade_idxCorrente, int currentBarIndex)
        {
            var orderexecute = DataEseguitoOrdineCorrente;

            double _1_massimo;

            if (fn_005_1_TotalTrade_idxCorrente > fn_005_1_TotalTrade_idxPrecedente)
            {
                if (ComputeAnyTimes == true)
                {
                    // Definisco il prezzo massimo prendendo la barra chiusa più grande rispetto all'ultimo ordine
                    var dataendOrder_barTimeMaggiore = DataSerie.Where(d => d.Key > orderexecute);

                    if (dataendOrder_barTimeMaggiore.Count() > 0)
                    {
                        _1_massimo = dataendOrder_barTimeMaggiore.Max(d => d.Value.High);
                    }
                    else
                    {
                        _1_massimo = currentBar_C;
                    }

                    return _1_massimo;
                }

                // When the trade changed on the order's own bar, the current close is the starting
                // high instead of a scan.
                if (fn_005_2_TotalTradeChangedDate_idxCorrente != orderexecute)
                {
                    // 2.12 Long Position!  --> determino la prima data per cui la barra ha chiusura superiore
                    int j;
                    var barretraderopentime = DataSerie.IndexOfKey(fn_005_2_TotalTradeChangedDate_idxCorrente);
                    var barretradergivencurrenttime = DataSerie.IndexOfKey(orderexecute);

                    if (barretraderopentime == -1 || barretradergivencurrenttime == -1 || barretradergivencurrenttime < barretraderopentime)
                    {
                        _1_massimo = currentBar_C;
                    }
                    else
                    {
                        // 2.13 --> prendo il massimo tra le barre cosi individuate
                        barretraderopentime++;
                        // Incrementing first means the open bar is skipped and the scan starts at
                        // the bar after it; this index must exist in the series or indexing
                        // throws.
                        double _2_cbar_H_pb1 = DataSerie.Values[barretraderopentime].High;

                        for (j = barretradergivencurrenttime; j > barretraderopentime; j--)
                        {
                            double _valFinale = DataSerie.Values[j].High;
                            if (_valFinale > _2_cbar_H_pb1) { _2_cbar_H_pb1 = _valFinale; }
                            else { continue; }
                        }
                        _1_massimo = _2_cbar_H_pb1;
                    }

                    return _1_massimo;
                }

                return currentBar_C;
            }
            else if (fn_005_4_ClosedTradeVector_idxCorrente != true)
            {
                // No new trade and no close: the previous high is kept.
                return fn_005_5_H_Max_idxPrecedente;
            }
            else
            {
                var barretraderopentime = DataSerie.IndexOfKey(fn_005_2_TotalTradeChangedDate_idxCorrente);
                var barretradergivencurrenttime = DataSerie.IndexOfKey(orderexecute);

                bool deveincrementareopen = false;
                int barretraderopentimeReal = barretraderopentime;
                deveincrementareopen = barretraderopentime == -1 ? false : true;

                bool devefinoaresitwolast = false;
                int i = barretradergivencurrenttime;
                devefinoaresitwolast = barretradergivencurrenttime == -1 ? false : true;

                if (barretraderopentime == -1 || barretradergivencurrenttime == -1 || barretradergivencurrenttime < barretraderopentime)
                {
                    barretraderopentime = _005_1b_barIndex_aperturaCurrentTrade_idxCorrente;
                    barretradergivencurrenttime = currentBarIndex;
                }

                if (barretraderopentime == -1 || barretradergivencurrenttime == -1 || barretradergivencurrenttime < barretraderopentime)
                {
                    _1_massimo = currentBar_C;
                }
                else
                {
                    // 2.13 --> prendo il massimo tra le barre cosi individuate
                    if (DataSerie.Values.Count > barretraderopentime + 1)
                    {
                        barretraderopentime++;
                        // Seeding with the open bar's high when its date was found keeps the
                        // opening bar in the maximum, as for the low.
                        double _2_cbar_H_pb1 = deveincrementareopen ? DataSerie.Values[barretraderopentimeReal].High : DataSerie.Values[barretraderopentime].High;

                        barretradergivencurrenttime--;
                        if (barretradergivencurrenttime >= 0)
                        {
                            // The order bar's high is compared separately because the loop range
                            // ends one bar before it.
                            _2_cbar_H_pb1 = Math.Max(_2_cbar_H_pb1, devefinoaresitwolast ? DataSerie.Values[i].High : DataSerie.Values[barretradergivencurrenttime].High);

                            if (barretraderopentime < barretradergivencurrenttime)
                            {
                                for (int j = barretraderopentime; j <= barretradergivencurrenttime; j++)
                                {
                                    double _valFinale = DataSerie.Values[j].High;
                                    if (_valFinale > _2_cbar_H_pb1) { _2_cbar_H_pb1 = _valFinale; }
                                    else { continue; }
                                }
                            }
                        }

                        _1_massimo = _2_cbar_H_pb1;
                    }
                    else
                    {
                        _1_massimo = currentBar_C;
                    }
                }

                return _1_massimo;
            }
        }
        /// <summary>
        /// Permette di restituire true o false se il il sistema di trading è flat o meno.
        /// </summary>
        /// <param name="fn_000_1_QtaTOTPortafoglio_idxPrecedente">Posizione del portafoglio precedentemente.</param>
        /// <param name="fn_000_1_QtaTOTPortafoglio_idxCorrente">Posizione del portafoglio subito prima dell'esecuzione.</param>

        public static bool fn_005_4_ClosedPartialTradeVector(double fn_000_1_QtaTOTPortafoglio_idxPrecedente,
                                                             double fn_000_1_QtaTOTPortafoglio_idxCorrente)
        {
            bool fn_005_4_ClosedTradeVector_idxCorrente = false;

            // Se il portafoglio precedente era long e adesso è flat o short...
            if (fn_000_1_QtaTOTPortafoglio_idxPrecedente > 0 & fn_000_1_QtaTOTPortafoglio_idxCorrente <= 0)
            {
                // ... Attivo la variabile che mi dice che un trade è stato chiuso e il calcolo del prezzo massimo può terminare
                fn_005_4_ClosedTradeVector_idxCorrente = true;
            }
            // Se il portafoglio precedente era short e adesso è flat o long...
            else if (fn_000_1_QtaTOTPortafoglio_idxPrecedente < 0 & fn_000_1_QtaTOTPortafoglio_idxCorrente >= 0)
            {
                // ... Attivo la variabile che mi dice che un trade è stato chiuso e il calcolo del prezzo massimo può terminare
                fn_005_4_ClosedTradeVector_idxCorrente = true;
            }
            // Se il portafoglio long è stato ridotto...
            else if (fn_000_1_QtaTOTPortafoglio_idxPrecedente > 0 && fn_000_1_QtaTOTPortafoglio_idxCorrente > 0
                     && fn_000_1_QtaTOTPortafoglio_idxPrecedente > fn_000_1_QtaTOTPortafoglio_idxCorrente)
            {
                fn_005_4_ClosedTradeVector_idxCorrente = true;
            }
            // Se il portafoglio short è stato ridotto...
            else if (fn_000_1_QtaTOTPortafoglio_idxPrecedente < 0 && fn_000_1_QtaTOTPortafoglio_idxCorrente < 0
                     && fn_000_1_QtaTOTPortafoglio_idxPrecedente < fn_000_1_QtaTOTPortafoglio_idxCorrente)
            {
                fn_005_4_ClosedTradeVector_idxCorrente = true;
            }
            else
            {
                fn_005_4_ClosedTradeVector_idxCorrente = false;
            }

            return fn_005_4_ClosedTradeVector_idxCorrente;
        }
        /// <summary>
        /// Permette di restituire la variazione di element in percentuale rispetto al prezzo margine di carico precedente.
        /// </summary>
        /// <param name="fn_000_2_PrezzoMedioDiCarico_idxCorrente">Prezzo margine di carico nel momento in cui viene inserito il comando ed eseguito l'ordine.</param>
        /// <param name="fn_000_1_QtaTotalePortafoglio_idxPrecedente">Quantità totali nel portafoglio prima dell'inserimento del comando.</param> 

        public static double fn_023_1_percprofit(bool fn_005_4_TotalClosedTrade_idxCorrente,
            double PrezzoEseguitoOrdineCorrente, double fn_000_2_PrezzoMedioDiCarico_idxCorrente,
            double fn_000_1_QtaTotalePortafoglio_idxPrecedente)
        {
            // Il risultato del tuo calcolo di trading
            double fn_023_1_percprofit = 0;
            // Il risultato del tuo calcolo di trading

            // Se il trade è stato chiuso allora...
            if (fn_005_4_TotalClosedTrade_idxCorrente == true)
            {
                // Calcolo il prezzo di carico sulla base del prezzo di esecuzione percentuale e del prezzo percentuale medio di carico
                double fn_023_1_PrezzocaricoRispettoprezzocarico_TradeAttuale = PrezzoEseguitoOrdineCorrente * 100 / fn_000_2_PrezzoMedioDiCarico_idxCorrente;
                // Calcolo il prezzo di carico sulla base del prezzo di esecuzione percentuale e del prezzo percentuale medio di carico

                // Calcolo la variazione percentuale del prezzo in base se si aumenta una short o si diminuisce una long
                if (fn_000_1_QtaTotalePortafoglio_idxPrecedente >= 0) fn_023_1_percprofit = fn_023_1_PrezzocaricoRispettoprezzocarico_TradeAttuale - 100;
                else fn_023_1_percprofit = -(fn_023_1_PrezzocaricoRispettoprezzocarico_TradeAttuale - 100);
            }
            else
            {
                // An order that closes nothing reports zero profit.
                fn_023_1_percprofit = 0;
            }

            return fn_023_1_percprofit;
        }
    }
}
