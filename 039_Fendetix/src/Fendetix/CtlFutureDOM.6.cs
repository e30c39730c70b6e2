/*
 * Supplies the values for the depth-of-market grid's cells. Each cell is read through its row tag
 * (a level index) and its column tag (a DOMColumns value). Row 0 is filled from the selected
 * symbol's latest tick, and deeper levels come from the market depth ask and bid tables keyed by
 * that same index. Each shown value is stored in the cell's Tag as a CellInfo, so the next call
 * can compare against it and keep a rising or falling highlight for a time.
 */
using calneVo;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using System;

namespace Fendetix
{
    public partial class CtlFutureDOM : CtlBaseBook
    {
        private void OnGetCellValue(object sender, GridGetCellValueEventArgs e)
        {
            if (e == null)
                return;

            // Cleared first so that every early return below leaves the cell blank.
            e.Value = null;

            if (e.GridCell == null)
                return;

            // The previous CellInfo is read once, before either branch replaces the Tag, so both
            // comparisons below use the value from the prior call.
            var currentValue = e.GridCell.Tag as CellInfo;

            try
            {
                if (e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                    return;

                if (e.GridCell.GridRow.Tag == null || e.GridCell.GridColumn.Tag == null)
                    return;

                int rowIndex = -1;

                DOMColumns col = DOMColumns.none;

                // If a tag is not the expected int or DOMColumns type, the cast throws and the
                // cell stays blank without anything being logged.
                try
                {
                    rowIndex = (int)e.GridCell.GridRow.Tag;
                    col = (DOMColumns)e.GridCell.GridColumn.Tag;
                }
                catch
                {
                    return;
                }

                // Valid level indexes run from 0 through m_levels inclusive.
                if (rowIndex < 0 || rowIndex > m_levels)
                    return;

                if (col == DOMColumns.none)
                    return;

                // The same timestamp is used as the change time for both the tick branch and the
                // depth branch.
                int tickTime = Environment.TickCount;

                if (rowIndex == 0)
                {
                    Tick thisTick = m_symbolSelection.Value.Tick;

                    if (thisTick != null)
                    {
                        double newValue = Double.NaN;

                        switch (col)
                        {
                            case DOMColumns.asksPrice:
                                newValue = thisTick.Ask;
                                break;

                            case DOMColumns.asksSize:
                                newValue = thisTick.AskVolume;

                                // When the auto move box is checked, sizes are shown as
                                // DivideByPrice of the volume, rounded to 4 decimals.
                                if (autoMoveCheckBox.Checked)
                                    newValue = Math.Round(DivideByPrice(newValue), 4);

                                break;

                            case DOMColumns.bidsPrice:
                                newValue = thisTick.Bid;
                                break;

                            case DOMColumns.bidsSize:
                                newValue = thisTick.BidVolume;

                                if (autoMoveCheckBox.Checked)
                                    newValue = Math.Round(DivideByPrice(newValue), 4);

                                break;
                        }

                        // NaN means the column has no tick value, for example an offers width
                        // column, so the Tag is left for the depth branch.
                        if (!Double.IsNaN(newValue))
                        {
                            BookHighlightStatus status = BookHighlightStatus.noChange;

                            if (currentValue != null)
                            {
                                if (!Double.IsNaN(currentValue.CurrentValue))
                                {
                                    // Example: a stored 100.50 and a new 100.75 give rising, with
                                    // the timestamp set to now.
                                    if (newValue > currentValue.CurrentValue)
                                        status = BookHighlightStatus.rising;
                                    else if (newValue < currentValue.CurrentValue)
                                        status = BookHighlightStatus.falling;
                                }

                                int currentTime = tickTime - currentValue.TickTime;

                                // An unchanged value keeps the earlier highlight and its original
                                // timestamp while the elapsed TickCount difference is below
                                // MAX_TIME_AND_SALES_ROWS. The highlight therefore fades that long
                                // after the last real change, not after the last refresh. Once the
                                // elapsed time reaches the limit, the status stays noChange.
                                if (status == BookHighlightStatus.noChange && currentTime < MAX_TIME_AND_SALES_ROWS)
                                {
                                    status = currentValue.Highlight;
                                    tickTime = currentValue.TickTime;
                                }
                            }

                            e.Value = newValue;
                            e.GridCell.Tag = new CellInfo() { CurrentValue = newValue, Highlight = status, TickTime = tickTime };
                        }
                    }
                }

                double depthValue = Double.NaN;

                if (m_marketDepth is MarketDepth marketDepth)
                {
                    // A level missing from either table leaves its item null, so that side shows
                    // nothing.
                    marketDepth.AskOrders.TryGetValue(rowIndex, out MarketDepthItem askItem);
                    marketDepth.BidOrders.TryGetValue(rowIndex, out MarketDepthItem bidItem);

                    switch (col)
                    {
                        case DOMColumns.asksPrice:
                            // Depth prices and sizes skip row 0 because the tick supplies them
                            // there. Offers width has no such check, so row 0 shows offers from
                            // depth level 0.
                            if (askItem != null && rowIndex != 0)
                                depthValue = askItem.Price;
                            break;

                        case DOMColumns.asksOffersWidth:
                            if (askItem != null)
                                depthValue = askItem.Offers;
                            break;

                        case DOMColumns.asksSize:
                            if (askItem != null && rowIndex != 0)
                            {
                                depthValue = askItem.Size;

                                if (autoMoveCheckBox.Checked)
                                    depthValue = Math.Round(DivideByPrice(depthValue), 4);
                            }
                            break;

                        case DOMColumns.bidsPrice:
                            if (bidItem != null && rowIndex != 0)
                                depthValue = bidItem.Price;
                            break;

                        case DOMColumns.bidsOffersWidth:
                            if (bidItem != null)
                                depthValue = bidItem.Offers;
                            break;

                        case DOMColumns.bidsSize:
                            if (bidItem != null && rowIndex != 0)
                            {
                                depthValue = bidItem.Size;

                                if (autoMoveCheckBox.Checked)
                                    depthValue = Math.Round(DivideByPrice(depthValue), 4);
                            }
                            break;
                    }
                }

                // The depth branch uses IsValidPrice rather than a NaN test, both for the new
                // value and for the stored one.
                if (depthValue.IsValidPrice())
                {
                    var status = BookHighlightStatus.noChange;

                    if (currentValue != null)
                    {
                        if (currentValue.CurrentValue.IsValidPrice())
                        {
                            if (depthValue > currentValue.CurrentValue)
                                status = BookHighlightStatus.rising;
                            else if (depthValue < currentValue.CurrentValue)
                                status = BookHighlightStatus.falling;
                        }

                        int currentTime = tickTime - currentValue.TickTime;

                        // The same hold rule as the tick branch applies: an unchanged value keeps
                        // its highlight and first-change time until the limit passes.
                        if (status == BookHighlightStatus.noChange && currentTime < MAX_TIME_AND_SALES_ROWS)
                        {
                            status = currentValue.Highlight;
                            tickTime = currentValue.TickTime;
                        }
                    }

                    e.Value = depthValue;
                    e.GridCell.Tag = new CellInfo() { CurrentValue = depthValue, Highlight = status, TickTime = tickTime };
                }
                else if (rowIndex != 0 || col == DOMColumns.asksOffersWidth || col == DOMColumns.bidsOffersWidth)
                {
                    e.GridCell.Tag = null;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed so that painting the grid continues. In that
                // case the cell may stay blank.
                Logger.Main.Error(ex);
            }
        }
    }
}
