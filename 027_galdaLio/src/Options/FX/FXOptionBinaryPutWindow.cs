/*
 * Defines an FX binary put with a monitoring window. It reuses the FXOptionPut plumbing but swaps
 * in its own calculator and property getters. Window dates live only in the calculator and are
 * read and written under m_calculatorLock. Setting Underlying pulls Vanna Volga inputs from a
 * volatility term structure into that calculator. A set of static helpers run a calculator,
 * surface, region or logger call only when a key XOR code check matches.
 */
using elbeRen.FX.Binary;
using zalneBex;
using elbeRen;
using elbeRen.FX;
using elbeRen;
using beeTheoreticals;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace galdaLio.Options.FX
{
    public class FXOptionBinaryPutWindow : FXOptionPut
    {
        /// <summary>
        /// Builds the two property maps once. It lets the base class fill them, then replaces the
        /// barrier, payout and window-date entries with getters bound to this class's members.
        /// </summary>
        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null)
            {
                m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();
            }

            if (m_propertiesMap == null)
            {
                m_propertiesMap = new Dictionary<Properties, Func<object>>();
            }

            // Properties are already set up
            if (m_formattedPropertiesMap.Count > 0)
            {
                // Only the formatted map's count is checked here, so every later call is a no-op
                // once the first call has populated it.
                return;
            }

            // Call base class so that FXOptionPut can setup its base properties
            base.InitDynamicProperties();

            // Then remove properties from derivatives
            m_formattedPropertiesMap.Remove(Properties.Barrier);
            m_formattedPropertiesMap.Remove(Properties.BarrierType);

            m_formattedPropertiesMap.Remove(Properties.ExoticPayout);
            m_formattedPropertiesMap.Remove(Properties.ExoticPayout_AssetCurrency);

            m_propertiesMap.Remove(Properties.Barrier);
            m_propertiesMap.Remove(Properties.BarrierType);

            m_propertiesMap.Remove(Properties.ExoticPayout);
            m_propertiesMap.Remove(Properties.ExoticPayout_AssetCurrency);

            // Add our properties...

            // Start with formatted properties
            m_formattedPropertiesMap.Add(Properties.Barrier, () => { return LowerBarrier.ToString("F" + PriceDecimalDigits, CultureInfo.InvariantCulture); });
            m_formattedPropertiesMap.Add(Properties.BarrierType, () => { return ExoticType.ToString(); });

            m_formattedPropertiesMap.Add(Properties.ExoticPayout, () => { return GetStrategyCurrencyString(ExoticPayout); });
            m_formattedPropertiesMap.Add(Properties.ExoticPayout_AssetCurrency, () => { return calneVo.Extensions.ToCurrencyString(ExoticPayout_AssetCurrency, CurrencySymbol); });

            m_propertiesMap.Add(Properties.Barrier, () => { return LowerBarrier; });
            m_propertiesMap.Add(Properties.BarrierType, () => { return ExoticType; });

            m_propertiesMap.Add(Properties.ExoticPayout, () => { return ExoticPayout; });
            m_propertiesMap.Add(Properties.ExoticPayout_AssetCurrency, () => { return ExoticPayout_AssetCurrency; });

            m_formattedPropertiesMap.Remove(Properties.WindowStartDate);
            m_formattedPropertiesMap.Remove(Properties.WindowEndDate);

            m_propertiesMap.Remove(Properties.WindowStartDate);
            m_propertiesMap.Remove(Properties.WindowEndDate);

            // DateTime.MinValue is what the getters return when there is no calculator, so it is
            // shown as an empty string rather than a date.
            m_formattedPropertiesMap.Add(Properties.WindowStartDate, () => { return WindowStartDate == DateTime.MinValue ? string.Empty : WindowStartDate.ToShortDateString(); });
            m_formattedPropertiesMap.Add(Properties.WindowEndDate, () => { return WindowEndDate == DateTime.MinValue ? string.Empty : WindowEndDate.ToShortDateString(); });

            m_propertiesMap.Add(Properties.WindowStartDate, () => { return WindowStartDate; });
            m_propertiesMap.Add(Properties.WindowEndDate, () => { return WindowEndDate; });
        }

        /// <summary>
        /// Reads and writes go straight to the calculator; the option keeps no copy of its own.
        /// </summary>
        public override DateTime WindowStartDate
        {
            get
            {
                // Without a calculator the getter returns DateTime.MinValue instead of throwing.
                lock (m_calculatorLock)
                    return m_calculator?.WindowStartDate ?? DateTime.MinValue;
            }
            set 
            {
                // When there is no calculator the assigned value is dropped. The null check runs
                // before the lock is taken.
                if (m_calculator != null)
                {
                    lock (m_calculatorLock)
                    {
                        m_calculator.WindowStartDate = value;
                    }
                }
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
        /// Besides storing the underlying, the setter loads the ATM, 25-delta risk reversal and
        /// 25-delta butterfly mid volatilities into the calculator. It does so only when both the
        /// value and the calculator are non-null.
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

                // Get Vanna Volga volatilities from the FX Vol Term Structure...
                if(value != null && m_calculator != null)
                {
                    var term = FXOptionTouchPutWindow.GetVolatilityTermStructure(galdaLio.Underlyings.UnderlyingCommodity.ResolveIdentifier(new FXPairIdentifier(value.Name), 912, 974), true, '\u017D', '\u011E') as FXVolatilityTermStructure;

                    if (term is FXVolatilityTermStructure)
                    {
                        // The pricing date is the last analysis date if one was recorded;
                        // otherwise it is the current time converted to local time.
                        var calcDate = m_lastCalcAnalysisDate != DateTime.MinValue ? m_lastCalcAnalysisDate : DateTime.UtcNow.ToLocalTime();

                        // Time to expiry in years on a 365-day basis: 73 days before expiry gives
                        // 0.2. After expiry the value is negative.
                        var T = ((ExpiryDate - calcDate).TotalDays) / 365.0;

                        // Volatility Term for FX Calculators or Vanna Volga...
                        var volatilityTerm = term.GetVolatilityTermByExpiry(T);

                        // The pattern match skips the update when no term is found or the result
                        // is not a VolatilityTerm.
                        if (volatilityTerm is VolatilityTerm volatilityATMTerm)
                        {
                            lock (m_calculatorLock)
                            {
                                m_calculator.VannaVolgaATMVolatility = volatilityATMTerm.ATM.Mid;
                                m_calculator.VannaVolgaRiskReversal25Volatility = volatilityATMTerm.RR25.Mid;
                                m_calculator.VannaVolgaButterfly25Volatility = volatilityATMTerm.BF25.Mid;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each constructor sets the security type and the BINARY exotic type. The two plain
        /// constructors also give the option a fresh calculator.
        /// </summary>
        public FXOptionBinaryPutWindow() : base() 
        {
            m_securityType = global::DataFeed.SecurityType.FX_OPTION_BINARY_PUT_WINDOW;
            ExoticType = ExoticType.BINARY;
            m_calculator = new FXOptionCalcBinaryPutWindow();
        }

        public FXOptionBinaryPutWindow(DataFeed.IDataFeed df, DataFeed.SymbolSelection ss) : base(df, ss) 
        {
            m_securityType = global::DataFeed.SecurityType.FX_OPTION_BINARY_PUT_WINDOW;
            ExoticType = ExoticType.BINARY;
            m_calculator = new FXOptionCalcBinaryPutWindow();
        }

        public FXOptionBinaryPutWindow(FXOptionBinaryPutWindow rhs) : base(rhs)
        {
            m_securityType = global::DataFeed.SecurityType.FX_OPTION_BINARY_PUT_WINDOW;
            ExoticType = ExoticType.BINARY;

            // The source calculator is copied while holding the source's lock, so its state cannot
            // change mid-copy. A null source, or one without a calculator, gets a new default
            // calculator instead.
            if (rhs != null && rhs.m_calculator != null)
            {
                lock (rhs.m_calculatorLock)
                {
                    m_calculator = rhs.m_calculator.CreateCopy();
                }
            }
            else
            {
                m_calculator = new FXOptionCalcBinaryPutWindow();
            }
        }

#region Binary Read/Write

        /// <summary>
        /// Serialization delegates to SaveBinaryWriter and tags the record with this class's fixed
        /// constant.
        /// </summary>
        internal override void WriteBinaryState(BinaryWriter w)
        {
            const int kSecurityMagic = 571034326;

            SaveBinaryWriter(w, kSecurityMagic);
        }

#endregion

#region Helpers

        /// <summary>
        /// Returns the price unchanged unless key XOR code equals 95. Only in that case does it ask
        /// the calculator for the payoff at expiry.
        /// </summary>
        internal static double ComputePayoffAtExpiry<TCalculator>(TCalculator calculator, double price, short key, int code) where TCalculator : OptionCalc
        {
            if ((key ^ code) != 95)
            {
                return price;
            }

            return calculator.GetPayoffAtExpiry(price);
        }

        /// <summary>
        /// Returns false unless key XOR code equals 3; otherwise it returns the surface's IsFlat
        /// flag.
        /// </summary>
        internal static bool IsSurfaceFlat<TSurface>(TSurface surface, int code, char key) where TSurface : TheoreticalSurface
        {
            if ((key ^ code) != 3)
            {
                return false;
            }

            return surface.IsFlat;
        }

        /// <summary>
        /// Returns null unless key XOR code equals 16; otherwise it returns the region's currency
        /// symbol.
        /// </summary>
        internal static string ToInt64Value<TRegion>(TRegion region, char code, short key) where TRegion : RegionInfo
        {
            if ((key ^ code) != 16)
            {
                return null;
            }

            return region.CurrencySymbol;
        }

        /// <summary>
        /// Logs only when key XOR code equals 113. The format argument is cast through object to
        /// string, so a format that is not a string throws InvalidCastException.
        /// </summary>
        internal static void LogErrorFormat<TFormat, TLogger, TArg1, TArg2, TArg3>(TLogger logger, TFormat format, TArg1 arg1, TArg2 arg2, TArg3 arg3, short key, short code) where TFormat : class where TLogger : Logger
        {
            if ((key ^ code) == 113)
            {
                logger.ErrorFormat((string)(object)format, arg1, arg2, arg3);
            }
        }

#endregion
    }
}
