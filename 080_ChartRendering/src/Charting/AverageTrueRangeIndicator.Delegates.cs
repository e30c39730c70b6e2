// The cached delegates and closure classes the series' tick, level and bar updates hand to
// ThreadSafeObject.TestAndSet and ConcurrentDictionary.AddOrUpdate.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using DataFeed;

namespace Charting
{
    internal sealed partial class AverageTrueRangeIndicator
    {
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            public static Func<Tick, bool> TickFilter;

            public static Func<int, ConcurrentDictionary<double, DisplayItemState>, ConcurrentDictionary<double, DisplayItemState>> DictionaryTransform;

            public static Func<int, ChartSeriesState, ChartSeriesState> SeriesTransform;

            internal bool AcceptTick(Tick tick) => true;

            internal ConcurrentDictionary<double, DisplayItemState> EnsureDictionary(int key, ConcurrentDictionary<double, DisplayItemState> levels) => levels ?? new ConcurrentDictionary<double, DisplayItemState>();

            internal ChartSeriesState EnsureSeries(int key, ChartSeriesState state) => state;

            internal int GetSortKey(KeyValuePair<Guid, AverageTrueRangeIndicator> pair) => pair.Value.GetZOrder();
        }

        private sealed class TickClosure
        {
            public Tick Tick;

            // A pending tick stays; the new one is stored only when none is pending.
            internal Tick Merge(Tick pending) => pending ?? Tick;
        }

        private sealed class LevelHolder
        {
            public double Delta;
            public DisplayItemState State;

            // A buy adds Delta to the buy volume and counts one buy trade.
            internal DisplayItemState ApplyDelta(double price, DisplayItemState level)
            {
                if (level == null)
                    return State;
                level.UpperBound += Delta;
                level.StartIndex += 1;
                return level;
            }

            // A sell adds Delta to the sell volume and counts one sell trade.
            internal DisplayItemState ApplyVolumeDelta(double price, DisplayItemState level)
            {
                if (level == null)
                    return State;
                level.LowerBound += Delta;
                level.SpanLength += 1;
                return level;
            }
        }

        private sealed partial class DashAdvanceState
        {
            public LevelHolder Segment;
            public int Count;
            public double Amount;

            // A trade of unknown direction adds Count to the sell side and Amount to the buy side.
            internal DisplayItemState Advance(double price, DisplayItemState level)
            {
                if (level == null)
                    return Segment.State;
                level.LowerBound += Count;
                level.SpanLength += 1;
                level.UpperBound += Amount;
                level.StartIndex += 1;
                return level;
            }
        }
    }
}
