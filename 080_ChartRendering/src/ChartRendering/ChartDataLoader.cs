/*
 * Holds one chart series' data-loading state and draws it. Most per-series values live in the
 * shared state object, including the ids, bar series, group, price formatter, tick size, flags and
 * change handlers. Instance fields hold the subscription, timer, hit tester, footprints and
 * offset. Static helpers work across every loader registered in a chart's DataLoaders: one picks
 * the loader with the lowest series number, another merges their dates. Disposal detaches feed
 * handlers before unsubscribing and releasing stored resources, then removes this loader from its
 * chart and requests a redraw.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using unvell.D2DLib;
using calneVo;
using DataFeed;
using StockChartDX;

namespace ChartRendering
{
    internal sealed partial class ChartDataLoader : DrawingObject2
    {
        public static int SharedCounter;

        private readonly DataFeed.SymbolSelection symbols;
        private readonly IDataFeed dataFeed;
        private Subscription subscription;
        private System.Threading.Timer refreshTimer;
        private readonly OpenPositionTracker hitTester;
        private long pendingUpdateCount;
        private readonly DataFeed.BarSerie barSerie;
        private readonly ChartSelection chartSelection;
        private readonly int seriesNumber;
        private decimal offset;
        /// <summary>
        /// Footprint buckets, nested first by an int key and then by a double price key;
        /// FootprintsByPrice hands out this same dictionary, so callers mutate it in place.
        /// </summary>
        private readonly ConcurrentDictionary<int, ConcurrentDictionary<double, LevelBucket>> footprints;
        /// <summary>
        /// Backing store shared by most accessors below; its context object is also the lock used
        /// when the subscription is replaced.
        /// </summary>
        private FibonacciRetracement.SharedState state;

        private void SetSubscription(Subscription value)
        {
            // Locking on state.context serializes this assignment with any other code that locks
            // the same object.
            lock (state.context)
            {
                subscription = value;
            }
        }

        public Guid ChartId()
        {
            return state.sessionId;
        }

        public Guid ResetDefaults()
        {
            return state.seriesId;
        }

        public DataFeed.BarSerie GetLineStyle()
        {
            return barSerie;
        }

        public DataFeed.BarSerie GetBackgroundColor()
        {
            return state.barSeries;
        }

        private void SetSeries(DataFeed.BarSerie value)
        {
            state.barSeries = value;
        }

        public ChartSelection GetTextColor()
        {
            return chartSelection;
        }

        public DataFeed.SymbolSelection GetName()
        {
            // Falls back to the chart selection's SymbolSelection when no symbol selection was
            // set, and yields null when both are missing.
            return symbols ?? GetTextColor()?.SymbolSelection;
        }

        public ChartGroup GetDefaultColor()
        {
            return state.chartGroup;
        }

        public void SetGroup(ChartGroup value)
        {
            state.chartGroup = value;
        }

        public Func<double, string> GetLineColor()
        {
            return state.priceFormatter;
        }

        public void SetPriceFormatter(Func<double, string> value)
        {
            state.priceFormatter = value;
        }

        public int GetLineWidth()
        {
            return seriesNumber;
        }

        public decimal IsDisposed2()
        {
            return state.tickSize;
        }

        public void SetPrice(decimal value)
        {
            state.tickSize = value;
        }

        public decimal Offset()
        {
            return offset;
        }

        public void SetOffset(decimal value)
        {
            offset = value;
        }

        public ConcurrentDictionary<int, ConcurrentDictionary<double, LevelBucket>> FootprintsByPrice()
        {
            return footprints;
        }

        public ConcurrentDictionary<int, SmoothedValueCache> LayoutsByVolume()
        {
            return state.pendingOrders;
        }

        public int Level()
        {
            return state.retryCount;
        }

        private void SetLevel(int value)
        {
            state.retryCount = value;
        }

        public ChartOverlayBase FindSeriesLayout()
        {
            // Without a chart, or with VolumeOverlay equal to zero, no lookup is attempted and
            // null is returned.
            if (Chart == null)
            {
                return null;
            }

            if (Chart.VolumeOverlay == 0)
            {
                return null;
            }

            // A VolumeOverlay key missing from overlayLevels also yields null rather than
            // throwing.
            return state.overlayLevels.TryGetValue(Chart.VolumeOverlay, out var overlay) ? overlay : null;
        }

        public bool Active()
        {
            return state.isLoaded;
        }

        public void SetActive(bool value)
        {
            state.isLoaded = value;
        }

        public bool HasPendingWork()
        {
            // The counter is read with Interlocked and the flag with Volatile so values written on
            // other threads are seen.
            long pending = Interlocked.Read(ref pendingUpdateCount);
            bool dirty = Volatile.Read(ref state.isDirty);

            // With more than one pending update this returns false whatever the flag; otherwise
            // the result is the negated dirty flag. For example, pending 0 with dirty false gives
            // true, and pending 2 gives false.
            if (pending > 1)
            {
                return false;
            }

            return !dirty;
        }

        public void AddChanged(EventHandler handler)
        {
            // Lock-free subscribe: combine with the delegate just read and publish only if no
            // other thread changed it meanwhile; otherwise retry with the newer value.
            EventHandler current = state.changedHandler;
            EventHandler original;
            do
            {
                original = current;
                var combined = (EventHandler)Delegate.Combine(original, handler);
                current = Interlocked.CompareExchange(ref state.changedHandler, combined, original);
            }
            while (current != original);
        }

        public void RemoveChanged(EventHandler handler)
        {
            EventHandler current = state.changedHandler;
            EventHandler original;
            do
            {
                // Same compare-and-swap retry as AddChanged, so concurrent add and remove calls do
                // not lose each other's handlers.
                original = current;
                var remaining = (EventHandler)Delegate.Remove(original, handler);
                current = Interlocked.CompareExchange(ref state.changedHandler, remaining, original);
            }
            while (current != original);
        }

        protected override void ReleaseResources(bool disposing)
        {
            if (disposing)
            {
                // Feed event handlers are detached first so no tick or depth callback arrives
                // while the rest of the teardown runs.
                if (dataFeed != null)
                {
                    dataFeed.OnNewQuote -= new NewQuoteHandler(OnTick);
                }

                if (state.feed != null)
                {
                    state.feed.OnUpdateMarketDepth -= new UpdateMarketDepthHandler(OnMarketDepth);
                }

                Unsubscribe(true);

                if (refreshTimer != null)
                {
                    // Nulling the timer after disposing it keeps a second dispose pass from
                    // touching it again.
                    refreshTimer.Dispose();
                    refreshTimer = null;
                }

                RecordStore.Release(state.cursor);
                ResourceCache.Evict(state.mode);

                // When this loader is the panel's current series, the panel resizes to account for
                // its removal.
                if (Chart?.Panel?.Series == this)
                {
                    Chart?.Panel?.OnResize();
                }

                ChartBackgroundRenderer layer = base.ChartId();
                // Removes this loader from the owning chart's DataLoaders under its ChartId key,
                // which is the session id.
                layer?.Chart?.DataLoaders.TryRemove(ChartId(), out _);

                Chart?.RequestRedraw();
            }

            base.ReleaseResources(disposing);
        }

        public static ChartDataLoader GetHost(StockChartControl chart)
        {
            if (chart == null)
            {
                return null;
            }

            // An empty chart has no host; otherwise the loader with the smallest GetLineWidth
            // value wins.
            if (chart.DataLoaders.Count < 1)
            {
                return null;
            }

            // OrderBy is stable, so among equal values the first in the dictionary's enumeration
            // order is returned.
            return chart.DataLoaders.OrderBy(entry => entry.Value.GetLineWidth()).FirstOrDefault().Value;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static DataFeed.BarSerie GetSeries(StockChartControl chart)
        {
            return GetHost(chart)?.GetLineStyle();
        }

        /// <summary>
        /// Rebuilds the caller's list in place; it is cleared even when the chart is null or has no
        /// loaders.
        /// </summary>
        public static void CollectDates(StockChartControl chart, List<DateTime> dates)
        {
            if (dates == null)
            {
                return;
            }

            dates.Clear();

            int count = chart == null ? 0 : chart.DataLoaders.Count;
            if (count < 1)
            {
                return;
            }

            if (count == 1)
            {
                DataFeed.BarSerie single = chart.DataLoaders.Values.FirstOrDefault()?.GetLineStyle();
                var singleDates = single == null ? null : ((BarSerieInterface)single).GetDateAsList(-1);
                // With a single loader, its dates are copied as returned, unsorted, and only when
                // they come back as a List<DateTime>.
                if (singleDates is List<DateTime> list)
                {
                    dates.AddRange(list);
                }

                return;
            }

            // With several loaders, the dates are unioned and sorted ascending. For example, {1,2}
            // and {2,3} give {1,2,3}.
            var unique = new HashSet<DateTime>();
            foreach (var entry in chart.DataLoaders)
            {
                DataFeed.BarSerie series = entry.Value?.GetLineStyle();
                var seriesDates = series == null ? null : ((BarSerieInterface)series).GetDateAsList(-1);
                if (seriesDates == null)
                {
                    continue;
                }

                foreach (DateTime date in seriesDates)
                {
                    unique.Add(date);
                }
            }

            dates.AddRange(unique);
            dates.Sort();
        }

        public override void Draw(D2DGraphics graphics, bool skipPanel = false)
        {
            // Drawing is skipped when there is no graphics target, no chart, or no layer from
            // base.ChartId().
            if (graphics == null)
            {
                return;
            }

            if (Chart == null)
            {
                return;
            }

            if (base.ChartId() == null)
            {
                return;
            }

            if (Chart.Panel != null && Chart.Font != null)
            {
                // With skipPanel set, the panel, overlay and hit-tester drawing below are all
                // bypassed.
                if (skipPanel)
                {
                    Draw(graphics);
                    return;
                }

                // The panel is bound to this chart and loader before it draws, so it renders this
                // series.
                Chart.Panel.Attach(Chart, this);
                Chart.Panel.Draw(graphics, Chart.ShowLabels);
            }

            // The overlay is looked up and rendered only for price styles that carry one.
            if (PriceStyleEnumExtensions.HasOverlay(Chart.PriceStyle))
            {
                ChartOverlayBase overlay = LookUpEntry();
                overlay?.Render(graphics);
            }

            // Hit-tester visuals are drawn before the final Draw call, which therefore paints over
            // them.
            hitTester.Draw(graphics);
            Draw(graphics);
        }

        public override int GetLayer()
        {
            DataFeed.BarSerie series = GetLineStyle();
            // Without a bar series the layer is zero; otherwise it comes from GetBarCount with
            // fixed arguments.
            if (series == null)
            {
                return 0;
            }

            return VolumeOverlayParameters.GetBarCount<BarSerieInterface>(series, 413, 'Ʊ');
        }
    }
}
