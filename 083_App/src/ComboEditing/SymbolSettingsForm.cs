/*
 * Edits one saved record, a set of checked list entries plus a costs choice tied to a data feed,
 * in a modal WinForms dialog backed by two databases. The constructor fills the checkbox list from
 * a SQLite file in the user folder and fills the costs combo. It then loads the saved selection
 * and costs id through the shared MySQL connection in ConnectionHolder. The record id, the data
 * feed id and the read-only flag travel through the controls holder, and OK saves either the whole
 * record or only the costs link, depending on that flag. Static helpers delete cache files, run
 * single-row writes and check ownership on the same connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace ComboEditing
{
    internal sealed class SymbolSettingsForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Costs id loaded by LoadSettings, or -1 when none was found. OnOkClick compares the combo
        /// selection against it so an unchanged choice skips the database write.
        /// </summary>
        private int currentCostsId;
        private DevComponents.DotNetBar.PanelEx mainPanel;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private System.Windows.Forms.Label costsLabel;
        private System.Windows.Forms.Label itemsLabel;
        private DevComponents.DotNetBar.ButtonX refreshButton;
        /// <summary>
        /// Shared holder for the child controls and the dialog's state. ColumnIndex holds the
        /// record id (-1 or below 1 means a new record), ColumnCount holds the data feed id, and
        /// IsLoaded holds the read-only flag. It must exist before InitializeComponent runs,
        /// because that method stores the created controls into its fields.
        /// </summary>
        private SecurityGridPanel2.FormControls controls;

        /// <summary>
        /// After a successful insert in OnOkClick this returns the new row id, because InsertRecord
        /// overwrites ColumnIndex with LastInsertedId.
        /// </summary>
        public int CurrentId
        {
            get { return controls.ColumnIndex; }
        }

        /// <summary>
        /// The order of steps matters. The controls holder is created before InitializeComponent,
        /// which fills it. The ids are stored before LoadSettings, which reads them. LoadData and
        /// LoadComboItems run first so that LoadSettings has list entries to check and combo items
        /// to select.
        /// </summary>
        public SymbolSettingsForm(int recordId, int dataFeedId, string title, bool readOnly)
        {
            controls = new SecurityGridPanel2.FormControls();
            controls.ColumnIndex = -1;
            controls.ColumnCount = -1;
            currentCostsId = -1;
            InitializeComponent();
            // Loads the window icon from a file path built under the application's base directory.
            Icon = new System.Drawing.Icon(DataLoginForm2.CombineToString<string, string, string>(AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Properties.Resources.Ⴍ(2042843752, null, 0), ComboItemLookup.ႠႭ(3, 1083013949, 13), 362, 323));
            controls.TitleLabel.Text = title;

            // The incoming recordId goes into ColumnIndex and dataFeedId into ColumnCount; every
            // later query and write reads them from there.
            controls.ColumnIndex = recordId;
            controls.ColumnCount = dataFeedId;
            LoadData();
            ComboItemHelper.LoadComboItems(controls.SymbolComboBox);
            LoadSettings();

            // When true, OnOkClick takes the costs-only path and never writes the checked items.
            controls.IsLoaded = readOnly;
            SymbolManager2.Properties.Resources.ႠႭ<Control>(controls.SelectionList, !readOnly, 'Ĝ', 360);
            SymbolManager2.Properties.Resources.ႠႭ<Control>(refreshButton, !readOnly, 'ǆ', 434);

            new ControlKeyBinder(new List<Control> { controls.SelectionList, controls.SymbolComboBox }, controls.OkButton, controls.ActionButton);
        }

        /// <summary>
        /// Rebuilds the checkbox list from the SQLite database. Three statements run first on the
        /// same connection, and any exception from them propagates to the caller. The read step
        /// then adds column 0 of each row as an unchecked entry. Errors during the read are logged
        /// instead of thrown, so the list can end up partly filled or empty. Callers that need to
        /// keep the current checks must save them before calling, as OnRefreshClick does, because
        /// the list is cleared here.
        /// </summary>
        protected void LoadData()
        {
            string databasePath = Path.Combine(SymbolSettingsForm2.GetUserFolder('Ĥ', 272), ColumnMappingWizard.DecodeString(1, null, 1188770396));
            using (SQLiteConnection connection = new SQLiteConnection(string.Format(ColumnMappingWizard.DecodeString(3, null, 1188770346), databasePath)))
            {
                connection.Open();
                using (SQLiteCommand command = new SQLiteCommand(SymbolManager2.Resources.Forms.FormLegend.Ⴃ(8, 0L, null, 539263163), connection))
                {
                    command.ExecuteNonQuery();
                }
                using (SQLiteCommand command = new SQLiteCommand(ColumnMappingWizard.DecodeString(4, null, 1188770312), connection))
                {
                    command.ExecuteNonQuery();
                }
                using (SQLiteCommand command = new SQLiteCommand(ComboItemLookup.ႠႭ(8, 1083014430, 2), connection))
                {
                    command.ExecuteNonQuery();
                }

                try
                {
                    // BeginUpdate suppresses repainting while entries are added; the matching
                    // EndUpdate sits in the finally block so the list repaints even after a failed
                    // read.
                    controls.SelectionList.BeginUpdate();
                    controls.SelectionList.Items.Clear();
                    using (SQLiteCommand command = new SQLiteCommand(ComboItemLookup.ႠႭ(0, 1083014226, 24), connection))
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ListViewItem item = new ListViewItem(ProgressForm.ReadColumnString<DbDataReader>(reader, 0, 121, 82));
                            item.Checked = false;
                            controls.SelectionList.Items.Add(item);
                        }
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
                finally
                {
                    controls.SelectionList.EndUpdate();
                }

                connection.Close();
            }
        }

        /// <summary>
        /// Checks each list entry whose text appears in the value split on '|', and unchecks every
        /// other entry. Example: for the value "A|B" and entries A and C, A becomes checked and C
        /// unchecked. A null or empty value, or one made only of separators, returns early and
        /// leaves all checks as they were.
        /// </summary>
        private void ApplyCheckedItems(string value)
        {
            if (string.IsNullOrEmpty(value))
                return;

            string[] parts = value.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 1)
                return;

            foreach (ListViewItem item in controls.SelectionList.Items)
            {
                if (item == null)
                    continue;
                item.Checked = parts.Contains(item.Text);
            }
        }

        /// <summary>
        /// Collects the text of every checked entry in list order. With nothing checked it returns
        /// an empty string, which OnOkClick treats as a missing selection.
        /// </summary>
        private string GetCheckedItems()
        {
            List<string> selected = new List<string>();
            foreach (ListViewItem item in controls.SelectionList.Items)
            {
                if (item == null)
                    continue;
                if (item.Checked)
                    selected.Add(item.Text);
            }
            // The result is read back by ApplyCheckedItems, which splits on '|'. The round trip in
            // OnRefreshClick and the stored values therefore depend on this separator matching
            // that character.
            return string.Join(ComboItemLookup.ႠႭ(6, 1083014378, 11), selected);
        }

        /// <summary>
        /// Logs in to a new Obbeno feed with no login control, purely as a check. On failure it
        /// shows a message and leaves the list untouched. On success it logs out, saves the current
        /// checks, reloads the list and reapplies the checks. Entries that no longer exist after
        /// the reload simply lose their check.
        /// </summary>
        private void OnRefreshClick(object sender, EventArgs e)
        {
            DataFeed.IDataFeed dataFeed = new Obbeno.Obbeno();
            if (!dataFeed.Login((DataFeed.LoginControl)null))
            {
                CommissionEntryForm.ShowMessageForm<string, IWin32Window, string>(SymbolManager2.Resources.Forms.Common.ႠႰ(), SymbolManager2.Resources.Forms.Common.ႠႭ(), true, null, 287, 363);
                return;
            }

            dataFeed.LogOut();
            string selectedItems = GetCheckedItems();
            LoadData();
            ApplyCheckedItems(selectedItems);
        }

        /// <summary>
        /// Does nothing for a new record (id below 1) or when the MySQL connection is missing or
        /// not open, which leaves the list unchecked and currentCostsId at -1. The first query
        /// reads a costs id for the data feed and the current user. The second query reads the
        /// record itself.
        /// </summary>
        private void LoadSettings()
        {
            if (controls.ColumnIndex < 1 || ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
                return;

            currentCostsId = -1;
            using (MySqlCommand command = new MySqlCommand(BrokerCostForm.DecodeString(6, 4L, 1351610151), ConnectionHolder.Connection))
            {
                command.Parameters.Add(new MySqlParameter(ParameterNames.Ⴗ(2, 376851678, null), MySqlDbType.Int32) { Value = controls.ColumnCount });
                command.Parameters.Add(new MySqlParameter(ParameterNames.Ⴗ(2, 376851571, null), MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    // Only the first row is used; when there is none, currentCostsId stays -1 and
                    // the record's own value below is used instead.
                    if (reader.Read())
                        currentCostsId = BrokerCostsForm.ReadInt32<DbDataReader>(reader, 0, 970, 'ϓ');
                    reader.Close();
                }
            }

            using (MySqlCommand command = new MySqlCommand(SymbolManager2.Properties.Resources.Ⴍ(2042845013, null, 3), ConnectionHolder.Connection))
            {
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193024, 5, typeof(ႥႣႨ), 1), MySqlDbType.Int32) { Value = controls.ColumnIndex });
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Column 3 holds the stored checked-items string and column 4 the record's
                        // costs id. The record's costs id is used only when the per-user query
                        // found nothing; for example, a per-user value of 12 wins over a record
                        // value of 8.
                        ApplyCheckedItems(reader.GetString(3));
                        if (currentCostsId < 0)
                            currentCostsId = reader.GetInt32(4);
                        ComboItemHelper.SelectItemByValue(controls.SymbolComboBox, currentCostsId);
                    }
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Does nothing unless the data feed id is at least 1 and the connection is open. In
        /// editable mode (IsLoaded false) it saves the checked items and the costs choice as one
        /// record. In read-only mode it only replaces the current user's costs link for the data
        /// feed, and only when the combo value changed.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            if (controls.ColumnCount < 1 || ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
                return;

            if (!controls.IsLoaded)
            {
                string selectedItems = GetCheckedItems();
                // An empty selection is refused: focus moves to the list and nothing is saved.
                if (string.IsNullOrEmpty(selectedItems))
                {
                    controls.SelectionList.Focus();
                    return;
                }

                bool saved = false;
                // Kept so a failed insert can restore the id, and so the code after the commit can
                // tell that a new record was created.
                int previousColumnIndex = controls.ColumnIndex;
                using (SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection))
                {
                    try
                    {
                        if (controls.ColumnIndex >= 1)
                        {
                            UpdateRecord(selectedItems);
                        }
                        else
                        {
                            // InsertRecord sets ColumnIndex to the new row id, which AddOptionEntry
                            // uses after the commit.
                            InsertRecord(selectedItems);
                        }
                        // Runs inside the same transaction block, so an exception while writing
                        // these rows reaches the catch below and rolls back the record write too.
                        LogSecurityChanges();
                        transaction.Commit();
                        saved = true;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        // InsertRecord may already have replaced ColumnIndex with an id that the
                        // rollback discarded; restoring it keeps a retry on the insert path.
                        controls.ColumnIndex = previousColumnIndex;
                        zalneBex.Logger.SymbolManager.Error(ex);
                        beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ႭႠ(), string.Format(SymbolManager2.Resources.NewSecurities.Common.ႰႰ(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, (IWin32Window)null);
                    }
                }

                if (!saved)
                    return;

                // Only a newly inserted record is registered with BrokerGridPanel, using the data
                // feed id and the id InsertRecord stored. Updates skip this step.
                if (previousColumnIndex < 1)
                    BrokerGridPanel.AddOptionEntry(BrokerGridPanel.BrokersColumns.T3, controls.ColumnCount, controls.ColumnIndex);
                // Deletes the cache files for every id linked to the data feed, so they reflect
                // the saved record.
                ClearCache();
                DialogResult = DialogResult.OK;
                SymbolSettingsForm2.SetMainFormInstance<Form>(this, 30, 71);
                return;
            }

            // Read-only path: a combo value below 1 means no valid costs choice, so the dialog
            // stays open.
            int costsId = ComboItemHelper.GetSelectedValue(controls.SymbolComboBox);
            if (costsId < 1)
                return;

            // When the choice equals the loaded value, no write is made and the dialog closes with
            // OK directly.
            if (costsId != currentCostsId)
            {
                bool costsSaved = false;
                using (SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection))
                {
                    try
                    {
                        // The first statement takes the data feed id and user id and runs before
                        // the second, which binds the same two values plus the new costs id. Both
                        // share one transaction, so a failure in either rolls both back and keeps
                        // the dialog open.
                        using (MySqlCommand command = new MySqlCommand(SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857192552, 10, typeof(FuturesSymbolForm), 0), ConnectionHolder.Connection))
                        {
                            command.Parameters.Add(new MySqlParameter(ParameterNames.Ⴗ(2, 376851678, null), MySqlDbType.Int32) { Value = controls.ColumnCount });
                            command.Parameters.Add(new MySqlParameter(ParameterNames.Ⴗ(5, 376851572, null), MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                            command.ExecuteNonQuery();
                        }

                        using (MySqlCommand command = new MySqlCommand(ParameterNames.Ⴗ(5, 376850451, null), ConnectionHolder.Connection))
                        {
                            command.Parameters.Add(new MySqlParameter(ParameterNames.Ⴗ(3, 376851679, null), MySqlDbType.Int32) { Value = controls.ColumnCount });
                            command.Parameters.Add(new MySqlParameter(ParameterNames.Ⴗ(2, 376851571, null), MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                            command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.Ⴃ(0, 12L, null, 539264530), MySqlDbType.Int32) { Value = costsId });
                            command.ExecuteNonQuery();
                        }

                        transaction.Commit();
                        costsSaved = true;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        zalneBex.Logger.SymbolManager.Error(ex);
                        beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ႭႠ(), string.Format(SymbolManager2.Resources.NewSecurities.Common.ႰႰ(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, (IWin32Window)null);
                    }
                }

                if (!costsSaved)
                    return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Writes a new record for the current user and data feed with the checked-items string and
        /// the selected costs id. It then stores the generated id in ColumnIndex; OnOkClick relies
        /// on that value after the commit and resets it after a rollback.
        /// </summary>
        private void InsertRecord(string items)
        {
            using (MySqlCommand command = new MySqlCommand(SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857192468, 3, typeof(FuturesSymbolEditor.SymbolDownloader), 5), ConnectionHolder.Connection))
            {
                command.Parameters.Add(new MySqlParameter(ParameterNames.Ⴗ(6, 376851575, null), MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                command.Parameters.Add(new MySqlParameter(ParameterNames.Ⴗ(7, 376851675, null), MySqlDbType.Int32) { Value = controls.ColumnCount });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Properties.Resources.Ⴍ(2042844940, null, 2), MySqlDbType.String) { Value = items });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.Ⴃ(6, 10L, null, 539264532), MySqlDbType.Int32) { Value = ComboItemHelper.GetSelectedValue(controls.SymbolComboBox) });
                command.ExecuteNonQuery();
                // LastInsertedId is a long; the cast assumes the new id fits in an int.
                controls.ColumnIndex = (int)command.LastInsertedId;
            }
        }

        /// <summary>
        /// Rewrites the existing record identified by ColumnIndex with the new checked-items string
        /// and the selected costs id.
        /// </summary>
        private void UpdateRecord(string items)
        {
            using (MySqlCommand command = new MySqlCommand(ParameterNames.Ⴗ(1, 376850578, null), ConnectionHolder.Connection))
            {
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193026, 13, typeof(BrokerGridPanel.SymbolTypeCache), 3), MySqlDbType.Int32) { Value = controls.ColumnIndex });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Properties.Resources.Ⴍ(2042844939, null, 5), MySqlDbType.String) { Value = items });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.Ⴃ(2, 9L, null, 539264528), MySqlDbType.Int32) { Value = ComboItemHelper.GetSelectedValue(controls.SymbolComboBox) });
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Inserts one row per id returned by SecurityGridPanel2.LoadIds for the data feed, and
        /// does nothing when that set is null or empty. One command is prepared once. Its three
        /// fixed parameters, including the current time taken once, are bound up front, and only
        /// the id parameter changes per row. Example: ids {5, 9} give two executions sharing one
        /// timestamp.
        /// </summary>
        private void LogSecurityChanges()
        {
            HashSet<int> securityIds = SecurityGridPanel2.LoadIds(controls.ColumnCount);
            if (securityIds == null || securityIds.Count < 1)
                return;

            using (MySqlCommand command = new MySqlCommand(BrokerCostForm.DecodeString(0, 6L, 1351609085), ConnectionHolder.Connection))
            {
                MySqlParameter securityParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.Ⴃ(3, 1L, null, 539264670), MySqlDbType.Int32);
                command.Parameters.Add(new MySqlParameter(BrokerCostForm.DecodeString(5, 15L, 1351608835), MySqlDbType.String) { Value = SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193283, 6, typeof(SymbolManager2.CtlSecurityDetailsVirtual), 4) });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Properties.Resources.Ⴍ(2042843696, null, 2), MySqlDbType.String) { Value = ComboItemLookup.ႠႭ(6, 1083014710, 12) });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.Ⴃ(1, 6L, null, 539264654), MySqlDbType.DateTime) { Value = PurchaseOrderControl.GetCurrentTime(428, 443) });
                command.Parameters.Add(securityParameter);

                foreach (int securityId in securityIds)
                {
                    securityParameter.Value = securityId;
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Runs when controls.CancelButton is clicked, as wired in InitializeComponent. It needs an
        /// open MySQL connection and a connected data feed; if none is connected it shows the
        /// connect dialog once and then looks again. The option settings come from a row keyed by
        /// the data feed id, the checked entries become the underlying names, and a chain of calls
        /// and puts is requested and shown in OptionChainForm.
        /// </summary>
        private void OnOptionChainClick(object sender, EventArgs e)
        {
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
                return;

            DataFeed.IDataFeed dataFeed;
            if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193283, 0, typeof(OptionChainForm), 4), out dataFeed))
                dataFeed = null;

            if (dataFeed == null)
            {
                using (SymbolManager2.Forms.FrmConnectDataFeed connectForm = new SymbolManager2.Forms.FrmConnectDataFeed())
                {
                    connectForm.ShowDialog();
                }
            }

            if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193287, 4, typeof(SymbolManager2.Resources.Forms.FormBrokerCosts), 0), out dataFeed))
                dataFeed = null;

            // Still no connected feed after the connect dialog, so a message is shown and nothing
            // else runs.
            if (dataFeed == null)
            {
                CommissionEntryForm.ShowMessageForm<string, IWin32Window, string>(SymbolManager2.Resources.Forms.Common.ႭႠ(), SymbolManager2.Resources.Forms.Common.ႷႭ(), true, null, 487, 403);
                return;
            }

            DataFeed.OptionsSymbol options = new DataFeed.OptionsSymbol { BrokerCostsID = ComboItemHelper.GetSelectedValue(controls.SymbolComboBox) };
            int symbolId = -1;
            int optionStyle = -1;
            int calcMethod = -1;

            using (MySqlCommand command = new MySqlCommand(ParameterNames.Ⴗ(4, 376852429, null), ConnectionHolder.Connection))
            {
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193028, 0, typeof(BrokerGridPanel.ClearFilter), 5), MySqlDbType.Int32) { Value = controls.ColumnCount });
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    // Reads only the first row. Without a row, symbolId stays -1, optionStyle and
                    // calcMethod stay -1, and the other options keep their defaults.
                    if (reader.Read())
                    {
                        symbolId = BrokerCostsForm.ReadInt32<DbDataReader>(reader, 2, 512, 'ș');
                        options.PointValue = SymbolManager2.Resources.Forms.FormCategories.Ⴗ<DbDataReader>(reader, 4, 729, 655);
                        options.LotSize = SymbolManager2.Resources.Forms.FormCategories.Ⴗ<DbDataReader>(reader, 5, 296, 382);
                        optionStyle = BrokerCostsForm.ReadInt32<DbDataReader>(reader, 6, 469, 'ǌ');
                        calcMethod = BrokerCostsForm.ReadInt32<DbDataReader>(reader, 7, 757, 'ˬ');
                        options.TickID = BrokerCostsForm.ReadInt32<DbDataReader>(reader, 10, 850, '͋');
                    }
                    reader.Close();
                }
            }

            // Only the values 0 and 1 set a style; any other value, including -1 from a missing
            // row, leaves Style at its initial value.
            if (optionStyle == 0)
                options.Style = DataFeed.OptionClass.American;
            else if (optionStyle == 1)
                options.Style = DataFeed.OptionClass.European;

            // Values 0 to 4 pick a specific method; every other value, including -1 from a missing
            // row, falls through to Bachelier.
            switch (calcMethod)
            {
                case 0:
                    options.Method = DataFeed.OptionCalcMethod.BlackScholes;
                    break;
                case 1:
                    options.Method = DataFeed.OptionCalcMethod.Black76;
                    break;
                case 2:
                    options.Method = DataFeed.OptionCalcMethod.BjerksundStensland;
                    break;
                case 3:
                    options.Method = DataFeed.OptionCalcMethod.BaroneAdesiWhaley;
                    break;
                case 4:
                    options.Method = DataFeed.OptionCalcMethod.Binomial;
                    break;
                default:
                    options.Method = DataFeed.OptionCalcMethod.Bachelier;
                    break;
            }

            // The search, exclude and underlying lists are emptied first, so the underlying list
            // holds exactly the currently checked entries.
            options.T3_Search.Clear();
            options.T3_Exclude.Clear();
            options.T3_Underlying.Clear();

            foreach (ListViewItem item in controls.SelectionList.Items)
            {
                if (item.Checked)
                    options.T3_Underlying.Add(item.Text);
            }

            List<DataFeed.BrokerOrderParameters> accounts = dataFeed.GetAllAccounts();
            // Uses the feed's first account, or null when the feed returns no list or an empty
            // one.
            DataFeed.BrokerOrderParameters account = accounts == null ? null : accounts.FirstOrDefault();
            DataFeed.SymbolSelection selection = dataFeed.GetSymbolSelectionFromSymbolManagerID(symbolId, account);
            // A null selection means the feed could not resolve the symbol id, for example -1 from
            // a missing row; a message is shown and no download starts.
            if (selection == null)
            {
                beeUI.beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.ႭႠ(), SymbolManager2.Resources.Forms.Common.ႭႷ(), true, (IWin32Window)null);
                return;
            }

            selection.OptionsData = options;
            object chain = null;
            // The form is disabled and the cursor changed before the blocking call, and DoEvents
            // lets those changes paint first. The finally block restores both even when the
            // download throws.
            Enabled = false;
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            try
            {
                chain = dataFeed.GetOptionChain(selection, DataFeed.OptionsChainDownloadFlags.Calls | DataFeed.OptionsChainDownloadFlags.Puts, (DataFeed.ChainDownloadProgressDelegate)null);
            }
            catch (Exception ex)
            {
                // A failed download is only logged; chain stays null and the message below is
                // shown instead.
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                Enabled = true;
                Cursor = Cursors.Default;
            }

            DataFeed.OptionChain optionChain = chain as DataFeed.OptionChain;
            if (optionChain == null)
            {
                beeUI.beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.ႭႠ(), SymbolManager2.Resources.Forms.Common.ႭႷ(), true, (IWin32Window)null);
                return;
            }

            using (OptionChainForm chainForm = new OptionChainForm(optionChain))
            {
                chainForm.ShowDialog();
            }
        }

        /// <summary>
        /// Deletes cache files named by ids under a fixed folder in the user folder. With single
        /// true, only the file named by id itself is deleted. Otherwise the id is treated as a data
        /// feed id and the files for every id from SecurityGridPanel2.LoadIds are deleted. It
        /// returns early for an id below 1 or a closed connection, and missing files are skipped.
        /// Example: id 7 with single true deletes at most the file named "7".
        /// </summary>
        internal static void ClearCacheFor(int id, bool single = false)
        {
            if (id < 1 || ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
                return;

            string folder = Path.Combine(SymbolSettingsForm2.GetUserFolder('ɻ', 591), BrokerCostForm.DecodeString(8, 8L, 1351610194));
            folder = Path.Combine(folder, ParameterNames.Ⴗ(6, 376852422, null));
            SymbolManager2.Resources.Forms.Common.Ⴍ<string>(folder, 'ù', 242);

            HashSet<int> ids = new HashSet<int>();
            // With single false the empty set is replaced by the loaded set, which can be null;
            // the null check below covers that.
            if (single)
                ids.Add(id);
            else
                ids = SecurityGridPanel2.LoadIds(id);

            if (ids == null)
                return;

            foreach (int securityId in ids)
            {
                string path = Path.Combine(folder, securityId.ToString());
                if (File.Exists(path))
                    File.Delete(path);
            }
        }

        /// <summary>
        /// Clears the cache for every id linked to this dialog's data feed, not just for this
        /// record.
        /// </summary>
        private void ClearCache()
        {
            ClearCacheFor(controls.ColumnCount, false);
        }

        /// <summary>
        /// Runs one write for the given id in its own transaction. It returns true only when the
        /// commit succeeded and at least one row was affected; for example, a statement matching no
        /// rows commits but returns false. Exceptions are rolled back and logged, never thrown. The
        /// FormWizardCommissioni.Ⴃ check chooses between a statement bound only to the id and one
        /// that also binds the current user's SymbolManagerID.
        /// </summary>
        public static bool SaveSymbolRecord(int id)
        {
            if (id < 1 || ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
                return false;

            string sql;
            MySqlParameter userParameter = null;
            if (SymbolManager2.Resources.Forms.FormWizardCommissioni.Ⴃ(410, 443))
            {
                sql = SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857192588, 2, typeof(SymbolSelectionForm.ExpiryComparers), 8);
            }
            else
            {
                sql = SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857192797, 10, typeof(RecordLoader), 0);
                userParameter = new MySqlParameter(ParameterNames.Ⴗ(1, 376851568, null), MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID };
            }

            bool success = false;
            int affected = 0;
            using (SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand(sql, ConnectionHolder.Connection))
                    {
                        command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193033, id, typeof(BrokerGridPanel.BrokerQueryContext), 8), MySqlDbType.Int32) { Value = id });
                        if (userParameter != null)
                            command.Parameters.Add(userParameter);
                        affected = command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    success = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            return success && affected > 0;
        }

        /// <summary>
        /// Returns false when the connection is not open, and true without a query for an id below
        /// 1 or when the FormWizardCommissioni.Ⴃ check passes. Otherwise it reads the owner from
        /// column 0 of the first row and compares it with the current user's SymbolManagerID. With
        /// no row the owner stays -1, which matches only a user id of -1.
        /// </summary>
        public static bool IsAccountOwnedByUser(int id)
        {
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
                return false;

            if (id < 1 || SymbolManager2.Resources.Forms.FormWizardCommissioni.Ⴃ(661, 692))
                return true;

            int ownerId = -1;
            using (MySqlCommand command = new MySqlCommand(BrokerCostForm.DecodeString(7, 1L, 1351610194), ConnectionHolder.Connection))
            {
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193030, 6, typeof(FormHelper.b), 7), MySqlDbType.Int32) { Value = id });
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                        ownerId = reader.GetInt32(0);
                    reader.Close();
                }
            }

            return ownerId == calneVo.UserInfo.SymbolManagerID;
        }

        /// <summary>
        /// Binds the id and an owner in one transactional write. The owner is userId when it is at
        /// least 1, otherwise the current user's SymbolManagerID; for example, the default -1 uses
        /// the current user. It returns false at once when the FormWizardCommissioni.Ⴃ check fails,
        /// and otherwise true only when the commit succeeded with at least one affected row.
        /// </summary>
        public static bool SaveSymbolAccount(int id, int userId = -1)
        {
            if (id < 1 || ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
                return false;

            if (!SymbolManager2.Resources.Forms.FormWizardCommissioni.Ⴃ(806, 775))
                return false;

            int ownerId = userId >= 1 ? userId : calneVo.UserInfo.SymbolManagerID;
            bool success = false;
            int affected = 0;
            using (SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand(SymbolManager2.Resources.Forms.FormLegend.Ⴃ(7, 10L, null, 539263145), ConnectionHolder.Connection))
                    {
                        command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193027, 5, typeof(global::App.GridEditing.AppSettings.FixedCategories), 2), MySqlDbType.Int32) { Value = id });
                        command.Parameters.Add(new MySqlParameter(ParameterNames.Ⴗ(2, 376851571, null), MySqlDbType.Int32) { Value = ownerId });
                        affected = command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    success = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            return success && affected > 0;
        }

        /// <summary>
        /// Disposes the component container held in the controls holder instead of one owned by the
        /// form itself, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && controls.Components != null)
                controls.Components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. A panel holds a table layout with the title, status and items labels,
        /// the checkbox list spanning three rows, the refresh button, the costs combo, and the OK,
        /// action and cancel buttons in the bottom row. Text and sizes come from the form's
        /// resources. It wires OkButton to OnOkClick, refreshButton to OnRefreshClick and
        /// CancelButton to OnOptionChainClick. ActionButton closes the dialog with
        /// DialogResult.Cancel through its DialogResult property and has no Click handler. Most
        /// child controls are stored into the controls holder, so that holder must already exist.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolSettingsForm));
            mainPanel = new DevComponents.DotNetBar.PanelEx();
            layoutPanel = new beeUI.beeTableLayoutPanel();
            controls.TitleLabel = new System.Windows.Forms.Label();
            costsLabel = new System.Windows.Forms.Label();
            controls.SymbolComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            controls.OkButton = new DevComponents.DotNetBar.ButtonX();
            controls.ActionButton = new DevComponents.DotNetBar.ButtonX();
            controls.StatusLabel = new System.Windows.Forms.Label();
            itemsLabel = new System.Windows.Forms.Label();
            controls.SelectionList = new beeUI.beeCheckBoxList();
            refreshButton = new DevComponents.DotNetBar.ButtonX();
            controls.CancelButton = new DevComponents.DotNetBar.ButtonX();
            mainPanel.SuspendLayout();
            layoutPanel.SuspendLayout();
            SuspendLayout();

            mainPanel.CanvasColor = System.Drawing.Color.Empty;
            mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            mainPanel.Controls.Add(layoutPanel);
            mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(mainPanel, SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193166, 1, typeof(global::App.GridEditing.AppSettings.SymbolTypeEnum), 3));
            mainPanel.Name = SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193161, 6, typeof(ResourceKey), 4);
            mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            mainPanel.Style.GradientAngle = 90;

            resources.ApplyResources(layoutPanel, BrokerCostForm.DecodeString(0, 1L, 1351609314));
            layoutPanel.Controls.Add(controls.TitleLabel, 1, 1);
            layoutPanel.Controls.Add(costsLabel, 1, 6);
            layoutPanel.Controls.Add(controls.SymbolComboBox, 3, 6);
            layoutPanel.Controls.Add(controls.OkButton, 3, 8);
            layoutPanel.Controls.Add(controls.ActionButton, 4, 8);
            layoutPanel.Controls.Add(controls.StatusLabel, 1, 2);
            layoutPanel.Controls.Add(itemsLabel, 1, 3);
            layoutPanel.Controls.Add(controls.SelectionList, 3, 2);
            layoutPanel.Controls.Add(refreshButton, 3, 5);
            layoutPanel.Controls.Add(controls.CancelButton, 1, 8);
            layoutPanel.Name = BrokerCostForm.DecodeString(1, 8L, 1351609315);

            resources.ApplyResources(controls.TitleLabel, SymbolManager2.Properties.Resources.Ⴍ(2042844132, null, 4));
            layoutPanel.SetColumnSpan(controls.TitleLabel, 4);
            controls.TitleLabel.Name = SymbolManager2.Properties.Resources.Ⴍ(2042844135, null, 7);

            resources.ApplyResources(costsLabel, BrokerCostForm.DecodeString(5, 11L, 1351608945));
            layoutPanel.SetColumnSpan(costsLabel, 2);
            costsLabel.Name = BrokerCostForm.DecodeString(7, 7L, 1351608947);

            layoutPanel.SetColumnSpan(controls.SymbolComboBox, 2);
            controls.SymbolComboBox.DisplayMember = ColumnMappingWizard.DecodeString(7, null, 1188771435);
            resources.ApplyResources(controls.SymbolComboBox, ParameterNames.Ⴗ(2, 376851693, null));
            controls.SymbolComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            controls.SymbolComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            controls.SymbolComboBox.FormattingEnabled = true;
            controls.SymbolComboBox.Name = ParameterNames.Ⴗ(0, 376851695, null);
            controls.SymbolComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            controls.OkButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(controls.OkButton, ComboItemLookup.ႠႭ(4, 1083014663, 20));
            controls.OkButton.Name = ComboItemLookup.ႠႭ(4, 1083014663, 1);
            controls.OkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            controls.OkButton.Click += new EventHandler(OnOkClick);

            controls.ActionButton.AccessibleRole = AccessibleRole.PushButton;
            controls.ActionButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(controls.ActionButton, ColumnMappingWizard.DecodeString(5, null, 1188771320));
            controls.ActionButton.Name = ColumnMappingWizard.DecodeString(7, null, 1188771322);
            controls.ActionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(controls.StatusLabel, SymbolManager2.Resources.Forms.FormLegend.Ⴃ(5, 5L, null, 539263898));
            layoutPanel.SetColumnSpan(controls.StatusLabel, 2);
            controls.StatusLabel.Name = SymbolManager2.Resources.Forms.FormLegend.Ⴃ(0, 13L, null, 539263903);

            resources.ApplyResources(itemsLabel, ColumnMappingWizard.DecodeString(4, null, 1188771324));
            layoutPanel.SetColumnSpan(itemsLabel, 2);
            itemsLabel.Name = ColumnMappingWizard.DecodeString(2, null, 1188771322);

            controls.SelectionList.Border.Class = ColumnMappingWizard.DecodeString(5, null, 1188770324);
            controls.SelectionList.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            controls.SelectionList.CheckBoxes = true;
            layoutPanel.SetColumnSpan(controls.SelectionList, 2);
            resources.ApplyResources(controls.SelectionList, SymbolManager2.Resources.Forms.FormLegend.Ⴃ(0, 5L, null, 539263898));
            controls.SelectionList.HeaderStyle = ColumnHeaderStyle.None;
            controls.SelectionList.MultiSelect = false;
            controls.SelectionList.Name = SymbolManager2.Resources.Forms.FormLegend.Ⴃ(6, 7L, null, 539263900);
            layoutPanel.SetRowSpan(controls.SelectionList, 3);
            controls.SelectionList.UseCompatibleStateImageBehavior = false;
            controls.SelectionList.View = View.Details;

            refreshButton.AccessibleRole = AccessibleRole.PushButton;
            layoutPanel.SetColumnSpan(refreshButton, 2);
            resources.ApplyResources(refreshButton, BrokerCostForm.DecodeString(4, 1L, 1351608597));
            refreshButton.Name = BrokerCostForm.DecodeString(6, 15L, 1351608599);
            refreshButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            refreshButton.Click += new EventHandler(OnRefreshClick);

            controls.CancelButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(controls.CancelButton, SymbolManager2.Properties.Resources.Ⴍ(2042843479, null, 0));
            controls.CancelButton.Name = SymbolManager2.Properties.Resources.Ⴍ(2042843477, null, 2);
            controls.CancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            controls.CancelButton.Click += new EventHandler(OnOptionChainClick);

            resources.ApplyResources(this, SymbolManager2.Resources.Forms.FormLegend.Ⴃ(5, 9L, null, 539264714));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainPanel);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = ColumnMappingWizard.DecodeString(2, null, 1188770786);
            mainPanel.ResumeLayout(false);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Plain container of ribbon item references, a click handler and a state value as internal
        /// fields. The empty constructor sets nothing, so every field keeps its default value until
        /// the code that uses the container assigns it.
        /// </summary>
        internal sealed class RibbonControls
        {
            internal EventHandler ClickHandler;
            internal DevComponents.DotNetBar.RibbonPanel RibbonPanelMain;
            internal DevComponents.DotNetBar.ButtonItem FileButton;
            internal DevComponents.DotNetBar.ButtonItem HomeButton;
            internal DevComponents.DotNetBar.ButtonItem ViewButton;
            internal DevComponents.DotNetBar.ButtonItem ToolsButton;
            internal DevComponents.DotNetBar.ItemContainer ToolsContainer;
            internal DevComponents.DotNetBar.ButtonItem HelpButton;
            internal DevComponents.DotNetBar.ButtonItem OptionsButton;
            internal DevComponents.DotNetBar.ButtonItem ExitButton;
            internal DevComponents.DotNetBar.ApplicationButton AppMenuButton;
            internal DevComponents.DotNetBar.ButtonItem NewButton;
            internal DevComponents.DotNetBar.RibbonTabItem HomeTab;
            internal DevComponents.DotNetBar.LabelItem StatusLabel;
            internal DevComponents.DotNetBar.ItemContainer ActionsContainer;
            internal DevComponents.DotNetBar.ButtonItem OpenButton;
            internal DevComponents.DotNetBar.ButtonItem SaveButton;
            internal DevComponents.DotNetBar.ItemContainer EditContainer;
            internal DevComponents.DotNetBar.ButtonItem CopyButton;
            internal DevComponents.DotNetBar.ButtonItem PasteButton;
            internal DevComponents.DotNetBar.ButtonItem ExportButton;
            internal DevComponents.DotNetBar.ButtonItem ImportButton;
            internal OrderStatuses ContextState;

            internal RibbonControls()
            {
            }
        }
    }
}
