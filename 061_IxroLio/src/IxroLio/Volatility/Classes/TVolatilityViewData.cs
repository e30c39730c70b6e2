/*
 * Holds the settings for a volatility view (three skew chart data sets, a strike count and three
 * strike-skew data sets) and turns them into gzip-compressed bytes and back. ToBytes calls
 * SaveToStream, which gzips the output of SaveBinaryWriter into a temporary file, reads that file
 * back and deletes it. FromBytes mirrors this through ReadFromStream and ReadBinaryReader.
 * SaveBinaryWriter writes a marker, a format version and then the fields in a fixed order, and
 * ReadBinaryReader must read them back in exactly that order. Failures are logged and surface as a
 * null result rather than an exception.
 */
using zalneBex;
using calneVo;
using IxroLio.Tools;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Resources;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VolatilityCharts;

namespace IxroLio.Volatility.Classes
{
    internal sealed class TVolatilityViewData
    {
        private TSkewChartData fSkew1Data = null;
        private TSkewChartData fSkew2Data = null;
        private TSkewChartData fSkew3Data = null;
        /// <summary>
        /// Default for a new instance; reading always replaces it with the stored count.
        /// </summary>
        private int fNumStrikes = 17;
        private TStrikeSkewChartData fStrikeSkew1Data = null;
        private TStrikeSkewChartData fStrikeSkew2Data = null;
        private TStrikeSkewChartData fStrikeSkew3Data = null;

        /// <summary>
        /// Written first in every record; ReadBinaryReader returns null when the first integer
        /// differs.
        /// </summary>
        private const Int32 MAGIC_NUMBER = 14115494;
        /// <summary>
        /// Version 2 appends the three strike-skew sets after NumStrikes; version 1 records end at
        /// NumStrikes.
        /// </summary>
        private const Int32 BINARYWRITER_VERSION = 2;

            
        public TSkewChartData Skew1Data
        {
            get { return fSkew1Data; }
            set { fSkew1Data = value; }
        }

        public TSkewChartData Skew2Data
        {
            get { return fSkew2Data; }
            set { fSkew2Data = value; }
        }

        public TSkewChartData Skew3Data
        {
            get { return fSkew3Data; }
            set { fSkew3Data = value; }
        }

        public int NumStrikes
        {
            get { return fNumStrikes; }
            set { fNumStrikes = value; }
        }

        public TStrikeSkewChartData StrikeSkew1Data
        {
            get { return fStrikeSkew1Data; }
            set { fStrikeSkew1Data = value; }
        }

        public TStrikeSkewChartData StrikeSkew2Data
        {
            get { return fStrikeSkew2Data; }
            set { fStrikeSkew2Data = value; }
        }

        public TStrikeSkewChartData StrikeSkew3Data
        {
            get { return fStrikeSkew3Data; }
            set { fStrikeSkew3Data = value; }
        }

        public List<Byte> ToBytes()
        {
            return SaveToStream();
        }

        public static TVolatilityViewData FromBytes(List<Byte> data)
        {
            return ReadFromStream(data);
        }

        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (null == bw)
                return;

            // The record is built in a memory stream first so the outer writer receives it as one
            // block, which ReadBinaryReader reads back whole.
            MemoryStream ms = new MemoryStream();
            try
            {
                using (BinaryWriter innerBw = new BinaryWriter(ms))
                {
                    try
                    {
                        innerBw.Write(MAGIC_NUMBER);
                        innerBw.Write(BINARYWRITER_VERSION);

                        // Field order is part of the format: three skew sets, NumStrikes, then
                        // three strike-skew sets.
                        SerializationExtensions.WriteSkewChartData(innerBw, Skew1Data);
                        SerializationExtensions.WriteSkewChartData(innerBw, Skew2Data);
                        SerializationExtensions.WriteSkewChartData(innerBw, Skew3Data);

                        innerBw.Write(NumStrikes);
                        SerializationExtensions.WriteStrikeSkewChartData(innerBw, StrikeSkew1Data);
                        SerializationExtensions.WriteStrikeSkewChartData(innerBw, StrikeSkew2Data);
                        SerializationExtensions.WriteStrikeSkewChartData(innerBw, StrikeSkew3Data);

                        // The whole inner stream goes to the outer writer in one call. Its exact
                        // layout comes from the Write(MemoryStream) extension in use, and
                        // ReadBinaryReader must undo it through Read on the reader side.
                        bw.Write(ms);
                    }
                    catch (Exception E)
                    {
                        // Errors are logged and not rethrown, so the outer writer may receive no
                        // block for this record.
                        new Logger("VolatilityGraph", "TVolatilityViewData").Error(E);
                    }
                }
            }
            finally
            {
                ms.Dispose();
            }
        }

        internal static TVolatilityViewData ReadBinaryReader(BinaryReader br)
        {
            if (null == br)
                return null;

            using (MemoryStream ms = new MemoryStream())
            {
                // Copies the block written by SaveBinaryWriter into ms, leaving the position at
                // its end.
                br.Read(ms);
                // Rewinds so the inner reader starts at the marker; without this the first
                // ReadInt32 would hit the end of the stream.
                ms.Seek(0, SeekOrigin.Begin);

                using (BinaryReader innerBr = new BinaryReader(ms))
                {
                    try
                    {
                        if (innerBr.ReadInt32() != MAGIC_NUMBER)
                            return null;

                        Int32 version = innerBr.ReadInt32();

                        // The initializer evaluates in source order, which matches the write order
                        // in SaveBinaryWriter.
                        TVolatilityViewData returnValue = new TVolatilityViewData()
                        {
                            Skew1Data = SerializationExtensions.ReadSkewChartData(innerBr),
                            Skew2Data = SerializationExtensions.ReadSkewChartData(innerBr),
                            Skew3Data = SerializationExtensions.ReadSkewChartData(innerBr),
                            NumStrikes = innerBr.ReadInt32()
                        };

                        // Version 1 data has no strike-skew sets, so those properties stay null.
                        if (version > 1)
                        {
                            returnValue.StrikeSkew1Data = SerializationExtensions.ReadStrikeSkewChartData(innerBr);
                            returnValue.StrikeSkew2Data = SerializationExtensions.ReadStrikeSkewChartData(innerBr);
                            returnValue.StrikeSkew3Data = SerializationExtensions.ReadStrikeSkewChartData(innerBr);
                        }

                        return returnValue;
                    }
                    catch (Exception E)
                    {
                        new Logger("VolatilityGraph", "TVolatilityViewData").Error(E);
                        // A truncated or malformed block ends up here and yields null.
                        return null;
                    }
                }
            }
        }

        internal List<Byte> SaveToStream()
        {
            String file = ctlVolatilityCone.GetTempFileName('ǫ', 'ƃ');

            try
            {
                using (FileStream fs = new FileStream(file, FileMode.Create))
                {
                    // leaveOpen is false, so disposing the gzip stream also closes the file
                    // stream.
                    using (System.IO.Compression.GZipStream gZipStream = new System.IO.Compression.GZipStream(fs, System.IO.Compression.CompressionMode.Compress, false))
                    {
                        using (BinaryWriter writer = new BinaryWriter(gZipStream))
                            SaveBinaryWriter(writer);
                    }
                }

                // Runs only after the using blocks have closed, so the gzip footer is flushed and
                // the file is complete before its bytes are read.
                return File.Exists(file) ? File.ReadAllBytes(file).ToList() : null;
            }
            catch (Exception E)
            {
                new Logger("VolatilityGraph", "TVolatilityViewData").Error(E);
                return null;
            }
            finally
            {
                // Runs on both success and failure; the byte list has already been read into
                // memory by then.
                if (File.Exists(file))
                    File.Delete(file);
            }
        }

        internal static TVolatilityViewData ReadFromStream(List<Byte> data)
        {
            // Null or empty input returns null without creating a temporary file.
            if (null == data || data.Count < 1)
                return null;

            String file = ctlVolatilityCone.GetTempFileName('Ʉ', 'Ȭ');

            try
            {
                // The bytes pass through a file so they can be read through a FileStream and gzip
                // decompression.
                File.WriteAllBytes(file, data.ToArray());

                // The result of ReadBinaryReader is returned as the readers and the stream are
                // disposed, before the finally block deletes the file.
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (System.IO.Compression.GZipStream gZipStream = new System.IO.Compression.GZipStream(fs, System.IO.Compression.CompressionMode.Decompress, false))
                        using (BinaryReader reader = new BinaryReader(gZipStream))
                            return ReadBinaryReader(reader);
            }
            catch (Exception E)
            {
                // Decompression or file errors are logged and reported as null, like a failed read
                // in ReadBinaryReader.
                ctlImpliedVolatilityStandard.LogError(new Logger("VolatilityGraph", "TVolatilityViewData"), E, 665, '˩');
                return null;
            }
            finally
            {
                if (File.Exists(file))
                    File.Delete(file);
            }
        }
    }
}
