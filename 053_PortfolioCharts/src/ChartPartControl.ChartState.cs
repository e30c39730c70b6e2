/*
 * Defines the per-chart data holder and a shared set of delegates for the chart control.
 * ChartState keeps four date-keyed value maps, a set of seen dates, four scalar values and a
 * label. DelegateCache pairs static delegate fields with instance methods of matching signatures,
 * most of which return their input or a pair's key unchanged. CacheClosure links one
 * ChartPartControl to one ChartState.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using IxroLio.UI;
using static IxroLio.Portfolio.Import.GallalorImport;
using DataFeed;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : AbstractPartControl
    {
        /// <summary>
        /// Any layout change turns automatic sizing back on by setting m_autoSize, whatever the
        /// sender and event arguments are.
        /// </summary>
        private void OnLayoutChanged(object j, EventArgs m)
        {
            m_autoSize = true;
        }

        /// <summary>
        /// Groups one chart's data series, each a map from a date to a double, together with scalar
        /// values and a label.
        /// </summary>
        internal sealed class ChartState
        {
            public ConcurrentDictionary<DateTime, double> ValuesByDate;
            public ConcurrentDictionary<DateTime, double> PricesByDate;
            public ConcurrentDictionary<DateTime, double> VolumesByDate;
            public ConcurrentDictionary<DateTime, double> RatesByDate;
            public HashSet<DateTime> SeenDates;
            public double FirstValue;
            public double SecondValue;
            public double ThirdValue;
            public double FourthValue;
            public string Label;

            /// <summary>
            /// Creates every collection up front, so none of them is null after construction.
            /// FirstValue through FourthValue keep the default of zero.
            /// </summary>
            public ChartState()
            {
                ValuesByDate = new ConcurrentDictionary<DateTime, double>();
                PricesByDate = new ConcurrentDictionary<DateTime, double>();
                VolumesByDate = new ConcurrentDictionary<DateTime, double>();
                RatesByDate = new ConcurrentDictionary<DateTime, double>();
                SeenDates = new HashSet<DateTime>();
                // Label takes whatever this AttributeReader call returns for the arguments given.
                Label = AttributeReader.ႥႠ('\u009E', 6, typeof(IxroLio.Portfolio.Import.GallalorImport.GallalorRecord), 1188599058);
            }
        }

        [Serializable]
        internal sealed class DelegateCache
        {
            /// <summary>
            /// Gives one shared object whose instance methods match the signatures of the static
            /// delegate fields below.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();
            public static Func<double, bool> ValueFilter;
            public static Func<double, double> ValueTransform;
            public static Func<double, bool> ValueCheck;
            public static Func<double, double> ValueScaler;
            public static Func<OptionChainTradingClassExpirySelection, DateTime> ExpirySelector;
            public static Func<DateTime, DateTime> DateNormalizer;
            public static Func<DateTime, double, double> DateValueAdjuster;
            public static Func<DateTime, double, double> DateValueScaler;
            public static Func<DateTime, double, double> DateValueOffset;
            public static Func<DateTime, double, double> DateValueWeighter;
            public static Func<KeyValuePair<DateTime, double>, DateTime> PairDateFirst;
            public static Func<KeyValuePair<DateTime, double>, DateTime> PairDateSecond;
            public static Func<KeyValuePair<DateTime, double>, DateTime> PairDateThird;
            public static Func<KeyValuePair<DateTime, double>, DateTime> PairDateFourth;
            public static Func<KeyValuePair<DateTime, double>, DateTime> PairDateFifth;

            /// <summary>
            /// Returns true for every input, including NaN and infinities.
            /// </summary>
            internal bool IsValid(double j)
            {
                return true;
            }

            /// <summary>
            /// Returns zero for any input, so the argument has no effect on the result.
            /// </summary>
            internal double Adjust(double j)
            {
                return 0d;
            }

            /// <summary>
            /// Compares the result of ComputeAbsoluteValue with double.Epsilon, the smallest
            /// positive double, using a strict greater-than. A result of exactly 0 or
            /// double.Epsilon gives false.
            /// </summary>
            internal bool IsAboveEpsilon(double j)
            {
                return PortfolioSettingsForm.ComputeAbsoluteValue(j, 115, 126) > double.Epsilon;
            }

            /// <summary>
            /// Passes the value on to ComputeXAverage with 0 as the second operand and forwards
            /// that result.
            /// </summary>
            internal double Normalize(double j)
            {
                return ValuePickerForm.ComputeXAverage(j, 0d, 50, 119, 117);
            }

            /// <summary>
            /// Hands the selection to the generic GetExpiry helper and returns its date.
            /// </summary>
            internal DateTime SelectExpiry(OptionChainTradingClassExpirySelection j)
            {
                return ColorSettingsControl.GetExpiry<OptionChainTradingClassExpirySelection>(j, 29, 't');
            }

            /// <summary>
            /// Returns the date unchanged, so it keeps its Kind and time of day.
            /// </summary>
            internal DateTime NormalizeDate(DateTime j)
            {
                return j;
            }

            /// <summary>
            /// Ignores the date and returns the value as given. For example, any date with 4.2
            /// returns 4.2.
            /// </summary>
            internal double SelectValue(DateTime j, double m)
            {
                return m;
            }

            internal double ApplyDateValue(DateTime j, double m)
            {
                return m;
            }

            internal double ApplyDateValueAlt(DateTime j, double m)
            {
                return m;
            }

            internal double PassThroughValue(DateTime j, double m)
            {
                return m;
            }

            /// <summary>
            /// Returns only the pair's date and drops its value. For example, any date paired with
            /// 3.5 yields just that date.
            /// </summary>
            internal DateTime ReadPairKey(KeyValuePair<DateTime, double> j)
            {
                return j.Key;
            }

            internal DateTime ReadPairKeyAlt(KeyValuePair<DateTime, double> j)
            {
                return j.Key;
            }

            internal DateTime ReadPairKeyThird(KeyValuePair<DateTime, double> j)
            {
                return j.Key;
            }

            internal DateTime ReadPairKeyFourth(KeyValuePair<DateTime, double> j)
            {
                return j.Key;
            }

            internal DateTime ReadPairKeyFifth(KeyValuePair<DateTime, double> j)
            {
                return j.Key;
            }
        }

        internal sealed partial class CacheClosure
        {
            public ChartPartControl Owner;
            public ChartState Cache;
        }
    }
}
