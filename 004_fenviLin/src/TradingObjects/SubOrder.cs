/*
 * Holds the record of one sub-order of a trade: its signal type, date, price, contracts, profit
 * figures, commission, run-up, draw-down and bar index, and moves it through two persistence
 * paths. For .NET serialization, the OnDeserializing hook sets defaults for fields that older
 * streams may lack. For the binary path, SaveBinaryWriter writes a magic number, a format version
 * and then every field into a private memory buffer and hands that buffer to LoadSave.
 * ReadBinaryReader takes a buffer back through calneVo.LoadSave.Read and rejects it unless the
 * magic number matches. It then reads the fields in exactly the order they were written.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using calneVo;
using fenviLin;

namespace fenviLin.TradingObjects
{
    public class SubOrder
    {
        // Variables
        private int _NumeroTrade;
        private int _SubOrderNumember;
        private SignalType _OrderType;
        private DateTime _Date;
        private double _Price;
        private double _Contracts;
        private double _Profit;
        private double _PercProfit;
        private double _CumProfit;
        private double _CumulatedCommission;
        private double _RunUp;
        private double _DrawDown;
        private double _Commissione;
        private int _PreSplittedOrderNumber;
        /// <summary>
        /// Streams written before this field existed leave it at the -1 that Deserializing sets, so
        /// -1 marks an unknown bar index.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private int _BarIndex;

        /// <summary>
        /// Streams written before this field existed leave it at the null that Deserializing sets.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        private double? _ContractsSecondaryCurrency;

        // Constants
        private const int MAGIC_NUMBER = 898407906;  // just a random number to check the binarywriter data consistency
        /// <summary>
        /// Written right after the magic number. ReadBinaryReader reads the
        /// ContractsSecondaryCurrency flag only when this is above 1, so a version 1 record ends
        /// after _BarIndex. Raising it means adding a matching branch in ReadBinaryReader.
        /// </summary>
        private const Int32 BINARYWRITER_VERSION = 2;

        // Custom OnDeserialized method
        [OnDeserialized]
        private void Deserialized(StreamingContext sc)
        {
        }
        // Custom OnDeserializing method
        [OnDeserializing]
        private void Deserializing(StreamingContext sc)
        {
            // Variables
            _BarIndex = -1;
            // The formatter runs this before it fills the fields, so any value present in the
            // stream overwrites these defaults and only missing fields keep them.
            _ContractsSecondaryCurrency = null;
        }

        // Properties
        public int BarIndex
        {
            get { return (_BarIndex); }
            set { _BarIndex = value; }
        }
        public int SubOrderNumember
        {
            get { return (_SubOrderNumember); }
            set { _SubOrderNumember = value; }
        }
        public int PreSplittedOrderNumber
        {
            get { return (_PreSplittedOrderNumber); }
            set { _PreSplittedOrderNumber = value; }
        }
        public double Commissione
        {
            get { return (_Commissione); }
            set { _Commissione = value; }
        }
        public double DrawDown
        {
            get { return (_DrawDown); }
            set { _DrawDown = value; }
        }
        public double RunUp
        {
            get { return (_RunUp); }
            set { _RunUp = value; }
        }
        public double CumProfit
        {
            get { return (_CumProfit); }
            set { _CumProfit = value; }
        }
        public double CumulatedCommission
        {
            get { return (_CumulatedCommission); }
            set { _CumulatedCommission = value; }
        }
        public double PercProfit
        {
            get { return (_PercProfit); }
            set { _PercProfit = value; }
        }
        public double Profit
        {
            get { return (_Profit); }
            set { _Profit = value; }
        }
        public double Contracts
        {
            get { return (_Contracts); }
            set { _Contracts = value; }
        }
        public double Price
        {
            get { return (_Price); }
            set { _Price = value; }
        }
        public DateTime Date
        {
            get { return (_Date); }
            set { _Date = value; }
        }
        public SignalType OrderType
        {
            get { return (_OrderType); }
            set { _OrderType = value; }
        }
        public int NumeroTrade
        {
            get { return (_NumeroTrade); }
            set { _NumeroTrade = value; }
        }
        public double? ContractsSecondaryCurrency
        {
            get { return (_ContractsSecondaryCurrency); }
            set { _ContractsSecondaryCurrency = value; }
        }

        /// <summary>
        /// ReadBinaryReader relies on this null when the stored flag is false or the record is
        /// version 1.
        /// </summary>
        public SubOrder()
        {
            _ContractsSecondaryCurrency = null;
        }

        // Custom Methods
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            // With a null writer nothing is written and no error is raised.
            if (bw != null)
            {
                // The record is built in its own buffer so it reaches LoadSave.Write as one block.
                // ReadBinaryReader takes the block back through LoadSave.Read in the same shape
                // before it parses it.
                using (MemoryStream mstream = new MemoryStream())
                {
                    using (BinaryWriter subbw = new BinaryWriter(mstream))
                    {
                        subbw.Write(MAGIC_NUMBER);                                                   // Integer
                        subbw.Write(BINARYWRITER_VERSION);                                           // Integer

                        subbw.Write(_NumeroTrade);                                                   // Integer
                        subbw.Write(_SubOrderNumember);                                              // Integer
                        // The enum is stored by its numeric value, so renumbering SignalType
                        // members changes the meaning of saved records.
                        subbw.Write((Int32)_OrderType);                                              // Integer
                        // Only the ticks are stored, so the DateTimeKind is lost and a read-back
                        // date has Unspecified kind.
                        subbw.Write(_Date.Ticks);                                         // Long
                        subbw.Write(_Price);                                                         // Double
                        subbw.Write(_Contracts);                                                     // Double
                        subbw.Write(_Profit);                                                        // Double
                        subbw.Write(_PercProfit);                                                    // Double
                        subbw.Write(_CumProfit);                                                     // Double
                        subbw.Write(_CumulatedCommission);                                           // Double
                        subbw.Write(_RunUp);                                                         // Double
                        subbw.Write(_DrawDown);                                                             // Double
                        subbw.Write(_Commissione);                                                          // Double
                        subbw.Write(_PreSplittedOrderNumber);                                               // Integer
                        subbw.Write(_BarIndex);                                                             // Integer
                        // A flag byte comes first and the value follows only when it is present.
                        // For example, null writes one byte, false, while 2.5 writes true followed
                        // by eight bytes.
                        subbw.Write(_ContractsSecondaryCurrency.HasValue);                                  // Boolean
                        if (_ContractsSecondaryCurrency.HasValue)
                            subbw.Write(_ContractsSecondaryCurrency.Value);                                 // Double?

                        // Called inside the using blocks so the buffer is still open when LoadSave
                        // reads it.
                        LoadSave.Write(bw, mstream);
                    }
                }
            }
        }
        /// <summary>
        /// Returns null for a null reader or a wrong magic number. Data that ends before all fields
        /// are read makes the BinaryReader throw rather than return null.
        /// </summary>
        internal static SubOrder ReadBinaryReader(BinaryReader br)
        {
            if (br != null)
            {
                using (MemoryStream mstream = new MemoryStream())
                {
                    calneVo.LoadSave.Read(br, mstream);
                    // Rewinds so parsing starts at the magic number and not at wherever filling
                    // the buffer left the position.
                    mstream.Seek(0, SeekOrigin.Begin);

                    using (BinaryReader subbr = new BinaryReader(mstream))
                    {
                        // A mismatch means the block is not a SubOrder record in this format, so
                        // nothing further is read from it.
                        if (subbr.ReadInt32() == MAGIC_NUMBER)                        // Integer
                        {
                            Int32 binaryWriterVersion = subbr.ReadInt32();            // Integer
                            // Object initializer assignments run in the order written, so each
                            // read matches the field written at the same position in
                            // SaveBinaryWriter. Reordering either list silently shifts every later
                            // value.
                            SubOrder subOrder = new SubOrder()
                            {
                                _NumeroTrade = subbr.ReadInt32(),                     // Integer
                                _SubOrderNumember = subbr.ReadInt32(),                // Integer
                                _OrderType = (SignalType)subbr.ReadInt32(),           // Integer
                                _Date = new DateTime(subbr.ReadInt64()),             // Long
                                _Price = subbr.ReadDouble(),                        // Double
                                _Contracts = subbr.ReadDouble(),                    // Double
                                _Profit = subbr.ReadDouble(),                       // Double
                                _PercProfit = subbr.ReadDouble(),                   // Double
                                _CumProfit = subbr.ReadDouble(),                    // Double
                                _CumulatedCommission = subbr.ReadDouble(),          // Double
                                _RunUp = subbr.ReadDouble(),                        // Double
                                _DrawDown = subbr.ReadDouble(),                             // Double
                                _Commissione = subbr.ReadDouble(),                          // Double
                                _PreSplittedOrderNumber = subbr.ReadInt32(),                // Integer
                                _BarIndex = subbr.ReadInt32()                               // Integer
                            };

                            // For version 1 data there is no flag to read, and the field stays
                            // null from the constructor. With version 2 and a false flag it also
                            // stays null.
                            if (binaryWriterVersion > 1)
                                if (subbr.ReadBoolean())                                    // Boolean
                                    subOrder._ContractsSecondaryCurrency = subbr.ReadDouble(); // Double
                            return (subOrder);
                        }
                        else
                            return (null);
                    }
                }
            }
            else
                return (null);
        }
    }
}
