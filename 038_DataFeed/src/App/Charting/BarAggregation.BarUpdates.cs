/*
 * Routes price updates and per-chart queries to bar subscribers, keyed by chart Guid. UpdateBar
 * applies one incoming price to this instance's bar series, either overwriting an existing bar or
 * appending a new one. It then forwards the same values to every subscriber of the instance. The
 * static helpers scan the shared Entries for the first aggregation whose subscribers dictionary
 * holds the Guid and delegate to it. Failures are logged and replaced by a fallback value instead
 * of being rethrown.
 */
using System;
using System.Collections.Generic;
using DataFeed;

namespace App.Charting
{
    internal sealed partial class BarAggregation
    {
        /// <summary>
        /// Setting a new price.
        /// </summary>
        /// <param name="guid">Chart Guid</param>
        /// <param name="dateTime">Time</param>
        /// <param name="open">Open</param>
        /// <param name="high">High</param>
        /// <param name="low">Low</param>
        /// <param name="close">Close</param>
        /// <param name="openInterest">Open Interest</param>
        /// <param name="volume">Volume</param>
        private void UpdateBar(Guid guid,
            DateTime dateTime,
            double open,
            double high,
            double low,
            double close,
            double openInterest,
            long volume)
        {
            // Updates are dropped when there is no selection or when the selection does not keep
            // the data feed up to date.
            var selection = parameters.Selection;
            if (selection == null || !selection.DatafeedKeepUpToDate) return;

            // Only prices for this aggregation's own chart id are applied, so prices meant for
            // other charts leave this series untouched.
            if (guid != parameters.Id) return;

            if (barSerie == null) return;

            try
            {
                // A non-negative result names an existing bar to overwrite, and a negative one
                // sends the price to the append check below.
                var index = OrderSideStringConverter.FindBarIndex<BarSerieInterface>(barSerie, dateTime, 468, 'ǽ');

                if (index >= 0)
                {
                    // The value is written only if the fetched item is a Bar. Any other result
                    // leaves the series unchanged without an error.
                    if (AssetChartSelectionForm.GetBarAt<BarSerieInterface>(barSerie, index, '§', 208) is Bar bar)
                        SecurityTypeExtensions.SetBarValues<BarInterface>(bar, dateTime, open, high, low, close,
                            openInterest, volume, 'γ', 901);
                }
                else if (DataFeed.Properties.Resources.CompareDateTimes(dateTime,
                    MultipleAssetsChartSelection.GetLastBarDateTime<BarSerieInterface>(barSerie, 'ǌ', 'ǩ'), 518, 522))
                {
                    // A new bar is appended only when CompareDateTimes accepts the incoming time
                    // against the last bar's time. Otherwise the price is not stored locally,
                    // though subscribers still receive it in the finally block.
                    OrderSideStringConverter.AppendBar<BarInterface, BarSerieInterface>(barSerie,
                        new Bar(dateTime, open, high, low, close, openInterest, volume), '˩', 669);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the finally block still runs.
                OrderBracketsInfo.GetMainLogger('Ï', 214).Error(ex);
            }
            finally
            {
                // Subscribers get the price whether or not the local series update succeeded or
                // threw. Null subscriber values are skipped, and each one receives its own key as
                // the chart id.
                foreach (var subscriberKvp in subscribers)
                    subscriberKvp.Value?.AppendBar(subscriberKvp.Key, dateTime, open, high,
                        low, close, openInterest, volume);
            }
        }

        /// <summary>
        /// If no subscriber matches the Guid, the bars are silently discarded.
        /// </summary>
        public static void AddBars(Guid guid, List<Bar> dateTimePriceList)
        {
            try
            {
                if (FindSubscriber(guid) is BarSubscriber subscriber)
                    subscriber.LoadBars(dateTimePriceList);
            }
            catch (Exception ex)
            {
                OrderBracketsInfo.GetMainLogger('ɺ', 611).Error(ex);
            }
        }

        public static void SetProfitLossPrice(Guid guid, ProfitLossPrice profitLossPrice)
        {
            try
            {
                // This method uses a null check where its neighbours use a type pattern. Either
                // way, an unknown Guid does nothing.
                var subscriber = FindSubscriber(guid);
                if (subscriber != null)
                    subscriber.SetProfitLossPrice(profitLossPrice);
            }
            catch (Exception ex)
            {
                OrderBracketsInfo.GetMainLogger('\u033A', 803).Error(ex);
            }
        }

        public static ProfitLossPrice GetProfitLossPrice(Guid guid)
        {
            try
            {
                // LAST is the fallback both for an unknown Guid and, in the catch block, for any
                // exception.
                if (!(FindSubscriber(guid) is BarSubscriber subscriber))
                    return ProfitLossPrice.LAST;

                return subscriber.GetPriceMode();
            }
            catch (Exception ex)
            {
                OrderBracketsInfo.GetMainLogger('Ύ', 919).Error(ex);
                return ProfitLossPrice.LAST;
            }
        }

        public static void SetDepth(Guid guid, int depth)
        {
            try
            {
                // The depth goes to SetIndex unchanged, with no range check here.
                if (FindSubscriber(guid) is BarSubscriber subscriber)
                    subscriber.SetIndex(depth);
            }
            catch (Exception ex)
            {
                OrderBracketsInfo.GetMainLogger('ɐ', 585).Error(ex);
            }
        }

        /// <summary>
        /// Finds the subscriber of a chart.
        /// </summary>
        /// <param name="guid">Chart Guid</param>
        public static BarSubscriber FindSubscriber(Guid guid)
        {
            try
            {
                // An empty Guid returns null at once, without scanning Entries.
                if (Guid.Empty == guid)
                    return null;

                // The first entry whose subscribers dictionary holds the Guid wins, so if the Guid
                // is registered twice, iteration order decides the result.
                foreach (var entry in Entries)
                {
                    if (entry.Value == null)
                        continue;

                    // A key that maps to null does not end the search, so later entries are still
                    // checked.
                    if (entry.Value.subscribers.TryGetValue(guid, out var subscriber) && subscriber != null)
                        return subscriber;
                }

                return null;
            }
            catch (Exception ex)
            {
                OrderBracketsInfo.GetMainLogger('Ⱥ', 547).Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Gets the chart selection.
        /// </summary>
        /// <param name="guid">Chart Guid</param>
        public static ChartSelection GetChartSelection(Guid guid)
        {
            try
            {
                if (Guid.Empty == guid)
                    return null;

                // The lookup matches FindSubscriber but returns the subscriber's selection rather
                // than the subscriber.
                foreach (var entry in Entries)
                {
                    if (entry.Value == null)
                        continue;

                    if (entry.Value.subscribers.TryGetValue(guid, out var subscriber) && subscriber != null)
                        return subscriber.GetSelection();
                }

                return null;
            }
            catch (Exception ex)
            {
                OrderBracketsInfo.GetMainLogger('Ǒ', 456).Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Gets the bar serie.
        /// </summary>
        /// <param name="guid">Chart Guid</param>
        public static BarSerie GetBarSerie(Guid guid)
        {
            try
            {
                if (Guid.Empty == guid)
                    return null;

                // The lookup matches FindSubscriber but returns the subscriber's bar series.
                foreach (var entry in Entries)
                {
                    if (entry.Value == null)
                        continue;

                    if (entry.Value.subscribers.TryGetValue(guid, out var subscriber) && subscriber != null)
                        return subscriber.GetBarSerie();
                }

                return null;
            }
            catch (Exception ex)
            {
                OrderBracketsInfo.GetMainLogger('ǅ', 476).Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Gets the description of instrumet.
        /// </summary>
        /// <param name="guid">Chart Guid</param>
        public static string GetSubscriberName(Guid guid)
        {
            try
            {
                // An empty Guid yields a resolved fallback string rather than null.
                if (Guid.Empty == guid)
                    return OpenInterestByExpiry.ChartDataItem.ResolveString(11, 1632378083, null, 0);

                foreach (var entry in Entries)
                {
                    if (entry.Value == null)
                        continue;

                    // Unlike the other lookups, this uses ContainsKey, so a Guid mapped to a null
                    // subscriber still returns this entry's symbol name.
                    if (entry.Value.subscribers.ContainsKey(guid))
                        return entry.Value.SymbolName;
                }

                return OpenInterestByExpiry.ChartDataItem.ResolveString(26, 1632378082, null, 1);
            }
            catch (Exception ex)
            {
                OrderBracketsInfo.GetMainLogger('τ', 989).Error(ex);
                // On failure the exception message is returned as the name, so callers always
                // receive a string.
                return ex.Message;
            }
        }
    }
}
