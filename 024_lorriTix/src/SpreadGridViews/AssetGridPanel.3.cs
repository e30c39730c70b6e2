/*
 * Handles the asset grid's cell events for pair settings rows. Checkbox edits in the Active,
 * RealMarket and EMail columns are written back to the row's PairSettingsSnapshot, a right-click
 * opens a context menu chosen by column, and the level columns get a fixed numeric display format.
 * Each handler finds its snapshot in the row's Tag and its column through the GenericColumnTag on
 * the column's Tag, and returns silently when either is absent. Active and RealMarket edits
 * recompute the summed total shown in infoLabel.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;

namespace SpreadGridViews;

internal sealed partial class AssetGridPanel : UserControl
{
    private void OnCellValueChanged(object? c, GridCellValueChangedEventArgs e)
    {
        if (e == null || e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null)
        {
            return;
        }
        if (!(e.GridCell.GridRow.Tag is PairSettingsSnapshot item))
        {
            return;
        }
        if (!(e.GridCell.GridColumn.Tag is GenericColumnTag tag))
        {
            return;
        }
        // The tag's columnID is cast straight to ColumnId, so the column tags must use the enum's
        // numbering.
        ColumnId column = (ColumnId)tag.columnID;
        if (column == ColumnId.Active)
        {
            // The cast unboxes the cell value to bool. A null or non-bool value throws, gets
            // logged, and leaves both the snapshot flag and the total unchanged.
            try
            {
                item.IsActive = (bool)e.GridCell.Value;
                UpdateTotalAmount();
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }
        else if (column == ColumnId.RealMarket)
        {
            try
            {
                item.RealMarketEnabled = (bool)e.GridCell.Value;
                UpdateTotalAmount();
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }
        else if (column == ColumnId.EMail)
        {
            // No total update here, because UpdateTotalAmount reads only IsActive and
            // RealMarketEnabled.
            try
            {
                item.EMailEnabled = (bool)e.GridCell.Value;
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }
    }

    private void OnCellClick(object? c, GridCellMouseEventArgs e)
    {
        if (e == null || e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null)
        {
            return;
        }
        // Left and other button clicks end here, so only right-clicks open menus.
        if (e.Button != MouseButtons.Right)
        {
            return;
        }
        if (!(e.GridCell.GridRow.Tag is PairSettingsSnapshot item))
        {
            return;
        }
        if (!(e.GridCell.GridColumn.Tag is GenericColumnTag tag))
        {
            return;
        }
        ToolStripDropDownMenu menu = null;
        // Columns not listed in the switch leave menu null, and the type test below then returns
        // without showing anything.
        switch ((ColumnId)tag.columnID)
        {
            case ColumnId.Active:
                menu = viewState.ActiveMenu;
                break;
            case ColumnId.RealMarket:
            case ColumnId.FirstSymbol:
            case ColumnId.SecondSymbol:
                menu = cellContextMenu;
                break;
            case ColumnId.BuyLevel:
            case ColumnId.StopLoss:
            case ColumnId.OptimizedUpLevel:
            case ColumnId.OptimizedDownLevel:
                menu = rowContextMenu;
                break;
            case ColumnId.Rebalance:
            case ColumnId.FirstAmount:
            case ColumnId.SecondAmount:
                menu = viewState.RealMarketMenu;
                break;
            case ColumnId.Statistics:
                menu = columnContextMenu;
                break;
            case ColumnId.EMail:
                menu = viewState.EMailMenu;
                break;
        }
        // A null menu, or a drop-down menu that is not a ContextMenuStrip, ends the click without
        // showing anything.
        if (!(menu is ContextMenuStrip contextMenu))
        {
            return;
        }
        // These fields are set only when a menu is about to open, so a click that opens no menu
        // keeps the previously recorded row and snapshot.
        currentItem = item;
        currentRow = e.GridCell.GridRow;
        contextMenu.Show(Cursor.Position);
    }

    private void OnGetCellFormattedValue(object? c, GridGetCellFormattedValueEventArgs e)
    {
        if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
        {
            return;
        }
        if (!(e.GridCell.GridColumn.Tag is GenericColumnTag tag))
        {
            return;
        }
        ColumnId column = (ColumnId)tag.columnID;
        // This compares enum values, so it covers every column whose ColumnId lies numerically
        // from BuyLevel through OptimizedDownLevel, inclusive. Other columns keep the grid's
        // default text.
        if (column < ColumnId.BuyLevel || column > ColumnId.OptimizedDownLevel)
        {
            return;
        }
        double value = ((object)e.GridCell.Value).ConvertToDouble();
        // Values that convert to NaN keep the grid's default display.
        if (double.IsNaN(value))
        {
            return;
        }
        // The numeric format comes from resources and uses the invariant culture, so the text does
        // not follow the user's locale.
        e.FormattedValue = value.ToString(lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996996, 8), CultureInfo.InvariantCulture);
    }

    private static void UpdateRealMarketAmounts(GridRow row)
    {
        if (row == null)
        {
            return;
        }
        if (!(row.Tag is PairSettingsSnapshot item))
        {
            return;
        }
        if (item.Pair == null)
        {
            return;
        }
        if (!(row.SuperGrid is beeSuperGrid grid))
        {
            return;
        }
        // The pair splits the snapshot's RealMarketTotalAmount into two leg amounts, which are
        // written into the FirstAmount and SecondAmount cells of the same row.
        item.Pair.CalculateLegAmounts(item.RealMarketTotalAmount, out double firstAmount, out double secondAmount);
        GridCell firstCell = grid.GetCell(row, ColumnId.FirstAmount) as GridCell;
        GridCell secondCell = grid.GetCell(row, ColumnId.SecondAmount) as GridCell;
        // GetCell results are cast with "as", so a missing cell is skipped while the other leg can
        // still be written.
        if (firstCell != null)
        {
            firstCell.Value = firstAmount;
        }
        if (secondCell != null)
        {
            secondCell.Value = secondAmount;
        }
    }

    private void UpdateTotalAmount()
    {
        // Example: active at 1000, real-market only at 500, and neither at 200 gives a total of
        // 1500.
        double total = 0d;
        // Adds up RealMarketTotalAmount on every row that carries a snapshot and is active or
        // trades in the real market, the rows a split amount goes to. Other rows are skipped.
        foreach (GridElement element in superGrid.PrimaryGrid.Rows)
        {
            if (element is GridRow row && row.Tag is PairSettingsSnapshot item && (item.IsActive || item.RealMarketEnabled))
            {
                total += item.RealMarketTotalAmount;
            }
        }
        // The total is formatted as currency with a resource-supplied argument, then placed into
        // the resource format string.
        infoLabel.Text = string.Format(lorriTix.Resources.Forms.FrmRealMarketSettings.GetTotalAmountFormat(), total.ToCurrencyString(lorriTix.Resources.Controls.ctlSpreadViewTechnical.GetResourceText(null, 379906806, 7)));
    }
}
