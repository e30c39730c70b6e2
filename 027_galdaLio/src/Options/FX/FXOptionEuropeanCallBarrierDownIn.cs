/*
 * Models a European FX call barrier option that knocks in at its lower barrier, layered on
 * FXOptionCallBarrier. Every constructor sets the security type, fixes the lower barrier type to
 * KnockIn and gives the instance its own down-and-in calculator; the copy constructor clones the
 * source calculator under that calculator's lock. Setting Underlying looks up the pair's
 * volatility term structure and writes the ATM, RR25 and BF25 mid volatilities for the remaining
 * life into the calculator under the same lock. The Barrier and BarrierType dynamic properties are
 * rebound to the lower barrier, and deserialization re-applies KnockIn.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using elbeRen;
using elbeRen.FX;
using elbeRen;
using elbeRen;
using galdaLio.Resources;
using galdaLio.Underlyings;

namespace galdaLio.Options.FX
{

    public class FXOptionEuropeanCallBarrierDownIn : FXOptionCallBarrier
    {
        #region Underlying

        override public Underlying Underlying
        {
            get { return base.Underlying; }
            set {
                base.Underlying = value;

                // The base setter has already stored value, so a null value or a missing
                // calculator only skips the volatility refresh.
                if (value != null && m_calculator != null)
                {
                    FXVolatilityTermStructure volatilityTermStructure = galdaLio.Underlyings.UnderlyingCommodity.GetFXVolatilityTermStructure(new elbeRen.FXPairIdentifier(value.Name), true) as FXVolatilityTermStructure;

                    if (volatilityTermStructure != null)
                    {
                        // Remaining life is measured from the last calculation's analysis date,
                        // falling back to today when that date is still DateTime.MinValue.
                        DateTime startDate = m_lastCalcAnalysisDate;

                        if (Security.IsUnset(startDate, DateTime.MinValue))
                            startDate = DateTime.Today;

                        // Only whole days count, over a 365-day year: 73 days to expiry gives t =
                        // 0.2, and an expiry before the start date gives a negative t.
                        TimeSpan ts = (ExpiryDate - startDate);
                        double t = ts.Days / 365d;

                        object fxVolatilityTerm = volatilityTermStructure.GetVolatilityTermByExpiry(t);

                        // Any result other than a VolatilityTerm leaves the calculator's current
                        // volatilities untouched.
                        if (fxVolatilityTerm is VolatilityTerm)
                        {
                            // Taking m_calculatorLock around all three assignments keeps other
                            // holders of that lock from seeing a partly updated set; lockWasTaken
                            // makes the finally block release only a lock actually acquired.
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
        /// Both maps are created on demand and filled only while the formatted map is empty, so
        /// later calls add nothing twice.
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

                // The base entries must go first because Dictionary.Add throws on a key that
                // already exists.
                m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
                m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);

                m_propertiesMap.Remove(Security.Properties.Barrier);
                m_propertiesMap.Remove(Security.Properties.BarrierType);

                // The delegates read LowerBarrier when invoked, so they follow later barrier
                // changes; the invariant culture keeps the decimal separator independent of the
                // user's locale.
                m_formattedPropertiesMap.Add(Security.Properties.Barrier, delegate() { return LowerBarrier.ToString(FormattingString, System.Globalization.CultureInfo.InvariantCulture); });
                m_formattedPropertiesMap.Add(Security.Properties.BarrierType, delegate() { return LowerBarrierType.ToString(); });

                m_propertiesMap.Add(Security.Properties.Barrier, delegate() { return LowerBarrier; });
                m_propertiesMap.Add(Security.Properties.BarrierType, delegate() { return LowerBarrierType; });
            }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Whatever barrier type the stored state held, it is overwritten with KnockIn after the
        /// base has restored its fields.
        /// </summary>
        override protected void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();

            m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;
        }

        #endregion Event Handling

        #region Construction

        public FXOptionEuropeanCallBarrierDownIn() : base()
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_CALL_DOWN_IN;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;
            m_calculator = new FXOptionCalcBarrierEuropeanCallDownIn();
        }

        public FXOptionEuropeanCallBarrierDownIn(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_CALL_DOWN_IN;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;
            m_calculator = new FXOptionCalcBarrierEuropeanCallDownIn();
        }

        public FXOptionEuropeanCallBarrierDownIn(FXOptionEuropeanCallBarrierDownIn rhs) : base(rhs)
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_CALL_DOWN_IN;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;

            // A null source or a source without a calculator gets a fresh down-and-in calculator;
            // otherwise the copy is made under the source's lock so its volatility inputs are not
            // read mid-update.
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
                m_calculator = new FXOptionCalcBarrierEuropeanCallDownIn();
        }

        #endregion Construction

        #region Serialization

        /// <summary>
        /// The constant passed here differs from the one the down-and-out variant passes, and is
        /// the only class-specific part of what this override hands to SaveBinaryWriter.
        /// </summary>
        internal override void WriteBinaryState(BinaryWriter writer)
        {
            SaveBinaryWriter(writer, 650714457);
        }

        #endregion
    }
}
