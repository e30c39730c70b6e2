/*
 * Holds one month's trading results for a given year, plus an equity curve made of a list of
 * values and a parallel list of tooltip strings, and saves and loads them in a binary format.
 * Saving and loading follow the same pattern as the average-analysis record: the fields are framed
 * in a private MemoryStream behind a magic number and a version, then passed through LoadSave. The
 * two lists are stored with LoadSave.WriteObject and read back with LoadSave.ReadObject. The month
 * is kept internally as a double but exposed as an Int32.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.IO;
using calneVo;

namespace fenviLin.TradingObjects
{
    public partial class Monthly_PeriodAnalysis_MarketToMarket
    {
        private string _Period;
        private double _NetProfit;
        private double _PercGain;
        private double _ProfictFactor;
        private double _NumTrades;
        private double _PercProfitable;
        /// <summary>
        /// Held as a double, although the constructor and property take an Int32. It is saved as an
        /// 8-byte double, whereas the average-analysis class saves its month as an Int32.
        /// </summary>
        private double _NumberMonthOfTheYear;
        private int _Year;
        /// <summary>
        /// These are public fields, so callers can replace or change the lists directly. Nothing
        /// here keeps the two lists the same length.
        /// </summary>
        public List<double> _EquityPoint;
        public List<string> _EquityPoint_tootlTip;
        /// <summary>
        /// This differs from the average-analysis magic number, so either reader returns null for a
        /// record of the other type.
        /// </summary>
        private const Int32 MAGIC_NUMBER = 332157848;
        private const Int32 BINARYWRITER_VERSION = 1;
        /// <summary>
        /// Starts with empty lists, so a default-built instance has non-null curves until the
        /// fields are reassigned.
        /// </summary>
        public Monthly_PeriodAnalysis_MarketToMarket()
        {
            this._EquityPoint = new List<double>();
            this._EquityPoint_tootlTip = new List<string>();
        }
        public Monthly_PeriodAnalysis_MarketToMarket(string Period, double _NetProfit, double _PercGain, double _ProfictFactor, double _NumTrades, double _PercProfitable, Int32 _NumberMonthOfTheYear, Int32 _Year, List<double> EquityPoint, List<string> EquityPoint_tootlTip)
        {
            this._EquityPoint = new List<double>();
            this._EquityPoint_tootlTip = new List<string>();
            _Period = Period;
            this._NetProfit = _NetProfit;
            this._PercGain = _PercGain;
            this._ProfictFactor = _ProfictFactor;
            this._NumTrades = _NumTrades;
            this._PercProfitable = _PercProfitable;
            this._NumberMonthOfTheYear = _NumberMonthOfTheYear;
            this._Year = _Year;
            // The caller's lists are stored by reference and replace the empty lists made just
            // above. Changes made through either reference are shared, and a null argument leaves
            // the field null.
            this._EquityPoint = EquityPoint;
            this._EquityPoint_tootlTip = EquityPoint_tootlTip;
        }

        public Int32 Year
        {
            get { return _Year; }
            set { _Year = value; }
        }

        public Int32 NumberMonthOfTheYear
        {
            // Convert.ToInt32 rounds to the nearest whole number, with halves going to even; for
            // example, 2.5 gives 2. Values set through this setter are whole numbers, so they come
            // back unchanged.
            get { return Convert.ToInt32(_NumberMonthOfTheYear); }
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
        /// A null writer writes nothing. The layout is: Int32 magic, Int32 version, string period,
        /// five doubles, double month, Int32 year, then the value list and the tooltip list.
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
                    // A null period is stored as an empty string, because
                    // BinaryWriter.Write(string) throws on null. The object's field is left empty
                    // as a side effect.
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
                    writer.Write(this._Year);
                    // The lists go through the same inner writer as the scalars, so they are part
                    // of the framed record. ReadBinaryReader reads them back with matching element
                    // types, double then string.
                    LoadSave.WriteObject(writer, _EquityPoint);
                    LoadSave.WriteObject(writer, _EquityPoint_tootlTip);
                    LoadSave.Write(bw, @out);
                }
            }
        }
        /// <summary>
        /// Returns null for a null reader or a wrong magic number. Otherwise it rebuilds the object
        /// from the fields in their written order.
        /// </summary>
        internal static Monthly_PeriodAnalysis_MarketToMarket ReadBinaryReader(BinaryReader br)
        {
            if (br is null)
            {
                return null;
            }
            using (MemoryStream source = new MemoryStream())
            {
                calneVo.LoadSave.Read(br, source);
                source.Seek(0L, SeekOrigin.Begin);
                using (BinaryReader reader = new BinaryReader(source))
                {
                    if (reader.ReadInt32() != MAGIC_NUMBER)
                    {
                        return null;
                    }
                    // Steps past the version Int32 without checking it.
                    reader.ReadInt32();

                    // C# evaluates object-initializer assignments from left to right, so each
                    // reader call takes the next field in the order it was written. Reordering
                    // these assignments would read data into the wrong fields.
                    return new Monthly_PeriodAnalysis_MarketToMarket() { _Period = reader.ReadString(), _NetProfit = reader.ReadDouble(), _PercGain = reader.ReadDouble(), _ProfictFactor = reader.ReadDouble(), _NumTrades = reader.ReadDouble(), _PercProfitable = reader.ReadDouble(), _NumberMonthOfTheYear = reader.ReadDouble(), _Year = reader.ReadInt32(), _EquityPoint = LoadSave.ReadObject<List<double>>(reader), _EquityPoint_tootlTip = LoadSave.ReadObject<List<string>>(reader) };
                }
            }
        }
    }
}
