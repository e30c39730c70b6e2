/*
 * Holds a set of watchlist items with their column, indicator and alert settings, a document
 * title, a session filter flag and a chart group name, and saves and loads them as a
 * gzip-compressed binary file. SaveToFile wraps the file in a GZipStream and calls
 * SaveToStreamInternal, which builds the whole payload in a MemoryStream and hands it to
 * LoadSave.Write. LoadFromFile reverses this through ReadFromStreamInternal and LoadSave.Read. The
 * payload starts with a marker integer and a version integer, and the reader picks one of two
 * layouts by the marker. AllDataFeedsNames and GetDataFeedNames collect the distinct data feed
 * names of the items.
 */
using calneVo;
using zalneBex;
using DataFeed;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace lorreRia
{
    /// <summary>
    /// Represents virtual data for the brabeno, including items, columns, indicators, and alerts.
    /// </summary>
    public class DataManagerVirtualData
    {
        // no resources are embedded for this part, so the resolver finds none
        internal static System.Reflection.Assembly ResolveResource(object sender, ResolveEventArgs e) => null;

        public struct ValueIndices
        {
            public bool IsVisible;
        }

        /// <summary>
        /// Gets all data feed names used in the items.
        /// </summary>
        public IEnumerable<string> AllDataFeedsNames
        {
            // A new set is built on every read, so the result reflects Items at that moment and a
            // feed name shared by several items appears once; a null DataFeed value would be kept
            // as a null entry.
            get
            {
                HashSet<string> names = new HashSet<string>();

                GetAllDataFeeds(Items, ref names);

                return names;
            }
        }

        /// <summary>
        /// Gets the list of data feed names.
        /// </summary>
        /// <returns>List of data feed names.</returns>
        public List<string> GetDataFeedNames()
        {
            List<string> names = new List<string>();

            names.AddRange(AllDataFeedsNames);
            // Sorts with the default string comparer, giving a fixed alphabetical order; for
            // example items with feeds B, A, B give the list [A, B].
            names.Sort();

            return names;
        }

        /// <summary>
        /// Adds to the set the feed of each item that has both a ChartSelection and a
        /// SymbolSelection, skipping null items and items lacking either; names is passed by ref so
        /// that a null set can be replaced with a new one the caller then sees.
        /// </summary>
        static void GetAllDataFeeds(List<WatchlistItem> items, ref HashSet<string> names)
        {
            if (names == null)
                names = new HashSet<string>();

            if (items == null)
                return;

            foreach (WatchlistItem item in items)
            {
                if (item == null)
                    continue;

                if (item.ChartSelection != null && item.ChartSelection.SymbolSelection != null)
                {
                    names.Add(item.ChartSelection.SymbolSelection.DataFeed);
                }
            }
        }

        /// <summary>
        /// The list of items in the virtual data.
        /// </summary>
        public List<WatchlistItem> Items = new List<WatchlistItem>();

        /// <summary>
        /// The dictionary of columns in the virtual data.
        /// </summary>
        public Dictionary<int, DataManagerUIColumn> Columns = new Dictionary<int, DataManagerUIColumn>();

        /// <summary>
        /// The list of indicators in the virtual data.
        /// </summary>
        public List<DataManagerScriptedIndicator> Indicators = new List<DataManagerScriptedIndicator>();

        /// <summary>
        /// The list of alerts in the virtual data.
        /// </summary>
        public List<DataManagerAlert> Alerts = new List<DataManagerAlert>();

        /// <summary>
        /// The title of the document.
        /// </summary>
        public string DocumentTitle = String.Empty;

        /// <summary>
        /// Gets or sets a value indicating whether to filter session times.
        /// </summary>
        public bool FilterSessionTimes;

        /// <summary>
        /// The name of the chart group.
        /// </summary>
        public string ChartGroupName = String.Empty;

        /// <summary>
        /// Saves the virtual data to a file.
        /// </summary>
        /// <param name="fileName">The name of the file to save to.</param>
        /// <returns>True if the save was successful, false otherwise.</returns>
        public bool SaveToFile(string fileName)
        {
            // A null or empty name returns false without touching the file system.
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            try
            {
                // FileMode.Create overwrites any existing file. The writer, the gzip stream and
                // the file stream are disposed in reverse order before true is returned, so the
                // compressed data is finished first and any error raised while finishing it still
                // reaches the catch.
                using (Stream stream = new FileStream(fileName, FileMode.Create))
                using (GZipStream gzs = new GZipStream(stream, CompressionMode.Compress))
                using (BinaryWriter bw = new BinaryWriter(gzs))
                {
                    SaveToStreamInternal(bw);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Every failure, including I/O and serialization errors, is logged and reported as
                // false rather than thrown.
                Logger.Main.Error(ex);
            }

            return false;
        }

        /// <summary>
        /// Writes the layout that ReadFromStreamInternal reads under the marker 222360040: marker,
        /// version 1, title, item count and items, column count and key/column pairs, indicator
        /// count and indicators, alert count and alerts, the session filter flag and the chart
        /// group name. A null writer writes nothing.
        /// </summary>
        internal void SaveToStreamInternal(BinaryWriter bw)
        {
            if (bw == null)
            {
                return;
            }

            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter mbw = new BinaryWriter(ms))
                {
                    mbw.Write(222360040);
                    mbw.Write(1);

                    // Null strings are replaced with empty ones on the instance itself, because
                    // BinaryWriter.Write(string) throws on null.
                    if (DocumentTitle == null)
                        DocumentTitle = String.Empty;

                    if (ChartGroupName == null)
                        ChartGroupName = String.Empty;

                    mbw.Write(DocumentTitle);

                    // A null collection is written as count 0, so it reads back as an empty
                    // collection; the same pattern repeats for columns, indicators and alerts.
                    int count = 0;

                    if (Items != null)
                        count = Items.Count;

                    mbw.Write(count);

                    if (count > 0)
                    {
                        foreach (WatchlistItem wli in Items)
                        {
                            // Each element goes through SerializationSupport.Write, and the
                            // matching SerializationSupport read call in the reader has to consume
                            // exactly what this writes, or every later field is misread.
                            SerializationSupport.Write(mbw, wli);
                        }
                    }

                    count = 0;

                    if (Columns != null)
                        count = Columns.Count;

                    mbw.Write(count);

                    if (count > 0)
                    {
                        // Each column is preceded by its dictionary key so the reader can rebuild
                        // the same keys; entries go out in the dictionary's enumeration order.
                        foreach (KeyValuePair<int, DataManagerUIColumn> kvp in Columns)
                        {
                            mbw.Write(kvp.Key);

                            SerializationSupport.Write(mbw, kvp.Value);
                        }
                    }

                    count = 0;

                    if (Indicators != null)
                        count = Indicators.Count;

                    mbw.Write(count);

                    if (count > 0)
                    {
                        foreach (DataManagerScriptedIndicator item in Indicators)
                        {
                            SerializationSupport.Write(mbw, item);
                        }
                    }

                    count = 0;

                    if (Alerts != null)
                        count = Alerts.Count;

                    mbw.Write(count);

                    if (count > 0)
                    {
                        foreach (DataManagerAlert item in Alerts)
                        {
                            SerializationSupport.Write(mbw, item);
                        }
                    }

                    // The 222360040 branch of the reader reads these two trailing fields without
                    // checking the version, so any new field has to keep this order at the end.
                    mbw.Write(FilterSessionTimes);

                    mbw.Write(ChartGroupName);

                    // The whole payload is built in memory first and then handed to LoadSave.Write
                    // as one block. The reader takes that block back with LoadSave.Read.
                    calneVo.LoadSave.Write(bw, ms);
                }
            }
        }

        /// <summary>
        /// Loads virtual data from a file.
        /// </summary>
        /// <param name="fileName">The name of the file to load from.</param>
        /// <returns>The loaded DataManagerVirtualData instance.</returns>
        public static DataManagerVirtualData LoadFromFile(string fileName)
        {
            // A null or empty name returns null, the same result as any failure.
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            try
            {
                // FileShare.ReadWrite lets the file be opened while another handle has it open for
                // writing. The result, or null for an unknown marker, is produced before the
                // streams are disposed.
                using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (GZipStream gzs = new GZipStream(stream, CompressionMode.Decompress))
                using (BinaryReader br = new BinaryReader(gzs))
                {
                    return DataManagerVirtualData.ReadFromStreamInternal(br);
                }
            }
            catch (Exception ex)
            {
                // Errors such as a truncated or non-gzip file, or a duplicate column key, are
                // logged and turned into a null result.
                Logger.Main.Error(ex);
            }

            return null;
        }

        /// <summary>
        /// Accepts two layouts chosen by the first integer; any other marker, or a null reader,
        /// gives null.
        /// </summary>
        internal static DataManagerVirtualData ReadFromStreamInternal(BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }

            using (MemoryStream ms = new MemoryStream())
            {
                // Takes the one length-framed payload that SaveToStreamInternal handed to
                // LoadSave.Write, so what follows it in the stream stays for the caller.
                calneVo.LoadSave.Read(br, ms);

                // Filling the memory stream leaves its position at the end of the copied data, so
                // the position is reset before parsing.
                ms.Seek(0, SeekOrigin.Begin);

                using (BinaryReader br2 = new BinaryReader(ms))
                {
                    int val = br2.ReadInt32();
                    // Only the 454666381 layout uses fileVersion; the 222360040 layout reads it
                    // and ignores it.
                    int fileVersion = br2.ReadInt32();

                    if (val == 454666381)
                    {
                        // In this layout the title is followed by a string and, after the row
                        // group, by a boolean; both are read only to move past them.
                        DataManagerVirtualData dmvd = new DataManagerVirtualData() { DocumentTitle = br2.ReadString() };

                        br2.ReadString();

                        // Items come from two sources here: the row tags of this row group,
                        // flattened by GetAllRowTags and converted one by one, then the list of
                        // serialized items that follows; tags that FromRowTag cannot convert are
                        // dropped.
                        DataManagerRowsGroup drg = SerializationSupport.ReadDataManagerRowsGroup(br2);

                        br2.ReadBoolean();

                        if (drg != null)
                        {
                            List<RowTag> tags = new List<RowTag>();

                            DataManagerRowsGroup.GetAllRowTags(drg, ref tags);

                            foreach (RowTag tag in tags)
                            {
                                WatchlistItem wli = WatchlistItem.FromRowTag(tag);

                                if (wli != null)
                                {
                                    dmvd.Items.Add(wli);
                                }
                            }
                        }

                        // A count of zero or less skips the loop; entries that a read call returns
                        // as null are left out, so a list can end up shorter than its stored
                        // count.
                        int icount = br2.ReadInt32();

                        if (icount > 0)
                        {
                            for (int i = 0; i < icount; i++)
                            {
                                WatchlistItem wli = SerializationSupport.ReadWatchlistItem(br2);

                                if (wli != null)
                                {
                                    dmvd.Items.Add(wli);
                                }
                            }
                        }

                        if (dmvd.Indicators == null)
                            dmvd.Indicators = new List<DataManagerScriptedIndicator>();

                        // In this layout indicators come before columns, the reverse of the
                        // 222360040 layout that SaveToStreamInternal writes.
                        int indcount = br2.ReadInt32();

                        if (indcount > 0)
                        {
                            for (int i = 0; i < indcount; i++)
                            {
                                DataManagerScriptedIndicator dmsi = SerializationSupport.ReadDataManagerScriptedIndicator(br2);

                                if (dmsi != null)
                                {
                                    dmvd.Indicators.Add(dmsi);
                                }
                            }
                        }

                        if (dmvd.Columns == null)
                            dmvd.Columns = new Dictionary<int, DataManagerUIColumn>();

                        int ccount = br2.ReadInt32();

                        if (ccount > 0)
                        {
                            for (int i = 0; i < ccount; i++)
                            {
                                int key = br2.ReadInt32();

                                DataManagerUIColumn dmuic = SerializationSupport.ReadDataManagerUIColumn(br2);

                                if (dmuic != null)
                                {
                                    // Dictionary.Add throws on a key already present, which ends
                                    // the whole load with an exception that LoadFromFile logs.
                                    dmvd.Columns.Add(key, dmuic);
                                }
                            }
                        }

                        if (dmvd.Alerts == null)
                            dmvd.Alerts = new List<DataManagerAlert>();

                        int alcount = br2.ReadInt32();

                        if (alcount > 0)
                        {
                            for (int i = 0; i < alcount; i++)
                            {
                                DataManagerAlert dma = SerializationSupport.ReadDataManagerAlert(br2);

                                if (dma != null)
                                {
                                    dmvd.Alerts.Add(dma);
                                }
                            }
                        }

                        // Trailing fields depend on the version: version 1 reads neither, so
                        // FilterSessionTimes stays false and ChartGroupName empty; version 2 reads
                        // only the flag; version 3 or higher reads both.
                        if (fileVersion > 1)
                            dmvd.FilterSessionTimes = br2.ReadBoolean();

                        if (fileVersion > 2)
                            dmvd.ChartGroupName = br2.ReadString();

                        return dmvd;
                    }
                    else if (val == 222360040)
                    {
                        // This branch mirrors SaveToStreamInternal field by field; for example
                        // title "Main", item count 2 with two items, column count 0, indicator
                        // count 1 with one indicator, alert count 0, false and "G1" give two
                        // items, no columns, one indicator, no alerts, FilterSessionTimes false
                        // and ChartGroupName "G1".
                        DataManagerVirtualData dmvd = new DataManagerVirtualData() { DocumentTitle = br2.ReadString() };

                        int icount = br2.ReadInt32();

                        if (icount > 0)
                        {
                            for (int i = 0; i < icount; i++)
                            {
                                WatchlistItem wli = SerializationSupport.ReadWatchlistItem(br2);

                                if (wli != null)
                                {
                                    dmvd.Items.Add(wli);
                                }
                            }
                        }

                        int ccount = br2.ReadInt32();

                        if (ccount > 0)
                        {
                            for (int i = 0; i < ccount; i++)
                            {
                                int key = br2.ReadInt32();

                                DataManagerUIColumn dmuic = SerializationSupport.ReadDataManagerUIColumn(br2);

                                if (dmuic != null)
                                {
                                    dmvd.Columns.Add(key, dmuic);
                                }
                            }
                        }

                        int indcount = br2.ReadInt32();

                        if (indcount > 0)
                        {
                            for (int i = 0; i < indcount; i++)
                            {
                                DataManagerScriptedIndicator dmsi = SerializationSupport.ReadDataManagerScriptedIndicator(br2);

                                if (dmsi != null)
                                {
                                    dmvd.Indicators.Add(dmsi);
                                }
                            }
                        }

                        int alcount = br2.ReadInt32();

                        if (alcount > 0)
                        {
                            for (int i = 0; i < alcount; i++)
                            {
                                DataManagerAlert dma = SerializationSupport.ReadDataManagerAlert(br2);

                                if (dma != null)
                                {
                                    dmvd.Alerts.Add(dma);
                                }
                            }
                        }

                        // Read without a version check, so a payload with this marker has to carry
                        // both of these fields.
                        dmvd.FilterSessionTimes = br2.ReadBoolean();

                        dmvd.ChartGroupName = br2.ReadString();

                        return dmvd;
                    }
                }
            }

            // Reached for any marker other than the two known values.
            return null;
        }
    }
}
