/*
 * Manages the column layout of the trade grid and the actions started from it. ApplyColumnSettings
 * shows and orders the chosen columns, and can copy that order into the strategy.
 * SaveColumnsLayout writes the strategy's column list to a file as integers. LoadColumnsLayout
 * reads that list back into the strategy and hands it to ApplyColumnsLayout. A right-click on a
 * row opens the popup menu for that row's trade, and selected rows are gathered for cancellation.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using calneVo;

using galdaLio;

using zalneBex;
using Trade = galdaLio.Trades.Trade;
using DevComponents.DotNetBar.SuperGrid;


#endregion

namespace IxroLio.UI.Controls.Parts; 

public partial class ctlStrategyTrades : AbstractPartControl {
    #region Instance Methods

    /// <summary>
    /// Null or empty keys leave the grid untouched; the string half of each tuple is never read
    /// here.
    /// </summary>
    private void ApplyColumnSettings(List<Tuple<Trade.Properties, string>> keys, bool updateStrategy) {
        if (keys == null || keys.Count < 1)
            return;
            
        // pass 1 : hide all columns
        int n = 0;
        foreach (GridColumn c in superGrid.PrimaryGrid.Columns)
            c.Visible = false;
            
        // step 2: show the selected columns in the requested order
        foreach (var k in keys)  {
            // Keys with no matching column are skipped without using an index, so keys A, X, B
            // with X missing give A index 0 and B index 1.
            var c = superGrid.GetColumn(k.Item1, null) as GridColumn;
            if (c == null)
                continue;
                
            c.Visible = true;
            c.DisplayIndex = n++;
        }
            
        // columns that are not selected are placed after the selected ones
        foreach (GridColumn c in superGrid.PrimaryGrid.Columns) {
            // Hidden columns keep numbering from n, so every column gets a distinct display index
            // after the visible ones.
            if (!c.Visible)
                c.DisplayIndex = n++;
        }

        FastRedraw();
        m_autoSize = true;

        // The strategy receives every key in order, including keys whose column was not found.
        if (strategy == null || !updateStrategy)
            return;

        var columns = new List<Trade.Properties>();
        
        foreach (var k in keys)  {
            columns.Add(k.Item1);
        }
            
        strategy.TradeViewColumns = columns;
    }

    public void LoadColumnsLayout(string fileName) {
        if (string.IsNullOrEmpty(fileName))
            return;
            
        if (!File.Exists(fileName))
            return;
            
        if (strategy == null)
            return;
            
        if (strategy.TradeViewColumns == null)
            return;
            
        // The file holds the integer values written by SaveColumnsLayout, and each is cast back to
        // Trade.Properties.
        var obj = LoadSave.LoadFromFile<List<int>>(fileName);

        if (obj == null)
            return;

        var columns = new List<Trade.Properties>();

        foreach (var m in obj)
            columns.Add((Trade.Properties)m);

        strategy.TradeViewColumns = columns;

        var layout = new List<Tuple<object, string>>();

        foreach (var c in columns)
            layout.Add(new Tuple<object, string>(c, string.Empty));

        // Passing false keeps the layout step from setting the strategy's columns a second time.
        ApplyColumnsLayout(layout, false);
    }
        
    public void SaveColumnsLayout(string fileName) {
        if (string.IsNullOrEmpty(fileName))
            return;
            
        if (strategy == null)
            return;
        if (strategy.TradeViewColumns == null)
            return;
            
        var obj = new List<int>();

        foreach (var m in strategy.TradeViewColumns)
            obj.Add((int)m);

        // A failed save is only logged with LoadSave's last exception, and no exception reaches
        // the caller.
        if (!LoadSave.SaveToFile(obj, fileName))
            Logger.Default.Error(LoadSave.GetLastException());
    }
        
    private void ShowGridCellContextMenu(object sender, GridCellMouseEventArgs e) {

        if (e.Button != MouseButtons.Right)
            return;

        if (e.GridCell == null)
            return;
            
        if (e.GridCell.GridRow == null)
            return;
            
        CurrentTrade = e.GridCell.GridRow.Tag as Trade;
            
        if (CurrentTrade == null)
            return;
            
        PopupMenuItem.Enabled = true;

        // Delete is offered only while the trade's completion reason is still Unknown.
        GridControl.PopupDeleteItem.Enabled = CurrentTrade.CompletionReason == OrderCompletionReason.Unknown;

        GridControl.PopupMenu.Show(Cursor.Position);
    }
        
    #endregion

    #region Event Handlers
        
    /// <summary>
    /// Rows that are not selected, or whose Tag is not a Trade, are skipped, so CancelTrades may
    /// receive an empty list.
    /// </summary>
    private void CollectSelectedTrades(object sender, EventArgs e) {
        List<Trade> trades = new List<Trade>();

        foreach (GridElement element in superGrid.PrimaryGrid.Rows) {
            var row = element as GridRow;
            if (row == null || !row.IsSelected)
                continue;
                
            var tr = row.Tag as Trade;
            if (tr == null)
                continue;
                
            trades.Add(tr);
        }
            
        CancelTrades(trades);
    }

    #endregion
}
