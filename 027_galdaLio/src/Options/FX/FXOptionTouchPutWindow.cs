/*
 * Models a windowed touch put on a currency pair whose window dates and Vanna-Volga volatility
 * inputs live in an option calculator held in m_calculator and guarded by m_calculatorLock.
 * InitDynamicProperties builds two lookup tables that map security property keys to lazy getters,
 * one for raw values and one for formatted text. It overrides the base entries for barrier, payout
 * and window dates. Setting Underlying looks up the pair's volatility term structure and pushes
 * the ATM, 25-delta risk reversal and butterfly mid volatilities into the calculator. Each
 * constructor sets the security type, the TOUCH exotic type and a calculator, either new or cloned
 * from the source option.
 */
using elbeRen.FX.Binary;
using System;
using System.Collections.Generic;

using elbeRen;
using elbeRen.FX;
using elbeRen;

using DataFeed;

namespace galdaLio.Options.FX
{
    /// <summary>
    /// Валютный касательный Put опцион с окном.
    /// </summary>
    public partial class FXOptionTouchPutWindow : FXOptionPut
    {
        /// <summary>
        /// Инициализация свойств, требующих инициализации при создании и при копировании.
        /// </summary>
        protected override void InitDynamicProperties()
        {
            // Either map may still be null here, so each is created on demand before it is used.
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<galdaLio.Security.Properties, Func<string>>();
            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<galdaLio.Security.Properties, Func<object>>();
            // A non-empty formatted map means the tables were already built, so later calls return
            // at once and neither the base nor this override fills them twice.
            if (m_formattedPropertiesMap.Count > 0)
                return;

            // The base fills both maps first, so the entries below replace the base's getters for
            // the same keys.
            base.InitDynamicProperties();

            // Each key is removed before it is added because Dictionary.Add throws on an existing
            // key; Remove on an absent key just returns false.
            this.m_formattedPropertiesMap.Remove(galdaLio.Security.Properties.Barrier);
            this.m_formattedPropertiesMap.Remove(galdaLio.Security.Properties.BarrierType);
            m_formattedPropertiesMap.Remove(galdaLio.Security.Properties.ExoticPayout);
            m_formattedPropertiesMap.Remove(galdaLio.Security.Properties.ExoticPayout_AssetCurrency);

            m_propertiesMap.Remove(galdaLio.Security.Properties.Barrier);
            m_propertiesMap.Remove(galdaLio.Security.Properties.BarrierType);
            m_propertiesMap.Remove(galdaLio.Security.Properties.ExoticPayout);
            m_propertiesMap.Remove(galdaLio.Security.Properties.ExoticPayout_AssetCurrency);

            // Barrier reports LowerBarrier with one more decimal than the price, using invariant
            // culture; for example, PriceDecimalDigits 4 gives format "F5" and text such as
            // "1.23456".
            this.m_formattedPropertiesMap.Add(galdaLio.Security.Properties.Barrier, () => LowerBarrier.ToString("F" + (PriceDecimalDigits + 1).ToString(), System.Globalization.CultureInfo.InvariantCulture));
            this.m_formattedPropertiesMap.Add(galdaLio.Security.Properties.BarrierType, () => ExoticType.ToString());
            // The lambdas are evaluated at each lookup, so the text reflects current values and
            // not those at build time.
            m_formattedPropertiesMap.Add(galdaLio.Security.Properties.ExoticPayout, () => GetStrategyCurrencyString(ExoticPayout));
            m_formattedPropertiesMap.Add(galdaLio.Security.Properties.ExoticPayout_AssetCurrency, () => calneVo.Extensions.ToCurrencyString(this.ExoticPayout_AssetCurrency, this.CurrencySymbol));
            m_propertiesMap.Add(galdaLio.Security.Properties.Barrier, () => LowerBarrier);
            m_propertiesMap.Add(galdaLio.Security.Properties.BarrierType, () => ExoticType);
            m_propertiesMap.Add(galdaLio.Security.Properties.ExoticPayout, () => this.ExoticPayout);
            m_propertiesMap.Add(galdaLio.Security.Properties.ExoticPayout_AssetCurrency, () => this.ExoticPayout_AssetCurrency);

            // The window dates get the same remove-then-add treatment so they replace whatever the
            // base registered.
            m_formattedPropertiesMap.Remove(galdaLio.Security.Properties.WindowStartDate);
            m_formattedPropertiesMap.Remove(galdaLio.Security.Properties.WindowEndDate);
            m_propertiesMap.Remove(galdaLio.Security.Properties.WindowStartDate);
            m_propertiesMap.Remove(galdaLio.Security.Properties.WindowEndDate);

            this.m_formattedPropertiesMap.Add(galdaLio.Security.Properties.WindowStartDate, () => WindowStartDate.ToString(Security.ValueFormat.DATE));
            // An unset end date (DateTime.MinValue) shows as empty text, while the start date is
            // always formatted, even when it is MinValue.
            this.m_formattedPropertiesMap.Add(galdaLio.Security.Properties.WindowEndDate, () => WindowEndDate == DateTime.MinValue ? string.Empty : WindowEndDate.ToString("d"));
            m_propertiesMap.Add(Security.Properties.WindowStartDate, () => WindowStartDate);
            m_propertiesMap.Add(Security.Properties.WindowEndDate, () => WindowEndDate);
        }

        /// <summary>
        /// Начальная дата окна опциона.
        /// </summary>
        public override System.DateTime WindowStartDate 
        { 
            get 
            {
                // Reads go through the lock so the calculator is not read while another thread
                // changes it under the same lock.
                lock (m_calculatorLock)
                {
                    elbeRen.OptionCalc tmp = m_calculator;
                    return tmp == null ? DateTime.MinValue : tmp.WindowStartDate; 
                }
            }
            set
            {
                // The null check runs outside the lock; with no calculator the assigned date is
                // silently dropped, and the getter then returns MinValue.
                if (m_calculator != null)
                {
                    lock (m_calculatorLock)
                    {
                        m_calculator.WindowStartDate = value;
                    }
                }
            }
        }
        /// <summary>
        /// Конечная дата окна опциона.
        /// </summary>
        public override System.DateTime WindowEndDate 
        { 
            get 
            {
                lock (m_calculatorLock)
                {
                    elbeRen.OptionCalc tmp = m_calculator;
                    return tmp == null ? DateTime.MinValue : tmp.WindowEndDate; 
                }
            }
            set
            {
                // Same as the start date: without a calculator the value is discarded.
                if (m_calculator != null)
                {
                    lock (m_calculatorLock)
                    {
                        m_calculator.WindowEndDate = value;
                    }
                }
            }
        }
        /// <summary>
        /// Базовый актив опциона. При установке обновляет параметры волатильности Vanna-Volga калькулятора.
        /// </summary>
        public override galdaLio.Underlyings.Underlying Underlying
        {
            get
            {
                return base.Underlying;
            }
            set
            {
                base.Underlying = value;

                // Volatility is refreshed only when both a new underlying and a calculator exist;
                // otherwise only the base setter runs.
                if (value != null && m_calculator != null)
                {
                    // The volatility source is looked up by the pair identifier built from the
                    // underlying's name, and anything that is not a term structure is ignored.
                    object maybeFXVolatility = elbeRen.FXVolatilityTermStructure.GetInstance(new elbeRen.FXPairIdentifier(value.Name).ToString(), true);

                    if (maybeFXVolatility is elbeRen.FXVolatilityTermStructure)
                    {
                        // Time to expiry is measured from the last analysis date, or from the
                        // current time if no analysis has run yet.
                        DateTime lastCalcDate = m_lastCalcAnalysisDate != DateTime.MinValue ? m_lastCalcAnalysisDate : DateTime.Now;
                        // Years use a 365-day count; for example, 73 days to expiry gives 0.2
                        // years.
                        double expiryYears = (ExpiryDate - lastCalcDate).TotalDays / 365;
                        var volAccess = 
                            (maybeFXVolatility as
                            elbeRen.FXVolatilityTermStructure).GetVolatilityTermByExpiry(expiryYears);

                        // If no volatility term exists for that maturity, the calculator keeps its
                        // previous Vanna-Volga inputs.
                        if (volAccess is elbeRen.FX.VolatilityTerm)
                        {
                            var vol = volAccess;

                            // All three mid volatilities are written under a single lock, so a
                            // reader holding the lock never sees a mix of old and new values.
                            lock (m_calculatorLock)
                            {
                                m_calculator.VannaVolgaATMVolatility = vol.ATM.Mid;
                                m_calculator.VannaVolgaRiskReversal25Volatility = vol.RR25.Mid;
                                m_calculator.VannaVolgaButterfly25Volatility = vol.BF25.Mid;
                            }
                        }
                    }
                }    
            }
        }

        /// <summary>
        /// По умолчанию создает объект "TouchPut" опцион.
        /// </summary>
        public FXOptionTouchPutWindow()
        {
            m_securityType = SecurityType.FX_OPTION_TOUCH_PUT_WINDOW;
            ExoticType = ExoticType.TOUCH;
            // Each instance owns its own calculator, which the window-date properties above read
            // and write.
            m_calculator = new FXOptionCalcTouchPutWindow();
        }
        /// <summary>
        /// Создает объект "TouchPut" опцион из переданных параметров.
        /// </summary>
        /// <param name="df">Источник данных.</param>
        /// <param name="ss">Идентификатор инструмента.</param>
        public FXOptionTouchPutWindow(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_TOUCH_PUT_WINDOW;
            ExoticType = ExoticType.TOUCH;
            m_calculator = new FXOptionCalcTouchPutWindow();
        }
        /// <summary>
        /// Конструктор копирования TouchPutWindow опциона.
        /// </summary>
        /// <param name="rhs">Опцион, который копируется в создавемый.</param>
        public FXOptionTouchPutWindow(FXOptionTouchPutWindow rhs) : base(rhs)
        {
            m_securityType = SecurityType.FX_OPTION_TOUCH_PUT_WINDOW;
            ExoticType = ExoticType.TOUCH;
            
            // The source calculator is cloned while the source's lock is held, so it cannot change
            // during the copy; a null source or calculator falls back to a fresh calculator.
            if (rhs != null && rhs.m_calculator != null)
            {
                lock (rhs.m_calculatorLock)
                    m_calculator = rhs.m_calculator.Clone();
            }
            else
            {
                m_calculator = new FXOptionCalcTouchPutWindow();
            }
        }

        /// <summary>
        /// Сохраняет параметры опциона в BinaryWriter.
        /// </summary>
        /// <param name="writer">Поток данных, в который будут записаны все параметры инструмента.</param>
        internal override void WriteBinaryState(System.IO.BinaryWriter writer)
        {
            // Writing is delegated to SaveBinaryWriter, which receives the writer together with a
            // fixed integer.
            SaveBinaryWriter(writer, 139336455);
        }
    }
}
