/*
 * Holds one snapshot of a portfolio's hedge figures as twelve doubles, each NaN until set, and
 * moves them to and from a versioned binary record. WriteTo buffers a marker, the version number 2
 * and the twelve values into a memory stream and passes the writer and that stream to
 * calneVo.LoadSave.Write. ReadFrom fills a memory stream through ChainSelection.ReadInto, checks
 * the marker and rebuilds the object. Six values live in the mHedges slots and six in private
 * fields, but both binary paths go through the properties, so the byte order depends only on the
 * property order used in WriteTo and ReadFrom.
 */
using System.Runtime.Serialization;

using System.Runtime.InteropServices;

using System.IO;




namespace galdaLio.Portfolio
{
    public partial class PortfolioHedgeHistoryData
    {      
        /// <summary>
        /// Backing fields for the two non-hedge figures; the hedge, mark-to-market and first two
        /// delta figures are stored in mHedges instead.
        /// </summary>
        private double mNonHedgeUnRealized;

        private double mNonHedgeAtNow;


        public double NonHedgeUnRealized
        {
            get => mNonHedgeUnRealized;
            set => mNonHedgeUnRealized = value;
        }

        public double NonHedgeAtNow
        {
            get => mNonHedgeAtNow;
            set => mNonHedgeAtNow = value;
        }

        public double HedgeUnRealized
        {
            get => mHedges.Slot1;
            set => mHedges.Slot1 = value;
        }

        public double HedgeAtNow
        {
            get => mHedges.Slot2;
            set => mHedges.Slot2 = value;
        }

        public double NonHedgeMarkToMarket
        {
            get => mHedges.Slot3;
            set => mHedges.Slot3 = value;
        }

        public double HedgeMarkToMarket
        {
            get => mHedges.Slot4;
            set => mHedges.Slot4 = value;
        }

        public double PortfolioDeltaPercent
        {
            get => mHedges.Slot5;
            set => mHedges.Slot5 = value;
        }

        public double NonHedgeDeltaPercent
        {
            get => mHedges.Slot6;
            set => mHedges.Slot6 = value;
        }

        /// <summary>
        /// OptionalField lets the runtime serializer accept streams written before version 2 that
        /// lack these fields instead of failing.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private double mTotalCorrelatedDeltaPercent;

        [OptionalField(VersionAdded = 2)]
        private double mTotalHedgeDeltaPercent;

        public double TotalCorrelatedDeltaPercent
        {
            get => mTotalCorrelatedDeltaPercent;
            set => mTotalCorrelatedDeltaPercent = value;
        }

        public double TotalHedgeDeltaPercent
        {
            get => mTotalHedgeDeltaPercent;
            set => mTotalHedgeDeltaPercent = value;
        }

        [OptionalField(VersionAdded = 2)]
        private double mDeltaRatio;

        [OptionalField(VersionAdded = 2)]
        private double mRequiredDeltaCorrection;

        public double DeltaRatio
        {
            get => mDeltaRatio;
            set => mDeltaRatio = value;
        }

        public double RequiredDeltaCorrection
        {
            get => mRequiredDeltaCorrection;
            set => mRequiredDeltaCorrection = value;
        }

        /// <summary>
        /// Runs before stored fields are applied, so any of these six values absent from an older
        /// stream remains NaN rather than 0.0, matching the constructor's default.
        /// </summary>
        [OnDeserializing]
        private void WhenDeserializing(StreamingContext context)
        {
            PortfolioDeltaPercent = NonHedgeDeltaPercent = TotalCorrelatedDeltaPercent = TotalHedgeDeltaPercent = DeltaRatio = RequiredDeltaCorrection = double.NaN;
        }

        [OnDeserialized]
        private void WhenDeserialized(StreamingContext context)
        {
        }

        internal void WriteTo(BinaryWriter writer)
        {
            // A null writer writes nothing and raises no error.
            if (writer == null) return;
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bwPositions = new BinaryWriter(ms))
                {
                    // Marker and version come first; ReadFrom rejects a record whose first Int32
                    // differs, and uses the version to decide whether the last six doubles are
                    // present.
                    bwPositions.Write(414913934);
                    bwPositions.Write(2);
                    
                    // Twelve doubles in fixed pairs follow, giving 8 + 12 × 8 = 104 bytes of
                    // payload with the two Int32 headers; ReadFrom must read them in exactly this
                    // order.
                    bwPositions.Write((double)NonHedgeUnRealized);
                    bwPositions.Write((double)NonHedgeAtNow);

                    bwPositions.Write((double)HedgeUnRealized);
                    bwPositions.Write((double)HedgeAtNow);

                    bwPositions.Write((double)NonHedgeMarkToMarket);
                    bwPositions.Write((double)HedgeMarkToMarket);

                    bwPositions.Write((double)PortfolioDeltaPercent);
                    bwPositions.Write((double)NonHedgeDeltaPercent);

                    bwPositions.Write((double)TotalCorrelatedDeltaPercent);
                    bwPositions.Write((double)TotalHedgeDeltaPercent);

                    bwPositions.Write((double)DeltaRatio);
                    bwPositions.Write((double)RequiredDeltaCorrection);

                    // The buffered record is handed on only after every field is written, while ms
                    // and bwPositions are still open.
                    calneVo.LoadSave.Write(writer, ms);
                }
            }
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct HedgeRecord
        {
            internal string Label;
            internal double UnRealizedAmount;
            internal double AtNowAmount;
            internal double MarkToMarketAmount;
            internal double DeltaPercentAmount;
            internal double CorrectionAmount;
        }

        /// <summary>
        /// Slots 1 to 6 hold HedgeUnRealized, HedgeAtNow, NonHedgeMarkToMarket, HedgeMarkToMarket,
        /// PortfolioDeltaPercent and NonHedgeDeltaPercent, in that order.
        /// </summary>
        private galdaLio.Options.FX.FXOptionCallWindowBarrierDownOut.RiskSlots mHedges = new galdaLio.Options.FX.FXOptionCallWindowBarrierDownOut.RiskSlots();

        internal static PortfolioHedgeHistoryData ReadFrom(BinaryReader reader)
        {
            // A null reader returns null, the same result as a wrong marker, so callers cannot
            // tell the two cases apart.
            if (reader == null) return null;
            using (MemoryStream ms = new MemoryStream())
            {
                do
                {
                    galdaLio.Options.ChainSelection.ReadInto(reader, ms, '¬', 134);
                    // Rewinds the buffer filled by ReadInto; without this the reads below would
                    // start at its end.
                    ms.Seek(0L, SeekOrigin.Begin);
                } while (false);
                using (BinaryReader bwPositions = new BinaryReader(ms))
                {
                    // A mismatched marker yields null rather than an exception.
                    if (bwPositions.ReadInt32() != 414913934)
                    {
                        return null;
                    }
                    var ppd = bwPositions.ReadInt32();
                    var data = new PortfolioHedgeHistoryData
                    {
                        NonHedgeUnRealized = bwPositions.ReadDouble(),
                        NonHedgeAtNow = bwPositions.ReadDouble(),

                        HedgeUnRealized = bwPositions.ReadDouble(),
                        HedgeAtNow = bwPositions.ReadDouble(),

                        NonHedgeMarkToMarket = bwPositions.ReadDouble(),
                        HedgeMarkToMarket = bwPositions.ReadDouble(),
                    };
                    // Version 1 records stop after the six money values, so the delta fields keep
                    // the NaN set by the constructor; a version-1 payload is 8 + 6 × 8 = 56 bytes.
                    // Any version above 1 is read with the version-2 layout.
                    if (ppd > 1)
                    {
                        data.PortfolioDeltaPercent = bwPositions.ReadDouble();
                        data.NonHedgeDeltaPercent = bwPositions.ReadDouble();

                        data.TotalCorrelatedDeltaPercent = bwPositions.ReadDouble();
                        data.TotalHedgeDeltaPercent = bwPositions.ReadDouble();

                        data.DeltaRatio = bwPositions.ReadDouble();
                        data.RequiredDeltaCorrection = bwPositions.ReadDouble();
                    }
                    return data;
                }
            }
        }

        /// <summary>
        /// Starts every value at NaN so an unset figure can be told apart from a real zero.
        /// </summary>
        public PortfolioHedgeHistoryData()
        {
            NonHedgeUnRealized = NonHedgeAtNow = double.NaN;
            HedgeUnRealized = HedgeAtNow = double.NaN;
            NonHedgeMarkToMarket = HedgeMarkToMarket = double.NaN;
            PortfolioDeltaPercent = double.NaN;
            NonHedgeDeltaPercent = double.NaN;
            TotalCorrelatedDeltaPercent = double.NaN;
            TotalHedgeDeltaPercent = double.NaN;
            DeltaRatio = double.NaN;
            RequiredDeltaCorrection = double.NaN;
        }
    }
}
