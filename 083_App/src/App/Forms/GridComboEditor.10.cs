/*
 * Commits a combo-box choice made in a SuperGrid cell to the database, and builds the list of
 * combo items with a drop-down width measured from their names. SaveGridSelection runs one update
 * inside a transaction on ConnectionHolder.Connection2. Only after that commit does it copy the
 * chosen value into the record and the cell and accept the edit. LoadComboItems2 reads id and name
 * pairs into a ComboColumnState and keeps it in the shared lastState field. ClearCache empties
 * that field so the next load queries again.
 */
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManager2.Forms;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace App.Forms
{
    internal static partial class GridComboEditor
    {
        public static void SaveGridSelection(GridEditEventArgs args, string symbolList, int targetId, DividendWriter.SecurityRecord record)
        {
            // Cancel starts as true, so every early return below leaves the edit rejected; it
            // becomes false only after a successful commit.
            args.Cancel = true;
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            if (args == null || args.GridCell == null || args.GridCell.GridRow == null || args.GridCell.GridColumn == null || args.GridPanel == null || args.EditControl == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(symbolList) || targetId <= 0 || record == null)
            {
                return;
            }

            GridComboBoxExEditControl editor = args.EditControl as GridComboBoxExEditControl;
            if (editor == null)
            {
                return;
            }
            ComboItem item = editor.SelectedItem as ComboItem;
            if (item == null)
            {
                return;
            }

            // The item's Value must be a boxed int; a boxed long or a string makes the cast throw,
            // and the edit is rejected without touching the database.
            int selectedValue = -1;
            try
            {
                selectedValue = (int)item.Value;
            }
            catch
            {
                args.Cancel = true;
                return;
            }

            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    MySqlParameter userParameter = null;
                    // symbolList is formatted into the SQL text itself, not passed as a parameter,
                    // so its content becomes part of the statement.
                    string sql = string.Format(DataFeedForm.LookupText(15L, 7, 851690096), symbolList);
                    // In the else branch an extra Int32 parameter is created for the appended
                    // clause; otherwise userParameter stays null and the check below skips it.
                    if (FormLegend.UseAlternateQuery('\u0376', 877))
                    {
                        sql = string.Concat(sql, OptionsPanel.LookupText(5L, 224319312, null, 4));
                    }
                    else
                    {
                        sql = string.Concat(sql, SymbolComboHelper.DecryptString(1814567236, 0, 15L, '\u0002'));
                        userParameter = new MySqlParameter(StringLookup.GetText(961373806, null, 7, 1L), MySqlDbType.Int32);
                        userParameter.Value = DataGridForm.ComputeCode('\u02C3', 686);
                    }

                    using (MySqlCommand command = new MySqlCommand(sql, ConnectionHolder.Connection2))
                    {
                        if (userParameter != null)
                        {
                            command.Parameters.Add(userParameter);
                        }
                        MySqlParameter valueParameter = new MySqlParameter(StringDecoder.Decode('\u000C', 6, 1455502744, 7), MySqlDbType.Int32);
                        valueParameter.Value = selectedValue;
                        command.Parameters.Add(valueParameter);
                        MySqlParameter targetParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564187, 0, 9L, 'o'), MySqlDbType.Int32);
                        targetParameter.Value = targetId;
                        command.Parameters.Add(targetParameter);
                        // The affected row count is not checked, so the transaction commits even
                        // when no row matches targetId.
                        command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // On any failure the transaction is rolled back and the record and cell are
                    // left as they were, with the edit still cancelled.
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                    args.Cancel = true;
                    return;
                }
            }

            // The record is updated only after the commit, so it matches what was written.
            record.MarketId = selectedValue;
            record.Currency = item.Text;
            args.GridCell.Value = item.Text;
            args.GridCell.InvalidateRender();
            args.Cancel = false;
            // AutoSizeMode is switched to None and back to its saved value, so the setting ends
            // unchanged while the grid goes through a mode change for the new cell text.
            ColumnAutoSizeMode autoSizeMode = args.GridCell.GridColumn.AutoSizeMode;
            args.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            args.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
            if (args.GridCell.SuperGrid != null)
            {
                args.GridCell.SuperGrid.Update();
            }
        }

        /// <summary>
        /// Returns the cached state when there is one. A failed load returns null without caching,
        /// so a later call tries again.
        /// </summary>
        private static ComboColumnState LoadComboItems2(Font font)
        {
            if (lastState != null)
            {
                return lastState;
            }

            ComboColumnState state = new ComboColumnState();
            try
            {
                MySqlParameter parameter = null;
                string sql;
                if (FormLegend.UseAlternateQuery('\u00C1', 218))
                {
                    sql = StringLookup.GetText(961377901, null, 5, 3L);
                }
                else
                {
                    sql = DataFeedForm.LookupText(1L, 3, 851690132);
                    parameter = new MySqlParameter(StringLookup.GetText(961373793, null, 8, 7L), MySqlDbType.Int32);
                    parameter.Value = DataGridForm.ComputeCode('\u0327', 842);
                }

                int width = 0;
                StringBuilder text = new StringBuilder();
                // Without the extra parameter an empty array is passed, so the reader gets no
                // parameters.
                MySqlParameter[] parameters = parameter != null ? new MySqlParameter[] { parameter } : Array.Empty<MySqlParameter>();
                string connectionString = SymbolSelectionForm.ResolveConnectionString(default(Connection.ForcedDBPermissions), 802, '\u032F');
                using (MySqlDataReader reader = MySqlHelper.ExecuteReader(connectionString, sql, parameters))
                {
                    while (reader.Read())
                    {
                        // Column 0 must be an integer id and column 1 a string name; a NULL name
                        // makes GetString throw, and the catch below returns null.
                        int id = reader.GetInt32(0);
                        string name = reader.GetString(1);
                        ComboItem item = new ComboItem(name, id);
                        state.ComboItems.Add(item);
                        text.AppendLine(name);
                    }
                    reader.Close();
                }

                if (font != null)
                {
                    // All names are measured as one block with one name per line, so the width is
                    // that of the widest name.
                    Size size = TextRenderer.MeasureText(text.ToString(), font, new Size(2000, 2000), TextFormatFlags.NoPadding);
                    width = size.Width;
                }
                else
                {
                    using (Font fallbackFont = new Font(OptionsPanel.LookupText(7L, 224313851, null, 0), 9f, FontStyle.Regular))
                    {
                        Size size = TextRenderer.MeasureText(text.ToString(), fallbackFont, new Size(2000, 2000), TextFormatFlags.NoPadding);
                        width = size.Width;
                    }
                }

                // An empty result measures as width 0 and falls back to 100 pixels.
                if (width < 1)
                {
                    width = 100;
                }
                // Example: a widest name of 120 pixels with a 17-pixel scroll bar gives 120 + 17 +
                // 8 = 145, stored in ItemIndex.
                width += SystemInformation.VerticalScrollBarWidth + 8;
                state.ItemIndex = width;
            }
            catch (Exception ex)
            {
                Logger.SymbolManager.Error(ex);
                return null;
            }

            // Only a fully loaded state is cached.
            lastState = state;
            return state;
        }

        public static void ClearCache()
        {
            // After this the next LoadComboItems2 call queries and measures again.
            lastState = null;
        }
    }
}
