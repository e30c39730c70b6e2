/*
 * Loads and saves broker assignments against the primary MySQL connection. LoadBrokers reads a
 * broker id into pendingCount from one query. It then reads the market, futures, filter text and a
 * fallback broker id for the current filter index, applies them to the controls and refreshes
 * symbols and instruments. SaveAssignments takes one of two paths, chosen by actionContext.IsBusy:
 * when not busy it writes the symbol list in one transaction, and when busy it writes the combo's
 * broker only if it differs from pendingCount. The form closes with OK only after a successful
 * commit, or when the selected broker already equals pendingCount.
 */
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using System;
using System.Data;
using System.Windows.Forms;

namespace App.GridEditing
{
    internal sealed partial class BrokerAssignmentForm : MetroForm
    {
        #region Form events

        /// <summary>
        /// Does nothing unless the filter index is 1 or more and the primary connection exists and
        /// is open.
        /// </summary>
        private void LoadBrokers()
        {
            if (GetFilterIndex() < 1 || AppSettings.ConnectionPrimary == null) return;
            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open) return;

            // -1 marks "not found": if the first query returns no row, the value stays negative
            // and the second query's fourth column is used instead. For example, no row leaves -1,
            // column 3 gives 7, and the combo selects 7.
            pendingCount = -1;

            using (var cmd = new MySqlCommand(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235220778, 'F', 6), AppSettings.ConnectionPrimary))
            {
                #region Query

                // The first query is keyed by ownerId and the current user's SymbolManagerID.
                cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(5, 9L, 1083098792), MySqlDbType.Int32)).Value = ownerId;
                cmd.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219361, 'ã', 4), MySqlDbType.Int32)).Value = UserInfo.SymbolManagerID;

                #endregion
                using (var rd = cmd.ExecuteReader())
                {
                    // Only the first row is read, and any further rows are ignored.
                    if (rd.Read())
                        pendingCount = rd.GetInt32(0);

                    rd.Close();
                }
            }

            // IsLoaded stays false while the market, futures and broker selections are applied
            // from the row, and is set back to true before SaveSymbols and FilterInstruments run.
            this.actionContext.IsLoaded = false;
            // Stays empty when the second query returns no row, and is passed to FilterInstruments
            // as it is.
            string filter = string.Empty;

            using (var cmd = new MySqlCommand(DataFeedForm.DecodeString(4, 2L, 1083097278), AppSettings.ConnectionPrimary))
            {
                cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(4, 0L, 1083098736), MySqlDbType.Int32)).Value = GetFilterIndex();

                using (var rd = cmd.ExecuteReader())
                {
                    if (rd.Read())
                    {
                        // Columns are read by position: 0 market, 1 futures, 2 filter text, 3
                        // fallback broker id.
                        SelectMarketItem(rd.GetString(0));
                        SelectFuturesItem(rd.GetString(1));
                        filter = rd.GetString(2);

                        if (pendingCount < 0)
                            pendingCount = rd.GetInt32(3);

                        // Also runs when pendingCount came from the first query, so that id wins
                        // over column 3.
                        ComboBoxHelpers.SelectItemByValue(this.brokerComboBox, pendingCount);
                    }

                    rd.Close();
                }
            }

            this.actionContext.IsLoaded = true;
            // Reads back the selections just applied, so it must follow SelectMarketItem and
            // SelectFuturesItem.
            SaveSymbols(GetSelectedMarket(), GetSelectedFutures());
            FilterInstruments(filter);
        }

        #endregion

        #region Form events / Buttons

        /// <summary>
        /// Requires an ownerId of 1 or more and an open primary connection, and otherwise returns
        /// without closing the form.
        /// </summary>
        private void SaveAssignments(object sender, EventArgs e)
        {
            if (ownerId < 1 || AppSettings.ConnectionPrimary == null) return;
            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open) return;

            if (!this.actionContext.IsBusy)
            {
                // An empty joined symbol text means there is nothing to save, so focus moves to
                // SymbolList and the form stays open.
                if (string.IsNullOrEmpty(JoinItemTexts()))
                {
                    this.SymbolList.Focus();
                    return;
                }

                bool saved = false;
                // Captured before the insert so that a failure can restore it, and so that a save
                // of a new record (previousId below 1) can be recognised after the commit.
                int previousId = GetFilterIndex();
                using (var tr = new POTransaction(AppSettings.ConnectionPrimary))
                {
                    try
                    {
                        // With a filter index below 1, one row is inserted, and a grid entry
                        // is added for it after the commit; otherwise a batch insert is used.
                        if (GetFilterIndex() < 1)
                        {
                            ExecuteInsertAndStoreId();
                        }
                        else
                        {
                            ExecuteInsertBatch();
                        }

                        // Runs inside the same transaction as the insert, so both commit or roll
                        // back together.
                        InsertHashSetValues();

                        tr.Commit();
                        saved = true;
                    }
                    catch (Exception ex)
                    {
                        tr.Rollback();
                        // The insert path may change the filter index, so it is set back to
                        // previousId after the rollback.
                        SetFilterIndex(previousId);
                        Logger.SymbolManager.Error(ex);
                        beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText32(), string.Format(SymbolManager2.Resources.NewSecurities.Common.GetMenuText(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
                    }
                }

                // On failure the error dialog has already been shown, and the form stays open.
                if (!saved) return;

                // The grid entry uses the filter index as it stands after the insert, not
                // previousId.
                if (previousId < 1)
                    BrokerGridPanel.AddFutureEntry(BrokerGridPanel.BrokersColumns.IW, ownerId, GetFilterIndex());
                ReloadData();
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

            // Reached only while actionContext.IsBusy is true. A selection below 1 leaves the form
            // open.
            int brokerId = ComboBoxHelpers.GetSelectedValue(this.brokerComboBox);
            if (brokerId < 1) return;

            // When the selection equals the id loaded into pendingCount, nothing is written and
            // the form closes with OK.
            if (brokerId != pendingCount)
            {
                bool ok = false;
                using (var tr = new POTransaction(AppSettings.ConnectionPrimary))
                {
                    try
                    {
                        // Both commands take ownerId and SymbolManagerID, and only the second also
                        // takes brokerId. The shared transaction applies them together or not at
                        // all.
                        using (var cmd = new MySqlCommand(ComboBoxHelpers.GetCachedString('\u001E', 5, 1185774479, null), AppSettings.ConnectionPrimary))
                        {
                            #region Query
                            cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(8, 12L, 1083098789), MySqlDbType.Int32)).Value = ownerId;
                            cmd.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219366, 'd', 3), MySqlDbType.Int32)).Value = UserInfo.SymbolManagerID;
                            cmd.ExecuteNonQuery();
                            #endregion
                        }

                        using (var cmd = new MySqlCommand(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235220659, '¢', 4), AppSettings.ConnectionPrimary))
                        {
                            #region Query
                            cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(8, 11L, 1083098789), MySqlDbType.Int32)).Value = ownerId;
                            cmd.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219366, 'ã', 3), MySqlDbType.Int32)).Value = UserInfo.SymbolManagerID;
                            cmd.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 14, 1025423543, 6), MySqlDbType.Int32)).Value = brokerId;
                            cmd.ExecuteNonQuery();
                            #endregion
                        }

                        tr.Commit();
                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        tr.Rollback();
                        Logger.SymbolManager.Error(ex);
                        beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText32(), string.Format(SymbolManager2.Resources.NewSecurities.Common.GetMenuText(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
                    }
                }

                // A failed write leaves the form open after the error dialog.
                if (!ok) return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion
    }
}
