/*
 * Holds the switches and limits that decide whether a price counts as valid, with defaults, a copy
 * constructor and a binary save/load pair. SaveBinaryWriter writes a magic number, a version and
 * every setting into a memory buffer, then passes that buffer to calneVo.LoadSave.Write with the
 * outer writer. ReadBinaryReader gets the buffer back through calneVo.LoadSave.Read, checks the
 * magic number and reads the settings back. Both methods must handle the fields in exactly the
 * same order and with the same types.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace galdaLio
{
    /// <summary>
    /// These parameters defines when we should consider a price as valid or invalid
    /// </summary>
    public class PriceFilters
    {
        private bool m_VerifyOptionLastPrice;
        private bool m_VerifyUnderlyingBidAsk;
        private bool m_VerifyTimeSession = true;

        /// <summary>
        /// Marks the start of a saved block; if the first Int32 read back differs, ReadBinaryReader
        /// returns null.
        /// </summary>
        const int MAGIC_NUMBER = 6848940;
        /// <summary>
        /// Written after the magic number, but ReadBinaryReader skips this value without comparing
        /// it.
        /// </summary>
        const int BINARYWRITER_VERSION = 1;

        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            // The settings are collected in a separate memory stream so the whole block can be
            // handed to calneVo.LoadSave.Write together with bw.
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                w.Write((Int32)MAGIC_NUMBER);
                w.Write((Int32)BINARYWRITER_VERSION);

                // The payload layout is: a long, a double, eight one-byte bools, then an Int32.
                // With the two Int32 header values, the block is 8 + 8 + 8 + 8 + 4 = 36 bytes.
                w.Write(TickTimeout);
                w.Write(MaxOptionBidAskSpreadPercent);

                w.Write(VerifyZeroTick);
                w.Write(VerifyTickTimeout);

                w.Write(VerifyOptionLastPrice);
                w.Write(VerifyUnderlyingBidAsk);

                w.Write(VerifyTimeSession);
                w.Write(VerifyOptionBidAskSpread);

                w.Write(VerifyBidAskPricesMustBeDifferent);
                w.Write(VerifyOptionsBidAskDistanceInTicks);
                w.Write(MaxOptionsBidAskDistanceInTicks);

                calneVo.LoadSave.Write(bw, ms);
            }
        }

        internal static PriceFilters ReadBinaryReader(BinaryReader br)
        {
            // A null reader gives null, not a default instance.
            if (br == null)
                return null;

            using (MemoryStream ms = new MemoryStream())
            {
                calneVo.LoadSave.Read(br, ms);

                // Rewinds the stream so reading starts at the magic number, wherever filling left
                // the position.
                ms.Seek(0, SeekOrigin.Begin);

                using (BinaryReader r = new BinaryReader(ms))
                {
                    // Callers must expect null when the stream holds some other data.
                    if (r.ReadInt32() != MAGIC_NUMBER)
                        return null;

                    // Reads the version only to move past it.
                    r.ReadInt32();

                    // Object initializers run in written order, so these reads follow the write
                    // order exactly. A buffer shorter than 36 bytes makes a read throw instead of
                    // returning null.
                    return new PriceFilters()
                    {
                        TickTimeout = r.ReadInt64(),
                        MaxOptionBidAskSpreadPercent = r.ReadDouble(),

                        VerifyZeroTick = r.ReadBoolean(),
                        VerifyTickTimeout = r.ReadBoolean(),

                        VerifyOptionLastPrice = r.ReadBoolean(),
                        VerifyUnderlyingBidAsk = r.ReadBoolean(),

                        VerifyTimeSession = r.ReadBoolean(),
                        VerifyOptionBidAskSpread = r.ReadBoolean(),

                        VerifyBidAskPricesMustBeDifferent = r.ReadBoolean(),
                        VerifyOptionsBidAskDistanceInTicks = r.ReadBoolean(),
                        MaxOptionsBidAskDistanceInTicks = r.ReadInt32(),
                    };
                }
            }
        }

        /// <summary>
        /// These initial values are what a new instance gets, and what a copy made from null keeps.
        /// </summary>
        long m_TickTimeout = 600;
        double m_MaxOptionBidAskSpreadPercent = 25.0;
        bool m_VerifyZeroTick = true;
        bool m_VerifyTickTimeout = true;
        bool m_VerifyOptionBidAskSpread;

        bool m_VerifyBidAskPricesMustBeDifferent = true;

        bool m_VerifyOptionsBidAskDistanceInTicks;

        int m_MaxOptionsBidAskDistanceInTicks = 20;

        public PriceFilters()
        {
        }

        /// <summary>
        /// Every field is a value type, so the copy shares no state with rhs. A null rhs leaves the
        /// defaults in place.
        /// </summary>
        public PriceFilters(PriceFilters rhs)
        {
            if (rhs == null)
                return;

            TickTimeout = rhs.TickTimeout;
            MaxOptionBidAskSpreadPercent = rhs.MaxOptionBidAskSpreadPercent;

            VerifyZeroTick = rhs.VerifyZeroTick;
            VerifyTickTimeout = rhs.VerifyTickTimeout;

            VerifyOptionLastPrice = rhs.VerifyOptionLastPrice;
            VerifyUnderlyingBidAsk = rhs.VerifyUnderlyingBidAsk;

            VerifyTimeSession = rhs.VerifyTimeSession;
            VerifyOptionBidAskSpread = rhs.VerifyOptionBidAskSpread;

            VerifyBidAskPricesMustBeDifferent = rhs.VerifyBidAskPricesMustBeDifferent;
            VerifyOptionsBidAskDistanceInTicks = rhs.VerifyOptionsBidAskDistanceInTicks;
            MaxOptionsBidAskDistanceInTicks = rhs.MaxOptionsBidAskDistanceInTicks;
        }

        /// <summary>
        /// None of these properties checks its value, so zero or negative limits are stored as
        /// given.
        /// </summary>
        public long TickTimeout { get => m_TickTimeout; set => m_TickTimeout = value; }
        public double MaxOptionBidAskSpreadPercent { get => m_MaxOptionBidAskSpreadPercent; set => m_MaxOptionBidAskSpreadPercent = value; }
        public bool VerifyZeroTick { get => m_VerifyZeroTick; set => m_VerifyZeroTick = value; }
        public bool VerifyTickTimeout { get => m_VerifyTickTimeout; set => m_VerifyTickTimeout = value; }
        public bool VerifyOptionLastPrice { get => m_VerifyOptionLastPrice; set => m_VerifyOptionLastPrice = value; }
        public bool VerifyUnderlyingBidAsk { get => m_VerifyUnderlyingBidAsk; set => m_VerifyUnderlyingBidAsk = value; }
        public bool VerifyTimeSession { get => m_VerifyTimeSession; set => m_VerifyTimeSession = value; }
        public bool VerifyOptionBidAskSpread { get => m_VerifyOptionBidAskSpread; set => m_VerifyOptionBidAskSpread = value; }
        public bool VerifyBidAskPricesMustBeDifferent { get => m_VerifyBidAskPricesMustBeDifferent; set => m_VerifyBidAskPricesMustBeDifferent = value; }
        public bool VerifyOptionsBidAskDistanceInTicks { get => m_VerifyOptionsBidAskDistanceInTicks; set => m_VerifyOptionsBidAskDistanceInTicks = value; }
        public int MaxOptionsBidAskDistanceInTicks { get => m_MaxOptionsBidAskDistanceInTicks; set => m_MaxOptionsBidAskDistanceInTicks = value; }
    }
}
