/*
 * Specializes the FX barrier call security for a window up-and-in contract by binding it to an
 * FXOptionCalcBarrierEuropeanCallWindowUpIn calculator and routing window dates and market data
 * into that calculator. Every constructor fixes the security type and sets the upper barrier type
 * to KnockIn before the calculator is created or cloned. InitDynamicProperties replaces the
 * inherited Barrier, BarrierType and window-date entries in the property maps with ones that read
 * the upper barrier and the calculator's window dates. Reads and writes of the calculator take
 * m_calculatorLock, and setting Underlying pulls vanna-volga volatility inputs from the pair's
 * volatility term structure.
 */
using elbeRen.FX.Barrier.European;
using System;
using System.Collections.Generic;
using System.Globalization;

using calneVo;
using beeCorrelation;
using zalneBex;
using elbeRen;
using beeUI;

using galdaLio.Analysis;
using galdaLio.Portfolio;
using galdaLio.WhatIf;

using ColumnsHelper = galdaLio.Resources.ColumnsHelper;
using System.IO;
using System.Text;
using elbeRen.FX;
using elbeRen;
using elbeRen;
using galdaLio.Resources;
using DataFeed;
using galdaLio.Underlyings;

namespace galdaLio.Options.FX
{
    /// <summary>
    /// Represents an fx window barrier option call up and in contract.
    /// </summary>
    public partial class FXOptionCallWindowBarrierUpIn : FXOptionCallBarrier
    {
        #region Protected Methods

        /// <summary>
        /// Builds both property maps once. If the formatted map already has entries the method
        /// returns early, so repeated calls add no duplicate keys. The base entries are built first
        /// and then selectively replaced.
        /// </summary>
        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<String>>();

            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Security.Properties, Func<Object>>();

            if (m_formattedPropertiesMap.Count > 0)
                return;

            base.InitDynamicProperties();

            // Each key is removed before it is added because Dictionary.Add throws on an existing
            // key. Remove does nothing when the base never added that key.
            m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
            m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);

            m_propertiesMap.Remove(Security.Properties.Barrier);
            m_propertiesMap.Remove(Security.Properties.BarrierType);

            // The formatted barrier starts from one resource format string. When
            // PriceDecimalDigits is positive, it appends a second resource string and
            // PriceDecimalDigits + 1 '#' placeholders, so 4 digits adds five '#'. The invariant
            // culture keeps the output independent of the machine locale.
            m_formattedPropertiesMap.Add(Security.Properties.Barrier, () =>
            {
                String format = Strings.GetString(13, typeof(Portfolio.PortfolioViewHistoryDataSettings));

                if (PriceDecimalDigits > 0)
                    format = format + Strings.GetString(7, typeof(Strategies.PayoffChartData)) + new String('#', PriceDecimalDigits + 1);

                return UpperBarrier.ToString(format, CultureInfo.InvariantCulture);
            });
            m_formattedPropertiesMap.Add(Security.Properties.BarrierType, () =>
            {
                return UpperBarrierType.ToString();
            });
            m_propertiesMap.Add(Security.Properties.Barrier, () =>
            {
                return UpperBarrier;
            });
            m_propertiesMap.Add(Security.Properties.BarrierType, () =>
            {
                return UpperBarrierType;
            });

            m_formattedPropertiesMap.Remove(Security.Properties.WindowStartDate);
            m_formattedPropertiesMap.Remove(Security.Properties.WindowEndDate);

            m_propertiesMap.Remove(Security.Properties.WindowStartDate);
            m_propertiesMap.Remove(Security.Properties.WindowEndDate);

            m_formattedPropertiesMap.Add(Security.Properties.WindowStartDate, () =>
            {
                // DateTime.MinValue is what the getter returns when there is no calculator, and it
                // is shown as an empty string rather than as a formatted date.
                if (WindowStartDate == DateTime.MinValue)
                    return String.Empty;

                return WindowStartDate.ToString(new String(Strings.GetString(8, typeof(FXOptionCallWindowBarrierUpIn)).ToCharArray()));
            });
            m_formattedPropertiesMap.Add(Security.Properties.WindowEndDate, () =>
            {
                if (WindowEndDate == DateTime.MinValue)
                    return String.Empty;

                return WindowEndDate.ToString(new String(Strings.GetString(8, typeof(FXOptionCallWindowBarrierUpIn)).ToCharArray()));
            });
            // The raw map returns the DateTime unchanged, including MinValue, so callers of this
            // map must handle the unset case themselves.
            m_propertiesMap.Add(Security.Properties.WindowStartDate, () =>
            {
                return WindowStartDate;
            });
            m_propertiesMap.Add(Security.Properties.WindowEndDate, () =>
            {
                return WindowEndDate;
            });
        }

        protected override void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();

            // After loading, the upper barrier type is reset to KnockIn, just as every
            // constructor does, so a saved value is never kept.
            m_upperBarrierType = BarrierKnockInOutEnum.KnockIn;
        }

        #endregion Protected Methods

        #region Properties

        /// <summary>
        /// The window dates are stored only in the calculator. With no calculator the getter yields
        /// DateTime.MinValue and the setter drops the value.
        /// </summary>
        public override DateTime WindowStartDate
        {
            get
            {
                lock (m_calculatorLock)
                    return m_calculator?.WindowStartDate ?? DateTime.MinValue;
            }

            set
            {
                if (m_calculator == null)
                    return;

                lock (m_calculatorLock)
                    m_calculator.WindowStartDate = value;
            }
        }

        public override DateTime WindowEndDate
        {
            get
            {
                lock (m_calculatorLock)
                    return m_calculator?.WindowEndDate ?? DateTime.MinValue;
            }

            set
            {
                if (m_calculator == null)
                    return;

                lock (m_calculatorLock)
                    m_calculator.WindowEndDate = value;
            }
        }

        public override Underlyings.Underlying Underlying
        {
            get => base.Underlying;
            // The base underlying is always updated first. The vanna-volga inputs are refreshed
            // only when the value is non-null, a calculator exists and a term structure object of
            // the expected type comes back for the pair.
            set
            {
                base.Underlying = value;

                if (value == null)
                    return;

                if (m_calculator == null)
                    return;

                Object fxnvts = elbeRen.FXVolatilityTermStructure.GetInstance(new FXPairIdentifier(value.Name).ToString(), true);

                if (!(fxnvts is FXVolatilityTermStructure))
                    return;

                // The reference date is the last analysis date when one is set, otherwise the
                // current clock time.
                DateTime now = m_lastCalcAnalysisDate == DateTime.MinValue ? DateTime.Now : m_lastCalcAnalysisDate;

                // Time to maturity is days divided by 365, so 73 days to expiry gives 0.2. An
                // expiry already past gives a negative value.
                double timeToMaturity = (ExpiryDate - now).TotalDays / 365d;

                Object tvv = ((FXVolatilityTermStructure)fxnvts).GetVolatilityTermByExpiry(timeToMaturity);

                // Only when a VolatilityTerm is returned are its ATM, RR25 and BF25 mid values
                // copied into the calculator. All three are written within one lock.
                if (tvv is VolatilityTerm)
                {
                    lock (m_calculatorLock)
                    {
                        m_calculator.VannaVolgaATMVolatility = ((VolatilityTerm)tvv).ATM.Mid;
                        m_calculator.VannaVolgaRiskReversal25Volatility = ((VolatilityTerm)tvv).RR25.Mid;
                        m_calculator.VannaVolgaButterfly25Volatility = ((VolatilityTerm)tvv).BF25.Mid;
                    }
                }
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Create a new instance of <see cref="FXOptionCallWindowBarrierUpIn"/>.
        /// </summary>
        public FXOptionCallWindowBarrierUpIn()
        {
            m_securityType = SecurityType.FX_OPTION_CALL_WINDOW_UP_IN;
            m_upperBarrierType = BarrierKnockInOutEnum.KnockIn;

            // Each instance owns a separate calculator, and it is created after the barrier type
            // is set.
            m_calculator = new FXOptionCalcBarrierEuropeanCallWindowUpIn();
        }

        /// <summary>
        /// Create a new instance of <see cref="FXOptionCallWindowBarrierUpIn"/>.
        /// </summary>
        public FXOptionCallWindowBarrierUpIn(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_CALL_WINDOW_UP_IN;
            m_upperBarrierType = BarrierKnockInOutEnum.KnockIn;

            m_calculator = new FXOptionCalcBarrierEuropeanCallWindowUpIn();
        }

        /// <summary>
        /// Create a new instance of <see cref="FXOptionCallWindowBarrierUpIn"/>.
        /// </summary>
        public FXOptionCallWindowBarrierUpIn(FXOptionCallWindowBarrierUpIn rhs) : base(rhs)
        {
            m_securityType = SecurityType.FX_OPTION_CALL_WINDOW_UP_IN;
            m_upperBarrierType = BarrierKnockInOutEnum.KnockIn;

            // The source calculator is cloned while holding the source's lock, so its state is not
            // read during an update. A null source, or one without a calculator, gets a fresh
            // calculator instead.
            if (rhs != null && rhs.m_calculator != null)
            {
                lock (rhs.m_calculatorLock)
                    m_calculator = rhs.m_calculator.Clone();
            }
            else
                m_calculator = new FXOptionCalcBarrierEuropeanCallWindowUpIn();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Writes the binary state through SaveBinaryWriter, passing the fixed integer argument
        /// this class uses.
        /// </summary>
        internal override void WriteBinaryState(BinaryWriter cw)
        {
            SaveBinaryWriter(cw, 502938476);
        }

        #endregion Methods
    }
}
