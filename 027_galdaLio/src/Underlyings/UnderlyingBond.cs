/*
 * Models a bond underlying on top of the shared Underlying base. Its constructors set the security
 * type to bond. It replaces the base's days-to-expiry and type entries in the dynamic property
 * maps. It prices a fixed-rate bond from coupon, yield and redemption value, and exposes the
 * trade-level accrued and unrealized rateo amounts. It also writes and reads a stamped, versioned
 * binary form, where the reader must see the same stamp and version order that WriteBinary emits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using calneVo;
using galdaLio.Options;
using zalneBex;
using DataFeed;

namespace galdaLio.Underlyings
{
    public partial class UnderlyingBond : Underlying
    {
        public UnderlyingBond()
        {
            m_securityType = SecurityType.UNDERLYING_BOND;
        }

        public UnderlyingBond(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.UNDERLYING_BOND;
        }

        public UnderlyingBond(UnderlyingStock rhs) : base(rhs)
        {
            m_securityType = SecurityType.UNDERLYING_BOND;
        }

        /// <summary>
        /// Runs its body only once: after the first call the formatted map is non-empty and later
        /// calls return early. The base entries for DaysToExpiry and Type are removed before being
        /// re-added, because Dictionary.Add throws on a duplicate key.
        /// </summary>
        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
            
            if (m_formattedPropertiesMap.Count > 0)
                return;

            base.InitDynamicProperties();
            m_formattedPropertiesMap.Remove(Security.Properties.DaysToExpiry);
            m_formattedPropertiesMap.Remove(Security.Properties.Type);
            
            m_propertiesMap.Remove(Security.Properties.DaysToExpiry);
            m_propertiesMap.Remove(Security.Properties.Type);
            
            m_formattedPropertiesMap.Add(Security.Properties.DaysToExpiry, GetExpiryDaysString);
            m_formattedPropertiesMap.Add(Security.Properties.Type,
                delegate() { return Resources.BaseStrings.bond; });

            m_propertiesMap.Add(Security.Properties.DaysToExpiry, GetExpiryDaysObject);
            m_propertiesMap.Add(Security.Properties.Type,
                delegate() { return Resources.BaseStrings.bond; });
            
        }


        /// <summary>
        /// Returns 0 when any rate or value is not positive, a date is a min/max sentinel, or the
        /// analysis date is after expiry. Time is measured in 360-day years. Example: coupon 0.05,
        /// yield 0.04, redemption 100 and 360 days apart give t=1, B=5, C=1.04, E≈4.808, F≈96.154,
        /// so the price is ≈100.96. Equal dates give t=0, B=0 and C=1, so the result is the
        /// redemption value.
        /// </summary>
        public static double CalculateTheoreticalFixedRateBondPrice(double annualInterestRate,
                                                                    double yieldToMaturity,
                                                                    double redemptionValue,
                                                                    DateTime analysisDate,
                                                                    DateTime expiryDate)
        {
            double B, C, E, F;
            double timeToMaturity;

            //let B = Coupon * Redemption value * Time to maturity;
            //let C = (1+Yield to maturity) to the power of Time to maturity;
            //let E = B / C;
            //let F = Redemption value/C;

            if (annualInterestRate <= 0.0 ||
                yieldToMaturity <= 0.0||
                redemptionValue <= 0.0||
                analysisDate == DateTime.MinValue || 
                analysisDate == DateTime.MaxValue ||
                expiryDate == DateTime.MinValue ||
                expiryDate == DateTime.MaxValue ||
                analysisDate > expiryDate)
                return 0d;

            timeToMaturity = (expiryDate - analysisDate).TotalDays / 360d;

            B = annualInterestRate * redemptionValue * timeToMaturity;
            C = Math.Pow(1 + yieldToMaturity, timeToMaturity);

            // If the discount factor fails IsValidPrice, the method returns 0 instead of dividing
            // by it.
            if (C.IsValidPrice() == false)
                return 0d;

            E = B / C;
            F = redemptionValue / C;

            return E + F;
        }

        public override double Coupon
        {
            set { m_bondCoupon = value; }
            get { return m_bondCoupon; }
        }

        /// <summary>
        /// Each rateo property passes through the matching value on m_trades and reports 0 when no
        /// trades are attached.
        /// </summary>
        public override double AccruedBondRateo_AssetCurrency
        {
            get
            {
                if (m_trades != null) 
                    return m_trades.RealizedBondRateo_AssetCurrency;
                return 0d;
            }
        }

        public override double AccruedBondRateo
        {
            get
            {
                if (m_trades != null) 
                    return m_trades.RealizedBondRateo;
                return 0d;
            }
        }

        public override double UnRealizedBondRateo_AssetCurrency
        {
            get
            {
                if (m_trades != null)
                    return m_trades.UnRealizedBondRateo_AssetCurrency;
                return 0d;
            }
        }

        public override double UnRealizedBondRateo
        {
            get
            {
                if (m_trades != null)
                    return m_trades.UnRealizedBondRateo;
                return 0d;
            }
        }


        /// <summary>
        /// The value is rounded to a whole number before formatting, so the decimal is always zero.
        /// For example, 12.6 becomes "13.0", and under Math.Round's default to-even rounding 12.5
        /// becomes "12.0".
        /// </summary>
        private string GetExpiryDaysString()
        {
            double days;
            days = Math.Round(GetExpiryDays(DateTime.UtcNow.AddHours(0)));
            return days.ToString("0.0");
        }

        /// <summary>
        /// Unlike the string form, this returns the unrounded day count.
        /// </summary>
        private object GetExpiryDaysObject()
        {
            return GetExpiryDays(DateTime.UtcNow.AddHours(0));
        }
        
        #region serialization
        
        /// <summary>
        /// The record is built in a temporary stream, then copied into b as raw bytes with no
        /// length prefix. It consists of the stamp, the version 1, and then the base data. A null
        /// writer or any exception is logged and not rethrown, so callers get no failure signal.
        /// </summary>
        internal override void WriteBinary(BinaryWriter b)
        {
            try
            {
                if (b == null)
                {
                    Logger.Iceberg.Error("Cannot save the bond: no binary writer", null);
                    return;
                }

                using (MemoryStream mem = new MemoryStream())
                {
                    using (BinaryWriter w = new BinaryWriter(mem))
                    {
                        w.Write(306354864);
                        w.Write(1);
                        SaveBinaryWriterBase(w);
                        b.Write(mem.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Returns null on a null stream, a stamp mismatch, or any exception; each case is logged.
        /// The version read after the stamp is handed to ReadBinaryReaderBase together with the
        /// deserialize flag. INT_OnDeserialized runs only after the base fields are read.
        /// </summary>
        internal static UnderlyingBond Deserialize2(System.IO.MemoryStream mem, bool deserialize)
        {
            Underlying s;
            int version;
            System.IO.BinaryReader r;

            try
            {
                if (mem == null)
                {
                    Logger.Iceberg.Error("Cannot load the bond: no memory stream", null);
                    s = null;
                }
                else
                {
                    // Rewinds the stream because the caller may have left its position anywhere.
                    // Disposing the BinaryReader also closes mem, so the stream cannot be reused
                    // afterwards.
                    mem.Seek(0L, SeekOrigin.Begin); // re-init to start of stream
                    using (r = new BinaryReader(mem))
                    {
                        if (r.ReadInt32().CompareTo(306354864) != 0)
                        {
                            Logger.Iceberg.Error(Resources.Security.exVersionStampMismatching, null);
                            s = null;
                        }
                        else
                        {
                            version = r.ReadInt32();
                            s = new UnderlyingBond();
                            ((UnderlyingBond)s).ReadBinaryReaderBase(r, version, deserialize);
                            ((UnderlyingBond)s).INT_OnDeserialized();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                s = null;
            }
            return s as UnderlyingBond;

        }
        #endregion
    }
}
