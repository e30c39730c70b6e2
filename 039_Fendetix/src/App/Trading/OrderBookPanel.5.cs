/*
 * Supplies the order book grid's cell values on demand. Each cell's row tag gives a depth level
 * and its column tag gives a book column. The top row's prices and sizes come from the current
 * tick, while other values come from the market depth. Each value shown is written back into the
 * cell tag with an up/down highlight and a timestamp, so the next request for that cell can
 * compare against it and keep a recent highlight alive.
 */
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using System;

namespace App.Trading
{
    internal sealed partial class OrderBookPanel : CtlBaseBook
    {
        #region [Grid]
        /// <summary>
        /// The grid calls this for each cell it draws. The value is reset to null first, so any
        /// early return leaves the cell blank.
        /// </summary>
        private void HandleGetCellValue(object sender, GridGetCellValueEventArgs e) {
            if (e == null) return;

            e.Value = null;
            if (e.GridCell == null) return;

            // This is read before either block writes a new tag, so it still holds the cell's
            // previous value and highlight for both comparisons below.
            CtlBaseBook.CellInfo ci = e.GridCell.Tag as CtlBaseBook.CellInfo;

            try {
                if (e.GridCell.GridRow == null || e.GridCell.GridColumn == null) return;
                if (e.GridCell.GridRow.Tag == null || e.GridCell.GridColumn.Tag == null) return;

                int kNo = -1;
                CtlBaseBook.DOMColumns kcn = CtlBaseBook.DOMColumns.NotReady;

                // Tags of an unexpected type make the cast throw, and the cell then stays blank
                // instead of logging an error.
                try {
                    kNo = (int)e.GridCell.GridRow.Tag;
                    kcn = (CtlBaseBook.DOMColumns)e.GridCell.GridColumn.Tag;
                } catch { return; }

                // Levels from 0 through DepthLevels inclusive are accepted. Level 0 is the top
                // row.
                if (kNo < 0 || kNo > DepthLevels) return;
                if (kcn == CtlBaseBook.DOMColumns.NotReady) return;

                int tm = Environment.TickCount;
                double v;
                CtlBaseBook.BookHighlightStatus hs;

                // Top row: values of the current tick
                if (kNo == 0 && SelectionLock.Value.CurrentTick is Tick t) {
                    v = Double.NaN;
                    switch (kcn) {
                        case CtlBaseBook.DOMColumns.AskPrice:
                            v = t.Ask;
                            break;
                        case CtlBaseBook.DOMColumns.AskSize:
                            v = t.AskSize;
                            // With the checkbox checked, sizes are converted by ToBaseAmount and
                            // rounded to 4 decimals, so 12.345678 would show as 12.3457.
                            if (BookData.ConfirmCheckBox.Checked) v = Math.Round(ToBaseAmount(v), 4);
                            break;
                        case CtlBaseBook.DOMColumns.BidPrice:
                            v = t.Bid;
                            break;
                        case CtlBaseBook.DOMColumns.BidSize:
                            v = t.BidSize;
                            if (BookData.ConfirmCheckBox.Checked) v = Math.Round(ToBaseAmount(v), 4);
                            break;
                    }

                    if (calneVo.Extensions.IsValidPrice(v)) {
                        hs = CtlBaseBook.BookHighlightStatus.No;
                        if (ci != null) {
                            double cv = ci.CurrentValue;
                            if (calneVo.Extensions.IsValidPrice(cv)) {
                                if (v > cv) hs = CtlBaseBook.BookHighlightStatus.Up;
                                else if (v < cv) hs = CtlBaseBook.BookHighlightStatus.Down;
                            }
                            // An unchanged value keeps the old highlight and its old timestamp for
                            // up to 100 ms. For example, a rise from 1.2345 to 1.2350 marks Up,
                            // and repeats of 1.2350 keep Up until 100 ms after that rise.
                            if (hs == CtlBaseBook.BookHighlightStatus.No && tm - ci.TickTime < 100) {
                                hs = ci.Highlight;
                                tm = ci.TickTime;
                            }
                        }
                        e.Value = v;
                        e.GridCell.Tag = new CtlBaseBook.CellInfo() { CurrentValue = v, Highlight = hs, TickTime = tm };
                    }
                }

                // Depth levels
                MarketDepth md = Depth;
                // Without depth data, the top row keeps any tick value set above.
                if (md == null) return;

                MarketDepthItem ask, bid;
                if (!md.AskOrders.TryGetValue(kNo, out ask)) ask = null;
                if (!md.BidOrders.TryGetValue(kNo, out bid)) bid = null;

                v = Double.NaN;
                switch (kcn) {
                    case CtlBaseBook.DOMColumns.AskPrice:
                        // Top-row prices and sizes come from the tick, so depth is skipped for
                        // them. Order counts have no tick source, so they come from depth on every
                        // row, including the top row.
                        if (ask != null && kNo != 0) v = ask.Price;
                        break;
                    case CtlBaseBook.DOMColumns.AskOrders:
                        if (ask != null) v = ask.Offers;
                        break;
                    case CtlBaseBook.DOMColumns.AskSize:
                        if (ask != null && kNo != 0) {
                            v = ask.Size;
                            if (BookData.ConfirmCheckBox.Checked) v = Math.Round(ToBaseAmount(v), 4);
                        }
                        break;
                    case CtlBaseBook.DOMColumns.BidPrice:
                        if (bid != null && kNo != 0) v = bid.Price;
                        break;
                    case CtlBaseBook.DOMColumns.BidOrders:
                        if (bid != null) v = bid.Offers;
                        break;
                    case CtlBaseBook.DOMColumns.BidSize:
                        if (bid != null && kNo != 0) {
                            v = bid.Size;
                            if (BookData.ConfirmCheckBox.Checked) v = Math.Round(ToBaseAmount(v), 4);
                        }
                        break;
                }

                // This uses the same highlight rule as the tick block, checked against the
                // previous tag.
                if (calneVo.Extensions.IsValidPrice(v)) {
                    hs = CtlBaseBook.BookHighlightStatus.No;
                    if (ci != null) {
                        double cv = ci.CurrentValue;
                        if (calneVo.Extensions.IsValidPrice(cv)) {
                            if (v > cv) hs = CtlBaseBook.BookHighlightStatus.Up;
                            else if (v < cv) hs = CtlBaseBook.BookHighlightStatus.Down;
                        }
                        if (hs == CtlBaseBook.BookHighlightStatus.No && tm - ci.TickTime < 100) {
                            hs = ci.Highlight;
                            tm = ci.TickTime;
                        }
                    }
                    e.Value = v;
                    e.GridCell.Tag = new CtlBaseBook.CellInfo() { CurrentValue = v, Highlight = hs, TickTime = tm };
                } else if (kNo != 0) {
                    e.GridCell.Tag = null;
                } else if (kcn == CtlBaseBook.DOMColumns.AskOrders || kcn == CtlBaseBook.DOMColumns.BidOrders) {
                    e.GridCell.Tag = null;
                }
            } catch (Exception ex) { zalneBex.Logger.Main.Error(ex); }
        }
        #endregion [Grid]
    }
}
