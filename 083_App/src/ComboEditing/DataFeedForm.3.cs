/*
 * Partial form code that loads a record's current state from MySQL and saves the user's edits
 * back. LoadData runs two queries on the shared AppDatabase.Connection. The first looks up a
 * linked id for the record and current user. The second, keyed by pendingCount, supplies market,
 * futures, message text and a fallback id. SaveChanges takes one of two paths chosen by
 * dataManager.SelectionMode, each inside a transaction. It compares the combo choice with the
 * selectedId that LoadData stored, so LoadData must run first for that comparison to mean
 * anything.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

using calneVo;
using zalneBex;
using beeUI;
using SymbolManagerConnector;

namespace ComboEditing
{
    internal sealed partial class DataFeedForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region Methods
        /// <summary>
        /// Does nothing unless pendingCount is at least 1 and the connection is open. With
        /// pendingCount 0 the form keeps its current selections and selectedId untouched.
        /// </summary>
        private void LoadData()
        {
            if (this.pendingCount < 1) return;
            if (AppDatabase.Connection == null) return;
            if (AppDatabase.Connection.State != ConnectionState.Open) return;

            this.selectedId = -1;

            using (MySqlCommand Command = new MySqlCommand(SymbolManager2.Resources.Forms.FrmDataLogin.GetString(1857192739, 13, typeof(FormHelper), 6), AppDatabase.Connection))
            {
                // The lookup is scoped by both the record and the current user, so each user can
                // have a different linked id.
                Command.Parameters.Add(new MySqlParameter(EditEventGetter.Get(1, 376851677, null), MySqlDbType.Int32) { Value = this.dataManager.RecordId });
                Command.Parameters.Add(new MySqlParameter(EditEventGetter.Get(6, 376851575, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });

                using (MySqlDataReader Reader = Command.ExecuteReader())
                {
                    if (Reader.Read())
                    {
                        // Only the first row's first column is used; any further rows are ignored.
                        this.selectedId = Reader.GetInt32(0);
                    }

                    Reader.Close();
                }
            }

            // isLoaded stays false while the market, futures and combo selections are set, and
            // becomes true only just before the refresh.
            this.isLoaded = false;

            string Message = string.Empty;

            using (MySqlCommand Command = new MySqlCommand(EditEventGetter.Get(1, 376851163, null), AppDatabase.Connection))
            {
                Command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.GetString(1857193025, 7, typeof(BrokerEntryForm.OptionChainCompletion), 0), MySqlDbType.Int32) { Value = this.pendingCount });

                using (MySqlDataReader Reader = Command.ExecuteReader())
                {
                    if (Reader.Read())
                    {
                        // Columns are read by position: 0 market, 1 futures, 2 message, 3 fallback
                        // id. The query's column order must match.
                        this.SelectMarketItem(Reader.GetString(0));
                        this.SelectFuturesItem(Reader.GetString(1));

                        Message = Reader.GetString(2);

                        // For example, if the first query returned nothing, selectedId is still -1
                        // and takes column 3 here. A user-specific id found earlier always wins.
                        if (this.selectedId < 0) this.selectedId = Reader.GetInt32(3);

                        ComboItemHelper.SelectItemByValue(this.dataManager.SelectionCombo, this.selectedId);
                    }

                    Reader.Close();
                }
            }

            this.isLoaded = true;
            // The refresh uses the selections just made, and symbol items are chosen afterwards
            // from the stored message so they apply to the refreshed list.
            this.RefreshFromDatabase(this.GetSelectedMarket(), this.GetSelectedFutures());
            this.SelectSymbolItems(Message);
        }

        private void SaveChanges(object sender, EventArgs e)
        {
            // A record id below 1 means there is nothing to save against, so the click is ignored.
            if (this.dataManager.RecordId < 1) return;
            if (AppDatabase.Connection == null) return;
            if (AppDatabase.Connection.State != ConnectionState.Open) return;

            int SelectedValue = 0;

            if (!this.dataManager.SelectionMode)
            {
                // An empty summary means no symbols are chosen. Focus moves to the checklist and
                // the form stays open.
                if (string.IsNullOrEmpty(this.BuildItemSummary()))
                {
                    this.symbolCheckList.Focus();
                    return;
                }

                bool bSucceeded = false;
                // Kept so a rollback can put pendingCount back to its value before the attempt. It
                // also records whether a new record was created.
                int previousCount = this.pendingCount;

                using (POTransaction Transaction = new POTransaction(AppDatabase.Connection))
                {
                    try
                    {
                        // pendingCount of 1 or more means a parent row already exists and only the
                        // details are added; otherwise the record is created, and its grid entry is
                        // added after the commit.
                        if (this.pendingCount >= 1)
                        {
                            this.InsertRecordDetails();
                        }
                        else
                        {
                            this.InsertRecord();
                        }

                        // Runs for both branches, in the same transaction, so the ids and the
                        // record or details commit or roll back together.
                        this.InsertIdBatch();
                        Transaction.Commit();
                        bSucceeded = true;
                    }
                    catch (Exception ex)
                    {
                        Transaction.Rollback();
                        this.pendingCount = previousCount;
                        Logger.SymbolManager.Error(ex);
                        beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorTitle(), String.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorMessage(), ex.ExtendedMessage(-1)), true, null);
                    }
                }

                // On failure the error has already been shown and the form stays open for another
                // try.
                if (!bSucceeded) return;

                // The grid entry is added only outside the transaction and only after a successful
                // commit, using the pendingCount the save left behind.
                if (previousCount < 1)
                    BrokerGridPanel.AddFutureEntry(BrokerGridPanel.BrokersColumns.IW, this.dataManager.RecordId, this.pendingCount);

                this.RunCleanup();
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

            // Selection mode saves no symbols; it only changes which item the record is linked to
            // for this user.
            SelectedValue = ComboItemHelper.GetSelectedValue(this.dataManager.SelectionCombo);

            // No valid selection (below 1) leaves the form open without saving.
            if (SelectedValue < 1) return;

            // An unchanged choice needs no database write; the form just closes with OK.
            if (SelectedValue != this.selectedId)
            {
                bool bLinked = false;

                using (POTransaction Transaction = new POTransaction(AppDatabase.Connection))
                {
                    try
                    {
                        // Both commands run in one transaction, keyed by record and user, so the
                        // change of linked item is applied whole or not at all.
                        using (MySqlCommand Command = new MySqlCommand(FormText.Get(8, 1083014376, 30), AppDatabase.Connection))
                        {
                            Command.Parameters.Add(new MySqlParameter(EditEventGetter.Get(8, 376851668, null), MySqlDbType.Int32) { Value = this.dataManager.RecordId });
                            Command.Parameters.Add(new MySqlParameter(EditEventGetter.Get(8, 376851577, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });

                            Command.ExecuteNonQuery();
                        }

                        using (MySqlCommand Command = new MySqlCommand(SymbolManager2.Resources.Forms.FormLegend.GetString(3, 4L, null, 539263317), AppDatabase.Connection))
                        {
                            Command.Parameters.Add(new MySqlParameter(EditEventGetter.Get(0, 376851676, null), MySqlDbType.Int32) { Value = this.dataManager.RecordId });
                            Command.Parameters.Add(new MySqlParameter(EditEventGetter.Get(8, 376851577, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                            Command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.GetString(1, 9L, null, 539264531), MySqlDbType.Int32) { Value = SelectedValue });

                            Command.ExecuteNonQuery();
                        }

                        Transaction.Commit();
                        bLinked = true;
                    }
                    catch (Exception ex)
                    {
                        Transaction.Rollback();
                        Logger.SymbolManager.Error(ex);
                        beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorTitle(), String.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorMessage(), ex.ExtendedMessage(-1)), true, null);
                    }
                }

                // A failed link keeps the form open rather than reporting OK.
                if (!bLinked) return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion
    }
}
