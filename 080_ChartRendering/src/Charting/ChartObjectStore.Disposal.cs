/*
 * Turns the store's disposal into one release routine and holds nested helpers for filtering,
 * sorting and coordinate conversion. Dispose calls Release(true), which disposes each non-null
 * entry in the five keyed collections, empties them, and then drops the chart and scale
 * references. A static constructor fills LookupKeys once, before the type is first used.
 * DelegateCache pairs static delegate fields with instance predicates whose signatures match them,
 * and FilterContext and RowContext carry the state that their matching and conversion methods
 * read.
 */
using System;
using System.Collections.Generic;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;

namespace Charting
{
    internal sealed partial class ChartObjectStore : IDisposable
    {
        /// <summary>
        /// When disposing is false, only Chart and CurrentScale are cleared and the collections are
        /// left as they are. Returns at once when ReadLinkedFlag reports true, and the
        /// WriteLinkedFlag(true) at the end sets the flag checked here.
        /// </summary>
        protected void Release(bool disposing)
        {
            if(ReadLinkedFlag())
            {
                return;
            }

            if(disposing)
            {
                // Null values are skipped so that one empty slot does not stop the remaining
                // entries from being disposed.
                foreach(KeyValuePair<string, ChartIndicator2> entry in Indicators2)
                {
                    if(entry.Value == null)
                    {
                        continue;
                    }
                    entry.Value.Dispose();
                }

                foreach(KeyValuePair<string, DrawingTool> entry in Lines)
                {
                    if(entry.Value == null)
                    {
                        continue;
                    }
                    entry.Value.Dispose();
                }

                foreach(KeyValuePair<string, DrawingObjectBase> entry in Annotations)
                {
                    if(entry.Value == null)
                    {
                        continue;
                    }
                    entry.Value.Dispose();
                }

                foreach(KeyValuePair<string, EmbeddedAssemblyLoader> entry in Annotations2)
                {
                    if(entry.Value == null)
                    {
                        continue;
                    }
                    entry.Value.Dispose();
                }

                foreach(KeyValuePair<string, OrderLine> entry in Indicators)
                {
                    if(entry.Value == null)
                    {
                        continue;
                    }
                    entry.Value.Dispose();
                }

                // Clearing comes after every loop, so no collection is changed while it is being
                // enumerated.
                Indicators2.Clear();
                Lines.Clear();
                Annotations.Clear();
                Annotations2.Clear();
                Indicators.Clear();
            }

            Chart = null;
            CurrentScale = null;
            WriteLinkedFlag(true);
        }

        public void Dispose()
        {
            // SuppressFinalize runs only after Release returns, so an exception during release
            // leaves the object registered for finalization.
            Release(true);
            GC.SuppressFinalize(this);
        }

        static ChartObjectStore()
        {
            // Four entries are fixed here, and they are computed only once per type.
            LookupKeys = new string[]
            {
                PriceStyleParameters.LookupString(251988858, 'ô', 3L, 1),
                PriceStyleParameters.LookupString(251988314, 'Ê', 12L, 2),
                AverageTrueRangeIndicator.DisplayItemState.LookupString(5, null, 371910534),
                OnChangeTimeframeArgs.GetCachedString(1, null, null, 2146730753)
            };
        }

        [Serializable]
        private sealed class DelegateCache
        {
            /// <summary>
            /// The single shared instance lets the instance predicates below be bound to the static
            /// delegate fields without allocating again.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            public static Func<string, bool> IsNameKey;

            public static Func<string, bool> IsStyleKey;

            public static Func<KeyValuePair<string, ChartIndicator2>, int> SortOrderSelector;

            public static Func<string, bool> IsRemovedKey;

            public static Func<string, bool> IsPaneKey;

            public static Func<ChartIndicator2, bool> IsDerivedEntry;

            public static Func<string, bool> IsLegacyKey;

            /// <summary>
            /// True when the key passes the suffix test against the first decoded string, or else
            /// equals the second decoded string.
            /// </summary>
            internal bool IsKnownKey(string key)
            {
                if(CandlesRenderer.HasSuffix<string, string>(key, OpenPositionSettingsExtensions.DecodeString(3, 5L, 1323761998), 21, '\u0017'))
                {
                    return true;
                }
                return PageCache2.AreStringsEqual<string, string>(key, CandlesFootprintImbalanceAborptionParameters.DecodeString(1, null, 1181158448), 872, 893);
            }

            internal bool IsKnownName(string key)
            {
                if(CandlesRenderer.HasSuffix<string, string>(key, OpenPositionSettingsExtensions.DecodeString(7, 10L, 1323761994), 219, 'Ù'))
                {
                    return true;
                }
                return PageCache2.AreStringsEqual<string, string>(key, CandlesFootprintImbalanceAborptionParameters.DecodeString(7, null, 1181158454), 448, 469);
            }

            /// <summary>
            /// Entry.Value must not be null, since SortOrder is read from it directly.
            /// </summary>
            internal int GetSortOrder(KeyValuePair<string, ChartIndicator2> entry)
            {
                return entry.Value.SortOrder;
            }

            /// <summary>
            /// This is the same contains-or-equals pattern as IsAreaKey, but with different decoded
            /// strings.
            /// </summary>
            internal bool IsSeriesKey(string key)
            {
                if(CandlesFootprintParameters.ContainsText<string, string>(key, OpenPositionSettingsExtensions.DecodeString(0, 3L, 1323761997), 15, 74))
                {
                    return true;
                }
                return PageCache2.AreStringsEqual<string, string>(key, CandlesFootprintImbalanceAborptionParameters.DecodeString(1, null, 1181158448), 40, 61);
            }

            internal bool IsIndicatorKey(string key)
            {
                return CandlesRenderer.HasSuffix<string, string>(key, AverageTrueRangeIndicator.DisplayItemState.LookupString(7, null, 371910360), 834, '\u0300');
            }

            internal bool IsDerivedEntryItem(ChartIndicator2 item)
            {
                // Accepts AverageTrueRangeIndicator and any type derived from it, and returns
                // false for null.
                return item is AverageTrueRangeIndicator;
            }

            internal bool IsAreaKey(string key)
            {
                if(CandlesFootprintParameters.ContainsText<string, string>(key, OpenPositionSettingsExtensions.DecodeString(5, 14L, 1323761992), 666, 735))
                {
                    return true;
                }
                return PageCache2.AreStringsEqual<string, string>(key, CandlesFootprintImbalanceAborptionParameters.DecodeString(5, null, 1181158452), 145, 132);
            }
        }

        private sealed class FilterContext
        {
            public string Key;

            /// <summary>
            /// Key must be assigned before this is called, because the match is a lookup of Key in
            /// the item's name set.
            /// </summary>
            internal bool MatchesKey(ChartIndicator2 item)
            {
                return item.GetNameSet().Contains(Key);
            }
        }

        /// <summary>
        /// Baseline, Scale and Owner must all be set before either conversion runs, because both
        /// methods read all three.
        /// </summary>
        private sealed class RowContext
        {
            public double Baseline;

            public int Scale;

            public ChartObjectStore Owner;

            /// <summary>
            /// Rewrites the array in place from values to y coordinates, and a null array is left
            /// untouched.
            /// </summary>
            internal void ConvertSeriesValues(double[] values)
            {
                if(values == null)
                {
                    return;
                }

                for(int index = 0; index < values.Length; index++)
                {
                    double value = values[index];
                    // Values near zero keep their original number instead of being mapped.
                    if(DateTimeConversions.IsNearZero(value))
                    {
                        continue;
                    }

                    // The absolute value is normalized, so a negative input lands at the same y as
                    // its positive counterpart.
                    double y = Baseline - Scale * Owner.ToNormalized(MathHelpers.Abs(value, 442, 417));
                    // Points within five units of the bottom are pushed to the edge. For example,
                    // with Height 200 a y of 197 becomes 200, while 194 stays where it is.
                    if(y > Owner.Height - 5d)
                    {
                        y = Owner.Height;
                    }
                    values[index] = y;
                }
            }

            /// <summary>
            /// Works like ConvertSeriesValues, but it keeps the sign of the input and clamps
            /// differently.
            /// </summary>
            internal void ConvertBandValues(double[] values)
            {
                if(values == null)
                {
                    return;
                }

                for(int index = 0; index < values.Length; index++)
                {
                    double value = values[index];
                    if(DateTimeConversions.IsNearZero(value))
                    {
                        continue;
                    }

                    double y = Baseline - Scale * Owner.ToNormalized(value);
                    // A y within half a unit of Height is pulled one unit up. For example, with
                    // Height 200 a y of 199.7 becomes 199, while 199.4 is left unchanged.
                    if(MathHelpers.Abs(y - Owner.Height, 443, 417) < 0.5)
                    {
                        y = Owner.Height - 1d;
                    }
                    values[index] = y;
                }
            }
        }
    }
}
