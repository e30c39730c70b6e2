/*
 * Holds one period's trading performance figures and moves them to and from a binary stream. Each
 * class writes a magic integer, a version integer, the period string and six doubles into a
 * private MemoryStream, then hands that buffer to calneVo.LoadSave.Write on the caller's writer.
 * The reader gets the buffer back with calneVo.LoadSave.Read, rewinds it, and rebuilds an instance
 * only if the first integer matches the class's magic constant. The first class also carries two
 * lists after the scalars, and the rolling-period class has no lists, so the read order in each
 * class must match its write order exactly.
 */
using System.Collections.Generic;
using System.IO;

namespace fenviLin.TradingObjects
{
    /// <summary>
    /// Period figures plus an equity series and a parallel list of tooltip strings.
    /// </summary>
    public class DailyAnalysisMarketToMarket
    {
        private string _Period;
        /// <summary>
        /// Net profit for the period
        /// </summary>
        private double _NetProfit;

        /// <summary>
        /// Net gain in percent betwen the period
        /// </summary>
        private double _PercGain;

        private double _ProfictFactor;

        private double _NumTrades;

        private double _PercProfitable;

        private double _NumDayOfYears;

        /// <summary>
        /// A public field rather than a property; it starts as an empty list, but the full
        /// constructor replaces it with whatever list reference the caller passes.
        /// </summary>
        public List<double> _EquityPoint = new List<double>();

        public List<string> _EquityPoint_tootlTip = new List<string>();

        public DailyAnalysisMarketToMarket()
        {
        }

        /// <summary>
        /// Stores the two list references as given, without copying, so later changes the caller
        /// makes to those lists show up in this object and in anything saved from it.
        /// </summary>
        public DailyAnalysisMarketToMarket(string Period, double _NetProfit, double _PercGain, double _ProfictFactor, double _NumTrades, double _PercProfitable, double _NumDayOfYears,
            List<double> EquityPoint, List<string> EquityPoint_tootlTip)
        {
            this._Period = Period;
            this._NetProfit = _NetProfit;
            this._PercGain = _PercGain;
            this._ProfictFactor = _ProfictFactor;
            this._NumTrades = _NumTrades;
            this._PercProfitable = _PercProfitable;
            this._NumDayOfYears = _NumDayOfYears;

            this._EquityPoint = EquityPoint;
            this._EquityPoint_tootlTip = EquityPoint_tootlTip;

        }
        public double NumDayOfYears
        {
            get { return this._NumDayOfYears; }
            set { this._NumDayOfYears = value; }
        }
        public string Period
        {
            get { return this._Period; }
            set { this._Period = value; }
        }
        public double NetProfit
        {
            get { return this._NetProfit; }
            set { this._NetProfit = value; }
        }
        public double PercGain
        {
            get { return this._PercGain; }
            set { this._PercGain = value; }
        }
        public double ProfictFactor
        {
            get { return this._ProfictFactor; }
            set { this._ProfictFactor = value; }
        }
        public double NumTrades
        {
            get { return this._NumTrades; }
            set { this._NumTrades = value; }
        }
        public double PercProfitable
        {
            get { return this._PercProfitable; }
            set { this._PercProfitable = value; }
        }

        /// <summary>
        /// Written first and checked first on read; a block whose first integer is any other value,
        /// such as the other class's constant, makes the reader return null.
        /// </summary>
        private const int MAGIC_NUMBER = 443716151;
        /// <summary>
        /// Written second; the reader reads it only to step past it and does not branch on it.
        /// </summary>
        private const int BINARYWRITER_VERSION = 1;

        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            // A null writer makes the call a silent no-op: nothing is written and no exception is
            // raised.
            if (bw != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    using (BinaryWriter win = new BinaryWriter(ms))
                    {

                        // This order fixes the layout: 4-byte magic, 4-byte version,
                        // length-prefixed string, six 8-byte doubles, then the two lists. For
                        // Period "Q1" the fixed part is 4+4+(1+2)+48 = 59 bytes before the lists.
                        win.Write(MAGIC_NUMBER);
                        win.Write(BINARYWRITER_VERSION);
                        // BinaryWriter.Write(string) throws on null, so null becomes an empty
                        // string; this also changes the field, so Period returns "" after a save.
                        if (_Period == null) _Period = string.Empty;
                        win.Write(_Period);
                        win.Write(_NetProfit);
                        win.Write(_PercGain);
                        win.Write(_ProfictFactor);
                        win.Write(_NumTrades);
                        win.Write(_PercProfitable);
                        win.Write(_NumDayOfYears);

                        // The equity values go first and the tooltips second; ReadBinaryReader
                        // reads them back in this same order.
                        calneVo.LoadSave.WriteObject(win, _EquityPoint);
                        calneVo.LoadSave.WriteObject(win, _EquityPoint_tootlTip);
                        // Written before the inner writer is disposed, since disposing it closes ms.
                        calneVo.LoadSave.Write(bw, ms);
                    }
                }
            }
        }

        internal static DailyAnalysisMarketToMarket ReadBinaryReader(BinaryReader br)
        {
            DailyAnalysisMarketToMarket ris = null;
            // A null reader returns null, the same result as a magic mismatch, so callers cannot
            // tell the two cases apart.
            if (br != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    calneVo.LoadSave.Read(br, ms);
                    // Rewinds so reading starts at the first byte, whatever position filling the
                    // buffer left behind.
                    ms.Seek(0, SeekOrigin.Begin);
                    using (BinaryReader brn = new BinaryReader(ms))
                    {
                        // The loop body runs once, since both branches end with break.
                        while (true)
                        {
                            // If the buffer holds fewer than four bytes, ReadInt32 throws
                            // EndOfStreamException instead of returning null.
                            if (brn.ReadInt32() == MAGIC_NUMBER)
                            {
                                var BINARYWRITER_VERSIONloaded = brn.ReadInt32();
                                // ReadString consumes the length prefix that Write(string)
                                // emitted, so an empty saved period comes back as "" rather than
                                // null.
                                string _Period = brn.ReadString();
                                var _NetProfit = brn.ReadDouble();
                                var _PercGain = brn.ReadDouble();
                                var _ProfictFactor = brn.ReadDouble();
                                var _NumTrades = brn.ReadDouble();
                                var _PercProfitable = brn.ReadDouble();
                                var _NumDayOfYears = brn.ReadDouble();

                                List<double> Equity = calneVo.LoadSave.ReadObject<List<double>>(brn);
                                List<string> EquityTip = calneVo.LoadSave.ReadObject<List<string>>(brn);

                                // The loaded lists become this instance's lists directly, through
                                // the constructor.
                                ris = new DailyAnalysisMarketToMarket(_Period, _NetProfit, _PercGain, _ProfictFactor, _NumTrades, _PercProfitable, _NumDayOfYears, Equity, EquityTip);
                                break;
                            }
                            else
                            {
                                //versioni precedenti
                                ris = null;
                                break;
                            }
                        }
                    }
                }
            }
            return ris;
        }

    }

    /// <summary>
    /// Same figures and binary pattern as the daily class, but without the equity lists, so its
    /// layout ends after the sixth double.
    /// </summary>
    public class DailyRollingPeriodAnalysisMarketToMarket
    {
        private string _Period;
        /// <summary>
        /// Net profit for the period
        /// </summary>
        private double _NetProfit;

        /// <summary>
        /// Net gain in percent betwen the period
        /// </summary>
        private double _PercGain;

        private double _ProfictFactor;

        private double _NumTrades;

        private double _PercProfitable;

        private double _NumDayOfYears;

        public DailyRollingPeriodAnalysisMarketToMarket()
        {
        }

        /// <summary>
        /// Copies the seven values in; the parameterless constructor leaves Period null and every
        /// number at zero.
        /// </summary>
        public DailyRollingPeriodAnalysisMarketToMarket(string Period, double _NetProfit, double _PercGain, double _ProfictFactor, double _NumTrades, double _PercProfitable, double _NumDayOfYears)
        {
            this._Period = Period;
            this._NetProfit = _NetProfit;
            this._PercGain = _PercGain;
            this._ProfictFactor = _ProfictFactor;
            this._NumTrades = _NumTrades;
            this._PercProfitable = _PercProfitable;
            this._NumDayOfYears = _NumDayOfYears;

        }
        public double NumDayOfYears
        {
            get { return this._NumDayOfYears; }
            set { this._NumDayOfYears = value; }
        }
        public string Period
        {
            get { return this._Period; }
            set { this._Period = value; }
        }
        public double NetProfit
        {
            get { return this._NetProfit; }
            set { this._NetProfit = value; }
        }
        public double PercGain
        {
            get { return this._PercGain; }
            set { this._PercGain = value; }
        }
        public double ProfictFactor
        {
            get { return this._ProfictFactor; }
            set { this._ProfictFactor = value; }
        }
        public double NumTrades
        {
            get { return this._NumTrades; }
            set { this._NumTrades = value; }
        }
        public double PercProfitable
        {
            get { return this._PercProfitable; }
            set { this._PercProfitable = value; }
        }

        /// <summary>
        /// Differs from the daily class's constant, so each reader rejects blocks that start with
        /// the other class's magic integer.
        /// </summary>
        private const int MAGIC_NUMBER = 109000966;
        private const int BINARYWRITER_VERSION = 1;

        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    using (BinaryWriter win = new BinaryWriter(ms))
                    {

                        // With an empty period the buffer is 4+4+1+48 = 57 bytes, since an empty
                        // string costs only its one-byte length prefix.
                        win.Write(MAGIC_NUMBER);
                        win.Write(BINARYWRITER_VERSION);
                        // Guards BinaryWriter.Write(string) against null and leaves Period as ""
                        // afterwards.
                        if (_Period == null) _Period = string.Empty;
                        win.Write(_Period);
                        win.Write(_NetProfit);
                        win.Write(_PercGain);
                        win.Write(_ProfictFactor);
                        win.Write(_NumTrades);
                        win.Write(_PercProfitable);
                        win.Write(_NumDayOfYears);

                        // Written before the inner writer is disposed, since disposing it closes ms.
                        calneVo.LoadSave.Write(bw, ms);
                    }
                }
            }
        }

        internal static DailyRollingPeriodAnalysisMarketToMarket ReadBinaryReader(BinaryReader br)
        {
            DailyRollingPeriodAnalysisMarketToMarket ris = null;
            if (br != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    calneVo.LoadSave.Read(br, ms);
                    // Without this rewind the first ReadInt32 would start wherever filling left
                    // the position instead of at the magic integer.
                    ms.Seek(0, SeekOrigin.Begin);
                    using (BinaryReader brn = new BinaryReader(ms))
                    {
                        while (true)
                        {
                            // Any mismatch, including a block from the daily class, yields null; a
                            // short buffer throws instead.
                            if (brn.ReadInt32() == MAGIC_NUMBER)
                            {
                                var BINARYWRITER_VERSIONloaded = brn.ReadInt32();
                                string _Period = brn.ReadString();
                                var _NetProfit = brn.ReadDouble();
                                var _PercGain = brn.ReadDouble();
                                var _ProfictFactor = brn.ReadDouble();
                                var _NumTrades = brn.ReadDouble();
                                var _PercProfitable = brn.ReadDouble();
                                var _NumDayOfYears = brn.ReadDouble();

                                // Field order here must match the writes above; swapping two
                                // doubles would still load without error but would put the values
                                // in the wrong properties.
                                ris = new DailyRollingPeriodAnalysisMarketToMarket(_Period, _NetProfit, _PercGain, _ProfictFactor, _NumTrades, _PercProfitable, _NumDayOfYears);
                                break;
                            }
                            else
                            {
                                //versioni precedenti
                                ris = null;
                                break;
                            }
                        }
                    }
                }
            }
            return ris;
        }

    }
}
