/*
 * Models a European FX put that knocks in at an upper barrier, built on the shared put-barrier
 * base with its own barrier calculator. Setting an underlying looks up that pair's FX volatility
 * term structure and copies the term's ATM, 25 risk-reversal and 25 butterfly mid volatilities
 * into the calculator under its lock. The property maps expose the upper barrier through the
 * generic barrier keys. Every constructor sets the same security type, and every constructor and
 * deserialization set the same lower-barrier type value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using elbeRen;
using elbeRen.FX;
using elbeRen;
using DataFeed;

namespace galdaLio.Options.FX
{
    public class FXOptionEuropeanPutBarrierUpIn : FXOptionPutBarrier
    {
        public override galdaLio.Underlyings.Underlying Underlying
        {
            get
            {
                return base.Underlying;
            }
            set
            {
                // The base assignment happens first, so the underlying is stored even when the
                // volatility update below is skipped.
                base.Underlying = value;
                if (value is null)
                    return;

                if (m_calculator is null)
                    return;

                var vol = galdaLio.Underlyings.UnderlyingCommodity.GetVolatilityTermStructure(new FXPairIdentifier(value.Name));

                if (!(vol is FXVolatilityTermStructure))
                    return;

                var lastCalcAnalysisDate = m_lastCalcAnalysisDate;

                // When no analysis date has been recorded yet, time to expiry is measured from the
                // current clock.
                if (lastCalcAnalysisDate == DateTime.MinValue)
                    lastCalcAnalysisDate = DateTime.Now;

                var timeToExpiryTimeSpan = ExpiryDate - lastCalcAnalysisDate;
                // Uses a 365-day year; for example, 73 days to expiry gives 73 / 365 = 0.2 years.
                var timeToExpiry = timeToExpiryTimeSpan.TotalDays / 365.0;

                var fXVol = (vol as FXVolatilityTermStructure).GetVolatilityTermByExpiry(timeToExpiry);

                if (!(fXVol is VolatilityTerm))
                    return;

                var l = m_calculatorLock;

                // This is the same lock the copy constructor takes, so a clone reads all three
                // volatilities from one completed update.
                lock (l)
                {
                    m_calculator.VannaVolgaATMVolatility = fXVol.ATM.Mid;
                    m_calculator.VannaVolgaRiskReversal25Volatility = fXVol.RR25.Mid;
                    m_calculator.VannaVolgaButterfly25Volatility = fXVol.BF25.Mid;
                }
            }
        }

        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap is null)
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();

            if (m_propertiesMap is null)
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();

            // A non-empty formatted map means the properties were already built, so repeated calls
            // return early.
            if (m_formattedPropertiesMap.Count > 0)
                return;

            base.InitDynamicProperties();

            // The base entries are removed first because Dictionary.Add throws on an existing key.
            m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
            m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);
            m_propertiesMap.Remove(Security.Properties.Barrier);
            m_propertiesMap.Remove(Security.Properties.BarrierType);

            // With PriceDecimalDigits 4 the format is "0.#####", so 1.2345 prints as "1.2345";
            // with 0 digits the format "0" rounds to an integer.
            m_formattedPropertiesMap.Add(Security.Properties.Barrier, () => UpperBarrier.ToString(PriceDecimalDigits > 0 ? "0" + "." + new string('#', PriceDecimalDigits + 1) : "0", CultureInfo.InvariantCulture));
            m_formattedPropertiesMap.Add(Security.Properties.BarrierType, () => UpperBarrierType.ToString());

            m_propertiesMap.Add(Security.Properties.Barrier, () => UpperBarrier);
            m_propertiesMap.Add(Security.Properties.BarrierType, () => UpperBarrierType);
        }

        protected override void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();
            // Runs after the base restore, so it overwrites whatever value the base set.
            m_lowerBarrierType = (BarrierKnockInOutEnum)(-1);
        }

        public FXOptionEuropeanPutBarrierUpIn()
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_PUT_UP_IN;
            m_lowerBarrierType = (BarrierKnockInOutEnum)(-1);
            m_calculator = new FXOptionCalcBarrierEuropeanPutUpIn();
        }

        public FXOptionEuropeanPutBarrierUpIn(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_PUT_UP_IN;
            m_lowerBarrierType = (BarrierKnockInOutEnum)(-1);
            m_calculator = new FXOptionCalcBarrierEuropeanPutUpIn();
        }

        public FXOptionEuropeanPutBarrierUpIn(FXOptionEuropeanPutBarrierUpIn rhs)
            :
            base(rhs)
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_PUT_UP_IN;
            m_lowerBarrierType = (BarrierKnockInOutEnum)(-1);

            // A null source or a source without a calculator gets a fresh calculator instead of a
            // clone.
            if (!(rhs is null) && !(rhs.m_calculator is null))
            {
                lock (rhs.m_calculatorLock)
                {
                    m_calculator = rhs.m_calculator.Clone();
                }
            }
            else m_calculator = new FXOptionCalcBarrierEuropeanPutUpIn();
        }

        internal override void WriteBinaryState(BinaryWriter writer)
        {
            // Passes a fixed identifier to the shared writer.
            SaveBinaryWriter(writer, 236095039);
        }
    }
}
