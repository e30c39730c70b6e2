/*
 * A European FX put option that is knocked out by an upper barrier, built on a shared put-barrier
 * base. Each constructor fixes the security type, sets the lower barrier type to None and the
 * upper to KnockOut, and creates or copies a calculator of this option's own kind. Assigning an
 * underlying looks up its FX volatility term structure and feeds the ATM, RR25 and BF25 mid values
 * into the calculator under its lock. Dynamic properties are rebuilt so Barrier and BarrierType
 * report the upper barrier.
 */
using elbeRen;
using elbeRen.FX;
using elbeRen;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Globalization;
using galdaLio.Underlyings;

namespace galdaLio.Options.FX
{
    public partial class FXOptionEuropeanPutBarrierUpOut : FXOptionPutBarrier
    {
        public override Underlying Underlying
        {
            get
            {
                return base.Underlying;
            }
            set
            {
                base.Underlying = value;

                // The base setter has already run, so clearing the underlying or having no
                // calculator only skips the volatility update.
                if (value != null && m_calculator != null)
                {
                    var term = UnderlyingCommodity.GetVolatilityTermStructure(new FXPairIdentifier(value.Name), true);

                    // Any other kind of term structure leaves the calculator's volatilities as
                    // they were.
                    if (term is FXVolatilityTermStructure)
                    {
                        DateTime dt = m_lastCalcAnalysisDate;

                        // With no earlier analysis date recorded, the term is measured from the
                        // current clock.
                        if (dt == DateTime.MinValue)
                        {
                            dt = DateTime.Now;
                        }
                        
                        // volatility calculation based on remaining term to expiry
                        TimeSpan ts = ExpiryDate - dt;
                        // Example: an expiry 73 days after dt gives 73 / 365 = 0.2 years; an
                        // expiry already past gives a negative term.
                        double termYears = ts.TotalDays / 365.0;

                        VolatilityTerm values = (term as FXVolatilityTermStructure).GetVolatilityTermByExpiry(termYears);

                        // With no matching term, the previous calculator volatilities stay in
                        // place.
                        if (values != null)
                        {
                            // All three values are set under the same lock the copy constructor
                            // takes, so a copy never sees a partly updated set.
                            lock (m_calculatorLock)
                            {
                                m_calculator.VannaVolgaATMVolatility = values.ATM.Mid;
                                m_calculator.VannaVolgaRiskReversal25Volatility = values.RR25.Mid;
                                m_calculator.VannaVolgaButterfly25Volatility = values.BF25.Mid;
                            }
                        }
                    }
                }
            }
        }

        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();

            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Properties, Func<object>>();

            // A non-empty formatted map means the maps are already built, so repeat calls add
            // nothing twice; Dictionary.Add would throw on a duplicate key.
            if (m_formattedPropertiesMap.Count == 0)
            {
                base.InitDynamicProperties();

                // The base registered these keys, so they are removed before being added again
                // with upper-barrier versions.
                m_formattedPropertiesMap.Remove(Properties.Barrier);
                m_formattedPropertiesMap.Remove(Properties.BarrierType);

                m_propertiesMap.Remove(Properties.Barrier);
                m_propertiesMap.Remove(Properties.BarrierType);

                m_formattedPropertiesMap.Add(Properties.Barrier, () =>
                {
                    // Example: with PriceDecimalDigits of 4 the format is "F5", so 1.2345 becomes
                    // "1.23450", always with a dot.
                    return UpperBarrier.ToString("F" + (PriceDecimalDigits + 1), CultureInfo.InvariantCulture);
                });

                m_formattedPropertiesMap.Add(Properties.BarrierType, () =>
                {
                    return UpperBarrierType.ToString();
                });

                m_propertiesMap.Add(Properties.Barrier, () =>
                {
                    return UpperBarrier; 
                });

                m_propertiesMap.Add(Properties.BarrierType, () =>
                {
                    return UpperBarrierType;
                });
            }
        }

        protected override void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();

            // Only an upper barrier applies, so the lower barrier type is reset after loading
            // whatever was stored, and the upper one is the knock-out.
            m_lowerBarrierType = BarrierKnockInOutEnum.None; 
            m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;
        }
        public FXOptionEuropeanPutBarrierUpOut() : base()
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_PUT_UP_OUT;

            m_lowerBarrierType = BarrierKnockInOutEnum.None;
            m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;

            m_calculator = new FXOptionCalcBarrierEuropeanPutUpOut();
        }

        public FXOptionEuropeanPutBarrierUpOut(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_PUT_UP_OUT;

            m_lowerBarrierType = BarrierKnockInOutEnum.None;
            m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;

            m_calculator = new FXOptionCalcBarrierEuropeanPutUpOut();
        }

        public FXOptionEuropeanPutBarrierUpOut(FXOptionEuropeanPutBarrierUpOut rhs) : base(rhs)
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_PUT_UP_OUT;

            m_lowerBarrierType = BarrierKnockInOutEnum.None;
            m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;

            // The source calculator is copied while holding its lock; a null source or source
            // calculator gives a fresh calculator.
            if (rhs != null && rhs.m_calculator != null)
            {
                lock (rhs.m_calculatorLock)
                {
                    m_calculator = new FXOptionCalcBarrierEuropeanPutUpOut((FXOptionCalcBarrierEuropeanPutUpOut)rhs.m_calculator);
                }
            }
            else
            {
                m_calculator = new FXOptionCalcBarrierEuropeanPutUpOut();
            }
        }

        internal override void WriteBinaryState(System.IO.BinaryWriter writer)
        {
            // Writing is delegated to SaveBinaryWriter with this class's fixed constant.
            SaveBinaryWriter(writer, 702887555);
        }
    }
}
