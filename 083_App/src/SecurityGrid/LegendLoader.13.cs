/*
 * Handles double-clicks on the securities grid, looks up a row's name by its numeric tag, and
 * removes a security record. A left double-click on the name column opens the edit form for the
 * row's PageRecord. The name lookup scans the grid panel's rows for an integer tag and reads that
 * row's name cell. The removal routine checks the shared second connection, ownership and an
 * optional confirmation, then runs one parameterized command inside a transaction. Grid entries
 * for the record are dropped only after the commit succeeds, so a failed command leaves the grid
 * as it was.
 */
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using System;

namespace SecurityGrid
{
    internal static partial class LegendLoader
    {
        /// <summary>	
        /// 证券列表的双击事件
        /// </summary>
        /// <param name="e"></param>
        public static void HandleCellDoubleClick(DevComponents.DotNetBar.SuperGrid.GridCellDoubleClickEventArgs e)
        {
            // A null argument is ignored and nothing is logged.
            if(e == null)
            {
                return;
            }

            try
            {
                // Only left-button double-clicks on a cell with both a row and a column do
                // anything; other buttons fall through.
                if (e.GridCell != null && e.GridCell.GridRow != null && e.GridCell.GridColumn != null &&
                    e.MouseEventArgs != null && e.MouseEventArgs.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // Rows whose tag is not a PageRecord, and columns whose tag is not a
                    // GenericColumnTag, are skipped without a message.
                    PageRecord record = e.GridCell.GridRow.Tag as PageRecord;
                    if (record != null)
                    {
                        beeUI.GenericColumnTag tag = e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
                        if (tag != null)
                        {
                            // Only the name column opens the editor; a double-click on any other
                            // column does nothing.
                            if ((SecuritiesColumns)tag.columnID == SecuritiesColumns.NAME)
                            {
                                ConnectionHandler.ShowSecurityEditForm(record);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // When the handling throws, the event is marked cancelled and the exception is
                // logged instead of rethrown.
                e.Cancel = true;
                zalneBex.Logger.SymbolManager.Error(ex);
            }
        }

        /// <summary>
        /// 取得指定编号所在行的证券名称
        /// </summary>
        /// <param name="gridPanel"></param>
        /// <param name="rowId"></param>
        /// <returns></returns>
        public static string FindRowValue(DevComponents.DotNetBar.SuperGrid.GridPanel gridPanel, int rowId)
        {
            // Row ids below 1 count as absent, so 0 or a negative id returns an empty string
            // without a scan.
            if (gridPanel == null || rowId < 1)
            {
                return string.Empty;
            }
            // The name is read through the beeSuperGrid column lookup, so a panel hosted in any
            // other grid type yields an empty string.
            beeUI.beeSuperGrid sgcom = gridPanel.SuperGrid as beeUI.beeSuperGrid;
            if (sgcom == null)
            {
                return string.Empty;
            }

            foreach (GridElement element in gridPanel.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null)
                {
                    continue;
                }
                if (row.Tag == null)
                {
                    continue;
                }
                // The unboxing cast throws unless the tag is a boxed int; such rows get -1, which
                // can never match because rowId is at least 1 here.
                int id = -1;
                try
                {
                    id = (int)row.Tag;
                }
                catch
                {
                    id = -1;
                }

                // The first row whose tag equals rowId wins; the result is null when that row's
                // name cell does not hold a string.
                if (id == rowId)
                {
                    return sgcom.GetGridRowValue(row, SecuritiesColumns.NAME) as string;
                }
            }
            // No match, including an empty panel, gives an empty string.
            return string.Empty;
        }

        /// <summary>
        /// 删除证券记录
        /// </summary>
        /// <param name="record"></param>
        /// <param name="confirm"></param>
        /// <returns></returns>
        public static bool SaveSecurityRecord(PageRecord record, bool confirm = true)
        {
            // The shared second connection must exist and be open; otherwise nothing is asked or
            // run and the result is false.
            if (ConnectionHolder.Connection2 == null)
            {
                return false;
            }

            if (ConnectionHolder.Connection2.State != System.Data.ConnectionState.Open)
            {
                return false;
            }

            if (record == null)
            {
                return false;
            }

            // Non-administrators may act only on records whose Decimals equals the current manager
            // id; anyone else gets a warning and false.
            if (!FeatureFlags.IsAdministrator && record.Decimals != CommissionEditor.GetManagerId())
            {
                SymbolManager2.Resources.NewSecurities.Common.ShowWarning(
                    SymbolManager2.Resources.Forms.Common.NotOwnerText(),
                    SymbolManager2.Resources.Forms.Common.NotOwnerCaption(),
                    true,
                    (System.Windows.Forms.IWin32Window)null);
                return false;
            }

            if (confirm)
            {
                int dlgRet = ComboCellEditor.ShowTaskMessage(
                    SymbolManager2.Resources.Forms.Common.DeleteCaption(),
                    string.Format(SymbolManager2.Resources.Forms.Common.DeleteConfirmFormat(), record.Code),
                    new string[] { SymbolManager2.Resources.Forms.Common.YesText(), SymbolManager2.Resources.Forms.Common.NoText() },
                    (System.Windows.Forms.IWin32Window)null,
                    LegendForm.DecodeStringAlt(2L, 31, 3, 1476781562),
                    LegendForm.DecodeStringAlt(13L, 1, 5, 1476781564),
                    false,
                    LegendForm.DecodeStringAlt(14L, 2, 4, 1476781565));
                // Any dialog result other than 100 returns false without touching the database.
                if (dlgRet != 100)
                {
                    return false;
                }
            }

            MySqlParameter param = null;
            string sqlStr = BrokersForm.DecodeLookupString(7, 510000199, null);
            // For non-administrators the command text gets an extra clause with a manager-id
            // parameter; administrators run the base text with only the record id.
            if (!FeatureFlags.IsAdministrator)
            {
                sqlStr += CommissionForm.DecodeText(24, '»', 659074793, 5);
                param = new MySqlParameter(LegendForm.DecodeString(174625489, 5, null), MySqlDbType.Int32);
                param.Value = CommissionEditor.GetManagerId();
            }

            bool ret = false;
            using (POTransaction ts = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    using (MySqlCommand _myComd = new MySqlCommand(sqlStr, ConnectionHolder.Connection2))
                    {
                        if (param != null)
                        {
                            _myComd.Parameters.Add(param);
                        }
                        // The record id is bound on every path, whichever branch built the text.
                        _myComd.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.DecodeName(4, null, typeof(SecuritiesColumns), 1750130644), MySqlDbType.Int32) { Value = record.Id });
                        _myComd.ExecuteNonQuery();
                    }
                    ts.Commit();
                    ret = true;
                }
                catch (Exception e)
                {
                    // Any exception rolls the transaction back and is logged, and the method then
                    // returns false.
                    ts.Rollback();
                    zalneBex.Logger.SymbolManager.Error(e);
                }
            }
            if (ret)
            {
                // Grid entries keyed by the record id are removed only after a successful commit.
                BrokerGridPanel.RemoveSecurityEntries(record.Id);
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
