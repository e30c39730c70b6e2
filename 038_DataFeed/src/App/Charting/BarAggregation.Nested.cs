/*
 * Nested helpers of BarAggregation. BarSubscriber takes bars for one instance: it overwrites an
 * existing bar at the same time or appends a new one, then reports through the owner's event
 * source. It shares its series, index and owner with the rest of its partial class. The small
 * holder classes each keep one field that their getter returns. The remaining classes wrap a
 * bar-date lookup, a cutoff test and a feed subscription.
 */
using System;
using System.Collections.Generic;
using zalneBex;
using DataFeed;

namespace App.Charting
{
    internal sealed partial class BarAggregation
    {
        #region Private Members
        [System.Serializable]
        internal sealed class BarDateSelector
        {
            public static readonly BarDateSelector Instance = new BarDateSelector();
            public static Func<Bar, DateTime> BarTime;

            /// <summary>
            /// Reads the date through the chart source helper and does not use the static BarTime
            /// delegate.
            /// </summary>
            internal DateTime GetBarTime(Bar bar)
            {
                return DataFeed.IChartSource.GetBarDate<DataFeed.BarInterface>(bar, '&', 99);
            }
        }

        internal sealed partial class BarSubscriber
        {
            public void NotifyBarsUpdated(int barCount)
            {
                // With no event source the notification is dropped without error.
                HistoryContextEvents events = owner.EventSource;
                if (events != null)
                {
                    events.FireOnBarsUpdated(instanceId, barCount);
                }
            }

            public void AppendBar(Guid id, DateTime time, double open, double high, double low, double close, double volume, long openInterest)
            {
                // This return comes before the try, so no notification is sent for a bar rejected
                // by this check.
                if (DataFeed.OpenInterestExport.ChartDataItem.GuidsDiffer(id, instanceId, 245, '\u0082'))
                {
                    return;
                }
                // A bar that arrives before LoadBars has created the series is dropped, also
                // without notification.
                if (barSerie == null)
                {
                    return;
                }
                // This is the count passed to the notifier. It stays 1 when an existing bar is
                // overwritten or nothing is written, and becomes 2 only after an append.
                int updated = 1;
                try
                {
                    int barIndex = DataFeed.OrderSideStringConverter.FindBarIndex<DataFeed.BarSerieInterface>(barSerie, time, 266, 'ģ');
                    // A non-negative index means a bar already exists at this time, so its values
                    // are replaced and no duplicate bar is added.
                    if (barIndex >= 0)
                    {
                        DataFeed.Bar extension = App.Charting.AssetChartSelectionForm.GetBarAt<DataFeed.BarSerieInterface>(barSerie, barIndex, 'Ř', 303) as DataFeed.Bar;
                        if (extension != null)
                        {
                            DataFeed.SecurityTypeExtensions.SetBarValues<DataFeed.BarInterface>(extension, time, open, high, low, close, volume, openInterest, 'ȴ', 514);
                        }
                    }
                    else if (DataFeed.Properties.Resources.CompareDateTimes(time, DataFeed.MultipleAssetsChartSelection.GetLastBarDateTime<DataFeed.BarSerieInterface>(barSerie, 'Ş', 'Ż'), 769, 781))
                    {
                        // Reached only when the comparison of time with the last bar's time
                        // succeeds; a bar failing it is neither stored nor counted.
                        barSerie.Append(new Bar(time, open, high, low, close, volume, openInterest));
                        updated++;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and swallowed, so callers never see a failed append.
                    Logger.Main.Error(ex);
                }
                finally
                {
                    // Runs after success and after a logged exception alike, so listeners hear of
                    // every call that got past the two early returns.
                    NotifyBarsUpdated(updated);
                }
            }

            /// <summary>
            /// A null range leaves the series untouched. Otherwise the series is created if needed
            /// and filled from the list, and no notification is fired.
            /// </summary>
            public void LoadBars(List<Bar> range)
            {
                try
                {
                    if (range != null)
                    {
                        if (barSerie == null)
                        {
                            barSerie = new BarSerie();
                        }
                        barSerie.SetFromList(range);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }
            }

            public void SetProfitLossPrice(ProfitLossPrice a)
            {
                owner.ProfitLossValue = a;
            }

            public void SetIndex(int newIndex)
            {
                index = newIndex;
            }
        }

        private sealed class ChartHolder
        {
            public BarAggregation Chart;

            /// <summary>
            /// Both arguments are ignored; the stored Chart field is returned as is.
            /// </summary>
            internal BarAggregation GetChart(string entry, BarAggregation aggregation)
            {
                return Chart;
            }
        }

        internal sealed class GuidStateHolder
        {
            public BarAggregation.BarSubscriber State;

            /// <summary>
            /// Both arguments are ignored; the stored State field is returned.
            /// </summary>
            internal BarAggregation.BarSubscriber GetState(Guid a, BarAggregation.BarSubscriber subscriber)
            {
                return State;
            }
        }

        internal sealed class GuidStateReader
        {
            public BarAggregation.BarSubscriber State;

            /// <summary>
            /// Both arguments are ignored; the stored State field is returned.
            /// </summary>
            internal BarAggregation.BarSubscriber GetState(Guid a, BarAggregation.BarSubscriber subscriber)
            {
                return State;
            }
        }

        /// <summary>
        /// Subscribe to the selection
        /// </summary>
        private sealed class LoadContext
        {
            /// <summary>
            /// Selection and Feed must both be set before Subscribe runs. A null reference there is
            /// caught and logged, not thrown.
            /// </summary>
            public ChartSelection Selection;
            public IDataFeed Feed;

            internal void Subscribe()
            {
                try
                {
                    Feed.Subscribe(Selection.SymbolSelection, true, true, null);
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }
            }
        }

        internal sealed class BarBeforeCutoff
        {
            public DateTime Cutoff;

            /// <summary>
            /// Uses strict less-than, so a bar dated exactly at Cutoff returns false.
            /// </summary>
            internal bool IsBeforeCutoff(Bar bar)
            {
                return DataFeed.IChartSource.GetBarDate<DataFeed.BarInterface>(bar, 'Η', 978) < Cutoff;
            }
        }

        private sealed class EntryBuilder
        {
            public BarAggregation.BarSubscriber State;

            /// <summary>
            /// Both arguments are ignored; the stored State field is returned.
            /// </summary>
            internal BarAggregation.BarSubscriber GetState(Guid a, BarAggregation.BarSubscriber subscriber)
            {
                return State;
            }
        }
        #endregion
    }
}
