/*
 * Defines a European FX put whose lower barrier is pinned to the down-and-out knock type. The
 * constructors and the deserialization hook set the security type and the lower barrier type. The
 * constructors also install a down-out put calculator, or, when copying, one derived from the
 * source's calculator. Assigning Underlying fetches the pair's volatility term structure and
 * copies the ATM, RR25 and BF25 mid vols at the option's time to expiry into the calculator's
 * vanna-volga inputs. InitDynamicProperties fills the property lookup maps once, redirecting
 * Barrier and BarrierType to the lower barrier. The trailing static helpers are thin wrappers
 * around dialog, lock, counter, callback, formatting and property calls.
 */
using System;

using DataFeed;
using galdaLio;
using galdaLio;

namespace galdaLio
{
    /// <summary>
    /// Represents a European FX barrier down-out put option.
    /// </summary>
    public class FXOptionEuropeanPutBarrierDownOut : FXOptionPutBarrier
    {

        /// <summary>
        /// The new underlying is stored first. The calculator's vols are left as they were if value
        /// or Calculator is null, or if the term structure or vol data has an unexpected type.
        /// </summary>
        public override Underlying Underlying
        {
            get
            {
                return base.Underlying;
            }
            set
            {
                base.Underlying = value;
                if (value != null)
                {
                    if (Calculator != null)
                    {
                        var volTS = FXOptionEuropeanVanillaPut.GetTermStructure(FXOptionEuropeanCallBarrierUpOut.GetPairIdentifier(new elbeRen.FX.FXPairIdentifier(value.Name), 881, 841), true, 199, 227);
                        if (volTS is elbeRen.FX.FXVolatilityTermStructure)
                        {
                            // DateTime.Now is evil!!!
                            var today = (m_lastCalcAnalysisDate > DateTime.MinValue) ? m_lastCalcAnalysisDate : PortfolioData.TheDateAndTimeToday();
                            // Years to expiry on a 365-day basis; for example, 146 days gives 0.4.
                            // The last analysis date is used when one was recorded, otherwise the
                            // portfolio's today. An expired option yields a negative value, which
                            // is passed to VolData unchanged.
                            double timeToExpiry = (ExpiryDate - today).TotalDays / 365.0;
                            var volData = (volTS as elbeRen.FX.FXVolatilityTermStructure).VolData(timeToExpiry);
                            if (volData is elbeRen.FX.VolatilityTerm)
                            {
                                // Only mid quotes are read. All three inputs come from the same
                                // VolatilityTerm.
                                Calculator.VannaVolgaATMVolatility = (volData as elbeRen.FX.VolatilityTerm).ATM.Mid;
                                Calculator.VannaVolgaRiskReversal25Volatility = (volData as elbeRen.FX.VolatilityTerm).RR25.Mid;
                                Calculator.VannaVolgaButterfly25Volatility = (volData as elbeRen.FX.VolatilityTerm).BF25.Mid;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The early return once the formatted map has entries makes later calls no-ops, so no
        /// entry is added twice.
        /// </summary>
        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null)
            {
                m_formattedPropertiesMap = new System.Collections.Generic.Dictionary<Properties, System.Func<string>>();
            }
            if (m_propertiesMap == null)
            {
                m_propertiesMap = new System.Collections.Generic.Dictionary<Properties, System.Func<object>>();
            }
            if (m_formattedPropertiesMap.Count > 0)
            {
                return;
            }
            // The base entries are added first. The two barrier keys are removed before being
            // re-added, since Dictionary.Add throws on a duplicate key and Remove on an absent key
            // simply returns false.
            base.InitDynamicProperties();
            m_formattedPropertiesMap.Remove(Properties.Barrier);
            m_formattedPropertiesMap.Remove(Properties.BarrierType);
            m_propertiesMap.Remove(Properties.Barrier);
            m_propertiesMap.Remove(Properties.BarrierType);
            m_formattedPropertiesMap.Add(Properties.Barrier, m_formattedPropertiesMap_Barrier);
            m_formattedPropertiesMap.Add(Properties.BarrierType, m_formattedPropertiesMap_BarrierType);
            m_propertiesMap.Add(Properties.Barrier, m_propertiesMap_Barrier);
            m_propertiesMap.Add(Properties.BarrierType, m_propertiesMap_BarrierType);
        }

        #region De/Serialization
        /// <summary>
        /// After the base restores its state, the lower barrier type is overwritten with DOWN_OUT
        /// regardless of the serialized value.
        /// </summary>
        protected override void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();
            m_lowerBarrierType = elbeRen.BarrierKnockInOutEnum.DOWN_OUT;
        }
        /// <summary>
        /// Constructs an European FX barrier down-out put option.
        /// </summary>
        public FXOptionEuropeanPutBarrierDownOut()
            : base()
        {
            m_securityType = SecurityType.FXOptionEuropeanPutBarrierDownOut;

            m_lowerBarrierType = elbeRen.BarrierKnockInOutEnum.DOWN_OUT;

            // Each instance gets a fresh down-out put calculator.
            base.Calculator = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutDownOut();
        }
        /// <summary>
        /// Constructs an European FX barrier down-out put option.
        /// </summary>
        /// <param name="df"></param>
        /// <param name="ss"></param>
        public FXOptionEuropeanPutBarrierDownOut(
            IDataFeed df,
            SymbolSelection ss
            )
            : base(df, ss)
        {
            m_securityType = SecurityType.FXOptionEuropeanPutBarrierDownOut;

            m_lowerBarrierType = elbeRen.BarrierKnockInOutEnum.DOWN_OUT;

            base.Calculator = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutDownOut();
        }
        /// <summary>
        /// Constructs an European FX barrier down-out put option.
        /// </summary>
        /// <param name="rhs"></param>
        public FXOptionEuropeanPutBarrierDownOut(FXOptionEuropeanPutBarrierDownOut rhs)
            : base(rhs)
        {
            m_securityType = SecurityType.FXOptionEuropeanPutBarrierDownOut;

            m_lowerBarrierType = elbeRen.BarrierKnockInOutEnum.DOWN_OUT;

            // The copy uses GetSymbolSelection on the source's calculator. It falls back to a new
            // down-out calculator when rhs or rhs.Calculator is null.
            if (rhs != null)
            {
                if (rhs.Calculator != null)
                {
                    this.Calculator = FXOptionCallBarrier.GetSymbolSelection(rhs.Calculator, '·', 238);
                }
                else
                {
                    this.Calculator = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutDownOut();
                }
            }
            else
            {
                this.Calculator = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutDownOut();
            }
        }

        /// <summary>
        /// Serialization is handed to SaveBinaryWriter together with a fixed integer.
        /// </summary>
        internal override void WriteBinary(System.IO.BinaryWriter writer)
        {
            SaveBinaryWriter(writer, 788327126);
        }
        #endregion

        #region Private
        /// <summary>
        /// A resource pattern is extended, when PriceDecimalDigits is positive, by a separator
        /// piece plus PriceDecimalDigits + 1 '#' signs; for example, 2 digits adds "###".
        /// Formatting uses invariant culture.
        /// </summary>
        private string m_formattedPropertiesMap_Barrier()
        {
            object formatIn = galdaLio.Resources.TradeTooltip.OpAdd_t21430648;
            if (PriceDecimalDigits > 0)
            {
                formatIn = (formatIn as string) + App.Trading.ParameterBuilder.DecodeString(1550697229, 3, 15L) + new string('#', PriceDecimalDigits + 1);
            }
            return LowerBarrier.ToString(formatIn as string, System.Globalization.CultureInfo.InvariantCulture);
        }
        private string m_formattedPropertiesMap_BarrierType()
        {
            return LowerBarrierType.ToString();
        }

        /// <summary>
        /// The raw lookups return the lower barrier and its type as boxed objects.
        /// </summary>
        private object m_propertiesMap_Barrier()
        {
            return LowerBarrier;
        }
        private object m_propertiesMap_BarrierType()
        {
            return LowerBarrierType;
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Arguments cast with as become null if they are not strings. A returned dialog that is
        /// not a Form yields null.
        /// </summary>
        internal static System.Windows.Forms.Form ShowTaskDialog<T0, T1, T2>(T2 message, T0 caption, bool showDetails, T1 owner, char key1, short key2)
            where T0 : class
            where T1 : System.Windows.Forms.IWin32Window
            where T2 : class
        {
            return beeUI.beeDialogs.ShowTaskError(message as string, caption as string, showDetails, owner) as System.Windows.Forms.Form;
        }

        /// <summary>
        /// lockTaken becomes true only once the monitor is acquired. Pass false in, and release
        /// with Monitor.Exit only when it is true.
        /// </summary>
        internal static void EnterLock<T0>(T0 lockObject, ref bool lockTaken, char key1, char key2)
        {
            System.Threading.Monitor.Enter(lockObject, ref lockTaken);
        }

        internal static long DecrementLong<T0>(T0 counter, short key1, short key2)
            where T0 : calneVo.ThreadSafeLong
        {
            return counter.Decrement();
        }

        /// <summary>
        /// Non-delegate or null callbacks are skipped without error.
        /// </summary>
        internal static void ReportChainProgress<T0, T1, T2>(T2 callback, int current, int total, T1 text, T0 detail, short key1, short key2)
            where T0 : class
            where T1 : class
            where T2 : class
        {
            var handler = callback as DataFeed.ChainDownloadProgressDelegate;
            if (handler != null)
            {
                handler.Invoke(current, total, text as string, detail as string);
            }
        }

        /// <summary>
        /// A null format, including any non-string argument, gives the current culture's general
        /// date pattern. The ref date is left unchanged.
        /// </summary>
        internal static string FormatDate<T0>(ref DateTime date, T0 format, int key1, char key2)
            where T0 : class
        {
            return date.ToString(format as string);
        }

        internal static DataFeed.Periodicity GetPeriodicity<T0>(T0 pair, char key1, char key2)
            where T0 : DataFeed.PeriodicityPair
        {
            return pair.Periodicity;
        }

        /// <summary>
        /// Any non-string symbol assigns null to CurrencySymbol.
        /// </summary>
        internal static void SetCurrencySymbol<T0, T1>(T0 selection, T1 symbol, short key1, char key2)
            where T0 : DataFeed.SymbolSelection
            where T1 : class
        {
            selection.CurrencySymbol = symbol as string;
        }

        /// <summary>
        /// Returns the style's Font property as it is.
        /// </summary>
        internal static System.Drawing.Font DisposeComponent<T0>(T0 style, char key1, int key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
        {
            return style.Font;
        }
        #endregion
    }
}
