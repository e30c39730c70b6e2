/*
 * Saves a market choice made in a grid combo box editor to the simboli table, and caches the list
 * of market choices for that combo. CommitComboEdit checks the edit event and its arguments, then
 * reads the integer value of the selected ComboItem. It runs a parameterized UPDATE inside a
 * transaction on the shared Connection2, and only after a successful commit copies the value and
 * text into the page record and the cell. LoadComboItems2 fills secondaryCache once from the
 * markets table, measures the item texts for a width, and ClearCache3 drops that cache so the next
 * load queries again.
 */
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace SecurityGrid
{
    internal static partial class ComboCellEditor
    {
        public static void CommitComboEdit(GridEditEventArgs e, string symbol, int recordId, LegendLoader.PageRecord record)
        {
            string sqlCommandText;
            GridComboBoxExEditControl cbx;
            object result;
            int marketID2;

            // Cancel starts true so that every early return below rejects the edit; it becomes
            // false only after the database update has committed.
            e.Cancel = true;

            if (ConnectionHolder.Connection2 == null) return;

            if (ConnectionHolder.Connection2.State != ConnectionState.Open) return;

            if (e == null) return;

            if (e.GridCell == null) return;

            if (e.GridCell.GridRow == null) return;

            if (e.GridCell.GridColumn == null) return;

            if (e.GridPanel == null) return;

            if (e.EditControl == null) return;

            if (string.IsNullOrEmpty(symbol)) return;

            if (recordId <= 0) return;

            if (record == null) return;

            cbx = e.EditControl as GridComboBoxExEditControl;
            if (cbx == null) return;

            result = cbx.SelectedItem as ComboItem;

            if (result == null) return;

            marketID2 = -1;
            try
            {
                // The unboxing cast throws unless Value holds a boxed int, and the catch turns
                // that into a cancelled edit.
                marketID2 = (int)(result as ComboItem).Value;
            }
            catch
            {
                e.Cancel = true;
                return;
            }

            using (var transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    DbParameter param = null;

                    sqlCommandText = "UPDATE simboli set ID_Mercato = @ID_Mercato WHERE SIMBOLO = @SIMBOLO";
                    // Without full access, the extra AssignedToSMID clause limits the update to
                    // symbols assigned to the current manager; with it, matching SIMBOLO and ID is
                    // enough.
                    if (FlagHelper.HasFullSymbolAccess())
                    {
                        sqlCommandText += " AND ID = @ID";
                    }
                    else
                    {
                        sqlCommandText += " AND ID = @ID AND AssignedToSMID = @SYMBOLMANAGERID";
                        param = new MySqlParameter("SYMBOLMANAGERID", MySqlDbType.Int32) { Value = CommissionEditor.GetManagerId() };
                    }

                    using (var mySqlCommand = new MySqlCommand(sqlCommandText, ConnectionHolder.Connection2))
                    {
                        mySqlCommand.Parameters.Add(new MySqlParameter("SIMBOLO", MySqlDbType.VarChar) { Value = symbol });

                        if (param is MySqlParameter)
                        {
                            mySqlCommand.Parameters.Add((MySqlParameter)param);
                        }

                        mySqlCommand.Parameters.Add(new MySqlParameter("ID_Mercato", MySqlDbType.Int32) { Value = marketID2 });
                        mySqlCommand.Parameters.Add(new MySqlParameter("ID", MySqlDbType.Int32) { Value = recordId });

                        mySqlCommand.ExecuteNonQuery();
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // On any failure the transaction is rolled back and the error logged, and the
                    // cell keeps its old value because Cancel stays true.
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                    e.Cancel = true;
                    return;
                }
            }

            // The record and the cell change only after the commit, so they show what was written
            // to the row.
            record.SecurityType = marketID2;
            record.Sector = (result as ComboItem).Text;
            e.GridCell.Value = (result as ComboItem).Text;

            ((GridElement)e.GridCell).InvalidateRender();
            e.Cancel = false;

            // Switching AutoSizeMode to None and straight back reassigns the setting while leaving
            // it as it was, so the column can size itself again for the new text.
            var previousAutoSizeMode = e.GridCell.GridColumn.AutoSizeMode;
            e.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            e.GridCell.GridColumn.AutoSizeMode = previousAutoSizeMode;

            // Control.Update repaints the invalidated area at once instead of waiting for the next
            // paint message.
            if (((GridElement)e.GridCell).SuperGrid != null)
            {
                ((System.Windows.Forms.Control)((GridElement)e.GridCell).SuperGrid).Update();
            }
        }

        /// <summary>
        /// Returns the cached instance when one exists; on error it returns null and leaves the
        /// cache unset, so the next call queries again.
        /// </summary>
        private static ComboItemCache LoadComboItems2(Font font)
        {
            if (secondaryCache != null) return secondaryCache;

            ComboItemCache retVal = new ComboItemCache();

            try
            {
                DbParameter param = null;
                string sql;

                if (FlagHelper.HasFullSymbolAccess())
                {
                    sql = "SELECT IDMarket, Commento FROM markets ORDER BY 2";
                }
                else
                {
                    // The join keeps only markets used by at least one symbol assigned to the
                    // manager, GROUP BY removes the repeats from markets with several symbols, and
                    // ORDER BY 2 sorts by Commento.
                    sql = "SELECT IDMarket, Commento FROM markets " +
                            "INNER JOIN simboli ON simboli.ID_Mercato = markets.IDMarket " +
                                "WHERE simboli.AssignedToSMID = @SYMBOLMANAGERID " +
                                    "GROUP BY markets.IDMarket " +
                                        "ORDER BY 2";
                    param = new MySqlParameter("SYMBOLMANAGERID", MySqlDbType.Int32) { Value = CommissionEditor.GetManagerId() };
                }

                int width = 0;
                StringBuilder itemTexts = new StringBuilder();

                MySqlParameter[] parameters = param is MySqlParameter
                    ? new MySqlParameter[] { param as MySqlParameter }
                    : Array.Empty<MySqlParameter>();

                // This query opens its own connection from a connection string rather than using
                // Connection2.
                using (var mySqlDataReader = MySqlHelper.ExecuteReader(AccountSetupForm.GetConnectionString(Connection.ForcedDBPermissions.None), sql, parameters))
                {
                    while (mySqlDataReader.Read())
                    {
                        var dbItemValue = mySqlDataReader.GetInt32(0);
                        var dbItemTextValue = mySqlDataReader.GetString(1);

                        ComboItem value = new ComboItem(dbItemTextValue, dbItemValue);
                        retVal.Items.Add(value);

                        // Each text goes on its own line, so the measured width is that of the
                        // widest item.
                        itemTexts.AppendLine(dbItemTextValue);
                    }

                    mySqlDataReader.Close();
                }

                if (font != null)
                {
                    // The 2000 by 2000 size is the proposed area that TextRenderer measures
                    // within.
                    width = TextRenderer.MeasureText(itemTexts.ToString(), font, new Size(2000, 2000), TextFormatFlags.TextBoxControl).Width;
                }
                else
                {
                    using (Font font2 = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular))
                    {
                        width = TextRenderer.MeasureText(itemTexts.ToString(), font2, new Size(2000, 2000), TextFormatFlags.TextBoxControl).Width;
                    }
                }

                // A width below 1, as when the query returns no rows, falls back to 100.
                if (width < 1)
                {
                    width = 100;
                }

                // Room is added for a scrollbar plus 8 pixels; for example, 120 measured with a
                // 17-pixel scrollbar gives 145.
                width += SystemInformation.VerticalScrollBarWidth + 8;

                // ItemIndex is given the computed pixel width, not an item position.
                retVal.ItemIndex = width;
            }
            catch (Exception ex)
            {
                Logger.SymbolManager.Error(ex);
                return null;
            }

            // The cache is set only when loading and measuring both succeed.
            secondaryCache = retVal;
            return retVal;
        }

        /// <summary>
        /// The next LoadComboItems2 call runs the markets query again and rebuilds the items and
        /// width.
        /// </summary>
        public static void ClearCache3()
        {
            secondaryCache = null;
        }
    }
}
