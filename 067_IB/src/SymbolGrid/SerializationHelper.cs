/*
 * Saves and loads a list of SymbolSelection objects as a gzip-compressed binary file. On save, the
 * list is serialized into an in-memory buffer that starts with a marker, a second integer and a
 * count. RoutinesNested then writes that buffer to the compressed stream, prefixed by its byte
 * length. Loading copies the length-prefixed block back into memory, checks the marker and reads
 * each entry. Both directions pass every selection through IBDataFeed.AdjustFTMIBFutures, and the
 * file methods log exceptions and return false or null.
 */
namespace SymbolGrid
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using DataFeed;
    using IB;

    internal static class SerializationHelper
    {
        #region Serialization

        #region Write to a binary file

        /// <summary>
        /// The record is buffered in a MemoryStream so its total length can be written ahead of it.
        /// A null writer writes nothing, and a null list is stored as a count of zero.
        /// </summary>
        internal static void WriteSymbolSelections(List<SymbolSelection> Ss, BinaryWriter bw)
        {
            if (bw != null)
            {
                var ms = new MemoryStream();
                try
                {
                    using (var bwf = new BinaryWriter(ms))
                    {
                        // ReadSymbolSelections checks for this marker, and a block without it
                        // loads as null.
                        bwf.Write(74131956);
                        bwf.Write(1);
                        var count = 0;
                        if (Ss != null)
                        {
                            count = Ss.Count;
                        }
                        bwf.Write(count);
                        if (count > 0)
                        {
                            for (var i = 0; i <= count - 1; i++)
                            {
                                IBDataFeed.AdjustFTMIBFutures(Ss[i]);
                                SymbolGridPanel.WriteSymbolSelection(bwf, Ss[i], 40, '0');
                            }
                        }
                        // This runs while ms is still open. For example, a 120-byte buffer is
                        // written as the integer 120 followed by those 120 bytes.
                        RoutinesNested.Write_Size_Bytes(bw, ms);
                    }
                }
                finally
                {
                    ms.Dispose();
                }
            }
        }

        #endregion

        #region Read from a binary file

        /// <summary>
        /// Returns null for a null reader or a mismatched marker. Otherwise it returns a list,
        /// which is empty when the stored count is zero.
        /// </summary>
        internal static List<SymbolSelection> ReadSymbolSelections(BinaryReader br)
        {
            List<SymbolSelection> si = null;
            if (br == null)
            {
                return null;
            }
            var ms = new MemoryStream();
            try
            {
                RoutinesNested.Read_Size_Bytes(br, ms);
                // Read_Size_Bytes leaves the position at the end, so without this rewind the first
                // ReadInt32 would hit end of stream.
                ms.Seek(0L, SeekOrigin.Begin);
                using (var br2 = new BinaryReader(ms))
                {
                    if (br2.ReadInt32() == 74131956)
                    {
                        // The second header integer is read only to move past it.
                        br2.ReadInt32();
                        var r = new List<SymbolSelection>();
                        var count = br2.ReadInt32();
                        for (var i = 0; i < count; i++)
                        {
                            var ss = (SymbolSelection)SymbolGridWindow.ReadSelection(br2, false, 59, 2);
                            IBDataFeed.AdjustFTMIBFutures(ss);
                            // Null entries are dropped, so the result can be shorter than the
                            // stored count.
                            if (ss != null)
                            {
                                r.Add(ss);
                            }
                        }
                        si = r;
                    }
                }
            }
            finally
            {
                ms.Dispose();
            }
            return si;
        }

        #endregion

        #region Write/read from file

        /// <summary>
        /// Returns false without touching the disk for a null list or an empty name.
        /// FileMode.Create replaces any existing file.
        /// </summary>
        public static bool SaveSymbolSelections(List<SymbolSelection> Ss, string FileName)
        {
            if (Ss is null) { return false; }
            if (string.IsNullOrEmpty(FileName)) { return false; }
            try
            {
                using (var fs = new FileStream(FileName, FileMode.Create))
                {
                    using (var gz = new GZipStream(fs, CompressionMode.Compress, false))
                    {
                        using (var bw = new BinaryWriter(gz))
                        {
                            WriteSymbolSelections(Ss, bw);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                StringDecoder.GetLogger(570, 534).Error(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null when the file is missing, when reading throws, or when the content lacks
        /// the marker.
        /// </summary>
        public static List<SymbolSelection> LoadSymbolSelections(string FileName)
        {
            List<SymbolSelection> r;
            if (!File.Exists(FileName)) { return null; }
            try
            {
                using (var fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (var gz = new GZipStream(fs, CompressionMode.Decompress, false))
                    {
                        using (var br = new BinaryReader(gz))
                        {
                            r = ReadSymbolSelections(br);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                StringDecoder.GetLogger(904, 932).Error(ex);
                r = null;
            }
            return r;
        }

        #endregion

        private static class RoutinesNested
        {
            #region Auxiliary

            public static void Write_Size_Bytes(BinaryWriter bw, MemoryStream ms)
            {
                var bytes = ms.ToArray();
                bw.Write(bytes.Length);
                bw.Write(bytes);
            }

            public static void Read_Size_Bytes(BinaryReader br, MemoryStream ms)
            {
                var size = br.ReadInt32();
                // ReadBytes can return fewer than size bytes at end of stream. Only the bytes
                // actually read are copied into ms.
                var bytes = br.ReadBytes(size);
                ms.Write(bytes, 0, bytes.Length);
            }

            #endregion
        }

        #endregion
    }
}
