/*
 * Models a down-and-out window barrier FX put whose pricing state lives in a European
 * window-barrier calculator. Each constructor fixes the security type, forces the lower barrier to
 * knock-out and gives the instance its own calculator. The window dates and the vanna-volga
 * volatility inputs are read and written on that calculator under m_calculatorLock. Setting the
 * underlying looks up the pair's volatility surface and copies the smile quotes for the option's
 * remaining life into the calculator. Generic property lookups map Barrier and BarrierType to the
 * lower barrier.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;


using DataFeed;

using elbeRen;
using elbeRen.FX;
using elbeRen;
using elbeRen;

using galdaLio.Resources;
using galdaLio.Underlyings;

namespace galdaLio.Options.FX
{
    public partial class FXOptionPutWindowBarrierDownOut : FXOptionPutBarrier
    {
        public FXOptionPutWindowBarrierDownOut() : base()
        {
            m_securityType = SecurityType.FX_OPTION_PUT_WINDOW_DOWN_OUT;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
            m_calculator = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutWindowDownOut();
        }

        public FXOptionPutWindowBarrierDownOut(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_PUT_WINDOW_DOWN_OUT;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
            m_calculator = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutWindowDownOut();
        }

        public FXOptionPutWindowBarrierDownOut(FXOptionPutWindowBarrierDownOut rhs) : base(rhs)
        {
            m_securityType = SecurityType.FX_OPTION_PUT_WINDOW_DOWN_OUT;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
            // When the source or its calculator is null, a fresh default calculator is built, so
            // the copy never shares a calculator with the source.
            if (rhs != null && rhs.m_calculator != null)
            {
                // The source's lock is held so the clone is not taken while another thread changes
                // the source calculator through its locked accessors.
                lock (rhs.m_calculatorLock)
                {
                    m_calculator = rhs.m_calculator.Clone();
                }
            }
            else
            {
                m_calculator = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutWindowDownOut();
            }
        }

        /// <summary>
        /// State is written through the shared binary writer. No file names this class's save code:
        /// 0 is read back as an unknown code (null).
        /// </summary>
        internal override void WriteBinaryState(BinaryWriter aWriter) { SaveBinaryWriter(aWriter, 0); }

        protected override void InitDynamicProperties()
        {
            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Security.Properties,Func<object>>();
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Security.Properties,Func<string>>();
        
            // The maps are filled only while the formatted map is empty, so later calls leave them
            // unchanged.
            if (m_formattedPropertiesMap.Count <= 0)
            {
                base.InitDynamicProperties();
		
                // Dictionary.Add throws on an existing key, so each entry the base added is
                // removed before it is replaced.
                m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
                m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);
                m_formattedPropertiesMap.Remove(Security.Properties.WindowStartDate);
                m_formattedPropertiesMap.Remove(Security.Properties.WindowEndDate);
                
                m_propertiesMap.Remove(Security.Properties.Barrier);
                m_propertiesMap.Remove(Security.Properties.BarrierType);
                // Barrier and BarrierType now report the lower barrier, the only barrier this
                // knock-out put uses.
                m_propertiesMap.Add(Security.Properties.Barrier, () => this.LowerBarrier);
                m_propertiesMap.Add(Security.Properties.BarrierType, () => this.LowerBarrierType);
                // With PriceDecimalDigits of 4 this formats with "F4", so 1.08 becomes "1.0800",
                // always with a dot as the separator.
                m_formattedPropertiesMap.Add(Security.Properties.Barrier, () => this.LowerBarrier.ToString("F" + PriceDecimalDigits, CultureInfo.InvariantCulture));
                m_formattedPropertiesMap.Add(Security.Properties.BarrierType, () => this.LowerBarrierType.ToString());

                m_propertiesMap.Remove(Security.Properties.WindowStartDate);
                m_propertiesMap.Remove(Security.Properties.WindowEndDate);
                m_propertiesMap.Add(Security.Properties.WindowStartDate, () => this.WindowStartDate);
                m_propertiesMap.Add(Security.Properties.WindowEndDate, () => this.WindowEndDate);
                // An unset window date, held as DateTime.MinValue, is shown as an empty string
                // rather than a serialized date.
                m_formattedPropertiesMap.Add(Security.Properties.WindowStartDate, () => this.WindowStartDate != DateTime.MinValue ? this.WindowStartDate.SerializeDate() : string.Empty);
                m_formattedPropertiesMap.Add(Security.Properties.WindowEndDate, () => this.WindowEndDate != DateTime.MinValue ? this.WindowEndDate.SerializeDate() : string.Empty);
            }
        }

        protected override void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();
            // Whatever barrier type was restored, it is reset to knock-out after deserialization.
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
        }

        public override DateTime WindowStartDate
        {
             // With no calculator the getter returns DateTime.MinValue and the setter discards the
             // value.
             get { lock (m_calculatorLock) { return m_calculator == null ? DateTime.MinValue : m_calculator.WindowStartDate; } }
             set { lock (m_calculatorLock) { if (m_calculator != null) m_calculator.WindowStartDate = value; } }
        }

        public override DateTime WindowEndDate
        {
             get { lock (m_calculatorLock) { return m_calculator == null ? DateTime.MinValue : m_calculator.WindowEndDate; } }
             set { lock (m_calculatorLock) { if (m_calculator != null) m_calculator.WindowEndDate = value; } }
        }

        public override Underlying Underlying
        {
             get { return base.Underlying; }
             set
             {
                  base.Underlying = value;
                  // Setting a null underlying, or having no calculator, leaves the volatility
                  // inputs unchanged.
                  if (value != null && m_calculator != null)
                  {
                       (object, DateTime, VolatilityTerm) getSurfaceParameters()
                       {
                            var vidSurface = new FXPairIdentifier(value.Name).ToString();
                            // The surface is keyed by the FX pair identifier built from the
                            // underlying's name.
                            var volatilitySurface = FXVolatilityTermStructure.GetInstance(vidSurface, true);
                            if (volatilitySurface is FXVolatilityTermStructure vs)
                            {
                                 // Time to expiry is counted from the last analysis date when one
                                 // is set, otherwise from today.
                                 var age = m_lastCalcAnalysisDate != DateTime.MinValue ? (ExpiryDate - m_lastCalcAnalysisDate) : (ExpiryDate - DateTime.Today);
                                 // For example, 73 days to expiry gives 73 / 365 = 0.2 years,
                                 // which picks the volatility term.
                                 double years = age.TotalDays / 365.0;

                                 var vol = vs.GetVolatilityTermByExpiry(years);
                                 if (vol != null)
                                     return (volatilitySurface, m_lastCalcAnalysisDate, vol);

                            }

                            // A missing surface or term yields the default tuple, whose null
                            // volatility makes the update below skip.
                            return default;
                       };

                       var (volatilityPair, volatilityPairAnalysisDate, volatility) = getSurfaceParameters();
                       // The calculator is changed only under the lock, matching the window date
                       // accessors.
                       if (volatility != null) lock (m_calculatorLock)
                       {
                            // Only the mid quotes of the ATM, 25-delta risk reversal and 25-delta
                            // butterfly are passed on.
                            m_calculator.VannaVolgaATMVolatility = volatility.ATM.Mid;
                            m_calculator.VannaVolgaRiskReversal25Volatility = volatility.RR25.Mid;
                            m_calculator.VannaVolgaButterfly25Volatility = volatility.BF25.Mid;
                       }
                  }
             }
        }
    }
}
