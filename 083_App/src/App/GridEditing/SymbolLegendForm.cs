/*
 * Edits which symbols belong to a plan row for one broker value, and which combo entry goes with
 * them. The list is filled from a local SQLite database, and the plan is read from and saved to
 * the MySQL connection in AppSettings.ConnectionPrimary. The constructor fills the list, then the
 * combo, then loads the saved plan, and the later steps depend on the earlier ones. Cmns carries
 * the shared state: Spacing holds the broker value bound as every pBroker parameter, and Padding
 * holds the plan id behind CurrentSelection. The static helpers at the end work on the same
 * connection without needing an open form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace App.GridEditing
{
    internal sealed partial class SymbolLegendForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Commsinoe di default or per broker
        /// </summary>
        readonly bool defaultCommission;
        
        /// <summary>
        /// Holds the combo value found for the current broker and user, where -1 means none found.
        /// loadGrid sets it, and in default mode symbolAdd_Click compares the combo selection
        /// against it, writing only when the two differ.
        /// </summary>
        int idCommissione = -1;

        /// <summary>
        /// Designer controls used only inside this class; the title label, combo, item list and
        /// layout panel live on Cmns instead and are created in InitializeComponent.
        /// </summary>
        private DevComponents.DotNetBar.PanelEx _panelEx1;
        private System.Windows.Forms.Label configBrokerLabel;
        private DevComponents.DotNetBar.ButtonX symbolAdd;
        private DevComponents.DotNetBar.ButtonX symbolDelete;
        private System.Windows.Forms.Label lblBroker;
        private System.Windows.Forms.Label lblConfig;
        private DevComponents.DotNetBar.ButtonX btnSettings;
        private DevComponents.DotNetBar.ButtonX btnConnect;
        /// <summary>
        /// Shared holder for four controls plus two ints: Spacing is the s constructor argument and
        /// Padding backs CurrentSelection, so both must be set through Cmns before any query method
        /// runs.
        /// </summary>
        SymbolManager2.Resources.Forms.FormLegend.LegendControls Cmns;

        static SymbolLegendForm()
        {
            // A static constructor runs once, before the first instance is created or any static
            // member is used, so this registration is already in place when InitializeComponent
            // loads resources.
            FuturesSymbolDialog.RegisterResourceResolver();
        }

        /// <summary>
        /// m is the plan id (below 1 for a new plan), s the broker value, Nm the title text, and
        /// def switches to default mode. The call order matters because each step reads what the
        /// step before it set.
        /// </summary>
        public SymbolLegendForm(int m, int s, string Nm, bool def)
        {
            // Cmns must exist before InitializeComponent, which stores controls into it. Spacing
            // and Padding start at -1 so that nothing counts as a valid broker or plan until the
            // arguments are applied.
            Cmns = new SymbolManager2.Resources.Forms.FormLegend.LegendControls();
            Cmns.Spacing = -1;
            idCommissione = -1;
            Cmns.Padding = -1;

            InitializeComponent();

            // The Icon constructor loads the icon from a file path built from the base directory
            // plus two fixed parts, and it throws if that file cannot be read, which stops the
            // form from being built.
            System.Drawing.Icon ic = new System.Drawing.Icon(SymbolManager2.CtlSecurityDetailsVirtual.CombinePath<string, string, string>(SymbolManager2.Resources.Forms.FormLegend.GetBaseDirectory<AppDomain>(SymbolManager2.Resources.Forms.FormCurrencies.GetCurrentDomain(966, 929), 308, 291), DataFeedForm.DecodeString(1, 11L, 1083098822), SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219374, '\0', 4), 666, 722));
            ConnectDialog.SetFormIcon<System.Drawing.Icon, DevComponents.DotNetBar.OfficeForm>(this, ic, 674, '˴');
            // Shows Nm in the title label that InitializeComponent placed on Cmns.
            SymbolManager2.Resources.Forms.FormBrokerCosts.SetControlText<System.Windows.Forms.Control, string>(Cmns.TitleLabel, Nm, 'ǝ', 430);

            // Must be set before loadGrid, which returns at once for ids below 1. For example, m =
            // 0 leaves every item unchecked and the combo unselected.
            CurrentSelection = m;

            // Every pBroker parameter in this class reads this value, so a value below 1 makes
            // both loadGrid and symbolAdd_Click return early.
            Cmns.Spacing = s;
            // The list must be filled before loadGrid, because checkSymbols can only tick items
            // that already exist.
            LoadSymbolItems();

            // The combo must hold its entries before loadGrid tries to select idCommissione in it.
            ComboBoxHelpers.FillComboBox(Cmns.ColorCombo);

            // Reads the saved plan, ticks its symbols in the list and selects its combo entry.
            loadGrid();

            // Set after loadGrid because loadGrid does not read it. In default mode only the combo
            // value is saved, so the list and the reload button are disabled.
            defaultCommission = def;

            (Cmns.ItemList as System.Windows.Forms.Control).Enabled = !def;
            (this.btnSettings as System.Windows.Forms.Control).Enabled = !def;
            // The binder is not kept in a field. It is given the list and combo controls together
            // with the add and delete buttons.
            new KeyHandlerBinder(new System.Collections.Generic.List<System.Windows.Forms.Control>() { Cmns.ItemList, Cmns.ColorCombo }, symbolAdd, symbolDelete);
        }

        /// <summary>
        /// Id of the commission plan being edited. It is backed by Cmns.Padding and changes after
        /// construction only when insertSymbols stores the new row id, reverting if that save fails.
        /// </summary>
        public int CurrentSelection
        {
            get { return Cmns.Padding; }
            private set { Cmns.Padding = value; }
        }

        /// <summary>
        /// Rebuilds the checkbox list from a local SQLite file. Three commands run first, and then
        /// each row of a query becomes one unchecked item. Every existing check is lost, so a
        /// caller that needs the checks must save them first, as button1_Click does. A failure in
        /// the item read is logged and leaves the items added so far; a failure while opening or in
        /// the first three commands passes to the caller once the connection is disposed.
        /// </summary>
        protected void LoadSymbolItems()
        {
            string dbPath = SymbolManager2.DataManagerExt.CombinePath<string, string>(SymbolManager2.Editors.FormIBContractID.GetDataDirectory(428, 456), SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682299, 29, 11, 1), 119, 88);

            // The connection string is a fixed pattern with dbPath inserted into it.
            SQLiteConnection conn = new SQLiteConnection(ConvertHelpers.FormatString<string, object>(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682280, 1, 30, 6), dbPath, 815, 843));

            try
            {
                BrokerCostsDialog.OpenConnection<DbConnection>(conn, 'ϧ', 940);

                // The three commands run in this order before the read, and each is disposed in
                // its own finally so that a throw still releases it. No catch surrounds them.
                SQLiteCommand cmd = new SQLiteCommand(MainForm2.DecodeString(null, 2, 1025424806, 1), conn);

                try
                {
                    SecurityGridPanel.ExecuteCommand<DbCommand>(cmd, 43, 47);
                }
                finally
                {
                    cmd.Dispose();
                }

                SQLiteCommand cmd2 = new SQLiteCommand(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682185, 26, 4, 2), conn);

                try
                {
                    SecurityGridPanel.ExecuteCommand<DbCommand>(cmd2, 808, 812);
                }
                finally
                {
                    cmd2.Dispose();
                }

                SQLiteCommand cmd3 = new SQLiteCommand(DataFeedForm.DecodeString(5, 3L, 1083098025), conn);

                try
                {
                    SecurityGridPanel.ExecuteCommand<DbCommand>(cmd3, 447, 443);
                }
                finally
                {
                    cmd3.Dispose();
                }

                try
                {
                    // Paired with the EndUpdate in the finally below, so the list repaints once
                    // after loading, even if the read fails.
                    SymbolManager2.Editors.FormIBContractID.BeginListUpdate<ListView>(Cmns.ItemList, 466, 489);
                    // Clearing here drops every check, whatever state the list had before.
                    Cmns.ItemList.Items.Clear();

                    SQLiteCommand cmdItems = new SQLiteCommand(DataFeedForm.DecodeString(1, 9L, 1083097321), conn);

                    try
                    {
                        SQLiteDataReader sr1 = ProgressDialog.RunReader<SQLiteCommand>(cmdItems, 520, 'ȹ') as SQLiteDataReader;

                        try
                        {
                            while (sr1.Read())
                            {
                                // The text from column 0 is the key that checkSymbols matches and
                                // that getSymbols writes back, so it must stay identical between
                                // loads.
                                ListViewItem listViewItem = new ListViewItem(SymbolManager2.Resources.Forms.Common.ReadString<DbDataReader>(sr1, 0, 223, 220));
                                // New items start unchecked; only checkSymbols ticks them.
                                ItemGridForm.SetChecked<ListViewItem>(listViewItem, false, 334, 298);
                                Cmns.ItemList.Items.Add(listViewItem);
                            }

                            sr1.Close();
                        }
                        finally
                        {
                            if (sr1 != null)
                                sr1.Dispose();
                        }
                    }
                    finally
                    {
                        cmdItems.Dispose();
                    }
                }
                catch (System.Exception ex)
                {
                    // The error is logged and not rethrown, so the form still opens with whatever
                    // items were read before the failure.
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
                finally
                {
                    // Runs on success and on failure, so the list is never left in update mode.
                    Cmns.ItemList.EndUpdate();
                }

                // The connection is closed explicitly, and the outer finally disposes it on every
                // path.
                conn.Close();
            }
            finally
            {
                conn.Dispose();
            }
        }

        /// <summary>
        /// Loads the saved plan for CurrentSelection, in two queries. The first, bound to the
        /// broker value and a user value, puts column 0 of its first row into idCommissione. The
        /// second, bound to the plan id, ticks the symbols listed in column 3. It takes column 4 as
        /// the combo value only when the first query found no row. Example: no row in the first
        /// query and 7 in column 4 gives idCommissione 7, and entry 7 is selected.
        /// </summary>
        private void loadGrid()
        {
            // A new plan has nothing to load; the same applies when there is no connection or it
            // is not open.
            if (CurrentSelection < 1)
                return;

            if (AppSettings.ConnectionPrimary == null)
                return;

            if (UiHelpers.GetConnectionState<DbConnection>(AppSettings.ConnectionPrimary, 129, 158) != ConnectionState.Open)
                return;

            // Reset so that a value from an earlier load cannot survive when the first query
            // returns no row.
            idCommissione = -1;

            MySqlCommand cmd = new MySqlCommand(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682229, 13, 20, 3), AppSettings.ConnectionPrimary);

            try
            {
                MySqlParameter pBroker = new MySqlParameter(DataFeedForm.DecodeString(4, 14L, 1083098793), MySqlDbType.Int32);
                ItemGridForm.SetParameterValue<DbParameter, object>(pBroker, Cmns.Spacing, 24, 107);
                DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 1008, 984), pBroker, 'Ə', 497);

                MySqlParameter pUser = new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219362, '\u001D', 7), MySqlDbType.Int32);
                // The user value is the result of ComputeChecksum with these arguments;
                // insertSymbols and the default-mode save bind pUser the same way.
                ItemGridForm.SetParameterValue<DbParameter, object>(pUser, ComboBoxHelpers.ComputeChecksum(954, 922), 964, 951);
                DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 387, 427), pUser, 'ò', 140);

                MySqlDataReader reader = BrokerAssignmentForm.ExecuteReaderSafely<MySqlCommand>(cmd, 'Ƈ', 509) as MySqlDataReader;

                try
                {
                    // Only the first row is used; any further rows are ignored.
                    if (SymbolManager2.Resources.NewSecurities.Common.ReadNextRow<DbDataReader>(reader, 707, 723))
                        idCommissione = SymbolManager2.Resources.Forms.Common.ReadInt<DbDataReader>(reader, 0, 664, 640);

                    DataFeedForm.CloseReader<DbDataReader>(reader, 312, 295);
                }
                finally
                {
                    if (reader != null)
                        reader.Dispose();
                }
            }
            finally
            {
                cmd.Dispose();
            }

            MySqlCommand cmd2 = new MySqlCommand(ComboBoxHelpers.GetCachedString('¶', 0, 1185774440, null), AppSettings.ConnectionPrimary);

            try
            {
                MySqlParameter pId = new MySqlParameter(DataFeedForm.DecodeString(7, 13L, 1083098739), MySqlDbType.Int32);
                ItemGridForm.SetParameterValue<DbParameter, object>(pId, CurrentSelection, 383, 268);
                DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd2, 658, 698), pId, '˱', 655);

                // Read directly with ExecuteReader; the reader is disposed in the finally below.
                MySqlDataReader sr = cmd2.ExecuteReader();

                try
                {
                    if (sr.Read())
                    {
                        // Column 3 holds the stored symbol list, and checkSymbols both ticks and
                        // unticks items to match it.
                        checkSymbols(sr.GetString(3));

                        // A value from the first query takes precedence over the plan row's own
                        // column 4.
                        if (idCommissione < 0)
                            idCommissione = sr.GetInt32(4);

                        // Selects the entry whose value equals idCommissione, which may still be
                        // -1 if neither query supplied one.
                        ComboBoxHelpers.SelectItemByValue(Cmns.ColorCombo, idCommissione);
                    }

                    sr.Close();
                }
                finally
                {
                    sr.Dispose();
                }
            }
            finally
            {
                cmd2.Dispose();
            }
        }

        /// <summary>
        /// Makes the list's checks match a stored list split on '|'. Each item is checked exactly
        /// when its text is in the array, by case-sensitive string equality, so items that are not
        /// listed become unchecked. Example: "ES|NQ" with items ES, NQ and CL checks ES and NQ and
        /// unchecks CL.
        /// </summary>
        private void checkSymbols(string idx)
        {
            // An empty input returns early, leaving the current checks untouched instead of
            // clearing them.
            if (OptionChainForm2.IsEmptyText<string>(idx, 785, '͗'))
                return;

            // Empty entries are dropped, so "ES||NQ|" gives only ES and NQ.
            string[] theseSymbols = SplitText<string>(idx, new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries, 200, 150);

            // Input made only of separators, such as "||", yields no entries and also leaves the
            // checks as they are.
            if (theseSymbols == null || theseSymbols.Length < 1)
                return;

            foreach (ListViewItem list in Cmns.ItemList.Items)
                ItemGridForm.SetChecked<ListViewItem>(list, theseSymbols.Contains(SplashForm.GetListItemText<ListViewItem>(list, '͗', 777)), 563, 599);
        }

        /// <summary>
        /// Collects the texts of the checked items in list order and joins them with a fixed
        /// separator string. With nothing checked, string.Join returns an empty string, which
        /// symbolAdd_Click takes to mean that no symbol was chosen. Saved values are read back
        /// through checkSymbols, which splits on '|'.
        /// </summary>
        private string getSymbols()
        {
            List<string> rets = new List<string>();

            foreach (ListViewItem list in Cmns.ItemList.Items)
            {
                if (ComboEditHelper.GetItemChecked<ListViewItem>(list, 131, 177))
                    rets.Add(SplashForm.GetListItemText<ListViewItem>(list, 'ū', 309));
            }

            return string.Join(DataFeedForm.DecodeString(5, 1L, 1083097267), rets);
        }

        /// <summary>
        /// Checks that a Obbeno login succeeds before reloading the list. On failure it shows a
        /// message and leaves the list untouched.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            // A new data feed instance is created for each click. It must log in with a null login
            // control before the list may be rebuilt, and it is logged out again at once.
            Obbeno.Obbeno wbx = new Obbeno.Obbeno();
            if (!(wbx as DataFeed.IDataFeed).Login((DataFeed.LoginControl)null))
            {
                SymbolManager2.Resources.Forms.FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.Forms.Common.ResourceText35(), SymbolManager2.Resources.Forms.Common.ResourceText41(), true, null, 'θ', 978);
                return;
            }

            (wbx as DataFeed.IDataFeed).LogOut();

            // The checks must be captured before LoadSymbolItems, because that method recreates
            // every item unchecked.
            string index = getSymbols();

            LoadSymbolItems();
            // Restores the captured checks on the reloaded items. Symbols that no longer appear in
            // the list are dropped silently.
            checkSymbols(index);
        }

        /// <summary>
        /// Saves and closes the form with OK. Per-broker mode writes the plan row, the checked
        /// symbols and the combo value together. Default mode writes only the combo value, and only
        /// when it differs from idCommissione. It returns without closing when the broker value is
        /// below 1, the connection is missing or closed, no symbol is checked, no combo entry is
        /// selected, or the save fails.
        /// </summary>
        private void symbolAdd_Click(object sender, System.EventArgs e)
        {
            // A broker value below 1 means there is nothing to save against.
            if (Cmns.Spacing < 1)
                return;

            if (AppSettings.ConnectionPrimary == null)
                return;

            if (UiHelpers.GetConnectionState<DbConnection>(AppSettings.ConnectionPrimary, 270, 273) != ConnectionState.Open)
                return;

            if (!defaultCommission)
            {
                // In per-broker mode at least one checked symbol is required.
                string symbols = getSymbols();

                if (OptionChainForm2.IsEmptyText<string>(symbols, 674, 'ˤ'))
                {
                    // Moves focus to the list so the user can tick something; the form stays open.
                    Bootstrap.TryFocusControl<Control>(Cmns.ItemList, 295, 281);
                    return;
                }

                // The success steps after the try block run only when this flag is set.
                bool saved = false;
                SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(AppSettings.ConnectionPrimary);

                // Needed because insertSymbols changes CurrentSelection before the commit.
                // Example: -1 before, the insert yields 42, updateSecurities throws; the catch
                // restores -1, so a retry inserts again instead of updating 42.
                int previousSelection = CurrentSelection;

                try
                {
                    // A plan id of 1 or more means update. Otherwise a new row is inserted, and
                    // insertSymbols sets CurrentSelection to the new id, which AddOptionEntry
                    // reads after the commit.
                    if (CurrentSelection >= 1)
                        updateSymbols(symbols);
                    else
                    {
                        insertSymbols(symbols);
                    }

                    // Runs after the plan write and before the commit, so a failure here also
                    // takes the catch path and restores the selection.
                    updateSecurities();
                    // On success the helper is called with these arguments, and the catch calls
                    // the same helper with different ones.
                    BrokerEditForm.CommitOrRollback<SymbolManagerConnector.POTransaction>(transaction, 'ė', 258);
                    // Set last, so that any throw above leaves saved false and the form open.
                    saved = true;
                }
                catch (System.Exception ex)
                {
                    BrokerEditForm.CommitOrRollback<SymbolManagerConnector.POTransaction>(transaction, '\u001C', 10);
                    // Restores the id that was current before the insert, as described for
                    // previousSelection.
                    CurrentSelection = previousSelection;
                    SymbolManager2.Resources.Forms.OptionsPanel.LogError<System.Exception, zalneBex.Logger>(BrokerEditForm.GetSymbolManagerLogger(858, '̲'), ex, 253, 255);
                    SymbolManager2.Resources.Forms.FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.Forms.Common.ResourceText32(), ConvertHelpers.FormatString<string, object>(SymbolManager2.Resources.NewSecurities.Common.GetMenuText(), SymbolManager2.Resources.Forms.FuturesPanel.FormatExceptionMessage<System.Exception>(ex, -1, 964, 1003), 943, 971), true, null, '3', 90);
                }
                finally
                {
                    transaction.Dispose();
                }

                // After a failed save the form stays open with its checks intact, so the user can
                // retry.
                if (!saved)
                    return;

                // Only a newly inserted plan is registered, under the broker value and the new id;
                // an update leaves the entries as they are.
                if (previousSelection < 1)
                    BrokerGridPanel.AddOptionEntry(BrokerGridPanel.BrokersColumns.T3, Cmns.Spacing, CurrentSelection);
                // Deletes the files for the ids that LoadIds returns for this broker value, after
                // a successful save.
                deleteExportProp();
                BrokerEditForm.SetDialogResult<Form>(this, DialogResult.OK, 786, 826);
                FileBrowserForm.CloseForm<Form>(this, 27, 'Z');
                return;
            }

            // Default mode: only the selected combo value is considered.
            int selected = ComboBoxHelpers.GetSelectedValue(Cmns.ColorCombo);

            // A value below 1 means nothing is selected; the form stays open.
            if (selected < 1)
                return;

            // An unchanged value skips both writes, but the form still closes with OK below.
            if (selected != idCommissione)
            {
                bool saved = false;
                SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(AppSettings.ConnectionPrimary);

                try
                {
                    // First of two statements, run in order inside one transaction and bound to
                    // the broker value and the user value.
                    MySqlCommand cmd = new MySqlCommand(MainForm2.DecodeString(null, 19, 1025424825, 5), AppSettings.ConnectionPrimary);

                    try
                    {
                        MySqlParameter pBroker = new MySqlParameter(DataFeedForm.DecodeString(2, 14L, 1083098799), MySqlDbType.Int32);
                        ItemGridForm.SetParameterValue<DbParameter, object>(pBroker, Cmns.Spacing, 396, 511);
                        DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 155, 179), pBroker, '˃', 701);

                        MySqlParameter pUser = new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219373, '"', 8), MySqlDbType.Int32);
                        ItemGridForm.SetParameterValue<DbParameter, object>(pUser, ComboBoxHelpers.ComputeChecksum(897, 929), 445, 462);
                        DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 175, 135), pUser, 'ì', 146);

                        SecurityGridPanel.ExecuteCommand<DbCommand>(cmd, 625, 629);
                    }
                    finally
                    {
                        cmd.Dispose();
                    }

                    // Second statement, bound to the broker value, the current user's id and the
                    // selected combo value.
                    MySqlCommand cmd2 = new MySqlCommand(BrokerCostsWizardForm.DecodeString(1329796221, ')', 5), AppSettings.ConnectionPrimary);

                    try
                    {
                        MySqlParameter pBroker = new MySqlParameter(DataFeedForm.DecodeString(6, 1L, 1083098795), MySqlDbType.Int32);
                        ItemGridForm.SetParameterValue<DbParameter, object>(pBroker, Cmns.Spacing, 222, 173);
                        DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd2, 144, 184), pBroker, '\u00AD', 211);

                        MySqlParameter pOwner = new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219366, 'y', 3), MySqlDbType.Int32);
                        pOwner.Value = calneVo.UserInfo.SymbolManagerID;
                        SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd2, 506, 466).Add(pOwner);

                        MySqlParameter pSelected = new MySqlParameter(MainForm2.DecodeString(null, 5, 1025423538, 3), MySqlDbType.Int32);
                        pSelected.Value = selected;
                        cmd2.Parameters.Add(pSelected);

                        cmd2.ExecuteNonQuery();
                    }
                    finally
                    {
                        cmd2.Dispose();
                    }

                    // Commit is called directly here, unlike the helper used in per-broker mode.
                    transaction.Commit();
                    saved = true;
                }
                catch (System.Exception ex)
                {
                    // Rolls back and reports the error; the form stays open because saved is still
                    // false.
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                    beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText32(), string.Format(SymbolManager2.Resources.NewSecurities.Common.GetMenuText(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
                }
                finally
                {
                    transaction.Dispose();
                }

                if (!saved)
                    return;
            }

            // Reached when the value was unchanged or both statements were committed.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Inserts a plan row bound to the user value, the broker value, the symbol string and the
        /// selected combo value. It then stores the new row's id in CurrentSelection, which the
        /// caller restores if the save fails later.
        /// </summary>
        private void insertSymbols(string symbols)
        {
            MySqlCommand cmd = new MySqlCommand(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235220054, '#', 6), AppSettings.ConnectionPrimary);

            try
            {
                MySqlParameter pUser = new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219366, 'K', 3), MySqlDbType.Int32);
                ItemGridForm.SetParameterValue<DbParameter, object>(pUser, ComboBoxHelpers.ComputeChecksum(869, 837), 321, 306);
                DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 346, 370), pUser, 'Ŵ', 266);

                MySqlParameter pBroker = new MySqlParameter(DataFeedForm.DecodeString(7, 9L, 1083098794), MySqlDbType.Int32);
                ItemGridForm.SetParameterValue<DbParameter, object>(pBroker, Cmns.Spacing, 1005, 926);
                DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 270, 294), pBroker, '\\', 34);

                MySqlParameter pSymbols = new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329798132, '¨', 1), MySqlDbType.String);
                ItemGridForm.SetParameterValue<DbParameter, object>(pSymbols, symbols, 313, 330);
                DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 897, 937), pSymbols, '΄', 1018);

                MySqlParameter pSelected = new MySqlParameter(MainForm2.DecodeString(null, 24, 1025423540, 5), MySqlDbType.Int32);
                // Bound to the selection at save time, so the combo must already show the intended
                // entry.
                pSelected.Value = ComboBoxHelpers.GetSelectedValue(Cmns.ColorCombo);
                SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 504, 464).Add(pSelected);

                cmd.ExecuteNonQuery();
                // LastInsertedId is a long and is narrowed to int for CurrentSelection.
                CurrentSelection = (int)cmd.LastInsertedId;
            }
            finally
            {
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Rewrites the symbol string and the combo value of the row whose id is CurrentSelection.
        /// The affected-row count is not read, so the caller carries on in the same way whether or
        /// not a row matched.
        /// </summary>
        private void updateSymbols(string symbols)
        {
            MySqlCommand cmd = new MySqlCommand(SymbolManager2.DataManagerExt.ResolveText(2, 14, null, 62027827), AppSettings.ConnectionPrimary);

            try
            {
                MySqlParameter pId = new MySqlParameter(DataFeedForm.DecodeString(4, 3L, 1083098736), MySqlDbType.Int32);
                ItemGridForm.SetParameterValue<DbParameter, object>(pId, CurrentSelection, 77, 62);
                DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 966, 1006), pId, 'ͫ', 789);

                MySqlParameter pSymbols = new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329798133, '<', 0), MySqlDbType.String);
                ItemGridForm.SetParameterValue<DbParameter, object>(pSymbols, symbols, 160, 211);
                DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 280, 304), pSymbols, 'Π', 990);

                MySqlParameter pSelected = new MySqlParameter(MainForm2.DecodeString(null, 10, 1025423543, 6), MySqlDbType.Int32);
                // As in insertSymbols, the combo's selection at save time is stored.
                pSelected.Value = ComboBoxHelpers.GetSelectedValue(Cmns.ColorCombo);
                SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 5, 45).Add(pSelected);

                cmd.ExecuteNonQuery();
            }
            finally
            {
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Runs one parameterised statement once for each id that LoadIds returns for the broker
        /// value. The field, value and timestamp are bound once, and only pId changes between runs.
        /// Example: ids {3, 8} run the statement twice, with 3 and then 8, sharing one timestamp. A
        /// null or empty set runs nothing.
        /// </summary>
        private void updateSecurities()
        {
            HashSet<int> ids = SecurityGridPanel.LoadIds(Cmns.Spacing);

            if (ids == null || ids.Count < 1)
                return;

            MySqlCommand cmd = new MySqlCommand(ComboBoxHelpers.GetCachedString('a', 1, 1185775199, null), AppSettings.ConnectionPrimary);

            try
            {
                // Created first but added to the collection last, after the fixed parameters; its
                // value is set inside the loop.
                MySqlParameter pId = new MySqlParameter(MainForm2.DecodeString(null, 21, 1025423366, 4), MySqlDbType.Int32);

                MySqlParameter pField = new MySqlParameter(ComboBoxHelpers.GetCachedString(':', 4, 1185775341, null), MySqlDbType.String);
                ItemGridForm.SetParameterValue<DbParameter, object>(pField, SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219115, '\u0013', 6), 309, 326);
                DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 105, 65), pField, 'ɉ', 567);

                MySqlParameter pValue = new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796023, 'k', 5), MySqlDbType.String);
                ItemGridForm.SetParameterValue<DbParameter, object>(pValue, DataFeedForm.DecodeString(8, 0L, 1083097710), 808, 859);
                DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 831, 791), pValue, 'ͥ', 795);

                MySqlParameter pTime = new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796023, 'ï', 8), MySqlDbType.DateTime);
                // The timestamp is taken once, so every id in this save gets the same value.
                ItemGridForm.SetParameterValue<DbParameter, object>(pTime, ItemGridForm.GetUtcTimestamp(573, 'Ȕ'), 735, 684);
                DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 707, 747), pTime, 'ͻ', 773);

                SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 422, 398).Add(pId);

                // A HashSet holds distinct ids, so each row is touched once, in no fixed order.
                foreach (int id in ids)
                {
                    pId.Value = id;
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Builds an option chain request from the saved broker data and the on-screen checks,
        /// downloads it through a connected data feed, and shows it in a modal dialog. It changes
        /// nothing in the database. It gives up with a message when no feed can be connected, when
        /// no symbol selection is found, or when the download returns nothing.
        /// </summary>
        private void btnConnect_Click(object sender, System.EventArgs e)
        {
            if (AppSettings.ConnectionPrimary == null)
                return;

            if (UiHelpers.GetConnectionState<DbConnection>(AppSettings.ConnectionPrimary, 790, 777) != ConnectionState.Open)
                return;

            DataFeed.IDataFeed feed;

            // Looks up an already connected feed under a fixed key.
            if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219119, 'c', 2), out feed))
                feed = null;

            // The connect dialog is shown only when no feed exists, and the lookup below is
            // repeated once it closes.
            if (feed == null)
            {
                SymbolManager2.Forms.FrmConnectDataFeed frmConnect = new SymbolManager2.Forms.FrmConnectDataFeed();

                try
                {
                    SymbolManager2.Resources.Forms.FormCategories.ShowFormDialog<Form>(frmConnect, 540, 609);
                }
                finally
                {
                    frmConnect.Dispose();
                }
            }

            if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219116, '¯', 1), out feed))
                feed = null;

            // Still no feed after the dialog, so the user is told and nothing more happens.
            if (feed == null)
            {
                SymbolManager2.Resources.Forms.FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.Forms.Common.ResourceText32(), SymbolManager2.Resources.Forms.Common.ResourceText24(), true, null, 'X', 50);
                return;
            }

            // BrokerCostsID comes from the combo as currently shown, which may differ from the
            // saved value.
            DataFeed.OptionsSymbol options = new DataFeed.OptionsSymbol() { BrokerCostsID = ComboBoxHelpers.GetSelectedValue(Cmns.ColorCombo) };
            // These stay at -1 when the broker query returns no row, which leaves Style and Method
            // as OptionsSymbol sets them.
            int symbolId = -1;
            int optionClass = -1;
            int calcMethod = -1;

            MySqlCommand cmd = new MySqlCommand(SymbolManager2.DataManagerExt.ResolveText(6, 11, null, 62029454), AppSettings.ConnectionPrimary);

            try
            {
                MySqlParameter pBroker = new MySqlParameter(DataFeedForm.DecodeString(8, 3L, 1083098748), MySqlDbType.Int32);
                ItemGridForm.SetParameterValue<DbParameter, object>(pBroker, Cmns.Spacing, 813, 862);
                DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 501, 477), pBroker, 'ν', 963);

                MySqlDataReader reader = BrokerAssignmentForm.ExecuteReaderSafely<MySqlCommand>(cmd, 'Ö', 172) as MySqlDataReader;

                try
                {
                    // Only the first row is read, and columns 2, 4, 5, 6, 7 and 10 feed the
                    // request.
                    if (SymbolManager2.Resources.NewSecurities.Common.ReadNextRow<DbDataReader>(reader, 496, 480))
                    {
                        symbolId = SymbolManager2.Resources.Forms.Common.ReadInt<DbDataReader>(reader, 2, 912, 904);
                        options.PointValue = DataGridForm.GetDoubleValue<DbDataReader>(reader, 4, 'ʡ', 732);
                        options.LotSize = DataGridForm.GetDoubleValue<DbDataReader>(reader, 5, 'μ', 961);
                        optionClass = SymbolManager2.Resources.Forms.Common.ReadInt<DbDataReader>(reader, 6, 997, 1021);
                        calcMethod = SymbolManager2.Resources.Forms.Common.ReadInt<DbDataReader>(reader, 7, 928, 952);
                        options.TickID = SymbolManager2.Resources.Forms.Common.ReadInt<DbDataReader>(reader, 10, 825, 801);
                    }

                    DataFeedForm.CloseReader<DbDataReader>(reader, 278, 265);
                }
                finally
                {
                    if (reader != null)
                        reader.Dispose();
                }
            }
            finally
            {
                cmd.Dispose();
            }

            // Only 0 and 1 are mapped; any other value, including -1, leaves Style unchanged.
            if (optionClass == 0)
                options.Style = DataFeed.OptionClass.AMERICAN;
            else if (optionClass == 1)
                options.Style = DataFeed.OptionClass.EUROPEAN;

            // Values 0 to 5 choose a method, so 3 gives BAW; any other value leaves Method
            // unchanged.
            switch (calcMethod)
            {
                case 0:
                    options.Method = DataFeed.OptionCalcMethod.BLACKSCHOLES;
                    break;
                case 1:
                    options.Method = DataFeed.OptionCalcMethod.FUTUREBLACKSCHOLES;
                    break;
                case 2:
                    options.Method = DataFeed.OptionCalcMethod.BjerksundStensland;
                    break;
                case 3:
                    options.Method = DataFeed.OptionCalcMethod.BAW;
                    break;
                case 4:
                    options.Method = DataFeed.OptionCalcMethod.BINOMIAL;
                    break;
                case 5:
                    options.Method = DataFeed.OptionCalcMethod.Trinomial;
                    break;
            }

            // All three lists are cleared, but only the underlying list is refilled below, so
            // search and exclude go out empty.
            options.T3_Search.Clear();
            options.T3_Exclude.Clear();
            options.T3_Underlying.Clear();

            // Uses the checks currently on screen, including unsaved ones.
            foreach (ListViewItem list in Cmns.ItemList.Items)
            {
                if (ComboEditHelper.GetItemChecked<ListViewItem>(list, 765, 719))
                    options.T3_Underlying.Add(SplashForm.GetListItemText<ListViewItem>(list, '<', 98));
            }

            List<DataFeed.BrokerOrderParameters> accounts = feed.GetAllAccounts();
            // With a null or empty account list, null is passed as the account.
            DataFeed.BrokerOrderParameters account = accounts == null ? null : accounts.FirstOrDefault();
            DataFeed.SymbolSelection selection = feed.GetSymbolSelectionFromSymbolManagerID(symbolId, account);

            // The selection is compared with null through AreSymbolsEqual; when they compare
            // equal, the user is told and nothing more happens.
            if (SymbolManager2.Resources.Forms.OptionsPanel.AreSymbolsEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(selection, null, '\u001C', 53))
            {
                SymbolManager2.Resources.Forms.FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.Forms.Common.ResourceText32(), SymbolManager2.Resources.Forms.Common.ResourceText28(), true, null, 'Î', 164);
                return;
            }

            selection.OptionsData = options;
            DataFeed.OptionChain chain = null;
            // The form is disabled and shows a wait cursor, and DoEvents processes pending window
            // messages so this state is painted before the blocking call.
            this.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            try
            {
                // Synchronous call requesting both calls and puts.
                chain = feed.GetOptionChain(selection, DataFeed.OptionsChainDownloadFlags.Calls | DataFeed.OptionsChainDownloadFlags.Puts, null, null);
            }
            catch (System.Exception ex)
            {
                // The error is only logged; chain stays null, so the message below is shown.
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                // Restored on every path, so the form never stays disabled.
                this.Enabled = true;
                this.Cursor = Cursors.Default;
            }

            if (chain == null)
            {
                beeUI.beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.ResourceText32(), SymbolManager2.Resources.Forms.Common.ResourceText28(), true, null);
                return;
            }

            // Shown modally and disposed once closed.
            OptionChainForm2 frmChain = new OptionChainForm2(chain);

            try
            {
                frmChain.ShowDialog();
            }
            finally
            {
                frmChain.Dispose();
            }
        }

        /// <summary>
        /// Deletes cached files named by decimal id from a fixed subfolder of the data directory.
        /// The folder is created if missing, even when nothing is deleted. With onlyThis the set is
        /// just m; otherwise it is whatever LoadIds returns for m, which need not contain m itself.
        /// Example: m = 5, LoadIds gives {12, 40}, so files 12 and 40 are removed and file 5 is
        /// kept.
        /// </summary>
        internal static void DeleteSymbolFiles(int m, bool onlyThis = false)
        {
            // Nothing happens for an id below 1 or without an open connection, so the disk is not
            // touched in those cases.
            if (m < 1)
                return;

            if (AppSettings.ConnectionPrimary == null)
                return;

            if (UiHelpers.GetConnectionState<DbConnection>(AppSettings.ConnectionPrimary, 84, 75) != ConnectionState.Open)
                return;

            string dir = SymbolManager2.DataManagerExt.CombinePath<string, string>(SymbolManager2.Editors.FormIBContractID.GetDataDirectory(725, 689), ComboBoxHelpers.GetCachedString('é', 6, 1185774422, null), 138, 165);
            dir = SymbolManager2.DataManagerExt.CombinePath<string, string>(dir, SymbolManager2.DataManagerExt.ResolveText(0, 9, null, 62029441), 116, 91);

            ComboBoxHelpers.EnsureDirectory<string>(dir, 'ͪ', '\u0378');

            HashSet<int> rets = new HashSet<int>();

            // The empty set created above is kept only for onlyThis; otherwise it is replaced.
            if (onlyThis)
                rets.Add(m);
            else
                rets = SecurityGridPanel.LoadIds(m);

            // A null result from LoadIds deletes nothing.
            if (rets == null)
                return;

            foreach (int index in rets)
            {
                string sd = SymbolManager2.DataManagerExt.CombinePath<string, string>(dir, index.ToString(), 945, 926);

                // Missing files are skipped, so running this twice is harmless.
                if (System.IO.File.Exists(sd))
                    System.IO.File.Delete(sd);
            }
        }

        private void deleteExportProp()
        {
            // Uses the broker value and the full id set, not only the current plan id.
            DeleteSymbolFiles(Cmns.Spacing, false);
        }

        /// <summary>
        /// Runs one statement for id m inside a transaction and reports whether anything was
        /// affected. Callers allowed by IsAccessAllowed get a statement with no user filter; others
        /// get a second statement bound to their user value. It returns true only when the commit
        /// succeeded and the count is above 0. Example: a commit with 0 rows returns false, and an
        /// exception rolls back, is logged and returns false.
        /// </summary>
        public static bool SaveTransactionRows(int m)
        {
            if (m < 1)
                return false;

            if (AppSettings.ConnectionPrimary == null)
                return false;

            if (UiHelpers.GetConnectionState<DbConnection>(AppSettings.ConnectionPrimary, 517, 538) != ConnectionState.Open)
                return false;

            string sql = string.Empty;
            MySqlParameter pUser = null;
            bool ft = false;
            int count = 0;

            // Chooses which statement runs; pUser stays null for the unfiltered one.
            if (BrokerAssignmentForm.IsAccessAllowed(29, 28))
                sql = SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235220941, '¬', 0);
            else
            {
                sql = SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235220759, '\u0012', 3);
                pUser = new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219366, '`', 3), MySqlDbType.Int32);
                ItemGridForm.SetParameterValue<DbParameter, object>(pUser, ComboBoxHelpers.ComputeChecksum(507, 475), 689, 706);
            }

            SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(AppSettings.ConnectionPrimary);

            try
            {
                MySqlCommand cmd = new MySqlCommand(sql, AppSettings.ConnectionPrimary);

                try
                {
                    MySqlParameter pId = new MySqlParameter(DataFeedForm.DecodeString(0, 5L, 1083098740), MySqlDbType.Int32);
                    ItemGridForm.SetParameterValue<DbParameter, object>(pId, m, 270, 381);
                    DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 762, 722), pId, 'á', 159);

                    // Bound only when the user-filtered statement was chosen.
                    if (pUser != null)
                        DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 474, 498), pUser, 'ȯ', 593);

                    // count is whatever ExecuteCommand returns, and the method's result depends on
                    // it.
                    count = SecurityGridPanel.ExecuteCommand<DbCommand>(cmd, 295, 291);
                }
                finally
                {
                    cmd.Dispose();
                }

                transaction.Commit();
                ft = true;
            }
            catch (System.Exception ex)
            {
                transaction.Rollback();
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                transaction.Dispose();
            }

            // A failed transaction returns false before count is read.
            if (!ft)
                return false;

            return count > 0;
        }

        /// <summary>
        /// The order of the checks decides the result. A missing or closed connection gives false,
        /// even for new ids. An id below 1 counts as owned, and so does a caller allowed by
        /// IsAccessAllowed. Otherwise column 0 of the first row must equal the current user's id.
        /// </summary>
        public static bool IsOwnedByCurrentUser(int m)
        {
            if (AppSettings.ConnectionPrimary == null)
                return false;

            if (UiHelpers.GetConnectionState<DbConnection>(AppSettings.ConnectionPrimary, 474, 453) != ConnectionState.Open)
                return false;

            // Ids below 1 belong to nothing yet, so anyone may edit them.
            if (m < 1)
                return true;

            if (BrokerAssignmentForm.IsAccessAllowed(464, 465))
                return true;

            // Stays -1 when the query returns no row, so the answer is then false unless the
            // current user's id is also -1.
            int owner = -1;

            MySqlCommand cmd = new MySqlCommand(ComboBoxHelpers.GetCachedString('¦', 8, 1185774421, null), AppSettings.ConnectionPrimary);

            try
            {
                MySqlParameter pId = new MySqlParameter(DataFeedForm.DecodeString(0, 9L, 1083098740), MySqlDbType.Int32);
                ItemGridForm.SetParameterValue<DbParameter, object>(pId, m, 942, 989);
                DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 288, 264), pId, 'B', 60);

                MySqlDataReader reader = BrokerAssignmentForm.ExecuteReaderSafely<MySqlCommand>(cmd, 'ʯ', 725) as MySqlDataReader;

                try
                {
                    // Only the first row's owner is compared.
                    if (SymbolManager2.Resources.NewSecurities.Common.ReadNextRow<DbDataReader>(reader, 24, 8))
                        owner = reader.GetInt32(0);

                    reader.Close();
                }
                finally
                {
                    if (reader != null)
                        reader.Dispose();
                }
            }
            finally
            {
                cmd.Dispose();
            }

            return owner == calneVo.UserInfo.SymbolManagerID;
        }

        /// <summary>
        /// Runs one statement for id m and an owner value inside a transaction. Unlike
        /// SaveTransactionRows, it refuses outright when IsAccessAllowed is false. It returns true
        /// only when the commit succeeded and ExecuteNonQuery reported more than 0 rows.
        /// </summary>
        public static bool InsertTransactionRows(int m, int ownerId = -1)
        {
            if (m < 1)
                return false;

            if (AppSettings.ConnectionPrimary == null)
                return false;

            if (UiHelpers.GetConnectionState<DbConnection>(AppSettings.ConnectionPrimary, 311, 296) != ConnectionState.Open)
                return false;

            if (!BrokerAssignmentForm.IsAccessAllowed(166, 167))
                return false;

            bool ft = false;
            int count = 0;
            int owner;

            // An ownerId below 1, including the default -1, falls back to the user value from
            // ComputeChecksum. For example, 0 uses the fallback and 12 is used as given.
            if (ownerId >= 1)
                owner = ownerId;
            else
                owner = ComboBoxHelpers.ComputeChecksum(279, 311);

            SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(AppSettings.ConnectionPrimary);

            try
            {
                MySqlCommand cmd = new MySqlCommand(MainForm2.DecodeString(null, 19, 1025424724, 1), AppSettings.ConnectionPrimary);

                try
                {
                    MySqlParameter pId = new MySqlParameter(DataFeedForm.DecodeString(6, 0L, 1083098738), MySqlDbType.Int32);
                    ItemGridForm.SetParameterValue<DbParameter, object>(pId, m, 29, 110);
                    DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 656, 696), pId, 'Ȓ', 620);

                    MySqlParameter pOwner = new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219363, '¾', 6), MySqlDbType.Int32);
                    ItemGridForm.SetParameterValue<DbParameter, object>(pOwner, owner, 966, 949);
                    DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 977, 1017), pOwner, 'Ʊ', 463);

                    // count is the affected-row count that decides the return value.
                    count = cmd.ExecuteNonQuery();
                }
                finally
                {
                    cmd.Dispose();
                }

                transaction.Commit();
                ft = true;
            }
            catch (System.Exception ex)
            {
                // Rolls back and logs; the method then returns false.
                transaction.Rollback();
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                transaction.Dispose();
            }

            if (!ft)
                return false;

            return count > 0;
        }

        /// <summary>
        /// Disposes Cmns.Components when it is set, then always runs the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && Cmns.Components != null)
                Cmns.Components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, stores four of them on Cmns, places them in the layout panel and
        /// applies resource text to each, with layout suspended until the end. It wires symbolAdd
        /// to the save, btnSettings to button1_Click and btnConnect to the chain download.
        /// symbolDelete gets no handler, only DialogResult.Cancel, so it closes a modal dialog with
        /// Cancel. The list is a single-select checkbox list in Details view.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolLegendForm));
            this._panelEx1 = new DevComponents.DotNetBar.PanelEx();
            Cmns.LayoutPanel = new beeUI.beeTableLayoutPanel();
            Cmns.TitleLabel = new System.Windows.Forms.Label();
            this.configBrokerLabel = new System.Windows.Forms.Label();
            Cmns.ColorCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.symbolAdd = new DevComponents.DotNetBar.ButtonX();
            this.symbolDelete = new DevComponents.DotNetBar.ButtonX();
            this.lblBroker = new System.Windows.Forms.Label();
            this.lblConfig = new System.Windows.Forms.Label();
            Cmns.ItemList = new beeUI.beeCheckBoxList();
            this.btnSettings = new DevComponents.DotNetBar.ButtonX();
            this.btnConnect = new DevComponents.DotNetBar.ButtonX();
            SymbolManager2.DataManagerExt.BeginControlUpdate<Control>(this._panelEx1, 347, 'ŵ');
            SymbolManager2.DataManagerExt.BeginControlUpdate<Control>(Cmns.LayoutPanel, 52, '\u001A');
            ControlStateHelper.SuspendAndHide<Control>(this, 'Ǘ', 457);

            ControlStateHelper.SetCanvasColor<DevComponents.DotNetBar.PanelEx>(this._panelEx1, System.Drawing.Color.Empty, 1009, 958);
            PurchaseOrderForm.SetPanelColorScheme<DevComponents.DotNetBar.PanelEx>(this._panelEx1, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'ɼ', 637);
            MainForm2.GetControls<Control>(this._panelEx1, 808, 891).Add(Cmns.LayoutPanel);
            OptionChainForm2.SetDisabledBackColor<DevComponents.DotNetBar.PanelEx>(this._panelEx1, System.Drawing.Color.Empty, 'Ƣ', 503);
            OptionChainForm.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, this._panelEx1, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683540, 25, 12, 5), '¹', 190);
            SymbolManager2.Resources.Forms.FormBrokerCosts.SetControlText<Control, string>(this._panelEx1, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683540, 2, 1, 5), 'a', 21);
            ConnectDialog.SetStyleAlignment<DevComponents.DotNetBar.ItemStyle>(ComboBoxHelpers.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this._panelEx1, '×', '£'), System.Drawing.StringAlignment.Center, 994, 896);
            SymbolManager2.Resources.Forms.FormTicks.ApplyColorSchemePart<DevComponents.DotNetBar.ColorEx>(FuturesSymbolDialog.GetBackColor<DevComponents.DotNetBar.ItemStyle>(ComboBoxHelpers.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this._panelEx1, 'ʳ', 'ˇ'), 796, 847), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 477, 493);
            SymbolManager2.Resources.Forms.FormIBContractID.SetItemBorder<DevComponents.DotNetBar.ItemStyle>(ComboBoxHelpers.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this._panelEx1, 'ñ', '\u0085'), DevComponents.DotNetBar.eBorderType.SingleLine, 'ϲ', 994);
            SymbolManager2.Resources.Forms.FormTicks.ApplyColorSchemePart<DevComponents.DotNetBar.ColorEx>(SymbolManager2.Resources.Forms.BrokersPanel.GetBorderColor<DevComponents.DotNetBar.ItemStyle>(ComboBoxHelpers.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this._panelEx1, 'ǎ', 'ƺ'), 'Ĭ', 309), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 834, 882);
            SymbolManager2.Resources.Forms.FormTicks.ApplyColorSchemePart<DevComponents.DotNetBar.ColorEx>(OptionSettingsForm.GetForeColor<DevComponents.DotNetBar.ItemStyle>(ComboBoxHelpers.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this._panelEx1, '\u0087', 'ó'), 'b', 'O'), DevComponents.DotNetBar.eColorSchemePart.PanelText, 411, 427);
            BrokerCostsDialog.SetGradientAngle<DevComponents.DotNetBar.ItemStyle>(ComboBoxHelpers.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this._panelEx1, 'ʼ', 'ˈ'), 90, 781, 865);

            OptionChainForm.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, Cmns.LayoutPanel, ComboBoxHelpers.GetCachedString('\u008C', 3, 1185775375, null), 'ό', 971);
            ConvertHelpers.AddControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(Cmns.LayoutPanel, 'ɓ', 576), Cmns.TitleLabel, 1, 1, 289, 286);
            ConvertHelpers.AddControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(Cmns.LayoutPanel, 'ǯ', 508), this.configBrokerLabel, 1, 6, 522, 565);
            ConvertHelpers.AddControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(Cmns.LayoutPanel, 'ș', 522), Cmns.ColorCombo, 3, 6, 746, 725);
            ConvertHelpers.AddControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(Cmns.LayoutPanel, 'ś', 328), this.symbolAdd, 3, 8, 612, 603);
            ConvertHelpers.AddControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(Cmns.LayoutPanel, 'ș', 522), this.symbolDelete, 4, 8, 127, 64);
            ConvertHelpers.AddControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(Cmns.LayoutPanel, 'Ǩ', 507), this.lblBroker, 1, 2, 844, 883);
            ConvertHelpers.AddControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(Cmns.LayoutPanel, 'Ȕ', 519), this.lblConfig, 1, 3, 852, 875);
            ConvertHelpers.AddControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(Cmns.LayoutPanel, 'Ʒ', 420), Cmns.ItemList, 3, 2, 523, 564);
            ConvertHelpers.AddControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(Cmns.LayoutPanel, 'Λ', 904), this.btnSettings, 3, 5, 666, 677);
            ConvertHelpers.AddControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(Cmns.LayoutPanel, '͓', 832), this.btnConnect, 1, 8, 326, 377);
            SymbolManager2.Resources.Forms.FormBrokerCosts.SetControlText<Control, string>(Cmns.LayoutPanel, ComboBoxHelpers.GetCachedString('q', 8, 1185775364, null), 'ƀ', 500);

            OptionChainForm.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, Cmns.TitleLabel, ComboBoxHelpers.GetCachedString('²', 7, 1185775392, null), 'ț', 540);
            ConvertHelpers.SetColumnSpan<TableLayoutPanel, Control>(Cmns.LayoutPanel, Cmns.TitleLabel, 4, 178, 197);
            SymbolManager2.Resources.Forms.FormBrokerCosts.SetControlText<Control, string>(Cmns.TitleLabel, ComboBoxHelpers.GetCachedString('\u00AD', 5, 1185775394, null), '͟', 811);

            OptionChainForm.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.configBrokerLabel, SymbolManager2.DataManagerExt.ResolveText(0, 10, null, 62028845), 'ȟ', 536);
            ConvertHelpers.SetColumnSpan<TableLayoutPanel, Control>(Cmns.LayoutPanel, this.configBrokerLabel, 2, 514, 629);
            SymbolManager2.Resources.Forms.FormBrokerCosts.SetControlText<Control, string>(this.configBrokerLabel, SymbolManager2.DataManagerExt.ResolveText(5, 6, null, 62028840), 'ˮ', 666);

            ConvertHelpers.SetColumnSpan<TableLayoutPanel, Control>(Cmns.LayoutPanel, Cmns.ColorCombo, 2, 623, 536);
            PurchaseOrderForm.SetDisplayMember<string, ListControl>(Cmns.ColorCombo, SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219240, 'X', 2), 'Ȣ', 'ɮ');
            OptionChainForm.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, Cmns.ColorCombo, BrokerCostsWizardForm.DecodeString(1329795977, '¡', 4), 'ɴ', 627);
            SymbolGridForm.SetDrawMode<ComboBox>(Cmns.ColorCombo, DrawMode.OwnerDrawFixed, 959, 'Π');
            SymbolManager2.Resources.Forms.FormBrokerCosts.SetDropDownStyle<ComboBox>(Cmns.ColorCombo, ComboBoxStyle.DropDownList, 375, 317);
            BrokerSelectionForm.SetFormattingEnabled<ListControl>(Cmns.ColorCombo, true, 'ȕ', 629);
            SymbolManager2.Resources.Forms.FormBrokerCosts.SetControlText<Control, string>(Cmns.ColorCombo, BrokerCostsWizardForm.DecodeString(1329795973, '\u0096', 8), '΅', 1009);
            SplashForm.SetComboBoxStyle<DevComponents.DotNetBar.Controls.ComboBoxEx>(Cmns.ColorCombo, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 10, 60);

            BrokerTransactionDialog.SetAccessibleRole<Control>(this.symbolAdd, AccessibleRole.PushButton, 'ɚ', 'Ȥ');
            OptionChainForm.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.symbolAdd, BrokerCostsWizardForm.DecodeString(1329795108, '¼', 2), 'Φ', 929);
            SymbolManager2.Resources.Forms.FormBrokerCosts.SetControlText<Control, string>(this.symbolAdd, BrokerCostsWizardForm.DecodeString(1329795111, '\u0014', 1), '˛', 687);
            OptionSettingsForm.SetPopupStyle<DevComponents.DotNetBar.PopupItemControl>(this.symbolAdd, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 523, 'Ȓ');
            SymbolManager2.Resources.Forms.FormDividends.AddClickHandler<System.EventHandler, Control>(this.symbolAdd, new System.EventHandler(this.symbolAdd_Click), 'ǭ', 491);

            BrokerTransactionDialog.SetAccessibleRole<Control>(this.symbolDelete, AccessibleRole.PushButton, 'ʙ', '˧');
            MainForm2.SetDialogResult<DevComponents.DotNetBar.ButtonX>(this.symbolDelete, DialogResult.Cancel, ',', 78);
            OptionChainForm.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.symbolDelete, ComboBoxHelpers.GetCachedString('\u0015', 4, 1185775505, null), 'đ', 278);
            SymbolManager2.Resources.Forms.FormBrokerCosts.SetControlText<Control, string>(this.symbolDelete, ComboBoxHelpers.GetCachedString('9', 1, 1185775508, null), 'ĩ', 349);
            OptionSettingsForm.SetPopupStyle<DevComponents.DotNetBar.PopupItemControl>(this.symbolDelete, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 758, '˯');

            OptionChainForm.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.lblBroker, MainForm2.DecodeString(null, 5, 1025424235, 8), '¦', 161);
            ConvertHelpers.SetColumnSpan<TableLayoutPanel, Control>(Cmns.LayoutPanel, this.lblBroker, 2, 966, 945);
            SymbolManager2.Resources.Forms.FormBrokerCosts.SetControlText<Control, string>(this.lblBroker, MainForm2.DecodeString(null, 23, 1025424224, 3), 'ƣ', 471);

            OptionChainForm.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.lblConfig, DataFeedForm.DecodeString(1, 7L, 1083098182), 'Ɲ', 410);
            ConvertHelpers.SetColumnSpan<TableLayoutPanel, Control>(Cmns.LayoutPanel, this.lblConfig, 2, 635, 524);
            this.lblConfig.Name = DataFeedForm.DecodeString(5, 4L, 1083098178);

            Cmns.ItemList.Border.Class = BrokerCostsWizardForm.DecodeString(1329798095, 'ã', 6);
            Cmns.ItemList.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            Cmns.ItemList.CheckBoxes = true;
            Cmns.LayoutPanel.SetColumnSpan(Cmns.ItemList, 2);
            resources.ApplyResources(Cmns.ItemList, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683341, 18, 15, 3));
            Cmns.ItemList.HeaderStyle = ColumnHeaderStyle.None;
            Cmns.ItemList.MultiSelect = false;
            Cmns.ItemList.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683340, 1, 11, 2);
            Cmns.LayoutPanel.SetRowSpan(Cmns.ItemList, 3);
            Cmns.ItemList.UseCompatibleStateImageBehavior = false;
            Cmns.ItemList.View = View.Details;

            this.btnSettings.AccessibleRole = AccessibleRole.PushButton;
            Cmns.LayoutPanel.SetColumnSpan(this.btnSettings, 2);
            resources.ApplyResources(this.btnSettings, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683334, 18, 1, 5));
            this.btnSettings.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683328, 25, 12, 3);
            this.btnSettings.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSettings.Click += new System.EventHandler(this.button1_Click);

            this.btnConnect.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnConnect, MainForm2.DecodeString(null, 30, 1025424282, 2));
            this.btnConnect.Name = MainForm2.DecodeString(null, 25, 1025424287, 7);
            this.btnConnect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);

            resources.ApplyResources(this, DataFeedForm.DecodeString(2, 5L, 1083098748));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682318, 10, 2, 7);
            this._panelEx1.ResumeLayout(false);
            Cmns.LayoutPanel.ResumeLayout(false);
            Cmns.LayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns the combo's Items; the two trailing arguments are not read.
        /// </summary>
        internal static ComboBox.ObjectCollection GetComboItems<T0>(T0 combo, int key1, short key2) where T0 : DevComponents.DotNetBar.Controls.ComboBoxEx
        {
            return combo.Items;
        }

        /// <summary>
        /// Returns PrimaryGrid; the two trailing arguments are not read.
        /// </summary>
        internal static DevComponents.DotNetBar.SuperGrid.GridPanel GetPrimaryGridPanel<T0>(T0 grid, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            return grid.PrimaryGrid;
        }

        /// <summary>
        /// The XOR of the two keys, minus 53, picks the property to set: 0 for AllowRowResize, 1
        /// for ShowTreeLines, 2 for VirtualMode. Any other result sets nothing. Example: 52 ^ 1 =
        /// 53, which gives 0, so AllowRowResize is set.
        /// </summary>
        internal static void ConfigureGridPanel<T0>(T0 panel, bool value, short key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            switch ((key1 ^ key2) - 53)
            {
                case 0:
                    panel.AllowRowResize = value;
                    break;
                case 1:
                    panel.ShowTreeLines = value;
                    break;
                case 2:
                    panel.VirtualMode = value;
                    break;
            }
        }

        /// <summary>
        /// checkSymbols calls this with a string. A T0 that is not a string makes the as-cast yield
        /// null, so Split throws NullReferenceException.
        /// </summary>
        internal static string[] SplitText<T0>(T0 text, char[] separators, StringSplitOptions options, short key1, int key2) where T0 : class
        {
            return (text as string).Split(separators, options);
        }

        /// <summary>
        /// Returns the list view's Items; the trailing arguments are not read.
        /// </summary>
        internal static ListView.ListViewItemCollection GetListViewItems<T0>(T0 listView, int key1, char key2) where T0 : ListView
        {
            return listView.Items;
        }

        /// <summary>
        /// Returns the pressed mouse button; the trailing arguments are not read.
        /// </summary>
        internal static MouseButtons GetMouseButtons<T0>(T0 e, int key1, char key2) where T0 : MouseEventArgs
        {
            return e.Button;
        }

        /// <summary>
        /// Returns the scroll orientation; the trailing arguments are not read.
        /// </summary>
        internal static ScrollOrientation GetScrollOrientation<T0>(T0 e, int key1, char key2) where T0 : ScrollEventArgs
        {
            return e.ScrollOrientation;
        }

        /// <summary>
        /// Passes value to GetDecimalDigits and ignores both keys.
        /// </summary>
        internal static int GetDecimalPlaces(double value, int key1, short key2)
        {
            return calneVo.Extensions.GetDecimalDigits(value);
        }

        /// <summary>
        /// Returns CellStyles from the given default styles; the trailing arguments are not read.
        /// </summary>
        internal static DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles GetCellStyles<T0>(T0 styles, short key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles
        {
            return styles.CellStyles;
        }

        /// <summary>
        /// Assigns the value directly; the trailing arguments are not read.
        /// </summary>
        internal static void SetDateTimeValue<T0>(T0 input, DateTime value, int key1, short key2) where T0 : DevComponents.Editors.DateTimeAdv.DateTimeInput
        {
            input.Value = value;
        }

        /// <summary>
        /// Assigns the display format directly; the trailing arguments are not read.
        /// </summary>
        internal static void SetDateTimeFormat<T0>(T0 input, DevComponents.Editors.eDateTimePickerFormat format, short key1, char key2) where T0 : DevComponents.Editors.DateTimeAdv.DateTimeInput
        {
            input.Format = format;
        }
    }
}
