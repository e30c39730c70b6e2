/*
 * Saves a set of symbol definitions to a GZip-compressed binary file and loads them back from
 * either compressed or plain files. WriteSymbols builds the payload in a memory buffer: a
 * signature, a version, a count, then each definition. ReadSymbols fills a buffer through
 * PIEntry.ReadStream and parses the same layout. The file methods wrap these in file and
 * compression streams and turn exceptions into false or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using IxroLio.UI.Internals;
using IxroLio;

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class SymbolDefinitionList
    {
        /// <summary>
        /// ReadSymbols compares the first value with this, and any other value makes it return
        /// null.
        /// </summary>
        private const int FileSignature = 565104629;
        /// <summary>
        /// ReadSymbols reads this value and discards it, so it does not affect parsing.
        /// </summary>
        private const int FileVersion = 1;

        /// <summary>
        /// This may be null, in which case WriteSymbols writes a count of zero. Loading adds
        /// entries through the set, so definitions that are equal under SymbolDefinition equality
        /// collapse into one.
        /// </summary>
        public HashSet<SymbolDefinition> Symbols { get; set; }
        
        internal void WriteSymbols(BinaryWriter target, bool withOptionsChain)
        {
            if (target == null)
                return;

            // The whole payload is built in memory first, so nothing is copied to target until
            // every definition has been written.
            using (var stream = new MemoryStream())
            {
                using (var writer = new BinaryWriter(stream))
                {
                    writer.Write(FileSignature);
                    writer.Write(FileVersion);

                    // Copying the set to a list fixes both the order and the count, so the count
                    // written matches the entries that follow it.
                    var list = Symbols?.ToList();
                    var count = list?.Count ?? 0;
                    writer.Write(count);
                    if (count > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            SerializationSupport.WriteSymbolDefinition(writer, list[i], withOptionsChain);
                        }
                    }
                    Support.CopyData(stream, target);
                }
            }
        }
        internal static SymbolDefinitionList ReadSymbols(BinaryReader source)
        {
            if (source == null)
                return null;

            using (var stream = new MemoryStream())
            {
                PIEntry.ReadStream(source, stream);
                // The buffer is rewound to position zero so that reading starts at the signature.
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                using (var reader = new BinaryReader(stream))
                {
                    if (reader.ReadInt32() == FileSignature)
                    {
                        reader.ReadInt32();
                        var result = new SymbolDefinitionList()
                        {
                            Symbols = new HashSet<SymbolDefinition>(),
                        };
                        var count = reader.ReadInt32();
                        // A count of zero or less returns null rather than an empty list, so a
                        // list saved with no symbols loads back as null.
                        if (count > 0)
                        {
                            for (int i = 0; i < count; i++)
                            {
                                var symbol = SerializationSupport.ReadSymbolDefinition(reader) as SymbolDefinition;
                                // Entries that come back null or of another type are skipped, so
                                // the result may hold fewer symbols than the count.
                                if (symbol is SymbolDefinition)
                                    result.Symbols.Add(symbol);
                            }
                            return result;
                        }
                        else
                            return null;
                    }
                }
            }
            return null;
        }

        public bool SaveToFileBinary(string fileName, bool withOptionsChain = false)
        {
            try
            {
                // FileMode.Create replaces any existing file, and the output is always compressed.
                using (var Source = new FileStream(fileName, FileMode.Create))
                using (var fs = new System.IO.Compression.GZipStream(Source, System.IO.Compression.CompressionMode.Compress, false))
                using (BinaryWriter writer = new BinaryWriter(fs))
                    WriteSymbols(writer, withOptionsChain);

                return true;
            }
            catch (Exception ex)
            {
                // Save errors are always logged, while load errors are logged only when logErrors
                // is set.
                zalneBex.Logger.Iceberg.Error(ex);
                return false;
            }
        }
        public static SymbolDefinitionList LoadFromFileBinary(string fileName, bool logErrors, out Exception outException)
        {
            outException = null;
            // A missing file returns null with outException left null, which lets callers tell a
            // missing file from a read failure.
            if (!File.Exists(fileName))
            {
                return null;
            }
            try
            {
                using (var s = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    bool isZipped = true;
                    // The first two bytes are read and the stream is rewound; a stream that cannot
                    // seek is assumed to be compressed.
                    if (s.CanSeek)
                    {
                        int first = s.ReadByte();
                        int second = s.ReadByte();
                        s.Seek(0, SeekOrigin.Begin);
                        // Only these two leading byte values select decompression; any other file
                        // is parsed as an uncompressed payload.
                        isZipped = first == 31 && second == 139;
                    }

                    if (isZipped)
                    {
                        // the file is zipped, we have to "unpack it".
                        using (var t = new System.IO.Compression.GZipStream(s, System.IO.Compression.CompressionMode.Decompress, false))
                        using (BinaryReader reader = new BinaryReader(t))
                            return ReadSymbols(reader);
                    }

                    using (BinaryReader reader = new BinaryReader(s))
                        return ReadSymbols(reader);
                }
            }
            catch (Exception ex)
            {
                outException = ex;
                if (logErrors)
                    zalneBex.Logger.Iceberg.Error(ex);
                return null;
            }
        }
    }
}
