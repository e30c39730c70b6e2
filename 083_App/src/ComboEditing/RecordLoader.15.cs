/*
 * Looks up a security's display name in a SuperGrid panel by its type tag, and runs a confirmed,
 * transactional database command for a purchase order. The command only runs on an open shared
 * connection and after an ownership or privilege check. Local entries for the order are removed
 * only once the command has committed.
 */
using System;

namespace ComboEditing
{
    static partial class RecordLoader
    {
        /// <summary>
        /// Returns the NAME cell of the first row whose tag matches securityType. It returns an
        /// empty string for a null panel, a type below 1, a grid that isn't a beeSuperGrid, or no
        /// match. For example, with securityType 3 and row tags 1, "x" and 3, the "x" row fails its
        /// cast and becomes -1, so the third row's name is returned.
        /// </summary>
        public static string GetSecurityName(DevComponents.DotNetBar.SuperGrid.GridPanel panel, int securityType)
        {
            if (panel == null || securityType < 1)
                return string.Empty;

            var grid = panel.SuperGrid as beeUI.beeSuperGrid;
            if (grid == null)
                return string.Empty;
            object obj = null;

            foreach (object obj2 in panel.Rows)
            {
                obj = obj2 as DevComponents.DotNetBar.SuperGrid.GridRow;
                if (!(obj is DevComponents.DotNetBar.SuperGrid.GridRow))
                    continue;
                // Rows without this tag are skipped before the integer tag is read.
                if (FuturesSymbolEditor.GetElementTag<DevComponents.DotNetBar.SuperGrid.GridElement>(obj as DevComponents.DotNetBar.SuperGrid.GridRow, 685, 688) == null)
                    continue;

                int num = -1;
                // A tag that can't be cast to int becomes -1, which never equals a securityType of
                // 1 or more.
                try
                {
                    num = (int)FuturesSymbolEditor.GetElementTag<DevComponents.DotNetBar.SuperGrid.GridElement>(obj as DevComponents.DotNetBar.SuperGrid.GridRow, 589, 592);
                }
                catch
                {
                    num = -1;
                }

                if (num != securityType)
                    continue;
                // The `as string` cast yields null, not empty, if the cell holds a non-string
                // value.
                return StyleApplier.GetCellText<beeUI.beeSuperGrid, DevComponents.DotNetBar.SuperGrid.GridRow, object>(grid, obj as DevComponents.DotNetBar.SuperGrid.GridRow, SecuritiesColumns.NAME, 85, 85) as string;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns true only when the command commits. Passing ask as false suppresses both the
        /// not-owner message and the confirmation question, so the command runs silently.
        /// </summary>
        public static bool SaveSecurity(PurchaseOrder order, bool ask = true)
        {
            if (ConnectionHolder.Connection == null)
                return false;

            if (ConnectionHolder.Connection.State != System.Data.ConnectionState.Open)
                return false;

            if (order == null)
                return false;

            // Callers without this privilege may act only on orders whose OwnerID matches the
            // computed key.
            if (!SymbolManager2.Resources.Forms.FormWizardCommissioni.IsPrivileged(667, 698))
            {
                if (order.OwnerID != BrokerEditForm.ComputeKey(77, 14))
                {
                    if (ask)
                        CommissionEntryForm.ShowMessageForm<string, System.Windows.Forms.IWin32Window, string>(SymbolManager2.Resources.Forms.Common.NotOwnerMessage(), SymbolManager2.Resources.Forms.Common.NotOwnerCaption(), true, null, 689, 709);
                    return false;
                }
            }

            // Any answer code other than 100 aborts without touching the database.
            if (ask)
            {
                if (CheckBoxStateSetter.ShowQuestion<string, string, string, System.Windows.Forms.IWin32Window, string, string>(
                        SymbolManager2.Resources.Forms.Common.DeleteCaption(),
                        PurchaseOrderControl.FormatMessage<object, string>(SymbolManager2.Resources.Forms.Common.DeleteQuestion(), order.Name, '\u0094', '\u0084'),
                        new string[] { SymbolManager2.Resources.Forms.Common.YesText(), SymbolManager2.Resources.Forms.Common.NoText() },
                        null,
                        ParameterNames.Decode(3, 376851405, null),
                        ParameterNames.Decode(8, 376851398, null),
                        false,
                        ParameterNames.Decode(7, 376851401, null),
                        670, 699) != 100)
                    return false;
            }

            MySql.Data.MySqlClient.MySqlParameter mySqlParameter = null;
            string text = ColumnMappingWizard.DecodeString(5, null, 1188772441);
            // Unprivileged callers get extra command text and an Int32 parameter bound to a
            // computed key. Privileged callers run the base text with only the order Id parameter.
            if (!SymbolManager2.Resources.Forms.FormWizardCommissioni.IsPrivileged(774, 807))
            {
                text = text + ColumnMappingWizard.DecodeString(6, null, 1188772400);
                mySqlParameter = new MySql.Data.MySqlClient.MySqlParameter(ParameterNames.Decode(2, 376851571, null), MySql.Data.MySqlClient.MySqlDbType.Int32);
                mySqlParameter.Value = BrokerEditForm.ComputeKey(64, 3);
            }

            bool result = false;
            SymbolManagerConnector.POTransaction mySqlTransaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection);
            try
            {
                using (MySql.Data.MySqlClient.MySqlCommand mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand(text, ConnectionHolder.Connection))
                {
                    if (mySqlParameter != null)
                        mySqlCommand.Parameters.Add(mySqlParameter);
                    MySql.Data.MySqlClient.MySqlParameterCollection parameters = mySqlCommand.Parameters;
                    MySql.Data.MySqlClient.MySqlParameter mySqlParameter2 = new MySql.Data.MySqlClient.MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.Decode(1857193031, 13, typeof(SymbolSelectionForm.ExpiryComparers), 6), MySql.Data.MySqlClient.MySqlDbType.Int32);
                    mySqlParameter2.Value = order.Id;
                    parameters.Add(mySqlParameter2);
                    mySqlCommand.ExecuteNonQuery();
                }

                mySqlTransaction.Commit();
                result = true;
            }
            catch (Exception exception)
            {
                mySqlTransaction.Rollback();
                zalneBex.Logger.SymbolManager.Error(exception as Exception);
            }
            finally
            {
                if (mySqlTransaction != null)
                    mySqlTransaction.Dispose();
            }

            // Local entries are removed only after a successful commit, keeping them in step with
            // the database.
            if (result)
            {
                BrokerGridPanel.RemoveSecurityEntries(order.Id);
                return true;
            }
            return false;
        }
    }
}
