/*
 * Folds each incoming tick into the last bar of a chart series, or closes that bar and appends new
 * ones. ProcessTick first drops ticks for another symbol, ticks outside the filter window and
 * ticks too far ahead of the local clock. It then fills a missing bid or ask from cached prices
 * according to the context's price source. Next it decides whether to roll over to a new bar by
 * volume, tick count or time, depending on the periodicity. Closing a bar edits it in place, fires
 * a bar-close event and appends the next bar, and the finally block then reports the number of
 * updates through a new-quote event.
 */
using System;
using calneVo;
using renlaVel;
using zalneBex;
using beeSettings;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Newtonsoft.Json;

namespace App.Charting
{
  internal sealed partial class BarBuilder
  {
    internal sealed partial class HistoryEntry
    {
      public void ProcessTick(Tick tick)
      {
        // Skipped ticks return before the try block, so no new-quote event is fired for them.
        if (Context.SkipCount > 0)
        {
          Context.SkipCount = Context.SkipCount - 1;
          return;
        }

        // Stays 0 for every tick rejected before the series is touched, and the finally block
        // reports that 0.
        int updates = 0;
        try
        {
          if (tick == null || tick.SymbolSelection == null)
            return;
          if (selection == null || selection.SymbolSelection == null)
            return;
          if (selection.SymbolSelection.CompareForRealtime(tick.SymbolSelection) != 0)
            return;
          // Nothing is built while keep-up-to-date is set, or while the series has fewer than
          // three bars.
          if (selection.DatafeedKeepUpToDate)
            return;
          if (Series == null || Series.Count < 3)
            return;

          DateTime now = DateTime.Now;
          // A tick without a timestamp is stamped with the local time.
          if (tick.Time <= DateTime.MinValue)
            tick.Time = now;

          if (selection.FilterData)
          {
            DateTime filterFrom = selection.FilterDataFrom;
            DateTime filterTo = selection.FilterDataTo;
            if (tick.Time < filterFrom)
            {
              // The IsComplete flag makes this message log only once per entry.
              if (!IsComplete)
              {
                IsComplete = true;
                Logger.Main.Info(String.Format(
                  "{0} data arrives before start input time {1}.",
                  selection.SymbolSelection.Name, selection.FilterDataFrom.ToString("dd/MM/yyyy hh:mm:ss")));
              }
              return;
            }

            if (tick.Time > filterTo)
            {
              // The isClosed flag likewise limits this message to one log.
              if (!isClosed)
              {
                isClosed = true;
                Logger.Main.Info(String.Format(
                  "{0} data arrives after end input time {1}. Turn on Keep Uptodate setting to avoid this.",
                  selection.SymbolSelection.Name, selection.FilterDataTo.ToString("dd/MM/yyyy hh:mm:ss")));
              }

              // A late tick dated on or before the window's last day is dropped. Only a tick from
              // a later day moves the window to the session that contains it, and that tick is
              // then processed normally.
              if (tick.Time.Date <= filterTo.Date)
                return;

              DateTime sessionStart = DateTime.MinValue;
              DateTime sessionEnd = DateTime.MinValue;
              selection.SymbolSelection.GetCurrentTimeSession(tick.Time, out sessionStart, out sessionEnd);
              if (sessionStart == DateTime.MinValue || sessionEnd == DateTime.MinValue)
                return;
              selection.FilterDataFrom = sessionStart;
              selection.FilterDataTo = sessionEnd;
            }
          }

          int seconds = 0;
          if (selection.Periodicity != Periodicity.Ticks)
          {
            seconds = selection.GetPeriodicity();
            // A non-positive periodicity falls back to 5 seconds. Tick periodicity keeps 0 here,
            // which also keeps the time loop below from ever seeing a zero step.
            if (seconds < 1)
              seconds = 5;
          }

          // With 60-second bars, a tick more than 120 s ahead of now is rejected; with tick
          // periodicity, any tick later than now is rejected.
          if (tick.Time > now.AddSeconds(2d * seconds))
          {
            Logger.Main.Info(String.Format(
              "Tick time {0} is later than local time {1}.",
              tick.Time.ToString("dd/MM/yyyy hh:mm:ss"), now.ToString("dd/MM/yyyy hh:mm:ss")));
            return;
          }

          // The last positive ask and bid are cached in askPrice and lastPrice so that later
          // one-sided ticks can be completed.
          if (tick.AskPrice > double.Epsilon)
            askPrice.Set(tick.AskPrice);
          if (tick.BidPrice > double.Epsilon)
            lastPrice.Set(tick.BidPrice);

          // A missing side is taken from the cache, and if the cache still holds NaN the tick is
          // dropped. For MEDIAN, ask 1.2345 and bid 1.2343 with Position 4 give a price of 1.2344.
          switch (Context.PriceSource)
          {
            case ProfitLossPrice.BID:
              if (tick.BidPrice < double.Epsilon)
              {
                if (double.IsNaN(lastPrice.Get()))
                  return;
                tick.BidPrice = lastPrice.Get();
                tick.Price = tick.BidPrice;
              }
              break;
            case ProfitLossPrice.ASK:
              if (tick.AskPrice < double.Epsilon)
              {
                if (double.IsNaN(askPrice.Get()))
                  return;
                tick.AskPrice = askPrice.Get();
                tick.Price = tick.AskPrice;
              }
              break;
            case ProfitLossPrice.MEDIAN:
              if (tick.AskPrice < double.Epsilon)
              {
                if (double.IsNaN(askPrice.Get()))
                  return;
                tick.AskPrice = askPrice.Get();
              }
              if (tick.BidPrice < double.Epsilon)
              {
                if (double.IsNaN(lastPrice.Get()))
                  return;
                tick.BidPrice = lastPrice.Get();
              }
              tick.Price = Math.Round((tick.AskPrice + tick.BidPrice) / 2d, Position);
              break;
          }

          // lastBar is null when the last element is not a Bar, which yields a NaN close and an
          // early return.
          BarInterface lastBar = Series.GetLast() as Bar;
          double lastClose = lastBar is Bar ? lastBar.Close : double.NaN;
          if (double.IsNaN(lastClose))
            return;

          bool valid = true;
          // A zero-volume tick is ignored if it has no price or its price equals the last close.
          if (Math.Abs(tick.TradeVolume) < double.Epsilon)
          {
            if (Math.Abs(tick.Price) < double.Epsilon)
              valid = false;
            else if (Math.Abs(tick.Price - lastClose) < double.Epsilon)
              valid = false;
          }
          if (!valid)
            return;

          updates = 1;
          bool newBar = false;
          double volume = lastBar.Volume + tick.TradeVolume;
          Periodicity periodicity = selection.Periodicity;
          switch (periodicity)
          {
            // The bar rolls over when the accumulated volume exceeds Interval or the calendar day
            // changes.
            case Periodicity.ContractsDays:
              if (volume > selection.Interval)
                newBar = true;
              else
                newBar = lastBar.Date.Date != tick.Time.Date;
              break;
            case Periodicity.Contracts:
              newBar = volume > selection.Interval;
              break;
            case Periodicity.Ticks:
              // With Interval 100 and a last bar holding 100 ticks, count becomes 101 and a new
              // bar starts.
              count = (int)lastBar.TickCount;
              count++;
              newBar = count > selection.Interval;
              if (newBar)
              {
                count = 0;
                updates++;
              }
              break;
            case Periodicity.All:
            default:
              // startTime is the current bar's end. For example, with startTime 10:00:05, 5-second
              // bars and a tick at 10:00:13, the closed bar is stamped 10:00:05 and startTime
              // advances through 10:00:10 to 10:00:15.
              newBar = tick.Time > startTime;
              if (newBar)
              {
                updates++;
                lastBar.Date = startTime;
                Series.EditLast(lastBar);
                while (startTime <= tick.Time)
                  startTime = startTime.AddSeconds(seconds);
              }
              break;
          }

          if (tick.Price < double.Epsilon)
            tick.Price = lastClose;

          // A new bar opens, peaks and bottoms at the tick price with the tick's own volume and a
          // count of 1. Otherwise the last bar's range, volume and count are extended.
          BarInterface bar = new Bar(tick.Time,
            newBar ? tick.Price : lastBar.Open,
            newBar ? tick.Price : Math.Max(lastBar.High, tick.Price),
            newBar ? tick.Price : Math.Min(lastBar.Low, tick.Price),
            tick.Price,
            newBar ? tick.TradeVolume : lastBar.Volume + tick.TradeVolume,
            newBar ? 1L : lastBar.TickCount + 1L);

          // No rollover means the last bar is replaced, and only one update is reported.
          if (!newBar)
          {
            Series.EditLast(bar);
            return;
          }

          HistoryContextEvents events;
          // On a day change the closed bar keeps its volume and is not split.
          if (periodicity == Periodicity.ContractsDays && lastBar.Date.Date != tick.Time.Date)
          {
            lastBar.TickCount = lastBar.TickCount + 1;
            Series.EditLast(lastBar);
            events = Context.Events;
            if (events != null)
              events.FireOnBarClose(SeriesId, Series.Count);
            Series.Append(bar);
          }
          else if (periodicity == Periodicity.ContractsDays || periodicity == Periodicity.Contracts)
          {
            // The last bar is capped at Interval and the overflow is spread over bars spaced 10 ms
            // apart. For example, with Interval 100, last volume 80 and a tick volume of 250, the
            // total is 330. That gives bars of 100, 100 and 100, then a final bar of 30.
            lastBar.Volume = (double)selection.Interval;
            Series.EditLast(lastBar);
            while (volume > selection.Interval)
            {
              double rest = volume - selection.Interval;
              bar.Volume = rest > selection.Interval ? selection.Interval : rest;
              events = Context.Events;
              if (events != null)
                events.FireOnBarClose(SeriesId, Series.Count);
              Series.Append(bar);
              updates++;
              tick.Time = tick.Time.AddMilliseconds(10d);
              bar = new Bar(tick.Time, tick.Price, tick.Price, tick.Price, tick.Price, rest, 1L);
              volume = rest;
            }
            Series.EditLast(bar);
          }
          else if (periodicity == Periodicity.Ticks)
          {
            // The closed bar is recorded as holding exactly Interval ticks.
            lastBar.TickCount = selection.Interval;
            Series.EditLast(lastBar);
            events = Context.Events;
            if (events != null)
              events.FireOnBarClose(SeriesId, Series.Count);
            Series.Append(bar);
          }
          else if (periodicity == Periodicity.All)
          {
            // For All periodicity the new bar starts with zero volume instead of the tick's
            // volume.
            bar = new Bar(tick.Time, tick.Price, tick.Price, tick.Price, tick.Price, 0d, 1L);
            lastBar.TickCount = lastBar.TickCount + 1;
            Series.EditLast(lastBar);
            events = Context.Events;
            if (events != null)
              events.FireOnBarClose(SeriesId, Series.Count);
            Series.Append(bar);
          }
          else
          {
            lastBar.TickCount = lastBar.TickCount + 1;
            Series.EditLast(lastBar);
            events = Context.Events;
            if (events != null)
              events.FireOnBarClose(SeriesId, Series.Count);
            Series.Append(bar);
            // The shifted time is what the tick carries into the new-quote event below.
            tick.Time = tick.Time.AddMilliseconds(10d);
          }
        }
        catch (Exception ex)
        {
          // Errors are logged and not rethrown, so the finally block still fires.
          Logger.Main.Error(ex);
        }
        finally
        {
          // This runs for every call that entered the try block, including early returns and
          // exceptions, so listeners see each tick together with how many bar changes it caused.
          HistoryContextEvents quoteEvents = Context.Events;
          if (quoteEvents != null)
            quoteEvents.FireOnNewQuote(SeriesId, tick, updates);
        }
      }
    }
  }
}
