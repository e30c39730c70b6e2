/*
 * Supplies the order book grid's cell text and cell colours from the CellInfo object stored in
 * each cell's Tag and the DOMColumns value stored in each column's Tag. Price cells flash for 100
 * ms after a tracked change, and price cells equal to a pending order's price are painted in the
 * orders colour. ProcessGridRows asks every virtual row's cells to re-render so their style and
 * text are requested again. AssignRowItem binds virtual rows to Time and Sales entries by index.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using calneVo;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace App.Trading
{
   internal sealed partial class OrderBookPanel : DataFeed.CtlBaseBook
   {
      /// <summary>
      /// Leaves the grid's default text in place when the cell or column carries no usable tag, and
      /// for any column outside the five handled here.
      /// </summary>
      private void FormatCellValue(System.Object sender, DevComponents.DotNetBar.SuperGrid.GridGetCellFormattedValueEventArgs e)
      {
         if (e == null || e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null)
         {
            return;
         }

         DataFeed.CtlBaseBook.CellInfo cellInfo = e.GridCell.Tag as DataFeed.CtlBaseBook.CellInfo;
         if (cellInfo == null)
         {
            return;
         }

         DataFeed.CtlBaseBook.DOMColumns column = DataFeed.CtlBaseBook.DOMColumns.None;
         try
         {
            // Unboxing throws if the Tag is null or is not a DOMColumns, so the catch turns an
            // untagged or foreign column into a silent no-op.
            column = (DataFeed.CtlBaseBook.DOMColumns)e.GridCell.GridColumn.Tag;
         }
         catch
         {
            return;
         }

         if (column == DataFeed.CtlBaseBook.DOMColumns.None)
         {
            return;
         }

         switch (column)
         {
            case DataFeed.CtlBaseBook.DOMColumns.Price:
            case DataFeed.CtlBaseBook.DOMColumns.OrderPrice:
               e.FormattedValue = FormatPrice((decimal)cellInfo.CurrentValue);
               break;
            case DataFeed.CtlBaseBook.DOMColumns.BidSize:
            case DataFeed.CtlBaseBook.DOMColumns.AskSize:
            case DataFeed.CtlBaseBook.DOMColumns.Volume:
               // Sizes and volume use invariant-culture formatting, so separators do not depend on
               // the user's locale, and values that fail IsValidPrice show as blank.
               e.FormattedValue = calneVo.Extensions.IsValidPrice(cellInfo.CurrentValue) ? cellInfo.CurrentValue.ToString(ChannelNameBuilder.DecryptString(20, 940227799, 7), System.Globalization.CultureInfo.InvariantCulture) : System.String.Empty;
               break;
         }
      }

      private void ApplyCellStyle(System.Object sender, DevComponents.DotNetBar.SuperGrid.GridGetCellStyleEventArgs e)
      {
         if (e == null || e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridColumn.Tag == null || e.Style == null)
         {
            return;
         }

         DataFeed.CtlBaseBook.CellInfo cellInfo = e.GridCell.Tag as DataFeed.CtlBaseBook.CellInfo;
         if (cellInfo == null)
         {
            return;
         }

         StyleType styleType = e.StyleType;
         // Selected, selected-hover and every style type from ReadOnlySelected upward keep the
         // grid's own colours, so selection stays visible.
         if (styleType == StyleType.Selected || styleType == StyleType.SelectedMouseOver || styleType >= StyleType.ReadOnlySelected)
         {
            return;
         }

         // The reading is taken once so that the highlight check below uses a single point in
         // time.
         int tickCount = System.Environment.TickCount;
         DataFeed.CtlBaseBook.DOMColumns column = DataFeed.CtlBaseBook.DOMColumns.None;
         try
         {
            column = (DataFeed.CtlBaseBook.DOMColumns)e.GridCell.GridColumn.Tag;
         }
         catch
         {
            return;
         }

         // The flash lasts under 100 ms from TickTime: with TickTime 5000 and TickCount 5060 the
         // gap is 60, so the cell is coloured, while at 5100 it is not. Int subtraction keeps the
         // gap correct when TickCount wraps.
         if (column != DataFeed.CtlBaseBook.DOMColumns.None
             && cellInfo.Highlight != DataFeed.CtlBaseBook.BookHighlightStatus.None
             && tickCount - cellInfo.TickTime < 100)
         {
            e.Style.Background.Color1 = cellInfo.Highlight == DataFeed.CtlBaseBook.BookHighlightStatus.Last_Up ? DataFeed.CtlBaseBook.COLOR_POSITIVE : DataFeed.CtlBaseBook.COLOR_NEGATIVE;
            e.Style.Background.Color2 = e.Style.Background.Color1;
            e.Style.TextColor = HelperMethods.GetInverseColor(e.Style.Background.Color1);
         }

         // Only price cells can be matched against pending orders, so every other column stops
         // here after any flash colouring.
         if (column != DataFeed.CtlBaseBook.DOMColumns.Price && column != DataFeed.CtlBaseBook.DOMColumns.OrderPrice)
         {
            return;
         }

         if (!calneVo.Extensions.IsValidPrice(cellInfo.CurrentValue))
         {
            return;
         }

         System.Collections.Generic.List<System.Guid> pendingOrders = DataFeed.DataManager.GetPendingOrders(SelectionLock.Value);
         if (pendingOrders == null)
         {
            return;
         }

         foreach (System.Guid orderId in pendingOrders)
         {
            DataFeed.RealMarketOrder order = DataFeed.RealMarketOrder.GetByID(orderId);
            if (order == null)
            {
               continue;
            }

            // The requested price is preferred and the trigger price is used when there is none.
            System.Nullable<System.Double> orderPrice = order.RequestPrice.HasValue ? order.RequestPrice : order.RequestTrigger;
            // Comparing against double.Epsilon is in effect exact equality, so an order marks only
            // the row whose price matches exactly.
            if (orderPrice.HasValue && System.Math.Abs(orderPrice.Value - cellInfo.CurrentValue) < double.Epsilon)
            {
               e.Style.Background.Color1 = DataFeed.CtlBaseBook.ORDERS_BACKGROUND_COLOR;
               e.Style.Background.Color2 = e.Style.Background.Color1;
               e.Style.TextColor = calneVo.Extensions.InverseBW(e.Style.Background.Color1);
            }
         }
      }

      /// <summary>
      /// Walks every row index up to MaxRowIndex and invalidates each cell's render. Any exception
      /// is logged and the remaining rows are skipped.
      /// </summary>
      private void ProcessGridRows()
      {
         try
         {
            System.Int32 maxRowIndex = OrdersGrid.PrimaryGrid.VirtualRows.MaxRowIndex;
            for (System.Int32 rowIndex = 0; rowIndex <= maxRowIndex; rowIndex++)
            {
               System.Object rowItem = OrdersGrid.PrimaryGrid.VirtualRows[rowIndex];
               if (rowItem is DevComponents.DotNetBar.SuperGrid.GridRow row)
               {
                  foreach (System.Object cellItem in row.Cells)
                  {
                     if (cellItem is DevComponents.DotNetBar.SuperGrid.GridCell cell)
                     {
                        cell.InvalidateRender();
                     }
                  }
               }
            }
         }
         catch (System.Exception ex)
         {
            zalneBex.Logger.Main.Error(ex as System.Exception);
         }
      }

      /// <summary>
      /// The row's Tag is set to the Time and Sales entry at the same index. It is left unchanged
      /// when the index is out of range or no Time and Sales list is selected, and it becomes null
      /// when the entry is not a TimeAndSalesItem.
      /// </summary>
      private void AssignRowItem(object sender, DevComponents.DotNetBar.SuperGrid.GridVirtualRowEventArgs e)
      {
         if (e != null && e.GridRow != null && e.Index >= 0)
         {
            if (Selection.TimeAndSales is DataFeed.TimeAndSales timeAndSales && e.Index < timeAndSales.Count)
            {
               object item = timeAndSales[e.Index];
               ((DevComponents.DotNetBar.SuperGrid.GridElement)e.GridRow).Tag = (item as DataFeed.TimeAndSalesItem);
            }
         }
      }
   }
}
