/*
 * Event handlers for a book-style grid that read each cell's CellInfo tag and the DOMColumns value
 * in its column's tag. Price and Last cells get their text from the cell's current value. Cells
 * briefly take a positive or negative colour after a change, and Price or Last cells take the
 * order colour when a pending order's price matches. RefreshRows makes every virtual row's cells
 * compute their style again, and virtual rows are tied by index to time-and-sales items.
 */
#pragma warning disable CS0168



using System;

using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid.Style;
using Fendetix;

namespace App.Trading
{
  internal sealed partial class ApiExplorerForm : CtlBaseBook
  {
    private void OnCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e) {

      // Incomplete event data makes the handler return quietly, so painting continues with the
      // default text.
      if (e == null || e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null)
        return;

      var cellInfo = e.GridCell.Tag as CellInfo;

      if (null == cellInfo)
        return;

      DOMColumns col;

      try
      {
        // Unboxing throws if the column tag is null or not a DOMColumns, so such columns keep
        // their default text.
        col = (DOMColumns)e.GridCell.GridColumn.Tag;
      }
      catch
      {
        return;
      }

      switch (col) {

        case DOMColumns.Price:
          e.FormattedValue = FormatPriceText((decimal)cellInfo.CurrentValue);
          break;

        case DOMColumns.Last:
          // An invalid price shows as empty text, so levels with no trade stay blank.
          e.FormattedValue = (cellInfo.CurrentValue.IsValidPrice() ? cellInfo.CurrentValue.ToString(LoginPanel.DecodeResourceString(285622806, typeof(DataGetCurrenciesRequest), 0), CultureInfo.InvariantCulture) : string.Empty);
          break;

        default:
          break;
      }

      return;
    }

    void ApplyCellStyle(object sender, GridGetCellStyleEventArgs e) {

      if (e == null || e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridColumn.Tag == null || e.Style == null)
        return;

      var cellInfo = e.GridCell.Tag as CellInfo;

      if (null == cellInfo)
        return;

      // Selected styles return early so the grid's selection colours are not overridden.
      switch (e.StyleType) {
        case StyleType.Selected:
        case StyleType.SelectedMouseOver:
        case StyleType.ReadOnlySelected:
        case StyleType.ReadOnlySelectedMouseOver:
          return;
      }

      var now = Environment.TickCount;

      DOMColumns col;

      try {

        col = (DOMColumns)e.GridCell.GridColumn.Tag;
      }
      catch {
        return;
      }

      // The flash lasts only while fewer than 100 ms of TickCount have passed since
      // cellInfo.TickTime: with TickTime 5000, a now of 5080 colours the cell and 5120 does not.
      if (col != DOMColumns.NONE && cellInfo.Highlight != BookHighlightStatus.Neutral && now - cellInfo.TickTime < 100) {
        e.Style.Background.Color1 = cellInfo.Highlight == BookHighlightStatus.Positive ? COLOR_POSITIVE : COLOR_NEGATIVE;
        e.Style.Background.Color2 = e.Style.Background.Color1;
        // The text colour is derived from the background so the text stays readable.
        e.Style.TextColor = e.Style.Background.Color1.InverseBW();
      }

      if (col != DOMColumns.Price && col != DOMColumns.Last)
        return;

      if (!cellInfo.CurrentValue.IsValidPrice())
        return;

      var pendingOrdersVal = DataManager.GetPendingOrders(SelectedSymbol.Value);

      if (!(pendingOrdersVal is List<Guid> pendingOrders))
        return;

      foreach (var pos in pendingOrders) {
        var pendingOrder = RealMarketOrder.GetByID(pos);

        if (pendingOrder == null) continue;

        var reqPx = pendingOrder.RequestPrice;
        var reqTr = pendingOrder.RequestTrigger;

        if (!reqPx.HasValue && !reqTr.HasValue) continue;

        // The request price is used first, and the trigger only when there is no price. The order
        // colour is set after the flash colour, so it wins on matching cells.
        if (Math.Abs((reqPx ?? reqTr.GetValueOrDefault()) - cellInfo.CurrentValue) < double.Epsilon) {
            e.Style.Background.Color1 = ORDERS_BACKGROUND_COLOR;
            e.Style.Background.Color2 = e.Style.Background.Color1;
            e.Style.TextColor = e.Style.Background.Color1.InverseBW();
        }
      }

      return;
    }

    void RefreshRows() {

      int count = 0;

      GridRow row = null;

      try {
        var maxIndex = Grid.PrimaryGrid.VirtualRows.MaxRowIndex;
        // MaxRowIndex is inclusive, hence the <= bound.
        for (count = 0; count <= maxIndex; count++) {
          row = Grid.PrimaryGrid.VirtualRows[count] as GridRow;
          if (null == row) continue;
          foreach (var cell in row.Cells.Cast<GridCell>()) {
            if (null == cell) continue;
            cell.InvalidateStyle();
          }
        }
      }
      catch (Exception ex) {
        // Failures are logged rather than thrown.
        zalneBex.Logger.Main.Error(ex);
      }
    }

    private void AssignVirtualRowTag(object sender, GridVirtualRowEventArgs e) {
      object how;

      // A missing collection or an index outside its range leaves the row tag unchanged.
      if (e == null || null == e.GridRow || 0 > e.Index || null == (how = TimeAndSalesCollection.GetTimeAndSales(SymbolSelection)) || e.Index >= ((TimeAndSales)how).Count)
        return;

      var tick = ((TimeAndSales)how)[e.Index];

      // With `as`, the tag becomes null when the item is not a TimeAndSalesItem.
      e.GridRow.Tag = (tick as TimeAndSalesItem);

      return;
    }
  }
}
