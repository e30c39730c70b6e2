/*
 * Stores one snapshot of a two-asset position (the time of the last action, the final and traded
 * quantity of each asset, their dollar weights, the reason, and from version 2 the prices) and
 * turns it into a versioned binary block and back. SaveBinaryWriter serializes the fields into a
 * private MemoryStream behind a magic number and version, then hands that buffer to
 * calneVo.LoadSave.Write. ReadBinaryReader fills a MemoryStream through calneVo.LoadSave.Read and
 * reads the same fields back in the same order. The two methods must keep identical field order,
 * and new fields go at the end behind a version check.
 */
using System;
using System.IO;

namespace lorriTix
{
    [Serializable]
    public partial class AssetInternalPosition
    {
        #region Members

        //=============================================================================================
        // Operational result
        // this contains data to be saved
        //=============================================================================================

        // Date and Time related to the end of the operation (either when buy or sell is completed)
        public DateTime ActionDateTime;

        // Position volume for Simbol A
        public double AssetAFinalQty;

        // Quantity involved for last trade for Simbol A
        public double AssetAActionQty;

        // Position volume for Simbol B
        public double AssetBFinalQty;

        // Quantity involved for last trade for Simbol B
        public double AssetBActionQty;

        // Dollar weigth for Simbol A
        public double AssetAWeight;

        // Dollar weigth for Simbol B
        public double AssetBWeight;

        // Reason of the last action on this pair
        public AssetActionReason Reason;

        //=============================================================================================
        // Position price (this values have been introduced in BINARY_VERSION 2)
        //=============================================================================================
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        public double AssetAPrice;
        /// <summary>
        /// OptionalField lets data written by the [Serializable] formatter before these two fields
        /// existed still deserialize, leaving both prices at their default of zero.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        public double AssetBPrice;

        #endregion

        #region Constructors

        /// <summary>
        /// Describes a flat position with no action time. ReadBinaryReader starts from this, so
        /// version 1 data keeps zero prices.
        /// </summary>
        public AssetInternalPosition()
        {
            ActionDateTime = DateTime.MinValue;
            AssetAFinalQty = 0;
            AssetAActionQty = 0;
            AssetBFinalQty = 0;
            AssetBActionQty = 0;
            AssetAWeight = 0;
            AssetBWeight = 0;
            Reason = AssetActionReason.Flat;
            AssetAPrice = 0;
            AssetBPrice = 0;
        }

        /// <summary>
        /// Copies every field, prices included. A field added to the class must also be added here
        /// and to both binary methods. A null rhs throws NullReferenceException.
        /// </summary>
        public AssetInternalPosition(AssetInternalPosition rhs)
        {
            ActionDateTime = rhs.ActionDateTime;
            AssetAFinalQty = rhs.AssetAFinalQty;
            AssetAActionQty = rhs.AssetAActionQty;
            AssetBFinalQty = rhs.AssetBFinalQty;
            AssetBActionQty = rhs.AssetBActionQty;
            AssetAWeight = rhs.AssetAWeight;
            AssetBWeight = rhs.AssetBWeight;
            Reason = rhs.Reason;
            AssetAPrice = rhs.AssetAPrice;
            AssetBPrice = rhs.AssetBPrice;
        }

        #endregion

        #region LoadSave Implementation

        /// <summary>
        /// Written as the first Int32 of every block. On reading, any other first value makes
        /// ReadBinaryReader return null instead of a position.
        /// </summary>
        private const int MAGIC_NUMBER = 0x327D2E92;
        /// <summary>
        /// Written right after the magic number. The reader reads the prices only when the stored
        /// version is above 1.
        /// </summary>
        private const int BINARYWRITER_VERSION = 2;

        /// <summary>
        /// A null writer is silently ignored. The fields are built into their own MemoryStream
        /// first, so the outer writer receives one finished buffer.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null) return;

            MemoryStream ms = new MemoryStream();
            try
            {
                using (BinaryWriter innerBW = new BinaryWriter(ms))
                {
                    innerBW.Write(MAGIC_NUMBER);
                    innerBW.Write(BINARYWRITER_VERSION);

                    // Only the ticks are stored, so the DateTime read back has Kind Unspecified.
                    innerBW.Write(ActionDateTime.Ticks);

                    innerBW.Write(AssetAFinalQty);
                    innerBW.Write(AssetAActionQty);

                    innerBW.Write(AssetBFinalQty);
                    innerBW.Write(AssetBActionQty);

                    innerBW.Write(AssetAWeight);
                    innerBW.Write(AssetBWeight);

                    // Stored as the raw integer and cast back on reading, so the numeric values of
                    // AssetActionReason must not change.
                    innerBW.Write((int)Reason);

                    //from BINARYWRITER_VERSION 2
                    innerBW.Write(AssetAPrice);
                    // The prices come last, so a version 1 block is an exact prefix of a version 2
                    // block.
                    innerBW.Write(AssetBPrice);

                    //saving data
                    calneVo.LoadSave.Write(bw, ms);
                }
            }
            finally
            {
                if (ms != null) ms.Dispose();
            }
        }

        /// <summary>
        /// Returns null for a null reader or a block whose first Int32 is not MAGIC_NUMBER.
        /// </summary>
        internal static AssetInternalPosition ReadBinaryReader(BinaryReader br)
        {
            if (br == null) return null;

            MemoryStream ms = new MemoryStream();
            try
            {
                //Loading data
                calneVo.LoadSave.Read(br, ms);

                // Rewinds so parsing starts at the magic number, wherever filling left the stream
                // position.
                ms.Seek(0, SeekOrigin.Begin);
                using (BinaryReader innerBW = new BinaryReader(ms))
                {
                    // this magic number signals lack of further data stored
                    // normal when position is flat
                    if (innerBW.ReadInt32() != MAGIC_NUMBER) return null;

                    int innerBW_version = innerBW.ReadInt32();

                    // Initializers run in written order, matching SaveBinaryWriter: ticks, A
                    // quantities, B quantities, weights, reason.
                    AssetInternalPosition retval = new AssetInternalPosition()
                    {
                        ActionDateTime = new DateTime(innerBW.ReadInt64()),
                        AssetAFinalQty = innerBW.ReadDouble(),
                        AssetAActionQty = innerBW.ReadDouble(),

                        AssetBFinalQty = innerBW.ReadDouble(),
                        AssetBActionQty = innerBW.ReadDouble(),

                        AssetAWeight = innerBW.ReadDouble(),
                        AssetBWeight = innerBW.ReadDouble(),

                        Reason = (AssetActionReason)innerBW.ReadInt32()
                    };

                    //BINARYWRITER_VERSION 2 fix
                    if (innerBW_version > 1)
                    {
                        // For example, a block written with version 1 skips this branch and both
                        // prices stay 0. A version 2 block reads both values.
                        retval.AssetAPrice = innerBW.ReadDouble();
                        retval.AssetBPrice = innerBW.ReadDouble();
                    }

                    return retval;
                }
            }
            finally
            {
                // Runs on every exit, including the early null return and any read exception.
                if (ms != null) ms.Dispose();
            }
        }

        #endregion

    }

}
