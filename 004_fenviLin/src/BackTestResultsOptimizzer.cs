/*
 * Holds the results of one backtest run as many parallel result arrays, plus the run's context:
 * data series, starting orders, trades, identifiers, time frame, quantity and amount. Both
 * constructors size every array from the iteration method. With ByDataSerie the length is the item
 * count. With ByExecutedOrders it is the count, but at least one slot. Saving and loading go
 * through ISerializable. GetObjectData and the streaming constructor both pass the work to
 * Tools.SerializzationHelpers. After a load, the OnDeserialized handler fills in defaults for
 * quantity and amount and allocates the series that older saves lack.
 */
using System;
using System.Collections.Generic;
using Order = fenviLin.TradingObjects.Order;
using Trade = fenviLin.TradingObjects.Trade;
using DevComponents.Schedule.Model;

namespace fenviLin
{
    /// <summary>
    /// Because the class implements ISerializable, the formatter calls GetObjectData to write it
    /// and the (SerializationInfo, StreamingContext) constructor to read it back. It does not copy
    /// the fields by itself. The OptionalField attributes below mark fields that older saves may
    /// not contain.
    /// </summary>
    [Serializable()]
    public class BackTestResultsOptimizzer : ICloneable, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// No constructor or handler in this class assigns this number, so it stays 0 unless
        /// something outside sets it.
        /// </summary>
        public int _NumeroCombinazione;



        #region BackTestResults Raw Data Series

        /// <summary>
        /// Every array in this region gets the same length from the constructors. With ByDataSerie,
        /// slot i belongs to bar i of the series; with ByExecutedOrders, it belongs to order i.
        /// When a save is loaded, the length of this first array sets _LunghezzaVettori, so it acts
        /// as the reference length for loaded data.
        /// </summary>
        public double[] _000_1_QuantitaTOTInPortafoglio;
        public double[] _000_2_PrezzoMedioDiCarico;
        public double[] _000_3_CurrentPL;
        public double[] _000_4_QtaChiusura;
        public double[] _000_5_PValue;

        public double[] _000_6_QuantitaProgressivaChiusura;
        public double[] _000_7_PrezzoMedioDiChiusura;
        /// <summary>
        /// New bool arrays start as all false, and the DateTime arrays next to it start as
        /// DateTime.MinValue. Code that reads unfilled slots sees those defaults, not null.
        /// </summary>
        public bool[] _000_8_ClosedTradeVector;
        /// <summary>
        /// This is the only int array among the raw series. Every other count below is kept as a
        /// double.
        /// </summary>
        public int[] _000_9_1_ClosedTradeCount;
        public DateTime[] _000_9_ClosedTradeDate;






        // Reassume
        public double[] _001_1_TotalNetProfit;
        /// <summary>
        /// Saves made before version 3 can still load without this field. The load handler sets it
        /// to null after every load, and neither constructor allocates it. It is null until code
        /// that needs it fills it after construction or loading.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
        public double[] _001_1_TotalNetProfit_COMPLETE_FOR_CHART;

        public double[] _001_2_EquityLine;
        public double[] _001_3_SMA_EquityLine;
        public double[] _001_4_EMA_EquityLine;
        public double[] _002_1_OpenPositionPL; //old name: UnrelizedProfitAsString

        public double[] _003_1_GrossProfit; //old name: BestTradeAsString
        /// <summary>
        /// The three commission series are added at version 4. Both constructors allocate them.
        /// After a load from a save that lacks them, the handler supplies zero-filled arrays, so
        /// readers get zeros instead of null.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
        public double[] _003_2_AllTradeCommission;
        [System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
        public double[] _003_3_LongTradeCommission;
        [System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
        public double[] _003_4_ShortTradeCommission;

        public double[] _004_1_GrossLoss; //old name: WorstTradeAsString


        /// <summary>
        /// The old names in these trailing comments are kept only as a record. Only the numbered
        /// field names are used in this class.
        /// </summary>
        public double[] _005_1_TotalOpenedTrade; //old name: TotalTradesAsString
        /// <summary>
        /// This is added at version 5 and gets the same load-time allocation as the commission
        /// series when a save lacks it.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 5)]
        public double[] _005_1b_barIndex_aperturaCurrentTrade;

        /// <summary>
        /// This is a DateTime series of the same length as the numeric arrays, so it can be read
        /// with the same index.
        /// </summary>
        public DateTime[] _005_2_TotalTradeChangeDate;
        public double[] _005_3_MaxQtaTOTInLastTrade;
        public bool[] _005_4_ClosedPartialTradeVector; //old name: IsClosePositionVector
        public double[] _005_5_H_Max;
        public double[] _005_6_L_Min;
        public DateTime[] _005_7_ClosedPartialTradeDates;
        public double[] _005_8_TimeInPartialTrade;
        public double[] _005_9_TradeDuration;
        public double[] _005_10_TotalDaysInStrategy;
        public double[] _005_11_ClosedSubTradeCount;

        /// <summary>
        /// The "piramiding" statistics from here to _017_1 are allocated by both constructors with
        /// the same length as the raw series.
        /// </summary>
        public double[] _006_1_piramidingPercentProfitable;

        public double[] _007_1_piramidingNumberWinningTrade;
        public double[] _007_2_NumberWinningBars;
        public double[] _007_3_TotalNumberWinningBars;
        public double[] _008_1_piramidingNumberLosingTrade;
        public double[] _008_2_NumberLosingBars;
        public double[] _008_3_TotalNumberLosingBars;
        public double[] _009_1_piramidingLarghestWinningTrade;
        public double[] _010_1_piramidingLarghestLosingTrade;
        public double[] _011_1_piramidingAverageWinningTrade;
        public double[] _012_1_piramidingAverageLosingTrade;
        public double[] _013_1_piramidingRatioAvgWinAvgLoss;
        public double[] _014_1_piramidingConsecutiveWinnerTrade;
        public double[] _014_2_piramidingMaxConsecutiveWinner;
        public double[] _015_1_piramidingConsecutiveLoserTrade;
        public double[] _015_2_piramidingMaxConsecutiveLosers;
        public double[] _016_1_piramidingAvgNumBarsInWinners;
        public double[] _017_1_piramidingAvgNumBarsInLosers;

        /// <summary>
        /// Like every series in this region, this is only allocated here. Nothing in this class
        /// fills it; the values come from whatever code writes into the arrays after construction.
        /// </summary>
        public double[] _018_1_MaxIntradayDrowdown;


        public double[] _019_1_ProfictFactor;
        public double[] _020_1_MaxNumContractHeld;

        public double[] _021_1_ValoreInvestimento;
        public double[] _021_2_maxValoreInvestimento;
        public double[] _021_3_AccountSizeRequired;
        public double[] _022_1_ReturnOnAccount;
        public double[] _023_1_percProfit; //old name: Percentprofit
        public double[] _023_2_percProfitTRADE; //old name: PercentProfit_FromExecutedTradeOnly
        public double[] _024_1_CumProfit;
        public double[] _025_1_RunUp;
        public double[] _026_1_DrowDown;

        public double[] _027_1_EntryEfficiency;
        public double[] _028_1_ExitEfficiency;
        public double[] _029_1_TotalEfficyency;

        public double[] _031_1_CommissionPaid;







        //old
        public double[] _500_1_NumberWinningTrade;
        /// <summary>
        /// This block and the one after it are allocated in both constructors, just like the newer
        /// statistics, so they take memory for every run even if nothing reads them.
        /// </summary>
        public double[] _501_1_LargestWinningTrade;
        public double[] _502_1_AverageWinningTrade;
        public double[] _503_1_RatioAvgWinAvgLoss;
        public double[] _504_1_ConsecutiveWinner;
        public double[] _504_2_MaxConsecutiveWinner;
        public double[] _504_3_NumBarsInWinnersTRADE;
        public double[] _504_4_NumBarsInLooserTRADE;
        public double[] _505_1_AvgNumBarsInWinners;
        public double[] _506_1_PercentProfitable;

        /// <summary>
        /// These are the losing-trade counterparts of the block above, sized and zero-filled the
        /// same way in both constructors.
        /// </summary>
        public double[] _500_2_NumberLosingTrade;
        public double[] _508_1_LargestLosingTrade;
        public double[] _502_2_AveragLoosingTrade;
        public double[] _510_1_AverageTrade;
        public double[] _511_1_ConsecutiveLoserTrade;
        public double[] _511_2_MaxConsecutiveLosers;
        public double[] _512_1_AvgNumBarsInLosers;


        #endregion




        /// <summary>
        /// The first constructor sets this to the series passed in. The SerieAssociata property
        /// returns it.
        /// </summary>
        public Serie _SerieDati;
        /// <summary>
        /// This is filled only when a constructor gets ArchiviaOrdini set to true; otherwise it
        /// stays null. The order count is still used for sizing whether or not the list is kept.
        /// </summary>
        public List<Order> _OrdiniIniziali;
        /// <summary>
        /// This sets what an array index means: a bar of the series, or an executed order.
        /// </summary>
        public ItaretionMethod _AnalisyMethod;
        /// <summary>
        /// Each constructor, including the one used when loading, creates this as an empty list
        /// before doing anything else.
        /// </summary>
        public List<Trade> _Trades;
        public String _TS_ID;
        public TimeFrame _TimeFrame_min;
        public Guid _Grafico_GUID;

        /// <summary>
        /// This value depends on where it was set. The count-based constructor stores the last
        /// index: 50 items give 49. The load handler stores the array length: a 50-element save
        /// gives 50. The series-based constructor leaves it at 0.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        public int _LunghezzaVettori;
        /// <summary>
        /// This is added at version 3 with _Amount. If a load finds both at zero, as it does with
        /// saves that lack them, the handler changes quantity to 1.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
        public double _Quantity;
        [System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
        public double _Amount;















        /// <summary>
        /// Questi vettori erano double sino alla versione 5 degli errori, 
        /// quindi essendo stati aggiunti dopo, diventano OptionalField, e si aggiorna la versione
        /// di serializzazione del sistema.
        /// </summary>
        #region NEW FROM 5.0 Errors

        [System.Runtime.Serialization.OptionalField(VersionAdded = 5)]
        private double[] _200_0001_LT_GrossLoss;
        /// <summary>
        /// Neither constructor nor the load handler allocates these two private arrays. They stay
        /// null unless they are filled from a stream.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 5)]
        private double[] _200_0003_LT_CommissionPaid;
        #endregion





        /// <summary>
        /// Runs after every field has been read from a save, so it can patch fields that older
        /// formats lack. It allocates the commission and trade-opening arrays only when the
        /// stream did not hold them, so saved values for these four series are kept.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized()]
        void Deserializing(System.Runtime.Serialization.StreamingContext sc)
        {
            ////possibile che questo evento vada in errore se questa proprietà è sconosciuta ai deserializzatori..
            _001_1_TotalNetProfit_COMPLETE_FOR_CHART = null;

            // This needs the raw quantity series to be present in the stream. If that array is
            // null after loading, this line throws a NullReferenceException before any defaults
            // are applied.
            _LunghezzaVettori = _000_1_QuantitaTOTInPortafoglio.Length;

            // Quantity and amount are taken from the save; results from saves that lack both come
            // back with quantity 1 and amount 0.
            if (_Quantity == 0 && _Amount == 0)
            {
                _Quantity = 1;
                _Amount = 0;
            }

            // Missing arrays get the same length as the loaded series. For example, 100 stored bars
            // give 100 here and 100-element commission arrays.
            this._003_2_AllTradeCommission = this._003_2_AllTradeCommission ?? new double[_LunghezzaVettori];
            this._003_3_LongTradeCommission = this._003_3_LongTradeCommission ?? new double[_LunghezzaVettori];
            this._003_4_ShortTradeCommission = this._003_4_ShortTradeCommission ?? new double[_LunghezzaVettori];
            this._005_1b_barIndex_aperturaCurrentTrade = this._005_1b_barIndex_aperturaCurrentTrade ?? new double[_LunghezzaVettori];
        }







        /// <summary>
        /// This is the streaming constructor that ISerializable requires. It creates the trade list
        /// first, then passes info and this to the shared helper, which does the reverse of
        /// GetObjectDataHelper. The OnDeserialized handler runs only after the whole object graph
        /// has been read.
        /// </summary>
        public BackTestResultsOptimizzer(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            _Trades = new List<Trade>();

            Tools.SerializzationHelpers.ISerializzableCostructorHelper<BackTestResultsOptimizzer>(info, context, this);
        }


        #region COSTRUCTORS



        /// <summary>
        /// Inizializzatore dei vettori.
        /// </summary>
        /// <param name="SerieAssociata">La serie che ha generato il backtest</param>
        /// <param name="OrdiniIniziali">La lista degli ordini che hanno generato il backtest, anche in questo caso è importantissimo il riferimento.</param>
        /// <param name="AnalisyMethod">Il metodo di iterazione</param>
        public BackTestResultsOptimizzer(Serie SerieAssociata, List<Order> OrdiniIniziali, ItaretionMethod AnalisyMethod, String _TS_ID, TimeFrame _TimeFrame_min, Guid _Grafico_GUID, double Quantity, double AMount, bool ArchiviaOrdini)
        {
            _Trades = new List<Trade>();

            int Lunghezza = default(int);
            // Lunghezza is the last index, and the arrays get Lunghezza + 1 slots. A 250-bar
            // series gives 249 and 250-element arrays. An empty series gives -1 and zero-length
            // arrays. With ByExecutedOrders and no orders, the value is raised to 0, so each array
            // gets one slot. An enum value not listed here leaves Lunghezza at 0, which also gives
            // one slot.
            switch (AnalisyMethod)
            {
                case ItaretionMethod.ByDataSerie:
                    // In this case SerieAssociata and its SerieDati must be non-null, because only
                    // their Count is read.
                    Lunghezza = SerieAssociata.SerieDati.Count - 1;
                    break;
                case ItaretionMethod.ByExecutedOrders:
                    // This case reads OrdiniIniziali.Count, so the order list must be non-null
                    // even when ArchiviaOrdini is false.
                    Lunghezza = OrdiniIniziali.Count - 1;
                    if (Lunghezza < 0) { Lunghezza = 0; }
                    break;
            }

            this._TS_ID = _TS_ID;
            this._TimeFrame_min = _TimeFrame_min;
            this._Grafico_GUID = _Grafico_GUID;
            _SerieDati = SerieAssociata;
            _AnalisyMethod = AnalisyMethod;
            // The list is stored by reference, not copied, so later changes the caller makes to it
            // also show through _OrdiniIniziali.
            if (ArchiviaOrdini)
            {
                _OrdiniIniziali = OrdiniIniziali;
            }
            this._Quantity = Quantity;
            this._Amount = AMount;

            // Every series from here to the end is a new zero-filled array of the same length. A
            // new series must be allocated in both constructors, since the load handler sizes only
            // four arrays.
            _000_1_QuantitaTOTInPortafoglio = new double[Lunghezza + 1];
            _000_2_PrezzoMedioDiCarico = new double[Lunghezza + 1];
            _000_3_CurrentPL = new double[Lunghezza + 1];
            _000_4_QtaChiusura = new double[Lunghezza + 1];
            _000_5_PValue = new double[Lunghezza + 1];
            _000_6_QuantitaProgressivaChiusura = new double[Lunghezza + 1];
            _000_7_PrezzoMedioDiChiusura = new double[Lunghezza + 1];
            _000_8_ClosedTradeVector = new bool[Lunghezza + 1];
            _000_9_1_ClosedTradeCount = new int[Lunghezza + 1];
            _000_9_ClosedTradeDate = new DateTime[Lunghezza + 1];


            _001_1_TotalNetProfit = new double[Lunghezza + 1];
            _001_2_EquityLine = new double[Lunghezza + 1];
            _001_3_SMA_EquityLine = new double[Lunghezza + 1];
            _001_4_EMA_EquityLine = new double[Lunghezza + 1];
            _002_1_OpenPositionPL = new double[Lunghezza + 1];
            _003_1_GrossProfit = new double[Lunghezza + 1];
            // These commission arrays and _005_1b below are also the ones the load handler
            // allocates, so saves from any version end up with all four non-null.
            _003_2_AllTradeCommission = new double[Lunghezza + 1];
            _003_3_LongTradeCommission = new double[Lunghezza + 1];
            _003_4_ShortTradeCommission = new double[Lunghezza + 1];

            _004_1_GrossLoss = new double[Lunghezza + 1];
            _005_1_TotalOpenedTrade = new double[Lunghezza + 1];
            _005_1b_barIndex_aperturaCurrentTrade = new double[Lunghezza + 1];
            _005_2_TotalTradeChangeDate = new DateTime[Lunghezza + 1];
            _005_3_MaxQtaTOTInLastTrade = new double[Lunghezza + 1];
            _005_4_ClosedPartialTradeVector = new bool[Lunghezza + 1];
            _005_5_H_Max = new double[Lunghezza + 1];
            _005_6_L_Min = new double[Lunghezza + 1];
            _005_7_ClosedPartialTradeDates = new DateTime[Lunghezza + 1];
            _005_8_TimeInPartialTrade = new double[Lunghezza + 1];
            _005_9_TradeDuration = new double[Lunghezza + 1];
            _005_10_TotalDaysInStrategy = new double[Lunghezza + 1];
            _005_11_ClosedSubTradeCount = new double[Lunghezza + 1];

            _006_1_piramidingPercentProfitable = new double[Lunghezza + 1];

            _007_1_piramidingNumberWinningTrade = new double[Lunghezza + 1];
            _007_2_NumberWinningBars = new double[Lunghezza + 1];
            _007_3_TotalNumberWinningBars = new double[Lunghezza + 1];
            _008_1_piramidingNumberLosingTrade = new double[Lunghezza + 1];
            _008_2_NumberLosingBars = new double[Lunghezza + 1];
            _008_3_TotalNumberLosingBars = new double[Lunghezza + 1];

            _009_1_piramidingLarghestWinningTrade = new double[Lunghezza + 1];
            _010_1_piramidingLarghestLosingTrade = new double[Lunghezza + 1];
            _011_1_piramidingAverageWinningTrade = new double[Lunghezza + 1];
            _012_1_piramidingAverageLosingTrade = new double[Lunghezza + 1];
            _013_1_piramidingRatioAvgWinAvgLoss = new double[Lunghezza + 1];
            _014_1_piramidingConsecutiveWinnerTrade = new double[Lunghezza + 1];
            _014_2_piramidingMaxConsecutiveWinner = new double[Lunghezza + 1];
            _015_1_piramidingConsecutiveLoserTrade = new double[Lunghezza + 1];
            _015_2_piramidingMaxConsecutiveLosers = new double[Lunghezza + 1];
            _016_1_piramidingAvgNumBarsInWinners = new double[Lunghezza + 1];
            _017_1_piramidingAvgNumBarsInLosers = new double[Lunghezza + 1];

            // The allocation order here does not matter. Each line only creates an array, and none
            // of them reads another field.
            _018_1_MaxIntradayDrowdown = new double[Lunghezza + 1];


            _019_1_ProfictFactor = new double[Lunghezza + 1];
            _020_1_MaxNumContractHeld = new double[Lunghezza + 1];

            _021_1_ValoreInvestimento = new double[Lunghezza + 1];
            _021_2_maxValoreInvestimento = new double[Lunghezza + 1];
            _021_3_AccountSizeRequired = new double[Lunghezza + 1];
            _022_1_ReturnOnAccount = new double[Lunghezza + 1];
            _023_1_percProfit = new double[Lunghezza + 1];
            _023_2_percProfitTRADE = new double[Lunghezza + 1];
            _024_1_CumProfit = new double[Lunghezza + 1];
            _025_1_RunUp = new double[Lunghezza + 1];
            _026_1_DrowDown = new double[Lunghezza + 1];

            _027_1_EntryEfficiency = new double[Lunghezza + 1];
            _028_1_ExitEfficiency = new double[Lunghezza + 1];
            _029_1_TotalEfficyency = new double[Lunghezza + 1];

            _031_1_CommissionPaid = new double[Lunghezza + 1];


            // The older statistics get the same length as the newer ones, so both groups can be
            // read with one index.
            _500_1_NumberWinningTrade = new double[Lunghezza + 1];
            _501_1_LargestWinningTrade = new double[Lunghezza + 1];
            _502_1_AverageWinningTrade = new double[Lunghezza + 1];
            _503_1_RatioAvgWinAvgLoss = new double[Lunghezza + 1];
            _504_1_ConsecutiveWinner = new double[Lunghezza + 1];
            _504_2_MaxConsecutiveWinner = new double[Lunghezza + 1];
            _504_3_NumBarsInWinnersTRADE = new double[Lunghezza + 1];
            _504_4_NumBarsInLooserTRADE = new double[Lunghezza + 1];
            _505_1_AvgNumBarsInWinners = new double[Lunghezza + 1];
            _506_1_PercentProfitable = new double[Lunghezza + 1];

            _500_2_NumberLosingTrade = new double[Lunghezza + 1];
            _508_1_LargestLosingTrade = new double[Lunghezza + 1];
            _502_2_AveragLoosingTrade = new double[Lunghezza + 1];
            _510_1_AverageTrade = new double[Lunghezza + 1];
            _511_1_ConsecutiveLoserTrade = new double[Lunghezza + 1];
            _511_2_MaxConsecutiveLosers = new double[Lunghezza + 1];
            _512_1_AvgNumBarsInLosers = new double[Lunghezza + 1];
        }





        /// <summary>
        /// Inizializzatore dei vettori.
        /// </summary>
        /// <param name="_ConteggioIterazione">Il numero di argomenti da trattare</param>
        /// <param name="OrdiniIniziali">La lista degli ordini che hanno generato il backtest, anche in questo caso è importantissimo il riferimento.</param>
        /// <param name="AnalisyMethod">Il metodo di iterazione</param>
        public BackTestResultsOptimizzer(int _ConteggioIterazione, List<Order> OrdiniIniziali, ItaretionMethod AnalisyMethod, String _TS_ID, TimeFrame _TimeFrame_min, Guid _Grafico_GUID, double Quantity, double AMount, bool ArchiviaOrdini)
        {
            _Trades = new List<Trade>();

            int Lunghezza = default(int);
            switch (AnalisyMethod)
            {
                case ItaretionMethod.ByDataSerie:
                    // Here the length comes from a count that the caller passes in, not from a
                    // series or list. A count of 0 gives -1 and empty arrays with ByDataSerie, but
                    // one slot with ByExecutedOrders.
                    Lunghezza = _ConteggioIterazione - 1;
                    break;
                case ItaretionMethod.ByExecutedOrders:
                    Lunghezza = _ConteggioIterazione - 1;
                    if (Lunghezza < 0) { Lunghezza = 0; }
                    break;
            }
            // This stores the last index, not the count: 50 iterations store 49. Code that loops
            // over the arrays should use their Length rather than assume this value.
            this._LunghezzaVettori = Lunghezza;

            this._TS_ID = _TS_ID;
            this._TimeFrame_min = _TimeFrame_min;
            this._Grafico_GUID = _Grafico_GUID;
            _SerieDati = SerieAssociata;
            _AnalisyMethod = AnalisyMethod;
            // As in the first constructor, the order list is kept only on request, and then by
            // reference. Here OrdiniIniziali is not used for sizing.
            if (ArchiviaOrdini)
            {
                _OrdiniIniziali = OrdiniIniziali;
            }

            this._Amount = AMount;
            this._Quantity = Quantity;

            // This uses the same allocation list as the first constructor. A series added to one
            // constructor has to be added here too, or it stays null on objects built this way.
            _000_1_QuantitaTOTInPortafoglio = new double[Lunghezza + 1];
            _000_2_PrezzoMedioDiCarico = new double[Lunghezza + 1];
            _000_3_CurrentPL = new double[Lunghezza + 1];
            _000_4_QtaChiusura = new double[Lunghezza + 1];
            _000_5_PValue = new double[Lunghezza + 1];
            _000_6_QuantitaProgressivaChiusura = new double[Lunghezza + 1];
            _000_7_PrezzoMedioDiChiusura = new double[Lunghezza + 1];
            _000_8_ClosedTradeVector = new bool[Lunghezza + 1];
            _000_9_1_ClosedTradeCount = new int[Lunghezza + 1];
            _000_9_ClosedTradeDate = new DateTime[Lunghezza + 1];


            _001_1_TotalNetProfit = new double[Lunghezza + 1];
            _001_2_EquityLine = new double[Lunghezza + 1];
            _001_3_SMA_EquityLine = new double[Lunghezza + 1];
            _001_4_EMA_EquityLine = new double[Lunghezza + 1];
            _002_1_OpenPositionPL = new double[Lunghezza + 1];
            _003_1_GrossProfit = new double[Lunghezza + 1];
            _003_2_AllTradeCommission = new double[Lunghezza + 1];
            _003_3_LongTradeCommission = new double[Lunghezza + 1];
            _003_4_ShortTradeCommission = new double[Lunghezza + 1];

            _004_1_GrossLoss = new double[Lunghezza + 1];
            _005_1_TotalOpenedTrade = new double[Lunghezza + 1];
            _005_1b_barIndex_aperturaCurrentTrade = new double[Lunghezza + 1];
            _005_2_TotalTradeChangeDate = new DateTime[Lunghezza + 1];
            _005_3_MaxQtaTOTInLastTrade = new double[Lunghezza + 1];
            _005_4_ClosedPartialTradeVector = new bool[Lunghezza + 1];
            _005_5_H_Max = new double[Lunghezza + 1];
            _005_6_L_Min = new double[Lunghezza + 1];
            _005_7_ClosedPartialTradeDates = new DateTime[Lunghezza + 1];
            _005_8_TimeInPartialTrade = new double[Lunghezza + 1];
            _005_9_TradeDuration = new double[Lunghezza + 1];
            _005_10_TotalDaysInStrategy = new double[Lunghezza + 1];
            _005_11_ClosedSubTradeCount = new double[Lunghezza + 1];

            _006_1_piramidingPercentProfitable = new double[Lunghezza + 1];

            _007_1_piramidingNumberWinningTrade = new double[Lunghezza + 1];
            _007_2_NumberWinningBars = new double[Lunghezza + 1];
            _007_3_TotalNumberWinningBars = new double[Lunghezza + 1];
            _008_1_piramidingNumberLosingTrade = new double[Lunghezza + 1];
            _008_2_NumberLosingBars = new double[Lunghezza + 1];
            _008_3_TotalNumberLosingBars = new double[Lunghezza + 1];

            _009_1_piramidingLarghestWinningTrade = new double[Lunghezza + 1];
            _010_1_piramidingLarghestLosingTrade = new double[Lunghezza + 1];
            _011_1_piramidingAverageWinningTrade = new double[Lunghezza + 1];
            _012_1_piramidingAverageLosingTrade = new double[Lunghezza + 1];
            _013_1_piramidingRatioAvgWinAvgLoss = new double[Lunghezza + 1];
            _014_1_piramidingConsecutiveWinnerTrade = new double[Lunghezza + 1];
            _014_2_piramidingMaxConsecutiveWinner = new double[Lunghezza + 1];
            _015_1_piramidingConsecutiveLoserTrade = new double[Lunghezza + 1];
            _015_2_piramidingMaxConsecutiveLosers = new double[Lunghezza + 1];
            _016_1_piramidingAvgNumBarsInWinners = new double[Lunghezza + 1];
            _017_1_piramidingAvgNumBarsInLosers = new double[Lunghezza + 1];

            _018_1_MaxIntradayDrowdown = new double[Lunghezza + 1];


            _019_1_ProfictFactor = new double[Lunghezza + 1];
            _020_1_MaxNumContractHeld = new double[Lunghezza + 1];

            _021_1_ValoreInvestimento = new double[Lunghezza + 1];
            _021_2_maxValoreInvestimento = new double[Lunghezza + 1];
            _021_3_AccountSizeRequired = new double[Lunghezza + 1];
            _022_1_ReturnOnAccount = new double[Lunghezza + 1];
            _023_1_percProfit = new double[Lunghezza + 1];
            _023_2_percProfitTRADE = new double[Lunghezza + 1];
            _024_1_CumProfit = new double[Lunghezza + 1];
            _025_1_RunUp = new double[Lunghezza + 1];
            _026_1_DrowDown = new double[Lunghezza + 1];

            _027_1_EntryEfficiency = new double[Lunghezza + 1];
            _028_1_ExitEfficiency = new double[Lunghezza + 1];
            _029_1_TotalEfficyency = new double[Lunghezza + 1];

            _031_1_CommissionPaid = new double[Lunghezza + 1];


            _500_1_NumberWinningTrade = new double[Lunghezza + 1];
            _501_1_LargestWinningTrade = new double[Lunghezza + 1];
            _502_1_AverageWinningTrade = new double[Lunghezza + 1];
            _503_1_RatioAvgWinAvgLoss = new double[Lunghezza + 1];
            _504_1_ConsecutiveWinner = new double[Lunghezza + 1];
            _504_2_MaxConsecutiveWinner = new double[Lunghezza + 1];
            _504_3_NumBarsInWinnersTRADE = new double[Lunghezza + 1];
            _504_4_NumBarsInLooserTRADE = new double[Lunghezza + 1];
            _505_1_AvgNumBarsInWinners = new double[Lunghezza + 1];
            _506_1_PercentProfitable = new double[Lunghezza + 1];

            _500_2_NumberLosingTrade = new double[Lunghezza + 1];
            _508_1_LargestLosingTrade = new double[Lunghezza + 1];
            _502_2_AveragLoosingTrade = new double[Lunghezza + 1];
            _510_1_AverageTrade = new double[Lunghezza + 1];
            _511_1_ConsecutiveLoserTrade = new double[Lunghezza + 1];
            _511_2_MaxConsecutiveLosers = new double[Lunghezza + 1];
            _512_1_AvgNumBarsInLosers = new double[Lunghezza + 1];
        }



        /// <summary>
        /// This is a read-only view of _SerieDati. It does no copying and no null check.
        /// </summary>
        public Serie SerieAssociata
        {
            get
            {
                return _SerieDati;
            }
        }

        /// <summary>
        /// Copying is left to Tools.Clone, which gets this instance as its only input. Whatever
        /// depth of copy it makes applies to all the arrays and lists above.
        /// </summary>
        public object Clone()
        {
            return Tools.Clone<BackTestResultsOptimizzer>(this);
        }
        #endregion

        #region ISerializable Members

        /// <summary>
        /// Writing goes through the same helper family as the streaming constructor, so both must
        /// handle the same set of fields. A field written here under a name the reading side does
        /// not expect will not come back on load.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            Tools.SerializzationHelpers.GetObjectDataHelper<BackTestResultsOptimizzer>(info, context, this);
        }

        #endregion








    }
}
