/*
 * Serializes a map of integer IDs to DataManagerUIColumn objects to and from binary streams and
 * files. WriteEntries builds a marker value, a version, a count and key/object pairs in a memory
 * buffer and hands the buffer to LoadSave.Write. ReadEntries reverses this through LoadSave.Read
 * and returns null when the marker does not match. SaveToFile2 always writes through GZip, while
 * LoadFromFile checks the file's first two bytes so it can read either gzip or uncompressed files.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;

using calneVo;
using lorreRia;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        #region Structures
        private sealed partial class ColumnDictionary : Dictionary<Int32, DataManagerUIColumn>
        {
            internal void WriteEntries(BinaryWriter Stream)
            {
                Int32 Count;
                KeyValuePair<Int32, DataManagerUIColumn> pair;

                // A null writer makes the call do nothing instead of throwing.
                if (Stream == null) return;

                // The whole payload is built in its own buffer first so LoadSave.Write receives it
                // as one block; ReadEntries mirrors this by reading it back into a buffer before
                // parsing.
                using (MemoryStream S = new MemoryStream())
                using (BinaryWriter SS = new BinaryWriter(S))
                {
                    // ReadEntries compares against this marker value; it is followed by a format
                    // version of 1 and the entry count.
                    SS.Write(0x212CAE66);
                    SS.Write(1);
                    Count = this.Count;
                    SS.Write(Count);

                    if (Count > 0)
                    {
                        foreach (KeyValuePair<int, DataManagerUIColumn> pair_1 in this)
                        {
                            pair = pair_1;
                            SS.Write(pair.Key);
                            SS.WriteObject(pair.Value);
                        }
                    }

                    LoadSave.Write(Stream, S);
                }
            }
            internal static ColumnDictionary ReadEntries(BinaryReader Stream)
            {
                Int32 i, iCount, ID;
                ColumnDictionary R = null;
                Object Tmp;

                // A null reader gives null, and so does a payload whose first Int32 differs from
                // the marker, so callers must handle null as well as an empty dictionary.
                if (Stream == null) return null;

                using (MemoryStream M = new MemoryStream())
                {
                    LoadSave.Read(Stream, M);
                    // Rewind so parsing starts at the marker wherever filling the buffer left the
                    // position.
                    M.Seek(0, SeekOrigin.Begin);

                    using (BinaryReader S = new BinaryReader(M))
                    {
                        if (S.ReadInt32() == 0x212CAE66)
                        {
                            // The version value is read only to move past it; its value is not
                            // checked.
                            S.ReadInt32();
                            R = new ColumnDictionary();
                            iCount = S.ReadInt32();
                            if (iCount > 0)
                                for (i = 0; i < iCount; i++)
                                {
                                    ID = S.ReadInt32();
                                    Tmp = S.ReadObject<object>();
                                    // Values that are not DataManagerUIColumn, including null, are
                                    // dropped, so the result can hold fewer than iCount entries.
                                    if (Tmp is DataManagerUIColumn)
                                    {
                                        // A repeated ID replaces the earlier entry, so the last
                                        // one wins instead of Add throwing.
                                        if (R.ContainsKey(ID))
                                            R.Remove(ID);
                                        R.Add(ID, Tmp as DataManagerUIColumn);
                                    }
                                }
                        }
                    }
                }

                return R;
            }
            internal void SaveToFile2(string Path)
            {
                // FileMode.Create overwrites any existing file. The writer is disposed first, then
                // GZip, then the file, which finishes the compressed stream before the file
                // closes.
                using (FileStream F = new FileStream(Path, FileMode.Create))
                using (GZipStream G = new GZipStream(F, CompressionMode.Compress, false))
                using (BinaryWriter W = new BinaryWriter(G))
                    WriteEntries(W);
            }
            internal static ColumnDictionary LoadFromFile(string Path)
            {
                bool Compressed;
                int B1, B2;

                // A missing path or file gives null rather than an exception.
                if (string.IsNullOrEmpty(Path)) return null;
                if (!File.Exists(Path)) return null;

                using (FileStream F = new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // A stream that cannot seek cannot be peeked and rewound, so it is assumed to
                    // be gzip.
                    Compressed = true;
                    if (F.CanSeek)
                    {
                        F.Seek(0, SeekOrigin.Begin);
                        B1 = F.ReadByte();
                        B2 = F.ReadByte();
                        F.Seek(0, SeekOrigin.Begin);
                        // 31 and 139 (0x1F 0x8B) are the gzip magic bytes. Anything else is read
                        // as uncompressed, including a file shorter than two bytes, where ReadByte
                        // returns -1.
                        if (B1 != 31 || B2 != 139)
                            Compressed = false;
                    }

                    if (Compressed)
                    {
                        using (GZipStream G = new GZipStream(F, CompressionMode.Decompress, false))
                        using (BinaryReader Reader = new BinaryReader(G))
                            return ReadEntries(Reader);
                    }

                    using (BinaryReader Plain = new BinaryReader(F))
                        return ReadEntries(Plain);
                }
            }
        }
        #endregion
    }
}
