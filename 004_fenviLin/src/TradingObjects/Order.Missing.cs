// Not in the source: Order members under the names the backtest reports and the chart control (008 ctlChart2)
// call them (TicketNumber: OrderID, TradeDate/OrderTimeFill: the execution date, EntryTime: the signal's date,
// ExecutedPrice: Prezzo_Eseguito, Quantity: Quantita, FromEntryOrderType: the order's signal type).
using System;

namespace fenviLin.TradingObjects
{
    public partial class Order
    {
        public string TicketNumber => OrderID;

        public DateTime TradeDate => Data_Esecuzione_Segnale;

        public DateTime OrderTimeFill => Data_Esecuzione_Segnale;

        public DateTime EntryTime => Data_Generazione_Segnale;

        public double ExecutedPrice => Prezzo_Eseguito;

        public double Quantity => Quantita;

        public SignalType FromEntryOrderType()
        {
            return SignalType;
        }
    }
}
