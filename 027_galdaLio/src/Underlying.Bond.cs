/*
 * Represents a bond as an Underlying. Every constructor sets its security type to Bond, and the
 * accrued and unrealized bond amounts come from the trade list, or zero when there is none. The
 * dynamic property maps are built once, using the bond's own days-to-expiry and Type entries. A
 * static helper prices a fixed-rate bond by discounting simple coupons plus the redemption value
 * over a 360-day year. SerializeState writes a header number and a format version ahead of the
 * base state, and LoadFromStream checks that header and reads the same layout back.
 */
using System;
using System.IO;
using renlaVel.Dividends;
using renlaVel.Payoffs;
using calneVo;
using zalneBex;
using renlaVel;
using beeHistoricalData.Bars.Series;
using galdaLio.Resources;
using DataFeed;
using System.Collections.Generic;

namespace galdaLio
{
    /// <summary>
    /// Bond underlying: cash-settled underlying with no volatility modelling.
    /// </summary>
    public class UnderlyingBond : Underlying
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnderlyingBond"/> class.
        /// </summary>
        public UnderlyingBond()
            : base()
        {
            m_securityType = SecurityType.Bond;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnderlyingBond"/> class.
        /// </summary>
        /// <param name="df">The df.</param>
        /// <param name="ss">The ss.</param>
        public UnderlyingBond(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        {
            m_securityType = SecurityType.Bond;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="UnderlyingBond"/> class.
        /// </summary>
        /// <param name="rhs">The RHS.</param>
        public UnderlyingBond(UnderlyingStock rhs)
            : base(rhs)
        {
            // The base copy is made from a stock underlying, so the security type is overwritten
            // here to mark the copy as a bond.
            m_securityType = SecurityType.Bond;
        }


        /// <summary>
        /// Gets the coupon.
        /// </summary>
        /// <value>The coupon.</value>
        public override double Coupon
        {
            get { return m_bondCoupon; }
            set { m_bondCoupon = value; }
        }

        public override double AccruedBondRateo_AssetCurrency
        {
            // With no trade list this and the three properties below return 0.0 instead of reading
            // through a null reference.
            get { return m_trades == null ? 0.0 : m_trades.RealizedBondRateo_AssetCurrency; }
        }
        public override double AccruedBondRateo { get { return m_trades == null ? 0.0 : m_trades.RealizedBondRateo; } }
        public override double UnRealizedBondRateo_AssetCurrency { get { return m_trades == null ? 0.0 : m_trades.UnRealizedBondRateo_AssetCurrency; } }
        public override double UnRealizedBondRateo { get { return m_trades == null ? 0.0 : m_trades.UnRealizedBondRateo; } }

        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();

            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Properties, Func<object>>();

            // The maps are filled only while the formatted map is empty, so repeated calls keep
            // the first set. The two keys are removed after the base fills them because
            // Dictionary.Add throws on a key that already exists.
            if (m_formattedPropertiesMap.Count <= 0)
            {
                base.InitDynamicProperties();

                m_formattedPropertiesMap.Remove(Properties.DaysToExpiry);
                m_formattedPropertiesMap.Remove(Properties.Type);

                m_propertiesMap.Remove(Properties.DaysToExpiry);
                m_propertiesMap.Remove(Properties.Type);

                // The "#,#0" format groups thousands after rounding, so 1234.6 days shows as
                // "1,235".
                m_formattedPropertiesMap.Add(Properties.DaysToExpiry, () => Math.Round(GetExpiryDays(nameof(DaysToExpiry)), 0).ToString("#,#0"));
                m_formattedPropertiesMap.Add(Properties.Type, () => GetCalendarDay(nameof(Type)).ToString());

                m_propertiesMap.Add(Properties.DaysToExpiry, () => GetExpiryDays(nameof(DaysToExpiry)));
                m_propertiesMap.Add(Properties.Type, () => GetCalendarDay(nameof(Type)));
            }
        }
        public static double CalculateTheoreticalFixedRateBondPrice(double annualInterestRate,
                                                                    double yieldToMaturity,
                                                                    double redemptionValue,
                                                                    DateTime analysisDate,
                                                                    DateTime expiryDate)
        {
            // Each invalid input returns 0.0, which callers receive as the price with no other
            // sign of failure.
            if (!annualInterestRate.IsValidPrice()) return 0.0;

            if (!yieldToMaturity.IsValidPrice()) return 0.0;

            if (!redemptionValue.IsValidPrice()) return 0.0;

            if (analysisDate == DateTime.MinValue
                || analysisDate == DateTime.MaxValue) return 0.0;

            if (expiryDate == DateTime.MinValue
                || expiryDate == DateTime.MaxValue) return 0.0;

            // When both dates are equal, yearToMaturity is 0, the discounter is 1 and the result
            // is exactly the redemption value.
            if (analysisDate > expiryDate) return 0.0;

            // Example: 180 days, annual rate 0.04, redemption 100, yield 0.05 gives 0.5 years,
            // coupons of 2, discounter 1.05^0.5 ≈ 1.0247 and price ≈ 102 / 1.0247 ≈ 99.54.
            double yearToMaturity = (expiryDate - analysisDate).TotalDays / 360d;
            // Coupons accrue as a simple pro-rata sum and are discounted with the maturity factor,
            // not per payment date.
            double coupons = annualInterestRate * redemptionValue * yearToMaturity;

            double discounter = Math.Pow((1.0 + yieldToMaturity), yearToMaturity);
            if (!discounter.IsValidPrice()) return 0.0;

            double discountedCoupons = coupons / discounter;
            double discountedRedemption = redemptionValue / discounter;

            return discountedCoupons + discountedRedemption;
        }
        internal override void SerializeState(BinaryWriter bw)
        {
            try
            {
                if (bw == null)
                {
                    // A null writer is only logged; nothing is written, and exceptions below are
                    // logged and swallowed as well.
                    Logger.Iceberg.Error(nameof(bw) + " cannot be null");
                    return;
                }

                //Memory Stream
                using (MemoryStream stream = new MemoryStream())
                {
                    using (BinaryWriter bin = new BinaryWriter(stream))
                    {
                        // LoadFromStream rejects any stream whose first Int32 differs from this
                        // header, and it passes the version to ReadBinaryReaderBase.
                        bin.Write(306354864);
                        bin.Write(1);

                        this.SaveBinaryWriterBase(bin);

                        // The copy onto the caller's writer happens inside the using block, while
                        // the inner writer and stream are still open.
                        TradeList.WriteMemoryStreamOnBinaryWriter(bw, stream);
                    }
                }
            }
            catch (Exception ex) { Logger.Iceberg.Error(ex); }
        }
        internal static UnderlyingBond LoadFromStream(MemoryStream ms, bool isNew)
        {
            try
            {
                if (ms == null)
                {
                    Logger.Iceberg.Error(nameof(ms) + " cannot be null");
                    return null;
                }

                //To Go Back at the start of the stream
                ms.Position = 0L;

                // Disposing this reader also closes the caller's MemoryStream.
                using (BinaryReader bin = new BinaryReader(ms))
                {
                    int iceburg = bin.ReadInt32();
                    if (iceburg != 306354864)
                    {
                        Logger.Iceberg.Error("Invalid header");
                        return null;
                    }

                    // The parameterless constructor sets the Bond type before the base state is
                    // read into the instance.
                    UnderlyingBond TL = new UnderlyingBond();

                    int version = bin.ReadInt32();
                    TL.ReadBinaryReaderBase(bin, version, isNew);

                    // The post-deserialization hook runs only after every base field has been
                    // read.
                    TL.INT_OnDeserialized();
                    return TL;
                }
            }
            catch (Exception ex) { Logger.Iceberg.Error(ex); return null; }
        }
    }
}
