/*
 * Keeps one bar-building session per historical request ID in a static dictionary shared by all
 * threads, and attaches chart subscriptions to those sessions. RequestChartData checks the
 * selection and then takes one of two paths: for a new ID it creates a session and starts the
 * initial history load, and for an existing ID it waits for any load in progress. On the second
 * path it filters the session's bars, reloads with a larger bar count if too few came back, and
 * otherwise registers a subscription and hands the bars to the context. CancelSubscriptions
 * removes a chart's subscription and, once a session has no subscriptions left, unhooks it from
 * its data feed and drops it from Sessions. Both methods log exceptions instead of rethrowing
 * them.
 */
using zalneBex;
using DataFeed.Resources.ChartSources;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace App.Bars
{
  internal sealed partial class BarBuilderHost
  {
    /// <summary>
    /// Keyed by the string from GetHistoricalRequestID, so charts that share a request ID share one
    /// session and its bars.
    /// </summary>
    internal static readonly ConcurrentDictionary<string, BarBuilderHost> Sessions = new ConcurrentDictionary<string, BarBuilderHost>();

    private int count;
    private DataFeed.BarSerie barSerie;
    private bool isActive = false;
    private readonly ConcurrentDictionary<Guid, ChartSubscription> subscriptions = new ConcurrentDictionary<Guid, ChartSubscription>();
    /// <summary>
    /// Polled by RequestChartData, which will not read bars from an existing session while this is
    /// true.
    /// </summary>
    private readonly calneVo.ThreadSafeBool isLoading = false;
    private readonly calneVo.ThreadSafeLong counter;
    private string historyMessage;
    private ResourceApplier.ChartParameterSet chartContext;

    public string SeriesName { get => chartContext.SeriesName; set => chartContext.SeriesName = value; }
    public string RequestKey => historyMessage;
    public DateTime LastUpdated => chartContext.LastUpdated.Value;

    public static void RequestChartData(
        Guid chartGuid,
        DataFeed.ChartSelection chartSelection,
        DataFeed.HistoryContextEvents context)
    {
      try
      {
        if (chartSelection == null) return;
        if (chartSelection.SymbolSelection == null)
        {
          Logger.Main.Error(string.Format(
          "CreateMultiAssetsSource: Guid {0} -> SymbolSelection is null",
          chartGuid.ToString()));
          return;
        }

        string requestId = chartSelection.GetHistoricalRequestID() as string;
        if (string.IsNullOrEmpty(requestId))
        {
          Logger.Main.Error(string.Format(
          "CreateMultiAssetsSource: Guid {0} -> HistoricalRequestID IsNullOrEmpty:True",
          chartGuid.ToString()));
          return;
        }

        Logger.Main.Debug(string.Format(
        "Guid {0}, CreateMultiAssetsSource entering -> HistoricalRequestID {1}",
        chartGuid.ToString(), requestId));

        BarBuilderHost host;
        if (!Sessions.TryGetValue(requestId, out host))
        {
          host = null;
        }
        if (host == null)
        {
          BarBuilderHost created = new BarBuilderHost(chartSelection, context) { SeriesName = requestId };
          // A session another thread added under the same key since the lookup is kept and
          // reused.
          host = Sessions.AddOrUpdate(requestId, created, (key, existing) => existing ?? created);
          // Only the thread whose new instance was actually stored starts the initial load; a
          // thread that lost the race falls through and waits on the winner's session.
          if (ReferenceEquals(host, created))
          {
            host.LoadHistory(chartGuid, chartSelection, context, LoadOptions.Initial);
            return;
          }
        }

        // The loop polls every 100 ms and gives up after the 1001st sleep, about 100 seconds,
        // reporting null bars to the context.
        int waits = 0;
        while (host.isLoading)
        {
          Thread.Sleep(100);
          waits++;
          if (waits > 1000)
          {
            Logger.Main.Error(string.Format("WaitOneOrTimeout - CreateMultiAssetsSource - Timeout: {0}", chartGuid.ToString()));
            if (context != null) context.FireOnDataAvailable(chartGuid, null);
            return;
          }
        }

        DataFeed.BarSerie bars = host.FilterBars(chartSelection) as DataFeed.BarSerie;
        if (bars == null || bars.BarsCount < chartSelection.BarsCount)
        {
          // Example: a chart asks for 500 bars and the session's selection holds 1000. Since 1000
          // < 1500, the session is raised to 1500 and reloaded. If the session already holds 1500
          // or more, there is no reload and the subscription gets the short or null series.
          if (host.chartContext.Selection.BarsCount < chartSelection.BarsCount * 3)
          {
            host.chartContext.Selection.BarsCount = chartSelection.BarsCount * 3;
            host.LoadHistory(chartGuid, chartSelection, context, LoadOptions.ToSetBarsCount);
            return;
          }
        }

        ChartSubscription subscription = new ChartSubscription(
            chartGuid,
            chartSelection,
            bars,
            context,
            host.chartContext.LastUpdated.Value);
        // From here the Guid used as the subscription key, and reported to the context, is
        // whatever GetSubscriptionId returns rather than the caller's value.
        chartGuid = subscription.GetSubscriptionId();
        // An existing subscription with the same ID is replaced by the new one.
        host.subscriptions.AddOrUpdate(chartGuid, subscription, (key, existing) => subscription);
        if (context != null) context.FireOnDataAvailable(chartGuid, bars);
        return;
      }
      catch (Exception ex)
      {
        Logger.Main.Error(ex);
      }
    }

    public static void CancelSubscriptions(Guid chartGuid)
    {
      try
      {
        if (chartGuid == Guid.Empty)
        {
          Logger.Main.Error("ChartSource.Multiassets.Drop() -> chartGuid is empty");
          return;
        }

        string key = string.Empty;
        bool found = false;

        foreach (var item in Sessions)
        {
          if (item.Value == null) continue;
          ChartSubscription removed;
          item.Value.subscriptions.TryRemove(chartGuid, out removed);
          // Sessions that do not hold this chart's subscription are skipped.
          if (removed == null) continue;

          found = true;

          if (item.Value.subscriptions.Count < 1)
          {
            Logger.Main.Debug(string.Format(
              "multiassets.drop -> Guid {0}, Symbol {1}",
              chartGuid.ToString(),
              item.Value.chartContext.Selection.SymbolSelection.Identifier));

            // The key is recorded before the isActive check, so an empty session that is already
            // inactive is still removed from Sessions at the end.
            key = item.Key;
            if (!item.Value.isActive) break;

            var dataFeed = DataFeed.AvailableDataFeeds.GetByChartSelection(
                    item.Value.chartContext.Selection) as DataFeed.IDataFeed;

            if (dataFeed != null)
            {
              // Handlers are detached before UnSubscribe and StopHistory, so the feed stops
              // raising events into this host.
              dataFeed.OnNewQuote -= item.Value.HandleTick;
              dataFeed.OnUpdateHistoricalData -= item.Value.PublishBar;

              dataFeed.UnSubscribe(item.Value.chartContext.Selection.SymbolSelection);

              if (item.Value.chartContext.HistoryRequestId != Guid.Empty)
              {
                dataFeed.StopHistory(item.Value.chartContext.HistoryRequestId);
              }
              // isActive is cleared only when a feed was found, but the session is removed from
              // Sessions either way.
              item.Value.isActive = false;
            }
          }

          Logger.Main.Error(string.Format(
            "multiassets.finalize -> subscriptions {0}",
            item.Value.subscriptions.Count.ToString()));
          // The loop stops at the first session that held the ID, so at most one subscription is
          // removed per call.
          break;
        }

        if (!found)
        {
          Logger.Main.Error(string.Format(
            "ChartSource.Multiassets.Drop() -> chartGuid {0} not found",
            chartGuid.ToString()));

          // When the ID is not found, every subscription ID currently held by any session is
          // logged, each indented 28 spaces on its own line.
          List<Guid> g = new List<Guid>();

          foreach (var item in Sessions)
          {
            if (item.Value == null) continue;
            g.AddRange(item.Value.subscriptions.Keys);
          }

          StringBuilder s = new StringBuilder();
          s.Append("ChartSource.Multiassets.Drop").AppendLine();

          foreach (Guid gg in g)
          {
            s.Append(new string(' ', 28))
              .AppendLine(gg.ToString());
          }

          Logger.Main.Debug(s.ToString());
        }

        // key stays empty unless the removal left its session with no subscriptions.
        if (!string.IsNullOrEmpty(key))
        {
          BarBuilderHost removedHost;
          Sessions.TryRemove(key, out removedHost);
        }
      }
      catch (Exception ex)
      {
        Logger.Main.Error(ex);
      }
    }
  }
}
