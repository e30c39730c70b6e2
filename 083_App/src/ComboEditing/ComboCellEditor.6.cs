/*
 * Two SuperGrid handlers for combo-box columns, both using the shared open connection in
 * ConnectionHolder. ApplyFilterBeginEdit fills a column's filter combo with items from
 * LoadComboItems and colours it from the filter header style. CommitCellEdit writes the selected
 * item's integer value to the database inside a transaction, then updates topColumn and the edited
 * cell's display text. Both set Cancel at the start and clear it only after every step succeeds,
 * so any early return leaves the edit cancelled.
 */
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;
using System;
using System.Data;
using System.Drawing;


namespace ComboEditing
{
    internal static partial class ComboCellEditor
    {

        public static void ApplyFilterBeginEdit(GridFilterBeginEditEventArgs m)
        {
            // Set first so that each guard below cancels the filter edit just by returning.
            m.Cancel = true;
            if (ConnectionHolder.Connection is null) return;
            if (ConnectionHolder.Connection.State != ConnectionState.Open) return;
            if (m is null) return;
            if (m.GridColumn is null) return;
            if (m.FilterPanel is null) return;

            var gridcomboboxexeditcontrol = m.GridColumn.EditControl as GridComboBoxExEditControl;
            if (gridcomboboxexeditcontrol is null) return;

            // The font is passed to LoadComboItems only when this style is a
            // FilterColumnHeaderVisualStyle; otherwise it is null.
            BaseVisualStyle style = BrokerEntryForm.GetFilterHeaderStyle(m.FilterPanel, '\u036A', '\u036B');
            Font font = style is FilterColumnHeaderVisualStyle headerStyle ? headerStyle.Font : null;

            var panel = LoadComboItems(font) as ComboItemList;
            if (panel is null) return;
            if (panel.Items is null) return;

            // Clearing first stops items from an earlier begin-edit from piling up.
            gridcomboboxexeditcontrol.Items.Clear();
            gridcomboboxexeditcontrol.StretchBehavior = StretchBehavior.Both;

            foreach (ComboItem item in panel.Items)
                gridcomboboxexeditcontrol.Items.Add(item);

            if (style is FilterColumnHeaderVisualStyle filterStyle)
            {
                // The back colour is copied only when a Background is set, while the text colour
                // is always copied for a filter header style.
                if (filterStyle.Background is not null)
                {
                    gridcomboboxexeditcontrol.BackColor = filterStyle.Background.Color1;
                }
                gridcomboboxexeditcontrol.ForeColor = filterStyle.TextColor;
            }
            // The drop-down width comes from the item list's Position value.
            gridcomboboxexeditcontrol.DropDownWidth = panel.Position;
            m.Cancel = false;
        }

        public static void CommitCellEdit(GridEditEventArgs m, string table, int symbol_id, GridCell topColumn)
        {
            // The edit is accepted only once the database write below has committed.
            m.Cancel = true;
            if (ConnectionHolder.Connection is null) return;
            if (ConnectionHolder.Connection.State != ConnectionState.Open) return;
            if (m is null) return;
            if (m.GridCell is null) return;
            if (m.GridCell.GridRow is null) return;
            if (m.GridCell.GridColumn is null) return;
            if (m.GridPanel is null) return;
            if (m.EditControl is null) return;
            if (string.IsNullOrEmpty(table)) return;
            // A symbol id of zero or less ends the edit as cancelled.
            if (symbol_id <= 0) return;
            if (topColumn is null) return;

            var cb = m.EditControl as GridComboBoxExEditControl;
            if (cb is null) return;

            var item = cb.SelectedItem as ComboItem;
            if (item is null) return;

            int value = -1;
            try
            {
                // This unboxing works only if Value holds an int; a boxed long or a string throws
                // here and the edit is cancelled.
                value = (int)item.Value;
            }
            catch
            {
                m.Cancel = true;
                return;
            }

            var tr = new POTransaction(ConnectionHolder.Connection);
            try
            {
                MySqlParameter keyParameter = null;
                // The table name is formatted into the SQL text rather than passed as a parameter,
                // so the caller's string goes into the command as given.
                string sql = string.Format(FormLegend.DecodeText(2, 2L, null, 539267833), table);
                // When this check is true, extra SQL and a key parameter valued by ComputeKey are
                // added; otherwise a different suffix is used and no key parameter is added.
                if (FormWizardCommissioni.IsUserFilterEnabled(815, 782))
                {
                    sql = sql + ColumnMappingWizard.DecodeString(2, null, 1188767398);
                    keyParameter = new MySqlParameter(ParameterNames.DecodeName(0, 376851569, null), MySqlDbType.Int32);
                    keyParameter.Value = BrokerEditForm.ComputeKey(933, 998);
                }
                else
                {
                    sql = sql + ParameterNames.DecodeName(6, 376849145, null);
                }

                using (var command = new MySqlCommand(sql, ConnectionHolder.Connection))
                {
                    if (keyParameter is not null)
                        command.Parameters.Add(keyParameter);

                    var valueParameter = new MySqlParameter(FormLegend.DecodeText(2, 10L, null, 539268859), MySqlDbType.Int32);
                    valueParameter.Value = value;
                    command.Parameters.Add(valueParameter);

                    var idParameter = new MySqlParameter(FrmDataLogin.DecodeValue(1857193025, 15, typeof(MarketEditForm), 0), MySqlDbType.Int32);
                    idParameter.Value = symbol_id;
                    command.Parameters.Add(idParameter);

                    // The affected-row count is not checked, so a command that changes no rows is
                    // still committed.
                    command.ExecuteNonQuery();
                }
                tr.Commit();
            }
            catch (Exception ex)
            {
                // After rollback and logging the edit is cancelled, and the cell updates below are
                // skipped, so the grid keeps its old values.
                tr.Rollback();
                Logger.SymbolManager.Error(ex);
                m.Cancel = true;
                return;
            }
            finally
            {
                // Runs after either Commit or Rollback, so the transaction is released on both
                // paths.
                tr.Dispose();
            }

            // topColumn holds the numeric value, while the edited cell shows the item's text.
            topColumn.Value = value;
            m.GridCell.Value = item.Text;
            m.Cancel = false;

            // Setting AutoSizeMode to None and then back to its saved value resets the column's
            // sizing so it can fit the new text before the grid is updated.
            ColumnAutoSizeMode widthCell = m.GridCell.GridColumn.AutoSizeMode;
            m.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            m.GridCell.GridColumn.AutoSizeMode = widthCell;
            if (m.GridCell.SuperGrid is not null)
                m.GridCell.SuperGrid.Update();
        }
    }
}
