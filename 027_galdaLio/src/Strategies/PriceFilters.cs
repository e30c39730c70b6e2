/*
 * Holds a set of on/off price checks and their numeric limits, with defaults, and lets them be
 * copied and stored as one binary record. SaveBinaryWriter writes a magic number, a format version
 * and then every setting, in a fixed order, into an in-memory buffer. It then passes that buffer,
 * together with the outer writer, to LoadSave.Write. ReadBinaryReader has LoadSave.Read fill a
 * buffer from the outer reader, rewinds it and reads the same values back. Nothing but position
 * identifies a value, so both methods must keep exactly the same field order and types.
 */
using System.IO;

using calneVo;

namespace galdaLio.Strategies
{
    public class PriceFilters
    {
        /// <summary>
        /// Written first in every record. When reading, a first int32 that differs from this makes
        /// ReadBinaryReader return null instead of a filter set.
        /// </summary>
        const int MAGIC_NUMBER = 6848940;
        /// <summary>
        /// Written straight after the magic number. The reader reads it back, but the layout it
        /// then reads is always the one written below.
        /// </summary>
        const int BINARYWRITER_VERSION = 1;

        /// <summary>
        /// Stored in the record as an 8-byte int64, directly after the version.
        /// </summary>
        long tickTimeout = 600;
        public long TickTimeout
        {
            get { return tickTimeout; }
            set { tickTimeout = value; }
        }

        /// <summary>
        /// Stored in the record as an 8-byte double, after TickTimeout.
        /// </summary>
        double maxOptionBidAskSpreadPercent = 25;
        public double MaxOptionBidAskSpreadPercent
        {
            get { return maxOptionBidAskSpreadPercent; }
            set { maxOptionBidAskSpreadPercent = value; }
        }

        bool verifyZeroTick = true;
        public bool VerifyZeroTick
        {
            get { return verifyZeroTick; }
            set { verifyZeroTick = value; }
        }

        bool verifyTickTimeout = true;
        public bool VerifyTickTimeout
        {
            get { return verifyTickTimeout; }
            set { verifyTickTimeout = value; }
        }

        bool verifyOptionLastPrice = false;
        public bool VerifyOptionLastPrice
        {
            get { return verifyOptionLastPrice; }
            set { verifyOptionLastPrice = value; }
        }

        bool verifyUnderlyingBidAsk = false;
        public bool VerifyUnderlyingBidAsk
        {
            get { return verifyUnderlyingBidAsk; }
            set { verifyUnderlyingBidAsk = value; }
        }

        bool verifyTimeSession = true;
        public bool VerifyTimeSession
        {
            get { return verifyTimeSession; }
            set { verifyTimeSession = value; }
        }

        bool verifyOptionBidAskSpread = false;
        public bool VerifyOptionBidAskSpread
        {
            get { return verifyOptionBidAskSpread; }
            set { verifyOptionBidAskSpread = value; }
        }

        bool verifyBidAskPricesMustBeDifferent = true;
        public bool VerifyBidAskPricesMustBeDifferent
        {
            get { return verifyBidAskPricesMustBeDifferent; }
            set { verifyBidAskPricesMustBeDifferent = value; }
        }

        bool verifyOptionsBidAskDistanceInTicks = false;
        public bool VerifyOptionsBidAskDistanceInTicks
        {
            get { return verifyOptionsBidAskDistanceInTicks; }
            set { verifyOptionsBidAskDistanceInTicks = value; }
        }

        /// <summary>
        /// Stored as a 4-byte int32 and is the last value in the record.
        /// </summary>
        int maxOptionsBidAskDistanceInTicks = 20;
        public int MaxOptionsBidAskDistanceInTicks
        {
            get { return maxOptionsBidAskDistanceInTicks; }
            set { maxOptionsBidAskDistanceInTicks = value; }
        }

        public PriceFilters()
        {
        }

        /// <summary>
        /// Copies every setting from rhs. A null rhs leaves the defaults above in place. Any new
        /// setting must be added here as well as to both binary methods.
        /// </summary>
        public PriceFilters(PriceFilters rhs)
        {
            if (rhs == null)
                return;
            this.TickTimeout = rhs.TickTimeout;
            this.MaxOptionBidAskSpreadPercent = rhs.MaxOptionBidAskSpreadPercent;
            this.VerifyZeroTick = rhs.VerifyZeroTick;
            this.VerifyTickTimeout = rhs.VerifyTickTimeout;
            this.VerifyOptionLastPrice = rhs.VerifyOptionLastPrice;
            this.VerifyUnderlyingBidAsk = rhs.VerifyUnderlyingBidAsk;
            this.VerifyTimeSession = rhs.VerifyTimeSession;
            this.VerifyOptionBidAskSpread = rhs.VerifyOptionBidAskSpread;
            this.VerifyBidAskPricesMustBeDifferent = rhs.VerifyBidAskPricesMustBeDifferent;
            this.VerifyOptionsBidAskDistanceInTicks = rhs.VerifyOptionsBidAskDistanceInTicks;
            this.MaxOptionsBidAskDistanceInTicks = rhs.MaxOptionsBidAskDistanceInTicks;
        }

        /// <summary>
        /// A null writer makes this return without writing anything. One record is 36 bytes: two
        /// int32 header values (8), one int64 (8), one double (8), eight bools at one byte each (8)
        /// and one int32 (4).
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
            {
                return;
            }

            // Building the whole record in memory first lets it be handed on as a single block.
            using (MemoryStream m = new MemoryStream())
            {
                using (BinaryWriter w = new BinaryWriter(m))
                {

                    w.Write(MAGIC_NUMBER);
                    w.Write(BINARYWRITER_VERSION);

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

                    // Handed on while the inner writer (which closes m when disposed) is still open.
                    LoadSave.Write(bw, m);
                }
            }
        }

        /// <summary>
        /// Returns null for a null reader or a wrong magic number. If the buffer ends early,
        /// BinaryReader throws EndOfStreamException rather than returning partial settings.
        /// </summary>
        static internal PriceFilters ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;

            using (MemoryStream m = new MemoryStream())
            {
                LoadSave.Read(br, m);
                // Rewinds so that reading starts at the magic number, wherever LoadSave.Read left
                // the position.
                m.Seek(0, SeekOrigin.Begin);

                using (BinaryReader r = new BinaryReader(m))
                {
                    int magic = r.ReadInt32();

                    if (magic != MAGIC_NUMBER)
                        return null;

                    // Read only to step past the version field. The values that follow are read in
                    // the one fixed layout.
                    int version = r.ReadInt32();

                    // C# runs object-initializer assignments in textual order, so these reads
                    // happen in the same sequence as the writes in SaveBinaryWriter.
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

    }
}
