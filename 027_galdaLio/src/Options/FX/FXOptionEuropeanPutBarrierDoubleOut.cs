/*
 * Models a European FX put with two knock-out barriers. Each constructor sets the security type,
 * forces both barrier sides to knock-out and installs a double-out calculator, either new or
 * cloned from the copied instance while holding that instance's lock. Assigning an underlying
 * reads the ATM, risk-reversal and butterfly mid volatilities for the option's time to expiry from
 * the pair's volatility term structure and writes them into the calculator under the calculator
 * lock. The property maps are rebuilt so the generic Barrier and BarrierType entries report the
 * lower barrier. Deserialization forces both sides back to knock-out.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using renlaVel;
using elbeRen;
using elbeRen.FX;
using elbeRen;
using galdaLio.Analysis;
using galdaLio.Resources;
using galdaLio.Underlyings;
using beeTheoreticals;
using DataFeed;

namespace galdaLio.Options.FX
{
    public partial class FXOptionEuropeanPutBarrierDoubleOut : FXOptionPutBarrier
    {
        public override Underlying Underlying
        {
            get
            {
                return (base.Underlying);
            }
            set
            {
                // The base setter always runs first. The volatility refresh after it happens only
                // when both the new value and the calculator are non-null, so assigning null
                // leaves the calculator's volatilities unchanged.
                base.Underlying = value;

                if (value != null)
                {
                    if (m_calculator != null)
                    {
                        FXVolatilityTermStructure fxvolatilitytermstructure = null;

                        fxvolatilitytermstructure = FXVolatilityTermStructure.GetInstance(new FXPairIdentifier(value.Name).ToString(), true);

                        if (fxvolatilitytermstructure != null)
                        {
                            // Falls back to the calculation analysis date until an analysis date has
                            // been recorded, so a first assignment still has a valid reference
                            // date.
                            DateTime lastcalcanalysisdate = m_lastCalcAnalysisDate;

                            if (lastcalcanalysisdate == DateTime.MinValue)
                                lastcalcanalysisdate = GetCalculationAnalysisDate();

                            // Uses a 365-day basis. For example, 73 days to expiry gives 73 / 365
                            // = 0.2. Once the reference date is past expiry, the fraction goes
                            // negative.
                            TimeSpan daystoexpiry = ExpiryDate - lastcalcanalysisdate;

                            double daystoexpiryyearfrac = (daystoexpiry.TotalDays / 365.0);

                            object vol = fxvolatilitytermstructure.GetVolatilityTermByExpiry(daystoexpiryyearfrac);

                            // If no volatility term matches the expiry, nothing is written and the
                            // calculator keeps its previous volatilities.
                            if ((VolatilityTerm)vol != null)
                            {
                                object loccalculator = m_calculatorLock;

                                bool taken = false;

                                try
                                {
                                    // Because the ref flag is used, Exit runs only if the lock was
                                    // actually acquired. Other code that takes m_calculatorLock
                                    // sees the three volatilities change together, never a mix of
                                    // old and new values.
                                    Monitor.Enter(loccalculator, ref taken);
                                    m_calculator.VannaVolgaATMVolatility = (vol as VolatilityTerm).ATM.Mid;
                                    m_calculator.VannaVolgaRiskReversal25Volatility = (vol as VolatilityTerm).RR25.Mid;
                                    m_calculator.VannaVolgaButterfly25Volatility = (vol as VolatilityTerm).BF25.Mid;
                                }
                                finally
                                {
                                    if (taken)
                                    {
                                        Monitor.Exit(loccalculator);
                                    }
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
                m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();
            }
            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Properties, Func<object>>();
            // A non-empty formatted map means the maps are already built. Returning here prevents
            // the Add calls below from hitting keys that already exist.
            if (m_formattedPropertiesMap.Count > 0)
                return;
            base.InitDynamicProperties();
            // The base class has already added these keys, and Dictionary.Add throws on a
            // duplicate key. Removing them first lets this class replace the base entries with
            // lower-barrier accessors.
            m_formattedPropertiesMap.Remove(Properties.Barrier);
            m_formattedPropertiesMap.Remove(Properties.BarrierType);
            m_propertiesMap.Remove(Properties.Barrier);
            m_propertiesMap.Remove(Properties.BarrierType);
            m_formattedPropertiesMap.Add(Properties.Barrier, Formatted_Barrier);
            m_formattedPropertiesMap.Add(Properties.BarrierType, Formatted_BarrierType);
            m_propertiesMap.Add(Properties.Barrier, Raw_Barrier);
            m_propertiesMap.Add(Properties.BarrierType, Raw_BarrierType);
        }
        protected override void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();

            // This runs after the base restores its state, so the deserialized data cannot leave
            // either barrier side as anything other than knock-out.
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
            m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;
        }
        public FXOptionEuropeanPutBarrierDoubleOut()
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_PUT_DOUBLE_OUT;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
            m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;

            m_calculator = new FXOptionCalcBarrierEuropeanPutDoubleOut();
        }
        public FXOptionEuropeanPutBarrierDoubleOut(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_PUT_DOUBLE_OUT;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
            m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;

            m_calculator = new FXOptionCalcBarrierEuropeanPutDoubleOut();
        }
        public FXOptionEuropeanPutBarrierDoubleOut(FXOptionEuropeanPutBarrierDoubleOut rhs)
            : base(rhs)
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_PUT_DOUBLE_OUT;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
            m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;

            // When the source is null or has no calculator, a new calculator is created instead.
            // Otherwise the clone is taken under the source's lock so it is not copied while
            // another thread is updating it.
            if ((rhs != null) && (rhs.m_calculator != null))
            {
                object rhsloccalculator = rhs.m_calculatorLock;

                bool rhstaken = false;

                try
                {
                    Monitor.Enter(rhsloccalculator, ref rhstaken);
                    m_calculator = rhs.m_calculator.Clone() as FXOptionCalcBarrierEuropeanPutDoubleOut;
                }
                finally
                {
                    if (rhstaken)
                    {
                        Monitor.Exit(rhsloccalculator);
                    }
                }
            }
            else
                m_calculator = new FXOptionCalcBarrierEuropeanPutDoubleOut();
        }
        #region File version 52.7+
        internal override void WriteBinaryState(BinaryWriter bw)
        {
            // This class writes no fields of its own. The whole state goes through the base
            // writer, with this constant passed along.
            base.SaveBinaryWriter(bw, 174819939);
        }
        #endregion
        private string Formatted_Barrier()
        {
            // When PriceDecimalDigits is 2, the format becomes "F###". When it is 0 or negative,
            // the format stays plain "F".
            string format = "F";
            if (PriceDecimalDigits > 0)
                format = string.Concat(format, "", new string('#', PriceDecimalDigits + 1));
            return LowerBarrier.ToString(format, CultureInfo.InvariantCulture);
        }
        private string Formatted_BarrierType()
        {
            // Only the lower barrier's type is exposed through this map entry. The upper side is
            // not reported here, even though both sides are always knock-out.
            return LowerBarrierType.ToString();
        }
        private object Raw_Barrier()
        {
            return LowerBarrier;
        }
        private object Raw_BarrierType()
        {
            return LowerBarrierType;
        }
    }
}
