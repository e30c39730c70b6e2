/*
 * Saves and loads a data feed name and a list of chart selections as a binary file. SaveToFile
 * wraps the file in a GZip stream and calls SaveBinaryWriter. SaveBinaryWriter builds the payload
 * in memory (magic number, version, name, count, then each selection) and passes it, with the
 * outer writer, to calneVo.LoadSave.Write. LoadFromFile checks the first two bytes for the GZip
 * signature, reads either decompressed or raw, and ReadBinaryReader reverses the layout. The file
 * methods log exceptions and report failure as false or null.
 */
using beeUI;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using zalneBex;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace DataFeed
{
    public class ChartSelectionList
    {
        /// <summary>
        /// Written as a string on save; a null value is replaced with empty before writing.
        /// </summary>
        public string DataFeedName = string.Empty;
        public List<ChartSelection> Selections = new List<ChartSelection>();
        const Int32 MAGIC_NUMBER = 872957727;
        const Int32 BINARYWRITER_VERSION = 1;

        /// <summary>
        /// Called at the end of ReadBinaryReader so a loaded list never has a null Selections.
        /// </summary>
        void ProtoAfterDeserialization()
        {
            if (this.Selections == null) this.Selections = new List<ChartSelection>();
        }

        /// <summary>
        /// Returns distinct DataFeed values in first-seen order, skipping null selections and those
        /// without a SymbolSelection; feeds A, B, A give [A, B], and a null DataFeed is added at
        /// most once.
        /// </summary>
        public List<string> GetDataFeedNames()
        {
            List<string> list = new List<string>();
            foreach (ChartSelection cs in this.Selections) { if (cs == null) continue; if (cs.SymbolSelection == null) continue; string df = cs.SymbolSelection.DataFeed; if (list.Contains(df)) continue; list.Add(df); }
            return list;
        }

        public bool SaveToFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return false;
            try
            {
                // FileMode.Create truncates an existing file, so a failed write can leave a
                // partial file behind.
                using (FileStream fs = new FileStream(fileName, System.IO.FileMode.Create))
                {
                    using (GZipStream z = new GZipStream(fs, CompressionMode.Compress, false))
                    {
                        using (BinaryWriter bwriter = new BinaryWriter(z))
                        {
                            this.SaveBinaryWriter(bwriter);
                        }
                    }
                }
                // Reached only after all using blocks have disposed, so the GZip trailer is
                // written before success is reported.
                return true;
            }
            catch (Exception exc) { Logger.Main.Error(exc); }
            return false;
        }

        public static ChartSelectionList LoadFromFile(string fileName)
        {
            // A missing file gives null, the same result as a read error or a wrong magic number.
            if (!File.Exists(fileName)) return null;
            try
            {
                using (FileStream file = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    // 1st test for GZip
                    Boolean isGZip = true;

                    // 31 and 139 are the GZip signature bytes. The stream is rewound afterwards so
                    // either branch reads from the start. A non-seekable stream is treated as
                    // GZip.
                    if (file.CanSeek) { file.Seek(0L, System.IO.SeekOrigin.Begin); Int32 b1 = file.ReadByte(); Int32 b2 = file.ReadByte(); file.Seek(0L, System.IO.SeekOrigin.Begin); if (b1 != 31) isGZip = false; else if (b2 != 139) isGZip = false; }

                    if (isGZip)
                    {
                        using (GZipStream z = new GZipStream(file, CompressionMode.Decompress, false))
                        {
                            using (BinaryReader reader = new BinaryReader(z)) return ChartSelectionList.ReadBinaryReader(reader);
                        }
                    }
                    else
                    {
                        using (BinaryReader reader = new BinaryReader(file)) return ReadBinaryReader(reader);
                    }
                }
            }
            catch (Exception exc) { Logger.Main.Error(exc); }
            return null;
        }

        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null) return;
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter w = new BinaryWriter(ms))
                {
                    w.Write(MAGIC_NUMBER);
                    w.Write(BINARYWRITER_VERSION);

                    if (DataFeedName == null) DataFeedName = string.Empty;
                    w.Write(DataFeedName);
                    // A null list is written as zero entries.
                    Int32 cnt = this.Selections == null ? 0 : this.Selections.Count;
                    w.Write(cnt);
                    if (cnt > 0) foreach (ChartSelection cs in this.Selections) SerializationSupport.Write(w, cs);
                    // The whole payload is in ms before it is handed on; ReadBinaryReader expects
                    // the matching LoadSave.Read on the other side.
                    calneVo.LoadSave.Write(bw, ms);
                }
            }
        }

        internal static ChartSelectionList ReadBinaryReader(BinaryReader br)
        {
            if (br == null) return null;

            using (MemoryStream ms = new MemoryStream())
            {
                calneVo.LoadSave.Read(br, ms);
                // Rewinds so parsing starts at the magic number, wherever Read left the position.
                ms.Seek(0L, SeekOrigin.Begin);
                using (BinaryReader reader = new BinaryReader(ms))
                {
                    Int32 magic = reader.ReadInt32();
                    if (magic != MAGIC_NUMBER) return null;

                    // The version is read only to advance past it and is never checked.
                    Int32 version = reader.ReadInt32();

                    ChartSelectionList csl = new ChartSelectionList();
                    csl.DataFeedName = reader.ReadString();

                    if (csl.Selections == null) csl.Selections = new List<ChartSelection>();
                    Int32 length = reader.ReadInt32();

                    // A zero or negative count yields an empty list. Exactly length entries are
                    // read, but null results are dropped, so the list can end up shorter than
                    // length.
                    if (length > 0)
                    {
                        Int32 n = 0;
                        while (true)
                        {
                            if (n >= length) break;
                            ChartSelection cs = SerializationSupport.ReadChartSelection(reader);
                            if (cs != null) csl.Selections.Add(cs);
                            n++;
                        }
                    }
                    csl.ProtoAfterDeserialization();
                    return csl;
                }
            }
        }
    }
}
