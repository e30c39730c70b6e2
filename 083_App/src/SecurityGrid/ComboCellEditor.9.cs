/*
 * Writes a combo-box choice from a grid cell edit into a database column and shows it in the grid,
 * and builds a lazily cached list of combo items with a measured drop-down width. SaveSelectedItem
 * keeps the edit cancelled until every guard passes and the update commits inside a POTransaction.
 * Only then does it copy the chosen value and text into the page record and the cell.
 * GetCachedItems reads OPCode and OPName rows once, stores the result in the shared static cache
 * field, and returns that same instance on later calls until ClearCache2 sets it back to null. A
 * failed load returns null and leaves the cache empty, so the next call queries again.
 */
using System;

using System.Linq;
using System.Text;
using System.Windows.Forms;
using SymbolManager2.Resources.Forms;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using System.Drawing;
using zalneBex;
using SymbolManagerConnector;
using static SymbolManagerConnector.Connection;
using MySql.Data.MySqlClient;
using System.Data;

namespace SecurityGrid
{
    internal static partial class ComboCellEditor
    {
        public static void SaveSelectedItem(GridEditEventArgs e, string fieldName, int DataPointID, LegendLoader.PageRecord record)
        {
            // Cancel is the default outcome; each early return below relies on it, and only the
            // success path at the end sets it to false.
            e.Cancel = true;

            if (ConnectionHolder.Connection2 == null)
            {
                return;
            }

            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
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

            if (string.IsNullOrEmpty(fieldName) || DataPointID <= 0 || record == null)
            {
                return;
            }

            // The field name is concatenated into the SQL text rather than passed as a parameter,
            // so only letters, digits and underscores are accepted; a name like "op code" with a
            // space returns here.
            if (!fieldName.All(c => char.IsLetterOrDigit(c) || c == '_'))
            {
                return;
            }

            var gridCellEditControl = e.EditControl as GridComboBoxExEditControl;

            if (!(gridCellEditControl is GridComboBoxExEditControl))
            {
                return;
            }

            var comboItem = (gridCellEditControl as GridComboBoxExEditControl).SelectedItem as ComboItem;
            if (comboItem == null)
            {
                return;
            }

            int currValue = -1;
            try
            {
                // The item's Value must be a boxed int; any other type makes the cast throw and
                // the edit stays cancelled.
                currValue = (int)(comboItem as ComboItem).Value;
            }
            catch
            {
                e.Cancel = true;
                return;
            }

            // The update runs inside a transaction on Connection2; on any exception it rolls back,
            // logs and returns before the record or cell is touched.
            using (POTransaction trans = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    MySqlParameter parSecurityCode = null;
                    // Example: fieldName "OPCode" gives "update di_security_pointdata set OPCode =
                    // @opid where ID = @id".
                    string updQuery = "update di_security_pointdata set " + fieldName;
                    updQuery += " = @opid where ID = @id";

                    parSecurityCode = new MySqlParameter($"@securitycode", MySqlDbType.Int32);
                    parSecurityCode.Value = CommissionEditor.GetManagerId();

                    using (var updCmd = new MySqlCommand(updQuery, ConnectionHolder.Connection2))
                    {
                        if (parSecurityCode != null)
                            updCmd.Parameters.Add(parSecurityCode as MySqlParameter);

                        updCmd.Parameters.Add(new MySqlParameter($"@opid", MySqlDbType.Int32));
                        updCmd.Parameters["@opid"].Value = currValue;

                        updCmd.Parameters.Add(new MySqlParameter($"@id", MySqlDbType.Int32));
                        updCmd.Parameters["@id"].Value = DataPointID;

                        updCmd.ExecuteNonQuery();
                    }
                    trans.Commit();
                }
                catch(Exception ex)
                {
                    trans.Rollback();
                    Logger.SymbolManager.Error(ex);
                    e.Cancel = true;
                    return;
                }
            }


            // The record and cell are changed only after the commit has succeeded.
            record.Sort = currValue;
            record.Currency = comboItem.Text;
            e.GridCell.Value = (comboItem as ComboItem).Text;
            e.GridCell.InvalidateRender();
            e.Cancel = false;
            var oldSizeMode = e.GridCell.GridColumn.AutoSizeMode;

            // The column ends with its original AutoSizeMode; passing through None makes the grid
            // see a mode change.
            e.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            e.GridCell.GridColumn.AutoSizeMode = oldSizeMode;

            if (e.GridCell.SuperGrid != null)
                e.GridCell.SuperGrid.Update();
        }

        /// <summary>
        /// Returns the shared cache if present; otherwise it builds the items from the operators
        /// table, measures their text, and stores the result only when no exception occurs.
        /// </summary>
        private static ComboItemCache GetCachedItems(Font gridFont)
        {
            if (cache != null)
            {
                return cache;
            }

            var options = new ComboItemCache();

            try
            {
                IDataParameter param = null;

                string query;
                if (FlagHelper.IsEnabled())
                {
                    query = "select OPCode, OPName from security_pointdata_operators order by OPCode asc;";
                }
                else
                {
                    query = "select OPCode, OPName from security_pointdata_operators order by OPCode asc;";
                    param = new MySqlParameter($"@operatorType", MySqlDbType.Int32);
                    param.Value = CommissionEditor.GetManagerId();
                }

                int PossibleWidth = 0;

                var items = new StringBuilder();

                // At most one parameter is passed; with none, an empty array is given to
                // ExecuteReader.
                MySqlParameter[] pars = param is MySqlParameter ? new MySqlParameter[] { (MySqlParameter)param } : Array.Empty<MySqlParameter>();

                using (var r = MySqlHelper.ExecuteReader(AccountSetupForm.GetConnectionString(ForcedDBPermissions.None), query, pars))
                {
                    while (r.Read())
                    {
                        var v = r.GetInt32(0);
                        var t = r.GetValue(1);

                        var w = new ComboItem(t as string, v);
                        options.Items.Add(w);

                        // Names are appended without separators, so the measured width is that of
                        // the joined text, e.g. "Buy" and "Sell" measure as "BuySell".
                        items.Append(t as string);
                    }
                    r.Close();
                }

                // Without a grid font, a temporary 9-point Arial is used and disposed right after
                // measuring.
                if (gridFont != null)
                {
                    PossibleWidth = TextRenderer.MeasureText(items.ToString(), gridFont, new Size(2000, 2000), TextFormatFlags.TextBoxControl).Width;
                }
                else
                {
                    using (var defaultFont = new Font("Arial", 9, FontStyle.Regular))
                    {
                        PossibleWidth = TextRenderer.MeasureText(items.ToString(), defaultFont, new Size(2000, 2000), TextFormatFlags.TextBoxControl).Width;
                    }
                }

                // An empty result measures as zero width, which falls back to 100 before padding.
                if (PossibleWidth < 1)
                {
                    PossibleWidth = 100;
                }
                // Adds room for a vertical scrollbar plus 8 pixels; e.g. a 120-pixel text width
                // with a 17-pixel scrollbar yields 145.
                PossibleWidth += (SystemInformation.VerticalScrollBarWidth + 8);

                // The final width is kept in the cache object's ItemIndex field.
                options.ItemIndex = PossibleWidth;
            }
            catch (Exception e)
            {
                Logger.SymbolManager.Error(e);
                return null;
            }

            cache = options;
            return options;
        }

        /// <summary>
        /// Clearing the cache makes the next GetCachedItems call reload from the database.
        /// </summary>
        public static void ClearCache2()
        {
            cache = null;
        }
    }
}
