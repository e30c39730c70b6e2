/*
 * Fills the caller's list with a SymbolSelection for each selected grid row, while the panel is
 * disabled and a FrmSymbolsCreation form is shown. Selected rows are counted once, then enumerated
 * again so ReportProgress gets a total and a running count. Positive security IDs are gathered
 * without duplicates and passed once to UpdateLastUseDateForSymbols.
 */
using zalneBex;
using beeSettings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector;
using static SymbolManagerConnector.UnderlyingGrid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SymbolGrid {
  internal sealed partial class SymbolGridPanel : UserControl {
    public void CollectSelectedSymbols(Obbeno.Obbeno wb, List<SymbolSelection> symbols) {
      // Returns before touching the list or the panel if either argument is null.
      if(symbols == null || wb == null) {
        return;
      }
      Enabled = false;
      SelectionHolder.PumpMessages(841, 800);
      MetroForm frmSymbolsCreation = new FrmSymbolsCreation();
      // Any earlier contents of the list are discarded, even when no rows are selected.
      symbols.Clear();
      frmSymbolsCreation.Show();
      try {
        HashSet<int> symIDs = new HashSet<int>();
        int totalRows = 0;
        int checkedRows = 0;
        // This pass only counts items; non-GridRow items are counted too.
        foreach(object p in SelectionHolder.GetSelectedRows(controlSet.Grid.PrimaryGrid, 66, '\u0011')) {
          totalRows++;
        }
        foreach(object p in SelectionHolder.GetSelectedRows(controlSet.Grid.PrimaryGrid, 389, 'ǖ')) {
          GridRow row = p as GridRow;
          if(row == null) {
            continue;
          }
          ShowMessage(frmSymbolsCreation as FrmSymbolsCreation, ValueTriple.GetCellText(controlSet.Grid, row, SecuritiesColumns.SYMBOL, 'ͺ', 784), 37, 35);
          SymbolSelection rowData = BuildSymbolSelection(row);
          // Rows that yield no selection are skipped and are not counted in checkedRows.
          if(rowData == null) {
            continue;
          }
          symbols.Add(rowData);
          // IDs of zero or less stay in the list but are left out of the last-use update.
          if(rowData.SecurityID > 0) {
            symIDs.Add(rowData.SecurityID);
          }
          checkedRows++;
          ReportProgress(frmSymbolsCreation as FrmSymbolsCreation, totalRows, checkedRows, 650, 749);
        }
        UnderlyingGrid.UpdateLastUseDateForSymbols(((IList<int>)System.Linq.Enumerable.ToArray(symIDs)));
      } catch(Exception ex) {
        // Exceptions are logged, not rethrown, so the list may be only partly filled.
        Logger.DFObbeno.Error(ex);
      } finally {
        (frmSymbolsCreation as Form).Close();
        frmSymbolsCreation.Dispose();
        Enabled = true;
      }
    }
  }
}
