/*
 * Writes a grid combo-box choice to MySQL and fills the combo list from a query. CommitComboEdit
 * runs a parameterized command inside a transaction on ConnectionHolder.Connection2. Only after a
 * commit does it copy the chosen id and text into the record and the cell. LoadComboItems reads
 * id/name rows into a ComboColumnState and measures the names to get a drop-down width. It caches
 * that state in futuresSource, and ClearCache3 empties the cache so the next load queries again.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector;

namespace App.Forms
{
    internal static partial class GridComboEditor
    {
        public static void CommitComboEdit(GridEditEventArgs e, string columnName, int securityId, DividendWriter.SecurityRecord record)
        {
            // Cancel starts as true, so every early return below rejects the edit; only the
            // success path near the end sets it to false.
            e.Cancel = true;
            if (ConnectionHolder.Connection2 is null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            if (e is null || e.GridCell is null || e.GridCell.GridRow is null)
            {
                return;
            }
            if (SymbolManager2.Resources.Forms.Common.Ⴗ(e.GridCell, 'ʖ', 659) is null
                || SymbolManager2.Resources.Forms.FuturesPanel.ႠႭ(e, 623, 'Ȼ') is null
                || e.EditControl is null)
            {
                return;
            }
            if (StringDecoder.ႣႭ(columnName, 758, '˞'))
            {
                return;
            }
            // A non-positive id such as 0 or -1, or a null record, stops here before any database
            // work.
            if (securityId <= 0 || record is null)
            {
                return;
            }
            if (!(e.EditControl is GridComboBoxExEditControl comboBox))
            {
                return;
            }
            beeUI.ComboItem item = comboBox.SelectedItem as beeUI.ComboItem;
            if (item is null)
            {
                return;
            }
            // The unboxing cast succeeds only when Value holds a boxed int. A boxed long such as
            // 5L, or a null Value, throws here and the edit stays cancelled.
            int selectedId = -1;
            try
            {
                selectedId = (int)item.Value;
            }
            catch
            {
                e.Cancel = true;
                return;
            }
            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    MySqlParameter extraParameter = null;
                    // The SQL text is the helper result followed by columnName. The branch then
                    // appends one of two tails, and only the second tail adds an extra Int32
                    // parameter.
                    string sql = StringDecoder.ႣႣ('¶', securityId, 1455503040, 1) + columnName;
                    if (SymbolManager2.Resources.Forms.FormLegend.Ⴓ('ü', 231))
                    {
                        sql = string.Concat(sql, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(5L, 224319312, columnName, 4));
                    }
                    else
                    {
                        sql = string.Concat(sql, SymbolComboHelper.DecryptString(1814567233, 5, 0L, 'O'));
                        extraParameter = new MySqlParameter(StringLookup.ႭႠ(961373793, null, 8, 0L), MySqlDbType.Int32);
                        extraParameter.Value = DataGridForm.ComputeCode('ͥ', 776);
                    }
                    using (MySqlCommand command = new MySqlCommand(sql, ConnectionHolder.Connection2))
                    {
                        if (extraParameter != null)
                        {
                            command.Parameters.Add(extraParameter);
                        }
                        // The selected id and the security id are always bound as Int32
                        // parameters, whichever branch built the text.
                        command.Parameters.Add(new MySqlParameter(StringDecoder.ႣႣ('\u0085', 11, 1455502750, 1), MySqlDbType.Int32) { Value = selectedId });
                        command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564187, 0, 11L, '\u0099'), MySqlDbType.Int32) { Value = securityId });
                        command.ExecuteNonQuery();
                    }
                    // Commit runs only when ExecuteNonQuery has not thrown.
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // On any failure the transaction is rolled back, the error is logged and the
                    // edit stays cancelled, so the record and the cell keep their old values.
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                    e.Cancel = true;
                    return;
                }
            }
            // The in-memory record and the cell change only after the commit, so they match what
            // was stored.
            record.CategoryId = selectedId;
            record.Market = item.Text;
            e.GridCell.Value = item.Text;
            e.GridCell.InvalidateRender();
            e.Cancel = false;
            // The column's auto-size mode is saved, set to None, then restored, so the column ends
            // with the mode it started with.
            ColumnAutoSizeMode autoSizeMode = e.GridCell.GridColumn.AutoSizeMode;
            e.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            e.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
            // SuperGrid can be null, so the repaint call is guarded.
            if (e.GridCell.SuperGrid != null)
            {
                e.GridCell.SuperGrid.Update();
            }
        }

        private static ComboColumnState LoadComboItems(Font font)
        {
            // A cached state is returned as is, and font is then ignored. The width therefore
            // reflects whichever font the first successful call used.
            if (futuresSource != null)
            {
                return futuresSource;
            }
            ComboColumnState state = new ComboColumnState();
            try
            {
                int width = 0;
                string query;
                MySqlParameter parameter = null;
                if (SymbolManager2.Resources.Forms.FormLegend.Ⴓ('\u0012', 9))
                {
                    query = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(12L, 224319269, null, 0);
                }
                else
                {
                    query = StringDecoder.ႣႣ('"', 4, 1455502891, 6);
                    parameter = new MySqlParameter(StringLookup.ႭႠ(961373800, null, 1, 13L), MySqlDbType.Int32);
                    parameter.Value = DataGridForm.ComputeCode('ɾ', 531);
                }
                StringBuilder names = new StringBuilder();
                // With no extra parameter an empty array is passed, so the same reader call serves
                // both queries.
                MySqlParameter[] parameters = parameter != null ? new MySqlParameter[] { parameter } : Array.Empty<MySqlParameter>();
                using (MySqlDataReader reader = SymbolGridForm.RunReader(SymbolSelectionForm.ResolveConnectionString(SymbolManagerConnector.Connection.ForcedDBPermissions.None, 232, 'å'), query, parameters, '°', '¡') as MySqlDataReader)
                {
                    while (reader.Read())
                    {
                        // Each row must have an int in column 0 and a string in column 1. A
                        // different type or a database NULL throws, and the catch below returns
                        // null.
                        int id = reader.GetInt32(0);
                        string name = reader.GetString(1);
                        beeUI.ComboItem item = new beeUI.ComboItem(name, id);
                        state.ComboItems.Add(item);
                        // Names are joined one per line, so the measured width is the width of the
                        // widest name.
                        names.AppendLine(name);
                    }
                    reader.Close();
                }
                if (font != null)
                {
                    Size size = TextRenderer.MeasureText(names.ToString(), font, new Size(2000, 2000), TextFormatFlags.TextBoxControl);
                    width = size.Width;
                }
                else
                {
                    // When no font is given, a temporary 9-point font is created for measuring and
                    // disposed straight after.
                    using (Font fallbackFont = new Font(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(7L, 224313852, null, 7), 9f, FontStyle.Regular))
                    {
                        Size size = TextRenderer.MeasureText(names.ToString(), fallbackFont, new Size(2000, 2000), TextFormatFlags.TextBoxControl);
                        width = size.Width;
                    }
                }
                // An empty result measures to zero width, so it falls back to 100.
                if (width < 1)
                {
                    width = 100;
                }
                // For example, a 150-pixel widest name with a 17-pixel scroll bar gives 150 + 17 +
                // 8 = 175.
                width = width + SystemInformation.VerticalScrollBarWidth + 8;
                state.ItemIndex = width;
            }
            catch (Exception ex)
            {
                // A failure returns null without setting the cache, so the next call retries the
                // query.
                zalneBex.Logger.SymbolManager.Error(ex);
                return null;
            }
            // Only a successful load is cached, even one with no items.
            futuresSource = state;
            return state;
        }

        public static void ClearCache3()
        {
            // After this, the next LoadComboItems call reruns the query and measures the names
            // again.
            futuresSource = null;
        }
    }
}
