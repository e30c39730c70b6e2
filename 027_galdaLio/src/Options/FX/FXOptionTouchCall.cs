/*
 * Represents an FX touch call option as a security, with a touch-call calculator whose vanna-volga
 * inputs are refreshed whenever the underlying is set. The Underlying setter looks up the pair's
 * volatility term structure and writes the ATM, 25-delta risk-reversal and butterfly mid quotes
 * into that calculator under m_calculatorLock. The copy constructor takes the same lock while
 * cloning the source calculator. InitDynamicProperties swaps the base class's barrier and payout
 * entries for touch-specific getters and formatters.
 */
using System;
using System.Collections.Generic;

using System.IO;

using DataFeed;
using galdaLio.Underlyings;
using System.Globalization;
using galdaLio.Resources;

namespace galdaLio.Options.FX
{
    public partial class FXOptionTouchCall: FXOptionCall
    {
        #region Properties

        /// <summary>
        /// The base value is stored first. Volatility loading is skipped when the value is null or
        /// no calculator exists yet.
        /// </summary>
        public override Underlying Underlying
        {
            get
            {
                return base.Underlying;
            }
            set
            {
                base.Underlying = value;

                if (value == null)
                    return;

                if (m_calculator == null)
                    return;

                var ts = (elbeRen.FXVolatilityTermStructure)FXOptionTouchPutWindow.GetVolatilityTermStructure(UnderlyingCommodity.ResolveIdentifier(new elbeRen.FXPairIdentifier(value.Name), 125, 35), true, 'ϔ', 'η');
                if (ts != null)
                {
                    // If no calculation has run yet (MinValue), the current time is used as the
                    // analysis date.
                    var analysisDate = m_lastCalcAnalysisDate;
                    if (analysisDate == DateTime.MinValue)
                        analysisDate = DateTime.Now;

                    // Time to expiry in years on a 365-day basis; for example, 73 days gives 0.2.
                    // The result is negative once expiry has passed.
                    var t = (ExpiryDate - analysisDate).TotalDays / 365d;
                    var vols = FXOptionEuropeanCallBarrierUpIn.FindVolatilityTerm(ts, t, 63, 't');
                    // A null result or any other type leaves the calculator's volatilities
                    // unchanged.
                    if (vols is elbeRen.FX.VolatilityTerm)
                    {
                        // All three quotes are written under the same lock, so a clone taken in
                        // the copy constructor never sees a partial update.
                        lock (m_calculatorLock)
                        {
                            m_calculator.VannaVolgaATMVolatility = vols.ATM.Mid;
                            m_calculator.VannaVolgaRiskReversal25Volatility = vols.RR25.Mid;
                            m_calculator.VannaVolgaButterfly25Volatility = vols.BF25.Mid;
                        }
                    }
                }
            }
        }
        #endregion

        #region Constructor/destructor

        protected override void InitDynamicProperties()
        {
            // Both maps are created lazily. The Count check makes repeat calls return early, so
            // Add is never asked to insert a key twice.
            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();

            if (m_formattedPropertiesMap.Count > 0)
                return;

            base.InitDynamicProperties();

            // These entries are removed before being re-added because Dictionary.Add throws on an
            // existing key.
            m_formattedPropertiesMap.Remove(Properties.Barrier);
            m_formattedPropertiesMap.Remove(Properties.BarrierType);

            m_formattedPropertiesMap.Remove(Properties.ExoticPayout);
            m_formattedPropertiesMap.Remove(Properties.ExoticPayout_AssetCurrency);

            m_propertiesMap.Remove(Properties.Barrier);
            m_propertiesMap.Remove(Properties.BarrierType);

            m_propertiesMap.Remove(Properties.ExoticPayout);
            m_propertiesMap.Remove(Properties.ExoticPayout_AssetCurrency);

            m_propertiesMap.Add(Properties.Barrier, () => UpperBarrier);
            m_propertiesMap.Add(Properties.BarrierType, () => ExoticType);

            m_propertiesMap.Add(Properties.ExoticPayout, () => ExoticPayout);
            m_propertiesMap.Add(Properties.ExoticPayout_AssetCurrency, () => ExoticPayout_AssetCurrency);

            m_formattedPropertiesMap.Add(Properties.Barrier, GetUpperBarrier);
            m_formattedPropertiesMap.Add(Properties.BarrierType, GetExoticType);

            m_formattedPropertiesMap.Add(Properties.ExoticPayout, () => GetStrategyCurrencyString(ExoticPayout));
            // The asset-currency payout is shown as the amount followed by the currency symbol.
            m_formattedPropertiesMap.Add(Properties.ExoticPayout_AssetCurrency, () => String.Format("{0} {1}", ExoticPayout_AssetCurrency, CurrencySymbol));
        }

        public FXOptionTouchCall() : base()
        {
            m_securityType = SecurityType.FX_OPTION_TOUCH_CALL;
            this.ExoticType = elbeRen.ExoticType.TOUCH;
            this.m_calculator = new elbeRen.FXOptionCalcTouchCall();
        }

        public FXOptionTouchCall(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_TOUCH_CALL;
            this.ExoticType = elbeRen.ExoticType.TOUCH;
            this.m_calculator = new elbeRen.FXOptionCalcTouchCall();
        }

        /// <summary>
        /// The source calculator is cloned while its lock is held. If Clone returns some other
        /// type, 'as' leaves m_calculator null.
        /// </summary>
        public FXOptionTouchCall(FXOptionTouchCall rhs): base(rhs)
        {
            m_securityType = SecurityType.FX_OPTION_TOUCH_CALL;
            this.ExoticType = elbeRen.ExoticType.TOUCH;
            if (rhs != null && rhs.m_calculator != null)
            {
                lock (rhs.m_calculatorLock)
                {
                    m_calculator = rhs.m_calculator.Clone() as elbeRen.FXOptionCalcTouchCall;
                }
            }
            else
            {
                this.m_calculator = new elbeRen.FXOptionCalcTouchCall();
            }
        }
        #endregion

        internal override void WriteBinaryState(BinaryWriter bw)
        {
            // Serialization is delegated to SaveBinaryWriter, tagged with this class's fixed
            // integer.
            SaveBinaryWriter(bw, 389905303);
        }

        #region Backing for Dynamic Properties

        private string GetUpperBarrier()
        {
            // Shows up to PriceDecimalDigits + 1 decimals with trailing zeros dropped. For
            // example, with 4 digits the format is "0.#####", so 1.23450 prints as "1.2345".
            // Invariant culture keeps '.' as the separator.
            return UpperBarrier.ToString("0." + new String('#', PriceDecimalDigits + 1), CultureInfo.InvariantCulture);
        }

        private string GetExoticType()
        {
            return ExoticType.ToString();
        }
        #endregion
    }
}
