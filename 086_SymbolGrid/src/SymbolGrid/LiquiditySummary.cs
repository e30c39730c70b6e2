/*
 * Holds a cash and margin breakdown as plain doubles, with one settable property per figure. It
 * derives four totals (r, s, t, v) from those figures on every read, so the totals never go stale
 * and the order in which inputs are set does not matter. Each property carries
 * System.ComponentModel Category and Description metadata. The zero-padded categories "000" to
 * "025" sort as strings in numeric order, and each description tags its figure with the letter
 * used in the totals' formulas. No setter validates or rounds, so negative or NaN inputs flow
 * straight into every total that includes them.
 */
using DataFeed;

namespace SymbolGrid {
    internal sealed partial class LiquiditySummary {

        /// <summary>
        /// The letter tags in the trailing comments match the letters in the property descriptions
        /// and in the derived totals' formulas; the untagged field below is exposed as
        /// TransferableForDerivatives and enters no total.
        /// </summary>
        private double _availability;                   /*a*/
        private double _availabilityForOrders;
        private double _availabilityForIMOrders;        /*b*/
        private double _pendingOrdersAmount;            /*c*/
        private double _blockedAmountForShortOrders;    /*d*/
        /// <summary>
        /// Tagged # rather than a letter: this credit is stored and exposed but is added into none
        /// of the derived totals.
        /// </summary>
        private double _accreditedAmountForLO;          /*#*/
        private double _blockedAmountForSO;             /*e*/
        private double _blockedPLForSO;                 /*f*/
        private double _blockedAmountForIdemIntraday;   /*m*/

        /// <summary>
        /// Initial margins (g, h, i, l) count toward UnavailableCash, and intraday margins (n, o,
        /// p, q) count toward TotalIntradayBlocked; both groups are added into TotalValue.
        /// </summary>
        private double _initialMarginIdem;              /*g*/
        private double _intradayMarginIdem;             /*n*/
        private double _initialMarginEurex;             /*h*/
        private double _intradayMarginEurex;            /*o*/
        private double _initialMarginCME;               /*i*/
        private double _intradayMarginCME;              /*p*/
        private double _initialMarginLiffe;             /*l*/
        private double _intradayMarginLiffe;            /*q*/

        /// <summary>
        /// Portfolio market value (u) enters only TotalValue.
        /// </summary>
        private double _positionBalanceInAmount;        /*u*/

        /// <summary>
        /// The four profit/loss fields from here down are stored as given and are read by no
        /// derived total.
        /// </summary>
        private double _tradingDayPLInAmount;

        private double _unrealizedPLInAmount;
        private double _unrealizedPLInAmount_media_bid_ask;
        private double _unrealizedPLInAmount_media_best_bid_ask;


        [System.ComponentModel.Category("000"), System.ComponentModel.Description("a) Liquidità investibile in Azioni e Covered Warrant")]
        public double StockInvestableCash {
            get { return _availability; }
            set { _availability = value; }
        }

        /// <summary>
        /// Stored independently of StockInvestableCash; its description calls it a part of that
        /// amount, but no getter subtracts it or checks it against that value.
        /// </summary>
        [System.ComponentModel.Category("001"), System.ComponentModel.Description("di cui trasferibile per Derivati")]
        public double TransferableForDerivatives {
            get { return _availabilityForOrders; }
            set { _availabilityForOrders = value; }
        }

        [System.ComponentModel.Category("002"), System.ComponentModel.Description("b) Liquidità investibile in Derivati")]
        public double DerivativesInvestableCash {
            get { return _availabilityForIMOrders; }
            set { _availabilityForIMOrders = value; }
        }
        [System.ComponentModel.Category("003"), System.ComponentModel.Description("c) Liquidità a fronte di Ordini Immessi e Non Eseguiti")]
        public double PendingOrdersCash {
            get { return _pendingOrdersAmount; }
            set { _pendingOrdersAmount = value; }
        }

        [System.ComponentModel.Category("004"), System.ComponentModel.Description("d) Liquidità bloccata derivante da vendita Short Overnight")]
        public double ShortSaleBlockedCash {
            get { return _blockedAmountForShortOrders; }
            set { _blockedAmountForShortOrders = value; }
        }

        [System.ComponentModel.Category("005"), System.ComponentModel.Description("#) Importo accreditato per Operatività Long Overnight")]
        public double LongOvernightCredit
        {
            get { return _accreditedAmountForLO; }
            set { _accreditedAmountForLO = value; }
        }

        [System.ComponentModel.Category("006"), System.ComponentModel.Description("e) Liquidità Bloccata per Margine di garanzia Short Overnight")]
        public double ShortMarginBlocked {
            get { return _blockedAmountForSO; }
            set { _blockedAmountForSO = value; }
        }

        [System.ComponentModel.Category("007"), System.ComponentModel.Description("f) Profit/Loss Bloccato per Margine di garanzia Short Overnight;")]
        public double ShortOvernightPnlBlocked {
            get { return _blockedPLForSO; }
            set { _blockedPLForSO = value; }
        }

        [System.ComponentModel.Category("008"), System.ComponentModel.Description("m) Liquidità Bloccata per Operatività Intraday")]
        public double IntradayBlockedCash {
            get { return _blockedAmountForIdemIntraday; }
            set { _blockedAmountForIdemIntraday = value; }
        }

        [System.ComponentModel.Category("009"), System.ComponentModel.Description("g) Margini Iniziali su Derivati IDEM")]
        public double InitialMarginIdem {
            get { return _initialMarginIdem; }
            set { _initialMarginIdem = value; }
        }

        [System.ComponentModel.Category("010"), System.ComponentModel.Description("n) Margini Intraday su Derivati IDEM")]
        public double IntradayMarginIdem {
            get { return _intradayMarginIdem; }
            set { _intradayMarginIdem = value; }
        }

        [System.ComponentModel.Category("011"), System.ComponentModel.Description("h) Margini Iniziali su Derivati EUREX")]
        public double InitialMarginEurex {
            get { return _initialMarginEurex; }
            set { _initialMarginEurex = value; }
        }

        [System.ComponentModel.Category("012"), System.ComponentModel.Description("o) Margini Intraday su Derivati EUREX")]
        public double IntradayMarginEurex {
            get { return _intradayMarginEurex; }
            set { _intradayMarginEurex = value; }
        }

        [System.ComponentModel.Category("013"), System.ComponentModel.Description("i) Margini Iniziali su Derivati CME")]
        public double InitialMarginCme {
            get { return _initialMarginCME; }
            set { _initialMarginCME = value; }
        }

        [System.ComponentModel.Category("014"), System.ComponentModel.Description("p) Margini Intraday su Derivati CME")]
        public double IntradayMarginCme {
            get { return _intradayMarginCME; }
            set { _intradayMarginCME = value; }
        }

        [System.ComponentModel.Category("015"), System.ComponentModel.Description("l) Margini Iniziali su Derivati LIFFE")]
        public double InitialMarginLiffe {
            get { return _initialMarginLiffe; }
            set { _initialMarginLiffe = value; }
        }

        [System.ComponentModel.Category("016"), System.ComponentModel.Description("q) Margini Intraday su Derivati LIFFE")]
        public double IntradayMarginLiffe {
            get { return _intradayMarginLiffe; }
            set { _intradayMarginLiffe = value; }
        }

        /// <summary>
        /// Read-only sum, recomputed on each get from the current property values; with c=100,
        /// d=50, e=20, f=-5, g=30 and h=i=l=0 it returns 195.
        /// </summary>
        [System.ComponentModel.Category("017"), System.ComponentModel.Description("r) Liquidità Non Disponibile (c+d+e+f+g+h+i+l)")]
        public double UnavailableCash
        {
            get { return PendingOrdersCash + ShortSaleBlockedCash + ShortMarginBlocked + ShortOvernightPnlBlocked + InitialMarginIdem + InitialMarginEurex + InitialMarginCme + InitialMarginLiffe; }
        }

        /// <summary>
        /// Intraday counterpart of r: sums the intraday blocked cash (m) and the four intraday
        /// margins; for m=40, n=10 and o=p=q=0 it returns 50.
        /// </summary>
        [System.ComponentModel.Category("018"), System.ComponentModel.Description("s) Totale Liquidità Bloccata Intraday (m+n+o+p+q)")]
        public double TotalIntradayBlocked
        {
            get { return IntradayBlockedCash + IntradayMarginIdem + IntradayMarginEurex + IntradayMarginCme + IntradayMarginLiffe; }
        }

        /// <summary>
        /// Adds the two derived totals, so each of the thirteen inputs from c to q is counted
        /// exactly once; continuing the examples, 195 + 50 gives 245.
        /// </summary>
        [System.ComponentModel.Category("019"), System.ComponentModel.Description("t) Totale Liquidità Non Disponibile (r+s)")]
        public double TotalUnavailable
        {
            get { return UnavailableCash + TotalIntradayBlocked; }
        }

        [System.ComponentModel.Category("020"), System.ComponentModel.Description("u) Controvalore Totale Portafoglio")]
        public double PortfolioMarketValue {
            get { return _positionBalanceInAmount; }
            set { _positionBalanceInAmount = value; }
        }

        /// <summary>
        /// Adds a, b and u to the amounts held against orders and margins; unlike t it leaves out d
        /// and m, and it includes neither LongOvernightCredit nor TransferableForDerivatives. With
        /// a=1000, b=200, u=500 and the example values above: 1000+200+100+20-5+30+10+500 = 1855.
        /// </summary>
        [System.ComponentModel.Category("021"), System.ComponentModel.Description("v) Valore Totale (a+b+c+e+f+g+h+i+l+n+o+p+q+u)")]
        public double TotalValue {
            get { return StockInvestableCash + DerivativesInvestableCash + PendingOrdersCash + ShortMarginBlocked
                + ShortOvernightPnlBlocked + InitialMarginIdem
                + InitialMarginEurex + InitialMarginCme + InitialMarginLiffe
                + IntradayMarginIdem + IntradayMarginEurex + IntradayMarginCme + IntradayMarginLiffe + PortfolioMarketValue; }
        }

        [System.ComponentModel.Category("022"), System.ComponentModel.Description("Profit/Loss Realizzato in data odierna")]
        public double RealizedPnlToday {
            get { return _tradingDayPLInAmount; }
            set { 
                _tradingDayPLInAmount = value;
            }
        }

        [System.ComponentModel.Category("023"), System.ComponentModel.Description("Profit/Loss Potenziale (Last price)")]
        public double PotentialPnlLast {
            get { return _unrealizedPLInAmount; }
            set { 
                _unrealizedPLInAmount = value;
            }
        }

        /// <summary>
        /// Same kind of unrealized P/L as PotentialPnlLast but at another reference price per its
        /// description; the three potential P/L fields are set separately and nothing keeps them
        /// consistent with each other.
        /// </summary>
        [System.ComponentModel.Category("024"), System.ComponentModel.Description("Profit/Loss Potenziale (Media Bid/Ask)")]
        public double PotentialPnlMidBidAsk {
            get { return _unrealizedPLInAmount_media_bid_ask; }
            set { _unrealizedPLInAmount_media_bid_ask = value; }
        }

        [System.ComponentModel.Category("025"), System.ComponentModel.Description("Profit/Loss Potenziale (Media Best Bid/Best Ask)")]
        public double PotentialPnlBestBidAsk {
            get { return _unrealizedPLInAmount_media_best_bid_ask; }
            set
            {
                _unrealizedPLInAmount_media_best_bid_ask = value;
            }
        }

    }
}
