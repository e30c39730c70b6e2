/*
 * Lets the user edit the alert behind a scanner column and add symbols as rows of the scanner
 * grid. Grid columns and the items of Columns.ListView are matched by text: a column's header text
 * equals a list item's text, and the column's Tag holds its Alert, so a rename must update both.
 * Each grid row carries its SymbolSelection in Tag, which AddSymbol reads to skip repeats.
 * AddSymbols takes a multi-selection from a chosen data feed and passes each entry to AddSymbol.
 */
using garraTra.Resources;
using calneVo;
using beeChart;
using jallaLix;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using FeedReader;
using PrinoTec;
using PrinoTec.EasyScript;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace garraTra
{
    public partial class ctlScanner : UserControl
    {
        #region methods

        /// <summary>
        /// Only the first selected list item is edited, and only if some grid column's header text
        /// matches that item's text.
        /// </summary>
        public void EditCondition()
        {
            if (Columns.ListView.SelectedItems == null || Columns.ListView.SelectedItems.Count < 1) return;

            ListViewItem litem = Columns.ListView.SelectedItems[0];
            if (litem == null) return;
            int index = Columns.ListView.Items.IndexOf(litem);

            if (index >= 0)
            {
                Alert alert = null;
                GridColumn column = null;
                foreach (GridColumn gclm in superGrid.PrimaryGrid.Columns)
                {
                    if (gclm.HeaderText == litem.Text)
                    {
                        alert = gclm.Tag as Alert;
                        column = gclm;
                        break;
                    }
                }

                if (alert == null || column == null) return;

                frmAlertProperties frm = new frmAlertProperties(alert, false);
                try
                {
                    VirtualListView.EditAlert(frm, alert, true);
                    frm.ShowDialog();
                    if (frm.result == null) return;

                    string oldid = frm.result.AlertName;

                    // The returned alert name is checked against every header, including the
                    // edited column's own. Any match, even an unchanged name, returns before the
                    // list or the grid is touched.
                    foreach (GridColumn gclm in superGrid.PrimaryGrid.Columns)
                    {
                        if (gclm.HeaderText == oldid) return;
                    }

                    // The item is replaced at the same index so the list order stays in step with
                    // the grid columns.
                    Columns.ListView.Items.RemoveAt(index);
                    Columns.ListView.Items.Insert(index, frm.result.AlertName);

                    column.HeaderText = frm.result.AlertName;
                    column.Tag = frm.result;

                    // modify superGrid
                    foreach (GridRow row in superGrid.PrimaryGrid.Rows)
                    {
                        // Each row's cell under the renamed column is restyled after the column's
                        // Tag has been set to the new alert.
                        if (row == null) continue;
                        GridCell cell = row.Cells[column] as GridCell;
                        ApplyCellStyle(cell);
                    }
                }
                finally
                {
                    // The dialog is disposed on every path once it is created, including the early
                    // returns inside the try.
                    if (frm is jallaLix.frmAlertProperties) frm.Dispose();
                }
            }
        }

        private void ResizeHeader(object sender, EventArgs e)
        {
            columnHeader.Width = Columns.ListView.ClientSize.Width - 4;
        }

        public void AddSymbols()
        {
            IDataFeed df = DataManager.SelectDataFeed();
            if (df == null) return;
            object obj = df.SelectSymbols(SymbolSelectionFlags.MultiSelect, null, null);

            // SelectSymbols returns a plain object, so any result that is not a List of
            // SymbolSelection adds nothing.
            if (!(obj is List<SymbolSelection>)) return;
            List<SymbolSelection> selectedSymbols = obj as List<SymbolSelection>;
            if (selectedSymbols.Count < 1) return;

            foreach (SymbolSelection select in selectedSymbols)
            {
                AddSymbol(select);
            }
        }

        public void AddSymbol(SymbolSelection selection)
        {
            if (selection == null) return;

            GridContainer gridContainer = superGrid.PrimaryGrid;

            // A selection already held as some row's Tag, compared with the != operator, is not
            // added again.
            foreach (GridRow gridRow in gridContainer.Rows)
            {
                SymbolSelection selc = gridRow.Tag as SymbolSelection;
                if (selc == null) continue;
                if (selc != selection) continue;
                return;
            }

            // The feed is looked up by the name stored in the selection, and an unknown name adds
            // no row.
            IDataFeed df = AvailableDataFeeds.GetByName(selection.DataFeed);
            if (df == null) return;
            GridRow row = new GridRow();
            gridContainer.Rows.Add(row);
            // One empty cell is added per column so that the cells can then be indexed by column.
            foreach (GridColumn gclm in superGrid.PrimaryGrid.Columns)
            {
                row.Cells.Add(new GridCell());
            }
            // The defaults that follow are a daily periodicity of 1, the feed's default history
            // bar count and a waiting status text.
            row.Tag = selection;
            (row.Cells[Columns.ColumnFirst] as GridCell).Value = selection.Symbol;
            (row.Cells[SymbolColumn] as GridCell).Value = selection.Name;
            (row.Cells[Columns.ColumnSecond] as GridCell).Value = new PeriodicityPair(Periodicity.Daily, 1);
            (row.Cells[barsColumn] as GridCell).Value = df.CONFIG.HistoryDefaultBarsCount;
            (row.Cells[alertColumn] as GridCell).Value = "Waiting...";

            ClearRowCells(row);
        }
        #endregion
    }
}
