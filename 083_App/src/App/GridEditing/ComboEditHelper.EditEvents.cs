/*
 * Handles two SuperGrid combo-box edit events that depend on the primary MySQL connection.
 * OnFilterBeginEdit fills a filter column's combo editor from a cache loaded with the filter
 * header's font, copies the header colours and sizes the drop-down. OnGridEditCommit writes the
 * chosen item's integer value for one row into the named column inside a transaction, then updates
 * the grid's value cell and the shown text. Both set Cancel to true first and clear it only at the
 * end of the success path, so any failed check or error cancels the edit.
 */
using System;
using System.Data;
using System.Drawing;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using SymbolManager2;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace App.GridEditing
{
    internal static partial class ComboEditHelper
    {
        public static void OnFilterBeginEdit(GridFilterBeginEditEventArgs m)
        {
            // Cancel is set before any check, so every early return below cancels the filter edit;
            // only the last line lets it go ahead.
            m.Cancel = true;
            if (AppSettings.ConnectionPrimary == null)
            {
                return;
            }
            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }
            if (m == null)
            {
                return;
            }
            if (m.GridColumn == null)
            {
                return;
            }
            if (m.FilterPanel == null)
            {
                return;
            }
            if (m.GridColumn.EditControl == null)
            {
                return;
            }
            GridComboBoxExEditControl gridComboBoxExEditControl = m.GridColumn.EditControl as GridComboBoxExEditControl;
            // The as cast gives null for any other editor type, and this test rejects that null.
            if (!(gridComboBoxExEditControl is GridComboBoxExEditControl))
            {
                return;
            }
            FilterColumnHeaderVisualStyle filterColumnHeaderVisualStyle = OptionSettingsForm.GetFilterHeaderStyle(m.FilterPanel, '˧', '˗') as FilterColumnHeaderVisualStyle;
            // The font stays null when the header style lookup does not return a
            // FilterColumnHeaderVisualStyle, and LoadItems is then called with null.
            Font font = null;
            if (filterColumnHeaderVisualStyle is FilterColumnHeaderVisualStyle)
            {
                font = filterColumnHeaderVisualStyle.Font;
            }
            ComboCache comboCache = LoadItems(font);
            if (!(comboCache is ComboCache))
            {
                return;
            }
            if (comboCache.Items == null)
            {
                return;
            }
            // Clearing first keeps repeated filter edits from piling up items added by earlier
            // loads.
            gridComboBoxExEditControl.Items.Clear();
            foreach (ComboItem combo in comboCache.Items)
            {
                gridComboBoxExEditControl.Items.Add(combo);
            }
            if (filterColumnHeaderVisualStyle != null)
            {
                // Only Background.Color1 is used; with no background the editor keeps its current
                // back colour, while the text colour is still copied.
                if (filterColumnHeaderVisualStyle.Background != null)
                {
                    gridComboBoxExEditControl.BackColor = filterColumnHeaderVisualStyle.Background.Color1;
                }
                gridComboBoxExEditControl.ForeColor = filterColumnHeaderVisualStyle.TextColor;
            }
            // The drop-down is at least as wide as the editor and grows to the cache's Position
            // when that is larger: a width of 120 with Position 200 gives 200, while Position 80
            // leaves 120.
            gridComboBoxExEditControl.DropDownWidth = gridComboBoxExEditControl.Width;
            if (comboCache.Position > gridComboBoxExEditControl.Width)
            {
                gridComboBoxExEditControl.DropDownWidth = comboCache.Position;
            }
            m.Cancel = false;
        }

        public static void OnGridEditCommit(GridEditEventArgs m, string columnName, int rowId, GridCell valueCell)
        {
            // As in the filter handler, each early return below leaves the edit cancelled.
            m.Cancel = true;
            if (AppSettings.ConnectionPrimary == null)
            {
                return;
            }
            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }
            if (m == null)
            {
                return;
            }
            if (m.GridCell == null)
            {
                return;
            }
            if (m.GridCell.GridRow == null)
            {
                return;
            }
            if (m.GridCell.GridColumn == null)
            {
                return;
            }
            if (m.GridPanel == null)
            {
                return;
            }
            if (m.EditControl == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(columnName))
            {
                return;
            }
            // Row ids of zero or below are rejected before any database work.
            if (rowId <= 0)
            {
                return;
            }
            if (valueCell == null)
            {
                return;
            }
            GridComboBoxExEditControl gridComboBoxExEditControl = m.EditControl as GridComboBoxExEditControl;
            if (gridComboBoxExEditControl == null)
            {
                return;
            }
            ComboItem selectedItem = gridComboBoxExEditControl.SelectedItem as ComboItem;
            if (selectedItem == null)
            {
                return;
            }
            int num = -1;
            try
            {
                // The unboxing cast works only when Value holds a boxed int; a long, a string or
                // null throws, and the edit is cancelled.
                num = (int)selectedItem.Value;
            }
            catch
            {
                m.Cancel = true;
                return;
            }
            using (POTransaction dbTransaction = new POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    MySqlParameter mySqlParameter = null;
                    // The statement text is a decoded prefix, then the column name, then one of
                    // two decoded suffixes chosen by the access check below.
                    string text = DataFeedForm.DecodeString(8, 6L, 1083102215) + columnName;
                    // When the check passes, an extra Int32 parameter with a computed value goes
                    // with the first suffix; otherwise no extra parameter is added.
                    if (BrokerAssignmentForm.IsAccessAllowed(637, 636))
                    {
                        mySqlParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219367, 'ì', 2), MySqlDbType.Int32);
                        mySqlParameter.Value = ComboBoxHelpers.ComputeChecksum(199, 231);
                        text = text + ComboBoxHelpers.GetCachedString('\u0007', 1, 1185772356, null);
                    }
                    else
                    {
                        text = text + FormWizardCommissioni.DecodeString(235223101, 'J', 1);
                    }
                    using (MySqlCommand mySqlCommand = new MySqlCommand(text, AppSettings.ConnectionPrimary))
                    {
                        if (mySqlParameter != null)
                        {
                            mySqlCommand.Parameters.Add(mySqlParameter);
                        }
                        // This parameter's name is resolved with rowId among its inputs, and it
                        // carries the selected item's number.
                        MySqlParameter valueParameter = new MySqlParameter(DataManagerExt.ResolveText(7, rowId, null, 62025775), MySqlDbType.Int32);
                        valueParameter.Value = num;
                        mySqlCommand.Parameters.Add(valueParameter);
                        MySqlParameter idParameter = new MySqlParameter(DataFeedForm.DecodeString(3, 5L, 1083098743), MySqlDbType.Int32);
                        idParameter.Value = rowId;
                        mySqlCommand.Parameters.Add(idParameter);
                        mySqlCommand.ExecuteNonQuery();
                    }
                    // Commit runs only after ExecuteNonQuery returns; any exception rolls back, is
                    // logged and cancels the edit, so neither grid cell is changed.
                    dbTransaction.Commit();
                }
                catch (Exception e)
                {
                    dbTransaction.Rollback();
                    Logger.SymbolManager.Error(e);
                    m.Cancel = true;
                    return;
                }
            }
            // The hidden value cell takes the stored integer and the edited cell takes the item's
            // text, only after the commit has succeeded.
            valueCell.Value = num;
            m.GridCell.Value = selectedItem.Text;
            m.Cancel = false;
            // The column's AutoSizeMode goes to None and back to its saved value once the cell
            // text has changed, so the setting is the same afterwards.
            var columnAutoSizeModeBackup = m.GridCell.GridColumn.AutoSizeMode;
            m.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            m.GridCell.GridColumn.AutoSizeMode = columnAutoSizeModeBackup;
            // The grid is redrawn only when the cell has a SuperGrid.
            if (m.GridCell.SuperGrid != null) m.GridCell.SuperGrid.Update();
        }
    }
}
