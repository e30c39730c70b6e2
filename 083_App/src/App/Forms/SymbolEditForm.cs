/*
 * Shows a dialog that creates or edits one contract record tied to a security, using the shared
 * MySQL connection in ConnectionHolder.cn. The constructor fills the broker-costs combo, loads the
 * stored values through LoadData, applies the read-only setting and then hooks change handlers, so
 * loading does not count as an edit. OK takes one of two paths: in edit mode it writes the
 * contract and an update entry in one POTransaction and then runs the follow-up export and reload
 * calls; in read-only mode it only rewrites the broker-costs choice, and only when it changed.
 * Static helpers delete a record, check its owner or set an owner value by id, without needing an
 * open form.
 */
namespace App.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using calneVo;
    using zalneBex;
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using MySql.Data.MySqlClient;
    using SymbolManagerConnector;

    internal sealed class SymbolEditForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Key of the contract row; -1 or below means a new record. InsertContract replaces it with
        /// the generated key, and btnOK_Click puts the old value back if the save rolls back.
        /// </summary>
        private int _ID;
        /// <summary>
        /// Key of the security that owns the contract; the loads, the saves and the historical-data
        /// lookup are all keyed by it.
        /// </summary>
        private int _SecurityID;
        /// <summary>
        /// Chooses the OK path: false writes the contract fields, true only updates the
        /// broker-costs choice.
        /// </summary>
        private bool _ReadOnly;
        /// <summary>
        /// Broker-costs id as loaded, kept so read-only OK can skip the write when the combo still
        /// shows the same value.
        /// </summary>
        private int _BrokerCostsID;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Exposes the contract key; after a successful OK on a new record it holds the key
        /// InsertContract read back.
        /// </summary>
        public int RecordId
        {
            get { return this._ID; }
        }

        /// <summary>
        /// Builds the dialog for contract id (below 1 for a new one) under securityID, with caption
        /// shown in the title label. readOnly locks the contract fields, though the broker-costs
        /// combo stays editable.
        /// </summary>
        public SymbolEditForm(int id, int securityID, string caption, bool readOnly)
        {
            // Placeholder values until the arguments are stored below, after InitializeComponent
            // has built the controls.
            this._ID = -1;
            this._SecurityID = -1;
            this._BrokerCostsID = -1;
            this.InitializeComponent();
            base.Icon = new System.Drawing.Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(7L, 224314724, caption, 0), DataFeedForm2.DecodeText(2, 1071696216, 5)));

            this.lblTitle.Text = caption;
            this._ID = id;
            this._SecurityID = securityID;

            // Blank defaults with multiplier 1; these stay on screen when LoadData returns early
            // for a new record or a closed connection.
            this.txtSymbol.Text = string.Empty;
            this.txtExchange.Text = string.Empty;
            this.txtPrimaryExchange.Text = string.Empty;
            this.txtExpiry.Text = string.Empty;
            this.numMultiplier.Value = 1d;
            this.txtLocalSymbol.Text = string.Empty;
            this.txtStrike.Text = string.Empty;

            // The combo must be filled before LoadData, because LoadData selects its item by value
            // and finds nothing in an empty list.
            SymbolComboHelper.FillSymbolCombo(this.cmbBrokerCosts);
            this.LoadData();

            // Expiry and multiplier are only disabled here, never re-enabled, because LoadData may
            // already have disabled them for the security type and a read-only false must not undo
            // that.
            this._ReadOnly = readOnly;
            this.txtSymbol.Enabled = !readOnly;
            this.txtExchange.Enabled = !readOnly;
            this.txtPrimaryExchange.Enabled = !readOnly;
            if (readOnly)
                this.txtExpiry.Enabled = false;
            if (readOnly)
                this.numMultiplier.Enabled = false;
            this.txtLocalSymbol.Enabled = !readOnly;
            this.txtStrike.Enabled = !readOnly;

            PositionEditForm.ConfigureControl<Control>(this.btnLookup, SymbolManager2.Resources.Forms.FormLegend.Ⴓ('\u0257', 588), 864, '\u0352');

            // Collapses the row of each optional field to height 0 when the control's Visible is
            // false, otherwise gives it 26 pixels, so hidden fields leave no gap.
            this.beeTableLayoutPanel1.RowStyles[this.beeTableLayoutPanel1.GetRow(this.txtLocalSymbol)].Height = this.txtLocalSymbol.Visible ? 26f : 0f;
            this.beeTableLayoutPanel1.RowStyles[this.beeTableLayoutPanel1.GetRow(this.txtStrike)].Height = this.txtStrike.Visible ? 26f : 0f;

            // Handlers are attached only after LoadData, so filling the fields from the database
            // does not fire Field_Changed and disable the historical-data button.
            this.txtSymbol.TextChanged += new EventHandler(this.Field_Changed);
            this.txtExchange.TextChanged += new EventHandler(this.Field_Changed);
            this.txtPrimaryExchange.TextChanged += new EventHandler(this.Field_Changed);
            this.txtExpiry.TextChanged += new EventHandler(this.Field_Changed);
            this.numMultiplier.ValueChanged += new EventHandler(this.Field_Changed);
            this.txtLocalSymbol.TextChanged += new EventHandler(this.Field_Changed);
            this.txtStrike.TextChanged += new EventHandler(this.Field_Changed);
            this.cmbBrokerCosts.SelectedIndexChanged += new EventHandler(this.Field_Changed);

            // Historical data needs a saved contract, so the button starts enabled only for an id
            // of 1 or more.
            this.btnHistoricalData.Enabled = this._ID >= 1;
        }

        /// <summary>
        /// Reads three result sets in turn: the broker-costs id for the security, the security
        /// type, then the contract row itself, and copies them into the controls. Each reader is
        /// closed before the next command runs, since a MySQL connection allows one open reader at
        /// a time.
        /// </summary>
        private void LoadData()
        {
            // New records and a missing or closed connection keep the constructor's blank
            // defaults.
            if (this._ID < 1 || ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
                return;

            // Reset so that an empty first result is seen as -1 and the contract row's own value
            // in column 10 is used instead.
            this._BrokerCostsID = -1;

            using (MySqlCommand command = new MySqlCommand(StringLookup.ႭႠ(961374091, null, 5, 12L), ConnectionHolder.cn))
            {
                // Filters by the security key and by a second value from DataGridForm.ComputeCode.
                command.Parameters.Add(new MySqlParameter(StringLookup.ႭႠ(961373797, null, 5, 11L), MySqlDbType.Int32)
                {
                    Value = this._SecurityID,
                });

                command.Parameters.Add(new MySqlParameter(StringLookup.ႭႠ(961373806, null, 7, 7L), MySqlDbType.Int32)
                {
                    Value = DataGridForm.ComputeCode('\u0219', 628),
                });

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                        this._BrokerCostsID = reader.GetInt32(0);
                    reader.Close();
                }
            }

            // Stays empty if the security query returns no row; the editable check below then
            // compares against the empty string.
            string securityType = string.Empty;

            using (MySqlCommand command = new MySqlCommand(DataFeedForm2.DecodeText(26, 1071696013, 8), ConnectionHolder.cn))
            {
                command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564188, 7, 1L, '\u0001'), MySqlDbType.Int32)
                {
                    Value = this._SecurityID,
                });

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                        securityType = reader.GetString(0);
                    reader.Close();
                }
            }

            using (MySqlCommand command = new MySqlCommand(DataFeedForm.LookupText(14L, 2, 851694381), ConnectionHolder.cn))
            {
                command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564179, 8, 9L, 'e'), MySqlDbType.Int32)
                {
                    Value = this._ID,
                });

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Column 3 (symbol) is read without a DBNull check, so a null symbol makes
                        // GetString throw; columns 4 to 6, 8 and 9 are optional and leave the
                        // blank defaults when null.
                        this.txtSymbol.Text = reader.GetString(3);

                        if (!reader.IsDBNull(4))
                            this.txtExchange.Text = reader.GetString(4);

                        if (!reader.IsDBNull(5))
                            this.txtPrimaryExchange.Text = reader.GetString(5);

                        if (!reader.IsDBNull(6))
                            this.txtExpiry.Text = reader.GetString(6);

                        // Multiplier in column 7 is also read without a null check and replaces
                        // the default of 1.
                        this.numMultiplier.Value = reader.GetDouble(7);

                        if (!reader.IsDBNull(8))
                            this.txtLocalSymbol.Text = reader.GetString(8);

                        // Strike is formatted with InvariantCulture, so its decimal separator is
                        // '.' whatever the user's locale.
                        if (!reader.IsDBNull(9))
                            this.txtStrike.Text = reader.GetDouble(9).ToString(DataFeedForm.LookupText(0L, 1, 851694414), CultureInfo.InvariantCulture);

                        // Fallback only: a broker-costs id from the first query wins over column
                        // 10 of the contract row.
                        if (this._BrokerCostsID < 0)
                            this._BrokerCostsID = reader.GetInt32(10);

                        // Selects the combo item whose value matches; this is why FillSymbolCombo
                        // must run first.
                        SymbolComboHelper.SelectItemByValue(this.cmbBrokerCosts, this._BrokerCostsID);
                    }
                    reader.Close();
                }
            }

            // Expiry and multiplier, with their labels, are disabled when the security type equals
            // the looked-up string and enabled otherwise.
            bool editable = securityType != SymbolManager2.Resources.Forms.OptionsPanel.LookupText(15L, 224314973, null, 1);
            this.txtExpiry.Enabled = editable;
            this.numMultiplier.Enabled = editable;
            this.lblExpiry.Enabled = editable;
            this.lblMultiplier.Enabled = editable;
        }

        /// <summary>
        /// Saves and closes with DialogResult.OK on success; on a validation failure, a failed
        /// write or a broker-costs value below 1 it returns and leaves the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing can be saved without an owning security and an open connection.
            if (this._SecurityID < 1 || ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
                return;

            if (!this._ReadOnly)
            {
                // Symbol is the only required field; focus moves there so the user can fill it.
                if (string.IsNullOrEmpty(this.txtSymbol.Text))
                {
                    this.txtSymbol.Focus();
                    return;
                }

                // Optional fields left blank become null rather than empty strings before they go
                // to the command parameters.
                string exchange = null;
                string primaryExchange = null;
                string expiry = null;
                string localSymbol = null;
                object strike = null;

                if (!string.IsNullOrEmpty(this.txtExchange.Text))
                    exchange = this.txtExchange.Text;

                if (!string.IsNullOrEmpty(this.txtPrimaryExchange.Text))
                    primaryExchange = this.txtPrimaryExchange.Text;

                if (!string.IsNullOrEmpty(this.txtExpiry.Text))
                    expiry = this.txtExpiry.Text;

                if (!string.IsNullOrEmpty(this.txtLocalSymbol.Text))
                    localSymbol = this.txtLocalSymbol.Text;

                double strikeValue;
                // Text that does not parse leaves strike null with no message. NumberStyles.Any
                // accepts signs, thousands separators and currency symbols as defined by the
                // culture returned.
                if (!string.IsNullOrEmpty(this.txtStrike.Text) && double.TryParse(this.txtStrike.Text, NumberStyles.Any, DataGridForm.GetCulture(911, 989), out strikeValue))
                    strike = strikeValue;

                bool saved = false;
                // Kept so a rollback can undo the key InsertContract set, and so the post-save
                // step can tell whether the record was new.
                int originalID = this._ID;

                using (POTransaction transaction = new POTransaction(ConnectionHolder.cn))
                {
                    try
                    {
                        if (this._ID < 1)
                        {
                            // InsertContract sets _ID from the generated key, which
                            // AddSecurityEntry uses after the commit.
                            this.InsertContract(exchange, primaryExchange, expiry, localSymbol, strike);
                        }
                        else
                        {
                            this.UpdateContract(exchange, primaryExchange, expiry, localSymbol, strike);
                        }

                        // The update entry is written inside the same transaction, so it commits
                        // or rolls back together with the contract change.
                        this.RegisterUpdate();
                        transaction.Commit();
                        saved = true;
                    }
                    catch (Exception ex)
                    {
                        // Restoring _ID matters because InsertContract already stored the new key;
                        // without it a second OK would take the update path for a row that no
                        // longer exists.
                        transaction.Rollback();
                        this._ID = originalID;
                        Logger.SymbolManager.Error(ex);
                        // Error is logged and shown to the user; saved stays false, so the dialog
                        // stays open for another try.
                        beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ႼႭ(), string.Format(SymbolManager2.Resources.NewSecurities.Common.ႥႷ(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, (IWin32Window)null);
                    }
                }

                if (!saved)
                    return;

                // A new contract also gets a broker grid entry; it runs after the commit because
                // it needs the key from InsertContract.
                if (originalID < 1)
                    BrokerGridPanel.AddSecurityEntry(BrokerGridPanel.BrokersColumns.IbBroker, this._SecurityID, this._ID);
                // Follow-up calls run after both the insert and the update paths, outside the
                // transaction, so they see the committed data.
                OptionChainForm2.ExportSymbolFiles(this._SecurityID, true);
                ContractEditorForm.ReloadSymbols(this._SecurityID, true);

                base.DialogResult = DialogResult.OK;
                base.Close();
                return;
            }

            // Read-only path: a selection below 1 is treated as nothing chosen and neither saves
            // nor closes.
            int brokerCostsID = SymbolComboHelper.GetSelectedValue(this.cmbBrokerCosts);
            if (brokerCostsID < 1)
                return;

            // When the combo still matches the loaded value, the dialog closes with OK without
            // writing anything.
            if (brokerCostsID != this._BrokerCostsID)
            {
                bool saved = false;

                using (POTransaction transaction = new POTransaction(ConnectionHolder.cn))
                {
                    try
                    {
                        // First command takes the security key and a value from
                        // DataGridForm.ComputeCode.
                        using (MySqlCommand command = new MySqlCommand(DataFeedForm2.DecodeText(8, 1071696676, 3), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(new MySqlParameter(StringLookup.ႭႠ(961373798, null, 6, 14L), MySqlDbType.Int32)
                            {
                                Value = this._SecurityID,
                            });

                            command.Parameters.Add(new MySqlParameter(StringLookup.ႭႠ(961373805, null, 4, 7L), MySqlDbType.Int32)
                            {
                                Value = DataGridForm.ComputeCode('\u020B', 614),
                            });

                            command.ExecuteNonQuery();
                        }

                        // Second command takes the security key, the current user's
                        // SymbolManagerID and the chosen broker-costs id; both commands share one
                        // transaction.
                        using (MySqlCommand command = new MySqlCommand(SymbolComboHelper.DecryptString(1814564292, 5, 13L, '\u00AA'), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(new MySqlParameter(StringLookup.ႭႠ(961373792, null, 0, 11L), MySqlDbType.Int32)
                            {
                                Value = this._SecurityID,
                            });

                            command.Parameters.Add(new MySqlParameter(StringLookup.ႭႠ(961373807, null, 6, 9L), MySqlDbType.Int32)
                            {
                                Value = UserInfo.SymbolManagerID,
                            });

                            command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564191, 2, 3L, '\n'), MySqlDbType.Int32)
                            {
                                Value = brokerCostsID,
                            });

                            command.ExecuteNonQuery();
                        }

                        transaction.Commit();
                        saved = true;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        Logger.SymbolManager.Error(ex);
                        beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ႼႭ(), string.Format(SymbolManager2.Resources.NewSecurities.Common.ႥႷ(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, (IWin32Window)null);
                    }
                }

                if (!saved)
                    return;
            }

            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Runs one command with the security key, the field values, the multiplier, the strike and
        /// the selected broker costs, then stores the generated key in _ID. It is only called from
        /// btnOK_Click, inside its POTransaction, and null arguments come from blank fields.
        /// </summary>
        private void InsertContract(string exchange, string primaryExchange, string expiry, string localSymbol, object strike)
        {
            using (MySqlCommand command = new MySqlCommand(DataFeedForm2.DecodeText(20, 1071696880, 6), ConnectionHolder.cn))
            {
                // First parameter comes from DataGridForm.ComputeCode rather than from a control.
                command.Parameters.Add(new MySqlParameter(StringLookup.ႭႠ(961373801, null, 0, 10L), MySqlDbType.Int32)
                {
                    Value = DataGridForm.ComputeCode('\u00EA', 135),
                });

                command.Parameters.Add(new MySqlParameter(StringLookup.ႭႠ(961373795, null, 3, 7L), MySqlDbType.Int32)
                {
                    Value = this._SecurityID,
                });

                command.Parameters.Add(new MySqlParameter(DataFeedForm.LookupText(15L, 5, 851693945), MySqlDbType.String)
                {
                    Value = this.txtSymbol.Text,
                });

                command.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(18, 1071696590, 5), MySqlDbType.String)
                {
                    Value = exchange,
                });

                command.Parameters.Add(new MySqlParameter(DataFeedForm.LookupText(7L, 6, 851694406), MySqlDbType.String)
                {
                    Value = primaryExchange,
                });

                command.Parameters.Add(new MySqlParameter(StringLookup.ႭႠ(961373230, null, 1, 10L), MySqlDbType.String)
                {
                    Value = expiry,
                });

                command.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(12, 1071696599, 8), MySqlDbType.Double)
                {
                    Value = this.numMultiplier.Value,
                });

                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(9L, 224314970, null, 0), MySqlDbType.String)
                {
                    Value = localSymbol,
                });

                command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814563921, 5, 6L, '\u001E'), MySqlDbType.Double)
                {
                    Value = strike,
                });

                command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564187, 6, 4L, 'S'), MySqlDbType.Int32)
                {
                    Value = SymbolComboHelper.GetSelectedValue(this.cmbBrokerCosts),
                });

                command.ExecuteNonQuery();

                // LastInsertedId is a long; the cast to int assumes the key fits in 32 bits.
                this._ID = (int)command.LastInsertedId;
            }
        }

        /// <summary>
        /// Writes the same field values as InsertContract to the row keyed by _ID; the affected row
        /// count is not checked, so a missing row changes nothing and raises no error.
        /// </summary>
        private void UpdateContract(string exchange, string primaryExchange, string expiry, string localSymbol, object strike)
        {
            using (MySqlCommand command = new MySqlCommand(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(2L, 224314923, null, 8), ConnectionHolder.cn))
            {
                command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564186, 1, 12L, '`'), MySqlDbType.Int32)
                {
                    Value = this._ID,
                });

                command.Parameters.Add(new MySqlParameter(DataFeedForm.LookupText(10L, 2, 851693950), MySqlDbType.String)
                {
                    Value = this.txtSymbol.Text,
                });

                command.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(23, 1071696589, 6), MySqlDbType.String)
                {
                    Value = exchange,
                });

                command.Parameters.Add(new MySqlParameter(DataFeedForm.LookupText(10L, 5, 851694405), MySqlDbType.String)
                {
                    Value = primaryExchange,
                });

                command.Parameters.Add(new MySqlParameter(StringLookup.ႭႠ(961373227, null, 4, 15L), MySqlDbType.String)
                {
                    Value = expiry,
                });

                command.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(20, 1071696603, 4), MySqlDbType.Double)
                {
                    Value = this.numMultiplier.Value,
                });

                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(10L, 224314962, null, 8), MySqlDbType.String)
                {
                    Value = localSymbol,
                });

                command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814563922, 6, 4L, '\u00E4'), MySqlDbType.Double)
                {
                    Value = strike,
                });

                command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564187, 6, 1L, '\u00A8'), MySqlDbType.Int32)
                {
                    Value = SymbolComboHelper.GetSelectedValue(this.cmbBrokerCosts),
                });

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds an entry made of two fixed strings, the security key and the current UTC time;
        /// btnOK_Click calls it after the insert or update, inside the same transaction.
        /// </summary>
        private void RegisterUpdate()
        {
            using (MySqlCommand command = new MySqlCommand(StringLookup.ႭႠ(961373839, null, 8, 2L), ConnectionHolder.cn))
            {
                command.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(20, 1071696303, 2), MySqlDbType.String)
                {
                    Value = DataFeedForm.LookupText(9L, 8, 851694436),
                });

                command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564165, 7, 14L, '\u000F'), MySqlDbType.String)
                {
                    Value = StringDecoder.ႣႣ('\u00C3', 11, 1455498661, 3),
                });

                command.Parameters.Add(new MySqlParameter(DataFeedForm.LookupText(5L, 1, 851693980), MySqlDbType.Int32)
                {
                    Value = this._SecurityID,
                });

                command.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(18, 1071696292, 7), MySqlDbType.DateTime)
                {
                    Value = DateTime.UtcNow,
                });

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Both ',' and '.' are replaced by the first character of that culture's decimal
        /// separator, so either key types the same separator; with the invariant culture both
        /// become '.'.
        /// </summary>
        private void txtStrike_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case ',':
                case '.': { e.KeyChar = DataGridForm.GetCulture(534, 580).NumberFormat.NumberDecimalSeparator[0]; break; }
            }
        }

        /// <summary>
        /// Runs one command for the given id in its own POTransaction and returns true only if it
        /// committed and touched at least one row. Failures are logged and return false with no
        /// message, as do an id below 1 and a closed connection.
        /// </summary>
        public static bool DeleteRecord(int id)
        {
            if (id < 1 || ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
                return false;

            string query;
            MySqlParameter ownerParameter = null;
            bool deleted = false;
            int affected = 0;

            // The FormLegend.Ⴓ result picks the query; on the false branch an extra parameter from
            // DataGridForm.ComputeCode is added to the command.
            if (SymbolManager2.Resources.Forms.FormLegend.Ⴓ('\u0182', 409))
            {
                query = DataFeedForm2.DecodeText(28, 1071696594, 3);
            }
            else
            {
                query = StringLookup.ႭႠ(961373214, null, 0, 12L);
                ownerParameter = new MySqlParameter(StringLookup.ႭႠ(961373804, null, 5, 0L), MySqlDbType.Int32)
                {
                    Value = DataGridForm.ComputeCode('\u021C', 625),
                };
            }

            using (POTransaction transaction = new POTransaction(ConnectionHolder.cn))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand(query, ConnectionHolder.cn))
                    {
                        command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564184, 3, 7L, '\u0093'), MySqlDbType.Int32)
                        {
                            Value = id,
                        });

                        if (ownerParameter != null)
                            command.Parameters.Add(ownerParameter);

                        affected = command.ExecuteNonQuery();
                    }

                    transaction.Commit();
                    deleted = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }

            if (!deleted)
                return false;

            // A committed command that matched no row still returns false; for example, a second
            // delete of the same id returns false.
            return affected > 0;
        }

        /// <summary>
        /// Returns true for an id below 1 and when FormLegend.Ⴓ returns true; otherwise it compares
        /// column 0 of the record's row with UserInfo.SymbolManagerID. A closed connection returns
        /// false.
        /// </summary>
        public static bool IsOwnedByCurrentUser(int id)
        {
            if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
                return false;

            if (id < 1)
                return true;

            if (SymbolManager2.Resources.Forms.FormLegend.Ⴓ('\u03CE', 981))
                return true;

            // Stays -1 when no row is found, so the result is false unless SymbolManagerID is
            // itself -1.
            int ownerID = -1;

            using (MySqlCommand command = new MySqlCommand(StringLookup.ႭႠ(961373286, null, 8, 11L), ConnectionHolder.cn))
            {
                command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564189, 6, 6L, 'm'), MySqlDbType.Int32)
                {
                    Value = id,
                });

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                        ownerID = reader.GetInt32(0);
                    reader.Close();
                }
            }

            return ownerID == UserInfo.SymbolManagerID;
        }

        /// <summary>
        /// Needs an id of 1 or more, an open connection and a true FormLegend.Ⴓ result, then writes
        /// one value for the id in a POTransaction. Returns true only when at least one row
        /// changed.
        /// </summary>
        public static bool UpdateRecordValue(int id, int ownerID = -1)
        {
            if (id < 1 || ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
                return false;

            if (!SymbolManager2.Resources.Forms.FormLegend.Ⴓ('\u01F4', 495))
                return false;

            bool updated = false;
            int affected = 0;
            // An explicit ownerID of 1 or more is used as given; the default of -1 (or any value
            // below 1) falls back to DataGridForm.ComputeCode. For example, ownerID 5 writes 5.
            int value = ownerID >= 1 ? ownerID : DataGridForm.ComputeCode('\u01A9', 452);

            using (POTransaction transaction = new POTransaction(ConnectionHolder.cn))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand(StringDecoder.ႣႣ('\u009C', 8, 1455498400, 3), ConnectionHolder.cn))
                    {
                        command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564186, 1, 10L, '\u0016'), MySqlDbType.Int32)
                        {
                            Value = id,
                        });

                        command.Parameters.Add(new MySqlParameter(StringLookup.ႭႠ(961373804, null, 5, 10L), MySqlDbType.Int32)
                        {
                            Value = value,
                        });

                        affected = command.ExecuteNonQuery();
                    }

                    transaction.Commit();
                    updated = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }

            if (!updated)
                return false;

            return affected > 0;
        }

        /// <summary>
        /// Any edit disables historical data, since that dialog is built from the on-screen values
        /// and they would no longer match the saved row.
        /// </summary>
        private void Field_Changed(object sender, EventArgs e)
        {
            this.btnHistoricalData.Enabled = false;
        }

        /// <summary>
        /// Builds a DataFeed.SymbolSelection from the current field values plus the security's
        /// stored details, then shows the historical-data dialog for it. The security row is read
        /// first because its category and currency ids drive the two lookups that follow.
        /// </summary>
        private void btnHistoricalData_Click(object sender, EventArgs e)
        {
            if (this._SecurityID < 1 || ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
                return;

            DataFeed.SymbolSelection selection = new DataFeed.SymbolSelection() { DataFeed = DataFeedForm.LookupText(14L, 0, 851694444) };
            selection.Symbol = this.txtSymbol.Text;
            selection.Exchange = this.txtExchange.Text;
            selection.PrimaryExchange = this.txtPrimaryExchange.Text;
            selection.strExpiry = this.txtExpiry.Text;
            // Multiplier is turned into text with InvariantCulture so its format does not depend
            // on the user's locale.
            selection.Multiplier = this.numMultiplier.Value.ToString(DataFeedForm.LookupText(9L, 5, 851694410), CultureInfo.InvariantCulture);
            selection.BrokerCostsID = SymbolComboHelper.GetSelectedValue(this.cmbBrokerCosts);

            using (MySqlCommand command = new MySqlCommand(DataFeedForm2.DecodeText(6, 1071696561, 1), ConnectionHolder.cn))
            {
                command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564189, 6, 7L, '\u0097'), MySqlDbType.Int32)
                {
                    Value = this._SecurityID,
                });

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Columns 2 to 11 are each optional; a null column leaves that selection
                        // property untouched. Column 2 is passed to DataManagerExt.Ⴈ together with
                        // the selection.
                        if (!reader.IsDBNull(2))
                            SymbolManager2.DataManagerExt.Ⴈ<DataFeed.SymbolSelection, string>(selection, reader.GetString(2), 321, 326);

                        if (!reader.IsDBNull(3))
                            selection.ISIN = reader.GetString(3);

                        if (!reader.IsDBNull(4))
                            selection.Expiry = reader.GetDateTime(4);

                        if (!reader.IsDBNull(5))
                            selection.PointValue = reader.GetDouble(5);

                        if (!reader.IsDBNull(6))
                            selection.LotSize = reader.GetDouble(6);

                        // Only one market id is stored, so the list holds a single element.
                        if (!reader.IsDBNull(7))
                            selection.MarketIDs = new List<int>() { reader.GetInt32(7) };

                        if (!reader.IsDBNull(8))
                            selection.CategoryID = reader.GetInt32(8);

                        if (!reader.IsDBNull(9))
                            selection.SectorID = reader.GetInt32(9);

                        if (!reader.IsDBNull(10))
                            selection.CurrencyID = reader.GetInt32(10);

                        if (!reader.IsDBNull(11))
                            selection.TickID = reader.GetInt32(11);
                    }
                    reader.Close();
                }
            }

            // Category lookup runs only when CategoryID is positive; column 3 of that row becomes
            // SecurityType.
            if (selection.CategoryID > 0)
            {
                using (MySqlCommand command = new MySqlCommand(DataFeedForm2.DecodeText(4, 1071697263, 7), ConnectionHolder.cn))
                {
                    command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564179, 8, 0L, '\u00A6'), MySqlDbType.Int32)
                    {
                        Value = selection.CategoryID,
                    });

                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            if (!reader.IsDBNull(3))
                                selection.SecurityType = reader.GetString(3);
                        }
                        reader.Close();
                    }
                }
            }

            // Currency lookup runs only when CurrencyID is positive; columns 2 and 3 give the
            // currency text and symbol.
            if (selection.CurrencyID > 0)
            {
                using (MySqlCommand command = new MySqlCommand(SymbolComboHelper.DecryptString(1814563904, 2, 1L, '\u00F1'), ConnectionHolder.cn))
                {
                    command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564188, 7, 13L, '\u0012'), MySqlDbType.Int32)
                    {
                        Value = selection.CurrencyID,
                    });

                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            if (!reader.IsDBNull(2))
                                selection.Currency = reader.GetString(2);

                            if (!reader.IsDBNull(3))
                                selection.CurrencySymbol = reader.GetString(3);
                        }
                        reader.Close();
                    }
                }
            }

            // The dialog is modal, and the using block disposes it when it closes.
            using (IB.frmEditHistoricalData form = new IB.frmEditHistoricalData(selection))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the contract-id lookup for the trimmed, upper-cased symbol; an empty symbol only
        /// moves focus to its box.
        /// </summary>
        private void btnLookup_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtSymbol.Text))
            {
                this.txtSymbol.Focus();
                return;
            }

            DateTime time;
            DateTime? maturityDateExpiry = null;

            // Expiry is passed only when it matches the looked-up exact format under
            // InvariantCulture; any other text sends null instead of failing.
            if (!string.IsNullOrEmpty(this.txtExpiry.Text)
                && DateTime.TryParseExact(this.txtExpiry.Text, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(14L, 224313664, null, 0), CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                maturityDateExpiry = time;
            }

            new SymbolManager2.Editors.FormIBContractID(this.txtSymbol.Text.Trim().ToUpper(), maturityDateExpiry).ShowDialog();
        }

        /// <summary>
        /// Disposes the designer container if one was created, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and lays them out in a table: labels in column 1, inputs in column 2
        /// spanning two columns, with broker costs at row 7 between multiplier (6) and local symbol
        /// (8), the historical-data and lookup buttons at rows 10 and 11, and OK and Cancel at row
        /// 13. Only the strike KeyPress and the button clicks are wired here; Cancel closes the
        /// form through its DialogResult with no handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolEditForm));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.beeTableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblSymbol = new System.Windows.Forms.Label();
            this.lblExchange = new System.Windows.Forms.Label();
            this.lblPrimaryExchange = new System.Windows.Forms.Label();
            this.lblExpiry = new System.Windows.Forms.Label();
            this.lblMultiplier = new System.Windows.Forms.Label();
            this.lblLocalSymbol = new System.Windows.Forms.Label();
            this.lblStrike = new System.Windows.Forms.Label();
            this.lblBrokerCosts = new System.Windows.Forms.Label();
            this.txtSymbol = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtExchange = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtPrimaryExchange = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtExpiry = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.numMultiplier = new beeUI.beeDoubleInput();
            this.txtLocalSymbol = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtStrike = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.cmbBrokerCosts = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnHistoricalData = new DevComponents.DotNetBar.ButtonX();
            this.btnLookup = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1.SuspendLayout();
            this.beeTableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)this.numMultiplier).BeginInit();
            this.SuspendLayout();

            this.panelEx1.CanvasColor = Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.beeTableLayoutPanel1);
            this.panelEx1.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelEx1, StringLookup.ႭႠ(961374074, null, 0, 8L));
            this.panelEx1.Name = StringLookup.ႭႠ(961374079, null, 5, 15L);
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;

            resources.ApplyResources(this.beeTableLayoutPanel1, StringLookup.ႭႠ(961374079, null, 1, 15L));
            this.beeTableLayoutPanel1.Controls.Add(this.lblTitle, 1, 1);
            this.beeTableLayoutPanel1.Controls.Add(this.lblSymbol, 1, 2);
            this.beeTableLayoutPanel1.Controls.Add(this.lblExchange, 1, 3);
            this.beeTableLayoutPanel1.Controls.Add(this.lblPrimaryExchange, 1, 4);
            this.beeTableLayoutPanel1.Controls.Add(this.lblExpiry, 1, 5);
            this.beeTableLayoutPanel1.Controls.Add(this.lblMultiplier, 1, 6);
            this.beeTableLayoutPanel1.Controls.Add(this.lblLocalSymbol, 1, 8);
            this.beeTableLayoutPanel1.Controls.Add(this.lblStrike, 1, 9);
            this.beeTableLayoutPanel1.Controls.Add(this.lblBrokerCosts, 1, 7);
            this.beeTableLayoutPanel1.Controls.Add(this.txtSymbol, 2, 2);
            this.beeTableLayoutPanel1.Controls.Add(this.txtExchange, 2, 3);
            this.beeTableLayoutPanel1.Controls.Add(this.txtPrimaryExchange, 2, 4);
            this.beeTableLayoutPanel1.Controls.Add(this.txtExpiry, 2, 5);
            this.beeTableLayoutPanel1.Controls.Add(this.numMultiplier, 2, 6);
            this.beeTableLayoutPanel1.Controls.Add(this.txtLocalSymbol, 2, 8);
            this.beeTableLayoutPanel1.Controls.Add(this.txtStrike, 2, 9);
            this.beeTableLayoutPanel1.Controls.Add(this.cmbBrokerCosts, 2, 7);
            this.beeTableLayoutPanel1.Controls.Add(this.btnOK, 2, 13);
            this.beeTableLayoutPanel1.Controls.Add(this.btnCancel, 3, 13);
            this.beeTableLayoutPanel1.Controls.Add(this.btnHistoricalData, 2, 10);
            this.beeTableLayoutPanel1.Controls.Add(this.btnLookup, 2, 11);
            this.beeTableLayoutPanel1.Name = StringLookup.ႭႠ(961374075, null, 5, 2L);

            resources.ApplyResources(this.lblTitle, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(7L, 224313674, null, 1));
            this.beeTableLayoutPanel1.SetColumnSpan(this.lblTitle, 3);
            this.lblTitle.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(3L, 224313677, null, 6);

            resources.ApplyResources(this.lblSymbol, DataFeedForm2.DecodeText(27, 1071695887, 8));
            this.lblSymbol.Name = DataFeedForm2.DecodeText(15, 1071695887, 8);

            resources.ApplyResources(this.lblExchange, SymbolComboHelper.DecryptString(1814564114, 1, 4L, '\u00CF'));
            this.lblExchange.Name = SymbolComboHelper.DecryptString(1814564119, 4, 1L, '\u00D4');

            resources.ApplyResources(this.lblPrimaryExchange, StringLookup.ႭႠ(961373251, null, 2, 7L));
            this.lblPrimaryExchange.Name = StringLookup.ႭႠ(961373250, null, 3, 15L);

            resources.ApplyResources(this.lblExpiry, SymbolComboHelper.DecryptString(1814563870, 4, 7L, '7'));
            this.lblExpiry.Name = SymbolComboHelper.DecryptString(1814563869, 7, 3L, '\u008F');

            resources.ApplyResources(this.lblMultiplier, StringLookup.ႭႠ(961373249, null, 5, 3L));
            this.lblMultiplier.Name = StringLookup.ႭႠ(961373251, null, 7, 2L);

            resources.ApplyResources(this.lblLocalSymbol, SymbolComboHelper.DecryptString(1814563861, 8, 3L, '\u000B'));
            this.lblLocalSymbol.Name = SymbolComboHelper.DecryptString(1814563866, 7, 13L, 'g');

            resources.ApplyResources(this.lblStrike, StringLookup.ႭႠ(961373369, null, 6, 10L));
            this.lblStrike.Name = StringLookup.ႭႠ(961373373, null, 2, 12L);

            resources.ApplyResources(this.lblBrokerCosts, SymbolComboHelper.DecryptString(1814563862, 6, 7L, '$'));
            this.lblBrokerCosts.Name = SymbolComboHelper.DecryptString(1814563860, 4, 9L, '\u0096');

            this.txtSymbol.BackColor = ColumnGridPanel.ResolveColor('\u038C', '\u03E9');
            this.txtSymbol.Border.Class = DataFeedForm2.DecodeText(17, 1071696311, 2);
            this.txtSymbol.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSymbol.CharacterCasing = CharacterCasing.Upper;
            this.beeTableLayoutPanel1.SetColumnSpan(this.txtSymbol, 2);
            this.txtSymbol.DisabledBackColor = ColumnGridPanel.ResolveColor('\u0177', '\u0112');
            resources.ApplyResources(this.txtSymbol, StringDecoder.ႣႣ('F', 3, 1455498384, 6));
            this.txtSymbol.ForeColor = SymbolOptionsForm.PickColor(804, 815);
            this.txtSymbol.Name = StringDecoder.ႣႣ('\u0094', 3, 1455498391, 1);
            this.txtSymbol.PreventEnterBeep = true;

            this.txtExchange.BackColor = ColumnGridPanel.ResolveColor('\u01DE', '\u01BB');
            this.txtExchange.Border.Class = DataFeedForm2.DecodeText(6, 1071696305, 4);
            this.txtExchange.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtExchange.CharacterCasing = CharacterCasing.Upper;
            this.beeTableLayoutPanel1.SetColumnSpan(this.txtExchange, 2);
            this.txtExchange.DisabledBackColor = ColumnGridPanel.ResolveColor('\u01D8', '\u01BD');
            resources.ApplyResources(this.txtExchange, StringDecoder.ႣႣ('U', 4, 1455498395, 8));
            this.txtExchange.ForeColor = SymbolOptionsForm.PickColor(435, 440);
            this.txtExchange.Name = StringDecoder.ႣႣ('\u008C', 11, 1455498386, 1);
            this.txtExchange.PreventEnterBeep = true;

            this.txtPrimaryExchange.BackColor = ColumnGridPanel.ResolveColor('\u00BE', '\u00DB');
            this.txtPrimaryExchange.Border.Class = DataFeedForm2.DecodeText(25, 1071696309, 0);
            this.txtPrimaryExchange.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtPrimaryExchange.CharacterCasing = CharacterCasing.Upper;
            this.beeTableLayoutPanel1.SetColumnSpan(this.txtPrimaryExchange, 2);
            this.txtPrimaryExchange.DisabledBackColor = ColumnGridPanel.ResolveColor('\u01B8', '\u01DD');
            resources.ApplyResources(this.txtPrimaryExchange, StringDecoder.ႣႣ('\u00F8', 3, 1455498392, 4));
            this.txtPrimaryExchange.ForeColor = SymbolOptionsForm.PickColor(433, 442);
            this.txtPrimaryExchange.Name = StringDecoder.ႣႣ('\u00A8', 11, 1455498388, 8);
            this.txtPrimaryExchange.PreventEnterBeep = true;

            this.txtExpiry.BackColor = ColumnGridPanel.ResolveColor('\u00D7', '\u00B2');
            this.txtExpiry.Border.Class = DataFeedForm2.DecodeText(20, 1071696309, 0);
            this.txtExpiry.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.beeTableLayoutPanel1.SetColumnSpan(this.txtExpiry, 2);
            this.txtExpiry.DisabledBackColor = ColumnGridPanel.ResolveColor('\u03E6', '\u0383');
            resources.ApplyResources(this.txtExpiry, StringLookup.ႭႠ(961373360, null, 2, 9L));
            this.txtExpiry.ForeColor = SymbolOptionsForm.PickColor(600, 595);
            this.txtExpiry.Name = StringLookup.ႭႠ(961373360, null, 2, 0L);
            this.txtExpiry.PreventEnterBeep = true;

            LayoutBinder.Ⴍ<beeUI.beeDoubleInput>(this.numMultiplier, true, '\u03B9', '\u03F9');
            LayoutBinder.Ⴍ<beeUI.beeDoubleInput>(this.numMultiplier, false, '\u02A0', '\u02E1');
            this.numMultiplier.BackgroundStyle.Class = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(11L, 224313685, null, 2);
            this.numMultiplier.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.numMultiplier.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.beeTableLayoutPanel1.SetColumnSpan(this.numMultiplier, 2);
            this.numMultiplier.DisplayFormat = DataFeedForm.LookupText(10L, 1, 851694414);
            resources.ApplyResources(this.numMultiplier, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(1L, 224314965, null, 2));
            this.numMultiplier.Increment = 1.0;
            this.numMultiplier.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(8L, 224314963, null, 4);
            this.numMultiplier.ShowUpDown = true;
            this.numMultiplier.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;

            this.txtLocalSymbol.BackColor = Color.White;
            this.txtLocalSymbol.Border.Class = DataFeedForm2.DecodeText(25, 1071696317, 8);
            this.txtLocalSymbol.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtLocalSymbol.CharacterCasing = CharacterCasing.Upper;
            this.beeTableLayoutPanel1.SetColumnSpan(this.txtLocalSymbol, 2);
            this.txtLocalSymbol.DisabledBackColor = Color.White;
            resources.ApplyResources(this.txtLocalSymbol, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(13L, 224313644, null, 5));
            this.txtLocalSymbol.ForeColor = Color.Black;
            this.txtLocalSymbol.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(9L, 224313642, null, 3);
            this.txtLocalSymbol.PreventEnterBeep = true;

            this.txtStrike.BackColor = Color.White;
            this.txtStrike.Border.Class = DataFeedForm2.DecodeText(12, 1071696310, 3);
            this.txtStrike.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.beeTableLayoutPanel1.SetColumnSpan(this.txtStrike, 2);
            this.txtStrike.DisabledBackColor = Color.White;
            resources.ApplyResources(this.txtStrike, SymbolComboHelper.DecryptString(1814564301, 3, 1L, '@'));
            this.txtStrike.ForeColor = Color.Black;
            this.txtStrike.Name = SymbolComboHelper.DecryptString(1814564294, 8, 6L, '\\');
            this.txtStrike.PreventEnterBeep = true;
            this.txtStrike.KeyPress += new KeyPressEventHandler(this.txtStrike_KeyPress);

            this.beeTableLayoutPanel1.SetColumnSpan(this.cmbBrokerCosts, 2);
            this.cmbBrokerCosts.DisplayMember = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(10L, 224314375, null, 8);
            resources.ApplyResources(this.cmbBrokerCosts, StringDecoder.ႣႣ('F', 14, 1455498394, 3));
            this.cmbBrokerCosts.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbBrokerCosts.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBrokerCosts.ForeColor = Color.Black;
            this.cmbBrokerCosts.FormattingEnabled = true;
            this.cmbBrokerCosts.Name = StringDecoder.ႣႣ('+', 9, 1455498393, 0);
            this.cmbBrokerCosts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.btnOK.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOK, DataFeedForm2.DecodeText(31, 1071697223, 7));
            this.btnOK.Name = DataFeedForm2.DecodeText(13, 1071697224, 8);
            this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, DataFeedForm2.DecodeText(7, 1071696000, 8));
            this.btnCancel.Name = DataFeedForm2.DecodeText(19, 1071696009, 1);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.btnHistoricalData.AccessibleRole = AccessibleRole.PushButton;
            this.beeTableLayoutPanel1.SetColumnSpan(this.btnHistoricalData, 2);
            resources.ApplyResources(this.btnHistoricalData, StringLookup.ႭႠ(961373362, null, 7, 7L));
            this.btnHistoricalData.Name = StringLookup.ႭႠ(961373367, null, 2, 8L);
            this.btnHistoricalData.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnHistoricalData.Click += new EventHandler(this.btnHistoricalData_Click);

            this.btnLookup.AccessibleRole = AccessibleRole.PushButton;
            this.beeTableLayoutPanel1.SetColumnSpan(this.btnLookup, 2);
            resources.ApplyResources(this.btnLookup, StringLookup.ႭႠ(961374092, null, 7, 12L));
            this.btnLookup.Name = StringLookup.ႭႠ(961374088, null, 3, 5L);
            this.btnLookup.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnLookup.Click += new EventHandler(this.btnLookup_Click);

            resources.ApplyResources(this, StringLookup.ႭႠ(961374067, null, 5, 0L));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = DataFeedForm2.DecodeText(22, 1071697247, 2);

            this.panelEx1.ResumeLayout(false);
            this.beeTableLayoutPanel1.ResumeLayout(false);
            this.beeTableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)this.numMultiplier).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns InvariantCulture for any key and salt.
        /// </summary>
        internal static CultureInfo GetCulture(int key, char salt)
        {
            return CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Sets one of four grid-panel options to value, chosen by (key XOR salt) minus 90: 0 sets
        /// row-header resizing, 1 multi-select, 2 Enter-selects-next-row and 3 filter
        /// case-insensitivity. For example, key 91 with salt 0 sets MultiSelect; any other result
        /// changes nothing.
        /// </summary>
        internal static void SetGridOption<T>(T panel, bool value, int key, int salt) where T : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            switch ((key ^ salt) - 90)
            {
                case 0: panel.AllowRowHeaderResize = value; break;
                case 1: panel.MultiSelect = value; break;
                case 2: panel.EnterKeySelectsNextRow = value; break;
                case 3: panel.FilterIgnoreMatchCase = value; break;
            }
        }

        /// <summary>
        /// Sets the input's ValueChangedTrigger; key and salt do not change the result.
        /// </summary>
        internal static void SetValueChangedTrigger<T>(T input, DevComponents.Editors.eTriggerType trigger, int key, int salt) where T : DevComponents.Editors.NumericInputBase
        {
            input.ValueChangedTrigger = trigger;
        }

        /// <summary>
        /// Sets the list view's View; key and salt do not change the result.
        /// </summary>
        internal static void SetListViewMode<T>(T listView, View view, int key, int salt) where T : ListView
        {
            listView.View = view;
        }

        /// <summary>
        /// Returns the Crc32 of value, which must be a string at run time or the cast throws
        /// InvalidCastException.
        /// </summary>
        internal static int ComputeCrc<T>(T value, short key, char salt) where T : class
        {
            return calneVo.Crc32.Compute((string)(object)value);
        }

        /// <summary>
        /// Returns the grid element's Tag.
        /// </summary>
        internal static object GetTag<T>(T element, int key, int salt) where T : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            return element.Tag;
        }

        /// <summary>
        /// Sets the panel's CanvasColor.
        /// </summary>
        internal static void SetCanvasColor<T>(T panel, Color color, char key, int salt) where T : DevComponents.DotNetBar.PanelControl
        {
            panel.CanvasColor = color;
        }

        /// <summary>
        /// Returns the control's Size.
        /// </summary>
        internal static Size GetSize<T>(T control, int key, char salt) where T : Control
        {
            return control.Size;
        }

        /// <summary>
        /// (salt XOR key) minus 44 picks the flag: 0 returns Disposing, 1 returns Enabled, and any
        /// other value returns false. For example, key 45 with salt 0 returns Enabled.
        /// </summary>
        internal static bool GetControlState<T>(T control, char key, int salt) where T : Control
        {
            switch ((salt ^ key) - 44)
            {
                case 0: return control.Disposing;
                case 1: return control.Enabled;
                default: return false;
            }
        }

        /// <summary>
        /// Sets the button item's SubItemsExpandWidth to width.
        /// </summary>
        internal static void SetSubItemsExpandWidth<T>(T item, int width, char key, char salt) where T : DevComponents.DotNetBar.ButtonItem
        {
            item.SubItemsExpandWidth = width;
        }

        /// <summary>
        /// Designer-created controls, all built in InitializeComponent and disposed with the form.
        /// </summary>
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private beeUI.beeTableLayoutPanel beeTableLayoutPanel1;

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblSymbol;
        private System.Windows.Forms.Label lblExchange;
        private System.Windows.Forms.Label lblPrimaryExchange;
        private System.Windows.Forms.Label lblExpiry;
        private System.Windows.Forms.Label lblMultiplier;
        private System.Windows.Forms.Label lblLocalSymbol;
        private System.Windows.Forms.Label lblStrike;
        private System.Windows.Forms.Label lblBrokerCosts;

        /// <summary>
        /// Input controls read by LoadData, the save methods and the historical-data button; their
        /// order matches the table rows.
        /// </summary>
        private DevComponents.DotNetBar.Controls.TextBoxX txtSymbol;
        private DevComponents.DotNetBar.Controls.TextBoxX txtExchange;
        private DevComponents.DotNetBar.Controls.TextBoxX txtPrimaryExchange;
        private DevComponents.DotNetBar.Controls.TextBoxX txtExpiry;
        private beeUI.beeDoubleInput numMultiplier;
        private DevComponents.DotNetBar.Controls.TextBoxX txtLocalSymbol;
        private DevComponents.DotNetBar.Controls.TextBoxX txtStrike;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbBrokerCosts;

        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnHistoricalData;
        private DevComponents.DotNetBar.ButtonX btnLookup;

        /// <summary>
        /// Plain holder of counters, flags and control references, with no methods of its own.
        /// </summary>
        internal sealed class ControlSet
        {
            internal int RetryCount;
            internal int RowCount;
            internal bool IsVisible;
            internal int Index;
            internal System.ComponentModel.IContainer Components;
            internal DevComponents.DotNetBar.PanelEx Panel;
            internal System.Windows.Forms.Label NameLabel;
            internal System.Windows.Forms.Label CodeLabel;
            internal System.Windows.Forms.Label ValueLabel;
            internal System.Windows.Forms.Label StatusLabel;
            internal System.Windows.Forms.Label HintLabel;
            internal System.Windows.Forms.Label UnitLabel;
            internal DevComponents.DotNetBar.Controls.TextBoxX NameTextBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX CodeTextBox;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx BrokerCombo;
            internal DevComponents.DotNetBar.ButtonX OkButton;
            internal DevComponents.DotNetBar.ButtonX CancelSetButton;
        }
    }
}
