/*
 * Holds a saved workspace and moves it to and from disk: window and document IDs, layout bytes,
 * data feed names, and payloads keyed by Guid. SaveToFile gzips the record that SaveBinaryWriter
 * builds into a temp file, then copies it to the target. LoadFromFile checks the gzip header,
 * passes the stream to ReadBinaryReader, and falls back to LoadSave.LoadFromFile when reading
 * throws. The binary record starts with a magic number and a format version, and the reader must
 * consume fields in exactly the order the writer emits them.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Collections.Generic;
using calneVo;
using DataFeed;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Properties;
using System.IO.Compression;

namespace IxroLio.Classes
{
    /// <summary>
    /// Marked serializable for the fallback load path; the OptionalField markers let streams
    /// lacking the newer fields still deserialize.
    /// </summary>
    [Serializable()]
    public class WorkspaceData
    {
        #region Private Fields

        private bool m_mdi = false;

        /// <summary>
        /// Written first in every binary record; ReadBinaryReader returns null when the first Int32
        /// differs, so a foreign stream is rejected before any other field is read.
        /// </summary>
        private const int MAGIC_NUMBER = 641142572;
        /// <summary>
        /// Written after the magic number; records of version 2 or above carry the trailing layout
        /// definition, while version 1 records stop after the user directory.
        /// </summary>
        private const int BINARYWRITER_VERSION = 2;

        private Guid m_windowID = Guid.Empty;
        private Guid m_selectedID = Guid.Empty;
        private Guid m_welcomeID = Guid.Empty;
        private List<byte> m_layout = new List<byte>();

        /// <summary>
        /// Feed names; the AddDataFeed overloads keep it free of blanks and duplicates, though the
        /// DataFeeds setter can replace it wholesale.
        /// </summary>
        private List<string> m_datafeeds = new List<string>();
        private Dictionary<Guid, List<byte>> m_portfolios = new Dictionary<Guid, List<byte>>();
        private Dictionary<Guid, List<byte>> m_strategies = new Dictionary<Guid, List<byte>>();

        private Dictionary<Guid, SymbolSelection> m_DPDs = new Dictionary<Guid, SymbolSelection>();
        private Dictionary<Guid, SymbolSelection> m_SDMs = new Dictionary<Guid, SymbolSelection>();

        private Dictionary<Guid, IVCompareData> m_IVComparisons = new Dictionary<Guid, IVCompareData>();
        /// <summary>
        /// Fields marked OptionalField may be absent in older serialized streams; the
        /// deserialization callbacks give them a usable default.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private Dictionary<Guid, string> m_strategiesFileNames = new Dictionary<Guid, string>();

        [OptionalField(VersionAdded = 2)]
        private string m_userDirectory = string.Empty;

        [OptionalField(VersionAdded = 3)]
        private string m_layoutDefinition = string.Empty;

        #endregion Private Fields

        #region Public Fields

        public Guid WindowID { get { return m_windowID; } set { m_windowID = value; } }
        public Guid SelectedDocumentID { get { return m_selectedID; } set { m_selectedID = value; } }
        public Guid WelcomeID { get { return m_welcomeID; } set { m_welcomeID = value; } }
        public bool IsMDI { get { return m_mdi; } set { m_mdi = value; } }
        public string UserDirectory { get { return m_userDirectory; } set { m_userDirectory = value; } }
        public List<byte> LayoutData { get { return m_layout; } set { m_layout = value; } }
        public List<string> DataFeeds { get { return m_datafeeds; } set { m_datafeeds = value; } }
        public Dictionary<Guid, List<byte>> Portfolios { get { return m_portfolios; } set { m_portfolios = value; } }
        public Dictionary<Guid, List<byte>> Strategies { get { return m_strategies; } set { m_strategies = value; } }
        public Dictionary<Guid, SymbolSelection> DPDs { get { return m_DPDs; } set { m_DPDs = value; } }
        public Dictionary<Guid, SymbolSelection> SDMs { get { return m_SDMs; } set { m_SDMs = value; } }
        public Dictionary<Guid, IVCompareData> IVComparisons { get { return m_IVComparisons; } set { m_IVComparisons = value; } }
        public Dictionary<Guid, string> StrategiesFileNames { get { return m_strategiesFileNames; } set { m_strategiesFileNames = value; } }

        public string LayoutDefinition { get { return m_layoutDefinition; } set { m_layoutDefinition = value; } }

        #endregion Public Fields

        #region Methods

        /// <summary>
        /// Ignores null or whitespace and appends only names not already present; List.Contains
        /// compares case-sensitively, so "Feed" and "feed" are both kept while a second "Feed" is
        /// dropped.
        /// </summary>
        public void AddDataFeed(string datafeed)
        {
            if (string.IsNullOrWhiteSpace(datafeed)) { return; }
            if (!m_datafeeds.Contains(datafeed)) { m_datafeeds.Add(datafeed); }
        }

        /// <summary>
        /// Same rule applied to the feed name carried by a symbol selection; a null selection is
        /// ignored.
        /// </summary>
        public void AddDataFeed(SymbolSelection symbol)
        {
            if (symbol == null || string.IsNullOrWhiteSpace(symbol.DataFeed)) { return; }
            if (!m_datafeeds.Contains(symbol.DataFeed)) { m_datafeeds.Add(symbol.DataFeed); }
        }   

        /// <summary>
        /// Merges names in input order, skipping blanks and names already stored, so duplicates
        /// inside the input collapse too: [A, "", A, B] adds A and B.
        /// </summary>
        public void AddDataFeeds(IList<string> datafeeds)
        {
            if (datafeeds == null) { return; }
            foreach (string df in datafeeds)
            {
                if (string.IsNullOrWhiteSpace(df)) { continue; }
                if (!m_datafeeds.Contains(df)) { m_datafeeds.Add(df); }
            }
        }

        /// <summary>
        /// Takes each feed's DataFeedName, skipping null feeds and blank names, with the same
        /// de-duplication.
        /// </summary>
        public void AddDataFeeds(IList<IDataFeed> datafeeds)
        {
            if (datafeeds == null) { return; }

            foreach (IDataFeed item in datafeeds)
            {
                if (item == null) continue;

                string df = item.DataFeedName;

                if (string.IsNullOrWhiteSpace(df)) { continue; }
                if (!m_datafeeds.Contains(df)) { m_datafeeds.Add(df); }
            }
        }

        #endregion Methods

        #region Serialization

        /// <summary>
        /// Replaces any collection left null after deserialization with an empty one, so callers
        /// can enumerate without null checks.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            if (m_datafeeds == null) { m_datafeeds = new List<string>(); }
            if (m_portfolios == null) { m_portfolios = new Dictionary<Guid, List<byte>>(); }
            if (m_strategies == null) { m_strategies = new Dictionary<Guid, List<byte>>(); }
            if (m_DPDs == null) { m_DPDs = new Dictionary<Guid, SymbolSelection>(); }
            if (m_SDMs == null) { m_SDMs = new Dictionary<Guid, SymbolSelection>(); }
            if (m_IVComparisons == null) { m_IVComparisons = new Dictionary<Guid, IVCompareData>(); }
            if (m_strategiesFileNames == null) { m_strategiesFileNames = new Dictionary<Guid, string>(); }
        }

        /// <summary>
        /// Runs before fields are populated, so the strings added in later versions start empty and
        /// stay empty when an older stream omits them.
        /// </summary>
        private void ProtoBeforeDeserialization()
        {
            m_userDirectory = string.Empty;
            m_layoutDefinition = string.Empty;
        }

        #region NET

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

        #endregion NET

        #region BinaryWriter

        /// <summary>
        /// Builds the whole record in a memory buffer, then passes it to LoadSave.Write with the
        /// outer writer; a null writer writes nothing. The field order here is the file format and
        /// must match ReadBinaryReader step for step.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null) { return; }

            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter mbw = new BinaryWriter(ms))
            {
                mbw.Write(MAGIC_NUMBER);
                mbw.Write(BINARYWRITER_VERSION);

                // BinaryWriter.Write(string) throws on null, so blank strings are normalized to
                // empty before they are written at the end.
                if (string.IsNullOrWhiteSpace(m_userDirectory)) { m_userDirectory = string.Empty; }
                if (string.IsNullOrWhiteSpace(m_layoutDefinition)) {m_layoutDefinition = string.Empty;}

                // Each Guid is written as its 16-byte array, which the reader reads back with
                // ReadBytes(16).
                mbw.Write(m_windowID.ToByteArray());
                mbw.Write(m_selectedID.ToByteArray());
                mbw.Write(m_welcomeID.ToByteArray());
                mbw.Write(m_mdi);

                LoadSave.WriteObject<List<byte>>(mbw, m_layout);
                LoadSave.WriteObject<List<string>>(mbw, m_datafeeds);
                LoadSave.WriteObject<Dictionary<Guid, List<byte>>>(mbw, m_portfolios);
                LoadSave.WriteObject<Dictionary<Guid, List<byte>>>(mbw, m_strategies);

                // Each dictionary is written as a count followed by key/value pairs; a null
                // dictionary is written as count 0, so the reader still finds the next field.
                int size = m_DPDs != null ? m_DPDs.Count : 0;
                mbw.Write(size);
                if (size > 0)
                {
                    foreach (var item in m_DPDs)
                    {
                        mbw.Write(item.Key.ToByteArray());
                        mbw.Write(item.Value);
                    }
                }

                size = m_SDMs != null ? m_SDMs.Count : 0;
                mbw.Write(size);
                if (size > 0)
                {
                    foreach (var item in m_SDMs)
                    {
                        mbw.Write(item.Key.ToByteArray());
                        mbw.Write(item.Value);
                    }
                }

                size = m_IVComparisons != null ? m_IVComparisons.Count : 0;
                mbw.Write(size);
                if (size > 0)
                {
                    foreach (var item in m_IVComparisons)
                    {
                        mbw.Write(item.Key.ToByteArray());
                        // IV comparison values use their own serializer, and ReadIVCompareData
                        // must consume exactly the bytes written here.
                        IVCompareDataSerializationSupport.Write(mbw, item.Value);
                    }
                }

                LoadSave.WriteObject<Dictionary<Guid, string>>(mbw, m_strategiesFileNames);
                mbw.Write(m_userDirectory);
                mbw.Write(m_layoutDefinition);

                // Nothing reaches the outer writer until every field is in the buffer, so an
                // exception above leaves bw untouched.
                LoadSave.Write(bw, ms);
            }            
        }

        /// <summary>
        /// Reverses SaveBinaryWriter: LoadSave.Read fills a memory buffer, which is rewound before
        /// parsing. Returns null for a null reader or when the magic number does not match.
        /// </summary>
        internal static WorkspaceData ReadBinaryReader(BinaryReader br)
        {
            if (br == null) { return null; }

            using (MemoryStream ms = new MemoryStream())
            {
                LoadSave.Read(br, ms);
                // Rewinds so parsing starts at the magic number rather than at the end of the
                // filled buffer.
                ms.Seek(0, SeekOrigin.Begin);

                using (BinaryReader mbr = new BinaryReader(ms))
                {
                    if (mbr.ReadInt32() == MAGIC_NUMBER)
                    {
                        int version = mbr.ReadInt32();

                        // Object initializer assignments run in source order, which is also the
                        // stream order of these fields.
                        WorkspaceData deserialized = new WorkspaceData()
                        {
                            m_windowID = new Guid(mbr.ReadBytes(16)),
                            m_selectedID = new Guid(mbr.ReadBytes(16)),
                            m_welcomeID = new Guid(mbr.ReadBytes(16)),
                            m_mdi = mbr.ReadBoolean(),

                            m_layout = LoadSave.ReadObject<List<byte>>(mbr),

                            m_datafeeds = LoadSave.ReadObject<List<string>>(mbr),
                            m_portfolios = LoadSave.ReadObject<Dictionary<Guid, List<byte>>>(mbr),
                            m_strategies = LoadSave.ReadObject<Dictionary<Guid, List<byte>>>(mbr)
                        };

                        int count = mbr.ReadInt32();
                        if (count > 0)
                        {
                            for (int i = 0; i < count; i++)
                            {
                                Guid key = new Guid(mbr.ReadBytes(16));
                                SymbolSelection value = mbr.ReadSymbolSelection(true);
                                // Key and value are both read before these checks, so skipping an
                                // empty key or null value still leaves the stream at the next
                                // pair; only the entry is dropped.
                                if (key == Guid.Empty) { continue; }
                                if (value == null) { continue; }
                                deserialized.m_DPDs.Add(key, value);
                            }
                        }

                        count = mbr.ReadInt32();
                        if (count > 0)
                        {
                            for (int i = 0; i < count; i++)
                            {
                                Guid key = new Guid(mbr.ReadBytes(16));
                                SymbolSelection value = mbr.ReadSymbolSelection(true);
                                if (key == Guid.Empty) { continue; }
                                if (value == null) { continue; }
                                deserialized.m_SDMs.Add(key, value);
                            }
                        }

                        count = mbr.ReadInt32();
                        if (count > 0)
                        {
                            for (int i = 0; i < count; i++)
                            {
                                Guid id = new Guid(mbr.ReadBytes(16));
                                IVCompareData data = IVCompareDataSerializationSupport.ReadIVCompareData(mbr);
                                if (id == Guid.Empty) { continue; }
                                if (data == null) { continue; }
                                deserialized.m_IVComparisons.Add(id, data);
                            }
                        }

                        deserialized.m_strategiesFileNames = LoadSave.ReadObject<Dictionary<Guid, string>>(mbr);

                        deserialized.m_userDirectory = mbr.ReadString();
                        // Version 1 records end here, leaving the layout definition at its empty
                        // default.
                        if (version > 1)
                        {
                            deserialized.m_layoutDefinition = mbr.ReadString();
                        }

                        return deserialized;
                    }
                    else { return null; }
                }
            }            
        }

        #endregion BinaryWriter

        #region File

        /// <summary>
        /// Writes to a randomly named temp file and copies it over fileName only when the write
        /// succeeded, so a failed save leaves an existing target file as it was. Returns false for
        /// a blank name or when an exception was logged.
        /// </summary>
        public bool SaveToFile(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName)) { return false; }

            bool saved = false;

            string temp = Path.Combine(Path.GetTempPath(), $"{Path.GetRandomFileName()}.tmp");
            bool err = false;
            try
            {
                using (FileStream fs = new FileStream(temp, FileMode.Create))
                using (GZipStream gz = new GZipStream(fs, CompressionMode.Compress, false))
                using (BinaryWriter bw = new BinaryWriter(gz)) { SaveBinaryWriter(bw); }
                saved = true;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.HandleException("WorkspaceData", ex);
                err = true;
            }
            finally
            {
                if (!err)
                {
                    if (File.Exists(temp)) { File.WriteAllBytes(fileName, File.ReadAllBytes(temp)); }
                    if (File.Exists(temp)) { File.Delete(temp); }
                }
            }

            // saved is set only after the using block completes, so this is true exactly when no
            // exception was caught.
            return (err ? false : saved);
        }

        /// <summary>
        /// Opens the file read-only while allowing other handles to read or write it. Any exception
        /// in the binary path triggers a second attempt through LoadSave.LoadFromFile, and null if
        /// that also throws. A wrong magic number returns null without throwing, so the fallback is
        /// not tried then.
        /// </summary>
        public static WorkspaceData LoadFromFile(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName)) { return null; }

            try
            {
                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // Assumes gzip when the stream cannot seek, because the header cannot be
                    // peeked and rewound.
                    bool gzip = true;
                    if (stream.CanSeek)
                    {
                        stream.Seek(0, SeekOrigin.Begin);

                        int st1 = stream.ReadByte();
                        int st2 = stream.ReadByte();
                        stream.Seek(0, SeekOrigin.Begin);
                        // 31 and 139 are the two bytes that begin every gzip stream; any other
                        // start is read as an uncompressed record.
                        if (st1 != 31 || st2 != 139)
                        {
                            gzip = false;
                        }
                    }

                    if (gzip)
                    {
                        using (GZipStream gstream = new GZipStream(stream, CompressionMode.Decompress, false))
                        using (BinaryReader br = new BinaryReader(gstream)) { return ReadBinaryReader(br); }
                    }
                    else
                    {
                        using (BinaryReader br = new BinaryReader(stream)) { return ReadBinaryReader(br); }
                    }
                }
            }
            catch
            {
                try
                {
                    return LoadSave.LoadFromFile<WorkspaceData>(fileName);
                }
                catch
                {
                    return null;
                }
            }   
        }

        #endregion File

        #endregion Serialization
    }
}
