/*
 * Serves bar series to charts from a shared cache of hosts held in Sessions, keyed by a
 * selection's historical request ID. BuildBarSerie finds the host for a selection, waits while the
 * host's isLoading flag is set, and returns a BarSerie built from the host's series, cut to the
 * requested count. ReleaseAllSessions empties Sessions and detaches every active host from its
 * data feed. FilterBars turns a host's bars into the slice one chart asked for. The constructor
 * stores a widened copy of the selection so one cached history can serve narrower requests.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using calneVo;
using zalneBex;
using DataFeed;

namespace App.Bars
{
    internal sealed partial class BarBuilderHost
    {
        /// <summary>
        /// Returns null if the selection is missing, has no symbol, has an empty request ID, or has
        /// no cached host; each case after the first also logs a warning.
        /// </summary>
        public static BarSerie BuildBarSerie(ChartSelection selection)
        {
            if (selection == null)
            {
                return null;
            }
            if (selection.SymbolSelection == null)
            {
                Logger.Main.Warn("Source is not assigned to an HistoryEngine");
                return null;
            }
            string requestId = selection.GetHistoricalRequestID() as string;
            if (string.IsNullOrEmpty(requestId))
            {
                Logger.Main.Warn("No result found for request");
                return null;
            }
            BarBuilderHost host;
            // A missed lookup and a key stored with a null value both end up at the null check
            // below.
            if (!Sessions.TryGetValue(requestId, out host))
            {
                host = null;
            }
            if (host == null)
            {
                Logger.Main.Warn("Cache entry lost");
                return null;
            }
            int attempts = 0;
            // Polls every 100 ms and gives up with null once attempts passes 1000, which is just
            // over 100 seconds, rather than return a series that is still loading.
            while (host.isLoading.Value)
            {
                Thread.Sleep(100);
                attempts++;
                if (attempts > 1000)
                {
                    Logger.Main.Debug("Cache entry not available yet");
                    return null;
                }
            }
            BarSerie serie = new BarSerie(host.barSerie, true);
            BarSerieInterface serieInterface = serie;
            // Truncate acts on the new BarSerie, not on host.barSerie itself. For example, 300
            // cached bars with BarsCount 100 are cut to 100.
            if (serieInterface.Count > selection.BarsCount)
            {
                serieInterface.Truncate(selection.BarsCount);
            }
            return serie;
        }

        public static void ReleaseAllSessions()
        {
            try
            {
                // Works on a snapshot so the loop never walks the live map. After the Clear,
                // BuildBarSerie finds no host and logs "Cache entry lost".
                Dictionary<string, BarBuilderHost> sessions = new Dictionary<string, BarBuilderHost>(Sessions);
                Sessions.Clear();
                foreach (KeyValuePair<string, BarBuilderHost> pair in sessions)
                {
                    // Hosts that are null or inactive are skipped, as are hosts whose selection
                    // maps to no IDataFeed. All of them are still gone from Sessions.
                    if (pair.Value == null || !pair.Value.isActive)
                    {
                        continue;
                    }
                    object source = AvailableDataFeeds.GetByChartSelection(pair.Value.chartContext.Selection);
                    if (!(source is IDataFeed))
                    {
                        continue;
                    }
                    Logger.Main.Warn("Unable to unsubscribe dataFeed for chart assets " + pair.Value.chartContext.Selection.SymbolSelection.Identifier);
                    IDataFeed feed = (IDataFeed)source;
                    // Both handlers are removed before UnSubscribe, and the host is then marked
                    // inactive.
                    feed.OnNewQuote -= pair.Value.HandleTick;
                    feed.OnUpdateHistoricalData -= pair.Value.PublishBar;
                    feed.UnSubscribe(pair.Value.chartContext.Selection.SymbolSelection);
                    pair.Value.isActive = false;
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop, so any hosts not yet reached stay subscribed even
                // though Sessions is already empty.
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Runs a fixed pipeline on the bars: move times into the zone from GetUtcTimeZone, trim by
        /// count or start time, move them back to local time, then apply the time-of-day window.
        /// Any exception is logged and gives null.
        /// </summary>
        private BarSerie FilterBars(ChartSelection selection)
        {
            BarSerie result;
            try
            {
                if (selection == null)
                {
                    return null;
                }
                if (barSerie == null)
                {
                    return null;
                }
                List<Bar> bars = barSerie.GetBarList();
                if (bars == null)
                {
                    return null;
                }

                foreach (BarInterface bar in bars)
                {
                    try
                    {
                        DateTime barTime = bar.DateTime;
                        DateTimeKind kind = barTime.Kind;
                        // Only Unspecified and Local times are converted; other kinds pass
                        // unchanged. A failed conversion is ignored, so one bad timestamp does not
                        // lose the series.
                        if (kind == DateTimeKind.Unspecified)
                        {
                            barTime = OrderBookForm.SpecifyKindOf(barTime, DateTimeKind.Unspecified, 50, 8);
                            bar.DateTime = TimeZoneInfo.ConvertTime(barTime, TimeZoneInfo.Local, PriceEditorControl.GetUtcTimeZone(155, 159));
                        }
                        else if (kind == DateTimeKind.Local)
                        {
                            bar.DateTime = TimeZoneInfo.ConvertTime(barTime, TimeZoneInfo.Local, PriceEditorControl.GetUtcTimeZone(112, 116));
                        }
                    }
                    catch
                    {
                    }
                }

                // DateTime.MinValue means no start time was given, so the method keeps the last
                // BarsCount bars in list order. For example, 250 bars with BarsCount 100 skips
                // 150.
                if (selection.FirstBarDateTime == DateTime.MinValue)
                {
                    if (bars.Count > selection.BarsCount)
                    {
                        bars = bars.Skip(Math.Max(0, bars.Count - selection.BarsCount)).ToList();
                    }
                }
                else
                {
                    // Writes back into the caller's selection, so its FirstBarDateTime leaves this
                    // method changed.
                    selection.FirstBarDateTime = OrderBookForm.SpecifyKindOf(selection.FirstBarDateTime, DateTimeKind.Unspecified, 97, 91);
                    DateTime firstBarTime = TimeZoneInfo.ConvertTime(selection.FirstBarDateTime, TimeZoneInfo.Local, PriceEditorControl.GetUtcTimeZone(585, 589));
                    List<Bar> recentBars = new List<Bar>();
                    foreach (Bar bar in bars)
                    {
                        if (((BarInterface)bar).DateTime >= firstBarTime)
                        {
                            recentBars.Add(bar);
                        }
                    }
                    bars = recentBars;
                }

                foreach (BarInterface bar in bars)
                {
                    try
                    {
                        DateTime barTime = bar.DateTime;
                        // Returns every bar that is not already Local from the GetUtcTimeZone zone
                        // to local time, so the later window test compares local clock times.
                        if (barTime.Kind != DateTimeKind.Local)
                        {
                            bar.DateTime = TimeZoneInfo.ConvertTime(barTime, PriceEditorControl.GetUtcTimeZone(146, 150), TimeZoneInfo.Local);
                        }
                    }
                    catch
                    {
                    }
                }

                bool intraday = true;
                Periodicity periodicity = selection.Periodicity;
                // Daily, weekly and monthly bars are never filtered by time of day.
                if (periodicity == Periodicity.Daily || periodicity == Periodicity.Weekly || periodicity == Periodicity.Monthly)
                {
                    intraday = false;
                }
                if (selection.FilterData & intraday)
                {
                    List<Bar> filteredBars = new List<Bar>();
                    foreach (Bar bar in bars)
                    {
                        DateTime barTime = ((BarInterface)bar).DateTime;
                        // The window is built on each bar's own date, using only the hour, minute
                        // and second of FilterDataFrom and FilterDataTo.
                        DateTime from = new DateTime(barTime.Year, barTime.Month, barTime.Day, selection.FilterDataFrom.Hour, selection.FilterDataFrom.Minute, selection.FilterDataFrom.Second, 0);
                        DateTime to = new DateTime(barTime.Year, barTime.Month, barTime.Day, selection.FilterDataTo.Hour, selection.FilterDataTo.Minute, selection.FilterDataTo.Second, 0);
                        // A window whose end is earlier than its start crosses midnight, e.g.
                        // 22:00–06:00: a bar up to the end uses the window that began the day before,
                        // any later bar uses the window that ends the day after.
                        if (to.TimeOfDay < from.TimeOfDay)
                        {
                            // With 22:00–06:00, a bar at 03:00 gets a window starting at 22:00 the
                            // day before and is kept. A bar at 12:00 gets a window from 22:00 that
                            // day to 06:00 the next day, so it is dropped.
                            if (barTime <= to)
                            {
                                from = from.AddDays(-1d);
                            }
                            else
                            {
                                to = to.AddDays(1d);
                            }
                        }
                        // The start is exclusive and the end inclusive. With 09:30–16:00, a bar at
                        // exactly 09:30 is dropped and one at 16:00 is kept.
                        if (barTime > from && barTime <= to)
                        {
                            filteredBars.Add(bar);
                        }
                    }
                    bars = filteredBars;
                }

                BarSerie serie = new BarSerie();
                serie.SetFromList(bars);
                result = serie;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Starts not loading, with a zero counter, an empty Guid ID and a LastUpdate of
        /// DateTime.MinValue. It stores a copy of the selection with three times the bar count and
        /// filtering off, so that FilterBars applies each request's own filter. For example,
        /// BarsCount 100 caches 300 bars. If building the copy throws, the error is logged and
        /// Selection is left unassigned.
        /// </summary>
        private BarBuilderHost(ChartSelection selection, HistoryContextEvents events)
        {
            chartContext = new ResourceApplier.ChartParameterSet();
            chartContext.Id = Guid.Empty;
            subscriptions = new ConcurrentDictionary<Guid, ChartSubscription>();
            isLoading = new ThreadSafeBool(false);
            chartContext.LastUpdate = new ThreadSafeObject<DateTime>(DateTime.MinValue);
            counter = new ThreadSafeLong(0L);
            historyMessage = string.Empty;
            try
            {
                ChartSelection chartSelection = new ChartSelection(selection)
                {
                    BarsCount = selection.BarsCount * 3,
                    FilterData = false
                };
                chartContext.Selection = chartSelection;
                ButtonPanel.SetValue<ThreadSafeLong>(counter, chartContext.Selection.GetPeriodicity(), 768, 835);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }
    }
}
