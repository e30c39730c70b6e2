/*
 * Models a window down-and-in FX put. It reuses the barrier put base but installs a window-barrier
 * calculator, fixes the lower barrier type to knock-in and exposes the window start and end dates
 * stored on that calculator. The dynamic property maps are rebuilt so that Barrier and BarrierType
 * report the lower barrier, and window-date entries are added. Every read or write of the
 * calculator goes through m_calculatorLock. Setting Underlying copies vanna-volga volatilities
 * from the pair's term structure at the option's expiry into the calculator.
 */
using elbeRen.FX.Barrier.European;
using System;
using System.Collections.Generic;
using elbeRen;
using elbeRen;
using galdaLio.Strategies;
using DataFeed;

namespace galdaLio.Options.FX
{
    public partial class FXOptionPutWindowBarrierDownIn : FXOptionPutBarrier
    {
        #region Dynamic properties

        /// <summary>
        /// Builds the maps only once: after the first call the formatted map is non-empty, so later
        /// calls return early without calling base again.
        /// </summary>
        protected override void InitDynamicProperties()
        {
            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();

            if (m_formattedPropertiesMap.Count > 0)
                return;

            base.InitDynamicProperties();

            // Base entries for these keys are removed first because Dictionary.Add throws on a
            // duplicate key, which would fail the override below.
            m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
            m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);
            m_propertiesMap.Remove(Security.Properties.Barrier);
            m_propertiesMap.Remove(Security.Properties.BarrierType);

            m_formattedPropertiesMap.Add(Security.Properties.Barrier, Fmt_get_Barrier);
            m_formattedPropertiesMap.Add(Security.Properties.BarrierType, Fmt_get_BarrierType);
            m_propertiesMap.Add(Security.Properties.Barrier, Get_Barrier);
            m_propertiesMap.Add(Security.Properties.BarrierType, Get_BarrierType);

            m_formattedPropertiesMap.Remove(Security.Properties.WindowStartDate);
            m_formattedPropertiesMap.Remove(Security.Properties.WindowEndDate);
            m_propertiesMap.Remove(Security.Properties.WindowStartDate);
            m_propertiesMap.Remove(Security.Properties.WindowEndDate);

            m_formattedPropertiesMap.Add(Security.Properties.WindowStartDate, Fmt_get_WindowStartDate);
            m_formattedPropertiesMap.Add(Security.Properties.WindowEndDate, Fmt_get_WindowEndDate);
            m_propertiesMap.Add(Security.Properties.WindowStartDate, Get_WindowStartDate);
            m_propertiesMap.Add(Security.Properties.WindowEndDate, Get_WindowEndDate);
        }

        #endregion

        #region DeSerialization callback

        protected override void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();
            // Knock-in is reapplied after base restores its state, so the lower barrier type ends
            // as knock-in whatever the base restored.
            m_lowerBarrierType = elbeRen.BarrierKnockInOutEnum.KnockIn;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Window dates are held only by the calculator, and the cast assumes it is the window
        /// down-in calculator type. With no calculator, the getter returns DateTime.MinValue, which
        /// the formatters treat as unset, and the setter drops the value.
        /// </summary>
        public override DateTime WindowStartDate
        {
            get
            {
                lock (m_calculatorLock)
                    return m_calculator != null ? ((FXOptionCalcBarrierEuropeanPutWindowDownIn)m_calculator).WindowStartDate : DateTime.MinValue;
            }
            set
            {
                if (m_calculator != null)
                    lock (m_calculatorLock)
                        ((FXOptionCalcBarrierEuropeanPutWindowDownIn)m_calculator).WindowStartDate = value;
            }
        }
        public override DateTime WindowEndDate
        {
            get
            {
                lock (m_calculatorLock)
                    return m_calculator != null ? ((FXOptionCalcBarrierEuropeanPutWindowDownIn)m_calculator).WindowEndDate : DateTime.MinValue;
            }
            set
            {
                if (m_calculator != null)
                    lock (m_calculatorLock)
                        ((FXOptionCalcBarrierEuropeanPutWindowDownIn)m_calculator).WindowEndDate = value;
            }
        }
        /// <summary>
        /// The base assignment always happens; the volatility refresh below is skipped for a null
        /// value, a missing calculator or a missing term structure.
        /// </summary>
        public override Underlyings.Underlying Underlying
        {
            get => base.Underlying;
            set
            {
                base.Underlying = value;

                if (value == null || m_calculator == null)
                    return;

                var volatilityStructure = elbeRen.FXVolatilityTermStructure.GetInstance(new elbeRen.FXPairIdentifier(value.Name).ToString(), true);
                if (volatilityStructure == null)
                    return;

                // If no analysis date has been recorded yet, the current time stands in as the
                // start of the time to expiry.
                var calcAnalysisDate = m_lastCalcAnalysisDate;
                if (calcAnalysisDate == DateTime.MinValue)
                    calcAnalysisDate = DateTime.Now;

                var ts = ExpiryDate - calcAnalysisDate;

                // Uses a 365-day year, so an expiry 73 days after the analysis date gives tau 0.2.
                // A past expiry gives a negative tau.
                var tauYears = ts.TotalDays / 365.0;
                var term = volatilityStructure.GetVolatilityTermByExpiry(tauYears);
                // Only a VolatilityTerm result updates the calculator; anything else leaves its
                // current volatilities unchanged.
                if (!(term is elbeRen.FX.VolatilityTerm))
                    return;

                lock (m_calculatorLock)
                {
                    // All three mid quotes are written under one lock, so no other locked reader
                    // of the calculator sees a partly updated set.
                    m_calculator.VannaVolgaATMVolatility = term.ATM.Mid;
                    m_calculator.VannaVolgaRiskReversal25Volatility = term.RR25.Mid;
                    m_calculator.VannaVolgaButterfly25Volatility = term.BF25.Mid;
                }
            }
        }
        public FXOptionPutWindowBarrierDownIn()
            : base()
        {
            m_securityType = SecurityType.FX_OPTION_PUT_WINDOW_DOWN_IN;
            m_lowerBarrierType = elbeRen.BarrierKnockInOutEnum.KnockIn;
            m_calculator = new FXOptionCalcBarrierEuropeanPutWindowDownIn();
        }
        public FXOptionPutWindowBarrierDownIn(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_PUT_WINDOW_DOWN_IN;
            m_lowerBarrierType = elbeRen.BarrierKnockInOutEnum.KnockIn;
            m_calculator = new FXOptionCalcBarrierEuropeanPutWindowDownIn();
        }
        /// <summary>
        /// The calculator is cloned under the source's lock, so window dates and volatilities carry
        /// over. A null source or a source without a calculator gets a fresh calculator.
        /// </summary>
        public FXOptionPutWindowBarrierDownIn(FXOptionPutWindowBarrierDownIn rhs)
            : base(rhs)
        {
            m_securityType = SecurityType.FX_OPTION_PUT_WINDOW_DOWN_IN;
            m_lowerBarrierType = elbeRen.BarrierKnockInOutEnum.KnockIn;
            if (rhs != null && rhs.m_calculator != null)
                lock (rhs.m_calculatorLock)
                    m_calculator = (FXOptionCalcBarrierEuropeanPutWindowDownIn)rhs.m_calculator.Clone();
            else
                m_calculator = new FXOptionCalcBarrierEuropeanPutWindowDownIn();
        }

        #endregion

        #region Data serialization

        /// <summary>
        /// Writes the state through SaveBinaryWriter with a fixed integer argument for this class.
        /// </summary>
        override internal void WriteBinaryState(System.IO.BinaryWriter wr) => SaveBinaryWriter(wr, 502938477);

        #endregion

        #region Private methods

        private string Fmt_get_Barrier()
        {
            // Uses invariant culture with PriceDecimalDigits decimals, so a barrier of 1.2 with 4
            // digits gives "1.2000".
            return LowerBarrier.ToString("F" + PriceDecimalDigits, System.Globalization.CultureInfo.InvariantCulture);
        }
        private string Fmt_get_BarrierType()
        {
            return LowerBarrierType.ToString();
        }
        private object Get_Barrier()
        {
            return LowerBarrier;
        }
        private object Get_BarrierType()
        {
            return LowerBarrierType;
        }

        private string Fmt_get_WindowStartDate()
        {
            // An unset date gives an empty string. WindowStartDate is read twice, and each read
            // takes the calculator lock separately.
            return WindowStartDate != DateTime.MinValue ? WindowStartDate.ToString(Underlying.DateFormat) : string.Empty;
        }
        private string Fmt_get_WindowEndDate()
        {
            // Same scheme as the start date: MinValue formats as empty, otherwise the underlying's
            // date format is used.
            return WindowEndDate != DateTime.MinValue ? WindowEndDate.ToString(Underlying.DateFormat) : string.Empty;
        }
        private object Get_WindowStartDate()
        {
            return WindowStartDate;
        }
        private object Get_WindowEndDate()
        {
            return WindowEndDate;
        }

        #endregion
    }
}
