/*
 * LoadHistory fills or extends the host's bar series for a chart request and then answers the
 * caller. It finds a data feed for the chart context's selection. It then builds flat bars from
 * the last cached tick, or asks the feed for history. The first load replaces the series, and
 * later loads only prepend bars older than the current first bar. A default-options load on an
 * inactive host also hooks the feed's events and subscribes. The outer finally always filters the
 * series, records the subscription and fires the callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using zalneBex;
using DataFeed;

namespace App.Bars
{
    /// <summary>
    /// Object that handles providing data back to foreground for certain symbol
    /// </summary>
    internal sealed partial class BarBuilderHost
    {
        private void LoadHistory(Guid guid, ChartSelection requestSelection,
            HistoryContextEvents callback, LoadOptions options)
        {
            // Every early return below still runs the finally block, so the callback fires even
            // when there is no selection, no feed or nothing older to add.
            try
            {
                if (chartContext.Selection == null)
                {
                    Logger.Main.Warning("History request without chart selection", guid.ToString());
                    return;
                }

                isLoading.Value = true;

                var requestedDataFeed = AvailableDataFeeds.GetByChartSelection(chartContext.Selection);

                if (requestedDataFeed == null)
                {
                    Logger.Main.Warning("No data feed for history request", guid.ToString());
                    return;
                }

                // The request uses a new ChartSelection built from the context's selection, with
                // FirstBarDateTime set to DateTime.MinValue.
                ChartSelection selection = new ChartSelection(chartContext.Selection)
                {
                    FirstBarDateTime = DateTime.MinValue
                };

                List<Bar> historicalData = null;

                // With DontRequestData the feed is not called. If TryGetLast returns NaN,
                // historicalData stays null and is logged as empty history.
                if (selection.DontRequestData)
                {
                    double lastPrice = TickCache.TryGetLast(selection.SymbolSelection);

                    if (!double.IsNaN(lastPrice))
                    {
                        historicalData = new List<Bar>();

                        int periodicityMinutes = selection.GetPeriodicity();

                        // A periodicity below one minute is raised to one, so the generated bars
                        // still get distinct times.
                        if (periodicityMinutes < 1)
                        {
                            periodicityMinutes = 1;
                        }

                        DateTime utcDateTime = DateTime.UtcNow;

                        if (selection.Periodicity >= PeriodicityEnum.Day)
                        {
                            utcDateTime = utcDateTime.Date;
                        }

                        // Example: with 5-minute bars and BarsCount 10, the start is 55 minutes
                        // back, and the loop adds 10 bars from -55 to -10 minutes. For Day or
                        // longer, the start time is measured from midnight UTC.
                        utcDateTime = utcDateTime.AddMinutes(-periodicityMinutes * (selection.BarsCount + 1));

                        for (int historyBarsToLoad = 0; historyBarsToLoad < selection.BarsCount;
                            ++historyBarsToLoad, utcDateTime = utcDateTime.AddMinutes(periodicityMinutes))
                        {
                            historicalData.Add(new Bar(utcDateTime, lastPrice, lastPrice,
                                lastPrice, lastPrice, 0, 1));
                        }
                    }
                }
                else
                {
                    historicalData = requestedDataFeed.GetHistory(selection, out historyMessage, guid);
                }

                // Fewer than three bars counts as empty, and the existing series is left
                // untouched.
                if (historicalData == null || historicalData.Count < 3)
                {
                    Logger.Main.Warning("Empty history", guid.ToString());
                }
                else
                {
                    // A null first bar means there is no series or an empty one. In that case the
                    // fetched list replaces it, and LastBarTime is taken from the list's final
                    // element.
                    Bar firstBar = barSerie == null ? null : barSerie.GetItem(0) as Bar;

                    if (firstBar == null)
                    {
                        if (barSerie == null)
                        {
                            barSerie = new BarSerie();
                        }

                        barSerie.SetFromList(historicalData);
                        chartContext.LastBarTime.Value = historicalData[historicalData.Count - 1].DateTime;
                    }
                    else
                    {
                        DateTime cutoff = firstBar.DateTime;

                        // Bars older than the current first bar are kept newest first, so
                        // inserting each at index 0 ends in ascending order. Example: existing
                        // 10:00, fetched 9:50, 9:55 and 10:00 gives 9:50, 9:55, 10:00.
                        historicalData = historicalData
                            .Where(bar => bar.DateTime < cutoff)
                            .OrderByDescending(bar => bar.DateTime)
                            .ToList();

                        if (historicalData.Count < 1)
                        {
                            Logger.Main.Warning("No older bars in history", guid.ToString());
                            return;
                        }

                        List<Bar> bars = barSerie.GetBarList();

                        foreach (Bar bar in historicalData)
                        {
                            bars.Insert(0, bar);
                        }

                        barSerie.SetFromList(bars);
                    }
                }

                // The isActive flag keeps later loads from attaching the handlers a second time.
                if (options == default(LoadOptions) && !isActive)
                {
                    requestedDataFeed.OnNewQuote += HandleTick;
                    requestedDataFeed.OnUpdateHistoricalData += PublishBar;

                    // The subscribe call runs on an unawaited continuation, so its exceptions
                    // never reach this catch.
                    Task.Delay(100).ContinueWith(t => requestedDataFeed.Subscribe(requestSelection));

                    isActive = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
            finally
            {
                BarSerieInterface filteredSerie = null;

                // This inner try lets a failure in filtering, the BarSerie cast or registration
                // still reach the callback, with filteredSerie left null.
                try
                {
                    filteredSerie = FilterBars(requestSelection);

                    isLoading.Value = false;

                    chartContext.RequestId = guid;

                    var item = new ChartSubscription(guid, requestSelection, (BarSerie)filteredSerie, callback,
                        chartContext.LastBarTime.Value);

                    // A repeated guid replaces its earlier subscription.
                    subscriptions.AddOrUpdate(guid, item, (g, h) => item);
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }
                finally
                {
                    callback?.FireOnDataAvailable(guid, filteredSerie as BarSerie);
                }
            }
        }
    }
}
