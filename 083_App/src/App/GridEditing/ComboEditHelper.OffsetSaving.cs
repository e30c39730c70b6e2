/*
 * Writes a combo-box choice made in a grid cell to the database, then mirrors it into the
 * in-memory record and the cell, and builds the list of combo items with a measured drop-down
 * width. SaveComboSelection runs one parameterized command inside a transaction and touches the
 * record and cell only after the commit. LoadComboCache reads id/name rows, measures the names to
 * size the list, and keeps the result in the shared sectorData field. ClearCache2 empties that
 * field so the next load queries again.
 */
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SymbolManager2.Resources.Forms;
using beeUI;
using SymbolManager2.Forms;
using zalneBex;
using SymbolManagerConnector;
using SymbolManager2;
using SymbolManager2.Editors;
using static SymbolManagerConnector.Connection;

namespace App.GridEditing
{
    internal static partial class ComboEditHelper
    {
        public static void SaveComboSelection(DevComponents.DotNetBar.SuperGrid.GridEditEventArgs m, string columnName, int rowId, RecordCopier.SecurityRecord record)
        {
            // Cancel is set first so every early return below rejects the edit; only the end of
            // the successful path sets it back to false.
            m.Cancel = true;
            if (AppSettings.ConnectionPrimary == null)
                return;
            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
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
            if (rowId <= 0)
                return;
            if (record == null)
                return;

            GridComboBoxExEditControl editor = m.EditControl as GridComboBoxExEditControl;
            if (editor == null)
                return;
            ComboItem item = editor.SelectedItem as ComboItem;
            if (item == null)
                return;

            int selectedId = -1;
            try
            {
                // The cast unboxes item.Value, so anything but a boxed int (a long, a string or
                // null) throws and the edit is cancelled instead of saving a wrong id.
                selectedId = (int)item.Value;
            }
            catch
            {
                m.Cancel = true;
                return;
            }

            using (POTransaction transaction = new POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    MySqlParameter userParameter = null;
                    // The column name is formatted into the SQL text rather than bound as a
                    // parameter, so it must be a column identifier and not user text.
                    string sql = string.Format(MainForm2.DecodeString(null, 20, 1025423297, 1), columnName);
                    // When the access check passes, a further fragment built from the column name
                    // is appended. Otherwise a different fragment is appended, together with an
                    // extra Int32 parameter whose value comes from ComputeChecksum.
                    if (BrokerAssignmentForm.IsAccessAllowed(902, 903))
                    {
                        sql = string.Concat(sql, ComboBoxHelpers.GetCachedString('T', 4, 1185772353, columnName));
                    }
                    else
                    {
                        sql = string.Concat(sql, FormWizardCommissioni.DecodeString(235223099, 'Í', 7));
                        userParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219364, '¥', 1), MySqlDbType.Int32);
                        userParameter.Value = ComboBoxHelpers.ComputeChecksum(1021, 989);
                    }

                    using (MySqlCommand command = new MySqlCommand(sql, AppSettings.ConnectionPrimary))
                    {
                        if (userParameter != null)
                            command.Parameters.Add(userParameter);

                        // The selected id and the row id are bound as Int32 parameters after the
                        // optional user parameter.
                        MySqlParameter valueParameter = new MySqlParameter(DataManagerExt.ResolveText(7, rowId, null, 62025775), MySqlDbType.Int32);
                        valueParameter.Value = selectedId;
                        command.Parameters.Add(valueParameter);

                        MySqlParameter idParameter = new MySqlParameter(DataFeedForm.DecodeString(0, 7L, 1083098740), MySqlDbType.Int32);
                        idParameter.Value = rowId;
                        command.Parameters.Add(idParameter);

                        command.ExecuteNonQuery();
                    }
                    // The commit runs only after ExecuteNonQuery succeeds. Any exception rolls
                    // back, logs, and leaves Cancel true, so the cell and the record keep their
                    // old values.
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

            // Offset receives the id and Tag receives the shown text, and only after the commit,
            // so memory never runs ahead of the database.
            record.Offset = selectedId;
            record.Tag = item.Text;
            m.GridCell.Value = item.Text;
            m.GridCell.InvalidateRender();
            m.Cancel = false;
            // Setting AutoSizeMode to None and then back to its saved value makes the grid measure
            // the column again for the new text.
            ColumnAutoSizeMode autoSizeMode = m.GridCell.GridColumn.AutoSizeMode;
            m.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            m.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
            if (m.GridCell.SuperGrid != null)
                m.GridCell.SuperGrid.Update();
        }


        /// <summary>
        /// Returns the cached list when one exists. On failure it returns null without caching, so
        /// the next call retries. A null font falls back to a 9-point font for measuring.
        /// </summary>
        private static ComboCache LoadComboCache(Font m)
        {
            if (sectorData != null)
                return sectorData;

            ComboCache cache = new ComboCache();
            try
            {
                MySqlParameter userParameter = null;
                string sql;
                if (BrokerAssignmentForm.IsAccessAllowed(518, 519))
                {
                    sql = MainForm2.DecodeString(null, 11, 1025423271, 1);
                }
                else
                {
                    sql = BrokerCostsWizardForm.DecodeString(1329791126, '@', 6);
                    userParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219362, '±', 7), MySqlDbType.Int32);
                    userParameter.Value = ComboBoxHelpers.ComputeChecksum(64, 96);
                }

                int width = 0;
                StringBuilder names = new StringBuilder();
                MySqlParameter[] parameters = userParameter != null
                    ? new MySqlParameter[] { userParameter }
                    : Array.Empty<MySqlParameter>();

                using (MySqlDataReader reader = MySqlHelper.ExecuteReader(BrokerSelectionForm.GetConnectionString(default(ForcedDBPermissions), 673, 681), sql, parameters))
                {
                    while (reader.Read())
                    {
                        // Column 0 is read as the int id and column 1 as the name. A NULL name
                        // makes GetString throw, which fails the whole load.
                        int id = reader.GetInt32(0);
                        string name = reader.GetString(1);
                        cache.Items.Add(new ComboItem(name, id));
                        // One name per line lets a single MeasureText call return the width of the
                        // widest name.
                        names.AppendLine(name);
                    }
                    reader.Close();
                }

                if (m != null)
                {
                    Size size = TextRenderer.MeasureText(names.ToString(), m, new Size(2000, 2000), TextFormatFlags.TextBoxControl);
                    width = size.Width;
                }
                else
                {
                    using (Font font = new Font(ComboBoxHelpers.GetCachedString('/', 3, 1185774674, null), 9f, FontStyle.Regular))
                    {
                        Size size = TextRenderer.MeasureText(names.ToString(), font, new Size(2000, 2000), TextFormatFlags.TextBoxControl);
                        width = size.Width;
                    }
                }

                // A width under 1, as with no rows, falls back to 100. The scrollbar width plus 8
                // is then added, so a 150 px name with a 17 px scrollbar gives 175.
                if (width < 1)
                    width = 100;
                width += SystemInformation.VerticalScrollBarWidth + 8;
                cache.Position = width;
            }
            catch (Exception ex)
            {
                Logger.SymbolManager.Error(ex);
                return null;
            }

            // The list is stored only after reading and measuring succeed.
            sectorData = cache;
            return cache;
        }

        /// <summary>
        /// The next LoadComboCache call queries and measures again.
        /// </summary>
        public static void ClearCache2()
        {
            sectorData = null;
        }
    }
}
