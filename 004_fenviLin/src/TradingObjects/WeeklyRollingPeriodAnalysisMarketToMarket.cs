/*
 * Stores the same seven summary values and two lists as WeeklyAnalysisMarketToMarket and saves
 * them in the same binary layout. It differs in its magic number and in an extra constructor
 * taking SerializationInfo and StreamingContext. SaveBinaryWriter builds the record in a memory
 * stream (magic number, version, period, six doubles, then the two lists) and passes it to
 * LoadSave.Write. ReadBinaryReader pulls the bytes back with LoadSave.Read, rewinds, checks the
 * magic number and reads the fields in the same order. Because the two classes use different magic
 * numbers, a record written by one is rejected with null by the other's reader.
 */
using System.Collections.Generic;
using System.IO;
using calneVo;
using System.Runtime.Serialization;



namespace fenviLin.TradingObjects
{
    public class WeeklyRollingPeriodAnalysisMarketToMarket
    {

        private string _Period;
        private double _NetProfit;
        private double _PercGain;
        private double _ProfictFactor;
        private double _NumTrades;
        private double _PercProfitable;
        private double _NumWeekOfTheYear;
        /// <summary>
        /// Public lists read and written directly by other code; they are serialized last, after
        /// all scalar fields.
        /// </summary>
        public List<double> _EquityPoint ;
        public List<string> _EquityPoint_tootlTip;

        /// <summary>
        /// Only records that begin with this Int32 are accepted by ReadBinaryReader; any other
        /// leading value yields null.
        /// </summary>
        const int MAGIC_NUMBER = 0x1AF41FD;     // Just a 32-bit constant

        /// <summary>
        /// Written after the magic number and then read past on load without being compared.
        /// </summary>
        const int BINARYWRITER_VERSION = 1;

        /// <summary>
        /// Sets both lists to empty first, then passes info, context and this instance to
        /// Tools.SerializzationHelpers.ISerializzableCostructorHelper to fill in the object.
        /// </summary>
        public WeeklyRollingPeriodAnalysisMarketToMarket(SerializationInfo info, StreamingContext context)
        {
            _EquityPoint = new List<double>();
            _EquityPoint_tootlTip = new List<string>();
            Tools.SerializzationHelpers.ISerializzableCostructorHelper(info, context, this);
        }

        /// <summary>
        /// Leaves both lists empty and every scalar at its default: null Period and 0 for the
        /// doubles.
        /// </summary>
        public WeeklyRollingPeriodAnalysisMarketToMarket() {
            _EquityPoint = new List<double>();
            _EquityPoint_tootlTip = new List<string>();
        }

        /// <summary>
        /// The caller's lists are kept by reference, not copied, so later changes to them are
        /// visible here, and a null argument leaves that field null.
        /// </summary>
        public WeeklyRollingPeriodAnalysisMarketToMarket(string Period, double _NetProfit, double _PercGain, double _ProfictFactor, double _NumTrades, double _PercProfitable, double _NumWeekOfTheYear,List<double> EquityPoint,List<string> EquityPoint_tootlTip)
        {
            _EquityPoint = new List<double>();
            _EquityPoint_tootlTip = new List<string>();
            this._Period = Period;
            this._NetProfit = _NetProfit;
            this._PercGain = _PercGain;
            this._ProfictFactor = _ProfictFactor;
            this._NumTrades = _NumTrades;
            this._PercProfitable = _PercProfitable;
            this._NumWeekOfTheYear = _NumWeekOfTheYear;
            this._EquityPoint = EquityPoint;
            this._EquityPoint_tootlTip = EquityPoint_tootlTip;
        }

        public double NumWeekOfTheYear
        {
            get { return _NumWeekOfTheYear; }
            set { _NumWeekOfTheYear = value; }
        }

        public string Period
        {
            get { return _Period; }
            set { _Period = value; }
        }

        public double NetProfit
        {
            get { return _NetProfit; }
            set { _NetProfit = value; }
        }

        public double PercGain
        {
            get { return _PercGain; }
            set { _PercGain = value; }
        }

        public double ProfictFactor
        {
            get { return _ProfictFactor; }
            set { _ProfictFactor = value; }
        }

        public double NumTrades
        {
            get { return _NumTrades; }
            set { _NumTrades = value; }
        }

        public double PercProfitable
        {
            get { return _PercProfitable; }
            set { _PercProfitable = value; }
        }

        /// <summary>
        /// Does nothing when bw is null. Writing into a private MemoryStream first lets the
        /// complete record go to LoadSave.Write in a single call.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw != null)
            {
                using (var ms = new MemoryStream())
                {
                    using (var writer = new BinaryWriter(ms))
                    {
                        writer.Write(MAGIC_NUMBER);
                        writer.Write(BINARYWRITER_VERSION);
                        // A null period is saved as an empty string and the field is changed to
                        // empty too, so a reloaded object has "" in Period.
                        if (_Period != null)
                        {
                            writer.Write(_Period);
                        }
                        else
                        {
                            _Period = string.Empty;
                            writer.Write(_Period);
                        }
                        // The order of these six doubles is the wire format; ReadBinaryReader's
                        // initializer reads them back in exactly this sequence.
                        writer.Write(_NetProfit);
                        writer.Write(_PercGain);
                        writer.Write(_ProfictFactor);
                        writer.Write(_NumTrades);
                        writer.Write(_PercProfitable);
                        writer.Write(_NumWeekOfTheYear);
                        // Each list goes through LoadSave.WriteObject and is read back with
                        // LoadSave.ReadObject of the matching list type.
                        LoadSave.WriteObject(writer, _EquityPoint);
                        LoadSave.WriteObject(writer, _EquityPoint_tootlTip);

                        LoadSave.Write(bw, ms);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for a null reader or a wrong magic number; otherwise returns an instance
        /// whose fields come from the stream in write order.
        /// </summary>
        internal static WeeklyRollingPeriodAnalysisMarketToMarket ReadBinaryReader(BinaryReader br)
        {
            WeeklyRollingPeriodAnalysisMarketToMarket ret = null;

            if (br != null)
            {
                using (var ms = new MemoryStream())
                {
                    LoadSave.Read(br, ms);
                    // Rewinds the memory stream after it has been filled so the first ReadInt32
                    // sees the magic number.
                    ms.Seek(0L, SeekOrigin.Begin);
                    using (var reader = new BinaryReader(ms))
                    {
                        if (reader.ReadInt32() == MAGIC_NUMBER)
                        {
                            // Skips the version Int32 so the following ReadString starts at the
                            // period.
                            reader.ReadInt32();
                            ret = new WeeklyRollingPeriodAnalysisMarketToMarket()
                            {
                                _Period = reader.ReadString(),
                                _NetProfit = reader.ReadDouble(),
                                _PercGain = reader.ReadDouble(),
                                _ProfictFactor = reader.ReadDouble(),
                                _NumTrades = reader.ReadDouble(),
                                _PercProfitable = reader.ReadDouble(),
                                _NumWeekOfTheYear = reader.ReadDouble(),
                                _EquityPoint = LoadSave.ReadObject<List<double>>(reader),
                                _EquityPoint_tootlTip = LoadSave.ReadObject<List<string>>(reader)
                            };
                        }
                        else
                        {
                            ret = null;
                        }

                    }
                }
            }
            return ret;
        }

    }
}
