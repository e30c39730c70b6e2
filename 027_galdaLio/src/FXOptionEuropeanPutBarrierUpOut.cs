/*
 * Models a European up-and-out FX put option whose upper barrier is exposed as the security's
 * Barrier and BarrierType properties. Assigning the underlying also refreshes the calculator's
 * vanna-volga volatility inputs. Every constructor sets the security type, marks the lower barrier
 * as knock-out and creates a barrier put calculator; the copy constructor copies the source's
 * calculator when it has one. The GUI property maps are filled once. The base entries come first,
 * then the barrier entries are replaced with the upper-barrier getters below.
 */
using System;
using System.IO;
using DataFeed;
using elbeRen;
using elbeRen.FX;
using System.Collections.Generic;
using zalneBex;
using elbeRen;
using System.Security.Permissions;
using galdaLio.Resources;
using App.Trading;

//tags: FXSecurity

namespace galdaLio
{
    public class FXOptionEuropeanPutBarrierUpOut : FXOptionPutBarrier
    {
        //AnalyticalModel (prices and greeks)
        public override Underlying Underlying
        {
            get
            {
                return base.Underlying;
            }
            set
            {
                // The base value is stored before the null checks, so a null underlying still
                // clears it. A missing calculator skips the volatility refresh.
                base.Underlying = value;
                if (value == null)
                    return;

                if (Calculator == null)
                    return;

                object vartermObj = FXOptionEuropeanVanillaPut.GetTermStructure(FXOptionEuropeanCallBarrierUpOut.GetPairIdentifier(new FXPairIdentifier(value.Name), 247, 207), true, 70, 98);
                // Volatilities are updated only when the lookup returns a term structure.
                // Otherwise the calculator keeps whatever values it already had.
                if (vartermObj is FXVolatilityTermStructure) // get further term volatility structure by expiry
                {
                    DateTime lastCalc = m_lastCalcAnalysisDate;
                    // MinValue means no analysis date has been recorded yet, so the current New
                    // York time is used instead.
                    if (lastCalc == DateTime.MinValue)
                        lastCalc = Resources.PortfolioData.GetNYTimeNow();

                    TimeSpan t = ExpiryDate - lastCalc; // expiry - now
                    // Converts to a year fraction on a 365-day basis, so 73 days gives 0.2. An
                    // expiry before the reference date gives a negative value.
                    double dblTime = t.TotalDays / 365.0;

                    object vtobj = (vartermObj as FXVolatilityTermStructure).GetByExpiry(dblTime);
                    if (vtobj is VolatilityTerm)
                    {
                        // The mid quotes for the ATM, 25-delta risk reversal and 25-delta
                        // butterfly volatilities become the calculator's vanna-volga inputs.
                        Calculator.VannaVolgaATMVolatility = ((VolatilityTerm)vtobj).ATM.Mid;
                        Calculator.VannaVolgaRiskReversal25Volatility = (vtobj as VolatilityTerm).RR25.Mid;
                        Calculator.VannaVolgaButterfly25Volatility = ((VolatilityTerm)vtobj).BF25.Mid;
                    }
                }
                return;
            }
        }

        //GUI (dynamic properties)
        protected override void InitDynamicProperties()
        {
            #region Formatted properties
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
            #endregion

            // A non-empty map means initialisation already ran. Returning here stops the base
            // entries and the Adds below from running twice.
            if (m_formattedPropertiesMap.Count > 0)
                return;

            base.InitDynamicProperties();

            // The base may already have registered these keys, and Dictionary.Add throws on an
            // existing key, so they are removed first.
            m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
            m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);
            m_propertiesMap.Remove(Security.Properties.Barrier);
            m_propertiesMap.Remove(Security.Properties.BarrierType);

            m_formattedPropertiesMap.Add(Security.Properties.Barrier, GetBarrierStringFormatted);
            m_formattedPropertiesMap.Add(Security.Properties.BarrierType, GetBarrierTypeString);
            m_propertiesMap.Add(Security.Properties.Barrier, GetBarrier);
            m_propertiesMap.Add(Security.Properties.BarrierType, GetBarrierType);
        }

        protected override void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();
            // Sets knock-out again after the base restores its state.
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
        }

        public FXOptionEuropeanPutBarrierUpOut() : base()
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_PUT_UP_OUT;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
            Calculator = new FXOptionCalcBarrierEuropeanPutUpOut();
        }
        public FXOptionEuropeanPutBarrierUpOut(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_PUT_UP_OUT;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
            Calculator = new FXOptionCalcBarrierEuropeanPutUpOut();
        }
        public FXOptionEuropeanPutBarrierUpOut(FXOptionEuropeanPutBarrierUpOut rhs) : base(rhs)
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_PUT_UP_OUT;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;

            // Copies the source's calculator when one exists; otherwise a fresh calculator is
            // created.
            if (rhs != null && rhs.Calculator != null)
                Calculator = new FXOptionCalcBarrierEuropeanPutUpOut(rhs.Calculator);
            else
                Calculator = new FXOptionCalcBarrierEuropeanPutUpOut();
        }

        #region Save/load
        internal override void WriteBinary(BinaryWriter bw)
        {
            SaveBinaryWriter(bw, 702887555);
        }
        #endregion

        #region Dynamic properties Getters and Setters
        private string GetBarrierStringFormatted()
        {
            var numericFormat = HelperRes.Instance.FromMapProperties(Security.Properties.Barrier, null as object);

            // With a positive digit count, PriceDecimalDigits + 1 '#' characters are joined to the
            // format, so 4 digits gives "#####".
            if (PriceDecimalDigits > 0)
                numericFormat = SecurityTypeProperties.JoinThreeStrings(numericFormat as string, ParameterBuilder.GetString(1550697227, 5, 0L), new string('#', PriceDecimalDigits + 1), 426, 467);
            // The invariant culture keeps the decimal separator the same on every locale.
            return UpperBarrier.ToString((string)numericFormat, System.Globalization.CultureInfo.InvariantCulture);
        }

        private string GetBarrierTypeString()
        {
            return UpperBarrierType.ToString();
        }

        private object GetBarrier()
        {
            return UpperBarrier;
        }

        private object GetBarrierType()
        {
            return UpperBarrierType;
        }
        #endregion
    }
}
