/*
 * Writes a grid combo-box choice back to the database, and keeps a lazily built, shared list of
 * combo items with a measured drop-down width. ApplyComboSelection2 checks the edit, runs a
 * parameterized update of the chosen column inside a transaction, and changes the record and grid
 * cell only after the commit. GetComboCache reads id/name rows once into a ComboColumnState kept
 * in cachedInstance and returns that object on later calls. ResetCache clears that field so the
 * next call reads the rows again.
 */
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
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
        public static void ApplyComboSelection2(GridEditEventArgs e, string columnName, int recordId, DividendWriter.SecurityRecord record)
        {
            // Cancel is set first so every early return below leaves the edit rejected; only the
            // successful path at the end sets it back to false.
            e.Cancel = true;
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }

            if (e == null || e.GridCell == null || OrderEntryForm.GetRowOfCell(e.GridCell, 'u', 22) == null || e.GridCell.GridColumn == null || e.GridPanel == null || e.EditControl == null)
            {
                return;
            }

            // The record id must be positive, because it is bound as the row key of the update
            // below.
            if (string.IsNullOrEmpty(columnName) || recordId <= 0 || record == null)
            {
                return;
            }

            GridComboBoxExEditControl comboBox = e.EditControl as GridComboBoxExEditControl;
            if (comboBox == null)
            {
                return;
            }

            ComboItem selectedItem = SymbolMappingForm.GetSelectedItem(comboBox, 'ϻ', 961) as ComboItem;
            if (selectedItem == null)
            {
                return;
            }

            int value;
            try
            {
                // The unboxing cast succeeds only if Value holds a boxed int; anything else,
                // including null, throws and the edit stays cancelled.
                value = (int)selectedItem.Value;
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
                    MySqlParameter ownerParameter = null;
                    // The column name cannot be passed as a parameter, so it is escaped and its
                    // backticks are doubled before it is concatenated into the statement.
                    string sql = StringDecoder.Decode('S', recordId, 1455503083, 8) + MySqlHelper.EscapeString(columnName).Replace("`", "``");
                    // In single-user mode the command gets two parameters; otherwise a different
                    // clause is appended and an extra Int32 parameter is added, making three.
                    if (FormLegend.IsSingleUser('X', 67))
                    {
                        sql += OptionsPanel.LookupText(8L, 224319315, null, 7);
                    }
                    else
                    {
                        sql += SymbolComboHelper.DecryptString(1814567235, 7, 8L, '¶');
                        ownerParameter = new MySqlParameter(StringLookup.Get(961373804, null, 5, 13L), MySqlDbType.Int32);
                        ownerParameter.Value = DataGridForm.ComputeCode('ñ', 156);
                    }

                    using (MySqlCommand command = new MySqlCommand(sql, ConnectionHolder.Connection2))
                    {
                        if (ownerParameter != null)
                        {
                            command.Parameters.Add(ownerParameter);
                        }

                        MySqlParameter valueParameter = new MySqlParameter(StringDecoder.Decode('0', 12, 1455502751, 0), MySqlDbType.Int32);
                        valueParameter.Value = value;
                        command.Parameters.Add(valueParameter);

                        MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564179, 8, 1L, '¤'), MySqlDbType.Int32);
                        idParameter.Value = recordId;
                        command.Parameters.Add(idParameter);

                        command.ExecuteNonQuery();
                    }

                    // The commit comes before any in-memory change, so the record and cell are
                    // only updated once the database write has succeeded.
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // On failure the transaction is rolled back and the error logged; the record
                    // and cell keep their old values.
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                    e.Cancel = true;
                    return;
                }
            }

            // Owner takes the item's numeric value while Category and the cell show its text.
            record.Owner = value;
            record.Category = selectedItem.Text;
            e.GridCell.Value = selectedItem.Text;
            e.GridCell.InvalidateRender();
            e.Cancel = false;
            // Setting AutoSizeMode to None and then restoring the saved mode makes the column
            // apply its sizing again for the new text.
            ColumnAutoSizeMode autoSizeMode = e.GridCell.GridColumn.AutoSizeMode;
            e.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            e.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
            if (e.GridCell.SuperGrid != null)
            {
                e.GridCell.SuperGrid.Update();
            }
        }

        /// <summary>
        /// Once a state is cached, the font argument is ignored, so the width is measured with the
        /// font of the first successful call.
        /// </summary>
        private static ComboColumnState GetComboCache(Font font)
        {
            if (cachedInstance != null)
            {
                return cachedInstance;
            }

            ComboColumnState state = new ComboColumnState();
            try
            {
                MySqlParameter ownerParameter = null;
                string query;
                if (FormLegend.IsSingleUser('ŧ', 380))
                {
                    query = DataFeedForm2.DecodeText(12, 1071700490, 8);
                }
                else
                {
                    query = StringLookup.Get(961377850, null, 7, 12L);
                    ownerParameter = new MySqlParameter(StringLookup.Get(961373806, null, 7, 5L), MySqlDbType.Int32);
                    ownerParameter.Value = DataGridForm.ComputeCode('Ƕ', 411);
                }

                int width = 0;
                StringBuilder names = new StringBuilder();
                MySqlParameter[] parameters = ownerParameter != null
                    ? new MySqlParameter[] { ownerParameter }
                    : Array.Empty<MySqlParameter>();

                using (MySqlDataReader reader = SymbolGridForm.RunReader(SymbolSelectionForm.ResolveConnectionString(Connection.ForcedDBPermissions.None, 76, 'A'), query, parameters, 'ƣ', 'Ʋ'))
                {
                    while (reader.Read())
                    {
                        // Column 0 is read as the item id and column 1 as its display name.
                        int id = DataFeedForm2.ReadColumnInt(reader, 0, 64, '{');
                        string name = StringDecoder.ReadColumnString(reader, 1, 803, 828);
                        state.ComboItems.Add(new ComboItem(name, id));
                        names.AppendLine(name);
                    }

                    OptionChainForm2.CloseReader(reader, 'ŋ', 270);
                }

                if (font != null)
                {
                    // All names are joined with line breaks, so the measured width is that of the
                    // widest name, capped by the 2000 by 2000 bound.
                    Size size = TextRenderer.MeasureText(names.ToString(), font, new Size(2000, 2000), TextFormatFlags.TextBoxControl);
                    width = size.Width;
                }
                else
                {
                    // With no font given, a temporary 9-point font is built for measuring and
                    // disposed right after.
                    using (Font defaultFont = new Font(OptionsPanel.LookupText(7L, 224313850, null, 1), 9f, FontStyle.Regular))
                    {
                        Size size = TextRenderer.MeasureText(names.ToString(), defaultFont, new Size(2000, 2000), TextFormatFlags.TextBoxControl);
                        width = size.Width;
                    }
                }

                // A width below 1, as when no rows were read, falls back to 100.
                if (width < 1)
                {
                    width = 100;
                }

                // Room for the scroll bar plus 8 pixels is added; a 150-pixel name with a 17-pixel
                // scroll bar gives 175.
                width = width + (SystemInformation.VerticalScrollBarWidth + 8);
                state.ItemIndex = width;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.SymbolManager.Error(ex);
                // Returning null without setting cachedInstance means the next call tries the
                // query again.
                return null;
            }

            cachedInstance = state;
            return state;
        }

        public static void ResetCache()
        {
            // The next GetComboCache call will query the rows and measure the width again.
            cachedInstance = null;
        }
    }
}
