/*
 * Refreshes the cells of the on-screen watchlist grid rows from each row's RowTag. UpdateRowCells
 * gathers the rows through CollectGridRows and skips any row that is hidden, off screen or not
 * flagged by tag.UpdateUI. For each remaining row it walks the visible cells and picks a value by
 * the column's ColumnId, and per-field UpdateUI flags on the tag decide whether a quote, size,
 * time or volume cell is written. Two locals carried across one row's cells let the Ladder,
 * MarketPressure and LastVolumeDirection cells refresh only after a size or price cell in that row
 * changed. A row with any change is then passed to SubscribeProfitLoss, and the tag's flags are
 * cleared.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;
using DataFeed;
using beeUI;
using System.Drawing;
using lorreRia;
using zalneBex;
using beeChart;
using beeScripts;
using jallaLix;
using calneVo;
using beeBook;
using beeCorrelation;
using System.Collections.Concurrent;
using SymbolManagerConnector2;
using System.Drawing.Imaging;
using System.Globalization;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        /// <summary>
        /// Runs one refresh pass over every collected row. Each row gets its own try block, so a
        /// failure in one row is logged and the loop moves on to the next row.
        /// </summary>
        private void UpdateRowCells()
        {
            // CollectGridRows fills this list by reference, passing null as its first argument,
            // and the loop below works only on what it returns.
            List<GridRow> rows = new List<GridRow>();
            CollectGridRows(null, ref rows);

            foreach (GridRow row in rows)
            {
                // This test is false for a null entry, so null entries in the list are skipped.
                if (!(row is GridRow))
                    continue;

                RowTag tag = row.Tag as RowTag;
                if (!(tag is RowTag))
                    continue;

                // Rows skipped here or by the two visibility checks below never reach the finally
                // block, so this method leaves their UpdateUI flags set for a later pass.
                if (!tag.UpdateUI.Value)
                    continue;

                if (!row.Visible)
                    continue;

                if (!row.IsOnScreen)
                    continue;

                // decimals is the digit count for the Math.Round and RoundValue calls below. It
                // and price are read once per row and shared by the Quotes, Bid, Price and SCRIPTS
                // cases. Both calls sit outside the try block, so an exception from them is not
                // caught by the handler below and ends the whole pass.
                int decimals = frmDataManagerIndicatorParameters2.GetBarCount(tag, 555, 536);
                double price = dalmeRel.Properties.Resources.GetRowPrice(tag, 370, 'Ŏ');

                // hasUpdatedRow decides whether SubscribeProfitLoss runs for the row. sizeChanged
                // is set by the Size and Depth cases and priceChanged by the Price and VWAP cases.
                // They are set during the cell loop, so the Ladder, MarketPressure and
                // LastVolumeDirection cells see them only if they come later in row.Cells than the
                // cell that set them.
                bool hasUpdatedRow = false;
                bool sizeChanged = false;
                bool priceChanged = false;
                try
                {
                    foreach (GridCell cell in row.Cells)
                    {
                        if (!(cell is GridCell))
                            continue;

                        // Cells without a column, in hidden columns or without a GenericColumnTag
                        // are left untouched.
                        if (cell.GridColumn == null)
                            continue;

                        if (!cell.GridColumn.Visible)
                            continue;

                        // The cell returned by GetEditorCell for symbolGrid is never written in
                        // this pass.
                        if (cell == dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetEditorCell(symbolGrid, 117, 110))
                            continue;

                        GenericColumnTag columnTag = cell.GridColumn.Tag as GenericColumnTag;
                        if (columnTag == null)
                            continue;

                        // The numeric columnID stored on the column tag is cast straight to
                        // ColumnId, and a value that matches no case below leaves the cell
                        // unchanged.
                        ColumnId columnId = (ColumnId)columnTag.columnID;

                        switch (columnId)
                        {
                            case ColumnId.Quotes:
                                // The ask value is read for every Quotes cell, but the cell is
                                // written only when the tag's UpdateUIAskPrice flag is set.
                                double ask = dalmeRel.Resources.DataManagerUI2.GetRowPriceValue(tag, 66, '\u001E');

                                if (tag.UpdateUIAskPrice.Value)
                                {
                                    // A RoundOrAbs result at or below double.Epsilon, such as for
                                    // a zero ask, leaves the cell showing its previous value.
                                    if (global::Support.SettingsForm.RoundOrAbs(ask, 264, 304) > double.Epsilon)
                                    {
                                        // Unless IsHighlightDisabled returns true, all four text
                                        // colors of the cell are reset to the grid's default
                                        // visual styles before the new value is written.
                                        if (!dalmeRel.Resources.frmWatchlistMoneyManagement.IsHighlightDisabled(376, 265))
                                        {
                                            cell.CellStyles.Default.TextColor = symbolGrid.DefaultVisualStyles.CellStyles.Default.TextColor;
                                            cell.CellStyles.Selected.TextColor = symbolGrid.DefaultVisualStyles.CellStyles.Selected.TextColor;
                                            cell.CellStyles.MouseOver.TextColor = symbolGrid.DefaultVisualStyles.CellStyles.MouseOver.TextColor;
                                            cell.CellStyles.SelectedMouseOver.TextColor = symbolGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.TextColor;
                                        }

                                        cell.Value = dalmeRel.Resources.DataManager.RoundValue(ask, decimals, 494, 491);
                                        // Stores 0 for this column whether it is new to
                                        // columnIndexes or already has an entry. The Bid, Price,
                                        // Size, Depth, Time, VWAP and Volume cases do the same
                                        // after writing a value.
                                        columnIndexes.AddOrUpdate(cell.GridColumn, 0, (c, var) => { return 0; });
                                        hasUpdatedRow = true;
                                    }
                                }
                                break;

                            case ColumnId.Size:
                                double askSize = tag.AskSize.Value;

                                if (tag.UpdateUIAskSize.Value)
                                {
                                    // A zero or negative ask size leaves the old value in place
                                    // and does not set sizeChanged.
                                    if (askSize > 0)
                                    {
                                        cell.Value = (askSize);
                                        columnIndexes.AddOrUpdate(cell.GridColumn, 0, (c, var) => { return 0; });
                                        hasUpdatedRow = true;
                                        sizeChanged = true;
                                    }
                                }
                                break;

                            case ColumnId.Bid:
                                // The bid comes from the same GetRowPrice call as the row price,
                                // but with other arguments, and it gets the same epsilon test and
                                // color reset as the ask.
                                double bid = dalmeRel.Properties.Resources.GetRowPrice(tag, 231, 'Ú');

                                if (tag.UpdateUIBidPrice.Value)
                                {
                                    if (global::Support.SettingsForm.RoundOrAbs(bid, 213, 237) > double.Epsilon)
                                    {
                                        if (!dalmeRel.Resources.frmWatchlistMoneyManagement.IsHighlightDisabled(68, 53))
                                        {
                                            cell.CellStyles.Default.TextColor = symbolGrid.DefaultVisualStyles.CellStyles.Default.TextColor;
                                            cell.CellStyles.Selected.TextColor = symbolGrid.DefaultVisualStyles.CellStyles.Selected.TextColor;
                                            cell.CellStyles.MouseOver.TextColor = symbolGrid.DefaultVisualStyles.CellStyles.MouseOver.TextColor;
                                            cell.CellStyles.SelectedMouseOver.TextColor = symbolGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.TextColor;
                                        }

                                        cell.Value = dalmeRel.Resources.DataManager.RoundValue(bid, decimals, 784, 789);
                                        columnIndexes.AddOrUpdate(cell.GridColumn, 0, (c, var) => { return 0; });
                                        hasUpdatedRow = true;
                                    }
                                }
                                break;

                            case ColumnId.Depth:
                                // The Depth cell shows the bid size and mirrors the Size case,
                                // including setting sizeChanged.
                                double bidSize = tag.BidSize.Value;

                                if (tag.UpdateUIBidSize.Value)
                                {
                                    if (bidSize > 0)
                                    {
                                        cell.Value = (bidSize);
                                        columnIndexes.AddOrUpdate(cell.GridColumn, 0, (c, var) => { return 0; });
                                        hasUpdatedRow = true;
                                        sizeChanged = true;
                                    }
                                }
                                break;

                            case ColumnId.Price:
                                if (tag.UpdateUIPrice.Value)
                                {
                                    if (global::Support.SettingsForm.RoundOrAbs(price, 439, 399) > double.Epsilon)
                                    {
                                        if (!dalmeRel.Resources.frmWatchlistMoneyManagement.IsHighlightDisabled(206, 191))
                                        {
                                            cell.CellStyles.Default.TextColor = symbolGrid.DefaultVisualStyles.CellStyles.Default.TextColor;
                                            cell.CellStyles.Selected.TextColor = symbolGrid.DefaultVisualStyles.CellStyles.Selected.TextColor;
                                            cell.CellStyles.MouseOver.TextColor = symbolGrid.DefaultVisualStyles.CellStyles.MouseOver.TextColor;
                                            cell.CellStyles.SelectedMouseOver.TextColor = symbolGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.TextColor;
                                        }

                                        // The price is rounded to decimals digits, so 1.23456 with
                                        // decimals equal to 2 is written as 1.23.
                                        cell.Value = (Math.Round(price, decimals));
                                        columnIndexes.AddOrUpdate(cell.GridColumn, 0, (c, var) => { return 0; });
                                        hasUpdatedRow = true;
                                        priceChanged = true;
                                    }
                                }
                                break;

                            case ColumnId.Time:
                                DateTime lastTick = tag.LastTickTime.Value;

                                if (tag.UpdateUILastTickTime.Value)
                                {
                                    // DateTime.MinValue is treated as no tick yet, so the Time
                                    // cell keeps its previous value.
                                    if (lastTick != DateTime.MinValue)
                                    {
                                        cell.Value = (lastTick);
                                        columnIndexes.AddOrUpdate(cell.GridColumn, 0, (c, var) => { return 0; });
                                        hasUpdatedRow = true;
                                    }
                                }
                                break;

                            case ColumnId.VWAP:
                                double lastVolume = tag.TradeVolume.Value;
                                if (tag.UpdateUITradeVolume.Value)
                                {
                                    if (lastVolume > 0)
                                    {
                                        cell.Value = (lastVolume);
                                        columnIndexes.AddOrUpdate(cell.GridColumn, 0, (c, var) => { return 0; });
                                        hasUpdatedRow = true;
                                        // The VWAP cell shows the trade volume, and setting
                                        // priceChanged here lets a later LastVolumeDirection cell
                                        // refresh even when the Price cell was not updated.
                                        priceChanged = true;
                                    }
                                }
                                break;

                            case ColumnId.Volume:
                                double dailyVolume = tag.DailyVolume;
                                // The Volume cell shares the UpdateUITradeVolume flag with the
                                // VWAP case but writes the daily volume.
                                if (tag.UpdateUITradeVolume.Value)
                                {
                                    if (dailyVolume > 0)
                                    {
                                        cell.Value = (dailyVolume);
                                        columnIndexes.AddOrUpdate(cell.GridColumn, 0, (c, var) => { return 0; });
                                        hasUpdatedRow = true;
                                    }
                                }
                                break;

                            case ColumnId.BBTrend:
                                // This cell is written on every pass without checking any flag,
                                // and it does not mark the row as updated.
                                cell.Value = (tag.BrokerImpliedVolatility);
                                break;

                            case ColumnId.SCRIPTS:
                                // The SCRIPTS cell keeps a price history as a List<string> in its
                                // Tag. A cell without such a list is skipped, and no UpdateUI flag
                                // is checked here.
                                if (cell.Tag == null)
                                    break;

                                List<string> history = cell.Tag as List<string>;
                                if (!(history is List<string>))
                                    break;

                                // Oldest entries are removed until fewer than 50 remain, and then
                                // one is added. A list of 50 drops to 49 and grows back to 50, so
                                // the history never holds more than 50 prices.
                                while (history.Count >= 50)
                                    history.RemoveAt(0);

                                // The invariant culture fixes the decimal separator, so the
                                // entries join the same way whatever the user's locale.
                                history.Add(price.ToString(CultureInfo.InvariantCulture));

                                object joined = calneVo.Extensions.StringListJoin(history, "-");
                                cell.Value = (joined as string);
                                hasUpdatedRow = true;
                                break;

                            case ColumnId.RANGEBARS:
                                // The RangeBars value is assigned only while the cell is empty, so
                                // later passes keep the first value.
                                if (cell.Value == null)
                                    cell.Value = tag.RangeBars;
                                break;

                            case ColumnId.RANGEBARS_NUMSWINGS:
                                // The remaining RANGEBARS columns are recomputed on every pass
                                // without checking a flag, and they do not mark the row as
                                // updated.
                                cell.Value = dalmeRel.Resources.frmWatchlistMoneyManagement.GetRangeBarsNumSwings(tag, 'Û', 'Í');
                                break;

                            case ColumnId.RANGEBARS_REDS:
                                cell.Value = dalmeRel.Resources.DataManager.GetRangeBarsRedStat(tag, 166, 202);
                                break;

                            case ColumnId.RANGEBARS_BARS:
                                cell.Value = frmDataManagerIndicatorParameters2.GetBarCount(tag, 24, 44);
                                break;

                            case ColumnId.RANGEBARS_GREENSTAT:
                                cell.Value = dalmeRel.Resources.DataManager.GetRangeBarsGreenStat(tag, 516, 'Ȩ');
                                break;

                            case ColumnId.RANGEBARS_REDSTAT:
                                cell.Value = dalmeRel.Resources.DataManager.GetRangeBarsRedStat(tag, 728, 693);
                                break;

                            case ColumnId.RANGEBARS_PATTERN:
                                cell.Value = global::Support.ProgressForm.GetRangeBarsPattern(tag, 'Y', '^');
                                break;

                            case ColumnId.RANGEBARS_BARCOUNT:
                                cell.Value = frmDataManagerIndicatorParameters2.GetBarCount(tag, 778, 831);
                                break;

                            case ColumnId.Ladder:
                                // The ladder is refreshed only in a pass where a Size or Depth
                                // cell earlier in this row wrote a new value.
                                if (!sizeChanged)
                                    break;

                                BidAskVolumeCell priceLadderCell = cell as BidAskVolumeCell;
                                // A break here skips only this cell, and the remaining cells and
                                // rows are still processed in this pass.
                                if (priceLadderCell == null)
                                    break;

                                if (tag.ChartSelection == null)
                                    break;

                                // Bid and ask volumes come from the TimeAndSales object found for
                                // the tag's symbol selection, and they are not taken from the tag
                                // itself.
                                TimeAndSales ladderTimeAndSales = TimeAndSalesCollection.GetTimeAndSales(tag.ChartSelection.SymbolSelection);
                                if (ladderTimeAndSales == null)
                                    break;

                                priceLadderCell.BidVolume = ladderTimeAndSales.BidVolume;
                                priceLadderCell.AskVolume = ladderTimeAndSales.AskVolume;
                                break;

                            case ColumnId.MarketPressure:
                                // Like the ladder, the MarketPressure cell waits for a size change
                                // earlier in the row, and then it copies both sizes straight from
                                // the tag.
                                if (!sizeChanged)
                                    break;

                                MarketPressureCell marketPressureCell = cell as MarketPressureCell;
                                if (!(marketPressureCell is MarketPressureCell))
                                    break;

                                marketPressureCell.BidSize = tag.BidSize.Value;
                                marketPressureCell.AskSize = tag.AskSize.Value;
                                break;

                            case ColumnId.LastVolumeDirection:
                                // The LastVolumeDirection cell refreshes only after a Price or
                                // VWAP cell earlier in the row wrote a value.
                                if (!priceChanged)
                                    break;

                                LastVolumeDirectionCell lastVolumeCell = cell as LastVolumeDirectionCell;
                                if (lastVolumeCell == null)
                                    break;

                                if (tag.ChartSelection == null)
                                    break;

                                TimeAndSales timeAndSales = TimeAndSalesCollection.GetTimeAndSales(tag.ChartSelection.SymbolSelection);
                                if (!(timeAndSales is TimeAndSales))
                                    break;

                                // If there is no last history item, this cell is skipped and the
                                // remaining cells and rows are still processed.
                                TimeAndSalesItem timeAndSalesItem = timeAndSales.GetLastHistoryItem();
                                if (!(timeAndSalesItem is TimeAndSalesItem))
                                    break;

                                // The direction is read from the TimeAndSales object, while price,
                                // volume and time come from its last history item.
                                lastVolumeCell.Direction = timeAndSales.LastTradeDirection;
                                lastVolumeCell.Price = timeAndSalesItem.Price;
                                lastVolumeCell.Volume = timeAndSalesItem.Volume;
                                lastVolumeCell.Time = timeAndSalesItem.Time;

                                // The price formatter delegate is attached only while none is set,
                                // so once a cell has one, later passes keep it.
                                if (lastVolumeCell.OnGetPriceString == null)
                                {
                                    if (tag.ChartSelection.SymbolSelection != null)
                                        lastVolumeCell.OnGetPriceString = tag.ChartSelection.SymbolSelection.GetPriceString;
                                }
                                break;
                        }
                    }

                    // SubscribeProfitLoss runs once per row after all cells, and only when at
                    // least one case set hasUpdatedRow. It sits inside the try block, so it is
                    // skipped when an earlier cell threw.
                    if (hasUpdatedRow)
                        SubscribeProfitLoss(row, false);
                }
                catch (Exception ex)
                {
                    // The exception is logged and the loop continues with the next row, so the
                    // rest of the grid still refreshes.
                    Logger.Main.Error(ex);
                }
                finally
                {
                    // Flags are cleared even after an exception, so a row that failed waits for
                    // the next update from the feed.
                    tag.ClearUpdateUI();
                }
            }
        }
    }
}
