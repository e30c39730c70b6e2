/*
 * Two static helpers for DevComponents SuperGrid combo-box editors that need
 * ConnectionHolder.Connection2 to be open. PopulateComboItems fills a filter panel's combo with
 * the items from LoadComboItems3, styles it from the panel's filter header style and widens the
 * drop-down when needed. SaveComboSelection writes the chosen item's integer value for a row id
 * inside a transaction, then copies the value and text back into the grid. Both set Cancel to true
 * first and clear it only at the end, so every early return leaves the filter or edit cancelled.
 */
using System;
using System.Data;
using System.Drawing;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace App.Forms
{
    internal static partial class GridComboEditor
    {
        public static void PopulateComboItems(GridFilterBeginEditEventArgs m)
        {
            IGridCellEditControl _cc = null;
            object klass = null; FilterColumnHeaderVisualStyle filterstyle = null; object value = null;

            m.Cancel = true;
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open) return;
            if (m == null) return;
            if (m.GridColumn == null || m.FilterPanel == null || m.GridColumn.EditControl == null) return;

            _cc = m.GridColumn.EditControl as GridComboBoxExEditControl;
            GridComboBoxExEditControl combo = _cc as GridComboBoxExEditControl;
            if (combo == null) return;

            klass = m.FilterPanel.Tag;
            filterstyle = klass as FilterColumnHeaderVisualStyle;
            // The font stays null when the panel's Tag is not a FilterColumnHeaderVisualStyle, and
            // it is passed on as null.
            Font font = filterstyle != null ? filterstyle.Font : null;
            value = LoadComboItems3(font);
            ComboColumnState state = value as ComboColumnState;
            if (state == null || state.Items == null) return;

            // Clearing first means repeated begin-edit calls replace the list instead of appending
            // duplicate items.
            combo.Items.Clear();
            foreach (ComboItem o in state.Items)
            {
                combo.Items.Add(o);
            }

            if (filterstyle != null)
            {
                if (filterstyle.Background != null) combo.BackColor = filterstyle.Background.Color1;
                combo.ForeColor = filterstyle.TextColor;
            }
            // The drop-down is at least as wide as the combo. With a combo width of 120 and a
            // PreferredWidth of 200, it becomes 200. With a PreferredWidth of 90, it stays at 120.
            combo.DropDownWidth = combo.Width;
            if (state.PreferredWidth > combo.Width) combo.DropDownWidth = state.PreferredWidth;
            m.Cancel = false;
        }

        public static void SaveComboSelection(GridEditEventArgs m, string sql, int id, GridCell c)
        {
            IGridCellEditControl _c = null;
            object value = null;
            ColumnAutoSizeMode mode;
            MySqlParameter parameter = null;

            m.Cancel = true;
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open) return;
            if (m == null) return;
            if (m.GridCell == null || m.GridCell.GridRow == null || m.GridCell.GridColumn == null) return;
            if (m.GridPanel == null || m.EditControl == null) return;
            // An empty sql, a non-positive id or a null target cell cancels the edit before the
            // database is touched.
            if (string.IsNullOrEmpty(sql)) return;
            if (id <= 0) return;
            if (c == null) return;

            _c = m.EditControl as GridComboBoxExEditControl;
            GridComboBoxExEditControl combo = _c as GridComboBoxExEditControl;
            if (combo == null) return;

            value = combo.SelectedItem as ComboItem;
            if (value == null) return;

            int selectedId = -1;
            try
            {
                // The cast throws unless Value holds a boxed int (a long or a string would fail).
                // The catch turns that into a cancelled edit.
                selectedId = (int)((ComboItem)value).Value;
            }
            catch
            {
                m.Cancel = true;
                return;
            }

            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    parameter = null;

                    // The statement is built from the caller's sql, and one of two endings is
                    // appended depending on the option check. Only the second ending adds an extra
                    // Int32 parameter.
                    string query = BrokerSelectionForm.FormatText<object, string>(SymbolComboHelper.DecryptString(1814567196, 6, 3L, 'â'), sql, 324, 295);
                    if (FormLegend.IsOptionEnabled('ķ', 300))
                    {
                        query = query + OptionsPanel.LookupText(11L, 224319315, null, 7);
                    }
                    else
                    {
                        query = query + SymbolComboHelper.DecryptString(1814567232, 4, 13L, 'º');
                        parameter = new MySqlParameter(StringLookup.GetText(961373805, null, 4, 3L), MySqlDbType.Int32);
                        parameter.Value = DataGridForm.ComputeCode('Ω', 964);
                    }

                    using (MySqlCommand command = new MySqlCommand(query, ConnectionHolder.Connection2))
                    {
                        if (parameter != null) command.Parameters.Add(parameter);

                        // The selected value and the row id are bound as Int32 parameters rather
                        // than written into the text.
                        MySqlParameter selectedParameter = new MySqlParameter(StringDecoder.Decode('\u0089', 4, 1455502748, 3), MySqlDbType.Int32);
                        selectedParameter.Value = selectedId;
                        command.Parameters.Add(selectedParameter);

                        MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564190, 5, 3L, '7'), MySqlDbType.Int32);
                        idParameter.Value = id;
                        command.Parameters.Add(idParameter);

                        command.ExecuteNonQuery();
                    }
                    // The commit runs only after ExecuteNonQuery succeeds. Any exception rolls
                    // back, logs the error and cancels, and the grid cells are left unchanged.
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                    m.Cancel = true;
                    return;
                }
            }//using

            // The caller's cell c receives the integer id, while the edited cell shows the item's
            // display text.
            c.Value = selectedId;
            m.GridCell.Value = ((ComboItem)value).Text;
            m.Cancel = false;
            mode = m.GridCell.GridColumn.AutoSizeMode;
            // Switching to None and then restoring the saved mode leaves the setting as it was,
            // but assigns it afresh after the text change.
            m.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            m.GridCell.GridColumn.AutoSizeMode = mode;
            // Update is skipped when the cell is not attached to a SuperGrid.
            if (m.GridCell.SuperGrid != null) m.GridCell.SuperGrid.Update();
        }
    }
}
