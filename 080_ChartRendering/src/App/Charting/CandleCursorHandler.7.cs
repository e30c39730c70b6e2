/*
 * Gives the candle cursor handler its small nested helpers. CacheEntry maps each
 * trades-and-volumes display item to one of its stored values and formats that value as text.
 * Small callback holders add counts and amounts into cache entries, choose a tick and read
 * market-depth sizes. The accumulator classes change the passed entry in place and return a preset
 * result when the entry is null. DelegateCache keeps static function slots next to instance
 * methods that pass values through or supply an empty dictionary.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data.SQLite;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed partial class CandleCursorHandler : ChartDrawingObject
    {
        public sealed partial class CacheEntry
        {
            /// <summary>
            /// Each CacheEntry gets its own Sample instance, created when the entry is constructed.
            /// </summary>
            private EquiVolumeRenderer.Sample sharedState = new EquiVolumeRenderer.Sample();

            /// <summary>
            /// Each display item reads one accessor, following the mapping in the switch, not the
            /// item names. When absolute is true the value goes through Math.Abs, so -3 becomes 3.
            /// None and any unlisted item give 0.
            /// </summary>
            public double GetValue(TradesAndVolumesDisplayItem item, bool absolute = false)
            {
                switch (item)
                {
                    case TradesAndVolumesDisplayItem.TotalTrades:
                        return absolute ? Math.Abs(GetTotalCount()) : GetTotalCount();
                    case TradesAndVolumesDisplayItem.BuyTrades:
                        return absolute ? Math.Abs(GetCount()) : GetCount();
                    case TradesAndVolumesDisplayItem.SellTrades:
                        return absolute ? Math.Abs(GetIndex()) : GetIndex();
                    case TradesAndVolumesDisplayItem.TotalVolume:
                        return absolute ? Math.Abs(GetRange()) : GetRange();
                    case TradesAndVolumesDisplayItem.BuyVolume:
                        return absolute ? Math.Abs(GetClose()) : GetClose();
                    case TradesAndVolumesDisplayItem.SellVolume:
                        return absolute ? Math.Abs(GetOpen()) : GetOpen();
                    case TradesAndVolumesDisplayItem.BuyVolumePercent:
                        return absolute ? Math.Abs(GetCloseChangePercent()) : GetCloseChangePercent();
                    case TradesAndVolumesDisplayItem.SellVolumePercent:
                        return absolute ? Math.Abs(GetRangePercent()) : GetRangePercent();
                    case TradesAndVolumesDisplayItem.Delta:
                        return absolute ? Math.Abs(GetChange()) : GetChange();
                    case TradesAndVolumesDisplayItem.DeltaPercent:
                        return absolute ? Math.Abs(GetChangePercent()) : GetChangePercent();
                    case TradesAndVolumesDisplayItem.None:
                        return 0;
                    default:
                        return 0;
                }
            }

            /// <summary>
            /// GetText goes through GetValue, so absolute has the same effect here.
            /// </summary>
            public string GetText(TradesAndVolumesDisplayItem item, bool absolute = false)
            {
                var value = GetValue(item, absolute);

                switch (item)
                {
                    // These four items, Delta included, get two decimals and a trailing percent
                    // sign. The interpolation uses the current culture, so the group and decimal
                    // separators follow the thread's settings.
                    case TradesAndVolumesDisplayItem.BuyVolumePercent:
                    case TradesAndVolumesDisplayItem.SellVolumePercent:
                    case TradesAndVolumesDisplayItem.Delta:
                    case TradesAndVolumesDisplayItem.DeltaPercent:
                        return $"{value:N2}%";
                    case TradesAndVolumesDisplayItem.None:
                        return string.Empty;
                    default:
                        // All other items use whole-number grouping in the invariant culture, for
                        // example 1234.4 becomes "1,234".
                        return value.ToString("N0", CultureInfo.InvariantCulture);
                }
            }

            /// <summary>
            /// The result invokes first and then second. Delegate.Combine returns the other
            /// argument when one of them is null. The key arguments do not affect the result.
            /// </summary>
            internal static Delegate CombineDelegates<T0, T1>(T1 first, T0 second, short key1, char key2)
                where T0 : Delegate
                where T1 : Delegate
            {
                return Delegate.Combine(first, second);
            }

            /// <summary>
            /// The explicit decimal-to-double cast can lose digits beyond double precision. The key
            /// arguments are not read.
            /// </summary>
            internal static double DecimalToDouble(decimal value, short key1, int key2)
            {
                return (double)value;
            }

            internal static D2DPoint GetRectAnchor(ref D2DRect rect, int key1, char key2)
            {
                // When key2 XOR key1 equals 23 the result is the rectangle's center, and when it
                // equals 24 the result is its top-left location. Every other combination gives a
                // zero point.
                switch ((key2 ^ key1) - 23)
                {
                    case 0:
                        return rect.CenterPoint();
                    case 1:
                        return rect.Location;
                    default:
                        return default(D2DPoint);
                }
            }

            internal static Size GetControlSize<T0>(T0 control, char key1, char key2) where T0 : Control
            {
                return control.Size;
            }
        }

        /// <summary>
        /// The static fields are callback slots whose signatures match the instance methods below,
        /// and all of them start out null.
        /// </summary>
        [Serializable]
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();
            public static Func<KeyValuePair<Guid, CandleCursorHandler>, int> CountSelector;
            public static Func<Tick, bool> TickFilter;
            public static Func<int, ConcurrentDictionary<double, CandleCursorHandler.CacheEntry>, ConcurrentDictionary<double, CandleCursorHandler.CacheEntry>> DictionaryFactory;
            public static Func<int, ChartState, ChartState> StateSelector;
            public static Func<int, ConcurrentDictionary<double, CandleCursorHandler.CacheEntry>, ConcurrentDictionary<double, CandleCursorHandler.CacheEntry>> DictionaryInitializer;

            /// <summary>
            /// Returns the handler's ZOrder from the pair's value. The Guid key plays no part.
            /// </summary>
            internal int GetRecordCount(KeyValuePair<Guid, CandleCursorHandler> pair) => pair.Value.ZOrder;

            /// <summary>
            /// Accepts every tick without checking it.
            /// </summary>
            internal bool AcceptTick(Tick tick) => true;

            /// <summary>
            /// Returns the given dictionary when it is present, otherwise a new empty one. The int
            /// key does not change the outcome. CreateIfMissing below behaves the same way.
            /// </summary>
            internal ConcurrentDictionary<double, CandleCursorHandler.CacheEntry> GetOrCreateDictionary(int key, ConcurrentDictionary<double, CandleCursorHandler.CacheEntry> dictionary) => dictionary ?? new ConcurrentDictionary<double, CandleCursorHandler.CacheEntry>();

            internal ChartState PassThrough(int key, ChartState state) => state;

            internal ConcurrentDictionary<double, CandleCursorHandler.CacheEntry> CreateIfMissing(int key, ConcurrentDictionary<double, CandleCursorHandler.CacheEntry> dictionary) => dictionary == null ? new ConcurrentDictionary<double, CandleCursorHandler.CacheEntry>() : dictionary;
        }

        private sealed class TickContext
        {
            public Tick LatestTick;

            /// <summary>
            /// A null tick makes the method return the stored LatestTick. Otherwise MergeTicks is
            /// called with the incoming tick and LatestTick, and the incoming tick is returned.
            /// </summary>
            internal Tick SelectTick(Tick tick)
            {
                if (tick == null)
                    return LatestTick;
                KagiSeriesRenderer.MergeTicks<Tick, Tick>(tick, LatestTick, 130, 161);
                return tick;
            }
        }

        private sealed class Accumulator
        {
            public CandleCursorHandler.CacheEntry Result;
            public double Step;

            /// <summary>
            /// A null entry returns the preset Result instead of a modified entry. Otherwise the
            /// entry itself changes: with close 10 and Step 2.5, close becomes 12.5 and the count
            /// rises by one.
            /// </summary>
            internal CandleCursorHandler.CacheEntry AddToValue(double price, CandleCursorHandler.CacheEntry entry)
            {
                if (entry == null)
                    return Result;
                else {
                    entry.SetClose(entry.GetClose() + Step);
                    entry.SetCount(entry.GetCount() + 1);
                    return entry;
                }
            }

            /// <summary>
            /// This mirrors AddToValue, but Step goes into open and the increment goes into the
            /// index.
            /// </summary>
            internal CandleCursorHandler.CacheEntry AddToVolume(double price, CandleCursorHandler.CacheEntry entry)
            {
                if (entry == null)
                    return Result;
                else
                {
                    entry.SetOpen(entry.GetOpen() + Step);
                    entry.SetIndex(entry.GetIndex() + 1);
                    return entry;
                }
            }
        }

        private sealed class BulkAccumulator
        {
            public int StepCount;
            public double Amount;
            public CandleCursorHandler.Accumulator Accumulator;

            /// <summary>
            /// A null entry returns Accumulator.Result, so Accumulator must be set before this is
            /// called. Otherwise one call updates both sides: StepCount is added to open, Amount to
            /// close, and the index and count each rise by one.
            /// </summary>
            internal CandleCursorHandler.CacheEntry ApplyAccumulation(double price, CandleCursorHandler.CacheEntry entry)
            {
                if (entry == null)
                    return Accumulator.Result;
                else
                {
                    entry.SetOpen(entry.GetOpen() + StepCount);
                    entry.SetIndex(entry.GetIndex() + 1);
                    entry.SetClose(entry.GetClose() + Amount);
                    entry.SetCount(entry.GetCount() + 1);
                    return entry;
                }
            }
        }

        private sealed class IndicatorEntry
        {
            public MarketDepthLevel Source;

            /// <summary>
            /// Always returns the Source level's Size, whatever key and value are passed, so Source
            /// must be assigned first.
            /// </summary>
            internal double GetSourceValue(double key, double value) => Source.Size;
        }

        private sealed class ComputedValue
        {
            public MarketDepthLevel Source;

            /// <summary>
            /// Same behavior as IndicatorEntry: it returns Source.Size and ignores both arguments.
            /// </summary>
            internal double ComputeValue(double key, double value) => Source.Size;
        }

        /// <summary>
        /// Holds an SQLite connection with an integer count and an open flag as plain mutable
        /// fields, with no locking of its own.
        /// </summary>
        internal sealed class HandleState
        {
            internal SQLiteConnection Connection;
            internal int UsageCount;
            internal bool IsOpen;
        }
    }
}
