/*
 * Prices and describes an FX call whose down-and-out barrier is active only during a time window,
 * handing the pricing state to a calculator object guarded by m_calculatorLock. Each constructor
 * sets the security type, forces the lower barrier to knock-out and attaches a calculator: a new
 * one, or a clone of the source's calculator in the copy constructor. InitDynamicProperties
 * rebuilds the inherited property maps so Barrier and BarrierType report the lower barrier and the
 * window dates come from this class. The window-date properties read and write through the
 * calculator, and setting Underlying copies volatility smile inputs into it.
 */
using elbeRen.FX.Barrier.European;
using elbeRen;
using elbeRen.FX;
using elbeRen;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace galdaLio.Options.FX
{
    /// <summary>
    /// Represents an FX call option with a down-and-out barrier active during a time window.
    /// </summary>
    public partial class FXOptionCallWindowBarrierDownOut : FXOptionCallBarrier
    {
        /// <summary>
        /// Fills the maps only while the formatted map is empty, so repeated calls keep the first
        /// set of entries. Each inherited key is removed before it is added again because
        /// Dictionary.Add throws on a key that already exists.
        /// </summary>
        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();

            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Properties, Func<object>>();

            if (m_formattedPropertiesMap.Count == 0)
            {
                base.InitDynamicProperties();

                m_formattedPropertiesMap.Remove(Properties.Barrier);
                m_formattedPropertiesMap.Remove(Properties.BarrierType);

                m_propertiesMap.Remove(Properties.Barrier);
                m_propertiesMap.Remove(Properties.BarrierType);

                // With PriceDecimalDigits of 4 the format is "F4", so 1.23456 becomes "1.2346";
                // the invariant culture always uses a dot as the decimal separator.
                m_formattedPropertiesMap.Add(Properties.Barrier, () => LowerBarrier.ToString("F" + PriceDecimalDigits.ToString(), CultureInfo.InvariantCulture));
                m_formattedPropertiesMap.Add(Properties.BarrierType, () => LowerBarrierType.ToString());

                m_propertiesMap.Add(Properties.Barrier, () => LowerBarrier);
                m_propertiesMap.Add(Properties.BarrierType, () => LowerBarrierType);

                m_formattedPropertiesMap.Remove(Properties.WindowStartDate);
                m_formattedPropertiesMap.Remove(Properties.WindowEndDate);

                m_propertiesMap.Remove(Properties.WindowStartDate);
                m_propertiesMap.Remove(Properties.WindowEndDate);

                // DateTime.MinValue is what the getters return when there is no calculator, so an
                // unset date is shown as an empty string rather than year 0001.
                m_formattedPropertiesMap.Add(Properties.WindowStartDate, () => WindowStartDate != DateTime.MinValue ? WindowStartDate.ToString("yyyy-MM-dd") : string.Empty);
                m_formattedPropertiesMap.Add(Properties.WindowEndDate, () => WindowEndDate != DateTime.MinValue ? WindowEndDate.ToString("yyyy-MM-dd") : string.Empty);

                m_propertiesMap.Add(Properties.WindowStartDate, () => WindowStartDate);
                m_propertiesMap.Add(Properties.WindowEndDate, () => WindowEndDate);
            }
        }

        protected override void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();
            // Sets knock-out again after the base has restored its state, so this type stays
            // down-and-out whatever value was restored.
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
        }

        public override DateTime WindowStartDate
        {
            get
            {
                // Returns DateTime.MinValue when no calculator is attached.
                lock (m_calculatorLock)
                    return m_calculator?.WindowStartDate ?? DateTime.MinValue;
            }
            set
            {
                // Without a calculator the value is dropped, and a later read returns
                // DateTime.MinValue.
                if (m_calculator != null)
                {
                    lock (m_calculatorLock)
                        m_calculator.WindowStartDate = value;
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
                        m_calculator.WindowEndDate = value;
                }
            }
        }

        public override Underlyings.Underlying Underlying
        {
            get
            {
                return base.Underlying;
            }
            set
            {
                // The base setter runs first, so a null underlying is stored there before this
                // method returns early.
                base.Underlying = value;

                if (value == null)
                    return;

                if (m_calculator != null)
                {
                    // The term structure is found by the pair name. If the lookup or the smile
                    // lookup gives anything other than the expected type, the calculator keeps its
                    // previous volatilities.
                    object termStructure = FXVolatilityTermStructure.GetInstance(new FXPairIdentifier(value.Name).ToString(), true);

                    if (!(termStructure is FXVolatilityTermStructure))
                        return;

                    // Falls back to the current time until a calculation has set
                    // m_lastCalcAnalysisDate. Time uses a 365-day year, so an expiry 73 days after
                    // the analysis date gives 0.2.
                    DateTime analysisDate = m_lastCalcAnalysisDate == DateTime.MinValue ? DateTime.Now : m_lastCalcAnalysisDate;
                    double time = (ExpiryDate - analysisDate).TotalDays / 365d;

                    object smile = (termStructure as FXVolatilityTermStructure).GetVolatilityTermByExpiry(time);

                    if (!(smile is VolatilityTerm))
                        return;

                    lock (m_calculatorLock)
                    {
                        // The three mid quotes are written under one lock so a concurrent reader
                        // of the calculator sees them updated together.
                        m_calculator.VannaVolgaATMVolatility = (smile as VolatilityTerm).ATM.Mid;
                        m_calculator.VannaVolgaRiskReversal25Volatility = (smile as VolatilityTerm).RR25.Mid;
                        m_calculator.VannaVolgaButterfly25Volatility = (smile as VolatilityTerm).BF25.Mid;
                    }
                }
            }
        }

        public FXOptionCallWindowBarrierDownOut()
            : base()
        {
            m_securityType = global::DataFeed.SecurityType.FX_OPTION_CALL_WINDOW_DOWN_OUT;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
            m_calculator = new FXOptionCalcBarrierEuropeanCallWindowDownOut();
        }

        public FXOptionCallWindowBarrierDownOut(DataFeed.IDataFeed df, DataFeed.SymbolSelection ss)
            : base(df, ss)
        {
            m_securityType = global::DataFeed.SecurityType.FX_OPTION_CALL_WINDOW_DOWN_OUT;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
            m_calculator = new FXOptionCalcBarrierEuropeanCallWindowDownOut();
        }

        public FXOptionCallWindowBarrierDownOut(FXOptionCallWindowBarrierDownOut rhs)
            : base(rhs)
        {
            m_securityType = global::DataFeed.SecurityType.FX_OPTION_CALL_WINDOW_DOWN_OUT;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
            // Clones under the source's lock so its window dates and volatilities are copied as
            // one consistent set. A null source, or one without a calculator, gets a fresh
            // calculator instead.
            if (rhs != null && rhs.m_calculator != null)
            {
                lock (rhs.m_calculatorLock)
                    m_calculator = rhs.m_calculator.Clone();
            }
            else
                m_calculator = new FXOptionCalcBarrierEuropeanCallWindowDownOut();
        }

        internal override void WriteBinaryState(BinaryWriter writer)
        {
            // Hands the writer and a fixed constant for this override to SaveBinaryWriter, which
            // produces the output.
            SaveBinaryWriter(writer, 502938471);
        }
    }
}
