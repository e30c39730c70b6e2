/*
 * Supplies the value of each depth-of-market grid cell when the grid asks for it, and stores a
 * CellInfo in the cell's Tag holding the value, an up/down highlight and the tick time when that
 * highlight began. Row 0 is filled first from the selected symbol's latest Tick and then from the
 * shared m_marketDepth snapshot. Deeper rows come only from that snapshot, looked up by row
 * offset. The stored CellInfo is read back on the next call to compare old against new, so each
 * cell's Tag carries state between calls. Rows must be tagged with an int offset and columns with
 * a DOMColumns value.
 */
#region

using calneVo;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using System;

#endregion

namespace Fendetix
{
    public partial class CtlOptionDOM : CtlBaseBook
        {
            /// <summary>
            /// If the row, column or data can't be resolved, e.Value stays null, so the cell shows
            /// empty rather than a stale number.
            /// </summary>
            private void OnGridGetCellValue(object sender,
                                            GridGetCellValueEventArgs e)
            {
                if (e is null)
                {
                    return;
                }

                // Cleared before any of the early returns, so every exit that sets nothing yields
                // an empty cell.
                e.Value = null;
                if (e.GridCell is null)
                {
                    return;
                }

                // The previous CellInfo is captured once, before either block below replaces the
                // Tag, and both comparisons use this earlier state. It is null for a new cell or
                // after the Tag was cleared.
                CellInfo cell = e.GridCell.Tag as CellInfo;

                try
                {
                    if (e.GridCell.GridRow is null ||
                        e.GridCell.GridColumn is null ||
                        e.GridCell.GridRow.Tag is null ||
                        e.GridCell.GridColumn.Tag is null)
                    {
                        return;
                    }

                    int eOffset = -1;
                    DOMColumns col = DOMColumns.None;
                    // A Tag of the wrong type makes the unboxing cast throw. That case is treated
                    // as an unconfigured cell and skipped silently instead of being logged.
                    try
                    {
                        eOffset = (int)e.GridCell.GridRow.Tag;
                        col = (DOMColumns)e.GridCell.GridColumn.Tag;
                    }
                    catch
                    {
                        return;
                    }

                    // Valid offsets run from 0 to m_levels inclusive, so with m_levels at 10 there
                    // are 11 usable rows.
                    if (eOffset < 0 || eOffset > m_levels || col == DOMColumns.None)
                    {
                        return;
                    }

                    // Ages are counted in milliseconds of Environment.TickCount, the clock the
                    // cell style handler compares against; the subtraction stays correct across
                    // the TickCount wraparound because int arithmetic wraps too.
                    int tickTime = Environment.TickCount;

                    // Row 0 shows the top of the book from the tick. Only the four price and size
                    // columns get a value here. Any other column stays NaN, fails the validity
                    // check and leaves the Tag untouched.
                    if (eOffset == 0 && m_symbolSelection.Value.Tick is Tick tickItem)
                    {
                        double m_newValue = double.NaN;
                        switch (col)
                        {
                            case DOMColumns.AskPrice:
                                m_newValue = tickItem.Ask;
                                // When ShowOffersCheck is checked, the price goes through
                                // ScaleBidPrice and is rounded to two decimals. The ask price uses
                                // the same ScaleBidPrice call as the bid.
                                if (ShowOffersCheck.Checked)
                                {
                                    m_newValue = Math.Round(ScaleBidPrice(m_newValue), 2);
                                }

                                break;
                            case DOMColumns.AskSize:
                                m_newValue = tickItem.AskSize;
                                break;
                            case DOMColumns.BidPrice:
                                m_newValue = tickItem.Bid;
                                if (ShowOffersCheck.Checked)
                                {
                                    m_newValue = Math.Round(ScaleBidPrice(m_newValue), 2);
                                }

                                break;
                            case DOMColumns.BidSize:
                                m_newValue = tickItem.BidSize;
                                break;
                        }

                        // For example, an old value of 100.50 and a new one of 100.75 give Up with
                        // the current tick time. A later unchanged 100.75 keeps Up and that
                        // earlier time until the age check fails, and then the highlight drops to
                        // None.
                        if (m_newValue.IsValidPrice())
                        {
                            BookHighlightStatus m_highlight = BookHighlightStatus.None;
                            if (cell != null)
                            {
                                double m_oldValue = cell.CurrentValue;
                                if (m_oldValue.IsValidPrice())
                                {
                                    if (m_newValue > m_oldValue)
                                    {
                                        m_highlight = BookHighlightStatus.Up;
                                    }
                                    else if (m_newValue < m_oldValue)
                                    {
                                        m_highlight = BookHighlightStatus.Down;
                                    }
                                }

                                // If the value did not change and the last change is recent
                                // enough, keep the earlier highlight and its start time. Keeping
                                // the start time stops a steady value from resetting the clock, so
                                // the highlight ends once age reaches MAX_TIME_AND_SALES_ROWS
                                // milliseconds.
                                int age = tickTime - cell.TickTime;
                                if (m_highlight == BookHighlightStatus.None &&
                                    age < MAX_TIME_AND_SALES_ROWS)
                                {
                                    m_highlight = cell.Highlight;
                                    tickTime = cell.TickTime;
                                }
                            }

                            e.Value = m_newValue;
                            // A new CellInfo replaces the Tag on every valid value rather than
                            // changing the old object, so the snapshot captured in cell above is
                            // never altered.
                            e.GridCell.Tag = new CellInfo
                            {
                                CurrentValue = m_newValue,
                                Highlight    = m_highlight,
                                TickTime     = tickTime
                            };
                        }
                    }

                    // Copied to a local once, so the null check and both lookups below work on the
                    // same snapshot object.
                    MarketDepth marketDepth = m_marketDepth;
                    if (marketDepth is null)
                    {
                        return;
                    }

                    // A missing level leaves offers null, which keeps that side's columns at NaN
                    // below; the bid lookup works the same way.
                    if (!marketDepth.AskOrders.TryGetValue(eOffset, out MarketDepthItem offers))
                    {
                        offers = null;
                    }

                    if (!marketDepth.BidOrders.TryGetValue(eOffset, out MarketDepthItem bids))
                    {
                        bids = null;
                    }

                    double depthValue = double.NaN;
                    switch (col)
                    {
                        case DOMColumns.AskSize:
                            // Row 0 prices and sizes come from the tick block above, so the depth
                            // book fills them only for deeper rows. The offers-count columns have
                            // no such guard and take their value from the book at row 0 as well.
                            if (offers != null && eOffset != 0)
                            {
                                depthValue = offers.Size;
                            }

                            break;
                        case DOMColumns.AskOffers:
                            if (offers != null)
                            {
                                depthValue = offers.Offers;
                            }

                            break;
                        case DOMColumns.AskPrice:
                            if (offers != null && eOffset != 0)
                            {
                                depthValue = offers.Price;
                                if (ShowOffersCheck.Checked)
                                {
                                    depthValue = Math.Round(ScaleBidPrice(depthValue), 2);
                                }
                            }

                            break;
                        case DOMColumns.BidPrice:
                            if (bids != null && eOffset != 0)
                            {
                                depthValue = bids.Price;
                                if (ShowOffersCheck.Checked)
                                {
                                    depthValue = Math.Round(ScaleBidPrice(depthValue), 2);
                                }
                            }

                            break;
                        case DOMColumns.BidOffers:
                            if (bids != null)
                            {
                                depthValue = bids.Offers;
                            }

                            break;
                        case DOMColumns.BidSize:
                            if (bids != null && eOffset != 0)
                            {
                                depthValue = bids.Size;
                            }

                            break;
                    }

                    // Same highlight rule as the tick block, again comparing against the Tag
                    // captured at the start rather than anything the tick block just stored.
                    if (depthValue.IsValidPrice())
                    {
                        BookHighlightStatus m_highlight = BookHighlightStatus.None;
                        if (cell != null)
                        {
                            double m_oldValue = cell.CurrentValue;
                            if (m_oldValue.IsValidPrice())
                            {
                                if (depthValue > m_oldValue)
                                {
                                    m_highlight = BookHighlightStatus.Up;
                                }
                                else if (depthValue < m_oldValue)
                                {
                                    m_highlight = BookHighlightStatus.Down;
                                }
                            }

                            int age = tickTime - cell.TickTime;
                            if (m_highlight == BookHighlightStatus.None &&
                                age < MAX_TIME_AND_SALES_ROWS)
                            {
                                m_highlight = cell.Highlight;
                                tickTime = cell.TickTime;
                            }
                        }

                        e.Value = depthValue;
                        e.GridCell.Tag = new CellInfo
                        {
                            CurrentValue = depthValue,
                            Highlight    = m_highlight,
                            TickTime     = tickTime
                        };
                    }
                    else if (eOffset != 0 ||
                             col == DOMColumns.AskOffers ||
                             col == DOMColumns.BidOffers)
                    {
                        // Reached for deeper rows with no valid value and for row 0 offers
                        // columns. Clearing the Tag drops the stored highlight, so a value that
                        // comes back starts with no comparison and no highlight. At row 0 the
                        // price and size columns skip this branch and keep what the tick block
                        // stored.
                        e.GridCell.Tag = null;
                    }
                }
                catch (Exception ex)
                {
                    // Anything thrown after the Tag casts is logged and swallowed, and e.Value
                    // keeps whatever was set before the throw.
                    Logger.Main.Error(ex);
                }
            }
        }
}
