/*
 * Handles grid cell clicks and double-clicks on security and order rows: it stores the bid/ask
 * checkbox value in the database, or opens a record from the exchange column. Every handler
 * returns quietly unless the click was a left click on a cell that has a row, a column and a
 * GenericColumnTag; the column ID then chooses the action. Database writes use the shared
 * ConnectionHolder.Connection. Any exception is logged and the click is cancelled.
 */
using System;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using beeUI;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace ComboEditing
{
    internal static partial class RecordLoader
    {
        #region OnBidAskCellClick

        public static void OnBidAskCellClick(GridCellClickEventArgs m)
        {
            if (m == null) return;

            // Cancel is set first, so every early return below leaves the click refused; only a
            // finished update clears it at the end.
            m.Cancel = true;
            try
            {
                if (m.GridCell == null) return;
                if (m.GridCell.GridRow == null) return;
                if (m.GridCell.GridColumn == null) return;
                if (m.MouseEventArgs == null) return;
                if (m.MouseEventArgs.Button != System.Windows.Forms.MouseButtons.Left) return;

                GridRowExt r = m.GridCell.GridRow as GridRowExt;
                if (r == null) return;

                GenericColumnTag tag = m.GridCell.GridColumn.Tag as GenericColumnTag;
                if (tag == null) return;
                if ((SecuritiesColumns)tag.columnID != SecuritiesColumns.USE_BIDASK) return;

                beeSuperGrid grid = m.GridCell.SuperGrid as beeSuperGrid;
                if (grid == null) return;

                // The owner is read from the same row's OWNER column. A value that is not a boxed
                // int makes the cast throw, and the catch turns that into a cancelled, logged
                // click.
                GridCell ownerCell = grid.GetCell(m.GridCell.GridRow, SecuritiesColumns.OWNER) as GridCell;
                if (ownerCell == null) return;
                // Only rows whose owner equals the key from ComputeKey(329, 266) are written;
                // every other row stays cancelled.
                if ((int)ownerCell.Value != BrokerEditForm.ComputeKey(329, 266)) return;

                bool useBidAsk = (bool)m.GridCell.Value;

                // The bool goes in as Int32 1 or 0, followed by the row's SecurityID, so true
                // becomes 1 for that security.
                using (MySqlCommand cmd = new MySqlCommand(SymbolManager2.Properties.Resources.DecodeString(2042839901, null, 1), ConnectionHolder.Connection))
                {
                    MySqlParameter p = new MySqlParameter(FrmDataLogin.DecodeString(1857194369, 11, typeof(BrokerEntryForm), 2), MySqlDbType.Int32);
                    p.Value = useBidAsk ? 1 : 0;
                    cmd.Parameters.Add(p);

                    p = new MySqlParameter(FrmDataLogin.DecodeString(1857193027, 1, typeof(ColumnTypeMap), 2), MySqlDbType.Int32);
                    p.Value = r.SecurityID;
                    cmd.Parameters.Add(p);

                    // If this throws, the line that clears Cancel is skipped and the catch handles
                    // the failure.
                    cmd.ExecuteNonQuery();
                }

                m.Cancel = false;
            }
            catch (Exception ex)
            {
                m.Cancel = true;
                zalneBex.Logger.SymbolManager.Error(ex);
            }
        }
        #endregion


        #region OnRowStateCellClick

        /// <summary>
        /// Unlike the bid/ask handler, the cancel flag is left as the grid set it until the save
        /// succeeds or fails, or the bid/ask click is refused for a locked or foreign row.
        /// </summary>
        public static void OnRowStateCellClick(GridCellClickEventArgs m)
        {
            // Cancel is not preset here, so early returns for non-matching clicks leave it as the
            // grid passed it in.
            if (m == null) return;

            try
            {
                if (m.GridCell == null) return;
                if (m.GridCell.GridRow == null) return;
                if (m.GridCell.GridColumn == null) return;
                if (m.MouseEventArgs == null) return;
                if (m.MouseEventArgs.Button != System.Windows.Forms.MouseButtons.Left) return;

                // Rows whose Tag is not a PurchaseOrder are ignored, unlike the bid/ask handler
                // above, which uses GridRowExt.
                PurchaseOrder order = m.GridCell.GridRow.Tag as PurchaseOrder;
                if (order == null) return;

                GenericColumnTag tag = m.GridCell.GridColumn.Tag as GenericColumnTag;
                if (tag == null) return;

                SecuritiesColumns co = (SecuritiesColumns)tag.columnID;
                // The exchange column opens the order's record and returns without changing
                // Cancel, which matches the double-click handler.
                if (co == SecuritiesColumns.EXCHANGE)
                {
                    RowStateHelper.ShowRecord(order);
                    return;
                }
                if (co != SecuritiesColumns.USE_BIDASK) return;

                // Locked orders, and orders whose OwnerID differs from ComputeKey(522, 585),
                // refuse the toggle by cancelling before any database work.
                if (order.IsLocked) { m.Cancel = true; return; }
                if (order.OwnerID != BrokerEditForm.ComputeKey(522, 585)) { m.Cancel = true; return; }

                bool useBidAsk = (bool)m.GridCell.Value;

                using (MySqlCommand cmd = new MySqlCommand(SymbolManager2.Properties.Resources.DecodeString(2042839901, null, 1), ConnectionHolder.Connection))
                {
                    MySqlParameter p = new MySqlParameter(FrmDataLogin.DecodeString(1857194373, 10, typeof(ControlKeyBinder.IntegerInputHandler), 6), MySqlDbType.Int32);
                    p.Value = useBidAsk ? 1 : 0;
                    cmd.Parameters.Add(p);

                    p = new MySqlParameter(FrmDataLogin.DecodeString(1857193024, 8, typeof(SymbolManager2.Editors.FormIBContractID), 1), MySqlDbType.Int32);
                    // This handler keys the update on the order's Id, whereas the first handler
                    // uses the row's SecurityID.
                    p.Value = order.Id;
                    cmd.Parameters.Add(p);

                    cmd.ExecuteNonQuery();
                }

                // The in-memory order changes only after the database write returns, so a failed
                // write leaves both the order unchanged and the click cancelled.
                order.UseBidAsk = useBidAsk;
                m.Cancel = false;
            }
            catch (Exception ex)
            {
                m.Cancel = true;
                zalneBex.Logger.SymbolManager.Error(ex);
            }
        }
        #endregion


        #region OnCellDoubleClick

        /// <summary>
        /// A left double-click on the EXCHANGE column of a PurchaseOrder row opens its record.
        /// Cancel is changed only when an exception is caught.
        /// </summary>
        public static void OnCellDoubleClick(GridCellDoubleClickEventArgs m)
        {
            if (m == null) return;

            try
            {
                if (m.GridCell == null) return;
                if (m.GridCell.GridRow == null) return;
                if (m.GridCell.GridColumn == null) return;
                if (m.MouseEventArgs == null) return;
                if (m.MouseEventArgs.Button != System.Windows.Forms.MouseButtons.Left) return;

                PurchaseOrder order = m.GridCell.GridRow.Tag as PurchaseOrder;
                if (order == null) return;

                GenericColumnTag tag = m.GridCell.GridColumn.Tag as GenericColumnTag;
                if (tag == null) return;
                if ((SecuritiesColumns)tag.columnID != SecuritiesColumns.EXCHANGE) return;

                RowStateHelper.ShowRecord(order);
            }
            catch (Exception ex)
            {
                m.Cancel = true;
                zalneBex.Logger.SymbolManager.Error(ex);
            }
        }
        #endregion
    }
}
