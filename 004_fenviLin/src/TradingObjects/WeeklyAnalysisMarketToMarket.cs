/*
 * Holds one period's trading summary (period label, net profit, percent gain, profit factor, trade
 * count, percent profitable, week number) plus a list of doubles and a list of strings, and
 * round-trips it through a binary stream. SaveBinaryWriter writes a magic number, a version and
 * then the fields in a fixed order into a memory stream, and hands that stream to LoadSave.Write.
 * ReadBinaryReader gets the bytes back through LoadSave.Read and reads the same fields in the same
 * order. A change to the field order must be made in both methods together, or each read lands on
 * the wrong field.
 */
using System.Collections.Generic;
using System.IO;
using calneVo;

namespace fenviLin.TradingObjects
{
    public class WeeklyAnalysisMarketToMarket
    {

        private string _Period;
        private double _NetProfit;
        private double _PercGain;
        private double _ProfictFactor;
        private double _NumTrades;
        private double _PercProfitable;
        private double _NumWeekOfTheYear;
        /// <summary>
        /// Public, so other code reads and writes these lists directly; both are saved after the
        /// scalar fields through LoadSave.WriteObject.
        /// </summary>
        public List<double> _EquityPoint ;
        public List<string> _EquityPoint_tootlTip;

        /// <summary>
        /// Written first in each record and compared on read; any other leading Int32 makes
        /// ReadBinaryReader return null.
        /// </summary>
        const int MAGIC_NUMBER = 0x1E314260;     // Just a 32-bit constant

        /// <summary>
        /// Written after the magic number; ReadBinaryReader reads this value but does not branch on
        /// it.
        /// </summary>
        const int BINARYWRITER_VERSION = 1;

        /// <summary>
        /// Starts both lists empty, so a default instance holds no null lists until something
        /// assigns them.
        /// </summary>
        public WeeklyAnalysisMarketToMarket() {
            _EquityPoint = new List<double>();
            _EquityPoint_tootlTip = new List<string>();
        }

        /// <summary>
        /// The two lists are stored by reference, so later changes the caller makes to them show up
        /// here, and a null argument leaves that field null.
        /// </summary>
        public WeeklyAnalysisMarketToMarket(string Period, double _NetProfit, double _PercGain, double _ProfictFactor, double _NumTrades, double _PercProfitable, double _NumWeekOfTheYear,List<double> EquityPoint,List<string> EquityPoint_tootlTip)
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
        /// A null writer makes this a no-op. The record is built in its own MemoryStream so it
        /// reaches LoadSave.Write as one block.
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
                        // A null period is written as an empty string and the field itself becomes
                        // empty, so after a save and reload Period is "" rather than null.
                        if (_Period != null)
                        {
                            writer.Write(_Period);
                        }
                        else
                        {
                            _Period = string.Empty;
                            writer.Write(_Period);
                        }
                        // These six doubles must stay in this order, matching the initializer in
                        // ReadBinaryReader one for one.
                        writer.Write(_NetProfit);
                        writer.Write(_PercGain);
                        writer.Write(_ProfictFactor);
                        writer.Write(_NumTrades);
                        writer.Write(_PercProfitable);
                        writer.Write(_NumWeekOfTheYear);
                        LoadSave.WriteObject(writer, _EquityPoint);
                        LoadSave.WriteObject(writer, _EquityPoint_tootlTip);

                        LoadSave.Write(bw, ms);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when br is null or the magic number does not match; otherwise returns a new
        /// instance filled from the stream.
        /// </summary>
        internal static WeeklyAnalysisMarketToMarket ReadBinaryReader(BinaryReader br)
        {
            WeeklyAnalysisMarketToMarket ret = null;

            if (br != null)
            {
                using (var ms = new MemoryStream())
                {
                    LoadSave.Read(br, ms);
                    // Rewinds the filled memory stream so reading starts at the magic number.
                    ms.Seek(0L, SeekOrigin.Begin);
                    using (var reader = new BinaryReader(ms))
                    {
                        if (reader.ReadInt32() == MAGIC_NUMBER)
                        {
                            // Consumes the version Int32 so the next read lands on the period
                            // string.
                            reader.ReadInt32();
                            ret = new WeeklyAnalysisMarketToMarket()
                            {
                                _Period = reader.ReadString(),
                                _NetProfit = reader.ReadDouble(),
                                _PercGain = reader.ReadDouble(),
                                _ProfictFactor = reader.ReadDouble(),
                                _NumTrades = reader.ReadDouble(),
                                _PercProfitable = reader.ReadDouble(),
                                _NumWeekOfTheYear = reader.ReadDouble(),
                                _EquityPoint = LoadSave.ReadObject< List<double>>(reader),
                                _EquityPoint_tootlTip = LoadSave.ReadObject< List<string>>(reader)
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
