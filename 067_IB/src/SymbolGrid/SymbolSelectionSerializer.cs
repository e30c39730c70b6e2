/*
 * Saves and loads a list of symbol selections as a gzip-compressed binary file. The public file
 * methods wrap a FileStream in a GZipStream and a BinaryWriter or BinaryReader, then hand off to
 * the internal write and read methods. Those methods build or consume an in-memory buffer holding
 * a signature, a version and a count, followed by each selection. Both file methods catch any
 * exception, log it through the panel's logger and report failure as false or null instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using DataFeed;
using IB;

namespace SymbolGrid
{
    internal static class SymbolSelectionSerializer
    {
        /// <summary>
        /// Written first in every buffer; the reader returns null when the first Int32 differs, so
        /// data in another format is rejected rather than misparsed.
        /// </summary>
        private const int FileSignature = 74131956;
        /// <summary>
        /// The reader skips this value without checking it, so changing it alone changes no read
        /// behaviour.
        /// </summary>
        private const int FileVersion = 1;

        internal static void WriteSymbolSelections(List<SymbolSelection> selections, BinaryWriter writer)
        {
            if (writer == null)
                return;

            // The whole payload is assembled in memory first and then passed to WriteBuffer on the
            // caller's writer in one call; ReadSymbolSelections mirrors this with ReadBuffer.
            using (var buffer = new MemoryStream())
            using (var bufferWriter = new BinaryWriter(buffer))
            {
                bufferWriter.Write(FileSignature);
                bufferWriter.Write(FileVersion);

                // A null list writes a count of 0, so reading it back yields an empty list rather
                // than null.
                var count = selections == null ? 0 : selections.Count;
                bufferWriter.Write(count);

                for (var i = 0; i < count; i++)
                {
                    IBDataFeed.AdjustFTMIBFutures(selections[i]);
                    StreamHelpers.WriteSymbolSelection(bufferWriter, selections[i]);
                }

                ctlBookSettings.WriteBuffer(writer, buffer);
            }
        }

        internal static List<SymbolSelection> ReadSymbolSelections(BinaryReader reader)
        {
            if (reader == null)
                return null;

            using (var buffer = new MemoryStream())
            {
                FrmDisclaimer.ReadBuffer(reader, buffer);
                // Rewinds so reading starts at the signature wherever filling left the position.
                buffer.Seek(0L, SeekOrigin.Begin);

                using (var bufferReader = new BinaryReader(buffer))
                {
                    if (bufferReader.ReadInt32() != FileSignature)
                        return null;

                    // version
                    bufferReader.ReadInt32();

                    var selections = new List<SymbolSelection>();
                    var count = bufferReader.ReadInt32();
                    for (var i = 0; i < count; i++)
                    {
                        var selection = (SymbolSelection)ColorHelpers.ReadSymbolSelection(bufferReader, false);
                        IBDataFeed.AdjustFTMIBFutures(selection);
                        // Null results are dropped, so the returned list can hold fewer entries
                        // than the stored count.
                        if (selection != null)
                            selections.Add(selection);
                    }
                    return selections;
                }
            }
        }

        public static bool SaveSymbolSelectionsToFile(List<SymbolSelection> selections, string path)
        {
            if (selections == null)
                return false;

            if (string.IsNullOrEmpty(path))
                return false;

            try
            {
                // FileMode.Create overwrites any existing file at the path.
                using (var file = new FileStream(path, FileMode.Create))
                using (var zip = new GZipStream(file, CompressionMode.Compress, false))
                using (var writer = new BinaryWriter(zip))
                {
                    WriteSymbolSelections(selections, writer);
                }
                // Reached only after the writers dispose without throwing, and disposing the
                // GZipStream writes out its remaining compressed data.
                return true;
            }
            catch (Exception ex)
            {
                SymbolGridPanel.GetLogger().Error(ex);
                return false;
            }
        }

        public static List<SymbolSelection> LoadSymbolSelectionsFromFile(string path)
        {
            // A missing file returns null without logging, as does a null path, since File.Exists
            // returns false for it.
            if (!File.Exists(path))
                return null;

            try
            {
                // FileShare.ReadWrite lets the file open while another handle has it open for
                // writing.
                using (var file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var zip = new GZipStream(file, CompressionMode.Decompress, false))
                using (var reader = new BinaryReader(zip))
                {
                    return ReadSymbolSelections(reader);
                }
            }
            catch (Exception ex)
            {
                SymbolGridPanel.GetLogger().Error(ex);
                return null;
            }
        }
    }
}
