/*
 * Computes the after-tax value of a dividend payment for a position, converts it by an exchange
 * rate, and stores the inputs in a versioned byte blob. The gross value is DividendValue ×
 * Quantity × PointValue × LotSize. RealizedAssetCurrency keeps the part left after
 * TaxationPercent, TaxesAmount is the negated withheld part, and Realized multiplies the kept part
 * by ExchangeRate. Serialization follows DividendEntry: a memory-stream blob with magic number and
 * version is passed through LoadSave, and the reader branches on the version so older blobs still
 * load.
 */
using System;

using System.IO;
using calneVo;

namespace renlaVel
{
    public class RealizedDividend
    {
        #region PublicProperties
        private double aa = 0.0;
        public double DividendValue
        {
            get => aa;
            set => aa = value;
        }
        private double ab = 0.0;
        public double Quantity
        {
            get => ab;
            set => ab = value;
        }
        private double ac = 0.0;
        public double PointValue
        {
            get => ac;
            set => ac = value;
        }
        private double ad = 0.0;
        public double LotSize
        {
            get => ad;
            set => ad = value;
        }
        private double m_taxationPercent = 0.0;
        public double RealizedAssetCurrency
        {
            // Example: DividendValue 2, Quantity 100, PointValue 1, LotSize 1 and 15 percent tax
            // give 2 × 85 × 0.01 × 100 = 170 in the asset's currency.
            get => DividendValue * (100.0 - m_taxationPercent) * 0.01 * Quantity * PointValue * LotSize;
        }
        public double TaxationPercent
        {
            get => m_taxationPercent;
            set
            {
                // Anything below double.Epsilon, including zero and all negatives, becomes 0, and
                // anything above 100 becomes 100, so -5 stores 0 and 120 stores 100.
                if (value < double.Epsilon)
                    value = 0.0;
                else if (value > 100.0)
                    value = 100.0;
                m_taxationPercent = value;
            }
        }
        public double TaxesAmount
        {
            // The result is negative so that it reads as an outflow. With the numbers above it
            // gives -(2 × 15 × 0.01) × 100 = -30, and 170 plus 30 equals the gross 200. It is not
            // multiplied by ExchangeRate, so it stays in the asset's currency.
            get => -(DividendValue * m_taxationPercent * 0.01) * Quantity * PointValue * LotSize;
        }
        private double m_exchangeRate = 1.0;
        public double ExchangeRate
        {
            // A NaN rate reads as 1, so Realized cannot turn NaN through the rate alone.
            get => double.IsNaN(m_exchangeRate) ? 1.0 : m_exchangeRate;
            set
            {
                // A NaN assignment is ignored and the previous rate is kept.
                if (!double.IsNaN(value))
                    m_exchangeRate = value;
            }
        }
        public double Realized
        {
            // With a rate of 1.1, the 170 from the example above becomes 187.
            get => RealizedAssetCurrency * ExchangeRate;
        }
        #endregion //PublicProperties
        #region Public_Methods
        public RealizedDividend() {
            DividendValue = 0.0;
            Quantity = 0.0;
            PointValue = 0.0;
            LotSize = 0.0;
            m_taxationPercent = 0.0;
            m_exchangeRate = 1.0;
        }
        public RealizedDividend(double dividendValue, double quantity,
                 double pointValue, double lotSize, double taxation, double exchRate) {
            DividendValue = dividendValue;
            Quantity = quantity;
            PointValue = pointValue;
            LotSize = lotSize;
            // This assigns the field directly, so the taxation value does not pass through the
            // clamp in the TaxationPercent setter. A NaN exchange rate falls back to 1.
            m_taxationPercent = taxation;
            m_exchangeRate = double.IsNaN(exchRate) ? 1.0 : exchRate;
        }
        public RealizedDividend(RealizedDividend rhs) {
            if (null != rhs)
            {
                DividendValue = rhs.DividendValue;
                Quantity = rhs.Quantity;
                PointValue = rhs.PointValue;
                LotSize = rhs.LotSize;
                m_taxationPercent = rhs.m_taxationPercent;
                m_exchangeRate = rhs.m_exchangeRate;
            }
            else
            {
                // A null source gives the same state as the parameterless constructor.
                DividendValue = 0.0;
                Quantity = 0.0;
                PointValue = 0.0;
                LotSize = 0.0;
                m_taxationPercent = 0.0;
                m_exchangeRate = 1.0;
            }
        }
        #endregion //Public_Methods
        #region Binary_Serialization
        const Int32 MAGIC_NUMBER = 15668802;
        /// <summary>
        /// Version 4 is the layout written now; blobs with older versions are read by branching on
        /// the fields they lack.
        /// </summary>
        const Int32 BINARYWRITER_VERSION = 4;
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (null == bw)
                return;
            //get byte blob
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw2 = new BinaryWriter(ms))
                {
                    bw2.Write(MAGIC_NUMBER);
                    bw2.Write(BINARYWRITER_VERSION);
                    bw2.Write(DividendValue);
                    bw2.Write(Quantity);
                    bw2.Write(PointValue);
                    bw2.Write(LotSize);
                    bw2.Write(m_taxationPercent);
                    // This writes the getter result, so a NaN rate would be stored as 1.
                    bw2.Write(ExchangeRate);
                    LoadSave.Write(bw, ms);
                }
            }
            return;
        }
        internal static RealizedDividend ReadBinaryReader(BinaryReader br)
        {
            if (null == br)
                return null;
            RealizedDividend realizedDividend;
            using (MemoryStream ms = new MemoryStream())
            {
                LoadSave.Read(br, ms);
                ms.Seek(0, SeekOrigin.Begin);
                using (BinaryReader br2 = new BinaryReader(ms))
                {
                    if (MAGIC_NUMBER != br2.ReadInt32())
                        return null;
                    Int32 readerVersion = br2.ReadInt32();
                    realizedDividend = new RealizedDividend();
                    realizedDividend.DividendValue = br2.ReadDouble();
                    // Before version 4, Quantity was stored as a 4-byte Int32; reading it as a
                    // double would shift every field that follows.
                    if (readerVersion >= 4)
                        realizedDividend.Quantity = br2.ReadDouble();
                    else
                        realizedDividend.Quantity = br2.ReadInt32();
                    realizedDividend.PointValue = br2.ReadDouble();
                    realizedDividend.LotSize = br2.ReadDouble();
                    // Version 1 blobs end after LotSize, leaving the tax at 0, and versions below
                    // 3 lack the rate, which stays at the constructor's 1.0. The tax is written to
                    // the field without the clamp, while the rate goes through the setter, which
                    // drops NaN.
                    if (readerVersion > 1)
                        realizedDividend.m_taxationPercent = br2.ReadDouble();
                    if (readerVersion > 2)
                        realizedDividend.ExchangeRate = br2.ReadDouble();
                }
            }
            return realizedDividend;
        }
        #endregion //Binary_Serialization
    }
}
