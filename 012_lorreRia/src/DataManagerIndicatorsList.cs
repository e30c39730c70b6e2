/*
 * Saves a list of scripted indicators to a GZip-compressed file and loads it back. On save, a
 * header (magic number, format version, item count) and each item are written into a memory block,
 * which is then passed to LoadSave.Write on the compressed stream. Loading reverses this, checks
 * the magic number, and rebuilds the list. If loading throws, the file is read a second time with
 * BinaryFormatter as a plain list. Every failure path logs the exception or returns null rather
 * than throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using zalneBex;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using PrinoTec.EasyScript;

namespace lorreRia
{
    public class DataManagerIndicatorsList : List<DataManagerScriptedIndicator>
    {
        private const int MAGIC_NUMBER = 213721387;
        private const int BINARYWRITER_VERSION = 1;

        public DataManagerIndicatorsList()
            : base()
        { 
        }

        public DataManagerIndicatorsList(int capacity)
            : base(capacity)
        {
        }

        public DataManagerIndicatorsList(IEnumerable<DataManagerScriptedIndicator> values)
            : base(values)
        {
        }

        /// <summary>
        /// Returns false for an empty name or on any exception, which is logged. FileMode.Create
        /// overwrites an existing file. Disposing the writer closes the GZipStream, which finishes
        /// the compressed data before the file is closed.
        /// </summary>
        public bool SaveToFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return false;

            try
            {
                using (var file = new FileStream(fileName, FileMode.Create))
                {
                    using (var compreess = new GZipStream(file, CompressionMode.Compress, false))
                    {
                        using (var bw = new BinaryWriter(compreess))
                        {
                            SaveBinaryWriter(bw);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// A stream that decompresses but fails the magic-number check yields null without trying
        /// the fallback, because no exception is thrown.
        /// </summary>
        public static DataManagerIndicatorsList LoadFromFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return null;

            DataManagerIndicatorsList values = null;
            try
            {
                using (var file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (var uncompressed = new GZipStream(file, CompressionMode.Decompress, false))
                    {
                        using (var br = new BinaryReader(uncompressed))
                        {
                            values = ReadBinaryReader(br);
                        }
                    }
                }
            }
            catch
            {
                // Runs only when the compressed read threw. The binder limits deserialization to
                // the three listed types.
                try
                {
                    List<DataManagerScriptedIndicator> valuesLegacy = null;
                    using (var fs = new FileStream(fileName, FileMode.Open))
                    {
                        var formatter = new BinaryFormatter { Binder = new LoadSave.SavedTypesBinder(typeof(DataManagerScriptedIndicator), typeof(brameDor.ScriptedIndicator), typeof(beeScripts.Param)) };
                        valuesLegacy = (List<DataManagerScriptedIndicator>)(formatter.Deserialize(fs));
                    }
                    values = (valuesLegacy == null ? null : new DataManagerIndicatorsList(valuesLegacy));
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                    values = null;
                }
            }
            return values;
        }

        /// <summary>
        /// Does nothing when bw is null.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null) return;

            // The header and items are built in a separate memory block, which is then passed with
            // bw to LoadSave.Write.
            using (var ms = new MemoryStream())
            {
                using (var wr = new BinaryWriter(ms))
                {
                    wr.Write(MAGIC_NUMBER);
                    wr.Write(BINARYWRITER_VERSION);
                    wr.Write(this.Count);
                    if (this.Count > 0)
                    {
                        foreach( var value in this)
                        {
                            SerializationSupport.Write(wr, value);
                        }
                    }
                }
                LoadSave.Write(bw, ms);
            }
        }

        internal static DataManagerIndicatorsList ReadBinaryReader(BinaryReader br)
        {
            if (br == null) return null;

            using(MemoryStream ms = new MemoryStream())
            {
                LoadSave.Read(br, ms);
                // Rewinds to the start because LoadSave.Read leaves the position at the end of the
                // copied data.
                ms.Seek(0, SeekOrigin.Begin);

                using(BinaryReader r = new BinaryReader(ms))
                {
                    if (r.ReadInt32() != MAGIC_NUMBER) return null;
                    // The version is read only to skip past it and is not checked.
                    r.ReadInt32(); // BINARYWRITER_VERSION
                    var count = r.ReadInt32();

                    // A stored count of 0 gives an empty list, not null.
                    DataManagerIndicatorsList values = new DataManagerIndicatorsList();
                    for (int i = 0 ; i < count ; ++i)
                    {
                        DataManagerScriptedIndicator value = SerializationSupport.ReadDataManagerScriptedIndicator(r);
                        // Null items are dropped, so the result can be shorter than the stored
                        // count: a count of 3 with one null item gives 2 entries.
                        if (value == null) continue;
                        values.Add(value);
                    }
                    return values;
                }
            }
        }
    }
}
