/*
 * Supplies the values and display text for the cells of a depth-of-market grid. The value handler
 * reads each cell's level from its row tag and its column kind from its column tag. Level 0 takes
 * price and size from the symbol's current tick, and deeper levels come from the market depth
 * book. For each value it stores a CellInfo in the cell tag holding the value, an up or down
 * highlight and a tick time. The formatted-value handler reads that stored CellInfo back, so it
 * shows text only for cells the value handler has already filled.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using beeSettings;

namespace beeBook
{
    public partial class ctlBook : CtlBaseBook
    {
        #region ** event handlers
        private void OnGetBookCellValue(object e, GridGetCellValueEventArgs m)
        {
            if (m is null) return;
            // The value is cleared first so that every early return below leaves the cell blank.
            m.Value = null;

            if (m.GridCell == null)
                return;

            // The previous CellInfo is captured before the tag is overwritten, so CreateCellInfo
            // can compare the new value against it.
            var v = m.GridCell.Tag as CellInfo;

            try {
                if (m.GridCell.GridRow == null || m.GridCell.GridColumn == null
                    || m.GridCell.GridRow.Tag == null || m.GridCell.GridColumn.Tag == null)
                    return;

                var cr = -1;
                DOMColumns domColumn = DOMColumns.NONE;

                // These casts throw if a tag holds another type, and such a cell is left blank.
                try {
                    cr = (int)m.GridCell.GridRow.Tag;
                    domColumn = (DOMColumns)m.GridCell.GridColumn.Tag;
                } catch { return; }

                // Valid levels run from 0 to m_levels inclusive.
                if (cr < 0 || cr > m_levels || domColumn == DOMColumns.NONE)
                    return;

                var tickTime = Environment.TickCount;

                // A tick has no offer counts, so the offers columns stay NaN in this branch.
                if (cr == 0) {
                    var t = m_symbolSelection.Value.CurrentTick;
                    if (t is Tick tick) {
                        double p = Double.NaN;
                        switch (domColumn) {
                        case DOMColumns.ASK_QTY:
                            p = tick.AskSize;
                            break;
                        case DOMColumns.ASK:
                            p = tick.AskPrice;
                            break;
                        case DOMColumns.BID:
                            p = tick.BidPrice;
                            break;
                        case DOMColumns.BID_QTY:
                            p = tick.BidSize;
                            break;
                        }

                        if (p.IsValidPrice()) {
                            m.Value = p;
                            m.GridCell.Tag = CreateCellInfo(p, v, tickTime);
                        }
                    }
                }

                // This also runs for level 0, but price and size are guarded by cr != 0, so level
                // 0 gets only offer counts from the depth book and keeps its tick values.
                if (m_marketDepth is MarketDepth depth) {
                    depth.AskOrders.TryGetValue(cr, out var ask);
                    depth.BidOrders.TryGetValue(cr, out var bid);

                    double p = Double.NaN;
                    switch (domColumn) {
                    case DOMColumns.ASK_QTY:
                        if (ask != null && cr != 0) p = ask.Size;
                        break;
                    case DOMColumns.ASK_OFFERS:
                        if (ask != null) p = ask.Offers;
                        break;
                    case DOMColumns.ASK:
                        if (ask != null && cr != 0) p = ask.Price;
                        break;
                    case DOMColumns.BID:
                        if (bid != null && cr != 0) p = bid.Price;
                        break;
                    case DOMColumns.BID_OFFERS:
                        if (bid != null) p = bid.Offers;
                        break;
                    case DOMColumns.BID_QTY:
                        if (bid != null && cr != 0) p = bid.Size;
                        break;
                    }

                    if (p.IsValidPrice()) {
                        m.Value = p;
                        m.GridCell.Tag = CreateCellInfo(p, v, tickTime);
                    } else if (cr != 0 || domColumn == DOMColumns.ASK_OFFERS || domColumn == DOMColumns.BID_OFFERS) {
                        m.GridCell.Tag = null;
                    }
                }
            } catch (Exception ex) { zalneBex.Logger.Main.Error(ex); }
        }

        /// <summary>
        /// The highlight is Positive when p rises above the previous valid value, Negative when it
        /// falls, and otherwise Neutral.
        /// </summary>
        private static CellInfo CreateCellInfo(double p, CellInfo previous, int tickTime)
        {
            var hg = BookHighlightStatus.Neutral;
            var time = tickTime;

            if (previous != null) {
                if (previous.CurrentValue.IsValidPrice()) {
                    if (p > previous.CurrentValue)
                        hg = BookHighlightStatus.Positive;
                    else if (p < previous.CurrentValue)
                        hg = BookHighlightStatus.Negative;
                }

                // An unchanged value inherits the previous highlight and time while less than
                // MAX_TIME_AND_SALES_ROWS ticks have passed since that time. For example, 10.5
                // after a rise to 10.5 stays Positive until that gap is reached, then turns
                // Neutral with the new time.
                if (hg == BookHighlightStatus.Neutral && (tickTime - previous.TickTime) < MAX_TIME_AND_SALES_ROWS) {
                    hg = previous.Highlight;
                    time = previous.TickTime;
                }
            }

            return new CellInfo() { CurrentValue = p, Highlight = hg, TickTime = time };
        }

        private void OnGetBookCellFormattedValue(object e, GridGetCellFormattedValueEventArgs m)
        {
            if (m is null) return;
            if (m.GridCell == null || m.GridCell.GridColumn == null || m.GridCell.GridRow == null) return;

            var v = m.GridCell.Tag as CellInfo;
            // Cells without a CellInfo keep the grid's default text.
            if (v == null) return;

            DOMColumns domColumn = DOMColumns.NONE;
            try { domColumn = (DOMColumns)m.GridCell.GridColumn.Tag; } catch { return; }

            if (domColumn == DOMColumns.NONE) return;

            // The offers columns have no case here, so their text is not set by this handler.
            switch (domColumn) {
            case DOMColumns.ASK:
            case DOMColumns.BID:
                // The cast is made without a check because a CellInfo is only created from a value
                // that passed IsValidPrice.
                m.FormattedValue = FormatPrice((decimal)v.CurrentValue);
                break;
            case DOMColumns.ASK_QTY:
            case DOMColumns.BID_QTY:
                // An empty format string yields the general numeric format, and the invariant
                // culture keeps the decimal separator fixed.
                m.FormattedValue = v.CurrentValue.IsValidPrice()
                    ? v.CurrentValue.ToString("", CultureInfo.InvariantCulture)
                    : string.Empty;
                break;
            }
        }
        #endregion
    }
}
