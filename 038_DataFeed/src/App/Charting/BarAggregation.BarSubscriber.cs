/*
 * Keeps a static registry of bar aggregations keyed by string, plus a per-subscriber state holder.
 * The static helpers SetLabel, GetLastUpdate and UpdateBarCount each scan every registry entry for
 * the first aggregation whose subscribers contain the given id, act on that one, and log any
 * exception instead of letting it escape. BarSubscriber stores the id, selection, series and start
 * time it is given, and picks its price mode from the selection's bid/ask flag.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Security;
using calneVo;
using zalneBex;
using DataFeed;
using DataFeed.ChartSources;
using DataFeed.Selections;
using DataFeed.Resources;
using DataFeed.Resources.Forms;
namespace App.Charting
{
  internal sealed partial class BarAggregation
  {
    [SecuritySafeCritical]
    static BarAggregation()
    {
      // Resources are initialized first, then the registry is created; Entries must exist before
      // any static helper runs, because each one enumerates it.
      FrmChartOrderQuantity.InitializeResources();
      BarAggregation.Entries = new ConcurrentDictionary<string, BarAggregation>();
    }

    public static void SetLabel(Guid id, string label)
    {
      // The empty id is rejected early, so it can never match a subscriber.
      if (Book.GuidsEqual(id, Guid.Empty, 'Ȕ', 574))
        return;
      try
      {
        // Enumerating a ConcurrentDictionary does not throw if entries are added or removed
        // meanwhile, so a scan may or may not see recent changes.
        foreach (KeyValuePair<string, BarAggregation> keyValuePair in BarAggregation.Entries)
        {
          if (keyValuePair.Value != null && keyValuePair.Value.subscribers.ContainsKey(id))
          {
            keyValuePair.Value.parameters.Label = label;
            // Only the first matching aggregation gets the label, even if others hold the same
            // subscriber id.
            break;
          }
        }
      }
      catch (Exception ex)
      {
        OrderBracketsInfo.GetMainLogger('Θ', 897).Error(ex);
      }
    }

    /// <summary>
    /// Returns DateTime.MinValue when the id is empty, when no aggregation holds it, or when the
    /// scan throws.
    /// </summary>
    public static DateTime GetLastUpdate(Guid id)
    {
      if (Book.GuidsEqual(id, Guid.Empty, 'Ʊ', 411))
        return DateTime.MinValue;
      try
      {
        foreach (KeyValuePair<string, BarAggregation> keyValuePair in BarAggregation.Entries)
        {
          if (keyValuePair.Value != null && keyValuePair.Value.subscribers.ContainsKey(id))
            return keyValuePair.Value.LastUpdate;
        }
      }
      catch (Exception ex)
      {
        OrderBracketsInfo.GetMainLogger('ǎ', 471).Error(ex);
      }
      return DateTime.MinValue;
    }

    public static void UpdateBarCount(Guid id, int count)
    {
      if (Book.GuidsEqual(id, Guid.Empty, 'ʮ', 644))
        return;
      try
      {
        foreach (KeyValuePair<string, BarAggregation> keyValuePair in BarAggregation.Entries)
        {
          if (keyValuePair.Value != null && keyValuePair.Value.subscribers.ContainsKey(id))
          {
            // The stored BarsCount is replaced by MinOf applied to the requested count and the
            // current value, and is left untouched when there is no selection.
            if (keyValuePair.Value.parameters.Selection != null)
              keyValuePair.Value.parameters.Selection.BarsCount = ChartMarketOrderParameters.MinOf(count, keyValuePair.Value.parameters.Selection.BarsCount, 'ɜ', 555);
            if (keyValuePair.Value.barSerie != null)
              BookSettingsControl.TruncateSeries<BarSerieInterface>(keyValuePair.Value.barSerie, count, 'ʕ', 664);
            return;
          }
        }
      }
      catch (Exception ex)
      {
        zalneBex.Logger.Main.Error(ex);
      }
    }

    internal sealed partial class BarSubscriber
    {
      private bool isReady;
      private Guid instanceId;
      private BarSerie barSerie;
      private readonly ChartSelection selection;
      private DateTime startTime;
      private int index;
      private readonly ThreadSafeDouble lastPrice;
      private int sequence;
      internal int Priority;
      private FrmSplitAmount.PriceState owner;

      [System.Runtime.CompilerServices.SpecialName]
      public Guid GetSessionId()
      {
        return this.instanceId;
      }

      [System.Runtime.CompilerServices.SpecialName]
      public ProfitLossPrice GetPriceMode()
      {
        return this.owner.ProfitLossValue;
      }

      [System.Runtime.CompilerServices.SpecialName]
      public ChartSelection GetSelection()
      {
        return this.selection;
      }

      [System.Runtime.CompilerServices.SpecialName]
      public BarSerie GetBarSerie()
      {
        return this.barSerie;
      }

      public BarSubscriber(Guid id, ChartSelection chartSelection, BarSerie serie, HistoryContextEvents events, DateTime start)
      {
        this.owner = new FrmSplitAmount.PriceState();
        this.instanceId = Guid.Empty;
        this.startTime = DateTime.MinValue;
        this.owner.ProfitLossValue = ProfitLossPrice.LAST;
        // Defaults are set before the try block, so a failure later still leaves LAST mode, NaN
        // prices and index 3.
        this.index = 3;
        this.owner.LatestValue = new ThreadSafeDouble(double.NaN);
        this.lastPrice = new ThreadSafeDouble(double.NaN);
        try
        {
          this.instanceId = id;
          this.selection = chartSelection;
          this.barSerie = serie;
          this.startTime = start;
          if (chartSelection != null)
          {
            if (chartSelection.SymbolSelection != null)
            {
              // For example, UseBidAskForRealtime true gives MEDIAN and sequence 1; false, or a
              // missing selection, keeps LAST and sequence 0.
              this.owner.ProfitLossValue = chartSelection.SymbolSelection.UseBidAskForRealtime ? ProfitLossPrice.MEDIAN : ProfitLossPrice.LAST;
            }
          }
          if (this.owner.ProfitLossValue != ProfitLossPrice.LAST)
            this.sequence = 1;
          // The event source is stored on the owner state, not on the subscriber itself.
          this.owner.EventSource = events;
        }
        catch (Exception ex)
        {
          OrderBracketsInfo.GetMainLogger('ι', 928).Error(ex);
        }
      }
    }
  }
}
