/*
 * Stores a list of SymbolSelection items in a gzip-compressed file and reads it back. SaveToFile
 * wraps the file in a GZipStream and BinaryWriter and passes it to SaveBinaryWriter.
 * SaveBinaryWriter builds a block in memory (marker int, format version, item count, then each
 * item through SerializationSupport) and writes the block's byte length ahead of it. LoadFromFile
 * mirrors this path through ReadBinaryReader, which reads one length-prefixed block and checks the
 * marker. Both file methods log exceptions and return false or null instead of throwing.
 */
using zalneBex;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace DataFeed {
    public class SymbolSelectionList : List<SymbolSelection> {
        private const int MAGIC_NUMBER = 539230808;
        private const int BINARYWRITER_VERSION = 1;

        public SymbolSelectionList() {
        }
        public SymbolSelectionList(int capacity) : base(capacity) {
        }
        public SymbolSelectionList(IEnumerable<SymbolSelection> collection) : base(collection) {
        }

        #region io

        internal void SaveBinaryWriter(BinaryWriter bw) {
            // A null writer writes nothing and gives no error.
            if (bw == null)
                return;
            using (MemoryStream msStorage = new MemoryStream()) {
                using (BinaryWriter bwStorage = new BinaryWriter(msStorage)) {
                    bwStorage.Write(MAGIC_NUMBER);
                    bwStorage.Write(BINARYWRITER_VERSION);

                    int count = Count;                
                    bwStorage.Write(count);

                    for (int i = 0; i < count; i++) {
                        SymbolSelection sj = this[i];
                        SerializationSupport.Write(bwStorage, sj);
                    }

                    // The length prefix lets the reader take exactly this block. With zero items
                    // the block is three ints, so 12 is written, then 12 bytes.
                    bw.Write((int)msStorage.Length);
                    msStorage.WriteTo(bw.BaseStream);
                }
            }
        }

        internal static SymbolSelectionList ReadBinaryReader(BinaryReader br) {
            if (br == null)
                return null;
            using (MemoryStream ms = new MemoryStream()) {
                int length = br.ReadInt32();
                // The block is copied into its own stream so the inner reader stops at the block's
                // end, not in the outer stream.
                byte[] data = br.ReadBytes(length);
                ms.Write(data, 0, data.Length);
                ms.Seek(0, SeekOrigin.Begin);
                using (BinaryReader brStorage = new BinaryReader(ms)) {
                    // A wrong marker returns null rather than parsing unknown bytes as items.
                    if (brStorage.ReadInt32() != MAGIC_NUMBER)
                        return null;

                    // The version is read only to move past it. It does not change how the items
                    // are parsed.
                    brStorage.ReadInt32();
                    SymbolSelectionList symbols = new SymbolSelectionList();
                    int cnt = brStorage.ReadInt32();
                    for (int i = 0; i < cnt; i++) {
                        SymbolSelection stemp = SerializationSupport.ReadSymbolSelection(brStorage, true);
                        // Items the reader returns as null are dropped, so the list may hold fewer
                        // than cnt entries.
                        if (stemp != null)
                            symbols.Add(stemp);
                    }
                    return symbols;
                }
            }
        }

        public bool SaveToFile(string fileName) {
            if (string.IsNullOrEmpty(fileName))
                return false;
            try {
                // An existing file is deleted first, so a save always replaces the whole file.
                if (File.Exists(fileName))
                    File.Delete(fileName);
                using (FileStream fs = new FileStream(fileName, FileMode.Create)) {
                    using (GZipStream gzs = new GZipStream(fs, CompressionMode.Compress, false)) {
                        using (BinaryWriter bw = new BinaryWriter(gzs)) {
                            SaveBinaryWriter(bw);
                        }
                    }
                }

                return true;
            } catch (Exception ex) {
                Logger.Main.Error(ex);
                return false;
            }
        }

        public static SymbolSelectionList LoadFromFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return null;
            if (!File.Exists(fileName))
                return null;
            try
            {

                // FileShare.ReadWrite lets the file open while another handle has it open for
                // writing.
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (GZipStream gzs = new GZipStream(fs, CompressionMode.Decompress, false))
                    {
                        using (BinaryReader br = new BinaryReader(gzs))
                        {
                            return ReadBinaryReader(br);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return null;
            }
        }

        #endregion
    }
}
