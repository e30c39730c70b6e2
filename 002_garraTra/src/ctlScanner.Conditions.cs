/*
 * Adds and removes condition columns of the scanner grid, keeping the grid's primary columns, the
 * Columns control's column list and its list view in step. AddCondition asks for alert properties
 * in a modal dialog and skips names already used as a header. It then appends a Fill-sized column
 * and pads every existing row with styled placeholder cells. RemoveCondition matches the first
 * selected list item to a column by header text, strips that column's cells from each row, then
 * removes the column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;

namespace garraTra
{
    public partial class ctlScanner : UserControl
    {
        /// <summary>
        /// Gives a padding cell the localized placeholder text and copies the grid's default and
        /// selected colors onto it, so cells added after the grid was styled look like the rest; a
        /// null cell is ignored.
        /// </summary>
        private void ApplyCellStyle(GridCell cell)
        {
            if (cell == null)
                return;

            cell.Value = Resources.ctlScanner.LocalizedText14;

            var defaults = superGrid.DefaultVisualStyles.CellStyles;
            cell.CellStyles.Default.Background.Color1 = defaults.Default.Background.Color1;
            cell.CellStyles.Default.Background.Color2 = defaults.Default.Background.Color1;
            cell.CellStyles.Default.TextColor = defaults.Default.TextColor;
            cell.CellStyles.Selected.Background.Color1 = defaults.Selected.Background.Color1;
            cell.CellStyles.Selected.Background.Color2 = defaults.Selected.Background.Color2;
            cell.CellStyles.Selected.TextColor = defaults.Selected.TextColor;
        }

        public void BtnNew_Click(object sender, EventArgs e)
        {
            // Subscribers are notified before the editor's new-alert handler runs, which is called
            // with a null sender and null arguments.
            if (ScanCompleted != null)
            {
                ScanCompleted(this, EventArgs.Empty);
            }
            jallaLix.frmEditor.Instance.BtnNewAlert_Click(null, null);
        }

        public void RemoveCondition()
        {
            // Only the first selected item is handled; with no selection nothing changes.
            if (Columns.ListView.SelectedItems != null && Columns.ListView.SelectedItems.Count >= 1)
            {
                var item = Columns.ListView.SelectedItems[0];

                if (item != null)
                {
                    var ss = item.Text;

                    var col_enum = superGrid.PrimaryGrid.Columns.GetEnumerator();
                    while (col_enum.MoveNext())
                    {

                        var xcol = col_enum.Current as GridColumn;
                        if (xcol == null)
                            continue;

                        // Header text is compared exactly and case-sensitively; the loop breaks
                        // after the first match, so at most one column is removed.
                        if (ss == xcol.HeaderText)
                        {
                            var row_iterator = superGrid.PrimaryGrid.Rows.GetEnumerator();
                            while (row_iterator.MoveNext())
                            {
                                var row = row_iterator.Current as GridRow;
                                if (row == null)
                                    continue;

                                // Each row's cell for the column is removed before the column
                                // leaves both column collections.
                                var cell = row.Cells[xcol];
                                if (cell != null)
                                    row.Cells.Remove(cell);
                            }

                            this.Columns.Columns.Remove(xcol);
                            superGrid.PrimaryGrid.Columns.Remove(xcol);
                            break;
                        }
                    }

                    // The list item is removed even when no column carried its text.
                    Columns.ListView.Items.Remove(item);
                }
            }
            
        }

        public void AddCondition()
        {
            using (var dlg = new jallaLix.frmAlertProperties(null, false))
            {
                dlg.ShowDialog();

                    // A null result means the dialog produced no alert, and nothing is added.
                    if (dlg.result != null)
                    {
                        var newtitle = dlg.result.AlertName;
                        var col_enum = superGrid.PrimaryGrid.Columns.GetEnumerator();
                        while (col_enum.MoveNext())
                        {

                            var xcol = col_enum.Current as GridColumn;
                            if (xcol == null)
                                continue;

                            // A name already used as a header ends the method without adding
                            // anything, keeping headers unique so RemoveCondition's match by
                            // header text finds a single column.
                            if (newtitle == xcol.HeaderText)
                            {
                                return;
                            }
                        }

                        Columns.ListView.Items.Add(dlg.result.AlertName);
                        var prop = new GridColumn();
                        prop.HeaderText = newtitle;
                        Columns.Columns.Add(prop);
                        prop.AllowEdit = false;
                        prop.AllowEdit = true;

                        prop.MinimumWidth = 100;
                        prop.Width = 100;
                        
                        prop.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
                        // The dialog result is kept in the column's Tag.
                        prop.Tag = dlg.result;

                        superGrid.PrimaryGrid.Columns.Add(prop);


                        // Entries that are not GridRow are skipped.
                        foreach (var row in superGrid.PrimaryGrid.Rows)
                        {
                            if (!(row is GridRow))
                                continue;

                            // Rows are padded up to the new column count: with 4 columns, a row
                            // holding 2 cells gets 2 new styled cells, while rows already long
                            // enough are left as they are.
                            while ((row as GridRow).Cells.Count < superGrid.PrimaryGrid.Columns.Count)
                            {
                                var cell = new GridCell();
                                (row as GridRow).Cells.Add(cell);
                                ApplyCellStyle(cell as GridCell);
                            }
                        }

                    }

            }
        }
    }
}
