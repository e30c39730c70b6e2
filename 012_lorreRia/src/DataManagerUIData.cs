/*
 * Holds a watchlist document's UI state (rows, scripted indicators, int-keyed columns, alerts, a
 * rows group and a few flags) and saves it to or loads it from a gzip-compressed file. SaveToFile
 * opens the file, wraps it in a GZipStream and a BinaryWriter, and calls SaveBinaryWriter. That
 * method builds a payload in memory (magic number, format version, then every field in a fixed
 * order) and passes it to LoadSave.Write. LoadFromFile and ReadBinaryReader run the same path in
 * reverse through LoadSave.Read, and they read later fields only when the stored version is high
 * enough. Both the serializer callbacks and the binary reader end in ProtoAfterDeserialization,
 * which replaces null collections and fills in a missing DataFeedName.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using calneVo;
using zalneBex;

#endregion Using Directives

namespace lorreRia
{
    /// <summary>
    /// UI Specific Data = this contains things that don't fit within a watchlist (we save watchlists in the same format as SS)
    /// </summary>
    public class DataManagerUIData
    {
        #region Private / Internal Constants / Readonly

        /// <summary>
        /// Written as the first Int32 of every payload; ReadBinaryReader returns null as soon as
        /// the first Int32 it reads differs from this value.
        /// </summary>
        internal const int MAGIC_NUMBER = 454666381;

        // This is the version for the binarywriter format
        private const int BINARYWRITER_VERSION = 3;

        #endregion Private / Internal Constants / Readonly

        #region Public properties

        /// <summary>
        /// Collects distinct feed names from the top-level Rows and also from RowsGroup, its rows
        /// and every nested subgroup. GetDataFeedNames, by contrast, looks only at Rows. Rows whose
        /// chart or symbol selection is null add nothing, and because the result is a HashSet, a
        /// feed used by many rows appears once.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> AllDataFeedsNames
        {
            get
            {
                HashSet<string> res = new HashSet<string>();
                GetDataFeeds(Rows, RowsGroup, ref res);
                return res;
            }
        }

        #endregion Public properties

        #region Data

        /// <summary>
        /// OptionalField marks members that older serialized streams may not contain, so
        /// deserializing such a stream does not fail when one of them is absent.
        /// </summary>
        [OptionalField(VersionAdded = 6)]
        public bool IsDynamicWatchlist;

        [OptionalField(VersionAdded = 7)]
        public bool FilterSessionTimes;

        /// <summary>
        /// Top-level watchlist rows, saved as a count followed by each row in list order.
        /// </summary>
        public List<RowTag> Rows = new List<RowTag>();

        public List<DataManagerScriptedIndicator> Indicators = new List<DataManagerScriptedIndicator>();

        /// <summary>
        /// Column settings keyed by an int; the binary format writes each key just before its
        /// column.
        /// </summary>
        public Dictionary<int, DataManagerUIColumn> Columns = new Dictionary<int, DataManagerUIColumn>();

        #endregion Data

        #region OptionaField things (added after v1)

        [OptionalField(VersionAdded = 2)]
        public string DocumentTitle = string.Empty;

        [OptionalField(VersionAdded = 3)]
        public string DataFeedName = string.Empty;

        [OptionalField(VersionAdded = 4)]
        public List<DataManagerAlert> Alerts = new List<DataManagerAlert>();

        [OptionalField(VersionAdded = 5)]
        public DataManagerRowsGroup RowsGroup = new DataManagerRowsGroup();

        [OptionalField(VersionAdded = 8)]
        public string ChartGroupName = string.Empty;

        #endregion OptionaField things

        #region Protobuf callbacks for version tolerant serialization

        /// <summary>
        /// Resets every optional field to its default before incoming data is applied. A stream
        /// that lacks a field then leaves this default in place rather than null or a stale value.
        /// </summary>
        private void ProtoBeforeDeserialization()
        {
            // Called BEFORE serialising something back IN - so set some defaults here for optional/new fields
            DocumentTitle = string.Empty;
            DataFeedName = string.Empty;
            Alerts = (new List<DataManagerAlert>());
            RowsGroup = (new DataManagerRowsGroup());
            IsDynamicWatchlist = (false);
            FilterSessionTimes = (false);
            ChartGroupName = string.Empty;
        }

        [System.Runtime.Serialization.OnDeserializing]
        protected void OnDeserializing(System.Runtime.Serialization.StreamingContext sc)
        {
            // Called BEFORE serialising something back IN - so set some defaults here for optional/new fields
            ProtoBeforeDeserialization();
        }

        /// <summary>
        /// Runs after either kind of load to make sure no collection is null, so later code can
        /// iterate them without checks.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            // Called AFTER serialised something back IN

            if (Rows == null)
                Rows = new List<RowTag>();

            if (Indicators == null)
                Indicators = new List<DataManagerScriptedIndicator>();

            if (Columns == null)
                Columns = new Dictionary<int, DataManagerUIColumn>();

            if (Alerts == null)
                Alerts = new List<DataManagerAlert>();

            if (RowsGroup == null)
                RowsGroup = new DataManagerRowsGroup();

            // If no feed name was stored, it is taken from the first row only. When Rows[0] is
            // null or has no symbol selection, DataFeedName stays empty even if later rows have a
            // feed.
            if (string.IsNullOrEmpty(DataFeedName))
            {
                if (Rows != null && Rows.Count > 0)
                {
                    RowTag first = Rows[0];
                    if (first != null && first.ChartSelection != null && first.ChartSelection.SymbolSelection != null)
                    {
                        DataFeedName = first.ChartSelection.SymbolSelection.DataFeed;
                    }
                }
            }
        }

        [System.Runtime.Serialization.OnDeserialized]
        protected void OnDeserialized(System.Runtime.Serialization.StreamingContext sc)
        {
            // Called AFTER serialising something back IN - so use this callback to set things up if they were not deserialized
            ProtoAfterDeserialization();
        }

        #endregion Protobuf callbacks for version tolerant serialization

        #region Public Methods

        /// <summary>
        /// Returns feed names from the top-level Rows only, in first-seen order, with duplicates
        /// dropped by a linear Contains check. For rows on feeds A, B and A the result is [A, B].
        /// Rows inside RowsGroup are not visited.
        /// </summary>
        public List<string> GetDataFeedNames()
        {
            List<string> res = new List<string>();

            foreach (var r in Rows)
            {
                if (r == null)
                    continue;
                if (r.ChartSelection == null)
                    continue;
                if (r.ChartSelection.SymbolSelection == null)
                    continue;
                string df = r.ChartSelection.SymbolSelection.DataFeed;
                if (!res.Contains(df))
                    res.Add(df);
            }

            return res;
        }

        /// <summary>
        /// FileMode.Create truncates an existing file. The streams are disposed from the inside
        /// out, so the BinaryWriter flushes into the gzip stream and the gzip stream writes its
        /// trailer before the file closes. Any exception is logged and gives false.
        /// </summary>
        public bool SaveToFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return false;

            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Create))
                {
                    using (GZipStream gfs = new GZipStream(fs, CompressionMode.Compress, false))
                    {
                        using (var bw = new BinaryWriter(gfs))
                        {
                            SaveBinaryWriter(bw);
                        } // end of using BinaryWriter
                    } // end of using GzipStream
                } // end of using FileStream

                return true;
            }
            catch (Exception exc)
            {
                Logger.Main.Error(exc);
                return false;
            }
        }

        /// <summary>
        /// Returns null for an empty name, for any exception (which is logged), or when
        /// ReadBinaryReader rejects the magic number. FileShare.ReadWrite lets the file open while
        /// another handle still has it open for writing.
        /// </summary>
        public static DataManagerUIData LoadFromFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return null;

            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (GZipStream gfs = new GZipStream(fs, CompressionMode.Decompress, false))
                    {
                        using (var br = new BinaryReader(gfs))
                        {
                            return ReadBinaryReader(br);
                        } // end of using BinaryWriter
                    } // end of using GzipStream
                } // end of using FileStream
            }
            catch (Exception exc)
            {
                Logger.Main.Error(exc);
                return null;
            }
        }

        #endregion Public Methods

        #region Private methods

        /// <summary>
        /// Recurses through a group tree, adding into one shared set. Each call adds the feeds of
        /// the given rows, then recurses once with the group's own rows and no group, then once per
        /// subgroup with no rows. The subgroup call therefore repeats the same steps for that
        /// subgroup's rows and its own subgroups.
        /// </summary>
        private static void GetDataFeeds(System.Collections.Generic.List<RowTag> rows, DataManagerRowsGroup group, ref HashSet<string> names)
        {
            if (names == null)
                names = new HashSet<string>();

            if (rows != null)
            {
                foreach (RowTag row in rows)
                {
                    if (row == null) continue;
                    if (row.ChartSelection == null) continue;
                    if (row.ChartSelection.SymbolSelection == null) continue;

                    string df = row.ChartSelection.SymbolSelection.DataFeed;
                    names.Add(df);
                } // end of foreach
            } // end of if (Rows != null)

            // Stops here when there is no group, which is how the calls made with only rows end.
            if (group == null) return;

            GetDataFeeds(group.Rows, null, ref names);

            if (group.SubGroups == null)
                return;

            foreach (var sg in group.SubGroups)
            {
                GetDataFeeds(null, sg, ref names);
            }
        } // end of GetDataFeeds

        #endregion Private methods

        #region BinaryWriter format

        /// <summary>
        /// Save DataManager data to a BinaryWriter instead of a file (if you want to compress, encrypt etc.)
        /// </summary>
        /// <param name="bw"></param>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            // A null writer makes this a silent no-op, so nothing at all is written.
            if (bw == null) return;

            // The whole payload goes into a memory stream first, so LoadSave.Write receives it as
            // one block.
            using (var binaryMS = new MemoryStream())
            {
                using (var binary = new BinaryWriter(binaryMS))
                {
                    binary.Write(MAGIC_NUMBER);
                    binary.Write(BINARYWRITER_VERSION);

                    // Null strings are replaced on the object itself, because
                    // BinaryWriter.Write(string) throws on null. A save can therefore change these
                    // fields from null to empty.
                    if (DocumentTitle == null)
                        DocumentTitle = string.Empty;

                    if (DataFeedName == null)
                        DataFeedName = string.Empty;

                    if (ChartGroupName == null)
                        ChartGroupName = string.Empty;

                    binary.Write(DocumentTitle);
                    binary.Write(DataFeedName);

                    // Every Write here must line up in position and type with the matching Read
                    // call in ReadBinaryReader. Reordering, inserting or removing a field without
                    // raising BINARYWRITER_VERSION and gating it on the read side breaks existing
                    // files.
                    binary.Write(RowsGroup);

                    binary.Write(IsDynamicWatchlist);

                    // A null list is written as a count of 0, so the reader gets an empty
                    // collection back.
                    int count = 0;
                    if (Rows != null)
                        count = Rows.Count;


                    binary.Write(count);

                    if (count > 0)
                    {
                        foreach (RowTag row in Rows)
                        {
                            binary.Write(row);
                        } // end of foreach
                    } // end of Rows.Any



                    int count2 = 0;
                    if (Indicators != null)
                        count2 = Indicators.Count;

                    binary.Write(count2);

                    if (count2 > 0)
                    {
                        foreach (DataManagerScriptedIndicator i in Indicators)
                        {
                            binary.Write(i);
                        } // end of foreach
                    } // end of Rows.Any


                    int count3 = 0;
                    if (Columns != null)
                        count3 = Columns.Count;

                    binary.Write(count3);

                    if (count3 > 0)
                    {
                        // Key first, then the column; ReadBinaryReader reads them back in that
                        // order.
                        foreach (KeyValuePair<int, DataManagerUIColumn> i in Columns)
                        {
                            binary.Write(i.Key);
                            binary.Write(i.Value);
                        } // end of foreach
                    } // end of Rows.Any



                    int count4 = 0;
                    if (Alerts != null)
                        count4 = Alerts.Count;

                    binary.Write(count4);

                    if (count4 > 0)
                    {
                        foreach (DataManagerAlert i in Alerts)
                        {
                            binary.Write(i);
                        } // end of foreach
                    } // end of Rows.Any

                    //NEW in v2
                    binary.Write(FilterSessionTimes);

                    //NEW in v3
                    binary.Write(ChartGroupName);

                    //# NOTE: IF YOU ADD NEW STUFF HERE - INCREASE BINARYWRITER_VERSION

                    // The whole payload is built in memory first and then handed to LoadSave.Write as
                    // one block, before the writer closes the memory stream. ReadBinaryReader mirrors
                    // this with LoadSave.Read before it parses anything.
                    LoadSave.Write(bw, binaryMS);

                } // end of using BinaryWriter

            } // end of using MemoryStream

        } // end of Write

        /// <summary>
        /// Reverses SaveBinaryWriter. LoadSave.Read extracts the stored block into a memory stream,
        /// and the bytes are then parsed from a fresh stream positioned at the start.
        /// </summary>
        internal static DataManagerUIData ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }

            byte[] bytes;
            using (var ms = new MemoryStream())
            {
                LoadSave.Read(br, ms);
                bytes = ms.ToArray();
            }

            using (var stream = new MemoryStream(bytes))
            {
                stream.Seek(0, SeekOrigin.Begin);
                using (BinaryReader binary = new BinaryReader(stream))
                {
                    // A wrong magic number returns null before any field is touched.
                    int magic = binary.ReadInt32();
                    if (magic != MAGIC_NUMBER)
                        return null;

                    // The stored version decides only whether the fields added in versions 2 and 3
                    // are read at the end.
                    int version = binary.ReadInt32();

                    // C# evaluates object initializers in textual order, so these four reads take
                    // the stream in the same order SaveBinaryWriter wrote it.
                    var res = new DataManagerUIData()
                                  {
                                      DocumentTitle = binary.ReadString(),
                                      DataFeedName = binary.ReadString(),
                                      RowsGroup = binary.ReadDataManagerRowsGroup(),
                                      IsDynamicWatchlist = binary.ReadBoolean()
                                  };

                    if (res.Rows == null)
                        res.Rows = new List<RowTag>();

                    // A count of zero or less reads no items. A null item still uses its position
                    // in the stream but is not added, so the list can end up shorter than the
                    // count.
                    int count = binary.ReadInt32();
                    if (count > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            RowTag item = binary.ReadRowTag();
                            if (item != null)
                                res.Rows.Add(item);
                        }
                    }

                    if (res.Indicators == null)
                        res.Indicators = new List<DataManagerScriptedIndicator>();

                    int count2 = binary.ReadInt32();
                    if (count2 > 0)
                    {
                        for (int i = 0; i < count2; i++)
                        {
                            DataManagerScriptedIndicator item = binary.ReadDataManagerScriptedIndicator();
                            if (item != null)
                                res.Indicators.Add(item);
                        }
                    }


                    if (res.Columns == null)
                        res.Columns = new Dictionary<int, DataManagerUIColumn>();

                    int count3 = binary.ReadInt32();
                    if (count3 > 0)
                    {
                        for (int i = 0; i < count3; i++)
                        {
                            // Each entry is an int key followed by a column. A repeated key makes
                            // Dictionary.Add throw, and LoadFromFile catches that and returns
                            // null.
                            int v = binary.ReadInt32();
                            DataManagerUIColumn item = binary.ReadDataManagerUIColumn();
                            if (item != null)
                                res.Columns.Add(v, item);
                        }
                    }


                    if (res.Alerts == null)
                        res.Alerts = new List<DataManagerAlert>();

                    int count4 = binary.ReadInt32();
                    if (count4 > 0)
                    {
                        for (int i = 0; i < count4; i++)
                        {
                            DataManagerAlert item = binary.ReadDataManagerAlert();
                            if (item != null)
                                res.Alerts.Add(item);
                        }
                    }

                    // A version 1 payload ends after the alerts. A version 2 file also carries
                    // FilterSessionTimes, and ChartGroupName keeps its empty initializer. Version
                    // 3 and above read both.
                    if (version > 1)
                    {
                        res.FilterSessionTimes = binary.ReadBoolean();
                    }

                    if (version > 2)
                    {
                        res.ChartGroupName = binary.ReadString();
                    }

                    // Applies the same null guards and DataFeedName fallback as the serializer
                    // path, so both load routes leave the object in the same state.
                    res.ProtoAfterDeserialization();
                    return res;

                } // end of using BinaryReader
            } // end of using MemoryStream
        } // end of Read

        #endregion BinaryWriter format
    }
}
