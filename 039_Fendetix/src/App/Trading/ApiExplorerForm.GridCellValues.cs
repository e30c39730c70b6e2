/*
 * Supplies values on demand for the market-depth grid, reading each cell's row index and column
 * from the row and column tags. Row 0 shows the cached top-of-book tick for the selected symbol,
 * while the offers columns on every row and all columns on deeper rows come from the Depth ask and
 * bid dictionaries keyed by row index. Each shown number is stored with a highlight and a
 * timestamp in a CellInfo on the cell's Tag. The next request compares against that stored value
 * to mark the cell as rising or falling. Exceptions are logged, not rethrown.
 */
using System;

using zalneBex;

using DataFeed;

using DevComponents.DotNetBar.SuperGrid;

namespace App.Trading
{
    #region CtlFendetixBook

    internal sealed partial class ApiExplorerForm : CtlBaseBook
    {
        #region UI Dispatch

        #region GetCellValue

        void OnGridGetCellValue(object sender, GridGetCellValueEventArgs e)
        {
            if (e == null)
                return;

            // Cleared first so that every early return below leaves the cell blank.
            e.Value = null;

            if (e.GridCell == null)
                return;

            // The previous CellInfo is taken before either branch replaces the Tag, so both
            // branches compare against the value from the last request.
            var cellInfo = e.GridCell.Tag as CellInfo;

            try
            {
                if (e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                    return;

                if (e.GridCell.GridRow.Tag == null || e.GridCell.GridColumn.Tag == null)
                    return;

                int currentRowIndex = -1;
                DOMColumns currentColumn = DOMColumns.NONE;
                // The unboxing casts throw if a tag holds another type; such a cell is left blank.
                try
                {
                    currentRowIndex = (int)e.GridCell.GridRow.Tag;
                    currentColumn = (DOMColumns)e.GridCell.GridColumn.Tag;
                }
                catch
                {
                    return;
                }

                // Rows 0 through MaxDepthLevel inclusive are accepted.
                if (currentRowIndex < 0 || currentRowIndex > MaxDepthLevel)
                    return;

                if (currentColumn == DOMColumns.NONE)
                    return;

                // Millisecond stamp stored with each value to time how long a highlight is held.
                int currentTime = Environment.TickCount;

                // Row 0 takes price and size from the latest tick, not from the depth book.
                if (currentRowIndex == 0)
                {
                    var snapshot = TickCache.GetCurrentSnapshot(SelectedSymbol.Value);
                    // The type test is also false when no snapshot exists, so nothing is written.
                    if (snapshot is Tick)
                    {
                        var tick = snapshot;
                        double v = double.NaN;
                        switch (currentColumn)
                        {
                            case DOMColumns.ASK:
                                v = tick.AskPrice;
                                if (AmountOptions.rightCheck.Checked)
                                    v = Math.Round(ConvertPrice(v), 2);
                                break;
                            case DOMColumns.ASK_QTY:
                                v = tick.AskSize;
                                break;
                            case DOMColumns.BID:
                                v = tick.BidPrice;
                                if (AmountOptions.rightCheck.Checked)
                                    v = Math.Round(ConvertPrice(v), 2);
                                break;
                            case DOMColumns.BID_QTY:
                                v = tick.BidSize;
                                break;
                        }

                        // The offers columns fall outside this switch and leave v at NaN; depth
                        // supplies them further down.
                        if (calneVo.Extensions.IsValidPrice(v))
                        {
                            BookHighlightStatus highlight = BookHighlightStatus.Neutral;

                            if (cellInfo != null)
                            {
                                double currentValue = cellInfo.CurrentValue;
                                if (calneVo.Extensions.IsValidPrice(currentValue))
                                {
                                    // For example, a stored 1.2345 and a new 1.2350 give Positive;
                                    // equal values stay Neutral.
                                    if (v > currentValue)
                                        highlight = BookHighlightStatus.Positive;
                                    else if (v < currentValue)
                                        highlight = BookHighlightStatus.Negative;
                                }
                                int elapsed = currentTime - cellInfo.TickTime;

                                // start to reset after 100ms at the earliest (avoid waste of resource)
                                if (highlight == BookHighlightStatus.Neutral && elapsed < 100)
                                {
                                    // Keeping the old TickTime makes the 100 ms window run from
                                    // the last change rather than from each repaint. A change at
                                    // 1000 ms that is repainted unchanged at 1050 keeps its colour
                                    // and time 1000. At 1120 the elapsed time is 120, so Neutral
                                    // is stored with time 1120.
                                    highlight = cellInfo.Highlight;
                                    currentTime = cellInfo.TickTime;
                                }
                            }

                            e.Value = v;
                            // A new CellInfo replaces the Tag on every update instead of changing
                            // the old one.
                            e.GridCell.Tag = new CellInfo() { CurrentValue = v, Highlight = highlight, TickTime = currentTime };
                        }
                    }
                }

                MarketDepthItem askItem = null;
                MarketDepthItem bidItem = null;

                // Depth is read once so that both lookups use the same book object.
                var depth = Depth;
                if (depth != null)
                {
                    // A row missing from a side leaves that item null, so its columns get NaN.
                    depth.AskOrders.TryGetValue(currentRowIndex, out askItem);
                    depth.BidOrders.TryGetValue(currentRowIndex, out bidItem);
                }

                double value = double.NaN;
                switch (currentColumn)
                {
                    case DOMColumns.ASK:
                        // On row 0 the price and size columns are skipped because the tick branch
                        // has already filled them.
                        if (askItem != null && currentRowIndex != 0)
                        {
                            value = askItem.Price;
                            if (AmountOptions.rightCheck.Checked)
                                value = Math.Round(ConvertPrice(value), 2);
                        }
                        break;
                    case DOMColumns.ASK_OFFERS:
                        if (askItem != null)
                            value = askItem.Offers;
                        break;
                    case DOMColumns.ASK_QTY:
                        if (askItem != null && currentRowIndex != 0)
                            value = askItem.Size;
                        break;
                    case DOMColumns.BID:
                        if (bidItem != null && currentRowIndex != 0)
                        {
                            value = bidItem.Price;
                            if (AmountOptions.rightCheck.Checked)
                                value = Math.Round(ConvertPrice(value), 2);
                        }
                        break;
                    case DOMColumns.BID_OFFERS:
                        if (bidItem != null)
                            value = bidItem.Offers;
                        break;
                    case DOMColumns.BID_QTY:
                        if (bidItem != null && currentRowIndex != 0)
                            value = bidItem.Size;
                        break;
                }

                // Same rising, falling and hold logic as the tick branch, applied to the depth
                // value.
                if (calneVo.Extensions.IsValidPrice(value))
                {
                    BookHighlightStatus highlight = BookHighlightStatus.Neutral;

                    if (cellInfo != null)
                    {
                        double currentValue = cellInfo.CurrentValue;
                        if (calneVo.Extensions.IsValidPrice(currentValue))
                        {
                            if (value > currentValue)
                                highlight = BookHighlightStatus.Positive;
                            else if (value < currentValue)
                                highlight = BookHighlightStatus.Negative;
                        }
                        int elapsed = currentTime - cellInfo.TickTime;

                        // start to reset after 100ms at the earliest (avoid waste of resource)
                        if (highlight == BookHighlightStatus.Neutral && elapsed < 100)
                        {
                            highlight = cellInfo.Highlight;
                            currentTime = cellInfo.TickTime;
                        }
                    }

                    e.Value = value;
                    e.GridCell.Tag = new CellInfo() { CurrentValue = value, Highlight = highlight, TickTime = currentTime };
                    return;
                }

                // A deeper row with no usable value drops its CellInfo, so the next value it gets
                // starts Neutral with no baseline.
                if (currentRowIndex != 0)
                {
                    e.GridCell.Tag = null;
                    return;
                }

                // On row 0 only the offers columns are cleared here. The price and size columns
                // keep the Tag and e.Value set from the tick.
                if (currentColumn == DOMColumns.ASK_OFFERS || currentColumn == DOMColumns.BID_OFFERS)
                {
                    e.GridCell.Tag = null;
                    return;
                }
            }
            catch (Exception ex)
            {
                // The cell keeps whatever e.Value was assigned before the failure.
                Logger.Main.Error(ex);
            }
        }

        #endregion

        #endregion
    }

    #endregion
}
