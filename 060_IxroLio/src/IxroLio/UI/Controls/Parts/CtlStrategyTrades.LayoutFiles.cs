/*
 * Controls which trade properties the grid shows and in what order, saves and loads that choice as
 * a file of integers, and handles right-clicks and multi-row selection in the trade grid. Loading
 * turns the stored integers into `Trade.Properties`, sets them as the strategy's
 * `TradeViewColumns` and passes them to `ApplyTradeViewColumns`. Saving writes the strategy's
 * `TradeViewColumns` back in the same integer form. A right-click stores the clicked row's trade
 * in `m_trade` before the context menu opens, and `CollectSelectedTrades` passes the trades of all
 * selected rows to `DeleteTrades`.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using calneVo;
using galdaLio.Trades;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.UI.Controls.Parts;

public partial class CtlStrategyTrades : AbstractPartControl
{
    private void RebuildTradeColumns(List<Tuple<Trade.Properties, string>> columns, bool updateStrategy)
    {
        if (columns == null || columns.Count < 1)
        {
            return;
        }

        // The same counter runs through both loops, so hidden columns always come after the shown
        // ones: with three listed columns out of ten, the listed ones get 0 to 2 and the other
        // seven get 3 to 9 in grid order.
        int displayIndex = 0;
        foreach (GridColumn column in gridHolder.SuperGrid.PrimaryGrid.Columns)
        {
            // Hiding every column first means any column not in the list stays hidden.
            column.Visible = false;
        }

        foreach (Tuple<Trade.Properties, string> item in columns)
        {
            // Listed properties with no matching grid column are skipped without affecting the
            // counter; a repeated property is moved to its later position.
            GridColumn column = gridHolder.SuperGrid.GetColumn(item.Item1, null);
            if (column != null)
            {
                column.Visible = true;
                column.DisplayIndex = displayIndex++;
            }
        }

        foreach (GridColumn column in gridHolder.SuperGrid.PrimaryGrid.Columns)
        {
            if (!column.Visible)
            {
                column.DisplayIndex = displayIndex++;
            }
        }

        FastRedraw();
        m_autoSize = true;
        // Only the properties are stored on the strategy; the string half of each pair is dropped.
        if (strategy == null || !updateStrategy)
        {
            return;
        }

        List<Trade.Properties> properties = new List<Trade.Properties>();
        foreach (Tuple<Trade.Properties, string> item in columns)
        {
            properties.Add(item.Item1);
        }
        strategy.TradeViewColumns = properties;
    }

    public void LoadColumnsLayout(string fileName)
    {
        if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
        {
            return;
        }
        if (strategy == null || strategy.TradeViewColumns == null)
        {
            return;
        }

        List<int> values = LoadSave.LoadFromFile<List<int>>(fileName);
        if (values == null)
        {
            return;
        }

        List<Trade.Properties> properties = new List<Trade.Properties>();
        foreach (int item in values)
        {
            try
            {
                properties.Add((Trade.Properties)item);
            }
            catch
            {
            }
        }

        strategy.TradeViewColumns = properties;
        List<Tuple<object, string>> viewColumns = new List<Tuple<object, string>>();
        foreach (Trade.Properties current in properties)
        {
            // Each property is paired with an empty string to fit the shape that
            // `ApplyTradeViewColumns` takes.
            Tuple<object, string> item2 = new Tuple<object, string>(current, string.Empty);
            viewColumns.Add(item2);
        }
        ApplyTradeViewColumns(viewColumns, false);
    }

    public void SaveColumnsLayout(string fileName)
    {
        if (string.IsNullOrEmpty(fileName))
        {
            return;
        }
        if (strategy == null || strategy.TradeViewColumns == null)
        {
            return;
        }

        List<int> values = new List<int>();
        foreach (Trade.Properties item in strategy.TradeViewColumns)
        {
            // Columns are written as their integer enum values, the same form `LoadColumnsLayout`
            // reads back.
            values.Add((int)item);
        }

        if (!LoadSave.SaveToFile<List<int>>(values, fileName))
        {
            // A failed save is only logged, and the call still returns normally.
            CtlPortfolioHistoryDataInfoPanel.GetLogger(0, 0).Error(LoadSave.GetLastException());
        }
    }

    private void OnGridCellMouseDown(object sender, GridCellMouseEventArgs e)
    {
        if (e.Button != MouseButtons.Right)
        {
            return;
        }
        if (e.GridCell == null || e.GridCell.GridRow == null)
        {
            return;
        }

        // Rows without a `Trade` tag show no menu, and the trade is kept in `m_trade` for the
        // menu's actions.
        base.m_trade = e.GridCell.GridRow.Tag as Trade;
        if (base.m_trade == null)
        {
            return;
        }

        gridHolder.ContextMenuItem.Enabled = true;
        // The sub-item is enabled only when the trade's `CompletionReason` is `NONE`.
        gridHolder.ContextSubMenuItem.Enabled = base.m_trade.CompletionReason == OrderCompletionReason.NONE;
        contextMenu.Show(Cursor.Position);
    }

    private void CollectSelectedTrades(object sender, EventArgs e)
    {
        List<Trade> trades = new List<Trade>();
        foreach (GridElement element in gridHolder.SuperGrid.PrimaryGrid.Rows)
        {
            // Elements that are not `GridRow`s, unselected rows and rows without a `Trade` tag are
            // all skipped.
            GridRow row = element as GridRow;
            if (row == null || !row.IsSelected)
            {
                continue;
            }

            Trade trade = row.Tag as Trade;
            if (trade != null)
            {
                trades.Add(trade);
            }
        }
        DeleteTrades(trades);
    }
}
