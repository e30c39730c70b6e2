/*
 * A European FX put whose lower barrier is a knock-out. Every constructor fixes the security type
 * and barrier kind, and deserialization restores the barrier kind. Each instance owns a barrier
 * calculator guarded by m_calculatorLock. Assigning an underlying looks up its volatility term
 * structure and copies the ATM, risk-reversal and butterfly mid vols into that calculator for the
 * Vanna-Volga inputs. The generic Barrier and BarrierType property entries are rebound to the
 * lower-barrier getters and formatters.
 */
using System;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using System.Collections.Concurrent;
using calneVo;
using DataFeed;
using elbeRen;
using elbeRen.FX;
using elbeRen;

#nullable enable

namespace galdaLio.Options.FX
{
    /// <summary>
    /// Implements European FX Barrier Down and Out. Option becomes null if the underlying price at Expiry is BELOW the Lower Barrier.
    /// </summary>
    public partial class FXOptionEuropeanPutBarrierDownOut : FXOptionPutBarrier
    {
        public override Underlyings.Underlying? Underlying
        {
            get
            {
                return base.Underlying;
            }
            set
            {
                base.Underlying = value;

                // update the calculator's Vanna-Volga vols too as we have established the relationship between
                // the Options and the Underlying already here
                if (value != null && m_calculator != null)
                {
                    // The pair name is resolved to an identifier and its term structure is
                    // fetched; any result that is not an FXVolatilityTermStructure becomes null
                    // under the as cast and leaves the calculator unchanged.
                    FXVolatilityTermStructure? term = FXOptionTouchPutWindow.GetVolatilityTermStructure(Underlyings.UnderlyingCommodity.ResolveIdentifier(new FXPairIdentifier(value.Name), 468, 394), true, 'ϼ', 'Ο') as FXVolatilityTermStructure;

                    if (term != null)
                    {
                        // default to current day calc if no historik analysis was done - hence m_lastCalcAnalysisDate may not be set yet
                        DateTime analysisDate = (m_lastCalcAnalysisDate == DateTime.MinValue) ? DateTime.Now : m_lastCalcAnalysisDate;
                        TimeSpan ts           = ExpiryDate - analysisDate;
                        // This is a year fraction on a 365-day basis, despite the name: 73 days to
                        // expiry gives 0.2, and an expiry earlier than the analysis date gives a
                        // negative value.
                        double   days         = ts.TotalDays / 365.0;

                        object? atResult = term.GetVolatilityTermByExpiry(days);

                        // Only a VolatilityTerm result updates the calculator; ATM is asserted
                        // non-null here while RR25 and BF25 are read directly.
                        if (atResult is VolatilityTerm vol)
                        {
                            // Holding the lock while setting all three vols means other code using
                            // m_calculatorLock sees either the old set or the new set, never a
                            // mix.
                            lock (m_calculatorLock)
                            {
                                m_calculator!.VannaVolgaATMVolatility           = vol.ATM!.Mid;
                                m_calculator!.VannaVolgaRiskReversal25Volatility = vol.RR25.Mid;
                                m_calculator!.VannaVolgaButterfly25Volatility    = vol.BF25.Mid;
                            }
                        }
                    }
                }
            }
        }

        protected override void InitDynamicProperties()
        {
            if (m_propertiesMap == null)
            {
                m_propertiesMap = new Dictionary<Properties, Func<object?>>();
            }

            if (m_formattedPropertiesMap == null)
            {
                m_formattedPropertiesMap = new Dictionary<Properties, Func<string?>>();
            }

            // Only the formatted map's count is checked, so once it has entries later calls return
            // without touching either map.
            if (m_formattedPropertiesMap.Count > 0)
            {
                return;
            }

            base.InitDynamicProperties();

            // The base entries are removed first because Dictionary.Add throws on a key that
            // already exists.
            m_formattedPropertiesMap.Remove(Properties.Barrier);
            m_formattedPropertiesMap.Remove(Properties.BarrierType);

            m_propertiesMap.Remove(Properties.Barrier);
            m_propertiesMap.Remove(Properties.BarrierType);

            m_formattedPropertiesMap.Add(Properties.Barrier, Barrier_Formatted);
            m_formattedPropertiesMap.Add(Properties.BarrierType, BarrierType_Formatted);

            m_propertiesMap.Add(Properties.Barrier, Barrier);
            m_propertiesMap.Add(Properties.BarrierType, BarrierType);
        }

        protected override void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();

            // A deserialized instance is forced back to knock-out whatever barrier kind was
            // stored.
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
        }

        public FXOptionEuropeanPutBarrierDownOut()
            : base()
        {
            m_securityType     = SecurityType.FX_OPTION_EUROPEAN_PUT_DOWN_OUT;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;

            // Each constructor creates its own calculator, so instances never share pricing state.
            m_calculator = new FXOptionCalcBarrierEuropeanPutDownOut();
        }

        public FXOptionEuropeanPutBarrierDownOut(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        {
            m_securityType     = SecurityType.FX_OPTION_EUROPEAN_PUT_DOWN_OUT;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;

            m_calculator = new FXOptionCalcBarrierEuropeanPutDownOut();
        }

        public FXOptionEuropeanPutBarrierDownOut(FXOptionEuropeanPutBarrierDownOut rhs)
            : base(rhs)
        {
            m_securityType     = SecurityType.FX_OPTION_EUROPEAN_PUT_DOWN_OUT;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;

            // The source calculator is copied under the source's lock; a null source or a source
            // without a calculator gets a fresh calculator instead.
            if (rhs != null && rhs.m_calculator != null)
            {
                lock (rhs.m_calculatorLock)
                {
                    m_calculator = OptionFutureBlackScholesPut.CopyOptionCalc(rhs.m_calculator, 709, 755);
                }
            }
            else
                m_calculator = new FXOptionCalcBarrierEuropeanPutDownOut();
        }

        internal override void WriteBinaryState(BinaryWriter bw)
        {
            SaveBinaryWriter(bw, 788327126);
        }

        private string? Barrier_Formatted()
        {
            string? format;

            double value;

            // A fixed numeric pattern serves as the composite format string. Its
            // placeholder is filled with a run of '#' one longer than the price digits; with 4
            // digits that is "#####".
            format = PriceDecimalDigits > 0 ? "0.{0}" : "0";

            if (PriceDecimalDigits > 0)
            {
                // Because '#' digits are optional, trailing zeros are dropped: with 4 digits a
                // barrier of 1.2500 prints as "1.25". With zero digits the "0" pattern rounds to a
                // whole number.
                format = string.Format(format, string.Concat("#".PadLeft(PriceDecimalDigits + 1, '#')));
            }

            value = LowerBarrier;

            // The invariant culture always gives a period as the decimal separator, whatever the
            // machine's locale.
            return value.ToString(format, CultureInfo.InvariantCulture);
        }

        private string? BarrierType_Formatted()
        {
            return LowerBarrierType.ToString();
        }

        /// <summary>
        /// These getters back the Barrier and BarrierType entries, so lookups of the generic
        /// barrier return the lower barrier and its kind.
        /// </summary>
        private object? Barrier()
        {
            return LowerBarrier;
        }

        private object? BarrierType()
        {
            return LowerBarrierType;
        }

        internal static DateTime AddToDate(ref DateTime date, TimeSpan span, char d, int e)
        {
            // DateTime.Add returns a new value, so the date passed by ref is left unchanged and
            // the shifted date is only in the return value.
            return date.Add(span);
        }

        internal static char[] ResolveFeedName(char a, short b)
        {
            // Returns the platform's set of characters not allowed in file names.
            return Path.GetInvalidFileNameChars();
        }

        internal static void SubscribeDataAvailable(HistoryContextEvents events, HistoryContextEvents.OnDataAvailableDelegate handler, short d, char e)
        {
            // The handler stays attached until removed elsewhere, so the events object keeps the
            // handler's target alive.
            events.OnDataAvailable += handler;
        }

        internal static object? GetElementTag<T0>(T0 element, int b, char d) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartElement
        {
            return element.Tag;
        }

        internal sealed partial class AnalysisState
        {
            /// <summary>
            /// Per-run analysis data: values keyed by date, the previous and current value, the
            /// target underlying, a threshold and the chain download status.
            /// </summary>
            internal ConcurrentDictionary<DateTime, double>? ValueByDate;
            internal double                                  PreviousValue;
            internal double                                  CurrentValue;
            internal Underlyings.Underlying?                 Target;
            /// <summary>
            /// The running and cancelled flags are ThreadSafeBool so that other threads can read
            /// and set them while a run is in progress.
            /// </summary>
            internal ThreadSafeBool?                         IsRunning;
            internal ThreadSafeBool?                         IsCancelled;
            internal DateTime                                LastDate;
            internal double                                  Threshold;
            internal Underlyings.ChainDownloadStatus?        DownloadStatus;

            internal AnalysisState()
            {
            }
        }
    }
}
