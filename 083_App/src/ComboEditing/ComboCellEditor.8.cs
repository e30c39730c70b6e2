/*
 * Commits a grid combo-box edit by writing the chosen item's integer value and a day count to the
 * database in a transaction, then copies the choice into the order object and the cell. It also
 * builds the drop-down item list with a measured width. CommitComboEdit leaves the edit cancelled
 * on every early exit and only accepts it after the database write commits. LoadDropDownData reads
 * id/title rows, stores the list in cachedResult and reuses it until ClearCache2 resets the field.
 */
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector;
using static SymbolManagerConnector.Connection;
using System.Data;
using System.Drawing;
using MySql.Data.MySqlClient;
using System.Text;
using System.Windows.Forms;
using System;
using beeUI;

namespace ComboEditing
{
    internal static partial class ComboCellEditor
    {
        /// <summary>
        /// Rejects the edit unless the connection is open, the grid pieces, input text and order
        /// are present, days is positive and a ComboItem holding an int is selected.
        /// </summary>
        public static void CommitComboEdit(GridEditEventArgs e, string preSuggestCodeInput, int days, RecordLoader.PurchaseOrder order)
        {
            // Starts cancelled so each guard below can simply return; only the success path at the
            // end sets it back to false.
            e.Cancel = true;

            if (ConnectionHolder.Connection == null)
            {
                return;
            }

            if (ConnectionHolder.Connection.State != ConnectionState.Open)
            {
                return;
            }

            if (e == null)
            {
                return;
            }

            if (e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
            {
                return;
            }

            if (e.GridPanel == null || e.EditControl == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(preSuggestCodeInput))
            {
                return;
            }

            if (days <= 0)
            {
                return;
            }

            if (order == null)
            {
                return;
            }

            GridComboBoxExEditControl comboBox = e.EditControl as GridComboBoxExEditControl;
            if (comboBox == null)
            {
                return;
            }

            var selectedItem = comboBox.SelectedItem as ComboItem;
            if (selectedItem == null)
            {
                return;
            }

            int newCode = -1;
            try
            {
                // The unboxing cast throws unless Value is a boxed int (a boxed long or null fails
                // too), and that failure is treated as a rejected edit.
                newCode = (int)selectedItem.Value;
            }
            catch
            {
                e.Cancel = true;
                return;
            }

            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    MySqlParameter param = null;
                    // preSuggestCodeInput is placed into the query text by string.Format, and one
                    // of two suffixes is then appended depending on the access check.
                    string query = string.Format(SymbolManager2.Resources.Forms.FormLegend.DecodeString(4, 11L, null, 539267867), preSuggestCodeInput);
                    // With full access no extra parameter is bound; otherwise the suffix comes
                    // with an Int32 parameter whose value is computed by ComputeKey.
                    if (SymbolManager2.Resources.Forms.FormWizardCommissioni.HasFullAccess(702, 671))
                    {
                        query = query + ColumnMappingWizard.DecodeString(5, null, 1188767393);
                    }
                    else
                    {
                        query = query + ParameterNames.DecodeString(0, 376849151, null);
                        param = new MySqlParameter(ParameterNames.DecodeString(7, 376851574, null), MySqlDbType.Int32);
                        param.Value = BrokerEditForm.ComputeKey(991, 924);
                    }

                    using (var command = new MySqlCommand(query, ConnectionHolder.Connection))
                    {
                        if (param != null)
                        {
                            command.Parameters.Add(param);
                        }

                        // The selected code and the day count are bound as Int32 parameters in
                        // both branches.
                        var codeParam = new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.DecodeString(7, 4L, null, 539268862), MySqlDbType.Int32);
                        codeParam.Value = newCode;
                        command.Parameters.Add(codeParam);

                        var daysParam = new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193030, 7, typeof(RecordLoader.RecordRow2), 7), MySqlDbType.Int32);
                        daysParam.Value = days;
                        command.Parameters.Add(daysParam);

                        command.ExecuteNonQuery();
                    }

                    // Commit happens only after ExecuteNonQuery succeeds; any exception rolls
                    // back, logs and returns with the edit cancelled, so order and cell keep their
                    // old values.
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                    e.Cancel = true;
                    return;
                }
            }

            // The order and the cell change only after the database commit, keeping them in step
            // with the stored row.
            order.SelectedId = newCode;
            order.SelectedText = selectedItem.Text;
            e.GridCell.Value = selectedItem.Text;
            e.GridCell.InvalidateRender();
            e.Cancel = false;

            // Sets AutoSizeMode to None and back to its saved value, so the setting ends unchanged
            // while the grid sees it change.
            ColumnAutoSizeMode autoSizeMode = e.GridCell.GridColumn.AutoSizeMode;
            e.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            e.GridCell.GridColumn.AutoSizeMode = autoSizeMode;

            if (e.GridCell.SuperGrid != null)
            {
                e.GridCell.SuperGrid.Update();
            }
        }

        /// <summary>
        /// Returns the cached list on repeat calls; on any exception it logs and returns null
        /// without caching, so the next call queries again.
        /// </summary>
        private static ComboItemList LoadDropDownData(Font font)
        {
            if (cachedResult != null)
            {
                return cachedResult;
            }
            var result = new ComboItemList();
            try
            {
                MySqlParameter param = null;
                string query;
                if (SymbolManager2.Resources.Forms.FormWizardCommissioni.HasFullAccess(947, 914))
                {
                    query = SymbolManager2.Properties.Resources.DecodeString(2042840880, null, 0);
                }
                else
                {
                    query = BrokerCostForm.DecodeString(3, 10L, 1351613245);
                    param = new MySqlParameter(ParameterNames.DecodeString(5, 376851572, null), MySqlDbType.Int32);
                    param.Value = BrokerEditForm.ComputeKey(37, 102);
                }

                int width = 0;
                var titles = new StringBuilder();

                // No parameter is passed when the full-access query is used.
                MySqlParameter[] parameters = param != null ? new MySqlParameter[] { param } : Array.Empty<MySqlParameter>();
                // Reads through its own connection string rather than the shared ConnectionHolder
                // connection.
                using (var reader = MySqlHelper.ExecuteReader(ComboItemLookup.GetConnectionString(ForcedDBPermissions.None, 669, 'ˌ'), query, parameters))
                {
                    while (reader.Read())
                    {
                        int id = reader.GetInt32(0);
                        string title = reader.GetString(1);
                        result.Items.Add(new ComboItem(title, id));
                        // Each title goes on its own line, so measuring the joined text yields the
                        // width of the widest title.
                        titles.AppendLine(title);
                    }

                    reader.Close();
                }

                if (font != null)
                {
                    // Measurement is bounded by a 2000 by 2000 area, capping the width near 2000
                    // pixels before padding.
                    Size textSize = TextRenderer.MeasureText(titles.ToString(), font, new Size(2000, 2000), TextFormatFlags.TextBoxControl);
                    width = textSize.Width;
                }
                else
                {
                    // Without a caller font, a temporary 9-point font is created for measuring and
                    // disposed right after.
                    using (var defaultFont = new Font(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193544, 6, typeof(ControlKeyBinder.ComboBoxHandler), 3), 9f, FontStyle.Regular))
                    {
                        Size textSize = TextRenderer.MeasureText(titles.ToString(), defaultFont, new Size(2000, 2000), TextFormatFlags.TextBoxControl);
                        width = textSize.Width;
                    }
                }

                // No rows give empty text and a width below 1, so it falls back to 100; with a
                // 17-pixel scroll bar the result is 100 + 17 + 8 = 125.
                if (width < 1)
                {
                    width = 100;
                }
                width += SystemInformation.VerticalScrollBarWidth + 8;
                // Position carries the drop-down width computed above.
                result.Position = width;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.SymbolManager.Error(ex);
                return null;
            }
            // Only a fully built list is cached.
            cachedResult = result;
            return result;
        }

        /// <summary>
        /// Clears the cached list so the next LoadDropDownData call reads the rows again.
        /// </summary>
        public static void ClearCache2()
        {
            cachedResult = null;
        }
    }
}
