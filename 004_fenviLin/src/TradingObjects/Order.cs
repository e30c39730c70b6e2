/*
 * Represents a single trading order: the trading system and broker behind it, the instrument, the
 * bid, ask and last prices at signal time, the fill price, size and costs, plus fields used for
 * split and filler orders. Orders come from validating constructors, from a copy constructor, or
 * from the parameterless constructor used by Empty and by deserialization. Each of these first
 * resets the same defaults: PreSplittedOrderNumber -1, BarIndex 0, flags false and no
 * second-currency quantity. Equality, ordering and hashing all depend on the execution time alone.
 * Persistence has two routes: .NET serialization callbacks for the OptionalField members, and a
 * hand-written binary format in which SaveBinaryWriter and ReadBinaryReader must write and read
 * the fields in exactly the same order.
 */
using System;
using System.Runtime.Serialization;
using System.IO;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using static Microsoft.VisualBasic.Interaction;
using M = System.Math;
using fenviLin.My;

namespace fenviLin.TradingObjects
{
    [Serializable()]
    public partial class Order
    {

        /// <summary>
        /// Members marked OptionalField can be missing from an older serialized stream; the
        /// formatter then leaves them at the values set in Deserializing instead of failing.
        /// </summary>
        [field:OptionalField(VersionAdded=2)]
        private int _BarIndex;

        [field: OptionalField(VersionAdded = 3 )]
        public bool _IsFiller;

        [field: OptionalField(VersionAdded = 4)]
        public bool _IsSecondSplitted;

        /// <summary>
        /// Null means no second-currency quantity was given; the binary format stores a presence
        /// flag, followed by the double only when the flag is true.
        /// </summary>
        [field: OptionalField(VersionAdded = 5)]
        private double? _QuantitaSecondaValuta;

        /// <summary>
        /// Set only by the constructor that takes an OrderID, by the copy constructor and by
        /// ReadBinaryReader; the other constructors leave it null, and SaveBinaryWriter turns that
        /// null into an empty string.
        /// </summary>
        private string _OrderID;
        private string _TSID;
        private int _BrokerID;
        private SignalType _SignalType;

         private System.DateTime _Data_Generazione_Segnale;
        private System.DateTime _Data_Esecuzione_Segnale;
        private string _Sottostante;
        private double _Prezzo_BID_AtSignalTime;
        private double _Prezzo_ASK_AtSignalTime;
        private double _Prezzo_LAST_AtSignalTime;
        /// <summary>
        /// No constructor that takes values sets this, so it stays 0 unless
        /// Prezzo_GenerazioneDelSegnale is assigned; it is still copied and serialized.
        /// </summary>
        private double _PrezzoDiGenerazioneDelSegnale;
        private double _Prezzo_Eseguito;
        private double _Quantita;
       
        

        private double _LotSize;
        private double _PValue;
        private double _Commission;
        private TimeFrame _TimeFrame;
        /// <summary>
        /// Opaque caller data that SaveBinaryWriter does not write, so an order read back by
        /// ReadBinaryReader has TAG null.
        /// </summary>
        private Object _TAG;
        private int _PreSplittedOrderNumber;

         public bool _SlippageCalculated;
       

        /// <summary>
        /// Shared instance built with the parameterless constructor, so BarIndex is 0,
        /// PreSplittedOrderNumber is -1 and both dates are DateTime.MinValue. With Quantita 0, both
        /// GetQuantitaTotale and GetControvalore return 0. Because == compares only execution
        /// times, any order whose execution time is DateTime.MinValue compares equal to it.
        /// </summary>
        public static Order Empty = new Order()
        {
            Sottostante = "",
            LotSize = 1,
            Quantita = 0,
            SignalType = SignalType.ST_NoTrade
        };
        
    
        // Serialization supports
        const int MAGIC_NUMBER = 800526020;
        /// <summary>
        /// ReadBinaryReader reads the QuantitaSecondaValuta block only when the stored version is
        /// above 1, so a record written as version 1 still loads, with that value null. Adding
        /// fields means raising this number and adding a matching branch in ReadBinaryReader.
        /// </summary>
        const int BINARYWRITER_VERSION = 2;
       

        [OnDeserialized]
        void Deserialized(StreamingContext sc)
        {
           
            // do nothing!!!!
        }

       
        /// <summary>
        /// Runs before the formatter assigns stored values, so the OptionalField members start from
        /// the same defaults the constructors use; a field present in the stream then overwrites
        /// its default, while a missing one keeps it.
        /// </summary>
        [OnDeserializing]
        void Deserializing(StreamingContext sc)
        {
           
            _BarIndex = 0;
            _IsFiller = false;
            _IsSecondSplitted = false;
            _QuantitaSecondaValuta = null;
        }

        



        /// <summary>
        /// Used by Empty, by the object initializer in ReadBinaryReader and by callers that fill
        /// properties afterwards; no validation happens here.
        /// </summary>
        public Order()
        {
            _PreSplittedOrderNumber = -1;
            _BarIndex = 0;
            _IsFiller = false;
            _IsSecondSplitted = false;
            _QuantitaSecondaValuta = null;
            
        }

        /// <summary>
        /// Validating constructor without an order ID. Equal generation and execution times are
        /// accepted, and so is a bid equal to the ask; only a strictly earlier execution time or a
        /// strictly higher bid throws ArgumentException.
        /// </summary>
        public Order(string TS_ID,
                     TimeFrame TimeFrame,
            int BrokerID,
                                  SignalType SignalType,
                                  System.DateTime DataGenerazione,
                                  System.DateTime DataEsecuzione,
                                  string Sottostante,
                                  double Prezzo_BID_AtSignalTime,
                                  double Prezzo_ASK_AtSignalTime,
                                  double Prezzo_LAST_AtSignalTime,                                
                                  double Prezzo_Eseguito,
                                  double Quantita,
                                  double LotSize,
                                  double Commissione,
            double PValue, int BarIndex , double? QuantitaSecondaValuta)
        {
            _PreSplittedOrderNumber = -1;
            _BarIndex = 0;
            _IsFiller = false;
            _IsSecondSplitted = false;
            _QuantitaSecondaValuta = null;
            if (DataEsecuzione < DataGenerazione)
            {
                throw new ArgumentException("L'ora di generazione è maggiore dell'ora di esecuzione!");
            }
            if (Prezzo_BID_AtSignalTime > Prezzo_ASK_AtSignalTime)
            {
                throw new ArgumentException("Il prezzo BID è maggiore del prezzo ASK");
            }
            // Any LotSize below 1 is rejected: 0.25 throws while 1 passes, so a quarter-unit
            // position has to be expressed as Quantita 0.25 with LotSize 1.
            if (LotSize < 1)
            {
                throw new ArgumentException("lotsize non può essere minore di 1 ( ci sono 2 modi per " +
                "impostare un ordine con strumenti fractionable : " +
                 "setta quantita=0.25 e lotsize=1 oppure quantita=1 e lotsize=0.25 , nel secondo caso " +
                    "bisogna vedere se il lotsize < quello consentito dal broker del contratto in questione...  in pratica se i lotti sono sucessivi ( per gold sono in centesimi dell'oncia )" +
                    " allora il trading engine non consente il primo caso perchè non riesce ad ipotizzare un'incremento sucessivo, nel secondo caso sarà il brocker eventualmente " +
                    " a fermare e avvisare perchè il lotsize non è consentito " ) ;
            }


            _TSID = TS_ID;
            this._BrokerID = BrokerID;            
            _SignalType = SignalType;
            _Data_Generazione_Segnale = DataGenerazione;
            _Data_Esecuzione_Segnale = DataEsecuzione;
            // The instrument name is stored as whatever MyApplication.Vars returns for it, the
            // same as in the Sottostante setter.
            _Sottostante = MyApplication.Vars(Sottostante);
            _Prezzo_BID_AtSignalTime = Prezzo_BID_AtSignalTime;
            _Prezzo_ASK_AtSignalTime = Prezzo_ASK_AtSignalTime;
            _Prezzo_LAST_AtSignalTime = Prezzo_LAST_AtSignalTime;            
            _Prezzo_Eseguito = Prezzo_Eseguito;
            _Quantita = Quantita;
            _LotSize = LotSize;
            _PValue = PValue;
            _Commission = Commissione;
            _TimeFrame = TimeFrame;
            _BarIndex = BarIndex;
            _QuantitaSecondaValuta = QuantitaSecondaValuta;

          

        
        }


        /// <summary>
        /// Same checks and assignments as the previous constructor, but this one also sets OrderID;
        /// only the exception messages differ.
        /// </summary>
        public Order(string TS_ID,
                     TimeFrame TimeFrame,
            int BrokerID,
                                  SignalType SignalType,
                                  System.DateTime DataGenerazione,
                                  System.DateTime DataEsecuzione,
                                  string Sottostante,
                                  double Prezzo_BID_AtSignalTime,
                                  double Prezzo_ASK_AtSignalTime,
                                  double Prezzo_LAST_AtSignalTime,
                                  double Prezzo_Eseguito,
                                  double Quantita,
                                  double LotSize,
                                  double Commissione,
            double PValue,
            string OrderID, int BarIndex, double? QuantitaSecondaValuta)
        {
            _PreSplittedOrderNumber = -1;
            _BarIndex = 0;
            _IsFiller = false;
            _IsSecondSplitted = false;
            _QuantitaSecondaValuta = null;
            if (DataEsecuzione < DataGenerazione)
            {
                throw new ArgumentException("Data di Generazione del segnale è maggiore della data di Esecuzione del segnale");
            }
            if (Prezzo_BID_AtSignalTime > Prezzo_ASK_AtSignalTime)
            {
                throw new ArgumentException("Il prezzo BID di mercato è maggiore del prezzo ASK di mercato ?");
            }
            if (LotSize < 1)
            {
                throw new ArgumentException("Il LOTSIZE non può essere minore di 1 !");
            }


            _TSID = TS_ID;
            _BrokerID = BrokerID;
            _SignalType = SignalType;
            _Data_Generazione_Segnale = DataGenerazione;
            _Data_Esecuzione_Segnale = DataEsecuzione;
            _Sottostante = MyApplication.Vars(Sottostante);
            _Prezzo_BID_AtSignalTime = Prezzo_BID_AtSignalTime;
            _Prezzo_ASK_AtSignalTime = Prezzo_ASK_AtSignalTime;
            _Prezzo_LAST_AtSignalTime = Prezzo_LAST_AtSignalTime;
            _Prezzo_Eseguito = Prezzo_Eseguito;
            _Quantita = Quantita;
            _LotSize = LotSize;
            _PValue = PValue;
            _Commission = Commissione;
            _TimeFrame = TimeFrame;
            this._OrderID = OrderID;
            _BarIndex = BarIndex;
            _QuantitaSecondaValuta = QuantitaSecondaValuta;
        }

        /// <summary>
        /// assegnando un ordine a un'altro ne crea un copia deval tutto indipendiente
        /// </summary>
        /// <param name="src"></param>
        public Order(Order src)
        {
            // Defaults are set first, so a null src yields the same state as the parameterless
            // constructor.
            _PreSplittedOrderNumber = -1;
            _BarIndex = 0;
            _IsFiller = false;
            _IsSecondSplitted = false;
            _QuantitaSecondaValuta = null;

            // The cast makes this a plain reference null check rather than a call to the
            // overloaded == operator.
            if ((object)src != null)
            {



                this._OrderID = src._OrderID;
                _TSID = src._TSID;
                _BrokerID = src._BrokerID;
                _SignalType = src._SignalType;
                _Data_Generazione_Segnale = src._Data_Generazione_Segnale;
                _Data_Esecuzione_Segnale = src._Data_Esecuzione_Segnale;
                // Copied straight from the field, so MyApplication.Vars is not applied again here.
                _Sottostante = src._Sottostante;
                _Prezzo_BID_AtSignalTime = src._Prezzo_BID_AtSignalTime;
                _Prezzo_ASK_AtSignalTime = src._Prezzo_ASK_AtSignalTime;
                _Prezzo_LAST_AtSignalTime = src._Prezzo_LAST_AtSignalTime;
                _PrezzoDiGenerazioneDelSegnale = src._PrezzoDiGenerazioneDelSegnale;
                _Prezzo_Eseguito = src._Prezzo_Eseguito;
                _Quantita = src._Quantita;
                _LotSize = src._LotSize;
                _PValue = src._PValue;
                _Commission = src._Commission;
                _TimeFrame = src._TimeFrame;
                // Reference copy: both orders hold the same TAG object, so a change made to it
                // through one order is visible through the other.
                _TAG = src._TAG;
                this._PreSplittedOrderNumber = src._PreSplittedOrderNumber;
                _BarIndex = src.BarIndex;
                _IsFiller = src._IsFiller;
                _QuantitaSecondaValuta = src._QuantitaSecondaValuta;
            }
        }
        public int BarIndex
        {
            get => _BarIndex;
            set => _BarIndex = value;
        }




        /// <summary>
        /// Read-only: the ID can only come from a constructor or from ReadBinaryReader.
        /// </summary>
        public String OrderID
        {
            get { return this._OrderID; }
        }
        public int PreSplittedOrderNumber
        {
            get { return _PreSplittedOrderNumber; }
            set { _PreSplittedOrderNumber = value; }
        }

        public TimeFrame TimeFrame
        {
            get { return _TimeFrame; }
            set { _TimeFrame = value; }
        }
        public double Commission
        {
            get { return _Commission; }
            set { _Commission = value; }
        }

        public string Sottostante
        {
            get
            {
                return _Sottostante;
            }
            // The stored value is what MyApplication.Vars returns for the assigned name, not the
            // assigned string itself.
            set
            {
                _Sottostante = MyApplication.Vars(value);
            }
        }
        public object TAG
        {
            get
            {
                return _TAG;
            }
            set
            {
                _TAG = value;
            }
        }
        public string TradingSystem_ID
        {
            get
            {
                return _TSID;
            }
            set
            {
                _TSID = value;
            }
        }

        /// <summary>
        /// indica su quale broker dovrà avvenire la transazione . Viene inserito dal TradingSystem che genera l'ordine quindi di per sè non ha particolari significati ( nel senso che il trading system in linea teorica può generare ordini bypassando i brokers ad esempio! ) . Va impostato a 0 se non care indifferentemente su su quale brokers viene eseguito l'ordine 
        /// </summary>
        /// <returns></returns>
        public int BrokerID
        {
            get
            {
                return _BrokerID;
            }
            set
            {
                _BrokerID = value;
            }
        }

        public SignalType SignalType
        {
            get
            {
                return _SignalType;
            }
            set
            {
                _SignalType = value;
            }
        }
        public System.DateTime Data_Generazione_Segnale
        {
            get
            {
                return _Data_Generazione_Segnale;
            }
            set
            {
                _Data_Generazione_Segnale = value;

            }
        }

        public System.DateTime Data_Esecuzione_Segnale
        {
            get
            {
                return _Data_Esecuzione_Segnale;
            }
            set
            {
                _Data_Esecuzione_Segnale = value;

            }
        }


        /// <summary>
        /// The setter has no check against the ask price; the bid and ask ordering is enforced only
        /// in the constructors.
        /// </summary>
        public double Prezzo_BID_AtSignalTime
        {
            get
            {
                return _Prezzo_BID_AtSignalTime;
            }
            set
            {
                _Prezzo_BID_AtSignalTime = value;
            }
        }
        public double Prezzo_ASK_AtSignalTime
        {
            get
            {
                return _Prezzo_ASK_AtSignalTime;
            }
            set
            {
                _Prezzo_ASK_AtSignalTime = value;
            }
        }
        public double Prezzo_LAST_AtSignalTime
        {
            get
            {
                return _Prezzo_LAST_AtSignalTime;
            }
            set
            {
                _Prezzo_LAST_AtSignalTime = value;
            }
        }

        public double Prezzo_Eseguito
        {
            get
            {
                return _Prezzo_Eseguito;
            }
            set
            {
                _Prezzo_Eseguito = value;
            }
        }
      
        /// <summary>
        /// No constructor sets or validates this; SaveBinaryWriter writes it between the last price
        /// and the executed price.
        /// </summary>
        public double Prezzo_GenerazioneDelSegnale
        {
            get
            {
                return _PrezzoDiGenerazioneDelSegnale;
            }
            set
            {
                _PrezzoDiGenerazioneDelSegnale = value;
            }
        }

        public double Quantita
        {
            get { return this._Quantita; }
            set { this._Quantita = value; }

        }
        /// <summary>
        /// The setter does not repeat the constructors' lower bound of 1; Empty sets LotSize to 1
        /// through here.
        /// </summary>
        public double LotSize
        {
            get
            {
                return _LotSize;
            }
            set
            {
                _LotSize = value;
            }
        }


        public double PValue
        {
            get { return this._PValue; }
            set { this._PValue = value; }
        }

        /// <summary>
        /// Null when no second-currency quantity was supplied; none of the calculations in this
        /// class use it.
        /// </summary>
        public double? QuantitaSecondaValuta { get => _QuantitaSecondaValuta; set => _QuantitaSecondaValuta = value; }



        /// <summary>
        /// Equality and ordering look only at the execution time, so two different orders filled at
        /// the same instant compare equal. With == and != a null operand equals only another null;
        /// the ordering operators still dereference both operands.
        /// </summary>
        public static bool operator ==(Order lsh, Order rsh)
        {
            // Casting to object keeps the null checks from calling this operator again. With one
            // operand typed as object, the final == is a reference comparison, so it is true only
            // when both sides are null.
            if ((object)lsh == null || (object)rsh == null) return lsh == (object)rsh;
            return lsh.Data_Esecuzione_Segnale.CompareTo(rsh.Data_Esecuzione_Segnale) == 0;


        }
        public static bool operator >(Order lsh, Order rsh)
        {

            // An order executed one second later than another is greater than it, whatever their
            // prices or sizes.
            return lsh.Data_Esecuzione_Segnale.CompareTo(rsh.Data_Esecuzione_Segnale) > 0;

        }
        public static bool operator !=(Order lsh, Order rsh)
        {
            // Mirror of ==: if exactly one side is null the reference comparison returns true, and
            // if both are null it returns false.
            if ((object)lsh == null || (object)rsh == null) return lsh != (object)rsh;
            return lsh.Data_Esecuzione_Segnale.CompareTo(rsh.Data_Esecuzione_Segnale) != 0;


        }
        public static bool operator <(Order lsh, Order rsh)
        {

            return lsh.Data_Esecuzione_Segnale.CompareTo(rsh.Data_Esecuzione_Segnale) < 0;
        }


        /// <summary>
        /// Builds one line of labelled fields separated by single quotes, with the trading system
        /// ID first and unlabelled. Each value-type field is boxed for IIf, which evaluates both of
        /// its arguments, so ToString is called on every field. Numbers and dates use the current
        /// culture's formatting.
        /// </summary>
        public override string ToString()
        {
            const string Quote = "'";
            return

                (this._TSID is null ? string.Empty : this._TSID.ToString()) + Quote +
                "Id Brocker : " + IIf((object)this._BrokerID is null, string.Empty, this._BrokerID.ToString()) + Quote +
                   "Segnale : " + IIf((object)this._SignalType is null, string.Empty, this._SignalType.ToString()) + Quote +
                      "Data_Generazione_Segnale : " + IIf((object)this._Data_Generazione_Segnale is null, string.Empty, this._Data_Generazione_Segnale.ToString()) + Quote +
                          "Data_Esecuzione_Segnale : " + IIf((object)this._Data_Esecuzione_Segnale is null, string.Empty, this._Data_Esecuzione_Segnale.ToString()) + Quote +
                             "Sottostante : " + (this._Sottostante is null ? string.Empty : this._Sottostante.ToString()) + Quote +
                                "PREZZO_BID : " + IIf((object)this._Prezzo_BID_AtSignalTime is null, string.Empty, this._Prezzo_BID_AtSignalTime.ToString()) + Quote +
                                   "PREZZO_ASK : " + IIf((object)this._Prezzo_ASK_AtSignalTime is null, string.Empty, this._Prezzo_ASK_AtSignalTime.ToString()) + Quote +
                                      "PREZZO_LAST : " + IIf((object)this._Prezzo_LAST_AtSignalTime is null, string.Empty, this._Prezzo_LAST_AtSignalTime.ToString()) + Quote +
                                      "PREZZO_ESEGUITO : " + IIf((object)this._Prezzo_Eseguito is null, string.Empty, this._Prezzo_Eseguito.ToString()) + Quote +
                                      "Quantità : " + IIf((object)this._Quantita is null, string.Empty, this._Quantita.ToString()) + Quote +
                                      "Lotsize : " + IIf((object)this._LotSize is null, string.Empty, this._LotSize.ToString()) + Quote +
                                      "PValue : " + IIf((object)this._PValue is null, string.Empty, this._PValue.ToString()) + Quote +
                                      "Commissione : " + IIf((object)this._Commission is null, string.Empty, this._Commission.ToString()) + Quote +
                                       "TimeFrame : " + IIf((object)_TimeFrame is null, string.Empty, this._TimeFrame.ToString());
        }


        /// <summary>
        /// Hashes the same key that == compares, so orders that are equal under == get equal hash
        /// codes.
        /// </summary>
        public override int GetHashCode()
        {
            return Data_Esecuzione_Segnale.GetHashCode();
        }


        /// <summary>
        /// Total units: Quantita 3 with LotSize 100 returns 300.
        /// </summary>
        public double GetQuantitaTotale()
        {
            return this._Quantita * this._LotSize;
        }

        /// <summary>
        /// Notional value: Quantita 3, LotSize 100, Prezzo_Eseguito 1.25 and PValue 2 give 3 × 100
        /// × 1.25 × 2 = 750; it returns 0 while Prezzo_Eseguito is 0.
        /// </summary>
        public double GetControvalore()
        {
            return _Quantita * _LotSize * Prezzo_Eseguito * this._PValue;
        }

        #region Serialization

        /// <summary>
        /// Serializes the order into a private MemoryStream first, then passes that buffer together
        /// with bw to calneVo.LoadSave.Write; nothing is written when bw is null. The sequence of
        /// writes here defines the format, and ReadBinaryReader must read the fields in exactly
        /// this order.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw != null)
            {
                using (var ms = new MemoryStream())
                using (var writer = new BinaryWriter(ms))
                {

                    // Version 1
                   

                    writer.Write(MAGIC_NUMBER);
                    // Written right after the magic number; the reader uses it to decide whether
                    // the trailing QuantitaSecondaValuta block is present.
                    writer.Write(BINARYWRITER_VERSION);

                    // BinaryWriter.Write(string) throws on null, so null strings are replaced with
                    // empty ones. This changes the order's own fields: after saving, OrderID,
                    // TradingSystem_ID and Sottostante read as empty instead of null.
                    if (string.IsNullOrEmpty(_OrderID))
                        _OrderID = string.Empty;

                    if (string.IsNullOrEmpty(_TSID))
                        _TSID = string.Empty;

                    if (string.IsNullOrEmpty(_Sottostante))
                        _Sottostante = string.Empty;

                    writer.Write(_OrderID);
                    writer.Write(_TSID);

                    writer.Write(_BrokerID);
                    // Enums are stored as their int values, so renumbering SignalType or TimeFrame
                    // members changes how saved orders load.
                    writer.Write((int)_SignalType);
                    // ToBinary keeps the DateTime Kind along with the ticks, and
                    // DateTime.FromBinary restores both when reading.
                    writer.Write(_Data_Generazione_Segnale.ToBinary());
                    writer.Write(_Data_Esecuzione_Segnale.ToBinary());
                    writer.Write(_Sottostante);

                    writer.Write(_Prezzo_BID_AtSignalTime);
                    writer.Write(_Prezzo_ASK_AtSignalTime);
                    writer.Write(_Prezzo_LAST_AtSignalTime);
                    writer.Write(_PrezzoDiGenerazioneDelSegnale);
                    writer.Write(_Prezzo_Eseguito);
                    writer.Write(_Quantita);
                    writer.Write(_LotSize);
                    writer.Write(_PValue);
                    writer.Write(_Commission);
                    writer.Write((int)_TimeFrame);

                    writer.Write(_PreSplittedOrderNumber);
                    writer.Write(_BarIndex);
                    writer.Write(_IsFiller);
                    writer.Write(_IsSecondSplitted);

                    // The flag comes first, then the double only when a value is present. A value
                    // of 1500 adds a true byte and eight bytes, while null adds a single false
                    // byte.
                    writer.Write(_QuantitaSecondaValuta.HasValue);
                    if (_QuantitaSecondaValuta.HasValue)
                        writer.Write(_QuantitaSecondaValuta.Value);

                    // Nothing reaches bw until this call, which receives the whole record as the
                    // filled MemoryStream.
                    calneVo.LoadSave.Write(bw, ms);
                }

            }
        }



        /// <summary>
        /// Reverse of SaveBinaryWriter. It returns null when br is null or when the magic number
        /// does not match. Otherwise it builds the order through the parameterless constructor, so
        /// fields not in the stream, such as TAG, keep their defaults.
        /// </summary>
        internal static Order ReadBinaryReader(BinaryReader br)
        {


            Order returnValue = default;
            if (br is null)
            {
                return null;
            }
            else
            {
                using (var ms = new MemoryStream())
                {
                    // Fills the local buffer from br through calneVo.LoadSave.Read.
                    calneVo.LoadSave.Read(br, ms);
                    // Rewinds so parsing starts at the magic number rather than wherever the read
                    // left the position.
                    ms.Seek(0L, SeekOrigin.Begin);
                    using (var reader = new BinaryReader(ms))
                    {
                        if (reader.ReadInt32() != MAGIC_NUMBER)
                        {
                            return null;
                        }
                        else
                        {
                            // Any version number is accepted; the code below only checks whether
                            // it is above 1.
                            int version = reader.ReadInt32();
                            // Object initializer assignments run in the order written, so each
                            // Read call consumes the next value in the sequence SaveBinaryWriter
                            // used; moving a line shifts every later field. Fields are assigned
                            // directly, so Sottostante skips MyApplication.Vars.
                            var result = new Order()
                            {
                                // Version 1
                        

                                _OrderID = reader.ReadString(),
                                _TSID = reader.ReadString(),
                                _BrokerID = reader.ReadInt32(),
                                _SignalType = (SignalType)reader.ReadInt32(),
                                _Data_Generazione_Segnale = DateTime.FromBinary(reader.ReadInt64()),
                                _Data_Esecuzione_Segnale = DateTime.FromBinary(reader.ReadInt64()),
                                _Sottostante = reader.ReadString(),
                                _Prezzo_BID_AtSignalTime = reader.ReadDouble(),
                                _Prezzo_ASK_AtSignalTime = reader.ReadDouble(),
                                _Prezzo_LAST_AtSignalTime = reader.ReadDouble(),
                                _PrezzoDiGenerazioneDelSegnale = reader.ReadDouble(),
                                _Prezzo_Eseguito = reader.ReadDouble(),
                                _Quantita = reader.ReadDouble(),
                                _LotSize = reader.ReadDouble(),
                                _PValue = reader.ReadDouble(),
                                _Commission = reader.ReadDouble(),
                                _TimeFrame = (TimeFrame)reader.ReadInt32(),

                                _PreSplittedOrderNumber = reader.ReadInt32(),
                                _BarIndex = reader.ReadInt32(),
                                _IsFiller = reader.ReadBoolean(),
                                _IsSecondSplitted = reader.ReadBoolean()
                            };

                            // Version 1 data ends after _IsSecondSplitted, which leaves
                            // QuantitaSecondaValuta null as the constructor set it; version 2 adds
                            // the flag and the optional double.
                            if (version > 1)
                            {
                                // v.2
                                bool readHasValueFlag = reader.ReadBoolean();
                                if (readHasValueFlag) result._QuantitaSecondaValuta = reader.ReadDouble();
                            }

                    
                            returnValue = result;

                        }
                    }
                }
            }

            return returnValue;
        }
        #endregion

    }
}
