/*
 * Turns each realtime tick into an update of a bar series. ProcessTick drops ticks for other
 * symbols, outside the selection's filter window or without a usable price. It derives the tick's
 * price from bid, ask or their midpoint, then either rewrites the last bar or closes it and
 * appends a new one, by time, tick count, contract volume or contract volume per day.
 * SplitOverflowVolume spreads volume above the interval over extra bars. State kept between calls
 * includes the skip counter, cached bid and ask, the tick counter and the next bar start time, and
 * every call past the skip reports to the owner's new-quote event.
 */
using System;
using zalneBex;
using DataFeed;

namespace App.Charting
{
    internal sealed partial class BarAggregation
    {
        internal sealed partial class BarSubscriber
        {
            public void ProcessTick(Tick tick)
            {
                // While the skip counter is positive, each call uses up one count and returns
                // before any processing or event.
                if (sequence > 0)
                {
                    sequence--;
                    return;
                }

                // Reported in the finally block as the number of bars touched: 0 for a dropped
                // tick, 1 when the last bar is updated, more for each bar appended.
                int tickCount = 0;
                try
                {
                    if (tick == null || tick.SymbolSelection == null)
                    {
                        return;
                    }
                    if (selection == null || selection.SymbolSelection == null)
                    {
                        return;
                    }
                    // A nonzero comparison means the tick belongs to a different symbol than this
                    // subscriber's selection.
                    if (selection.SymbolSelection.CompareForRealtime(tick.SymbolSelection) != 0)
                    {
                        return;
                    }
                    if (selection.DatafeedKeepUpToDate)
                    {
                        return;
                    }

                    BarSerieInterface series = barSerie;
                    // A series with fewer than three bars is left untouched, so the later code can
                    // rely on a last bar being present.
                    if (series == null || series.Count < 3)
                    {
                        return;
                    }

                    DateTime now = DateTime.Now;
                    // A tick with no time is stamped with the local clock, so the filter and gap
                    // checks below compare real times.
                    if (tick.Time == DateTime.MinValue)
                    {
                        tick.Time = now;
                    }

                    // The window compares time of day only. With From 09:30 and To 16:00, a
                    // 09:30:00 tick is dropped and marks the owner active, a 16:00:00 tick passes,
                    // and a 16:00:01 tick is dropped and marks the subscriber ready.
                    if (selection.FilterData)
                    {
                        DateTime filterFrom = selection.FilterDataFrom;
                        DateTime filterTo = selection.FilterDataTo;
                        if (tick.Time.TimeOfDay <= filterFrom.TimeOfDay)
                        {
                            if (!owner.IsActive)
                            {
                                owner.IsActive = true;
                                Logger.Main.Info(string.Format("Start - Import 2 RT History for {0} From Date {1}", selection.SymbolSelection.Name, selection.FilterDataFrom));
                            }
                            return;
                        }
                        if (tick.Time.TimeOfDay > filterTo.TimeOfDay)
                        {
                            if (!isReady)
                            {
                                isReady = true;
                                Logger.Main.Info(string.Format("Completed - Import 2 RT History for {0} To Date {1}", selection.SymbolSelection.Name, selection.FilterDataTo));
                            }
                            // Once ticks arrive on a later date than the window's end, the window
                            // moves to the session containing the tick. It moves only if both
                            // session bounds came back set; the current tick is still dropped.
                            if (tick.Time.Date > filterTo.Date)
                            {
                                DateTime sessionStart = DateTime.MinValue;
                                DateTime sessionEnd = DateTime.MinValue;
                                selection.SymbolSelection.GetCurrentTimeSession(tick.Time, out sessionStart, out sessionEnd);
                                if (sessionStart > DateTime.MinValue && sessionEnd > DateTime.MinValue)
                                {
                                    selection.FilterDataFrom = sessionStart;
                                    selection.FilterDataTo = sessionEnd;
                                }
                            }
                            return;
                        }
                    }

                    int barSeconds = 0;
                    // Only for the default periodicity: barSeconds comes from the selection and
                    // falls back to 5. With 5 s bars and a local time of 10:00:00, a tick at
                    // 10:00:11 is dropped as a gap, while one at 10:00:10 is kept.
                    if (selection.Periodicity == default(Periodicity))
                    {
                        barSeconds = selection.GetPeriodicity();
                        if (barSeconds < 1)
                        {
                            barSeconds = 5;
                        }
                        if (tick.Time > now.AddSeconds(2.0 * barSeconds))
                        {
                            Logger.Main.Info(string.Format("Gap between 2 ticks detected, current ticks time is {0} last ticks time is {1}", tick.Time, now));
                            return;
                        }
                    }

                    // lastPrice caches the most recent positive ask and owner.LatestValue the most
                    // recent positive bid; they fill in a missing side below.
                    if (tick.AskPrice > double.Epsilon)
                    {
                        lastPrice.Value = tick.AskPrice;
                    }
                    if (tick.BidPrice > double.Epsilon)
                    {
                        owner.LatestValue.Value = tick.BidPrice;
                    }

                    // BID fills a missing bid from the cached bid and prices at the bid. ASK sets
                    // the price only when the ask was missing, taking it from the cached ask.
                    // MEDIAN fills both sides and averages them: ask 1.2346 and bid 1.2344 with
                    // index 4 give 1.2345. In each case the tick is dropped if the needed cache is
                    // still NaN.
                    switch (owner.ProfitLossValue)
                    {
                        case ProfitLossPrice.BID:
                            if (tick.BidPrice < double.Epsilon)
                            {
                                if (double.IsNaN(owner.LatestValue.Value))
                                {
                                    return;
                                }
                                tick.BidPrice = owner.LatestValue.Value;
                            }
                            tick.Price = tick.BidPrice;
                            break;
                        case ProfitLossPrice.ASK:
                            if (tick.AskPrice < double.Epsilon)
                            {
                                if (double.IsNaN(lastPrice.Value))
                                {
                                    return;
                                }
                                tick.AskPrice = lastPrice.Value;
                                tick.Price = tick.AskPrice;
                            }
                            break;
                        case ProfitLossPrice.MEDIAN:
                            if (tick.AskPrice < double.Epsilon)
                            {
                                if (double.IsNaN(lastPrice.Value))
                                {
                                    return;
                                }
                                tick.AskPrice = lastPrice.Value;
                            }
                            if (tick.BidPrice < double.Epsilon)
                            {
                                if (double.IsNaN(owner.LatestValue.Value))
                                {
                                    return;
                                }
                                tick.BidPrice = owner.LatestValue.Value;
                            }
                            tick.Price = Math.Round((tick.AskPrice + tick.BidPrice) / 2.0, index);
                            break;
                    }

                    // If the last item is not a Bar, the cast yields null, the open becomes NaN
                    // and the tick is dropped.
                    BarInterface lastBar = series.GetLastItem() as Bar;
                    double lastBarOpen = lastBar != null ? lastBar.Open : double.NaN;
                    if (double.IsNaN(lastBarOpen))
                    {
                        return;
                    }

                    bool hasChange = true;
                    // A tick with no traded volume counts as no change when its price is zero or
                    // equals the last bar's open.
                    if (Math.Abs(tick.TradeVolume) < double.Epsilon)
                    {
                        if (Math.Abs(tick.Price) < double.Epsilon)
                        {
                            hasChange = false;
                        }
                        else if (Math.Abs(tick.Price - lastBarOpen) < double.Epsilon)
                        {
                            hasChange = false;
                        }
                    }
                    if (!hasChange)
                    {
                        return;
                    }

                    tickCount = 1;
                    bool newBar = false;
                    // Running volume of the current bar including this tick, used by both contract
                    // periodicities and passed on to the overflow split.
                    double volume = (lastBar != null ? lastBar.Volume : 0.0) + tick.TradeVolume;

                    switch (selection.Periodicity)
                    {
                        // A new bar starts when the running volume exceeds the interval or the
                        // tick falls on a later date than the last bar.
                        case Periodicity.ContractsDays:
                            if (volume > selection.Interval || lastBar == null)
                            {
                                newBar = true;
                            }
                            else
                            {
                                newBar = lastBar.Date.Date < tick.Time.Date;
                            }
                            break;
                        case Periodicity.Contracts:
                            newBar = volume > selection.Interval;
                            break;
                        // The counter is resynced from the last bar's tick count each time. With
                        // an interval of 100 and a last bar of 100 ticks, the counter becomes 101,
                        // a new bar opens, the counter resets and tickCount becomes 2.
                        case Periodicity.Ticks:
                            if (lastBar != null)
                            {
                                Priority = (int)lastBar.TickCount;
                            }
                            Priority++;
                            newBar = Priority > selection.Interval;
                            if (newBar)
                            {
                                Priority = 0;
                                tickCount++;
                            }
                            break;
                        case Periodicity.All:
                        default:
                            // When a tick passes startTime, the closing bar is stamped with
                            // startTime and startTime advances in barSeconds steps until it is no
                            // longer before the tick. Example: start 10:00:05, 5 s bars, tick
                            // 10:00:12 dates the bar 10:00:05 and moves start to 10:00:15.
                            newBar = tick.Time > startTime;
                            if (newBar)
                            {
                                tickCount++;
                                if (lastBar != null)
                                {
                                    lastBar.Date = startTime;
                                    series.EditLast(lastBar);
                                    while (startTime < tick.Time)
                                    {
                                        startTime = startTime.AddSeconds(barSeconds);
                                    }
                                }
                            }
                            break;
                    }

                    // A price that is still zero falls back to the last bar's open so the bar
                    // never records a zero price.
                    if (tick.Price < double.Epsilon)
                    {
                        tick.Price = lastBarOpen;
                    }

                    // A new bar opens, highs, lows and closes at the tick price with the tick's
                    // volume and a count of 1. Otherwise the last bar keeps its open, widens its
                    // high and low, closes at the price and adds the volume and one tick. Both are
                    // dated at the tick time.
                    BarInterface currentBar = new Bar(
                        tick.Time,
                        newBar ? tick.Price : lastBar.Open,
                        newBar ? tick.Price : Math.Max(lastBar.High, tick.Price),
                        newBar ? tick.Price : Math.Min(lastBar.Low, tick.Price),
                        tick.Price,
                        newBar ? tick.TradeVolume : lastBar.Volume + tick.TradeVolume,
                        newBar ? 1L : lastBar.TickCount + 1L);

                    // Without a new bar, the extended bar replaces the last one and no close event
                    // is raised.
                    if (!newBar)
                    {
                        series.EditLast(currentBar);
                        return;
                    }

                    switch (selection.Periodicity)
                    {
                        // The closed bar's tick count is set to exactly the interval. The close
                        // event fires before the append, so the count it receives excludes the new
                        // bar.
                        case Periodicity.Ticks:
                            if (lastBar != null)
                            {
                                lastBar.TickCount = selection.Interval;
                            }
                            series.EditLast(lastBar);
                            owner.EventSource?.FireOnBarClose(instanceId, series.Count);
                            series.Append(currentBar);
                            break;
                        // The closed bar's volume is capped at the interval, and whatever exceeds
                        // it is handed to the overflow split.
                        case Periodicity.Contracts:
                            if (lastBar != null)
                            {
                                lastBar.Volume = selection.Interval;
                            }
                            series.EditLast(lastBar);
                            SplitOverflowVolume(tick, series, currentBar, volume, ref tickCount);
                            break;
                        case Periodicity.ContractsDays:
                            // On a day change, the new bar is appended whole. The tick's time is
                            // then moved 10 ms later, and this shifted time is what the new-quote
                            // event sees.
                            if (lastBar != null && lastBar.Date.Date != tick.Time.Date)
                            {
                                lastBar.TickCount = lastBar.TickCount + 1L;
                                series.EditLast(lastBar);
                                owner.EventSource?.FireOnBarClose(instanceId, series.Count);
                                series.Append(currentBar);
                                tick.Time = tick.Time.AddMilliseconds(10.0);
                            }
                            else
                            {
                                // Same day but over the volume limit: handled like plain contract
                                // bars.
                                if (lastBar != null)
                                {
                                    lastBar.Volume = selection.Interval;
                                }
                                series.EditLast(lastBar);
                                SplitOverflowVolume(tick, series, currentBar, volume, ref tickCount);
                            }
                            break;
                        case Periodicity.All:
                        default:
                            // Time-based close: the finished bar gets one more tick, the close
                            // event fires, then the new bar is appended.
                            if (lastBar != null)
                            {
                                lastBar.TickCount = lastBar.TickCount + 1L;
                            }
                            series.EditLast(lastBar);
                            owner.EventSource?.FireOnBarClose(instanceId, series.Count);
                            series.Append(currentBar);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and not rethrown, and the finally block still reports the
                    // tick.
                    Logger.Main.Error(ex);
                }
                finally
                {
                    // Raised for every call that got past the skip counter, including dropped
                    // ticks (count 0) and ones that threw.
                    owner.EventSource?.FireOnNewQuote(instanceId, tick, tickCount);
                }
            }

            /// <summary>
            /// volume is the last bar's volume plus the tick's. Each pass appends the pending bar
            /// carrying at most one interval of the excess, then builds a fresh bar holding the
            /// excess. With interval 100 and volume 250, bars of 100 and 50 are appended and the
            /// loop stops at 50. Nothing is appended when volume does not exceed the interval.
            /// </summary>
            private void SplitOverflowVolume(Tick tick, BarSerieInterface series, BarInterface currentBar, double volume, ref int tickCount)
            {
                while (volume > selection.Interval)
                {
                    double remaining = volume - selection.Interval;
                    if (currentBar != null)
                    {
                        currentBar.Volume = remaining > selection.Interval ? selection.Interval : remaining;
                        owner.EventSource?.FireOnBarClose(instanceId, series.Count);
                        series.Append(currentBar);
                        tickCount++;
                        // Each appended bar moves the tick time 10 ms later, so the bars built
                        // after it get distinct, increasing timestamps.
                        tick.Time = tick.Time.AddMilliseconds(10.0);
                    }
                    currentBar = new Bar(tick.Time, tick.Price, tick.Price, tick.Price, tick.Price, remaining, 1L);
                    volume = remaining;
                }
            }
        }
    }
}
