/*
 * Saves the item chosen in a grid combo cell to one database row inside a transaction, then copies
 * the choice onto the order object and the cell. It also builds combo item lists from a database
 * query and sizes them to their widest text. ApplyComboEdit leaves the edit cancelled unless the
 * update commits. GetItemSet keeps two cached lists, one of them filtered to the fixed categories,
 * and ClearCache3 empties both so the next call queries again.
 */
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ComboEditing
{
    static partial class ComboCellEditor
    {
        /// <summary>
        /// Writes the selected combo item's integer value to the row with id rowId in tableName,
        /// then updates order and the cell. A connection that is missing or not open, a missing
        /// cell, row, column, panel or edit control, an empty table name, a rowId of zero or less,
        /// a null order, or a selection that is not a ComboItem each return without touching the
        /// database.
        /// </summary>
        public static void ApplyComboEdit(GridEditEventArgs e, string tableName, int rowId, RecordLoader.PurchaseOrder order)
        {
            // Cancels first so that every early return rejects the edit; only the success path at
            // the end clears the flag.
            e.Cancel = true;
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open) return;

            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null) return;
            if (e.GridPanel == null || e.EditControl == null) return;
            if (string.IsNullOrEmpty(tableName) || rowId <= 0 || order == null) return;
            // The table name is put into the SQL text by string.Format rather than passed as a
            // parameter, so only letters, digits and underscores are allowed.
            if (!tableName.All(c => char.IsLetterOrDigit(c) || c == '_')) return;

            var ge = e.EditControl as GridComboBoxExEditControl;
            if (ge == null) return;

            var il_value = ge.SelectedValue as ComboItem;
            if (il_value == null) return;

            var codice = -1;
            try
            {
                // The unboxing cast throws unless Value holds an int, and that case ends the edit
                // still cancelled.
                codice = (int)il_value.Value;
            }
            catch
            {
                e.Cancel = true;
                return;
            }

            using (var tc5 = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    MySqlParameter idf = null;

                    var mysqlIF = string.Format(BrokerCostForm.DecodeString(0, 2L, 1351612975), tableName);
                    // One branch uses the base statement alone; the other adds text to it and an
                    // extra Int32 parameter whose value comes from ComputeKey.
                    if (SymbolManager2.Resources.Forms.FormWizardCommissioni.UseDefaultQuery(849, 880))
                    {
                        mysqlIF += ColumnMappingWizard.DecodeString(5, null, 1188767393);
                    }
                    else
                    {
                        mysqlIF += ParameterNames.DecodeString(2, 376849149, null);
                        idf = new MySqlParameter(ParameterNames.DecodeString(7, 376851574, null), MySqlDbType.Int32);
                        idf.Value = BrokerEditForm.ComputeKey(414, 477);
                    }

                    using (var cmdFeedItem = new MySqlCommand(mysqlIF, ConnectionHolder.Connection))
                    {
                        if (idf != null) cmdFeedItem.Parameters.Add(idf);
                        cmdFeedItem.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.DecodeString(4, 9L, null, 539268861), MySqlDbType.Int32) { Value = codice });
                        cmdFeedItem.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193024, rowId, typeof(FormHelper.ReaderType), 1), MySqlDbType.Int32) { Value = rowId });
                        cmdFeedItem.ExecuteNonQuery();
                    }

                    // Commits only after ExecuteNonQuery returns; any exception from building or
                    // running the command goes to the rollback below.
                    tc5.Commit();
                }
                catch (Exception ex)
                {
                    tc5.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                    e.Cancel = true;
                    return;
                }
            }

            // Reached only after a commit, so the order and the cell never show a value the
            // database rejected.
            order.ItemId = codice;
            order.ItemText = il_value.Text;
            e.GridCell.Value = il_value.Text;
            e.GridCell.InvalidateRender();
            e.Cancel = false;

            var prevMode = e.GridCell.GridColumn.AutoSizeMode;
            e.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            e.GridCell.GridColumn.AutoSizeMode = prevMode;

            if (e.GridCell.SuperGrid != null)
                e.GridCell.SuperGrid.Update();
        }

        /// <summary>
        /// Returns the cached list for the chosen flag, or reads one from the database, stores it
        /// and returns it. On any exception it logs and returns null without caching, so the next
        /// call tries the query again.
        /// </summary>
        private static ComboItemList GetItemSet(Font font, bool alternate)
        {
            if (alternate)
            {
                if (altItemSet != null) return altItemSet;
            }
            else if (baseItemSet != null)
            {
                return baseItemSet;
            }

            var list = new ComboItemList();
            try
            {
                MySqlParameter givalid = null;
                string dm;
                if (SymbolManager2.Resources.Forms.FormWizardCommissioni.UseDefaultQuery(514, 547))
                {
                    dm = SymbolManager2.Properties.Resources.DecodeString(2042840776, null, 6);
                }
                else
                {
                    dm = BrokerCostForm.DecodeString(7, 1L, 1351612940);
                    givalid = new MySqlParameter(ParameterNames.DecodeString(8, 376851577, null), MySqlDbType.Int32);
                    givalid.Value = BrokerEditForm.ComputeKey(953, 1018);
                }

                var width = 0;
                var sb = new StringBuilder();
                // The reader call always gets an array, empty when no extra parameter was made.
                MySqlParameter[] mysqlArgs = givalid == null ? Array.Empty<MySqlParameter>() : new MySqlParameter[] { givalid };

                using (var lFeedItem = SymbolEditForm.ExecuteReaderQuery(ComboItemLookup.GetConnectionKey(default(SymbolManagerConnector.Connection.ForcedDBPermissions), 95, '\u000E'), dm, mysqlArgs, 564, 585) as MySqlDataReader)
                {
                    while (lFeedItem.Read())
                    {
                        int iidfeeditem = lFeedItem.GetInt32(0);
                        // In alternate mode a row is kept only if its id, cast to FixedCategories,
                        // appears in FixedCategoryList; the base list keeps every row.
                        if (alternate && !ConnectionHolder.FixedCategoryList.Contains((global::App.GridEditing.AppSettings.FixedCategories)iidfeeditem)) continue;

                        string sss1 = lFeedItem.GetString(1);
                        // Gathers every kept name, one per line, so a single measurement below
                        // gives the width of the widest name.
                        sb.AppendLine(sss1);

                        var cbItem1 = new ComboItem(sss1, iidfeeditem);
                        list.Items.Add(cbItem1);
                    }
                    lFeedItem.Close();
                }

                if (font != null)
                {
                    width = TextRenderer.MeasureText(sb.ToString(), font, new Size(2000, 2000), TextFormatFlags.TextBoxControl).Width;
                }
                else
                {
                    // With no font given, the text is measured with a 9-point regular font that is
                    // disposed right after.
                    using (var gg = new Font(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193551, 6, typeof(SymbolManager2.Forms.FrmConnectDataFeed), 4), 9f, FontStyle.Regular))
                    {
                        width = TextRenderer.MeasureText(sb.ToString(), gg, new Size(2000, 2000), TextFormatFlags.TextBoxControl).Width;
                    }
                }

                // A width below 1, for example when no rows were kept and the text is empty, falls
                // back to 100.
                if (width < 1) width = 100;
                // Adds room for a vertical scroll bar plus 8 pixels; a 150-pixel text width with a
                // 17-pixel scroll bar gives 175.
                list.Position = width + SystemInformation.VerticalScrollBarWidth + 8;
            }
            catch (Exception exx)
            {
                zalneBex.Logger.SymbolManager.Error(exx);
                return null;
            }

            if (alternate)
                altItemSet = list;
            else
                baseItemSet = list;
            return list;
        }

        /// <summary>
        /// Clears both cached lists so the next GetItemSet call queries the database again for
        /// either flag.
        /// </summary>
        public static void ClearCache3()
        {
            altItemSet = null;
            baseItemSet = null;
        }
    }
}
