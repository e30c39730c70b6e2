using System;
using System.Collections.Generic;
using System.Linq;
using fenviLin;
using fenviLin.TradingObjects;
using calneVo;
using beeUserFunctionManager;
using System.Windows.Forms;

namespace beeOptimizer
{
    /// <summary>
    /// Classe per l'ottimizzazione con l'algoritmo BruteForce
    /// </summary>
    public partial class beeOptimizerBruteForce : beeOptimizerBase
    {
        private BackTestResultsOptimizzer CalcolaDNA(string StrategyName, string NomeSottostante, string TS_ID, string TS_Name, DataFeed.IChartSource Sorgente, StrategySettings Impostazioni, UserFunctionManager FunzioniUtente, DataFeed.ReadOnlyBarSerie BarSerie, bool NonUsareIlChartAdapter)
        {

            // Eseguo un backtest
            var strategyStatus = new PrinoTec.EasyScript.StrategyStatus(StrategyName, NomeSottostante, TS_ID, TS_Name, Sorgente, Impostazioni, FunzioniUtente);
            var Script = new PrinoTec.EasyScript.Script();
            object bt = Script.BackTest2(strategyStatus, BarSerie, false, 0); // Ottengo i trades
            var trds = bt as List<PrinoTec.EasyScript.Trade>;
            // Se non ho trades torno null
            if (trds == null || trds.Count < 1)
            {
                return null;
            }
            else
            {
                // Ottengo i dati per il BackTestOptimizzazione
                double conto = 0d;
                double fixedcost = strategyStatus.PointValue;
                double varcost = strategyStatus.LotSize;
                LinkedList<Order> ListaOrdini = new LinkedList<Order>();
                for (Int32 i = 0; i <= trds.Count - 1; i += 1)
                {
                    PrinoTec.EasyScript.Trade trd = trds[i];
                    fenviLin.SignalType signalType = 0;
                    DateTime dataIngresso = trd.Date;
                    int record = trd.Record;
                    double prezzo = trd.Price;
                    double quantita = trd.Quantity;

                    double q = quantita;
                    // A zero quantity marks a closing trade: q becomes the amount that flattens
                    // the running position. BuyLong, SellShort and the cases that set q from
                    // conto later overwrite it.
                    if (Math.Abs(q) < double.Epsilon)
                    {
                        // caso di trade di chiusura
                        q = -conto;
                    }
                    switch (trd.Signal)
                    {
                        case PrinoTec.EasyScript.SignalType.BUY:
                            {
                                signalType = SignalType.ST_Buy;
                                q = quantita;
                                conto += quantita;
                                break;
                            }

                        case PrinoTec.EasyScript.SignalType.SELL:
                            {
                                signalType = SignalType.ST_Short;
                                // q is set from quantita, as for BuyLong, so a zero-quantity
                                // SellShort ignores the flattening amount: its order is zero and
                                // conto is left unchanged.
                                q = -quantita;
                                conto -= quantita;
                                break;
                            }

                        case PrinoTec.EasyScript.SignalType.EXIT:
                            {
                                signalType = SignalType.ST_EXIT;
                                q = -conto;
                                conto = 0d;
                                break;
                            }

                        case PrinoTec.EasyScript.SignalType.EXIT_LONG:
                            {
                                signalType = SignalType.ST_ExitLong;
                                // A positive quantity closes part of the long, clamped to the open
                                // amount: with conto 3 and quantity 5, q is -3 and conto becomes
                                // 0. A zero or negative quantity closes the whole position.
                                if (quantita > 0.0d)
                                {
                                    if (quantita > conto)
                                    {
                                        quantita = Math.Max(conto, 0.0d);
                                    }
                                    q = -quantita;
                                    conto -= quantita;
                                }
                                else
                                {
                                    q = -conto;
                                    conto = 0.0d;
                                }
                                break;
                            }

                        case PrinoTec.EasyScript.SignalType.EXIT_SHORT:
                            {
                                signalType = SignalType.ST_ExitShort;
                                if (quantita > 0.0d)
                                {
                                    // Clamped against the size of the short, which is zero while
                                    // long: with conto -2 and quantity 5, q is 2 and conto returns
                                    // to 0.
                                    if (quantita > -conto)
                                    {
                                        quantita = Math.Max(-conto, 0.0d);
                                    }
                                    q = quantita;
                                    conto += quantita;
                                }
                                else
                                {
                                    q = -conto;
                                    conto = 0.0d;
                                }
                                break;
                            }

                        // No branch sets signalType here, so the order keeps the zero SignalType
                        // value and the q computed before the switch.
                        case PrinoTec.EasyScript.SignalType.NO_TRADE:
                            {
                                break;
                            }

                        case PrinoTec.EasyScript.SignalType.STOP_LOSS:
                            {
                                // These stop, target and trailing cases never open a position from quantita:
                                // q is the negation of the open position, so the order flattens it
                                // and conto resets to 0.
                                signalType = SignalType.ST_StopLoss;
                                q = -conto;
                                conto = 0.0d;
                                break;
                            }

                        case PrinoTec.EasyScript.SignalType.TAKE_PROFIT:
                            {
                                signalType = SignalType.ST_TakeProfit;
                                q = -conto;
                                conto = 0.0d;
                                break;
                            }

                        case PrinoTec.EasyScript.SignalType.TRAILING_STOP:
                            {
                                signalType = SignalType.ST_TrailingStop;
                                q = -conto;
                                conto = 0.0d;
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                    // One order per trade, with price repeated for all four price fields and the
                    // same date for both dates. Commission is computed on the signed q with the
                    // strategy's point value and lot size.
                    Order o = new Order(_TS_ID,
                                        _TimeFrame,
                                        0,
                                        signalType,
                                        dataIngresso,
                                        dataIngresso,
                                        _NomeSottostante,
                                        prezzo,
                                        prezzo,
                                        prezzo,
                                        prezzo,
                                        q,
                                        varcost,
                                        _Commissione.Calculate(q, prezzo, fixedcost, varcost),
                                        fixedcost,
                                        record,
                                        null);

                    ListaOrdini.AddLast(o);
                }

                // Calcolo il backtest di ottimizzazione
                object r = null;
                // Any exception from the calculation is swallowed and the result becomes null, the
                // same outcome the caller gets when there are no trades.
                try
                {
                    r = optimizer.Calcola_ByTrade(_NomeSottostante, _TS_ID, _TimeFrame, Guid.Empty, BeckTestEngineOptions.CalcoliBase | BeckTestEngineOptions.CalcoliAvanzati, ListaOrdini, NonUsareIlChartAdapter);
                }
                catch (Exception ex)
                {
                    r = null;
                }

                // The as cast also yields null if the calculation returns some other type.
                return r as BackTestResultsOptimizzer;
            }
        }
    }
}
