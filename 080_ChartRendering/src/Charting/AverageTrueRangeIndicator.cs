/*
 * Holds the state of one chart indicator panel: its bar series, its settings object, its
 * price-level tables and its event subscriptions. Most methods are thin accessors over those
 * fields or over the shared settings object. The Completed handler list is updated lock-free with
 * a compare-and-swap loop. Disposal detaches the feed and trade events, releases cached resources
 * and removes the instance from its control's ColoredAreas map, where it is keyed by the settings'
 * request id. Static helpers choose one panel from a control's map or merge trade dates across all
 * of its panels, and Draw renders the active indicator followed by the overlays.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using calneVo;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace Charting
{
    internal sealed partial class AverageTrueRangeIndicator : ChartIndicator2
    {
        public static int CreatedCount;

        private readonly DataFeed.IDataFeed _datafeed;
        private readonly Dictionary<StockChartDX.VolumeOverlay, ValuePanelElement> _coloredAreaItems;
        private ChartLayout _data;
        private readonly ThreadSafeObject<Tick> _volumeTickLock;
        private readonly CacheEntry _areaPainter;
        private readonly OpenPositionRenderer _quoteViewerOverlay;
        private readonly Guid _guid;
        private readonly DataFeed.BarSerie _barSerie;
        private DataFeed.BarSerie _heatmapSerie;
        private readonly DataFeed.ChartSelection _chartSelection;
        private Func<double, string> _cursorPriceFormatter;
        private readonly int _max_spot_number;
        /// <summary>
        /// Nested concurrent maps: an int key leads to a map from price to item state.
        /// GetLevelsByPrice hands out this same instance, so callers modify the live table.
        /// </summary>
        private readonly ConcurrentDictionary<int, ConcurrentDictionary<double, DisplayItemState>> _priceTableDictionary;
        private bool _showProgressBar;
        private StockChartDX.PriceStyles.Settings.HeatmapParameters.FeedSubscriptionState _settings;

        /// <summary>
        /// Assigns the layout while holding the lock on the settings' Tag object, so other code
        /// that locks the same object sees the swap as a single step.
        /// </summary>
        private void SetLayout(ChartLayout p_Layout)
        {
            lock (this._settings.Tag)
            {
                this._data = p_Layout;
            }
        }

        /// <summary>
        /// The request id returned here is also the key under which ReleaseResources removes this
        /// instance from the control's ColoredAreas map.
        /// </summary>
        public new Guid GetPrimaryColor() => this._settings.RequestId;

        public new Guid GetStrokeStyle() => this._guid;

        public new DataFeed.BarSerie GetLineWidth() => this._barSerie;

        public new DataFeed.BarSerie InitializeDefaults() => this._heatmapSerie;

        private void SetHeatmapSerie(DataFeed.BarSerie p_Serie) => this._heatmapSerie = p_Serie;

        public new DataFeed.ChartSelection GetSecondaryColor() => this._chartSelection;

        /// <summary>
        /// Uses the settings' own symbol when one is set; otherwise it falls back to the chart
        /// selection's symbol selection, and yields null when neither exists.
        /// </summary>
        public new DataFeed.SymbolSelection GetFillColor() => this._settings.Symbol ?? this.GetSecondaryColor()?.SymbolSelection;

        public new calneVo.ChartGroup GetBackgroundColor() => this._settings.Group;

        public void ChartGroup(calneVo.ChartGroup p_ChartGroup) => this._settings.Group = p_ChartGroup;

        public new Func<double, string> GetHost() => this._cursorPriceFormatter;

        public void SetPriceFormatter(Func<double, string> func) => this._cursorPriceFormatter = func;

        public new int GetDisplayName() => this._max_spot_number;

        public decimal GetTickSize() => this._settings.Threshold;

        public void SetTickSize(decimal v) => this._settings.Threshold = v;

        public decimal Offset() => this.Quantity;

        public void Offset(decimal v) => this.Quantity = v;

        public ConcurrentDictionary<int, ConcurrentDictionary<double, DisplayItemState>> GetLevelsByPrice() => this._priceTableDictionary;

        public ConcurrentDictionary<int, ChartSeriesState> GetSeriesByIndex() => this._settings.Pending;

        public int GetStateIndex() => this.Priority;

        private void SetStateIndex(int i) => this.Priority = i;

        /// <summary>
        /// Returns null when there is no chart, when the overlay mode is Disabled, or when no
        /// element is registered for the current mode.
        /// </summary>
        public ValuePanelElement FindVolumeOverlayEntry()
        {
            if (this.Chart != null && this.Chart.VolumeOverlay != StockChartDX.VolumeOverlay.Disabled && this._coloredAreaItems.TryGetValue(this.Chart.VolumeOverlay, out ValuePanelElement result))
                return result;
            return null;
        }

        public bool GetIsLoaded() => this._showProgressBar;

        public void SetIsLoaded(bool value) => this._showProgressBar = value;

        /// <summary>
        /// Reports pending changes only when the end-tick value is above 1 and the dirty flag is
        /// clear. For example, end ticks of 1 give false, while end ticks of 5 with the flag clear
        /// give true.
        /// </summary>
        public bool HasPendingChanges()
        {
            long endTicks = SpeedLinesTool.ReadLong(ref this._settings.EndTicks, 888, 804);
            bool flag = AreaSeriesRenderer2.ReadFlag(ref this.IsDirty, 579, 582);
            if (endTicks <= 1L)
                return false;
            return !flag;
        }

        /// <summary>
        /// Takes a snapshot of the current delegate and builds the combined list from it. The
        /// result is published only if the field still holds that snapshot; otherwise the loop
        /// retries with the newer value, so concurrent subscribers are not lost.
        /// </summary>
        public void AddChangedHandler(EventHandler value)
        {
            EventHandler eventHandler1 = this._settings.Completed;
            EventHandler eventHandler2;
            EventHandler comparand;
            do
            {
                comparand = eventHandler1;
                eventHandler2 = (EventHandler)Delegate.Combine(comparand, value);
                eventHandler1 = Interlocked.CompareExchange<EventHandler>(ref this._settings.Completed, eventHandler2, comparand);
            }
            while (eventHandler1 != comparand);
        }

        /// <summary>
        /// Uses the same compare-and-swap loop as the add method. Delegate.Remove returns the list
        /// unchanged when the handler is not in it.
        /// </summary>
        public void RemoveChangedHandler(EventHandler value)
        {
            EventHandler eventHandler1 = this._settings.Completed;
            EventHandler eventHandler2;
            EventHandler comparand;
            do
            {
                comparand = eventHandler1;
                eventHandler2 = (EventHandler)Delegate.Remove(comparand, value);
                eventHandler1 = Interlocked.CompareExchange<EventHandler>(ref this._settings.Completed, eventHandler2, comparand);
            }
            while (eventHandler1 != comparand);
        }

        /// <summary>
        /// Detaches the trade, quote and depth callbacks before the poll timer and the cached
        /// painters are released.
        /// </summary>
        protected override void ReleaseResources(bool disposing)
        {
            if (disposing)
            {
                DataFeed.TimeAndSales.OnTradeAdded -= new EventHandler<TimeAndSalesItem>(this.ProcessTimeAndSales);
                if (this._settings.Feed != null)
                    this._settings.Feed.OnNewQuote -= new DataFeed.NewQuoteHandler(this.ProcessTick);
                if (this._datafeed != null)
                    this._datafeed.OnUpdateMarketDepth -= new DataFeed.UpdateMarketDepthHandler(this.ProcessMarketDepth);
                this.UnsubscribeMarketDepth(true);
                if (this._settings.PollTimer != null)
                {
                    this._settings.PollTimer.Dispose();
                    // Clearing the field means a repeated disposal skips the timer.
                    this._settings.PollTimer = null;
                }
                CacheEntry.Release(this._areaPainter);
                PageCache.Release(this._settings.Context);
                // The active indicator is refreshed only when this instance owns it.
                if ((object)this.Chart?.ActiveIndicator?.Owner == (object)this)
                    this.Chart?.ActiveIndicator?.Update();
                AverageTrueRangeIndicator removed;
                // Once the entry is removed, FindPanelForControl and CollectTradeDates no longer
                // see this panel.
                base.GetHost()?.Chart?.ColoredAreas.TryRemove(this.GetPrimaryColor(), out removed);
                this.Chart?.RefreshTimestamps();
            }
            base.ReleaseResources(disposing);
        }

        public static AverageTrueRangeIndicator FindPanelForControl(StockChartControl p_DxControl)
        {
            // Returns null when the control is null or its map is empty.
            if (p_DxControl == null || p_DxControl.ColoredAreas.Count < 1)
                return null;
            // Orders the entries by the cached sort key and returns the indicator of the first
            // entry.
            return p_DxControl.ColoredAreas.OrderBy<KeyValuePair<Guid, AverageTrueRangeIndicator>, int>(DelegateCache.Instance.GetSortKey).FirstOrDefault<KeyValuePair<Guid, AverageTrueRangeIndicator>>().Value;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static DataFeed.BarSerie GetBarSeriesForControl(StockChartControl p_DxControl) => AverageTrueRangeIndicator.FindPanelForControl(p_DxControl)?.GetLineWidth();

        /// <summary>
        /// Clears the caller's list and refills it with trade dates from the panels' bar series. A
        /// null list is left untouched.
        /// </summary>
        public static void CollectTradeDates(
          StockChartControl p_DxControl,
          List<DateTime> dates)
        {
            if (dates == null)
                return;
            dates.Clear();
            int count = p_DxControl != null ? p_DxControl.ColoredAreas.Count : 0;
            if (count < 1)
                return;
            // With a single panel, its date list is copied as-is, with no de-duplication or
            // sorting.
            if (count == 1)
            {
                DataFeed.BarSerie barSerie = p_DxControl.ColoredAreas.Values.FirstOrDefault<AverageTrueRangeIndicator>()?.GetLineWidth();
                List<DateTime> dates1 = barSerie != null ? barSerie.GetDateAsList(-1) : null;
                if (dates1 is List<DateTime>)
                    dates.AddRange(dates1);
                return;
            }
            // With several panels, the dates are combined and sorted ascending. For example,
            // [d1,d2] and [d2,d3] yield [d1,d2,d3].
            HashSet<DateTime> dateTimeSet = new HashSet<DateTime>();
            foreach (KeyValuePair<Guid, AverageTrueRangeIndicator> keyValuePair in p_DxControl.ColoredAreas)
            {
                DataFeed.BarSerie barSerie = keyValuePair.Value?.GetLineWidth();
                List<DateTime> dates2 = barSerie != null ? barSerie.GetDateAsList(-1) : null;
                if (dates2 is List<DateTime>)
                {
                    foreach (DateTime dateTime in dates2)
                        dateTimeSet.Add(dateTime);
                }
            }
            dates.AddRange(dateTimeSet);
            dates.Sort();
        }

        /// <summary>
        /// Returns without drawing when the graphics, the chart, the host or the active indicator
        /// is missing, or when the control font lookup returns null. RenderOverlays runs in both
        /// modes; the other steps run only when bubble_mode is false.
        /// </summary>
        public override void Draw(D2DGraphics graph, bool bubble_mode = false)
        {
            if (graph == null || this.Chart == null || base.GetHost() == null || this.Chart.ActiveIndicator == null)
                return;
            if (AlertLine.GetControlFont<System.Windows.Forms.Control>(this.Chart, 201, 'Ç') == null)
                return;
            if (!bubble_mode)
            {
                // Binds the shared active indicator to this chart and this panel before each draw
                // call.
                this.Chart.ActiveIndicator.Initialize(this.Chart, this);
                this.Chart.ActiveIndicator.Draw(graph, this.Chart.HasFocus);
                // The overlay renderer is drawn only for price styles that carry an overlay.
                if (PriceStyleEnumExtensions.HasOverlay(this.Chart.PriceStyle))
                    this.GetOverlayRenderer()?.Render(graph);
                this._quoteViewerOverlay.Draw(graph);
            }
            this.RenderOverlays(graph);
        }

        /// <summary>
        /// Uses the value GetBarCount computes from the bar series as the z-order, or 0 when there
        /// is no series.
        /// </summary>
        public override int GetZOrder()
        {
            DataFeed.BarSerie barSerie = this.GetLineWidth();
            if (barSerie == null)
                return 0;
            return OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>(barSerie, 'd', 109);
        }
    }
}
