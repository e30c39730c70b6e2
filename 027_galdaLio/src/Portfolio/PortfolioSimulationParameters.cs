/*
 * Holds the settings for a portfolio simulation and converts them to and from a binary block.
 * Mode, reference label, per-key trends and volatility change are stored in a shared
 * SimulationState object, while trend mode, single trend and end date are plain fields. Serialize
 * writes a signature, a version and then each value in a fixed order into a memory buffer, and
 * passes that buffer to LoadSave.Write. Deserialize fills a buffer through LoadSave.Read and reads
 * the values back in exactly the same order, so both methods must change together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using galdaLio.Underlyings;
using calneVo;

namespace galdaLio.Portfolio
{
    public partial class PortfolioSimulationParameters
    {
        /// <summary>
        /// Written as the first int32 of every block; Deserialize returns null when the first int32
        /// it reads differs from this value.
        /// </summary>
        private const int Signature = 306427216;
        private const int Version = 1;

        /// <summary>
        /// Backing store for Mode, ReferenceUnderlying, IndividualTrend and VolatilityChange, whose
        /// accessors read and write its members directly.
        /// </summary>
        private Serialization.SerializationSupport.SimulationState state = new Serialization.SerializationSupport.SimulationState();
        private PortfolioSimulationTrendMode trendMode;
        private double singleTrend;
        private DateTime endDate;

        // constructor
        public PortfolioSimulationParameters()
        {
            Mode = PortfolioSimulationMode.Indipendent;
            ReferenceUnderlying = string.Empty;
            TrendMode = PortfolioSimulationTrendMode.Automatic;
            SingleTrend = 0.5;
            // IndividualTrend returns this dictionary without a null check, and Deserialize adds
            // pairs to it, so it has to exist from construction onward.
            state.ValuesByKey = new Dictionary<string, double>();
            // The default end date is the date part of Underlying.ReferenceTime, with the time of
            // day set to midnight.
            EndDate = Underlying.ReferenceTime.Date;
            VolatilityChange = 0.0;
        }

        public PortfolioSimulationMode Mode
        {
            get
            {
                return state.SimulationMode;
            }
            set
            {
                PortfolioSimulationMode n = value;
                state.SimulationMode = n;
            }
        }

        public string ReferenceUnderlying
        {
            get
            {
                return state.Label;
            }
            set
            {
                string n = value;
                state.Label = n;
            }
        }

    #region trend

        public PortfolioSimulationTrendMode TrendMode
        {
            get
            {
                return trendMode;
            }
            set
            {
                trendMode = value;
            }
        }

        public double SingleTrend
        {
            get
            {
                return singleTrend;
            }
            set
            {
                singleTrend = value;
            }
        }

        /// <summary>
        /// There is no setter, so callers edit the returned dictionary in place, and those changes
        /// are saved by Serialize.
        /// </summary>
        public Dictionary<string, double> IndividualTrend
        {
            get
            {
                return state.ValuesByKey;
            }
        }
    #endregion

        public DateTime EndDate
        {
            get
            {
                return endDate;
            }
            set
            {
                endDate = value;
            }
        }

        public double VolatilityChange
        {
            get
            {
                return state.Total;
            }
            set
            {
                double n = value;
                state.Total = n;
            }
        }

        internal void Serialize(BinaryWriter bw)
        {
            // A null writer makes the call write nothing and raise no error.
            if (bw == null)
                return;

            // All values go to this buffer first, so that LoadSave.Write receives the whole block
            // as one unit.
            Stream mem = new MemoryStream();

            try
            {
                using (BinaryWriter writer = new BinaryWriter(mem))
                {
                    writer.Write(Signature);
                    writer.Write(Version);

                    // BinaryWriter.Write(string) throws on null, so a null label is replaced with
                    // an empty string, which also changes the stored property.
                    if (ReferenceUnderlying == null)
                        ReferenceUnderlying = string.Empty;
                    writer.Write((int)Mode);
                    writer.Write(ReferenceUnderlying);
                    writer.Write((int)TrendMode);
                    writer.Write(SingleTrend);
                    // Only the ticks are stored, so the DateTimeKind is not kept; the reader
                    // rebuilds the date with Kind Unspecified.
                    writer.Write(EndDate.Ticks);
                    writer.Write(VolatilityChange);
                    // The count goes before the pairs so the reader knows how many key/value pairs
                    // follow.
                    int count = IndividualTrend.Count;
                    writer.Write(count);
                    foreach (KeyValuePair<string, double> kvp in IndividualTrend)
                    {
                        writer.Write(kvp.Key);
                        writer.Write(kvp.Value);
                    }
                    // This call must stay inside the using block, because disposing the
                    // BinaryWriter also closes mem.
                    LoadSave.Write(bw, (MemoryStream)mem);
                }
            }
            finally
            {
                if (mem is MemoryStream)
                    ((MemoryStream)mem).Dispose();
            }
        }

        internal static PortfolioSimulationParameters Deserialize(BinaryReader br)
        {
            // A null reader returns null, the same result as a signature mismatch, so callers must
            // check for null.
            if (br == null)
                return null;

            Stream mem = new MemoryStream();

            try
            {
                LoadSave.Read(br, (MemoryStream)mem);
                // LoadSave.Read leaves the position at the end of the data, so the buffer is
                // rewound before it is read.
                mem.Seek(0, SeekOrigin.Begin);

                using (BinaryReader reader = new BinaryReader(mem))
                {
                    PortfolioSimulationParameters pspRef;
                    int iVersion;
                    int count;

                    iVersion = reader.ReadInt32();
                    if (iVersion != Signature)
                        return null;

                    iVersion = reader.ReadInt32();

                    // The object initializer assigns its members in the order they appear, and
                    // that order matches the order Serialize writes them.
                    pspRef = new PortfolioSimulationParameters()
                    {
                        Mode = (PortfolioSimulationMode)reader.ReadInt32(),
                        ReferenceUnderlying = reader.ReadString(),
                        TrendMode = (PortfolioSimulationTrendMode)reader.ReadInt32(),
                        SingleTrend = reader.ReadDouble(),
                        EndDate = new DateTime(reader.ReadInt64()),
                        VolatilityChange = reader.ReadDouble()
                    };
                    count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        string key;
                        double dbTrend;
                        key = reader.ReadString();
                        dbTrend = reader.ReadDouble();
                        // Dictionary.Add throws if a block contains the same key twice.
                        pspRef.IndividualTrend.Add(key, dbTrend);
                    }
                    return pspRef;
                }
            } finally
            {
                if (mem is MemoryStream)
                    ((MemoryStream)mem).Dispose();
            }
        }
    }
}
