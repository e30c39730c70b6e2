/*
 * Holds the setup of one backtest (initial capital, percentage interest rate, slippage, data
 * series, strategy orders and parameters) and the entry points that run it. Constructors and
 * properties fill these shared fields. Calcola either evaluates by data series or by executed
 * orders, and only the by-orders path receives the engine options, chart id and an optional series
 * list. SplittaOrdini rebuilds DividedOrders from Orders by tracking the running position and
 * splitting every order that flips it from long to short or back into a closing and an opening
 * order, so DividedOrders matches Orders only as of its last call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using calneVo;
using System.Xml.Serialization;


namespace fenviLin
{
    /// <summary>
    /// Before BackTesting Strategy must be Initialized!!!
    /// </summary>
    public partial class BackTester
    {
       
        /// <summary>
        /// Builds a key by joining the initial capital, the interest rate, the orders text and each
        /// data series' text. Name, slippage, version and parameters are left out, so two testers
        /// that differ only in those give equal strings. Numbers are formatted with the current
        /// culture.
        /// </summary>
        public string ToComparableString()
        {
            string s_OS = "";

            s_OS += _CapitaleIniziale.ToString();

            s_OS += _TassoDiInteressePercentuale;

            s_OS += My.Resources.Resources.ListToString(_Orders);

            // A null series list adds nothing to the key instead of throwing.
            if (_DataSeries != null)
            {
                foreach (Serie da in _DataSeries)
                    s_OS += da.ToString();
            }
            else
                s_OS += "";

            return s_OS;
        }



        private string _BackTestName = "";


        /// <summary>
        /// Series the test runs on; the constructors that take a list keep the caller's list
        /// itself, not a copy.
        /// </summary>
        private List<Serie> _DataSeries;
       protected List<TradingObjects.Order> _Orders;
        /// <summary>
        /// Derived from _Orders by SplittaOrdini, which clears and refills it on each call.
        /// </summary>
        protected List<TradingObjects.Order> _DividedOrders;
        protected double _CapitaleIniziale = 0;
        /// <summary>
        /// Rate in percent, stored as given; nothing here converts it to a fraction.
        /// </summary>
        private double _TassoDiInteressePercentuale = 0;

        public string _Version = "1.7.3"; //versione BackTester
        private string _VersionNumber = "1.7.3";

        public double _Slippage = 0;

        [OnDeserialized()]
        void Deserializing(StreamingContext sc)
        {
        }

        private List<beeScripts.Param> _ParamsList = new List<beeScripts.Param>();


        /// <summary>
        /// Used when deserializing; filling the fields is left to the helper, which receives this
        /// instance.
        /// </summary>
        public BackTester(SerializationInfo info, StreamingContext context)
        {
            Tools.SerializzationHelpers.ISerializzableCostructorHelper<BackTester>(info, context, this);
        }

        /// <summary>
        /// Capital and interest rate keep their zero defaults until set through the properties.
        /// </summary>
        public BackTester()
        {
            _DataSeries = new List<Serie>();
            _Orders = new List<TradingObjects.Order>();
           _DividedOrders = new List<TradingObjects.Order>();
            this.BackTestName = "NewBackTester";
            _Slippage = 0;
        }

        public BackTester(string BackTestName)
        {
            _DataSeries = new List<Serie>();
            _Orders = new List<TradingObjects.Order>();
            _DividedOrders = new List<TradingObjects.Order>();
            this.BackTestName = BackTestName;
            _Slippage = 0;
        }

        public BackTester(string BackTestName, double CapitaleIniziale, double TassoInteressePercentuale, double Slippage)
        {
            _DataSeries = new List<Serie>();
            _Orders = new List<TradingObjects.Order>();
           _DividedOrders = new List<TradingObjects.Order>();
            this.BackTestName = BackTestName;
            _CapitaleIniziale = CapitaleIniziale;
            _TassoDiInteressePercentuale = TassoInteressePercentuale;
            _Slippage = Slippage;
        }


        /// <summary>
        /// The empty series list made first is replaced by the argument, so later changes the
        /// caller makes to that list are seen by this tester.
        /// </summary>
        public BackTester(string BackTestName, double CapitaleIniziale, double TassoInteressePercentuale, List<Serie> DataSeries, double Slippage)
        {
            _DataSeries = new List<Serie>();
            _Orders = new List<TradingObjects.Order>();
            _DividedOrders = new List<TradingObjects.Order>();
            this.BackTestName = BackTestName;
            _DataSeries = DataSeries;
            _CapitaleIniziale = CapitaleIniziale;
            _TassoDiInteressePercentuale = TassoInteressePercentuale;
            _Slippage = Slippage;
        }

        public BackTester(string BackTestName, double CapitaleIniziale, double TassoInteressePercentuale, List<Serie> DataSeries, List<TradingObjects.Order> Orders, double Slippage)
        {
            _DataSeries = new List<Serie>();
            _Orders = new List<TradingObjects.Order>();
            _DividedOrders = new List<TradingObjects.Order>();
           this.BackTestName = BackTestName;
            _DataSeries = DataSeries;
            _Orders = Orders;
            _CapitaleIniziale = CapitaleIniziale;
            _TassoDiInteressePercentuale = TassoInteressePercentuale;
            _Slippage = Slippage;
        }


        public BackTester(string BackTestName, double CapitaleIniziale, double TassoInteressePercentuale, List<TradingObjects.Order> Orders, double Slippage)
        {
            _Orders = new List<TradingObjects.Order>();
            _DividedOrders = new List<TradingObjects.Order>();
            this.BackTestName = BackTestName;
            _Orders = Orders;
            _CapitaleIniziale = CapitaleIniziale;
            _TassoDiInteressePercentuale = TassoInteressePercentuale;
            _Slippage = Slippage;
        }


        /// <summary>
        /// Only this overload sets the parameter list; the others keep the empty list created by
        /// the field initializer.
        /// </summary>
        public BackTester(string BackTestName, double CapitaleIniziale, double TassoInteressePercentuale, List<Serie> DataSeries, List<TradingObjects.Order> Orders, List<beeScripts.Param> ParamsList, double Slippage)
        {
            _DataSeries = new List<Serie>();
            _Orders = new List<TradingObjects.Order>();
            _DividedOrders = new List<TradingObjects.Order>();
            this.BackTestName = BackTestName;
            _DataSeries = DataSeries;
            _Orders = Orders;
            _CapitaleIniziale = CapitaleIniziale;
            _TassoDiInteressePercentuale = TassoInteressePercentuale;
            _ParamsList = ParamsList;
            _Slippage = Slippage;
        }

        /// <summary>
        /// Get or set the list of the parameters of the strategy
        /// </summary>
        public List<beeScripts.Param> ParamsList
        {
            get {  return _ParamsList; }
            set { _ParamsList = value; }
        }

        public string VersionNumber
        {
            get { return _VersionNumber; }
            // Assignments are ignored, so VersionNumber always returns the value the field was
            // initialized with.
            set { }
        }

        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }
        public double TassoDiInteressePercentuale
        {
            get { return _TassoDiInteressePercentuale; }
            set { _TassoDiInteressePercentuale = value; }
        }
       
        /// <summary>
        /// Ordini divisi: un ordine che inverte la posizione viene diviso in un ordine di chiusura e uno di apertura
        /// </summary>
        public List<TradingObjects.Order> DividedOrders
        {
            get {  return _DividedOrders; }
            set {_DividedOrders = value; }
        }

        /// <summary>
        /// Ordini fatti su tutta la SerieDati da StrategiaBase
        /// </summary>
        public List<TradingObjects.Order> Orders
        {
            get { return _Orders; }
            set { _Orders = value; }
        }
        /// <summary>
        /// Get or set the list of the BarSeries used in trading
        /// </summary>
        public List<Serie> DataSeries
        {
            get { return _DataSeries; }
            set { _DataSeries = value; }
        }


        public string BackTestName
        {
            get {  return _BackTestName; }
            set {_BackTestName = value; }
        }
        /// <summary>
        /// Exposes the double capital as text for binding or serialization.
        /// </summary>
        public string CapitaleIniziale
        {
            get {  return _CapitaleIniziale.ToString(); }
            set {_CapitaleIniziale = Convert.ToDouble(value); }
        }

        /// <summary>
        /// Always takes the by-executed-orders path, whatever method the caller has in mind, and
        /// passes the wrapper's own series list.
        /// </summary>
        public BackTestResults Calcola(BackTesterCalcolaParametersWrapper yourBackTesterCalcolaParametersWrapper)
        {
           var b = yourBackTesterCalcolaParametersWrapper;
           // Calcola_ByTrade takes the underlying first and the trading system id second, the
           // reverse of the public Calcola overloads.
           return Calcola_ByTrade(b.Sottostante, b.TS_ID,b.TimeFrame_min, b.Grafico_GUID, b.cBeckTestEngineOptions, b.colSerie); 
        }

        public BackTestResults Calcola(string TS_ID, string Sottostante, TimeFrame TimeFrame_min, ItaretionMethod AnalisyMethod, Guid Grafico_GUID, BeckTestEngineOptions BeckTestEngineOptions)
        {
            
            BackTestResults bkts = null;
            // Any enum value other than the two handled cases leaves the result null.
            switch(AnalisyMethod) {
                case ItaretionMethod.ByDataSerie:
                    bkts = Calcola_BySeries(Sottostante);
                    break;

                case ItaretionMethod.ByExecutedOrders:
                   bkts = Calcola_ByTrade(Sottostante, TS_ID, TimeFrame_min, Grafico_GUID, BeckTestEngineOptions, null);
                   break;
            }
            return bkts;
        }

        public BackTestResults Calcola(string TS_ID, string Sottostante, TimeFrame TimeFrame_min, ItaretionMethod AnalisyMethod, Guid Grafico_GUID, BeckTestEngineOptions BeckTestEngineOptions, List<Serie> colSerie)
        {

            BackTestResults bkts = null;
            switch (AnalisyMethod)
            {
                case ItaretionMethod.ByDataSerie:
                    // The by-series path uses only the underlying; the id, time frame, chart and
                    // options arguments are not passed on.
                    bkts = Calcola_BySeries(Sottostante);
                    break;

                case ItaretionMethod.ByExecutedOrders:
                    // Same as the overload without colSerie except that this list goes on; that
                    // overload passes null.
                    bkts = Calcola_ByTrade(Sottostante, TS_ID, TimeFrame_min, Grafico_GUID, BeckTestEngineOptions, colSerie);
                    break;
            }
            return bkts;
        }

        /// <summary>
        /// Walks _Orders in order, keeping the signed running position, and writes one or two
        /// orders per original into _DividedOrders.
        /// </summary>
        protected void SplittaOrdini()
        {
            // qCum is the running position in the unit chosen per order (second currency if given,
            // otherwise quantity); qPrec is its value before the current order.
            double qCum = 0;
            double qPrec = 0;
            // qCumQuantita sums plain Quantita for the open position, so a close in second
            // currency can also be expressed in base quantity.
            double qCumQuantita = 0;
            double qCumQuantitaPrec = 0;
            double quantita = 0;
            _DividedOrders.Clear();
            // Index of the original order, copied into PreSplittedOrderNumber so split halves can
            // be traced back.
            int Cont = 0;

            foreach (TradingObjects.Order oo in _Orders)
            {
                // The second-currency amount takes priority over Quantita whenever it has a value.
                quantita = oo.QuantitaSecondaValuta ?? oo.Quantita;
                // Summing through decimal avoids binary drift: 0.1 plus 0.2 gives exactly 0.3, so
                // +0.3, -0.1, -0.2 net to exactly zero. The casts throw OverflowException on NaN,
                // infinity or values beyond decimal's range.
                qCum = (double)((decimal)qCum + (decimal)quantita);

                // double.Epsilon is the smallest positive double, so this is true only when the
                // sum is exactly zero.
                if (Math.Abs(qCum) < double.Epsilon)
                {
                    qCumQuantita = 0;
                    // The closing order gets quantity -qCumQuantitaPrec, the base quantity
                    // accumulated before it, rather than the order's own Quantita.
                    TradingObjects.Order ord = new TradingObjects.Order(oo.TradingSystem_ID, oo.TimeFrame, oo.BrokerID, oo.SignalType, oo.Data_Generazione_Segnale, oo.Data_Esecuzione_Segnale, oo.Sottostante,
                    oo.Prezzo_BID_AtSignalTime, oo.Prezzo_ASK_AtSignalTime, oo.Prezzo_LAST_AtSignalTime, oo.Prezzo_Eseguito, -qCumQuantitaPrec, oo.LotSize, oo.Commission, oo.PValue, oo.BarIndex, oo.QuantitaSecondaValuta);

                    ord.PreSplittedOrderNumber = Cont;

                    this._DividedOrders.Add(ord);
                }
                else
                {
                    // Adds the order's base quantity even when the position will be split below;
                    // the second-currency branch then overwrites this total.
                    qCumQuantita += oo.Quantita;

                    // A reversal is a strict sign change; going from or to zero does not count,
                    // because zero is handled above.
                    if ((qCum > 0 && qPrec < 0) || (qCum < 0 && qPrec > 0))
                    {
                        #region Quando c'è uno swap di posizione
                        // Commission is shared in proportion to size. From +3, an order of -5
                        // leaves qCum -2: the close gets |C*3/-5| = 0.6C and the open gets
                        // |C*-2/-5| = 0.4C, adding up to C. The zero guard prevents dividing by
                        // zero.
                        double commissioniValue1 = 0;
                        if (quantita != 0)
                            commissioniValue1 = Math.Abs(oo.Commission * qPrec / quantita);

                        double quantitaOrdine = -qPrec;
                        double? quantitaSecondaValutaOrdine = null;
                        if (oo.QuantitaSecondaValuta.HasValue)
                        {
                            // With a second-currency amount, the close carries the accumulated
                            // base quantity and the negated previous amount.
                            quantitaOrdine = -qCumQuantitaPrec;
                            quantitaSecondaValutaOrdine = -qPrec;
                        }

                        TradingObjects.Order ord1 = new TradingObjects.Order(oo.TradingSystem_ID, oo.TimeFrame, oo.BrokerID, oo.SignalType, oo.Data_Generazione_Segnale, oo.Data_Esecuzione_Segnale,
                        oo.Sottostante, oo.Prezzo_BID_AtSignalTime, oo.Prezzo_ASK_AtSignalTime, oo.Prezzo_LAST_AtSignalTime, oo.Prezzo_Eseguito,
                        quantitaOrdine, oo.LotSize, commissioniValue1, oo.PValue, oo.BarIndex, quantitaSecondaValutaOrdine);

                        double commissioniValue2 = 0;
                        if (quantita != 0)
                            commissioniValue2 = Math.Abs(oo.Commission * qCum / quantita);

                        quantitaOrdine = qCum;
                        quantitaSecondaValutaOrdine = null;
                        if (oo.QuantitaSecondaValuta.HasValue)
                        {
                            // The new position's base quantity is taken as the second-currency
                            // amount divided by the execution price. It becomes the new
                            // accumulated total, so a later close uses it.
                            quantitaOrdine = qCum / oo.Prezzo_Eseguito;
                            quantitaSecondaValutaOrdine = qCum;
                            qCumQuantita = quantitaOrdine;
                        }

                        TradingObjects.Order ord2 = new TradingObjects.Order(oo.TradingSystem_ID, oo.TimeFrame, oo.BrokerID, oo.SignalType, oo.Data_Generazione_Segnale, oo.Data_Esecuzione_Segnale,
                            oo.Sottostante, oo.Prezzo_BID_AtSignalTime, oo.Prezzo_ASK_AtSignalTime, oo.Prezzo_LAST_AtSignalTime, oo.Prezzo_Eseguito,
                            quantitaOrdine, oo.LotSize, commissioniValue2, oo.PValue, oo.BarIndex, quantitaSecondaValutaOrdine);

                        // Marks the opening half so later code can tell it apart from the closing
                        // half.
                        ord2._IsSecondSplitted = true;

                        // Both halves get the same original index.
                        ord1.PreSplittedOrderNumber = Cont;

                        ord2.PreSplittedOrderNumber = Cont;
                        _DividedOrders.Add(ord1);
                        _DividedOrders.Add(ord2);
                        #endregion Quando c'è uno swap di posizione
                    }
                    else
                    {
                        TradingObjects.Order ord = new TradingObjects.Order(oo.TradingSystem_ID, oo.TimeFrame, oo.BrokerID, oo.SignalType, oo.Data_Generazione_Segnale, oo.Data_Esecuzione_Segnale,
                        oo.Sottostante, oo.Prezzo_BID_AtSignalTime, oo.Prezzo_ASK_AtSignalTime, oo.Prezzo_LAST_AtSignalTime, oo.Prezzo_Eseguito,
                        oo.Quantita, oo.LotSize, oo.Commission, oo.PValue, oo.BarIndex, oo.QuantitaSecondaValuta);

                        ord.PreSplittedOrderNumber = Cont;
                        _DividedOrders.Add(ord);
                    }
                }

                // Saved after each order so the next one can detect a reversal and size its
                // closing half.
                qPrec = qCum;
                qCumQuantitaPrec = qCumQuantita;

                Cont += 1;
            }

        }
    }
}
