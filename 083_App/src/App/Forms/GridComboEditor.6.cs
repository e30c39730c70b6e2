/*
 * Backs two SuperGrid edit events for combo-box columns, both of which need
 * ConnectionHolder.Connection2 to be open. HandleFilterBeginEdit fills a filter-row combo editor
 * with items from LoadComboItems and colours it from the filter panel's header style.
 * SaveCellValue writes the selected item's integer value to a MySQL row inside a transaction.
 * After the commit it puts the id into a target cell and the item's text into the edited cell.
 * Each handler cancels the edit first and clears Cancel only when it finishes, so any early return
 * or failure leaves the edit cancelled.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using beeUI;
using zalneBex;

namespace App.Forms
{
    static partial class GridComboEditor
    {
        #region Events

        public static void HandleFilterBeginEdit(GridFilterBeginEditEventArgs m)
        {
            // Cancel is set before every guard so that any early return below, including a closed
            // connection or a non-combo editor, refuses the filter edit.
            m.Cancel = true;

            if (ConnectionHolder.Connection2 == null)
                return;
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;
            if (m == null)
                return;
            if (m.GridColumn == null)
                return;
            if (m.FilterPanel == null)
                return;
            if (m.GridColumn.EditControl == null)
                return;

            GridComboBoxExEditControl gridCell = m.GridColumn.EditControl as GridComboBoxExEditControl;
            if (gridCell == null)
                return;

            // The returned object is used as a header style only if it is a
            // FilterColumnHeaderVisualStyle, so fontToUse stays null for any other result.
            Object eFilterColumnHeaderStyle = SymbolManager2.Resources.Forms.FuturesPanel.ႠႤ<FilterPanel>(m.FilterPanel, 748, 684);

            Font fontToUse = null;
            if (eFilterColumnHeaderStyle is FilterColumnHeaderVisualStyle)
                fontToUse = (eFilterColumnHeaderStyle as FilterColumnHeaderVisualStyle).Font;
            var guiDD = LoadComboItems(fontToUse);

            if (guiDD == null)
                return;
            if (guiDD.ComboItems == null)
                return;

            // Clearing first keeps items from piling up when the same column's filter is edited
            // more than once.
            gridCell.Items.Clear();
            gridCell.StretchBehavior = StretchBehavior.Both;

            foreach (var item in guiDD.ComboItems)
            {
                gridCell.Items.Add(item as ComboItem);
            }

            FilterColumnHeaderVisualStyle eFilter = (FilterColumnHeaderVisualStyle)eFilterColumnHeaderStyle;
            if (eFilter != null)
            {
                if (eFilter.Background != null)
                    gridCell.BackColor = eFilter.Background.Color1;
                gridCell.ForeColor = eFilter.TextColor;
            }
            gridCell.DropDownWidth = guiDD.ItemIndex;

            m.Cancel = false;
        }


        public static void SaveCellValue(GridEditEventArgs m, string columnName, int rowId, GridCell targetCell)
        {
            // Cancel starts true and is set false only after the row is saved and the cells are
            // updated.
            m.Cancel = true;
            if (ConnectionHolder.Connection2 == null)
                return;
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;
            if (m == null)
                return;

            if (m.GridCell == null)
                return;
            if (m.GridCell.GridRow == null)
                return;
            if (m.GridCell.GridColumn == null)
                return;
            if (m.GridPanel == null)
                return;
            if (m.EditControl == null)
                return;
            if (string.IsNullOrEmpty(columnName))
                return;
            // columnName is inserted into the query text by string.Format below, so only ASCII
            // letters, digits and underscores are accepted. For example, "Status_2" passes, while
            // "a b" returns with the edit cancelled.
            if (!Regex.IsMatch(columnName, "^[A-Za-z0-9_]+$"))
                return;
            // A row id of zero or less ends the save with the edit still cancelled.
            if (rowId <= 0)
                return;

            if (targetCell == null) return;


            GridComboBoxExEditControl gridCellBox = m.EditControl as GridComboBoxExEditControl;
            if (gridCellBox == null)
                return;
            ComboItem item = gridCellBox.SelectedItem as ComboItem;
            if (item == null)
                { return; }

            int Id;
            try
            {
                // Unboxing succeeds only when Value holds a boxed int. A null, a long or a string
                // throws, and the edit stays cancelled.
                Id = (int)item.Value;
            }
            catch (Exception)
            {
                m.Cancel = true;
                return;
            }

            using (var transaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    MySqlParameter extraParameter = null;
                    var query = string.Format(StringDecoder.ႣႣ('5', rowId, 1455503043, 2), columnName);
                    // The branch picks one of two endings for the query text, and only the else
                    // branch adds an extra Int32 parameter to the command.
                    if (SymbolManager2.Resources.Forms.FormLegend.Ⴓ('d', 127))
                    {
                        query = string.Concat(query, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(14L, 224319324, null, 8));
                    }
                    else
                    {
                        query = string.Concat(query, SymbolComboHelper.DecryptString(1814567234, 6, 0L, '³'));
                        extraParameter = new MySqlParameter(StringLookup.ႭႠ(961373806, null, 7, 8L), MySqlDbType.Int32);
                        extraParameter.Value = DataGridForm.ComputeCode('ô', 153);
                    }

                    using (MySqlCommand selectCommand = new MySqlCommand(query, ConnectionHolder.Connection2))
                    {
                        if (extraParameter != null)
                        {
                            selectCommand.Parameters.Add(extraParameter);
                        }

                        // Both parameters are typed Int32 and carry the selected item's Id and the
                        // target rowId.
                        MySqlParameter valueParameter = new MySqlParameter(StringDecoder.ႣႣ('\u0016', 6, 1455502745, 6), MySqlDbType.Int32);
                        valueParameter.Value = Id;
                        selectCommand.Parameters.Add(valueParameter);

                        MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564186, 1, 11L, 'Ã'), MySqlDbType.Int32);
                        idParameter.Value = rowId;
                        selectCommand.Parameters.Add(idParameter);

                        selectCommand.ExecuteNonQuery();
                    }

                    // Commit is reached only if ExecuteNonQuery did not throw. Any exception rolls
                    // back, is logged and cancels the edit, so the grid is left unchanged.
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                    m.Cancel = true;
                    return;
                }
            }

            // The cells change only after the commit. targetCell keeps the numeric Id and the
            // edited cell shows the item's text.
            targetCell.Value = Id;
            m.GridCell.Value = item.Text;
            m.Cancel = false;
            // The column's auto-size mode is switched to None and then set back to the saved
            // value, so the column ends with its original setting.
            ColumnAutoSizeMode autoSizeMode = m.GridCell.GridColumn.AutoSizeMode;
            m.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            m.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
            if (m.GridCell.SuperGrid != null)
                { m.GridCell.SuperGrid.Update(); }
        }
        #endregion
    }
}
