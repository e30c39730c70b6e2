/*
 * Loads history for one series into the builder's bar series, then passes a result to the caller
 * through the supplied events object. Bars come from the feed's GetHistory, or, when the selection
 * has DontRequestData set, are generated as flat bars at the cached last tick price. The first
 * accepted load fills barSerie, and later loads put the accepted bars ahead of the existing ones.
 * The finally block builds a result and records a HistoryEntry even after an early return or an
 * exception.
 */
using DataFeed;
using DataFeedUI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Charting
{
    internal sealed partial class BarBuilder
    {
        /// <summary>
        /// Nothing is returned; callers get data only through events.FireOnDataAvailable, and the
        /// entry for seriesId is added or replaced on every call.
        /// </summary>
        private void LoadHistory(Guid seriesId, ChartSelection selection, HistoryContextEvents events, HistoryFlags flags)
        {
            // request carries the caller's selection into the finally block, so the result is
            // built from that selection and not from chartSelection below.
            HistoryRequestState request = new HistoryRequestState();
            request.Selection = selection;

            try
            {
                if (parameters.Ⴍ == null)
                {
                    ControlBinder.ႭႭ<object, string, zalneBex.Logger>(SingleAssetChartSettingsControl.ႤႰ(808, 892), DataFeed.IChartSourceAssetsSettingsControl.Ⴐ(1533701677, 3, '\n'), seriesId.ToString(), '_', '\r');
                    return;
                }

                DataFeedUI.TextBoxPriceControl.ႷႤ<calneVo.ThreadSafeBool>(isActive, true, 39, '0');

                request.Feed = AvailableDataFeeds.GetByChartSelection(parameters.Ⴍ);

                if (request.Feed == null)
                {
                    ControlBinder.ႭႭ<object, string, zalneBex.Logger>(SingleAssetChartSettingsControl.ႤႰ(483, 439), DataFeed.OpenInterestOptionPain.Ⴐ(7, 1488754445, 11, typeof(DataFeed.OptionClass)), seriesId.ToString(), '\u0005', 'W');
                    return;
                }

                // FirstBarDateTime is set to DateTime.MinValue on a new selection built from the
                // stored one, not on the caller's selection.
                ChartSelection chartSelection = new ChartSelection(parameters.Ⴍ) { FirstBarDateTime = DateTime.MinValue };

                object bars = null;

                if (chartSelection.DontRequestData)
                {
                    double lastPrice = TickCache.TryGetLast(chartSelection.SymbolSelection);

                    if (OpenInterestDistribution.Ⴐ(lastPrice, '`', 89))
                    {
                        // Each generated bar uses lastPrice for all four prices, with 0d and 1L as
                        // the last two arguments.
                        List<Bar> generatedBars = new List<Bar>();
                        bars = generatedBars;

                        int periodicity = chartSelection.GetPeriodicity();

                        // A periodicity below 1 is raised to 1, so the start offset and the
                        // per-bar step are never zero or negative.
                        if (periodicity < 1)
                        {
                            periodicity = 1;
                        }

                        DateTime barTime = DataFeedUI.TextBoxPriceControl.ႷႷ('ǖ', 'ǡ');

                        if ((int)chartSelection.Periodicity >= 3)
                        {
                            DateTime day = FrmSymbolsCreation.Ⴈ(ref barTime, 'ǳ', 'Ǳ');
                            // The offset passed is -periodicity * (BarsCount + 1); for periodicity
                            // 5 and 100 bars that is -505.
                            barTime = OptionChainFilters.ႰႷ(ref day, -periodicity * (chartSelection.BarsCount + 1), 'Ɇ', 'ț');
                        }
                        else
                        {
                            barTime = OptionChainFilters.ႰႷ(ref barTime, -periodicity * (chartSelection.BarsCount + 1), 'Ƙ', 'ǅ');
                        }

                        // Each pass adds one bar and then passes periodicity as the step for the
                        // next bar time, so exactly BarsCount bars are generated.
                        for (int index = 0; index < chartSelection.BarsCount; index++, barTime = OptionChainFilters.ႰႷ(ref barTime, periodicity, '΄', 'ϙ'))
                        {
                            generatedBars.Add(new Bar(barTime, lastPrice, lastPrice, lastPrice, lastPrice, 0d, 1L));
                        }
                    }
                }
                else
                {
                    bars = request.Feed.GetHistory(chartSelection, out parameters.Ⴐ, seriesId);
                }

                // A result that is not a List<Bar>, or has fewer than three bars, leaves barSerie
                // unchanged, but control still reaches the subscription step.
                if (!(bars is List<Bar> barList) || barList.Count < 3)
                {
                    ControlBinder.ႭႭ<object, string, zalneBex.Logger>(SingleAssetChartSettingsControl.ႤႰ(102, 50), DataFeed.BookSettingsControl.Ⴀ(909063071, 0, 3, null), seriesId.ToString(), 'í', '¿');
                }
                else if (barSerie == null)
                {
                    barSerie = new BarSerie();
                    barSerie.SetFromList(barList);
                    lastUpdate.Value = MultipleAssetsChartSelection.Ⴐ<BarInterface>(barList[barList.Count - 1], 483, 'Ƭ');
                }
                else
                {
                    // Later loads merge: the accepted bars are placed ahead of the bars already in
                    // the series.
                    BarFilterState filter = new BarFilterState();
                    Bar firstBar = DataFeed.ChartSources.FrmChartOrderQuantity.ႨႤ<BarSerieInterface>(barSerie, 0, 32, '9') as Bar;

                    // Returning here, or at the empty check below, still runs the finally block,
                    // so the caller is notified.
                    if (firstBar == null)
                    {
                        return;
                    }

                    filter.StartTime = MultipleAssetsChartSelection.Ⴐ<BarInterface>(firstBar, 452, 'Ƌ');

                    // The filter's StartTime comes from the current first bar; bars accepted by
                    // IsBeforeStart are sorted newest first.
                    List<Bar> newBars = barList
                        .Where(new Func<Bar, bool>(filter.IsBeforeStart))
                        .OrderByDescending(new Func<Bar, DateTime>(BarTimeSelector.Instance.GetBarTime))
                        .ToList();

                    if (newBars.Count < 1)
                    {
                        ControlBinder.ႭႭ<object, string, zalneBex.Logger>(SingleAssetChartSettingsControl.ႤႰ(95, 11), DataFeed.BookSettingsControl.Ⴀ(909062195, 3, 11, null), seriesId.ToString(), 'Ɔ', 'ǔ');
                        return;
                    }

                    List<Bar> existingBars = (List<Bar>)barSerie.GetBarList();

                    // Inserting each newest-first bar at index 0 leaves them oldest first; for new
                    // bars 3, 2, 1 the list becomes 1, 2, 3 followed by the old bars.
                    foreach (Bar bar in newBars)
                    {
                        existingBars.Insert(0, bar);
                    }

                    barSerie.SetFromList(existingBars);
                }

                // The handlers are attached only when flags is zero, and isSubscribed stops a
                // second attachment on later loads.
                if (flags == 0 && !isSubscribed)
                {
                    request.Feed.OnNewQuote += new NewQuoteHandler(ProcessTick2);
                    request.Feed.OnUpdateHistoricalData += new OnUpdateHistoricalDataDelegate(ApplyBarUpdate);
                    OpenInterestByStrike.ChartDataItem.Ⴜ<Action>(100, new Action(request.SubscribeSymbol), 239, 'é');
                    isSubscribed = true;
                }
            }
            catch (Exception ex)
            {
                SingleAssetChartSettingsControl.ႤႰ(473, 397).Error(ex);
            }
            finally
            {
                BarSerie result = null;

                try
                {
                    EntryFactory factory = new EntryFactory();
                    result = (BarSerie)BuildBarSerie(request.Selection);
                    // isActive is cleared here and not in the try block, so it is reset on every
                    // exit path.
                    isActive.Value = false;
                    parameters.Ⴃ = seriesId;
                    factory.Loader = new HistoryEntry(seriesId, request.Selection, result, events, lastUpdate.Value);
                    // An existing entry for seriesId is passed to factory.GetLoader, and the entry
                    // it returns replaces it.
                    entries.AddOrUpdate(seriesId, factory.Loader, new Func<Guid, HistoryEntry, HistoryEntry>(factory.GetLoader));
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Main.Error(ex);
                }
                finally
                {
                    // result is still null here if BuildBarSerie threw, so handlers must accept a
                    // null series.
                    if (events != null)
                    {
                        events.FireOnDataAvailable(seriesId, result);
                    }
                }
            }
        }
    }
}
