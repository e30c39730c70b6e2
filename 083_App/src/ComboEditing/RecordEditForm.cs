/*
 * Edits one record tied to a security: the form loads a text code and a combo selection from the
 * database, then on save either writes the record plus a log entry, or in update mode replaces
 * only the stored combo value. The constructor fills the combo, then calls LoadData, which sets
 * _StoredComboValue; the update-mode save compares against it to skip an unchanged selection.
 * _RecordID is shared between loading, inserting and updating, and InsertRecord replaces it with
 * the new row id. Every write runs on ConnectionHolder.Connection inside a POTransaction, which is
 * rolled back and the error logged if a command throws. Two static helpers run a single command
 * for a given id and return true only when it commits and changes at least one row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using DevComponents.DotNetBar.Metro;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;
using calneVo;
using zalneBex;
using beeUI;

namespace ComboEditing
{
    internal sealed partial class RecordEditForm : MetroForm
    {
        #region constructors

        /// <summary>
        /// Runs once, before the first instance or static helper of this type is used, so the
        /// resource resolver is in place before InitializeComponent or any DecodeString call.
        /// </summary>
        static RecordEditForm()
        {
            FuturesSymbolForm.EnsureResourceResolver();
        }

        public RecordEditForm(int RecordID, int OriginalSecurityID, string labelText, bool UpdateMode)
        {
            InitializeComponent();
            // The icon file is read from a path built under the application base directory; the
            // Icon constructor throws if that file cannot be read, so the form then fails to open.
            this.Icon = new Icon(DataLoginForm2.CombineToString(AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Properties.Resources.DecodeString(2042843753, null, 1), ComboItemLookup.DecodeString(1, 1083013951, 9), 392, 417));
            LblLocalSymbol.Text = labelText;
            _RecordID = RecordID;
            _OriginalSecurityID = OriginalSecurityID;
            txtCurrencyCode.Text = string.Empty;
            // The combo must be filled before LoadData, because SelectItemByValue can only match
            // an item that is already in the list.
            ComboItemHelper.LoadComboItems(Currencies);
            LoadData();
            // LoadData does not read _UpdateMode, so assigning it after loading does not change
            // what is loaded.
            _UpdateMode = UpdateMode;
            // The text box is locked in update mode because that save path writes only the combo
            // value and ignores the text.
            txtCurrencyCode.Enabled = !UpdateMode;
            // Binds the text box and the combo to CmdSave and buttonX2; the binder is not kept in
            // a field.
            new ControlKeyBinder(new List<Control> { txtCurrencyCode, Currencies }, CmdSave, buttonX2);
        }
        #endregion

        #region fillers

        /// <summary>
        /// Load the stored values of the record
        /// </summary>
        private void LoadData()
        {
            // A new record (id below 1) loads nothing: the text stays empty, the combo keeps its
            // default and _StoredComboValue keeps its field value.
            if (_RecordID < 1)
            {
                return;
            }
            // A missing or closed connection skips loading without a message.
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
            {
                return;
            }

            // -1 marks "not found" so the second query knows whether to supply the value itself.
            _StoredComboValue = -1;
            using (MySqlCommand command = new MySqlCommand(ComboItemLookup.DecodeString(6, 1083013900, 19), ConnectionHolder.Connection))
            {
                command.Parameters.Add(ParameterNames.DecodeString(8, 376851668, null), MySqlDbType.Int32).Value = _OriginalSecurityID;
                command.Parameters.Add(ParameterNames.DecodeString(0, 376851569, null), MySqlDbType.Int32).Value = BrokerEditForm.ComputeKey(770, 833);
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Only the first column of the first row is used; any further rows are
                        // ignored.
                        _StoredComboValue = reader.GetInt32(0);
                    }
                    reader.Close();
                }
            }

            using (MySqlCommand command = new MySqlCommand(ComboItemLookup.DecodeString(5, 1083014060, 25), ConnectionHolder.Connection))
            {
                command.Parameters.Add(FrmDataLogin.DecodeString(1857193029, 7, typeof(PurchaseOrderControl), 4), MySqlDbType.Int32).Value = _RecordID;
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        txtCurrencyCode.Text = reader.GetString(0);
                        // Example: if the first query returned no row, the value stays -1 and
                        // column 1 of the record row is used instead; if it returned 4, that 4
                        // wins over column 1.
                        if (_StoredComboValue < 0)
                        {
                            _StoredComboValue = reader.GetInt32(1);
                        }
                        // Selection happens only when the record row exists, so with no row the
                        // combo keeps its default.
                        ComboItemHelper.SelectItemByValue(Currencies, _StoredComboValue);
                    }
                    reader.Close();
                }
            }
        }
        #endregion

        #region Updaters

        /// <summary>
        /// Save the record
        /// </summary>
        private void CmdSave_Click(object sender, EventArgs e)
        {
            // Even inserting a new record needs a valid security id, since the record, the log and
            // the later cleanup are all keyed by it.
            if (_OriginalSecurityID < 1)
            {
                return;
            }
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
            {
                return;
            }

            // Outside update mode the whole record is saved; in update mode only the combo value
            // is replaced, further down.
            if (!_UpdateMode)
            {
                // An empty code focuses the box and aborts with no message.
                if (txtCurrencyCode.Text.Length < 1)
                {
                    txtCurrencyCode.Focus();
                    return;
                }

                bool saved = false;
                // InsertRecord assigns _RecordID before the commit, so the old id is kept here and
                // restored on rollback; otherwise a retry would run an update against a row that
                // was never committed.
                int originalRecordID = _RecordID;
                using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection))
                {
                    try
                    {
                        if (_RecordID >= 1)
                        {
                            UpdateRecord();
                        }
                        else
                        {
                            InsertRecord();
                        }
                        // The log is written in the same transaction, so the record and its log
                        // entry commit or roll back together.
                        WriteLog();
                        transaction.Commit();
                        saved = true;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        _RecordID = originalRecordID;
                        Logger.SymbolManager.Error(ex);
                        beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorTitle(), string.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorFormat(), ex.ExtendedMessage(-1)), true, null);
                    }
                }

                if (!saved)
                {
                    return;
                }
                // Only a record that did not exist before is added to the grid, using the id that
                // InsertRecord produced.
                if (originalRecordID < 1)
                {
                    BrokerGridPanel.AddSecurityEntry(BrokerGridPanel.BrokersColumns.IW, _OriginalSecurityID, _RecordID);
                }
                DataFeedForm.CleanupFiles(_OriginalSecurityID, true);
                SymbolEditForm.ClearSymbolFiles(_OriginalSecurityID, true);
                // Setting DialogResult closes the form when it is shown modally; unlike the
                // update-mode path, Close is not called here.
                DialogResult = DialogResult.OK;
                SymbolSettingsForm2.SetMainFormInstance(this, 777, 848);
                return;
            }

            // Update mode: a selected value below 1 counts as no valid choice and aborts silently.
            int selectedValue = ComboItemHelper.GetSelectedValue(Currencies);
            if (selectedValue < 1)
            {
                return;
            }

            // An unchanged selection skips the database entirely and just closes with OK.
            if (selectedValue != _StoredComboValue)
            {
                bool replaced = false;
                using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection))
                {
                    try
                    {
                        // The two commands run in one transaction: the first is keyed by the
                        // security id and a computed value, the second by the security id, the
                        // current user id and the new selection, so neither takes effect alone.
                        using (MySqlCommand command = new MySqlCommand(ComboItemLookup.DecodeString(8, 1083014040, 13), ConnectionHolder.Connection))
                        {
                            command.Parameters.Add(ParameterNames.DecodeString(4, 376851672, null), MySqlDbType.Int32).Value = _OriginalSecurityID;
                            command.Parameters.Add(ParameterNames.DecodeString(8, 376851577, null), MySqlDbType.Int32).Value = BrokerEditForm.ComputeKey(1020, 959);
                            command.ExecuteNonQuery();
                        }

                        using (MySqlCommand command = new MySqlCommand(SymbolManager2.Properties.Resources.DecodeString(2042843664, null, 8), ConnectionHolder.Connection))
                        {
                            command.Parameters.Add(ParameterNames.DecodeString(5, 376851673, null), MySqlDbType.Int32).Value = _OriginalSecurityID;
                            command.Parameters.Add(ParameterNames.DecodeString(2, 376851571, null), MySqlDbType.Int32).Value = UserInfo.SymbolManagerID;
                            command.Parameters.Add(FormLegend.DecodeString(8, 9L, null, 539264538), MySqlDbType.Int32).Value = selectedValue;
                            command.ExecuteNonQuery();
                        }

                        transaction.Commit();
                        replaced = true;
                    }
                    catch (Exception ex2)
                    {
                        transaction.Rollback();
                        zalneBex.Logger.SymbolManager.Error(ex2);
                        beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorTitle(), string.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorFormat(), ex2.ExtendedMessage(-1)), true, null);
                    }
                }

                // On failure the form stays open so the user can retry or cancel.
                if (!replaced)
                {
                    return;
                }
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Insert a new record
        /// </summary>
        private void InsertRecord()
        {
            // Called only from CmdSave inside its open transaction, so the insert is undone if
            // WriteLog or the commit fails.
            using (MySqlCommand command = new MySqlCommand(FormLegend.DecodeString(4, 9L, null, 539264755), ConnectionHolder.Connection))
            {
                command.Parameters.Add(ParameterNames.DecodeString(7, 376851574, null), MySqlDbType.Int32).Value = BrokerEditForm.ComputeKey(659, 720);
                command.Parameters.Add(ParameterNames.DecodeString(7, 376851675, null), MySqlDbType.Int32).Value = _OriginalSecurityID;
                command.Parameters.Add(FrmDataLogin.DecodeString(1857193022, 14, typeof(ContractEditForm), 5), MySqlDbType.String).Value = txtCurrencyCode.Text;
                command.Parameters.Add(FormLegend.DecodeString(6, 10L, null, 539264532), MySqlDbType.Int32).Value = ComboItemHelper.GetSelectedValue(Currencies);
                command.ExecuteNonQuery();
                // LastInsertedId is a long and is cast to int; CmdSave passes this id to
                // AddSecurityEntry after the commit.
                _RecordID = (int)command.LastInsertedId;
            }
        }

        /// <summary>
        /// Update the existing record
        /// </summary>
        private void UpdateRecord()
        {
            // Updates the row identified by _RecordID with the current text and the current combo
            // selection, whether or not either changed.
            using (MySqlCommand command = new MySqlCommand(SymbolManager2.Properties.Resources.DecodeString(2042843789, null, 0), ConnectionHolder.Connection))
            {
                command.Parameters.Add(FrmDataLogin.DecodeString(1857193025, 9, typeof(SymbolManager2.Forms.FrmConnectDataFeed.FeedEntry), 0), MySqlDbType.Int32).Value = _RecordID;
                command.Parameters.Add(FrmDataLogin.DecodeString(1857193016, 7, typeof(ComboItemHelper), 3), MySqlDbType.String).Value = txtCurrencyCode.Text;
                command.Parameters.Add(FormLegend.DecodeString(5, 7L, null, 539264535), MySqlDbType.Int32).Value = ComboItemHelper.GetSelectedValue(Currencies);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Write the change to the log table
        /// </summary>
        private void WriteLog()
        {
            using (MySqlCommand command = new MySqlCommand(BrokerCostForm.DecodeString(7, 9L, 1351609082), ConnectionHolder.Connection))
            {
                command.Parameters.Add(BrokerCostForm.DecodeString(5, 11L, 1351608835), MySqlDbType.String).Value = FrmDataLogin.DecodeString(1857193144, 5, typeof(BrokerEntryForm), 7);
                command.Parameters.Add(SymbolManager2.Properties.Resources.DecodeString(2042843698, null, 0), MySqlDbType.String).Value = ColumnMappingWizard.DecodeString(7, null, 1188771472);
                command.Parameters.Add(FormLegend.DecodeString(4, 1L, null, 539264665), MySqlDbType.Int32).Value = _OriginalSecurityID;
                // The timestamp is taken with DateTime.UtcNow, so logged times are UTC whatever
                // the local clock says.
                command.Parameters.Add(FormLegend.DecodeString(1, 14L, null, 539264654), MySqlDbType.DateTime).Value = DateTime.UtcNow;
                command.ExecuteNonQuery();
            }
        }
        #endregion

        #region static workers

        /// <summary>
        /// Returns false for an id below 1, a closed connection, a failed command or zero affected
        /// rows; exceptions are logged but not shown to the user.
        /// </summary>
        public static bool TryPersist(int id)
        {
            if (id < 1)
            {
                return false;
            }
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
            {
                return false;
            }

            string query;
            MySqlParameter userParameter = null;
            bool committed = false;
            int affected = 0;
            // Administrators run one query with only the id parameter; everyone else runs another
            // query that also gets an Int32 parameter holding a computed value.
            if (FormWizardCommissioni.IsAdministrator(859, 890))
            {
                query = FrmDataLogin.DecodeString(1857193112, 1, typeof(RecordLoader.ArchivedRecord), 0);
            }
            else
            {
                query = FrmDataLogin.DecodeString(1857193340, id, typeof(BrokerEntryForm.OptionChainCompletion), 5);
                userParameter = new MySqlParameter(ParameterNames.DecodeString(0, 376851569, null), MySqlDbType.Int32);
                userParameter.Value = BrokerEditForm.ComputeKey(772, 839);
            }

            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand(query, ConnectionHolder.Connection))
                    {
                        command.Parameters.Add(FrmDataLogin.DecodeString(1857193025, 15, typeof(global::App.GridEditing.AppSettings.FixedCategories), 0), MySqlDbType.Int32).Value = id;
                        // The extra parameter exists only in the non-administrator branch, so the
                        // administrator query receives just the id.
                        if (userParameter != null)
                        {
                            command.Parameters.Add(userParameter);
                        }
                        // The affected-row count is kept so the result can tell "ran but matched
                        // nothing" apart from success.
                        affected = command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    committed = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }

            if (!committed)
            {
                return false;
            }
            // Example: a committed command that matched no rows returns false, the same as a
            // rollback.
            return affected > 0;
        }

        public static bool TrySaveWithId(int id, int userId = -1)
        {
            if (id < 1)
            {
                return false;
            }
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
            {
                return false;
            }
            // Non-administrators are rejected before any database work, so this never opens a
            // transaction for them.
            if (!FormWizardCommissioni.IsAdministrator(922, 955))
            {
                return false;
            }

            bool committed = false;
            int affected = 0;
            // Example: TrySaveWithId(10) uses the computed ComputeKey value as the owner, while
            // TrySaveWithId(10, 5) uses 5; any userId below 1 falls back to the computed value.
            int owner = userId >= 1 ? userId : BrokerEditForm.ComputeKey(475, 408);
            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand(FormLegend.DecodeString(8, 0L, null, 539264836), ConnectionHolder.Connection))
                    {
                        command.Parameters.Add(FrmDataLogin.DecodeString(1857193026, id, typeof(BrokerGridPanel.ColumnEntryHolder), 3), MySqlDbType.Int32).Value = id;
                        command.Parameters.Add(ParameterNames.DecodeString(2, 376851571, null), MySqlDbType.Int32).Value = owner;
                        affected = command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    committed = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }

            if (!committed)
            {
                return false;
            }
            // As in TryPersist, a committed command that changed no rows still returns false.
            return affected > 0;
        }
        #endregion
    }
}
