/*
 * Fills one virtual SuperGrid row from the order list held by loginControl. The grid raises a
 * virtual-row event carrying the row's index, and the handler maps that index into
 * loginControl.Orders, keeps the order on the row's Tag, and writes each visible cell by switching
 * on the ColumnKey stored in the column's GenericColumnTag. Related orders (OCO partners, bracket
 * take-profit and stop-loss orders, the parent) are reached through the order's own references or
 * RealMarketOrder.GetByID, and the grid shows their order IDs or prices.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using beeUI;

namespace DataFeed
{
    public partial class ctlOrderManager : ctlBaseOrderManager
    {
        /// <summary>
        /// Handles a virtual-row request: the row's GridIndex is used directly as the position in
        /// loginControl.Orders, so grid order and list order must match.
        /// </summary>
        private void FillOrderRow(object sender, DevComponents.DotNetBar.SuperGrid.GridVirtualRowEventArgs e)
        {
            GridRow row = e.GridRow as GridRow;
            GridPanel panel = e.GridPanel;
            int index = row.GridIndex;
            // Cleared before the early returns, so a row that finds no list or an index past the
            // end is also marked as not dirty.
            row.RowDirty = false;
            if (loginControl.Orders == null) return;
            // For an index past the end of the list, the row keeps whatever cell values and Tag it
            // already had.
            if (index >= loginControl.Orders.Count) return;
            SingleRealMarketOrder order = loginControl.Orders[index];
            // Assigned before the null check, so a null entry in the list also clears the row's
            // Tag.
            row.Tag = order;
            if (order == null)
            {
                // A null order blanks every cell, hidden columns included, unlike the main loop
                // below.
                for (int n = 0; n < panel.Columns.Count; n++)
                {
                    row.Cells[n].Value = null;
                }
                return;
            }
            for (int y = 0; y < panel.Columns.Count; y++)
            {
                // Hidden columns are skipped, so their cells keep any earlier values until the
                // column is shown and the row is filled again.
                if (!panel.Columns[y].Visible) continue;
                // Decides which of the two resource strings the Action and Edit columns show.
                bool editable = CanEdit(order);
                var cell = row.Cells[y];
                if (cell == null) continue;
                // A column without a GenericColumnTag cannot be mapped to a field, so its cell is
                // set to null.
                var tag = panel.Columns[y].Tag as GenericColumnTag;
                if (tag == null)
                {
                    cell.Value = null;
                    continue;
                }
                // A columnID with no matching case falls to default and leaves the cell unchanged.
                var columnKey = (ColumnKey)tag.columnID;
                switch (columnKey)
                {
                    case ColumnKey.Symbol:
                        {
                            var symbol = order.SymbolName;
                            // Long names are cut to 32 characters plus "...", so a 40-character
                            // name is shown as 35 characters.
                            if (symbol.Length > 32)
                            {
                                symbol = symbol.Substring(0, 32) + "...";
                            }
                            cell.Value = symbol;
                            break;
                        }
                    case ColumnKey.Source_Symbol:
                        {
                            var symbol = order.DataFeedSymbol;
                            if (symbol.Length > 32)
                            {
                                symbol = symbol.Substring(0, 32) + "...";
                            }
                            cell.Value = symbol;
                            break;
                        }
                    case ColumnKey.Amount: cell.Value = order.OrderAmount; break;
                    case ColumnKey.Source: cell.Value = order.DataFeedName; break;
                    // Action and Edit show fixed resource text, not order data, chosen only by
                    // editable.
                    case ColumnKey.Action: cell.Value = editable ? Resources.CtlBaseBook.Tial : Resources.CtlBaseBook.View; break;
                    case ColumnKey.Edit: cell.Value = editable ? Resources.ChartCustomColumnsSettings.Item : Resources.ChartCustomColumnsSettings.Value; break;
                    case ColumnKey.Filled_Time: cell.Value = order.FilledDateTime; break;
                    case ColumnKey.Filled_Price: cell.Value = order.FilledPrice; break;
                    case ColumnKey.Filled_Quantity: cell.Value = order.FilledQuantity; break;
                    case ColumnKey.Order_ID: cell.Value = order.OrderID; break;
                    case ColumnKey.Request_Time: cell.Value = order.RequestDateTime; break;
                    case ColumnKey.Request_Price: cell.Value = order.RequestPrice; break;
                    case ColumnKey.Request_Quantity: cell.Value = order.RequestQuantity; break;
                    case ColumnKey.Request_Trigger: cell.Value = order.RequestTrigger; break;
                    case ColumnKey.Side: cell.Value = order.RequestSide; break;
                    case ColumnKey.Status: cell.Value = order.Status; break;
                    case ColumnKey.Account: cell.Value = order.AccountString; break;
                    case ColumnKey.User: cell.Value = order.UserName; break;
                    case ColumnKey.Comment: cell.Value = order.Note; break;
                    case ColumnKey.OCO:
                        {
                            // Builds the IDs of the other orders in the OCO group: the order's own
                            // entry is skipped, keys that GetByID does not resolve to a
                            // SingleRealMarketOrder are dropped, and repeated OrderIDs are kept
                            // once.
                            var ocoid = new List<string>();
                            foreach (var xx in order.OcoIDs)
                            {
                                if (xx.Key == order.ID) continue;
                                SingleRealMarketOrder ocoOrder = RealMarketOrder.GetByID(xx.Key) as SingleRealMarketOrder;
                                if (ocoOrder == null) continue;
                                if (ocoid.Contains(ocoOrder.OrderID)) continue;
                                ocoid.Add(ocoOrder.OrderID);
                            }
                            // Sorting with the default comparer makes the text stable whatever the
                            // order of OcoIDs; partners "B", "A", "A" give "A,B".
                            ocoid.Sort();
                            cell.Value = string.Join(",", ocoid);
                            break;
                        }
                    case ColumnKey.Take_Profit:
                        {
                            // Shows the bracket's limit price when it is positive, otherwise its
                            // stop price; a limit of 0 and a stop of 1.25 give 1.25, and 0 is
                            // shown when there is no bracket or no request.
                            var SourceOrderStopLossTakeProfits = order.BracketsTakeProfit as SingleRealMarketOrder;
                            if (SourceOrderStopLossTakeProfits == null || SourceOrderStopLossTakeProfits.Request == null)
                            {
                                cell.Value = 0;
                                break;
                            }
                            else
                            {
                                cell.Value = SourceOrderStopLossTakeProfits.Request.LimitPrice > 0 ? SourceOrderStopLossTakeProfits.Request.LimitPrice : SourceOrderStopLossTakeProfits.Request.StopPrice;
                            }

                            break;
                        }
                    case ColumnKey.Stop_Loss:
                        {
                            // Same rule as take-profit, applied to the stop-loss bracket order.
                            var SourceOrderStopLossTakeProfits = order.BracketsStopLoss as SingleRealMarketOrder;
                            if (SourceOrderStopLossTakeProfits == null || SourceOrderStopLossTakeProfits.Request == null)
                            {
                                cell.Value = 0;
                                break;
                            }
                            else
                            {
                                cell.Value = SourceOrderStopLossTakeProfits.Request.LimitPrice > 0 ? SourceOrderStopLossTakeProfits.Request.LimitPrice : SourceOrderStopLossTakeProfits.Request.StopPrice;
                            }
                            break;
                        }
                    case ColumnKey.Parent_ID:
                        {
                            // Without a parent the cell gets an empty string rather than null.
                            var parentOrder = order.ParentOrder as SingleRealMarketOrder;
                            if (parentOrder != null)
                            {
                                cell.Value = parentOrder.OrderID;
                                break;
                            }
                            else
                            {
                                cell.Value = String.Empty;
                                break;
                            }
                        }
                    case ColumnKey.Reason: cell.Value = order.RejectedReason; break;
                    // Unhandled keys leave the cell's previous value in place.
                    default: break;
                }
            }
        }
    }
}
