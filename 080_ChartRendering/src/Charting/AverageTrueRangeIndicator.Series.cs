// The historical series' constructor and loading, written from AddHistoricalSeries, the fields
// ReleaseResources frees and the handlers it detaches.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using calneVo;
using DataFeed;
using StockChartDX;

namespace Charting
{
    internal sealed partial class AverageTrueRangeIndicator
    {
        public AverageTrueRangeIndicator(ChartObjectStore host, Guid id, Guid secondaryID, BarSerie bars, ChartSelection chartSelection, SymbolSelection ordersSymbol)
            : base(chartSelection?.SymbolSelection?.ToString() ?? id.ToString(), ObjectType.otCandleChart, host)
        {
            _settings.Tag = new object();
            _settings.RequestId = id;
            _settings.Symbol = ordersSymbol;
            _settings.Pending = new ConcurrentDictionary<int, ChartSeriesState>();
            _guid = secondaryID;
            _barSerie = bars;
            _chartSelection = chartSelection;
            _max_spot_number = Interlocked.Increment(ref CreatedCount);
            _priceTableDictionary = new ConcurrentDictionary<int, ConcurrentDictionary<double, DisplayItemState>>();
            _volumeTickLock = new ThreadSafeObject<Tick>(null);
            _quoteViewerOverlay = new OpenPositionRenderer(this);
            _coloredAreaItems = new Dictionary<VolumeOverlay, ValuePanelElement>
            {
                { VolumeOverlay.VolumeByPrice, new VolumeProfileRenderer(this) }
            };
            _datafeed = chartSelection == null ? null : AvailableDataFeeds.GetByChartSelection(chartSelection);
            _settings.Feed = _datafeed;
            _areaPainter = CacheEntry.GetOrCreate(this);
            _settings.Context = PageCache.Open2(this);
            Chart?.ColoredAreas.AddOrUpdate(id, this, ResolveSelf);
        }

        /// <summary>
        /// Queued by AddHistoricalSeries: hooks the feeds, builds the level data and redraws.
        /// </summary>
        public void LoadHistoricalData()
        {
            if (_settings.Feed != null)
                _settings.Feed.OnNewQuote += new NewQuoteHandler(ProcessTick);
            if (_datafeed != null)
                _datafeed.OnUpdateMarketDepth += new UpdateMarketDepthHandler(ProcessMarketDepth);
            DataFeed.TimeAndSales.OnTradeAdded += new EventHandler<TimeAndSalesItem>(ProcessTimeAndSales);
            if (_settings.PollTimer == null)
                _settings.PollTimer = new Timer(ProcessTick, null, 250, 250);
            StartProcessing();
            Chart?.RefreshTimestamps();
            Chart?.Invalidate();
        }

        public decimal GetQuantity() => Offset();

        // the renderers draw the Darvas boxes behind the bars under these names
        public void DrawOverlay(unvell.D2DLib.D2DGraphics g) => DrawBreakoutZones(g);
        public void DrawBackground(unvell.D2DLib.D2DGraphics g) => DrawBreakoutZones(g);
        public void DrawSessionBackground(unvell.D2DLib.D2DGraphics g) => DrawBreakoutZones(g);
        public void DrawGrid(unvell.D2DLib.D2DGraphics g) => DrawBreakoutZones(g);
        public void DrawVolumeBars(unvell.D2DLib.D2DGraphics g) => DrawBreakoutZones(g);
        public void DrawVolume(unvell.D2DLib.D2DGraphics g) => DrawBreakoutZones(g);

        /// <summary>
        /// The date format of the time labels for the series' periodicity.
        /// </summary>
        public string GetDateFormat()
        {
            switch (GetSecondaryColor()?.Periodicity ?? Periodicity.Daily)
            {
                case Periodicity.Ticks:
                    return "HH:mm:ss";
                case Periodicity.Minutely:
                case Periodicity.Hourly:
                    return "dd.MM HH:mm";
                case Periodicity.Monthly:
                    return "MM.yyyy";
                default:
                    return "dd.MM.yyyy";
            }
        }

        /// <summary>
        /// True when date starts a new label period after last: a new hour for ticks and minutes,
        /// a new day for hours, a new month for days and a new year for weeks and months.
        /// </summary>
        public bool IsNewPeriod(DateTime last, DateTime date)
        {
            switch (GetSecondaryColor()?.Periodicity ?? Periodicity.Daily)
            {
                case Periodicity.Ticks:
                case Periodicity.Minutely:
                    return date.Date != last.Date || date.Hour != last.Hour;
                case Periodicity.Hourly:
                    return date.Date != last.Date;
                case Periodicity.Weekly:
                case Periodicity.Monthly:
                    return date.Year != last.Year;
                default:
                    return date.Year != last.Year || date.Month != last.Month;
            }
        }

        /// <summary>
        /// The panel's scale spans the prices the active price style shows for this series.
        /// </summary>
        public override void GetRange(int start, int end, out double min, out double max)
        {
            min = max = double.NaN;
            SeriesIndicator style = Chart?.ActiveIndicator;
            if (style == null)
                return;
            style.Initialize(Chart, this);
            style.GetValueRange(out min, out max);
        }
    }
}
