/*
 * Models a European FX put option with a lower knock-in barrier, built on the put-barrier base
 * class. Every constructor and the deserialization callback set the security type and force the
 * lower barrier type to KnockIn, and each instance owns a down-and-in barrier calculator. Setting
 * the underlying looks up a volatility term structure for the pair and copies its ATM, 25-delta
 * risk reversal and butterfly mid quotes into that calculator under m_calculatorLock.
 * InitDynamicProperties points the Barrier and BarrierType property entries at the lower barrier.
 * Static helpers return a value only when an XOR of two arguments matches a fixed constant.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using DataFeed;
using elbeRen;
using elbeRen.FX;
using elbeRen;

using galdaLio;
using galdaLio.Resources;

namespace galdaLio.Options.FX
{
    /// <summary>
    /// Class FXOptionEuropeanPutBarrierDownIn
    /// </summary>
    /// <seealso cref="galdaLio.Options.FX.FXOptionPutBarrier" />
    [Serializable()]          
    public class FXOptionEuropeanPutBarrierDownIn : FXOptionPutBarrier
    {
        #region Properties
        #region Underlying
        /// <summary>
        /// Gets or sets the underlying.
        /// </summary>
        /// <value>The underlying.</value>
        public override Underlyings.Underlying Underlying
        {
            get { return base.Underlying; }
            set
            {
                // The base setter runs first, so the base class receives the new underlying even
                // when the steps below return early.
                base.Underlying = value;
                // With a null underlying or no calculator, the calculator's current volatility
                // inputs stay as they are.
                if (value == null || m_calculator == null) return;

                // The term structure is looked up by a pair identifier built from the underlying's
                // name; the numeric and character arguments are passed as they stand.
                object vol = FXOptionTouchPutWindow.GetVolatilityTermStructure(
                    Underlyings.UnderlyingCommodity.ResolveIdentifier(new FXPairIdentifier(value.Name), 649, 727),
                    true, '\u0348', '\u032B');
                // A null result, or any result of another type, leaves the calculator unchanged.
                if (!(vol is FXVolatilityTermStructure)) return;
                // A MinValue analysis date means no calculation date has been recorded, so the
                // user's current time is used instead.
                var dte = m_lastCalcAnalysisDate == DateTime.MinValue ? 
                    Portfolio.PortfolioViewMarginsPieChartSettings.UserNow : m_lastCalcAnalysisDate; 
                var isMarket = 
                    galdaLio.WhatIf.WhatIfPlan.GetWhatIfPlanDate(ExpiryDate, dte, 546, '\u020F');

                // The result is divided by 365 in floating point, so 73 gives 0.2 rather than 0.
                var whatIfDTE = FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref isMarket, 589, '\u027F') / 365d;

                var volatilityDetails = FXOptionEuropeanCallBarrierUpIn.FindVolatilityTerm(
                    vol as FXVolatilityTermStructure, whatIfDTE, 929, '\u03EA');

                // The pattern match skips the update when no volatility term is found for that
                // time.
                if (volatilityDetails is VolatilityTerm vt)
                {
                    // Taking the lock makes the three quotes change together for any other code
                    // that also locks m_calculatorLock.
                    lock (m_calculatorLock)
                    {
                        m_calculator.VannaVolgaATMVolatility = vt.ATM.Mid;
                        m_calculator.VannaVolgaRiskReversal25Volatility = volatilityDetails.RR25.Mid;
                        m_calculator.VannaVolgaButterfly25Volatility = volatilityDetails.BF25.Mid;
                    }
                }
            }
        }
        #endregion Underlying
        #endregion Properties
        #region Methods
        #region Dynamic Properties
        #region InitDynamicProperties
        /// <summary>
        /// Initializes the dynamic properties.
        /// </summary>
        protected override void InitDynamicProperties()
        {
            // The maps are created on first use, so this method also works on an instance whose
            // maps were never set.
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();
            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Properties, Func<object>>();

            // Only the formatted map's count is checked: a non-empty map means the entries already
            // exist, and a second pass would make Dictionary.Add throw on duplicate keys.
            if (m_formattedPropertiesMap.Count > 0) return;
            base.InitDynamicProperties();
            // The entries the base class added are removed before being re-added, because Add
            // throws on an existing key; Remove on a missing key just returns false.
            m_formattedPropertiesMap.Remove(Properties.Barrier);
            m_propertiesMap.Remove(Properties.Barrier);
            m_propertiesMap.Remove(Properties.BarrierType);
            m_formattedPropertiesMap.Remove(Properties.BarrierType);

            // Both barrier entries now read LowerBarrier and LowerBarrierType, the barrier that
            // applies to a down option.
            m_formattedPropertiesMap.Add(Properties.Barrier, Get_F_Barrier);
            m_formattedPropertiesMap.Add(Properties.BarrierType, Get_F_BarrierType);

            m_propertiesMap.Add(Properties.Barrier, Get_Barrier);
            m_propertiesMap.Add(Properties.BarrierType, Get_BarrierType);
        }
        #endregion InitDynamicProperties
        #endregion Dynamic Properties
        #region Construction
        #region On... Deserialized
        /// <summary>
        /// Deserialization callback.
        /// </summary>
        protected override void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();
            // The KnockIn type is set after the base callback so a value restored by the base
            // class cannot replace it.
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;
        }
        #endregion
        #region FXOptionEuropeanPutBarrierDownIn
        /// <summary>
        /// Initializes a new instance of the <see cref="FXOptionEuropeanPutBarrierDownIn"/> class.
        /// </summary>
        public FXOptionEuropeanPutBarrierDownIn() : base()
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_PUT_DOWN_IN;
            // The barrier type starts as KnockIn in every constructor and after
            // deserialization.
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;
            // Each new instance gets its own down-and-in calculator; the Underlying setter later
            // writes volatility quotes into it.
            m_calculator = new FXOptionCalcBarrierEuropeanPutDownIn();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FXOptionEuropeanPutBarrierDownIn"/> class.
        /// </summary>
        /// <param name="df">IDataFeed</param>
        /// <param name="ss"></param>
        public FXOptionEuropeanPutBarrierDownIn(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_PUT_DOWN_IN;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;
            m_calculator = new FXOptionCalcBarrierEuropeanPutDownIn();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FXOptionEuropeanPutBarrierDownIn"/> class.
        /// </summary>
        /// <param name="rhs">FXOptionEuropeanPutBarrierDownIn</param>
        public FXOptionEuropeanPutBarrierDownIn(FXOptionEuropeanPutBarrierDownIn rhs) : base(rhs)
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_PUT_DOWN_IN;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;
            // The source calculator is copied while the source's lock is held, so its quotes
            // cannot change during the copy; a null source or a source without a calculator gets a
            // fresh calculator.
            if (rhs != null && rhs.m_calculator != null)
            {
                lock (rhs.m_calculatorLock)
                    m_calculator = OptionFutureBlackScholesPut.CopyOptionCalc(rhs.m_calculator, 550, 528);
            }
            else
                m_calculator = new FXOptionCalcBarrierEuropeanPutDownIn();
        }
        #endregion
        #region Serialization
        #region WriteBinaryState
        /// <summary>
        /// Save into the binary writer.
        /// </summary>
        /// <param name="bw"></param>
        internal override void WriteBinaryState(BinaryWriter bw)
        {
            // All saving is delegated to SaveBinaryWriter; the constant is passed as it stands.
            SaveBinaryWriter(bw, 763225163);
        }
        #endregion
        #endregion
        #region Getters
        #region Get_F_Barrier
        /// <summary>
        /// Gets the f barrier for filters.
        /// </summary>
        /// <returns>System.String.</returns>
        private string Get_F_Barrier()
        {
            // The "N" format uses the price precision and group separators with invariant culture,
            // so 1234.5 with PriceDecimalDigits 2 gives "1,234.50".
            return LowerBarrier.ToString("N" + (PriceDecimalDigits).ToString(), 
                 System.Globalization.CultureInfo.InvariantCulture);
        }
        #endregion Get_F_Barrier
        #region Get_F_BarrierType
        /// <summary>
        /// Gets the f BarrierType for filters.
        /// </summary>
        /// <returns>System.String.</returns>
        private string Get_F_BarrierType()
        {
            // Yields the enum member's name, such as "KnockIn".
            return LowerBarrierType.ToString();
        }
        #endregion Get_F_BarrierType
        #endregion Getters     
        #region Get Property by SecurityPoperties
        #region Get_Barrier
        /// <summary>
        /// Gets the barrier.
        /// </summary>
        /// <returns>System.Object.</returns>
        private object Get_Barrier()
        {
            // Returns the raw lower barrier value, unlike Get_F_Barrier, which formats it as text.
            return LowerBarrier;
        }
        #endregion Get_Barrier
        #region Get_BarrierType
        /// <summary>
        /// Gets the barrier type.
        /// </summary>
        /// <returns>System.Object.</returns>
        private object Get_BarrierType()
        {
            return LowerBarrierType;
        }
        #endregion Get_BarrierType
        #endregion Get Property by SecurityPoperties       
        #endregion Construction
        #region Helpers
        /// <summary>
        /// Returns the application data folder, the user e-mail or a line break, depending on the selector.
        /// </summary>
        internal static string BuildMailBody(short selector, short key)
        {
            // The case is picked by XOR-ing the two arguments and subtracting 28: selector 0 with
            // key 28 gives 0 and returns the AppData folder, and key 29 gives 1 and returns the
            // e-mail.
            switch ((selector ^ key) - 28)
            {
                case 0:
                    return calneVo.UserFolders.AppData;
                case 1:
                    return calneVo.UserInfo.EMail;
                case 2:
                    return Environment.NewLine;
                default:
                    // Any other XOR result returns null.
                    return null;
            }
        }

        /// <summary>
        /// Gets the cell of the given column.
        /// </summary>
        internal static DevComponents.DotNetBar.SuperGrid.GridCell IsEarlierThan<T0, T1>(T0 cells, T1 column, char first, char second)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridCellCollection
            where T1 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            // Null is returned unless the two characters XOR to 110, for example 'a' (97) with 15.
            if ((first ^ second) != 110) return null;
            // The "as" cast yields null if the indexer returns something other than a GridCell.
            return cells[column] as DevComponents.DotNetBar.SuperGrid.GridCell;
        }

        /// <summary>
        /// Gets the elapsed milliseconds of the stopwatch.
        /// </summary>
        internal static long GetElapsedMilliseconds<T0>(T0 stopwatch, int key, short selector)
            where T0 : System.Diagnostics.Stopwatch
        {
            // The elapsed time is returned only when selector XOR key equals 26, for example 0 and
            // 26; any other pair returns 10 regardless of the stopwatch.
            return (selector ^ key) == 26 ? stopwatch.ElapsedMilliseconds : 10L;
        }
        #endregion Helpers
        #endregion Methods
    }
}
