/*
 * Drives two parts of the book control's display from bookView.ChartSource, and both methods
 * return at once when it is null. RefreshOrderGrid clears the order highlight on six cells of
 * every grid row. It then walks the pending orders and marks the cells of the first row whose bid
 * or highlight-column price matches each order's request price. PumpTicks drains queued ticks into
 * the shared bookView.Samples list and trims it to a budget based on the chart's width. It pushes
 * the list to SparkChart only when something changed.
 */
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using GridSettings = beeBook.Resources.beeBook;

namespace beeBook
{
    public partial class ctlBook2 : UserControl
    {
        private void RefreshOrderGrid()
        {
            if (bookView.ChartSource is null)
                return;


            // Each of the two passes is bracketed by an opening call and a finally block, so the
            // closing call runs even if the loop throws. The empty catch discards any exception,
            // so an error stops the pass where it is and is never passed on to the caller.
            GridSettings.BeginPanelUpdate(GridSettings.ControlAccessors.GetPrimaryGrid(bookView.DataGrid, 637, 566), 229, 204);

            try
            {

                // Clearing pass: each row gets its highlight turned off on the Bid, Price, Symbol,
                // Highlight, Ask and Volume cells. This means marks for orders that are no longer
                // pending do not carry over into the marking pass.
                foreach (GridRow row in GridSettings.GetRows(GridSettings.ControlAccessors.GetPrimaryGrid(bookView.DataGrid, 23, 92), 'Ɠ', 469))
                {
                    if (row == null)
                        continue;

                    // A cell that is not a PriceGridCell fails the pattern and is left untouched.
                    if (GridSettings.GetCellForColumn(ButtonStyle.GetRowCells(row, '\u001B', 89), BidColumn, 378, 'Ă') is PriceGridCell cell)
                        ButtonStyle.ControlHelpers.SetPriceGridHighlight(cell, false, '̒', 773);

                    if (GridSettings.GetCellForColumn(ButtonStyle.GetRowCells(row, 'Λ', 985), PriceColumn, 467, 'ƫ') is PriceGridCell cell2)
                        ButtonStyle.ControlHelpers.SetPriceGridHighlight(cell2, false, '˅', 722);

                    if (GridSettings.GetCellForColumn(ButtonStyle.GetRowCells(row, '%', 103), bookView.SymbolColumn, 561, 'ɉ') is PriceGridCell cell3)
                        ButtonStyle.ControlHelpers.SetPriceGridHighlight(cell3, false, 'Ŵ', 355);

                    if (GridSettings.GetCellForColumn(ButtonStyle.GetRowCells(row, 'Æ', 132), HighlightColumn, 922, 'Ϣ') is PriceGridCell cell4)
                        ButtonStyle.ControlHelpers.SetPriceGridHighlight(cell4, false, 'ϙ', 974);

                    if (GridSettings.GetCellForColumn(ButtonStyle.GetRowCells(row, '¹', 251), bookView.AskColumn, 931, 'ϛ') is PriceGridCell cell5)
                        ButtonStyle.ControlHelpers.SetPriceGridHighlight(cell5, false, 'ʠ', 695);

                    if (GridSettings.GetCellForColumn(ButtonStyle.GetRowCells(row, 'Ϝ', 926), bookView.VolumeColumn, 970, 'β') is PriceGridCell cell6)
                        ButtonStyle.ControlHelpers.SetPriceGridHighlight(cell6, false, '˔', 707);

                }
            }

            catch { }

            finally
            {
                GridSettings.ControlAccessors.ResetGridPanel(GridSettings.ControlAccessors.GetPrimaryGrid(bookView.DataGrid, 873, 802), 944, 970);
            }

            // The marking pass is closed by EndDataUpdate on PrimaryGrid, not by the
            // ResetGridPanel call used after the clearing pass.
            GridSettings.BeginPanelUpdate(GridSettings.ControlAccessors.GetPrimaryGrid(bookView.DataGrid, 862, 789), 337, 376);

            try
            {
                List<RealMarketOrder> pendingOrders = bookView.ChartSource?.GetPendingOrders();

                // A null or empty order list marks nothing, which leaves the grid fully cleared.
                if (pendingOrders is List<RealMarketOrder>)
                    if (pendingOrders.Count >= 1)
                    {
                        foreach (RealMarketOrder order in pendingOrders)
                        {
                            if (order is RealMarketOrder)
                            {
                                // An order marks nothing when its request price is not a double or
                                // when the chart source rejects that price.
                                if (!(order.GetRequestPrice() is double requestPrice)) continue;
                                if (!bookView.ChartSource.IsValidPrice(requestPrice)) continue;

                                foreach (GridRow row in GridSettings.GetRows(GridSettings.ControlAccessors.GetPrimaryGrid(bookView.DataGrid, 669, 726), 'Ͼ', 952))
                                {
                                    if (row == null) continue;

                                    object readyValue = GridSettings.GetCellValue(
                                    GridSettings.GetCellForColumn(ButtonStyle.GetRowCells(row, '÷', 181), BidColumn, 124, '\u0004'), 544, 577);
                                    // Prices match within 1e-07 to absorb floating-point noise.
                                    // For example, a request price of 101.25 matches a bid of
                                    // 101.25000001, since the difference of 1e-08 is under the
                                    // tolerance. A cell value that is not a boxed double throws on
                                    // the cast, and the catch then ends the whole marking pass.
                                    if (readyValue != null && ButtonStyle.AssemblyResolver.GetAbsoluteValue(requestPrice - (double)readyValue, 324, 'Ď') < 1e-07)
                                    {
                                        if (GridSettings.GetCellForColumn(ButtonStyle.GetRowCells(row, 'Ǹ', 442), BidColumn, 772, 'ͼ') is PriceGridCell gcRC && gcRC != null)
                                        {

                                            // The highlight flag is set and the cell's value is
                                            // then written back unchanged. The Price and Symbol
                                            // cells below follow the same steps.
                                            ButtonStyle.ControlHelpers.SetPriceGridHighlight(gcRC, true, '̥', 818);
                                            object bidValue = GridSettings.GetCellValue(gcRC, 954, 987);

                                            ButtonStyle.ControlHelpers.SetGridCellValue(gcRC, bidValue, 'ʎ', 764);
                                        }


                                        if (GridSettings.GetCellForColumn(ButtonStyle.GetRowCells(row, '͇', 773), PriceColumn, 667, 'ˣ') is PriceGridCell gcOC && gcOC != null)
                                        {

                                            ButtonStyle.ControlHelpers.SetPriceGridHighlight(gcOC, true, 'ɴ', 611);
                                            object priceValue = GridSettings.GetCellValue(gcOC, 348, 317);

                                            ButtonStyle.ControlHelpers.SetGridCellValue(gcOC, priceValue, 'ή', 988);
                                        }


                                        // The Symbol cell is handled directly through its
                                        // HighlightOrders property and Value, not through the
                                        // helpers used for the Bid and Price cells.
                                        if ((row as GridRow).Cells[bookView.SymbolColumn] is PriceGridCell symbolCell && symbolCell != null)
                                        {
                                            symbolCell.HighlightOrders = true;
                                            object symbolValue = symbolCell.Value;
                                            symbolCell.Value = symbolValue;
                                        }

                                        // Only the first row whose bid matches is marked for this
                                        // order. That row's highlight-column test is skipped, so a
                                        // bid match takes priority over a highlight-column match.
                                        break;
                                    }

                                    // If the bid does not match, the Highlight column value is
                                    // tested with the same tolerance. A match marks the Highlight,
                                    // Ask and Volume cells instead.
                                    object highlightValue = row.Cells[HighlightColumn].Value;
                                    if (highlightValue != null && Math.Abs(requestPrice - (double)highlightValue) < 1e-07)
                                    {
                                        if ((row).Cells[HighlightColumn] is PriceGridCell gcB && gcB != null)
                                        {
                                            gcB.HighlightOrders = true;
                                            object bValue = gcB.Value;
                                            gcB.Value = bValue;
                                        }


                                        if ((row as GridRow).Cells[bookView.AskColumn] is PriceGridCell gcA && gcA != null)
                                        {
                                            gcA.HighlightOrders = true;
                                            object askValue = gcA.Value;
                                            gcA.Value = askValue;
                                        }


                                        if ((row as GridRow).Cells[bookView.VolumeColumn] is PriceGridCell gcE && gcE != null)
                                        {
                                            gcE.HighlightOrders = true;
                                            object volumeValue = gcE.Value;
                                            gcE.Value = volumeValue;
                                        }

                                        // This also stops the row scan at the first
                                        // highlight-column match.
                                        break;
                                    }
                                }
                            }
                        }
                    }
            }

            catch { }

            finally
            {
                bookView.DataGrid.PrimaryGrid.EndDataUpdate();
            }


        }

        /// <summary>
        /// Moves ticks from PendingTicks into bookView.Samples and keeps the spark chart in step
        /// with them.
        /// </summary>
        private void PumpTicks()
        {
            if (bookView.ChartSource == null)
            {
                return;
            }
            bool changed = false;
            // The loop runs until the queue reports empty. A failed dequeue yields null and is
            // skipped, and ticks whose price the source rejects are dropped without being added.
            while (PendingTicks.Count > 0)
            {
                Tick tick = PendingTicks.TryDequeue(out Tick dequeued) ? dequeued : null;
                if (tick != null && bookView.ChartSource.IsValidPrice(tick.Price))
                {
                    bookView.Samples.Add(tick.Price);
                    changed = true;
                }
            }
            Size chartSize = ButtonStyle.ControlHelpers.GetControlClientSize(SparkChart, 46, 10);
            // The point budget starts from half of the client width less 16 pixels and is then
            // passed through SelectBound. For example, a width of 216 gives (216 - 16) / 2 = 100
            // before SelectBound. Math.Max keeps the budget at zero or above, so the trim loop
            // always ends.
            int maxPoints = Math.Max(0, ButtonStyle.SelectBound((ButtonStyle.AssemblyResolver.GetSizeWidth(ref chartSize, 646, 676) - 16) / 2, 200, 200, 178));
            while (bookView.Samples.Count > maxPoints)
            {
                // Removing at index 0 discards the oldest samples first, so the chart keeps the
                // most recent prices.
                bookView.Samples.RemoveAt(0);
                changed = true;
            }
            // When no tick was added and nothing was trimmed, the chart is not reassigned or
            // redrawn.
            if (!changed)
            {
                return;
            }
            // The chart is given the same Samples list and then invalidated so it redraws with the
            // new points.
            SparkChart.DataPoints = bookView.Samples;
            SparkChart.InvalidateChart(false);
        }
    }
}
