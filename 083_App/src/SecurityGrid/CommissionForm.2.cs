/*
 * Code behind the commission dialog's save action, which writes the form's market, name, input
 * text and selected account to the database through Connection2 and then closes with
 * DialogResult.OK. SaveOrder is the entry point: it either creates or rewrites the record through
 * FormHelper or InsertSecurities plus SaveSelectedIds, or, on its other branch, runs two commands
 * keyed by broker, user and account. Each database branch creates a POTransaction on Connection2,
 * commits on success and rolls back on any exception, then disposes it. The dialog closes only if
 * that commit succeeded; on failure the error is logged and shown, and the form stays open.
 */
using System;
using System.Data;
using System.Windows.Forms;

using calneVo;
using zalneBex;
using SymbolManagerConnector;
using beeUI;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;

namespace SecurityGrid {
    internal sealed partial class CommissionForm : DevComponents.DotNetBar.Metro.MetroForm {

        /// <summary>
        /// Returns silently, leaving the dialog open, when no broker is set or Connection2 is
        /// missing or not open.
        /// </summary>
        void SaveOrder(object m, EventArgs a) {
            if (brokerId < 1)
                return;
            if (ConnectionHolder.Connection2 == null)
                return;
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;

            // The record branch is taken when model.HasChanges is false; otherwise control falls
            // through to the account branch below.
            if (!model.HasChanges) {
                var pre = false;
                // Kept so a failed save can restore ItemId, which FormHelper overwrites before the
                // transaction is known to have committed.
                var previousItemId = model.ItemId;
                var trans = new POTransaction(ConnectionHolder.Connection2);
                try {
                    // An ItemId below 1 means no row exists yet, so FormHelper creates one; for
                    // example, ItemId 0 leads to FormHelper, and ItemId 42 leads to
                    // InsertSecurities.
                    if (model.ItemId < 1) {
                        this.FormHelper();
                    }
                    else {
                        this.InsertSecurities();
                    }
                    this.SaveSelectedIds();
                    trans.Commit();
                    pre = true;
                }
                catch (Exception ex) {
                    trans.Rollback();
                    // Without this reset a rolled-back insert would leave the dialog pointing at a
                    // row id that was never committed.
                    model.ItemId = previousItemId;
                    Logger.SymbolManager.Error(ex);
                    beeDialogs.ShowTaskError((SymbolManager2.Resources.Forms.Common.GetErrorTitle()), string.Format((SymbolManager2.Resources.NewSecurities.Common.GetSaveErrorFormat()), ((ex).ExtendedMessage(-1))), true, null);
                } finally {
                    ((trans)).Dispose();
                }
                // pre is set only after Commit returns, so any exception keeps the dialog open.
                if (!(pre))
                    return;
                // The broker grid gets an entry only for a newly created record, using the id
                // FormHelper read back.
                if (previousItemId < 1)
                    BrokerGridPanel.AddFutureEntry(BrokerGridPanel.BrokersColumns.ZENVIREL, brokerId, model.ItemId);
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // Values below 1 mean no usable account is selected, and the save is abandoned without
            // a message.
            var accountId = ComboBoxHelper.GetSelectedValue(accountComboBox);
            if (accountId < 1)
                return;
            // The two commands run only when the selected account differs from counter; if they
            // match, the dialog closes without a database write.
            if (accountId != counter) {
                var pre2 = false;
                var trans = new POTransaction((ConnectionHolder.Connection2));
                try {
                    // First command, parameterised by broker id and the current user's
                    // SymbolManagerID.
                    using (var cmd = new MySqlCommand((FormSectors.ReadString(0, null, typeof(FuturesSymbolForm), 1750128312)), ConnectionHolder.Connection2)) {
                        cmd.Parameters.Add(new MySqlParameter((PurchaseOrderPanel.ReadTableString(11, 1, typeof(SymbolEditForm), 1009689095)), MySqlDbType.Int32)).Value = brokerId;
                        cmd.Parameters.Add(new MySqlParameter((LegendForm.DecodeString(174625492, 0, null)), MySqlDbType.Int32)).Value = calneVo.UserInfo.SymbolManagerID;
                        cmd.ExecuteNonQuery();
                    }
                    // Second command uses the same broker and user plus the selected account id,
                    // and runs only after the first succeeds.
                    using (var cmd = new MySqlCommand((PurchaseOrderPanel.ReadTableString(8, 2, typeof(LegendLoader.SecuritiesColumns), 1009690768)), ConnectionHolder.Connection2)) {
                        cmd.Parameters.Add(new MySqlParameter((PurchaseOrderPanel.ReadTableString(7, 3, typeof(FormSectors), 1009689093)), MySqlDbType.Int32)).Value = brokerId;
                        cmd.Parameters.Add(new MySqlParameter((LegendForm.DecodeString(174625495, 3, null)), MySqlDbType.Int32)).Value = calneVo.UserInfo.SymbolManagerID;
                        cmd.Parameters.Add(new MySqlParameter((DecodeText(12, '3', 659077028, 4)), MySqlDbType.Int32)).Value = accountId;
                        cmd.ExecuteNonQuery();
                    }
                    ((trans)).Commit();
                    pre2 = true;
                }
                catch (Exception ex) {
                    ((trans)).Rollback();
                    Logger.SymbolManager.Error(ex);
                    beeDialogs.ShowTaskError((SymbolManager2.Resources.Forms.Common.GetErrorTitle()), string.Format((SymbolManager2.Resources.NewSecurities.Common.GetSaveErrorFormat()), ((ex).ExtendedMessage(-1))), true, null);
                } finally {
                    ((trans)).Dispose();
                }
                // Stops here if the rollback path ran; when pre2 is true, control reaches the
                // close block below.
                if (!(pre2))
                    return;
            }
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Runs one command built from the current user, broker, selected market, name text, input
        /// text and selected account, then stores the generated row id in model.ItemId.
        /// </summary>
        private void FormHelper() {
            using (var cmd = new MySqlCommand((BrokersForm.DecodeLookupString(8, 509993404, null)), ConnectionHolder.Connection2)) {
                cmd.Parameters.Add(new MySqlParameter((LegendForm.DecodeString(174625489, 5, null)), MySqlDbType.Int32)).Value = calneVo.UserInfo.SymbolManagerID;
                cmd.Parameters.Add(new MySqlParameter((PurchaseOrderPanel.ReadTableString(2, 8, typeof(FormTicks), 1009689102)), MySqlDbType.Int32)).Value = brokerId;
                cmd.Parameters.Add(new MySqlParameter((DecodeText(29, 'M', 659076174, 8)), MySqlDbType.String)).Value = GetSelectedMarket();
                cmd.Parameters.Add(new MySqlParameter((LegendForm.DecodeString(174626206, 7, null)), MySqlDbType.String)).Value = (((nameTextBox)).Text);
                cmd.Parameters.Add(new MySqlParameter((PurchaseOrderPanel.ReadTableString(3, 3, typeof(LegendForm), 1009689999)), MySqlDbType.String)).Value = model.InputBox.Text;
                cmd.Parameters.Add(new MySqlParameter((DecodeText(6, '°', 659077027, 3)), MySqlDbType.Int32)).Value = ComboBoxHelper.GetSelectedValue(accountComboBox);
                cmd.ExecuteNonQuery();
                // LastInsertedId is a long; the cast to int assumes the generated id fits in 32
                // bits.
                model.ItemId = ((int)(cmd.LastInsertedId));
            }
        }

        /// <summary>
        /// Runs a command keyed by the existing model.ItemId with the same market, name, input text
        /// and account values as FormHelper, without the user or broker and without reading back an
        /// id.
        /// </summary>
        private void InsertSecurities() {
            using (var cmd = new MySqlCommand((LegendForm.DecodeStringAlt(15L, 13, 5, 1476781462)), ConnectionHolder.Connection2)) {
                cmd.Parameters.Add(new MySqlParameter((FormSectors.ReadString(7, null, typeof(LegendLoader.SectorRecord), 1750130647)), MySqlDbType.Int32)).Value = model.ItemId;
                cmd.Parameters.Add(new MySqlParameter((DecodeText(26, 'I', 659076162, 4)), MySqlDbType.String)).Value = GetSelectedMarket();
                cmd.Parameters.Add(new MySqlParameter((LegendForm.DecodeString(174626201, 0, null)), MySqlDbType.String)).Value = ((nameTextBox)).Text;
                cmd.Parameters.Add(new MySqlParameter((PurchaseOrderPanel.ReadTableString(7, 4, typeof(FormLegend), 1009689992)), MySqlDbType.String)).Value = model.InputBox.Text;
                cmd.Parameters.Add(new MySqlParameter((DecodeText(13, 'À', 659077029, 5)), MySqlDbType.Int32)).Value = ComboBoxHelper.GetSelectedValue(accountComboBox);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
