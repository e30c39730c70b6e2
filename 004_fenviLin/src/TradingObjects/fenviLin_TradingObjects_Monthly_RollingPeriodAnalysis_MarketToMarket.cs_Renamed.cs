/*
 * Holds one month's rolling-period trading figures and round-trips them through a binary stream: a
 * period label, five double statistics, a month number and a year. SaveBinaryWriter writes a
 * record type tag, a format version and the fields into a private MemoryStream and hands that
 * buffer with the caller's writer to calneVo.LoadSave.Write. ReadBinaryReader has
 * calneVo.LoadSave.Read fill a new buffer from the caller's reader and decodes it through the
 * eight-argument constructor. The stream keeps only positions, so the write order, the read order
 * and the constructor's parameter order must all agree.
 */
namespace fenviLin.TradingObjects
{
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Security;

    [Serializable]
    public class Monthly_RollingPeriodAnalysis_MarketToMarket
    {
        private string _Period;
        private double _NetProfit;
        private double _PercGain;
        private double _ProfictFactor;
        private double _NumTrades;
        private double _PercProfitable;
        private int _NumberMonthOfTheYear;
        private int _Year;
        /// <summary>
        /// Written first in every record and compared on read; a mismatch makes ReadBinaryReader
        /// return null.
        /// </summary>
        private const int MAGIC_NUMBER = 392363921;
        /// <summary>
        /// Written after the tag; the reader consumes it without comparing it, so any version value
        /// is accepted.
        /// </summary>
        private const int BINARYWRITER_VERSION = 1;

        public Monthly_RollingPeriodAnalysis_MarketToMarket()
        {
        }

        /// <summary>
        /// The parameters share names with the fields, which is why each assignment needs this.;
        /// ReadBinaryReader relies on this exact parameter order.
        /// </summary>
        public Monthly_RollingPeriodAnalysis_MarketToMarket(string Period, double _NetProfit, double _PercGain, double _ProfictFactor, double _NumTrades, double _PercProfitable, double _NumberMonthOfTheYear, int _Year)
        {
            this._Period = Period;
            this._NetProfit = _NetProfit;
            this._PercGain = _PercGain;
            this._ProfictFactor = _ProfictFactor;
            this._NumTrades = _NumTrades;
            this._PercProfitable = _PercProfitable;
            // The month arrives as a double and is rounded to the nearest int, so 3.0 gives 3;
            // Math.Round rounds halves to even by default, so 2.5 gives 2 and 3.5 gives 4.
            this._NumberMonthOfTheYear = (int)Math.Round(_NumberMonthOfTheYear);
            this._Year = _Year;
        }

        public int Year
        {
            get
            {
                return this._Year;
            }
            set
            {
                this._Year = value;
            }
        }

        public string Period
        {
            get
            {
                return this._Period;
            }
            set
            {
                this._Period = value;
            }
        }

        public int NumberMonthOfTheYear
        {
            get
            {
                return this._NumberMonthOfTheYear;
            }
            set
            {
                this._NumberMonthOfTheYear = value;
            }
        }

        public double NetProfit
        {
            get
            {
                return this._NetProfit;
            }
            set
            {
                this._NetProfit = value;
            }
        }

        public double PercGain
        {
            get
            {
                return this._PercGain;
            }
            set
            {
                this._PercGain = value;
            }
        }

        public double ProfictFactor
        {
            get
            {
                return this._ProfictFactor;
            }
            set
            {
                this._ProfictFactor = value;
            }
        }

        public double NumTrades
        {
            get
            {
                return this._NumTrades;
            }
            set
            {
                this._NumTrades = value;
            }
        }

        public double PercProfitable
        {
            get
            {
                return this._PercProfitable;
            }
            set
            {
                this._PercProfitable = value;
            }
        }

        /// <summary>
        /// Does nothing when bw is null; otherwise it writes the tag, the version, Period as a
        /// length-prefixed string, the five doubles and then the month and year as ints.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw != null)
            {
                MemoryStream output = new MemoryStream();
                try
                {
                    BinaryWriter writer = new BinaryWriter(output);
                    try
                    {
                        writer.Write(MAGIC_NUMBER);
                        writer.Write(BINARYWRITER_VERSION);
                        // BinaryWriter.Write(string) throws on null, so a null Period is replaced
                        // first; this changes the object itself, and Period reads as empty after
                        // saving.
                        if (this._Period == null)
                        {
                            this._Period = string.Empty;
                        }
                        writer.Write(this._Period);
                        writer.Write(this._NetProfit);
                        writer.Write(this._PercGain);
                        writer.Write(this._ProfictFactor);
                        writer.Write(this._NumTrades);
                        writer.Write(this._PercProfitable);
                        // The month is written as an int, and the reader reads an int here.
                        // Changing either side alone shifts every later value.
                        writer.Write(this._NumberMonthOfTheYear);
                        writer.Write(this._Year);
                        // Nothing goes to bw directly; the buffered record is passed whole to
                        // calneVo.LoadSave.Write together with bw.
                        calneVo.LoadSave.Write(bw, output);
                    }
                    finally
                    {
                        if (writer != null)
                        {
                            writer.Dispose();
                        }
                    }
                }
                finally
                {
                    if (output != null)
                    {
                        output.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when br is null or the tag does not match; a buffer that ends early makes
        /// BinaryReader throw EndOfStreamException.
        /// </summary>
        internal static Monthly_RollingPeriodAnalysis_MarketToMarket ReadBinaryReader(BinaryReader br)
        {
            Monthly_RollingPeriodAnalysis_MarketToMarket item;
            if (br == null)
            {
                item = null;
            }
            else
            {
                MemoryStream input = new MemoryStream();
                try
                {
                    calneVo.LoadSave.Read(br, input);
                    // Rewinds so that decoding starts at the tag and not at the position where
                    // filling the buffer stopped.
                    input.Seek(0L, SeekOrigin.Begin);
                    BinaryReader reader = new BinaryReader(input);
                    try
                    {
                        if (reader.ReadInt32() != MAGIC_NUMBER)
                        {
                            // The finally blocks still dispose reader and input on this early
                            // return.
                            return null;
                        }
                        reader.ReadInt32();
                        // C# evaluates arguments left to right, so the reads follow the stream
                        // order: Period, NetProfit, PercGain, ProfictFactor, NumTrades,
                        // PercProfitable, month, year. The month int converts implicitly to the
                        // constructor's double parameter and rounds back unchanged, so 7 becomes
                        // 7.0 and then 7 again.
                        item = new Monthly_RollingPeriodAnalysis_MarketToMarket(reader.ReadString(), reader.ReadDouble(), 
                            reader.ReadDouble(), reader.ReadDouble(), 
                            reader.ReadDouble(), reader.ReadDouble(), reader.ReadInt32(), reader.ReadInt32());
                    }
                    finally
                    {
                        if (reader != null)
                        {
                            reader.Dispose();
                        }
                    }
                }
                finally
                {
                    if (input != null)
                    {
                        input.Dispose();
                    }
                }
            }
            return item;
        }
    }
}
