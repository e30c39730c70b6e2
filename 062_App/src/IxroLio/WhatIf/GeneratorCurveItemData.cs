using System;
using System.IO;

namespace IxroLio.WhatIf
{
    [Serializable]
    public class GeneratorCurveItemData
    {
        /// <summary>
        /// NaN marks a value that has not been set, so a point can carry a price with no band
        /// values or the reverse.
        /// </summary>
        protected double m_price = Double.NaN;
        protected double m_bbtop = Double.NaN;
        protected double m_bbbot = Double.NaN;
        private const int MAGIC_NUMBER = 0x276EAE9B;
        private const int BINARYWRITER_VERSION = 1;

        public double Price
        {
            get { return m_price; }
            set { m_price = value; }
        }

        public double BollingerTop
        {
            get { return m_bbtop; }
            set { m_bbtop = value; }
        }

        public double BollingerBottom
        {
            get { return m_bbbot; }
            set { m_bbbot = value; }
        }

        /// <summary>
        /// Called by the framework to request the class to serialize itself
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            // Same framing as ForwardCurveSegment: magic number, version, then the fields, written
            // into one block passed through LoadSave.
            using (MemoryStream baseStream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(baseStream))
                {
                    writer.Write(MAGIC_NUMBER);

                    // Write the version of the savebinarywriter scheme that's active
                    writer.Write(BINARYWRITER_VERSION);
                    // The write order of price, top band and bottom band must stay in step with
                    // the reads in ReadBinaryReader.
                    writer.Write(m_price);
                    writer.Write(m_bbtop);
                    writer.Write(m_bbbot);
                    calneVo.LoadSave.Write(bw, baseStream);
                }
            }
        }

        /// <summary>
        /// Called by the framework to request that the class deserialize itself from the binary reader
        /// </summary>
        internal static GeneratorCurveItemData ReadBinaryReader(BinaryReader br)
        {
            GeneratorCurveItemData retValue = null;
            if (br == null)
                return null;

            // Copy the data from the current binaryreader stream into a new memorystream object
            using (MemoryStream baseStream = new MemoryStream())
            {
                calneVo.LoadSave.Read(br, baseStream);

                // Reset the baseStream to be read from its beginning
                baseStream.Seek(0, System.IO.SeekOrigin.Begin);

                // Create a binary reader to read from the copied memory stream
                using (BinaryReader reader = new BinaryReader(baseStream))
                {
                    // Returns null on a magic number mismatch, so callers must handle a missing
                    // item.
                    if (reader.ReadInt32() != MAGIC_NUMBER)
                        return null;

                    // The version value is skipped without being checked against
                    // BINARYWRITER_VERSION.
                    reader.ReadInt32();
                    retValue = new GeneratorCurveItemData
                    {
                        m_price = reader.ReadDouble(),
                        m_bbtop = reader.ReadDouble(),
                        m_bbbot = reader.ReadDouble()
                    };
                }
            }

            return retValue;
        }
    }
}
