/*
 * Builds one weighted composite bar series from the charts held as keys of assetCounts. It first
 * finds the latest first-bar date among the sources. It then collects every bar time from that
 * point on into one set, shifting each source's last bar onto a time already in the set where
 * needed. For each collected time in ascending order, it sums each source's most recent bar at or
 * before that time, scaled by weight times multiplier, and keeps only the newest
 * selection.BarsCount results. orderParameters is shared state: IsRunning guards against
 * overlapping runs and is cleared in the finally block, and Timestamp ends as the aligned time of
 * the newest bar. A failure at any stage is logged and gives null.
 */
using App.Charting;
using zalneBex;
using DataFeed.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataFeed.ChartSources
{
    public partial class CompositeAsset : IChartSource
    {
        #region Methods (1)

        // Private Methods (1) 

        private BarSerie BuildBarSerie()
        {
            // Nothing is built and null is returned when the CompareExchange on IsRunning returns
            // false; this return comes before the try, so the finally block does not clear
            // IsRunning on this path.
            if (!orderParameters.IsRunning.CompareExchange(false, true)) return null;

            BarSerie result = null;
            try
            {
                // Timestamp stays at MaxValue whenever no bar gets built, because only the bar
                // loop below overwrites it.
                orderParameters.Timestamp = DateTime.MaxValue;
                if (assetCounts == null || assetCounts.Count < 1) return null;

                // The latest first-bar date across all sources becomes the start of the composite.
                // For example, if A starts at 09:00 and B at 09:05, bars begin at 09:05, so no
                // composite bar is missing a source for lack of history.
                DateTime firstBarStamp = DateTime.MinValue;
                try
                {
                    foreach (var src in assetCounts)
                    {
                        if (src.Key != null)
                        {
                            var bars = src.Key.GetBars();
                            if (bars is BarSerie)
                            {
                                var b = bars.GetFirstItem();
                                if (b != null)
                                {
                                    DateTime time = (b as Bar).Date;
                                    if (time > firstBarStamp)
                                        firstBarStamp = time;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                    return null;
                }

                // Despite its name, this set gets the times of every source, not only the times
                // all sources share. Because comparisons use the times added so far, the order in
                // which assetCounts is enumerated affects how last bars are shifted.
                HashSet<DateTime> commonUnion = new HashSet<DateTime>();
                try
                {
                    foreach (var src in assetCounts)
                    {
                        if (src.Key != null)
                        {
                            // build a time set of each chart
                            var bars = src.Key.GetBars();
                            if (bars is BarSerie)
                            {
                                List<DateTime> list = bars.GetDateAsList(-1);
                                // Times before the common start are dropped, and the list is
                                // sorted. Every time except the last goes straight into the set;
                                // the last is handled separately because a bar that is still
                                // forming may carry an off-grid time.
                                List<DateTime> filteredList = list.Where(x => x >= firstBarStamp).ToList();
                                if (filteredList is List<DateTime>)
                                {
                                    List<DateTime> filteredSortedList = filteredList;
                                    if (filteredSortedList.Count >= 1)
                                    {
                                        filteredSortedList.Sort();
                                        if (filteredSortedList.Count > 1)
                                        {
                                            for (int j = 0; j < filteredSortedList.Count - 1; j++)
                                            {
                                                DateTime time = filteredSortedList[j];
                                                commonUnion.Add(time);
                                            }
                                        }

                                        var maxValue = filteredSortedList[filteredSortedList.Count - 1];

                                        // the last bar may carry a time the other assets don't have,
                                        // so it is aligned with the common times before its time is added
                                        if (commonUnion.Count > 0)
                                        {
                                            // maxUnion includes this source's own earlier times,
                                            // so the first source is checked too whenever it has
                                            // at least two times.
                                            DateTime maxUnion = commonUnion.Max();
                                            if (maxValue < maxUnion)
                                            {
                                                // When the last time lies inside the known range,
                                                // the source's last bar is moved back to the latest
                                                // known time at or before it, or to
                                                // DateTime.MinValue if there is none. The unshifted
                                                // maxValue is still added to the set below.
                                                DateTime previous = commonUnion.Where(x => x <= maxValue).DefaultIfEmpty().Max();
                                                var lastBar = bars.GetLastItem();
                                                if (lastBar is Bar)
                                                    (lastBar as Bar).Date = previous;
                                            }

                                            if (maxValue > maxUnion)
                                            {
                                                // When the last time runs past the known range but
                                                // stays before the value AlignToTimeframe returns
                                                // for maxUnion, the bar is moved to that value and
                                                // its own time is not added.
                                                DateTime aligned = AlignToTimeframe(maxUnion);
                                                if (maxValue < aligned)
                                                {
                                                    var lastBar = bars.GetLastItem();
                                                    if (lastBar is Bar)
                                                        (lastBar as Bar).Date = aligned;
                                                    continue;
                                                }
                                            }
                                        }

                                        commonUnion.Add(maxValue);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                    return null;
                }

                List<Bar> barList = new List<Bar>();
                try
                {
                    // Each composite bar reuses, per source, the latest bar whose time is at or
                    // before the slot, with seconds removed on both sides. Older bars are
                    // therefore carried forward, and a source with no such bar adds nothing to
                    // that slot.
                    var unionOrderedByDate = commonUnion.OrderBy(time => time);
                    foreach (DateTime time in unionOrderedByDate)
                    {
                        double lastOpen = 0;
                        double maxOpen = 0;
                        double minOpen = 0;
                        double lastClose = 0;
                        double sumOpenInterest = 0;
                        long sumVolume = 0;

                        foreach (var src in assetCounts)
                        {
                            if (src.Key is SingleAssetChartSource)
                            {
                                // the weight of element
                                var weight = src.Key.GetSymbolSelection();

                                // the weight must be > to 0 or < 0
                                if (weight != 0)
                                {
                                    var bars = src.Key.GetBars();
                                    if (bars is BarSerie)
                                    {
                                        // find bar which has this date
                                        var bar = bars.GetLastItem(item =>
                                        {
                                            if (item is Bar)
                                            {
                                                Bar b = item as Bar;
                                                return RemoveSeconds(b.Date) <= RemoveSeconds(time);
                                            }
                                            return false;
                                        });

                                        if (bar is Bar)
                                        {
                                            var b = bar as Bar;

                                            // multiply this bar by the weight
                                            var multiple = weight * src.Key.GetMultiplier();
                                            var absMultiple = Math.Abs(multiple);

                                            lastOpen += b.Open * multiple;

                                            double high = b.High;
                                            double low = b.Low;
                                            // For a negative weight, the low is scaled into the
                                            // high sum. For example, with weight -1, multiplier 1,
                                            // high 10 and low 8, maxOpen gains -8 and minOpen
                                            // gains -10, so the high sum stays above the low sum.
                                            if (weight < 0)
                                                Swap(ref high, ref low);

                                            maxOpen += high * multiple;
                                            minOpen += low * multiple;

                                            lastClose += b.Close * multiple;
                                            // Open interest and volume use the absolute multiple,
                                            // so short legs add to them instead of subtracting.
                                            // For example, a volume of 1000 with multiple -0.5
                                            // adds 500, rounded to a long per source.
                                            sumOpenInterest += b.OpenInterest * absMultiple;

                                            sumVolume += (long)Math.Round(b.Volume * absMultiple);
                                        }
                                    }
                                }
                            }
                        }

                        // The high and low are widened to cover the summed open and close, so
                        // every bar keeps high >= open, close >= low even when the signs of the
                        // multiples are mixed.
                        double[] arrayOpen = { lastOpen, maxOpen, minOpen, lastClose };
                        maxOpen = arrayOpen.Max();
                        minOpen = arrayOpen.Min();

                        Bar bar2 = new Bar(time, lastOpen, maxOpen, minOpen, lastClose, sumOpenInterest, sumVolume);
                        orderParameters.Timestamp = time;
                        barList.Add(bar2);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                    return null;
                }

                try
                {
                    if (barList is List<Bar>)
                    {
                        if (barList.Count > 0)
                        {
                            // Only the newest BarsCount bars are kept. For example, 120 bars with
                            // BarsCount 100 skip the first 20.
                            if (barList.Count > selection.BarsCount)
                                barList = barList.Skip(Math.Max(0, barList.Count - selection.BarsCount)).ToList();

                            // Timestamp now holds the newest bar time and is passed through
                            // AlignToTimeframe.
                            orderParameters.Timestamp = AlignToTimeframe(orderParameters.Timestamp);

                            // The weighted sums can come out exactly zero when legs of opposite
                            // sign cancel, which is why ZeroIsValidPrice is set before the list is
                            // loaded.
                            BarSerieInterface bs1 = new BarSerie();
                            (bs1 as BarSerie).ZeroIsValidPrice = true;
                            // result is assigned before SetFromList runs, but if loading throws,
                            // the catch below still returns null.
                            result = (BarSerie)bs1;
                            (bs1 as BarSerie).SetFromList(barList);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                    return null;
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                result = null;
            }
            finally
            {
                // IsRunning is cleared on every path that entered the try, including the early
                // null returns from inside it.
                orderParameters.IsRunning.Value = false;
            }
            return result;
        }

        #endregion Methods
    }
}
