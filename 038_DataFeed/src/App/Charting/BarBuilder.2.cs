/*
 * Builds and serves bar series for charts from builder sessions kept in the static Sessions map,
 * keyed by a selection's historical request id. The constructor prepares a working copy of the
 * selection that asks for three times the bars with the time filter off. GetCachedSeries finds the
 * session for a request and polls its active flag until it clears. It then returns a new series
 * cut to the requested count. DisposeAll empties the map and detaches every subscribed builder
 * from its feed, while BuildBarSerie rewrites bar times, trims by count or start date and can keep
 * only bars inside a daily time window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using DataFeed.Selections;
using calneVo;
using zalneBex;

namespace App.Charting
{
  internal sealed partial class BarBuilder
  {
    #region Constructor

    /// <summary>
    /// Each builder starts inactive with an empty entry map and a last-update time of
    /// DateTime.MinValue.
    /// </summary>
    private BarBuilder(ChartSelection selection, HistoryContextEvents events)
    {
      parameters = new CtlHistoryParameters.HistoryParameters();
      parameters.Ⴃ = Guid.Empty;
      entries = new System.Collections.Concurrent.ConcurrentDictionary<Guid, HistoryEntry>();
      isActive = new ThreadSafeBool(false);
      lastUpdate = new ThreadSafeObject<DateTime>(DateTime.MinValue);
      parameters.Ⴓ = new ThreadSafeLong(0L);
      parameters.Ⴐ = string.Empty;
      // If building the working selection throws, the error is logged and construction still
      // completes, leaving that selection unassigned.
      try
      {
        // The working copy holds three times the requested bars and never filters by time of day,
        // so a request for 100 bars keeps 300.
        parameters.Ⴍ = new ChartSelection(selection)
        {
          BarsCount = selection.BarsCount * 3,
          FilterData = false
        };
        OpenInterestDistribution.ႥႨ<ThreadSafeLong>(parameters.Ⴓ, parameters.Ⴍ.GetPeriodicity(), 'ȉ', 551);
      }
      catch (Exception ex)
      {
        SingleAssetChartSettingsControl.ႤႰ(843, 799).Error(ex);
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns null when the selection or its symbol is missing, when the request id check fails,
    /// when no session exists, or when the builder stays active too long, so callers must handle
    /// null.
    /// </summary>
    public static BarSerie GetCachedSeries(ChartSelection selection)
    {
      if (selection == null)
      {
        return null;
      }

      if (selection.SymbolSelection == null)
      {
        OpenInterestOptionPain.ChartDataItem.Ⴈ<Logger, object>(
          SingleAssetChartSettingsControl.ႤႰ(46, 122),
          ComboRealMarketOrder.Ⴃ(849892363, 6, 0),
          581,
          'ȵ');
        return null;
      }

      // The request id is the key into Sessions, and the "as" cast yields null for a value that is
      // not a string.
      string requestId = selection.GetHistoricalRequestID() as string;
      if (OpenInterestByExpiry.Ⴀ<string>(requestId, 772, 852))
      {
        OpenInterestOptionPain.ChartDataItem.Ⴈ<Logger, object>(
          SingleAssetChartSettingsControl.ႤႰ(876, 824),
          OpenInterestOptionPain.Ⴐ(7, 1488754529, 6, typeof(FrmBaseDOM)),
          734,
          'ʮ');
        return null;
      }

      BarBuilder builder;
      if (!Sessions.TryGetValue(requestId, out builder))
      {
        builder = null;
      }

      // A missing key and a key stored with a null builder both end here.
      if (builder == null)
      {
        OpenInterestOptionPain.ChartDataItem.Ⴈ<Logger, object>(
          SingleAssetChartSettingsControl.ႤႰ(81, 5),
          OptionChainFilters.Ⴄ(null, 2029674800, 2, null),
          484,
          'Ɣ');
        return null;
      }

      // The builder's active flag is polled, and after more than 1000 polls the method logs and
      // gives up with null rather than waiting forever.
      int attempt = 0;
      while (builder.isActive.Value)
      {
        MultipleAssetsChartSelection.Ⴗ(100, 270, 281);
        attempt++;
        if (attempt > 1000)
        {
          SingleAssetChartSettingsControl.ႤႰ(843, 799)
            .Debug((object) IChartSourceAssetsSettingsControl.Ⴐ(1533700557, 5, 'n'));
          return null;
        }
      }

      // Truncation acts on this new instance, cutting a 300-bar session series to the caller's
      // BarsCount of 100.
      BarSerie copy = new BarSerie(builder.barSerie, true);
      if (((BarSerieInterface) copy).Count > selection.BarsCount)
      {
        ((BarSerieInterface) copy).Truncate(selection.BarsCount);
      }

      return copy;
    }

    /// <summary>
    /// Clears all sessions and unsubscribes them from their data feeds
    /// </summary>
    public static void DisposeAll()
    {
      try
      {
        // The map is snapshotted and cleared first, so lookups made during teardown find nothing
        // and the loop never enumerates a collection it changes.
        Dictionary<string, BarBuilder> sessions = new Dictionary<string, BarBuilder>(Sessions);
        Sessions.Clear();

        foreach (KeyValuePair<string, BarBuilder> session in sessions)
        {
          BarBuilder builder = session.Value;
          // Only builders still marked subscribed are detached, and null entries are skipped.
          if (builder == null || !builder.isSubscribed)
          {
            continue;
          }

          // A builder whose feed cannot be found is skipped and keeps its subscribed flag.
          IDataFeed dataFeed = AvailableDataFeeds.GetByChartSelection(builder.parameters.Ⴍ) as IDataFeed;
          if (dataFeed == null)
          {
            continue;
          }

          OpenInterestOptionPain.ChartDataItem.Ⴈ<Logger, object>(
            SingleAssetChartSettingsControl.ႤႰ(72, 28),
            ChartOrderParameters.Ⴀ<string, string>(
              OpenInterestOptionPain.Ⴐ(4, 1488754484, 12, typeof(OpenInterestExport)),
              builder.parameters.Ⴍ.SymbolSelection.Identifier,
              516,
              'ɂ'),
            420,
            'ǔ');

          // Both handlers are removed before unsubscribing the symbol, so no quote or history
          // update reaches a builder that is leaving.
          dataFeed.OnNewQuote -= new NewQuoteHandler(builder.ProcessTick2);
          dataFeed.OnUpdateHistoricalData -= new OnUpdateHistoricalDataDelegate(builder.ApplyBarUpdate);
          dataFeed.UnSubscribe(builder.parameters.Ⴍ.SymbolSelection);
          builder.isSubscribed = false;
        }
      }
      catch (Exception ex)
      {
        // An exception ends the loop for the remaining builders, while the map stays cleared.
        Logger.Main.Error(ex);
      }
    }

    /// <summary>
    /// Returns null when the selection or the builder's series is null, when the bar list is not a
    /// List&lt;Bar&gt;, or when any step throws.
    /// </summary>
    private BarSerie BuildBarSerie(ChartSelection selection)
    {
      BarSerie result;

      try
      {
        if (selection == null)
        {
          return null;
        }

        if (barSerie == null)
        {
          return null;
        }

        List<Bar> bars = barSerie.GetBarList() as List<Bar>;
        if (bars == null)
        {
          return null;
        }

        // Bars with Unspecified and Local time kinds take different rewrite paths. A failure on
        // one bar is swallowed so the rest are still handled.
        foreach (Bar bar in bars)
        {
          try
          {
            DateTime barTime = MultipleAssetsChartSelection.Ⴐ<BarInterface>(bar, 664, '˗');
            DateTimeKind kind = ChartSelectionForm.GetDateTimeKind(ref barTime, 356, 352);
            if (kind == DateTimeKind.Unspecified)
            {
              barTime = OpenInterestDistribution.ႥႰ(barTime, DateTimeKind.Unspecified, 309, 324);
              FrmGenericEditOrder.ႤႤ<BarInterface>(
                bar,
                OpenInterestByStrike.ႤႭ<TimeZoneInfo, TimeZoneInfo>(
                  barTime,
                  QuantityAmountSelection.ႳႤ(632, 'ɟ'),
                  OpenInterestByExpiry.ChartDataItem.Ⴃ(233, 'Ü'),
                  'Ϭ',
                  987),
                189,
                203);
            }
            else if (kind == DateTimeKind.Local)
            {
              FrmGenericEditOrder.ႤႤ<BarInterface>(
                bar,
                OpenInterestByStrike.ႤႭ<TimeZoneInfo, TimeZoneInfo>(
                  barTime,
                  QuantityAmountSelection.ႳႤ(393, 'Ʈ'),
                  OpenInterestByExpiry.ChartDataItem.Ⴃ(103, 'R'),
                  'l',
                  91),
                790,
                864);
            }
          }
          catch
          {
          }
        }

        // One branch keeps the tail of the list by skipping a count derived from bars.Count minus
        // BarsCount, so 300 bars and a count of 100 give 200. The other branch keeps bars at or
        // after the first bar time.
        if (QuantityAmountSelection.Ⴅ(selection.FirstBarDateTime, DateTime.MinValue, 655, 703))
        {
          if (bars.Count > selection.BarsCount)
          {
            bars = bars.Skip(OrderStatusStringConverter.Ⴐ(0, bars.Count - selection.BarsCount, 131, 130)).ToList();
          }
        }
        else
        {
          // The caller's selection is changed here, because its FirstBarDateTime is rewritten in
          // place.
          selection.FirstBarDateTime = OpenInterestDistribution.ႥႰ(selection.FirstBarDateTime, DateTimeKind.Unspecified, 1010, 899);
          DateTime firstBarTime = OpenInterestByStrike.ႤႭ<TimeZoneInfo, TimeZoneInfo>(
            selection.FirstBarDateTime,
            QuantityAmountSelection.ႳႤ(832, 'ͧ'),
            OpenInterestByExpiry.ChartDataItem.Ⴃ(166, '\u0093'),
            'Ȥ',
            531);

          List<Bar> recentBars = new List<Bar>();
          foreach (Bar bar in bars)
          {
            if (MultipleAssetsChartSelection.Ⴐ<BarInterface>(bar, 196, '\u008B') >= firstBarTime)
            {
              recentBars.Add(bar);
            }
          }

          bars = recentBars;
        }

        // A second pass writes a rewritten time back onto every bar whose kind is not Local, and
        // Local bars are left untouched.
        foreach (Bar bar in bars)
        {
          try
          {
            DateTime barTime = MultipleAssetsChartSelection.Ⴐ<BarInterface>(bar, 11, 'D');
            DateTimeKind kind = ChartSelectionForm.GetDateTimeKind(ref barTime, 607, 603);
            if (kind != DateTimeKind.Local)
            {
              barTime = OpenInterestByStrike.ႤႭ<TimeZoneInfo, TimeZoneInfo>(
                barTime,
                OpenInterestByExpiry.ChartDataItem.Ⴃ(899, 'ζ'),
                QuantityAmountSelection.ႳႤ(161, '\u0086'),
                'ʂ',
                693);
              FrmGenericEditOrder.ႤႤ<BarInterface>(bar, barTime, 298, 348);
            }
          }
          catch
          {
          }
        }

        bool applyFilter = true;
        Periodicity periodicity = selection.Periodicity;
        // Daily through Monthly periodicities, inclusive by enum order, never use the time-of-day
        // filter.
        if (periodicity >= Periodicity.Daily && periodicity <= Periodicity.Monthly)
        {
          applyFilter = false;
        }

        if (selection.FilterData & applyFilter)
        {
          List<Bar> filteredBars = new List<Bar>();
          foreach (Bar bar in bars)
          {
            DateTime barTime = MultipleAssetsChartSelection.Ⴐ<BarInterface>(bar, 219, '\u0094');
            // The window bounds use the bar's own date with the selection's from and to times and
            // zero milliseconds.
            DateTime from = new DateTime(
              FrmSplitAmount.ႭႭ(ref barTime, 248, 207),
              barTime.Month,
              barTime.Day,
              selection.FilterDataFrom.Hour,
              selection.FilterDataFrom.Minute,
              selection.FilterDataFrom.Second,
              0);
            DateTime to = new DateTime(
              barTime.Year,
              barTime.Month,
              barTime.Day,
              selection.FilterDataTo.Hour,
              selection.FilterDataTo.Minute,
              selection.FilterDataTo.Second,
              0);
            // When the "to" time of day is earlier than "from", the window spans midnight, so "to"
            // moves to the next day. Example: from 22:00, to 02:00 on a bar dated the 5th gives
            // the window 22:00 on the 5th to 02:00 on the 6th. A bar at or before the "to" time
            // belongs to the window that opened the evening before, so "from" moves back a day.
            if (to.TimeOfDay < from.TimeOfDay)
            {
              if (barTime.TimeOfDay <= to.TimeOfDay)
                from = from.AddDays(-1d);
              else
                to = to.AddDays(1d);
            }

            // The lower bound is exclusive and the upper bound is inclusive. With a window of
            // 09:30 to 16:00, a 09:30 bar is dropped and a 16:00 bar is kept. Equal from and to
            // times give an empty window.
            if (barTime > from && barTime <= to)
            {
              filteredBars.Add(bar);
            }
          }

          bars = filteredBars;
        }

        result = new BarSerie();
        result.SetFromList(bars);
      }
      catch (Exception ex)
      {
        Logger.Main.Error(ex);
        result = null;
      }

      return result;
    }

    #endregion
  }
}
