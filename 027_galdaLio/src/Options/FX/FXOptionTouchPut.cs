/*
 * Models an FX touch put option whose barrier is read from LowerBarrier and whose payout comes
 * from the ExoticPayout values. Assigning an underlying looks up that currency pair's volatility
 * term structure. The term nearest the option's time to expiry then supplies ATM, 25-delta risk
 * reversal and 25-delta butterfly mid volatilities to the pricing calculator, under
 * m_calculatorLock. InitDynamicProperties swaps the base class's barrier and payout accessors for
 * this type's own formatted-string and raw-value getters. Every constructor sets the security
 * type, sets ExoticType to TOUCH and gives the instance its own FXOptionCalcTouchPut calculator,
 * copied from the source in the copy constructor.
 */
namespace galdaLio.Options.FX
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using elbeRen;
    using elbeRen.FX;
    using DataFeed;
    using galdaLio.Options;

    public partial class FXOptionTouchPut : FXOptionPut
    {
        /// <summary>
        /// Gets/sets underlying security.
        /// </summary>
        public override Underlyings.Underlying Underlying
        {
            get
            {
                return base.Underlying;
            }
            set
            {
                // The base setter runs first, so the underlying is stored even when no calculator
                // exists or no volatility data is found.
                base.Underlying = value;
                if (value != null && m_calculator != null)
                {
                    // Looks up the volatility term structure for the currency pair named by the
                    // underlying; a null result leaves the calculator's volatilities unchanged.
                    FXVolatilityTermStructure fxVolatilityTermStructure = (FXVolatilityTermStructure)FXOptionTouchPutWindow.GetVolatilityTermStructure(Underlyings.UnderlyingCommodity.ResolveIdentifier(new FXPairIdentifier(value.Name), 739, 701), true, '\u02F5', '\u0296');
                    if (fxVolatilityTermStructure != null)
                    {
                        // DateTime.MinValue means no earlier calculation recorded a date, so the
                        // security-wide calculation analysis date is used instead.
                        DateTime analysisDate = m_lastCalcAnalysisDate;
                        if (analysisDate == DateTime.MinValue)
                        {
                            analysisDate = Security.GetCalculationAnalysisDate();
                        }
                        TimeSpan timeSpan = ExpiryDate - analysisDate;
                        // The expiry gap from the analysis date becomes the time value used to
                        // choose a term from the structure.
                        double timeToExpiryInt = FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref timeSpan, 791, '\u0325') / 365.0;
                        // The type pattern also fails on null, so the calculator is updated only
                        // when a matching VolatilityTerm is returned.
                        if (FXOptionEuropeanCallBarrierUpIn.FindVolatilityTerm(fxVolatilityTermStructure, timeToExpiryInt, 501, '\u01BE') is VolatilityTerm volatilityTerm)
                        {
                            object calculatorLock = m_calculatorLock;
                            bool lockTaken = false;
                            try
                            {
                                // Holding the calculator lock makes the three smile inputs change
                                // together for any other code that holds the same lock.
                                Monitor.Enter(calculatorLock, ref lockTaken);
                                m_calculator.VannaVolgaATMVolatility = volatilityTerm.ATM.Mid;
                                m_calculator.VannaVolgaRiskReversal25Volatility = volatilityTerm.RR25.Mid;
                                m_calculator.VannaVolgaButterfly25Volatility = volatilityTerm.BF25.Mid;
                            }
                            finally
                            {
                                if (lockTaken)
                                {
                                    Monitor.Exit(calculatorLock);
                                }
                            }
                        }
                    }
                }
            }
        }

        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null)
            {
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
            }

            if (m_propertiesMap == null)
            {
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
            }

            // A non-empty formatted map means setup already ran, so repeated calls return here and
            // register nothing twice.
            if (m_formattedPropertiesMap.Count > 0)
            {
                return;
            }

            base.InitDynamicProperties();
            // The base class may already have registered these keys, and Dictionary.Add throws on
            // a duplicate key, so they are removed before this type's getters are added.
            m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
            m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);
            m_formattedPropertiesMap.Remove(Security.Properties.ExoticPayout);
            m_formattedPropertiesMap.Remove(Security.Properties.ExoticPayout_AssetCurrency);
            m_propertiesMap.Remove(Security.Properties.Barrier);
            m_propertiesMap.Remove(Security.Properties.BarrierType);
            m_propertiesMap.Remove(Security.Properties.ExoticPayout);
            m_propertiesMap.Remove(Security.Properties.ExoticPayout_AssetCurrency);

            m_formattedPropertiesMap.Add(Security.Properties.Barrier, _getBarrier);
            m_formattedPropertiesMap.Add(Security.Properties.BarrierType, _getBarrierBound);
            m_formattedPropertiesMap.Add(Security.Properties.ExoticPayout, _getPayout);
            m_formattedPropertiesMap.Add(Security.Properties.ExoticPayout_AssetCurrency, _getPayout_AssetCurrency);

            m_propertiesMap.Add(Security.Properties.Barrier, _getBarrier_MField);
            m_propertiesMap.Add(Security.Properties.BarrierType, _getBarrierBound_MField);
            m_propertiesMap.Add(Security.Properties.ExoticPayout, _getPayout_MField);
            m_propertiesMap.Add(Security.Properties.ExoticPayout_AssetCurrency, _getPayout_AssetCurrency_MField);
        }

        /// <summary>
        /// Initializes class.
        /// </summary>
        public FXOptionTouchPut()
        {
            m_securityType = SecurityType.FX_OPTION_TOUCH_PUT;
            ExoticType = ExoticType.TOUCH;
            // Each instance owns a fresh calculator; the Underlying setter later loads
            // volatilities into it.
            m_calculator = new FXOptionCalcTouchPut();
        }

        /// <summary>
        ///   <para>
        ///   Initializes class.
        /// </para>
        /// </summary>
        /// <param name="df">
        ///   <para>
        ///   Reference to data feed that will be used to access market data.
        /// </para>
        /// </param>
        /// <param name="ss">
        ///   <para>
        ///   <see cref="T:DataFeed.SymbolSelection" /> object that describes a contract to be downloaded.
        /// </para>
        /// </param>
        public FXOptionTouchPut(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_TOUCH_PUT;
            ExoticType = ExoticType.TOUCH;
            m_calculator = new FXOptionCalcTouchPut();
        }

        /// <summary>
        /// Initializes new instance of the class as a copy of existing instance.
        /// </summary>
        /// <param name="rhs"> </param>
        public FXOptionTouchPut(FXOptionTouchPut rhs)
            : base(rhs)
        {
            m_securityType = SecurityType.FX_OPTION_TOUCH_PUT;
            ExoticType = ExoticType.TOUCH;
            // The source's lock is held while cloning its calculator so the copy is not taken
            // halfway through a volatility update; without a source calculator a new default one
            // is created.
            if (rhs != null && rhs.m_calculator != null)
            {
                object calculatorLock = rhs.m_calculatorLock;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(calculatorLock, ref lockTaken);
                    m_calculator = rhs.m_calculator.CreateCopy();
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(calculatorLock);
                    }
                }
            }
            else
            {
                m_calculator = new FXOptionCalcTouchPut();
            }
        }

        internal override void WriteBinaryState(BinaryWriter wr)
        {
            // Serialization is delegated to SaveBinaryWriter with this type's fixed integer
            // argument.
            SaveBinaryWriter(wr, 670639096);
        }

        private string _getBarrier()
        {
            // Builds a format with thousands separators and one optional digit more than
            // PriceDecimalDigits; with PriceDecimalDigits 4 the format is "#,##0.#####", so 1234.5
            // prints as "1,234.5" because '#' drops trailing zeros.
            object obj = "#,##0";
            if (PriceDecimalDigits > 0)
            {
                obj = obj + "." + new string('#', PriceDecimalDigits + 1);
            }

            // Invariant culture keeps the separators fixed to comma and point whatever the
            // machine's locale.
            return LowerBarrier.ToString(obj as string, CultureInfo.InvariantCulture);
        }

        private string _getBarrierBound()
        {
            // The barrier type column shows the exotic type name, which the constructors set to
            // TOUCH.
            return ExoticType.ToString();
        }

        private string _getPayout()
        {
            return GetStrategyCurrencyString(ExoticPayout);
        }

        private string _getPayout_AssetCurrency()
        {
            // Unlike _getPayout, this formats the asset-currency payout with the instance's
            // CurrencySymbol.
            return FXOptionFendetixBlackScholesCall.FormatCurrency(ExoticPayout_AssetCurrency, CurrencySymbol, 118, 'L');
        }

        /// <summary>
        /// These getters return raw values for m_propertiesMap, mirroring the formatted getters
        /// above.
        /// </summary>
        private object _getBarrier_MField()
        {
            return LowerBarrier;
        }

        private object _getBarrierBound_MField()
        {
            return ExoticType;
        }

        private object _getPayout_MField()
        {
            return ExoticPayout;
        }

        private object _getPayout_AssetCurrency_MField()
        {
            return ExoticPayout_AssetCurrency;
        }

        [System.Security.SecuritySafeCritical]
        static FXOptionTouchPut()
        {
            // Runs once before the type is first used, so the resolver is registered before any
            // instance or static member is reached.
            FXOptionBinaryCall.EnsureResolverRegistered();
        }

        /// <summary>
        /// Internal method. Delay progress for the specified time.
        /// </summary>
        /// <param name="millisecondsTimeout">
        /// <para>The milliseconds delay.</para>
        /// </param>
        /// <returns>
        /// <para>Returns any task.</para>
        /// </returns>
        [System.Security.SecuritySafeCritical]
        internal static Task DelayAsync(int millisecondsTimeout, int key1, int key2)
        {
            // The returned task completes after the given number of milliseconds.
            return Task.Delay(millisecondsTimeout);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetCurrencySymbol<T0>(T0 f, bool setToTop, char key1, short key2) where T0 : Form
        {
            // Only the form's TopMost flag changes: true keeps the form above windows that are not
            // topmost, false clears that.
            f.TopMost = setToTop;
        }

        /// <summary>
        /// Groups the selected option-chain expiries, a list of numeric values and an integer index
        /// into one mutable holder; the fields start unset.
        /// </summary>
        internal sealed class ExpirySelectionState
        {
            internal List<OptionChainTradingClassExpirySelection> ExpirySelections;
            internal List<double> Values;
            internal int Index;

            internal ExpirySelectionState()
            {
            }
        }
    }
}
