/*
 * Holds one month's averaged trading figures (period label, net profit, percent gain, profit
 * factor, trade count, percent profitable and month number) and saves and loads them in a binary
 * format. SaveBinaryWriter writes the fields into a private MemoryStream after a magic number and
 * a version, then passes the caller's writer and that stream to LoadSave.Write. ReadBinaryReader
 * has LoadSave.Read fill a new MemoryStream from the caller's reader, rewinds it and reads the
 * same fields back. Both methods must keep the same field order and types, or values land in the
 * wrong fields.
 */
using System;
using System.Security.Permissions;
using System.IO;
using calneVo;

namespace fenviLin.TradingObjects
{
    public partial class Monthly_AverageAnalysis_MarketToMarket
    {
        private string _Period;
        private double _NetProfit;
        private double _PercGain;
        private double _ProfictFactor;
        private double _NumTrades;
        private double _PercProfitable;
        private Int32 _NumberMonthOfTheYear;
        /// <summary>
        /// Written first in every record. ReadBinaryReader returns null when the first Int32
        /// differs, which rejects records written with another magic number.
        /// </summary>
        private const Int32 MAGIC_NUMBER = 234923041;
        /// <summary>
        /// Written just after the magic number. The reader steps past this value without comparing
        /// it.
        /// </summary>
        private const Int32 BINARYWRITER_VERSION = 1;

        /// <summary>
        /// ReadBinaryReader uses this constructor and then sets the private fields through an
        /// object initializer.
        /// </summary>
        public Monthly_AverageAnalysis_MarketToMarket()
        {
        }

        public Monthly_AverageAnalysis_MarketToMarket(string Period, double _NetProfit, double _PercGain, double _ProfictFactor, double _NumTrades, double _PercProfitable, Int32 _NumberMonthOfTheYear)
        {
            _Period = Period;
            this._NetProfit = _NetProfit;
            this._PercGain = _PercGain;
            this._ProfictFactor = _ProfictFactor;
            this._NumTrades = _NumTrades;
            this._PercProfitable = _PercProfitable;
            this._NumberMonthOfTheYear = _NumberMonthOfTheYear;
        }

        public Int32 NumberMonthOfTheYear
        {
            get { return _NumberMonthOfTheYear; }
            set { _NumberMonthOfTheYear = value; }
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
        /// A null writer makes the call return without writing anything. The record layout is:
        /// Int32 magic, Int32 version, string period, five doubles, then an Int32 month.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw is null)
            {
                return;
            }
            using (MemoryStream @out = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(@out))
                {
                    writer.Write(MAGIC_NUMBER);
                    writer.Write(BINARYWRITER_VERSION);

                    // BinaryWriter.Write(string) throws on null, so a null period is replaced with
                    // an empty string first. This also changes the object's own field, so Period
                    // reads back as empty rather than null afterwards.
                    if (string.IsNullOrEmpty(this._Period))
                    {
                        this._Period = string.Empty;
                    }
                    writer.Write(this._Period);
                    writer.Write(this._NetProfit);
                    writer.Write(this._PercGain);
                    writer.Write(this._ProfictFactor);
                    writer.Write(this._NumTrades);
                    writer.Write(this._PercProfitable);
                    writer.Write(this._NumberMonthOfTheYear);
                    // The whole record is built in @out first, and only then is it handed together
                    // with bw to LoadSave.Write.
                    LoadSave.Write(bw, @out);
                }
            }
        }
        /// <summary>
        /// Returns null for a null reader or when the record does not start with MAGIC_NUMBER.
        /// Otherwise it reads the fields in the order SaveBinaryWriter wrote them.
        /// </summary>
        internal static Monthly_AverageAnalysis_MarketToMarket ReadBinaryReader(BinaryReader br)
        {
            if (br is null)
            {
                return null;
            }
            using (MemoryStream source = new MemoryStream())
            {
                calneVo.LoadSave.Read(br, source);
                // Rewinds to position 0 so reading starts at the magic number, not wherever the
                // fill left the position.
                source.Seek(0L, SeekOrigin.Begin);
                using (BinaryReader reader = new BinaryReader(source))
                {
                    if (reader.ReadInt32() != MAGIC_NUMBER)
                    {
                        return null;
                    }
                    // Reads past the version Int32. Its value is not used.
                    reader.ReadInt32();
                    return new Monthly_AverageAnalysis_MarketToMarket() { _Period = reader.ReadString(), _NetProfit = reader.ReadDouble(), _PercGain = reader.ReadDouble(), _ProfictFactor = reader.ReadDouble(), _NumTrades = reader.ReadDouble(), _PercProfitable = reader.ReadDouble(), _NumberMonthOfTheYear = reader.ReadInt32() };
                }
            }
        }
    }
}
