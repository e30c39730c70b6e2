/*
 * Rewrites a chronological list of orders so that no single order takes the net position across
 * zero, from long to short or back. A running net position is kept, and any order that flips its
 * sign is replaced by a closing order and an opening order that share its commission. Each output
 * order is a fresh copy tagged with the index of the input order it came from, and the result is
 * also stored in _DividedOrders. A static helper copies one order into a one-element list without
 * splitting it.
 */
using System;
using System.Collections.Generic;
using fenviLin.TradingObjects;
using calneVo;
using zalneBex;
using fenviLin;
using System.Runtime.Remoting.Contexts;
using fenviLin.Func;

namespace fenviLin 
{
    public partial class BackTester
    {


        /// <summary>
        /// Orders must arrive in execution order, because each one is judged against the net
        /// position left by the orders before it.
        /// </summary>
        protected List<Order> SplittaOrdini(List<Order> Orders)
        {
            // _DividedOrders is refilled from scratch, so it holds only the result of the latest
            // call.
            this._DividedOrders.Clear();
            List<Order> Orders2 = new List<Order>();
            double tot_quantita = 0;
            // The running total is summed in decimal and then converted, so offsetting orders add
            // back to exactly zero and the flat test below can match.
            decimal tot_quantita_esatta = 0;
            double posizioneattuale = 0;
            double quantitacalcolata = 0;
            // Running sum of Quantita, which differs from posizioneattuale only when
            // second-currency amounts drive delta.
            double nextposizioneattuale = 0;
            int sequence_number = 0;

            foreach (Order o in Orders)
            {
                double delta;
                // When a second-currency amount is present, it sets the direction and size of the
                // net position instead of Quantita.
                if (o.QuantitaSecondaValuta != null)
                {
                    delta = (double)o.QuantitaSecondaValuta;
                }
                else
                {
                    delta = o.Quantita;
                }
                tot_quantita_esatta += (decimal)delta;
                tot_quantita = (double)tot_quantita_esatta;

                // When the net position is back to zero, the order closes everything. Its quantity
                // is minus the accumulated base quantity rather than its own, and that sum
                // restarts at zero.
                if (Math.Abs(tot_quantita) < double.Epsilon)
                {
                    quantitacalcolata = 0;
                    Order NewOrder = new Order(o.TradingSystem_ID, o.TimeFrame, o.BrokerID, o.SignalType, o.Data_Generazione_Segnale, o.Data_Esecuzione_Segnale, o.Sottostante, o.Prezzo_BID_AtSignalTime, o.Prezzo_ASK_AtSignalTime, o.Prezzo_LAST_AtSignalTime, o.Prezzo_Eseguito, -nextposizioneattuale, o.LotSize, o.Commission, o.PValue, o.BarIndex, o.QuantitaSecondaValuta);
                    NewOrder.PreSplittedOrderNumber = sequence_number;
                    Orders2.Add(NewOrder);
                }
                else
                {
                    quantitacalcolata += o.Quantita;

                    // Example: a previous position of +3 and an order of −5 give a total of −2, so
                    // the order becomes a −3 close and a −2 open. Moves away from zero, or moves
                    // that stay on the same side, are copied unchanged.
                    if ((tot_quantita > 0 && posizioneattuale < 0) || (tot_quantita < 0 && posizioneattuale > 0))
                    {
                        // closing part of the current position
                        double commissione1 = 0;
                        if (delta != 0)
                        {
                            // Commission is shared by size. In the example, this part gets
                            // |C·3/−5| = 0.6C and the opening part gets 0.4C, summing to C.
                            commissione1 = Math.Abs(o.Commission * posizioneattuale / delta);
                        }
                        double quantita1 = -posizioneattuale;
                        double? quantitaSecondaValuta1 = null;
                        if (o.QuantitaSecondaValuta != null)
                        {
                            // With a second-currency amount, the close uses the accumulated base
                            // quantity, while the second-currency field carries the old position.
                            quantita1 = -nextposizioneattuale;
                            quantitaSecondaValuta1 = -posizioneattuale;
                        }
                        Order ClosingOrder = new Order(o.TradingSystem_ID, o.TimeFrame, o.BrokerID, o.SignalType, o.Data_Generazione_Segnale, o.Data_Esecuzione_Segnale, o.Sottostante, o.Prezzo_BID_AtSignalTime, o.Prezzo_ASK_AtSignalTime, o.Prezzo_LAST_AtSignalTime, o.Prezzo_Eseguito, quantita1, o.LotSize, commissione1, o.PValue, o.BarIndex, quantitaSecondaValuta1);

                        // opening part of the new position
                        double commissione2 = 0;
                        if (delta != 0)
                        {
                            commissione2 = Math.Abs(o.Commission * tot_quantita / delta);
                        }
                        double quantita2 = tot_quantita;
                        double? quantitaSecondaValuta2 = null;
                        if (o.QuantitaSecondaValuta != null)
                        {
                            // The opening base quantity comes from the leftover second-currency
                            // amount at the executed price; for example, 200 at price 50 gives 4.
                            // The base sum restarts from that value.
                            quantita2 = tot_quantita / o.Prezzo_Eseguito;
                            quantitaSecondaValuta2 = tot_quantita;
                            quantitacalcolata = quantita2;
                        }
                        Order OpeningOrder = new Order(o.TradingSystem_ID, o.TimeFrame, o.BrokerID, o.SignalType, o.Data_Generazione_Segnale, o.Data_Esecuzione_Segnale, o.Sottostante, o.Prezzo_BID_AtSignalTime, o.Prezzo_ASK_AtSignalTime, o.Prezzo_LAST_AtSignalTime, o.Prezzo_Eseguito, quantita2, o.LotSize, commissione2, o.PValue, o.BarIndex, quantitaSecondaValuta2);
                        OpeningOrder._IsSecondSplitted = true;

                        // Both halves carry the input order's index, so they trace back to it.
                        ClosingOrder.PreSplittedOrderNumber = sequence_number;
                        OpeningOrder.PreSplittedOrderNumber = sequence_number;
                        Orders2.Add(ClosingOrder);
                        Orders2.Add(OpeningOrder);
                    }
                    else
                    {
                        Order NewOrder = new Order(o.TradingSystem_ID, o.TimeFrame, o.BrokerID, o.SignalType, o.Data_Generazione_Segnale, o.Data_Esecuzione_Segnale, o.Sottostante, o.Prezzo_BID_AtSignalTime, o.Prezzo_ASK_AtSignalTime, o.Prezzo_LAST_AtSignalTime, o.Prezzo_Eseguito, o.Quantita, o.LotSize, o.Commission, o.PValue, o.BarIndex, o.QuantitaSecondaValuta);
                        NewOrder.PreSplittedOrderNumber = sequence_number;
                        Orders2.Add(NewOrder);
                    }
                }

                // Carries the net position forward for the next order's flip check.
                posizioneattuale = tot_quantita;
                nextposizioneattuale = quantitacalcolata;
                sequence_number++;
            }

            foreach (Order o in Orders2)
            {
                _DividedOrders.Add(o);
            }

            return Orders2;
        }

        /// <summary>
        /// No splitting happens here. The tag −1 lies outside the zero-based indices that
        /// SplittaOrdini assigns.
        /// </summary>
        public static List<Order> SplittaOrdine(Order ord)
        {
            List<Order> Orders = new List<Order>();

            Order order_to_add = new Order(ord.TradingSystem_ID, ord.TimeFrame, ord.BrokerID, ord.SignalType, ord.Data_Generazione_Segnale, ord.Data_Esecuzione_Segnale, ord.Sottostante, ord.Prezzo_BID_AtSignalTime, ord.Prezzo_ASK_AtSignalTime, ord.Prezzo_LAST_AtSignalTime, ord.Prezzo_Eseguito, ord.Quantita, ord.LotSize, ord.Commission, ord.PValue, ord.BarIndex, ord.QuantitaSecondaValuta);
            order_to_add.PreSplittedOrderNumber = -1;
            Orders.Add(order_to_add);

            return Orders;
        }


    }
}
