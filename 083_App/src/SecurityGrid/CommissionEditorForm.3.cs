/*
 * Reads and writes this form's selections through the MySQL connection in
 * ConnectionHolder.Connection2. LoadSymbolData runs two queries in order. The first finds a stored
 * index for Code and a manager id, and the second, keyed by Mode, sets the market, the future, the
 * SymbolComboBox entry and a selection string before SaveRecords and SelectMatchingItems run.
 * SaveAndClose branches on isLoaded: when false it inserts records in one transaction, and when
 * true it writes only if the combo value differs from brokerPanel.rowIndex. brokerPanel.rowIndex
 * is shared state: loading sets it and saving compares against it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using calneVo;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;

namespace SecurityGrid
{
    internal sealed partial class CommissionEditorForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Does nothing unless Mode is at least 1 and the connection is open. The first query must
        /// run before the second, because the second fills rowIndex only when the first left it
        /// negative.
        /// </summary>
        private void LoadSymbolData()
        {
            if (Mode < 1)
            {
                return;
            }
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            // -1 marks that no stored index was found, which the fallback further down tests for.
            brokerPanel.rowIndex = -1;
            using (MySqlCommand mySqlCommand = new MySqlCommand(LegendForm.DecodeStringAlt(3L, 19, 5, 1476781663), ConnectionHolder.Connection2))
            {
                MySqlParameter mySqlParameter = new MySqlParameter(PurchaseOrderPanel.ReadTableString(8, 6, typeof(CommissionForm), 1009689088), MySqlDbType.Int32);
                mySqlParameter.Value = Code;
                mySqlCommand.Parameters.Add(mySqlParameter);
                MySqlParameter mySqlParameter2 = new MySqlParameter(LegendForm.DecodeString(174625500, 8, null), MySqlDbType.Int32);
                // The index is looked up per Code and per the id that
                // CommissionEditor.GetManagerId returns.
                mySqlParameter2.Value = CommissionEditor.GetManagerId(405, 511);
                mySqlCommand.Parameters.Add(mySqlParameter2);
                using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
                {
                    // Only the first row counts, and with no row rowIndex stays -1.
                    if (mySqlDataReader.Read())
                    {
                        brokerPanel.rowIndex = mySqlDataReader.GetInt32(0);
                    }
                    mySqlDataReader.Close();
                }
            }
            // isSelected stays false while the market, the future and the combo are set from the
            // database, and becomes true afterwards whether or not a row was found.
            brokerPanel.isSelected = false;
            // Stays empty when the second query returns no row, so SelectMatchingItems then
            // receives an empty string.
            string selection = string.Empty;
            using (MySqlCommand mySqlCommand2 = new MySqlCommand(LegendForm.DecodeString(174627493, 7, null), ConnectionHolder.Connection2))
            {
                MySqlParameter mySqlParameter3 = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.GetText(5, null, typeof(LegendLoader.ItemRow), 1750130645), MySqlDbType.Int32);
                mySqlParameter3.Value = Mode;
                mySqlCommand2.Parameters.Add(mySqlParameter3);
                using (MySqlDataReader mySqlDataReader2 = mySqlCommand2.ExecuteReader())
                {
                    if (mySqlDataReader2.Read())
                    {
                        SelectMarket(mySqlDataReader2.GetString(0));
                        SelectFuture(mySqlDataReader2.GetString(1));
                        selection = mySqlDataReader2.GetString(2);
                        // Fallback: if the first query found nothing, rowIndex is still -1 and
                        // column 3 here supplies it. For example, a value of 7 makes the combo
                        // select the item whose value is 7.
                        if (brokerPanel.rowIndex < 0)
                        {
                            brokerPanel.rowIndex = mySqlDataReader2.GetInt32(3);
                        }
                        // Inside the row check, so the combo is left as it was when the second
                        // query returns nothing.
                        ComboBoxHelper.SelectItemByValue(SymbolComboBox, brokerPanel.rowIndex);
                    }
                    mySqlDataReader2.Close();
                }
            }
            brokerPanel.isSelected = true;
            // Runs even when no row was read, using whatever market and future values the controls
            // hold at that point.
            SaveRecords(GetSelectedMarketValue(), GetSelectedFutureValue());
            SelectMatchingItems(selection);
        }

        /// <summary>
        /// Returns without closing the form when Code is below 1 or the connection is not open.
        /// </summary>
        private void SaveAndClose(object sender, EventArgs e)
        {
            if (Code < 1)
            {
                return;
            }
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            if (!isLoaded)
            {
                // With no names selected, nothing is written and focus moves to the checklist so
                // the user can pick one.
                if (string.IsNullOrEmpty(GetSelectedNames()))
                {
                    brokerPanel.checkList.Focus();
                    return;
                }
                bool saved = false;
                // Mode is captured before the inserts. On failure it is restored from this copy.
                // After success, the captured value decides whether AddFutureEntry runs, while the
                // current Mode is what gets passed to it.
                int previousMode = Mode;
                POTransaction transaction = new POTransaction(ConnectionHolder.Connection2);
                try
                {
                    // Mode 1 or higher writes a sector record. Lower values write a commission
                    // record instead, and a future entry after the commit. Both paths then write
                    // the tick selections in the same transaction.
                    if (Mode >= 1)
                    {
                        InsertCommissionSector();
                    }
                    else
                    {
                        InsertCommission();
                    }
                    InsertTickSelections();
                    transaction.Commit();
                    saved = true;
                }
                catch (Exception ex)
                {
                    // Rollback undoes every insert made in this try. The error is logged and
                    // shown, and because saved stays false the form stays open.
                    transaction.Rollback();
                    Mode = previousMode;
                    zalneBex.Logger.SymbolManager.Error(ex);
                    beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorCaption(), string.Format(SymbolManager2.Resources.NewSecurities.Common.ErrorMessageFormat(), ex.ExtendedMessage(-1)), true, null);
                }
                finally
                {
                    // Runs on both success and failure, after Commit or Rollback.
                    transaction.Dispose();
                }
                if (!saved)
                {
                    return;
                }
                if (previousMode < 1)
                {
                    // Runs only after a successful commit and outside the transaction, so it is
                    // not part of the rollback above.
                    BrokerGridPanel.AddFutureEntry(BrokerGridPanel.BrokersColumns.IW, Code, Mode);
                }
                // Runs only after the records were committed, just before the dialog closes with
                // OK.
                DeleteSelectedFiles();
                base.DialogResult = DialogResult.OK;
                base.Close();
                return;
            }
            // Reached only when isLoaded is true. A combo value below 1 means no valid item is
            // selected, so the method returns and the form stays open.
            int selectedValue = ComboBoxHelper.GetSelectedValue(SymbolComboBox);
            if (selectedValue < 1)
            {
                return;
            }
            // Writes only when the user changed the symbol. For example, loaded 7 and still 7
            // closes with no write, while a change to 9 runs both commands.
            if (selectedValue != brokerPanel.rowIndex)
            {
                bool flag2 = false;
                POTransaction transaction2 = new POTransaction(ConnectionHolder.Connection2);
                try
                {
                    // Uses Code and the GetManagerId id. It shares one transaction with the next
                    // command, so both commit or neither does.
                    using (MySqlCommand mySqlCommand = new MySqlCommand(PurchaseOrderPanel.ReadTableString(13, 2, typeof(SymbolManager2.Resources.Forms.FormCurrencies), 1009691467), ConnectionHolder.Connection2))
                    {
                        MySqlParameter mySqlParameter = new MySqlParameter(PurchaseOrderPanel.ReadTableString(8, 1, typeof(LegendLoader.BatchRunner), 1009689095), MySqlDbType.Int32);
                        mySqlParameter.Value = Code;
                        mySqlCommand.Parameters.Add(mySqlParameter);
                        MySqlParameter mySqlParameter2 = new MySqlParameter(LegendForm.DecodeString(174625489, 5, null), MySqlDbType.Int32);
                        mySqlParameter2.Value = CommissionEditor.GetManagerId(725, 703);
                        mySqlCommand.Parameters.Add(mySqlParameter2);
                        mySqlCommand.ExecuteNonQuery();
                    }
                    // Binds Code, UserInfo.SymbolManagerID and the newly selected combo value.
                    using (MySqlCommand mySqlCommand2 = new MySqlCommand(CommissionForm.GetText(21, 'Z', 659075706, 3), ConnectionHolder.Connection2))
                    {
                        MySqlParameter mySqlParameter3 = new MySqlParameter(PurchaseOrderPanel.ReadTableString(13, 2, typeof(CommissionForm.DialogState), 1009689092), MySqlDbType.Int32);
                        mySqlParameter3.Value = Code;
                        mySqlCommand2.Parameters.Add(mySqlParameter3);
                        MySqlParameter mySqlParameter4 = new MySqlParameter(LegendForm.DecodeString(174625488, 4, null), MySqlDbType.Int32);
                        mySqlParameter4.Value = UserInfo.SymbolManagerID;
                        mySqlCommand2.Parameters.Add(mySqlParameter4);
                        MySqlParameter mySqlParameter5 = new MySqlParameter(CommissionForm.GetText(6, 'ô', 659077025, 1), MySqlDbType.Int32);
                        mySqlParameter5.Value = selectedValue;
                        mySqlCommand2.Parameters.Add(mySqlParameter5);
                        mySqlCommand2.ExecuteNonQuery();
                    }
                    transaction2.Commit();
                    flag2 = true;
                }
                catch (Exception ex)
                {
                    transaction2.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                    beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorCaption(), string.Format(SymbolManager2.Resources.NewSecurities.Common.ErrorMessageFormat(), ex.ExtendedMessage(-1)), true, null);
                }
                finally
                {
                    transaction2.Dispose();
                }
                // After a failed commit the form stays open, so the user can retry.
                if (!flag2)
                {
                    return;
                }
            }
            // Reached when the value was unchanged or both commands committed.
            base.DialogResult = DialogResult.OK;
            base.Close();
        }
    }
}
