/*
 * Defines a binary FX call option on top of the plain FX call. It reuses the base class's lazily
 * built property maps, but swaps out the Barrier, BarrierType and exotic payout entries for
 * getters tied to this class. Every constructor sets the security type and exotic type to binary
 * and gives the instance a binary-call calculator. The copy constructor clones the source's
 * calculator while holding the source's lock. Binary state is written through SaveBinaryWriter
 * with a fixed tag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

using DataFeed;
using SymbolManagerConnector;
using elbeRen;

namespace galdaLio.Options.FX {
    public partial class FXOptionBinaryCall : FXOptionCall {
        /// <summary>
        /// The maps are built only once. The Count check means any later call that finds the
        /// formatted map already filled returns early, so the replacements below run just the first
        /// time.
        /// </summary>
        protected override void InitDynamicProperties() {
            if (m_formattedPropertiesMap == null) {
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
            }

            if (m_propertiesMap == null) {
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
            }

            if (m_formattedPropertiesMap.Count > 0) {
                return;
            }

            // The base call fills both maps first. Each Remove must come before its Add, because
            // Dictionary.Add throws when the key is already present.
            base.InitDynamicProperties();

            m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
            m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);

            // Shows one more digit than the price precision. For example, PriceDecimalDigits 4
            // gives "F5", so UpperBarrier prints with five decimals; zero or negative digits fall
            // back to "F1". The invariant culture keeps the decimal separator the same whatever
            // the machine's locale.
            m_formattedPropertiesMap.Add(Security.Properties.Barrier, () => {
                string format = "F1";
                if (PriceDecimalDigits > 0) {
                    format = "F" + (PriceDecimalDigits + 1).ToString(CultureInfo.InvariantCulture);
                }
                return UpperBarrier.ToString(format, CultureInfo.InvariantCulture);
            });

            m_formattedPropertiesMap.Add(Security.Properties.BarrierType, () => {
                return this.ExoticType.ToString();
            });

            m_formattedPropertiesMap.Remove(Security.Properties.ExoticPayout);
            m_formattedPropertiesMap.Remove(Security.Properties.ExoticPayout_AssetCurrency);

            m_formattedPropertiesMap.Add(Security.Properties.ExoticPayout, () => {
                return GetStrategyCurrencyString(ExoticPayout);
            });

            m_formattedPropertiesMap.Add(Security.Properties.ExoticPayout_AssetCurrency, () => {
                return calneVo.Extensions.ToCurrencyString(ExoticPayout_AssetCurrency, CurrencySymbol);
            });

            m_propertiesMap.Remove(Security.Properties.Barrier);
            m_propertiesMap.Remove(Security.Properties.BarrierType);

            // The raw-value map mirrors the formatted one, so Barrier yields UpperBarrier here
            // too.
            m_propertiesMap.Add(Security.Properties.Barrier, () => {
                return UpperBarrier;
            });

            m_propertiesMap.Add(Security.Properties.BarrierType, () => {
                return this.ExoticType;
            });

            m_propertiesMap.Remove(Security.Properties.ExoticPayout);
            m_propertiesMap.Remove(Security.Properties.ExoticPayout_AssetCurrency);

            m_propertiesMap.Add(Security.Properties.ExoticPayout, () => {
                return ExoticPayout;
            });

            m_propertiesMap.Add(Security.Properties.ExoticPayout_AssetCurrency, () => {
                return ExoticPayout_AssetCurrency;
            });
        }

        public FXOptionBinaryCall() {
            m_securityType = SecurityType.FX_OPTION_BINARY_CALL;
            ExoticType = ExoticType.BINARY;

            m_calculator = new elbeRen.FXOptionCalcBinaryCall();
        }

        public FXOptionBinaryCall(IDataFeed df, SymbolSelection ss)
            : base(df, ss) {
            m_securityType = SecurityType.FX_OPTION_BINARY_CALL;
            ExoticType = ExoticType.BINARY;

            m_calculator = new elbeRen.FXOptionCalcBinaryCall();
        }

        public FXOptionBinaryCall(FXOptionBinaryCall rhs)
            : base(rhs) {
            m_securityType = SecurityType.FX_OPTION_BINARY_CALL;
            ExoticType = ExoticType.BINARY;

            // When rhs is null or has no calculator, a fresh binary-call calculator is created
            // instead.
            if (rhs != null && rhs.m_calculator != null) {
                // Cloning happens while holding the source's calculator lock, so the copy is taken
                // while other code holding that lock is shut out.
                lock (rhs.m_calculatorLock) {
                    m_calculator = rhs.m_calculator.Clone();
                }
            }
            else {
                m_calculator = new elbeRen.FXOptionCalcBinaryCall();
            }
        }

        /// <summary>
        /// Delegates to SaveBinaryWriter and passes a fixed numeric tag.
        /// </summary>
        internal override void WriteBinaryState(BinaryWriter writer) {
            SaveBinaryWriter(writer, 33504809);
        }

    } //class FXOptionBinaryCall

} //namespace galdaLio.Options.FX
