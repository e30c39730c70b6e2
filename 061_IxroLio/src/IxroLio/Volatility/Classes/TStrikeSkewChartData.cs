/*
 * Stores call and put series for one trading class and expiry, each a sorted map from a double key
 * (named strike by the reader) to a double value, in historical and realtime sets, plus a mark
 * timestamp and a marked skewness value. SaveBinaryWriter builds a block in memory: a magic
 * number, a version, the scalar fields, then four count-prefixed lists of key/value pairs. It
 * hands the block to LoadSave.Write. ReadBinaryReader fills a buffer through LoadSave.Read, checks
 * the magic number and reads fields in the same order, so the two methods must change together.
 * Failures on either side are logged rather than thrown.
 */
using System;
using System.IO;
using System.Collections.Generic;
using IxroLio.Volatility.Controls;
using IxroLio.UI;
using IxroLio.Tools;
using beeUI;
using elbeRen;
using calneVo;
using zalneBex;

namespace IxroLio.Volatility.Classes
{
    internal sealed class TStrikeSkewChartData
    {
        private String tradingClass;

        /// <summary>
        /// Defaults to DateTime.MinValue until set, and that value is persisted as is.
        /// </summary>
        private DateTime expiry = DateTime.MinValue;

        private DateTime markDateTime = DateTime.MinValue;

        /// <summary>
        /// NaN marks that no skewness has been set; it is written as a raw double, so NaN survives
        /// a save and load.
        /// </summary>
        private double markedSkewness = Double.NaN;

        /// <summary>
        /// Keys stay in ascending order, so pairs are written in ascending key order and keys are
        /// unique.
        /// </summary>
        private SortedDictionary<double, double> callData = new SortedDictionary<double, double>();

        private SortedDictionary<double, double> putData = new SortedDictionary<double, double>();

        private SortedDictionary<double, double> callRealtimeData = new SortedDictionary<double, double>();

        private SortedDictionary<double, double> putRealtimeData = new SortedDictionary<double, double>();

        public string TradingClass
        {
            get { return tradingClass; }
            set { tradingClass = value; }
        }

        public DateTime Expiry
        {
            get { return expiry; }
            set { expiry = value; }
        }

        public DateTime MarkDateTime
        {
            get { return markDateTime; }
            set { markDateTime = value; }
        }

        public double MarkedSkewness
        {
            get { return markedSkewness; }
            set { markedSkewness = value; }
        }

        /// <summary>
        /// The setter accepts null; saving writes a count of 0 for a null map, and loading always
        /// produces a non-null map.
        /// </summary>
        public SortedDictionary<double, double> CallData
        {
            get { return callData; }
            set { callData = value; }
        }

        public SortedDictionary<double, double> PutData
        {
            get { return putData; }
            set { putData = value; }
        }

        public SortedDictionary<double, double> CallRealtimeData
        {
            get { return callRealtimeData; }
            set { callRealtimeData = value; }
        }

        public SortedDictionary<double, double> PutRealtimeData
        {
            get { return putRealtimeData; }
            set { putRealtimeData = value; }
        }

        /// <summary>
        /// Replaces any null map with an empty one, so callers of a loaded object can enumerate all
        /// four maps without null checks; ReadBinaryReader calls it as its last step.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            if (CallData == null)
                CallData = new SortedDictionary<double, double>();
            if (PutData == null)
                PutData = new SortedDictionary<double, double>();

            if (CallRealtimeData == null)
                CallRealtimeData = new SortedDictionary<double, double>();
            if (PutRealtimeData == null)
                PutRealtimeData = new SortedDictionary<double, double>();
        }

        /// <summary>
        /// Written first and compared first on load; any other value makes ReadBinaryReader return
        /// null.
        /// </summary>
        private const int MAGIC_NUMBER = 270708382;
        /// <summary>
        /// Written after the magic number, but the reader skips it without checking it.
        /// </summary>
        private const int BINARYWRITER_VERSION = 1;

        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            // A null writer produces no output at all, not even an empty block.
            if (bw == null) return;

            // The payload is assembled in a memory stream so it can be passed to LoadSave.Write as
            // one unit.
            using (var ms = new MemoryStream())
            using (var writeTarget = new BinaryWriter(ms))
            {
                try
                {
                    writeTarget.Write(MAGIC_NUMBER);
                    writeTarget.Write(BINARYWRITER_VERSION);

                    // BinaryWriter.Write(string) throws on null, so null is turned into an empty
                    // string; this changes the object's own TradingClass.
                    if (String.IsNullOrEmpty(TradingClass))
                        TradingClass = String.Empty;
                    writeTarget.Write(TradingClass);

                    // ToBinary keeps the DateTimeKind along with the ticks, so FromBinary on load
                    // restores both.
                    writeTarget.Write(Expiry.ToBinary());
                    writeTarget.Write(MarkDateTime.ToBinary());

                    writeTarget.Write(MarkedSkewness);

                    // Each section is an Int32 count followed by 16 bytes per pair, for example 2
                    // entries take 4 + 2 × 16 = 36 bytes.
                    int count = (CallData != null ? CallData.Count : 0);
                    writeTarget.Write(count);
                    if (CallData != null)
                        foreach (var pair in CallData)
                        {
                            writeTarget.Write(pair.Key);
                            writeTarget.Write(pair.Value);
                        }

                    count = (PutData != null ? PutData.Count : 0);
                    writeTarget.Write(count);
                    if (PutData != null)
                        foreach (var pair in PutData)
                        {
                            writeTarget.Write(pair.Key);
                            writeTarget.Write(pair.Value);
                        }

                    // The realtime maps follow the two historical maps; the reader depends on this
                    // order.
                    count = (CallRealtimeData != null ? CallRealtimeData.Count : 0);
                    writeTarget.Write(count);
                    if (CallRealtimeData != null)
                        foreach (var pair in CallRealtimeData)
                        {
                            writeTarget.Write(pair.Key);
                            writeTarget.Write(pair.Value);
                        }

                    count = (PutRealtimeData != null ? PutRealtimeData.Count : 0);
                    writeTarget.Write(count);
                    if (PutRealtimeData != null)
                        foreach (var pair in PutRealtimeData)
                        {
                            writeTarget.Write(pair.Key);
                            writeTarget.Write(pair.Value);
                        }

                    // Only reached after every field is written, so an earlier exception means
                    // nothing is passed to bw.
                    LoadSave.Write(bw, ms);
                }
                catch (Exception ex)
                {
                    // The exception is swallowed, so the caller cannot tell a failed save from a
                    // successful one.
                    Logger.Iceberg.Error(ex);
                }
            }
        }

        /// <summary>
        /// Returns null for a null reader, a wrong magic number or any exception during parsing;
        /// otherwise returns a fully populated instance.
        /// </summary>
        internal static TStrikeSkewChartData ReadBinaryReader(BinaryReader br)
        {
            // Despite its name, this holds the instance being rebuilt, not a writer.
            TStrikeSkewChartData bw = null;

            if (br == null) return null;

            using (MemoryStream ms = new MemoryStream())
            {
                LoadSave.Read(br, ms);

                // Filling the stream leaves its position at the end; without rewinding, the first
                // ReadInt32 would hit end of stream.
                ms.Seek(0, SeekOrigin.Begin);

                using (BinaryReader readSource = new BinaryReader(ms))
                {
                    try
                    {
                        int magicNumber = readSource.ReadInt32();

                        // Returns without logging, unlike the exception path.
                        if (magicNumber != MAGIC_NUMBER)
                            return null;

                        // Reads the version only to move past it; its value is not checked.
                        readSource.ReadInt32();

                        bw = new TStrikeSkewChartData();

                        bw.TradingClass = readSource.ReadString();
                        bw.Expiry = DateTime.FromBinary(readSource.ReadInt64());
                        bw.MarkDateTime = DateTime.FromBinary(readSource.ReadInt64());
                        bw.MarkedSkewness = readSource.ReadDouble();

                        // call data..
                        int dataLen = readSource.ReadInt32();
                        // A new instance already has empty maps, so these guards and Clear only
                        // keep the map empty before filling.
                        if (bw.CallData == null)
                            bw.CallData = new SortedDictionary<double, double>();
                        bw.CallData.Clear();
                        // A zero or negative count reads no pairs and leaves the map empty.
                        if (dataLen > 0)
                        {
                            for (int i = 0; i < dataLen; i++)
                            {
                                double strike = readSource.ReadDouble();
                                double skew = readSource.ReadDouble();
                                // Add throws on a repeated key, and the catch below then discards
                                // the whole object.
                                bw.CallData.Add(strike, skew);
                            }
                        }

                        // put data..
                        dataLen = readSource.ReadInt32();
                        if (bw.PutData == null)
                            bw.PutData = new SortedDictionary<double, double>();
                        bw.PutData.Clear();
                        if (dataLen > 0)
                        {
                            for (int i = 0; i < dataLen; i++)
                            {
                                double strike = readSource.ReadDouble();
                                double skew = readSource.ReadDouble();
                                bw.PutData.Add(strike, skew);
                            }
                        }

                        // realtime call data..
                        dataLen = readSource.ReadInt32();
                        if (bw.CallRealtimeData == null)
                            bw.CallRealtimeData = new SortedDictionary<double, double>();
                        bw.CallRealtimeData.Clear();
                        if (dataLen > 0)
                        {
                            for (int i = 0; i < dataLen; i++)
                            {
                                double strike = readSource.ReadDouble();
                                double skew = readSource.ReadDouble();
                                bw.CallRealtimeData.Add(strike, skew);
                            }
                        }

                        // realtime put data..
                        dataLen = readSource.ReadInt32();
                        if (bw.PutRealtimeData == null)
                            bw.PutRealtimeData = new SortedDictionary<double, double>();
                        bw.PutRealtimeData.Clear();
                        if (dataLen > 0)
                        {
                            for (int i = 0; i < dataLen; i++)
                            {
                                double strike = readSource.ReadDouble();
                                double skew = readSource.ReadDouble();
                                bw.PutRealtimeData.Add(strike, skew);
                            }
                        }

                        // Runs after every map has been filled, as a final guarantee that none is
                        // null.
                        bw.ProtoAfterDeserialization();
                    }
                    catch (Exception ex)
                    {
                        // A truncated block ends in an EndOfStreamException here, so the caller
                        // gets null instead of a partly filled object.
                        Logger.Iceberg.Error(ex);
                        bw = null;
                    }
                }
            }

            // Null if an exception occurred, otherwise the object built above.
            return bw;
        }
    }
}
