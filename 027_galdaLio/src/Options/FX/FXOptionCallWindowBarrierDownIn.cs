/*
 * Defines a down-and-in window barrier FX call that reuses the barrier call base but reports its
 * lower barrier and the window dates through the property maps. Every constructor sets the
 * security type, marks the lower barrier as knock-in and gives the instance a window down-in
 * calculator; deserialization restores the knock-in marking. Window dates and the vanna-volga
 * inputs live on that calculator and are read or written under m_calculatorLock. Setting the
 * underlying pulls the ATM, 25-delta risk-reversal and butterfly mids for the option's time to
 * maturity into the calculator.
 */
using elbeRen.FX.Barrier.European;
using System;
using System.Collections.Generic;
using DataFeed;
using elbeRen;
using elbeRen.FX;
using elbeRen;
using System.IO;
using System.Globalization;
using renlaVel;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace galdaLio.Options.FX
{
    public class FXOptionCallWindowBarrierDownIn: FXOptionCallBarrier
    {
        /// <summary>
        /// Creates either map if it is null, then fills both maps only once: the early return
        /// depends only on the formatted map already holding entries. Barrier and window entries
        /// from the base are removed before being added again because Dictionary.Add throws on a
        /// key that is already present, so these removals let this class's getters replace the base
        /// ones.
        /// </summary>
        protected override void InitDynamicProperties()
        {
            if(m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
            if(m_propertiesMap == null)
            m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
            if(m_formattedPropertiesMap.Count > 0)
            {
                return;
            }
            base.InitDynamicProperties();
            m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
            m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);
            m_formattedPropertiesMap.Add(Security.Properties.Barrier, FormattedBarrier);
            m_formattedPropertiesMap.Add(Security.Properties.BarrierType,FormattedBarrierType);
            m_propertiesMap.Remove(Security.Properties.Barrier);
            m_propertiesMap.Remove(Security.Properties.BarrierType);
            m_propertiesMap.Add(Security.Properties.Barrier, GetBarrier);
            m_propertiesMap.Add(Security.Properties.BarrierType, GetBarrierType);
            m_formattedPropertiesMap.Remove(Security.Properties.WindowStartDate);
            m_formattedPropertiesMap.Remove(Security.Properties.WindowEndDate);
            m_formattedPropertiesMap.Add(Security.Properties.WindowStartDate, FormattedWindowStartDate);
            m_formattedPropertiesMap.Add(Security.Properties.WindowEndDate,FormattedWindowEndDate);
            m_propertiesMap.Remove(Security.Properties.WindowStartDate);
            m_propertiesMap.Remove(Security.Properties.WindowEndDate);
            m_propertiesMap.Add(Security.Properties.WindowStartDate, GetWindowStartDate);
            m_propertiesMap.Add(Security.Properties.WindowEndDate, GetWindowEndDate);
        }
        /// <summary>
        /// Base deserialization may leave the lower barrier type at another value, so it is forced
        /// back to knock-in afterwards.
        /// </summary>
        protected override void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;
        }
        /// <summary>
        /// Reads return DateTime.MinValue when there is no calculator. Writes are dropped in that
        /// case, since the null check happens before the lock is taken.
        /// </summary>
        public override DateTime WindowStartDate
        {
            get
            {
                lock (m_calculatorLock)
                    return m_calculator?.WindowStartDate ?? DateTime.MinValue;
            }
            set
            {
                if (m_calculator != null)
                    lock (m_calculatorLock)
                        m_calculator.WindowStartDate = value;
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
                    lock (m_calculatorLock)
                        m_calculator.WindowEndDate = value;
            }
        }
        /// <summary>
        /// The base setter always runs first. The volatility refresh is skipped when the new value
        /// or the calculator is null, and also when either lookup returns an object of an
        /// unexpected type; in those cases the calculator keeps its previous vanna-volga inputs.
        /// </summary>
        public override Underlying Underlying
        {
            get => base.Underlying;
            set
            {
                base.Underlying = value;

                if (value == null || m_calculator == null)
                    return;

                object q = FXOptionTouchPutWindow.GetVolatilityTermStructure(UnderlyingCommodity.ResolveIdentifier(new FXPairIdentifier(value.Name), 639, 545), true, 'h', '\u000B');
                if (q is FXVolatilityTermStructure)
                {
                    // The last analysis date is used when one exists, otherwise the current local
                    // time. For example, with 73 days left to expiry, ttm = 73 / 365 = 0.2.
                    DateTime dt = m_lastCalcAnalysisDate;

                    if (dt == DateTime.MinValue)
                        dt = DateTime.Now;

                    // calculate time to maturity using 365 days per year...
                    double ttm = (this.ExpiryDate - dt).TotalDays / 365.0;

                    object res = FXOptionEuropeanCallBarrierUpIn.FindVolatilityTerm((FXVolatilityTermStructure)q, ttm, 403, 'ǘ');
                    if (res is VolatilityTerm)
                    {
                        // All three mids are written inside one lock, so readers holding the same
                        // lock see them updated together.
                        lock (m_calculatorLock)
                        {
                            m_calculator.VannaVolgaATMVolatility = ((VolatilityTerm)res).ATM.Mid;
                            m_calculator.VannaVolgaRiskReversal25Volatility = ((VolatilityTerm)res).RR25.Mid;
                            m_calculator.VannaVolgaButterfly25Volatility = ((VolatilityTerm)res).BF25.Mid;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used.
        /// </summary>
        static FXOptionCallWindowBarrierDownIn()
        {
            FXOptionBinaryCall.EnsureResolverRegistered();
        }

        public FXOptionCallWindowBarrierDownIn()
            : base()
        {
            m_securityType = SecurityType.FX_OPTION_CALL_WINDOW_DOWN_IN;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;
            // create the theoretical option calculation object here...
            m_calculator = new FXOptionCalcBarrierEuropeanCallWindowDownIn();
        }

        public FXOptionCallWindowBarrierDownIn(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_CALL_WINDOW_DOWN_IN;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;
            // create the theoretical option calculation object here...
            m_calculator = new FXOptionCalcBarrierEuropeanCallWindowDownIn();
        }

        /// <summary>
        /// The source calculator is copied while its lock is held. A fresh calculator is made when
        /// rhs or its calculator is null, so the new instance never ends up without one.
        /// </summary>
        public FXOptionCallWindowBarrierDownIn(FXOptionCallWindowBarrierDownIn rhs)
            : base(rhs)
        {
            m_securityType = SecurityType.FX_OPTION_CALL_WINDOW_DOWN_IN;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;
            if (rhs != null && rhs.m_calculator != null)
            {
                lock (rhs.m_calculatorLock)
                    m_calculator = OptionFutureBlackScholesPut.CopyOptionCalc(rhs.m_calculator, 423, 401);
            }
            else
                m_calculator = new FXOptionCalcBarrierEuropeanCallWindowDownIn();
        }

        internal override void WriteBinaryState(BinaryWriter binWtr)
        {
            SaveBinaryWriter(binWtr, 502938475);
        }

        #region Internal static helpers...

        /// <summary>
        /// Picks the input to set from the XOR of the two keys minus 96. A result of 0 sets
        /// Volatility, 1 sets UpperBarrier and 2 sets ForeignRiskFreeRate; any other result leaves
        /// the calculator unchanged.
        /// </summary>
        internal static void ApplyCalculatorInputs<T0>(T0 calculator, double value, int key1, int key2) where T0 : OptionCalc
        {
            switch ((key2 ^ key1) - 96)
            {
                case 0:
                    calculator.Volatility = value;
                    break;
                case 1:
                    calculator.UpperBarrier = value;
                    break;
                case 2:
                    calculator.ForeignRiskFreeRate = value;
                    break;
            }
        }

        /// <summary>
        /// Returns the date's seconds only when the XOR of the keys minus 117 is zero; otherwise it
        /// returns 3. The date is passed by reference but is not modified.
        /// </summary>
        internal static int ExtractSecond(ref DateTime date, int key1, short key2)
        {
            if ((key1 ^ key2) - 117 == 0)
                return date.Second;
            return 3;
        }

        /// <summary>
        /// Returns the base-10 logarithm only when the XOR of the keys minus 56 is zero; otherwise
        /// it returns the fixed constant.
        /// </summary>
        internal static double ComputeLog10(double value, int key1, short key2)
        {
            if ((key2 ^ key1) - 56 == 0)
                return Math.Log10(value);
            return 0.04560239017563253;
        }

        /// <summary>
        /// Sets DividendValue only when the XOR of the keys minus 79 is zero; otherwise it does
        /// nothing.
        /// </summary>
        internal static void ApplyDividendValue<T0>(T0 dividend, double value, int key1, short key2) where T0 : RealizedDividend
        {
            if ((key2 ^ key1) - 79 == 0)
                dividend.DividendValue = value;
        }

        #endregion

        #region Private methods...

        /// <summary>
        /// The format keeps one more optional decimal than PriceDecimalDigits. For example, with 4
        /// digits the format is "#0.#####", so 1.23456789 becomes "1.23457". With zero or fewer
        /// digits the value is rounded to a whole number, and the invariant culture always uses a
        /// dot as the separator.
        /// </summary>
        string FormattedBarrier()
        {
            double val = LowerBarrier;
            return val.ToString(PriceDecimalDigits > 0 ? "#0." + new string('#', PriceDecimalDigits + 1) : "#0",
                System.Globalization.CultureInfo.InvariantCulture);
        }

        string FormattedBarrierType()
        {
            return LowerBarrierType.ToString();
        }

        /// <summary>
        /// Returns the lower barrier boxed as an object, matching the getter type that
        /// m_propertiesMap expects.
        /// </summary>
        object GetBarrier()
        {
            return LowerBarrier;
        }

        object GetBarrierType()
        {
            return LowerBarrierType;
        }
        /// <summary>
        /// An unset start date is still formatted as DateTime.MinValue rather than returned as an
        /// empty string, and it uses the invariant culture.
        /// </summary>
        string FormattedWindowStartDate()
        {
            DateTime val = DateTime.MinValue;
            if (WindowStartDate != System.DateTime.MinValue)
                val = WindowStartDate;
            return val.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(4, typeof(Underlying), 1921023403), System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// An unset end date gives an empty string. No culture is passed here, so the current
        /// culture applies.
        /// </summary>
        string FormattedWindowEndDate()
        {
            if (WindowEndDate == System.DateTime.MinValue)
                return string.Empty;
            DateTime val = WindowEndDate;
            return val.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(7, typeof(FXOptionCallWindowBarrierDownIn), 1921023400));
        }

        object GetWindowStartDate()
        {
            return WindowStartDate;
        }

        object GetWindowEndDate()
        {
            return WindowEndDate;
        }

        #endregion

        /// <summary>
        /// Holds a running sum, an amount and a set of daily realized dividends. The constructor
        /// sets nothing, so both numbers start at zero and the set stays null until it is assigned.
        /// Because it is a HashSet, an added dividend that equals one already present is not stored
        /// twice.
        /// </summary>
        internal sealed class DividendAccumulator
        {
            internal double Sum;
            internal double Amount;
            internal HashSet<DailyRealizedDividend> Dividends;

            internal DividendAccumulator()
            {
            }
        }
    }
}
