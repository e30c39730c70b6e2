/*
 * Supplies the grid callbacks for an order book: cell text, cell colours, a repaint pass over
 * every virtual row, and binding of virtual rows to time-and-sales entries. The format and style
 * handlers take a CellInfo from the cell's Tag and a DOMColumns value from the column's Tag, and
 * leave the cell at its defaults when either is missing. The style handler first applies a short
 * flash for recent changes and then overrides it for prices that match a pending order.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;
using Timer = System.Threading.Timer;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using zalneBex;

using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

using DevComponents.Editors;

namespace App.Trading
{
    internal sealed partial class BookFeedControl : CtlBaseBook
    {
        private void OnGridGetCellFormattedValueHandler(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null) return;

            if (e.GridCell == null) return;

            if (e.GridCell.GridColumn == null) return;

            if (e.GridCell.GridRow == null) return;

            if (!(e.GridCell.Tag is CellInfo data)) return;

            DOMColumns columns = DOMColumns.Null;

            // Unboxing throws when the column Tag is null or not a DOMColumns, and the catch then
            // leaves the cell unformatted.
            try
            {
                columns = (DOMColumns)e.GridCell.GridColumn.Tag;
            }
            catch
            {
                return;
            }

            if (columns == DOMColumns.Null) return;

            switch (columns)
            {
                case DOMColumns.Price:
                    // The price column converts the stored value to decimal before passing it to
                    // FormatPrice.
                    e.FormattedValue = FormatPrice((decimal)data.CurrentValue);
                    break;
                case DOMColumns.Bid:
                case DOMColumns.Ask:
                    // Bid and Ask cells show the value with space-separated digit groups, or an
                    // empty string when IsValidPrice rejects it.
                    e.FormattedValue = data.CurrentValue.IsValidPrice() ? data.CurrentValue.ToString("# ### ### ###", CultureInfo.InvariantCulture) : string.Empty;
                    break;
            }
        }

        private void OnGridGetCellStyleHandler(object _, GridGetCellStyleEventArgs Current)
        {
            if (Current == null) return;

            if (Current.GridCell == null) return;

            if (Current.GridCell.GridColumn == null) return;

            if (Current.GridCell.GridColumn.Tag == null) return;

            if (Current.Style == null) return;

            var cell = Current.GridCell.Tag as CellInfo;

            if (cell == null) return;

            StyleType hs = Current.StyleType;

            // Selected states are skipped so that selection colouring is not overwritten.
            if (hs == StyleType.Selected || hs == StyleType.SelectedMouseOver) return;

            // The subtraction compares enum positions, so ReadOnlySelected and the four StyleType
            // members after it are also skipped.
            if (hs - StyleType.ReadOnlySelected >= 0 && hs - StyleType.ReadOnlySelected <= 4) return;

            // TickCount is in milliseconds: a cell with TickTime 5000 flashes at 5080 (80 < 100)
            // but not at 5100.
            var ticktime = Environment.TickCount;

            DOMColumns columns = DOMColumns.Null;

            try
            {
                columns = (DOMColumns)Current.GridCell.GridColumn.Tag;
            }
            catch
            {
                return;
            }

            if (columns != DOMColumns.Null && cell.Highlight != BookHighlightStatus.Null && ticktime - cell.TickTime < 100)
            {
                Current.Style.Background.Color1 = cell.Highlight == BookHighlightStatus.Up ? COLOR_POSITIVE : COLOR_NEGATIVE;
                Current.Style.Background.Color2 = Current.Style.Background.Color1;

                Current.Style.TextColor = Current.Style.Background.Color1.InverseBW();
            }

            // Order marking applies only to the Additional and Price columns, and only to valid
            // prices.
            if (columns != DOMColumns.Additional && columns != DOMColumns.Price) return;

            if (!cell.CurrentValue.IsValidPrice()) return;

            var pendingOrders = DataManager.GetPendingOrders(SharedSelection.Value);

            // A result that is null or not a List<Guid> means no cell gets the order colour.
            if (!(pendingOrders is List<Guid> orders)) return;

            foreach (var order in orders)
            {
                if (!(RealMarketOrder.GetByID(order) is RealMarketOrder ror)) continue;

                if (!ror.RequestPrice.HasValue && !ror.RequestTrigger.HasValue) continue;

                // An order's level is RequestPrice, or RequestTrigger when there is no price. The
                // double.Epsilon tolerance means only an exact match counts.
                if (Math.Abs((ror.RequestPrice ?? ror.RequestTrigger ?? 0) - cell.CurrentValue) < double.Epsilon)
                {
                    Current.Style.Background.Color1 = ORDERS_BACKGROUND_COLOR;
                    Current.Style.Background.Color2 = Current.Style.Background.Color1;

                    Current.Style.TextColor = Current.Style.Background.Color1.InverseBW();
                }
            }
        }

        /// <summary>
        /// Marks every cell in every virtual row for re-rendering, so the format and style handlers
        /// above run again for each cell.
        /// </summary>
        private void InvalidateGridCells()
        {
            try
            {
                var lastIndex = OrderGrid.PrimaryGrid.VirtualRows.Count;

                // The bound stops before Count; any exception here is logged and stops the
                // repaint pass.
                for (var index = 0; index < lastIndex; index++)
                {
                    if (!(OrderGrid.PrimaryGrid.VirtualRows[index] is GridRow row)) continue;

                    foreach (var gridCell in row.Cells)
                    {
                        if (gridCell != null)
                            gridCell.InvalidateRender();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Binds the virtual row at Index to the time-and-sales entry at the same position. An
        /// index past the entry count leaves the row's Tag unchanged.
        /// </summary>
        private void BeforeVirtualChildDataSelected(object _, GridVirtualRowEventArgs Current)
        {
            if (Current == null)
                return;

            if (Current.GridRow == null)
                return;

            if (Current.Index < 0)
                return;

            var hs = Symbol.TimeAndSales;

            // When the symbol has no TimeAndSales object, no row is bound.
            if (!(hs is TimeAndSales tas)) return;

            if (Current.Index < tas.Count)
                Current.GridRow.Tag = tas[Current.Index];
        }
    }
}
