/*
 * Shows a modal editor for one record that belongs to an owner id, and reads and writes that
 * record through the shared MySQL connection in ConnectionHolder. The constructor builds the
 * controls and clears them, calls LoadRecord to fill them and choose which inputs are enabled,
 * then applies the read-only flag and wires the change handlers. OnOkClick has two paths. In
 * read-only mode it runs commands only when the combo choice differs from the stored one.
 * Otherwise it inserts or updates the record, writes a change-log row, commits one POTransaction,
 * and then runs export and download steps for the owner. The static helpers TryInsertAccount,
 * IsOwnedByCurrentUser and TryExecuteUpdate each run against the same connection without opening
 * the form.
 */
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ComboEditing
{
    internal sealed partial class BrokerAccountForm : MetroForm
    {
        /// <summary>
        /// id is the record being edited and stays below 1 for a new record; InsertRecord replaces
        /// it with the new row id. savedSelection is the combo value found by LoadRecord, -1 until
        /// one is found, and the read-only save path compares the current choice with it.
        /// </summary>
        private int id, savedSelection;
        private beeTableLayoutPanel layoutPanel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label codeLabel;
        private System.Windows.Forms.Label detailLabel;
        private System.Windows.Forms.Label expiryLabel;
        private TextBoxX codeTextBox;
        private beeDoubleInput valueInput;
        private TextBoxX noteTextBox;
        private ComboBoxEx selectionCombo;
        private ButtonX okButton;
        private ButtonX cancelButton;
        /// <summary>
        /// Holds the owner id, the read-only flag and the controls that are not fields of this
        /// class. The owner id feeds every owner-scoped query and the export and download calls
        /// after a save.
        /// </summary>
        private SymbolManager2.Resources.Forms.FormMarkets.MarketControls controls = new SymbolManager2.Resources.Forms.FormMarkets.MarketControls();

        /// <summary>
        /// After a successful insert this returns the new row id. After a failed save it returns
        /// the id the form had before the attempt, because OnOkClick restores it on rollback.
        /// </summary>
        public int AccountId()
        {
            return id;
        }

        /// <summary>
        /// Text boxes are cleared and valueInput is set to 1.0 before LoadRecord runs. A new record
        /// (recordId below 1, where LoadRecord returns at once) therefore opens with those
        /// defaults.
        /// </summary>
        public BrokerAccountForm(int recordId, int ownerId, string title, bool readOnly)
        {
            id = -1;
            controls.OwnerId = -1;
            savedSelection = -1;
            InitializeComponent();
            Icon = new System.Drawing.Icon(DataLoginForm2.CombineToString(SymbolManager2.Resources.Forms.FormCategories.GetBaseDirectory(AppDomain.CurrentDomain, 572, 631), SymbolManager2.Properties.Resources.DecodeString(2042843758, null, 6), ComboItemLookup.DecodeString(7, 1083013945, 11), 541, 564));
            titleLabel.Text = title;
            id = recordId;
            controls.OwnerId = ownerId;
            codeTextBox.Text = string.Empty;
            controls.SecondaryCodeTextBox.Text = string.Empty;
            controls.DetailTextBox.Text = string.Empty;
            controls.ExpiryTextBox.Text = string.Empty;
            ContractEditForm.ConfigureDoubleInput(valueInput, 1.0, 116, 2);
            noteTextBox.Text = string.Empty;
            controls.RateTextBox.Text = string.Empty;
            // Items are loaded before LoadRecord so that SelectItemByValue can find the stored
            // value among them.
            ComboItemHelper.LoadComboItems(selectionCombo);
            // LoadRecord runs before the read-only flag is applied. When readOnly is true, the two
            // guarded calls below disable the expiry and value inputs whatever LoadRecord chose.
            // When it is false, those calls are skipped and LoadRecord's choice stands.
            LoadRecord();
            controls.IsReadOnly = readOnly;
            SymbolManager2.Properties.Resources.SetEnabled(codeTextBox, !readOnly, 'Ǆ', 432);
            SymbolManager2.Properties.Resources.SetEnabled(controls.SecondaryCodeTextBox, !readOnly, '\u0380', 1012);
            SymbolManager2.Properties.Resources.SetEnabled(controls.DetailTextBox, !readOnly, 'Ό', 1016);
            if (readOnly)
                SymbolManager2.Properties.Resources.SetEnabled(controls.ExpiryTextBox, false, 'ø', 140);
            if (readOnly)
                SymbolManager2.Properties.Resources.SetEnabled(valueInput, false, 'ú', 142);
            SymbolManager2.Properties.Resources.SetEnabled(noteTextBox, !readOnly, '\u035C', 808);
            SymbolManager2.Properties.Resources.SetEnabled(controls.RateTextBox, !readOnly, 'Â', 182);
            // The contract button follows HasFullAccess, not the read-only flag.
            SymbolManager2.Properties.Resources.SetEnabled(controls.ContractButton, SymbolManager2.Resources.Forms.FormWizardCommissioni.HasFullAccess(187, 154), 'I', 60);
            // Each row is 26 high when IsEnabled reports its box as enabled and 0 otherwise, which
            // collapses the row. These lines come after the SetEnabled calls so they see the
            // read-only result.
            layoutPanel.RowStyles[layoutPanel.GetRow(noteTextBox)].Height = SymbolManager2.Resources.Forms.Common.IsEnabled(noteTextBox, 671, 720) ? 26.0f : 0.0f;
            layoutPanel.RowStyles[layoutPanel.GetRow(controls.RateTextBox)].Height = SymbolManager2.Resources.Forms.Common.IsEnabled(controls.RateTextBox, 47, 96) ? 26.0f : 0.0f;
            // Handlers are attached only after LoadRecord has filled the controls, so loading a
            // record does not fire OnInputChanged and disable the action button.
            codeTextBox.TextChanged += new EventHandler(OnInputChanged);
            controls.SecondaryCodeTextBox.TextChanged += new EventHandler(OnInputChanged);
            controls.DetailTextBox.TextChanged += new EventHandler(OnInputChanged);
            controls.ExpiryTextBox.TextChanged += new EventHandler(OnInputChanged);
            valueInput.ValueChanged += new EventHandler(OnInputChanged);
            noteTextBox.TextChanged += new EventHandler(OnInputChanged);
            controls.RateTextBox.TextChanged += new EventHandler(OnInputChanged);
            selectionCombo.SelectedIndexChanged += new EventHandler(OnInputChanged);
            // The action button starts enabled only for an existing record (id 1 or more); any
            // later edit disables it through OnInputChanged.
            controls.ActionButton.Enabled = id >= 1;
            new ControlKeyBinder(new List<System.Windows.Forms.Control>() { codeTextBox, controls.SecondaryCodeTextBox, controls.DetailTextBox, controls.ExpiryTextBox, valueInput, selectionCombo, noteTextBox, controls.RateTextBox }, okButton, cancelButton);
        }

        /// <summary>
        /// Runs three queries in order on the shared connection: a combo value for the owner and
        /// parameter key, a kind string for the owner, then the record row by id. It does nothing
        /// for a new record or when the connection is missing or not open.
        /// </summary>
        private void LoadRecord()
        {
            if (id < 1)
                return;
            if (ConnectionHolder.Connection == null)
                return;
            if (ConnectionHolder.Connection.State != ConnectionState.Open)
                return;
            // Reset so that a value from an earlier load cannot survive when the first query
            // returns no row.
            savedSelection = -1;
            using (var command = new MySqlCommand(ComboItemLookup.DecodeString(2, 1083013453, 25), ConnectionHolder.Connection))
            {
                command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(7, 376851675, null), MySqlDbType.Int32) { Value = controls.OwnerId });
                command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(1, 376851568, null), MySqlDbType.Int32) { Value = BrokerEditForm.ComputeKey(657, 722) });
                using (DbDataReader reader = command.ExecuteReader())
                {
                    // Only the first row is read; any further rows are ignored.
                    if (reader.Read())
                        savedSelection = reader.GetInt32(0);
                    reader.Close();
                }
            }
            // Stays empty when the owner query finds no row, which falls through to the branch
            // that enables the expiry and value inputs.
            string kind = string.Empty;
            using (var command = new MySqlCommand(SymbolManager2.Resources.Forms.FormLegend.DecodeString(4, 13L, null, 539264046), ConnectionHolder.Connection))
            {
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193025, 6, typeof(BrokerGridPanel.SymbolTypeCache), 0), MySqlDbType.Int32) { Value = controls.OwnerId });
                using (DbDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                        kind = reader.GetString(0);
                    reader.Close();
                }
            }
            using (var command = new MySqlCommand(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193429, 13, typeof(BrokerCostsForm), 6), ConnectionHolder.Connection))
            {
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193030, 6, typeof(ControlKeyBinder), 7), MySqlDbType.Int32) { Value = id });
                using (DbDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Columns 3 to 10 map in order to code, secondary code, detail, expiry,
                        // value, note, rate and selection. Optional columns are checked for DB
                        // null, and a null leaves the cleared text in place.
                        codeTextBox.Text = reader.GetString(3);
                        if (!reader.IsDBNull(4))
                            controls.SecondaryCodeTextBox.Text = reader.GetString(4);
                        if (!reader.IsDBNull(5))
                            controls.DetailTextBox.Text = reader.GetString(5);
                        if (!reader.IsDBNull(6))
                            controls.ExpiryTextBox.Text = reader.GetString(6);
                        ContractEditForm.ConfigureDoubleInput(valueInput, reader.GetDouble(7), 994, 916);
                        if (!reader.IsDBNull(8))
                            noteTextBox.Text = reader.GetString(8);
                        // Formatted with the same format string call used for
                        // valueInput.DisplayFormat, in the current culture, so OnOkClick's
                        // current-culture TryParse can read it back.
                        if (!reader.IsDBNull(9))
                            controls.RateTextBox.Text = reader.GetDouble(9).ToString(ParameterNames.DecodeString(6, 376851720, null), CultureInfo.CurrentCulture);
                        // The owner-level value from the first query wins. The row's column 10 is
                        // used only when that query found nothing and savedSelection is still -1.
                        if (savedSelection < 0)
                            savedSelection = reader.GetInt32(10);
                        ComboItemHelper.SelectItemByValue(selectionCombo, savedSelection);
                    }
                    reader.Close();
                }
            }
            // When the owner's kind matches this string, the expiry and value inputs and their
            // labels are disabled. Any other kind, including an empty one, enables them.
            if (kind == ComboItemLookup.DecodeString(3, 1083013613, 23))
            {
                controls.ExpiryTextBox.Enabled = false;
                valueInput.Enabled = false;
                expiryLabel.Enabled = false;
                controls.ValueLabel.Enabled = false;
                return;
            }
            controls.ExpiryTextBox.Enabled = true;
            valueInput.Enabled = true;
            expiryLabel.Enabled = true;
            controls.ValueLabel.Enabled = true;
        }

        /// <summary>
        /// Returns silently and leaves the form open when the owner id is below 1 or the connection
        /// is missing or not open.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            if (controls.OwnerId < 1)
                return;
            if (ConnectionHolder.Connection == null)
                return;
            if (ConnectionHolder.Connection.State != ConnectionState.Open)
                return;
            // In read-only mode only the combo choice can be saved. Example: with savedSelection
            // 3, picking 5 runs both commands in one transaction and closes with OK. Picking 3
            // again closes with OK without touching the database. A value below 1 leaves the form
            // open.
            if (controls.IsReadOnly)
            {
                int selected = ComboItemHelper.GetSelectedValue(selectionCombo);
                if (selected < 1)
                    return;
                if (selected != savedSelection)
                {
                    bool updated = false;
                    // Both commands share one transaction, so either both take effect or neither
                    // does.
                    using (var transaction = new POTransaction(ConnectionHolder.Connection))
                    {
                        try
                        {
                            using (var command = new MySqlCommand(ParameterNames.DecodeString(6, 376851741, null), ConnectionHolder.Connection))
                            {
                                command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(7, 376851675, null), MySqlDbType.Int32) { Value = controls.OwnerId });
                                command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(1, 376851568, null), MySqlDbType.Int32) { Value = BrokerEditForm.ComputeKey(989, 926) });
                                command.ExecuteNonQuery();
                            }
                            using (var command = new MySqlCommand(ComboItemLookup.DecodeString(5, 1083013601, 2), ConnectionHolder.Connection))
                            {
                                command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(5, 376851673, null), MySqlDbType.Int32) { Value = controls.OwnerId });
                                command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(2, 376851571, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.DecodeString(6, 1L, null, 539264532), MySqlDbType.Int32) { Value = selected });
                                command.ExecuteNonQuery();
                            }
                            transaction.Commit();
                            updated = true;
                        }
                        catch (Exception ex)
                        {
                            transaction.Rollback();
                            Logger.SymbolManager.Error(ex);
                            beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorTitle(), string.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorMessage(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
                        }
                    }
                    // A failed transaction has already shown its error, so the form stays open for
                    // another try.
                    if (!updated)
                        return;
                }
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            // The code field is the only required one. When it is empty, focus moves to it and
            // nothing is saved.
            if (ComboItemHelper.IsEmptyString(codeTextBox.Text, 'Ȓ', 630))
            {
                RecordEditForm.FocusControl(codeTextBox, 'μ', 941);
                return;
            }
            // Optional fields stay null when their text is empty, and these nulls go straight into
            // the command parameter values.
            object secondaryCode = null;
            object detail = null;
            object expiry = null;
            object note = null;
            object rate = null;
            if (!ComboItemHelper.IsEmptyString(controls.SecondaryCodeTextBox.Text, '˛', 703))
                secondaryCode = controls.SecondaryCodeTextBox.Text;
            if (!ComboItemHelper.IsEmptyString(controls.DetailTextBox.Text, 'û', 159))
                detail = controls.DetailTextBox.Text;
            if (!ComboItemHelper.IsEmptyString(controls.ExpiryTextBox.Text, 'ė', 371))
                expiry = controls.ExpiryTextBox.Text;
            if (!ComboItemHelper.IsEmptyString(noteTextBox.Text, 'Ƙ', 508))
                note = noteTextBox.Text;
            // Text that does not parse leaves rate null without any warning. OnRateKeyPress maps
            // either separator key to the culture's own, so typed decimals parse here.
            if (!ComboItemHelper.IsEmptyString(controls.RateTextBox.Text, 'ȉ', 621))
            {
                double parsedRate;
                if (double.TryParse(controls.RateTextBox.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out parsedRate))
                    rate = parsedRate;
            }
            bool saved = false;
            // Kept so that the rollback and the post-commit new-record check both use the id the
            // form had before this attempt.
            int originalId = id;
            using (var transaction = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    // A new record is inserted first so that id holds the new row id before the
                    // change log and, after the commit, AddSecurityEntry use it.
                    if (id < 1)
                    {
                        InsertRecord(secondaryCode, detail, expiry, note, rate);
                    }
                    else
                        UpdateRecord(secondaryCode, detail, expiry, note, rate);
                    SaveChangeLog();
                    transaction.Commit();
                    saved = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    // Undoes the id that InsertRecord assigned, so the next OK press inserts again
                    // rather than updating a row the rollback removed.
                    id = originalId;
                    Logger.SymbolManager.Error(ex);
                    beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorTitle(), string.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorMessage(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
                }
            }
            if (!saved)
                return;
            // Only a new record is added to the grid, using the id InsertRecord set. Export and
            // download run after every successful save.
            if (originalId < 1)
                BrokerGridPanel.AddSecurityEntry(BrokerGridPanel.BrokersColumns.IB, controls.OwnerId, id);
            BrokerEntryForm.ExportRecordFiles(controls.OwnerId, true);
            FuturesSymbolEditor.DownloadFuturesChain(controls.OwnerId, true);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Binds the form values and the optional objects passed in, including a ComputeKey value
        /// and the owner id. It then reads LastInsertedId from the command and narrows it from long
        /// to int into id.
        /// </summary>
        private void InsertRecord(object secondaryCode, object detail, object expiry, object note, object rate)
        {
            using (var command = new MySqlCommand(SymbolManager2.Resources.Forms.FormLegend.DecodeString(8, 13L, null, 539264140), ConnectionHolder.Connection))
            {
                command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(4, 376851573, null), MySqlDbType.Int32) { Value = BrokerEditForm.ComputeKey(279, 340) });
                command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(5, 376851673, null), MySqlDbType.Int32) { Value = controls.OwnerId });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193017, 15, typeof(SecurityGridPanel), 2), MySqlDbType.String) { Value = codeTextBox.Text });
                command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(6, 376851948, null), MySqlDbType.String) { Value = secondaryCode });
                command.Parameters.Add(new MySqlParameter(ColumnMappingWizard.DecodeString(4, null, 1188771429), MySqlDbType.String) { Value = detail });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Properties.Resources.DecodeString(2042844154, null, 5), MySqlDbType.String) { Value = expiry });
                command.Parameters.Add(new MySqlParameter(ComboItemLookup.DecodeString(8, 1083013529, 1), MySqlDbType.Double) { Value = valueInput.Value });
                command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(2, 376851956, null), MySqlDbType.String) { Value = note });
                command.Parameters.Add(new MySqlParameter(ColumnMappingWizard.DecodeString(1, null, 1188771404), MySqlDbType.Double) { Value = rate });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.DecodeString(7, 6L, null, 539264533), MySqlDbType.Int32) { Value = ComboItemHelper.GetSelectedValue(selectionCombo) });
                command.ExecuteNonQuery();
                id = (int)command.LastInsertedId;
            }
        }

        /// <summary>
        /// Binds the same values as InsertRecord, keyed by the current id instead of the ComputeKey
        /// and owner parameters, and leaves id unchanged.
        /// </summary>
        private void UpdateRecord(object secondaryCode, object detail, object expiry, object note, object rate)
        {
            using (var command = new MySqlCommand(SymbolManager2.Properties.Resources.DecodeString(2042844097, null, 1), ConnectionHolder.Connection))
            {
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193028, 11, typeof(FormHelper), 5), MySqlDbType.Int32) { Value = id });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193022, 13, typeof(FileBrowserForm), 5), MySqlDbType.String) { Value = codeTextBox.Text });
                command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(7, 376851949, null), MySqlDbType.String) { Value = secondaryCode });
                command.Parameters.Add(new MySqlParameter(ColumnMappingWizard.DecodeString(1, null, 1188771424), MySqlDbType.String) { Value = detail });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Properties.Resources.DecodeString(2042844159, null, 0), MySqlDbType.String) { Value = expiry });
                command.Parameters.Add(new MySqlParameter(ComboItemLookup.DecodeString(0, 1083013521, 7), MySqlDbType.Double) { Value = valueInput.Value });
                command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(6, 376851952, null), MySqlDbType.String) { Value = note });
                command.Parameters.Add(new MySqlParameter(ColumnMappingWizard.DecodeString(6, null, 1188771403), MySqlDbType.Double) { Value = rate });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.DecodeString(2, 13L, null, 539264528), MySqlDbType.Int32) { Value = ComboItemHelper.GetSelectedValue(selectionCombo) });
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds one row with two constant string values, the owner id and the current UTC time. It
        /// runs inside OnOkClick's transaction, so it rolls back with the record if either step
        /// fails.
        /// </summary>
        private void SaveChangeLog()
        {
            using (var command = new MySqlCommand(BrokerCostForm.DecodeString(7, 12L, 1351609082), ConnectionHolder.Connection))
            {
                command.Parameters.Add(new MySqlParameter(BrokerCostForm.DecodeString(0, 9L, 1351608838), MySqlDbType.String) { Value = SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193403, 1, typeof(RecordLoader.RecordRow2), 8) });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Properties.Resources.DecodeString(2042843696, null, 2), MySqlDbType.String) { Value = ColumnMappingWizard.DecodeString(3, null, 1188771476) });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.DecodeString(5, 15L, null, 539264664), MySqlDbType.Int32) { Value = controls.OwnerId });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.DecodeString(0, 6L, null, 539264655), MySqlDbType.DateTime) { Value = DateTime.UtcNow });
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Replaces a typed comma or period with the first character of the current culture's
        /// decimal separator. Example: under a culture whose separator is a comma, typing 1.5 gives
        /// 1,5.
        /// </summary>
        private void OnRateKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ',' || e.KeyChar == '.')
                e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
        }

        /// <summary>
        /// Returns false at once for a record id below 1 or a missing or closed connection. The
        /// result is true only when the command commits and affects at least one row; exceptions
        /// are logged, rolled back and reported as false.
        /// </summary>
        public static bool TryInsertAccount(int recordId)
        {
            if (recordId < 1)
                return false;
            if (ConnectionHolder.Connection == null)
                return false;
            if (ConnectionHolder.Connection.State != ConnectionState.Open)
                return false;
            string query;
            MySqlParameter keyParameter = null;
            bool success = false;
            int affected = 0;
            // HasFullAccess picks one of two queries. Without full access, the query gets a second
            // parameter from ComputeKey.
            if (SymbolManager2.Resources.Forms.FormWizardCommissioni.HasFullAccess(953, 920))
            {
                query = ParameterNames.DecodeString(6, 376851961, null);
            }
            else
            {
                query = ParameterNames.DecodeString(3, 376851869, null);
                // Built before the transaction and added to the command only on this path.
                keyParameter = new MySqlParameter(ParameterNames.DecodeString(5, 376851572, null), MySqlDbType.Int32) { Value = BrokerEditForm.ComputeKey(829, 894) };
            }

            using (var transaction = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    using (var command = new MySqlCommand(query, ConnectionHolder.Connection))
                    {
                        command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193026, recordId, typeof(MarketEditForm), 3), MySqlDbType.Int32) { Value = recordId });
                        if (keyParameter != null)
                            command.Parameters.Add(keyParameter);
                        affected = command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    success = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }

            if (!success)
                return false;
            return affected > 0;
        }

        /// <summary>
        /// The order of checks matters. A missing or closed connection gives false even for a new
        /// record; after that, a recordId below 1 gives true, then full access gives true.
        /// </summary>
        public static bool IsOwnedByCurrentUser(int recordId)
        {
            if (ConnectionHolder.Connection == null)
                return false;
            if (ConnectionHolder.Connection.State != ConnectionState.Open)
                return false;
            if (recordId < 1)
                return true;
            if (SymbolManager2.Resources.Forms.FormWizardCommissioni.HasFullAccess(49, 16))
                return true;
            // Compared with UserInfo.SymbolManagerID; when the query returns no row it stays -1,
            // so the result is false.
            int owner = -1;
            using (var command = new MySqlCommand(ColumnMappingWizard.DecodeString(8, null, 1188771403), ConnectionHolder.Connection))
            {
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193028, 8, typeof(SymbolManager2.Properties.Settings), 5), MySqlDbType.Int32) { Value = recordId });
                using (DbDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                        owner = reader.GetInt32(0);
                    reader.Close();
                }
            }
            return owner == UserInfo.SymbolManagerID;
        }

        /// <summary>
        /// Needs a positive record id, an open connection and full access; otherwise it returns
        /// false without running anything. Success means a committed command that affected at least
        /// one row.
        /// </summary>
        public static bool TryExecuteUpdate(int recordId, int userId = -1)
        {
            if (recordId < 1)
                return false;
            if (ConnectionHolder.Connection == null)
                return false;
            if (ConnectionHolder.Connection.State != ConnectionState.Open)
                return false;
            if (!SymbolManager2.Resources.Forms.FormWizardCommissioni.HasFullAccess(431, 398))
                return false;
            bool success = false;
            int affected = 0;
            // Example: userId 7 is used as given, while the default -1 or any value below 1 falls
            // back to ComputeKey.
            int key = userId >= 1 ? userId : BrokerEditForm.ComputeKey(841, 778);
            using (var transaction = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    using (var command = new MySqlCommand(SymbolManager2.Properties.Resources.DecodeString(2042843369, null, 4), ConnectionHolder.Connection))
                    {
                        command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193028, userId, typeof(SymbolManager2.Resources.Forms.FuturesPanel), 5), MySqlDbType.Int32) { Value = recordId });
                        command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(8, 376851577, null), MySqlDbType.Int32) { Value = key });
                        affected = command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    success = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }
            // Equivalent to success && affected > 0.
            return (!success) ? false : affected > 0;
        }

        /// <summary>
        /// Any edit in the bound inputs disables the action button, which the constructor enabled
        /// only for an existing record.
        /// </summary>
        private void OnInputChanged(object sender, EventArgs e)
        {
            SymbolManager2.Properties.Resources.SetEnabled(controls.ActionButton, false, 'Ǯ', 410);
        }

        /// <summary>
        /// Needs a code, as the OK path does; when the code is empty, focus moves to it and no
        /// dialog opens.
        /// </summary>
        private void OnContractButtonClick(object sender, EventArgs e)
        {
            if (ComboItemHelper.IsEmptyString(codeTextBox.Text, 'Ͳ', 790))
            {
                RecordEditForm.FocusControl(codeTextBox, '·', 918);
                return;
            }

            DateTime dt;
            DateTime? expiry;

            if (ComboItemHelper.IsEmptyString(controls.ExpiryTextBox.Text, 'Ƅ', 480))
            {
                expiry = default(DateTime?);
            }
            else
            {
                // Expiry text is kept only when it matches the exact format under the invariant
                // culture. Otherwise expiry is null, so a bad date opens the dialog without an
                // expiry rather than failing.
                if (!DateTime.TryParseExact(controls.ExpiryTextBox.Text, SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193372, 8, typeof(RecordLoader.SecuritiesColumns), 3), CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                {
                    expiry = default(DateTime?);
                }
                else
                {
                    expiry = dt;
                }
            }
            // The code is trimmed and upper-cased before it goes to the contract dialog, which is
            // shown modally.
            new SymbolManager2.Editors.FormIBContractID(codeTextBox.Text.Trim().ToUpper(), expiry).ShowDialog();
        }

        /// <summary>
        /// Disposes the component container held in controls, when there is one, before the base
        /// form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && controls.Components != null)
                controls.Components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places labels in column 1 and inputs in column 2 of rows 2 to 9, with the title spanning
        /// row 1. The combo sits on row 7 between value and note, the action and contract buttons
        /// on rows 10 and 11, and OK and Cancel on row 13. Only Cancel carries a DialogResult;
        /// OnOkClick sets OK's result after a save. The rate box gets OnRateKeyPress here, and the
        /// code, secondary code, detail and note boxes force upper case.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BrokerAccountForm));
            controls.Panel = new PanelEx();
            layoutPanel = new beeTableLayoutPanel();
            titleLabel = new System.Windows.Forms.Label();
            codeLabel = new System.Windows.Forms.Label();
            controls.SecondaryCodeLabel = new System.Windows.Forms.Label();
            detailLabel = new System.Windows.Forms.Label();
            expiryLabel = new System.Windows.Forms.Label();
            controls.ValueLabel = new System.Windows.Forms.Label();
            controls.NoteLabel = new System.Windows.Forms.Label();
            controls.RateLabel = new System.Windows.Forms.Label();
            controls.SelectionLabel = new System.Windows.Forms.Label();
            codeTextBox = new TextBoxX();
            controls.SecondaryCodeTextBox = new TextBoxX();
            controls.DetailTextBox = new TextBoxX();
            controls.ExpiryTextBox = new TextBoxX();
            valueInput = new beeDoubleInput();
            noteTextBox = new TextBoxX();
            controls.RateTextBox = new TextBoxX();
            selectionCombo = new ComboBoxEx();
            okButton = new ButtonX();
            cancelButton = new ButtonX();
            controls.ActionButton = new ButtonX();
            controls.ContractButton = new ButtonX();
            controls.Panel.SuspendLayout();
            layoutPanel.SuspendLayout();
            ((ISupportInitialize)valueInput).BeginInit();
            SuspendLayout();

            controls.Panel.CanvasColor = Color.Empty;
            controls.Panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            controls.Panel.Controls.Add(layoutPanel);
            controls.Panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(controls.Panel, BrokerCostForm.DecodeString(3, 13L, 1351608951));
            controls.Panel.Name = BrokerCostForm.DecodeString(5, 12L, 1351608945);
            controls.Panel.Style.Alignment = StringAlignment.Center;
            controls.Panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            controls.Panel.Style.Border = eBorderType.SingleLine;
            controls.Panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            controls.Panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            controls.Panel.Style.GradientAngle = 90;

            resources.ApplyResources(layoutPanel, SymbolManager2.Resources.Forms.FormLegend.DecodeString(2, 2L, null, 539264713));
            layoutPanel.Controls.Add(titleLabel, 1, 1);
            layoutPanel.Controls.Add(codeLabel, 1, 2);
            layoutPanel.Controls.Add(controls.SecondaryCodeLabel, 1, 3);
            layoutPanel.Controls.Add(detailLabel, 1, 4);
            layoutPanel.Controls.Add(expiryLabel, 1, 5);
            layoutPanel.Controls.Add(controls.ValueLabel, 1, 6);
            layoutPanel.Controls.Add(controls.NoteLabel, 1, 8);
            layoutPanel.Controls.Add(controls.RateLabel, 1, 9);
            layoutPanel.Controls.Add(controls.SelectionLabel, 1, 7);
            layoutPanel.Controls.Add(codeTextBox, 2, 2);
            layoutPanel.Controls.Add(controls.SecondaryCodeTextBox, 2, 3);
            layoutPanel.Controls.Add(controls.DetailTextBox, 2, 4);
            layoutPanel.Controls.Add(controls.ExpiryTextBox, 2, 5);
            layoutPanel.Controls.Add(valueInput, 2, 6);
            layoutPanel.Controls.Add(noteTextBox, 2, 8);
            layoutPanel.Controls.Add(controls.RateTextBox, 2, 9);
            layoutPanel.Controls.Add(selectionCombo, 2, 7);
            layoutPanel.Controls.Add(okButton, 2, 13);
            layoutPanel.Controls.Add(cancelButton, 3, 13);
            layoutPanel.Controls.Add(controls.ActionButton, 2, 10);
            layoutPanel.Controls.Add(controls.ContractButton, 2, 11);
            layoutPanel.Name = SymbolManager2.Resources.Forms.FormLegend.DecodeString(1, 4L, null, 539264714);

            resources.ApplyResources(titleLabel, SymbolManager2.Properties.Resources.DecodeString(2042843655, null, 8));
            layoutPanel.SetColumnSpan(titleLabel, 3);
            titleLabel.Name = SymbolManager2.Properties.Resources.DecodeString(2042843663, null, 0);

            resources.ApplyResources(codeLabel, SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193366, 11, typeof(BrokerCostForm), 2));
            codeLabel.Name = SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193367, 2, typeof(RecordLoader.SecuritiesColumns), 3);

            resources.ApplyResources(controls.SecondaryCodeLabel, ParameterNames.DecodeString(2, 376851693, null));
            controls.SecondaryCodeLabel.Name = ParameterNames.DecodeString(6, 376851689, null);

            resources.ApplyResources(detailLabel, ColumnMappingWizard.DecodeString(2, null, 1188771388));
            detailLabel.Name = ColumnMappingWizard.DecodeString(3, null, 1188771389);

            resources.ApplyResources(expiryLabel, SymbolManager2.Resources.Forms.FormLegend.DecodeString(8, 8L, null, 539264465));
            expiryLabel.Name = SymbolManager2.Resources.Forms.FormLegend.DecodeString(1, 11L, null, 539264472);

            resources.ApplyResources(controls.ValueLabel, ColumnMappingWizard.DecodeString(8, null, 1188771377));
            controls.ValueLabel.Name = ColumnMappingWizard.DecodeString(8, null, 1188771377);

            resources.ApplyResources(controls.NoteLabel, ParameterNames.DecodeString(2, 376852084, null));
            controls.NoteLabel.Name = ParameterNames.DecodeString(8, 376852094, null);

            resources.ApplyResources(controls.RateLabel, SymbolManager2.Resources.Forms.FormLegend.DecodeString(5, 4L, null, 539264455));
            controls.RateLabel.Name = SymbolManager2.Resources.Forms.FormLegend.DecodeString(2, 2L, null, 539264448);

            resources.ApplyResources(controls.SelectionLabel, BrokerCostForm.DecodeString(7, 10L, 1351609244));
            controls.SelectionLabel.Name = BrokerCostForm.DecodeString(4, 5L, 1351609247);

            codeTextBox.BackColor = Color.White;
            codeTextBox.Border.Class = ParameterNames.DecodeString(3, 376851696, null);
            codeTextBox.Border.CornerType = eCornerType.Square;
            codeTextBox.CharacterCasing = CharacterCasing.Upper;
            layoutPanel.SetColumnSpan(codeTextBox, 2);
            codeTextBox.DisabledBackColor = Color.White;
            resources.ApplyResources(codeTextBox, ParameterNames.DecodeString(0, 376852091, null));
            codeTextBox.ForeColor = Color.Black;
            codeTextBox.Name = ParameterNames.DecodeString(1, 376852090, null);
            codeTextBox.PreventEnterBeep = true;

            controls.SecondaryCodeTextBox.BackColor = Color.White;
            controls.SecondaryCodeTextBox.Border.Class = ParameterNames.DecodeString(8, 376851707, null);
            controls.SecondaryCodeTextBox.Border.CornerType = eCornerType.Square;
            controls.SecondaryCodeTextBox.CharacterCasing = CharacterCasing.Upper;
            layoutPanel.SetColumnSpan(controls.SecondaryCodeTextBox, 2);
            controls.SecondaryCodeTextBox.DisabledBackColor = Color.White;
            resources.ApplyResources(controls.SecondaryCodeTextBox, ParameterNames.DecodeString(1, 376852093, null));
            controls.SecondaryCodeTextBox.ForeColor = Color.Black;
            controls.SecondaryCodeTextBox.Name = ParameterNames.DecodeString(2, 376852094, null);
            controls.SecondaryCodeTextBox.PreventEnterBeep = true;

            controls.DetailTextBox.BackColor = Color.White;
            controls.DetailTextBox.Border.Class = ParameterNames.DecodeString(1, 376851698, null);
            controls.DetailTextBox.Border.CornerType = eCornerType.Square;
            controls.DetailTextBox.CharacterCasing = CharacterCasing.Upper;
            layoutPanel.SetColumnSpan(controls.DetailTextBox, 2);
            controls.DetailTextBox.DisabledBackColor = Color.White;
            resources.ApplyResources(controls.DetailTextBox, BrokerCostForm.DecodeString(0, 2L, 1351609238));
            controls.DetailTextBox.ForeColor = Color.Black;
            controls.DetailTextBox.Name = BrokerCostForm.DecodeString(3, 10L, 1351609237);
            controls.DetailTextBox.PreventEnterBeep = true;

            controls.ExpiryTextBox.BackColor = Color.White;
            controls.ExpiryTextBox.Border.Class = ParameterNames.DecodeString(8, 376851707, null);
            controls.ExpiryTextBox.Border.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(controls.ExpiryTextBox, 2);
            controls.ExpiryTextBox.DisabledBackColor = Color.White;
            resources.ApplyResources(controls.ExpiryTextBox, BrokerCostForm.DecodeString(4, 5L, 1351609237));
            controls.ExpiryTextBox.ForeColor = Color.Black;
            controls.ExpiryTextBox.Name = BrokerCostForm.DecodeString(5, 8L, 1351609236);
            controls.ExpiryTextBox.PreventEnterBeep = true;

            ColumnMappingWizard.ApplyAutoDisplayFormat(valueInput, true, '\0', 110);
            FormHelper.SetAutoResolve(valueInput, false, 957, 980);
            valueInput.BackgroundStyle.Class = ComboItemLookup.DecodeString(1, 1083013222, 4);
            valueInput.BackgroundStyle.CornerType = eCornerType.Square;
            valueInput.ButtonFreeText.Shortcut = eShortcut.F2;
            layoutPanel.SetColumnSpan(valueInput, 2);
            valueInput.DisplayFormat = ParameterNames.DecodeString(6, 376851720, null);
            resources.ApplyResources(valueInput, BrokerCostForm.DecodeString(7, 11L, 1351609323));
            valueInput.Increment = 1d;
            valueInput.Name = BrokerCostForm.DecodeString(7, 13L, 1351609323);
            valueInput.ShowUpDown = true;
            valueInput.ValueChangedTrigger = eTriggerType.Update;

            noteTextBox.BackColor = Color.White;
            noteTextBox.Border.Class = ParameterNames.DecodeString(2, 376851697, null);
            noteTextBox.Border.CornerType = eCornerType.Square;
            noteTextBox.CharacterCasing = CharacterCasing.Upper;
            layoutPanel.SetColumnSpan(noteTextBox, 2);
            noteTextBox.DisabledBackColor = Color.White;
            resources.ApplyResources(noteTextBox, SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193344, 2, typeof(SymbolSelectionForm.ColumnKey), 8));
            noteTextBox.ForeColor = Color.Black;
            noteTextBox.Name = SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193357, 12, typeof(SymbolManager2.Properties.Settings), 5);
            noteTextBox.PreventEnterBeep = true;

            controls.RateTextBox.BackColor = Color.White;
            controls.RateTextBox.Border.Class = ParameterNames.DecodeString(7, 376851700, null);
            controls.RateTextBox.Border.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(controls.RateTextBox, 2);
            controls.RateTextBox.DisabledBackColor = Color.White;
            resources.ApplyResources(controls.RateTextBox, SymbolManager2.Resources.Forms.FormLegend.DecodeString(6, 13L, null, 539264449));
            controls.RateTextBox.ForeColor = Color.Black;
            controls.RateTextBox.Name = SymbolManager2.Resources.Forms.FormLegend.DecodeString(7, 2L, null, 539264448);
            controls.RateTextBox.PreventEnterBeep = true;
            controls.RateTextBox.KeyPress += new KeyPressEventHandler(OnRateKeyPress);

            layoutPanel.SetColumnSpan(selectionCombo, 2);
            selectionCombo.DisplayMember = ColumnMappingWizard.DecodeString(1, null, 1188771437);
            resources.ApplyResources(selectionCombo, BrokerCostForm.DecodeString(5, 4L, 1351609314));
            selectionCombo.DrawMode = DrawMode.OwnerDrawFixed;
            selectionCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            selectionCombo.ForeColor = Color.Black;
            selectionCombo.FormattingEnabled = true;
            selectionCombo.Name = BrokerCostForm.DecodeString(2, 10L, 1351609317);
            selectionCombo.Style = eDotNetBarStyle.StyleManagerControlled;

            okButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(okButton, SymbolManager2.Properties.Resources.DecodeString(2042843315, null, 3));
            okButton.Name = SymbolManager2.Properties.Resources.DecodeString(2042843312, null, 0);
            okButton.Style = eDotNetBarStyle.StyleManagerControlled;
            okButton.Click += new EventHandler(OnOkClick);

            cancelButton.AccessibleRole = AccessibleRole.PushButton;
            cancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(cancelButton, SymbolManager2.Resources.Forms.FormLegend.DecodeString(4, 8L, null, 539264460));
            cancelButton.Name = SymbolManager2.Resources.Forms.FormLegend.DecodeString(2, 4L, null, 539264458);
            cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;

            controls.ActionButton.AccessibleRole = AccessibleRole.PushButton;
            layoutPanel.SetColumnSpan(controls.ActionButton, 2);
            resources.ApplyResources(controls.ActionButton, SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193351, 4, typeof(RecordLoader.FallbackKeySetHolder), 4));
            controls.ActionButton.Name = SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193348, 15, typeof(OptionChainForm), 7);
            controls.ActionButton.Style = eDotNetBarStyle.StyleManagerControlled;
            controls.ActionButton.Click += new EventHandler(OnActionButtonClick);

            controls.ContractButton.AccessibleRole = AccessibleRole.PushButton;
            layoutPanel.SetColumnSpan(controls.ContractButton, 2);
            resources.ApplyResources(controls.ContractButton, ComboItemLookup.DecodeString(8, 1083013185, 21));
            controls.ContractButton.Name = ComboItemLookup.DecodeString(6, 1083013199, 17);
            controls.ContractButton.Style = eDotNetBarStyle.StyleManagerControlled;
            controls.ContractButton.Click += new EventHandler(OnContractButtonClick);

            resources.ApplyResources(this, SymbolManager2.Resources.Forms.FormLegend.DecodeString(1, 13L, null, 539264718));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(controls.Panel);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = SymbolManager2.Properties.Resources.DecodeString(2042843317, null, 0);
            controls.Panel.ResumeLayout(false);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            ((ISupportInitialize)valueInput).EndInit();
            ResumeLayout(false);
        }
    }
}
