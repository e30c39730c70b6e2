/*
 * Supplies per-cell display text and colours for the virtual DOM price grid, and binds virtual
 * rows to time-and-sales items. Each cell carries a CellInfo in its Tag and its column carries a
 * DOMColumns value, and the formatting and style handlers both read these two tags. Cells flagged
 * as a recent best bid or ask are tinted, and Bid/Ask cells whose price equals a pending order's
 * price get the orders colour. ResetRowCells invalidates every cell style so the grid calls
 * OnGetCellStyle again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using calneVo;
using beeBook;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace Fendetix
{
	public partial class CtlFutureDOM : CtlBaseBook
	{
        #region Event handlers

        private void OnGetCellFormattedValue(object e, GridGetCellFormattedValueEventArgs m)
        {
            if (m == null || m.GridCell == null || m.GridCell.GridColumn == null || m.GridCell.GridRow == null)
            {
                return;
            }

            CellInfo v = m.GridCell.Tag as CellInfo;
            if (v == null)
            {
                return;
            }

            // Unboxing the column Tag throws when it is null or not a DOMColumns, so such cells
            // are skipped inside the catch.
            DOMColumns column = DOMColumns.Empty;
            try
            {
                column = (DOMColumns)m.GridCell.GridColumn.Tag;
            }
            catch
            {
                return;
            }

            switch (column)
            {
                case DOMColumns.Bid:
                case DOMColumns.Ask:
                    m.FormattedValue = FormatPriceText((decimal)v.CurrentValue);
                    break;
                case DOMColumns.BidQty:
                case DOMColumns.AskQty:
                    // Quantities use a format string from SelectionHolder.Ⴀ. Values that fail
                    // IsValidPrice show as blank text.
                    m.FormattedValue = v.CurrentValue.IsValidPrice()
                        ? v.CurrentValue.ToString(App.Instruments.SelectionHolder.Ⴀ(1384493716, 2, null), CultureInfo.InvariantCulture)
                        : string.Empty;
                    break;
            }
        }

        private void OnGetCellStyle(object e, GridGetCellStyleEventArgs m)
        {
            if (m == null || m.GridCell == null || m.GridCell.GridColumn == null || m.GridCell.GridColumn.Tag == null || m.Style == null)
            {
                return;
            }

            CellInfo v = m.GridCell.Tag as CellInfo;
            if (v == null)
            {
                return;
            }

            StyleType styleType = m.StyleType;
            // Selected states are left alone so selection colouring wins. The >= test relies on
            // every StyleType from ReadOnlySelected onward being a selected variant.
            if (styleType == StyleType.Selected || styleType == StyleType.SelectedMouseOver || styleType >= StyleType.ReadOnlySelected)
            {
                return;
            }

            int now = Environment.TickCount;

            DOMColumns column = DOMColumns.Empty;
            try
            {
                column = (DOMColumns)m.GridCell.GridColumn.Tag;
            }
            catch
            {
                return;
            }

            // The highlight lasts only while the ticks elapsed since v.TickTime stay below
            // MAX_TIME_AND_SALES_ROWS. A stale highlight then shows the normal style the next time
            // the style is requested.
            if (column != DOMColumns.Empty && v.Highlight != BookHighlightStatus.None && now - v.TickTime < MAX_TIME_AND_SALES_ROWS)
            {
                // Text colour comes from InverseBW of the background so it stays readable on
                // either tint.
                m.Style.Background.Color1 = v.Highlight == BookHighlightStatus.BestBid ? COLOR_POSITIVE : COLOR_NEGATIVE;
                m.Style.Background.Color2 = m.Style.Background.Color1;
                m.Style.TextColor = m.Style.Background.Color1.InverseBW();
            }

            if (column != DOMColumns.Bid && column != DOMColumns.Ask)
            {
                return;
            }

            if (!v.CurrentValue.IsValidPrice())
            {
                return;
            }

            // A null result, or one that is not a List<Guid>, leaves Bid/Ask cells without order
            // colouring.
            List<Guid> pendingOrders = DataManager.GetPendingOrders(m_symbolSelection.Value) as List<Guid>;
            if (pendingOrders == null)
            {
                return;
            }

            foreach (Guid orderId in pendingOrders)
            {
                RealMarketOrder order = RealMarketOrder.GetByID(orderId);
                if (order == null)
                {
                    continue;
                }

                if (!order.RequestPrice.HasValue && !order.RequestTrigger.HasValue)
                {
                    continue;
                }

                // A limit price takes precedence over a trigger. For example, an order with
                // RequestPrice 101.5 and RequestTrigger 101.0 matches only the 101.5 cell.
                double orderPrice = order.RequestPrice.HasValue ? order.RequestPrice.Value : order.RequestTrigger.GetValueOrDefault();
                // A difference below double.Epsilon means only an exact value match counts. The
                // loop keeps going after a match, but any later match sets the same colour.
                if (Math.Abs(orderPrice - v.CurrentValue) < double.Epsilon)
                {
                    m.Style.Background.Color1 = ORDERS_BACKGROUND_COLOR;
                    m.Style.Background.Color2 = m.Style.Background.Color1;
                    m.Style.TextColor = m.Style.Background.Color1.InverseBW();
                }
            }
        }

        private void ResetRowCells()
        {
            try
            {
                // Invalidating styles makes the grid call OnGetCellStyle again, so expired
                // highlights and changed pending orders are redrawn. Any exception is logged
                // rather than thrown.
                int rowCount = grdPrices2.PrimaryGrid.VirtualRows.Count;
                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                {
                    GridRow row = grdPrices2.PrimaryGrid.VirtualRows[rowIndex] as GridRow;
                    if (row == null)
                    {
                        continue;
                    }

                    foreach (GridCell cell in row.Cells)
                    {
                        if (cell != null)
                        {
                            cell.InvalidateStyle();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        private void OnGetVirtualRow(object e, GridVirtualRowEventArgs m)
        {
            if (m == null || m.GridRow == null || m.Index < 0)
            {
                return;
            }

            if (m_timeAndSales == null || m.Index >= m_timeAndSales.Count)
            {
                return;
            }

            // Indexes outside m_timeAndSales leave the row's Tag unchanged. The as cast stores
            // null when the entry is not a TimeAndSalesItem.
            m.GridRow.Tag = m_timeAndSales[m.Index] as TimeAndSalesItem;
        }

        #endregion // Event handlers
    }
}
