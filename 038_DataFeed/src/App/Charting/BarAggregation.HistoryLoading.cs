/*
 * Loads the bar history for a chart selection and merges it into the shared bar series. The bars
 * come either from the data feed or, when the request asks for no data, are built as flat bars at
 * the last cached tick price. On the first load the series is created, and on later loads the
 * older bars are put in front of it. On the first plain load the feed's tick and history events
 * are hooked. Whatever happens earlier, including early returns and exceptions, the finally block
 * registers a subscriber under the guid and fires the data-available callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using calneVo;
using zalneBex;

namespace App.Charting
{
    internal sealed partial class BarAggregation
    {
        private void LoadHistory(Guid guid, DataFeed.ChartSelection chartSelection, DataFeed.HistoryContextEvents historyContextEvents, BarAggregation.LoadFlags loadFlags)
        {
            // The selection passed in is kept on the context because the finally block uses it,
            // while the fetch itself uses parameters.Selection.
            LoadContext context = new LoadContext();
            context.Selection = chartSelection;
            try
            {
                if (this.parameters.Selection == null)
                {
                    ChartSourceAssetsSettingsPanel.LogDebugMessage<string, object, Logger>(DataFeed.OrderBracketsInfo.GetMainLogger('Ǽ', 485), ChartPriceEditor.ResolveResourceString(0, 989109243, 8), guid.ToString(), 758, 650);
                    // Returning here still runs the finally block, so a subscriber is still
                    // registered and the callback still fires.
                    return;
                }
                isActive.Value = true;
                context.Feed = DataFeed.AvailableDataFeeds.GetByChartSelection(this.parameters.Selection);
                if (context.Feed == null)
                {
                    ChartSourceAssetsSettingsPanel.LogDebugMessage<string, object, Logger>(DataFeed.OrderBracketsInfo.GetMainLogger('é', 240), DataFeed.OpenInterestByExpiry.ChartDataItem.ResolveString(24, 1632378657, null, 0), guid.ToString(), 197, 185);
                    return;
                }
                // This copy is what gets fetched, with FirstBarDateTime reset to
                // DateTime.MinValue; parameters.Selection itself is left unchanged.
                DataFeed.ChartSelection request = new DataFeed.ChartSelection(this.parameters.Selection)
                {
                    FirstBarDateTime = DateTime.MinValue
                };
                List<DataFeed.Bar> history = null;
                if (request.DontRequestData)
                {
                    double lastPrice = DataFeed.TickCache.TryGetLast(request.SymbolSelection);
                    // If the cached price fails validation, history stays null and the code falls
                    // through to the "too few bars" log below.
                    if (ControlHelper.ValidatePrice(lastPrice, 565, 606))
                    {
                        history = new List<DataFeed.Bar>();
                        int periodicity = request.GetPeriodicity();
                        // The periodicity is clamped to at least 1 so that the time offsets below
                        // always move.
                        if (periodicity < 1)
                        {
                            periodicity = 1;
                        }
                        DateTime value = DataFeed.OpenInterestDistribution.BuildTimestamp(452, 451);
                        if (request.Periodicity >= DataFeed.Periodicity.Daily)
                        {
                            DateTime dateTime = DataFeed.OpenInterestOptionPain.ExtractDate(ref value, 'ǽ', 456);
                            // The start is pushed back by one extra period. For example, with
                            // periodicity 5 and BarsCount 10 it goes back 55 units, and the loop
                            // then lays down 10 bars 5 units apart.
                            value = DataFeed.OrderBracketsInfo.AddTimeOffset(ref dateTime, -periodicity * (request.BarsCount + 1), 258, 369);
                        }
                        else
                        {
                            value = DataFeed.OrderBracketsInfo.AddTimeOffset(ref value, -periodicity * (request.BarsCount + 1), 69, 54);
                        }

                        for (int i = 0; i < request.BarsCount; i++)
                        {
                            // Each synthetic bar uses lastPrice for all four prices and has a
                            // volume of 0.
                            history.Add(new DataFeed.Bar(value, lastPrice, lastPrice, lastPrice, lastPrice, 0.0, 1L));
                            value = DataFeed.OrderBracketsInfo.AddTimeOffset(ref value, periodicity, 112, 3);
                        }
                    }
                }
                else
                {
                    history = context.Feed.GetHistory(request, out parameters.Label, guid);
                }
                // A result with fewer than three bars is not merged, but subscription and the
                // finally block still run.
                if (history != null && history.Count >= 3)
                {
                    if (barSerie == null)
                    {
                        barSerie = new DataFeed.BarSerie();
                        barSerie.SetFromList(history);
                        // lastUpdate is set only when the series is first built, from the date of
                        // the final bar in the fetched list.
                        lastUpdate.Value = DataFeed.IChartSource.GetBarDate<DataFeed.BarInterface>(history[history.Count - 1], 'Į', 363);
                    }
                    else
                    {
                        BarBeforeCutoff filter = new BarBeforeCutoff();
                        // The date of the series' bar at index 0 becomes the cutoff that incoming
                        // bars are filtered against.
                        DataFeed.Bar lastBar = AssetChartSelectionForm.GetBarAt<DataFeed.BarSerieInterface>(barSerie, 0, '\u0003', 116) as DataFeed.Bar;
                        if (lastBar == null)
                        {
                            return;
                        }
                        filter.Cutoff = DataFeed.IChartSource.GetBarDate<DataFeed.BarInterface>(lastBar, 'ͽ', 824);
                        // The filtered bars are sorted newest first because each one is then
                        // inserted at index 0. Fetched times t3, t2 and t1 end up as t1, t2, t3
                        // ahead of the existing bars, so the order stays ascending.
                        history = history.Where(filter.IsBeforeCutoff).OrderByDescending(BarDateSelector.Instance.GetBarTime).ToList();
                        if (history != null && history.Count >= 1)
                        {
                            var veryNewData = barSerie.GetBarList();
                            foreach (DataFeed.Bar item in history)
                            {
                                veryNewData.Insert(0, item);
                            }
                            barSerie.SetFromList(veryNewData);
                        }
                        else
                        {
                            ChartSourceAssetsSettingsPanel.LogDebugMessage<string, object, Logger>(DataFeed.OrderBracketsInfo.GetMainLogger('ơ', 440), DataFeed.OpenInterestByStrike.ChartDataItem.ResolveLookupString(0, 14, 2081050832, 9), guid.ToString(), 759, 651);
                            return;
                        }
                    }
                }
                else
                {
                    ChartSourceAssetsSettingsPanel.LogDebugMessage<string, object, Logger>(DataFeed.OrderBracketsInfo.GetMainLogger('ȹ', 544), DataFeed.OpenInterestByStrike.ChartDataItem.ResolveLookupString(6, 9, 2081050723, 0), guid.ToString(), 149, 233);
                }
                // Hooking the events only when no flags are set and the feed is not yet active
                // keeps the handlers from being attached twice. Setting IsActive afterwards blocks
                // any repeat.
                if (loadFlags == 0 && !parameters.IsActive)
                {
                    context.Feed.OnNewQuote += this.OnTick;
                    context.Feed.OnUpdateHistoricalData += this.UpdateBar;
                    // The subscription call is deferred rather than run inline.
                    AssetChartSelectionForm.RunDelayed<Action>(100, new Action(context.Subscribe), 250, 131);
                    this.parameters.IsActive = true;
                }
            }
            catch (Exception exception)
            {
                // The exception is logged and swallowed, so callers never see a failure from
                // loading.
                DataFeed.OrderBracketsInfo.GetMainLogger('Ȇ', 543).Error(exception);
            }
            finally
            {
                DataFeed.BarSerie serie = null;
                try
                {
                    EntryBuilder entry = new EntryBuilder();
                    // The bars are rebuilt from the original selection. If this throws, serie
                    // stays null and that null is what the callback receives.
                    serie = LoadBars(context.Selection);
                    isActive.Value = false;
                    parameters.Id = guid;
                    entry.State = new BarSubscriber(guid, context.Selection, serie, historyContextEvents, lastUpdate.Value);
                    // If a subscriber already exists for this guid, it is replaced through
                    // entry.GetState.
                    subscribers.AddOrUpdate(guid, entry.State, entry.GetState);
                }
                catch (Exception exception)
                {
                    Logger.Main.Error(exception);
                }
                finally
                {
                    if (historyContextEvents != null)
                    {
                        // This runs even after failures, so listeners are always notified,
                        // possibly with a null series.
                        historyContextEvents.FireOnDataAvailable(guid, serie);
                    }
                }
            }
        }
    }
}
