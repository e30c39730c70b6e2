using System;
using System.Collections.Generic;
using zalneBex;
using System.IO;
using VolatilityCharts;


namespace IxroLio.Volatility.Classes
{
    /// <summary>
    /// Object is used to draw chart.
    /// </summary>
    internal sealed class TSkewChartData
    {
        // Public section
        #region Public Properties

        /// <summary>
        /// Trading class, e.g. AOBA (trading class on base stock).
        /// </summary>
        public string TradingClass { get; set; } = string.Empty;

        /// <summary>
        /// Expiration DateTime. Normally it should contain date only.
        /// </summary>
        public DateTime Expiry { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Quotation tick DateTime (with seconds as a minimum time frame). 
        /// </summary>
        public DateTime MarkDateTime { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Implied volatility of at-the-money put and call options on the same strike.
        /// </summary>
        public double MarkedSkewness { get; set; } = double.NaN;

        /// <summary>
        /// List of HV and IV points for Call options.
        /// Key = Strike, Value = IV.
        /// Note : It can be only for required Expiry.
        /// </summary>
        public SortedDictionary<double, double> CallData { get; set; } = new SortedDictionary<double, double>();

        /// <summary>
        /// List of HV and IV points for Put options.
        /// Key = Strike, Value = IV.
        /// Note : It can be only for required Expiry.
        /// </summary>
        public SortedDictionary<double, double> PutData { get; set; } = new SortedDictionary<double, double>();

        /// <summary>
        /// List of HV and IV points for Call options.
        /// Key = Strike, Value = HV.
        /// Note : It can be only for required Expiry.
        /// </summary>
        public SortedDictionary<double, double> CallRealtimeData { get; set; } = new SortedDictionary<double, double>();

        /// <summary>
        /// List of HV and IV points for Put options.
        /// Key = Strike, Value = HV.
        /// Note : It can be only for required Expiry.
        /// </summary>
        public SortedDictionary<double, double> PutRealtimeData { get; set; } = new SortedDictionary<double, double>();

        #endregion

        // Private section
        #region Private Methods

        /// <summary>
        /// Makes sure that all point lists exist after loading.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            if(CallData == null)
            {
                CallData = new SortedDictionary<double, double>();
            }
            if(PutData == null)
            {
                PutData = new SortedDictionary<double, double>();
            }
            if(CallRealtimeData == null)
            {
                CallRealtimeData = new SortedDictionary<double, double>();
            }
            if(PutRealtimeData == null)
            {
                PutRealtimeData = new SortedDictionary<double, double>();
            }
        }
        #endregion

        #region Save/Load
        private const int MAGIC_NUMBER = 0x09092D4A;
        /// <summary>
        /// Bump this when appending fields at the end of the layout. The reader uses the stored
        /// version to decide whether the newer fields are present.
        /// </summary>
        private const int BINARYWRITER_VERSION = 2;

        /// <summary>
        /// Writes this object to bw as one block. The layout is magic number, version, expiry
        /// ticks, mark ticks, skew, then four point lists (calls, puts, call realtime, put
        /// realtime), each as a count followed by key/value doubles, and finally the trading class.
        /// Any error is logged and swallowed, so the caller gets no signal that the save failed.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            // nothing to write to
            if(bw == null)
                return;

            // Encode pairs into the stream
            MemoryStream ms = new MemoryStream();
            try
            {
                BinaryWriter writer = new BinaryWriter(ms);
                try
                {
                    // The payload is built in a memory stream first and handed to bw only at the
                    // end. An exception before that point leaves bw without any part of this
                    // object.
                    writer.Write(MAGIC_NUMBER);
                    writer.Write(BINARYWRITER_VERSION);
                    // BinaryWriter.Write(string) throws on null, so an empty string is stored
                    // instead. The value is written last, as the version 2 field.
                    if(TradingClass == null)
                        TradingClass = string.Empty;
                    writer.Write(Expiry.Ticks);
                    writer.Write(MarkDateTime.Ticks);
                    writer.Write(MarkedSkewness);

                    // Each point takes 16 bytes (two doubles) after a 4-byte count. For example, 3
                    // points take 4 + 48 = 52 bytes.
                    if(CallData != null)
                        writer.Write(CallData.Count);
                    else
                        writer.Write(0);
                    foreach(KeyValuePair<double, double> pair in CallData)
                    {
                        writer.Write(pair.Key);
                        writer.Write(pair.Value);
                    }

                    if(PutData != null)
                        writer.Write(PutData.Count);
                    else
                        writer.Write(0);
                    foreach(KeyValuePair<double, double> pair in PutData)
                    {
                        writer.Write(pair.Key);
                        writer.Write(pair.Value);
                    }

                    if(CallRealtimeData != null)
                        writer.Write(CallRealtimeData.Count);
                    else
                        writer.Write(0);
                    foreach(KeyValuePair<double, double> pair in CallRealtimeData)
                    {
                        writer.Write(pair.Key);
                        writer.Write(pair.Value);
                    }

                    if(PutRealtimeData != null)
                        writer.Write(PutRealtimeData.Count);
                    else
                        writer.Write(0);
                    foreach(KeyValuePair<double, double> pair in PutRealtimeData)
                    {
                        writer.Write(pair.Key);
                        writer.Write(pair.Value);
                    }

                    // Rev.2
                    writer.Write(TradingClass);

                    // Save file
                    calneVo.LoadSave.Write(bw, ms);
                }
                catch(Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }
                finally
                {
                    if(writer != null)
                        ((IDisposable)writer).Dispose();
                }
            }
            finally
            {
                if(ms != null)
                    ((IDisposable)ms).Dispose();
            }
        }

        /// <summary>
        /// Returns null when br is null, when the magic number does not match, or when any read
        /// fails. Otherwise fields are read back in exactly the order SaveBinaryWriter writes them.
        /// </summary>
        internal static TSkewChartData ReadBinaryReader(BinaryReader br)
        {
            if(br == null)
                return null;

            // Decode pairs from the stream
            MemoryStream ms = new MemoryStream();
            try
            {
                ChartPartControl.ReadFromStream(br, ms, '\u0339', 835);
                // Rewind so that reading starts from the beginning of the copied block.
                ms.Seek(0L, SeekOrigin.Begin);

                BinaryReader reader = new BinaryReader(ms);
                try
                {
                    // Data from a different source is rejected silently, without logging.
                    if(reader.ReadInt32() != MAGIC_NUMBER)
                        return null;

                    int version = reader.ReadInt32();
                    // Object initializers run left to right, so the three reads consume expiry,
                    // mark time and skew in the order they were written. Only ticks are stored, so
                    // the restored DateTime values have Kind Unspecified.
                    var data = new TSkewChartData() { Expiry = new DateTime(reader.ReadInt64()), MarkDateTime = new DateTime(reader.ReadInt64()), MarkedSkewness = reader.ReadDouble() };

                    int countCall = reader.ReadInt32();
                    if(data.CallData == null)
                        data.CallData = new SortedDictionary<double, double>();
                    // A freshly constructed instance already has empty lists. Clearing keeps only
                    // the points taken from the stream.
                    data.CallData.Clear();
                    for(int i = 0; i < countCall; ++i)
                    {
                        var key = reader.ReadDouble();
                        var value = reader.ReadDouble();
                        // SortedDictionary.Add throws on a duplicate strike. The catch below then
                        // turns the whole load into null rather than a partial object.
                        data.CallData.Add(key, value);
                    }

                    int countPut = reader.ReadInt32();
                    if(data.PutData == null)
                        data.PutData = new SortedDictionary<double, double>();
                    data.PutData.Clear();
                    for(int i = 0; i < countPut; ++i)
                    {
                        var key = reader.ReadDouble();
                        var value = reader.ReadDouble();
                        data.PutData.Add(key, value);
                    }

                    int countCallRealtime = reader.ReadInt32();
                    if(data.CallRealtimeData == null)
                        data.CallRealtimeData = new SortedDictionary<double, double>();
                    data.CallRealtimeData.Clear();
                    for(int i = 0; i < countCallRealtime; ++i)
                    {
                        var key = reader.ReadDouble();
                        var value = reader.ReadDouble();
                        data.CallRealtimeData.Add(key, value);
                    }

                    int countPutRealtime = reader.ReadInt32();
                    if(data.PutRealtimeData == null)
                        data.PutRealtimeData = new SortedDictionary<double, double>();
                    data.PutRealtimeData.Clear();
                    for(int i = 0; i < countPutRealtime; ++i)
                    {
                        var key = reader.ReadDouble();
                        var value = reader.ReadDouble();
                        data.PutRealtimeData.Add(key, value);
                    }

                    // Rev.2
                    if(version > 1)
                        data.TradingClass = reader.ReadString();

                    // Guarantees that callers never see a null point list on a successfully loaded
                    // object.
                    data.ProtoAfterDeserialization();
                    return data;
                }
                catch(Exception ex)
                {
                    // Any read error, including truncated data, is logged and reported to the
                    // caller as null.
                    Logger.Iceberg.Error(ex);
                    return null;
                }
                finally
                {
                    if(reader != null)
                        ((IDisposable)reader).Dispose();
                }
            }
            finally
            {
                if(ms != null)
                    ((IDisposable)ms).Dispose();
            }
        }
        #endregion
    }
}
