/*
 * Part of the cash flow chart control: an event handler that switches on auto-sizing, static setup
 * that registers a resource resolver and creates a shared thread-safe double starting at 0, and
 * three nested helper types. ChartExportState holds per-instance date-keyed concurrent maps plus
 * numeric settings, DelegateCache pairs delegate slots with matching instance methods, and
 * ExposureCalculator links a control to one export state. Each static constructor registers the
 * resolver before doing anything else.
 */
namespace PortfolioCharts
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;

    internal sealed partial class CashFlowChartControl : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Has the standard EventHandler signature, so it can be attached to any such event; it
        /// only sets the flag to true and never clears it.
        /// </summary>
        private void EnableAutoSize(object sender, EventArgs e)
        {
            this.m_autoSize = true;
        }

        [System.Security.SecuritySafeCritical]
        static CashFlowChartControl()
        {
            SimulationOptions.RegisterResourceResolver();
            // Static, so every control instance reads and writes this one thread-safe value, which
            // starts at 0.
            SharedValue = new calneVo.ThreadSafeObject<double>(0);
        }

        /// <summary>
        /// Each instance creates its own six maps, so separate states share no data; concurrent
        /// maps let several threads add or update dates without an outside lock.
        /// </summary>
        internal sealed class ChartExportState
        {
            public ConcurrentDictionary<DateTime, double> Samples = new ConcurrentDictionary<DateTime, double>();
            public ConcurrentDictionary<DateTime, double> Buckets = new ConcurrentDictionary<DateTime, double>();
            public ConcurrentDictionary<DateTime, double> Pending = new ConcurrentDictionary<DateTime, double>();
            public ConcurrentDictionary<DateTime, double> History = new ConcurrentDictionary<DateTime, double>();
            public ConcurrentDictionary<DateTime, double> Snapshots = new ConcurrentDictionary<DateTime, double>();
            public ConcurrentDictionary<DateTime, double> Ticks = new ConcurrentDictionary<DateTime, double>();
            /// <summary>
            /// Set when the object is constructed, so each new state makes this call once with
            /// fixed arguments.
            /// </summary>
            public string Tag = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(2, 692730021, null, 6);
            public double Offset;
            /// <summary>
            /// Explicitly set to 0, which is the same as the default the other unassigned doubles
            /// here already have.
            /// </summary>
            public double Scale = 0;
            public double Threshold;
            public double Weight = 0;
            public double Bias;
            public double Limit;

            [System.Security.SecuritySafeCritical]
            static ChartExportState()
            {
                // Repeats the registration so that it runs whichever of these types is initialized
                // first.
                SimulationOptions.RegisterResourceResolver();
            }
        }


        [Serializable]
        internal sealed class DelegateCache
        {
            /// <summary>
            /// Created in the static constructor after registration, giving one shared object whose
            /// instance methods match the delegate fields below: each field's signature has a
            /// method of the same shape on this class.
            /// </summary>
            public static readonly DelegateCache Instance;

            public static Func<double, bool> AcceptFilter;

            public static Func<double, double> ValueMapper;

            public static Func<double, bool> RejectFilter;

            public static Func<double, double> ValueTransform;

            public static Func<DateTime, double, double> DateValueMap;

            public static Func<DateTime, double, double> DateValueShift;

            public static Func<DateTime, double, double> DateValueScale;

            public static Func<DateTime, double, double> DateValueOffset;

            public static Func<DateTime, double, double> DateValueBlend;

            public static Func<KeyValuePair<DateTime, double>, DateTime> EntryDate;

            public static Func<KeyValuePair<DateTime, double>, DateTime> EntryDateAlt;

            public static Func<KeyValuePair<DateTime, double>, DateTime> EntryDateLast;

            public static Func<KeyValuePair<DateTime, double>, DateTime> EntryDateNext;

            public static Func<KeyValuePair<DateTime, double>, DateTime> EntryDatePrev;

            public static Func<KeyValuePair<DateTime, double>, DateTime> EntryDateRound;

            public static Func<KeyValuePair<DateTime, double>, DateTime> EntryDateTrim;

            [System.Security.SecuritySafeCritical]
            static DelegateCache()
            {
                SimulationOptions.RegisterResourceResolver();
                Instance = new DelegateCache();
            }

            internal bool Accept(double value)
            {
                // Returns true for every input, including NaN and infinities.
                return true;
            }

            internal double Default(double value)
            {
                // Maps every input to 0 and ignores the argument.
                return 0;
            }

            internal bool IsPositive(double value)
            {
                // Double.Epsilon is the smallest positive double, so only a strictly positive
                // result passes; 0, negatives and NaN all give false, because comparisons with NaN
                // are false.
                return PortfolioPanel.ApplyMathFunction(value, '\u0332', 853) > Double.Epsilon;
            }

            internal double Normalize(double value)
            {
                return SuspendedStrategyPair.CalculateAverageValue(value, 0, 50, ',', 88);
            }

            internal double SelectValue(DateTime date, double value)
            {
                // This and the next four date-value methods ignore the date and return the value
                // unchanged, so for example (any date, 3.5) gives 3.5.
                return value;
            }

            internal double KeepValue(DateTime date, double value)
            {
                return value;
            }

            internal double ReturnValue(DateTime date, double value)
            {
                return value;
            }

            internal double Latest(DateTime date, double value)
            {
                return value;
            }

            internal double Current(DateTime date, double value)
            {
                return value;
            }

            internal DateTime KeyDate(KeyValuePair<DateTime, double> entry)
            {
                // This and the six methods after it return only the entry's date key and drop its
                // value.
                return entry.Key;
            }

            internal DateTime ToKey(KeyValuePair<DateTime, double> entry)
            {
                return entry.Key;
            }

            internal DateTime TakeKey(KeyValuePair<DateTime, double> entry)
            {
                return entry.Key;
            }

            internal DateTime KeyOf(KeyValuePair<DateTime, double> entry)
            {
                return entry.Key;
            }

            internal DateTime DateOf(KeyValuePair<DateTime, double> entry)
            {
                return entry.Key;
            }

            internal DateTime EntryDateOf(KeyValuePair<DateTime, double> entry)
            {
                return entry.Key;
            }

            internal DateTime EntryKey(KeyValuePair<DateTime, double> entry)
            {
                return entry.Key;
            }
        }

        internal sealed partial class ExposureCalculator
        {
            /// <summary>
            /// Both fields are public and null until assigned, so anything that reads them must set
            /// Owner and State first.
            /// </summary>
            public CashFlowChartControl Owner;
            public CashFlowChartControl.ChartExportState State;
        }
    }
}
