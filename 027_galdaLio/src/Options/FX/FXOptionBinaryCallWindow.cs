/*
 * A binary FX call with a date window, whose window dates and pricing inputs live in an
 * FXOptionCalcBinaryCallWindow held in m_calculator and accessed under m_calculatorLock.
 * InitDynamicProperties builds two tables keyed by Security.Properties: one maps each key to a
 * display-string getter, the other to a raw-value getter. It takes the base entries and then swaps
 * in this class's own getters for the barrier, payout and window-date keys. Setting Underlying
 * looks up the pair's volatility term structure and copies three mid volatilities into the
 * calculator. Each constructor sets the security type and the binary exotic type and gives the
 * instance a calculator.
 */
using elbeRen.FX.Binary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using DataFeed;
using elbeRen;
using elbeRen.FX;
using elbeRen;
using galdaLio.Resources;
using galdaLio.Underlyings;

namespace galdaLio.Options.FX
{
	[Serializable,OptionClass]
	public partial class FXOptionBinaryCallWindow : FXOptionCall
	{
		/// <summary>
		/// Runs only once per instance: both maps are created if null, and the Count check returns
		/// early once the formatted map has entries, so later calls keep the first mappings and
		/// never call the base again.
		/// </summary>
		protected override void InitDynamicProperties()
		{
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();

            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();

            if (m_formattedPropertiesMap.Count > 0)
                return;

            base.InitDynamicProperties();

            // Dictionary.Add throws on a duplicate key, so each key the base may already have
            // filled is removed first; Remove on an absent key just returns false, so the order
            // remove-then-add must stay.
            m_formattedPropertiesMap.Remove(Properties.Barrier);
            m_formattedPropertiesMap.Remove(Properties.BarrierType);
            m_formattedPropertiesMap.Remove(Properties.ExoticPayout);
            m_formattedPropertiesMap.Remove(Properties.ExoticPayout_AssetCurrency);

            m_propertiesMap.Remove(Properties.Barrier);
            m_propertiesMap.Remove(Properties.BarrierType);
            m_propertiesMap.Remove(Properties.ExoticPayout);
            m_propertiesMap.Remove(Properties.ExoticPayout_AssetCurrency);

            // For this class the Barrier key reports UpperBarrier, and BarrierType reports the
            // ExoticType value.
            m_formattedPropertiesMap.Add(Properties.Barrier, formattedBarrier);
            m_formattedPropertiesMap.Add(Properties.BarrierType, formattedBarrierType);
            m_formattedPropertiesMap.Add(Properties.ExoticPayout, formattedExoticPayout);
            m_formattedPropertiesMap.Add(Properties.ExoticPayout_AssetCurrency, formattedExoticPayout_AssetCurrency);

            m_propertiesMap.Add(Properties.Barrier, fieldBarrier);
            m_propertiesMap.Add(Properties.BarrierType, fieldBarrierType);
            m_propertiesMap.Add(Properties.ExoticPayout, fieldExoticPayout);
            m_propertiesMap.Add(Properties.ExoticPayout_AssetCurrency, fieldExoticPayout_AssetCurrency);

            // Window dates get the same remove-then-add treatment so the getters below replace any
            // base mapping.
            m_formattedPropertiesMap.Remove(Properties.WindowStartDate);
            m_formattedPropertiesMap.Remove(Properties.WindowEndDate);

            m_propertiesMap.Remove(Properties.WindowStartDate);
            m_propertiesMap.Remove(Properties.WindowEndDate);

            m_formattedPropertiesMap.Add(Properties.WindowStartDate, formattedWindowStartDate);
            m_formattedPropertiesMap.Add(Properties.WindowEndDate, formattedWindowEndDate);

            m_propertiesMap.Add(Properties.WindowStartDate, fieldWindowStartDate);
            m_propertiesMap.Add(Properties.WindowEndDate, fieldWindowEndDate);
        }

        /// <summary>
        /// Gets/sets Option window start date.
        /// </summary>
        [Category("Option"), Description("Option window start date."),
        Attributes.CategoryOrder("Option", 2)]
        public override DateTime WindowStartDate
        {
            // Returns DateTime.MinValue when there is no calculator, which the formatted window
            // getters turn into an empty string.
            get
            {
                lock (m_calculatorLock)
                {
                    var option = m_calculator;
                    return option == null ? DateTime.MinValue : option.WindowStartDate;
                }
            }
            set
            {
                // With no calculator the assigned date is not kept anywhere; the null test is made
                // before the lock is taken.
                if (m_calculator != null)
                    lock (m_calculatorLock)
                        m_calculator.WindowStartDate = value;
            }
        }

        /// <summary>
        /// Gets/sets Option window end date.
        /// </summary>
        [Category("Option"), Description("Option window end date."),
        Attributes.CategoryOrder("Option", 2)]
        public override DateTime WindowEndDate
        {
            get
            {
                lock (m_calculatorLock)
                {
                    var option = m_calculator;
                    return option == null ? DateTime.MinValue : option.WindowEndDate;
                }
            }
            set
            {
                if (m_calculator != null)
                    lock (m_calculatorLock)
                        m_calculator.WindowEndDate = value;
            }
        }

        /// <summary>
        /// Gets the underlying Security.
        /// </summary>
        [Category("FX Option"), Description("Underlying Volatility Model."), Browsable(false), 
        Attributes.CategoryOrder("FX Option", 4)]
        [Attributes.Exportable, Attributes.MenuIgnore]
        public override Underlying Underlying
        {
            get { return base.Underlying; }
            set
            {
                // The base setter always runs first; the calculator's VannaVolga inputs are
                // refreshed only when the new underlying, a calculator and a term structure all
                // exist.
                base.Underlying = value;

                if (value == null || m_calculator == null)
                    return;

                var vol = FXVolatilityTermStructure.GetInstance(new FXPairIdentifier(value.Name).ToString(), true);

                if (vol == null)
                    return;

                // Time to expiry counts from the last analysis date, or from the current local
                // time when none is set; an expiry 73 days after that date gives 73 / 365 = 0.2
                // years.
                DateTime date = m_lastCalcAnalysisDate;
                if (date == DateTime.MinValue)
                    date = DateTime.Now;

                var yearsToExpiry = (ExpiryDate - date).TotalDays / 365d;

                var volTerm = vol.GetVolatilityTermByExpiry(yearsToExpiry);

                // A null lookup result fails the is check, so the calculator then keeps its
                // previous VannaVolga volatilities.
                if (volTerm is VolatilityTerm)
                {
                    lock (m_calculatorLock)
                    {
                        // The ATM, RR25 and BF25 mid values are written together under one lock so
                        // a reader sees all three from the same term.
                        m_calculator.VannaVolgaATMVolatility = volTerm.ATM.Mid;
                        m_calculator.VannaVolgaRiskReversal25Volatility = volTerm.RR25.Mid;
                        m_calculator.VannaVolgaButterfly25Volatility = volTerm.BF25.Mid;
                    }
                }
            }
        }

        /// <summary>
        /// Every constructor sets the security type and ExoticType after the base constructor has
        /// run, so these values win over whatever the base set.
        /// </summary>
        public FXOptionBinaryCallWindow() :
            base()
        {
            this.m_securityType = SecurityType.FX_OPTION_BINARY_CALL_WINDOW;
            ExoticType = ExoticType.BINARY;
            m_calculator = new FXOptionCalcBinaryCallWindow();
        }

        public FXOptionBinaryCallWindow(IDataFeed df, SymbolSelection ss) :
            base(df, ss)
        {
            this.m_securityType = SecurityType.FX_OPTION_BINARY_CALL_WINDOW;
            ExoticType = ExoticType.BINARY;
            m_calculator = new FXOptionCalcBinaryCallWindow();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="rhs">FXOptionCall copy</param>
        public FXOptionBinaryCallWindow(FXOptionBinaryCallWindow rhs) :
            base(rhs)
        {
            this.m_securityType = SecurityType.FX_OPTION_BINARY_CALL_WINDOW;
            ExoticType = ExoticType.BINARY;

            // The copy takes a Clone of the source calculator, read under the source's lock; a
            // null source, or one without a calculator, gets a new calculator instead.
            if (rhs != null && rhs.m_calculator != null)
                lock (rhs.m_calculatorLock)
                    m_calculator = rhs.m_calculator.Clone();
            else
                m_calculator = new FXOptionCalcBinaryCallWindow();
        }

        /// <summary>
        /// Binary state is written only through SaveBinaryWriter, with no extra fields for this
        /// class. No file names this class's save code: 0 is read back as an unknown code (null).
        /// </summary>
        internal override void WriteBinaryState(BinaryWriter sw)
        {
            SaveBinaryWriter(sw, 0);
        }

        string formattedBarrier()
        {
            // The default format is widened by PriceDecimalDigits + 1 optional digits; with 4
            // digits it gains ".#####", so trailing zeros are dropped, while 0 or fewer digits
            // leaves the default format unchanged.
            IComparable format = ColumnsHelper.DefaultNumberFormat;

            if (PriceDecimalDigits > 0)
                format = format.ToString() + "." + new string('#', PriceDecimalDigits + 1);

            // The cast to string yields null when the default format is not a string and no digits
            // were added; invariant culture keeps the decimal point fixed.
            return UpperBarrier.ToString(format as string, System.Globalization.CultureInfo.InvariantCulture);
        }

        string formattedBarrierType()
		{
            // Shows the exotic type's enum name, not a barrier direction.
            return ExoticType.ToString();
		}

        string formattedExoticPayout()
        {
            return GetStrategyCurrencyString(ExoticPayout);
        }

        string formattedExoticPayout_AssetCurrency()
        {
            return calneVo.Extensions.ToCurrencyString(ExoticPayout_AssetCurrency, CurrencySymbol);
        }

        object fieldBarrier()
        { 
            return UpperBarrier;
        }

        object fieldBarrierType()
        { 
            return ExoticType;
        }

        object fieldExoticPayout()
        {
            return ExoticPayout;
        }

        object fieldExoticPayout_AssetCurrency()
        {
            return ExoticPayout_AssetCurrency;
        }

        string formattedWindowStartDate()
        {
            // DateTime.MinValue marks an unset window date and is shown as an empty cell rather
            // than a date.
            return WindowStartDate != DateTime.MinValue ? WindowStartDate.ToString(ColumnsHelper.DefaultDateTimeFormat) : string.Empty;
        }

        string formattedWindowEndDate()
        {
            return WindowEndDate != DateTime.MinValue ? WindowEndDate.ToString(ColumnsHelper.DefaultDateTimeFormat) : string.Empty;
        }

        /// <summary>
        /// The raw getters return the dates boxed, including DateTime.MinValue when unset, unlike
        /// the formatted getters.
        /// </summary>
        object fieldWindowStartDate()
        {
            return WindowStartDate;
        }

        object fieldWindowEndDate()
        { 
            return WindowEndDate;
        }
    }
}
