/*
 * Holds one dividend record (an amount, a tax percent and a put-call parity flag) and saves or
 * restores it as a versioned byte blob. SaveBinaryWriter builds the blob in a private memory
 * stream, writing the magic number, then the version, then the three fields, and hands it to
 * LoadSave.Write. ReadBinaryReader takes a blob back through LoadSave.Read and reads the same
 * fields in the same order. The SerializationSupport extensions wrap both calls with a null flag.
 */
using System;
using System.IO;
using System.Linq;

using calneVo;

namespace renlaVel
{
    public class DividendEntry
    {
        #region PublicMethods
        public DividendEntry() { return; }
        /// <summary>
        /// Copies all three values; a null source leaves the defaults of zero, zero and false.
        /// </summary>
        public DividendEntry(DividendEntry rhs)
        {
            if (null != rhs)
            {
                DividendAmount = rhs.DividendAmount;
                TaxationPercent = rhs.TaxationPercent;
                IsFromPutCallParity = rhs.IsFromPutCallParity;
            }
        }
        #endregion //PublicMethods
        #region PublicProperties
        private double x = 0.0;
        public double DividendAmount
        {
            get { return x; }
            set { x = value; }
        }
        /// <summary>
        /// Backing value for TaxationPercent; the setter stores any value as given, with no clamp
        /// to the documented range.
        /// </summary>
        private double y = 0.0;
        /// <summary>
        /// Dividend tax percent as value from 0 to 100
        /// </summary>
        public double TaxationPercent
        {
            get { return y; }
            set { y = value; }
        }
        private bool z = false;
        public bool IsFromPutCallParity
        {
            get => z;
            set { z = value; }
        }
        #endregion //PublicProperties
        #region Binary_Serialization
        const Int32 MAGIC_NUMBER = 678868401;
        const Int32 BINARYWRITER_VERSION = 1;
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (null == bw)
                return;
            //get byte blob
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw2 = new BinaryWriter(ms))
                {
                    // The order of these writes is the blob format: Int32 magic, Int32 version,
                    // two doubles and one bool. ReadBinaryReader must read them back in exactly
                    // this order.
                    bw2.Write(MAGIC_NUMBER);
                    bw2.Write(BINARYWRITER_VERSION);
                    bw2.Write(DividendAmount);
                    bw2.Write(TaxationPercent);
                    bw2.Write(IsFromPutCallParity);
                    LoadSave.Write(bw, ms);
                }
            }
            return;
        }
        /// <summary>
        /// Returns null on a wrong magic number; the blob was already consumed by LoadSave.Read, so
        /// the outer stream stays aligned with the next item.
        /// </summary>
        internal static DividendEntry ReadBinaryReader(BinaryReader br)
        {
            if (null == br)
                return null;
            DividendEntry d;
            using (MemoryStream ms = new MemoryStream())
            {
                LoadSave.Read(br, ms);
                ms.Seek(0, SeekOrigin.Begin);
                using (BinaryReader br2 = new BinaryReader(ms))
                {
                    if (MAGIC_NUMBER != br2.ReadInt32())
                        return null;
                    Int32 readerVersion = br2.ReadInt32();
                    // The object initializer runs the reads top to bottom, which matches the write
                    // order of amount, percent and flag.
                    d = new DividendEntry()
                    {
                        DividendAmount = br2.ReadDouble(),
                        TaxationPercent = br2.ReadDouble(),
                        IsFromPutCallParity = br2.ReadBoolean(),
                    };
                }
            }
            return d;
        }
        #endregion //Binary_Serialization
    }
}
