/*
 * Persists lists of SymbolSelection records to files and reads them back. SaveSymbolSelections
 * opens a gzip stream over the file and passes it to WriteSymbolSelections, which builds the
 * record in memory (marker, format number, count, then each selection) and hands that buffer to
 * Files.gzWriteArrayToCacheFolder. LoadSymbolSelections checks the file's first two bytes for the
 * gzip signature, opens a matching reader and passes it to ReadSymbolSelections, which expands the
 * payload into memory, checks the marker and rebuilds the list. Both public entry points log
 * exceptions and return false or null instead of throwing.
 */
using zalneBex;
using DataFeed;
using IB;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;

namespace OrderEntry
{
    static partial class SymbolSelectionFile
    {

        static internal void WriteSymbolSelections(List<SymbolSelection> contracts, BinaryWriter binWriter)
        {
            // A null writer makes this a silent no-op, and nothing is written.
            if (binWriter == null)
                return;

            using (MemoryStream msMemoryStream = new MemoryStream())
            using (BinaryWriter bwWriter = new BinaryWriter(msMemoryStream))
            {
                // Fixed marker that ReadSymbolSelections checks first; on a mismatch the reader
                // returns null, so both places must change together.
                bwWriter.Write(74131956);
                // Format number; the reader reads it but ignores its value.
                bwWriter.Write(1);

                // A null list is written as count zero, so it reads back as an empty list rather
                // than null.
                int iCnt = contracts == null ? 0 : contracts.Count;
                
                bwWriter.Write(iCnt);
                
                if(iCnt > 0)
                    for (int i = 0; i < iCnt; i++)
                    {
                        // Each selection goes through AdjustFTMIBFutures before it is serialized,
                        // and ReadSymbolSelections applies the same call after reading.
                        IBDataFeed.AdjustFTMIBFutures(contracts[i]);

                        Utils.WriteSymbolSelection(bwWriter, contracts[i]);
                    }

                Files.gzWriteArrayToCacheFolder(msMemoryStream, binWriter);
            }

        }

        static internal List<SymbolSelection> ReadSymbolSelections(BinaryReader binReader)
        {
            if (binReader == null)
                return null;

            using (MemoryStream msMemoryStream = new MemoryStream())
            {
                Files.gzExpandToMemoryStream(binReader, msMemoryStream);

                // Expansion leaves the position at the end of the buffer; without rewinding, the
                // first ReadInt32 would hit end of stream.
                msMemoryStream.Seek(0, SeekOrigin.Begin);

                using (BinaryReader br = new BinaryReader(msMemoryStream))
                {
                    if (br.ReadInt32() != 74131956)
                        return null;

                    // Skips the format number the writer stores after the marker.
                    br.ReadInt32();

                    List<SymbolSelection> contracts = new List<SymbolSelection>();
                    int iCnt = br.ReadInt32();

                    if (iCnt > 0)
                        for (int i = 0; i < iCnt; i++)
                        {
                            SymbolSelection selection = Utils.ReadSymbolSelection(br, false);
                            IBDataFeed.AdjustFTMIBFutures(selection);

                            // Null entries are dropped, so the returned list can be shorter than
                            // the stored count.
                            if (selection != null)
                                contracts.Add(selection);
                        }

                    return contracts;
                }
            }
        }

        //
        //  Writes contracts file in .GZ archive
        //
        static public bool SaveSymbolSelections(List<SymbolSelection> contracts, string path)
        {
            // An empty list is accepted and produces a file whose count is zero.
            if (contracts == null)
                return false;

            if (string.IsNullOrEmpty(path))
                return false;

            try
            {

                // FileMode.Create replaces any existing file at path.
                using (FileStream outputFile = new FileStream(path, FileMode.Create))
                using (GZipStream compressedStream = new GZipStream(outputFile, CompressionMode.Compress))
                using (BinaryWriter bwWriter = new BinaryWriter(compressedStream))
                    WriteSymbolSelections(contracts, bwWriter);

                return true;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return false;
            }
        }

        //
        // reads file and determines if it is in GZIP format or not. First variant is for .GZ
        //
        static public List<SymbolSelection> LoadSymbolSelections(string path)
        {
            if (!File.Exists(path))
                return null;

            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    bool bGzipped = true;

                    // A stream that cannot seek cannot be peeked and rewound, so it is treated as
                    // gzipped.
                    if (fs.CanSeek)
                    {
                        fs.Seek(0, SeekOrigin.Begin);
                        int read1 = fs.ReadByte();
                        int read2 = fs.ReadByte();
                        //reset to begining
                        fs.Seek(0, SeekOrigin.Begin);

                        // 0x1F 0x8B is the standard gzip header signature; any other start, such
                        // as 0x00 0x01, is read as uncompressed data.
                        bGzipped = read1 == 0x1F && read2 == 0x8B;
                    }

                    if (bGzipped)
                        using (GZipStream gzipStream = new GZipStream(fs, CompressionMode.Decompress))
                        using (BinaryReader br2 = new BinaryReader(gzipStream))
                        {

                            return ReadSymbolSelections(br2);

                        }
                    else
                        using (BinaryReader br2 = new BinaryReader(fs))
                        {

                            return ReadSymbolSelections(br2);

                        }

                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Holds a connection string together with an SQLite connection object and has no behaviour
        /// of its own.
        /// </summary>
        internal sealed class DatabaseContext
        {
            internal string ConnectionString;
            internal SQLiteConnection Connection;
        }
    }
}
