/*
 * A WinForms dialog that creates or edits a market entry (name, time zone and barchart) and, in a
 * second mode, only reassigns its barchart, writing to MySQL over AppSettings.ConnectionPrimary.
 * The constructor fills the time-zone and barchart combos, and then LoadMarketsData reads the
 * stored rows to preselect values. State lives in _markets: Index holds the entry id, Left the
 * barchart id passed in, and Top the barchart id read from the database. The commit handler picks
 * its branch from _allowEdit, and each write runs inside a POTransaction that is rolled back and
 * logged on failure. Static helpers run standalone statements by id and report success through
 * affected-row counts or an owner comparison.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using FormsCommon = SymbolManager2.Resources.Forms.Common;
using RootCommon = SymbolManager2.Resources.NewSecurities.Common;
using FormWizardCommissioni = SymbolManager2.Resources.Forms.FormWizardCommissioni;
using DataManagerExt = SymbolManager2.DataManagerExt;
using CtlSecurityDetailsVirtual = SymbolManager2.CtlSecurityDetailsVirtual;

namespace App.GridEditing
{
    internal sealed partial class SymbolSettingsForm : MetroForm
    {
        /// <summary>
        /// Chooses the commit branch: false saves name and time zone through an insert or update,
        /// true only moves the entry to the barchart picked in ctlBarChartComboBox.
        /// </summary>
        private readonly bool _allowEdit;

        public SymbolSettingsForm(int ID, int barchartID, string name, bool allowEdit)
        {
            // The three ComboRow values start at -1 as "not set" markers: an Index below 1 means
            // the entry is new, and a Top below 0 means no barchart id has been read yet.
            _markets = new SymbolManager2.Resources.Forms.FormMarkets.ComboRow();
            _markets.Left = -1;
            _markets.Top = -1;
            _markets.Index = -1;

            InitializeComponent();
            // The icon path is built from the application base directory, so it does not depend on
            // the current working directory.
            Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DataFeedForm.DecodeString(4, 5L, 1083098819), FormWizardCommissioni.DecodeString(235219372, '8', 6)));

            _markets.TitleLabel.Text = name;

            // Index and Left must be set before LoadMarketsData runs, because that method's
            // early-exit check and both queries read them.
            SetCurrentId(ID);
            _markets.Left = barchartID;

            ctlNameTextBox.Text = string.Empty;

            // Both combos are filled before LoadMarketsData, since SetTimeZone and
            // SelectItemByValue can only select items that already exist.
            FillTimeZones();
            ComboBoxHelpers.FillComboBox(ctlBarChartComboBox);
            LoadMarketsData();

            _allowEdit = allowEdit;

            // When allowEdit is true, the name box and time-zone combo are disabled, leaving only
            // the barchart combo editable; this matches the commit branch that ignores name and
            // time zone.
            ctlNameTextBox.Enabled =
            _markets.ComboBox.Enabled = !allowEdit;

            // The binder is created only for its side effects on the listed controls and buttons,
            // and no reference to it is kept.
            new KeyHandlerBinder(new List<Control>
            {
                ctlNameTextBox,
                _markets.ComboBox,
                ctlBarChartComboBox
            }, _markets.ActionButton, buttonCancel);
        }

        public int GetCurrentId()
        {
            return _markets.Index;
        }

        private void SetCurrentId(int id)
        {
            _markets.Index = id;
        }

        /// <summary>
        /// Lists every system time zone, showing StandardName and storing Id as the value. The
        /// drop-down is widened only when the widest text exceeds the box. For example, text of 300
        /// px in a 200 px box with a 17 px scrollbar gives 300 + 17 + 8 = 325.
        /// </summary>
        private void FillTimeZones()
        {
            _markets.ComboBox.BeginUpdate();

            try
            {
                int maxWidth = 0;
                _markets.ComboBox.Items.Clear();

                foreach (var tz in TimeZoneInfo.GetSystemTimeZones())
                {
                    var timeZone = new beeUI.ComboItem(tz.StandardName, tz.Id);
                    _markets.ComboBox.Items.Add(timeZone);
                    int width = TextRenderer.MeasureText(tz.StandardName, Font).Width;
                    if (width > maxWidth)
                        maxWidth = width;
                }

                if (maxWidth > _markets.ComboBox.Width)
                    _markets.ComboBox.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
            }
            catch (Exception e)
            {
                // Errors are only logged, so the dialog still opens with whatever items were added
                // before the failure.
                Logger.SymbolManager.Error(e);
            }
            finally
            {
                // Runs even after an error, so the combo is never left in update mode, and the
                // first item becomes the default selection whenever any item exists.
                _markets.ComboBox.EndUpdate();
                if (_markets.ComboBox.Items.Count > 0)
                    _markets.ComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Loads stored values for an existing entry. A new entry (Index below 1), a missing
        /// barchart id or a closed or absent connection only sets a default time zone and leaves
        /// the name empty.
        /// </summary>
        private void LoadMarketsData()
        {
            if (GetCurrentId() < 1 || _markets.Left < 1 ||
                AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                SetTimeZone(MainForm2.DecodeString(null, 26, 1025424206, 3));
                return;
            }

            // Reset so that a failed first lookup leaves Top negative and the market row's own
            // barchart column is used instead.
            _markets.Top = -1;

            // The first query looks up a barchart id by Left and a computed value, and keeps
            // column 0 of the first row only.
            using (var getBarchartCommand = new MySqlCommand(FormWizardCommissioni.DecodeString(235219058, '\u0007', 4), AppSettings.ConnectionPrimary))
            {
                getBarchartCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(0, 9L, 1083098797), MySqlDbType.Int32) { Value = _markets.Left });
                getBarchartCommand.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219364, '|', 1), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(42, 10) });

                using (var reader = getBarchartCommand.ExecuteReader())
                {
                    if (reader.Read())
                        _markets.Top = reader.GetInt32(0);

                    reader.Close();
                }
            }

            // The second query reads the market by its id. Columns 0, 1 and 2 are read as the
            // name, the time-zone id and a fallback barchart id.
            using (var getMarketCommand = new MySqlCommand(CtlSecurityDetailsVirtual.DecodeString(2069684190, 26, 5, 4), AppSettings.ConnectionPrimary))
            {
                getMarketCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(1, 3L, 1083098741), MySqlDbType.Int32) { Value = GetCurrentId() });

                using (var market = getMarketCommand.ExecuteReader())
                {
                    if (market.Read())
                    {
                        ctlNameTextBox.Text = market.GetString(0);
                        SetTimeZone(market.GetString(1));

                        // For example, if the first query returned no row, Top is still -1 here,
                        // so column 2 supplies the id that is preselected below.
                        if (_markets.Top < 0)
                            _markets.Top = market.GetInt32(2);

                        ComboBoxHelpers.SelectItemByValue(ctlBarChartComboBox, _markets.Top);
                    }

                    market.Close();
                }
            }
        }

        /// <summary>
        /// Linear search that compares each item's Value, as a string, with s and selects the first
        /// match. Items that are not ComboItem are skipped. With no match, the current selection
        /// stays, which after FillTimeZones is the first zone.
        /// </summary>
        private void SetTimeZone(string s)
        {
            try
            {
                int nItems = _markets.ComboBox.Items.Count;

                for (int i = 0; i < nItems; i++)
                {
                    var timeZone = _markets.ComboBox.Items[i] as beeUI.ComboItem;

                    if (timeZone == null)
                        continue;

                    if (Convert.ToString(timeZone.Value) == s)
                    {
                        _markets.ComboBox.SelectedIndex = i;
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.SymbolManager.Error(exception);
            }
        }

        /// <summary>
        /// Returns silently without a barchart id or an open connection. An empty name only moves
        /// focus to the name box, so the dialog stays open.
        /// </summary>
        private void ctlCommitButton_Click(object sender, EventArgs e)
        {
            if (_markets.Left < 1) return;
            if (AppSettings.ConnectionPrimary == null) return;
            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open) return;

            if (string.IsNullOrEmpty(ctlNameTextBox.Text))
            {
                ctlNameTextBox.Focus();
                return;
            }

            if (!_allowEdit)
            {
                // The selected time zone must be a ComboItem whose value converts to a non-empty
                // string; otherwise focus returns to the combo and nothing is written.
                string timeZoneId = string.Empty;
                var timeZone = _markets.ComboBox.SelectedItem as beeUI.ComboItem;

                if (timeZone == null)
                {
                    _markets.ComboBox.Focus();
                    return;
                }

                try
                {
                    timeZoneId = Convert.ToString(timeZone.Value);
                }
                catch
                {
                    timeZoneId = string.Empty;
                }

                if (string.IsNullOrEmpty(timeZoneId))
                {
                    _markets.ComboBox.Focus();
                    return;
                }

                var movedOK = false;
                // Captured before InsertMarket changes Index, so the rollback and grid code below
                // still know the entry started as new.
                var isNew = GetCurrentId() < 1;
                var transaction = new POTransaction(AppSettings.ConnectionPrimary);

                try
                {
                    // An Index below 1 means the entry does not exist yet. InsertMarket sets Index
                    // from the new row id before AddSecurityEntry runs after the commit, so the
                    // grid gets the real id and not -1.
                    if (isNew)
                    {
                        InsertMarket(timeZoneId);
                    }
                    else
                    {
                        UpdateMarket(timeZoneId);
                    }

                    // The history row is written for both insert and update before the commit, so
                    // a failing history insert also rolls back the market change.
                    InsertHistory();
                    transaction.Commit();
                    movedOK = true;
                }
                catch (Exception exception)
                {
                    transaction.Rollback();
                    // Clears the id that InsertMarket set from a row that was never committed, so
                    // a retry inserts again instead of updating a missing row.
                    if (isNew)
                        SetCurrentId(-1);
                    Logger.SymbolManager.Error(exception);
                    beeDialogs.ShowTaskError(FormsCommon.ResourceText32(), string.Format(RootCommon.GetMenuText(), exception.ExtendedMessage()), true, null);
                }
                finally
                {
                    transaction.Dispose();
                }

                // After a failure the error dialog has been shown and the form stays open for
                // another attempt.
                if (!movedOK)
                    return;

                // Only new entries are added to the grid, and they use the id assigned by
                // InsertMarket.
                if (isNew)
                    BrokerGridPanel.AddSecurityEntry(BrokerGridPanel.BrokersColumns.BARCHART, _markets.Left, GetCurrentId());

                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // Barchart-only branch. A selected value below 1 does nothing, and picking the
            // barchart already stored in Top closes with OK without touching the database.
            int barchartID = ComboBoxHelpers.GetSelectedValue(ctlBarChartComboBox);

            if (barchartID < 1)
                return;

            if (barchartID == _markets.Top)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            var updatedOK = false;
            var barchartTransaction = new POTransaction(AppSettings.ConnectionPrimary);

            try
            {
                // A delete keyed on Left and a computed value runs before an update that takes
                // Left, the current user id and the new barchart id. Both run between creating the
                // POTransaction and committing it, so a failure in either leads to Rollback.
                using (var deleteCommand = new MySqlCommand(DataManagerExt.ResolveText(4, 8, null, 62029144), AppSettings.ConnectionPrimary))
                {
                    deleteCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(6, 10L, 1083098795), MySqlDbType.Int32) { Value = _markets.Left });
                    deleteCommand.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219362, '\u0001', 7), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(787, 819) });
                    deleteCommand.ExecuteNonQuery();
                }

                using (var updateCommand = new MySqlCommand(DataFeedForm.DecodeString(6, 13L, 1083098221), AppSettings.ConnectionPrimary))
                {
                    updateCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(3, 15L, 1083098798), MySqlDbType.Int32) { Value = _markets.Left });
                    updateCommand.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219363, 'Î', 6), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                    updateCommand.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 5, 1025423537, 0), MySqlDbType.Int32) { Value = barchartID });
                    updateCommand.ExecuteNonQuery();
                }

                barchartTransaction.Commit();
                updatedOK = true;
            }
            catch (Exception exception)
            {
                barchartTransaction.Rollback();
                Logger.SymbolManager.Error(exception);
                // Failure is logged and shown; updatedOK stays false, so the form does not close.
                beeDialogs.ShowTaskError(FormsCommon.ResourceText32(), string.Format(RootCommon.GetMenuText(), exception.ExtendedMessage()), true, null);
            }
            finally
            {
                barchartTransaction.Dispose();
            }

            if (!updatedOK)
                return;

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Inserts the market with Left, the name, the time-zone id and the selected barchart
        /// value, then stores the new row id in Index. The long LastInsertedId is cast to int.
        /// </summary>
        private void InsertMarket(string timeZoneId)
        {
            using (var insertCommand = new MySqlCommand(ComboBoxHelpers.GetCachedString('1', 0, 1185774739, null), AppSettings.ConnectionPrimary))
            {
                insertCommand.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219367, '÷', 2), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(144, 176) });
                insertCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(2, 6L, 1083098799), MySqlDbType.Int32) { Value = _markets.Left });
                insertCommand.Parameters.Add(new MySqlParameter(DataManagerExt.ResolveText(7, 4, null, 62028836), MySqlDbType.String) { Value = ctlNameTextBox.Text });
                insertCommand.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 18, 1025424163, 6), MySqlDbType.String) { Value = timeZoneId });
                insertCommand.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 4, 1025423545, 8), MySqlDbType.Int32) { Value = ComboBoxHelpers.GetSelectedValue(ctlBarChartComboBox) });
                insertCommand.ExecuteNonQuery();

                SetCurrentId((int)insertCommand.LastInsertedId);
            }
        }

        /// <summary>
        /// Updates the row keyed by the current id with the name, time zone and selected barchart
        /// value. The caller treats any exception as a reason to roll back.
        /// </summary>
        private void UpdateMarket(string timeZoneId)
        {
            using (var updateCommand = new MySqlCommand(CtlSecurityDetailsVirtual.DecodeString(2069684120, 29, 20, 5), AppSettings.ConnectionPrimary))
            {
                updateCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(6, 5L, 1083098738), MySqlDbType.Int32) { Value = GetCurrentId() });
                updateCommand.Parameters.Add(new MySqlParameter(DataManagerExt.ResolveText(1, 4, null, 62028834), MySqlDbType.String) { Value = ctlNameTextBox.Text });
                updateCommand.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 9, 1025424161, 4), MySqlDbType.String) { Value = timeZoneId });
                updateCommand.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 22, 1025423541, 4), MySqlDbType.Int32) { Value = ComboBoxHelpers.GetSelectedValue(ctlBarChartComboBox) });
                updateCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes one history row from two fixed strings, the barchart id in Left and the current
        /// UTC time. It must run inside the caller's transaction to be undone with the market
        /// change.
        /// </summary>
        private void InsertHistory()
        {
            using (var historyCommand = new MySqlCommand(ComboBoxHelpers.GetCachedString(']', 6, 1185775192, null), AppSettings.ConnectionPrimary))
            {
                historyCommand.Parameters.Add(new MySqlParameter(ComboBoxHelpers.GetCachedString('^', 0, 1185775337, null), MySqlDbType.String) { Value = DataFeedForm.DecodeString(8, 14L, 1083098600) });
                historyCommand.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796021, '9', 7), MySqlDbType.String) { Value = CtlSecurityDetailsVirtual.DecodeString(2069683538, 13, 3, 8) });
                historyCommand.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 20, 1025423360, 2), MySqlDbType.Int32) { Value = _markets.Left });
                historyCommand.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796026, '5', 5), MySqlDbType.DateTime) { Value = DateTime.UtcNow });
                historyCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns false at once for an id below 1 or an unavailable connection. The statement text
        /// depends on an access check, and without access an extra parameter from ComputeChecksum
        /// is added.
        /// </summary>
        public static bool RunCommandTransaction(int id)
        {
            if (id < 1)
                return false;

            if (AppSettings.ConnectionPrimary == null)
                return false;

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return false;

            string query;
            MySqlParameter userParameter = null;
            bool isOperationOK = false;
            int affectedRows = 0;

            if (BrokerAssignmentForm.IsAccessAllowed(804, 805))
            {
                query = DataFeedForm.DecodeString(8, 13L, 1083098621);
            }
            else
            {
                query = DataFeedForm.DecodeString(5, 3L, 1083098517);
                userParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219373, '\u0017', 8), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(506, 474) };
            }

            var transaction = new POTransaction(AppSettings.ConnectionPrimary);

            try
            {
                using (var command = new MySqlCommand(query, AppSettings.ConnectionPrimary))
                {
                    command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(7, 13L, 1083098739), MySqlDbType.Int32) { Value = id });

                    if (userParameter != null)
                        command.Parameters.Add(userParameter);

                    // The affected-row count is kept so that the method can tell a committed no-op
                    // from a real change.
                    affectedRows = command.ExecuteNonQuery();
                }

                transaction.Commit();
                isOperationOK = true;
            }
            catch (Exception exception)
            {
                transaction.Rollback();
                Logger.SymbolManager.Error(exception);
            }
            finally
            {
                transaction.Dispose();
            }

            if (!isOperationOK)
                return false;

            // True only when the commit succeeded and at least one row changed. For example, an id
            // that matches no row commits but returns false.
            return affectedRows > 0;
        }

        /// <summary>
        /// New entries (id below 1) and users passing the access check count as owners. Otherwise
        /// ownership is read from the database and compared with UserInfo.SymbolManagerID.
        /// </summary>
        public static bool IsOwnedByUser(int id)
        {
            if (AppSettings.ConnectionPrimary == null)
                return false;

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return false;

            // This check comes after the connection checks, so a missing connection returns false
            // even for a new entry.
            if (id < 1)
                return true;

            if (BrokerAssignmentForm.IsAccessAllowed(327, 326))
                return true;

            // Stays -1 when no row is found, so a missing entry reads as not owned unless
            // SymbolManagerID is itself -1.
            int owner = -1;

            using (var command = new MySqlCommand(FormWizardCommissioni.DecodeString(235219923, 'ì', 0), AppSettings.ConnectionPrimary))
            {
                command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(6, 3L, 1083098738), MySqlDbType.Int32) { Value = id });

                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                        owner = reader.GetInt32(0);

                    reader.Close();
                }
            }

            return owner == UserInfo.SymbolManagerID;
        }

        /// <summary>
        /// Requires an open connection, an id of 1 or more and a passed access check. The owner
        /// written is userId when it is 1 or more, which the default -1 never is, and otherwise a
        /// value from ComputeChecksum.
        /// </summary>
        public static bool ExecuteInsertTransaction(int id, int userId = -1)
        {
            if (id < 1)
                return false;

            if (AppSettings.ConnectionPrimary == null)
                return false;

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return false;

            if (!BrokerAssignmentForm.IsAccessAllowed(951, 950))
                return false;

            bool isOperationOK = false;
            int affectedRows = 0;
            int owner = userId >= 1 ? userId : ComboBoxHelpers.ComputeChecksum(894, 862);

            var transaction = new POTransaction(AppSettings.ConnectionPrimary);

            try
            {
                using (var command = new MySqlCommand(ComboBoxHelpers.GetCachedString('®', 3, 1185774956, null), AppSettings.ConnectionPrimary))
                {
                    command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(6, 10L, 1083098738), MySqlDbType.Int32) { Value = id });
                    command.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219363, '¨', 6), MySqlDbType.Int32) { Value = owner });

                    affectedRows = command.ExecuteNonQuery();
                }

                transaction.Commit();
                isOperationOK = true;
            }
            catch (Exception exception)
            {
                transaction.Rollback();
                Logger.SymbolManager.Error(exception);
            }
            finally
            {
                transaction.Dispose();
            }

            if (!isOperationOK)
                return false;

            // As with RunCommandTransaction, true needs both a successful commit and at least one
            // affected row.
            return affectedRows > 0;
        }

        /// <summary>
        /// Releases the designer components container, if any, before the base form disposes its
        /// own resources.
        /// </summary>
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
