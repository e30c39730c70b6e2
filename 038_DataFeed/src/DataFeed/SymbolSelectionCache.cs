/*
 * Stores symbol selections in a thread-safe dictionary keyed by string, and saves them to or loads
 * them from a gzip-compressed file. SaveToFile wraps the file in a compressing writer and passes
 * it to SaveBinaryWriter. SaveBinaryWriter builds the whole payload in a MemoryStream first and
 * then hands that buffer to the outer writer. LoadFromFile does the reverse through
 * ReadBinaryReader. The payload holds a magic number, a format version, an entry count, and then
 * each key followed by its serialized value. Both file methods log any exception and report
 * failure by returning false or null.
 */
using calneVo;
using zalneBex;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace DataFeed
{
    public class SymbolSelectionCache : ConcurrentDictionary<string, SymbolSelection>
    {
        /// <summary>
        /// Written at the start of every payload; ReadBinaryReader returns null when the first
        /// Int32 it reads differs from this value.
        /// </summary>
        const int MAGIC_NUMBER = 299658591;
        const int BINARYWRITER_VERSION = 1;
        public SymbolSelectionCache()
            : base()
        {
        }

        public SymbolSelectionCache(IEnumerable<KeyValuePair<string, SymbolSelection>> collection)
            : base(collection)
        {
        }

        public SymbolSelectionCache(IEqualityComparer<string> comparer)
            : base(comparer)
        {
        }

        public SymbolSelectionCache(int concurrencyLevel, int capacity)
            : base(concurrencyLevel, capacity)
        {
        }

        public SymbolSelectionCache(IEnumerable<KeyValuePair<string, SymbolSelection>> collection, IEqualityComparer<string> comparer)
            : base(collection, comparer)
        {
        }

        public SymbolSelectionCache(int concurrencyLevel, int capacity, IEqualityComparer<string> comparer)
            : base(concurrencyLevel, capacity, comparer)
        {
        }

        public SymbolSelectionCache(int concurrencyLevel, IEnumerable<KeyValuePair<string, SymbolSelection>> collection
            , IEqualityComparer<string> comparer)
            : base(concurrencyLevel, collection, comparer)
        {
        }

        /// <summary>
        /// Does nothing when the writer is null. Everything is written into a memory buffer first,
        /// and that buffer is then passed to bw in a single call.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null) return;
            using (var stream = new MemoryStream())
                using (var memWriter = new BinaryWriter(stream))
                {
                    memWriter.Write(MAGIC_NUMBER);
                    memWriter.Write(BINARYWRITER_VERSION);

                    // Write them
                    var count = this.Count;
                    // The count comes before the entries so the reader knows how many key/value
                    // pairs to read.
                    memWriter.Write(count);
                    if (count > 0)
                        foreach (var item in this)
                        {
                            // A null key is stored as an empty string, so the string read back on
                            // load is never null.
                            var key = item.Key ?? string.Empty;
                            memWriter.Write(key);
                            SerializationSupport.Write(memWriter, item.Value);
                        }

                    // Now write stream to bw stream
                    bw.Write(stream);
                }
        }

        internal static SymbolSelectionCache ReadBinaryReader(BinaryReader br)
        {
            if (br == null) return null;
            using (var stream = new MemoryStream())
            {
                // Fills the buffer from br and then rewinds it, so memReader starts reading at the
                // magic number.
                br.Read(stream);
                stream.Seek(0, SeekOrigin.Begin);

                using (var memReader = new BinaryReader(stream))
                {
                    // Read items
                    if (memReader.ReadInt32() != MAGIC_NUMBER) return null;
                    // The version is read only to move past it; its value does not change how the
                    // rest is parsed.
                    memReader.ReadInt32(); // version
                    var cache = new SymbolSelectionCache();
                    var count = memReader.ReadInt32();
                    // A count of zero or less gives back an empty cache.
                    if (count > 0)
                        for (var i = 0; i < count; i++)
                        {
                            var key = memReader.ReadString();
                            var ss = SerializationSupport.ReadSymbolSelection(memReader, true);
                            // If the same key appears twice, the later entry replaces the earlier
                            // one.
                            cache.AddOrUpdate(key, ss, (oldk, oldv) => ss);
                        }
                    return cache;
                }
            }
        }

        public bool SaveToFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return false;
            try
            {
                // If removing an existing file throws, the exception is logged and false is
                // returned.
                if (File.Exists(fileName))
                    File.Delete(fileName);
                using (var fs = new FileStream(fileName, FileMode.Create))
                {
                    using (var gzipStream = new GZipStream(fs, CompressionMode.Compress))
                    {
                        using (var writer = new BinaryWriter(gzipStream))
                        {
                            SaveBinaryWriter(writer);
                        }
                    }
                }
                // Reached only after the writer, the gzip stream and the file have been disposed
                // in that order. That order flushes the compressed data and its trailer to disk.
                return true;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return false;
            }
        }

        public static SymbolSelectionCache LoadFromFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return null;
            if (!File.Exists(fileName)) return null;

            try
            {
                // FileShare.ReadWrite allows the file to be opened while other handles are reading
                // or writing it.
                using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (var gzipStream = new GZipStream(fs, CompressionMode.Decompress))
                    {
                        using (var reader = new BinaryReader(gzipStream))
                        {
                            return ReadBinaryReader(reader);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Corrupt or cut-off compressed data ends up here, as a logged exception and a
                // null result.
                Logger.Main.Error(ex);
                return null;
            }
        }
    }
}
