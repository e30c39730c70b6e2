/*
 * Keeps a chart's bars in step with live data and lets code look up history entries by id.
 * Incoming ticks are dropped unless their symbol matches the chart's symbol, and the rest go on to
 * the builder's own tick processing. Bar updates from other builders are merged into this
 * builder's bar series and then passed to every history entry it holds. The static methods search
 * each builder in Sessions for a guid and return the first matching entry's bars, selection, price
 * source or session key, logging errors and falling back to a default.
 */
using System;
using System.Collections.Generic;
using zalneBex;
using DataFeed;

namespace App.Charting
{
  internal sealed partial class BarBuilder
  {
    private void ProcessTick2 ( Tick tick )
    {
      try
      {
        // Missing data on either side is dropped quietly rather than treated as an error.
        if ( tick is null || tick.SymbolSelection is null || this.parameters.ChartSelection is null || this.parameters.ChartSelection.SymbolSelection is null ) // defensive checks for data integrity
        {
          return;
        }

        // A non-zero result means the tick belongs to a different symbol than the chart, so it is
        // ignored.
        if ( this.parameters.ChartSelection.SymbolSelection.CompareForRealtime(tick.SymbolSelection) != 0 )
        {
          return;
        }

        // The builder processes a new Tick constructed from the incoming one, not the caller's
        // instance.
        this.ProcessTick(new Tick(tick));
      }
      catch (Exception exception)
      {
        Logger.Instance.Error(exception);
      }
    }

    private void ApplyBarUpdate ( Guid guid,DateTime dateTime,double open,double high,double low,double close,double volume,long ticksAggregated )
    {
      ChartSelection chartSelection = this.parameters.ChartSelection;
      if ( chartSelection is null || !chartSelection.DatafeedKeepUpToDate )
      {
        return;
      }

      // An update carrying this builder's own Id is skipped, so a builder never merges its own
      // updates back into itself.
      if ( guid == this.parameters.Id )
      {
        return;
      }

      if ( this.barSerie == null )
      {
        return;
      }

      try
      {
        // we add/set this bar to the bar serie we keep up to date:
        Bar bar = null;
        // A bar at the same time is updated in place, and a new bar is appended only when it is
        // later than the series' last time. For example, with bars up to 10:05, an update for
        // 10:06 is appended, while one for 10:03 with no matching bar is dropped.
        int index = this.barSerie.FindBarIndex(dateTime);
        if (index >= 0)
        {
          bar = this.barSerie[index] as Bar;
        }

        if (bar is Bar)
        {
          bar.ProcessTick(dateTime,open,high,low,close,volume,ticksAggregated);
        }
        else if (dateTime > this.barSerie.LastDateTime)
        {
          this.barSerie.Add(new Bar(dateTime,open,high,low,close,volume,ticksAggregated));
        }
      }
      catch (Exception exception)
      {
        Logger.Instance.Error(exception);
      }
      finally
      {
        // the idea is to apply the same tick to any and all source bars for the particular symbol
        foreach ( KeyValuePair<Guid,HistoryEntry> item in this.entries )
        {
          HistoryEntry entry = item.Value;
          if (entry == null) continue;
          entry.AddBarToSeries(item.Key, dateTime, open, high, low, close, volume, ticksAggregated);
        }
      }
    }

    #region -- STATIC METHODS --

    public static void AppendBars ( Guid guid,List<Bar> barsList )
    {
      try
      {
        HistoryEntry entry = FindEntry(guid);
        if (entry != null)
        {
          entry.SetBars(barsList);
        }
      }
      catch (Exception exception)
      {
        Logger.Instance.Error(exception);
      }
    }

    public static void SetProfitLossPrice ( Guid guid,ProfitLossPrice profitLossPrice )
    {
      try
      {
        HistoryEntry entry = FindEntry(guid);
        if (entry != null)
        {
          entry.SetProfitLoss(profitLossPrice);
        }
      }
      catch (Exception exception)
      {
        Logger.Instance.Error(exception);
      }
    }

    public static ProfitLossPrice GetProfitLossPrice ( Guid guid )
    {
      try
      {
        HistoryEntry entry = FindEntry(guid);
        if (entry is HistoryEntry)
        {
          // With no entry, or on any error, LAST is the price source used.
          return entry.GetPriceSource();
        }
        return ProfitLossPrice.LAST;
      }
      catch (Exception exception)
      {
        Logger.Instance.Error(exception);
        return ProfitLossPrice.LAST;
      }
    }

    public static void SetDepth ( Guid guid,int depth )
    {
      try
      {
        HistoryEntry entry = FindEntry(guid);
        if (entry is HistoryEntry)
        {
          entry.SetPosition(depth);
        }
      }
      catch (Exception exception)
      {
        Logger.Instance.Error(exception);
      }
    }

    public static HistoryEntry FindEntry ( Guid guid )
    {
      try
      {
        // Guid.Empty is never looked up and gives null.
        if (guid == Guid.Empty)
        {
          return null;
        }

        HistoryEntry entry = null;
        // Builders are searched in Sessions order, and the first non-null entry wins. A null value
        // stored under the guid does not stop the search.
        foreach ( KeyValuePair<string,BarBuilder> session in Sessions )
        {
          if (session.Value == null) continue;
          if (!session.Value.entries.TryGetValue(guid, out entry))
          {
            entry = null;
            continue;
          }
          if (entry != null)
          {
            return entry;
          }
        }
        return null;
      }
      catch (Exception exception)
      {
        Logger.Instance.Error(exception);
        return null;
      }
    }

    public static ChartSelection GetChartSelection ( Guid guid )
    {
      try
      {
        if (guid == Guid.Empty)
        {
          return null;
        }

        HistoryEntry entry = null;
        foreach ( KeyValuePair<string,BarBuilder> session in Sessions )
        {
          if (session.Value == null) continue;
          if (!session.Value.entries.TryGetValue(guid, out entry))
          {
            entry = null;
            continue;
          }
          if (entry != null)
          {
            return entry.GetSelection();
          }
        }
        return null;
      }
      catch (Exception exception)
      {
        Logger.Instance.Error(exception);
        return null;
      }
    }

    public static BarSerie GetBarSerie ( Guid guid )
    {
      try
      {
        if (guid == Guid.Empty)
        {
          return null;
        }

        HistoryEntry entry = null;
        foreach ( KeyValuePair<string,BarBuilder> session in Sessions )
        {
          if (session.Value == null) continue;
          if (!session.Value.entries.TryGetValue(guid, out entry))
          {
            entry = null;
            continue;
          }
          if (entry != null)
          {
            // The search matches FindEntry. A series of another type gives null here.
            return entry.GetSeries() as BarSerie;
          }
        }
        return null;
      }
      catch (Exception exception)
      {
        Logger.Instance.Error(exception);
        return null;
      }
    }

    public static string GetSessionName ( Guid guid )
    {
      try
      {
        if (guid == Guid.Empty)
        {
          // An empty guid returns the text from this call without searching any session.
          return DataFeed.OpenInterestOptionPain.Ⴐ(0, 1488754636, 2, typeof(DataFeed.ctlOrderManager.ႳႰႭႠ)).ToString();
        }

        foreach ( KeyValuePair<string,BarBuilder> session in Sessions )
        {
          if (session.Value == null) continue;
          if (!session.Value.entries.ContainsKey(guid)) continue;
          // The key of the first builder holding the guid is returned, even if its stored entry is
          // null.
          return session.Value.Key();
        }

        return DataFeed.OpenInterestOptionPain.Ⴐ(2, 1488754638, 11, typeof(DataFeed.SubscriptionConnectionResult)).ToString();
      }
      catch (Exception exception)
      {
        Logger.Instance.Error(exception);
        // On failure the exception message itself is returned as the name, so callers cannot tell
        // it from a real session key.
        return exception.Message;
      }
    }
    #endregion
  }
}
