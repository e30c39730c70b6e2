/*
 * Represents an FX call option with an up-and-out barrier that is active only during a window, and
 * keeps its window dates and volatility inputs in a pricing calculator object guarded by
 * `m_calculatorLock`. Every constructor sets the security type, forces the upper barrier to
 * knock-out and creates or clones the calculator, and deserialization forces knock-out again.
 * Assigning an underlying looks up that pair's FX volatility term structure and copies its ATM, 25
 * risk-reversal and 25 butterfly mids into the calculator. `InitDynamicProperties` swaps the
 * inherited barrier and window property lookups for ones that read the upper barrier and the
 * calculator's dates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

using calneVo;
using zalneBex;
using galdaLio.Analysis;
using beeSettings;

using elbeRen;
using elbeRen.FX;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using galdaLio.Options.FX; using galdaLio.Strategies; using galdaLio.Trades; using galdaLio.Underlyings; using galdaLio.Portfolio; using galdaLio.Options;
using Point = System.Drawing.Point;

namespace galdaLio
{
    namespace Options
    {
        namespace FX
        {
            public partial class FXOptionCallWindowBarrierUpOut : FXOptionCallBarrier
            {
                /// <summary>
                /// Builds the two property maps once; later calls return early. The inherited
                /// barrier and window entries are removed before being re-added, because
                /// `Dictionary.Add` throws on a duplicate key, while `Remove` on a missing key just
                /// returns false.
                /// </summary>
                protected override void InitDynamicProperties ()
                {
                    if (m_formattedPropertiesMap == null)
                        m_formattedPropertiesMap = new Dictionary<galdaLio.Security.Properties, Func<string>>();
                    if (m_propertiesMap == null)
                        m_propertiesMap = new Dictionary<galdaLio.Security.Properties, Func<object>>();

                    // Only the formatted map's count is tested, so a non-empty formatted map is
                    // taken to mean that both maps are already filled.
                    if (m_formattedPropertiesMap.Count > 0)
                        return;
                    base.InitDynamicProperties();
                    m_formattedPropertiesMap.Remove(galdaLio.Security.Properties.Barrier);
                    m_formattedPropertiesMap.Remove(galdaLio.Security.Properties.BarrierType);
                    m_propertiesMap.Remove(galdaLio.Security.Properties.Barrier);
                    m_propertiesMap.Remove(galdaLio.Security.Properties.BarrierType);
                    m_formattedPropertiesMap.Add(galdaLio.Security.Properties.Barrier, GetFormattedProperty_Barrier);
                    m_formattedPropertiesMap.Add(galdaLio.Security.Properties.BarrierType, GetFormattedProperty_BarrierType);
                    m_propertiesMap.Add(galdaLio.Security.Properties.Barrier, GetProperty_Barrier);
                    m_propertiesMap.Add(galdaLio.Security.Properties.BarrierType, GetProperty_BarrierType);
                    m_formattedPropertiesMap.Remove(galdaLio.Security.Properties.WindowStartDate);
                    m_formattedPropertiesMap.Remove(galdaLio.Security.Properties.WindowEndDate);
                    m_propertiesMap.Remove(galdaLio.Security.Properties.WindowStartDate);
                    m_propertiesMap.Remove(galdaLio.Security.Properties.WindowEndDate);
                    m_formattedPropertiesMap.Add(galdaLio.Security.Properties.WindowStartDate, GetFormattedProperty_WindowStartDate);
                    m_formattedPropertiesMap.Add(galdaLio.Security.Properties.WindowEndDate, GetFormattedProperty_WindowEndDate);
                    m_propertiesMap.Add(galdaLio.Security.Properties.WindowStartDate, GetProperty_WindowStartDate);
                    m_propertiesMap.Add(galdaLio.Security.Properties.WindowEndDate, GetProperty_WindowEndDate);
                }

                /// <summary>
                /// Whatever upper barrier type was restored, it is set back to knock-out after the
                /// base class finishes deserializing.
                /// </summary>
                protected override void INT_OnDeserialized ()
                {
                    base.INT_OnDeserialized();
                    m_upperBarrierType = elbeRen.BarrierKnockInOutEnum.KnockOut;
                }
                
                /// <summary>
                /// Stored only in the calculator: reads give `DateTime.MinValue` when there is no
                /// calculator, and writes are then dropped silently. The null test in the setter
                /// runs before the lock is taken.
                /// </summary>
                public override DateTime WindowStartDate 
                { 
                    get  
                    {
                        lock (m_calculatorLock)
                            return m_calculator == null ? DateTime.MinValue : m_calculator.WindowStartDate;
                    }
                    set  
                    {
                        if (m_calculator == null)
                            return;

                        lock (m_calculatorLock)
                            m_calculator.WindowStartDate = value;
                    }
                }
                
                /// <summary>
                /// Same scheme as `WindowStartDate`: `MinValue` with no calculator, writes dropped,
                /// calculator access under the lock.
                /// </summary>
                public override DateTime WindowEndDate 
                { 
                    get  
                    {
                        lock (m_calculatorLock)
                            return m_calculator == null ? DateTime.MinValue : m_calculator.WindowEndDate;
                    }
                    set  
                    {
                        if (m_calculator == null)
                            return;
                        lock (m_calculatorLock)
                            m_calculator.WindowEndDate = value;
                    }
                }

                public override Underlyings.Underlying Underlying 
                {
	                get 
	                { 
		                return base.Underlying;
	                }
	                // The base class always receives the value, including null; the volatility
	                // refresh below is skipped for null or when there is no calculator.
	                set 
	                {
                        base.Underlying = value;

		                if (value == null || m_calculator == null)
                            return;

                        // Looks up the term structure for the pair named by the underlying. Any
                        // result that is not an `FXVolatilityTermStructure` leaves the
                        // calculator's vanna-volga inputs unchanged.
                        object item = Underlyings.UnderlyingCommodity.GetFXVolatilityTermStructure(new elbeRen.FXPairIdentifier(value.Name), true);
                        if (!(item is elbeRen.FXVolatilityTermStructure))
                            return;

                        // Time to expiry in years, counted from the last analysis date or from the
                        // current UTC time if none is recorded. Example: an expiry 73 days after
                        // that date gives 73 / 365 = 0.2.
                        DateTime lastCalcAnalysisDate = m_lastCalcAnalysisDate;
                        if (lastCalcAnalysisDate == DateTime.MinValue)
                            lastCalcAnalysisDate = DateTime.UtcNow;
                        double texp = (ExpiryDate - lastCalcAnalysisDate).TotalDays / 365d;
                        object lv = (item as elbeRen.FXVolatilityTermStructure).GetVolatilityTermByExpiry(texp);
                        // Only a `VolatilityTerm` result is applied. The three mids are written
                        // inside one acquisition of the calculator lock.
                        if (lv is elbeRen.FX.VolatilityTerm)
                        {
                            lock (m_calculatorLock)
                            {
                                m_calculator.VannaVolgaATMVolatility = (lv as elbeRen.FX.VolatilityTerm).ATM.Mid;
                                m_calculator.VannaVolgaRiskReversal25Volatility = (lv as elbeRen.FX.VolatilityTerm).RR25.Mid;
                                m_calculator.VannaVolgaButterfly25Volatility = (lv as elbeRen.FX.VolatilityTerm).BF25.Mid;
                            }
                        }
	                }
                }
                
                #region Constructors
                #region Default
                /// <summary>
                /// Default construction creates a fresh window up-and-out calculator, so the window
                /// date properties are backed from the start.
                /// </summary>
                public FXOptionCallWindowBarrierUpOut ()
                { 
                    m_securityType       = global::DataFeed.SecurityType.FX_OPTION_CALL_WINDOW_UP_OUT; 
                    m_upperBarrierType   = elbeRen.BarrierKnockInOutEnum.KnockOut;
                    m_calculator = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallWindowUpOut();
                }
                #endregion // End Constructors - Default

                #region IDataFeed + SymbolSelection
                /// <summary>
                /// Same setup as the default constructor, after the base class has taken the data
                /// feed and symbol selection.
                /// </summary>
                public FXOptionCallWindowBarrierUpOut (DataFeed.IDataFeed df, DataFeed.SymbolSelection ss)
                    :
                    base (df, ss)
                {
                    m_securityType = global::DataFeed.SecurityType.FX_OPTION_CALL_WINDOW_UP_OUT; 
                    m_upperBarrierType   = elbeRen.BarrierKnockInOutEnum.KnockOut;
                    m_calculator = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallWindowUpOut();
                }
                #endregion // End Constructors - IDataFeed + SymbolSelection

                #region Copy Constructor
                /// <summary>
                /// Clones the source calculator while holding the source's lock, so the copy does
                /// not share the calculator instance. A new calculator is created when the source
                /// or its calculator is null.
                /// </summary>
                public FXOptionCallWindowBarrierUpOut (FXOptionCallWindowBarrierUpOut rhs)
                    :
                    base (rhs)
                {
                    m_securityType       = global::DataFeed.SecurityType.FX_OPTION_CALL_WINDOW_UP_OUT; 
                    m_upperBarrierType   = elbeRen.BarrierKnockInOutEnum.KnockOut;
                    if (rhs != null && rhs.m_calculator != null)
                    {
                        lock (rhs.m_calculatorLock)
                            m_calculator = rhs.m_calculator.Clone();
                    }
                    else
                        m_calculator = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallWindowUpOut();
                }
                #endregion // End Constructors - Copy
                #endregion // End Constructors
                
                #region Security overrides
                /// <summary>
                /// Serializes through `SaveBinaryWriter` with a fixed tag constant specific to this
                /// type.
                /// </summary>
                internal override void WriteBinaryState (System.IO.BinaryWriter bw)
                {
                    SaveBinaryWriter(bw, 0x1dfa3b68);
                }
                #endregion // End Security overrides
                
                #region Formatted properties overrides
                /// <summary>
                /// With a positive `PriceDecimalDigits`, the format string is that many plus one
                /// '#' characters; for example, 4 gives "#####". Otherwise the empty format gives
                /// default numeric formatting. Invariant culture keeps the output independent of
                /// machine locale.
                /// </summary>
                string GetFormattedProperty_Barrier ()
                {
                    string priceFormat = "";
                    if (PriceDecimalDigits > 0)
                        priceFormat = priceFormat + "" + new string('#', PriceDecimalDigits + 1);
                    return UpperBarrier.ToString(priceFormat, System.Globalization.CultureInfo.InvariantCulture);
                }
                
                /// <summary>
                /// Returns the enum name of the upper barrier type, which the constructors and
                /// deserialization set to knock-out.
                /// </summary>
                string GetFormattedProperty_BarrierType ()
                {
                    return UpperBarrierType.ToString();
                }
                #endregion // End Formatted properties overrides

                #region Unformatted properties overrides
                /// <summary>
                /// Unformatted lookups return the raw upper-barrier value and type boxed as object,
                /// registered under the generic `Barrier` and `BarrierType` keys.
                /// </summary>
                object GetProperty_Barrier ()
                {
                    return UpperBarrier;
                }
                
                object GetProperty_BarrierType ()
                {
                    return UpperBarrierType;
                }
                
                /// <summary>
                /// `DateTime.MinValue`, which the getter yields when there is no calculator, is
                /// shown as an empty string instead of a date.
                /// </summary>
                string GetFormattedProperty_WindowStartDate ()
                {
                    return WindowStartDate == DateTime.MinValue ? string.Empty : WindowStartDate.ToString(WHATIF_PLAN_SNAPSHOT_DATETIME_FORMAT);
                }
                
                /// <summary>
                /// Same empty-string rule as the start date, using the same snapshot date-time
                /// format.
                /// </summary>
                string GetFormattedProperty_WindowEndDate ()
                {
                    return WindowEndDate == DateTime.MinValue ? string.Empty : WindowEndDate.ToString(WHATIF_PLAN_SNAPSHOT_DATETIME_FORMAT);
                }
                /// <summary>
                /// Raw window dates are returned boxed, so `DateTime.MinValue` comes back unchanged
                /// when no calculator exists.
                /// </summary>
                object GetProperty_WindowStartDate ()
                {
                    return WindowStartDate;
                }
                
                object GetProperty_WindowEndDate ()
                {
                    return WindowEndDate;
                }
                #endregion // End Unformatted properties overrides
            }
        }
    }
}
