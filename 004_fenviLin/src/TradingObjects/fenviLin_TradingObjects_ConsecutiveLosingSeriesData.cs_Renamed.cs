/*
 * Holds five double statistics about a run of consecutive losing trades and round-trips them
 * through a binary stream. SaveBinaryWriter writes a record type tag, a format version and the
 * five values into a private MemoryStream, in a fixed order, and passes that buffer with the
 * caller's writer to calneVo.LoadSave.Write. ReadBinaryReader has calneVo.LoadSave.Read fill a
 * fresh buffer from the caller's reader, rewinds it and decodes the same fields in the same order.
 * The stream stores no field names, only positions, so the two methods must be changed together.
 */
namespace fenviLin.TradingObjects
{
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Security;

    [Serializable]
    public class ConsecutiveLosingSeriesData
    {
        private double _ConsecutiveLosers;
        private double _NumOfSeries;
        private double _PercNumOfSeries;
        private double _AverageLossSeries;
        private double _AverageGainNextTrade;
        /// <summary>
        /// Written first in every record and compared on read; a mismatch makes ReadBinaryReader
        /// return null instead of decoding the values.
        /// </summary>
        private const int MAGIC_NUMBER = 27882180;
        /// <summary>
        /// Written after the tag; ReadBinaryReader reads past it without comparing it, so any
        /// version value is accepted.
        /// </summary>
        private const int BINARYWRITER_VERSION = 1;

        /// <summary>
        /// Leaves every value at zero; ReadBinaryReader uses it and then sets the fields directly.
        /// </summary>
        public ConsecutiveLosingSeriesData()
        {
        }

        /// <summary>
        /// Sets four of the five values, so PercNumOfSeries stays 0 until it is assigned through
        /// its property; the parameter order here differs from the stream order, which starts with
        /// ConsecutiveLosers.
        /// </summary>
        public ConsecutiveLosingSeriesData(double averageGainNextTrade, double averageLossSeries, double numOfSeries, double consecutiveLosers)
        {
            this._AverageGainNextTrade = averageGainNextTrade;
            this._AverageLossSeries = averageLossSeries;
            this._NumOfSeries = numOfSeries;
            this._ConsecutiveLosers = consecutiveLosers;
        }

        public double AverageGainNextTrade
        {
            get
            {
                return this._AverageGainNextTrade;
            }
            set
            {
                this._AverageGainNextTrade = value;
            }
        }

        public double AverageLossSeries
        {
            get
            {
                return this._AverageLossSeries;
            }
            set
            {
                this._AverageLossSeries = value;
            }
        }

        public double PercNumOfSeries
        {
            get
            {
                return this._PercNumOfSeries;
            }
            set
            {
                this._PercNumOfSeries = value;
            }
        }

        public double NumOfSeries
        {
            get
            {
                return this._NumOfSeries;
            }
            set
            {
                this._NumOfSeries = value;
            }
        }

        public double ConsecutiveLosers
        {
            get
            {
                return this._ConsecutiveLosers;
            }
            set
            {
                this._ConsecutiveLosers = value;
            }
        }

        /// <summary>
        /// Does nothing when bw is null; otherwise the buffer holds 4 + 4 + 5 * 8 = 48 bytes: tag,
        /// version, ConsecutiveLosers, NumOfSeries, PercNumOfSeries, AverageLossSeries,
        /// AverageGainNextTrade.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw != null)
            {
                MemoryStream output = new MemoryStream();
                try
                {
                    BinaryWriter writer = new BinaryWriter(output);
                    try
                    {
                        writer.Write(MAGIC_NUMBER);
                        writer.Write(BINARYWRITER_VERSION);
                        writer.Write(this._ConsecutiveLosers);
                        writer.Write(this._NumOfSeries);
                        writer.Write(this._PercNumOfSeries);
                        writer.Write(this._AverageLossSeries);
                        writer.Write(this._AverageGainNextTrade);
                        // Nothing goes to bw directly; the whole buffered record is handed to
                        // calneVo.LoadSave.Write together with bw.
                        calneVo.LoadSave.Write(bw, output);
                    }
                    finally
                    {
                        if (writer != null)
                        {
                            writer.Dispose();
                        }
                    }
                }
                finally
                {
                    if (output != null)
                    {
                        output.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when br is null or the tag does not match; if the buffer holds fewer than
        /// the 48 bytes of a record, BinaryReader throws EndOfStreamException.
        /// </summary>
        internal static ConsecutiveLosingSeriesData ReadBinaryReader(BinaryReader br)
        {
            ConsecutiveLosingSeriesData item;
            if (br == null)
            {
                item = null;
            }
            else
            {
                MemoryStream input = new MemoryStream();
                try
                {
                    calneVo.LoadSave.Read(br, input);
                    // Rewinds so that decoding starts at the tag and not at the position where
                    // filling the buffer stopped.
                    input.Seek(0L, SeekOrigin.Begin);
                    BinaryReader reader = new BinaryReader(input);
                    try
                    {
                        if (reader.ReadInt32() != MAGIC_NUMBER)
                        {
                            // The finally blocks still dispose reader and input on this early
                            // return.
                            return null;
                        }
                        reader.ReadInt32();
                        item = new ConsecutiveLosingSeriesData();
                        // These reads must stay in the exact order of the writes in
                        // SaveBinaryWriter, or each value lands in the wrong field.
                        item._ConsecutiveLosers = reader.ReadDouble();
                        item._NumOfSeries = reader.ReadDouble();
                        item._PercNumOfSeries = reader.ReadDouble();
                        item._AverageLossSeries = reader.ReadDouble();
                        item._AverageGainNextTrade = reader.ReadDouble();
                    }
                    finally
                    {
                        if (reader != null)
                        {
                            reader.Dispose();
                        }
                    }
                }
                finally
                {
                    if (input != null)
                    {
                        input.Dispose();
                    }
                }
            }
            return item;
        }
    }
}
