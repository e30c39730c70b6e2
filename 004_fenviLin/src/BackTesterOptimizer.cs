/*
 * Runs an order-by-order backtest for one underlying, trading system and timeframe, and reduces it
 * to a one-element summary result. The constructor picks the matching bar series from the supplied
 * list and records its first and last bars. Calcola_ByTrade filters the order list and passes it
 * through SplittaOrdini, so that an order which takes the position across zero becomes a closing
 * order plus an opening order. It then fills a BackTestResultsOptimizzer vector by vector, where
 * each index i is derived from index i-1 and the i-th split order. Trades and their sub-orders are
 * built alongside, and the summary copies one end value per statistic.
 */
using beeScripts;
using DataFeed;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using fenviLin.TradingObjects;
using fenviLin.Func;

namespace fenviLin
{
    /// <summary>
    /// Serialization goes through both the attribute and ISerializable. GetObjectData and the
    /// SerializationInfo constructor both hand the work to Tools.SerializzationHelpers, so a field
    /// added here is stored and restored only as far as those helpers handle it.
    /// </summary>
    [Serializable]
    public class BackTesterOptimizer : IDisposable, ICloneable, ISerializable
    {

        private string _BackTestName;
        /// <summary>
        /// Bar series chosen in the constructor. Calcola_ByTrade reads bars from it by each order's
        /// BarIndex, and several FUNCTs calls receive it or its SerieDati directly.
        /// </summary>
        private Serie Storico_Dati;
        /// <summary>
        /// Starting capital. It is the base of the equity line and of the required account size,
        /// and the CapitaleIniziale property exposes it as a string.
        /// </summary>
        private double _CapitaleIniziale;
        private double _TassoDiInteressePercentuale = default;
        /// <summary>
        /// Both constructors set this and the version number to the same fixed values, and the
        /// properties expose them read-only.
        /// </summary>
        private string _Version;
        private string _VersionNumber;
        private List<Param> _ParamsList;

        /// <summary>
        /// Time span of the chosen series: the earliest bar date, and the latest bar date plus one
        /// timeframe, which is the end of the last bar.
        /// </summary>
        private DateTime DataInizialeTS;
        private DateTime DataFinaleTS;
        /// <summary>
        /// Reference bars taken in the constructor; the last one supplies the Close used to value a
        /// position still open at the end of the backtest.
        /// </summary>
        private Bar First_Prima_Barra;
        private Bar Last_Ultima_Barra;

        /// <summary>
        /// Marked optional from version 2, so streams written before these fields existed still
        /// deserialize; the OnDeserializing callback below supplies their defaults. Calcola_ByTrade
        /// hands both values to every result object it creates.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private double _Amount;
        [OptionalField(VersionAdded = 2)]
        private double _Quantity;
        /// <summary>
        /// Before deserialization _Quantity defaults to 1 and _Amount to 0. Values held in the
        /// stream replace these defaults.
        /// </summary>
        [OnDeserializing]
        private void Deserializing(StreamingContext sc)
        {
            _Quantity = 1;
            _Amount = 0;
        }
        /// <summary>
        /// Deserialization constructor. It sets the same fixed version strings, empty name and
        /// empty parameter list as the normal constructor, so a stream that lacks any of them still
        /// yields usable values.
        /// </summary>
        public BackTesterOptimizer(SerializationInfo info, StreamingContext context)
        {
            _VersionNumber = "1.10.11";
            _Version = "aggregate backtester v";
            _BackTestName = "";
            _ParamsList = new List<Param>();
            // Runs after the defaults, so any field the helper restores from the stream replaces
            // the value set just above.
            Tools.SerializzationHelpers.ISerializzableCostructorHelper(info, context, this);
        }

        //'##############
        //'##Costruttore##
        //'##############
        public BackTesterOptimizer(string BackTestName, double CapitaleIniziale, double TassoInteressePercentuale, List<Serie> DataSeries, string sottostante, TimeFrame TimeFrame_min, double _Amount, double _Quantity)
        //'''''Classe  contenete il Backtest
        //'''''----------------------------------------------
        //'''''sempre contenuto in una classe "Optimizer, Generic o di altro tipo" di cui sara , 
        //'''''la variabile di instanza.
        //'''''Sara la classe Optimizer,a instanziare una nuova istanza di questa classeogni ciclo
        //'''''----------------------------------------------
        {
            // Fixed values are set first. Capital, rate and the two sizing values are stored
            // before the series lookup, and any lookup failure below throws out of the
            // constructor.
            _VersionNumber = "1.10.11";
            _Version = "aggregate backtester v";
            _BackTestName = "";
            _ParamsList = new List<Param>();
            // The parameters have the same names as the fields, so "this." is needed to assign the
            // fields rather than the parameters themselves.
            this._Amount = _Amount;
            this._Quantity = _Quantity;
            this.BackTestName = BackTestName;
            this._CapitaleIniziale = CapitaleIniziale;
            this._TassoDiInteressePercentuale = TassoInteressePercentuale;

            // A null list is rejected here with a message of its own, before First would throw on
            // a null source.
            if (DataSeries == null)
                throw new ArgumentException("non exists DataSeries for this args");


            // Takes the first series whose underlying matches by MyCompareTo and whose timeframe
            // equals the one requested. First throws InvalidOperationException when none matches,
            // and any later duplicate is ignored.
            Storico_Dati = DataSeries.First(T => T.Sottostante.MyCompareTo(sottostante) && T.TimeFrameMin == TimeFrame_min);

            if (Storico_Dati == null)
                throw new ArgumentException("non exists DataSeriesBars for this args");

            // An empty series is rejected here because Min and Max below throw on an empty
            // sequence.
            if (Storico_Dati.SerieDati.Keys.Count == 0)
                throw new ArgumentException("non exists DataSeriesBars for this args");

            //  ' modifiche del 30 agosto 2010
            DataInizialeTS = Storico_Dati.SerieDati.Values.Min(t => t.Date);
            // The TimeFrame value is cast to a number of minutes. For example, a last bar dated
            // 15:30 on a 5-minute timeframe gives 15:35.
            DataFinaleTS = Storico_Dati.SerieDati.Values.Max(T => T.Date.AddMinutes((int)TimeFrame_min));
            // Looks up the first bar by the earliest Date, which assumes that each bar is stored
            // under its own Date as key.
            First_Prima_Barra = Storico_Dati.SerieDati[DataInizialeTS];
            // Takes the last entry in the collection's enumeration order. Calcola_ByTrade uses its
            // Close in the final revaluation of an open position.
            Last_Ultima_Barra = Storico_Dati.SerieDati.Last().Value;

        }

        public List<Param> ParamsList
        {
            get { return _ParamsList; }
            set { _ParamsList = value; }
        }

        public string VersionNumber
        {
            get { return _VersionNumber; }
        }
        public string Version
        {
            get { return _Version; }
        }

        public double TassoDiInteressePercentuale
        {
            get { return _TassoDiInteressePercentuale; }
            set { _TassoDiInteressePercentuale = value; }
        }

        public string BackTestName
        {
            get { return _BackTestName; }
            set { _BackTestName = value; }
        }

        public string CapitaleIniziale
        {
            get { return _CapitaleIniziale.ToString(); }
            set { _CapitaleIniziale = Conversions.ToDouble(value); }
        }


        /// <summary>
        /// Rewrites the order list so that no single order carries the position from long to short
        /// or back. It keeps a running total of the position, using the second-currency amount when
        /// present and Quantita otherwise, together with the total before the current order. When
        /// an order makes the total exactly zero, it emits a closing order. When the sign flips, it
        /// emits a closing order for the old total and an opening order for the new total,
        /// splitting the commission in proportion. Otherwise it copies the order. Every output
        /// carries its source order's index in PreSplittedOrderNumber.
        /// </summary>
        private List<Order> SplittaOrdini(List<Order> Orders)
        {
            var OrderSplitted = new List<Order>();
            // The running sum of qta over all orders so far, and its value before the current
            // order; their signs decide whether a flip happened.
            double QtaTOTInPortafoglio = 0d;
            double QtaTOTInPortafoglioNelloStanteDellOrdinePrecedente = 0;
            // Running position in Quantita units. For second-currency orders it is the only record
            // of the primary-unit size, and it sizes the closing order.
            double _QuantitaAttuale = 0;
            double _QuantitaPrecedente = 0;
            // Index of the source order. Both halves of a split get the same number, so they can
            // be traced back to one input order.
            int PreSpl = 0;
            foreach (var ord in Orders)
            {
                // Orders with a second-currency amount are totalled in that currency, and all
                // other orders in Quantita.
                double qta = ord.QuantitaSecondaValuta.HasValue ? ord.QuantitaSecondaValuta.Value : ord.Quantita;
                QtaTOTInPortafoglio += qta;

                // The comparison is against double.Epsilon, so only an exact zero, or a subnormal
                // value, counts as flat. A residue such as 1e-12 left by summing fractional sizes
                // is treated as an open position.
                if (Math.Abs(QtaTOTInPortafoglio) < double.Epsilon)
                {
                    // posizione azzerata: chiudo la quantita accumulata
                    _QuantitaAttuale = 0;
                    // The closing order is sized as minus the previous primary-unit position, so
                    // it exactly flattens what was held. Example: with +3 held and an order of -3,
                    // the closing order is -3 with the full commission and the second-currency
                    // amount unchanged.
                    var ordChiusura = new Order(ord.TradingSystem_ID, ord.TimeFrame, ord.BrokerID, ord.SignalType, ord.Data_Generazione_Segnale, ord.Data_Esecuzione_Segnale, ord.Sottostante,
                                                ord.Prezzo_BID_AtSignalTime, ord.Prezzo_ASK_AtSignalTime, ord.Prezzo_LAST_AtSignalTime, ord.Prezzo_Eseguito, -_QuantitaPrecedente, ord.LotSize, ord.Commission, ord.PValue, ord.BarIndex, ord.QuantitaSecondaValuta)
                    { PreSplittedOrderNumber = PreSpl };
                    OrderSplitted.Add(ordChiusura);
                }
                else
                {
                    // Adds the raw Quantita even for second-currency orders; when such an order
                    // flips the sign, this value is overwritten further down.
                    _QuantitaAttuale += ord.Quantita;

                    // A flip is detected only when both totals are non-zero and have opposite
                    // signs. An order placed from a flat position, with a previous total of 0,
                    // stays a plain copy.
                    if ((QtaTOTInPortafoglio > 0 && QtaTOTInPortafoglioNelloStanteDellOrdinePrecedente < 0) || (QtaTOTInPortafoglio < 0 && QtaTOTInPortafoglioNelloStanteDellOrdinePrecedente > 0))
                    {
                        // inversione della posizione: ordine di chiusura + ordine di apertura
                        double brokerCommissionOrdeSplittato;
                        // The closing half gets the share of commission for the part that offsets
                        // the old position. Example: with +3 held, an order of -5 and a commission
                        // of 10, the closing half gets |10 * 3 / -5| = 6 and the opening half gets
                        // |10 * -2 / -5| = 4, which adds back to 10.
                        if (qta != 0)
                            brokerCommissionOrdeSplittato = Math.Abs(ord.Commission * QtaTOTInPortafoglioNelloStanteDellOrdinePrecedente / qta);
                        else
                            brokerCommissionOrdeSplittato = 0;

                        // The closing quantity negates the old total, so in the example above it
                        // is -3, and the opening half below is -2.
                        double _QuantitaChiusura = -QtaTOTInPortafoglioNelloStanteDellOrdinePrecedente;
                        double? _QuantitaChiusuraSecondaValuta = null;
                        if (ord.QuantitaSecondaValuta.HasValue)
                        {
                            // With a second currency the old total is a currency amount. The
                            // primary-unit size therefore comes from _QuantitaPrecedente, and the
                            // negated total becomes the second-currency size.
                            _QuantitaChiusura = -_QuantitaPrecedente;
                            _QuantitaChiusuraSecondaValuta = -QtaTOTInPortafoglioNelloStanteDellOrdinePrecedente;
                        }

                        var ordRebuild = new Order(ord.TradingSystem_ID, ord.TimeFrame, ord.BrokerID, ord.SignalType, ord.Data_Generazione_Segnale, ord.Data_Esecuzione_Segnale, ord.Sottostante,
                                                   ord.Prezzo_BID_AtSignalTime, ord.Prezzo_ASK_AtSignalTime, ord.Prezzo_LAST_AtSignalTime, ord.Prezzo_Eseguito, _QuantitaChiusura, ord.LotSize, brokerCommissionOrdeSplittato, ord.PValue, ord.BarIndex, _QuantitaChiusuraSecondaValuta);

                        double brokerCommissionSecondoOrdeSplittato;
                        if (qta != 0)
                            brokerCommissionSecondoOrdeSplittato = Math.Abs(ord.Commission * QtaTOTInPortafoglio / qta);
                        else
                            brokerCommissionSecondoOrdeSplittato = 0;

                        double _QuantitaCambiata = QtaTOTInPortafoglio;
                        double? _QuantitaCambiataSecondaValuta = null;
                        if (ord.QuantitaSecondaValuta.HasValue)
                        {
                            // The opening half's primary size converts the new currency total at
                            // the executed price, for example -2000 at 1.25 gives -1600, and that
                            // becomes the tracked primary position.
                            _QuantitaCambiata = QtaTOTInPortafoglio / ord.Prezzo_Eseguito;
                            _QuantitaCambiataSecondaValuta = QtaTOTInPortafoglio;
                            _QuantitaAttuale = _QuantitaCambiata;
                        }

                        var ordRebuild2 = new Order(ord.TradingSystem_ID, ord.TimeFrame, ord.BrokerID, ord.SignalType, ord.Data_Generazione_Segnale, ord.Data_Esecuzione_Segnale, ord.Sottostante,
                                                        ord.Prezzo_BID_AtSignalTime, ord.Prezzo_ASK_AtSignalTime, ord.Prezzo_LAST_AtSignalTime, ord.Prezzo_Eseguito, _QuantitaCambiata, ord.LotSize, brokerCommissionSecondoOrdeSplittato, ord.PValue, ord.BarIndex, _QuantitaCambiataSecondaValuta);

                        // Marks the opening half apart from the closing half, which shares its
                        // PreSplittedOrderNumber.
                        ordRebuild2._IsSecondSplitted = true;

                        ordRebuild.PreSplittedOrderNumber = PreSpl;
                        ordRebuild2.PreSplittedOrderNumber = PreSpl;
                        // The closing half is added before the opening half, so in the output
                        // sequence the position passes through flat.
                        OrderSplitted.Add(ordRebuild);
                        OrderSplitted.Add(ordRebuild2);

                    }
                    else
                    {
                        // Rebuilt from the source order's constructor arguments, with
                        // PreSplittedOrderNumber set on top.
                        var ordRebuild2 = new Order(ord.TradingSystem_ID, ord.TimeFrame, ord.BrokerID, ord.SignalType, ord.Data_Generazione_Segnale, ord.Data_Esecuzione_Segnale,
                                                    ord.Sottostante, ord.Prezzo_BID_AtSignalTime, ord.Prezzo_ASK_AtSignalTime, ord.Prezzo_LAST_AtSignalTime,
                                                    ord.Prezzo_Eseguito, ord.Quantita, ord.LotSize, ord.Commission, ord.PValue, ord.BarIndex, ord.QuantitaSecondaValuta) {PreSplittedOrderNumber =PreSpl};
                        OrderSplitted.Add(ordRebuild2);

                    }
                }

                // Both trackers advance after every order, whichever branch ran, so the next order
                // is compared with the position this one left.
                QtaTOTInPortafoglioNelloStanteDellOrdinePrecedente = QtaTOTInPortafoglio;
                _QuantitaPrecedente = _QuantitaAttuale;
                PreSpl += 1;


            }

            return OrderSplitted;
        }

        
        /// <summary>
        /// Backtests the orders of one underlying, trading system and timeframe. After filtering
        /// and splitting, index 0 of every result vector is seeded from the first split order and
        /// its bar, and each later order i computes vector[i] from vector[i-1]. CalcoliBase enables
        /// the position, profit and equity vectors. CalcoliAvanzati, which takes effect only
        /// together with CalcoliBase, adds the trade statistics, later Trade objects and their
        /// sub-orders. A final step values any position still open at the last bar, and the method
        /// returns a one-element result holding the end values.
        /// </summary>
        public BackTestResultsOptimizzer Calcola_ByTrade(string Sottostante, string TS_ID, TimeFrame TimeFrame_min, Guid Grafico_GUID, BeckTestEngineOptions cBeckTestEngineOptions, LinkedList<Order> Orders, bool ArchiviaGliOrdini)
        {


            //////  Splitto Ordini - Start  //////
            List<Order> OrdiniSplittati;
            BackTestResultsOptimizzer Risultati = null;


            // The underlying and system ID are matched with MyCompareTo and the timeframe with
            // equality. The input order is kept, so the running totals in SplittaOrdini and below
            // follow the sequence the orders arrive in.
            var FilteredOrders = Orders.Where(T => T.Sottostante.MyCompareTo(Sottostante) == true && T.TradingSystem_ID.MyCompareTo(TS_ID) && T.TimeFrame == TimeFrame_min).ToList();

            OrdiniSplittati = SplittaOrdini(FilteredOrders);
            // The split count is passed to the result constructor, so a sign flip that adds a
            // second order also adds one more index of results.
            Risultati = new BackTestResultsOptimizzer(OrdiniSplittati.Count, OrdiniSplittati, ItaretionMethod.ByExecutedOrders, TS_ID, TimeFrame_min, Grafico_GUID, _Quantity, _Amount, ArchiviaGliOrdini);

            //////  Splitto Ordini - End  //////


            var _Ordini = OrdiniSplittati;

            // This check runs after the result object is built; with no orders there is nothing to
            // seed index 0 from.
            if (_Ordini.Count == 0)
                throw new ArgumentException("TS non ha prodotto Ordini");

            // The last valid index. With a single order it is 0, the loop below does not run, and
            // only the seeding and the final step apply.
            int UltimoIndice = _Ordini.Count - 1;

            Order OrdineAttuale, UltimoOrdine;
            Bar BarraDaUsareCorrente;

            // The list is non-empty here and both indices are in range, so ElementAtOrDefault
            // returns real orders rather than defaults.
            OrdineAttuale = _Ordini.ElementAtOrDefault(0);
            UltimoOrdine = _Ordini.ElementAtOrDefault(UltimoIndice);


            //////  Valorizzo Vettori sui Risultati - Start  //////

            BarraDaUsareCorrente = Storico_Dati.SerieDati.Values[OrdineAttuale.BarIndex];
            // The bar is looked up by position among the series values, so BarIndex is a
            // zero-based position in the bar list, not a date key.
            if (BarraDaUsareCorrente == null)
            {
                // '#stato iniziale requisito 2, barra non trovata
                throw new Exception("C17: Barra Non Trovata ");
            }

            // Index 0 starts from the first order alone. The position equals its total quantity,
            // the carry price equals its execution price, and every realized and cumulative figure
            // starts at zero.
            Risultati._000_1_QuantitaTOTInPortafoglio[0] = OrdineAttuale.GetQuantitaTotale();
            Risultati._000_2_PrezzoMedioDiCarico[0] = OrdineAttuale.Prezzo_Eseguito;


            Risultati._000_3_CurrentPL[0] = 0;
            Risultati._000_4_QtaChiusura[0] = 0;
            Risultati._000_5_PValue[0] = OrdineAttuale.PValue;
            Risultati._000_6_QuantitaProgressivaChiusura[0] = 0;
            Risultati._000_7_PrezzoMedioDiChiusura[0] = 0;
            Risultati._000_8_ClosedTradeVector[0] = false;
            Risultati._000_9_1_ClosedTradeCount[0] = 0;
            Risultati._002_1_OpenPositionPL[0] = 0;

            Risultati._003_1_GrossProfit[0] = 0;
            Risultati._004_1_GrossLoss[0] = 0;

            Risultati._001_1_TotalNetProfit[0] = 0;
            // Equity starts at the initial capital, read back through the string property.
            Risultati._001_2_EquityLine[0] = CapitaleIniziale.ToSimpleDouble();
            Risultati._001_3_SMA_EquityLine[0] = 0;
            Risultati._001_4_EMA_EquityLine[0] = 0;

            // The first order always opens trade number 1. The open-trade counter therefore starts
            // at 1, and the trade's opening bar index is that order's bar.
            Risultati._005_1_TotalOpenedTrade[0] = 1;
            Risultati._005_1b_barIndex_aperturaCurrentTrade[0] = OrdineAttuale.BarIndex;
            Risultati._005_2_TotalTradeChangeDate[0] = OrdineAttuale.Data_Esecuzione_Segnale;
            Risultati._005_3_MaxQtaTOTInLastTrade[0] = Risultati._000_1_QuantitaTOTInPortafoglio[0];
            Risultati._005_4_ClosedPartialTradeVector[0] = false;
            // The high and low of the first bar seed the trade's extremes. Later indices pass
            // these back to fn_005_5 and fn_005_6 as the previous values.
            Risultati._005_5_H_Max[0] = BarraDaUsareCorrente.High;
            Risultati._005_6_L_Min[0] = BarraDaUsareCorrente.Low;
            Risultati._005_8_TimeInPartialTrade[0] = 0;
            Risultati._005_9_TradeDuration[0] = 0;
            Risultati._005_10_TotalDaysInStrategy[0] = 0;
            Risultati._005_11_ClosedSubTradeCount[0] = 0;
            Risultati._007_1_piramidingNumberWinningTrade[0] = 0;
            Risultati._007_2_NumberWinningBars[0] = 0;
            Risultati._007_3_TotalNumberWinningBars[0] = 0;
            Risultati._008_1_piramidingNumberLosingTrade[0] = 0;
            Risultati._008_2_NumberLosingBars[0] = 0;
            Risultati._008_3_TotalNumberLosingBars[0] = 0;
            Risultati._006_1_piramidingPercentProfitable[0] = 0;
            Risultati._009_1_piramidingLarghestWinningTrade[0] = 0;
            Risultati._010_1_piramidingLarghestLosingTrade[0] = 0;
            Risultati._011_1_piramidingAverageWinningTrade[0] = 0;
            Risultati._012_1_piramidingAverageLosingTrade[0] = 0;
            Risultati._013_1_piramidingRatioAvgWinAvgLoss[0] = 0;
            Risultati._014_1_piramidingConsecutiveWinnerTrade[0] = 0;
            Risultati._014_2_piramidingMaxConsecutiveWinner[0] = 0;
            Risultati._015_1_piramidingConsecutiveLoserTrade[0] = 0;
            Risultati._015_2_piramidingMaxConsecutiveLosers[0] = 0;
            Risultati._016_1_piramidingAvgNumBarsInWinners[0] = 0;
            Risultati._017_1_piramidingAvgNumBarsInLosers[0] = 0;
            // Ok, max dd all'inizio e' zero, verificato 09/09/2011
            if (Math.Abs(DateAndTime.DateDiff(DateInterval.Second, OrdineAttuale.Data_Esecuzione_Segnale, DateAndTime.DateAdd(DateInterval.Minute, (int)TimeFrame_min, BarraDaUsareCorrente.Date))) >= 2)
                Risultati._018_1_MaxIntradayDrowdown[0] = TernaryFunctions.IIfLazy(Risultati._000_1_QuantitaTOTInPortafoglio[0] > 0, (OrdineAttuale.Prezzo_Eseguito - Risultati._005_6_L_Min[0]) * OrdineAttuale.PValue * Risultati._000_1_QuantitaTOTInPortafoglio[0], (Risultati._005_5_H_Max[0] - OrdineAttuale.Prezzo_Eseguito) * OrdineAttuale.PValue * Risultati._000_1_QuantitaTOTInPortafoglio[0]);
            else
                Risultati._018_1_MaxIntradayDrowdown[0] = 0;
            Risultati._019_1_ProfictFactor[0] = 0;
            Risultati._020_1_MaxNumContractHeld[0] = OrdineAttuale.GetQuantitaTotale();
            // The value of the first position is taken as absolute; for example -2 * 50 * 100
            // gives 10000. It also seeds the running maximum on the next line.
            Risultati._021_1_ValoreInvestimento[0] = Math.Abs(OrdineAttuale.GetQuantitaTotale() * OrdineAttuale.PValue * OrdineAttuale.Prezzo_Eseguito);
            Risultati._021_2_maxValoreInvestimento[0] = Risultati._021_1_ValoreInvestimento[0];  // max valore dell'investimento  #ok
            // The required account size starts at the raw capital field.
            Risultati._021_3_AccountSizeRequired[0] = _CapitaleIniziale;
            Risultati._022_1_ReturnOnAccount[0] = 0;
            Risultati._023_1_percProfit[0] = 0;
            Risultati._023_2_percProfitTRADE[0] = 0;
            Risultati._024_1_CumProfit[0] = 0;
            // Run-up uses the favourable extreme of the first bar: the high for a long and the low
            // for a short, with the short quantity negated. Example: short -2 at 100, low 97,
            // PValue 50 gives (100 - 97) * 50 * 2 = 300.
            Risultati._025_1_RunUp[0] = TernaryFunctions.IIfLazy(Risultati._000_1_QuantitaTOTInPortafoglio[0] > 0, (Risultati._005_5_H_Max[0] - OrdineAttuale.Prezzo_Eseguito) * OrdineAttuale.PValue * Risultati._000_1_QuantitaTOTInPortafoglio[0], (OrdineAttuale.Prezzo_Eseguito - Risultati._005_6_L_Min[0]) * OrdineAttuale.PValue * (-Risultati._000_1_QuantitaTOTInPortafoglio[0]));
            // Drawdown at index 0 copies the intraday drawdown set above. That value is zero when
            // the first order executes within 2 seconds of the bar's end, which is the bar Date
            // plus the timeframe in minutes; otherwise it is priced against the bar's extreme.
            // Example: long 2 at 100, bar low 98, PValue 50, a 10:00 bar on 5 minutes and a fill
            // at 10:02 (180 s from 10:05) give (100 - 98) * 50 * 2 = 200.
            Risultati._026_1_DrowDown[0] = Risultati._018_1_MaxIntradayDrowdown[0];
            Risultati._027_1_EntryEfficiency[0] = 0;
            Risultati._028_1_ExitEfficiency[0] = 0;
            Risultati._029_1_TotalEfficyency[0] = 0;
            // Commission paid starts with the first order's commission; each later index adds its
            // order's commission through fn_031_1.
            Risultati._031_1_CommissionPaid[0] = OrdineAttuale.Commission;
            // ------------------------------ 
            // ' 'Se (nel senso della Funzione Request) sono nel ciclo del TradeOrdinale=1
            // ' 'OPPURE se si e' chiuso un trade
            // ' 	' - Creo Nuovo Oggetto Trade
            // ' 	' - Assegno un numero progressivo TradeNum
            // ' 	' - Lo aggiungo alla class Backtest Risultati

            var Trade = new Trade(Risultati._Trades.Count + 1, OrdineAttuale.TradingSystem_ID, OrdineAttuale.Sottostante, (int)OrdineAttuale.TimeFrame);
            // Trade numbers run from 1 in creation order, taken from the current count of _Trades.
            Risultati._Trades.Add(Trade);


            // The first sub-order records the seeded index-0 values. Unlike the sub-orders built
            // in the loop, it sets neither BarIndex nor PreSplittedOrderNumber.
            var subOrder = new SubOrder
            {
                Contracts = OrdineAttuale.Quantita,
                CumProfit = Risultati._024_1_CumProfit[0],
                Date = OrdineAttuale.Data_Esecuzione_Segnale,
                DrawDown = Risultati._026_1_DrowDown[0],
                NumeroTrade = Trade.TradeNum,
                OrderType = OrdineAttuale.SignalType,
                PercProfit = Risultati._023_1_percProfit[0],
                Price = OrdineAttuale.Prezzo_Eseguito,
                Profit = Risultati._000_3_CurrentPL[0],
                RunUp = Risultati._025_1_RunUp[0],
                SubOrderNumember = Trade.LinkedSubOrder.Count + 1,
                Commissione = OrdineAttuale.Commission,
                CumulatedCommission = Risultati._031_1_CommissionPaid[0],
                ContractsSecondaryCurrency = OrdineAttuale.QuantitaSecondaValuta
            };

            Trade.LinkedSubOrder.Add(subOrder);
            // All-trade commission starts with the first order's commission. The branch below puts
            // the same amount on the long or short side and zero on the other.
            Risultati._003_2_AllTradeCommission[0] = OrdineAttuale.Commission;



            // IsLongTrade is read after the first sub-order has been added, so the trade already
            // holds the order its direction comes from.
            if (Trade.IsLongTrade)
            {
                Risultati._003_3_LongTradeCommission[0] = OrdineAttuale.Commission;
                Risultati._003_4_ShortTradeCommission[0] = 0;
            }
            else
            {
                Risultati._003_4_ShortTradeCommission[0] = OrdineAttuale.Commission;
                Risultati._003_3_LongTradeCommission[0] = 0;
            }

            // ------------------------------ 
            Risultati._500_1_NumberWinningTrade[0] = 0;
            Risultati._501_1_LargestWinningTrade[0] = 0;
            Risultati._502_1_AverageWinningTrade[0] = 0;
            Risultati._503_1_RatioAvgWinAvgLoss[0] = 0;
            Risultati._504_1_ConsecutiveWinner[0] = 0;
            Risultati._504_2_MaxConsecutiveWinner[0] = 0;
            Risultati._505_1_AvgNumBarsInWinners[0] = 0;
            Risultati._506_1_PercentProfitable[0] = 0;

            Risultati._500_2_NumberLosingTrade[0] = 0;
            Risultati._508_1_LargestLosingTrade[0] = 0;
            Risultati._502_2_AveragLoosingTrade[0] = 0;
            Risultati._510_1_AverageTrade[0] = 0;
            Risultati._511_1_ConsecutiveLoserTrade[0] = 0;
            Risultati._511_2_MaxConsecutiveLosers[0] = 0;
            Risultati._512_1_AvgNumBarsInLosers[0] = 0;
            ///////  Valorizzo Vettori sui Risultati - End  //////
            int bNumero_di_ordine;
            // Starts at 1 because every step reads index i-1, and runs up to and including the
            // last index.
            for (bNumero_di_ordine = 1; bNumero_di_ordine <= UltimoIndice; bNumero_di_ordine++)
            {
                // True only for the last order; fn_005_5 and fn_005_6 receive it.
                bool Ultimo = bNumero_di_ordine == UltimoIndice;
                OrdineAttuale = _Ordini.ElementAtOrDefault(bNumero_di_ordine);


                // -- Fase 2. aggiorno 
                BarraDaUsareCorrente = Storico_Dati.SerieDati.Values[OrdineAttuale.BarIndex];
                // A missing bar skips the whole index. Its vectors keep their initial values, and
                // the next order reads those as its previous state.
                if (BarraDaUsareCorrente == null)
                    continue;


                // Basic block. Each vector comes from a FUNCTs call on earlier elements and the
                // current order, in dependency order: quantity first, then carry price, realized
                // profit, closing figures, open profit, gross figures, commission, net profit and
                // equity. Moving a line ahead of a vector it reads at index i would hand it a
                // value not yet computed.
                if ((cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase)
                {
                    // 1.  vettore con la quantità in portafoglio
                    Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine] = FUNCTs.fn_000_1_QtaTotalePortafoglio(Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine - 1], OrdineAttuale.Quantita, OrdineAttuale.LotSize);
                    // 2.  PM Carico
                    Risultati._000_2_PrezzoMedioDiCarico[bNumero_di_ordine] = FUNCTs.fn_000_2_PrezzoMedioDiCarico(OrdineAttuale.PValue, Risultati._000_2_PrezzoMedioDiCarico[bNumero_di_ordine - 1], OrdineAttuale.Prezzo_Eseguito, Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine - 1], Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine]);
                    // 3.  PL Realizzato
                    Risultati._000_3_CurrentPL[bNumero_di_ordine] = FUNCTs.fn_000_3_CurrentPL(Risultati._000_2_PrezzoMedioDiCarico[bNumero_di_ordine - 1], OrdineAttuale.Prezzo_Eseguito, Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine - 1], Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine], OrdineAttuale.PValue);
                    // 4.  Qta di Chiusura ( Solo Su uscita/(chiusura totale/parziale) )
                    Risultati._000_4_QtaChiusura[bNumero_di_ordine] = FUNCTs.fn_000_4_QtaChiusura(Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine - 1], OrdineAttuale.Quantita, OrdineAttuale.LotSize);
                    // 5.  PValue
                    Risultati._000_5_PValue[bNumero_di_ordine] = FUNCTs.fn_000_5_PValue(OrdineAttuale.PValue);
                    // 6. Qta Totale Chiusa
                    Risultati._000_6_QuantitaProgressivaChiusura[bNumero_di_ordine] = FUNCTs.fn_000_6_QuantitaProgressivaChiusura(Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine], Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine - 1], OrdineAttuale.GetQuantitaTotale(), Risultati._000_6_QuantitaProgressivaChiusura[bNumero_di_ordine - 1]);
                    // 7.  Prezzo Medio di Chiusura
                    Risultati._000_7_PrezzoMedioDiChiusura[bNumero_di_ordine] = FUNCTs.fn_000_7_PrezzoMedioDiChiusura(Risultati._000_6_QuantitaProgressivaChiusura[bNumero_di_ordine - 1], Risultati._000_7_PrezzoMedioDiChiusura[bNumero_di_ordine - 1], OrdineAttuale.GetQuantitaTotale(), OrdineAttuale.Prezzo_Eseguito, Risultati._000_6_QuantitaProgressivaChiusura[bNumero_di_ordine]);
                    // 8. Qta in Portafoglio  - Qta in Portaafoglio Precedente = ClosedTradeVector

                    Risultati._000_8_ClosedTradeVector[bNumero_di_ordine] = FUNCTs.fn_000_8_ClosedTradeVector(Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine], Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine - 1]);
                    // 9.1 							
                    Risultati._000_9_1_ClosedTradeCount[bNumero_di_ordine] = FUNCTs.fn_000_9_1_ClosedTradeCount(Risultati._000_8_ClosedTradeVector[bNumero_di_ordine], Risultati._000_8_ClosedTradeVector[bNumero_di_ordine] == true ? -1 : 0);
                    // The closed flag for the count call above is turned into -1 when the trade
                    // closed and 0 otherwise, the Visual Basic numeric value of True. The same
                    // conversion is used for fn_508_1 and fn_510_1.
                    Risultati._000_9_ClosedTradeDate[bNumero_di_ordine] = FUNCTs.fn_000_9_ClosedTradeDate(Risultati._000_8_ClosedTradeVector[bNumero_di_ordine], OrdineAttuale.Data_Esecuzione_Segnale, Risultati._000_9_ClosedTradeDate[bNumero_di_ordine - 1]);

                    // 11. PL aperto

                    Risultati._002_1_OpenPositionPL[bNumero_di_ordine] = FUNCTs.fn_002_1_OpenPositionPL(Convert.ToDouble(BarraDaUsareCorrente.Close), Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine], Risultati._000_2_PrezzoMedioDiCarico[bNumero_di_ordine], OrdineAttuale.PValue);

                    // Gross profit and gross loss receive the same realized figure at i, and each
                    // builds on its own previous element.
                    Risultati._003_1_GrossProfit[bNumero_di_ordine] = FUNCTs.fn_003_1_GrossProfit(Risultati._003_1_GrossProfit[bNumero_di_ordine - 1], Risultati._000_3_CurrentPL[bNumero_di_ordine]);
                    // 10. Gross Loss	-  Perdite Totali , Utili Totali,  Utile Netto,Cumulative dei ctratti Tzax/Tzin ,
                    Risultati._004_1_GrossLoss[bNumero_di_ordine] = FUNCTs.fn_004_1_GrossLoss(Risultati._004_1_GrossLoss[bNumero_di_ordine - 1], Risultati._000_3_CurrentPL[bNumero_di_ordine]);

                    // Cumulative commission must be computed before net profit, which reads it at
                    // the same index.
                    Risultati._031_1_CommissionPaid[bNumero_di_ordine] = FUNCTs.fn_031_1_CommissionPaid(OrdineAttuale.Commission, Risultati._031_1_CommissionPaid[bNumero_di_ordine - 1]);
                    // Net profit is formed from gross loss, gross profit and the cumulative
                    // commission at this index.
                    Risultati._001_1_TotalNetProfit[bNumero_di_ordine] = FUNCTs.fn_001_1_TotalNetProfit(Risultati._004_1_GrossLoss[bNumero_di_ordine], Risultati._003_1_GrossProfit[bNumero_di_ordine], Risultati._031_1_CommissionPaid[bNumero_di_ordine]);

                    // equityline
                    Risultati._001_2_EquityLine[bNumero_di_ordine] = FUNCTs.fn_001_2_EquityLine(Risultati._001_1_TotalNetProfit[bNumero_di_ordine], CapitaleIniziale.ToSimpleDouble());
                    // The moving averages receive the whole equity vector plus the current index,
                    // so only elements up to i hold values of this run.
                    Risultati._001_3_SMA_EquityLine[bNumero_di_ordine] = FUNCTs.fn_001_3_SMA_EquityLine(Risultati._001_2_EquityLine, bNumero_di_ordine);
                    // The EMA also receives its own vector, so it can build on its earlier
                    // elements.
                    Risultati._001_4_EMA_EquityLine[bNumero_di_ordine] = FUNCTs.fn_001_4_EMA_EquityLine(Risultati._001_4_EMA_EquityLine, Risultati._001_2_EquityLine, bNumero_di_ordine);
                }


                // di seguito i vettori che calcolo solo se richiesti dai flag  
                if ((cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase && (cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliAvanzati) == BeckTestEngineOptions.CalcoliAvanzati)
                {
                    // Advanced block; it needs both flags because it reads the basic vectors at i.
                    // The open-trade counter is computed first, because the opening bar index, the
                    // trade change date, the high and low, and the Trade creation below all
                    // compare it with its value at i-1.
                    Risultati._005_1_TotalOpenedTrade[bNumero_di_ordine] = FUNCTs.fn_005_1_TotalOpenedTrade_Ver2(Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine - 1], Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine], Risultati._005_1_TotalOpenedTrade[bNumero_di_ordine - 1]);
                    // Receives both counter values, the current BarIndex and the previous opening
                    // bar index, all cast to int.
                    Risultati._005_1b_barIndex_aperturaCurrentTrade[bNumero_di_ordine] = FUNCTs.fn_005_2_BarIndexApertura((int)Risultati._005_1_TotalOpenedTrade[bNumero_di_ordine], (int)Risultati._005_1_TotalOpenedTrade[bNumero_di_ordine - 1], OrdineAttuale.BarIndex, (int)Risultati._005_1b_barIndex_aperturaCurrentTrade[bNumero_di_ordine - 1]);
                    Risultati._005_2_TotalTradeChangeDate[bNumero_di_ordine] = FUNCTs.fn_005_2_TotalTradeChangedDate(Risultati._005_1_TotalOpenedTrade[bNumero_di_ordine - 1], Risultati._005_1_TotalOpenedTrade[bNumero_di_ordine], Risultati._005_2_TotalTradeChangeDate[bNumero_di_ordine - 1], OrdineAttuale.Data_Esecuzione_Segnale);
                    // The largest position in the current trade depends on both positions and both
                    // counter values, so it must follow the counter line.
                    Risultati._005_3_MaxQtaTOTInLastTrade[bNumero_di_ordine] = FUNCTs.fn_005_3_MaxQtaTOTInCurrentTrade(Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine - 1], Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine], Risultati._005_1_TotalOpenedTrade[bNumero_di_ordine - 1], Risultati._005_1_TotalOpenedTrade[bNumero_di_ordine], Risultati._005_3_MaxQtaTOTInLastTrade[bNumero_di_ordine - 1]);
                    // The partial-close flag depends only on the positions at i-1 and i; the high,
                    // low, run-up, drawdown and streak calls below read it.
                    Risultati._005_4_ClosedPartialTradeVector[bNumero_di_ordine] = FUNCTs.fn_005_4_ClosedPartialTradeVector(Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine - 1], Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine]);
                    // The high and low of the current trade receive the whole bar series, the
                    // trade's opening bar index and the current BarIndex, together with the
                    // current Close and the last-order flag.
                    Risultati._005_5_H_Max[bNumero_di_ordine] = FUNCTs.fn_005_5_H_Max(Risultati._005_1_TotalOpenedTrade[bNumero_di_ordine], Risultati._005_1_TotalOpenedTrade[bNumero_di_ordine - 1], Risultati._005_4_ClosedPartialTradeVector[bNumero_di_ordine], Storico_Dati.SerieDati, Risultati._005_2_TotalTradeChangeDate[bNumero_di_ordine], OrdineAttuale.Data_Esecuzione_Segnale, Risultati._005_5_H_Max[bNumero_di_ordine - 1], (double)BarraDaUsareCorrente.Close, Ultimo, (int)Risultati._005_1b_barIndex_aperturaCurrentTrade[bNumero_di_ordine], OrdineAttuale.BarIndex);
                    Risultati._005_6_L_Min[bNumero_di_ordine] = FUNCTs.fn_005_6_L_Min(Risultati._005_1_TotalOpenedTrade[bNumero_di_ordine], Risultati._005_1_TotalOpenedTrade[bNumero_di_ordine - 1], Risultati._005_4_ClosedPartialTradeVector[bNumero_di_ordine], Storico_Dati.SerieDati, Risultati._005_2_TotalTradeChangeDate[bNumero_di_ordine], OrdineAttuale.Data_Esecuzione_Segnale, Risultati._005_6_L_Min[bNumero_di_ordine - 1], (double)BarraDaUsareCorrente.Close, Ultimo, (int)Risultati._005_1b_barIndex_aperturaCurrentTrade[bNumero_di_ordine], OrdineAttuale.BarIndex);
                    Risultati._005_7_ClosedPartialTradeDates[bNumero_di_ordine] = FUNCTs.fn_005_7_ClosedPartialTradeDates(Risultati._005_4_ClosedPartialTradeVector[bNumero_di_ordine], OrdineAttuale.Data_Esecuzione_Segnale);
                    // Time in a partial trade and trade duration both measure from the trade
                    // change date at i-1, so they use the start of the trade this order belongs
                    // to.
                    Risultati._005_8_TimeInPartialTrade[bNumero_di_ordine] = FUNCTs.fn_005_8_TimeInPartialTrade(Risultati._005_2_TotalTradeChangeDate[bNumero_di_ordine - 1], Risultati._005_7_ClosedPartialTradeDates[bNumero_di_ordine]);
                    Risultati._005_9_TradeDuration[bNumero_di_ordine] = FUNCTs.fn_005_9_TradeDuration(Risultati._005_2_TotalTradeChangeDate[bNumero_di_ordine - 1], Risultati._000_9_ClosedTradeDate[bNumero_di_ordine], Risultati._000_8_ClosedTradeVector[bNumero_di_ordine]);
                    // Total days accumulate the trade duration at i onto the previous total.
                    Risultati._005_10_TotalDaysInStrategy[bNumero_di_ordine] = FUNCTs.fn_005_10_TotalDaysInStrategy(Risultati._005_10_TotalDaysInStrategy[bNumero_di_ordine - 1], Risultati._005_9_TradeDuration[bNumero_di_ordine]);
                    Risultati._005_11_ClosedSubTradeCount[bNumero_di_ordine] = FUNCTs.fn_005_11_ClosedSubTradeCount(Risultati._005_4_ClosedPartialTradeVector[bNumero_di_ordine], (int)Risultati._005_11_ClosedSubTradeCount[bNumero_di_ordine - 1]);
                    // Winning and losing counts are driven by the realized profit at i. The bar
                    // counts then use the counts at i-1 and i together with the trade change date
                    // and the series.
                    Risultati._007_1_piramidingNumberWinningTrade[bNumero_di_ordine] = FUNCTs.fn_007_1_piramidingNumberWinningTrade((int)Risultati._007_1_piramidingNumberWinningTrade[bNumero_di_ordine - 1], Risultati._000_3_CurrentPL[bNumero_di_ordine]);
                    Risultati._007_2_NumberWinningBars[bNumero_di_ordine] = FUNCTs.fn_007_2_NumberWinningBars((int)Risultati._007_1_piramidingNumberWinningTrade[bNumero_di_ordine - 1], Risultati._007_1_piramidingNumberWinningTrade[bNumero_di_ordine], Risultati._005_2_TotalTradeChangeDate[bNumero_di_ordine - 1], OrdineAttuale.Data_Esecuzione_Segnale, Storico_Dati);
                    Risultati._007_3_TotalNumberWinningBars[bNumero_di_ordine] = FUNCTs.fn_007_3_TotalNumberWinningBars((int)Risultati._007_2_NumberWinningBars[bNumero_di_ordine - 1], Risultati._007_2_NumberWinningBars[bNumero_di_ordine]);
                    Risultati._008_1_piramidingNumberLosingTrade[bNumero_di_ordine] = FUNCTs.fn_008_1_piramidingNumberLoosingTrade((int)Risultati._008_1_piramidingNumberLosingTrade[bNumero_di_ordine - 1], Risultati._000_3_CurrentPL[bNumero_di_ordine]);
                    Risultati._008_2_NumberLosingBars[bNumero_di_ordine] = FUNCTs.fn_008_2_NumberLosingBars((int)Risultati._008_1_piramidingNumberLosingTrade[bNumero_di_ordine - 1], Risultati._008_1_piramidingNumberLosingTrade[bNumero_di_ordine], Risultati._005_2_TotalTradeChangeDate[bNumero_di_ordine - 1], OrdineAttuale.Data_Esecuzione_Segnale, Storico_Dati);
                    Risultati._008_3_TotalNumberLosingBars[bNumero_di_ordine] = FUNCTs.fn_008_3_TotalNumberLosingBars((int)Risultati._008_2_NumberLosingBars[bNumero_di_ordine - 1], Risultati._008_2_NumberLosingBars[bNumero_di_ordine]);
                    Risultati._006_1_piramidingPercentProfitable[bNumero_di_ordine] = FUNCTs.fn_006_1_piramidingPercentProfitable(Risultati._007_1_piramidingNumberWinningTrade[bNumero_di_ordine], Risultati._000_9_1_ClosedTradeCount[bNumero_di_ordine]);
                    Risultati._009_1_piramidingLarghestWinningTrade[bNumero_di_ordine] = FUNCTs.fn_009_1_piramidingLargestWinningTrade(Risultati._009_1_piramidingLarghestWinningTrade[bNumero_di_ordine - 1], Risultati._000_3_CurrentPL[bNumero_di_ordine]);
                    Risultati._010_1_piramidingLarghestLosingTrade[bNumero_di_ordine] = FUNCTs.fn_010_1_piramidingLargestLosingTrade(Risultati._010_1_piramidingLarghestLosingTrade[bNumero_di_ordine - 1], Risultati._000_3_CurrentPL[bNumero_di_ordine]);
                    // The average winning and losing figures divide the gross values by the counts
                    // at i, so they follow both the basic block and the count lines.
                    Risultati._011_1_piramidingAverageWinningTrade[bNumero_di_ordine] = FUNCTs.fn_011_1_piramidingAverageWinningTrade(Risultati._003_1_GrossProfit[bNumero_di_ordine], Risultati._007_1_piramidingNumberWinningTrade[bNumero_di_ordine]);
                    Risultati._012_1_piramidingAverageLosingTrade[bNumero_di_ordine] = FUNCTs.fn_012_1_piramidingAverageLosingTrade(Risultati._004_1_GrossLoss[bNumero_di_ordine], Risultati._008_1_piramidingNumberLosingTrade[bNumero_di_ordine]);
                    Risultati._013_1_piramidingRatioAvgWinAvgLoss[bNumero_di_ordine] = FUNCTs.fn_013_1_piramidingRatioAvgWinAvgLoss(Risultati._011_1_piramidingAverageWinningTrade[bNumero_di_ordine], Risultati._012_1_piramidingAverageLosingTrade[bNumero_di_ordine]);
                    // The winning and losing streaks receive the realized profit at i, the
                    // previous streak and the partial-close flag. The maxima then compare each new
                    // streak with the previous maximum.
                    Risultati._014_1_piramidingConsecutiveWinnerTrade[bNumero_di_ordine] = FUNCTs.fn_014_1_piramidingConsecutiveWinnerTrade(Risultati._000_3_CurrentPL[bNumero_di_ordine], (int)Risultati._014_1_piramidingConsecutiveWinnerTrade[bNumero_di_ordine - 1], Risultati._005_4_ClosedPartialTradeVector[bNumero_di_ordine]);
                    Risultati._014_2_piramidingMaxConsecutiveWinner[bNumero_di_ordine] = FUNCTs.fn_014_2_piramidingMaxConsecutiveWinner((int)Risultati._014_1_piramidingConsecutiveWinnerTrade[bNumero_di_ordine], (int)Risultati._014_2_piramidingMaxConsecutiveWinner[bNumero_di_ordine - 1]);
                    Risultati._015_1_piramidingConsecutiveLoserTrade[bNumero_di_ordine] = FUNCTs.fn_015_1_piramidingConsecutiveLoserTrade(Risultati._000_3_CurrentPL[bNumero_di_ordine], (int)Risultati._015_1_piramidingConsecutiveLoserTrade[bNumero_di_ordine - 1], Risultati._005_4_ClosedPartialTradeVector[bNumero_di_ordine]);
                    Risultati._015_2_piramidingMaxConsecutiveLosers[bNumero_di_ordine] = FUNCTs.fn_015_2_piramidingMaxConsecutiveLosers((int)Risultati._015_1_piramidingConsecutiveLoserTrade[bNumero_di_ordine], (int)Risultati._015_2_piramidingMaxConsecutiveLosers[bNumero_di_ordine - 1]);
                    Risultati._016_1_piramidingAvgNumBarsInWinners[bNumero_di_ordine] = FUNCTs.fn_016_1_piramidingAvgNumBarsInWinners(Risultati._007_1_piramidingNumberWinningTrade[bNumero_di_ordine - 1], Risultati._007_1_piramidingNumberWinningTrade[bNumero_di_ordine], Risultati._016_1_piramidingAvgNumBarsInWinners[bNumero_di_ordine - 1], Risultati._007_3_TotalNumberWinningBars[bNumero_di_ordine]);
                    Risultati._017_1_piramidingAvgNumBarsInLosers[bNumero_di_ordine] = FUNCTs.fn_017_1_piramidingAvgNumBarsInLosers(Risultati._008_1_piramidingNumberLosingTrade[bNumero_di_ordine - 1], Risultati._008_1_piramidingNumberLosingTrade[bNumero_di_ordine], Risultati._017_1_piramidingAvgNumBarsInLosers[bNumero_di_ordine - 1], Risultati._008_3_TotalNumberLosingBars[bNumero_di_ordine]);
                    // Intraday drawdown takes the position before this order (i-1) but the carry
                    // price after it (i), together with the trade's high and low at i.
                    Risultati._018_1_MaxIntradayDrowdown[bNumero_di_ordine] = FUNCTs.fn_018_1_MaxIntradayDrowdown(Risultati._005_6_L_Min[bNumero_di_ordine], Risultati._005_5_H_Max[bNumero_di_ordine], Risultati._000_2_PrezzoMedioDiCarico[bNumero_di_ordine], Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine - 1], OrdineAttuale.PValue, Risultati._018_1_MaxIntradayDrowdown[bNumero_di_ordine - 1], OrdineAttuale.SignalType, OrdineAttuale.Prezzo_Eseguito);
                    Risultati._019_1_ProfictFactor[bNumero_di_ordine] = FUNCTs.fn_019_1_ProfictFactor(Risultati._003_1_GrossProfit[bNumero_di_ordine], Risultati._004_1_GrossLoss[bNumero_di_ordine]);
                    // The largest position held so far compares its previous value with the
                    // largest position of the current trade.
                    Risultati._020_1_MaxNumContractHeld[bNumero_di_ordine] = FUNCTs.fn_020_1_MaxNumContractHeld(Risultati._020_1_MaxNumContractHeld[bNumero_di_ordine - 1], Risultati._005_3_MaxQtaTOTInLastTrade[bNumero_di_ordine]);
                    Risultati._021_1_ValoreInvestimento[bNumero_di_ordine] = FUNCTs.fn_021_1_ValoreInvestimento(Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine], Risultati._000_2_PrezzoMedioDiCarico[bNumero_di_ordine], OrdineAttuale.PValue);
                    Risultati._021_2_maxValoreInvestimento[bNumero_di_ordine] = FUNCTs.fn_021_2_maxValoreInvestimento(Risultati._021_2_maxValoreInvestimento[bNumero_di_ordine - 1], Risultati._021_1_ValoreInvestimento[bNumero_di_ordine]);
                    // Return on account reads both drawdown and net profit at i, so it must run
                    // after both.
                    Risultati._022_1_ReturnOnAccount[bNumero_di_ordine] = FUNCTs.fn_022_1_ReturnOnAccount(Risultati._018_1_MaxIntradayDrowdown[bNumero_di_ordine], Risultati._001_1_TotalNetProfit[bNumero_di_ordine]);
                    // Percent profit uses the position at i-1 and the carry price at i. The
                    // whole-trade figure uses the carry price and the average closing price at i.
                    Risultati._023_1_percProfit[bNumero_di_ordine] = FUNCTs.fn_023_1_percprofit(Risultati._005_4_ClosedPartialTradeVector[bNumero_di_ordine], OrdineAttuale.Prezzo_Eseguito, Risultati._000_2_PrezzoMedioDiCarico[bNumero_di_ordine], Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine - 1]);
                    Risultati._023_2_percProfitTRADE[bNumero_di_ordine] = FUNCTs.fn_023_2_percprofitTRADE(Risultati._000_2_PrezzoMedioDiCarico[bNumero_di_ordine], Risultati._000_7_PrezzoMedioDiChiusura[bNumero_di_ordine], Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine]);
                    Risultati._024_1_CumProfit[bNumero_di_ordine] = FUNCTs.fn_024_1_CumProfit(Risultati._024_1_CumProfit[bNumero_di_ordine - 1], Risultati._000_3_CurrentPL[bNumero_di_ordine]);
                    // Per-order run-up and drawdown use the carry price and point value at i-1,
                    // together with the closing quantity and the trade extremes at i.
                    Risultati._025_1_RunUp[bNumero_di_ordine] = FUNCTs.fn_025_1_RunUp(Risultati._005_4_ClosedPartialTradeVector[bNumero_di_ordine], Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine - 1], Risultati._005_5_H_Max[bNumero_di_ordine], Risultati._005_6_L_Min[bNumero_di_ordine], Risultati._000_2_PrezzoMedioDiCarico[bNumero_di_ordine - 1], Risultati._000_4_QtaChiusura[bNumero_di_ordine], Risultati._000_5_PValue[bNumero_di_ordine - 1], OrdineAttuale.SignalType, OrdineAttuale.Prezzo_Eseguito);
                    Risultati._026_1_DrowDown[bNumero_di_ordine] = FUNCTs.fn_026_1_DrowDown(Risultati._005_4_ClosedPartialTradeVector[bNumero_di_ordine], Risultati._000_1_QuantitaTOTInPortafoglio[bNumero_di_ordine - 1], Risultati._005_5_H_Max[bNumero_di_ordine], Risultati._005_6_L_Min[bNumero_di_ordine], Risultati._000_2_PrezzoMedioDiCarico[bNumero_di_ordine - 1], Risultati._000_4_QtaChiusura[bNumero_di_ordine], Risultati._000_5_PValue[bNumero_di_ordine - 1], OrdineAttuale.SignalType, OrdineAttuale.Prezzo_Eseguito);
                    Risultati._021_3_AccountSizeRequired[bNumero_di_ordine] = Conversions.ToDouble(FUNCTs.fn_021_3_AccountSizeRequired(CapitaleIniziale.ToSimpleDouble(), Risultati._001_1_TotalNetProfit[bNumero_di_ordine], Risultati._026_1_DrowDown[bNumero_di_ordine], Risultati._021_3_AccountSizeRequired[bNumero_di_ordine - 1]));
                    Risultati._027_1_EntryEfficiency[bNumero_di_ordine] = FUNCTs.fn_027_1_EntryEfficiency(Risultati._000_8_ClosedTradeVector[bNumero_di_ordine], Risultati._000_4_QtaChiusura[bNumero_di_ordine], Risultati._005_5_H_Max[bNumero_di_ordine], Risultati._005_6_L_Min[bNumero_di_ordine], Risultati._000_2_PrezzoMedioDiCarico[bNumero_di_ordine]);
                    Risultati._028_1_ExitEfficiency[bNumero_di_ordine] = FUNCTs.fn_028_1_ExitEfficiency(Risultati._000_8_ClosedTradeVector[bNumero_di_ordine], Risultati._000_6_QuantitaProgressivaChiusura[bNumero_di_ordine], Risultati._005_5_H_Max[bNumero_di_ordine], Risultati._005_6_L_Min[bNumero_di_ordine], Risultati._000_7_PrezzoMedioDiChiusura[bNumero_di_ordine]);
                    // Total efficiency combines the entry and exit efficiencies of this index, so
                    // it must follow them.
                    Risultati._029_1_TotalEfficyency[bNumero_di_ordine] = FUNCTs.fn_029_1_TotalEfficyency(Risultati._027_1_EntryEfficiency[bNumero_di_ordine], Risultati._028_1_ExitEfficiency[bNumero_di_ordine]);


                    // A rise in the open-trade counter starts a new Trade. The variable Trade then
                    // points to it, so this and every later sub-order attaches to it until the
                    // next rise.
                    if (Risultati._005_1_TotalOpenedTrade[bNumero_di_ordine] > Risultati._005_1_TotalOpenedTrade[bNumero_di_ordine - 1])
                    {
                        Trade = new Trade(Risultati._Trades.Count + 1, OrdineAttuale.TradingSystem_ID, OrdineAttuale.Sottostante, (int)OrdineAttuale.TimeFrame);
                        Risultati._Trades.Add(Trade);
                    }

                    SubOrder subOrderLastTrade;

                    // Each split order becomes one sub-order of the current trade. Sub-orders are
                    // numbered from 1 within the trade and carry the source order's
                    // PreSplittedOrderNumber.
                    subOrderLastTrade = new SubOrder
                    {
                        Contracts = OrdineAttuale.Quantita,
                        BarIndex = OrdineAttuale.BarIndex,
                        CumProfit = Risultati._024_1_CumProfit[bNumero_di_ordine],
                        Date = OrdineAttuale.Data_Esecuzione_Segnale,
                        DrawDown = Risultati._026_1_DrowDown[bNumero_di_ordine],
                        NumeroTrade = Trade.TradeNum,
                        OrderType = OrdineAttuale.SignalType,
                        PercProfit = Risultati._023_1_percProfit[bNumero_di_ordine],
                        Price = OrdineAttuale.Prezzo_Eseguito,
                        Profit = Risultati._000_3_CurrentPL[bNumero_di_ordine],
                        RunUp = Risultati._025_1_RunUp[bNumero_di_ordine],
                        SubOrderNumember = Trade.LinkedSubOrder.Count + 1,
                        Commissione = OrdineAttuale.Commission,
                        PreSplittedOrderNumber = OrdineAttuale.PreSplittedOrderNumber,
                        CumulatedCommission = Risultati._031_1_CommissionPaid[bNumero_di_ordine],
                        ContractsSecondaryCurrency = OrdineAttuale.QuantitaSecondaValuta
                    };

                    Trade.LinkedSubOrder.Add(subOrderLastTrade);
                    // Commission vectors accumulate only inside this block, so when
                    // CalcoliAvanzati is off they keep their initial values from index 1 onward.
                    Risultati._003_2_AllTradeCommission[bNumero_di_ordine] = Risultati._003_2_AllTradeCommission[bNumero_di_ordine - 1] + OrdineAttuale.Commission;

                    // The direction of the trade that now holds the order decides which side's
                    // total grows; the other side carries its previous value forward.
                    if (Trade.IsLongTrade)
                    {
                        Risultati._003_3_LongTradeCommission[bNumero_di_ordine] = Risultati._003_3_LongTradeCommission[bNumero_di_ordine - 1] + OrdineAttuale.Commission;
                        Risultati._003_4_ShortTradeCommission[bNumero_di_ordine] = Risultati._003_4_ShortTradeCommission[bNumero_di_ordine - 1];
                    }
                    else
                    {
                        Risultati._003_4_ShortTradeCommission[bNumero_di_ordine] = Risultati._003_4_ShortTradeCommission[bNumero_di_ordine - 1] + OrdineAttuale.Commission;
                        Risultati._003_3_LongTradeCommission[bNumero_di_ordine] = Risultati._003_3_LongTradeCommission[bNumero_di_ordine - 1];
                    }


                    // Trade statistics are computed only on an order that closes the trade. They
                    // use the whole-trade percent and the efficiencies from this index.
                    if (Risultati._000_8_ClosedTradeVector[bNumero_di_ordine])
                        Trade.Calcola(Risultati._023_2_percProfitTRADE[bNumero_di_ordine], Risultati._027_1_EntryEfficiency[bNumero_di_ordine], Risultati._028_1_ExitEfficiency[bNumero_di_ordine], Risultati._029_1_TotalEfficyency[bNumero_di_ordine], Storico_Dati);


                    // The 500-series counts read Trade.Profit of the current trade on every order,
                    // and each call also receives the closed flag at i.
                    Risultati._500_1_NumberWinningTrade[bNumero_di_ordine] = FUNCTs.fn_500_1_NumberWinningTrade((int)Risultati._500_1_NumberWinningTrade[bNumero_di_ordine - 1], Risultati._000_8_ClosedTradeVector[bNumero_di_ordine], Trade.Profit);
                    Risultati._500_2_NumberLosingTrade[bNumero_di_ordine] = FUNCTs.fn_500_2_NumberLosingTrade((int)Risultati._500_2_NumberLosingTrade[bNumero_di_ordine - 1], Risultati._000_8_ClosedTradeVector[bNumero_di_ordine], Trade.Profit);
                    Risultati._501_1_LargestWinningTrade[bNumero_di_ordine] = FUNCTs.fn_501_1_LargestWinningTrade(Risultati._501_1_LargestWinningTrade[bNumero_di_ordine - 1], Risultati._000_8_ClosedTradeVector[bNumero_di_ordine], Trade.Profit);
                    Risultati._502_1_AverageWinningTrade[bNumero_di_ordine] = FUNCTs.fn_502_1_AverageWinningTrade(Risultati._003_1_GrossProfit[bNumero_di_ordine], Risultati._500_1_NumberWinningTrade[bNumero_di_ordine]);
                    Risultati._502_2_AveragLoosingTrade[bNumero_di_ordine] = FUNCTs.fn_502_2_AveragLoosingTrade(Risultati._004_1_GrossLoss[bNumero_di_ordine], Risultati._500_2_NumberLosingTrade[bNumero_di_ordine]);
                    Risultati._503_1_RatioAvgWinAvgLoss[bNumero_di_ordine] = FUNCTs.fn_503_1_RatioAvgWinAvgLoss(Risultati._502_1_AverageWinningTrade[bNumero_di_ordine], Risultati._502_2_AveragLoosingTrade[bNumero_di_ordine]);
                    // The trade-level streaks receive Trade.Profit, the previous streak and the
                    // closed flag; the maxima compare against their previous value.
                    Risultati._504_1_ConsecutiveWinner[bNumero_di_ordine] = FUNCTs.fn_504_1_ConsecutiveWinnerTrade(Trade.Profit, (int)Risultati._504_1_ConsecutiveWinner[bNumero_di_ordine - 1], Risultati._000_8_ClosedTradeVector[bNumero_di_ordine]);
                    Risultati._504_2_MaxConsecutiveWinner[bNumero_di_ordine] = FUNCTs.fn_504_2_MaxConsecutiveWinner((int)Risultati._504_1_ConsecutiveWinner[bNumero_di_ordine], (int)Risultati._504_2_MaxConsecutiveWinner[bNumero_di_ordine - 1]);
                    // Bar counts of winners and losers add Trade.NumBars onto the previous total,
                    // choosing the side by Trade.Profit, and receive the closed flag.
                    Risultati._504_3_NumBarsInWinnersTRADE[bNumero_di_ordine] = FUNCTs.fn_504_3_NumBarsInWinnersTRADE(Risultati._000_8_ClosedTradeVector[bNumero_di_ordine], (int)Risultati._504_3_NumBarsInWinnersTRADE[bNumero_di_ordine - 1], Trade.NumBars, Trade.Profit);
                    Risultati._504_4_NumBarsInLooserTRADE[bNumero_di_ordine] = FUNCTs.fn_504_4_NumBarsInLooserTRADE(Risultati._000_8_ClosedTradeVector[bNumero_di_ordine], (int)Risultati._504_4_NumBarsInLooserTRADE[bNumero_di_ordine - 1], Trade.NumBars, Trade.Profit);
                    Risultati._505_1_AvgNumBarsInWinners[bNumero_di_ordine] = FUNCTs.fn_505_1_AvgNumBarsInWinners((int)Risultati._500_1_NumberWinningTrade[bNumero_di_ordine], (int)Risultati._500_1_NumberWinningTrade[bNumero_di_ordine - 1], Risultati._505_1_AvgNumBarsInWinners[bNumero_di_ordine - 1], Risultati._504_3_NumBarsInWinnersTRADE[bNumero_di_ordine], Risultati._000_8_ClosedTradeVector[bNumero_di_ordine]);
                    // Percent profitable and the average trade are both taken against the
                    // open-trade counter at i, not against a count of closed trades.
                    Risultati._506_1_PercentProfitable[bNumero_di_ordine] = FUNCTs.fn_506_1_PercentProfitable(Risultati._500_1_NumberWinningTrade[bNumero_di_ordine], Risultati._005_1_TotalOpenedTrade[bNumero_di_ordine]);
                    Risultati._508_1_LargestLosingTrade[bNumero_di_ordine] = FUNCTs.fn_508_1_LargestLosingTrade(Risultati._508_1_LargestLosingTrade[bNumero_di_ordine - 1], Risultati._000_8_ClosedTradeVector[bNumero_di_ordine] == true ? -1 : 0, Trade.Profit);
                    Risultati._510_1_AverageTrade[bNumero_di_ordine] = FUNCTs.fn_510_1_AverageTrade(Risultati._001_1_TotalNetProfit[bNumero_di_ordine], (int)Risultati._005_1_TotalOpenedTrade[bNumero_di_ordine], Risultati._510_1_AverageTrade[bNumero_di_ordine - 1], Risultati._000_8_ClosedTradeVector[bNumero_di_ordine] == true ? -1 : 0);
                    Risultati._511_1_ConsecutiveLoserTrade[bNumero_di_ordine] = FUNCTs.fn_511_1_ConsecutiveLoserTrade(Trade.Profit, (int)Risultati._511_1_ConsecutiveLoserTrade[bNumero_di_ordine - 1], Risultati._000_8_ClosedTradeVector[bNumero_di_ordine]);
                    Risultati._511_2_MaxConsecutiveLosers[bNumero_di_ordine] = FUNCTs.fn_511_2_MaxConsecutiveLosers((int)Risultati._511_1_ConsecutiveLoserTrade[bNumero_di_ordine], (int)Risultati._511_2_MaxConsecutiveLosers[bNumero_di_ordine - 1]);
                    Risultati._512_1_AvgNumBarsInLosers[bNumero_di_ordine] = FUNCTs.fn_512_1_AvgNumBarsInLosers(Risultati._500_2_NumberLosingTrade[bNumero_di_ordine], Risultati._500_2_NumberLosingTrade[bNumero_di_ordine - 1], Risultati._512_1_AvgNumBarsInLosers[bNumero_di_ordine - 1], Risultati._504_4_NumBarsInLooserTRADE[bNumero_di_ordine], Risultati._000_8_ClosedTradeVector[bNumero_di_ordine]);
                } // if calcoli avanzati

            }


            // loop contatore ordini

            // '--2 calcoli fissi 
            // 'indici in chiusura sull'ultimo ordine


            if ((cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase)
            {
                // The final step works on the last index when CalcoliBase is set. The open
                // position is revalued at the Close of the series' last bar rather than at the
                // last order's bar.
                int i = UltimoIndice;

                // '### Pseudo microehlpertrade -  Start  ###
                Risultati._002_1_OpenPositionPL[i] = FUNCTs.fn_002_1_OpenPositionPL(Last_Ultima_Barra.Close, Risultati._000_1_QuantitaTOTInPortafoglio[i], Risultati._000_2_PrezzoMedioDiCarico[i], UltimoOrdine.PValue);
                // The non-short-circuit & is used here, but both operands are plain comparisons,
                // so the result is the same as with &&. With a single order (i = 0), or with a
                // flat final position, run-up and drawdown keep their loop values.
                if (Risultati._000_1_QuantitaTOTInPortafoglio[i] != 0 & i > 0)
                {
                    // Run-up and drawdown are revalued as if the remaining position were closed.
                    // The closure flag is forced to true, the current position stands in for the
                    // closing quantity, and the carry price stands in for the execution price.
                    Risultati._025_1_RunUp[i] = FUNCTs.fn_025_1_RunUp(true, Risultati._000_1_QuantitaTOTInPortafoglio[i], Risultati._005_5_H_Max[i], Risultati._005_6_L_Min[i], Risultati._000_2_PrezzoMedioDiCarico[i], Risultati._000_1_QuantitaTOTInPortafoglio[i], Risultati._000_5_PValue[i], UltimoOrdine.SignalType, Risultati._000_2_PrezzoMedioDiCarico[i]);
                    Risultati._026_1_DrowDown[i] = FUNCTs.fn_026_1_DrowDown(true, Risultati._000_1_QuantitaTOTInPortafoglio[i], Risultati._005_5_H_Max[i], Risultati._005_6_L_Min[i], Risultati._000_2_PrezzoMedioDiCarico[i], Risultati._000_1_QuantitaTOTInPortafoglio[i], Risultati._000_5_PValue[i], UltimoOrdine.SignalType, Risultati._000_2_PrezzoMedioDiCarico[i]);
                }
                // '### Pseudo microehlpertrade -  End  ###
            }

            // '=======

            Risultati._001_1_TotalNetProfit_COMPLETE_FOR_CHART = Risultati._001_1_TotalNetProfit;


            // Summary result with a single element. It receives the same split orders and sizing
            // values, with archiving off, and each statistic's end value is copied into its index
            // 0.
            BackTestResultsOptimizzer R1 = new BackTestResultsOptimizzer(1, OrdiniSplittati, ItaretionMethod.ByExecutedOrders, TS_ID, TimeFrame_min, Grafico_GUID, _Quantity, _Amount, false);
            // Source index for every copied statistic, taken from the full result's
            // _LunghezzaVettori.
            int z2 = Risultati._LunghezzaVettori;

            R1._001_1_TotalNetProfit[0] = Risultati._001_1_TotalNetProfit[z2];
            // The per-order net profit vector is passed over whole, so the chart curve is kept in
            // the summary.
            R1._001_1_TotalNetProfit_COMPLETE_FOR_CHART = Risultati._001_1_TotalNetProfit_COMPLETE_FOR_CHART;
            R1._003_1_GrossProfit[0] = Risultati._003_1_GrossProfit[z2];
            R1._004_1_GrossLoss[0] = Risultati._004_1_GrossLoss[z2];
            R1._005_1_TotalOpenedTrade[0] = Risultati._005_1_TotalOpenedTrade[z2];
            R1._018_1_MaxIntradayDrowdown[0] = Risultati._018_1_MaxIntradayDrowdown[z2];
            R1._019_1_ProfictFactor[0] = Risultati._019_1_ProfictFactor[z2];
            R1._020_1_MaxNumContractHeld[0] = Risultati._020_1_MaxNumContractHeld[z2];
            R1._021_3_AccountSizeRequired[0] = Risultati._021_3_AccountSizeRequired[z2];
            R1._022_1_ReturnOnAccount[0] = Risultati._022_1_ReturnOnAccount[z2];
            R1._500_1_NumberWinningTrade[0] = Risultati._500_1_NumberWinningTrade[z2];
            R1._500_2_NumberLosingTrade[0] = Risultati._500_2_NumberLosingTrade[z2];
            R1._501_1_LargestWinningTrade[0] = Risultati._501_1_LargestWinningTrade[z2];
            R1._502_1_AverageWinningTrade[0] = Risultati._502_1_AverageWinningTrade[z2];
            R1._502_2_AveragLoosingTrade[0] = Risultati._502_2_AveragLoosingTrade[z2];
            R1._503_1_RatioAvgWinAvgLoss[0] = Risultati._503_1_RatioAvgWinAvgLoss[z2];
            R1._504_2_MaxConsecutiveWinner[0] = Risultati._504_2_MaxConsecutiveWinner[z2];
            R1._505_1_AvgNumBarsInWinners[0] = Risultati._505_1_AvgNumBarsInWinners[z2];
            R1._506_1_PercentProfitable[0] = Risultati._506_1_PercentProfitable[z2];
            R1._508_1_LargestLosingTrade[0] = Risultati._508_1_LargestLosingTrade[z2];
            R1._510_1_AverageTrade[0] = Risultati._510_1_AverageTrade[z2];
            R1._511_2_MaxConsecutiveLosers[0] = Risultati._511_2_MaxConsecutiveLosers[z2];
            R1._512_1_AvgNumBarsInLosers[0] = Risultati._512_1_AvgNumBarsInLosers[z2];

            // The sizing values are set again on both results after construction, although both
            // constructors already received them.
            Risultati._Quantity = _Quantity;
            Risultati._Amount = _Amount;

            R1._Quantity = Risultati._Quantity;
            R1._Amount = Risultati._Amount;




            // rilascio la classe dei risultati in quanto quella di back test e stata inserita nella referenza lato client
            Risultati = null;

            // Only the summary leaves the method. The trades and sub-orders built above stay on
            // the full result and are not copied into it.
            return R1;

        }

        /// <summary>
        /// The explicit ICloneable implementation forwards to the typed Clone, so both ways of
        /// cloning return the same kind of copy.
        /// </summary>
        object ICloneable.Clone()
        {
            var result = Clone();
            return result;
        }

        /// <summary>
        /// The copy is made by Tools.Clone, and how deep the copy goes is decided there.
        /// </summary>
        public BackTesterOptimizer Clone()
        {
            return fenviLin.Tools.Clone(this);
        }

        #region  IDisposable Support 

        /// <summary>
        /// Virtual, so a subclass can extend serialization. It pairs with the SerializationInfo
        /// constructor, and both go through Tools.SerializzationHelpers.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {

            Tools.SerializzationHelpers.GetObjectDataHelper(info, context, this);

        }



        private bool disposedValue = false;        // To detect redundant calls

        /// <summary>
        /// Sets the flag on the first call only, whatever the disposing argument, and later calls
        /// do nothing more.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                this.disposedValue = true;
            }
        }

        /// <summary>
        /// Public entry that calls the virtual overload with disposing set to true.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        #endregion


    }
}
