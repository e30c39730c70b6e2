/*
 * Persists a spreadsheet-style document: its scanner list, raw layout bytes, MDI flag, docking
 * layout text, a welcome GUID and a set of data-feed names. SaveToFile gzips whatever
 * SaveBinaryWriter produces, and SaveBinaryWriter builds a versioned record with a leading magic
 * number in a MemoryStream before handing it to the outer writer. LoadFromFile reverses this,
 * sniffing for gzip, and ReadBinaryReader rebuilds the object using the stored version to skip
 * fields older files lack. The OnDeserializing and OnDeserialized hooks give the same defaults
 * when the type goes through attribute-driven serialization.
 */
using System;
using System.Collections.Generic;
using calneVo;
using System.Runtime.Serialization;
using System.IO;
using System.IO.Compression;
using zalneBex;
using Logger = zalneBex.Logger;

namespace lorriTix
{
    public class OverspreadFileData
    {
        [OptionalField(VersionAdded = 2)]
        public bool IsMDI;
        private const int MAGIC_NUMBER = 0x8179C8;
        private const int BINARYWRITER_VERSION = 3;
        /// <summary>
        /// Resets the fields marked OptionalField, so a stream written before they existed leaves
        /// them at known defaults instead of unset.
        /// </summary>
        private void ProtoBeforeDeserialization()
        {
            IsMDI = false;
            DockingLayout = string.Empty;
            WelcomeID = Guid.Empty;
        }

        [OnDeserializing]
        protected void OnDeserializing(StreamingContext sc)
        {
            ProtoBeforeDeserialization();
        }
        /// <summary>
        /// Guarantees scanners is non-null after any load path, so callers can enumerate or add to
        /// it without a null check.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            if (scanners != null)
            {
                return;
            }

            scanners = new List<OverspreadScannerData>();
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext sc)
        {
            ProtoAfterDeserialization();
        }
        /// <summary>
        /// The write order here must match the read order in ReadBinaryReader field for field.
        /// Nothing is written when bw is null.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
            {
                return;
            }

            using (var memoryStream = new MemoryStream())
            {
                using (var magicRauf = new BinaryWriter(memoryStream))
                {
                    magicRauf.Write(MAGIC_NUMBER);
                    magicRauf.Write(BINARYWRITER_VERSION);
                    // BinaryWriter.Write(string) rejects null, so a null layout is normalized to
                    // empty before it is written below.
                    if (string.IsNullOrEmpty(DockingLayout))
                    {
                        DockingLayout = string.Empty;
                    }

                    // A null list is recorded as a count of zero, which the reader treats as no
                    // scanners.
                    int num1 = scanners == null ? 0 : scanners.Count;
                    magicRauf.Write(num1);
                    if (num1 > 0)
                    {
                        foreach (OverspreadScannerData scanner in scanners)
                        {
                            SerializationSupport.Write(magicRauf, scanner);
                        }
                    }

                    magicRauf.WriteObject(layoutData);
                    magicRauf.Write(IsMDI);
                    magicRauf.Write(DockingLayout);
                    // A Guid is always 16 bytes, matching the ReadBytes(16) on load.
                    magicRauf.Write(WelcomeID.ToByteArray());
                    magicRauf.WriteObject(DataFeeds);
                    bw.Write(memoryStream);
                }
            }
        }
        /// <summary>
        /// Returns null for a null reader or a wrong magic number; otherwise it returns a fresh
        /// instance, so fields missing from older versions keep their initializer defaults.
        /// </summary>
        internal static OverspreadFileData ReadBinaryReader(BinaryReader br)
        {
            if (br is null)
            {
                return null;
            }

            using (var memoryStream = new MemoryStream())
            {
                // Reads back what LoadSave.Write (bw.Write(memoryStream) above) framed.
                LoadSave.Read(br, memoryStream);
                memoryStream.Seek(0L, SeekOrigin.Begin);

                using (var magicRauf = new BinaryReader(memoryStream))
                {
                    if (magicRauf.ReadInt32() != MAGIC_NUMBER)
                    {
                        return null;
                    }

                    // Stored format version: SaveBinaryWriter currently writes 3, and the branches
                    // below handle 1 and 2.
                    int num1 = magicRauf.ReadInt32();
                    var spreadFileData = new OverspreadFileData();
                    // Versions 1 and 2 keep a single feed name here, ahead of the scanner count;
                    // version 3 keeps a full set near the end of the record.
                    if (num1 < 3)
                    {
                        spreadFileData.DataFeeds.Add(magicRauf.ReadString());
                    }

                    int num2 = magicRauf.ReadInt32();
                    if (num2 > 0)
                    {
                        int num3 = 0;
                        do
                        {
                            // A null result is dropped, but the loop still counts it, so later
                            // fields stay aligned with the stream.
                            OverspreadScannerData spreadScannerData = SerializationSupport.ReadOverspreadScannerData(magicRauf);
                            if (spreadScannerData != null)
                            {
                                spreadFileData.scanners.Add(spreadScannerData);
                            }

                            ++num3;
                        }
                        while (num3 < num2);
                    }

                    spreadFileData.layoutData = magicRauf.ReadObject<List<byte>>();
                    spreadFileData.IsMDI = magicRauf.ReadBoolean();
                    // Example: a version 1 record ends after IsMDI, leaving DockingLayout empty
                    // and WelcomeID as Guid.Empty; a version 2 record adds both but not the feed
                    // set.
                    if (num1 > 1)
                    {
                        spreadFileData.DockingLayout = magicRauf.ReadString();
                        spreadFileData.WelcomeID = new Guid(magicRauf.ReadBytes(16));
                    }

                    if (num1 > 2)
                    {
                        spreadFileData.DataFeeds = magicRauf.ReadObject<HashSet<string>>();
                    }

                    spreadFileData.ProtoAfterDeserialization();
                    return spreadFileData;
                }
            }
        }

        /// <summary>
        /// Returns null without setting outException when the file is missing; any exception while
        /// reading is caught, handed back through outException and logged only if logErrors is set.
        /// </summary>
        public static OverspreadFileData LoadFromFile(string fileName, bool logErrors, out Exception outException)
        {
            outException = null;
            if (!File.Exists(fileName))
            {
                return null;
            }

            try
            {
                using (var fileStream1 = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // A non-seekable stream cannot be peeked, so it is assumed to be compressed,
                    // as SaveToFile always writes it.
                    bool flag = true;
                    if (fileStream1.CanSeek)
                    {
                        fileStream1.Seek(0L, SeekOrigin.Begin);
                        int num1 = fileStream1.ReadByte();
                        int num2 = fileStream1.ReadByte();
                        fileStream1.Seek(0L, SeekOrigin.Begin);
                        // 31 and 139 are the two gzip header bytes; any other start means an
                        // uncompressed file, read directly below.
                        flag = num1 == 31 && num2 == 139;
                    }

                    if (flag)
                    {
                        using (var gzipStream = new GZipStream(fileStream1, CompressionMode.Decompress))
                        {
                            using (var br = new BinaryReader(gzipStream))
                            {
                                return ReadBinaryReader(br);
                            }
                        }
                    }

                    using (var br = new BinaryReader(fileStream1))
                    {
                        return ReadBinaryReader(br);
                    }
                }
            }
            catch (Exception ex)
            {
                outException = ex;
                if (logErrors)
                {
                    Logger.Overspread.Error(ex);
                }
            }

            return null;
        }
        internal bool SaveToFile(string fileName)
        {
            try
            {
                // FileMode.Create truncates an existing file. The nested usings dispose inner to
                // outer, so the writer flushes into the gzip stream before it finishes
                // compression.
                using (var fileStream1 = new FileStream(fileName, FileMode.Create))
                {
                    using (var gzipStream = new GZipStream(fileStream1, CompressionMode.Compress))
                    {
                        using (var bw = new BinaryWriter(gzipStream))
                        {
                            SaveBinaryWriter(bw);
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged and reported as false rather than thrown to the caller.
                Logger.Overspread.Error(ex);
                return false;
            }
        }

        public List<byte> layoutData = new List<byte>();
        [OptionalField(VersionAdded = 3)]
        public string DockingLayout = string.Empty;
        public List<OverspreadScannerData> scanners = new List<OverspreadScannerData>();
        [OptionalField(VersionAdded = 3)]
        public Guid WelcomeID = Guid.Empty;

        [OptionalField(VersionAdded = 4)]
        public HashSet<string> DataFeeds = new HashSet<string>();
    }
}
