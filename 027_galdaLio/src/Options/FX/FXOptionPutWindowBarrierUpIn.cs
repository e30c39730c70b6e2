/*
 * Models an FX window barrier put whose upper barrier knocks in, built on the general barrier put.
 * Every constructor and deserialization force the upper barrier type to KnockIn, and each
 * constructor gives the instance its own window up-in put calculator. The WindowStartDate and
 * WindowEndDate properties read and write that calculator's dates under m_calculatorLock. The
 * dynamic property maps from the base are rebuilt so the Barrier, BarrierType and window date
 * lookups report the upper barrier and the calculator dates. Setting Underlying copies the ATM,
 * RR25 and BF25 mid volatilities from the pair's term structure into the calculator.
 */
using DataFeed;
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;
using elbeRen;
using elbeRen.FX;
using elbeRen;
using beeTheoreticals;
using renlaVel;
using galdaLio;
using galdaLio.Underlyings;
using galdaLio.Portfolio;

namespace galdaLio.Options.FX
{
    [Serializable]
    public partial class FXOptionPutWindowBarrierUpIn
        :
        FXOptionPutBarrier
    {
        /// <summary>
        /// The maps are built only once: when the formatted map already has entries, the method
        /// returns early and keeps the existing delegates. After the base fills the maps, each key
        /// this class overrides is removed before it is added again, because Dictionary.Add throws
        /// on a duplicate key.
        /// </summary>
        override protected void InitDynamicProperties()
        {
            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Properties, System.Func<object>>();   
             
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Properties, System.Func<string>>();
                

            if (m_formattedPropertiesMap.Count > 0) 
                return;

            base.InitDynamicProperties();

            m_formattedPropertiesMap.Remove(Properties.Barrier);
            m_formattedPropertiesMap.Remove(Properties.BarrierType);

            m_propertiesMap.Remove(Properties.Barrier);
            m_propertiesMap.Remove(Properties.BarrierType);

            m_formattedPropertiesMap.Add(Properties.Barrier, FormatBarrier);
            m_formattedPropertiesMap.Add(Properties.BarrierType, FormatBarrierType);

            m_propertiesMap.Add(Properties.Barrier, GetBarrier);
            m_propertiesMap.Add(Properties.BarrierType, GetBarrierType);

            // The window date entries are replaced so they read through this class's
            // WindowStartDate and WindowEndDate overrides.
            m_formattedPropertiesMap.Remove(Properties.WindowStartDate);
            m_formattedPropertiesMap.Remove(Properties.WindowEndDate);

            m_propertiesMap.Remove(Properties.WindowStartDate);
            m_propertiesMap.Remove(Properties.WindowEndDate);

            m_formattedPropertiesMap.Add(Properties.WindowStartDate, FormatWindowStartDate);
            m_formattedPropertiesMap.Add(Properties.WindowEndDate, FormatWindowEndDate);

            m_propertiesMap.Add(Properties.WindowStartDate, GetWindowStartDate);
            m_propertiesMap.Add(Properties.WindowEndDate, GetWindowEndDate);
        }
        
        protected override void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();

            // The upper barrier type is reset to KnockIn after deserialization as in every
            // constructor.
            m_upperBarrierType = BarrierKnockInOutEnum.KnockIn;
        }

        /// <summary> 
        /// Windows start date
        /// </summary> 
        public override DateTime WindowStartDate
        {
            get
            {
                lock (m_calculatorLock)
                {

                    // Without a calculator this returns DateTime.MinValue, which the formatters
                    // below treat as unset and print as an empty string.
                    return m_calculator != null ? m_calculator.WindowStartDate : DateTime.MinValue; 
                }
            }
            
            set
            {
                // Without a calculator the assignment is dropped and the date is stored nowhere.
                if (m_calculator != null)
                    lock (m_calculatorLock)
                        m_calculator.WindowStartDate = value;
            }
        }
        
        /// <summary> 
        /// Window end date
        /// </summary> 
        public override DateTime WindowEndDate
        {
            get
            {
                lock (m_calculatorLock)
                {

                    return m_calculator != null ? m_calculator.WindowEndDate : DateTime.MinValue; 
               }
            }
            
            set
            {
                if (m_calculator != null)
                    lock (m_calculatorLock)
                        m_calculator.WindowEndDate = value;
            }
        }

        public override Underlying Underlying
        {
            get
            {
                return base.Underlying;
            }

            set
            {
                // The base setter always runs first, even for null. The volatility refresh below
                // needs a non-null value, a calculator, a term structure and a matching term; if
                // any is missing, the calculator keeps its previous volatilities.
                base.Underlying = value;

                if (value == null) return;

                if (m_calculator == null) return;

                // The term structure is looked up by the pair identifier built from the
                // underlying's name.
                object vol = elbeRen.FXVolatilityTermStructure.GetInstance(new elbeRen.FXPairIdentifier(value.Name).ToString(), true);

                if (vol == null) return;

                // The analysis date of the last calculation wins; now is used only when no
                // calculation has run yet.
                DateTime analysisDate = (m_lastCalcAnalysisDate != DateTime.MinValue) ?
                    m_lastCalcAnalysisDate : DateTime.Now;

                TimeSpan tsMonths = ExpiryDate - analysisDate;

                // The term lookup key is the number of days to expiry divided by 365. For example,
                // an expiry 73 days after the analysis date gives 0.2.
                double months = tsMonths.TotalDays / 365d;
                  
                object fxVolatilityTerm = (vol as FXVolatilityTermStructure).GetVolatilityTermByExpiry(months);

                if (fxVolatilityTerm == null) return;
                    
                // All three volatilities are set inside one lock, so getters in this class that
                // take the same lock see them updated together.
                lock (m_calculatorLock)
                {
                    m_calculator.VannaVolgaATMVolatility = (fxVolatilityTerm as VolatilityTerm).ATM.Mid;
                    m_calculator.VannaVolgaRiskReversal25Volatility = (fxVolatilityTerm as VolatilityTerm).RR25.Mid;
                    m_calculator.VannaVolgaButterfly25Volatility = (fxVolatilityTerm as VolatilityTerm).BF25.Mid;                                       
                }
            }
        }
        
        /// <summary>
        /// default constructor
        /// </summary>
        public FXOptionPutWindowBarrierUpIn() : base()
        {
            m_securityType = SecurityType.FX_OPTION_PUT_WINDOW_UP_IN;
            m_upperBarrierType = BarrierKnockInOutEnum.KnockIn;

            m_calculator = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutWindowUpIn();
        }

        public FXOptionPutWindowBarrierUpIn(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_PUT_WINDOW_UP_IN;
            m_upperBarrierType = BarrierKnockInOutEnum.KnockIn;

            m_calculator = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutWindowUpIn();
        }

        public FXOptionPutWindowBarrierUpIn(FXOptionPutWindowBarrierUpIn rhs) : base(rhs)
        {
            m_securityType = SecurityType.FX_OPTION_PUT_WINDOW_UP_IN;
            m_upperBarrierType = BarrierKnockInOutEnum.KnockIn;

            if (rhs != null && rhs.m_calculator != null)
            {
                // Clones the source calculator by reflection. It finds a public or non-public
                // instance constructor with exactly one parameter and passes it the source
                // calculator. The source's lock is held so that its state does not change during
                // the copy. This relies on the calculator type having such a constructor.
                lock(rhs.m_calculatorLock)
                    m_calculator = Array.Find(rhs.m_calculator.GetType().GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public), x => x.GetParameters().Length == 1).Invoke(new Object[] { rhs.m_calculator }) as OptionCalc;
            }
            else           

                m_calculator = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutWindowUpIn();
        }

        #region Serialization

        internal override void WriteBinaryState(BinaryWriter bw)
        {
            SaveBinaryWriter(bw, 502938478);
        }

        #endregion

        #region helper functions

        #region properties formatted

        /// <summary>
        /// With PriceDecimalDigits 2 the format is "0.###", so 1.23456 prints as "1.235". A value
        /// of zero or less leaves "0", which rounds to a whole number. Invariant culture keeps the
        /// separator a dot.
        /// </summary>
        private new string FormatBarrier()
        {
            String zFormat = "0";

            if (PriceDecimalDigits > 0)
                zFormat = String.Concat(zFormat, ".", new string('#', PriceDecimalDigits + 1));

            // Uses the upper barrier because this product's barrier is the upper one. These
            // members hide the base versions, and the map entries added in InitDynamicProperties
            // bind to them.
            double barrier = UpperBarrier;

            return barrier.ToString(zFormat, CultureInfo.InvariantCulture);
        }

        private new string FormatBarrierType()
        {
            return UpperBarrierType.ToString();
        }
        
        private new object GetBarrier()
        {
            return UpperBarrier;
        }

        private new object GetBarrierType()
        {
            return UpperBarrierType;
        }

        private new string FormatWindowStartDate()
        {
            // "d" is the current culture's short date pattern, so the output varies by locale.
            if (WindowStartDate != DateTime.MinValue)

                return WindowStartDate.ToString("d");

            else

                return string.Empty;
        }

        private new string FormatWindowEndDate()
        {
            if (WindowEndDate != DateTime.MinValue)

                return WindowEndDate.ToString("d");

            else

                return string.Empty;
        }
 
        private new object GetWindowStartDate()
        {
            // Boxes the date, which is DateTime.MinValue when no calculator is set.
            return WindowStartDate;
        }

        private new object GetWindowEndDate()
        {
            return WindowEndDate;
        }

        #endregion

        #endregion
    }
}
