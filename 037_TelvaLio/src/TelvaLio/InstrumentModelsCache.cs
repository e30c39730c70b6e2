/*
 * A thread-safe, string-keyed dictionary of instrument models that can be saved to and restored
 * from a gzip-compressed binary file. Saving builds a header (magic number, format version, entry
 * count) and then key/model pairs in a memory buffer, which LoadSave.Write passes to the outer
 * writer. Loading reverses this by reading through LoadSave.Read into a buffer. Entries with an
 * empty key or a null model are dropped on load, as are entries whose derivatives expire before a
 * cutoff three days back. The file methods catch exceptions, log them and report failure as false
 * or null.
 */
using calneVo;
using zalneBex;
using OrderEntry;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Compression;

namespace TelvaLio
{
    /// <summary>
    /// Caches instrument models
    /// </summary>
    internal sealed class InstrumentModelsCache : ConcurrentDictionary<string, InstrumentModel>
    {
        /// <summary>
        /// Marks the start of the payload; ReadBinaryReader returns null when the first Int32
        /// differs.
        /// </summary>
        const int MAGIC_NUMBER = 468603637;
        const int BINARYWRITER_VERSION = 1;

        /// <summary>
        /// Write to binary writer
        /// </summary>
        /// <param name="bw"></param>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;
            using (var ms = new MemoryStream())
            {
                using (var w = new BinaryWriter(ms))
                {
                    w.Write(MAGIC_NUMBER);
                    w.Write(BINARYWRITER_VERSION);
                    w.Write(Count);
                    string k;
                    InstrumentModel v;
                    using (var ik = Keys.GetEnumerator())
                        while (ik.MoveNext())
                        {
                            k = ik.Current;
                            v = null;
                            // If the key was removed after enumeration started, TryGetValue sets v
                            // to null, and that null is passed to WriteInstrumentModel.
                            TryGetValue(k, out v);
                            string strk;
                            if (!string.IsNullOrEmpty(k))
                                strk = k;
                            else
                                strk = string.Empty;
                            // Length-prefixed string, read back by ReadString; an empty key is
                            // still written here but is skipped on load.
                            w.Write(strk);
                            BinaryModelExtensions.WriteInstrumentModel(w, v);
                        }
                    LoadSave.Write(bw, ms);
                }
            }
        }

        /// <summary>
        /// Read from binary reader
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        internal static InstrumentModelsCache ReadBinaryReader(BinaryReader br)
        {
            // The cutoff is taken in UTC and formatted as yyyyMMdd, so an ordinal comparison
            // against an expirationDate in the same eight-digit format follows calendar order.
            var s_today = DateTime.UtcNow; s_today = s_today.AddDays(-3);
            var s_oldDerivatives = s_today.ToString("yyyyMMdd");
            if (br == null)
                return null;
            using (var ms = new MemoryStream())
            {
                LoadSave.Read(br, ms);
                // Rewinds the filled buffer so reading starts at the magic number.
                ms.Seek(0, SeekOrigin.Begin);
                using (var rr = new BinaryReader(ms))
                {
                    var mn = rr.ReadInt32();
                    if (mn != MAGIC_NUMBER)
                    {
                        return null;
                    }
                    // version mismatch is ignored - can happen after an update
                    rr.ReadInt32();
                    var bw = new InstrumentModelsCache();
                    int cn = rr.ReadInt32();
                    for (int i = 0; i < cn; i++)
                    {
                        string k = rr.ReadString();
                        var v = BinaryModelExtensions.ReadInstrumentModel(rr);
                        if (!string.IsNullOrEmpty(k))
                            if (v != null)
                                if (v.derivativesInfo == null || String.CompareOrdinal(v.derivativesInfo.expirationDate, s_oldDerivatives) >= 0)
                                {
                                    // If a key appears twice in the payload, the later model
                                    // replaces the earlier one.
                                    bw.AddOrUpdate(k, v, (oldk, oldv) => v);
                                }
                    }
                    return bw;
                }
            }
        }

        /// <summary>
        /// Save to file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        internal bool SaveToFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return false;
            try
            {
                if (File.Exists(fileName))
                    File.Delete(fileName);
                // Disposal runs from the inner stream outward: the BinaryWriter first, then the
                // GZipStream, which writes the gzip trailer, then the FileStream. True is returned
                // only after all three have closed.
                using (var fs = new FileStream(fileName, FileMode.Create))
                using (var sw = new GZipStream(fs, CompressionMode.Compress))
                using (var bw = new BinaryWriter(sw))
                {
                    SaveBinaryWriter(bw);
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
        /// Load from file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        internal static InstrumentModelsCache LoadFromFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return null;
            if (!File.Exists(fileName))
                return null;
            try
            {
                // FileShare.ReadWrite lets the file be read while another handle has it open for
                // writing.
                using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var sw = new GZipStream(fs, CompressionMode.Decompress))
                using (var br = new BinaryReader(sw))
                {
                    return ReadBinaryReader(br);
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Copy from another instance
        /// </summary>
        /// <param name="rhs"></param>
        internal void CopyFrom(InstrumentModelsCache rhs)
        {
            if (rhs == null)
                return;
            // An empty source leaves this cache unchanged instead of clearing it.
            if (rhs.Count < 1)
                return;
            Clear();
            using (var it = rhs.GetEnumerator())
                while (it.MoveNext())
                {
                    var pair = it.Current;
                    // Another thread may add the same key after Clear, so the update delegate
                    // overwrites it with the source value.
                    AddOrUpdate(pair.Key, pair.Value, (oldk, oldv) => pair.Value);
                }
        }
    }
}
