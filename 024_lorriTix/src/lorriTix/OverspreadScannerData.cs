/*
 * Holds an overspread scanner's settings (symbols, chart views, symbol pairs, alert and order
 * settings, data feeds) and persists them in two ways: serialization callbacks that reset and
 * null-patch fields, and a hand-written binary record. SaveToFile gzips a file stream and hands it
 * to SaveBinaryWriter, which writes every field into a memory buffer and then passes that buffer
 * to LoadSave.Write on the outer writer. LoadFromFile checks for the gzip header, then
 * ReadBinaryReader pulls the block back into a buffer, checks the magic number and reads the
 * fields in exactly the order they were written, gating later fields on the stored version. Both
 * read paths end in ProtoAfterDeserialization, so the collections are non-null afterwards.
 */
extern alias DataFeed038;

// Its chart selections are written and read by 038's SerializationSupport (Write(bw, ChartSelection) / ReadChartSelection, a null flag then
// the body), the public pair of ChartSelection's own writer and reader; 017 declares a class of the same name, hence the alias.
using App.Charting;
using calneVo;
using beeHistoricalData;
using zalneBex;
using lorriTix.RealMarket;
using Components;
using DataFeed;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;

namespace lorriTix
{

    /// <summary>
    /// All state is in public fields that callers change directly, so anything added here must also
    /// be added, in the same order, to both SaveBinaryWriter and ReadBinaryReader.
    /// </summary>
    public class OverspreadScannerData
    {

        /// <summary>
        /// OptionalField lets a serialized stream that lacks this member still deserialize; the
        /// member then keeps whatever ProtoBeforeDeserialization set.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public Guid FormID = Guid.Empty;

        public Guid ID = Guid.NewGuid();

        /// <summary>
        /// The 250 and 400 defaults only apply to objects built by the constructor;
        /// ReadBinaryReader overwrites both from the stream.
        /// </summary>
        public int StatisticalPeriods = 250;

        public int ScorePeriods = 400;

        public string Title = string.Empty;

        public List<ChartSelection> symbols = new List<ChartSelection>();
        public List<string> columnLayout = new List<string>();

        public List<OverspreadViewData> charts = new List<OverspreadViewData>();

        [OptionalField(VersionAdded = 3)]
        public List<Tuple<ChartSelection, ChartSelection>> pairsList = new List<Tuple<ChartSelection, ChartSelection>>();

        [OptionalField(VersionAdded = 3)]
        public bool isMonitor = false;

        public double MinCointegrationValue;

        [OptionalField(VersionAdded = 5)]
        public bool alertsEnabled = false;

        [OptionalField(VersionAdded = 6)]
        public List<String> activeAlerts = new List<String>();

        [OptionalField(VersionAdded = 7)]
        public Dictionary<String, AssetActionPosition> alertsPositions =
        new Dictionary<string, AssetActionPosition>();

        [OptionalField(VersionAdded = 8)]
        public Filters filters = null;

        [OptionalField(VersionAdded = 9)]
        public Dictionary<String, AssetsActionsData> alertsSettings =
        new Dictionary<string, AssetsActionsData>();

        [OptionalField(VersionAdded = 10)]
        public Dictionary<String, OrdersSymbolSettings> ordersSettings =
        new Dictionary<string, OrdersSymbolSettings>();

        /// <summary>
        /// Unlike the other optional members, this one is not reset before deserializing, only
        /// replaced with an empty set afterwards if it came out null.
        /// </summary>
        [OptionalField(VersionAdded = 11)]
        public HashSet<String> DataFeeds = new HashSet<string>();

        [OnDeserializing]
        private void OnDeserializing(StreamingContext sc)
        {
            ProtoBeforeDeserialization();
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext sc)
        {
            ProtoAfterDeserialization();
        }

        /// <summary>
        /// Formatter-style deserialization builds the object without running field initializers, so
        /// this resets every optional member to the initializer's value; members present in the
        /// stream then overwrite these.
        /// </summary>
        private void ProtoBeforeDeserialization()
        {
            FormID = Guid.Empty;
            pairsList = new List<Tuple<ChartSelection, ChartSelection>>();
            isMonitor = false;
            alertsEnabled = false;
            activeAlerts = new List<String>();
            alertsPositions = new Dictionary<string, AssetActionPosition>();
            filters = null;
            alertsSettings = new Dictionary<string, AssetsActionsData>();
            ordersSettings = new Dictionary<string, OrdersSymbolSettings>();
        }

        /// <summary>
        /// Shared by both load paths: collections that the stream left null become empty, so
        /// callers can enumerate without null checks. filters is deliberately left as it is and may
        /// stay null.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            if (this.symbols == null) symbols = new List<ChartSelection>();
            if (columnLayout == null) columnLayout = new List<string>();
            if (charts == null) charts = new List<OverspreadViewData>();
            if (pairsList == null) pairsList = new List<Tuple<ChartSelection, ChartSelection>>();
            if (activeAlerts == null) activeAlerts = new List<string>();
            if (alertsPositions == null) alertsPositions = new Dictionary<string, AssetActionPosition>();
            if (alertsSettings == null) alertsSettings = new Dictionary<string, AssetsActionsData>();

            if (ordersSettings == null) ordersSettings = new Dictionary<string, OrdersSymbolSettings>();

            if (DataFeeds == null) DataFeeds = new HashSet<string>();
        }

        /// <summary>
        /// Written first and checked first on read; any other leading value makes ReadBinaryReader
        /// return null instead of throwing.
        /// </summary>
        private const int MAGIC_NUMBER = 0x14731DE;

        /// <summary>
        /// Always written as the current value; the reader gates alertsEnabled and activeAlerts on
        /// &gt;= 4, alertsSettings on &gt; 1, ordersSettings on &gt; 2 and DataFeeds on &gt;= 4, so
        /// a new field needs a higher number and a matching gate.
        /// </summary>
        private const int BINARYWRITER_VERSION = 4;

        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            // A null writer writes nothing and reports nothing.
            if (bw == null) return;

            // The whole record is built in memory first so that LoadSave.Write can emit it to the
            // outer writer as one block, which LoadSave.Read later takes back as a unit.
            using (MemoryStream holder = new MemoryStream())
            {
                using (BinaryWriter bwHolder = new BinaryWriter(holder))
                {


                    bwHolder.Write(MAGIC_NUMBER);
                    bwHolder.Write(BINARYWRITER_VERSION);

                    bwHolder.Write(ID.ToByteArray());

                    // BinaryWriter.Write(string) throws on null, so a null Title is replaced on
                    // the object itself, not just in the output.
                    if (Title == null)
                        Title = string.Empty;

                    // These four must stay in this order; the reader reads a double, two ints and
                    // a string with no tags to realign on.
                    bwHolder.Write(MinCointegrationValue);
                    bwHolder.Write(StatisticalPeriods);
                    bwHolder.Write(ScorePeriods);
                    bwHolder.Write(Title);



                    // Symbols

                    if (symbols == null)

                        bwHolder.Write(0);
                    else
                    {
                        // A null list is written as count 0. Each element carries its own null
                        // flag, and the reader drops null elements, so a list such as [A, null, B]
                        // loads back as [A, B].
                        bwHolder.Write(symbols.Count);
                        if (symbols.Count > 0)
                            foreach (ChartSelection ar in symbols)
                            {
                                DataFeed038::DataFeed.SerializationSupport.Write(bwHolder, ar);
                            }
                    }

                    // Both branches go through LoadSave; if it stores null, ReadObject may return
                    // null, which ProtoAfterDeserialization later turns into an empty list.
                    if (columnLayout == null)
                        LoadSave.WriteObject<List<String>>(bwHolder, null);
                    else
                        LoadSave.WriteObject<List<string>>(bwHolder, this.columnLayout);


                    if (charts == null)
                        bwHolder.Write(0);
                    else
                    {
                        bwHolder.Write(charts.Count);
                        if (charts.Count > 0)
                            foreach (OverspreadViewData curView in charts)
                            {
                                // This unaliased SerializationSupport comes from the imported
                                // namespaces, not from the aliased assembly used for chart
                                // selections.
                                SerializationSupport.Write(bwHolder, curView);
                            }
                    }




                    // FormID sits after the charts in the stream, so its position depends on every
                    // chart before it being read back completely.
                    bwHolder.Write(FormID.ToByteArray());

                    if (pairsList == null)
                        bwHolder.Write(0);
                    else
                    {
                        bwHolder.Write(pairsList.Count);
                        if (pairsList.Count > 0)
                            foreach (Tuple<ChartSelection, ChartSelection> ar in pairsList)
                            {
                                // A null tuple is stored as two null selections, so it loads back
                                // as a tuple of two nulls rather than as null, and the pair count
                                // is kept.
                                if (ar == null)
                                {
                                    DataFeed038::DataFeed.SerializationSupport.Write(bwHolder, (ChartSelection)null);
                                    DataFeed038::DataFeed.SerializationSupport.Write(bwHolder, (ChartSelection)null);
                                }
                                else
                                {
                                    DataFeed038::DataFeed.SerializationSupport.Write(bwHolder, ar.Item1);
                                    DataFeed038::DataFeed.SerializationSupport.Write(bwHolder, ar.Item2);
                                }
                            }
                    }



                    // isMonitor

                    bwHolder.Write(isMonitor);

                    // Written unconditionally; the reader only expects these two when the stored
                    // version is at least 4.
                    bwHolder.Write(alertsEnabled);

                    LoadSave.WriteObject<List<String>>(bwHolder, activeAlerts);


                    if (alertsPositions == null)
                        bwHolder.Write(0);
                    else
                    {
                        bwHolder.Write(alertsPositions.Count);
                        if (alertsPositions.Count > 0)
                            foreach (KeyValuePair<string, AssetActionPosition> ar in alertsPositions)
                            {
                                // Each entry is the key string followed by the enum as an int; the
                                // reader casts the int straight back without checking its range.
                                bwHolder.Write(ar.Key);
                                bwHolder.Write((int)ar.Value);
                            }
                    }

                    // filters may be null here; handling null is left to this Filters overload and
                    // to its reader counterpart.
                    SerializationSupport.Write(bwHolder, filters);

                    if (alertsSettings == null)
                        bwHolder.Write(0);
                    else
                    {
                        bwHolder.Write(alertsSettings.Count);

                        if (alertsSettings.Count > 0)
                            foreach (KeyValuePair<string, AssetsActionsData> ar in alertsSettings)
                            {
                                bwHolder.Write(ar.Key);

                                SerializationSupport.WriteAssetsActionsData(bwHolder, ar.Value);
                            }
                    }

                    // OrdersSettings
                    {
                        // Same layout as the other collections (count then entries), with a null
                        // dictionary counted as 0.
                        int count = 0;

                        if (ordersSettings != null)
                            count = ordersSettings.Count;

                        bwHolder.Write(count);

                        if (count > 0)
                            foreach (KeyValuePair<string, OrdersSymbolSettings> ar in ordersSettings)
                            {
                                bwHolder.Write(ar.Key);

                                BinaryIoExtensions.WriteOrdersSymbolSettings(bwHolder, ar.Value);
                            }
                    }


                    // DataFeeds

                    LoadSave.WriteObject<HashSet<string>>(bwHolder, DataFeeds);

                    // Must come after the last field write so the buffer holds the complete record
                    // before it is copied out.
                    LoadSave.Write(bw, holder);
                }
            }

        }

        /// <summary>
        /// Returns null for a null reader or a wrong magic number; truncated or malformed data
        /// throws from BinaryReader instead, which LoadFromFile catches.
        /// </summary>
        internal static OverspreadScannerData ReadBinaryReader(BinaryReader br)
        {
            if (br == null) return null;

            using (MemoryStream holder = new MemoryStream())
            {
                // Reads back what LoadSave.Write(bw, holder) framed.
                LoadSave.Read(br, holder);
                // Rewinds the filled buffer so reading starts at the magic number.
                holder.Seek(0, SeekOrigin.Begin);

                using (BinaryReader bwHolder = new BinaryReader(holder))
                {

                    if (bwHolder.ReadInt32() != MAGIC_NUMBER)
                        return null;

                    // No upper bound is checked, so a record with a higher version is read with
                    // the current layout.
                    int fileVersion = bwHolder.ReadInt32();

                    // A constructor-built instance starts with empty collections, which the loops
                    // below add into.
                    OverspreadScannerData bid = new OverspreadScannerData();

                    bid.ID = new Guid(bwHolder.ReadBytes(16));

                    bid.MinCointegrationValue = bwHolder.ReadDouble();
                    bid.StatisticalPeriods = bwHolder.ReadInt32();
                    bid.ScorePeriods = bwHolder.ReadInt32();
                    bid.Title = bwHolder.ReadString();

                    // Symbols
                    int count = bwHolder.ReadInt32();
                    if (count > 0)
                        for (int t = 0; t < count; t++)
                        {
                            ChartSelection currSel = DataFeed038::DataFeed.SerializationSupport.ReadChartSelection(bwHolder);

                            // Null selections are dropped, so fewer symbols can load than the
                            // stored count.
                            if (currSel == null)
                                continue;

                            bid.symbols.Add(currSel);
                        }

                    // Column layout
                    bid.columnLayout = LoadSave.ReadObject<List<String>>(bwHolder);


                    int chartsCount = bwHolder.ReadInt32();

                    if (chartsCount > 0)
                        for (int t = 0; t < chartsCount; t++)
                        {
                            OverspreadViewData currView = SerializationSupport.ReadOverspreadViewData(bwHolder);

                            if (currView == null)
                                continue;

                            bid.charts.Add(currView);
                        }

                    // FormID
                    bid.FormID = new Guid(bwHolder.ReadBytes(16));

                    count = bwHolder.ReadInt32();
                    if (count > 0)
                        for (int t = 0; t < count; t++)
                        {
                            ChartSelection first = DataFeed038::DataFeed.SerializationSupport.ReadChartSelection(bwHolder);
                            ChartSelection second = DataFeed038::DataFeed.SerializationSupport.ReadChartSelection(bwHolder);

                            // Unlike symbols, pairs keep null entries, so a pair written from a
                            // null tuple comes back as (null, null).
                            bid.pairsList.Add(new Tuple<ChartSelection, ChartSelection>(first, second));
                        }


                    bid.isMonitor = bwHolder.ReadBoolean();

                    // For records older than version 4 these two fields are absent, and the
                    // constructor defaults (false and an empty list) remain.
                    if (fileVersion >= 4)
                    {
                        bid.alertsEnabled = bwHolder.ReadBoolean();
                        bid.activeAlerts = LoadSave.ReadObject<List<String>>(bwHolder);
                    }

                    // Read regardless of version; Dictionary.Add throws on a repeated name, which
                    // ends the load through LoadFromFile's catch.
                    count = bwHolder.ReadInt32();

                    if (count > 0)
                        for (int t = 0; t < count; t++)
                        {
                            string name = bwHolder.ReadString();
                            AssetActionPosition pos = (AssetActionPosition)bwHolder.ReadInt32();

                            bid.alertsPositions.Add(name, pos);
                        }

                    bid.filters = SerializationSupport.ReadFilters(bwHolder);

                    // Example: a version 2 record reaches this block but skips the orders block
                    // below, leaving ordersSettings empty.
                    if (fileVersion > 1)
                    {
                        if (bid.alertsSettings == null)
                            bid.alertsSettings = new Dictionary<string, AssetsActionsData>();

                        bid.alertsSettings.Clear();
                        count = bwHolder.ReadInt32();

                        if (count > 0)
                            for (int t = 0; t < count; t++)
                            {
                                string name = bwHolder.ReadString();
                                AssetsActionsData bids = SerializationSupport.ReadAssetsActionsData(bwHolder, null);

                                if (bids == null)
                                    continue;

                                bid.alertsSettings.Add(name, bids);
                            }
                    }


                    // Orders Settings
                    if (fileVersion > 2)
                    {
                        if (bid.ordersSettings == null)
                            bid.ordersSettings = new Dictionary<string, OrdersSymbolSettings>();


                        bid.ordersSettings.Clear();
                        count = bwHolder.ReadInt32();

                        if (count > 0)
                            for (int t = 0; t < count; t++)
                            {
                                string name = bwHolder.ReadString();
                                OrdersSymbolSettings settings = BinaryIoExtensions.ReadOrdersSymbolSettings(bwHolder);

                                if (settings == null)
                                {
                                    continue;
                                }


                                bid.ordersSettings.Add(name, settings);

                                // Records older than version 4 store no DataFeeds set, so it is
                                // rebuilt from each order setting's symbol; two settings on the
                                // same feed give one entry because the set ignores duplicates.
                                if (fileVersion < 4)
                                {
                                    if (settings.OrdersSymbol != null)
                                        bid.DataFeeds.Add(settings.OrdersSymbol.DataFeed);
                                }
                            }
                    }

                    // From version 4 the stored set replaces the whole field, discarding anything
                    // collected above.
                    if (fileVersion >= 4)
                    {
                        // DataFeeds

                        bid.DataFeeds = LoadSave.ReadObject<HashSet<string>>(bwHolder);
                    }


                    // ReadObject results may be null (column layout, active alerts, data feeds);
                    // this replaces them with empty collections, as after formatter
                    // deserialization.
                    bid.ProtoAfterDeserialization();




                    return bid;
                }
            }
        }

        /// <summary>
        /// FileMode.Create overwrites an existing file. Any exception is logged and reported as
        /// false, and the file may then be left partly written.
        /// </summary>
        public bool SaveToFile(string fileName)
        {
            try
            {
                using (FileStream stream = new FileStream(fileName, FileMode.Create))
                {
                    // Closing the writer, the gzip stream and the file in turn finishes the
                    // compressed data before true is returned.
                    using (GZipStream holder = new GZipStream(stream, CompressionMode.Compress, false))
                    {
                        using (BinaryWriter bw = new BinaryWriter(holder))
                        {

                            SaveBinaryWriter(bw);

                        }
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                Logger.Overspread.Error(exception);
                return false;
            }

        }

        /// <summary>
        /// Returns null in three cases: a missing file with outException null, a wrong magic number
        /// also with outException null, or a failure with the exception in outException.
        /// </summary>
        public static OverspreadScannerData LoadFromFile(string fileName, bool logErrors, out Exception outException)
        {
            outException = null;

            if (!File.Exists(fileName))
            {
                return null;
            }

            try
            {
                // FileShare.ReadWrite lets the file be opened even while another handle holds it
                // open for writing.
                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // Test Gzip file first
                    bool isZip = true;
                    // A stream that cannot seek is assumed to be gzip, since its first bytes could
                    // not be put back after peeking.
                    if (stream.CanSeek)
                    {
                        stream.Seek(0, SeekOrigin.Begin);
                        int firstByte = stream.ReadByte();
                        int secondByte = stream.ReadByte();
                        stream.Seek(0, SeekOrigin.Begin);

                        // 0x1F 0x8B is the standard gzip signature; any other start, or a file
                        // shorter than two bytes where ReadByte returns -1, is read as an
                        // uncompressed record.
                        if (firstByte != 0x1F || secondByte != 0x8B)
                        {
                            isZip = false;
                        }
                    }

                    if (isZip)
                        using (GZipStream holder = new GZipStream(stream, CompressionMode.Decompress, false))
                        {
                            using (BinaryReader br = new BinaryReader(holder))
                            {
                                return ReadBinaryReader(br);
                            }
                        }
                    else
                        using (BinaryReader br = new BinaryReader(stream))
                        {
                            return ReadBinaryReader(br);
                        }
                }


            }
            catch (Exception ex)
            {
                // Logging is optional, but the exception is always handed back through
                // outException.
                if (logErrors)
                    Logger.Overspread.Error(ex);

                outException = ex;
                return null;
            }


        }

    }

}
