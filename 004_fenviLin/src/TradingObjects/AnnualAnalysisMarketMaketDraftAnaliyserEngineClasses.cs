/*
 * Holds two per-period summaries of trading results: net profit, percent gain, profit factor,
 * trade count and percent profitable. The annual one also carries an equity curve with one tooltip
 * string per point. Each class saves itself by writing a magic number, a version and its fields
 * into a private MemoryStream, then handing that buffer to LoadSave.Write on the caller's writer.
 * Reading runs the same steps in reverse: LoadSave.Read fills a buffer, the buffer is rewound, the
 * magic number is checked and the fields are read back in the same order. Static defaults give
 * each class a shared empty instance.
 */
using System.Collections.Generic;
using System.IO;

using calneVo;


namespace fenviLin.TradingObjects
{
    /// <summary>
    /// Annual result record, serialized together with its equity point list and the tooltip list
    /// that goes with it.
    /// </summary>
    public class AnnualAnalysisMarketToMarket
    {
        string _Period;
        double _NetProfit;
        double _PercGain;
        double _ProfictFactor;
        double _NumTrades;
        double _Percprofitable;

        /// <summary>
        /// Public and initialized here, so an instance built with the parameterless constructor is
        /// never left with null lists.
        /// </summary>
        public List<double> _EquityPoint = new List<double>();
        public List<string> _EquityPoint_tootlTip = new List<string>();

        /// <summary>
        /// One shared instance, built by the static constructor before the class is first used.
        /// Code that changes its setters or lists changes what every holder of this reference sees.
        /// </summary>
        public static AnnualAnalysisMarketToMarket Default_AnnualAnalysisMarketToMarket;

        static AnnualAnalysisMarketToMarket()
        {
            Default_AnnualAnalysisMarketToMarket = new AnnualAnalysisMarketToMarket(
                Period: emt.Empty_InUse,
                _NetProfit: 0,
                _PercGain: 0,
                _ProfictFactor: 0,
                _NumTrades: 0,
                _PercProfitable: 0,
                EquityPoint: new List<double>(),
                EquityPoint_tootlTip: new List<string>()
                );
        }

        /// <summary>
        /// Assigns fresh lists again on top of the field initializers; _Period stays null and every
        /// number stays zero.
        /// </summary>
        public AnnualAnalysisMarketToMarket()
        {
            _EquityPoint = new List<double>();
            _EquityPoint_tootlTip = new List<string>();
        }

        /// <summary>
        /// Parameters share the field names, which is why each assignment needs this. to reach the
        /// field.
        /// </summary>
        public AnnualAnalysisMarketToMarket(
            string Period,
            double _NetProfit,
            double _PercGain,
            double _ProfictFactor,
            double _NumTrades,
            double _PercProfitable,
            List<double> EquityPoint,
            List<string> EquityPoint_tootlTip
            )
        {
            this._Period = Period;
            this._NetProfit = _NetProfit;
            this._PercGain = _PercGain;
            this._ProfictFactor = _ProfictFactor;
            this._NumTrades = _NumTrades;
            this._Percprofitable = _PercProfitable;
            // Stores the caller's list reference as given, so later changes the caller makes to
            // that list show up in this instance and in anything saved afterwards.
            this._EquityPoint = EquityPoint;
            this._EquityPoint_tootlTip = EquityPoint_tootlTip;
        }

        public double PercProfitable
        {
            get { return _Percprofitable; }
            set { _Percprofitable = value; }
        }

        public double NumTrades
        {
            get { return _NumTrades; }
            set { _NumTrades = value; }
        }

        public double ProfictFactor
        {
            get { return _ProfictFactor; }
            set { _ProfictFactor = value; }
        }

        public double PercGain
        {
            get { return _PercGain; }
            set { _PercGain = value; }
        }

        public double NetProfit
        {
            get { return _NetProfit; }
            set { _NetProfit = value; }
        }

        public string Period
        {
            get { return _Period; }
            set { _Period = value; }
        }

        /// <summary>
        /// Written first and checked first on read, so a blob from another class (which uses a
        /// different constant) is rejected instead of being misparsed.
        /// </summary>
        private const int MAGIC_NUMBER = 184709575;
        /// <summary>
        /// Written to the stream, but ReadBinaryReader reads it and ignores the value.
        /// </summary>
        private const int BINARYWRITER_VERSION = 1;
        /// <summary>
        /// A null writer makes this a no-op. The record is first built in its own MemoryStream so
        /// that LoadSave.Write can emit it as one unit.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw != null)
            {

                //-------------classe-------------------
                MemoryStream a = new MemoryStream();
                try
                {
                    BinaryWriter t = new BinaryWriter(a);
                    try
                    {
                        //-------------header-------------------
                        t.Write(MAGIC_NUMBER);
                        t.Write(BINARYWRITER_VERSION);

                        // BinaryWriter.Write(string) throws on null, so a null Period is replaced
                        // with an empty string first. This also changes the instance's own field
                        // as a side effect.
                        if ((this._Period ?? string.Empty) == string.Empty)
                        {
                            _Period = string.Empty;
                        }
                        t.Write(this._Period);
                        // The order of these writes is the wire format. Any reorder, insertion or
                        // removal must be mirrored in ReadBinaryReader's argument list.
                        t.Write(this._NetProfit);
                        t.Write(this._PercGain);
                        t.Write(this._ProfictFactor);
                        t.Write(this._NumTrades);
                        t.Write(this._Percprofitable);
                        LoadSave.WriteObject<List<double>>(t, this._EquityPoint);
                        LoadSave.WriteObject<List<string>>(t, this._EquityPoint_tootlTip);
                        // -------------- end header

                        LoadSave.Write(bw, a);
                    }
                    finally
                    {
                        // Disposing the BinaryWriter also closes the MemoryStream it wraps. The
                        // later a?.Dispose() is a harmless second dispose.
                        t?.Dispose();
                    }
                }
                finally
                {
                    a?.Dispose();
                }

                //-------------filedata-------------------
            } // end if (bw != null)
        }

        /// <summary>
        /// Returns null when br is null or when the magic number doesn't match. Otherwise it
        /// returns a new instance built from the next record LoadSave.Read pulls from br.
        /// </summary>
        internal static AnnualAnalysisMarketToMarket ReadBinaryReader(BinaryReader br)
        {
            AnnualAnalysisMarketToMarket n = default;
            if (br != null)
            {
                //-------------filedata-------------------
                MemoryStream a = new MemoryStream();
                try
                {
                    // Copies the next saved record from br into the local buffer, which leaves the
                    // buffer's position at its end.
                    calneVo.LoadSave.Read(br, a);

                    // Rewinds the buffer. Without this the first ReadInt32 would hit end of stream
                    // and throw.
                    _ = a.Seek(0L, SeekOrigin.Begin);

                    BinaryReader t = new BinaryReader(a);
                    try
                    {
                        //-------------header-------------------
                        if (t.ReadInt32() == MAGIC_NUMBER)
                        {
                            // Skips the version number. Every version is currently parsed with the
                            // same layout.
                            _ = t.ReadInt32();
                            // C# evaluates named arguments in the order they are written, not in
                            // parameter order, so these reads consume the fields in exactly the
                            // order SaveBinaryWriter wrote them.
                            n = new AnnualAnalysisMarketToMarket(Period: t.ReadString(),
                                _NetProfit: t.ReadDouble(),
                                _PercGain: t.ReadDouble(),
                                _ProfictFactor: t.ReadDouble(),
                                _NumTrades: t.ReadDouble(),
                                _PercProfitable: t.ReadDouble(),
                                EquityPoint: LoadSave.ReadObject<List<double>>(t),
                                EquityPoint_tootlTip: LoadSave.ReadObject<List<string>>(t));
                        }
                        else
                        {
                            // An unrecognised header returns null instead of throwing, so callers
                            // must check the result.
                            n = null;
                        } // end if read is MAGIC_NUMBER
                        //-------------classe-------------------
                    }
                    finally
                    {
                        t?.Dispose();
                    }
                }
                finally
                {
                    a?.Dispose();
                }
                // -------------- end header
            } // end if (br != null)

            return n;
        }
    }

    /// <summary>
    /// Rolling-period version of the same record with no equity data. It has its own magic number,
    /// so blobs of the two classes are not interchangeable.
    /// </summary>
    public class AnnualRollingPeriodAnalysisMarketToMarket
    {
        string _Period;
        double _NetProfit;
        double _PercGain;
        double _ProfictFactor;
        double _NumTrades;
        double _Percprofitable;

        public static AnnualRollingPeriodAnalysisMarketToMarket Default_AnnualRollingPeriodAnalysisMarketToMarket;

        static AnnualRollingPeriodAnalysisMarketToMarket()
        {
            // Unlike the annual default, NumTrades and PercProfitable here take the value returned
            // by Tools.GetNotANumberDouble instead of zero.
            Default_AnnualRollingPeriodAnalysisMarketToMarket = new AnnualRollingPeriodAnalysisMarketToMarket(
                 Period: emt.Empty_Funzion,
                 _NetProfit: 0,
                 _PercGain: 0,
                 _ProfictFactor: 0,
                 _NumTrades: Tools.GetNotANumberDouble(),
                 _PercProfitable: Tools.GetNotANumberDouble()
                );
        }

        public AnnualRollingPeriodAnalysisMarketToMarket(
            string Period,
            double _NetProfit,
            double _PercGain,
            double _ProfictFactor,
            double _NumTrades,
            double _PercProfitable
        )
        {
            this._Period = Period;
            this._NetProfit = _NetProfit;
            this._PercGain = _PercGain;
            this._ProfictFactor = _ProfictFactor;
            this._NumTrades = _NumTrades;
            this._Percprofitable = _PercProfitable;
        }

        /// <summary>
        /// Used by ReadBinaryReader's object initializer, which fills the private fields directly
        /// afterward.
        /// </summary>
        public AnnualRollingPeriodAnalysisMarketToMarket()
        {
        }

        /// <summary>
        /// Spelled Percprofitable here but PercProfitable in the annual class. Code that binds by
        /// property name must use each class's own spelling.
        /// </summary>
        public double Percprofitable
        {
            get { return _Percprofitable; }
            set { _Percprofitable = value; }
        }

        public double NumTrades
        {
            get { return _NumTrades; }
            set { _NumTrades = value; }
        }

        public double ProfictFactor
        {
            get { return _ProfictFactor; }
            set { _ProfictFactor = value; }
        }

        public double NetProfit
        {
            get { return _NetProfit; }
            set { _NetProfit = value; }
        }

        public string Period
        {
            get { return _Period; }
            set { _Period = value; }
        }

        public double PercGain
        {
            get { return _PercGain; }
            set { _PercGain = value; }
        }

        /// <summary>
        /// Distinct from the annual class's constant, so a blob of one class read as the other
        /// fails the header check.
        /// </summary>
        private const int MAGIC_NUMBER = 4957752;
        private const int BINARYWRITER_VERSION = 1;
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw != null)
            {
                //-------------classe-------------------
                MemoryStream a = new MemoryStream();
                try
                {
                    BinaryWriter t = new BinaryWriter(a);
                    try
                    {
                        //-------------header-------------------
                        t.Write(MAGIC_NUMBER);
                        t.Write(BINARYWRITER_VERSION);

                        // Same null-to-empty step as the annual class, needed because BinaryWriter
                        // cannot write a null string.
                        if ((this._Period ?? string.Empty) == string.Empty)
                        {
                            _Period = string.Empty;
                        }
                        t.Write(this._Period);
                        // Six fields in fixed order, with no lists. ReadBinaryReader's initializer
                        // must keep the same sequence.
                        t.Write(this._NetProfit);
                        t.Write(this._PercGain);
                        t.Write(this._ProfictFactor);
                        t.Write(this._NumTrades);
                        t.Write(this._Percprofitable);
                        // -------------- end header

                        LoadSave.Write(bw, a);
                    }
                    finally
                    {
                        t?.Dispose();
                    }
                }
                finally
                {
                    a?.Dispose();
                }
                //-------------filedata-------------------
            } // end if (bw != null)
        }

        internal static AnnualRollingPeriodAnalysisMarketToMarket ReadBinaryReader(BinaryReader br)
        {
            AnnualRollingPeriodAnalysisMarketToMarket n = default;
            if (br != null)
            {
                //-------------filedata-------------------
                MemoryStream a = new MemoryStream();
                try
                {
                    // Pulls one saved record from br into the buffer. The seek below then puts the
                    // parse position back at its start.
                    calneVo.LoadSave.Read(br, a);

                    _ = a.Seek(0L, SeekOrigin.Begin);
                    BinaryReader t = new BinaryReader(a);
                    try
                    {
                        //-------------header-------------------
                        if (t.ReadInt32() == MAGIC_NUMBER)
                        {
                            // Version value read and dropped, only to move past it to the fields.
                            _ = t.ReadInt32();
                            // Object initializer assignments run in the order they are listed, so
                            // the reads match the write order. The private fields are reachable
                            // here because this code is inside the class.
                            n = new AnnualRollingPeriodAnalysisMarketToMarket()
                            {
                                _Period = t.ReadString(),
                                _NetProfit = t.ReadDouble(),
                                _PercGain = t.ReadDouble(),
                                _ProfictFactor = t.ReadDouble(),
                                _NumTrades = t.ReadDouble(),
                                _Percprofitable = t.ReadDouble()
                            };
                        }
                        else
                        {
                            // A mismatched header yields null, as in the annual class.
                            n = null;
                        } // end if read is MAGIC_NUMBER
                        //-------------classe-------------------
                    }
                    finally
                    {
                        t?.Dispose();
                    }
                }
                finally
                {
                    a?.Dispose();
                }
                // -------------- end header
            } // end if (br != null)

            return n;
        }
    }
}
