/*
 * Models a European FX call barrier option that knocks out at its lower barrier, differing from
 * the down-and-in variant only in barrier type, calculator class, security type and serialization
 * constant. Constructors set the type, force KnockOut and attach a down-and-out calculator,
 * cloning the source's calculator under its lock when copying. Assigning Underlying refreshes the
 * calculator's Vanna-Volga ATM, RR25 and BF25 inputs from the pair's volatility term structure at
 * the option's remaining life. Barrier and BarrierType properties report the lower barrier, and
 * KnockOut is restored after deserialization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using DataFeed;
using elbeRen;
using elbeRen.FX;
using elbeRen;
using elbeRen;
using galdaLio.Resources;
using galdaLio.Underlyings;

namespace galdaLio.Options.FX
{
    public class FXOptionEuropeanCallBarrierDownOut : FXOptionCallBarrier
    {
        #region Underlying

        override public Underlying Underlying
        {
            get { return base.Underlying; }
            set
            {
                base.Underlying = value;

                // Without a value or a calculator the refresh is skipped, though base.Underlying
                // has already been updated.
                if (value != null && m_calculator != null)
                {
                    FXVolatilityTermStructure volatilityTermStructure = galdaLio.Underlyings.UnderlyingCommodity.GetFXVolatilityTermStructure(new elbeRen.FXPairIdentifier(value.Name), true) as FXVolatilityTermStructure;

                    if (volatilityTermStructure != null)
                    {
                        // An unset last analysis date (DateTime.MinValue) is replaced by today as
                        // the start of the remaining life.
                        DateTime startDate = m_lastCalcAnalysisDate;

                        if (Security.IsUnset(startDate, DateTime.MinValue))
                            startDate = DateTime.Today;

                        // TimeSpan.Days drops the fractional day and 365 days make a year, so 182
                        // days and 20 hours gives t = 182/365 ≈ 0.4986.
                        TimeSpan ts = (ExpiryDate - startDate);
                        double t = ts.Days / 365d;

                        object fxVolatilityTerm = volatilityTermStructure.GetVolatilityTermByExpiry(t);

                        // The term lookup yields an object; only a VolatilityTerm causes the
                        // calculator inputs to change.
                        if (fxVolatilityTerm is VolatilityTerm)
                        {
                            // All three volatility inputs are set while holding m_calculatorLock,
                            // the same lock the copy constructor takes on a source, so a copy
                            // never captures a half-applied set.
                            object localLock = m_calculatorLock;
                            
                            bool lockWasTaken = false;

                            try
                            {
                                Monitor.Enter(localLock, ref lockWasTaken);

                                m_calculator.VannaVolgaATMVolatility = (fxVolatilityTerm as VolatilityTerm).ATM.Mid;
                                m_calculator.VannaVolgaRiskReversal25Volatility = (fxVolatilityTerm as VolatilityTerm).RR25.Mid;
                                m_calculator.VannaVolgaButterfly25Volatility = (fxVolatilityTerm as VolatilityTerm).BF25.Mid;
                            }
                            finally
                            {
                                if (lockWasTaken)
                                    Monitor.Exit(localLock);
                            }
                        }
                    }
                }
            }
        }

        #endregion
        
        #region Initialisation

        /// <summary>
        /// Entries are built only while the formatted map is empty, which makes repeated calls
        /// harmless.
        /// </summary>
        protected override void InitDynamicProperties()
        {
            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();

            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();

            if (m_formattedPropertiesMap.Count == 0)
            {
                base.InitDynamicProperties();

                // Removing the inherited Barrier and BarrierType entries is required before Add,
                // which would otherwise throw on the duplicate keys.
                m_propertiesMap.Remove(Security.Properties.Barrier);
                m_formattedPropertiesMap.Remove(Security.Properties.Barrier);

                m_propertiesMap.Remove(Security.Properties.BarrierType);
                m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);

                // Barrier text uses FormattingString with the invariant culture; each delegate
                // reads the lower barrier at call time rather than capturing its current value.
                m_formattedPropertiesMap.Add(Security.Properties.Barrier, delegate() { return LowerBarrier.ToString(FormattingString, System.Globalization.CultureInfo.InvariantCulture); });
                m_formattedPropertiesMap.Add(Security.Properties.BarrierType, delegate() { return LowerBarrierType.ToString(); });

                m_propertiesMap.Add(Security.Properties.Barrier, delegate() { return LowerBarrier; });
                m_propertiesMap.Add(Security.Properties.BarrierType, delegate() { return LowerBarrierType; });
            }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Deserialized state may carry a different barrier type, so KnockOut is re-applied once
        /// the base has finished.
        /// </summary>
        override protected void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();

            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
        }

        #endregion Event Handling

        #region Construction

        /// <summary>
        /// The calculator is created here rather than inherited so each instance owns a
        /// down-and-out calculator.
        /// </summary>
        public FXOptionEuropeanCallBarrierDownOut() : base()
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_CALL_DOWN_OUT;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;

            m_calculator = new FXOptionCalcBarrierEuropeanCallDownOut();
        }

        public FXOptionEuropeanCallBarrierDownOut(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_CALL_DOWN_OUT;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
            
            m_calculator = new FXOptionCalcBarrierEuropeanCallDownOut();
        }

        public FXOptionEuropeanCallBarrierDownOut(FXOptionEuropeanCallBarrierDownOut rhs) : base(rhs)
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_CALL_DOWN_OUT;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;

            // Copying under the source's lock keeps a concurrent Underlying assignment on the
            // source from changing its calculator mid-copy; a missing source calculator falls back
            // to a new one.
            if (rhs != null && rhs.m_calculator != null)
            {
                object localLock = rhs.m_calculatorLock;
                bool lockWasTaken = false;
                
                try
                {
                    Monitor.Enter(localLock, ref lockWasTaken);

                    m_calculator = rhs.m_calculator.CreateCopy();
                }
                finally
                {
                    if (lockWasTaken)
                        Monitor.Exit(localLock);
                }
            }
            else
                m_calculator = new FXOptionCalcBarrierEuropeanCallDownOut();
        }

        #endregion Construction
                
        #region Serialization

        /// <summary>
        /// The only class-specific input here is the constant given to SaveBinaryWriter, which
        /// differs from the down-and-in variant's.
        /// </summary>
        internal override void WriteBinaryState(BinaryWriter writer)
        {
            SaveBinaryWriter(writer, 334891306);
        }

        #endregion
    }
}
