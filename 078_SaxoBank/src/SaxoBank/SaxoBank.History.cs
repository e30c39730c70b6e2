/*
 * Builds a bar history for a chart selection by combining locally cached bars with samples fetched
 * from the chart REST endpoint. After validating the client and selection, it loads cached bars
 * under SyncLocks.Lock, discards them if they are older than a freshness window, then requests
 * samples starting from the last cached bar and retries while the server answers 429. Samples
 * become bars, are compressed to charts_per_day, prefixed with cached bars older than the first
 * new bar, saved back to the cache, trimmed by count or first date, and finally re-stamped as
 * local end-of-period times. Failures return null with a message in Error, including any caught
 * exception.
 */
using SaxoBank.Resources.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using calneVo;
using System.Net;
using Newtonsoft.Json;
using System.Windows.Forms;
using SaxoBank.Resources.Controls.AccountDetails;
using RestSharp;
using System.Threading;
using System.Threading.Tasks;

namespace SaxoBank
{
    public partial class SaxoBank : IDataFeed
    {

        public List<Bar> GetHistory(ChartSelection Selection, out string Error, Guid HistoryContextID)
        {
            // Error is cleared first so callers can tell success from failure by Error being
            // empty; the one non-error outcome with no bars returns an empty list rather than
            // null.
            Error = String.Empty;

            List<Bar> finalBarsList = null;

            try
            {
                if (restClient == null)
                {
                    Error = "Not connected";
                    zalneBex.Logger.DFSaxo.ErrorFormat("GetHistory - {0}: {1}", Error, Selection?.GetTitle());
                    return null;
                }

                if (Selection == null
                    || Selection.SymbolSelection == null
                    || string.IsNullOrEmpty(Selection.SymbolSelection.SecurityType)
                    || string.IsNullOrEmpty(Selection.SymbolSelection.LocalSymbol))
                {
                    Error = "Invalid Chart Selection";
                    zalneBex.Logger.DFSaxo.ErrorFormat("GetHistory - {0}: {1}", Error, Selection?.GetTitle());
                    return null;
                }

                if (Selection.Periodicity == Periodicity.Ticks)
                {
                    Error = "Invalid Periodicity";
                    zalneBex.Logger.DFSaxo.ErrorFormat("GetHistory - {0}: {1}", Error, Selection.GetTitle());
                    return null;
                }

                // Periodicities that yield fewer than one chart per day cannot size the cache
                // window or the compression step, so they are rejected here.
                int charts_per_day = Periodicities.GetChartsPerDay(Selection.Periodicity);
                if (charts_per_day < 1)
                {
                    Error = "Invalid Periodicity (2)";
                    zalneBex.Logger.DFSaxo.ErrorFormat("GetHistory - {0}: {1}", Error, Selection.GetTitle());
                    return null;
                }

                DateTime lastBarDateTime = DateTime.MinValue;
                int periodValue;

                string cacheKey = BuildChartLabel(Selection);
                List<Bar> cachedBarsList = null;
                if (!Selection.IgnoreCaches)
                {
                    lock (SyncLocks.Lock)
                    {
                        ExecuteSchemaUpdate(cacheKey);
                        // Twice the requested bar count is loaded so that, after merging and
                        // trimming, enough older bars remain; schema update and load share the
                        // lock with every other cache call in this method.
                        cachedBarsList = LoadBars(cacheKey, Selection.BarsCount * 2);
                    }

                    if (cachedBarsList != null && cachedBarsList.Count > 0)
                    {
                        // Only the last cached bar matters: its date becomes the start time for
                        // the server request, so only newer samples are fetched.
                        int lastIndex = cachedBarsList.Count;
                        BarInterface lastBar = cachedBarsList[lastIndex - 1];
                        lastBarDateTime = lastBar.Date;

                        double seconds_per_chart = 86400d / charts_per_day;

                        // When the exchange reports a current session, the chart length is based
                        // on session length instead of a full day; MinValue or MaxValue bounds
                        // mean no usable session, and the 86400-second default stays. For a
                        // session of 30600 seconds and 24 charts, seconds_per_chart is 1275 and
                        // the window becomes about 24.8 days.
                        if (Selection.SymbolSelection.ExchangeSessions != null)
                        {
                            DateTime from;
                            DateTime to;
                            Selection.SymbolSelection.ExchangeSessions.GetCurrentTimeSession(DateTime.UtcNow, out from, out to);

                            if (from != DateTime.MinValue && from != DateTime.MaxValue
                                && to != DateTime.MinValue && to != DateTime.MaxValue)
                            {
                                TimeSpan tsFromTo = to.Subtract(from);
                                seconds_per_chart = tsFromTo.TotalSeconds / charts_per_day;
                            }
                        }

                        // Cache freshness window: with a full day of 86400 seconds and 24 charts
                        // per day, seconds_per_chart is 3600 and cache_days is 1200*3600/86400 = 50,
                        // scaled by 7/5 to 70 calendar days.
                        double cache_days = 1200d * seconds_per_chart / 86400d;
                        cache_days = cache_days * 7d / 5d;

                        DateTime cacheLimit = lastBarDateTime.AddDays(cache_days);
                        // A date with unspecified kind is taken as already UTC; any other kind is
                        // converted, so the comparison with DateTime.UtcNow is done in UTC.
                        if (cacheLimit.Kind == DateTimeKind.Unspecified)
                            cacheLimit = DateTime.SpecifyKind(cacheLimit, DateTimeKind.Utc);
                        else
                            cacheLimit = cacheLimit.ToUniversalTime();

                        // A stale cache is handed to PersistSymbol and dropped entirely, and
                        // resetting lastBarDateTime makes the request below omit the Time
                        // parameter.
                        if (cacheLimit < DateTime.UtcNow)
                        {
                            lock (SyncLocks.Lock)
                            {
                                PersistSymbol(cacheKey);
                            }

                            cachedBarsList = null;
                            lastBarDateTime = DateTime.MinValue;
                        }
                    }
                }

                // The periodicity and interval are reduced to a minute count, sent as the Horizon
                // parameter.
                periodValue = GetPeriodicityMinutes(Selection.Periodicity, Selection.Interval);
                List<Bar> newBarsList = new List<Bar>();

                IRestResponse response;
                while (true)
                {
                    IRestRequest request = new RestRequest("/chart/v3/Charts/", Method.GET);
                    request.AddParameter("AssetType", Selection.SymbolSelection.SecurityType);
                    request.AddParameter("Uic", Selection.SymbolSelection.LocalSymbol);
                    request.AddParameter("Horizon", periodValue.ToString());

                    // The Time parameter is added only when a cached last bar exists; the date is
                    // forced to UTC kind so the trailing Z in the format matches the value.
                    if (lastBarDateTime != DateTime.MinValue)
                    {
                        lastBarDateTime = DateTime.SpecifyKind(lastBarDateTime, DateTimeKind.Utc);
                        request.AddParameter("AdjustPrecisionToLastSample", true);
                        request.AddParameter("Time", lastBarDateTime.ToString("yyyy-MM-ddTHH:mm:ss.sZ"));
                    }

                    response = restClient.Execute(request);
                    // Any status other than 429 ends the loop, including errors, which are handled
                    // after it; on 429 the request is rebuilt and sent again with no limit on
                    // attempts.
                    if ((int)response.StatusCode != 429)
                        break;

                    int seconds = 0;
                    foreach (Parameter header in response.Headers)
                    {
                        if (header == null)
                            continue;

                        if (header.Name == "X-RateLimit-Reset" || header.Name == "x-ratelimit-reset")
                        {
                            try
                            {
                                // The reset header may arrive as text or as a boxed number; a
                                // failed parse or cast leaves seconds at zero.
                                if (header.Value is string value)
                                {
                                    if (!int.TryParse(value, out seconds))
                                        seconds = 0;
                                }
                                else
                                {
                                    seconds = (int)header.Value;
                                }
                            }
                            catch
                            {
                                seconds = 0;
                            }

                            break;
                        }
                    }

                    // Without a usable reset value the wait defaults to five seconds.
                    if (seconds == 0)
                        seconds = 5;

                    // The wait blocks the calling thread until the delay task completes.
                    Task.Delay(seconds * 1000).Wait();
                }

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    Error = $"Response StatusCode: {response.StatusCode} Error Message: {response.ErrorMessage}";
                    zalneBex.Logger.DFSaxo.ErrorFormat("GetHistory - {0}: {1}", Error, Selection.GetTitle());
                    return null;
                }

                GetChartDataResponse responseData;

                try
                {
                    responseData = JsonConvert.DeserializeObject<GetChartDataResponse>(response.Content);
                }
                catch
                {
                    responseData = null;
                }

                // A body that fails to deserialize, or has no samples, is reported the same way as
                // an empty response.
                if (responseData == null || responseData.Data == null || responseData.Data.Length < 1)
                {
                    Error = "No chart data received";
                    zalneBex.Logger.DFSaxo.ErrorFormat("GetHistory - {0}: {1}", Error, Selection.GetTitle());
                    return null;
                }

                ChartSample[] samples = responseData.Data;
                for (int i = 0; i < samples.Length; ++i)
                {
                    ChartSample sample = samples[i];

                    // Samples without a timestamp cannot be placed on the chart and are skipped.
                    if (!sample.Time.HasValue)
                        continue;

                    double open = double.NaN;
                    double high = double.NaN;
                    double low = double.NaN;
                    double close = double.NaN;

                    // A direct Close is preferred; otherwise each price is the ask and bid
                    // midpoint, for example ask 1.1002 and bid 1.1000 give 1.1001. Any missing
                    // open, high or low falls back to close.
                    if (sample.Close.HasValue)
                    {
                        close = (double)sample.Close.Value;
                        open = sample.Open.HasValue ? (double)sample.Open.Value : close;
                        high = sample.High.HasValue ? (double)sample.High.Value : close;
                        low = sample.Low.HasValue ? (double)sample.Low.Value : close;
                    }
                    else if (sample.CloseAsk.HasValue && sample.CloseBid.HasValue)
                    {
                        close = (double)(sample.CloseAsk.Value + sample.CloseBid.Value) * 0.5;

                        open = sample.OpenAsk.HasValue && sample.OpenBid.HasValue
                            ? (double)(sample.OpenAsk.Value + sample.OpenBid.Value) * 0.5
                            : close;

                        high = sample.HighAsk.HasValue && sample.HighBid.HasValue
                            ? (double)(sample.HighAsk.Value + sample.HighBid.Value) * 0.5
                            : close;

                        low = sample.LowAsk.HasValue && sample.LowBid.HasValue
                            ? (double)(sample.LowAsk.Value + sample.LowBid.Value) * 0.5
                            : close;
                    }

                    // A sample with neither a close nor both close quotes produces no bar.
                    if (double.IsNaN(close))
                        continue;

                    if (double.IsNaN(open))
                        open = close;

                    if (double.IsNaN(high))
                        high = close;

                    if (double.IsNaN(low))
                        low = close;

                    // High and low are widened to cover open and close, so a sample with high 1.2
                    // and close 1.3 gets high 1.3.
                    high = Math.Max(Math.Max(Math.Max(high, close), open), low);
                    low = Math.Min(Math.Min(Math.Min(low, close), open), high);

                    // Volume is rounded with decimal.Round's default banker's rounding, so 2.5
                    // becomes 2; a missing volume is 0.
                    long volume = sample.Volume.HasValue ? decimal.ToInt64(decimal.Round(sample.Volume.Value)) : 0L;

                    DateTime t = sample.Time.Value;
                    Bar bar = new Bar(t, open, high, low, close, volume);

                    newBarsList.Add(bar);
                }

                // Sorting relies on Bar's default comparison before compression and merging.
                newBarsList.Sort();
                // An empty result is returned as an empty list, without Error set and without
                // touching the cache.
                if (newBarsList.Count < 1)
                {
                    zalneBex.Logger.DFSaxo.ErrorFormat("GetHistory - no bars: {0} AssetType: {1} Uic: {2} Horizon: {3}",
                        Selection.GetTitle(), Selection.SymbolSelection.SecurityType, Selection.SymbolSelection.LocalSymbol, periodValue);
                    return newBarsList;
                }

                zalneBex.Logger.DFSaxo.DebugFormat("GetHistory: CHARTS COUNT:{0} {1}", newBarsList.Count, Selection.GetTitle());

                if (charts_per_day != 0)
                    newBarsList = Bar.CompressBars(newBarsList, charts_per_day);

                if (!Selection.IgnoreCaches && cachedBarsList != null && cachedBarsList.Count > 0)
                {
                    // Cached bars are kept only if strictly earlier than the first new bar, so
                    // wherever dates overlap, the freshly fetched bars win.
                    BarInterface firstBar = newBarsList[0];
                    if (firstBar != null)
                    {
                        DateTime firstBarDate = firstBar.Date;
                        cachedBarsList = cachedBarsList.Where(cachedBar => DateTime.Compare(cachedBar.Date, firstBarDate) < 0).ToList();

                        cachedBarsList.Sort();
                        newBarsList.InsertRange(0, cachedBarsList);
                    }
                }

                // The cache is saved before trimming, so it keeps the full merged series rather
                // than just the bars returned.
                if (!Selection.IgnoreCaches)
                    lock (SyncLocks.Lock)
                        SaveBars(cacheKey, newBarsList);

                // Without a first-bar date, only the newest BarsCount bars are kept: with 100
                // requested and 250 available, the list is reversed, the first 100 taken and
                // re-sorted.
                if (Selection.FirstBarDateTime == DateTime.MinValue)
                {
                    if (Selection.BarsCount < newBarsList.Count)
                    {
                        newBarsList.Reverse();
                        newBarsList = newBarsList.Take(Selection.BarsCount).ToList();
                        newBarsList.Sort();
                    }
                }
                else
                {
                    // FirstBarDateTime is read as local time; setting its kind to Unspecified lets
                    // TimeZoneInfo.ConvertTime accept it with a local source zone, and this also
                    // changes the value stored on the selection.
                    Selection.FirstBarDateTime = DateTime.SpecifyKind(Selection.FirstBarDateTime, DateTimeKind.Unspecified);
                    DateTime firstBarUtc = TimeZoneInfo.ConvertTime(Selection.FirstBarDateTime, TimeZoneInfo.Local, TimeZoneInfo.Utc);

                    List<Bar> _FilteredBarsList = new List<Bar>();
                    foreach (Bar bar in newBarsList)
                    {
                        // Bars at or after the converted start are kept; earlier ones are dropped.
                        if (bar.Date >= firstBarUtc)
                        {
                            _FilteredBarsList.Add(bar);
                        }
                    }

                    newBarsList = _FilteredBarsList;
                }

                // Bar dates are moved from UTC to local time, and daily, weekly and monthly bars
                // are stamped at the last second of their period; other periodicities keep the
                // plain local time.
                foreach (BarInterface bar in newBarsList)
                {
                    DateTime utcDate = bar.Date;
                    DateTime localDate = utcDate.ToLocalTime();
                    switch (Selection.Periodicity)
                    {
                        case Periodicity.Daily:
                            // A daily bar on the 14th becomes the 14th at 23:59:59 local.
                            localDate = localDate.Date.AddDays(1).AddSeconds(-1);
                            break;
                        case Periodicity.Weekly:
                            localDate = localDate.Date;
                            // A weekly bar is moved forward to its Sunday, so a Wednesday bar
                            // becomes the following Sunday at 23:59:59, and a Sunday bar stays on
                            // that day.
                            while (localDate.DayOfWeek != DayOfWeek.Sunday)
                                localDate = localDate.AddDays(1);
                            localDate = localDate.AddDays(1).AddSeconds(-1);
                            break;
                        case Periodicity.Monthly:
                            // A monthly bar on March 14 becomes March 31 at 23:59:59.
                            localDate = new DateTime(localDate.Year, localDate.Month, 1);
                            localDate = localDate.Date.AddMonths(1).AddSeconds(-1);
                            break;
                        default:
                            break;
                    }

                    bar.Date = localDate;
                }
                finalBarsList = newBarsList;
            }
            catch (Exception ex)
            {
                // Any exception yields null with its message in Error; a cache save that already
                // ran is not undone.
                Error = ex.Message;
                zalneBex.Logger.DFSaxo.Error(ex);
                finalBarsList = null;
            }

            return finalBarsList;

        }
    }
}
