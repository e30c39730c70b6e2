/*
 * Refreshes the depth-of-market grid from the current market depth, filling a row for each bid and
 * ask level through FillDepthRow and blanking absent levels through ClearDepthRow. The level keyed
 * 0 on each side supplies the askPrice2 and askPrice values and raises flags. Only when no flag is
 * raised are the four cells of the first grid row refreshed from askPrice, askPrice2, AskPrice and
 * SafeProgress. All writes sit between BeginDataUpdate and EndDataUpdate, and every pass past the
 * chart-source check ends by calling ctlBook2_ThresholdChaged.
 */
using calneVo;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace beeBook
{
    public partial class ctlBook2 : UserControl
    {
        private void UpdateDepthGrid(List<Tick> e)
        {
            // With no chart source nothing is touched, not even BeginDataUpdate, so this early
            // return needs no matching EndDataUpdate.
            if (bookView.ChartSource == null) return;

            bool gotAsk = false;
            bool gotBid = false;
            bool recenter = false;

            // Suspends grid refresh; the finally block at the end pairs this with EndDataUpdate on
            // every path from here on.
            bookView.DataGrid.PrimaryGrid.BeginDataUpdate();

            // When marketDepth has no value, book stays null and both level loops are skipped, so
            // existing rows keep their contents, while the first-row refresh below still runs
            // because every flag stays false.
            var book = marketDepth == null ? null : new MarketDepth(marketDepth.Value);
            if (book is MarketDepth)
            {
                try
                {
                    #region BID

                    if (book.BidOrders != null)
                    {
                        foreach (var item in book.BidOrders)
                        {
                            var price = item.Key;
                            var depth = item.Value;

                            // A null level is neither filled nor, because its key is still
                            // present, cleared by the loop below, so its row keeps whatever it
                            // showed before.
                            if (depth == null)
                                continue;

                            FillDepthRow(depth, price, MarketDepthSide.Bid);

                            #region DOM

                            // Key 0 is the one level that also drives the top-of-book values and
                            // the flags.
                            if (price == 0)
                            {
                                if (!double.IsNaN(depth.Price))
                                {
                                    gotBid = true;

                                    // askPrice2 is written only while tickQueue holds nothing;
                                    // otherwise gotBid is still set but the value is left alone.
                                    if (tickQueue.IsEmpty)
                                    {
                                        askPrice2.Value = depth.Price;
                                    }
                                }

                                // A positive price is never NaN, so recenter only becomes true
                                // together with gotBid here or gotAsk below.
                                if (depth.Price > 0)
                                {
                                    recenter = true;
                                }
                            }

                            #endregion
                        }
                    }

                    #endregion

                    #region ASK

                    if (book.AskOrders != null)
                    {
                        foreach (var item in book.AskOrders)
                        {
                            var price = item.Key;
                            var depth = item.Value;

                            if (depth == null)
                                continue;

                            FillDepthRow(depth, price, MarketDepthSide.Ask);

                            #region DOM

                            // Same handling as the bid side, but the key-0 ask price goes to
                            // askPrice.
                            if (price == 0)
                            {
                                if (!double.IsNaN(depth.Price))
                                {
                                    gotAsk = true;

                                    if (tickQueue.IsEmpty)
                                    {
                                        askPrice.Value = depth.Price;
                                    }
                                }

                                if (depth.Price > 0)
                                {
                                    recenter = true;
                                }
                            }

                            #endregion
                        }
                    }

                    #endregion

                    // Keys 1 to PointCount-1 are checked; with PointCount 5 that is keys 1, 2, 3
                    // and 4, and key 0 is never cleared here.
                    for (int pr = 1; pr < bookView.PointCount; pr++)
                    {
                        // A null dictionary counts as every key missing, so all rows of that side
                        // are blanked.
                        bool askMissing = book.AskOrders == null || !book.AskOrders.ContainsKey(pr);
                        bool bidMissing = book.BidOrders == null || !book.BidOrders.ContainsKey(pr);

                        if (askMissing)
                            ClearDepthRow(pr, MarketDepthSide.Ask);

                        if (bidMissing)
                            ClearDepthRow(pr, MarketDepthSide.Bid);
                    }
                }
                catch (Exception ex)
                {
                    // An error here is logged and the flags keep whatever they held when it was
                    // thrown; the first-row step still runs.
                    Logger.Main.Error(ex);
                }
            }

            try
            {
                // As recenter only rises with gotBid or gotAsk, this runs exactly when neither
                // side gave a non-NaN key-0 price, which includes a null book.
                if (!gotAsk && !gotBid && !recenter)
                {
                    GridRow row = bookView.DataGrid.PrimaryGrid.Rows[0] as GridRow;

                    if (row != null)
                    {
                        GridCell highlightCell = row.Cells[HighlightColumn] as GridCell;
                        GridCell bidCell = row.Cells[BidColumn] as GridCell;
                        GridCell askCell = row.Cells[bookView.AskColumn] as GridCell;
                        GridCell priceCell = row.Cells[PriceColumn] as GridCell;

                        // All four cells must resolve, or none of them is updated.
                        if (highlightCell != null && bidCell != null && askCell != null && priceCell != null)
                        {
                            double highlightValue = askPrice.Value;
                            double bidValue = askPrice2.Value;
                            double askValue = AskPrice.Value;
                            double priceValue = bookView.SafeProgress.Value;

                            if (bookView.ChartSource.IsValidPrice(highlightValue))
                            {
                                // Each cell has its own try, so a failed conversion or write on
                                // one still lets the others be tried.
                                try
                                {
                                    double _current = double.NaN;

                                    if (highlightCell.Value == null)
                                        _current = double.NaN;
                                    else
                                        _current = highlightCell.Value.ConvertToDouble();

                                    // Writes only on change: a cell holding 101.25 with a new
                                    // value of 101.25 gives a difference of 0 and is left alone,
                                    // 101.5 is written, and a null or NaN cell is always written.
                                    if (double.IsNaN(_current) || Math.Abs(_current - highlightValue) > double.Epsilon)
                                    {
                                        highlightCell.Value = highlightValue;
                                    }
                                }
                                catch { }
                            }

                            if (bookView.ChartSource.IsValidPrice(bidValue))
                            {
                                try
                                {
                                    double _bestBid = double.NaN;

                                    if (bidCell.Value == null)
                                        _bestBid = double.NaN;
                                    else
                                        _bestBid = bidCell.Value.ConvertToDouble();

                                    if (double.IsNaN(_bestBid) || Math.Abs(_bestBid - bidValue) > double.Epsilon)
                                    {
                                        bidCell.Value = bidValue;
                                    }
                                }
                                catch { }
                            }

                            // The ask value is checked with the IsValidPrice extension rather than
                            // the chart source's method.
                            if (askValue.IsValidPrice())
                            {
                                try
                                {
                                    double _bestAsk = double.NaN;

                                    if (askCell.Value == null)
                                        _bestAsk = double.NaN;
                                    else
                                        _bestAsk = askCell.Value.ConvertToDouble();

                                    if (double.IsNaN(_bestAsk) || Math.Abs(_bestAsk - askValue) > double.Epsilon)
                                    {
                                        askCell.Value = askValue;
                                    }
                                }
                                catch { }
                            }

                            // Only a positive value is written; 0, negatives and NaN leave the
                            // cell as it is.
                            if (priceValue > 0)
                            {
                                try
                                {
                                    double _last = double.NaN;

                                    if (priceCell.Value == null)
                                        _last = double.NaN;
                                    else
                                        _last = priceCell.Value.ConvertToDouble();

                                    if (double.IsNaN(_last) || Math.Abs(_last - priceValue) > double.Epsilon)
                                    {
                                        priceCell.Value = priceValue;
                                    }
                                }
                                catch { }
                            }
                        }
                    }
                }

                // Runs after the first-row values are set, but is skipped if anything earlier in
                // this try throws.
                ResetRowHighlights();
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
            finally
            {
                // Called with a null sender and empty arguments before EndDataUpdate, so any grid
                // changes it makes are batched with the rest.
                ctlBook2_ThresholdChaged(null, EventArgs.Empty);
                bookView.DataGrid.PrimaryGrid.EndDataUpdate();
            }
        }
    }
}
