/*
 * Renders one chart panel of a StockChartControl. It holds the panel's series, selection and
 * per-bucket price levels, plus a host object that carries the group, formatter, threshold,
 * scores, labels, feeds and refresh timer. Accessors read or write either the panel's own fields
 * or the host's. Drawing paints the bars alone, or first attaches the chart's shared overlay
 * element to this panel and renders it. Releasing the panel detaches it from its feeds and stores
 * and removes it from the chart's renderer map. Static helpers pick the lowest-index panel and
 * merge the dates of all panels.
 */
using calneVo;
using DataFeed;
using StockChartDX;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using unvell.D2DLib;

namespace ChartRendering
{
  /// <inheritdoc />
  internal sealed partial class ChartPanelRenderer : DrawingObject2
  {
    public static int ActiveCount;
    private readonly Guid sessionId;
    private readonly Guid groupId;
    private readonly BarSerie primarySeries;
    private BarSerie activeSeries;
    private readonly ChartSelection selection;
    private readonly int index;
    private decimal tickSize = 0M;
    /// <summary>
    /// Keyed first by an int bucket, then by price. GetContext returns this same instance, so
    /// callers share and mutate these concurrent maps directly.
    /// </summary>
    private readonly ConcurrentDictionary<int, ConcurrentDictionary<double, ChartPanelRenderer.PriceLevel>> levelBuckets;
    private int revision;
    private bool isVisible;
    private OnItemMouseEventArgs.ChartHitTester chartHost;
    private readonly SharedSqliteConnection barStore;
    /// <summary>
    /// The startTicks field below and the isDirty flag are read atomically by GetLabel.
    /// </summary>
    private long lastTicks;
    private long startTicks;
    private bool isDirty;

    /// <summary>Объект для потокобезопасности</summary>
    private readonly object syncRoot;

    private readonly IDataFeed dataFeed;

    private ChartPanelRenderer.PanelState state;

    private TimeAndSalesDirection lastDirection;

    /// <summary>
    /// Monitor.Enter with a lockTaken flag makes the finally block call Exit only when the lock was
    /// actually acquired.
    /// </summary>
    private void ApplyState(ChartPanelRenderer.PanelState a)
    {
      object obj = this.syncRoot;
      bool lockTaken = false;
      try
      {
        Monitor.Enter(obj, ref lockTaken);
        this.state = a;
      }
      finally
      {
        if (lockTaken)
          Monitor.Exit(obj);
      }
    }

    public Guid ChartId() => this.sessionId;

    public Guid GroupId() => this.groupId;

    public BarSerie PrimarySeries() => this.primarySeries;

    public BarSerie ActiveSeries() => this.activeSeries;

    private void SetActiveSeries(BarSerie a) => this.activeSeries = a;

    public ChartSelection Selection() => this.selection;

    /// <summary>
    /// The host's symbol takes precedence, then the selection's symbol. The result is null when
    /// neither exists.
    /// </summary>
    public SymbolSelection CurrentSymbol() => this.chartHost.Symbol ?? this.Selection()?.SymbolSelection;

    public ChartGroup Group() => this.chartHost.Group;

    public void SetGroup(ChartGroup a) => this.chartHost.Group = a;

    public Func<double, string> PriceFormatter() => this.chartHost.PriceFormatter;

    public void SetPriceFormatter(Func<double, string> a) => this.chartHost.PriceFormatter = a;

    public int Index() => this.index;

    public decimal Threshold() => this.chartHost.Threshold;

    public void SetThreshold(decimal a) => this.chartHost.Threshold = a;

    /// <summary>
    /// Returns tickSize, which is 0 until SetScale stores a value.
    /// </summary>
    public new decimal GetStrokeStyle() => this.tickSize;

    public void SetScale(decimal a) => this.tickSize = a;

    public new ConcurrentDictionary<int, ConcurrentDictionary<double, ChartPanelRenderer.PriceLevel>> GetContext() => this.levelBuckets;

    public new ConcurrentDictionary<int, ScoreTracker> InitializeDefaults() => this.chartHost.Scores;

    public new int GetStrokeWidth() => this.revision;

    private void SetRevision(int a) => this.revision = a;

    public new AreaSeriesPointLabel GetHighlightColor()
    {
      AreaSeriesPointLabel label = null;
      // Only a nonzero VolumeOverlay key is looked up in the host's Labels. A missing chart, a
      // zero key or an absent entry all give null.
      if (this.Chart != null && this.Chart.VolumeOverlay != 0 && this.chartHost.Labels.TryGetValue(this.Chart.VolumeOverlay, out label))
        return label;
      return null;
    }

    public new bool GetBorderColor() => this.isVisible;

    public void SetIsVisible(bool a) => this.isVisible = a;

    /// <summary>
    /// True once startTicks exceeds 1 and isDirty is clear. Interlocked.Read keeps the 64-bit read
    /// whole on 32-bit runtimes.
    /// </summary>
    public new bool GetLabel() => Interlocked.Read(ref this.startTicks) > 1L && !Volatile.Read(ref this.isDirty);

    public void AddRefreshedHandler(EventHandler a)
    {
      EventHandler eventHandler1 = this.chartHost.Refreshed;
      EventHandler eventHandler2;
      EventHandler eventHandler3;
      // Lock-free add: combine the handler with a snapshot and publish it with CompareExchange. If
      // another thread changed Refreshed in the meantime, the returned value differs from the
      // snapshot and the loop retries with that value. This way no concurrent change is lost.
      do
      {
        eventHandler2 = eventHandler1;
        eventHandler3 = (EventHandler) Delegate.Combine(eventHandler2, a);
        eventHandler1 = Interlocked.CompareExchange<EventHandler>(ref this.chartHost.Refreshed, eventHandler3, eventHandler2);
      }
      while (eventHandler1 != eventHandler2);
    }

    public void RemoveRefreshedHandler(EventHandler a)
    {
      EventHandler eventHandler1 = this.chartHost.Refreshed;
      EventHandler eventHandler2;
      EventHandler eventHandler3;
      // Uses the same retry loop with Delegate.Remove. Removing a handler that is not in the list
      // leaves the list unchanged.
      do
      {
        eventHandler2 = eventHandler1;
        eventHandler3 = (EventHandler) Delegate.Remove(eventHandler2, a);
        eventHandler1 = Interlocked.CompareExchange<EventHandler>(ref this.chartHost.Refreshed, eventHandler3, eventHandler2);
      }
      while (eventHandler1 != eventHandler2);
    }

    /// <inheritdoc />
    protected override void ReleaseResources(bool a)
    {
      // Cleanup of feeds, timer and stores happens only when a is true. The base release runs in
      // both cases.
      if (a)
      {
        if (this.dataFeed != null)
          this.dataFeed.OnNewQuote -= new NewQuoteHandler(this.OnTick);
        if (this.chartHost.DepthFeed != null)
          this.chartHost.DepthFeed.OnUpdateMarketDepth -= new UpdateMarketDepthHandler(this.OnMarketDepth);
        this.UnsubscribeDepth(true);
        if (this.chartHost.RefreshTimer != null)
        {
          this.chartHost.RefreshTimer.Dispose();
          // Nulling the timer lets a repeated release skip the dispose.
          this.chartHost.RefreshTimer = null;
        }
        SqliteStore.Release(this.chartHost.Store);
        SharedSqliteConnection.Release(this.barStore);
        // The chart's overlay element is shared between panels, so OnAfterRender is called only by
        // the panel that currently owns it.
        if (ReferenceEquals(this.Chart?.OverlayElement?.Owner, this))
          this.Chart?.OverlayElement?.OnAfterRender();
        // The panel is removed from the chart's map by its ChartId before the chart refreshes its
        // remaining renderers.
        base.GetContext()?.Chart?.Renderers.TryRemove(this.ChartId(), out ChartPanelRenderer _);
        StockChartControl chart = this.Chart;
        if (chart != null)
          chart.RefreshRenderers();
      }
      base.ReleaseResources(a);
    }

    /// <summary>
    /// Returns the panel with the smallest Index, or null for a null control or an empty map.
    /// Because OrderBy is stable, ties go to the first entry in enumeration order.
    /// </summary>
    public static ChartPanelRenderer FromControl(StockChartControl a) => a == null || a.Renderers.Count < 1 ? (ChartPanelRenderer) null : a.Renderers.OrderBy<KeyValuePair<Guid, ChartPanelRenderer>, int>(pair => pair.Value.Index()).FirstOrDefault<KeyValuePair<Guid, ChartPanelRenderer>>().Value;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static BarSerie GetPrimarySeries(StockChartControl a) => ChartPanelRenderer.FromControl(a)?.PrimarySeries();

    /// <summary>Найти все даты выполнения расчетов</summary>
    /// <param name="a"></param>
    /// <param name="c"></param>
    public static void CollectDates(StockChartControl a, List<DateTime> c)
    {
      if (c == null)
        return;
      c.Clear();
      int count = a == null ? 0 : a.Renderers.Count;
      if (count < 1)
        return;
      // With one panel, its dates are copied as they are, with no deduplication or sort.
      if (count == 1)
      {
        List<DateTime> dates = a.Renderers.Values.FirstOrDefault<ChartPanelRenderer>()?.PrimarySeries()?.GetDateAsList();
        if (dates != null)
          c.AddRange((IEnumerable<DateTime>) dates);
        return;
      }
      // With several panels, the dates are unioned and then sorted ascending. For example, panels
      // holding {1,3} and {2,3} give {1,2,3}.
      HashSet<DateTime> values = new HashSet<DateTime>();
      foreach (KeyValuePair<Guid, ChartPanelRenderer> keyValuePair in a.Renderers)
      {
        List<DateTime> dateAsList = keyValuePair.Value?.PrimarySeries()?.GetDateAsList();
        if (dateAsList != null)
        {
          foreach (DateTime dateTime in dateAsList)
            values.Add(dateTime);
        }
      }
      c.AddRange((IEnumerable<DateTime>) values);
      c.Sort();
    }

    /// <inheritdoc />
    public override void Draw(D2DGraphics a, bool c = false)
    {
      // Nothing is drawn unless the graphics, chart, base context, overlay element and control
      // font all exist.
      if (a == null || this.Chart == null || base.GetContext() == null || this.Chart.OverlayElement == null || BarSeriesView.GetControlFont<Control>(this.Chart, 699, 703) == null)
        return;
      // Passing c as true draws only the bars and skips the overlay attach and the overlay layers.
      if (c)
      {
        this.DrawBars(a);
        return;
      }
      // The overlay is attached before it draws, so the draw targets this panel.
      this.Chart.OverlayElement.Attach(this.Chart, this);
      this.Chart.OverlayElement.Draw(a, this.Chart.FullRedraw);
      // When the price style has no overlay, the bars are not drawn on this path either.
      if (!this.Chart.PriceStyle.HasOverlay())
        return;
      this.GetOverlayState()?.RenderLayer(a);
      this.chartHost.PriceOverlay.Draw(a);
      this.DrawBars(a);
    }

    /// <inheritdoc />
    public override int GetHandleCount()
    {
      BarSerie primarySeries = this.PrimarySeries();
      // Returns zero without a primary series; otherwise returns the bar count reported for it by
      // LineSegment.GetBarCount.
      return primarySeries == null ? 0 : LineSegment.GetBarCount<BarSerieInterface>(primarySeries, 'µ', 'æ');
    }
  }
}
