/*
 * Manages the chart's panels and the historical series they hold. It finds drawings, reads and
 * changes a panel's maximized or minimized state, splits ChartWidth among visible panels, clamps
 * the visible record range, and adds, reloads or updates historical series. Panels are
 * ChartObjectStore entries in seriesList, and most methods skip those whose IsCrosshairVisible is
 * false. Adding a series queues its LoadHistoricalData on pendingActions instead of running it,
 * then refreshes timestamps.
 */
namespace StockChartDX
{
    using DataFeed;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using unvell.D2DLib.WinForm;
    using System.Linq;
    using System.Collections.Concurrent;
    using DevComponents.DotNetBar;
    using StockChartDX.PriceStyles.Settings;
    using Charting;

    public partial class StockChartControl : D2DControl
    {
        /// <summary>
        /// Searches visible panels in seriesList order and returns the first drawing found for key.
        /// The result is null when no panel has one, or when the search throws, in which case the
        /// exception goes to HandleException.
        /// </summary>
        public DrawingObject GetDrawingObjectData(string key)
        {
            try
            {
                foreach (ChartObjectStore c in seriesList)
                {
                    if (c != null && c.IsCrosshairVisible)
                    {
                        var d = c.FindDrawing(key);
                        // The type test also rejects null, so a panel without a match falls
                        // through to the next one.
                        if (d is DrawingObject)
                        {
                            return d;
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }
        public ChartPanelStatus GetPanelStatus(int panelIndex)
        {
            // The panel is matched by ActiveIndex, not by list position; a missing or hidden panel
            // reports Normal.
            Object c = seriesList.FirstOrDefault(a => a.ActiveIndex == panelIndex);
            ChartObjectStore d = c as ChartObjectStore;
            if (d != null && d.IsCrosshairVisible)
            {
                return d.PanelStatus;
            }
            return ChartPanelStatus.Normal;
        }
        public void SetPanelStatus(int panelIndex, ChartPanelStatus status)
        {
            ChartObjectStore d = seriesList.FirstOrDefault(a => a.ActiveIndex == panelIndex);
            if (d == null || !d.IsCrosshairVisible)
            {
                return;
            }
            // Returning when the panel is already in the requested state skips a redundant
            // maximize or restore.
            if (d.PanelStatus == status)
            {
                return;
            }
            switch (status)
            {
                case ChartPanelStatus.Maximized:
                    d.MaximizeAndRefresh();
                    break;

                case ChartPanelStatus.Minimized:
                    d.Minimize(true);
                    break;

                case ChartPanelStatus.Normal:
                // Any status other than Maximized or Minimized restores the panel.
                default:
                    d.Restore(true);
                    break;
            }
        }
        public void ReArrangePanels(bool update)
        {
            // Without a positive extent there is nothing to divide.
            if (ChartWidth <= 0)
            {
                return;
            }
            // Maps each visible panel's ActiveIndex to a weight: 1 by default, or 3 if the panel
            // holds any AverageTrueRangeIndicator. Two visible panels with the same ActiveIndex
            // would make Add throw.
            var b = new Dictionary<int, int>();
            foreach (Object c in seriesList)
            {
                if (!(c is ChartObjectStore))
                {
                    continue;
                }
                if (!(c as ChartObjectStore).IsCrosshairVisible)
                {
                    continue;
                }
                b.Add((c as ChartObjectStore).ActiveIndex, 1);
                foreach (var d in (c as ChartObjectStore).Indicators2)
                {
                    if (d.Value is AverageTrueRangeIndicator)
                    {
                        // Remove-then-Add rewrites the weight, so several such series in one panel
                        // still give 3, not a sum.
                        b.Remove((c as ChartObjectStore).ActiveIndex);
                        b.Add((c as ChartObjectStore).ActiveIndex, 3);
                    }
                }
            }
            if (b.Count < 1)
            {
                return;
            }
            int totalProportions = b.Values.Sum();

            // Example: ChartWidth 500, two plain panels and one with a series gives weights
            // 1+1+3=5 and a unit of 100. If the series panel comes last by LocalIndex, the bounds
            // run 0–100, 100–200 and 200–500.
            var proportionHeight = ChartWidth / (double)totalProportions;
            var top = 0.0;
            foreach (var orderedInverse in seriesList.OrderBy(a => a.LocalIndex))
            {
                if (!(orderedInverse is ChartObjectStore))
                {
                    continue;
                }

                ChartObjectStore item = orderedInverse;
                if (item == null || !item.IsCrosshairVisible)
                {
                    continue;
                }

                int proportion;
                if (!b.TryGetValue(item.ActiveIndex, out proportion))
                {
                    proportion = 1;
                }

                item.LowerBound = top;
                top = top + proportion * proportionHeight;
                // Height receives the running bottom edge, not the panel's own size.
                item.Height = top;
            }
            if (!update)
            {
                return;
            }

            RefreshSeries(true);
        }
        public void SetFirstLastVisibleRecord(int first, int last, bool updateScreen = true)
        {
            try
            {
                // Clamping runs in order: last is capped at count-1, first is floored at 0, then
                // first is forced below last. With 100 records, (-5, 150) becomes (0, 99) and (50,
                // 50) becomes (49, 50).
                int totalRecords = CountSeriesItems();
                if (last >= totalRecords)
                {
                    last = totalRecords - 1;
                }
                if (first < 0)
                {
                    first = 0;
                }
                if (first >= last)
                {
                    first = last - 1;
                }
                FirstVisibleIndex = first;
                LastIndex = last;
                RefreshChartItems();
                if (updateScreen)
                {
                    RefreshSeries(true);
                }
                // needsRedraw is set whether or not updateScreen asked for an immediate refresh.
                needsRedraw = true;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
        public void HistoricalDataReloaded()
        {
            // Y scales are reset first, then every AverageTrueRangeIndicator in each visible panel
            // reloads its data.
            ResetYScales();
            foreach (ChartObjectStore c in seriesList)
            {
                if (c == null || !c.IsCrosshairVisible)
                {
                    continue;
                }
                foreach (var d in c.Indicators2)
                {
                    var e = d.Value as AverageTrueRangeIndicator;
                    if (e != null)
                    {
                        e.LoadHistoricalData();
                    }
                }
            }
        }

        public void AddHistoricalSeries(Guid id, Guid secondaryID, DataFeed.BarSerie bars, ChartSelection chartSelection, SymbolSelection ordersSymbol, int panelIndex, out string seriesName)
        {
            seriesName = String.Empty;
            // panelIndex is a position in seriesList here, unlike the ActiveIndex lookups above.
            // An out-of-range index, a non-store entry or null bars leave seriesName empty and add
            // nothing.
            if (panelIndex < 0 || panelIndex >= seriesList.Count)
            {
                return;
            }
            Object b = seriesList[panelIndex];
            if (!(b is ChartObjectStore))
            {
                return;
            }
            if (bars == null)
            {
                return;
            }

            var series = new AverageTrueRangeIndicator(b as ChartObjectStore, id, secondaryID, bars, chartSelection, ordersSymbol);
            // The key is the id formatted and lower-cased. AddOrUpdate replaces any series already
            // stored under it, and the caller gets series.Name back, not this key.
            seriesName = id.ToString(PriceStyleParameters.LookupString(251988861, '¥', 1L, 1)).ToLower();
            (b as ChartObjectStore).Indicators2.AddOrUpdate(seriesName, series, (key, value) => series);
            seriesName = series.Name;
            (b as ChartObjectStore).IsDragging = true;
            // Loading is deferred to pendingActions, so the series is registered before its data
            // is loaded.
            pendingActions.Enqueue(new Action(series.LoadHistoricalData));
            RefreshTimestamps();
        }
        public void UpdateByAffectedBars(int affectedBars)
        {
            // Timestamps are refreshed before each visible panel updates its range by
            // affectedBars.
            RefreshTimestamps();
            foreach (ChartObjectStore c in seriesList)
            {
                ChartObjectStore d = c;
                if (d == null)
                {
                    continue;
                }

                if (!d.IsCrosshairVisible)
                {
                    continue;
                }

                d.UpdateRange(affectedBars);
            }
        }
    }
}
