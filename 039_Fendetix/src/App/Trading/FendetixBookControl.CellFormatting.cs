/*
 * Supplies the book grid's display text and colours, and fills virtual rows from the
 * time-and-sales list. Each cell handler reads the CellInfo kept in the cell's Tag and the column
 * kind kept in the column's Tag, and does nothing when either is missing. Styling flashes recently
 * changed cells and marks price rows that match a pending order for the selected symbol.
 * RefreshOrderCells invalidates cell styles so the grid asks StyleCell for fresh colours.
 */
namespace App.Trading
{
    using calneVo;
    using DataFeed;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    internal sealed partial class FendetixBookControl : DataFeed.CtlBaseBook
    {
        private void FormatCellValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null)
                return;

            var cellInfo = e.GridCell.Tag as CtlBaseBook.CellInfo;
            if (cellInfo == null)
                return;

            CtlBaseBook.DOMColumns column;
            try
            {
                column = (CtlBaseBook.DOMColumns)e.GridCell.GridColumn.Tag;
            }
            catch
            {
                return;
            }

            switch (column)
            {
                case CtlBaseBook.DOMColumns.BuyPrice:
                case CtlBaseBook.DOMColumns.SellPrice:
                    e.FormattedValue = FormatPrice((decimal)cellInfo.CurrentValue);
                    break;
                case CtlBaseBook.DOMColumns.BuyVolume:
                case CtlBaseBook.DOMColumns.SellVolume:
                    // Volume cells are left blank when the value fails IsValidPrice, so empty
                    // levels show no volume.
                    e.FormattedValue = cellInfo.CurrentValue.IsValidPrice()
                        ? cellInfo.CurrentValue.ToString(
                            LoginPanel.DecodeResourceString(285622814, typeof(Fendetix.AccountGetSubAccountsResponse), 8),
                            CultureInfo.InvariantCulture)
                        : string.Empty;
                    break;
            }
        }

        private void StyleCell(object sender, GridGetCellStyleEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridColumn == null)
                return;
            if (e.GridCell.GridColumn.Tag == null || e.Style == null)
                return;

            var cellInfo = e.GridCell.Tag as CtlBaseBook.CellInfo;
            if (cellInfo == null)
                return;

            // Selected states keep the grid's own selection colours, and so do states from
            // ReadOnlySelected upward in the enum.
            StyleType styleType = e.StyleType;
            if (styleType == StyleType.Selected || styleType == StyleType.SelectedMouseOver)
                return;
            if (styleType >= StyleType.ReadOnlySelected)
                return;

            // The time is read once so every comparison in this call uses the same moment.
            int tickCount = Environment.TickCount;
            CtlBaseBook.DOMColumns column;
            try
            {
                column = (CtlBaseBook.DOMColumns)e.GridCell.GridColumn.Tag;
            }
            catch
            {
                return;
            }

            if (column == CtlBaseBook.DOMColumns.NONE)
                return;

            // A highlight shows only for under 100 ms after the value's TickTime. A cell changed
            // at tick 5000 flashes while the current tick is 5000 to 5099 and returns to normal
            // from 5100 on. Text colour is set to the black-or-white inverse of the fill so it
            // stays readable.
            if (cellInfo.Highlight != CtlBaseBook.BookHighlightStatus.Neutral && tickCount - cellInfo.TickTime < 100)
            {
                e.Style.Background.Color1 = cellInfo.Highlight == CtlBaseBook.BookHighlightStatus.Positive
                    ? CtlBaseBook.COLOR_POSITIVE
                    : CtlBaseBook.COLOR_NEGATIVE;
                e.Style.Background.Color2 = e.Style.Background.Color1;
                e.Style.TextColor = e.Style.Background.Color1.InverseBW();
            }

            // Order marking applies to BuyPrice cells, and to SellPrice cells only when they hold
            // a valid price. The order colour is set after the flash colour, so it wins when both
            // apply.
            if (column != CtlBaseBook.DOMColumns.BuyPrice)
            {
                if (column != CtlBaseBook.DOMColumns.SellPrice)
                    return;
                if (!cellInfo.CurrentValue.IsValidPrice())
                    return;
            }

            var pendingOrders = DataManager.GetPendingOrders(SelectedSymbol.Value);
            if (pendingOrders == null)
                return;

            foreach (Guid orderId in pendingOrders)
            {
                var order = RealMarketOrder.GetByID(orderId);
                if (order == null)
                    continue;
                if (!order.RequestPrice.HasValue && !order.RequestTrigger.HasValue)
                    continue;

                // A limit price is preferred, and the trigger price is used only when no limit
                // price is set.
                double orderPrice = order.RequestPrice.HasValue
                    ? order.RequestPrice.Value
                    : order.RequestTrigger.GetValueOrDefault();

                // The double.Epsilon tolerance makes this an exact-equality test. An order at
                // 101.25 marks only the cell whose value is 101.25.
                if (Math.Abs(orderPrice - cellInfo.CurrentValue) < double.Epsilon)
                {
                    e.Style.Background.Color1 = CtlBaseBook.ORDERS_BACKGROUND_COLOR;
                    e.Style.Background.Color2 = e.Style.Background.Color1;
                    e.Style.TextColor = e.Style.Background.Color1.InverseBW();
                }
            }
        }

        private void RefreshOrderCells()
        {
            try
            {
                // MaxRowIndex is inclusive, so the loop visits every virtual row. Rows that are
                // not GridRow instances are skipped.
                int maxRowIndex = OrderGrid.PrimaryGrid.VirtualRows.MaxRowIndex;
                for (int rowIndex = 0; rowIndex <= maxRowIndex; rowIndex++)
                {
                    var row = OrderGrid.PrimaryGrid.VirtualRows[rowIndex] as GridRow;
                    if (row == null)
                        continue;

                    foreach (GridCell cell in row.Cells)
                    {
                        if (cell != null)
                            cell.InvalidateStyle();
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        private void FillVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            if (e == null || e.GridRow == null)
                return;
            // Negative indexes and indexes at or past the end of the symbol's list leave the row's
            // Tag unset.
            if (e.Index < 0)
                return;

            var timeAndSales = TimeAndSalesCollection.GetTimeAndSales(CurrentSymbol);
            if (timeAndSales == null)
                return;
            if (e.Index >= timeAndSales.Count)
                return;

            // The row stores the time-and-sales item at the same position, so row i shows entry i
            // of the collection.
            e.GridRow.Tag = (TimeAndSalesItem)timeAndSales[e.Index];
        }
    }
}
