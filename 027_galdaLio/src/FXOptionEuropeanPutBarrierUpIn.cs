/*
 * Models a European put with an up-and-in barrier on top of FXOptionPutBarrier. Setting the
 * underlying looks up the pair's volatility term structure and feeds its ATM, RR25 and BF25 mid
 * values at the option's time to expiry into the calculator's vanna-volga inputs. The dynamic
 * property maps are rebuilt so Barrier and BarrierType report the upper barrier. Constructors and
 * deserialization all mark the lower barrier type Invalid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using elbeRen;
using elbeRen.FX;
using elbeRen;
using DataFeed;

namespace galdaLio
{
    public class FXOptionEuropeanPutBarrierUpIn : FXOptionPutBarrier
    {
        #region Properties

        public override Underlying Underlying
        {
            get { return base.Underlying; }
            // The base setter runs first. The volatilities are refreshed only when both the value
            // and the calculator are non-null; otherwise the calculator's vanna-volga inputs keep
            // their previous values.
            set
            {
                base.Underlying = value;

                if (value != null && Calculator != null)
                {
                    var vts = FXOptionEuropeanVanillaPut.GetTermStructure(
                        FXOptionEuropeanCallBarrierUpOut.GetPairIdentifier(new FXPairIdentifier(value.Name), 13, 53),
                        true, 236, 200);

                    if (vts is FXVolatilityTermStructure fxVts)
                    {
                        // Time is measured from the last calculation's analysis date. If that is
                        // still MinValue, the default ANALYSISDATE is used instead.
                        var exp = m_lastCalcAnalysisDate != DateTime.MinValue
                                      ? m_lastCalcAnalysisDate
                                      : BaseItem.Default<DateTime>(DataBaseItems.ANALYSISDATE);
                        // This is an Act/365 year fraction: for example, an expiry 73 days later
                        // gives 73 / 365 = 0.2. An expiry before the analysis date gives a
                        // negative value.
                        var dt = ((double)(ExpiryDate - exp).TotalDays) / 365.0;
                        var vola = fxVts.GetVolatility(dt);

                        // If the term structure returns anything other than a VolatilityTerm, none
                        // of the three calculator inputs change.
                        if (vola is VolatilityTerm vt)
                        {
                            Calculator.VannaVolgaATMVolatility = vt.ATM.Mid;
                            Calculator.VannaVolgaRiskReversal25Volatility = vt.RR25.Mid;
                            Calculator.VannaVolgaButterfly25Volatility = vt.BF25.Mid;
                        }
                    }
                }
            }
        }

        #endregion

        #region Dynamic properties

        /// <summary>
        /// The maps are filled only once. If the formatted map already has entries, the method
        /// returns before touching either map again.
        /// </summary>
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

            if (m_formattedPropertiesMap.Count > 0)
            {
                return;
            }

            base.InitDynamicProperties();

            // The entries are removed before being added because the base call may already hold
            // these keys, and Dictionary.Add throws on a duplicate key.
            m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
            m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);
            m_propertiesMap.Remove(Security.Properties.Barrier);
            m_propertiesMap.Remove(Security.Properties.BarrierType);

            m_formattedPropertiesMap.Add(Security.Properties.Barrier, FormattedBarrier);
            m_formattedPropertiesMap.Add(Security.Properties.BarrierType, FormattedBarrierType);

            m_propertiesMap.Add(Security.Properties.Barrier, GetBarrier);
            m_propertiesMap.Add(Security.Properties.BarrierType, GetBarrierType);
        }
        
        #endregion

        #region OnDeserialized

        protected override void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();
            // This repeats the constructors' reset after deserialization, so the lower barrier
            // type is Invalid here as well.
            m_lowerBarrierType = BarrierKnockInOutEnum.Invalid;
        }

        #endregion

        /// <summary>Constructor</summary>
        public FXOptionEuropeanPutBarrierUpIn()
        {
            m_securityType = (SecurityType)54;
            m_lowerBarrierType = BarrierKnockInOutEnum.Invalid;
            Calculator = new FXOptionCalcBarrierEuropeanPutUpIn();
        }

        /// <summary>Constructor</summary>
        public FXOptionEuropeanPutBarrierUpIn(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = (SecurityType)54;
            m_lowerBarrierType = BarrierKnockInOutEnum.Invalid;
            Calculator = new FXOptionCalcBarrierEuropeanPutUpIn();
        }

        /// <summary>Copy constructor</summary>
        public FXOptionEuropeanPutBarrierUpIn(FXOptionEuropeanPutBarrierUpIn rhs) : base(rhs)
        {
            m_securityType = (SecurityType)54;
            m_lowerBarrierType = BarrierKnockInOutEnum.Invalid;
            // A fresh calculator is used when rhs or its calculator is null. Otherwise the
            // calculator comes from GetSymbolSelection applied to rhs.Calculator.
            Calculator = rhs?.Calculator != null
                       ? FXOptionCallBarrier.GetSymbolSelection(rhs.Calculator, '͑', 776)
                       : new FXOptionCalcBarrierEuropeanPutUpIn();
        }

        #region Serialization

        internal override void WriteBinary(BinaryWriter bw)
        {
            SaveBinaryWriter(bw, 236095039);
        }

        #endregion

        #region Property getter

        private string FormattedBarrier()
        {
            double b = UpperBarrier;
            // The pattern allows one more optional digit than PriceDecimalDigits. For example,
            // with 4 digits it is "0.#####", so 1.234567 gives "1.23457" and 1.2 stays "1.2". The
            // invariant culture keeps the dot separator.
            var format = "0." + new string('#', PriceDecimalDigits + 1);
            return b.ToString(format, CultureInfo.InvariantCulture);
        }

        private string FormattedBarrierType()
        {
            return UpperBarrierType.ToString();
        }

        /// <summary>
        /// The boxed upper barrier is returned, matching the formatted Barrier entry.
        /// </summary>
        private object GetBarrier() => UpperBarrier;

        private object GetBarrierType() => UpperBarrierType;

        #endregion

        #region Helpers

        /// <summary>
        /// This assigns the knock-in/out setting on any OptionCalc subtype.
        /// </summary>
        internal static void SetBarrierKio<T>(T calc, BarrierKnockInOutEnum barrierKio, int key1, int key2) where T : OptionCalc
        {
            calc.BarrierKIO = barrierKio;
        }

        internal static void SetBorderColor<T>(T dom, Color color, short key1, char key2) where T : FrmBaseDOM
        {
            dom.BorderColor = color;
        }

        #endregion
    }
}
