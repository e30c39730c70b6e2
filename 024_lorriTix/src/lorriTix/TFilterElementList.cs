/*
 * Saves a list of filter elements to a file and loads it back. Saving stacks a BinaryWriter on a
 * GZip stream on the file, and SaveBinaryWriter builds the whole payload in memory before handing
 * it to calneVo.LoadSave.Write. The payload is a magic number, a version, a count and then each
 * element. Loading checks the first two bytes for the GZip signature, reads the file plain or
 * decompressed through ReadBinaryReader, and if that throws, retries with
 * calneVo.LoadSave.LoadFromFile as a List or a Dictionary. Errors are logged and reported as false
 * or null.
 */
using zalneBex;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace lorriTix
{
    [Serializable]
    internal sealed class TFilterElementList : System.Collections.Generic.List<TFilterElement>
    {
        /// <summary>
        /// Written right after the magic number; ReadBinaryReader reads it and discards it without
        /// checking its value.
        /// </summary>
        const int BINARYWRITER_VERSION = 1;
        /// <summary>
        /// Written as the first Int32 of the payload; ReadBinaryReader returns null when the first
        /// Int32 differs.
        /// </summary>
        const int MAGIC_NUMBER = 0x0BAB4860;

        public TFilterElementList() : base()
        {
        }

        public TFilterElementList(int capacity) : base(capacity)
        {
        }

        public TFilterElementList(IEnumerable<TFilterElement> items) : base(items)
        {
        }

        /// <summary>
        /// Returns false for a null or empty name without touching the disk; FileMode.Create
        /// replaces any existing file. Any exception is logged and gives false.
        /// </summary>
        public bool SaveToFile(string fileName)
        {
            bool result;

            if (string.IsNullOrEmpty(fileName))
                return false;

            try
            {
                // The nested usings dispose the writer, then the GZip stream, then the file, so
                // the GZip footer is flushed before the file closes. The result becomes true only
                // after every dispose has finished.
                using (System.IO.FileStream txtStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
                {
                    using (System.IO.Compression.GZipStream zipStream = new System.IO.Compression.GZipStream(txtStream, System.IO.Compression.CompressionMode.Compress, false))
                    {
                        using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(zipStream))
                        {
                            SaveBinaryWriter(bw);
                        }
                    }
                }
                result = true;
            }
            catch (System.Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns null when the file does not exist.
        /// </summary>
        public static TFilterElementList LoadFromFile(string fileName)
        {
            bool IsCompressed;
            TFilterElementList result;

            if (!File.Exists(fileName))
                return null;

            try
            {
                using (FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    IsCompressed = true;

                    // GZip data starts with the bytes 0x1F 0x8B. For an empty file ReadByte
                    // returns -1, so b1 becomes 0xFF and the file counts as uncompressed. A stream
                    // that cannot seek also counts as uncompressed, because a peek there could not
                    // be undone.
                    if (fs.CanSeek)
                    {
                        fs.Seek(0, System.IO.SeekOrigin.Begin);
                        byte b1 = (byte)fs.ReadByte();
                        int b2 = fs.ReadByte();
                        // Rewinds so the reader sees the header bytes again.
                        fs.Seek(0, System.IO.SeekOrigin.Begin);

                        if ((b1 != 0x1F) || (b2 != 0x8B))
                        {
                            IsCompressed = false;
                        }
                    }
                    else
                    {
                        IsCompressed = false;
                    }

                    if (IsCompressed)
                    {
                        using (System.IO.Compression.GZipStream gzip = new System.IO.Compression.GZipStream(fs, System.IO.Compression.CompressionMode.Decompress, false))
                        {
                            using (BinaryReader bw = new BinaryReader(gzip))
                            {
                                result = ReadBinaryReader(bw);
                            }
                        }
                    }
                    else
                    {
                        using (BinaryReader bw = new BinaryReader(fs))
                        {
                            result = ReadBinaryReader(bw);
                        }
                    }
                }
            }
            catch
            {
                // Reached on any exception from either read path. A magic-number mismatch does not
                // throw, so it returns null without trying this fallback.
                try
                {
                    List<TFilterElement> _tmp = calneVo.LoadSave.LoadFromFile<List<TFilterElement>>(fileName);

                    if (_tmp != null)
                    {
                        result = new TFilterElementList(_tmp);
                    }
                    else
                    {
                        // The list form came back null, so the file is tried as a dictionary. Only
                        // its values are kept, in enumeration order, and the keys are dropped.
                        _tmp = new List<TFilterElement>();
                        Dictionary<string, TFilterElement> _data = calneVo.LoadSave.LoadFromFile<Dictionary<string, TFilterElement>>(fileName);

                        if (_data != null)
                        {
                            foreach (KeyValuePair<string, TFilterElement> item in _data)
                            {
                                _tmp.Add(item.Value);
                            }

                            result = new TFilterElementList(_tmp);
                        }
                        else
                        {
                            result = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Overspread.Error(ex);
                    result = null;
                }
            }

            return result;
        }

        /// <summary>
        /// A null writer is ignored. The payload goes into a memory stream first, so LoadSave.Write
        /// gets the complete buffer. Layout: Int32 magic, Int32 version, Int32 count, then each
        /// element from SerializationSupport.WriteFilterElement.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            using (System.IO.MemoryStream memStream = new System.IO.MemoryStream())
            {
                using (System.IO.BinaryWriter _bw = new System.IO.BinaryWriter(memStream))
                {
                    _bw.Write(MAGIC_NUMBER);
                    _bw.Write(BINARYWRITER_VERSION);

                    _bw.Write(this.Count);
                    if (Count > 0)
                    {
                        foreach (TFilterElement item in this)
                        {
                            SerializationSupport.WriteFilterElement(_bw, item);
                        }
                    }

                    calneVo.LoadSave.Write(bw, memStream);
                }
            }
        }

        /// <summary>
        /// Mirrors SaveBinaryWriter: LoadSave.Read copies the stored block into memory, which is
        /// then rewound and parsed. Returns null for a null reader or a wrong magic number.
        /// </summary>
        internal static TFilterElementList ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;

            using (System.IO.MemoryStream memStream = new System.IO.MemoryStream())
            {
                calneVo.LoadSave.Read(br, memStream);
                memStream.Seek(0, System.IO.SeekOrigin.Begin);

                using (System.IO.BinaryReader _br = new System.IO.BinaryReader(memStream))
                {
                    if (_br.ReadInt32() == MAGIC_NUMBER)
                    {
                        TFilterElementList result;
                        _br.ReadInt32();

                        result = new TFilterElementList();

                        int Count = _br.ReadInt32();
                        if (Count > 0)
                        {
                            // Elements that read back as null are skipped, so the list can be
                            // shorter than Count. A zero or negative Count gives an empty list.
                            for (int i = 0; i < Count; i++)
                            {
                                TFilterElement tmp = SerializationSupport.ReadFilterElement(_br);
                                if (tmp != null)
                                {
                                    result.Add(tmp);
                                }
                            }
                        }

                        return result;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }
    }
}
