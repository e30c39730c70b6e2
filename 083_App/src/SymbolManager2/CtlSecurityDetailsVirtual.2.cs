/*
 * Handles the deletion keys and the saving for the security details grid. Delete and Backspace in
 * the grid do not delete directly: they queue a request message to the grid's own window, and are
 * ignored while a cell editor is open. Saving runs a stored procedure on the primary connection
 * and counts as a success only if the procedure returns the current user's SymbolManagerID.
 * ApplySecurityRights sends the selected cell to one panel-specific save, chosen by panel type,
 * and calls SetSecurityID with the control's securityId field when that save succeeds.
 */
using App.GridEditing;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Windows.Forms;

namespace SymbolManager2
{
    public partial class CtlSecurityDetailsVirtual : UserControl
    {
        /// <summary>
        /// Custom message id in the WM_USER range (0x0400 + 2), so it cannot clash with system
        /// messages.
        /// </summary>
        private const uint WM_REQUEST_DELETE = 0x0400 + 2;

        #region Keyboard handlings
        private void HandleGridKeyDown(object sender, KeyEventArgs e)
        {
            if (superGrid.EditorCell != null)
                return;

            switch (e.KeyCode)
            {
                case Keys.Delete:
                    // Only Delete is marked handled; Backspace posts the same request but lets the
                    // key go on to other handlers.
                    e.Handled = true;
                    beeUI.UIExtensions.PostMessage(gridHandle, WM_REQUEST_DELETE, IntPtr.Zero, IntPtr.Zero);
                    break;
                case Keys.Back:
                    beeUI.UIExtensions.PostMessage(gridHandle, WM_REQUEST_DELETE, IntPtr.Zero, IntPtr.Zero);
                    break;
            }
        }
        #endregion

        #region SQL

        private bool SaveSecurityRecord(int SymbolManagerID)
        {
            const string SQL = "CALL SymbolManager.spAddAnagraficheStandardSymbolManagerFutures(?SymbolManagerID)";

            // Stays -1 when the procedure returns no rows, and with several rows the first column
            // of the last row wins. Example: a single row holding 7, with the user's ID 7, returns
            // true; no rows returns false and shows the error dialog.
            int result = -1;
            using (MySqlCommand command = new MySqlCommand(SQL, AppSettings.ConnectionPrimary))
            {
                command.Parameters.Add("SymbolManagerID", MySqlDbType.Int32).Value = SymbolManagerID;

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        result = reader.GetInt32(0);

                    reader.Close();
                }
            }

            if (result != calneVo.UserInfo.SymbolManagerID)
            {
                beeDialogs.ShowTaskError(Resources.Forms.Common.ResourceText04(), Resources.Forms.Common.ResourceText03(), true, null);
                return false;
            }
            return true;
        }
        #endregion

        private void ApplySecurityRights(int recordId)
        {
            // With a missing or closed connection the method returns without any message.
            if (AppSettings.ConnectionPrimary == null)
                return;
            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return;

            GridCell cell = gridSelection.gridCell;
            if (cell == null)
                return;
            if (cell.GridRow == null)
                return;

            // The primary grid is matched by reference before the type checks, and each branch
            // returns, so at most one save runs.
            if (cell.GridPanel == superGrid.PrimaryGrid)
            {
                if (RecordCopier.SaveGridCell(cell, recordId))
                    SetSecurityID(securityId);
                return;
            }

            ColumnGridPanel columnPanel = cell.GridPanel as ColumnGridPanel;
            if (columnPanel != null)
            {
                if (columnPanel.SaveRowRecord(cell, recordId))
                    SetSecurityID(securityId);
                return;
            }

            SecurityGridPanel securityPanel = cell.GridPanel as SecurityGridPanel;
            if (securityPanel != null)
            {
                if (securityPanel.InsertRecord(cell, recordId))
                    SetSecurityID(securityId);
                return;
            }

            BrokerGridPanel brokerPanel = cell.GridPanel as BrokerGridPanel;
            if (brokerPanel != null)
            {
                if (brokerPanel.ValidateCellValue(cell, recordId))
                    SetSecurityID(securityId);
            }
        }

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
