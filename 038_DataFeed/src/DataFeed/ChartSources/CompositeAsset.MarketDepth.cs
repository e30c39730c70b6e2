/*
 * Rebuilds the composite's ask and bid depth in place from the depth of every leg, the keys of
 * assetCounts, and then raises the update event. It works in three passes over the legs. The first
 * counts, per composite row, how many legs supplied a valid price and derives a row limit from
 * those counts. The second zeroes the composite rows the legs will feed, and the third hands each
 * leg row to ApplyDepthUpdate with a signed multiplier. A leg whose GetSymbolSelection() is not
 * positive has its sides swapped, so its bids feed composite asks and its asks feed composite
 * bids.
 */
#region Using Directives

using System;
using System.Collections.Concurrent;
using System.Linq;


using App.Charting;

using zalnebex = zalneBex.Logger;

#endregion Using Directives

namespace DataFeed.ChartSources
{
    /// <summary>
    /// The asset symbol and chart for composite or basket.
    /// </summary>
    public partial class CompositeAsset : IChartSource
    {
        /// <summary>
        /// Rebuilds the composite market depth from the market depth of its legs.
        /// </summary>
        private void RefreshMarketDepth()
        {
            try
            {
                // Without a composite depth object with both sides there is nothing to write into,
                // so the refresh ends without firing the update event.
                if (this.marketDepth == null || this.marketDepth.AskOrders == null || this.marketDepth.BidOrders == null)
                {
                    return;
                }

                // Only the keys of this mapping, the legs, are read here; the values are never
                // used.
                var symbolChartMapping = this.assetCounts;

                // A single leg with no depth from IsHistoryActive(), or with a missing side, stops
                // the whole refresh and leaves the previous composite depth untouched.
                // IsHistoryActive() is called again at each use rather than cached.
                if (symbolChartMapping.Any(symbolChart => symbolChart.Key == null ||
                                                          symbolChart.Key.IsHistoryActive() == null ||
                                                          symbolChart.Key.IsHistoryActive().AskOrders == null ||
                                                          symbolChart.Key.IsHistoryActive().BidOrders == null))
                {
                    return;
                }

                // These map a composite row to the number of legs that supplied a valid price for
                // it, after the side swap for short legs. For example, a long leg with an ask at
                // row 0 and a short leg with a bid at row 0 both add to askSymbolRow[0], giving 2.
                ConcurrentDictionary<int, int> askSymbolRow = new ConcurrentDictionary<int, int>();
                ConcurrentDictionary<int, int> bidSymbolRow = new ConcurrentDictionary<int, int>();
                foreach (var symbolChart in symbolChartMapping)
                {
                    SingleAssetChartSource resolvingSymbol = symbolChart.Key;
                    foreach (var askOrder in resolvingSymbol.IsHistoryActive().AskOrders)
                    {
                        var row = askOrder.Key;
                        var marketDepthItem = askOrder.Value;

                        // The type test also rejects null values, and rows outside the composite's
                        // NumRows are not counted, so a leg deeper than the composite cannot widen
                        // it.
                        if (marketDepthItem is MarketDepthItem && row >= 0 && row < this.marketDepth.NumRows &&
                            ControlHelper.ValidatePrice(marketDepthItem.Price, 765, 662))
                        {
                            // A positive selection keeps the leg's asks on the ask side; otherwise
                            // they are counted as bids.
                            if (resolvingSymbol.GetSymbolSelection() > 0)
                            {
                                // AddOrUpdate stores 1 for the first leg at a row and adds one for
                                // each later leg.
                                askSymbolRow.AddOrUpdate(row, 1, (oldRow, value) => value + 1);
                            }
                            else
                            {
                                bidSymbolRow.AddOrUpdate(row, 1, (oldRow, value) => value + 1);
                            }
                        }
                    }

                    // Mirrors the ask loop: a long leg's bids count as bids, and a short leg's
                    // bids count as asks.
                    foreach (var bidOrder in resolvingSymbol.IsHistoryActive().BidOrders)
                    {
                        var row = bidOrder.Key;
                        var marketDepthItem = bidOrder.Value;
                        if (marketDepthItem is MarketDepthItem && row >= 0 && row < this.marketDepth.NumRows &&
                            ControlHelper.ValidatePrice(marketDepthItem.Price, 600, 563))
                        {
                            if (resolvingSymbol.GetSymbolSelection() > 0)
                            {
                                bidSymbolRow.AddOrUpdate(row, 1, (oldRow, value) => value + 1);
                            }
                            else
                            {
                                askSymbolRow.AddOrUpdate(row, 1, (oldRow, value) => value + 1);
                            }
                        }
                    }
                }

                // Each count is how many legs supplied a valid price for that composite row on
                // that side. Only rows whose count passes MatchesPendingCount are kept, and the
                // deepest row reached from row 0 without a gap is the side's limit. For example, with asks counted as {0:3,
                // 1:3, 2:2} across three legs, the limit would be row 1 if the predicate keeps
                // only full counts. An empty dictionary yields -1.
                int askMaxWithoutGap = askSymbolRow.Any(MatchesPendingCount)
                    ? Enumerable.Range(0, askSymbolRow.Count).TakeWhile(row => askSymbolRow.Any(pair => pair.Key == row && MatchesPendingCountB(pair))).Count() - 1
                    : -1;

                // Same rule as for asks, using the bid counts and their own predicates; -1 when no
                // bid row passes.
                int bidMaxWithoutGap = bidSymbolRow.Any(MatchesPendingCountC) ? Enumerable.Range(0, bidSymbolRow.Count).TakeWhile(row => bidSymbolRow.Any(pair => pair.Key == row && MatchesPendingCountD(pair))).Count() - 1 : -1;

                // The two side limits are combined into one row limit, and both sides of the
                // composite are then filled only up to this row.
                int maxCountOfRowsInMarketDepth = ChartMarketOrderParameters.MinOf(askMaxWithoutGap, bidMaxWithoutGap, '˫', 668);
                // A negative limit ends the refresh before any composite row is cleared or
                // written, so the last published depth stays as it was and no event fires.
                if (maxCountOfRowsInMarketDepth < 0)
                {
                    return;
                }

                // Clearing pass: each composite row that some leg will feed below, on the same
                // swapped side, is set to zero values, so the apply pass starts those rows from
                // zero.
                foreach (var symbolChart in symbolChartMapping)
                {
                    SingleAssetChartSource resolvingSymbol = symbolChart.Key;
                    if (resolvingSymbol.GetSymbolSelection() > 0)
                    {
                        foreach (var marketDepthItem in resolvingSymbol.IsHistoryActive().AskOrders)
                        {
                            int number = marketDepthItem.Key;
                            if (marketDepthItem.Value is MarketDepthItem)
                            {
                                // The bound is inclusive here, matching
                                // maxCountOfRowsInMarketDepth being a row index rather than a
                                // count. Rows above it keep whatever values they already held.
                                if (number >= 0 && number <= maxCountOfRowsInMarketDepth && ControlHelper.ValidatePrice(marketDepthItem.Value.Price, 983, 956))
                                {
                                    // Rows missing from the composite dictionaries are skipped;
                                    // this pass never creates entries.
                                    if (!this.marketDepth.AskOrders.TryGetValue(number, out MarketDepthItem item))
                                    {
                                        item = null;
                                    }

                                    if (item != null)
                                    {
                                        item.SetValues(0, 0, 0);
                                    }
                                }
                            }
                        }

                        foreach (var marketDepthItem in resolvingSymbol.IsHistoryActive().BidOrders)
                        {
                            int number = marketDepthItem.Key;
                            if (marketDepthItem.Value is MarketDepthItem)
                            {
                                if (number >= 0 && number <= maxCountOfRowsInMarketDepth && ControlHelper.ValidatePrice(marketDepthItem.Value.Price, 123, 16))
                                {
                                    if (!this.marketDepth.BidOrders.TryGetValue(number, out MarketDepthItem item))
                                    {
                                        item = null;
                                    }

                                    if (item != null)
                                    {
                                        item.SetValues(0, 0, 0);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A short leg's asks clear composite bid rows, matching where the apply
                        // pass writes them.
                        foreach (var marketDepthItem in resolvingSymbol.IsHistoryActive().AskOrders)
                        {
                            int number = marketDepthItem.Key;
                            if (marketDepthItem.Value is MarketDepthItem)
                            {
                                if (number >= 0 && number <= maxCountOfRowsInMarketDepth && ControlHelper.ValidatePrice(marketDepthItem.Value.Price, 865, 778))
                                {
                                    if (!this.marketDepth.BidOrders.TryGetValue(number, out MarketDepthItem item))
                                    {
                                        item = null;
                                    }

                                    if (item != null)
                                    {
                                        item.SetValues(0, 0, 0);
                                    }
                                }
                            }
                        }

                        // A short leg's bids clear composite ask rows.
                        foreach (var marketDepthItem in resolvingSymbol.IsHistoryActive().BidOrders)
                        {
                            int number = marketDepthItem.Key;
                            if (marketDepthItem.Value is MarketDepthItem)
                            {
                                if (number >= 0 && number <= maxCountOfRowsInMarketDepth && ControlHelper.ValidatePrice(marketDepthItem.Value.Price, 317, 342))
                                {
                                    if (!this.marketDepth.AskOrders.TryGetValue(number, out MarketDepthItem item))
                                    {
                                        item = null;
                                    }

                                    if (item != null)
                                    {
                                        item.SetValues(0, 0, 0);
                                    }
                                }
                            }
                        }
                    }
                }

                // Apply pass: runs only after every leg's rows have been cleared, so a row fed by
                // several legs starts from zero before any of them is applied.
                foreach (var symbolChart in symbolChartMapping)
                {
                    SingleAssetChartSource resolvingSymbol = symbolChart.Key;
                    int resolvingSymbolSign = resolvingSymbol.GetSymbolSelection();
                    // The multiplier carries the side sign. For example, a selection of -1 with
                    // GetMultiplier() of 2 gives -2, while a selection of 1 gives +2.
                    double resolvingSymbolMultiplier = resolvingSymbolSign * resolvingSymbol.GetMultiplier();

                    // Same side swap as in the counting and clearing passes. Each call gets the
                    // target side dictionary, the row limit and the signed multiplier, and
                    // ApplyDepthUpdate decides what is written.
                    if (resolvingSymbolSign > 0)
                    {
                        foreach (var askOrder in resolvingSymbol.IsHistoryActive().AskOrders)
                        {
                            ApplyDepthUpdate(this.marketDepth, askOrder, this.marketDepth.AskOrders, maxCountOfRowsInMarketDepth, resolvingSymbolMultiplier);
                        }

                        foreach (var bidOrder in resolvingSymbol.IsHistoryActive().BidOrders)
                        {
                            ApplyDepthUpdate(this.marketDepth, bidOrder, this.marketDepth.BidOrders, maxCountOfRowsInMarketDepth, resolvingSymbolMultiplier);
                        }
                    }
                    else
                    {
                        // For a short leg, its bids are written into composite asks and its asks
                        // into composite bids.
                        foreach (var bidOrder in resolvingSymbol.IsHistoryActive().BidOrders)
                        {
                            ApplyDepthUpdate(this.marketDepth, bidOrder, this.marketDepth.AskOrders, maxCountOfRowsInMarketDepth, resolvingSymbolMultiplier);
                        }

                        foreach (var askOrder in resolvingSymbol.IsHistoryActive().AskOrders)
                        {
                            ApplyDepthUpdate(this.marketDepth, askOrder, this.marketDepth.BidOrders, maxCountOfRowsInMarketDepth, resolvingSymbolMultiplier);
                        }
                    }
                }

                // The event is raised only when every pass has finished; any early return above
                // skips it.
                FireOnUpdateMarketDepth(this.marketDepth);
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so callers never see it. The event is
                // then not raised, and some rows may already have been zeroed or partly updated.
                zalnebex.Main.Error(ex);
            }
        }
    }
}
